/*
 * Binds the auto tune controls in the BER dialog's main-app parameters panel to the
 * AutoTuneUserState parameter, and sends the execute and reset buttons to the model's commands. On
 * connect it shows those controls only for a BERT module with option 22 or 23 and refreshes the
 * state parameter. Every connect and disconnect ends with an auto tune reset.
 */
using System;
using Framework;
using ModuleElements = Framework.ModuleElements;
using Framework.Param;
using Framework.SqaAccess;
using TrainPCIe.View;
using TrainPCIe.Model;

namespace TrainPCIe.Controller
{
	//------------------------------------------------------------------------
	internal class Cont_TrainPCIeMainAppCommand : ContBase
	{
		//------------------------------------------------------------------------
		public Cont_TrainPCIeMainAppCommand(string key)
			: base(key, new Model_TrainPCIeMainAppCommand(key))
		{
			Form_TrainPCIeBERDialog form = (Form_TrainPCIeBERDialog)Conts.GetView("Form_TrainPCIeBERDialog");
			MainAppParameters view = form.mainAppParameters1;
			
			AssignControlToParamKey("AutoTuneUserState", view.labelEdAutoTuneUserState);
			view.buttonEdAutoTuneExecute.Click += new System.EventHandler(buttonEdAutoTuneExecute_Click);
			view.buttonEdAutoTuneReset.Click += new System.EventHandler(buttonEdAutoTuneReset_Click);
		}

		private void buttonEdAutoTuneExecute_Click(object sender, System.EventArgs e)
		{
			((Model_TrainPCIeMainAppCommand)m_Model).CommandAutoTuneExecute();
		}

		private void buttonEdAutoTuneReset_Click(object sender, EventArgs e)
		{
			((Model_TrainPCIeMainAppCommand)m_Model).CommandAutoTuneReset();
		}

		public override void UpdateConnect(bool connect)
		{
			Form_TrainPCIeBERDialog form = (Form_TrainPCIeBERDialog)Conts.GetView("Form_TrainPCIeBERDialog");
			MainAppParameters view = form.mainAppParameters1;

			if (connect)
			{
				ModuleElements.ModuleElement me = Models.ModuleManager.GetModuleElement(ParamBase.ModType.BERT);
				// A null module element hides the three controls instead of throwing.
				bool isOpt22Opt23 = (me != null) && (me.IsOption(22) || me.IsOption(23));
				view.buttonEdAutoTuneExecute.Visible = isOpt22Opt23;
				view.buttonEdAutoTuneReset.Visible = isOpt22Opt23;
				view.labelEdAutoTuneUserState.Visible = isOpt22Opt23;

				//---
				string stateBackup = m_Model.GetParamEnum("AutoTuneUserState").ToString();
				// Clearing the value without dependencies and then setting the saved text back
				// makes the parameter pass through an empty value, so the bound label is refreshed
				// even when the state itself is unchanged.
				m_Model.GetParamEnum("AutoTuneUserState").SetTextWithoutDependency("");
				m_Model.GetParamEnum("AutoTuneUserState").SetText(stateBackup);
			}

			((Model_TrainPCIeMainAppCommand)m_Model).CommandAutoTuneReset();
		}
	}
}

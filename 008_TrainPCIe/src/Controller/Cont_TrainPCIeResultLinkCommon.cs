/*
 * Binds link result parameters in the ResultLinkCommon model to display controls: the current Rx
 * LTSSM state and link-up speed go to text boxes on the PCIe user control, and Rx polarity goes to
 * a text box in the BER dialog. All binding happens in the constructor, and the class adds no
 * handlers or overrides.
 */
using Framework;
using Framework.SqaAccess;
using TrainPCIe.View;
using TrainPCIe.Model;
using ElleVan;
using ElleVan.View;
using System.Windows.Forms;

namespace TrainPCIe.Controller
{
	//------------------------------------------------------------------------
	internal class Cont_TrainPCIeResultLinkCommon : ContBase
	{
		//------------------------------------------------------------------------
		FormMain m_FormMain = null;
		UserControlTrainPCIe m_UCtrlPCIe = null;
		Form_TrainPCIeOption m_FormOption = null;
		Form_TrainPCIeBERDialog m_BERDialog = null;

		//------------------------------------------------------------------------
		public Cont_TrainPCIeResultLinkCommon(string key)
			: base(key, new Model_TrainPCIeResultLinkCommon(key))
		{
			//---
			m_FormMain = (FormMain)Conts.GetMainView();
			m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
			m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");
			m_BERDialog = (Form_TrainPCIeBERDialog)Conts.GetView("Form_TrainPCIeBERDialog");

			//---
			AssignControlToParamKey("CurrentLtssmStateRx", m_UCtrlPCIe.textBoxCurrntLtssmStateRx);
			AssignControlToParamKey("LinkupSpeed", m_UCtrlPCIe.textBoxLinkupSpeed);
			// The BER dialog is fetched here only to reach its Rx polarity text box.
			AssignControlToParamKey("RxPol", m_BERDialog.textBoxRcvPol);
		}
	}
}

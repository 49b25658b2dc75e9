/*
 * Binds nine received-value parameters of the ResultLinkCommonRoot model to text boxes on the PCIe
 * user control. The first five keys end in Root, while the cursor and preset keys do not; each key
 * goes to the text box of the matching name. All binding happens in the constructor, and the class
 * adds no handlers or overrides, so updating these displays is left to the base controller's
 * parameter binding.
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
	internal class Cont_TrainPCIeResultLinkCommonRoot : ContBase
	{
		//------------------------------------------------------------------------
		FormMain m_FormMain = null;
		UserControlTrainPCIe m_UCtrlPCIe = null;

		//------------------------------------------------------------------------
		public Cont_TrainPCIeResultLinkCommonRoot(string key)
			: base(key, new Model_TrainPCIeResultLinkCommonRoot(key))
		{
			//---
			m_FormMain = (FormMain)Conts.GetMainView();
			m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");

			//---
			AssignControlToParamKey("ReceiveFsRoot", m_UCtrlPCIe.textBoxReceiveFsRoot);
			AssignControlToParamKey("ReceiveLfRoot", m_UCtrlPCIe.textBoxReceiveLfRoot);
			AssignControlToParamKey("ReceiveLinkNumberRoot", m_UCtrlPCIe.textBoxReceiveLinkNumberRoot);
			AssignControlToParamKey("ReceiveLaneNumberRoot", m_UCtrlPCIe.textBoxReceiveLaneNumberRoot);
			AssignControlToParamKey("ReceiveRequestEqualizationRoot", m_UCtrlPCIe.textBoxReceiveRequestEqualizationRoot);
			AssignControlToParamKey("ReceivePreCursor", m_UCtrlPCIe.textBoxReceivePreCursor);
			AssignControlToParamKey("ReceiveCursor", m_UCtrlPCIe.textBoxReceiveCursor);
			AssignControlToParamKey("ReceivePostCursor", m_UCtrlPCIe.textBoxReceivePostCursor);
			AssignControlToParamKey("RxUsePreset", m_UCtrlPCIe.textBoxRxUsePreset);
		}
	}
}

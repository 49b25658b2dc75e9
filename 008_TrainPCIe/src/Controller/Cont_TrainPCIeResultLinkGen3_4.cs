/*
 * Creates the Gen3/4 link-result model under the given key and pairs its DUTReturnTxPresetLeqPh2_3
 * parameter with the matching text box on the shared UserControlTrainPCIe, which is looked up by
 * name from Conts; the cast throws if another type is registered under that name.
 */
using Framework;
using ElleVan.View;
using TrainPCIe.Model;
using TrainPCIe.View;

namespace TrainPCIe.Controller
{
    class Cont_TrainPCIeResultLinkGen3_4 : ContBase
    {
        private FormMain m_FormMain;
        private TrainPCIe.View.UserControlTrainPCIe m_UCtrlPCIe;
        TrainPCIe.View.Form_TrainPCIeOption m_FormOption;

        public Cont_TrainPCIeResultLinkGen3_4(string key) : base(key, new Model_TrainPCIeResultLinkGen3_4(key))
        {
            m_FormMain = (FormMain)Conts.GetMainView();
            m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // ---- for @Gui
            AssignControlToParamKey("DUTReturnTxPresetLeqPh2_3", m_UCtrlPCIe.textBoxDUTReturnTxPresetLeqPh2_3);
        }
    }
}

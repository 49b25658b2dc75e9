/*
 * Creates the Gen4 link-result model under the given key and pairs four parameters with text boxes
 * on the shared UserControlTrainPCIe, which is looked up by name from Conts.
 */
using Framework;
using ElleVan.View;
using TrainPCIe.Model;
using TrainPCIe.View;

namespace TrainPCIe.Controller
{
    class Cont_TrainPCIeResultLinkGen4 : ContBase
    {
        private FormMain m_FormMain;
        private UserControlTrainPCIe m_UCtrlPCIe;
        TrainPCIe.View.Form_TrainPCIeOption m_FormOption;

        public Cont_TrainPCIeResultLinkGen4(string key) : base(key, new Model_TrainPCIeResultLinkGen4(key))
        {
            m_FormMain = (FormMain)Conts.GetMainView();
            m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // ---- for @Gui
            AssignControlToParamKey("LeqSuccessPh1Gen4", m_UCtrlPCIe.textBoxLeqSuccessPh1Gen4);
            // The three per-phase keys and the all-phases key each use a key string that differs
            // from the others only in its middle word, so a misspelled key and its text box would
            // not be paired with the intended parameter.
            AssignControlToParamKey("LeqSuccessPh2Gen4", m_UCtrlPCIe.textBoxLeqSuccessPh2Gen4);
            AssignControlToParamKey("LeqSuccessPh3Gen4", m_UCtrlPCIe.textBoxLeqSuccessPh3Gen4);
            AssignControlToParamKey("LeqSuccessAllGen4", m_UCtrlPCIe.textBoxLeqSuccessAllGen4);
        }
    }
}

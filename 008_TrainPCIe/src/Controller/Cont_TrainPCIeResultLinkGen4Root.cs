/*
 * Pairs a Model_TrainPCIeResultLinkGen4Root with the shared PCIe user control. Its constructor
 * binds two Gen4 Root result text boxes to parameter keys.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkGen4Root : ContBase
    {
        private FormMain m_FormMain;
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;

        // --------------------------
        // 機能処理
        // --------------------------
        #region コンストラクタ

        /// <summary>
        /// 接続端子Link Result Link Gen4 Root用
        /// </summary>
        /// <param name="key"></param>
        public Cont_TrainPCIeResultLinkGen4Root(string key)
            : base(key, new Model_TrainPCIeResultLinkGen4Root(key))
        {
            // Views come from Conts by name; each cast throws InvalidCastException if the
            // registered type differs.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // The key says DUTReturnTxPreset while the text box says ReceiveTxPreset, so searching
            // for one name will not find the other.
            this.AssignControlToParamKey("DUTReturnTxPresetGen4Root", this.m_UCtrlPCIe.textBoxReceiveTxPresetGen4Root);
            this.AssignControlToParamKey("LeqSuccessPh0Gen4Root", this.m_UCtrlPCIe.textBoxLeqSuccessPh0Gen4Root);

        }
        #endregion
    }
}

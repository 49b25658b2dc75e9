/*
 * Pairs a Model_TrainPCIeResultLinkGen3Root with the shared PCIe user control. Its constructor
 * binds two Gen3 Root result text boxes to parameter keys.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkGen3Root : ContBase
    {
        private FormMain m_FormMain;
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;

        // --------------------------
        // 機能処理
        // --------------------------
        #region コンストラクタ

        /// <summary>
        /// 接続端子LinkGen3 Root用
        /// </summary>
        /// <param name="key"></param>
        public Cont_TrainPCIeResultLinkGen3Root(string key)
            : base(key, new Model_TrainPCIeResultLinkGen3Root(key))
        {
            // Views come from Conts by name; each cast throws InvalidCastException if the
            // registered type differs.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // Variableパラメータ
            this.AssignControlToParamKey("DUTReturnTxPresetGen3Root", this.m_UCtrlPCIe.textBoxReceiveTxPresetGen3Root);
            // Unlike the previous binding, whose key DUTReturnTxPreset differs from its
            // ReceiveTxPreset text box, this key matches its control's name.
            this.AssignControlToParamKey("LeqSuccessPh0Gen3Root", this.m_UCtrlPCIe.textBoxLeqSuccessPh0Gen3Root);

        }
        #endregion
    }
}

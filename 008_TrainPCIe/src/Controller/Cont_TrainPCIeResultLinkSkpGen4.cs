/*
 * Pairs a Model_TrainPCIeResultLinkSkpGen4 with the shared PCIe user control. Its constructor
 * binds twelve Gen4 text boxes: Tx and Rx control SKP counts, two Rx margin error counts, and
 * Rx/Tx pairs for margin type, usage model, payload and receiver number.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkSkpGen4 : ContBase
    {
        private FormMain m_FormMain;
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;

        // --------------------------
        // 機能処理
        // --------------------------
        #region コンストラクタ

        /// <summary>
        /// 接続端子ResultLink用SKP
        /// </summary>
        /// <param name="key"></param>
        public Cont_TrainPCIeResultLinkSkpGen4(string key)
            : base(key, new Model_TrainPCIeResultLinkSkpGen4(key))
        {
            // Views come from Conts by name; each cast throws InvalidCastException if the
            // registered type differs.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // The first two keys come from TrainPCIeParameter.LinkSkpGen4 Name properties; the
            // remaining ten are literals.
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen4.TxControlSkpCntGen4.Name, this.m_UCtrlPCIe.textBoxTxControlSkpCntGen4);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen4.RxControlSkpCntGen4.Name, this.m_UCtrlPCIe.textBoxRxControlSkpCntGen4);
            // These literal keys omit the Gen4 suffix that their text boxes carry, so
            // RxMarginCrcCnt binds textBoxRxMarginCrcCntGen4, and the same pattern holds through
            // TxMarginReceiverNumber.
            this.AssignControlToParamKey("RxMarginCrcCnt", this.m_UCtrlPCIe.textBoxRxMarginCrcCntGen4);
            this.AssignControlToParamKey("RxMarginParityCnt", this.m_UCtrlPCIe.textBoxRxMarginParityCntGen4);
            // From here the bindings come in Rx then Tx pairs for each margin field: type, usage
            // model, payload and receiver number.
            this.AssignControlToParamKey("RxMarginType", this.m_UCtrlPCIe.textBoxRxMarginTypeGen4);
            this.AssignControlToParamKey("TxMarginType", this.m_UCtrlPCIe.textBoxTxMarginTypeGen4);
            this.AssignControlToParamKey("RxMarginUsageModel", this.m_UCtrlPCIe.textBoxRxMarginUsageModelGen4);
            this.AssignControlToParamKey("TxMarginUsageModel", this.m_UCtrlPCIe.textBoxTxMarginUsageModelGen4);
            this.AssignControlToParamKey("RxMarginPayload", this.m_UCtrlPCIe.textBoxRxMarginPayloadGen4);
            this.AssignControlToParamKey("TxMarginPayload", this.m_UCtrlPCIe.textBoxTxMarginPayloadGen4);
            this.AssignControlToParamKey("RxMarginReceiverNumber", this.m_UCtrlPCIe.textBoxRxMarginReceiverNumberGen4);
            this.AssignControlToParamKey("TxMarginReceiverNumber", this.m_UCtrlPCIe.textBoxTxMarginReceiverNumberGen4);
            
        }
        #endregion
    }
}

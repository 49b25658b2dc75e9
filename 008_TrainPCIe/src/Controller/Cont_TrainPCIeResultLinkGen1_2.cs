/*
 * Pairs a Model_TrainPCIeResultLinkGen1_2 with the shared PCIe user control by binding five result
 * text boxes to parameter keys in the constructor. These keys cover symbol lock, Tx and Rx SKP
 * counts, and two error counts.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;
using Models = Framework.Models;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkGen1_2 : ContBase
    {
        private FormMain m_FormMain;
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;

        // --------------------------
        // 機能処理
        // --------------------------

        #region コンストラクタ

        /// <summary>
        /// 接続端子Link Result LinkGen1_2用
        /// </summary>
        /// <param name="key"></param>
        public Cont_TrainPCIeResultLinkGen1_2(string key)
            : base(key, new Model_TrainPCIeResultLinkGen1_2(key))
        {
            // The three views are looked up by name and cast, so a view of another type registered
            // under these names throws InvalidCastException here.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // 固定パラメータ
            this.AssignControlToParamKey("SymbolLock", this.m_UCtrlPCIe.textBoxSymbolLock);
            // Key names match their text boxes minus the textBox prefix, which makes each pairing
            // easy to check.
            this.AssignControlToParamKey("TxSkpCntGen1_2", this.m_UCtrlPCIe.textBoxTxSkpCntGen1_2);
            this.AssignControlToParamKey("RxSkpCntGen1_2", this.m_UCtrlPCIe.textBoxRxSkpCntGen1_2);
            this.AssignControlToParamKey("ErrCntSymbol", this.m_UCtrlPCIe.textBoxErrCntSymbol);
            this.AssignControlToParamKey("ErrCntCRD", this.m_UCtrlPCIe.textBoxErrCntCRD);

        }

        #endregion
    }
}

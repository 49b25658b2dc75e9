/*
 * Pairs a Model_TrainPCIeResultLinkSkpGen5Mts with the shared PCIe user control. Its constructor
 * binds four received modified-TS text boxes: usage, two information fields and the vendor ID.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkSkpGen5Mts : ContBase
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
        public Cont_TrainPCIeResultLinkSkpGen5Mts(string key)
            : base(key, new Model_TrainPCIeResultLinkSkpGen5Mts(key))
        {
            // Views come from Conts by name; each cast throws InvalidCastException if the
            // registered type differs.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // All keys come from TrainPCIeParameter.LinkSkpGen5 Name properties, but the controls
            // use the shorter Mts naming, so RxModifiedTSInformation1 maps to textBoxRxMtsInf1.
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSUsage.Name, this.m_UCtrlPCIe.textBoxRxMtsUsage);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation1.Name, this.m_UCtrlPCIe.textBoxRxMtsInf1);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation2.Name, this.m_UCtrlPCIe.textBoxRxMtsInf2);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen5.RxModifiedVenderID.Name, this.m_UCtrlPCIe.textBoxRxMtsVenderId);

        }
        #endregion
    }
}

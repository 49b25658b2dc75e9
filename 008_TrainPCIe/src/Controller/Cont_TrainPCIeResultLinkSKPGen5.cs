/*
 * Pairs a Model_TrainPCIeResultLinkSkpGen5 with the shared PCIe user control. Its constructor
 * binds six received Gen5 text boxes covering enhanced link behavior control, precoding request
 * and data, and modified TS status.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkSkpGen5 : ContBase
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
        public Cont_TrainPCIeResultLinkSkpGen5(string key)
            : base(key, new Model_TrainPCIeResultLinkSkpGen5(key))
        {
            // Views come from Conts by name; each cast throws InvalidCastException if the
            // registered type differs.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // Five keys come from TrainPCIeParameter.LinkSkpGen5 Name properties and one, the
            // Config key, is a literal. Several key and text box names differ: RxModifiedTS is
            // bound to textBoxRxMtsReceived and RxModifiedTSDataParityError to textBoxRxMtsParity.
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen5.RxEnhancedLinkBehaviorControl.Name, this.m_UCtrlPCIe.textBoxRxEnhancedLinkBehaviorControl);
            this.AssignControlToParamKey("RxEnhancedLinkBehaviorControlConfig", this.m_UCtrlPCIe.textBoxRxEnhancedLinkBehaviorControlConfig);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen5.RxPrecodingRequest.Name, this.m_UCtrlPCIe.textBoxRxPrecodingRequest);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen5.RxPrecodingData.Name, this.m_UCtrlPCIe.textBoxRxPrecodingData);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen5.RxModifiedTS.Name, this.m_UCtrlPCIe.textBoxRxMtsReceived);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSDataParityError.Name, this.m_UCtrlPCIe.textBoxRxMtsParity);
            
        }
        #endregion
    }
}

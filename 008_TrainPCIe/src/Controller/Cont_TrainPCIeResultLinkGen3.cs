/*
 * Pairs a Model_TrainPCIeResultLinkGen3 with the shared PCIe user control. Its constructor binds
 * four Gen3 equalization-success text boxes, one for each of phases 1 to 3 and one for all phases,
 * to parameter keys.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkGen3 : ContBase
    {
        private FormMain m_FormMain;
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;

        // --------------------------
        // 機能処理
        // --------------------------
        #region コンストラクタ

        /// <summary>
        /// 接続端子LinkGen3用
        /// </summary>
        /// <param name="key"></param>
        public Cont_TrainPCIeResultLinkGen3(string key)
            : base(key, new Model_TrainPCIeResultLinkGen3(key))
        {
            // Casts each view fetched by name; a mismatched registered type throws
            // InvalidCastException during construction.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // Each literal key equals its text box name minus the textBox prefix.
            this.AssignControlToParamKey("LeqSuccessPh1Gen3", this.m_UCtrlPCIe.textBoxLeqSuccessPh1Gen3);
            this.AssignControlToParamKey("LeqSuccessPh2Gen3", this.m_UCtrlPCIe.textBoxLeqSuccessPh2Gen3);
            this.AssignControlToParamKey("LeqSuccessPh3Gen3", this.m_UCtrlPCIe.textBoxLeqSuccessPh3Gen3);
            this.AssignControlToParamKey("LeqSuccessAllGen3", this.m_UCtrlPCIe.textBoxLeqSuccessAllGen3);
        }
        #endregion
    }
}

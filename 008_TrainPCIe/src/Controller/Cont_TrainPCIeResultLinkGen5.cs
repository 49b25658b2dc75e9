/*
 * Pairs a Model_TrainPCIeResultLinkGen5 with the shared PCIe user control. Its constructor binds
 * four Gen5 equalization-success text boxes, one for each of phases 1 to 3 and one for all phases.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkGen5 : ContBase
    {
        private FormMain m_FormMain;
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;

        // --------------------------
        // 機能処理
        // --------------------------
        #region コンストラクタ

        /// <summary>
        /// 接続端子Link Result Link Gen5用
        /// </summary>
        /// <param name="key"></param>
        public Cont_TrainPCIeResultLinkGen5(string key)
            : base(key, new Model_TrainPCIeResultLinkGen5(key))
        {
            // Views come from Conts by name; each cast throws InvalidCastException if the
            // registered type differs.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // Keys are read from the Name property of the TrainPCIeParameter.LinkGen5 entries
            // rather than written as literals, so renaming a parameter there changes the binding
            // here as well.
            this.AssignControlToParamKey(TrainPCIeParameter.LinkGen5.LeqSuccessPh1Gen5.Name, this.m_UCtrlPCIe.textBoxLeqSuccessPh1Gen5);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkGen5.LeqSuccessPh2Gen5.Name, this.m_UCtrlPCIe.textBoxLeqSuccessPh2Gen5);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkGen5.LeqSuccessPh3Gen5.Name, this.m_UCtrlPCIe.textBoxLeqSuccessPh3Gen5);
            this.AssignControlToParamKey(TrainPCIeParameter.LinkGen5.LeqSuccessAllGen5.Name, this.m_UCtrlPCIe.textBoxLeqSuccessAllGen5);

           
        }
        #endregion
    }
}

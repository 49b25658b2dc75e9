/*
 * Pairs a Model_TrainPCIeResultLinkGen5Root with the shared PCIe user control. Its constructor
 * binds a single Gen5 Root equalization-success text box to its parameter key.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkGen5Root : ContBase
    {
        private FormMain m_FormMain;
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;

        // --------------------------
        // 機能処理
        // --------------------------
        #region コンストラクタ

        /// <summary>
        /// 接続端子Link Result Link Gen5 Root用
        /// </summary>
        /// <param name="key"></param>
        public Cont_TrainPCIeResultLinkGen5Root(string key)
            : base(key, new Model_TrainPCIeResultLinkGen5Root(key))
        {
            // Views come from Conts by name; each cast throws InvalidCastException if the
            // registered type differs.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // The literal key equals the text box name minus the textBox prefix.
            this.AssignControlToParamKey("LeqSuccessPh0Gen5Root", this.m_UCtrlPCIe.textBoxLeqSuccessPh0Gen5Root);

        }
        #endregion
    }
}

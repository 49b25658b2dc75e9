/*
 * Creates a Model_TrainPCIeResultLinkGen5End under the given key and caches the main form, the
 * shared PCIe user control and the option form. It binds no controls to parameter keys.
 */
using Framework;

using ElleVan.View;

using TrainPCIe.Model;
using TrainPCIe.View;

using Conts = Framework.Conts;

namespace TrainPCIe.Controller
{
    internal class Cont_TrainPCIeResultLinkGen5End : ContBase
    {
        private FormMain m_FormMain;
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;

        // --------------------------
        // 機能処理
        // --------------------------
        #region コンストラクタ

        /// <summary>
        /// 接続端子Link Result Link Gen5 End用
        /// </summary>
        /// <param name="key"></param>
        public Cont_TrainPCIeResultLinkGen5End(string key)
            : base(key, new Model_TrainPCIeResultLinkGen5End(key))
        {
            // Each view is looked up by name and cast, so a wrong registered type throws
            // InvalidCastException.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");
        }
        #endregion
    }
}

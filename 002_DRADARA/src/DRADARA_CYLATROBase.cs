/*
 * Builds the shared main window and registers the common views, controllers, SCPI pack and
 * measurement states before any plug-in-specific setup. A private singleton stores three
 * delegates. The static Set and Get methods reach it through _Instance, and EraseDelegate nulls
 * all three at shutdown. Connecting and disconnecting equipment is forwarded as named transactions
 * on the "Measure" model.
 */
using System;
using System.Windows.Forms;
using Framework;
using ElleVan.Controller;
using ElleVan.View;
using ElleVan.SCPI;
using DRADARA.Controller;
using DRADARA.SCPI;

namespace DRADARA
{
    /// <summary>
    /// Static methods over one private instance that holds the delegate slots.
    /// </summary>
    public class DRADARA_CYLATROBase
    {
        #region 継承禁止
        /// <summary>
        /// Private, so instances only come from _Instance; all three slots start null.
        /// </summary>
        private DRADARA_CYLATROBase()
        {
            m_customDelegate = null;
            m_EnableEventDelgate = null;
            m_DisableEventDelgate = null;
        }

        /// <summary>
        /// インスタンス読み出し
        /// </summary>
        private static DRADARA_CYLATROBase _Instance()
        {
            // Created on first access.
            if (m_Instance == null)
            {
                m_Instance = new DRADARA_CYLATROBase();
            }
            return m_Instance;
        }
        #endregion

        /// <summary>
        /// Jtl用設定
        /// </summary>
        public static void Create(String title, ElleVan.CYLATROPlugIn.RequiredType requiredType, UserControl uc = null, UserControl uc2 = null)
        {
            // Each call builds a new main form and registers it with Conts.
            ElleVan.View.FormMain view = new ElleVan.View.FormMain();     //メインフォーム生成
            view.Text = title;
            Conts.SetMainView(view);                                    //メインフォームを登録
            Conts.SetLoadSettingButton(view.loadMX183000AOnlyToolStripMenuItem);          //ロード
            Conts.SetLoadAllSettingButton(view.loadWholeSystemToolStripMenuItem);      //全ての機器ロード
            Conts.SetSaveSettingButton(view.saveMX183000AOnlyToolStripMenuItem);          //セーブ
            Conts.SetSaveAllSettingButton(view.saveWholeSystemToolStripMenuItem);      //全ての機器セーブ
            Conts.SetInitializeSettingButton(view.initializeMX183000AOnlyToolStripMenuItem);      //初期設定読込(自機器)
            Conts.SetInitializeAllSettingButton(view.initializeWholeSystemToolStripMenuItem);    //初期設定読込(全機器)
            // The two static handlers at the end of this class become the connect and disconnect
            // callbacks.
            Models.SetConnectAction(ConnectAction, DisconnectAction);                   // 接続/切断時の動作を登録
            Conts.SetVersionButton(view.versionToolStripMenuItem);                      //バージョン情報
            Conts.Set_SetRemoteButton(view.remoteToolStripMenuItem);                    //RemoteOperation
            Conts.SetExitButton(view.exitToolStripMenuItem);

            // Secondary forms are registered by name key.
            Conts.SetView("Form_SetCylatro", new Form_SetCylatro());
            Conts.SetView("Form_SetSJStep", new Form_SetSJStep());
            Conts.SetView("Form_Connection", new Form_Connection());
            Conts.SetView("Form_CylatroDetailTable", new Form_CylatroDetailTable());
            Conts.SetView("Form_PAMManualSetting", new Form_PAMManualSetting());
            Conts.SetView("Form_DelayCalibrationCm", new Form_DelayCalibrationCm());

            Conts.SetCont(new Cont_StateCylatro("StateCylatro"));
            Conts.SetCont(new Cont_SetSqa("SetSQA"));
            Conts.SetCont(new Cont_RsltMeasBer("RsltMeasBer"));
            Conts.SetCont(new ContMeasure("Measure", uc, requiredType, uc2));    // コントローラをセットする。　なるべく最後に行ってください。　UserControlのロード等の初期化処理を行っているため。
            Conts.SetCont(new Cont_ConfigCylatro("ConfigCylatro"));
            Conts.SetCont(new Cont_Report("Report"));
            Conts.SetCont(new Cont_PAMSet("PAMSet"));
            Conts.SetCont(new Cont_PAMSet_VthDelay("PAMSet_VthDelay"));


            // Equipment-setup controller under its own key, separate from the plug-in's
            // DRADARA_EquipmentSetup.
            Conts.SetCont(new Cont_ElleVan_EquipmentSetup("ElleVan_EquipmentSetup"));

            // Registered under "ElleVan", the key the plug-in later uses to remove unsupported
            // commands.
            Models.AddScpiPack(new ScpiPackElleVan("ElleVan"));

            // The ECIJTL idle and measure states are added here, before the plug-in adds its own.
            Meas.Add(new Measure.ECIJTL.StateIdle());
            Meas.Add(new Measure.ECIJTL.StateMeasure());
        }

        /// <summary>
        /// The custom measure delegate receives the state that calls it.
        /// </summary>
        public delegate void CustomMeasureDelegate(StateBase sender);
        public delegate void EnableEventDelegate();
        /// <summary>
        /// Stays null until set, and the getters return null in that case.
        /// </summary>
        private CustomMeasureDelegate m_customDelegate;
        private static DRADARA_CYLATROBase m_Instance;

        private EnableEventDelegate m_EnableEventDelgate;
        private EnableEventDelegate m_DisableEventDelgate;

        /// <summary>
        /// Overwrites any earlier delegate; each slot holds one at a time.
        /// </summary>
        public static void SetCustomMeasureDelegate(CustomMeasureDelegate customDelegate)
        {
            _Instance().m_customDelegate = customDelegate;
        }

        public static CustomMeasureDelegate GetCustomMeasureDelegate()
        {
            return _Instance().m_customDelegate;
        }

        /// <summary>
        /// Enable and disable slots share one delegate type but are stored separately.
        /// </summary>
        public static void SetEnableEventDelegate(EnableEventDelegate enableDelegate)
        {
            _Instance().m_EnableEventDelgate = enableDelegate;
        }

        public static EnableEventDelegate GetEnableEventDelegate()
        {
            return _Instance().m_EnableEventDelgate;
        }

        public static void SetDisableEventDelegate(EnableEventDelegate disableDelegate)
        {
            _Instance().m_DisableEventDelgate = disableDelegate;
        }

        public static EnableEventDelegate GetDisableEventDelegate()
        {
            return _Instance().m_DisableEventDelgate;
        }

        /// <summary>
        /// Resets all three slots; FinishPlugin calls this.
        /// </summary>
        public static void EraseDelegate()
        {
            _Instance().m_customDelegate = null;
            _Instance().m_EnableEventDelgate = null;
            _Instance().m_DisableEventDelgate = null;
        }


        // 機器の接続時にJtLlib側に送る関数 （GUI等の立ち上げ処理
        private static void ConnectAction()
        {
            // Runs the "ConnectFunction" transaction on the model registered as "Measure", which
            // must exist by the time equipment connects.
            Models.GetModel("Measure").ExecuteTransaction("ConnectFunction");
        }

        // 機器の接続解除時にJtLlib側に送る関数 （GUI等の終了処理
        private static void DisconnectAction()
        {
            // Same routing for disconnect, through the "DisconnectFunction" transaction.
            Models.GetModel("Measure").ExecuteTransaction("DisconnectFunction");
        }
    }
}

/*
 * Connects the emphasis-adjust buttons and tracking check box of one transmitter control to the
 * emphasis model, for one module type. Each button click resolves a connect key for a module type
 * and passes it, with the current tracking check state, to the model registered as
 * "AdjustPAM_EmphasisSetting". It then shows the adjusting message, switches the models into
 * adjust mode and shows the adjusting view. The three buttons target the stored type, the enum
 * value one past it, and EML respectively. All four controls share one enable condition, the
 * enable flag of the Measure "SystemDataOutputONOFF" parameter.
 */
using System;
using System.Windows.Forms;
using ElleVan;
using Framework;
using Framework.Param;
using AdjustPAM.Model;
using AdjustPAM.View;
using AdjustPAM.View.SubControls;
using Framework.ModuleElements;
using Param = Framework.Param;
namespace AdjustPAM.Controller
{
    class ContAdjustPAM_EmphasisSetting : ContBase
    {
        // 追加 ビューのメンバ変数
        private TxContorol m_TxControl;
        // ppgtype
        private Param.ParamBase.ModType m_ppgtype;

        /// <summary>
        /// コンストラクタ１
        /// </summary>
        public ContAdjustPAM_EmphasisSetting(string key)
            : base(key, new ModelAdjustPAM_EmphasisSetting(key))
        {
            // The key-only constructor takes its view from the registered "UserControlAdjustPAM"
            // user control, uses that control's primary TxControl, and fixes the module type to
            // PPG1.
            UserControlAdjustPAM UCtrlAdjustPAM = Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM;
            m_TxControl = UCtrlAdjustPAM.TxControl;
            m_ppgtype = Param.ParamBase.ModType.PPG1;
            // Must run after m_TxControl is assigned, because it subscribes handlers on that
            // control's buttons.
            InitializeEmphasisSetting();            
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ContAdjustPAM_EmphasisSetting(string key, TxContorol view, ModelAdjustPAM_EmphasisSetting modeladjustpam_emphasissetting, Param.ParamBase.ModType ppgtype)
            : base(key, modeladjustpam_emphasissetting)
        {
            // ビューのメンバ変数に追加
            m_TxControl = view;           
            m_ppgtype = ppgtype;
            // Same initialization as the other constructor, here against the caller-supplied view
            // and module type.
            InitializeEmphasisSetting();
        }
        private void InitializeEmphasisSetting()
        {
            //************************************************************
            // イベントハンドラの割り当て
            //************************************************************

            this.m_TxControl.buttonEmphasisAdjustMiddleEye.Click += new System.EventHandler(this.buttonEmphasisAdjustMiddleEye_Click);
            this.m_TxControl.buttonEmphasisAdjustUpperLowerEye.Click += new System.EventHandler(this.buttonEmphasisAdjustUpperLowerEye_Click);
			// The NonLinear button is wired to a handler that always targets ModType.EML, whatever
			// m_ppgtype holds.
			this.m_TxControl.buttonEmphasisAdjustNonLinearEye.Click += new System.EventHandler(this.buttonEmphasisAdjustNonLinearUpperEye_Click);

            // Tracking starts unchecked on each construction; its state is read again on every
            // button click.
            this.m_TxControl.checkBoxEmphasisTracking.Checked = false;


            //***************************************************
            // コントロールの有効・無効を制御
            //               親コントロール, 子コントロール
            // SetStateCtrl(System.Windows.Forms.Control ctrl, SpecialStateDelegate s)記述
            //              　　　　        コントロールを有効化する条件
            //***************************************************
            SetStateCtrl(this.m_TxControl.buttonEmphasisAdjustMiddleEye, delegate()
                { return Models.GetParam("Measure", "SystemDataOutputONOFF").GetEnable(); });

            // Every control gets the same condition, so the buttons and the tracking box are
            // enabled or disabled together.
            SetStateCtrl(this.m_TxControl.buttonEmphasisAdjustUpperLowerEye, delegate()
                { return Models.GetParam("Measure", "SystemDataOutputONOFF").GetEnable(); });

			SetStateCtrl(this.m_TxControl.buttonEmphasisAdjustNonLinearEye, delegate()
                { return Models.GetParam("Measure", "SystemDataOutputONOFF").GetEnable(); });

            SetStateCtrl(this.m_TxControl.checkBoxEmphasisTracking, delegate()
                { return Models.GetParam("Measure", "SystemDataOutputONOFF").GetEnable(); });
        }

        private void buttonEmphasisAdjustMiddleEye_Click(object sender, EventArgs e)
        {

            //Emphasis調整用のパラメータ設定
            ConnectKeyDataIFModule DataIFmodule = (ConnectKeyDataIFModule)Models.ModuleManager.GetConnectKey(m_ppgtype);
            // The model parameters are written before adjust mode starts, so the adjustment runs
            // with the settings for this module type.
            EmphasisAdjustRFSetting(DataIFmodule,m_ppgtype);

            // Order per click: show the adjusting message, set adjust mode on, then show the
            // adjusting view.
            Conts.PopupAdujustingSQAMessage();

            // 調整モードを開始
            Models.SetAdjustMode(true);

            Conts.ShowAdujustingSQA();
            
        }
        /// <summary>
        /// Upper/Lower Eye調整ボタンをクリックしたときの処理
        /// </summary>
        private void buttonEmphasisAdjustUpperLowerEye_Click(object sender, EventArgs e)
        {
            //Emphasis調整用のパラメータ設定
            ConnectKeyDataIFModule DataIFmodule = (ConnectKeyDataIFModule)Models.ModuleManager.GetConnectKey(m_ppgtype+1);
            // Uses the ModType value one past m_ppgtype, for both the connect key and the model
            // settings.
            EmphasisAdjustRFSetting(DataIFmodule,m_ppgtype+1);

            Conts.PopupAdujustingSQAMessage();

            // 調整モードを開始
            Models.SetAdjustMode(true);

            Conts.ShowAdujustingSQA();
        }


		/// <summary>
        /// NonLinear UpperEye調整ボタンをクリックしたときの処理
        /// </summary>
        private void buttonEmphasisAdjustNonLinearUpperEye_Click(object sender, EventArgs e)
        {
            //Emphasis調整用のパラメータ設定
            ConnectKeyDataIFModule DataIFmodule = (ConnectKeyDataIFModule)Models.ModuleManager.GetConnectKey(Param.ParamBase.ModType.EML);
            // Targets EML instead of m_ppgtype, so the same choice is made from any TxControl
            // instance.
            EmphasisAdjustRFSetting(DataIFmodule,Param.ParamBase.ModType.EML);

            Conts.PopupAdujustingSQAMessage();

            // 調整モードを開始
            Models.SetAdjustMode(true);

            Conts.ShowAdujustingSQA();
        }

        private void EmphasisAdjustRFSetting(ConnectKeyDataIFModule ppgkey, Param.ParamBase.ModType modType)
        {
            // Looks the model up by its fixed registry name, so it works on that registered model
            // rather than on the model instance given to the constructor.
            ModelAdjustPAM_EmphasisSetting model = (ModelAdjustPAM_EmphasisSetting)Models.GetModel("AdjustPAM_EmphasisSetting");
            model.SetEmphasisAdjustRFParameter(ppgkey, modType);
            // Passes the full CheckState, not a bool, read at click time.
            model.SetEmphasisTrackingParameter(m_TxControl.checkBoxEmphasisTracking.CheckState, modType);
        } // EmphasisAdjustRFSetting()

        public void CheckBoxEmphasisTrackingsetting(bool check)
        {
            m_TxControl.checkBoxEmphasisTracking.Checked = check;
        }

        public bool CheckBoxEmphasisTracking()
        {
            if (m_TxControl.checkBoxEmphasisTracking.Checked)
                return true;
            return false;
        }

        /// <summary>
        /// EmphasisSettingパネルが使用可能か
        /// </summary>
        public bool IsEnableEmphasisSetting()
        {
            //親条件 
            // SiPPGが1台接続されている場合には，E4と同様
            ModuleElement siPPG =Framework.Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG);
            // True only when a Si PPG module is present and the PPG module element carries the PAD
            // FPGA option; UpdateConnect in the equipment setup controller uses the same two
            // checks to show the emphasis panel.
            if (Models.ModuleManager.checkSiPpgModule() && siPPG.IsOption(ModuleElement.FPGATYPE.PAD))
            {
                return true;
            }

            return false;
        }
    }
}




/*
 * Connects the TxPAM4Lower amplitude sub-control to its model. A constructor picks that control
 * and the model, then pairs each parameter key with a control. The three up-downs also get a
 * callback that reads that parameter's enable flag. After a save file is loaded the model runs its
 * SetFromParam transaction. SetOutputLimit can be called from any thread; it hands the show or
 * hide of the limit picture and label to the UI thread.
 */
using Framework;

using Framework.Param;
using AdjustPAM.View.SubControls;
using AdjustPAM.View;
using AdjustPAM.Model;



namespace AdjustPAM.Controller
{
    //============================================================================
    internal class ContAdjustPAM_Tx_PAM4Lower : Framework.ContBase
    {
        /// <summary>
        /// Must be non-null before InitializeAdjustPAMTxPAM4Lower runs, because that method
        /// dereferences it; _SetOutputLimit checks for null itself.
        /// </summary>
        AdjustPAM.View.SubControls.TxPAM4Lower m_PAM4Control;
        AdjustPAM.View.SubControls.TxContorol m_TxControl;

        /// <summary>
        /// The key-only constructor sets NRZwithDeEmphasis; the other constructor takes the
        /// caller's value, which is CDRLoopBack from the PPG2 subclass.
        /// </summary>
        ParamBase.ModType m_ppgtype;

        /// <summary> コンストラクタ </summary>
        //----------------------------------------------------------------
        public ContAdjustPAM_Tx_PAM4Lower(string key)
            : base(key, new AdjustPAM.Model.ModelAdjustPAM_Tx_PAM4Lower(key))
        {

            // The control registered as "UserControlAdjustPAM" must be a UserControlAdjustPAM;
            // otherwise view is null and the next line throws.
            AdjustPAM.View.UserControlAdjustPAM view = Conts.GetUserControl("UserControlAdjustPAM") as AdjustPAM.View.UserControlAdjustPAM;
           
            m_PAM4Control = view.TxControl.PAM4LowerAmplitudeControl as AdjustPAM.View.SubControls.TxPAM4Lower;
            // Debug.Assert exists only in debug builds, so in release a wrong control type shows
            // up later as a NullReferenceException in the initializer.
            System.Diagnostics.Debug.Assert(m_PAM4Control != null);

            m_TxControl = view.TxControl;

            m_ppgtype = ParamBase.ModType.NRZwithDeEmphasis;


            InitializeAdjustPAMTxPAM4Lower();
        }

        /// <summary> コンストラクタ </summary>
        //----------------------------------------------------------------
        public ContAdjustPAM_Tx_PAM4Lower(string key, AdjustPAM.View.SubControls.TxContorol view, AdjustPAM.Model.ModelAdjustPAM_Tx_PAM4Lower modeladjustpam_Lower
          , ParamBase.ModType ppgtype)
            : base(key, modeladjustpam_Lower)
        {

            // The caller supplies the Tx sub-view and the model, as the PPG2 subclass does with
            // TxControlPPG2.
            m_TxControl = view;

            m_PAM4Control = m_TxControl.PAM4LowerAmplitudeControl as AdjustPAM.View.SubControls.TxPAM4Lower;
            System.Diagnostics.Debug.Assert(m_PAM4Control != null);

            m_ppgtype = ppgtype;

            InitializeAdjustPAMTxPAM4Lower();
        }

        //-------------------------------------------------------------------
        /// <summary> AdjustPAMText ControlのConst/coef初期化 </summary>
        //----------------------------------------------------------------
        private void InitializeAdjustPAMTxPAM4Lower()
        {

            // Each up-down gets its key mapped first and then a lambda. The lambda looks the same
            // key up in m_Model every time it is called, so the enable flag is read at that
            // moment, not at setup.
            AssignControlToParamKey("TotalAmplitude", m_PAM4Control.NumericUpDownTotalAmp);
            SetStateCtrl(m_PAM4Control.NumericUpDownTotalAmp, () => m_Model.GetParam("TotalAmplitude").GetEnable());

            AssignControlToParamKey("Level1", m_PAM4Control.NumericUpDownLevel1);
            SetStateCtrl(m_PAM4Control.NumericUpDownLevel1, () => m_Model.GetParam("Level1").GetEnable());

            AssignControlToParamKey("Level2", m_PAM4Control.NumericUpDownLevel2);
            SetStateCtrl(m_PAM4Control.NumericUpDownLevel2, () => m_Model.GetParam("Level2").GetEnable());

            // The remaining keys map to text boxes and get no enable callback.
            AssignControlToParamKey("TotalAmplitudeRange", m_PAM4Control.TextBoxTotalAmpRange);
            AssignControlToParamKey("Level0", m_PAM4Control.TextBoxLevel0);
            AssignControlToParamKey("Level3", m_PAM4Control.TextBoxLevel3);
            AssignControlToParamKey("UpperEyeAmplitude", m_PAM4Control.TextBoxUpperEyeAmp);
            AssignControlToParamKey("UpperEyeRate", m_PAM4Control.TextBoxUpperEyeRate);
            AssignControlToParamKey("MiddleEyeAmplitude", m_PAM4Control.TextBoxMiddleEyeAmp);
            AssignControlToParamKey("MiddleEyeRate", m_PAM4Control.TextBoxMiddleEyeRate);
            AssignControlToParamKey("LowerEyeAmplitude", m_PAM4Control.TextBoxLowerEyeAmp);
            AssignControlToParamKey("LowerEyeRate", m_PAM4Control.TextBoxLowerEyeRate);

        }//InitializeAdjustPAMTxPAM4Lower()


        //-------------------------------------------------------------------
        /// <summary> 設定ファイルを読込んだ直後に行う処理 </summary>
        /// <param name="upEvent"> 設定セーブファイルを取込?? </param>
        /// <remarks> orverride先 </remarks>
        //----------------------------------------------------------------
        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // Only AFTER_LOAD_SAVEFILE starts the transaction; any other event value does nothing
            // here, and the base implementation is not called.
            if (upEvent == UPDATE_ALLPARAMS_EVENT.AFTER_LOAD_SAVEFILE)
            {
                m_Model.ExecuteTransaction("SetFromParam");
            }
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Displaying the button for limit of PAM4 amplitude.
        /// </summary>
        /// <param name="bShow">
        /// Show it when true.
        /// Hide it when false.
        /// </param>
        //----------------------------------------------------------------
        public void SetOutputLimit(bool bShow)
        {

            // From a worker thread, BeginInvoke queues the call on the main view's UI thread and
            // returns at once, so the visibility changes after SetOutputLimit has returned; on the
            // UI thread the change runs directly.
            var view = Conts.GetMainView();
            if(view.InvokeRequired)
            {
                view.BeginInvoke(new SetOutputLimitdelegate(_SetOutputLimit), bShow);
                return;
            }
            _SetOutputLimit(bShow);
        }

        /// <summary>
        /// Matches _SetOutputLimit so it can be wrapped for BeginInvoke; because the method is
        /// virtual, an override is what runs on the UI thread.
        /// </summary>
        private delegate void SetOutputLimitdelegate(bool bShow);

        protected virtual void _SetOutputLimit(bool bShow)
        {
            // The picture and the label are always shown or hidden together.
            if (m_PAM4Control != null)
            {
                m_PAM4Control.pictureBoxLimit.Visible = bShow;
                m_PAM4Control.labelLimit.Visible = bShow;
            }

        }


    }//class ContAdjustPAM_Tx_PAM4Lower
}

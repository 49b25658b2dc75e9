


/*
 * Connects the TxPAM4Middle amplitude sub-control to its model. A constructor picks that control
 * and the model, then pairs each parameter key with a control. Only TotalAmplitude and Level2 get
 * a callback that reads the parameter's enable flag. After a save file is loaded the model runs
 * its SetFromParam transaction. Unlike the lower and upper controllers, it has no output-limit
 * display.
 */
using Framework;

using Framework.Param;
using AdjustPAM.View.SubControls;
using AdjustPAM.View;
using AdjustPAM.Model;



namespace AdjustPAM.Controller
{
    //============================================================================
    internal class ContAdjustPAM_Tx_PAM4Middle : Framework.ContBase
    {
        /// <summary>
        /// Must be non-null before InitializePAMTxPAM4Middle runs, because that method dereferences
        /// it without a check.
        /// </summary>
        AdjustPAM.View.SubControls.TxPAM4Middle m_PAM4Control;
        AdjustPAM.View.SubControls.TxContorol m_TxControl;

        /// <summary>
        /// NRZwithDeEmphasis from the key-only constructor, otherwise the caller's value; the PPG2
        /// subclass passes CDRLoopBack.
        /// </summary>
        ParamBase.ModType m_ppgtype;

        /// <summary> コンストラクタ </summary>
        //----------------------------------------------------------------
        public ContAdjustPAM_Tx_PAM4Middle(string key)
            : base(key, new AdjustPAM.Model.ModelAdjustPAM_Tx_PAM4Middle(key))
        {

            // The registered "UserControlAdjustPAM" control must be a UserControlAdjustPAM, or
            // view is null and the next line throws.
            AdjustPAM.View.UserControlAdjustPAM view = Conts.GetUserControl("UserControlAdjustPAM") as AdjustPAM.View.UserControlAdjustPAM;
           
            m_PAM4Control = view.TxControl.PAM4MiddleAmplitudeControl as AdjustPAM.View.SubControls.TxPAM4Middle;
            // Checked only in debug builds; in release a wrong control type fails later, inside
            // the initializer.
            System.Diagnostics.Debug.Assert(m_PAM4Control != null);

            m_TxControl = view.TxControl;

            m_ppgtype = ParamBase.ModType.NRZwithDeEmphasis;


            InitializePAMTxPAM4Middle();
        }

        /// <summary> コンストラクタ </summary>
        //----------------------------------------------------------------
        public ContAdjustPAM_Tx_PAM4Middle(string key, AdjustPAM.View.SubControls.TxContorol view, AdjustPAM.Model.ModelAdjustPAM_Tx_PAM4Middle modeladjustpam_middle
          , ParamBase.ModType ppgtype)
            : base(key, modeladjustpam_middle)
        {

            // The caller supplies the Tx sub-view and the model, as the PPG2 subclass does with
            // TxControlPPG2.
            m_TxControl = view;

            m_PAM4Control = m_TxControl.PAM4MiddleAmplitudeControl as AdjustPAM.View.SubControls.TxPAM4Middle;
            System.Diagnostics.Debug.Assert(m_PAM4Control != null);

            m_ppgtype = ppgtype;

            InitializePAMTxPAM4Middle();
        }

        //-------------------------------------------------------------------
        /// <summary> AdjustPAMText ControlのConst/coef初期化 </summary>
        //----------------------------------------------------------------
        private void InitializePAMTxPAM4Middle()
        {

            // Each lambda looks its key up in m_Model whenever it is called, so the enable flag
            // reflects the parameter at that time.
            AssignControlToParamKey("TotalAmplitude", m_PAM4Control.NumericUpDownTotalAmp);
            SetStateCtrl(m_PAM4Control.NumericUpDownTotalAmp, () => m_Model.GetParam("TotalAmplitude").GetEnable());

            AssignControlToParamKey("Level2", m_PAM4Control.NumericUpDownLevel2);
            SetStateCtrl(m_PAM4Control.NumericUpDownLevel2, () => m_Model.GetParam("Level2").GetEnable());

            AssignControlToParamKey("TotalAmplitudeRange", m_PAM4Control.TextBoxTotalAmpRange);
            AssignControlToParamKey("Level0", m_PAM4Control.TextBoxLevel0);
            // Level1 is mapped to a NumericUpDown here but gets no SetStateCtrl callback, unlike
            // TotalAmplitude and Level2.
            AssignControlToParamKey("Level1", m_PAM4Control.NumericUpDownLevel1);
            AssignControlToParamKey("Level3", m_PAM4Control.TextBoxLevel3);
            AssignControlToParamKey("UpperEyeAmplitude", m_PAM4Control.TextBoxUpperEyeAmp);
            AssignControlToParamKey("UpperEyeRate", m_PAM4Control.TextBoxUpperEyeRate);
            AssignControlToParamKey("MiddleEyeAmplitude", m_PAM4Control.TextBoxMiddleEyeAmp);
            AssignControlToParamKey("MiddleEyeRate", m_PAM4Control.TextBoxMiddleEyeRate);
            AssignControlToParamKey("LowerEyeAmplitude", m_PAM4Control.TextBoxLowerEyeAmp);
            AssignControlToParamKey("LowerEyeRate", m_PAM4Control.TextBoxLowerEyeRate);

        }//InitializePAMTxPAM4Middle()


        //-------------------------------------------------------------------
        /// <summary> 設定ファイルを読込んだ直後に行う処理 </summary>
        /// <param name="upEvent"> 設定セーブファイルを取込?? </param>
        /// <remarks> orverride先 </remarks>
        //----------------------------------------------------------------
        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // Any other event value does nothing, and the base implementation is not called.
            if (upEvent == UPDATE_ALLPARAMS_EVENT.AFTER_LOAD_SAVEFILE)
            {
                m_Model.ExecuteTransaction("SetFromParam");
            }
        }




    }//class ContAdjustPAM_Tx_PAM4Middle
}

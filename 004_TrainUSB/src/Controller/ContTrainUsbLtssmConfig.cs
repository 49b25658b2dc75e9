/*
 * Sets up the instrument for LTSSM configuration. The constructor hooks the option dialog's copy
 * button. Around a settings-file load, it first sends a PPG command and then, after the base load,
 * clears PG/PPG combination and pushes a long fixed series of parameter writes and SCPI commands.
 * On connect it hides the CDR selector on the main view and sends a log-trigger command. On
 * disconnect it writes the opposite values for the access, reset and mask flags, writes back the
 * current pattern mode and resets the pattern selections. Most writes go through
 * UpdateAndSyncParameter keyed by m_Model's model name; the rest are raw strings sent to the PPG
 * or PG module.
 */
using System;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using ElleVan.View;
using TrainUSB.Model;
using TrainUSB.View.Dialog;

namespace TrainUSB.Controller
{
    /// <summary>
    /// Holds no state of its own: everything goes through m_Model, which the constructor builds as
    /// a ModelTrainUsbLtssmConfig and which the copy button handler casts back to.
    /// </summary>
    internal class ContTrainUsbLtssmConfig : ContTrainUsbBase
    {
        public ContTrainUsbLtssmConfig(string key) : base(key, new ModelTrainUsbLtssmConfig(key))
        {
            // The option dialog must already be registered when this controller is built, since
            // the cast result is used without a null check.
            var view = Conts.GetView("Option Dialog") as OptionDialog;
            view.buttonCopyOutputSetting.Click += buttonCopyOutputSetting_Click;
        }

        protected override void BeforeLoadSettingFileImpl(ContBase.UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // Base work runs before the extra PPG command is sent.
            base.BeforeLoadSettingFileImpl(upEvent);

            // VEE output off
            m_Model.Send(":SOUR:OUTP:ASET 0", ParamBase.ModType.MOD_PPG);
        }

        public override void AfterLoadSettingFile(ContBase.UPDATE_ALLPARAMS_EVENT upEvent)
        {
            base.AfterLoadSettingFile(upEvent);

            // Combination mode is cleared first, before any of the parameter writes below.
            SetCombination();


            // EpBlockReset is raised here and cleared again in OnDisconnected. The same pairing
            // holds for VeeSwitchEnable, s_dbg_tap_ctrl_clkloss_en and the Control flags set
            // further down.
            UpdateAndSyncParameter(m_Model.GetModelName(), "EpBlockReset", "1");
            UpdateAndSyncParameter("Measure", "SystemDataOutputONOFF", "1");
            m_Model.SendScpiCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgEmphasisOnOff.Name);
            UpdateAndSyncParameter(m_Model.GetModelName(), "VeeSwitchEnable", "0");// output off
            UpdateAndSyncParameter(m_Model.GetModelName(), "s_dbg_tap_ctrl_clkloss_en", "0");// mask CDR lossoflock signal "1" = Disable CDR clockloss mask fuction

            UpdateAndSyncParameter(m_Model.GetModelName(), "JitterAuxSelection", "1");

            m_Model.SendScpiCommand("PpgOffsetAc");
            m_Model.SendScpiCommand("ppgGatingOutput");
            m_Model.SendScpiCommand(TrainUSBParameter.LTSSMConfig_EDInput.EdInputInterface_Lane0);
            m_Model.SendScpiCommand(TrainUSBParameter.LTSSMConfig_EDInput.EdInputInterface_Lane1);
            // Differential is set to 1 while the two Data thresholds are written at 0.03. It is
            // then set to 0 before the XData thresholds are written at 0.00. Keep this order,
            // because each threshold write happens under the differential value set just before
            // it.
            UpdateAndSyncParameter(m_Model.GetModelName(), TrainUSBParameter.LTSSMConfig_EDInput.EdInputDifferential_Lane0, "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), TrainUSBParameter.LTSSMConfig_EDInput.EdInputDifferential_Lane1, "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdData_Lane0, "0.03");
            UpdateAndSyncParameter(m_Model.GetModelName(), TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdData_Lane1, "0.03");
            UpdateAndSyncParameter(m_Model.GetModelName(), TrainUSBParameter.LTSSMConfig_EDInput.EdInputDifferential_Lane0, "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), TrainUSBParameter.LTSSMConfig_EDInput.EdInputDifferential_Lane1, "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdXData_Lane0, "0.00");
            UpdateAndSyncParameter(m_Model.GetModelName(), TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdXData_Lane1, "0.00");
            m_Model.SendScpiCommand(TrainUSBParameter.LTSSMConfig_EDInput.EdInputTerminationCond_Lane0);
            m_Model.SendScpiCommand(TrainUSBParameter.LTSSMConfig_EDInput.EdInputTerminationCond_Lane1);
            m_Model.SendScpiCommand(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputJitterInput_Lane1);
            m_Model.SendScpiCommand(TrainUSBParameter.LTSSMConfig_EDInput.EdClockJitterInput_Lane1);
            // UsbSequenceStart is held at 0 while the access and clock control flags are switched
            // to 1; OnDisconnected sets all of these back to 0.
            UpdateAndSyncParameter(m_Model.GetModelName(), "UsbSequenceStart", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlGTHAccess", "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlVCOAccess", "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlCDRAccess", "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlSpeedAccess", "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), "Control132ClkAuto", "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), "Control132ClkIqfilter", "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlA02ClkModSet", "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), "LtssmLogEnabled", "1");
            // LTSSM sequence selection and retry are reset to 0 and LoopbackThrough is set to 2 on
            // every load, overriding whatever the settings file held.
            UpdateAndSyncParameter(m_Model.GetModelName(), "s_ltssm_seq_sel", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "s_ltssm_retry", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "LoopbackThrough", "2");
            UpdateAndSyncParameter(m_Model.GetModelName(), "s_disable_scramble", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "s_bypass_brst", "0");
            // The PPG calibration pattern mode is forced to GOD here, whereas OnDisconnected
            // writes back whatever mode the PPG reports at that moment.
            m_Model.Send(":BASE:CAL:PATT:OMOD GOD", ParamBase.ModType.MOD_PPG);
            m_Model.SendScpiCommand("A01Dac_LTC2600_DAC_G");
        }

        protected override void OnConnected()
        {
            base.OnConnected();
            // The cast to FormMain is used unchecked, so the main view must be a FormMain.
            var mainView = Conts.GetMainView() as FormMain;

            mainView.labelCDR.Visible = false;
            mainView.comboBoxCDR.Visible = false;

            m_Model.SendScpiCommand("CapturingLogTriggerDec");
        }

        protected override void OnDisconnected()
        {
            // The measurement link is removed before any parameter is reset.
            Meas.Unlink("Meas_TrainUSB");
            // model is looked up by name and used only for the raw Send calls; the parameter
            // writes go through UpdateAndSyncParameter.
            var model = Models.GetModel(m_Model.GetModelName());
            UpdateAndSyncParameter(m_Model.GetModelName(), "UsbSequenceStart", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlGTHAccess", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlVCOAccess", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlCDRAccess", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlSpeedAccess", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "Control132ClkAuto", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "Control132ClkIqfilter", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlA02ClkModSet", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlA02ClkPhaseSet_Lane0", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "ControlA02ClkPhaseSet_Lane1", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "EpBlockReset", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "VeeSwitchEnable", "1");// output on
            UpdateAndSyncParameter(m_Model.GetModelName(), "s_dbg_tap_ctrl_clkloss_en", "1");// Turn OFF Mask, Unmask CDR lossoflock signal "1" = Disable CDR clockloss mask fuction
            model.Send(":SYST:SYNC:XPSW:PCIE OFF", ParamBase.ModType.MOD_PPG);
            UpdateAndSyncParameter(m_Model.GetModelName(), "SkpFilter", "0");

            // Memory Playback of setSQA 動作による pg mode がnoncodingなど余計な
            // モードになっていた場合 setparamの②が失敗してビットエラーチェックが
            // 機能しないので、現在の設定値を書く. アドバンストモード時などは
            // どうなるかわからない
            m_Model.Send(":BASE:CAL:PATT:OMOD " + m_Model.Query(":NoCondCheck:SOUR:PATT:OMOD?", ParamBase.ModType.MOD_PPG),
                ParamBase.ModType.MOD_PPG);
            // These pattern writes target the USBLinkTraining_LTSSMConfig model by its literal
            // name: both PPG and ED go back to pattern index 0 with PRBS length 15.
            UpdateAndSyncParameter("USBLinkTraining_LTSSMConfig", "PpgTestPattern", "0");//MemPlayBack
            UpdateAndSyncParameter("USBLinkTraining_LTSSMConfig", "PpgPatternLengthPRBS", "15");//PRBS15
            UpdateAndSyncParameter("USBLinkTraining_LTSSMConfig", "EdTestPattern", "0");//MemPlayBack
            UpdateAndSyncParameter("USBLinkTraining_LTSSMConfig", "EdPatternLengthPRBS", "15");//PRBS15

            // Clock input is switched to EXT and then to CDR, so the PG ends on CDR.
            model.Send(":INP:CLOC:SEL EXT", ParamBase.ModType.MOD_PG);
            model.Send(":INP:CLOC:SEL CDR", ParamBase.ModType.MOD_PG);

            // As the last disconnect step, both data channels get ptn2 disabled (1) and load area
            // 0.
            UpdateAndSyncParameter(m_Model.GetModelName(), "s_psyc_ptn2_disable_Data1", "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), "s_psyc_ptn2_disable_Data2", "1");
            UpdateAndSyncParameter(m_Model.GetModelName(), "G_PATTERN_LOAD_AREA_Data1", "0");
            UpdateAndSyncParameter(m_Model.GetModelName(), "G_PATTERN_LOAD_AREA_Data2", "0");
        }

        private void SetCombination()
        {
            // SetSQA
            var isPg = Models.GetModel("SetSQA").Query(":MCOMBination:OPERation:SETTing?", ParamBase.ModType.MOD_PG);
            var isPpg = Models.GetModel("SetSQA").Query(":MCOMBination:OPERation:SETTing?", ParamBase.ModType.MOD_PPG);
            // setting PG combination off
            if (isPg != "0") Models.GetModel("SetSQA").Send(":MCOMBination:OPERation:SETTing 0", ParamBase.ModType.MOD_PG);
            // setting PPG combination off
            if (isPpg != "0") Models.GetModel("SetSQA").Send(":MCOMBination:OPERation:SETTing 0", ParamBase.ModType.MOD_PPG);
        }

        /// <summary>
        /// Relies on m_Model being the ModelTrainUsbLtssmConfig created in the constructor; the
        /// copying itself happens in the model.
        /// </summary>
        private void buttonCopyOutputSetting_Click(object sender, EventArgs e)
        {
            ((ModelTrainUsbLtssmConfig)m_Model).CopyOutputSettingLane0toLane1();
        }
    }
}

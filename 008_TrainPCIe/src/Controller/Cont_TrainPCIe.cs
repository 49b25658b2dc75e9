using System;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using TrainPCIe.Model;
using TrainPCIe.View;
using TrainPCIe.MatrixSearch.Controller;

namespace TrainPCIe.Controller
{
    /// <summary>
    /// Main screen of the PCIe link training: binds the main control and the option dialog to the
    /// "TrainPCIe" model, starts link training, BER and the CBB reset, opens the dialogs and
    /// applies the LEQ test settings.
    /// </summary>
    internal class Cont_TrainPCIe : ContBase
    {
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;

        /// <summary>
        /// Presets of each LEQ test, in tab order, held per generation ("...Gen3") by the settings
        /// models: the PPG's starting preset and the DUT's initial preset (Preset Hint Tx).
        /// </summary>
        private static readonly string[,] m_LeqTestPresetKeys = {
            { "StartingPresetRxLeq", "PresetHintTxRxLeq" },
            { "StartingPresetInitTxLeq", "PresetHintTxInitTxLeq" },
            { "StartingPresetTxLeqResponse", "PresetHintTxTxLeqResponse" } };

        /// <summary>
        /// The DUT's phase 3 preset choice (item 1 "Change Preset") and preset of Gen3, 4 and 5.
        /// </summary>
        private static readonly string[,] m_LeqTestEqp3Keys = {
            { TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTUseEQP3PresetGen3, TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3PresetGen3 },
            { TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4, TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4 },
            { TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUseEQP3PresetGen5, TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PresetGen5 } };

        /// <summary>
        /// Names of the LEQ test tabs, in tab order.
        /// </summary>
        private static readonly string[] m_LeqTestNames = { "RX Link Equalization", "TX Initial Equalization", "TX Link Equalization Response" };

        public Cont_TrainPCIe(string key)
            : base(key, new Model_TrainPCIe(key))
        {
            m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // Main control
            AssignControlToParamKey("OperationBitratePpg", m_UCtrlPCIe.comboBoxOperationBitrate);
            AssignControlToParamKey("LoopbackTestPtn", m_UCtrlPCIe.comboBoxLoopbackTestPtn);
            AssignControlToParamKey("ComplianceTestPtnSel", m_UCtrlPCIe.comboBoxComplianceTestPtnSel);
            AssignControlToParamKey("UserTestTxPtnPrbs", m_UCtrlPCIe.comboBoxUserTestTxPtnPrbs);
            AssignControlToParamKey("LoopbackThrough", m_UCtrlPCIe.comboBoxLoopbackThrough);
            AssignControlToParamKey("LoopbackMethodGen5", m_UCtrlPCIe.comboBoxLoopbackMethodGen5);
            AssignControlToParamKey("LinkLaneLinkLtssmUpstream", m_UCtrlPCIe.comboBoxLinkLaneLinkLtssmUpstream);
            AssignControlToParamKey("SequenceState", m_UCtrlPCIe.comboBoxSequenceState);
            AssignControlToParamKey("LinkTryCnt", m_UCtrlPCIe.textBoxLinkupTryState);
            AssignControlToParamKey("MeasurementCycle", m_UCtrlPCIe.comboBoxMeasurementCycle);
            AssignControlToParamKey("LtssmLog", m_UCtrlPCIe.checkBoxLtssmLog);
            AssignControlToParamKey("CapturingLogTriggerDec", m_UCtrlPCIe.numericUpDownLTSSMTrigger);
            AssignControlToParamKey("CapturingLogTrigger", m_UCtrlPCIe.textBoxLTSSMTrigger);
            AssignControlToParamKey("CapturingLogDataSel", m_UCtrlPCIe.numericUpDownLTSSMDataSel);
            AssignControlToParamKey("LoopbackPreset", m_UCtrlPCIe.LoopbackPreset_shortcut);
            AssignControlToParamKey("SetCTLEValue", m_UCtrlPCIe.numericUpDownCTLEValue_shortcut);
            AssignControlToParamKey("testSetting", m_UCtrlPCIe.textBoxTestSetting);
            AssignControlToParamKey("testSetting", m_UCtrlPCIe.textBoxTestSetting_Mirror);
            AssignControlToParamKey("BerMeasurementTimeGen1", m_UCtrlPCIe.numericUpDownBerMeasTimeGen1);
            AssignControlToParamKey("BerMeasurementTimeGen2", m_UCtrlPCIe.numericUpDownBerMeasTimeGen2);
            AssignControlToParamKey("BerMeasurementTimeGen3", m_UCtrlPCIe.numericUpDownBerMeasTimeGen3);
            AssignControlToParamKey("BerMeasurementTimeGen4", m_UCtrlPCIe.numericUpDownBerMeasTimeGen4);
            AssignControlToParamKey("BerMeasurementTimeGen5", m_UCtrlPCIe.numericUpDownBerMeasTimeGen5);
            AssignControlToParamKey("ErrorCountThreshold", m_UCtrlPCIe.numericUpDownErrorCountThreshold);

            AssignControlToMeasure("Meas_TrainPCIe", m_UCtrlPCIe.buttonStart, "Link Start", "Stop", "Unlink");
            AssignControlToMeasure("Meas_BerMeas", m_UCtrlPCIe.buttonBerMeasStart, "BER Measurement", "Stop");

            m_UCtrlPCIe.buttonOption.Click += (s, e) => m_FormOption.ShowDialog(Conts.GetMainView());
            m_UCtrlPCIe.buttonTimeoutSetting.Click += (s, e) => Conts.GetView("Form_TrainPCIeTimeout").ShowDialog(Conts.GetMainView());
            m_UCtrlPCIe.buttonDataDump.Click += (s, e) => Conts.GetView("Form_TrainPCIeDumpDebugRAM").ShowDialog(Conts.GetMainView());
            m_UCtrlPCIe.buttonMatrixSearch.Click += (s, e) => ((Cont_MatrixSearchParameters)Conts.GetCont(MatrixSearch.ModelId.MatrixSearchParameters)).ShowMatrixSearch();
            m_UCtrlPCIe.buttonAddError.Click += (s, e) => AddSingleError();
            m_UCtrlPCIe.buttonTestApply.Click += (s, e) => buttonTestApplyTab(CurrentLeqTest().tabControlTestSetting.SelectedIndex);
            m_UCtrlPCIe.buttonTestReset.Click += (s, e) => m_Model.GetParam("testSetting").SetText("-----");
            foreach (UserControlLEQTestGenx leq in new[] { m_UCtrlPCIe.userControlLEQTestGen3, m_UCtrlPCIe.userControlLEQTestGen4, m_UCtrlPCIe.userControlLEQTestGen5 })
            {
                leq.buttonSavedCursor00.Click += _buttonSavedCursor_Click;
                leq.buttonSavedCursor01.Click += _buttonSavedCursor_Click;
            }
            SetEnableforAddErrorButtons(false);

            // Option dialog
            AssignControlToParamKey("LinkNumber", m_FormOption.numericUpDownLinkNumber);
            AssignControlToParamKey("LaneNumber", m_FormOption.numericUpDownLaneNumber);
            AssignControlToParamKey("FtsNumber", m_FormOption.numericUpDownFtsNumber);
            AssignControlToParamKey("FullSwing", m_FormOption.numericUpDownFullSwing);
            AssignControlToParamKey("FullSwing", m_FormOption.textBoxFullSwing);
            AssignControlToParamKey("LowFrequency", m_FormOption.numericUpDownLowFrequency);
            AssignControlToParamKey("LowFrequency", m_FormOption.textBoxLowFrequency);
            AssignControlToParamKey("SkpIntervalG1_2", m_FormOption.numericUpDownSkpIntervalG1_2);
            AssignControlToParamKey("SkpIntervalG3_4", m_FormOption.numericUpDownSkpIntervalG3_4);
            AssignControlToParamKey("AutoResetWaitTime", m_FormOption.numericUpDownAutoResetWaitTime);
            AssignControlToParamKey("ResetCBB", m_FormOption.numericUpDownPowerReset);
            AssignControlToParamKey("PowerOFFCBB", m_FormOption.numericUpDownPowerCycled);
            AssignControlToParamKey("SendTrigger", m_FormOption.numericUpDownCompTrigger);
            AssignControlToParamKey("JitterModuleSscDeviation", m_FormOption.numericUpDownJitterSscDeviation);
            AssignControlToParamKey("SynthModuleSscDeviation", m_FormOption.comboBoxSynthSscDeviation);
            AssignControlToParamKey("OutputFromNoiseAmplitude", m_FormOption.AmplitudeFromNoiseModule_textBox);
            AssignControlToParamKey("SeqAutoSearch", m_FormOption.checkBoxSeqAutoSearch);
            AssignControlToParamKey("PromptResetDUT", m_FormOption.comboBoxResetDUT);
            AssignControlToParamKey(TrainPCIeParameter.TrainPcie.PrecodingOnOff, m_FormOption.comboBoxPrecodingOnOff);
            AssignControlToParamKey(TrainPCIeParameter.TrainPcie.TxPrecodingOnOff, m_FormOption.comboBoxTxPrecoding);
            AssignControlToParamKey(TrainPCIeParameter.TrainPcie.RxPrecodingOnOff, m_FormOption.comboBoxRxPrecoding);
            AssignControlToParamKey(TrainPCIeParameter.TrainPcie.TransmitMCPInLoopback, m_FormOption.comboBoxTransmitMCPInLoopback);
            AssignControlToParamKey(TrainPCIeParameter.TrainPcie.s_dut_compliance, m_FormOption.comboBoxs_dut_compliance);
            foreach (string combo in new[] { "SwitchRevForOptionWindow", "LtssmAuxoutTrgSel", "LtssmAuxoutTrgPreset", "LtssmAuxoutTrgState",
                "LtssmAuxoutTrgSpeed", "TxDefaultPresetForGen1", "DisableScrambling", "InsertDelaySymbolCPtn", "TimeoutSelAtLpbk",
                "SendExtendedSyncPatterns", "EieosFor16G", "ResetEieosInterval", "LoopbackEntryTsPtn", "PollingActiveTsPtn", "SkpRemove",
                "SkpDoubleG3_4", "SkpLengthG3_4", "SkpDoubleG1_2", "SkpLengthG1_2", "SkpInsert", "SrisOnOff", "DeemphasisForGen2",
                "SpeedChange", "SetCTLEAuto", "SetCTLE", "LoopbackPreset", "LoopbackPresetEnable", "SelectSscOnOff", "ElectricalIdle1ms",
                "Retry", "LtssmLog", "LoopbackMethodGen5", "ExitFromDetectActive" })
            {
                AssignControlToParamKey(combo, (ComboBox)m_FormOption.Controls.Find("comboBox" + combo, true)[0]);
            }
            AssignControlToMeasure("Meas_ResetCBB", m_FormOption.buttonPowerReset, "Power Reset", "Stop");
            AssignControlToMeasure("Meas_PowerOFFCBB", m_FormOption.buttonPowerCycle, "Power Cycle", "Stop");
            AssignControlToMeasure("Meas_SendTrigger", m_FormOption.buttonCompTrigger, "Trigger", "Stop");
            m_FormOption.buttonClose.Click += (s, e) => m_FormOption.Close();
            m_FormOption.buttonCoefficientMatrix.Click += (s, e) => Conts.GetView("Form_TrainPCIeCoefficientMatrix").ShowDialog(m_FormOption);
        }

        /// <summary>
        /// The LEQ test panel of the current link speed (Gen5 above Gen4, Gen3 below).
        /// </summary>
        private UserControlLEQTestGenx CurrentLeqTest()
        {
            switch (m_Model.GetParamEnum("OperationBitratePpg").ToString())
            {
                case "3": return m_UCtrlPCIe.userControlLEQTestGen4;
                case "4": return m_UCtrlPCIe.userControlLEQTestGen5;
                default: return m_UCtrlPCIe.userControlLEQTestGen3;
            }
        }

        private void _buttonSavedCursor_Click(object sender, EventArgs e)
        {
            Conts.GetView("Form_TrainPCIeSavedCursor").ShowDialog(Conts.GetMainView());
        }

        /// <summary>
        /// Any change of an LEQ test preset waits for Apply.
        /// </summary>
        public void _comboBoxLEQPreset_IndexChanged(object sender, EventArgs e)
        {
            m_UCtrlPCIe.buttonTestApply.Enabled = true;
        }

        /// <summary>
        /// Shows the LEQ test tab (0 RX LEQ, 1 TX initial, 2 TX response) on every generation's panel.
        /// </summary>
        public void LEQTestTabSelect(int tab)
        {
            m_UCtrlPCIe.userControlLEQTestGen3.tabControlTestSetting.SelectedIndex = tab;
            m_UCtrlPCIe.userControlLEQTestGen4.tabControlTestSetting.SelectedIndex = tab;
            m_UCtrlPCIe.userControlLEQTestGen5.tabControlTestSetting.SelectedIndex = tab;
        }

        /// <summary>
        /// Applies the given LEQ test of the current link speed.
        /// </summary>
        public void buttonTestApplyTab(int tab)
        {
            LEQTestTabSelect(tab);
            switch (m_Model.GetParamEnum("OperationBitratePpg").ToString())
            {
                case "3": buttonTestApplyGen4(); break;
                case "4": buttonTestApplyGen5(); break;
                default: buttonTestApplyGen3(); break;
            }
        }

        public void buttonTestApplyGen3() { ApplyLeqTest(3, m_UCtrlPCIe.userControlLEQTestGen3); }
        public void buttonTestApplyGen4() { ApplyLeqTest(4, m_UCtrlPCIe.userControlLEQTestGen4); }
        public void buttonTestApplyGen5() { ApplyLeqTest(5, m_UCtrlPCIe.userControlLEQTestGen5); }

        /// <summary>
        /// Sets the test's presets as the transmit presets the link training sends, the PPG's
        /// (Host's when the DUT is an endpoint, as getStartingPreset reads it) and the DUT's, its
        /// Link EQ and DUT target preset where it has them, and names the applied test.
        /// </summary>
        private void ApplyLeqTest(int gen, UserControlLEQTestGenx leq)
        {
            string settingModel = "TrainPCIeSettingLinkGen" + gen;
            int tab = Math.Max(leq.tabControlTestSetting.SelectedIndex, 0);
            bool endpoint = m_Model.GetParamEnum("LinkLaneLinkLtssmUpstream").ToString() == "0";
            string[] sent = { endpoint ? "HostTxPreset" : "DUTTxPreset", endpoint ? "DUTTxPreset" : "HostTxPreset" };
            for (int i = 0; i < sent.Length; i++)
            {
                Models.GetParam(settingModel, sent[i] + "Gen" + gen).SetText(Models.GetParam(settingModel, m_LeqTestPresetKeys[tab, i] + "Gen" + gen).ToString());
            }
            // The RX LEQ and TX response tests also set the Link EQ (the first three items of
            // DUTUsePreset) and the DUT target preset: Change Preset, to the DUT's phase 3 preset
            // for an endpoint, the Host's phase 2 preset for a root complex.
            if (tab != 1)
            {
                string test = m_LeqTestPresetKeys[tab, 0].Replace("StartingPreset", "") + "Gen" + gen;
                Models.GetParam(settingModel, "DUTUsePresetGen" + gen).SetText(Models.GetParam(settingModel, "UsePreset" + test).ToString());
                Models.GetParam(settingModel, m_LeqTestEqp3Keys[gen - 3, 0]).SetText("1");
                Models.GetParam(settingModel, endpoint ? m_LeqTestEqp3Keys[gen - 3, 1] : "HostTxEQP2PresetGen" + gen).SetText(Models.GetParam(settingModel, "ChangePreset" + test).ToString());
            }
            m_Model.GetParam("testSetting").SetText("Gen" + gen + " " + m_LeqTestNames[tab]);
            m_UCtrlPCIe.buttonTestApply.Enabled = false;
            UpdateView();
        }

        /// <summary>
        /// Apply is offered from Gen3 (bitrate item "2") on.
        /// </summary>
        public void SetEnableDisableApplyButton(string bitrate)
        {
            m_UCtrlPCIe.buttonTestApply.Enabled = int.Parse(bitrate) >= 2;
        }

        /// <summary>
        /// The CBB buttons follow the USB-6501 board's enable.
        /// </summary>
        public void SetEnableResetButton(bool enable)
        {
            m_FormOption.buttonPowerReset.Enabled = enable;
            m_FormOption.buttonPowerCycle.Enabled = enable;
            m_FormOption.buttonCompTrigger.Enabled = enable;
        }

        public void SetEnableforAddErrorButtons(bool enable)
        {
            m_UCtrlPCIe.buttonAddError.Enabled = enable;
        }

        /// <summary>
        /// Adds one error to the PPG output; false when the instrument refuses.
        /// </summary>
        public bool AddSingleError()
        {
            try
            {
                m_Model.Send(":SOUR:PATT:EADD:SING", ParamBase.ModType.PPG);
                return true;
            }
            catch (Remotes.RemoteElementException)
            {
                return false;
            }
        }

        /// <summary>
        /// Clears every link result shown on the main control.
        /// </summary>
        public void ClearResult()
        {
            foreach (string key in m_ResultModels)
            {
                Models.GetModel(key).SetDefaultSettings();
                Conts.GetCont(key).UpdateView();
            }
        }

        /// <summary>
        /// Reads every link result from the instrument and shows it.
        /// </summary>
        public void UpdateResult()
        {
            foreach (string key in m_ResultModels)
            {
                Models.GetModel(key).SendScpiQueryCommands();
                Conts.GetCont(key).UpdateView();
            }
        }

        /// <summary>
        /// Models of the link results shown on the main control.
        /// </summary>
        private static readonly string[] m_ResultModels = { "TrainPCIeResultLinkCommon", "TrainPCIeResultLinkCommonRoot", "TrainPCIeResultLinkGen1_2",
            "TrainPCIeResultLinkGen3_4", "TrainPCIeResultLinkGen3", "TrainPCIeResultLinkGen3End", "TrainPCIeResultLinkGen3Root",
            "TrainPCIeResultLinkGen4", "TrainPCIeResultLinkGen4End", "TrainPCIeResultLinkGen4Root", "TrainPCIeResultLinkSkpGen3_4",
            "TrainPCIeResultLinkGen5", "TrainPCIeResultLinkGen5End", "TrainPCIeResultLinkGen5Root", "TrainPCIeResultLinkSkpGen4",
            "TrainPCIeResultLinkSkpGen5", "TrainPCIeResultLinkSkpGen5Mts" };
    }
}

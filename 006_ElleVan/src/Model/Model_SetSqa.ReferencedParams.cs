using Framework;
using Framework.Param;
using Framework.Transaction;
using ElleVan.Controller;
using ElleVan.Model.Param;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElleVan.Model
{
    // Members that the constructor in Model_SetSqa.Parameters.cs calls and no other file holds, the
    // parameters its handlers reach, and the joins of the handlers in the other Model_SetSqa files.
    public partial class Model_SetSqa : ModelBase
    {
        /// <summary>
        /// A transaction whose logic gets the transaction (its running mode) and returns a result.
        /// </summary>
        private class TransactionLogic : TransactionBase
        {
            public Func<TransactionLogic, TaskResult> Logic { get; set; }
            public TaskRunningMode TaskRunningMode { get; private set; }
            public TaskResult Result { get; private set; }

            public TransactionLogic(ModelBase model, string key) : base(model, key) { }

            public override void Execute()
            {
                TaskRunningMode = ScpiPackBase.IsRemote() ? TaskRunningMode.Remote : TaskRunningMode.Local;
                Result = Logic(this);
            }
        }

        // The de-emphasis handler is the cursor 1 limit.
        private static readonly ParamBase.DependentParamChanged DeemphasisChanged = cCursor1Limit;

        // Text that explains the loop bandwidth divide ratio.
        private readonly Label explainLabel = new Label();

        /// <summary>
        /// The query transactions of UnitSync and DetailTableAndConverters come first, so
        /// ExecuteTransaction finds them before the constructor's own ones of the same key.
        /// </summary>
        private void AddQueryTransactions()
        {
            AddTransaction(new Framework.Transaction.TransactionLogic(this, "CheckAutoSearchSlotEnable") { Logic = _CheckAutoSearchSlotEnable });
            AddTransaction(new Framework.Transaction.TransactionLogic(this, "QuerySystemConditionParameter") { Logic = _QuerySystemConditionParameter });
            AddTransaction(new Framework.Transaction.TransactionLogic(this, "QueryFixedJitterParameter") { Logic = _QueryFixedJitterParameter });
            AddTransaction(new Framework.Transaction.TransactionLogic(this, "UpdateCylatroTableLimitFromRatioParameter") { Logic = TargetBer });
            AddTransaction(new Framework.Transaction.TransactionLogic(this, "QueryNoiseConditionParameter") { Logic = _QueryNoiseConditionParameter });
            AddTransaction(new Framework.Transaction.TransactionLogic(this, "QueryPPGConditionParameter") { Logic = _QueryPPGConditionParameter });
            AddTransaction(new Framework.Transaction.TransactionLogic(this, "QueryEDConditionParameter") { Logic = _QueryEDConditionParameter });
        }

        /// <summary>
        /// The parameters the constructor's handlers reach that it does not add itself, and the
        /// handlers of the other parts joined to the parameters they serve.
        /// </summary>
        private void AddReferencedParams()
        {
            ParamDouble pam4Bitrate = new ParamDouble(ParameterId.MultiLane.PpgOutputBitrateSelectBase.NamePam4, 16d, 64.2, 2.4, 6, 1e-06);
            pam4Bitrate.SetEnable(false);
            Add(pam4Bitrate);

            ParamEnum pam4ClockPreset = new ParamEnum(ParameterId.MultiLane.EdPpgInputBitrateOption.NamePam4, 0);
            pam4ClockPreset.AddItem("Variable", "\"Variable\"");
            pam4ClockPreset.SetEnable(false);
            Add(pam4ClockPreset);

            Add(new ParamDouble(ParameterId.MultiLane.EDLoopBandwidthDivideRatio.Name, 169.8, 10000d, 1d, 1, 0.1));

            ParamEnum otherResultPage = new ParamEnum(ParameterId.MultiLane.DisplayOtherResultPage.Name, 0);
            otherResultPage.AddItem("Page 1");
            otherResultPage.AddItem("Page 2");
            otherResultPage.SetEnable(false);
            Add(otherResultPage);

            Add(new ParamString(ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameN1, "0"));
            foreach (string key in new[] {
                ParameterId.MultiLane.Lane0.ActiveCDR.NameBackUp,
                ParameterId.MultiLane.Lane0.CH1.ActiveCDR.NameMegasamples,
                ParameterId.MultiLane.Lane0.CH1.NrzActiveCDR.NameBackUp,
                ParameterId.MultiLane.Lane0.CH1.NrzActiveCDR.NameFreqSettingList,
                ParameterId.MultiLane.Lane1.ActiveCDR.NameBackUp,
                ParameterId.MultiLane.Lane1.CH2.ActiveCDR.NameMegasamples,
                ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameBackUp,
                ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameFreqSettingList })
            {
                Add(NewFreqSettingList(key));
            }

            ParamList mydsList = new ParamList(ParameterId.Cmn.ModFilter.MydsList);
            mydsList.AddElementString("Name", false, string.Empty, 64);
            Add(mydsList);
            foreach (string key in new[] {
                ParameterId.Cmn.MydsPathType.Name,
                ParameterId.Cmn.MyMachineAnalyzed.Name,
                ParameterId.Cmn.MyMachineArray.NameMachineArray,
                ParameterId.Cmn.MyMachineCatDecoded.Name,
                ParameterId.Cmn.MyMachineIdCatFull.Name })
            {
                Add(new ParamString(key, string.Empty));
            }

            ParamEnum modApp = new ParamEnum(ParameterId.FuncMode.UserFilter.ModApp.Name, 0);
            modApp.AddItem("Digital");
            modApp.AddItem("Analog");
            Add(modApp);

            Add(new ParamULong(ParameterId.FuncMode.SingleMachine.ModNumber.NameReadOnlyPpg, 0ul, 1ul, 0ul, 1ul));
            Add(new ParamULong(ParameterId.MeasuredMachine.MyMachine.Name, 1ul, 16ul, 1ul, 1ul));

            ParamEnum judgeMethod = new ParamEnum(ParameterId.CalcTesterLimit.NameCalcJudgeMethodSeting, 0);
            judgeMethod.AddItem("Mask");
            judgeMethod.AddItem("MinmaxMargin");
            Add(judgeMethod);

            ParamLong measBerVthSngl = new ParamLong("MeasBerVthSngl", 0L, 1000L, -1000L, 1L);
            measBerVthSngl.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ed,
                ":INP:DATA:THR");
            // The threshold is set in mV; the instrument takes V.
            measBerVthSngl.SetScpiSetCommandArgFormat((double value) => "DATA," + ((decimal)value / 1000));
            measBerVthSngl.SetScpiQueryCommandArg("DATA");
            measBerVthSngl.SetScpiQueryCommandArgFormat((double value) => ((decimal)value * 1000).ToString());
            Add(measBerVthSngl);

            // The PPG data output, switched on by the adjust state; a sync leaves it as it is.
            ParamEnum dataOutput = new ParamEnum("DataOutputOnOff", 0);
            dataOutput.SetSyncEnabled(false);
            dataOutput.AddItem("OFF", "0");
            dataOutput.AddItem("ON", "1");
            dataOutput.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Standard, ParamBase.ModType.Ppg, ":OUTP:DATA:OUTP");
            Add(dataOutput);

            // The PPG and ED settings the PCIe matrix search report prints that no panel here sets.
            foreach (string key in new[] { "ChannelEmulator", "ISI_OnOff", "Jitter_PCIeAICTestSSC" })
            {
                ParamEnum onOff = new ParamEnum(key, 0);
                onOff.AddItem("OFF", "0");
                onOff.AddItem("ON", "1");
                Add(onOff);
            }
            foreach (string key in new[] { "Emphasis_Standard", "ChannelEmulator_Filename", "ChannelEmulator_Response",
                "ISI_Standard", "ISI_Channel", "ISI_BordType" })
            {
                Add(new ParamString(key, string.Empty));
            }
            foreach (string key in new[] { "C_3", "C_2", "C_1", "C0", "C1", "C2", "C3", "C4", "C5", "C6" })
            {
                Add(new ParamDouble(key, 0d, 1d, -1d, 3, 0.001));
            }
            foreach (string key in new[] { "Pre_Cursor3", "Pre_Cursor2", "Post_Cursor2", "Post_Cursor3", "Post_Cursor4",
                "Post_Cursor5", "Post_Cursor6", "ISI_Nf", "ISI_Half_Nf" })
            {
                Add(new ParamDouble(key, 0d, 12d, -12d, 1, 0.1));
            }
            // The ED input of a single-ended threshold: DATA or XDAT.
            ParamEnum inputOption = new ParamEnum("Inputcondition_Option", 0);
            inputOption.AddItem("DATA");
            inputOption.AddItem("XDAT");
            Add(inputOption);
            Add(new ParamLong("XDATA_Threshold", 0L, 1000L, -1000L, 1L));

            // Handlers of the other parts, on the parameters they are written for.
            GetParam("PpgOpeBitrate").SetDependentParamChanged(UpdateBitrateOpe_PTOut);
            GetParam("DataAmplitude").SetDependentParamChanged(cEmphasisLimit);
            GetParam("SjAmplPsPp1").SetDependentParamChanged(cSynchronousSjAmp);
            GetParam("SjAmplPsPp2").SetDependentParamChanged(OnSjAmplitude2Changed);
            GetParam("RjAmplPsRms").SetDependentParamChanged(OnRjAmplitudeChanged);
            GetParam("BujAmplPsPp").SetDependentParamChanged(OnBujAmplitudeChanged);
            GetParam("InputClockRate").SetDependentParamChanged(LinkInputClockPreset);
            GetParam("InputClockRate").SetScpiQueryCommandCondition(CanSendInputClockFrequency);
            GetParam("CylatroTable").SetDependentParamChanged(OnCylatroTableHook);
            GetParam("CylatroResultData").SetDependentParamChanged(OnCylatroResultDataHook);
            GetParam("CylatroDetailTable").SetDependentParamChanged(OnChangeModulationTypeCylatroMeasTypeSelect);
            GetParam("ConfidenceLevelViewer").SetDependentParamChanged(OnChangeNumOfErrorsCylatroGaitingTime);
            GetParam("CylatroMeasTypeSelect").SetSelfDependentParamChanged(UpdateCYLATROBitrateUnit);
            // The user RJ amplitude goes out with the user filter, the LF and HF amplitudes with a
            // PCIe filter; the direction searches follow the detection unit and the test type, the
            // detection units (the codeword ones need their module option) the modulation; the
            // clock selection is read only from a module with the clock recovery option.
            GetParam("RjAmplitudeLF").SetScpiSetCommandCondition(IsRjFilterEnabledA);
            GetParam("RjAmplitudeHF").SetScpiSetCommandCondition(IsRjFilterEnabledB);
            GetParam("RjAmplitude").SetScpiSetCommandCondition(IsRjFilterDisabled);
            GetParam("CylatroDirectionSearch").SetDependentParamChanged(OnCylatroDetectionUnitOrMeasTypeChanged);
            GetParam("CylatroDirectionSearchForEstimate").SetDependentParamChanged(OnCylatroDetectionUnitOrMeasTypeChangedEnable);
            GetParam("CylatroDetectionUnit").SetDependentParamChanged(UpdateModulationItems);
            GetParam("InputClockSelection").SetScpiQueryCommandCondition(IsClockSourceOptionValid);
        }

        private static ParamList NewFreqSettingList(string key)
        {
            ParamList list = new ParamList(key);
            list.AddElementULong("Freq", false, 250000000d, 0d, 0d, 1d, true);
            list.AddElementDouble("Value", true, 1000000d, 0d, 0d, 3, 0.001, false);
            return list;
        }

        /// <summary>
        /// A copy of the rows of a frequency setting list, kept apart from the list.
        /// </summary>
        private ParamList SaveFreqSettingBackup(ParamList list)
        {
            ParamList backup = NewFreqSettingList(list.GetParamKey());
            foreach (List<string> row in list.GetListRows())
            {
                backup.AddItem(row.ToArray());
            }
            return backup;
        }

        /// <summary>
        /// The target list takes the rows of the backup.
        /// </summary>
        private void RestoreFreqSettingBackup(ParamList backup, ParamList target)
        {
            target.RemoveAllItems();
            foreach (List<string> row in backup.GetListRows())
            {
                target.AddItem(row.ToArray());
            }
        }

        /// <summary>
        /// The manual clock recovery settings can be changed only while auto search is off.
        /// </summary>
        private void UpdateAdvancedPanel(bool manual = true, bool autoSearch = false)
        {
            GetParam("EDInputClockPreset").SetEnable(manual && !autoSearch);
            GetParam("EDLoopBandWidthDivideRatio").SetEnable(manual && !autoSearch);
        }

        /// <summary>
        /// An auto search change is checked against the slot of the selected Data IF.
        /// </summary>
        private void SetupModuleSetting()
        {
            AfterChangeAutoSearchSlotCheckBox();
        }

        /// <summary>
        /// The clock rate is entered by hand only with the "Variable" preset.
        /// </summary>
        private void ChangeClockPhasePresetValue()
        {
            GetParam("InputClockRate").SetEnable(
                GetParamEnum("EDInputClockPreset").ToString() == ConstEdInputClockPreset.Variable);
        }

        /// <summary>
        /// The BER of the confidence level follows the threshold BER of the test.
        /// </summary>
        private void DoLinkageBerChange()
        {
            GetParamEnum("TargetBer").SetText(GetParamEnum("CylatroThresholdBer").ToString());
        }

        /// <summary>
        /// Redraws the jitter table and graph.
        /// </summary>
        private void Update_UUI()
        {
            Cont_SetSqa cont = Conts.GetCont("SetSQA") as Cont_SetSqa;
            if (cont != null)
            {
                cont.UpdateCYLATROTableView();
            }
        }

        /// <summary>
        /// The modules the settings are for (the chosen PPG and ED); online while connected.
        /// </summary>
        private ParamString Try2Connect(out bool isOnline)
        {
            isOnline = Models.GetConnectOrDisconnect();
            string modules = string.Join(",", new[] { ParamBase.ModType.PPG, ParamBase.ModType.ED }
                .Select(t => Models.ModuleManager.GetModuleElement(t))
                .Where(e => e != null)
                .Select(e => e.ModuleName));
            return new ParamString("MyDS", modules);
        }

        /// <summary>
        /// Frequency setting lists and the instrument they are for.
        /// </summary>
        internal static class Model_CmnFreqSetting
        {
            /// <summary>
            /// Widens each numeric column's maximum to the highest value in the list.
            /// </summary>
            public static void UpdatePeakValue(ParamList list)
            {
                for (int elm = 0; elm < list.GetElmCount(); elm++)
                {
                    for (int row = 0; row < list.GetItemsSize(); row++)
                    {
                        double v;
                        if (double.TryParse(list.GetItem(elm, row), System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture, out v) && v > list.GetMax(elm))
                        {
                            list.SetMax(elm, v);
                        }
                    }
                }
            }

            /// <summary>
            /// The catalogue entry of the measured instrument among the machines of the mode;
            /// the instrument itself when none names it.
            /// </summary>
            public static void RequestMachinePlatform(out string catOption, string modeId, string measuredMachine, string[] machines)
            {
                catOption = machines.FirstOrDefault(m => !string.IsNullOrEmpty(measuredMachine) && m.Contains(measuredMachine))
                    ?? measuredMachine ?? modeId;
            }
        }

        /// <summary>
        /// Picks the machine of a comma-separated list that the configuration describes.
        /// </summary>
        internal static class Model_PowerModule
        {
            public static string Configure(ModelBase model, string machineArray, ref Dictionary<string, string> config)
            {
                string[] machines = machineArray.Split(',');
                Dictionary<string, string> c = config;
                return machines.FirstOrDefault(m => c.ContainsKey(m.Trim())) ?? machines[0];
            }
        }
    }

    /// <summary>
    /// The modules the settings model works for (see Model_SetSqa.Try2Connect).
    /// </summary>
    internal static class ModelList
    {
        public static ParamString MyDS;
    }

    internal static class RemoverUtil
    {
        public static string GetRemovedComma(string text)
        {
            return text.Replace(",", "");
        }
    }

    /// <summary>
    /// SCPI commands the settings model sends without a parameter of its own.
    /// </summary>
    internal static class StandardCommand
    {
        public static class ErrorDetectorSetting
        {
            // Gating period in seconds, sent as "days,hours,minutes,seconds".
            public const string GatingTime = ":SENS:MEAS:EAL:PER";
        }
    }

    /// <summary>
    /// Direct access of the settings model to the instrument.
    /// </summary>
    internal static class SetSqaAccess
    {
        /// <summary>
        /// Sends a command with its value to the module and waits for it; a timeout is a
        /// SqaScpiTimeOutException.
        /// </summary>
        public static void SendAndWaitStandardCommand(ParamBase.ModType module, string command, int value)
        {
            string arg = (command == StandardCommand.ErrorDetectorSetting.GatingTime)
                ? string.Format("{0},{1},{2},{3}", value / 86400, value / 3600 % 24, value / 60 % 60, value % 60)
                : value.ToString();
            try
            {
                Models.GetModel("SetSQA").Send(command + " " + arg, module);
            }
            catch (Remotes.RemoteElementException e) when (e.Result == Remotes.RET.ERR_TIMEOUT)
            {
                throw new Framework.SqaAccess.SqaScpiTimeOutException(e.Message);
            }
        }

        /// <summary>
        /// Reads the parameter back from the instrument and gives its value.
        /// </summary>
        public static double SaveToParamFromFetchMeasure(ParamDouble param)
        {
            param.SendAndWait();
            return param.GetValue();
        }
    }
}

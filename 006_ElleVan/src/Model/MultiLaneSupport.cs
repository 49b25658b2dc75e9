/*
 * A central table of parameter key strings. MultiLaneParam groups three keys for one setting: the
 * ED/PPG key and its I1 and I2 counterparts. ParameterId.MultiLane holds four such triples and, in
 * nested static classes, single keys for SetSQA settings, per-lane clock recovery keys and more.
 * Code reaches a key by class path, such as ParameterId.Option.CMBand.NameExtNoise, so the path
 * and member name together pick the string.
 */
namespace ElleVan.Model
{
    /// <summary>
    /// Carries the three key strings of one setting so a caller can pick the ED/PPG, I1 or I2
    /// variant of the same parameter.
    /// </summary>
    internal class MultiLaneParam
    {
        public readonly string NameEdPpg;
        public readonly string NameI1;
        public readonly string NameI2;

        /// <summary>
        /// The fields are readonly and set only here, with no checks, so a null name is stored as
        /// given.
        /// </summary>
        public MultiLaneParam(string nameEdPpg, string nameI1, string nameI2)
        {
            this.NameEdPpg = nameEdPpg;
            this.NameI1 = nameI1;
            this.NameI2 = nameI2;
        }
    }

    internal static class ParameterId
    {
        public static class MultiLane
        {
            /// <summary>
            /// In each triple the I1 and I2 keys insert "I1" or "I2" after the leading "Ed" of the
            /// ED key.
            /// </summary>
            public static readonly MultiLaneParam EdMeasurementExecFlg = new MultiLaneParam("EdMeasurementExecFlg", "EdI1MeasurementExecFlg", "EdI2MeasurementExecFlg");
            public static readonly MultiLaneParam EdGatingUnit = new MultiLaneParam("EdGatingUnit", "EdI1GatingUnit", "EdI2GatingUnit");
            public static readonly MultiLaneParam EdGatingCycleTime = new MultiLaneParam("EdGatingCycleTime", "EdI1GatingCycleTime", "EdI2GatingCycleTime");
            public static readonly MultiLaneParam EdGatingCycle = new MultiLaneParam("EdGatingCycle", "EdI1GatingCycle", "EdI2GatingCycle");

            // Keys of the SetSQA parameters that Model_SetSqa reaches through these names.
            public static class ModulationType { public const string Name = "ModulationType"; }
            // The unit of the jitter amplitudes (UI or ps) and its label.
            public static class OutputUnit { public const string Name = "JitterAmplitudeUnit"; public const string NameCylatro = Name; }
            /// <summary>
            /// Name and NameCylatro are the same string here, so code using either constant reads
            /// the same parameter.
            /// </summary>
            public static class OutputUnitLabel { public const string Name = "JitterAmplitudeUnitLabel"; public const string NameCylatro = Name; }
            public static class OutputBitrateMonitor { public const string NameCylatro = "PpgOpeBitrateMonitor"; }
            public static class PatternList { public const string NamePpg = "Ppg_SelectTestPattern"; }
            /// <summary>
            /// NameNrz is "PpgOpeBitrate", the key OnChangeNumOfErrorsCylatroGaitingTime reads by
            /// literal; a rename must change both.
            /// </summary>
            public static class PpgOutputBitrateSelectBase { public const string NameNrz = "PpgOpeBitrate"; public const string NamePam4 = "Pam4PpgOpeBitrate"; }
            /// <summary>
            /// NameNrz holds "EDInputClockPreset", the same string as EDInputClockPreset.Name
            /// below, so two constants point to one parameter.
            /// </summary>
            public static class EdPpgInputBitrateOption { public const string NameNrz = "EDInputClockPreset"; public const string NamePam4 = "Pam4EDInputClockPreset"; }
            public static class BitrateBase { public const string NameInputClockRate = "InputClockRate"; }
            /// <summary>
            /// Besides the key, this class holds a second string, "L_CYLATRO", under MyLicense.
            /// </summary>
            public static class InputClockSelection { public const string Name = "InputClockSelection"; public const string MyLicense = "L_CYLATRO"; }
            public static class EDInputClockPreset { public const string Name = "EDInputClockPreset"; }
            public static class EDLoopBandwidthDivideRatio { public const string Name = "EDLoopBandwidthDivideRatio"; }
            public static class GatingMode { public const string NameEd = "GatingMode"; }
            public static class CylatroAutoSearchOnOff { public const string Name = "CylatroAutoSearchOnOff"; }
            public static class CylatroStepResolution { public const string NameCylatro = "CylatroStepResolution"; }
            public static class CylatroDirectionSearchForEstimate { public const string NameCylatro = "CylatroDirectionSearchForEstimate"; }
            public static class CylatroJudgeTarget { public const string Name = "CylatroJudgeTarget"; }
            public static class CylatroUpperRatio { public const string Name = "CylatroUpperRatio"; }
            public static class CylatroLowerRatio { public const string Name = "CylatroLowerRatio"; }
            /// <summary>
            /// "CylatroMeasTypeSelect" is also read by literal in the detail-table handler of
            /// Model_SetSqa.
            /// </summary>
            public static class ResultType { public const string NamePam4 = "CylatroMeasTypeSelect"; }
            /// <summary>
            /// Holds "CylatroDetectionUnit"; the detail-table handler reads
            /// "CylatroDetectionUnitBackup", a different key.
            /// </summary>
            public static class AdvanceResultType { public const string NamePam4 = "CylatroDetectionUnit"; }
            public static class DisplayOtherResult { public const string Name = "CylatroTestSequenceOnOff"; }
            public static class DisplayOtherResultPage { public const string Name = "CylatroDisplayOtherResultPage"; }
            /// <summary>
            /// The member is named ApplyAmplitudeLimit but the key it holds is
            /// "OutputDataAmplitude"; search by the string when tracing its use.
            /// </summary>
            public static class ApplyAmplitudeLimit { public const string Name = "OutputDataAmplitude"; }

            // The clock recovery frequency settings of each lane: the list in use, the NRZ
            // backup, and the lane's own backup.
            public static class Lane0
            {
                /// <summary>
                /// Lane0 keys use CH1 and Lane1 keys use CH2; the key strings repeat that lane and
                /// channel pairing.
                /// </summary>
                public static class ActiveCDR { public const string NameBackUp = "Lane0ActiveCDRBackUp"; }
                public static class CH1
                {
                    public static class ActiveCDR { public const string NameMegasamples = "Lane0CH1ActiveCDRMegasamples"; }
                    public static class NrzActiveCDR
                    {
                        public const string NameBackUp = "Lane0CH1NrzActiveCDRBackUp";
                        public const string NameFreqSettingList = "Lane0CH1NrzActiveCDRFreqSettingList";
                    }
                }
            }
            public static class Lane1
            {
                public static class ActiveCDR { public const string NameBackUp = "Lane1ActiveCDRBackUp"; }
                public static class CH2
                {
                    public static class ActiveCDR { public const string NameMegasamples = "Lane1CH2ActiveCDRMegasamples"; }
                    public static class NrzActiveCDR
                    {
                        /// <summary>
                        /// NameN1 exists only under Lane1; Lane0 has no matching key.
                        /// </summary>
                        public const string NameN1 = "Lane1CH2NrzActiveCDRN1";
                        public const string NameBackUp = "Lane1CH2NrzActiveCDRBackUp";
                        public const string NameFreqSettingList = "Lane1CH2NrzActiveCDRFreqSettingList";
                    }
                }
            }
        }

        public static class MeasResult
        {
            /// <summary>
            /// "CylatroTable" is the key TargetBer uses with GetParamList, and Name and NameCylatro
            /// are the same string.
            /// </summary>
            public static class CylatroTable { public const string Name = "CylatroTable"; public const string NameCylatro = Name; }
        }

        public static class CalcTesterLimit
        {
            /// <summary>
            /// The table key carries an "Lst_" prefix that the class path does not show.
            /// </summary>
            public const string NameCalcTesterLimitTable = "Lst_TesterLimitTable";
            /// <summary>
            /// The member name spells "Seting" while the string is "CalcJudgeMethodSetting"; search
            /// by the string value.
            /// </summary>
            public const string NameCalcJudgeMethodSeting = "CalcJudgeMethodSetting";
        }

        public static class MeasuredMachine
        {
            public static class MyMachine { public const string Name = "MyMachineSlot"; }
        }

        // The instrument the settings were made for, and where its description comes from.
        public static class Cmn
        {
            /// <summary>
            /// Each Cmn key sits under a member name that differs from class to class (MydsList,
            /// Name, NameMachineArray), so the member name must be looked up per class.
            /// </summary>
            public static class ModFilter { public const string MydsList = "MydsList"; }
            public static class MydsPathType { public const string Name = "MydsPathType"; }
            public static class MyMachineAnalyzed { public const string Name = "MyMachineAnalyzed"; }
            public static class MyMachineArray { public const string NameMachineArray = "MyMachineArray"; }
            public static class MyMachineCatDecoded { public const string Name = "MyMachineCatDecoded"; }
            public static class MyMachineIdCatFull { public const string Name = "MyMachineIdCatFull"; }
        }

        public static class FuncMode
        {
            public static class UserFilter
            {
                public static class ModApp { public const string Name = "ModApp"; }
            }
            public static class SingleMachine
            {
                // The lane shown per module; only the PPG has one here.
                public static class ModNumber
                {
                    /// <summary>
                    /// The four read-only lane number keys follow the same PPG/ED/I1/I2 split as
                    /// MultiLaneParam.
                    /// </summary>
                    public const string NameReadOnlyPpg = "PpgLaneNumber";
                    public const string NameReadOnlyEd = "EdLaneNumber";
                    public const string NameReadOnlyI1 = "EdI1LaneNumber";
                    public const string NameReadOnlyI2 = "EdI2LaneNumber";
                }
            }
        }

        // The noise generator settings.
        public static class Option
        {
            /// <summary>
            /// Every Option key is reached through a member called NameExtNoise, and its string
            /// matches its class name, such as ExtNoise.NameExtNoise = "ExtNoise".
            /// </summary>
            public static class ExtNoise { public const string NameExtNoise = "ExtNoise"; }
            public static class NoiseMod { public const string NameExtNoise = "NoiseMod"; }
            public static class CMNoise { public const string NameExtNoise = "CMNoise"; }
            public static class CMPresets { public const string NameExtNoise = "CMPresets"; }
            public static class CMAmplitude { public const string NameExtNoise = "CMAmplitude"; }
            public static class CMFrequencyL { public const string NameExtNoise = "CMFrequencyL"; }
            public static class CMFrequencyH { public const string NameExtNoise = "CMFrequencyH"; }
            public static class CMBand { public const string NameExtNoise = "CMBand"; }
            public static class DMNoise { public const string NameExtNoise = "DMNoise"; }
            public static class DMPresets { public const string NameExtNoise = "DMPresets"; }
            public static class DMAmplitude { public const string NameExtNoise = "DMAmplitude"; }
            public static class DMFrequency { public const string NameExtNoise = "DMFrequency"; }
            public static class WhiteNoise { public const string NameExtNoise = "WhiteNoise"; }
            public static class WNAmplitude { public const string NameExtNoise = "WNAmplitude"; }
            public static class UsbGateOutSel { public const string NameExtNoise = "UsbGateOutSel"; }
        }
    }
}

namespace ElleVan.Model
{
    /// <summary>
    /// Holds the three parameter keys of one setting: the NameEdPpg key plus its I1 and I2
    /// counterparts.
    /// </summary>
    internal class MultiLaneParam
    {
        public readonly string NameEdPpg;
        public readonly string NameI1;
        public readonly string NameI2;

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
            /// The I1 and I2 keys insert "I1" or "I2" after the leading "Ed" of the base key.
            /// </summary>
            public static readonly MultiLaneParam EdMeasurementExecFlg = new MultiLaneParam("EdMeasurementExecFlg", "EdI1MeasurementExecFlg", "EdI2MeasurementExecFlg");
            public static readonly MultiLaneParam EdGatingUnit = new MultiLaneParam("EdGatingUnit", "EdI1GatingUnit", "EdI2GatingUnit");
            public static readonly MultiLaneParam EdGatingCycleTime = new MultiLaneParam("EdGatingCycleTime", "EdI1GatingCycleTime", "EdI2GatingCycleTime");
            public static readonly MultiLaneParam EdGatingCycle = new MultiLaneParam("EdGatingCycle", "EdI1GatingCycle", "EdI2GatingCycle");

            // Keys of the SetSQA parameters that Model_SetSqa reaches through these names.
            public static class ModulationType { public const string Name = "ModulationType"; }
            public static class OutputUnit { public const string Name = "CylatroMeasUnit"; public const string NameCylatro = "CylatroMeasUnit"; }
            public static class PatternList { public const string NamePpg = "Ppg_SelectTestPattern"; }
            public static class BitrateBase { public const string NameInputClockRate = "InputClockRate"; }
            public static class InputClockSelection { public const string Name = "InputClockSelection"; public const string MyLicense = "L_CYLATRO"; }
            public static class EDInputClockPreset { public const string Name = "EDInputClockPreset"; }
            public static class EDLoopBandwidthDivideRatio { public const string Name = "EDLoopBandWidthDivideRatio"; }
            public static class GatingMode { public const string NameEd = "GatingMode"; }
            public static class CylatroJudgeTarget { public const string Name = "CylatroJudgeTarget"; }
            public static class CylatroStepResolution { public const string NameCylatro = "CylatroStepResolution"; }
            public static class CylatroDirectionSearchForEstimate { public const string NameCylatro = "CylatroDirectionSearchForEstimate"; }
            public static class ResultType { public const string NamePam4 = "CylatroMeasTypeSelect"; }
            public static class AdvanceResultType { public const string NamePam4 = "CylatroDetectionUnitBackup"; }
            public static class ApplyAmplitudeLimit { public const string Name = "OutputDataAmplitude"; }
            public static class DisplayOtherResult { public const string Name = "CylatroTestSequenceOnOff"; }
            public static class DisplayOtherResultPage { public const string Name = "DisplayOtherResultPage"; }
            public static class PpgOutputBitrateSelectBase { public const string NameNrz = "PpgOpeBitrate"; public const string NamePam4 = "PpgOpeBitratePam4"; }
            public static class EdPpgInputBitrateOption { public const string NameNrz = "EdPpgInputBitrateOptionNrz"; public const string NamePam4 = "EdPpgInputBitrateOptionPam4"; }
            public static class Lane0
            {
                public static class ActiveCDR { public const string NameBackUp = "Lane0ActiveCdrBackUp"; }
                public static class CH1
                {
                    public static class ActiveCDR { public const string NameMegasamples = "Lane0Ch1ActiveCdrMegasamples"; }
                    public static class NrzActiveCDR { public const string NameBackUp = "Lane0Ch1NrzActiveCdrBackUp"; public const string NameFreqSettingList = "Lane0Ch1NrzActiveCdrFreqSettingList"; }
                }
            }
            public static class Lane1
            {
                public static class ActiveCDR { public const string NameBackUp = "Lane1ActiveCdrBackUp"; }
                public static class CH2
                {
                    public static class ActiveCDR { public const string NameMegasamples = "Lane1Ch2ActiveCdrMegasamples"; }
                    public static class NrzActiveCDR { public const string NameBackUp = "Lane1Ch2NrzActiveCdrBackUp"; public const string NameFreqSettingList = "Lane1Ch2NrzActiveCdrFreqSettingList"; public const string NameN1 = "Lane1Ch2NrzActiveCdrN1"; }
                }
            }
        }

        public static class MeasResult
        {
            public static class CylatroTable { public const string Name = "CylatroTable"; public const string NameCylatro = "CylatroTable"; }
        }

        public static class CalcTesterLimit
        {
            public const string NameCalcTesterLimitTable = "Lst_TesterLimitTable";
            public const string NameCalcJudgeMethodSeting = "CalcJudgeMethodSeting";
        }

        public static class FuncMode
        {
            public static class SingleMachine
            {
                public static class ModNumber
                {
                    public const string NameReadOnlyPpg = "ModNumberPpg";
                    public const string NameReadOnlyEd = "ModNumberEd";
                    public const string NameReadOnlyI1 = "ModNumberI1";
                    public const string NameReadOnlyI2 = "ModNumberI2";
                }
            }
        }
    }
}

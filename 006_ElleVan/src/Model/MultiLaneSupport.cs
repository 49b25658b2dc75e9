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
            public static class InputClockSelection { public const string MyLicense = "L_CYLATRO"; }
            public static class EDInputClockPreset { public const string Name = "EDInputClockPreset"; }
            public static class GatingMode { public const string NameEd = "GatingMode"; }
            public static class CylatroStepResolution { public const string NameCylatro = "CylatroStepResolution"; }
            public static class CylatroDirectionSearchForEstimate { public const string NameCylatro = "CylatroDirectionSearchForEstimate"; }
            public static class ApplyAmplitudeLimit { public const string Name = "OutputDataAmplitude"; }
        }
    }
}

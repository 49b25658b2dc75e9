namespace ElleVan.Model.Const
{
    // Values that Model_SetSqa compares parameter values with. Enum values are item indices as
    // text (what ParamEnum.ToString() gives); unit values are the unit text.

    internal static class ConstNrzPam4
    {
        public const string Nrz = "0";      // ModulationType "NRZ"
        public const string Pam4 = "1";     // ModulationType "PAM4"
    }

    internal static class ConstSscSetting
    {
        public const string Nrz = ConstNrzPam4.Nrz;
    }

    internal static class ConstSscPatternSeq
    {
        public const string Prbs = "0";             // Ppg_SelectTestPattern "PRBS"
        public const string ZeroSubstitute = "1";   // "Zerosub"
        public const string Mixed = "3";            // "Mixed"
        public const string Pam4 = "4";             // "PAM4"
    }

    internal static class ConstMeasUnit
    {
        public const string UI = "UI";
    }

    internal static class ConstDirection
    {
        public const string DownwardsLinearValue = "1";     // CylatroDirectionSearchForEstimate
        public const string UpwardsLinearValue = "2";
    }

    internal static class ConstResolutionMenu
    {
        public const string MinValue = "0";     // CylatroStepResolution "Minimum"
        public const string FineValue = "1";    // "Fine"
    }

    internal static class ConstTestType
    {
        public const string Errors = "1";   // CylatroDetectionUnit "Error Count"
    }

    internal static class ConstGatingMode
    {
        public const string UntimedValue = "2";     // GatingMode "Untimed"
    }

    internal static class ConstEdInputClockPreset
    {
        public const string Variable = "0";     // EDInputClockPreset "Variable"
    }
}

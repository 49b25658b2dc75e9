namespace ElleVan.Model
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
        public const string UILabel = "UI";
        public const string Ps = "ps";
        // The label of a ps unit names the bit rate the UI stands for.
        public const string BitrateKeyContents = "<BITRATE>";
        public const string Label = "ps (<BITRATE> Gbit/s)";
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
        public const string Rate = "0";     // CylatroDetectionUnit "Error Rate"
        public const string Errors = "1";   // "Error Count"
        public const string CwRate = "3";   // "Uncorrectable CW (Rate)"
    }

    internal static class ConstGatingMode
    {
        public const string UntimedValue = "2";     // GatingMode "Untimed"
    }

    internal static class ConstEdInputClockPreset
    {
        public const string Variable = "0";     // EDInputClockPreset "Variable"
    }

    internal static class ConstAutoSearch
    {
        public const string Off = "OFF";        // CylatroAutoSearchOnOff item text
        public const string OffValue = "0";
    }

    internal static class ConstOnOff
    {
        public const string OffExtNoiseValue = "0";     // ExtNoise "OFF"
    }

    internal static class ConstModApp
    {
        public const string Digital = "0";      // ModApp "Digital"
    }

    internal static class ConstTable
    {
        // Columns of the CylatroTable rows.
        public const int ElementFreq = (int)Param.Param_CylatroTable.ElemPointListType.Freq;
        public const int ElementTesterLimit = (int)Param.Param_CylatroTable.ElemPointListType.LowerLimit;
    }

    internal static class ErrorContents
    {
        public const string AutoSearchDisableInSlot2 = "Auto Search is disabled for a module in slot 3 or higher.";
    }
}

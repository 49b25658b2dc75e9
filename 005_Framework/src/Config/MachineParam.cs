namespace Framework.Config
{
    /// <summary>
    /// Names of the machine settings that Models.SearchMachineSetting looks up, and the values
    /// they are compared with.
    /// </summary>
    public static class MachineParam
    {
        public const string MEASURED_INSTRUMENT = "Measured Instrument";
        public const string SCPI_MODE = "SCPI Mode";
        public const string MYDS_PATH = "MyDS Path";
        // The MyDS path type of a workspace path.
        public const string MYDS_WSP_PATH = "WSP";
    }
}

namespace Framework.Param
{
    /// <summary>
    /// Model keys of the PCIe link training results, as the measurement states name them.
    /// </summary>
    static class HeaderTitles
    {
        public const string TrainPCIeBerMeas = "TrainPCIeBerMeas";
        public const string TrainPCIeResultLinkGen1_2 = "TrainPCIeResultLinkGen1_2";
        public const string TrainPCIeResultLinkSkpGen3_4 = "TrainPCIeResultLinkSkpGen3_4";
        public const string TrainPCIeResultLinkSkpGen4 = "TrainPCIeResultLinkSkpGen4";
    }

    /// <summary>
    /// Model keys of the PCIe link training settings.
    /// </summary>
    static class ParamGroupMenu
    {
        public const string TrainPCIe = "TrainPCIe";
        public const string TrainPCIeBerMeas = "TrainPCIeBerMeas";
    }

    /// <summary>
    /// Parameter keys of the "TrainPCIe" and "TrainPCIeBerMeas" models.
    /// </summary>
    static class TrainPCIe
    {
        public const string BERMonitorMode = "BERMonitorMode";
        public const string MeasurementCycle = "MeasurementCycle";
    }

    /// <summary>
    /// Link speeds in the item order of "OperationBitratePpg" (Gen1 = "0").
    /// </summary>
    enum LinkSpeed
    {
        TCOMP_LINK_GEN1,
        TCOMP_LINK_GEN2,
        TCOMP_LINK_GEN3,
        TCOMP_LINK_GEN4,
        TCOMP_LINK_GEN5,
    }
}

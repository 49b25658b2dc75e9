namespace TrainPCIe.Model
{
    /// <summary>
    /// ED module options that carry the CTLE (cable SI ED 11, board SI ED 21).
    /// </summary>
    static class ModuleInfo
    {
        public const ushort CableSiED = 11;
        public const ushort BoardSiED = 21;
    }

    /// <summary>
    /// The same ED options under the names the Gen5 settings use.
    /// </summary>
    enum ModOption
    {
        Xtalk = ModuleInfo.CableSiED,
        Xtalk2 = ModuleInfo.BoardSiED,
    }
}

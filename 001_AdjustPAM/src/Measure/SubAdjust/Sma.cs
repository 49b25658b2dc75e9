using Framework.Param;

namespace AdjustPAM.Measure.SubAdjust
{
    /// <summary>
    /// The modules the auto search steps address: the error detector and the generator whose
    /// jitter is switched off during the search.
    /// </summary>
    public static class Sma
    {
        public const ParamBase.ModType BitErrorRate = ParamBase.ModType.ED;
        public const ParamBase.ModType PulseGenerator = ParamBase.ModType.JITTER;
    }

    /// <summary>
    /// The detector that measures the LSB eyes: the error detector's second input, which the
    /// decoder's LSB output drives (the auto adjust selects it as ED_I2).
    /// </summary>
    public static class XdisplayModel
    {
        public const ParamBase.ModType LSB = ParamBase.ModType.ED_I2;
    }

    /// <summary>
    /// How a measured error rate compares with zero.
    /// </summary>
    public enum Comparisons
    {
        Equal,
        Greater
    }
}

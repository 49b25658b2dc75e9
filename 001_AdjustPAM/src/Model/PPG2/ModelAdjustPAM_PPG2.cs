/*
 * Declares the PPG2 model subclasses. Each one forwards its key to the PPG1 model's constructor
 * together with the module type that model should address. No subclass adds state or behaviour;
 * only the type argument differs.
 */
using Framework.Param;

namespace AdjustPAM.Model.PPG2
{
    // The PPG2 models: the PPG1 models built for PPG2, under the type spelling each one's
    // constructor selects its "PPG2" key suffix by.

    class ModelAdjustPAM_SkewPPG2 : ModelAdjustPAM_Skew
    {
        /// <summary>
        /// The skew, converter, Tx, NRZ, upper and middle models pass ModType.PPG2, and the key
        /// string passes through unchanged.
        /// </summary>
        public ModelAdjustPAM_SkewPPG2(string key) : base(key, ParamBase.ModType.PPG2) { }
    }

    class ModelAdjustPAM_PAM4ConverterPPG2 : ModelAdjustPAM_PAM4Converter
    {
        public ModelAdjustPAM_PAM4ConverterPPG2(string key) : base(key, ParamBase.ModType.PPG2) { }
    }

    class ModelAdjustPAM_TxPPG2 : ModelAdjustPAM_Tx
    {
        public ModelAdjustPAM_TxPPG2(string key) : base(key, ParamBase.ModType.PPG2) { }
    }

    class ModelAdjustPAM_Tx_NRZPPG2 : ModelAdjustPAM_Tx_NRZ
    {
        public ModelAdjustPAM_Tx_NRZPPG2(string key) : base(key, ParamBase.ModType.PPG2) { }
    }

    class ModelAdjustPAM_EmphasisSettingPPG2 : ModelAdjustPAM_EmphasisSetting
    {
        /// <summary>
        /// The emphasis setting model passes ModType.PPGIF2 rather than PPG2.
        /// </summary>
        public ModelAdjustPAM_EmphasisSettingPPG2(string key) : base(key, ParamBase.ModType.PPGIF2) { }
    }

    class ModelAdjustPAM_Tx_PAM4UpperPPG2 : ModelAdjustPAM_Tx_PAM4Upper
    {
        public ModelAdjustPAM_Tx_PAM4UpperPPG2(string key) : base(key, ParamBase.ModType.PPG2) { }
    }

    class ModelAdjustPAM_Tx_PAM4MiddlePPG2 : ModelAdjustPAM_Tx_PAM4Middle
    {
        public ModelAdjustPAM_Tx_PAM4MiddlePPG2(string key) : base(key, ParamBase.ModType.PPG2) { }
    }

    class ModelAdjustPAM_Tx_PAM4LowerPPG2 : ModelAdjustPAM_Tx_PAM4Lower
    {
        /// <summary>
        /// The lower amplitude model passes ModType.AdjustPAM_PPG2.
        /// </summary>
        public ModelAdjustPAM_Tx_PAM4LowerPPG2(string key) : base(key, ParamBase.ModType.AdjustPAM_PPG2) { }
    }
}

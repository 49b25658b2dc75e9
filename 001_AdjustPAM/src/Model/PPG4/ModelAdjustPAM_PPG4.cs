/*
 * Declares the PPG4 model subclasses. Each one forwards its key to the PPG1 model's constructor
 * together with the module type that model should address. No subclass adds state or behaviour;
 * only the type argument differs.
 */
using Framework.Param;

namespace AdjustPAM.Model.PPG4
{
    // The PPG4 models: the PPG1 models built for PPG4, under the type spelling each one's
    // constructor selects its "PPG4" key suffix by.

    class ModelAdjustPAM_SkewPPG4 : ModelAdjustPAM_Skew
    {
        /// <summary>
        /// The skew, converter, Tx, NRZ, upper and middle models pass ModType.PPG4, and the key
        /// string passes through unchanged.
        /// </summary>
        public ModelAdjustPAM_SkewPPG4(string key) : base(key, ParamBase.ModType.PPG4) { }
    }

    class ModelAdjustPAM_PAM4ConverterPPG4 : ModelAdjustPAM_PAM4Converter
    {
        public ModelAdjustPAM_PAM4ConverterPPG4(string key) : base(key, ParamBase.ModType.PPG4) { }
    }

    class ModelAdjustPAM_TxPPG4 : ModelAdjustPAM_Tx
    {
        public ModelAdjustPAM_TxPPG4(string key) : base(key, ParamBase.ModType.PPG4) { }
    }

    class ModelAdjustPAM_Tx_NRZPPG4 : ModelAdjustPAM_Tx_NRZ
    {
        public ModelAdjustPAM_Tx_NRZPPG4(string key) : base(key, ParamBase.ModType.PPG4) { }
    }

    class ModelAdjustPAM_EmphasisSettingPPG4 : ModelAdjustPAM_EmphasisSetting
    {
        /// <summary>
        /// The emphasis setting model passes ModType.PPGIF4 rather than PPG4.
        /// </summary>
        public ModelAdjustPAM_EmphasisSettingPPG4(string key) : base(key, ParamBase.ModType.PPGIF4) { }
    }

    class ModelAdjustPAM_Tx_PAM4UpperPPG4 : ModelAdjustPAM_Tx_PAM4Upper
    {
        public ModelAdjustPAM_Tx_PAM4UpperPPG4(string key) : base(key, ParamBase.ModType.PPG4) { }
    }

    class ModelAdjustPAM_Tx_PAM4MiddlePPG4 : ModelAdjustPAM_Tx_PAM4Middle
    {
        public ModelAdjustPAM_Tx_PAM4MiddlePPG4(string key) : base(key, ParamBase.ModType.PPG4) { }
    }

    class ModelAdjustPAM_Tx_PAM4LowerPPG4 : ModelAdjustPAM_Tx_PAM4Lower
    {
        /// <summary>
        /// The lower amplitude model passes ModType.AdjustPAM_PPG4.
        /// </summary>
        public ModelAdjustPAM_Tx_PAM4LowerPPG4(string key) : base(key, ParamBase.ModType.AdjustPAM_PPG4) { }
    }
}

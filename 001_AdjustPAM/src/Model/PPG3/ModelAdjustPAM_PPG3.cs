/*
 * Declares the PPG3 model subclasses. Each one forwards its key to the PPG1 model's constructor
 * together with the module type that model should address. No subclass adds state or behaviour;
 * only the type argument differs.
 */
using Framework.Param;

namespace AdjustPAM.Model.PPG3
{
    // The PPG3 models: the PPG1 models built for PPG3, under the type spelling each one's
    // constructor selects its "PPG3" key suffix by.

    class ModelAdjustPAM_SkewPPG3 : ModelAdjustPAM_Skew
    {
        /// <summary>
        /// The skew, converter, Tx, NRZ, upper and middle models pass ModType.PPG3, and the key
        /// string passes through unchanged.
        /// </summary>
        public ModelAdjustPAM_SkewPPG3(string key) : base(key, ParamBase.ModType.PPG3) { }
    }

    class ModelAdjustPAM_PAM4ConverterPPG3 : ModelAdjustPAM_PAM4Converter
    {
        public ModelAdjustPAM_PAM4ConverterPPG3(string key) : base(key, ParamBase.ModType.PPG3) { }
    }

    class ModelAdjustPAM_TxPPG3 : ModelAdjustPAM_Tx
    {
        public ModelAdjustPAM_TxPPG3(string key) : base(key, ParamBase.ModType.PPG3) { }
    }

    class ModelAdjustPAM_Tx_NRZPPG3 : ModelAdjustPAM_Tx_NRZ
    {
        public ModelAdjustPAM_Tx_NRZPPG3(string key) : base(key, ParamBase.ModType.PPG3) { }
    }

    class ModelAdjustPAM_EmphasisSettingPPG3 : ModelAdjustPAM_EmphasisSetting
    {
        /// <summary>
        /// The emphasis setting model passes ModType.PPGIF3 rather than PPG3.
        /// </summary>
        public ModelAdjustPAM_EmphasisSettingPPG3(string key) : base(key, ParamBase.ModType.PPGIF3) { }
    }

    class ModelAdjustPAM_Tx_PAM4UpperPPG3 : ModelAdjustPAM_Tx_PAM4Upper
    {
        public ModelAdjustPAM_Tx_PAM4UpperPPG3(string key) : base(key, ParamBase.ModType.PPG3) { }
    }

    class ModelAdjustPAM_Tx_PAM4MiddlePPG3 : ModelAdjustPAM_Tx_PAM4Middle
    {
        public ModelAdjustPAM_Tx_PAM4MiddlePPG3(string key) : base(key, ParamBase.ModType.PPG3) { }
    }

    class ModelAdjustPAM_Tx_PAM4LowerPPG3 : ModelAdjustPAM_Tx_PAM4Lower
    {
        /// <summary>
        /// The lower amplitude model passes ModType.AdjustPAM_PPG3.
        /// </summary>
        public ModelAdjustPAM_Tx_PAM4LowerPPG3(string key) : base(key, ParamBase.ModType.AdjustPAM_PPG3) { }
    }
}

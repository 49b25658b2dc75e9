/*
 * Binds the shared emphasis-setting controller logic to the PPG3 and PPG4 generators: each
 * subclass constructor fetches the "UserControlAdjustPAM" user control, picks that generator's Tx
 * panel, creates the matching model with the same key, and passes all of it with the module type
 * to the base class.
 */
using Framework;
using AdjustPAM.Controller.PPG3;
using AdjustPAM.Controller.PPG4;
using AdjustPAM.Model.PPG3;
using AdjustPAM.Model.PPG4;
using Framework.Param;

namespace AdjustPAM.Controller.PPG3
{
    class ContAdjustPAM_EmphasisSettingPPG3 : ContAdjustPAM_EmphasisSetting
    {
        public ContAdjustPAM_EmphasisSettingPPG3(string key)
            : base(key,(View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG3, new ModelAdjustPAM_EmphasisSettingPPG3(key), ParamBase.ModType.PPG3)
        { 
        }
    }
}

namespace AdjustPAM.Controller.PPG4
{
    class ContAdjustPAM_EmphasisSettingPPG4 : ContAdjustPAM_EmphasisSetting
    {
        public ContAdjustPAM_EmphasisSettingPPG4(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG4, new ModelAdjustPAM_EmphasisSettingPPG4(key), ParamBase.ModType.PPG4)
        {
        }
    }
}

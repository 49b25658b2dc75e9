/*
 * Provides PPG3 and PPG4 subclasses of the PAM4 lower-level transmitter controller. Their
 * constructors cast the control registered as "UserControlAdjustPAM" to reach the generator's Tx
 * panel, create the lower-level model with the same key, and pass both along with the module type
 * to the base constructor.
 */
using Framework;
using AdjustPAM.Controller.PPG3;
using AdjustPAM.Controller.PPG4;
using AdjustPAM.Model.PPG3;
using AdjustPAM.Model.PPG4;
using Framework.Param;

namespace AdjustPAM.Controller.PPG3
{
    class ContAdjustPAM_Tx_PAM4LowerPPG3 : ContAdjustPAM_Tx_PAM4Lower
    {
        // constractor
        public ContAdjustPAM_Tx_PAM4LowerPPG3(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG3, new ModelAdjustPAM_Tx_PAM4LowerPPG3(key), ParamBase.ModType.PPG3)
        { 
        }

    }
}

namespace AdjustPAM.Controller.PPG4
{
    class ContAdjustPAM_Tx_PAM4LowerPPG4 : ContAdjustPAM_Tx_PAM4Lower
    {
        public ContAdjustPAM_Tx_PAM4LowerPPG4(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG4, new ModelAdjustPAM_Tx_PAM4LowerPPG4(key), ParamBase.ModType.PPG4)
        {
        }
    }
}

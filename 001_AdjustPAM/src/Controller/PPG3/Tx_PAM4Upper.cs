/*
 * Binds the PAM4 upper-level transmitter controller to PPG3 and to PPG4. The subclasses add no
 * members; their constructors only choose which Tx panel of the "UserControlAdjustPAM" user
 * control, which upper-level model built from the key, and which module type the base class
 * receives.
 */
using Framework;
using AdjustPAM.Controller.PPG3;
using AdjustPAM.Controller.PPG4;
using AdjustPAM.Model.PPG3;
using AdjustPAM.Model.PPG4;
using Framework.Param;

namespace AdjustPAM.Controller.PPG3
{
    class ContAdjustPAM_Tx_PAM4UpperPPG3 : ContAdjustPAM_Tx_PAM4Upper
    {
        // constractor
        public ContAdjustPAM_Tx_PAM4UpperPPG3(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG3, new ModelAdjustPAM_Tx_PAM4UpperPPG3(key), ParamBase.ModType.PPG3)
        {
        }
    }
}

namespace AdjustPAM.Controller.PPG4
{
    class ContAdjustPAM_Tx_PAM4UpperPPG4 : ContAdjustPAM_Tx_PAM4Upper
    {
        public ContAdjustPAM_Tx_PAM4UpperPPG4(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG4, new ModelAdjustPAM_Tx_PAM4UpperPPG4(key), ParamBase.ModType.PPG4)
        { 
        }
    }
}

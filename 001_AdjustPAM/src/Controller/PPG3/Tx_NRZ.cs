/*
 * Specialises the NRZ transmitter controller for PPG3 and PPG4. The base class does the work, and
 * each constructor only supplies the key, the generator's Tx panel from the "UserControlAdjustPAM"
 * user control, a new NRZ model for that key, and the module type.
 */
using Framework;
using AdjustPAM.Controller.PPG3;
using AdjustPAM.Controller.PPG4;
using AdjustPAM.Model.PPG3;
using AdjustPAM.Model.PPG4;
using Framework.Param;

namespace AdjustPAM.Controller.PPG3
{
    class ContAdjustPAM_Tx_NRZPPG3 : ContAdjustPAM_Tx_NRZ
    {
        // constractor
        public ContAdjustPAM_Tx_NRZPPG3(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG3, new ModelAdjustPAM_Tx_NRZPPG3(key), ParamBase.ModType.PPG3)
        {
        }
    }
}

namespace AdjustPAM.Controller.PPG4
{
    class ContAdjustPAM_Tx_NRZPPG4 : ContAdjustPAM_Tx_NRZ
    {
        public ContAdjustPAM_Tx_NRZPPG4(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG4, new ModelAdjustPAM_Tx_NRZPPG4(key), ParamBase.ModType.PPG4)
        {
        }
    }
}

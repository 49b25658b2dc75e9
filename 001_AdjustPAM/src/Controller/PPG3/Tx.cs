/*
 * Creates generator-specific Tx controllers for PPG3 and PPG4 without adding behaviour: each
 * constructor resolves the "UserControlAdjustPAM" user control, selects its generator's Tx panel,
 * builds the corresponding Tx model from the key, and forwards these with the module type to
 * ContAdjustPAM_Tx.
 */
using Framework;
using AdjustPAM.Controller.PPG3;
using AdjustPAM.Controller.PPG4;
using AdjustPAM.Model.PPG3;
using AdjustPAM.Model.PPG4;
using Framework.Param;

namespace AdjustPAM.Controller.PPG3
{
    class ContAdjustPAM_TxPPG3 : ContAdjustPAM_Tx
    {
        public ContAdjustPAM_TxPPG3(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG3, new ModelAdjustPAM_TxPPG3(key), ParamBase.ModType.PPG3)
        { 
        }
    }
}

namespace AdjustPAM.Controller.PPG4
{
    class ContAdjustPAM_TxPPG4 : ContAdjustPAM_Tx
    {
        public ContAdjustPAM_TxPPG4(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG4, new ModelAdjustPAM_TxPPG4(key), ParamBase.ModType.PPG4)
        {
        }
    }
}

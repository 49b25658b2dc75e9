using AdjustPAM.Controller;
using AdjustPAM.Model.PPG2;
using AdjustPAM.View;
using AdjustPAM.View.SubControls;
using Framework;
using Framework.Param;
using ElleVan.View;

namespace AdjustPAM.Controller.PPG2
{
    //============================================================================
    internal class ContAdjustPAM_Tx_PAM4LowerPPG2 : ContAdjustPAM_Tx_PAM4Lower
    {
        /// <summary> コンストラクタ </summary>
        //----------------------------------------------------------------
        public ContAdjustPAM_Tx_PAM4LowerPPG2(string key)
            : base(key,
            (Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM).TxControlPPG2,
            new ModelAdjustPAM_Tx_PAM4LowerPPG2(key), ParamBase.ModType.CDRLoopBack)
        { }

    }//class ContAdjustPAM_Tx_PAM4LowerPPG2
}

/*
 * Runs the inherited NRZ Tx controller against TxControlPPG2. It passes a
 * ModelAdjustPAM_Tx_NRZPPG2 built from the same key and ModType CDRLoopBack to the base, and
 * changes no behaviour.
 */
using AdjustPAM.Controller;
using AdjustPAM.Model.PPG2;
using AdjustPAM.View;
using AdjustPAM.View.SubControls;
using Framework;
using Framework.Param;
using ElleVan.View;

namespace AdjustPAM.Controller.PPG2
{
    internal class ContAdjustPAM_Tx_NRZPPG2 : ContAdjustPAM_Tx_NRZ
	{
        /// <summary> コンストラクタ </summary>
        //----------------------------------------------------------------
        public ContAdjustPAM_Tx_NRZPPG2(string key)
            : base(key,
            (Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM).TxControlPPG2,
            new ModelAdjustPAM_Tx_NRZPPG2(key), ParamBase.ModType.CDRLoopBack)
        { }
    }
}

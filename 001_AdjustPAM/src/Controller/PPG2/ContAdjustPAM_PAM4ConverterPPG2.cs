/*
 * Runs the inherited PAM4 converter controller against TxControlPPG2 with a PPG2 model and ModType
 * CDRLoopBack. It redirects the output-limit display to the middle amplitude control of that
 * sub-view.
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
    //============================================================================
    internal class ContAdjustPAM_PAM4ConverterPPG2 : ContAdjustPAM_PAM4Converter
    {

        /// <summary> コンストラクタ </summary>
        //----------------------------------------------------------------
        public ContAdjustPAM_PAM4ConverterPPG2(string key)
            : base(key, 
            (Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM).TxControlPPG2,
            new ModelAdjustPAM_PAM4ConverterPPG2(key), ParamBase.ModType.CDRLoopBack)
        { }

        //-------------------------------------------------------------------
        protected override void _SetOutputLimit(bool bShow)
        {
            // Looked up again on every call; if the control is not a TxPAM4Middle, the limit
            // picture and label stay as they are.
            var m_PAM4ControlPPG2 = m_UCtrlAdjustPAM.TxControlPPG2.PAM4MiddleAmplitudeControl as TxPAM4Middle;
            if( m_PAM4ControlPPG2 != null )
            {
                m_PAM4ControlPPG2.pictureBoxLimit.Visible = bShow;
                m_PAM4ControlPPG2.labelLimit.Visible = bShow;
            }
        }
    }
}

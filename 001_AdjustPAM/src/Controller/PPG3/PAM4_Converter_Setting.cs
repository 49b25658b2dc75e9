/*
 * Adapts the PAM4 converter controller to the PPG3 and PPG4 generators. Each constructor hands the
 * base class three things: that generator's Tx panel from the shared "UserControlAdjustPAM"
 * control, a model built with the same key, and the module type. Each subclass also overrides
 * _SetOutputLimit to toggle the limit marker on its own generator's middle-amplitude control.
 */
using Framework;
using AdjustPAM.Controller.PPG3;
using AdjustPAM.Controller.PPG4;
using AdjustPAM.Model.PPG3;
using AdjustPAM.Model.PPG4;
using Framework.Param;

namespace AdjustPAM.Controller.PPG3
{
    class ContAdjustPAM_PAM4ConverterPPG3 : ContAdjustPAM_PAM4Converter 
    {
        public ContAdjustPAM_PAM4ConverterPPG3(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG3, new ModelAdjustPAM_PAM4ConverterPPG3(key), ParamBase.ModType.PPG3)
        { 
        }

        /// <summary>
        /// Shows or hides the limit picture and its label together; the as cast makes this do
        /// nothing when PAM4MiddleAmplitudeControl is not a TxPAM4Middle or is null.
        /// </summary>
        protected override void _SetOutputLimit(bool bShow)
        {
            View.SubControls.TxPAM4Middle ctrlMid = m_UCtrlAdjustPAM.TxControlPPG3.PAM4MiddleAmplitudeControl as View.SubControls.TxPAM4Middle;
            if (ctrlMid != null)
            {
                ctrlMid.pictureBoxLimit.Visible = bShow;
                ctrlMid.labelLimit.Visible = bShow;
            }
        }
    }
}

namespace AdjustPAM.Controller.PPG4
{
    class ContAdjustPAM_PAM4ConverterPPG4 : Controller.ContAdjustPAM_PAM4Converter
    {
        public ContAdjustPAM_PAM4ConverterPPG4(string key)
            : base(key, (View.SubControls.TxContorol)((View.UserControlAdjustPAM)(Framework.Conts.GetUserControl("UserControlAdjustPAM"))).TxControlPPG4, new ModelAdjustPAM_PAM4ConverterPPG4(key), ParamBase.ModType.PPG4)
        {
        }

        /// <summary>
        /// Same as the PPG3 override, but it reads the control from TxControlPPG4.
        /// </summary>
        protected override void _SetOutputLimit(bool bShow)
        {
            View.SubControls.TxPAM4Middle ctrlMid = m_UCtrlAdjustPAM.TxControlPPG4.PAM4MiddleAmplitudeControl as View.SubControls.TxPAM4Middle;
            if (ctrlMid != null)
            {
                ctrlMid.pictureBoxLimit.Visible = bShow;
                ctrlMid.labelLimit.Visible = bShow;
            }
        }
    }
}

/*
 * Holds one Tx panel's converter controller and toggles the output limit warning on a PAM4 middle
 * amplitude panel. SetOutputLimit may be called from any thread: it hands the work to the main
 * view's UI thread. There _SetOutputLimit sets the warning picture and label visibility together.
 * Subclasses override _SetOutputLimit to target their own panel.
 */
using Framework;
using Framework.Param;
using AdjustPAM.Model;
using AdjustPAM.View;
using AdjustPAM.View.SubControls;

namespace AdjustPAM.Controller
{
    /// <summary>
    /// Converter settings of one TxControl; shows the emphasis output limit warning.
    /// </summary>
    internal class ContAdjustPAM_PAM4Converter : ContBase
    {
        protected UserControlAdjustPAM m_UCtrlAdjustPAM;
        protected TxContorol m_TxControl;
        protected ParamBase.ModType m_ppgtype;

        /// <summary>
        /// Builds the PPG1 controller from the main TxControl of the registered
        /// UserControlAdjustPAM, a new model for the key, and ModType.PPG1.
        /// </summary>
        public ContAdjustPAM_PAM4Converter(string key)
            : this(key, (Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM).TxControl, new ModelAdjustPAM_PAM4Converter(key), ParamBase.ModType.PPG1)
        {
        }

        public ContAdjustPAM_PAM4Converter(string key, TxContorol view, ModelAdjustPAM_PAM4Converter model, ParamBase.ModType ppgtype)
            : base(key, model)
        {
            m_UCtrlAdjustPAM = Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM;
            m_TxControl = view;
            m_ppgtype = ppgtype;
        }

        public void SetOutputLimit(bool bShow)
        {
            var view = Conts.GetMainView();
            // BeginInvoke queues the call and returns at once, so the warning changes only after
            // this method has returned.
            if (view.InvokeRequired)
            {
                view.BeginInvoke(new System.Action<bool>(_SetOutputLimit), bShow);
                return;
            }
            _SetOutputLimit(bShow);
        }

        /// <summary>
        /// Shows the warning on the middle amplitude panel; each PPG's controller names its own.
        /// </summary>
        protected virtual void _SetOutputLimit(bool bShow)
        {
            TxPAM4Middle ctrlMid = m_UCtrlAdjustPAM.TxControl.PAM4MiddleAmplitudeControl as TxPAM4Middle;
            // If the middle panel is not a TxPAM4Middle, the cast yields null and nothing is shown
            // or hidden.
            if (ctrlMid != null)
            {
                ctrlMid.pictureBoxLimit.Visible = bShow;
                ctrlMid.labelLimit.Visible = bShow;
            }
        }
    }
}

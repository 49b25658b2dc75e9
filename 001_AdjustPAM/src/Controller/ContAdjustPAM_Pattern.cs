/*
 * Binds pattern parameters to the pattern combo boxes and tracking check boxes of the four Tx
 * panels, and to the Rx pattern combo box. Each control's enabled state is tied to its parameter's
 * enable flag.
 */
using Framework;
using AdjustPAM.Model;
using AdjustPAM.View;
using AdjustPAM.View.SubControls;

namespace AdjustPAM.Controller
{
    /// <summary>
    /// PAM pattern selection of the four Tx panels and the Rx panel, with pattern tracking.
    /// </summary>
    internal class ContAdjustPAM_Pattern : ContBase
    {
        public ContAdjustPAM_Pattern(string key)
            : base(key, new ModelAdjustPAM_Pattern(key))
        {
            UserControlAdjustPAM view = (UserControlAdjustPAM)Conts.GetUserControl("UserControlAdjustPAM");
            // PPG1 uses no suffix, so its parameters are PAMPatternSelect and PAMPatternTracking;
            // PPG2 gives PAMPatternSelectPPG2, and so on.
            AssignTx("", view.TxControl);
            AssignTx("PPG2", view.TxControlPPG2);
            AssignTx("PPG3", view.TxControlPPG3);
            AssignTx("PPG4", view.TxControlPPG4);
            AssignControlToParamKey("PAMPatternSelectED", view.comboBoxRxPattern);
            SetStateCtrl(view.comboBoxRxPattern, () => m_Model.GetParam("PAMPatternSelectED").GetEnable());
        }

        private void AssignTx(string ppgKey, TxContorol tx)
        {
            AssignControlToParamKey("PAMPatternSelect" + ppgKey, tx.comboBoxTxPattern);
            // The lambda captures ppgKey and looks the parameter up again each time it is
            // evaluated.
            SetStateCtrl(tx.comboBoxTxPattern, () => m_Model.GetParam("PAMPatternSelect" + ppgKey).GetEnable());
            AssignControlToParamKey("PAMPatternTracking" + ppgKey, tx.checkBoxPatternTracking);
            SetStateCtrl(tx.checkBoxPatternTracking, () => m_Model.GetParam("PAMPatternTracking" + ppgKey).GetEnable());
        }
    }
}

/*
 * Binds one Tx panel's NRZ amplitude panel to NRZ parameters and reruns the model's SetFromParam
 * transaction after a saved settings file is loaded. It also toggles the panel's output limit
 * warning from any thread.
 */
using Framework;
using Framework.Param;
using AdjustPAM.Model;
using AdjustPAM.View;
using AdjustPAM.View.SubControls;

namespace AdjustPAM.Controller
{
    /// <summary>
    /// NRZ amplitude panel of one TxControl.
    /// </summary>
    internal class ContAdjustPAM_Tx_NRZ : ContBase
    {
        protected TxNRZ m_NRZControl;
        protected ParamBase.ModType m_ppgtype;

        /// <summary>
        /// Defaults to the PPG1 TxControl, a new NRZ model and ModType.PPG1.
        /// </summary>
        public ContAdjustPAM_Tx_NRZ(string key)
            : this(key, (Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM).TxControl, new ModelAdjustPAM_Tx_NRZ(key), ParamBase.ModType.PPG1)
        {
        }

        public ContAdjustPAM_Tx_NRZ(string key, TxContorol view, ModelAdjustPAM_Tx_NRZ model, ParamBase.ModType ppgtype)
            : base(key, model)
        {
            // The view's NRZAmplitudeControl must be a TxNRZ, because the bindings below
            // dereference it.
            m_NRZControl = view.NRZAmplitudeControl as TxNRZ;
            m_ppgtype = ppgtype;

            AssignControlToParamKey("TotalAmplitude", m_NRZControl.NumericUpDownTotalAmp);
            SetStateCtrl(m_NRZControl.NumericUpDownTotalAmp, () => m_Model.GetParam("TotalAmplitude").GetEnable());
            AssignControlToParamKey("TotalAmplitudeRange", m_NRZControl.TextBoxTotalAmpRange);
            AssignControlToParamKey("Level0", m_NRZControl.TextBoxLevel0);
            AssignControlToParamKey("Level1", m_NRZControl.TextBoxLevel3);
        }

        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // Other update events are ignored; only loading a saved file triggers SetFromParam.
            if (upEvent == UPDATE_ALLPARAMS_EVENT.AFTER_LOAD_SAVEFILE)
            {
                m_Model.ExecuteTransaction("SetFromParam");
            }
        }

        public void SetOutputLimit(bool bShow)
        {
            var view = Conts.GetMainView();
            if (view.InvokeRequired)
            {
                // The queued call re-enters this method on the UI thread, where InvokeRequired is
                // false and the visibility is set. Both warning parts always change together.
                view.BeginInvoke(new System.Action<bool>(SetOutputLimit), bShow);
                return;
            }
            m_NRZControl.pictureBoxLimit.Visible = bShow;
            m_NRZControl.labelLimit.Visible = bShow;
        }
    }
}

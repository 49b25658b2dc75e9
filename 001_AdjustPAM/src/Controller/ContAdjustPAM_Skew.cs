/*
 * Binds one Tx panel's global skew, and its per-channel output switches and skew values, to skew
 * parameters. The skew adjustment check box opens and closes the skew panel. Enabled states follow
 * each parameter's enable flag where one is set. SetEnableEyeSkew must run after a connection,
 * because it reads the connected DataIF module's key and otherwise disables the check box.
 */
using System;
using Framework;
using Framework.Param;
using Framework.ModuleElements;
using AdjustPAM.Model;
using AdjustPAM.View;
using AdjustPAM.View.SubControls;

namespace AdjustPAM.Controller
{
    /// <summary>
    /// Skew of one TxControl: the global skew field, and the per-channel output and skew panel
    /// opened by the skew adjustment check box.
    /// </summary>
    internal class ContAdjustPAM_Skew : ContBase
    {
        protected TxContorol m_TxControl;
        protected ParamBase.ModType m_ppgtype;

        /// <summary>
        /// Defaults to the PPG1 TxControl, a new skew model and ModType.PPG1.
        /// </summary>
        public ContAdjustPAM_Skew(string key)
            : this(key, (Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM).TxControl, new ModelAdjustPAM_Skew(key), ParamBase.ModType.PPG1)
        {
        }

        public ContAdjustPAM_Skew(string key, TxContorol view, ModelAdjustPAM_Skew model, ParamBase.ModType ppgtype)
            : base(key, model)
        {
            m_TxControl = view;
            m_ppgtype = ppgtype;
            SkewAdjustControl skew = m_TxControl.SkewAdjustmentControl;

            AssignControlToParamKey("GlobalSkew", m_TxControl.NumericUpDownSkew);
            SetStateCtrl(m_TxControl.NumericUpDownSkew, () => m_Model.GetParam("GlobalSkew").GetEnable());
            AssignControlToParamKey("Data1Output", skew.checkBoxData1OutputSW);
            AssignControlToParamKey("Data2Output", skew.checkBoxData2OutputSW);
            SetStateCtrl(skew.checkBoxData2OutputSW, () => m_Model.GetParam("Data2Output").GetEnable());
            AssignControlToParamKey("Data3Output", skew.checkBoxData3OutputSW);
            SetStateCtrl(skew.checkBoxData3OutputSW, () => m_Model.GetParam("Data3Output").GetEnable());
            AssignControlToParamKey("Data1Skew", skew.numericUpDownData1Skew);
            AssignControlToParamKey("Data2Skew", skew.numericUpDownData2Skew);
            AssignControlToParamKey("Data3Skew", skew.numericUpDownData3Skew);

            // The panel's visibility always follows the check box, so closing it by button or by
            // disabling both go through this one handler.
            m_TxControl.CheckBoxSkewAdjustment.CheckedChanged += (s, e) => skew.Visible = m_TxControl.CheckBoxSkewAdjustment.Checked;
            // Unchecking rather than hiding directly keeps the check box and the panel in step.
            skew.buttonClose.Click += (s, e) => m_TxControl.CheckBoxSkewAdjustment.Checked = false;
        }

        /// <summary>
        /// Called after connecting: the skew controls are usable when a data interface module
        /// drives this PPG (a PAM4 module has none).
        /// </summary>
        public void SetEnableEyeSkew()
        {
            ConnectKey key = Models.ModuleManager.GetConnectKey(ParamBase.ModType.DataIF);
            // A null key fails both type tests, so the controls are disabled.
            bool enable = key is ConnectKeyDataIFModule && !(key is ConnectKeyPAM4Module);
            m_TxControl.CheckBoxSkewAdjustment.Enabled = enable;
            if (!enable)
            {
                // Unchecking also hides an open panel through the CheckedChanged handler.
                m_TxControl.CheckBoxSkewAdjustment.Checked = false;
            }
        }
    }
}

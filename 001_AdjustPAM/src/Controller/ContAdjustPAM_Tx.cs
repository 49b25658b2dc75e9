/*
 * Binds one Tx panel's output type combo, enlarged eye combo and output switch to Tx parameters,
 * and wires the default button to the model's SetDefault transaction. It keeps exactly one
 * amplitude panel visible for the current OutputSignal. The output switch also writes the Measure
 * model's SystemDataOutputONOFF and sends it. OutputSignal changes arriving through
 * UpdateViewCustom reselect the panel.
 */
using System;
using Framework;
using Framework.Param;
using AdjustPAM.Model;
using AdjustPAM.View;
using AdjustPAM.View.SubControls;

namespace AdjustPAM.Controller
{
    /// <summary>
    /// Tx controller of one TxControl: output switch, PAM4/NRZ, enlarged eye, the default button,
    /// and which amplitude panel is shown.
    /// </summary>
    internal class ContAdjustPAM_Tx : ContBase
    {
        protected TxContorol m_TxControl;
        protected ParamBase.ModType m_ppgtype;

        /// <summary>
        /// Defaults to the PPG1 TxControl, a new Tx model and ModType.PPG1.
        /// </summary>
        public ContAdjustPAM_Tx(string key)
            : this(key, (Conts.GetUserControl("UserControlAdjustPAM") as UserControlAdjustPAM).TxControl, new ModelAdjustPAM_Tx(key), ParamBase.ModType.PPG1)
        {
        }

        public ContAdjustPAM_Tx(string key, TxContorol view, ModelAdjustPAM_Tx model, ParamBase.ModType ppgtype)
            : base(key, model)
        {
            m_TxControl = view;
            m_ppgtype = ppgtype;

            AssignControlToParamKey("OutputType", m_TxControl.ComboBoxOutputType);
            SetStateCtrl(m_TxControl.ComboBoxOutputType, () => m_Model.GetParam("OutputType").GetEnable());
            AssignControlToParamKey("EnlargeEye", m_TxControl.ComboBoxPAM4EnlargeEye);
            SetStateCtrl(m_TxControl.ComboBoxPAM4EnlargeEye, () => m_Model.GetParam("EnlargeEye").GetEnable());

            // The output switch shows and drives the system data output of the measure model.
            AssignControlToParamKey("OutputSW", m_TxControl.CheckBoxOutputSW);
            // Setting Checked from code does not raise Click, so model updates to the check box
            // send no command. By the time Click fires, the CheckBox has already toggled Checked,
            // so the handler reads the new state.
            m_TxControl.CheckBoxOutputSW.Click += CheckBoxOutputSW_Click;
            m_TxControl.ButtonDefault.Click += (s, e) => m_Model.ExecuteTransaction("SetDefault");
            // Shows the panel for the value present at construction; later changes arrive through
            // UpdateViewCustom.
            ShowAmplitudeControl(m_Model.GetParamEnum("OutputSignal").ToString());
        }

        private void CheckBoxOutputSW_Click(object sender, EventArgs e)
        {
            Models.GetParamEnum("Measure", "SystemDataOutputONOFF").SetText(m_TxControl.CheckBoxOutputSW.Checked ? "1" : "0");
            Models.GetModel("Measure").SendScpiCommand("SystemDataOutputONOFF");
        }

        protected override void UpdateViewCustom(string key, string text)
        {
            // Every other key is ignored here.
            if (key == "OutputSignal")
            {
                ShowAmplitudeControl(text);
            }
        }

        /// <summary>
        /// OutputSignal 0, 1, 2 and 3 show the Upper, Middle, Lower and NRZ amplitude panel.
        /// </summary>
        private void ShowAmplitudeControl(string outputSignal)
        {
            // Any text outside 0 to 3 hides all four panels. For example, "2" leaves only the
            // lower panel visible.
            m_TxControl.PAM4UpperAmplitudeControl.Visible = outputSignal == "0";
            m_TxControl.PAM4MiddleAmplitudeControl.Visible = outputSignal == "1";
            m_TxControl.PAM4LowerAmplitudeControl.Visible = outputSignal == "2";
            m_TxControl.NRZAmplitudeControl.Visible = outputSignal == "3";
        }
    }
}

/*
 * Binds the PCIe 5.0 link- and lane-equalization settings and the Gen5 LEQ test presets to their
 * controls, then keeps the enabled state of the phase-3 recovery try count in step with two
 * selections. The constructor fetches the option form, the BER dialog, the main PCIe user control
 * and the main TrainPCIe controller from Conts. Those views and that controller must therefore be
 * registered before this controller is built. Each parameter key is tied to a control through
 * AssignControlToParamKey, and SelectedIndexChanged handlers are attached after that. The handlers
 * read values back through Models.GetParam under this controller's name and switch a parameter's
 * enabled state, not the control's.
 */
using System;
using Framework;
using TrainPCIe.Model;
using TrainPCIe.View;
using System.Windows.Forms;

namespace TrainPCIe.Controller
{
    /// <summary>
    /// Controller for the Gen5 link settings, backed by a Model_TrainPCIeSettingLinkGen5 created
    /// with the same key; it drives the shared link-EQ user control ucLinkEQGen5 on the option
    /// form.
    /// </summary>
    class Cont_TrainPCIeSettingLinkGen5 : ContBase
    {
        // ビュー
        UserControlTrainPCIe m_UCtrlPCIe;
        /// <summary>
        /// Option form that hosts ucLinkEQGen5 and the Gen5 CTLE spinner; both the equalization
        /// bindings and the event handlers go through it.
        /// </summary>
        Form_TrainPCIeOption m_FormOption;
        /// <summary>
        /// BER dialog, used here only so its Gen5 CTLE spinner can be bound to the same parameter
        /// as the option form's.
        /// </summary>
        Form_TrainPCIeBERDialog m_BERDialog;

        public Cont_TrainPCIeSettingLinkGen5(string key)
            : base(key, new Model_TrainPCIeSettingLinkGen5(key))
        {
            // ビュー取得
            m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            // The casts throw InvalidCastException if a view registered under these names has
            // another type; if a lookup returns null the cast passes and the first member access
            // below throws NullReferenceException.
            m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");
            m_BERDialog = (Form_TrainPCIeBERDialog)Conts.GetView("Form_TrainPCIeBERDialog");
            // The main controller is needed here only as the owner of the shared LEQ preset
            // handler attached further down.
            var contMain = (Cont_TrainPCIe)Conts.GetCont("TrainPCIe");

            // パラメータ
            /* Link EQ*/
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPresetGen5, m_FormOption.ucLinkEQGen5.comboBoxHostTxPreset);
            // Host transmitter preset and coefficients (full swing, pre- and post-cursor) come
            // first, then the Firm variants, which add a cursor value; the DUT block after it
            // repeats the same layout.
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxFullswingGen5, m_FormOption.ucLinkEQGen5.numericUpDownHostTxFullswing);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPrecursorGen5, m_FormOption.ucLinkEQGen5.numericUpDownHostTxPrecursor);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPostcursorGen5, m_FormOption.ucLinkEQGen5.numericUpDownHostTxPostcursor);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPresetFirmGen5.Name, m_FormOption.ucLinkEQGen5.comboBoxHostTxPresetFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxFullswingFirmGen5, m_FormOption.ucLinkEQGen5.numericUpDownHostTxFullswingFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPrecursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownHostTxPrecursorFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxCursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownHostTxCursorFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPostcursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownHostTxPostcursorFirm);
            // This combo also gets _comboBoxDUTUsePresetGen5_IndexChanged below, which runs the
            // Gen3 controller's logic on this Gen5 control.
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUsePresetGen5.Name, m_FormOption.ucLinkEQGen5.comboBoxDUTUsePreset);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPresetGen5, m_FormOption.ucLinkEQGen5.comboBoxDUTTxPreset);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxFullswingGen5, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxFullswing);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPrecursorGen5, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxPrecursor);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPostcursorGen5, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxPostcursor);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPresetFirmGen5.Name, m_FormOption.ucLinkEQGen5.comboBoxDUTTxPresetFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxFullswingFirmGen5, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxFullswingFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPrecursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxPrecursorFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxCursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxCursorFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPostcursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxPostcursorFirm);
            /*Lane EQ*/
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.SkpRecoveryEqPh2_3G5.Name, m_FormOption.ucLinkEQGen5.comboBoxSkpRecoveryEqPh2_3);
            // The two handlers below switch this try count's enabled state, depending on the
            // skip/recovery selection and the DUT-uses-EQP3-preset value.
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.TryCntRecoveryEqPh3G5.Name, m_FormOption.ucLinkEQGen5.numericUpDownTryCntRecoveryEqPh3);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.EqualizationPhase2TimesGen5Root.Name, m_FormOption.ucLinkEQGen5.numericUpDownEqualizationPhase2TimesRoot);
            // The phase-2 host and phase-3 DUT presets mirror the link-level blocks above, again
            // with plain and Firm variants.
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PresetGen5, m_FormOption.ucLinkEQGen5.comboBoxHostTxEQP2Preset);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2FullswingGen5, m_FormOption.ucLinkEQGen5.numericUpDownHostTxEQP2Fullswing);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PrecursorGen5, m_FormOption.ucLinkEQGen5.numericUpDownHostTxEQP2Precursor);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PostcursorGen5, m_FormOption.ucLinkEQGen5.numericUpDownHostTxEQP2Postcursor);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PresetFirmGen5.Name, m_FormOption.ucLinkEQGen5.comboBoxHostTxEQP2PresetFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2FullswingFirmGen5, m_FormOption.ucLinkEQGen5.numericUpDownHostTxEQP2FullswingFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PrecursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownHostTxEQP2PrecursorFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2CursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownHostTxEQP2CursorFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PostcursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownHostTxEQP2PostcursorFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUseEQP3PresetGen5.Name, m_FormOption.ucLinkEQGen5.comboBoxDUTUseEQP3Preset);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PresetGen5, m_FormOption.ucLinkEQGen5.comboBoxDUTTxEQP3Preset);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3FullswingGen5, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxEQP3Fullswing);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PrecursorGen5, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxEQP3Precursor);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PostcursorGen5, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxEQP3Postcursor);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PresetFirmGen5.Name, m_FormOption.ucLinkEQGen5.comboBoxDUTTxEQP3PresetFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3FullswingFirmGen5, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxEQP3FullswingFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PrecursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxEQP3PrecursorFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3CursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxEQP3CursorFirm);
            AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PostcursorFirmGen5.Name, m_FormOption.ucLinkEQGen5.numericUpDownDUTTxEQP3PostcursorFirm);
            /* Setting LEQ */
            AssignControlToParamKey("UsePresetRxLeqGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxUsePresetRxLeq);
            // The Gen5 LEQ keys are plain strings, not TrainPCIeParameter entries, so the compiler
            // does not check their spelling.
            AssignControlToParamKey("StartingPresetRxLeqGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxStartingPresetRxLeq);
            AssignControlToParamKey("PresetHintTxRxLeqGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxPresetHintTxRxLeq);
            AssignControlToParamKey("ChangePresetRxLeqGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxChangePresetRxLeq);
            AssignControlToParamKey("StartingPresetInitTxLeqGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxStartingPresetInitTxLeq);
            AssignControlToParamKey("PresetHintTxInitTxLeqGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxPresetHintTxInitTxLeq);
            AssignControlToParamKey("UsePresetTxLeqResponseGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxUsePresetTxLeqResponse);
            AssignControlToParamKey("StartingPresetTxLeqResponseGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxStartingPresetTxLeqResponse);
            AssignControlToParamKey("PresetHintTxTxLeqResponseGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxPresetHintTxTxLeqResponse);
            AssignControlToParamKey("ChangePresetTxLeqResponseGen5", m_UCtrlPCIe.userControlLEQTestGen5.comboBoxChangePresetTxLeqResponse);
            /* Setting CTLE */
            AssignControlToParamKey("SetCTLEValueGen5", m_FormOption.numericUpDownCTLEValueGen5);
            // The same key is bound twice, so the one Gen5 CTLE value appears on both the option
            // form and the BER dialog.
            AssignControlToParamKey("SetCTLEValueGen5", m_BERDialog.numericUpDownCTLEValueGen5);

            // Only these three equalization combos get Gen5-specific handlers. The skip/recovery
            // combo and the EQP3 combo both decide whether the phase-3 try count is enabled.
            m_FormOption.ucLinkEQGen5.comboBoxDUTUsePreset.SelectedIndexChanged += new EventHandler(_comboBoxDUTUsePresetGen5_IndexChanged);
            m_FormOption.ucLinkEQGen5.comboBoxSkpRecoveryEqPh2_3.SelectedIndexChanged += new EventHandler(_comboBoxSkpRecoveryEqPh2_3G5_IndexChanged);
            m_FormOption.ucLinkEQGen5.comboBoxDUTUseEQP3Preset.SelectedIndexChanged += new EventHandler(_comboBoxDUTUseEQP3PresetGen5_IndexChanged);
            //LEQ
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxUsePresetRxLeq.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);
            // Every Gen5 LEQ combo reports to the one handler on the main controller, which
            // receives the combo as sender. This covers the Rx LEQ group here and the LEQ response
            // group below.
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxStartingPresetRxLeq.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxPresetHintTxRxLeq.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxChangePresetRxLeq.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxStartingPresetInitTxLeq.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxPresetHintTxInitTxLeq.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);
            //LEQ Response
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxUsePresetTxLeqResponse.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);
            // The LEQ response combos share that same handler.
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxStartingPresetTxLeqResponse.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxPresetHintTxTxLeqResponse.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);
            m_UCtrlPCIe.userControlLEQTestGen5.comboBoxChangePresetTxLeqResponse.SelectedIndexChanged += new EventHandler(contMain._comboBoxLEQPreset_IndexChanged);

            // The shared EQ user control is relabelled for PCIe 5.0. Its host and DUT Rx
            // preset-hint label and combo pairs are hidden, and none of them is bound to a
            // parameter in this constructor.
            m_FormOption.ucLinkEQGen5.groupBoxPreset.Text = "PCIe 5.0";
            m_FormOption.ucLinkEQGen5.labelHostRxPresetHint.Hide();
            m_FormOption.ucLinkEQGen5.comboBoxHostRxPresetHint.Hide();
            m_FormOption.ucLinkEQGen5.labelDUTRxPresetHint.Hide();
            m_FormOption.ucLinkEQGen5.comboBoxDUTRxPresetHint.Hide();
        }

        /// <summary>
        /// DUT使用プリセットGen5
        /// </summary>
        private void _comboBoxDUTUsePresetGen5_IndexChanged(object sender, EventArgs e)
        {
            // Delegates to the Gen3 controller's static handler, passing the Gen5 user control so
            // the same preset-dependent logic runs against these controls.
            Cont_TrainPCIeSettingLinkGen3._comboBoxDUTUsePreset_IndexChanged(m_FormOption.ucLinkEQGen5);
        }

        /// <summary>
        /// Skip/Recovery EQGen5
        /// </summary>
        private void _comboBoxSkpRecoveryEqPh2_3G5_IndexChanged(object sender, EventArgs e)
        {
            // Enables the phase-3 recovery try count only when the skip/recovery combo is at index
            // 0 and the DUTUseEQP3PresetGen5 parameter reads "0"; every other case disables it.
            // Example: index 0 with that parameter at "1" disables it, and index 2 disables it
            // whatever the parameter holds. The cast assumes the sender is a ComboBox, which holds
            // for the one combo this handler is attached to.
            var cmb = (ComboBox)sender;
            var index = cmb.SelectedIndex;
            if (index == 0)
            {
                // The DUT value is read from the model as text, not from its combo, so it is
                // compared with the string "0".
                var DUTPreset = Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUseEQP3PresetGen5.Name).ToString();
                if (DUTPreset == "0")
                {
                    //TryCntRecoveryEq3Gen5
                    Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen5.TryCntRecoveryEqPh3G5.Name).SetEnable(true);
                }
                else
                {
                    //TryCntRecoveryEq3Gen5
                    Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen5.TryCntRecoveryEqPh3G5.Name).SetEnable(false);
                }
            }
            else
            {
                //TryCntRecoveryEq3Gen5
                Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen5.TryCntRecoveryEqPh3G5.Name).SetEnable(false);
            }
        }

        /// <summary>
        /// DUT Use EQP3Preset
        /// </summary>
        private void _comboBoxDUTUseEQP3PresetGen5_IndexChanged(object sender, EventArgs e)
        {
            var cmb = (ComboBox)sender;
            int index = cmb.SelectedIndex;
            // Unlike the skip/recovery handler, this one changes the try count only when
            // DUTUseEQP3PresetGen5 reads "0". In that case index 0 enables the count and any other
            // index disables it. When the parameter reads anything else, the enabled state is left
            // as it was.
            if (index == 0)
            {
                // The parameter read here is the one bound to this very combo, fetched through the
                // model as text.
                var DUTPreset = Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUseEQP3PresetGen5.Name).ToString();
                if (DUTPreset == "0")
                {
                    Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen5.TryCntRecoveryEqPh3G5.Name).SetEnable(true);
                }
            }
            else
            {
                // Example: index 1 with the parameter at "0" disables the try count, while index 1
                // with the parameter at "1" changes nothing.
                var DUTPreset = Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUseEQP3PresetGen5.Name).ToString();
                if (DUTPreset == "0")
                {
                    Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen5.TryCntRecoveryEqPh3G5.Name).SetEnable(false);
                }
            }
        }
    }
}

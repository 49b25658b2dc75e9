/*
 * Binds the Gen4 link-equalization parameters of its own model to controls on the option form, the
 * LEQ test user control and the BER dialog, then wires the change handlers that enable or disable
 * the recovery try-count parameter. The constructor does all the setup in one pass: it looks up
 * shared view and controller instances by name in the Conts registry, maps each parameter key to a
 * control, subscribes handlers and adjusts the Gen4 panel's captions and visibility. The two
 * handlers here both decide the enable state of TryCntRecoveryEqPh3G4 from a combo index and the
 * model's DUTUseEQP3PresetGen4 value. They work from separate inputs, so the parameter's final
 * state depends on which combo changed last. The named views and the "TrainPCIe" controller must
 * already be registered in Conts before this constructor runs.
 */
using System;
using System.Windows.Forms;

using ElleVan;
using Framework;
using TrainPCIe.Model;
using TrainPCIe.View;

namespace TrainPCIe.Controller
{
    /// <summary>
    /// Controller for the Gen4 link settings; parameter storage and binding come from ContBase, and
    /// this class adds only the Gen4 control mappings and enable rules.
    /// </summary>
    class Cont_TrainPCIeSettingLinkGen4 : ContBase
    {        
        /// <summary>
        /// The views below are fetched by name from Conts rather than created here, so they are
        /// shared with other controllers, and their controls are bound by this one.
        /// </summary>
        private UserControlTrainPCIe m_UCtrlPCIe;
        private Form_TrainPCIeOption m_FormOption;
        private Form_TrainPCIeBERDialog m_BERDialog;

        /// <summary>
        /// The key is passed both to the base and to the new model, so the controller and its model
        /// are registered under the same name; GetContname() later uses that name to look up
        /// parameters in Models.
        /// </summary>
        public Cont_TrainPCIeSettingLinkGen4(string key)
            : base(key, new Model_TrainPCIeSettingLinkGen4(key))
        {
            this.m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");
            this.m_BERDialog = (Form_TrainPCIeBERDialog)Conts.GetView("Form_TrainPCIeBERDialog");
            Cont_TrainPCIe c = (Cont_TrainPCIe)Conts.GetCont("TrainPCIe");

            //Tx de-emphasis
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4, this.m_FormOption.ucLinkEQGen4.comboBoxHostTxPreset);
            // Each Tx group binds a preset combo and fullswing, precursor and postcursor spinners;
            // the matching "Firm" group that follows also has a cursor spinner.
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxFullswingGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxFullswing);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPrecursorGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxPrecursor);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPostcursorGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxPostcursor);

            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.comboBoxHostTxPresetFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxFullswingFirmGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxFullswingFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPrecursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxPrecursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxCursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxCursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPostcursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxPostcursorFirm);

            // DUTUsePresetGen4 is the combo whose index changes are handled by
            // _comboBoxDUTUsePresetGen4_IndexChanged below.
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name, this.m_FormOption.ucLinkEQGen4.comboBoxDUTUsePreset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4, this.m_FormOption.ucLinkEQGen4.comboBoxDUTTxPreset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxFullswingGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxFullswing);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPrecursorGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxPrecursor);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPostcursorGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxPostcursor);

            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.comboBoxDUTTxPresetFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxFullswingFirmGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxFullswingFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPrecursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxPrecursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxCursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxCursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPostcursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxPostcursorFirm);

            //Equalization Requirements
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name, this.m_FormOption.ucLinkEQGen4.comboBoxSkpRecoveryEqPh2_3);
            // TryCntRecoveryEqPh3G4 is the parameter whose enable state both handlers in this
            // class switch.
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownTryCntRecoveryEqPh3);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.EqualizationPhase2TimesGen4Root.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownEqualizationPhase2TimesRoot);

            //Equalization Phase2
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4, this.m_FormOption.ucLinkEQGen4.comboBoxHostTxEQP2Preset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2FullswingGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxEQP2Fullswing);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PrecursorGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxEQP2Precursor);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PostcursorGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxEQP2Postcursor);

            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.comboBoxHostTxEQP2PresetFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2FullswingFirmGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxEQP2FullswingFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PrecursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxEQP2PrecursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2CursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxEQP2CursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PostcursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownHostTxEQP2PostcursorFirm);

            //Equalization Phase3
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name, this.m_FormOption.ucLinkEQGen4.comboBoxDUTUseEQP3Preset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4, this.m_FormOption.ucLinkEQGen4.comboBoxDUTTxEQP3Preset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3FullswingGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxEQP3Fullswing);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PrecursorGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxEQP3Precursor);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PostcursorGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxEQP3Postcursor);

            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.comboBoxDUTTxEQP3PresetFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3FullswingFirmGen4, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxEQP3FullswingFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PrecursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxEQP3PrecursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3CursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxEQP3CursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PostcursorFirmGen4.Name, this.m_FormOption.ucLinkEQGen4.numericUpDownDUTTxEQP3PostcursorFirm);

            //LEQTestGen4
            // RxLEQ
            this.AssignControlToParamKey("UsePresetRxLeqGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxUsePresetRxLeq);
            // The LEQ test mappings use literal string keys instead of TrainPCIeParameter members,
            // so a typo here only shows up when the key fails to match a model parameter at run
            // time.
            this.AssignControlToParamKey("StartingPresetRxLeqGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxStartingPresetRxLeq);
            this.AssignControlToParamKey("PresetHintTxRxLeqGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxPresetHintTxRxLeq);
            this.AssignControlToParamKey("ChangePresetRxLeqGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxChangePresetRxLeq);

            // TxLEQInitTxLEQ
            this.AssignControlToParamKey("StartingPresetInitTxLeqGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxStartingPresetInitTxLeq);
            this.AssignControlToParamKey("PresetHintTxInitTxLeqGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxPresetHintTxInitTxLeq);

            // TxLEQResponse
            this.AssignControlToParamKey("UsePresetTxLeqResponseGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxUsePresetTxLeqResponse);
            this.AssignControlToParamKey("StartingPresetTxLeqResponseGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxStartingPresetTxLeqResponse);
            this.AssignControlToParamKey("PresetHintTxTxLeqResponseGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxPresetHintTxTxLeqResponse);
            this.AssignControlToParamKey("ChangePresetTxLeqResponseGen4", this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxChangePresetTxLeqResponse);

            //CTLE
            this.AssignControlToParamKey("SetCTLEValueGen4", this.m_FormOption.numericUpDownCTLEValueGen4);
            // The same key is bound to a spinner on the option form and to one on the BER dialog,
            // so both controls are tied to the single SetCTLEValueGen4 parameter.
            this.AssignControlToParamKey("SetCTLEValueGen4", this.m_BERDialog.numericUpDownCTLEValueGen4);

            // Subscribed after every mapping above, so each handler runs against controls that are
            // already bound to their parameters.
            this.m_FormOption.ucLinkEQGen4.comboBoxDUTUsePreset.SelectedIndexChanged += _comboBoxDUTUsePresetGen4_IndexChanged;
            this.m_FormOption.ucLinkEQGen4.comboBoxSkpRecoveryEqPh2_3.SelectedIndexChanged += _comboBoxSkpRecoveryEqPh2_3G4_IndexChanged;
            this.m_FormOption.ucLinkEQGen4.comboBoxDUTUseEQP3Preset.SelectedIndexChanged += _comboBoxDUTUseEQP3PresetGen4_IndexChanged;

            // All ten LEQ combo boxes share one handler owned by the TrainPCIe controller, so the
            // reaction to LEQ preset changes lives there and is not specific to Gen4.
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxUsePresetRxLeq.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxStartingPresetRxLeq.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxPresetHintTxRxLeq.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxChangePresetRxLeq.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxStartingPresetInitTxLeq.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxPresetHintTxInitTxLeq.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxUsePresetTxLeqResponse.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxStartingPresetTxLeqResponse.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxPresetHintTxTxLeqResponse.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;
            this.m_UCtrlPCIe.userControlLEQTestGen4.comboBoxChangePresetTxLeqResponse.SelectedIndexChanged += c._comboBoxLEQPreset_IndexChanged;

            //Form_TrainPCIeOption
            this.m_FormOption.ucLinkEQGen4.groupBoxPreset.Text = "PCIe 4.0";

            // The Rx preset hint label and combo for both the host and the DUT are hidden on the
            // Gen4 panel; they are never bound to a parameter in this controller.
            this.m_FormOption.ucLinkEQGen4.labelHostRxPresetHint.Hide();
            this.m_FormOption.ucLinkEQGen4.comboBoxHostRxPresetHint.Hide();
            this.m_FormOption.ucLinkEQGen4.labelDUTRxPresetHint.Hide();
            this.m_FormOption.ucLinkEQGen4.comboBoxDUTRxPresetHint.Hide();
        }

        /// <summary>
        /// Ignores sender and passes the Gen4 panel to the static Gen3 routine, so the DUT preset
        /// enable logic is shared between generations and acts only on the panel it is given.
        /// </summary>
        private void _comboBoxDUTUsePresetGen4_IndexChanged(object sender, EventArgs e)
        {
            Cont_TrainPCIeSettingLinkGen3._comboBoxDUTUsePreset_IndexChanged(this.m_FormOption.ucLinkEQGen4);
        }

        /// <summary>
        /// Enables TryCntRecoveryEqPh3G4 only when this combo is at index 0 and the model's
        /// DUTUseEQP3PresetGen4 reads "0"; in every other case it is disabled. For example, index 0
        /// with "1" disables it, and index 2 disables it whatever the other value is.
        /// </summary>
        private void _comboBoxSkpRecoveryEqPh2_3G4_IndexChanged(object sender, EventArgs e)
        {
            ComboBox _comboBox = (ComboBox)sender;

            if (_comboBox.SelectedIndex == 0)
            {
                // The value is read from the model through Models and compared as a string, so it
                // must match "0" exactly; the DUTUseEQP3Preset combo itself is not inspected.
                if (Models.GetParam(this.GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "0")
                {
                    Models.GetParam(this.GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.Name).SetEnable(true);
                }
                else
                {
                    Models.GetParam(this.GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.Name).SetEnable(false);
                }
            }
            else
            {
                // Any non-zero index disables the try count without checking the EQ phase-3 preset
                // setting.
                Models.GetParam(this.GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.Name).SetEnable(false);
            }        
        }

        /// <summary>
        /// Unlike the skip handler, this one never reads the SkpRecoveryEqPh2_3 combo, and in two
        /// cases it leaves the try-count enable state as it was. Traced: index 0 with "0" enables
        /// it; index 0 with any other value returns without a change; a non-zero index with "0"
        /// disables it; a non-zero index with any other value does nothing.
        /// </summary>
        private void _comboBoxDUTUseEQP3PresetGen4_IndexChanged(object sender, EventArgs e)
        {
            ComboBox _comboBox = (ComboBox)sender;

            if (_comboBox.SelectedIndex == 0)
            {
                // The sender is the DUTUseEQP3Preset combo, yet the check reads the model's value
                // for that same parameter, so the result depends on whether the binding has
                // already pushed the new selection into the model.
                if (Models.GetParam(this.GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "0")
                {
                    Models.GetParam(this.GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.Name).SetEnable(true);
                }
                // Returning here keeps index 0 from falling through to the disable branch below.
                return;
            }

            // Reached only for a non-zero index; the try count is disabled only when the model
            // value is "0", and otherwise it is left unchanged.
            if (Models.GetParam(this.GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "0")
            {
                Models.GetParam(this.GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.Name).SetEnable(false);
            }
        }
        
    }
}

/*
 * Binds the PCIe 3.0/3.1 link equalization settings of a settings model to controls on the option
 * form, the LEQ test panel and the BER dialog, then keeps control visibility and one parameter's
 * enabled state in step with the user's choices. The constructor creates the model, looks up the
 * shared views and the TrainPCIe controller through the Conts registry, assigns each parameter key
 * to its control and subscribes the change handlers. Choosing a DUT preset mode swaps which preset
 * combo boxes and coefficient up-downs are shown, through a static routine that takes the panel as
 * an argument. The skip-recovery and phase 3 preset selectors each decide whether the phase 3
 * retry count is enabled, reading the phase 3 preset parameter from the model.
 */
using System;
using System.Windows.Forms;
using Framework;
using TrainPCIe.Model;
using TrainPCIe.View;
using ElleVan;

namespace TrainPCIe.Controller
{
    /// <summary>
    /// Controller keyed by the string given to its constructor; the base class receives that key
    /// together with a new Model_TrainPCIeSettingLinkGen3 built from the same key, so controller
    /// and model share one name.
    /// </summary>
    class Cont_TrainPCIeSettingLinkGen3 : ContBase
    {
        /// <summary>
        /// Main TrainPCIe user control; only its Gen3 LEQ test panel is used here, for the LEQ
        /// preset combo boxes.
        /// </summary>
        private UserControlTrainPCIe m_UCtrlPCIe = null;
        /// <summary>
        /// Option form whose ucLinkEQGen3 panel holds most of the Gen3 equalization controls, and
        /// whose numericUpDownCTLEValueGen3 is also bound.
        /// </summary>
        private Form_TrainPCIeOption m_FormOption = null;
        /// <summary>
        /// BER dialog, used only in the constructor to bind its CTLE value control.
        /// </summary>
        private Form_TrainPCIeBERDialog m_BERDialog = null;
       

        #region 起動・終了処理 -----------------------------------

        // コンストラクタ
        public Cont_TrainPCIeSettingLinkGen3(string key)
            : base(key, new Model_TrainPCIeSettingLinkGen3(key))
        {
            // The views are fetched by name and cast directly, so each must already be registered
            // under these names when this controller is built; a registered object of another type
            // would make the cast throw InvalidCastException.
            m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");
            m_BERDialog = (Form_TrainPCIeBERDialog)Conts.GetView("Form_TrainPCIeBERDialog");
            // The TrainPCIe controller is needed only as the owner of the shared LEQ preset
            // handler subscribed below.
            var contTrainpcie = (Cont_TrainPCIe)Conts.GetCont("TrainPCIe");
            // Each call ties one model parameter, given as a parameter member, as its Name, or as
            // a plain string key, to one control.
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostRxPresetHintGen3.Name, m_FormOption.ucLinkEQGen3.comboBoxHostRxPresetHint);
            // Gen3 Send preset
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxPresetGen3, m_FormOption.ucLinkEQGen3.comboBoxHostTxPreset);
            // Host Tx coefficients for the initial equalization stage;
            // _comboBoxDUTUsePreset_IndexChanged shows these or their Firm counterparts below,
            // never both.
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxFullswingGen3, m_FormOption.ucLinkEQGen3.numericUpDownHostTxFullswing);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxPrecursorGen3, m_FormOption.ucLinkEQGen3.numericUpDownHostTxPrecursor);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxPostcursorGen3, m_FormOption.ucLinkEQGen3.numericUpDownHostTxPostcursor);

            // Gen3 Send Coefficients
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxPresetFirmGen3.Name, m_FormOption.ucLinkEQGen3.comboBoxHostTxPresetFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxFullswingFirmGen3, m_FormOption.ucLinkEQGen3.numericUpDownHostTxFullswingFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxPrecursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownHostTxPrecursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxCursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownHostTxCursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxPostcursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownHostTxPostcursorFirm);

            // Gen3 EQ
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTUsePresetGen3.Name, m_FormOption.ucLinkEQGen3.comboBoxDUTUsePreset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTRxPresetHintGen3.Name, m_FormOption.ucLinkEQGen3.comboBoxDUTRxPresetHint);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxPresetGen3, m_FormOption.ucLinkEQGen3.comboBoxDUTTxPreset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxFullswingGen3, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxFullswing);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxPrecursorGen3, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxPrecursor);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxPostcursorGen3, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxPostcursor);


            // Gen3 Send Coefficients
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxPresetFirmGen3.Name, m_FormOption.ucLinkEQGen3.comboBoxDUTTxPresetFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxFullswingFirmGen3, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxFullswingFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxPrecursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxPrecursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxCursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxCursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxPostcursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxPostcursorFirm);

            // The skip-recovery selector and the phase 3 retry count are bound here; the two
            // handlers at the end of this class turn the retry count parameter on or off.
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.SkpRecoveryEqPh2_3G3.Name, m_FormOption.ucLinkEQGen3.comboBoxSkpRecoveryEqPh2_3);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.TryCntRecoveryEqPh3G3.Name, m_FormOption.ucLinkEQGen3.numericUpDownTryCntRecoveryEqPh3);

            // PCIe3.0/3.1 Equalization Phase2 times
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.EqualizationPhase2TimesGen3Root.Name, m_FormOption.ucLinkEQGen3.numericUpDownEqualizationPhase2TimesRoot);

            // Gen3 EQ Phase2
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxEQP2PresetGen3, m_FormOption.ucLinkEQGen3.comboBoxHostTxEQP2Preset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxEQP2FullswingGen3, m_FormOption.ucLinkEQGen3.numericUpDownHostTxEQP2Fullswing);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxEQP2PrecursorGen3, m_FormOption.ucLinkEQGen3.numericUpDownHostTxEQP2Precursor);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxEQP2PostcursorGen3, m_FormOption.ucLinkEQGen3.numericUpDownHostTxEQP2Postcursor);

            // Gen3 Send Coefficients
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxEQP2PresetFirmGen3.Name, m_FormOption.ucLinkEQGen3.comboBoxHostTxEQP2PresetFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxEQP2FullswingFirmGen3, m_FormOption.ucLinkEQGen3.numericUpDownHostTxEQP2FullswingFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxEQP2PrecursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownHostTxEQP2PrecursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxEQP2CursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownHostTxEQP2CursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.HostTxEQP2PostcursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownHostTxEQP2PostcursorFirm);

            // Gen3 EQ Phase3
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTUseEQP3PresetGen3.Name, m_FormOption.ucLinkEQGen3.comboBoxDUTUseEQP3Preset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3PresetGen3, m_FormOption.ucLinkEQGen3.comboBoxDUTTxEQP3Preset);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3FullswingGen3, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxEQP3Fullswing);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3PrecursorGen3, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxEQP3Precursor);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3PostcursorGen3, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxEQP3Postcursor);

            // Gen3 Send Coefficients
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3PresetFirmGen3.Name, m_FormOption.ucLinkEQGen3.comboBoxDUTTxEQP3PresetFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3FullswingFirmGen3, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxEQP3FullswingFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3PrecursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxEQP3PrecursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3CursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxEQP3CursorFirm);
            this.AssignControlToParamKey(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3PostcursorFirmGen3.Name, m_FormOption.ucLinkEQGen3.numericUpDownDUTTxEQP3PostcursorFirm);

            // Gen3 LEQ Rx mode
            this.AssignControlToParamKey("UsePresetRxLeqGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxUsePresetRxLeq);
            this.AssignControlToParamKey("StartingPresetRxLeqGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxStartingPresetRxLeq);
            this.AssignControlToParamKey("PresetHintTxRxLeqGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxPresetHintTxRxLeq);
            this.AssignControlToParamKey("ChangePresetRxLeqGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxChangePresetRxLeq);

            // Gen3 LEQ Tx Init mode
            this.AssignControlToParamKey("StartingPresetInitTxLeqGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxStartingPresetInitTxLeq);
            this.AssignControlToParamKey("PresetHintTxInitTxLeqGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxPresetHintTxInitTxLeq);

            // Gen3 LEQ Tx Response mode
            this.AssignControlToParamKey("UsePresetTxLeqResponseGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxUsePresetTxLeqResponse);
            this.AssignControlToParamKey("StartingPresetTxLeqResponseGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxStartingPresetTxLeqResponse);
            this.AssignControlToParamKey("PresetHintTxTxLeqResponseGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxPresetHintTxTxLeqResponse);
            this.AssignControlToParamKey("ChangePresetTxLeqResponseGen3", m_UCtrlPCIe.userControlLEQTestGen3.comboBoxChangePresetTxLeqResponse);

            // Gen3 BER
            this.AssignControlToParamKey("SetCTLEValueGen3", m_FormOption.numericUpDownCTLEValueGen3);
            // The same key "SetCTLEValueGen3" is assigned to a control on the option form and to
            // one on the BER dialog, so both are bound to a single CTLE parameter of this model.
            this.AssignControlToParamKey("SetCTLEValueGen3", m_BERDialog.numericUpDownCTLEValueGen3);

            // Subscribed only after all bindings are made, so index changes caused while binding
            // do not reach these handlers.
            m_FormOption.ucLinkEQGen3.comboBoxDUTUsePreset.SelectedIndexChanged += _comboBoxDUTUsePresetGen3_IndexChanged;
            m_FormOption.ucLinkEQGen3.comboBoxSkpRecoveryEqPh2_3.SelectedIndexChanged += _comboBoxSkpRecoveryEqPh2_3G3_IndexChanged;

            m_FormOption.ucLinkEQGen3.comboBoxDUTUseEQP3Preset.SelectedIndexChanged += _comboBoxDUTUseEQP3PresetGen3_IndexChanged;

            // All ten LEQ preset combo boxes share one handler owned by the TrainPCIe controller
            // rather than a handler of this class.
            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxUsePresetRxLeq.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;
            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxStartingPresetRxLeq.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;
            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxPresetHintTxRxLeq.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;
            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxChangePresetRxLeq.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;

            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxStartingPresetInitTxLeq.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;
            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxPresetHintTxInitTxLeq.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;

            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxUsePresetTxLeqResponse.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;
            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxStartingPresetTxLeqResponse.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;
            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxPresetHintTxTxLeqResponse.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;
            m_UCtrlPCIe.userControlLEQTestGen3.comboBoxChangePresetTxLeqResponse.SelectedIndexChanged += contTrainpcie._comboBoxLEQPreset_IndexChanged;

            // The option panel's preset group caption is set in code to name the generation this
            // controller serves.
            m_FormOption.ucLinkEQGen3.groupBoxPreset.Text = "PCIe 3.0/3.1";
        }

        // Gen3 ComboBox OnFirmware
        private void _comboBoxDUTUsePresetGen3_IndexChanged(object sender, EventArgs e)
        {
            // Forwards to the static routine with the Gen3 panel; the sender and event arguments
            // are not used.
            _comboBoxDUTUsePreset_IndexChanged(m_FormOption.ucLinkEQGen3);
        }
        /// <summary>
        /// Items of the DUT preset selector that count as preset modes, by item index.
        /// </summary>
        private enum DUTUsePresetMode { UpstreamPort, DownstreamPort, FromEqualization }

        /// <summary>
        /// Static and driven only by its argument, so the same routine can set up any
        /// OptionLinkEQGenX panel. It changes only label texts and Visible flags; no model
        /// parameter is read or written.
        /// </summary>
        public static void _comboBoxDUTUsePreset_IndexChanged(OptionLinkEQGenX ucLinkEQGenX)
        {
            // Both locals are set on every branch of the switch, default included, so they are
            // definitely assigned before use.
            bool isFirm;
            string newValue;

            // Indexes 0, 1 and 2, the three DUTUsePresetMode values, count as preset modes; every
            // other index, including -1 when nothing is selected, falls to the default branch.
            // Example: index 1 (DownstreamPort) gives isFirm false and the label "Cursor"; index 3
            // gives isFirm true and "User Cursor".
            switch (ucLinkEQGenX.comboBoxDUTUsePreset.SelectedIndex)
            {
                case (int)DUTUsePresetMode.UpstreamPort:
                case (int)DUTUsePresetMode.DownstreamPort:
                case (int)DUTUsePresetMode.FromEqualization:
                    isFirm = false;
                    newValue = "Cursor";
                    break;
                default:
                    isFirm = true;
                    newValue = "User Cursor";
                    break;
            }

            // EQ Gen3
            ucLinkEQGenX.labelHostTxCursorTitle.Text = newValue;
            // All four cursor titles, for host and DUT at the initial stage and for phase 2 and
            // phase 3, get the same text.
            ucLinkEQGenX.labelDUTTxCursorTitle.Text = newValue;

            // EQ Gen3 Phase 2
            ucLinkEQGenX.labelHostTxEQP2CursorTitle.Text = newValue;

            // EQ Gen3 Phase 3
            ucLinkEQGenX.labelDUTTxEQP3CursorTitle.Text = newValue;

            // EQ Gen3
            ucLinkEQGenX.comboBoxHostTxPresetFirm.Visible = isFirm;
            // In preset mode (isFirm false) the Firm preset combo boxes are hidden and the plain
            // preset combo boxes below are shown; in the default mode the reverse holds.
            ucLinkEQGenX.comboBoxDUTTxPresetFirm.Visible = isFirm;

            // EQ Gen3 Phase 2
            ucLinkEQGenX.comboBoxHostTxEQP2PresetFirm.Visible = isFirm;

            // EQ Gen3 Phase 3
            ucLinkEQGenX.comboBoxDUTTxEQP3PresetFirm.Visible = isFirm;

            // EQ Gen3
            ucLinkEQGenX.comboBoxHostTxPreset.Visible = !isFirm;
            ucLinkEQGenX.comboBoxDUTTxPreset.Visible = !isFirm;

            // EQ Gen3 Phase 2
            ucLinkEQGenX.comboBoxHostTxEQP2Preset.Visible = !isFirm;

            // EQ Gen3 Phase 3
            ucLinkEQGenX.comboBoxDUTTxEQP3Preset.Visible = !isFirm;

            // EQ Gen3 Firm
            ucLinkEQGenX.numericUpDownHostTxFullswingFirm.Visible = !isFirm;
            // The Firm full swing, precursor and postcursor up-downs follow !isFirm, so they
            // appear alongside the plain preset combo boxes; the CursorFirm up-downs are not
            // touched here and keep whatever visibility they had.
            ucLinkEQGenX.numericUpDownHostTxPrecursorFirm.Visible = !isFirm;
            ucLinkEQGenX.numericUpDownHostTxPostcursorFirm.Visible = !isFirm;
            ucLinkEQGenX.numericUpDownDUTTxFullswingFirm.Visible = !isFirm;
            ucLinkEQGenX.numericUpDownDUTTxPrecursorFirm.Visible = !isFirm;
            ucLinkEQGenX.numericUpDownDUTTxPostcursorFirm.Visible = !isFirm;

            // EQ Gen3 Phase2
            ucLinkEQGenX.numericUpDownHostTxEQP2FullswingFirm.Visible = !isFirm;
            ucLinkEQGenX.numericUpDownHostTxEQP2PrecursorFirm.Visible = !isFirm;
            ucLinkEQGenX.numericUpDownHostTxEQP2PostcursorFirm.Visible = !isFirm;

            // EQ Gen3 Phase3
            ucLinkEQGenX.numericUpDownDUTTxEQP3FullswingFirm.Visible = !isFirm;
            ucLinkEQGenX.numericUpDownDUTTxEQP3PrecursorFirm.Visible = !isFirm;
            ucLinkEQGenX.numericUpDownDUTTxEQP3PostcursorFirm.Visible = !isFirm;

            // EQ Gen3 Gen
            ucLinkEQGenX.numericUpDownHostTxFullswing.Visible = isFirm;
            // The plain coefficient up-downs follow isFirm, the opposite of their Firm
            // counterparts, so for each coefficient exactly one of the pair is visible after this
            // routine. Example: index 0 shows numericUpDownHostTxPrecursorFirm and hides
            // numericUpDownHostTxPrecursor.
            ucLinkEQGenX.numericUpDownHostTxPrecursor.Visible = isFirm;
            ucLinkEQGenX.numericUpDownHostTxPostcursor.Visible = isFirm;
            ucLinkEQGenX.numericUpDownDUTTxFullswing.Visible = isFirm;
            ucLinkEQGenX.numericUpDownDUTTxPrecursor.Visible = isFirm;
            ucLinkEQGenX.numericUpDownDUTTxPostcursor.Visible = isFirm;

            // EQ Gen3 Phase2
            ucLinkEQGenX.numericUpDownHostTxEQP2Fullswing.Visible = isFirm;
            ucLinkEQGenX.numericUpDownHostTxEQP2Precursor.Visible = isFirm;
            ucLinkEQGenX.numericUpDownHostTxEQP2Postcursor.Visible = isFirm;

            // EQ Gen3 Phase3
            ucLinkEQGenX.numericUpDownDUTTxEQP3Fullswing.Visible = isFirm;
            ucLinkEQGenX.numericUpDownDUTTxEQP3Precursor.Visible = isFirm;
            ucLinkEQGenX.numericUpDownDUTTxEQP3Postcursor.Visible = isFirm;
        }

        private void _comboBoxSkpRecoveryEqPh2_3G3_IndexChanged(object sender, EventArgs e)
        {
            // The cast assumes the sender is a ComboBox, as it is for the one selector this
            // handler is attached to.
            ComboBox comboBoxCurrent = (ComboBox)sender;

            // Index 0 of the skip-recovery selector is the only one that can enable the retry
            // count.
            const int EqualizationPhase2TimesGen3Enable = 0;

            if (comboBoxCurrent.SelectedIndex == EqualizationPhase2TimesGen3Enable)
            {
                // Enabling also depends on the current value of the phase 3 preset parameter in
                // the model, compared as text with "0". Example: index 0 with the parameter at "0"
                // enables the retry count; index 0 with "1" disables it.
                if (Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTUseEQP3PresetGen3.Name).ToString() == "0")
                {
                    Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen3.TryCntRecoveryEqPh3G3.Name).SetEnable(true);
                }
                else
                {
                    Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen3.TryCntRecoveryEqPh3G3.Name).SetEnable(false);
                }
            }
            else
            {
                // Any index other than 0 disables the retry count whatever the phase 3 preset
                // value is.
                Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen3.TryCntRecoveryEqPh3G3.Name).SetEnable(false);
            }

        }

        private void _comboBoxDUTUseEQP3PresetGen3_IndexChanged(object sender, EventArgs e)
        {
            // Same ComboBox assumption as the skip-recovery handler.
            ComboBox comboBoxCurrent = (ComboBox)sender;

            const int P3SettingFromPhase2 = 0;

            // Unlike the skip-recovery handler, this one never acts when the model's phase 3
            // preset parameter reads anything other than "0"; the retry count then keeps its
            // current enabled state.
            if (comboBoxCurrent.SelectedIndex == P3SettingFromPhase2)
            {
                // For index 0 the retry count is enabled only if the model parameter reads "0".
                if (Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTUseEQP3PresetGen3.Name).ToString() == "0")
                {
                    Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen3.TryCntRecoveryEqPh3G3.Name).SetEnable(true);
                }
            }
            else
            {
                // For any other index the retry count is disabled only when the parameter reads
                // "0", so index 1 with the parameter at "0" disables it, while index 1 with "1"
                // changes nothing.
                if (Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTUseEQP3PresetGen3.Name).ToString() == "0")
                {
                    Models.GetParam(GetContname(), TrainPCIeParameter.TrainPCIeSettingLinkGen3.TryCntRecoveryEqPh3G3.Name).SetEnable(false);
                }
            }
        }

        #endregion

    }

}

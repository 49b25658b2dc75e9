/*
 * Binds the option dialog and three timeout dialogs to USBLinkTraining_Option parameters and keeps
 * their enabled states consistent. Per-lane SKP and preset settings exist as a lane 0 key and a
 * _Lane1 key, shown one lane at a time through the lane combo box; lane 1 can be edited only when
 * Independent is set. processOptionDependency recomputes the enable flags and the preset enum page
 * from the current Option and Config values. It runs at construction and on each connect. The
 * remaining handlers switch lane panels, show or hide tune fields, reset the settings or close the
 * dialog.
 */
using System;
using System.Windows.Forms;
using Framework;
using ElleVan.View;
using TrainUSB.Model;
using TrainUSB.View.Dialog;

namespace TrainUSB.Controller
{
    internal class ContTrainUsbOption : ContTrainUsbBase
    {
        public ContTrainUsbOption(string key) : base(key, new ModelTrainUsbOption(key))
        {
            // All four dialogs must exist when this controller is built, since each cast result is
            // used without a null check.
            var optionDialog = Conts.GetView("Option Dialog") as OptionDialog;
            var timeoutDialog_gen1_x1 = Conts.GetView("TimeoutSettingsGen1x1") as TimeoutSettingsDialogGen1x1;
            var timeoutDialog_gen1_x2 = Conts.GetView("TimeoutSettingsGen1x2") as TimeoutSettingsDialogGen1x2;
            var timeoutDialog_gen2 = Conts.GetView("TimeoutSettingsGen2") as TimeoutSettingsDialogGen2;

            AssignControlToParamKey("Independent", optionDialog.checkBoxLaneIndependent);
            
            // Lane 0 controls map to the unsuffixed keys and lane 1 controls to the _Lane1 keys;
            // both lane panels carry the same control names.
            AssignControlToParamKey("SkpInsert", optionDialog.optionLane0.comboBoxSkpInsert);
            AssignControlToParamKey("SkpFilter", optionDialog.optionLane0.comboBoxSkpFilter);
            AssignControlToParamKey("Gen1_SkpLength", optionDialog.optionLane0.comboBoxSkpSymbolLengthGen1);
            AssignControlToParamKey("Gen1_SkpInterval", optionDialog.optionLane0.numericUpDownSkpIntervalGen1);
            AssignControlToParamKey("Gen1_SkpDouble", optionDialog.optionLane0.comboBoxSkpDouble8B10B);
            AssignControlToParamKey("Gen2_SkpLength", optionDialog.optionLane0.comboBoxSkpSymbolLengthGen2);
            AssignControlToParamKey("Gen2_SkpInterval", optionDialog.optionLane0.numericUpDownSkpIntervalGen2);
            AssignControlToParamKey("Gen2_SkpDouble", optionDialog.optionLane0.comboBoxSkpDouble128B130B);
            AssignControlToParamKey("s_tx_default_preset", optionDialog.optionLane0.comboBoxUsbPreset);

            AssignControlToParamKey("SkpInsert_Lane1", optionDialog.optionLane1.comboBoxSkpInsert);
            AssignControlToParamKey("SkpFilter_Lane1", optionDialog.optionLane1.comboBoxSkpFilter);
            AssignControlToParamKey("Gen1_SkpLength_Lane1", optionDialog.optionLane1.comboBoxSkpSymbolLengthGen1);
            AssignControlToParamKey("Gen1_SkpInterval_Lane1", optionDialog.optionLane1.numericUpDownSkpIntervalGen1);
            AssignControlToParamKey("Gen1_SkpDouble_Lane1", optionDialog.optionLane1.comboBoxSkpDouble8B10B);
            AssignControlToParamKey("Gen2_SkpLength_Lane1", optionDialog.optionLane1.comboBoxSkpSymbolLengthGen2);
            AssignControlToParamKey("Gen2_SkpInterval_Lane1", optionDialog.optionLane1.numericUpDownSkpIntervalGen2);
            AssignControlToParamKey("Gen2_SkpDouble_Lane1", optionDialog.optionLane1.comboBoxSkpDouble128B130B);
            AssignControlToParamKey("s_tx_default_preset_Lane1", optionDialog.optionLane1.comboBoxUsbPreset);

            // The delay enable and value keys are each bound to one control in all three timeout
            // dialogs, so the Gen1 x1, Gen1 x2 and Gen2 dialogs show the same two settings.
            AssignControlToParamKey("LtssmUSBDelayEnable", timeoutDialog_gen1_x1.comboBoxLtssmTransitionDelayEnable);
            AssignControlToParamKey("LtssmUSBDelayEnable", timeoutDialog_gen1_x2.comboBoxLtssmTransitionDelayEnable);
            AssignControlToParamKey("LtssmUSBDelayEnable", timeoutDialog_gen2.comboBoxLtssmTransitionDelayEnable);
            AssignControlToParamKey("LtssmUSBDelayValue", timeoutDialog_gen1_x1.numericUpDownLtssmTransitionDelayValue);
            AssignControlToParamKey("LtssmUSBDelayValue", timeoutDialog_gen1_x2.numericUpDownLtssmTransitionDelayValue);
            AssignControlToParamKey("LtssmUSBDelayValue", timeoutDialog_gen2.numericUpDownLtssmTransitionDelayValue);

            AssignControlToParamKey("LtssmAuxoutTrgState", optionDialog.comboBoxLtssmAuxoutTrgState);
            AssignControlToParamKey("LtssmAuxoutTrgSel", optionDialog.comboBoxLtssmAuxoutTrgSel);
            AssignControlToParamKey("LtssmAuxoutTrgSpeed", optionDialog.comboBoxLtssmAuxoutTrgSpeed);
            AssignControlToParamKey("s_duty_cycle", optionDialog.comboBoxLfpsDuty);
            AssignControlToParamKey("LfpsRxTestMode", optionDialog.checkBoxLfpsRxTestMode);
            AssignControlToParamKey("LfpsVdiffppSelect", optionDialog.comboBoxLfpsVdiffppSelect);
            AssignControlToParamKey("LfpsVdiffppTune1000mV", optionDialog.numericUpDownLfpsVdiffppTune1000mV);
            AssignControlToParamKey("LfpsVdiffppTune1200mV", optionDialog.numericUpDownLfpsVdiffppTune1200mV);
            AssignControlToParamKey("LoopbackRepeater", optionDialog.comboBoxLoopbackRepeater);
            optionDialog.buttonReset.Click += buttonResetOptionDialog_Click;
            optionDialog.buttonClose.Click += buttonCloseOptionDialog_Click;
            optionDialog.comboBoxLane.SelectedIndexChanged += comboBoxLane_SelectedIndexChanged;
            optionDialog.checkBoxLaneIndependent.CheckedChanged += checkBoxLaneIndependent_CheckedChanged;
            optionDialog.comboBoxLfpsVdiffppSelect.SelectedIndexChanged += comboBoxLfpsVdiffppSelect_SelectedIndexChanged;

            // Runs once here so the enabled states are set before the first connection.
            processOptionDependency();
        }

        protected override void OnConnected()
        {
            // Only the dependency pass runs here; base.OnConnected is not called.
            processOptionDependency();
        }

        /// <summary>
        /// Empty override: nothing happens on disconnect, and the base handler is not invoked.
        /// </summary>
        protected override void OnDisconnected()
        {
        }

        private void buttonResetOptionDialog_Click(object sender, EventArgs e)
        {
            // Button2 makes Cancel the default, so pressing Enter does not reset.
            DialogResult result = Conts.ShowMessageBox("OK to initialize Option settings?", "warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.OK)
            {
                // The model's ResetSettings runs through Models.Edit, and UpdateView is called
                // after it.
                Models.Edit(((ModelTrainUsbOption)m_Model).ResetSettings);
                UpdateView();
            }
        }

        private void buttonCloseOptionDialog_Click(object sender, EventArgs e)
        {
            var dialog = Conts.GetView("Option Dialog");
            dialog.Close();
        }

        private void comboBoxLane_SelectedIndexChanged(object sender, EventArgs e)
        {
            var dialog = Conts.GetView("Option Dialog") as OptionDialog;
            if (dialog is null)
            {
                return;
            }

            // Index 0 shows only the lane 0 panel and index 1 only the lane 1 panel. Any other
            // index, such as -1 with nothing selected, hides both.
            var selectedIndex = dialog.comboBoxLane.SelectedIndex;
            dialog.optionLane0.Visible = selectedIndex == 0;
            dialog.optionLane1.Visible = selectedIndex == 1;
        }

        private void checkBoxLaneIndependent_CheckedChanged(object sender, EventArgs e)
        {
            var dialog = Conts.GetView("Option Dialog") as OptionDialog;
            if (dialog is null)
            {
                return;
            }

            // Turning Independent off disables the lane choice and jumps back to lane 0. If that
            // changes the index, comboBoxLane_SelectedIndexChanged then shows the lane 0 panel.
            if (dialog.checkBoxLaneIndependent.Checked)
            {
                dialog.comboBoxLane.Enabled = true;
            }
            else
            {
                dialog.comboBoxLane.Enabled = false;
                dialog.comboBoxLane.SelectedIndex = 0;
            }
        }

        private void comboBoxLfpsVdiffppSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            var dialog = Conts.GetView("Option Dialog") as OptionDialog;

            if (dialog is null)
            {
                return;
            }

            // Index 0 hides the tune label and both tune fields. Index 1 shows the label with the
            // 1000 mV field, and index 2 shows it with the 1200 mV field. Any other index,
            // including -1, throws NotSupportedException.
            switch (dialog.comboBoxLfpsVdiffppSelect.SelectedIndex)
            {
                case 0:
                    dialog.labelLfpsVdiffppTunePlus.Hide();
                    dialog.numericUpDownLfpsVdiffppTune1000mV.Hide();
                    dialog.numericUpDownLfpsVdiffppTune1200mV.Hide();
                    break;

                case 1:
                    dialog.labelLfpsVdiffppTunePlus.Show();
                    dialog.numericUpDownLfpsVdiffppTune1000mV.Show();
                    dialog.numericUpDownLfpsVdiffppTune1200mV.Hide();
                    break;

                case 2:
                    dialog.labelLfpsVdiffppTunePlus.Show();
                    dialog.numericUpDownLfpsVdiffppTune1000mV.Hide();
                    dialog.numericUpDownLfpsVdiffppTune1200mV.Show();
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        private void processOptionDependency()
        {
            //Gen1/Gen2
            bool vv;
            string isSkpInsert;
            // The lane 0 SKP detail settings are disabled only when SkpInsert reads "1"; any other
            // value enables them.
            isSkpInsert = Models.GetModel("USBLinkTraining_Option").GetParam("SkpInsert").ToString();
            if(isSkpInsert== "1"){ 
                vv = false;	//自動挿入モードの場合はfalse
            }
            else{
                vv = true;
            }
            Models.GetModel("USBLinkTraining_Option").GetParam("Gen1_SkpInterval").SetEnable(vv);
            Models.GetModel("USBLinkTraining_Option").GetParam("Gen1_SkpLength").SetEnable(vv);
            Models.GetModel("USBLinkTraining_Option").GetParam("Gen1_SkpDouble").SetEnable(vv);
            Models.GetModel("USBLinkTraining_Option").GetParam("Gen2_SkpInterval").SetEnable(vv);
            Models.GetModel("USBLinkTraining_Option").GetParam("Gen2_SkpLength").SetEnable(vv);
            Models.GetModel("USBLinkTraining_Option").GetParam("Gen2_SkpDouble").SetEnable(vv);


            //LtssmUSBDelay
            bool ww;
            string ltssmUSBDelay;
            // The delay value is editable only when LtssmUSBDelayEnable reads "1".
            ltssmUSBDelay = Models.GetModel("USBLinkTraining_Option").GetParam("LtssmUSBDelayEnable").ToString();
            if (ltssmUSBDelay == "1")
            {
                ww = true;	//Onの場合はtrue
            }
            else
            {
                ww = false;  //OFFの場合はfalse
            }
            Models.GetModel("USBLinkTraining_Option").GetParam("LtssmUSBDelayValue").SetEnable(ww);

            //UBS Specification(X3とX4で選択可能な設定値が異なる)
            Models.GetParam("USBLinkTraining_Option", "s_fp_type").SetEnable(Models.GetParamEnum("USBLinkTraining_Config", "Usb31Specification").ToString() == "3");

            //LtssmAuxoutTrgState
            Models.GetParam("USBLinkTraining_Option", "LtssmAuxoutTrgState").SetEnable(Models.GetParam("USBLinkTraining_Option", "LtssmAuxoutTrgSel").ToString()!="0");

            // X1/X2(SkpInsert_Lane1～Gen2_SkpDouble_Lane1)
            var independent = Models.GetParam("USBLinkTraining_Option", "Independent").ToString();
            // Independent is compared with "0", so any other value enables the lane 1 insert and
            // filter settings.
            Models.GetParam("USBLinkTraining_Option", "SkpInsert_Lane1").SetEnable(independent != "0");
            Models.GetParam("USBLinkTraining_Option", "SkpFilter_Lane1").SetEnable(independent != "0");

            // The lane 1 detail settings are enabled only when Independent is on and
            // SkpInsert_Lane1 reads exactly "0"; the lane 0 check above is written the other way,
            // against "1".
            var enable = independent != "0"
                         && Models.GetParam("USBLinkTraining_Option", "SkpInsert_Lane1").ToString() == "0";
            Models.GetParam("USBLinkTraining_Option", "Gen1_SkpInterval_Lane1").SetEnable(enable);
            Models.GetParam("USBLinkTraining_Option", "Gen1_SkpLength_Lane1").SetEnable(enable);
            Models.GetParam("USBLinkTraining_Option", "Gen1_SkpDouble_Lane1").SetEnable(enable);
            Models.GetParam("USBLinkTraining_Option", "Gen2_SkpInterval_Lane1").SetEnable(enable);
            Models.GetParam("USBLinkTraining_Option", "Gen2_SkpLength_Lane1").SetEnable(enable);
            Models.GetParam("USBLinkTraining_Option", "Gen2_SkpDouble_Lane1").SetEnable(enable);

            var config = (ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config");
            // Independent itself is editable only in x2 mode, per the Config model. Its stored
            // value is not cleared here in x1 mode, so the lane 1 enables above still follow it.
            Models.GetParam("USBLinkTraining_Option", "Independent").SetEnable(config.isX2Mode());

            // Generation "1" selects page 1 of the preset multi-enum, and any other value selects
            // page 0, for both lanes. InitializeView for a preset runs only when its enum text is
            // not empty after the switch.
            var isGen1 = Models.GetParam("USBLinkTraining_Config", "Usb31Generation").ToString() == "1";
            Models.GetParamEnum("USBLinkTraining_Option", "s_tx_default_preset").SetIndexOfMultiEnum(isGen1 ? 1 : 0);
            if (Models.GetParamEnum("USBLinkTraining_Option", "s_tx_default_preset").ToString() != "")
                InitializeView("s_tx_default_preset");

            Models.GetParamEnum("USBLinkTraining_Option", "s_tx_default_preset_Lane1").SetIndexOfMultiEnum(isGen1 ? 1 : 0);
            // Lane 1's preset is also gated by Independent, unlike lane 0's.
            Models.GetParamEnum("USBLinkTraining_Option", "s_tx_default_preset_Lane1").SetEnable(independent != "0");
            if (Models.GetParamEnum("USBLinkTraining_Option", "s_tx_default_preset_Lane1").ToString() != "")
                InitializeView("s_tx_default_preset_Lane1");

            var optionDialog = Conts.GetView("Option Dialog") as OptionDialog;
            if (optionDialog != null)
            {
                // The lane selection is reset to lane 0 whenever the dialog is found.
                optionDialog.comboBoxLane.SelectedIndex = 0;
            }

            // The lane choice follows the same Independent test as the lane 1 settings.
            optionDialog.comboBoxLane.Enabled = independent != "0";
        }
    }
}

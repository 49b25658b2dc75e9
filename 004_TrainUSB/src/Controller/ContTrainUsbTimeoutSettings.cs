/*
 * Connects three LTSSM timeout-settings dialogs (Gen1x1, Gen1x2, Gen2) to the parameters of a
 * ModelTrainUsbTimeoutSettings built for the same key, and opens, resets and closes them. The
 * constructor does all the binding once: it assigns parameter keys to each dialog's numeric and
 * text controls, attaches Reset and Close handlers, and hooks the show button on the main control.
 * After that, the show handler reads the model's generation and x2 mode to pick one dialog and
 * shows it modally. Each dialog's Close button closes only its own form, and the shared Reset
 * button restores defaults after the user confirms.
 */
using System;

using ElleVan;

using TrainUSB.Model;
using TrainUSB.View.Dialog;
using TrainUSB.View;
using Framework;
using System.Windows.Forms;


namespace TrainUSB.Controller
{
    /// <summary>
    /// The base constructor receives a new ModelTrainUsbTimeoutSettings for this key and keeps it
    /// as m_Model, which the show handler later reads back.
    /// </summary>
    class ContTrainUsbTimeoutSettings : ContTrainUsbBase
    {
        public ContTrainUsbTimeoutSettings(string key)
            : base(key, new ModelTrainUsbTimeoutSettings(key))
        {
            // The main control and all three views must already be registered under these names,
            // because the constructor dereferences each result without a null check.
            UserControlTrainUsb mainContView = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
            
            TimeoutSettingsDialogGen1x1 g1x1SettingsViewModel = Conts.GetView("TimeoutSettingsGen1x1") as TimeoutSettingsDialogGen1x1;
            TimeoutSettingsDialogGen1x2 g1x2SettingsViewModel = Conts.GetView("TimeoutSettingsGen1x2") as TimeoutSettingsDialogGen1x2;
            TimeoutSettingsDialogGen2 g2SettingsViewModel = Conts.GetView("TimeoutSettingsGen2") as TimeoutSettingsDialogGen2;
           
 
            //============================================================================
            // Gen1x1 Set Event
            //============================================================================
            // PollingLFPS Condition
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLfpsTx.Name, g1x1SettingsViewModel.numericUpDownLtssmCondLfpsTx);
            // Several keys are assigned in more than one dialog. LtssmCondRxeqTxG1 and the Gen1
            // Active and Configuration conditions appear in Gen1x1 and Gen1x2, and every Timeout_
            // key appears in each dialog that has that box, so each key maps to one parameter
            // whichever dialog shows it.
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLfpsTx2.Name, g1x1SettingsViewModel.numericUpDownLtssmCondLfpsTx2);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLfpsRx.Name, g1x1SettingsViewModel.numericUpDownLtssmCondLfpsRx);

            // CondRxeqTx_Gen1
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondRxeqTxG1.Name, g1x1SettingsViewModel.numericUpDownLtssmCondRxeqTx);
            // Polling_Active Condition
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondActvTx_Gen1, g1x1SettingsViewModel.numericUpDownLtssmCondActvTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondActvRx_Gen1, g1x1SettingsViewModel.numericUpDownLtssmCondActvRx);

            // Polling_Configuration Condition
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondCfgTx_Gen1, g1x1SettingsViewModel.numericUpDownLtssmCondCfgTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondCfgRx_Gen1, g1x1SettingsViewModel.numericUpDownLtssmCondCfgRx);

            // Timeout Value(Gen1x1)
            AssignControlToParamKey("Timeout_PollingLFPS", g1x1SettingsViewModel.textBoxPollingLFPSTimeout);
            // The timeout values are bound by plain string keys, unlike the conditions above,
            // which use TimeoutSetting members.
            AssignControlToParamKey("Timeout_PollingActive", g1x1SettingsViewModel.textBoxPollingActiveTimeout);
            AssignControlToParamKey("Timeout_PollingConfiguration", g1x1SettingsViewModel.textBoxPollingConfigurationTimeout);
            AssignControlToParamKey("Timeout_PollingIdle", g1x1SettingsViewModel.textBoxPollingIdleTimeout);

            //Link Partner Timeout Settings
            g1x1SettingsViewModel.buttonReset.Click += new EventHandler(buttonResetTimeoutSettingsDialog_Click);
            // All three dialogs share one Reset handler because it resets the whole model rather
            // than one dialog. Close needs a handler per dialog because each one closes its own
            // form id.
            g1x1SettingsViewModel.buttonClose.Click += new EventHandler(buttonCloseTimeoutSettingsDialogGen1x1_Click);			
			

            //============================================================================
            // Gen1x2 Set Event
            //============================================================================

            // Polling_LBPM Scramble Disable
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondScd1Tx.Name, g1x2SettingsViewModel.numericUpDownLtssmCondScd1Tx);
            // The scramble-disable, LBPM pattern-match and LBPM configuration conditions are bound
            // only in the Gen1x2 and Gen2 dialogs, never in Gen1x1.
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondScd1Rx.Name, g1x2SettingsViewModel.numericUpDownLtssmCondScd1Rx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondScd2Tx.Name, g1x2SettingsViewModel.numericUpDownLtssmCondScd2Tx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondScd2Rx.Name, g1x2SettingsViewModel.numericUpDownLtssmCondScd2Rx);

            // CondPmatch_Gen1
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPmatchTx.Name, g1x2SettingsViewModel.numericUpDownLtssmCondLbpmPmatchTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPmatchRx.Name, g1x2SettingsViewModel.numericUpDownLtssmCondLbpmPmatchRx);

            // CondPcfg
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPcfgTx.Name, g1x2SettingsViewModel.numericUpDownLtssmCondLbpmPcfgTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPcfgRx.Name, g1x2SettingsViewModel.numericUpDownLtssmCondLbpmPcfgRx);

            // CondRxeqTx_Gen1
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondRxeqTxG1.Name, g1x2SettingsViewModel.numericUpDownLtssmCondRxeqTx);
            // Polling_Active Condition
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondActvTx_Gen1, g1x2SettingsViewModel.numericUpDownLtssmCondActvTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondActvRx_Gen1, g1x2SettingsViewModel.numericUpDownLtssmCondActvRx);

            // Polling_Configuration Condition
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondCfgTx_Gen1, g1x2SettingsViewModel.numericUpDownLtssmCondCfgTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondCfgRx_Gen1, g1x2SettingsViewModel.numericUpDownLtssmCondCfgRx);

            // Timeout Value(Gen1x2)
            AssignControlToParamKey("Timeout_PollingLFPS", g1x2SettingsViewModel.textBoxPollingLFPSTimeout);
            // Gen1x2 adds Timeout_PollingLBPM, bound to its port timeout box. The Gen1x1 dialog
            // has no such binding.
            AssignControlToParamKey("Timeout_PollingLBPM", g1x2SettingsViewModel.textBoxPollingPortTimeout);
            AssignControlToParamKey("Timeout_PollingActive", g1x2SettingsViewModel.textBoxPollingActiveTimeout);
            AssignControlToParamKey("Timeout_PollingConfiguration", g1x2SettingsViewModel.textBoxPollingConfigurationTimeout);
            AssignControlToParamKey("Timeout_PollingIdle", g1x2SettingsViewModel.textBoxPollingIdleTimeout);

            //Link Partner Timeout Settings
            g1x2SettingsViewModel.buttonReset.Click += new EventHandler(buttonResetTimeoutSettingsDialog_Click);
            g1x2SettingsViewModel.buttonClose.Click += new EventHandler(buttonCloseTimeoutSettingsDialogGen1x2_Click);

            //============================================================================
            // Gen2 2ch Set Event
            //============================================================================
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondScd1Tx.Name, g2SettingsViewModel.numericUpDownLtssmCondScd1Tx);
            // The Gen2 dialog uses the same scramble-disable and LBPM keys as Gen1x2. Only the
            // RxEq, Active and Configuration conditions switch to their Gen2 keys.
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondScd1Rx.Name, g2SettingsViewModel.numericUpDownLtssmCondScd1Rx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondScd2Tx.Name, g2SettingsViewModel.numericUpDownLtssmCondScd2Tx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondScd2Rx.Name, g2SettingsViewModel.numericUpDownLtssmCondScd2Rx);

            // CondPmatch_Gen1
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPmatchTx.Name, g2SettingsViewModel.numericUpDownLtssmCondLbpmPmatchTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPmatchRx.Name, g2SettingsViewModel.numericUpDownLtssmCondLbpmPmatchRx);

            // CondPcfg
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPcfgTx.Name, g2SettingsViewModel.numericUpDownLtssmCondLbpmPcfgTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPcfgRx.Name, g2SettingsViewModel.numericUpDownLtssmCondLbpmPcfgRx);

            // CondRxeqTx_Gen2
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondRxeqTxG2.Name, g2SettingsViewModel.numericUpDownLtssmCondRxeqTx);
            // Polling_Active Condition
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondActvTx_Gen2, g2SettingsViewModel.numericUpDownLtssmCondActvTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondActvRx_Gen2, g2SettingsViewModel.numericUpDownLtssmCondActvRx);

            // Polling_Configuration Condition
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondCfgTx_Gen2, g2SettingsViewModel.numericUpDownLtssmCondCfgTx);
            AssignControlToParamKey(TrainUSB.Model.TrainUSBParameter.TimeoutSetting.LtssmCondCfgRx_Gen2, g2SettingsViewModel.numericUpDownLtssmCondCfgRx);

            // These are the same five timeout keys that the Gen1x2 dialog binds, so the two
            // dialogs show the same timeout values.
            AssignControlToParamKey("Timeout_PollingLFPS", g2SettingsViewModel.textBoxPollingLFPSTimeout);
            AssignControlToParamKey("Timeout_PollingLBPM", g2SettingsViewModel.textBoxPollingPortTimeout);
            AssignControlToParamKey("Timeout_PollingActive", g2SettingsViewModel.textBoxPollingActiveTimeout);
            AssignControlToParamKey("Timeout_PollingConfiguration", g2SettingsViewModel.textBoxPollingConfigurationTimeout);
            AssignControlToParamKey("Timeout_PollingIdle", g2SettingsViewModel.textBoxPollingIdleTimeout);
            //Link Partner Timeout Settings
            g2SettingsViewModel.buttonReset.Click += new EventHandler(buttonResetTimeoutSettingsDialog_Click);
            g2SettingsViewModel.buttonClose.Click += new EventHandler(buttonCloseTimeoutSettingsDialogGen2_Click);
			
		
			// This single click handler opens whichever of the three dialogs matches the model's
			// current generation and mode when it is clicked.
			mainContView.buttonShowTimeoutSettingsDialog.Click += new System.EventHandler(this.buttonShowTimeoutSettingsDialog_Click);
        }

        /// <summary>
        /// Connecting and disconnecting need no work here, because the dialogs read and write the
        /// model only through the bindings made in the constructor.
        /// </summary>
        protected override void OnConnected()
        {
        }

        protected override void OnDisconnected()
        {
           
        }

		/// <summary>
		/// Picks the dialog for the model's current state and shows it modally. For example, Gen1
		/// with isX2Mode true opens TimeoutSettingsGen1x2.
		/// </summary>
		private void buttonShowTimeoutSettingsDialog_Click(object sender, EventArgs e)
        {
            // This cast holds because the constructor passed a ModelTrainUsbTimeoutSettings to the
            // base as the model.
            ModelTrainUsbTimeoutSettings model = (ModelTrainUsbTimeoutSettings)this.m_Model;
            string formid = null;

            // Gen1 chooses between x2 and x1 through isX2Mode, and Gen2 has a single dialog. Any
            // other generation leaves formid null, so nothing opens.
            switch (model.CurrentGenerationNumber)
            {
                case ModelTrainUsbTimeoutSettings.GenerationNumber.Gen1:
                    formid = model.isX2Mode() ? "TimeoutSettingsGen1x2" : "TimeoutSettingsGen1x1";
                    break;
                case ModelTrainUsbTimeoutSettings.GenerationNumber.Gen2:
                    formid = "TimeoutSettingsGen2";
                    break;
            }

            Form form = null;
            if (formid != null)
            {
                form = Conts.GetView(formid); ;
            }
            if (form != null)
            {
                // The dialog is modal with the main view as its owner, so the call returns only
                // after that dialog's Close handler closes it.
                form.ShowDialog(Conts.GetMainView());
            }
        }

        private void buttonResetTimeoutSettingsDialog_Click(object sender, EventArgs e)
        {
            // Cancel is the default button, so pressing Enter without choosing resets nothing.
            DialogResult result = Framework.Conts.ShowMessageBox("OK to initialize LTSSM Settings?", "warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, null);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // SetDefaultSettingsWithDependency resets this controller's parameters. The two
                // delay settings belong to the USBLinkTraining_Option model, so they are reset to
                // their defaults separately through Models.Edit.
                SetDefaultSettingsWithDependency();
                Framework.Models.Edit(Framework.Models.GetParamEnum("USBLinkTraining_Option", "LtssmUSBDelayEnable").SetDefault);
                Framework.Models.Edit(Framework.Models.GetParamNum("USBLinkTraining_Option", "LtssmUSBDelayValue").SetDefault);
            }
        }

		/// <summary>
		/// Each Close handler passes the same form id that the show handler used to open its
		/// dialog, so closing ends that dialog's ShowDialog call.
		/// </summary>
		private void buttonCloseTimeoutSettingsDialogGen1x1_Click(object sender, EventArgs e)
        {
            CloseDialog("TimeoutSettingsGen1x1");
        }
		private void buttonCloseTimeoutSettingsDialogGen1x2_Click(object sender, EventArgs e)
        {
            CloseDialog("TimeoutSettingsGen1x2");
        }
		private void buttonCloseTimeoutSettingsDialogGen2_Click(object sender, EventArgs e)
        {
            CloseDialog("TimeoutSettingsGen2");
        }
        /// <summary>
        /// Looks the form up again by id instead of keeping a reference, so it relies on GetView
        /// returning the same form that was shown.
        /// </summary>
        private void CloseDialog(string formId)
        {
            Conts.GetView(formId).Close();
        }
    }
}

/*
 * Connects the link-training settings on the main control to the model's parameters and
 * measurement buttons, and enables each control from the measurement state, the link state or the
 * parameter's own enable flag. On connect it works out whether two-lane (X2) mode is available,
 * shows or hides the X2 entries of the specification list, resets clock parameters, and saves each
 * bit-error-rate instrument's auto-sync on/off and threshold before forcing them to ON and E_2. On
 * disconnect it writes those saved values back, so OnConnected must have run first. The combo-box
 * handlers keep generation-specific and X2-only controls in step with the selection.
 */
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using System;
using System.Linq;
using System.Windows.Forms;
using TrainUSB.Model;
using TrainUSB.View;
using TrainUSB.View.Dialog;

namespace TrainUSB.Controller
{
	/// <summary>
	/// Controller for the configuration model; every UI element it touches comes from the user
	/// control registered as "Main Control".
	/// </summary>
	internal class ContTrainUsbConfig : ContTrainUsbBase
	{
		public ContTrainUsbConfig(string key)
			: base(key, new ModelTrainUsbConfig(key))
		{
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			base.AssignControlToParamKey("Usb31Specification", userControlTrainUsb.comboBoxUsb31Gen);
			base.AssignControlToParamKey("LoopbackTestPattern", userControlTrainUsb.comboBoxTestPattern);
			base.AssignControlToParamKey("CompliancePatternGen1", userControlTrainUsb.comboBoxCompliancePatternGen1);
			base.AssignControlToParamKey("CompliancePatternGen2", userControlTrainUsb.comboBoxCompliancePatternGen2);
			base.AssignControlToParamKey("USBNotWaitLFPS", userControlTrainUsb.checkBoxUSBWaitLFPS);
			base.AssignControlToParamKey("Gen1_EDInputClockDelay_Lane0", userControlTrainUsb.numericUpDownGen1Delay_Lane0);
			base.AssignControlToParamKey("Gen1_EDInputClockDelay_Lane1", userControlTrainUsb.numericUpDownGen1Delay_Lane1);
			base.AssignControlToParamKey("Gen2_EDInputClockDelay_Lane0", userControlTrainUsb.numericUpDownGen2Delay_Lane0);
			base.AssignControlToParamKey("Gen2_EDInputClockDelay_Lane1", userControlTrainUsb.numericUpDownGen2Delay_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.CTLE.SetCTLE_Lane0, userControlTrainUsb.comboBoxCTLESelect_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.CTLE.SetCTLEValue_Lane0, userControlTrainUsb.numericUpDownCTLEValue_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.CTLE.SetCTLE_Lane1, userControlTrainUsb.comboBoxCTLESelect_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.CTLE.SetCTLEValue_Lane1, userControlTrainUsb.numericUpDownCTLEValue_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.CTLE.SetCTLESyncMode, userControlTrainUsb.checkBoxCTLESyncMode);
			// The last argument is the condition that allows the button. Link Start has none, BER
			// measurement needs an OPERATING link, Ping.LFPS needs a READY link, and delay search
			// needs an OPERATING link with an X2 entry selected.
			base.AssignControlToMeasure("Meas_TrainUSB", userControlTrainUsb.buttonStartLinkTraining, "Link Start", "Stop", "Unlink", null);
			base.AssignControlToMeasure("Meas_BerMeasure", userControlTrainUsb.buttonStartBerMeasurement, "BER Measurement", "Stop", null, () => Meas.GetLinkState() == Meas.LState.OPERATING);
			base.AssignControlToMeasure("Meas_SendPingLFPS", userControlTrainUsb.buttonSendPingLfps, "Send Ping.LFPS", "Stop", null, () => Meas.GetLinkState() == Meas.LState.READY);
			base.AssignControlToMeasure("Meas_DelayAutoSearch", userControlTrainUsb.buttonDelayAutoSearch, "Delay Search", "Stop", null, () => Meas.GetLinkState() == Meas.LState.OPERATING && this.IsX2Mode());
			// These controls can be used only while no measurement is running, that is, while the
			// current state is IDLE.
			Control[] array = new Control[]
			{
				userControlTrainUsb.buttonShowLtssmLogDialog,
				userControlTrainUsb.comboBoxTestPattern,
				userControlTrainUsb.comboBoxCompliancePatternGen1,
				userControlTrainUsb.comboBoxCompliancePatternGen2
			};
			for (int i = 0; i < array.Length; i++)
			{
				Control control = array[i];
				base.SetStateCtrl(control, () => Meas.GetCurrentState() == Meas.State.IDLE);
			}
			// The delay boxes follow the enable flag that the model keeps on each matching
			// parameter, not the measurement state.
			base.SetStateCtrl(userControlTrainUsb.numericUpDownGen1Delay_Lane0, () => m_Model.GetParam("Gen1_EDInputClockDelay_Lane0").GetEnable());
			base.SetStateCtrl(userControlTrainUsb.numericUpDownGen1Delay_Lane1, () => m_Model.GetParam("Gen1_EDInputClockDelay_Lane1").GetEnable());
			base.SetStateCtrl(userControlTrainUsb.numericUpDownGen2Delay_Lane0, () => m_Model.GetParam("Gen2_EDInputClockDelay_Lane0").GetEnable());
			base.SetStateCtrl(userControlTrainUsb.numericUpDownGen2Delay_Lane1, () => m_Model.GetParam("Gen2_EDInputClockDelay_Lane1").GetEnable());
			// Changing the specification or the timeouts needs both an IDLE measurement and a
			// READY link, which is stricter than the IDLE-only group above.
			Control[] array2 = new Control[]
			{
				userControlTrainUsb.comboBoxUsb31Gen,
				userControlTrainUsb.buttonShowTimeoutSettingsDialog
			};
			foreach (Control control2 in array2)
			{
				base.SetStateCtrl(control2, () => Meas.GetCurrentState() == Meas.State.IDLE && Meas.GetLinkState() == Meas.LState.READY);
			}
			base.SetStateCtrl(userControlTrainUsb.comboBoxCTLESelect_Lane0, () => m_Model.GetParam(TrainUSBParameter.CTLE.SetCTLE_Lane0).GetEnable());
			base.SetStateCtrl(userControlTrainUsb.numericUpDownCTLEValue_Lane0, () => m_Model.GetParam(TrainUSBParameter.CTLE.SetCTLEValue_Lane0).GetEnable());
			base.SetStateCtrl(userControlTrainUsb.comboBoxCTLESelect_Lane1, () => m_Model.GetParam(TrainUSBParameter.CTLE.SetCTLE_Lane1).GetEnable());
			base.SetStateCtrl(userControlTrainUsb.numericUpDownCTLEValue_Lane1, () => m_Model.GetParam(TrainUSBParameter.CTLE.SetCTLEValue_Lane1).GetEnable());
			base.SetStateCtrl(userControlTrainUsb.checkBoxCTLESyncMode, () => m_Model.GetParam(TrainUSBParameter.CTLE.SetCTLESyncMode).GetEnable());
			// Selection changes drive the visibility updates below; the two dialog buttons only
			// open modal views.
			userControlTrainUsb.comboBoxUsb31Gen.SelectedIndexChanged += this.comboBoxUsb31Gen_SelectedIndexChanged;
			userControlTrainUsb.buttonShowLtssmLogDialog.Click += this.buttonShowLtssmLogDialog_Click;
			userControlTrainUsb.comboBoxTestPattern.SelectedIndexChanged += this.comboBoxTestPattern_SelectedIndexChanged;
			userControlTrainUsb.buttonShowOptionDialog.Click += this.buttonShowOptionDialog_Click;
		}

		protected override void OnConnected()
		{
			base.OnConnected();
			// X2 availability starts true and is cleared if lane 0's protocol module lacks option
			// 20, 21 or 31, if lane 1's pattern module lacks option 20, or if the license is
			// missing. For example, a lane 0 module with options 20 and 21 but not 31 gives false.
			bool flag = true;
			ModuleElement moduleElement = Models.ModuleManager.GetModuleElement(ParamBase.ModType.UsbProtocolLane0);
			ushort[] array = new ushort[] { 20, 21, 31 };
			foreach (ushort num in array)
			{
				if (!moduleElement.OptionNumbers.Contains(num))
				{
					flag = false;
					break;
				}
			}
			ModuleElement moduleElement2 = Models.ModuleManager.GetModuleElement(ParamBase.ModType.PatternGenExLane1);
			ushort[] array2 = new ushort[] { 20 };
			foreach (ushort num2 in array2)
			{
				if (!moduleElement2.OptionNumbers.Contains(num2))
				{
					flag = false;
					break;
				}
			}
			if (!Models.IsLicensed("L_USB_TR_GEN32_X2"))
			{
				flag = false;
			}
			// Entries 2 and 3 are the ones IsX2Mode treats as X2, so they are hidden when X2 is
			// unavailable.
			ParamEnum paramEnum = m_Model.GetParamEnum("Usb31Specification");
			paramEnum.SetItemVisible(2, flag);
			paramEnum.SetItemVisible(3, flag);
			m_X2ModeAvailable = flag;
			// The shared "Measure" parameter mirrors the result as "1" or "0", and OnDisconnected
			// reads it back; when the parameter does not exist, only the local field holds the
			// result.
			ParamEnum paramEnum2 = Models.GetParamEnum("Measure", "isX2ModeAvailable");
			if (paramEnum2 != null)
			{
				paramEnum2.SetText(flag ? "1" : "0");
			}
			// Relative and phase-unit clock settings for both lanes are reset to "0" on every
			// connect.
			base.UpdateAndSyncParameter(m_Model.GetModelName(), "EdInputClockRelative_Lane0", "0");
			base.UpdateAndSyncParameter(m_Model.GetModelName(), "EdInputClockRelative_Lane1", "0");
			base.UpdateAndSyncParameter(m_Model.GetModelName(), "EdInputClockPhaseUnit_Lane0", "0");
			base.UpdateAndSyncParameter(m_Model.GetModelName(), "EdInputClockPhaseUnit_Lane1", "0");
			m_Model.SendScpiQueryCommand("EdInputClockDelayLtr_Gen1", 30000U);
			m_Model.SendScpiQueryCommand("EdInputClockDelayLtr_Gen2", 30000U);
			// Lane 0's decision and threshold parameters are always set to "1". Lane 1's are set
			// only when the stored specification is "2" or "3", the X2 entries.
			m_Model.GetParam("s_sos_soft_decision_Data1").SetText("1");
			m_Model.GetParam("s_invsh_threshold_Data1").SetText("1");
			string text = Models.GetParam("USBLinkTraining_Config", "Usb31Specification").ToString();
			if (text == "2" || text == "3")
			{
				m_Model.GetParam("s_sos_soft_decision_Data2").SetText("1");
				m_Model.GetParam("s_invsh_threshold_Data2").SetText("1");
			}
			// The current value is saved first, and the command is sent only when it differs. So
			// an instrument that already has auto-sync ON and threshold E_2 gets queries only.
			m_AutoSyncOnOffBackup_Data1 = m_Model.Query(":SENS:PATT:SYNC:ASYN?", ParamBase.ModType.BitErrorRate_Lane0, 30000U);
			if (m_AutoSyncOnOffBackup_Data1 == "0")
			{
				m_Model.Send(":SENS:PATT:SYNC:ASYN ON", ParamBase.ModType.BitErrorRate_Lane0, 30000U);
			}
			m_AutoSyncThresholdBackup_Data1 = m_Model.Query(":SENS:PATT:SYNC:THR?", ParamBase.ModType.BitErrorRate_Lane0, 30000U);
			if (m_AutoSyncThresholdBackup_Data1 != "E_2")
			{
				m_Model.Send(":SENS:PATT:SYNC:THR E_2", ParamBase.ModType.BitErrorRate_Lane0, 30000U);
			}
			// Lane 1's instrument is queried and changed only when X2 is available, so its backups
			// stay unset otherwise.
			if (flag)
			{
				m_AutoSyncOnOffBackup_Data2 = m_Model.Query(":SENS:PATT:SYNC:ASYN?", ParamBase.ModType.BitErrorRate_Lane1, 30000U);
				if (m_AutoSyncOnOffBackup_Data2 == "0")
				{
					m_Model.Send(":SENS:PATT:SYNC:ASYN ON", ParamBase.ModType.BitErrorRate_Lane1, 30000U);
				}
				m_AutoSyncThresholdBackup_Data2 = m_Model.Query(":SENS:PATT:SYNC:THR?", ParamBase.ModType.BitErrorRate_Lane1, 30000U);
				if (m_AutoSyncThresholdBackup_Data2 != "E_2")
				{
					m_Model.Send(":SENS:PATT:SYNC:THR E_2", ParamBase.ModType.BitErrorRate_Lane1, 30000U);
				}
			}
		}

		/// <summary>
		/// All four decision and threshold parameters go back to "0", including lane 1's, whether
		/// or not X2 was used. Lane 0's threshold is restored before its auto-sync setting, the
		/// reverse of the order used on connect.
		/// </summary>
		protected override void OnDisconnected()
		{
			base.OnDisconnected();
			m_Model.GetParam("s_sos_soft_decision_Data1").SetText("0");
			m_Model.GetParam("s_invsh_threshold_Data1").SetText("0");
			m_Model.GetParam("s_sos_soft_decision_Data2").SetText("0");
			m_Model.GetParam("s_invsh_threshold_Data2").SetText("0");
			m_Model.Send(":SENS:PATT:SYNC:THR " + m_AutoSyncThresholdBackup_Data1, ParamBase.ModType.BitErrorRate_Lane0, 30000U);
			m_Model.Send(":SENS:PATT:SYNC:ASYN " + m_AutoSyncOnOffBackup_Data1, ParamBase.ModType.BitErrorRate_Lane0, 30000U);
			ParamEnum paramEnum = Models.GetParamEnum("Measure", "isX2ModeAvailable");
			// The shared parameter decides whether lane 1 is restored; if it is missing, the value
			// stored by OnConnected is used, so lane 1 is written back only when its backups were
			// taken.
			bool flag = paramEnum != null ? paramEnum.ToString() != "0" : m_X2ModeAvailable;
			if (flag)
			{
				m_Model.Send(":SENS:PATT:SYNC:THR " + m_AutoSyncThresholdBackup_Data2, ParamBase.ModType.BitErrorRate_Lane1, 30000U);
				m_Model.Send(":SENS:PATT:SYNC:ASYN " + m_AutoSyncOnOffBackup_Data2, ParamBase.ModType.BitErrorRate_Lane1, 30000U);
			}
		}

		/// <summary>
		/// Derives BitrateStandard from the stored generation: "0" gives "0", "1" gives "1", and
		/// any other value gives "2". It then waits on the configuration model created in the
		/// constructor.
		/// </summary>
		public override void AfterLoadSettingFile(ContBase.UPDATE_ALLPARAMS_EVENT upEvent)
		{
			base.AfterLoadSettingFile(upEvent);
			if (Models.GetParamEnum("USBLinkTraining_Config", "Usb31Generation").ToString() == "0")
			{
				base.UpdateAndSyncParameter(m_Model.GetModelName(), "BitrateStandard", "0");
			}
			else if (Models.GetParamEnum("USBLinkTraining_Config", "Usb31Generation").ToString() == "1")
			{
				base.UpdateAndSyncParameter(m_Model.GetModelName(), "BitrateStandard", "1");
			}
			else
			{
				base.UpdateAndSyncParameter(m_Model.GetModelName(), "BitrateStandard", "2");
			}
			(m_Model as ModelTrainUsbConfig).WaitForSscGlitchFreeStabled();
		}

		/// <summary>
		/// Indexes 0 and 2 show the Gen1 result panel and indexes 1 and 3 show the Gen2 one. For
		/// example, index 3 shows Gen2 results and turns on the X2-only views.
		/// </summary>
		private void comboBoxUsb31Gen_SelectedIndexChanged(object sender, EventArgs e)
		{
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			ComboBox comboBox = sender as ComboBox;
			userControlTrainUsb.panelGen1Result.Visible = comboBox.SelectedIndex == 0 || comboBox.SelectedIndex == 2;
			userControlTrainUsb.panelGen2Result.Visible = comboBox.SelectedIndex == 1 || comboBox.SelectedIndex == 3;
			this.UpdateGenControlsVisible();
			this.UpdateX2LabelEnabled();
		}

		private void buttonShowLtssmLogDialog_Click(object sender, EventArgs e)
		{
			Form view = Conts.GetView("LtssmLogDialog");
			view.ShowDialog(Conts.GetMainView());
		}

		private void comboBoxTestPattern_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateGenControlsVisible();
		}

		private void buttonShowOptionDialog_Click(object sender, EventArgs e)
		{
			Conts.GetView("Option Dialog").ShowDialog(Conts.GetMainView());
		}

		/// <summary>
		/// Maps the specification index to a generation. Indexes 0 and 2 give 1, indexes 1 and 3
		/// give 2, and anything else, including no selection (-1), falls back to 1.
		/// </summary>
		private int SelectedGeneration()
		{
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			switch (userControlTrainUsb.comboBoxUsb31Gen.SelectedIndex)
			{
			case 0:
			case 2:
				return 1;
			case 1:
			case 3:
				return 2;
			default:
				return 1;
			}
		}

		/// <summary>
		/// X2 is defined only by the selected index being 2 or 3, not by whether X2 is available.
		/// </summary>
		private bool IsX2Mode()
		{
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			int selectedIndex = userControlTrainUsb.comboBoxUsb31Gen.SelectedIndex;
			return selectedIndex == 2 || selectedIndex == 3;
		}

		/// <summary>
		/// A compliance-pattern combo is shown only for the selected generation and only when test
		/// pattern index 0 is chosen. The delay boxes are shown per generation for both lanes.
		/// </summary>
		private void UpdateGenControlsVisible()
		{
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			int num = this.SelectedGeneration();
			userControlTrainUsb.comboBoxCompliancePatternGen1.Visible = num == 1 && userControlTrainUsb.comboBoxTestPattern.SelectedIndex == 0;
			userControlTrainUsb.comboBoxCompliancePatternGen2.Visible = num == 2 && userControlTrainUsb.comboBoxTestPattern.SelectedIndex == 0;
			userControlTrainUsb.numericUpDownGen1Delay_Lane0.Visible = num == 1;
			userControlTrainUsb.numericUpDownGen1Delay_Lane1.Visible = num == 1;
			userControlTrainUsb.numericUpDownGen2Delay_Lane0.Visible = num == 2;
			userControlTrainUsb.numericUpDownGen2Delay_Lane1.Visible = num == 2;
		}

		/// <summary>
		/// In X2 mode, the lane 1 BER header and the option dialog's copy button are enabled and
		/// the LTSSM log switches to its x2 list. Otherwise the x1 list is shown.
		/// </summary>
		private void UpdateX2LabelEnabled()
		{
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			OptionDialog optionDialog = Conts.GetView("Option Dialog") as OptionDialog;
			LtssmLogDialog ltssmLogDialog = Conts.GetView("LtssmLogDialog") as LtssmLogDialog;
			bool flag = this.IsX2Mode();
			userControlTrainUsb.labelBerSettingLane1Header.Enabled = flag;
			optionDialog.buttonCopyOutputSetting.Enabled = flag;
			ltssmLogDialog.listViewLog_x1.Visible = !flag;
			ltssmLogDialog.listViewLog_x2.Visible = flag;
		}

		/// <summary>
		/// Can be called from a non-UI thread; it re-invokes itself on the control's thread before
		/// touching any control.
		/// </summary>
		public void SetInputClockDelayState(bool enable)
		{
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			if (userControlTrainUsb.InvokeRequired)
			{
				userControlTrainUsb.Invoke(new Action<bool>(this.SetInputClockDelayState), new object[] { enable });
				return;
			}
			// The argument can only disable a box: a box is enabled only when both the argument
			// and its parameter's enable flag are true.
			userControlTrainUsb.numericUpDownGen1Delay_Lane0.Enabled = enable && m_Model.GetParam("Gen1_EDInputClockDelay_Lane0").GetEnable();
			userControlTrainUsb.numericUpDownGen1Delay_Lane1.Enabled = enable && m_Model.GetParam("Gen1_EDInputClockDelay_Lane1").GetEnable();
			userControlTrainUsb.numericUpDownGen2Delay_Lane0.Enabled = enable && m_Model.GetParam("Gen2_EDInputClockDelay_Lane0").GetEnable();
			userControlTrainUsb.numericUpDownGen2Delay_Lane1.Enabled = enable && m_Model.GetParam("Gen2_EDInputClockDelay_Lane1").GetEnable();
		}

		/// <summary>
		/// Enables or disables only the button that opens the LTSSM log dialog.
		/// </summary>
		public void SetLtssmLogEnabled(bool enabled)
		{
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			userControlTrainUsb.buttonShowLtssmLogDialog.Enabled = enabled;
		}

		/// <summary>
		/// The four backups hold instrument replies captured in OnConnected and sent back unchanged
		/// in OnDisconnected; the Data2 pair is filled only when X2 is available.
		/// </summary>
		private string m_AutoSyncOnOffBackup_Data1 = string.Empty;

		private string m_AutoSyncThresholdBackup_Data1 = string.Empty;

		private string m_AutoSyncOnOffBackup_Data2 = string.Empty;

		private string m_AutoSyncThresholdBackup_Data2 = string.Empty;

		/// <summary>
		/// X2 availability from the last connect; used only when the shared "Measure" parameter is
		/// missing.
		/// </summary>
		private bool m_X2ModeAvailable;
	}
}

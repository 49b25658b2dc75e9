/*
 * Wires the PCIe training view controls to the TrainPCIeConfig model, and runs the instrument
 * setup on connect and the teardown on disconnect. The constructor binds two checkboxes and the
 * SSC module combo box to parameter keys and hooks their change events. The BER dialog's
 * visibility and the BER monitor checkbox follow each other through their event handlers.
 * UpdateConnect(true) clears the module combination settings, sends a fixed series of parameters
 * and raw commands, and saves the analyzer's auto-sync state into two fields. UpdateConnect(false)
 * undoes most of those values and sends the saved auto-sync state back, so it relies on a connect
 * having run first.
 */
using System;
using System.Windows.Forms;
using Framework;
using ModuleElements = Framework.ModuleElements;
using Framework.Param;
using Framework.SqaAccess;
using TrainPCIe.View;
using TrainPCIe.Model;
using ElleVan;
using ElleVan.View;

namespace TrainPCIe.Controller
{
	//------------------------------------------------------------------------
	internal class Cont_TrainPCIeConfig : ContBase
	{
		/// <summary>
		/// Views are looked up once in the constructor and used by every handler and by
		/// UpdateConnect; they are never fetched again.
		/// </summary>
		UserControlTrainPCIe m_UCtrlPCIe = null;
		Form_TrainPCIeOption m_FormOption = null;
		Form_TrainPCIeBERDialog m_BERDialog = null;

		//------------------------------------------------------------------------
		public Cont_TrainPCIeConfig(string key)
			: base(key, new Model_TrainPCIeConfig(key))
		{
			//---
			m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
			m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");
			m_BERDialog = (Form_TrainPCIeBERDialog)Conts.GetView("Form_TrainPCIeBERDialog");

			//---
			AssignControlToParamKey("BerMonitor", m_UCtrlPCIe.checkBoxBerMonitor);
			AssignControlToParamKey("ResultMore", m_UCtrlPCIe.checkBoxResultMore);
			AssignControlToParamKey("SelectSscModule", m_FormOption.comboBoxSelectSscModule);
			// The combo box is bound to its parameter but hidden, so its value changes only
			// through the parameter, while its SelectedIndexChanged handler still chooses which
			// deviation control is shown.
			m_FormOption.comboBoxSelectSscModule.Hide();

			//---
			m_UCtrlPCIe.checkBoxBerMonitor.CheckedChanged += new System.EventHandler(_checkBoxBerMonitor_CheckedChanged);
			m_UCtrlPCIe.checkBoxResultMore.CheckedChanged += new System.EventHandler(_checkBoxResultMore_CheckedChanged);
			m_FormOption.comboBoxSelectSscModule.SelectedIndexChanged += new System.EventHandler(_comboBoxSelectSscModule_SelectedIndexChanged);
			// The VisibleChanged and FormClosing handlers keep the BER monitor checkbox and the
			// dialog in step: showing or hiding the dialog sets the checkbox, and the checkbox
			// handler shows or hides the dialog; setting Checked to its current value raises no
			// CheckedChanged, so the round trip stops.
			m_BERDialog.VisibleChanged += new System.EventHandler(m_BERDialog_VisibleChanged);
			m_BERDialog.FormClosing += new FormClosingEventHandler(m_BERDialog_FormClosing);
		}

		private void m_BERDialog_VisibleChanged(object sender, EventArgs e)
		{
			m_UCtrlPCIe.checkBoxBerMonitor.Checked = m_BERDialog.Visible;
		}
		void m_BERDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a user close is cancelled and turned into a hide, so the same dialog instance
			// stays available for ShowPersistentDialog; closes for any other reason go ahead.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				// Hiding raises VisibleChanged, which unchecks the BER monitor checkbox.
				setBerMonitorVisible(false);
			}
		}

		//------------------------------------------------------------------------
		public override void UpdateConnect(bool connect)
		{
			//----
			Models.GetModel("TrainPCIeConfig");

			//---
			if (connect)
			{
				// SetCombination runs first, so both modules' combination setting is 0 before any
				// of the parameters below are sent.
				SetCombination();
				// The enum text is set and then the command for that key is sent explicitly with a
				// 30000 timeout, the same timeout every send and query in this file uses.
				Models.GetParamEnum("Measure", "SystemDataOutputONOFF").SetText("1");
				Models.GetModel("Measure").SendScpiCommand("SystemDataOutputONOFF", 30000);

				//---
				Models.GetModel("TrainPCIeBerMeas").SetDefaultSettings();

				// On connect these keys get the opposite of what the disconnect branch writes,
				// e.g. BlockReset is 1 here and 0 there, and EdSyncWithPpg is 2 here and 0 there.
				UpdateAndSyncParameter(m_Model.GetModelName(), "EmphasisOutputONOFF", "1");

				UpdateAndSyncParameter(m_Model.GetModelName(), "BlockReset", "1");

				UpdateAndSyncParameter(m_Model.GetModelName(), "VeeSwitchEnable", "1");

				//---
				UpdateAndSyncParameter(m_Model.GetModelName(), "s_dbg_tap_ctrl_clkloss_en", "0");


				//---
				UpdateAndSyncParameter(m_Model.GetModelName(), "EdSyncWithPpg", "2");
				UpdateAndSyncParameter(m_Model.GetModelName(), "EdSyncWithPpgXpsw", "1");
				UpdateAndSyncParameter(m_Model.GetModelName(), "CpPatternManual", "0");

				//--- BER Monitor　ON/OFF ---
				if (Models.GetParamEnum("Measure", "SQASelectED").ToString() == "0")
				{
					// A SQASelectED of "0" turns BER measurement off, hides the start button and
					// the monitor checkbox, and disables the BerMonitor parameter; any other value
					// leaves measurement waiting for a start and shows those controls again.
					Meas.SetBerMeasState(Meas.BState.BERS_OFF);
					m_UCtrlPCIe.buttonBerMeasStart.Hide();
					m_UCtrlPCIe.checkBoxBerMonitor.Hide();
					Models.GetParamEnum("TrainPCIeConfig", "BerMonitor").SetEnable(false);
				}
				else
				{
					Meas.SetBerMeasState(Meas.BState.BERS_WAITSTART);
					m_UCtrlPCIe.buttonBerMeasStart.Show();
					m_UCtrlPCIe.checkBoxResultMore.Show();
					m_UCtrlPCIe.checkBoxBerMonitor.Show();
					Models.GetParamEnum("TrainPCIeConfig", "BerMonitor").SetEnable(true);
				}

				//------
				Models.GetModel("TrainPCIeConfig").SendScpiCommand("PpgOffsetAc", 30000);

				Models.GetModel("TrainPCIeConfig").SendScpiCommand("EdInputInterface", 30000);

				// EdInputDifferential is 1 only while EdInputThresholdData is sent, then set back
				// to 0 with no send of its own.
				Models.GetParamEnum("TrainPCIeConfig", "EdInputDifferential").SetText("1");
				Models.GetModel("TrainPCIeConfig").SendScpiCommand("EdInputThresholdData", 30000);

				Models.GetParamEnum("TrainPCIeConfig", "EdInputDifferential").SetText("0");
				
				//--------------------ESスキュー制御----------------------

				UpdateAndSyncParameter(m_Model.GetModelName(), "SequenceStart", "0");

				UpdateAndSyncParameter(m_Model.GetModelName(), "ControlGTHAccess", "1");

				// These two keys are sent with their current values instead of being updated like
				// the keys around them.
				m_Model.SendScpiCommand("ControlVCOAccess", 30000);
				m_Model.SendScpiCommand("ControlCDRAccess", 30000);

				UpdateAndSyncParameter(m_Model.GetModelName(), "ControlSpeedAccess", "1");
				UpdateAndSyncParameter(m_Model.GetModelName(), "Control132ClkAuto", "1");
				UpdateAndSyncParameter(m_Model.GetModelName(), "Control132ClkIqfilter", "1");
				UpdateAndSyncParameter(m_Model.GetModelName(), "ControlA02ClkModSet", "1");
				m_Model.SendScpiCommand("ControlA02ClkPhaseSet", 30000);


				//--- SSCつぶし対応 ---
				ModuleElements.ModuleElement meS = 
					Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG);
				// pg is looked up by the same name as m_Model and is used below for raw command
				// strings to the PPG and BERT modules.
				ModelBase pg = Models.GetModel(m_Model.GetModelName());
				// ISI is turned off for a PPG that passes checkSiPpgModule and has option 40 or
				// 41; otherwise AISI is turned off for a PAM4 PPG with option 40; with neither,
				// nothing is sent.
				if (Models.ModuleManager.checkSiPpgModule()
					&& (meS.IsOption(40) || meS.IsOption(41)))
					pg.Send(":SOURce:ISI:ENAB OFF", ParamBase.ModType.PPG, 30000);
				else if ((Models.ModuleManager.checkPam4PpgModule())
						&& (meS.IsOption(40)))
					pg.Send(":SOURce:AISI:ENAB OFF", ParamBase.ModType.PPG, 30000);

				

				//補正機能(スキューを固定)
				Cont_MainAppParameter contMain =
					(Cont_MainAppParameter)MP1900AConts.GetCont("MainAppParameter");
				// With option 31 the PPG interface ID is switched to 2 for the output commands and
				// then restored, and the main-app controller is told to assign delay; without the
				// option, delay assignment is turned off.
				if (meS.IsOption(31))
				{
					string backup = pg.Query(":INTerface:ID?"
											, ParamBase.ModType.PPG, 30000);
					pg.Send(":INTerface:ID 2"
							, ParamBase.ModType.PPG, 30000);

					// 相対値OFF
					pg.Send(":NoCondCheck:OUTPut:DATA:RELative OFF"
							, ParamBase.ModType.PPG, 30000);

					// Jinput補正ON
					pg.Send(":NoCondCheck:OUTPut:DATA:JINPut ON"
							, ParamBase.ModType.PPG, 30000);

					//---
					string uipAdjustBackup = pg.Query(":NoCondCheck:OUTPut:DATA:UIPadjust?"
													, ParamBase.ModType.PPG, 30000);
					// The UIP adjust value just read is written straight back, after relative mode
					// has been turned off and JINPut turned on.
					pg.Send(":NoCondCheck:OUTPut:DATA:UIPadjust " + uipAdjustBackup
							, ParamBase.ModType.PPG, 30000);


					// Sends back the interface ID read before the switch, so later PPG commands
					// address the same interface as before this block.
					pg.Send(":INTerface:ID " + backup
							, ParamBase.ModType.PPG, 30000);
					//---

					contMain.AssignDelay(true);
				}
				else
				{
					contMain.AssignDelay(false);
				}

				//---- コンフィグオプションによりGroupBoxの表示制御 ---
				FormMain formMain = (FormMain)Conts.GetMainView();
				// The CDR label and combo box on the main form are hidden on every connect.
				formMain.labelCDR.Visible = false;
				formMain.comboBoxCDR.Visible = false;

				string oprforReset = Models.GetAppConfigValue("PCIe Auto Reset DUT"); //CSに直書き
				// Only the exact text "ON" shows the reset DUT group; any other config value hides
				// it.
				if (oprforReset == "ON")
				{
					m_FormOption.groupBoxResetDUT.Show();
				}
				else
				{
					m_FormOption.groupBoxResetDUT.Hide();
				}

				//[デバック用]PCIe LTR Debug Paramsグループ表示
				string opr = Models.GetAppConfigValue("PCIe LTR Debug Params"); //CSに直書き
				// The debug group follows the same rule: shown only for "ON".
				if (opr == "ON")
				{

					m_FormOption.groupBoxDebug.Show();
				}
				else
				{
					m_FormOption.groupBoxDebug.Hide();
				}

				//---
				Models.GetParamNum("TrainPCIe", "FullSwing").SetDefault();
				// FullSwing and LowFrequency go back to their defaults on every connect.
				Models.GetParamNum("TrainPCIe", "LowFrequency").SetDefault();

				//---
				UpdateAndSyncParameter("TrainPCIe"
					, (TrainPCIeParameter.DeskewSettings.DeskewRepeatRepMode.Name), "0");
				// Connect writes deskew repeat mode 0 and waits of 0, 0, 256 and 0; disconnect
				// writes 1 and waits of 10000, 3, 10000 and 10000.
				UpdateAndSyncParameter("TrainPCIe"
					, (TrainPCIeParameter.DeskewSettings.DeskewWaitDbgGthResetWait.Name), "0");
				UpdateAndSyncParameter("TrainPCIe"
					, (TrainPCIeParameter.DeskewSettings.DeskewWaitDbgHicClkInTime.Name), "0");
				UpdateAndSyncParameter("TrainPCIe"
					, (TrainPCIeParameter.DeskewSettings.DeskewWaitDbgDskwStartWait.Name), "256");
				UpdateAndSyncParameter("TrainPCIe"
					, (TrainPCIeParameter.DeskewSettings.DeskewWaitDbgDskwPowOffWait.Name), "0");

				//---
				m_AutoSyncOnOffBackup = pg.Query(":SENS:PATT:SYNC:ASYN?"
								, ParamBase.ModType.BERT, 30000);
				// Both replies are kept in fields for the disconnect branch to send back.
				m_AutoSyncThresholdBackup = pg.Query(":SENS:PATT:SYNC:THR?"
								, ParamBase.ModType.BERT, 30000);
				// If auto-sync is off or the threshold is anything but E_2, both are forced to ON
				// and E_2; e.g. replies "1" and "E_3" still cause both sends, while "1" and "E_2"
				// send nothing.
				if ((m_AutoSyncOnOffBackup == "0")
					|| (m_AutoSyncThresholdBackup != "E_2"))
				{
					pg.Send(":SENS:PATT:SYNC:ASYN ON"
							, ParamBase.ModType.BERT, 30000);
					pg.Send(":SENS:PATT:SYNC:THR E_2"
							, ParamBase.ModType.BERT, 30000);
				}

				//--- MCPでPAM出力を行うためにReferenceをRepiterに設定
				m_Model.Send(":BASE:CAL:PATT:OMOD REP"
							, ParamBase.ModType.PPG, 30000);
				//--- 対話型測定機能の使用許可 ---
				Models.GetParamEnum("Measure", "ExternalToolControlMode").SetText("1");
			}
			else//Disconnect
			{
				//---
				Conts.HidePersistentDialog("Form_TrainPCIeBERDialog");
				// Persistent dialogs are hidden rather than closed before the measurement link is
				// dropped.
				Conts.HidePersistentDialog("Form_MatrixSearch");
				Conts.HidePersistentDialog("Form_Prompt");

				//---
				Meas.Unlink("Meas_TrainPCIe");

				// SSC enable and deviation are both set to 0 on the ERROR module type.
				m_Model.Send(":SOUR:JITT:SSC:ENAB 0"
							, ParamBase.ModType.ERROR, 30000);
				m_Model.Send(":SOUR:JITT:SSC:DEV 0"
							, ParamBase.ModType.ERROR, 30000);

				// Most of these keys go back to the values opposite to those set on connect.
				UpdateAndSyncParameter(m_Model.GetModelName(), "SequenceStart", "0");


				UpdateAndSyncParameter(m_Model.GetModelName(), "ControlGTHAccess", "0");

				UpdateAndSyncParameter(m_Model.GetModelName(), "ControlSpeedAccess", "0");
				UpdateAndSyncParameter(m_Model.GetModelName(), "Control132ClkAuto", "0");
				UpdateAndSyncParameter(m_Model.GetModelName(), "Control132ClkIqfilter", "0");
				UpdateAndSyncParameter(m_Model.GetModelName(), "ControlA02ClkModSet", "0");


				UpdateAndSyncParameter(m_Model.GetModelName(), "BlockReset", "0");

				UpdateAndSyncParameter(m_Model.GetModelName(), "s_dbg_tap_ctrl_clkloss_en", "1");

				UpdateAndSyncParameter(m_Model.GetModelName(), "EdSyncWithPpg", "0");
				UpdateAndSyncParameter(m_Model.GetModelName(), "EdSyncWithPpgXpsw", "0");

				// SKP removal is set to 0 on the BERT through the TrainPCIe model.
				Models.GetModel("TrainPCIe").Send(":LTR:LINK:SKP:REM 0"
							, ParamBase.ModType.BERT, 30000);

				UpdateAndSyncParameter(m_Model.GetModelName(), "AuxOutputSelSet", "0");
				// AuxOutputSelSet is written 0 and then 1, so it always passes through 0 and ends
				// at 1.
				UpdateAndSyncParameter(m_Model.GetModelName(), "AuxOutputSelSet", "1");

				//--- SSCつぶし対応 ---
				ModelBase pg = Models.GetModel(m_Model.GetModelName());
				// Both the PPG and the BERT patterns go back to PRBS with length 15.
				pg.Send(":NoCondCheck:SOURce:PATTern:TYPE PRBS"
						, ParamBase.ModType.PPG, 30000);

				pg.Send(":SENSe:PATTern:TYPE PRBS"
						, ParamBase.ModType.BERT, 30000);

				pg.Send(":SOURce:PATTern:PRBS:LENGth 15"
						, ParamBase.ModType.PPG, 30000);

				pg.Send(":SENSe:PATTern:PRBS:LENGth 15"
						, ParamBase.ModType.BERT, 30000);

				UpdateAndSyncParameter(m_Model.GetModelName(), "OutputPrclockSelect", "0");

				UpdateAndSyncParameter("TrainPCIe", "CapturingLogTrigger", "0");

				//---
				ModuleElements.ModuleElement meso13 =
					Models.ModuleManager.GetModuleElement(ParamBase.ModType.BERT);
				// The BERT clock input is set to EXT and then to REC for a PAM4 BERT or CDR
				// otherwise, so the last write always picks the internal source named here.
				string IntCLKofED = (meso13.CheckPAM4Module()) ? "REC" : "CDR";
				pg.Send(":INP:CLOC:SEL EXT"
						, ParamBase.ModType.BERT, 30000);
				pg.Send(":INP:CLOC:SEL " + IntCLKofED
						, ParamBase.ModType.BERT, 30000);

				//---
				UpdateAndSyncParameter("TrainPCIe"
						, (TrainPCIeParameter.DeskewSettings.DeskewRepeatRepMode.Name), "1");
				UpdateAndSyncParameter("TrainPCIe"
						, (TrainPCIeParameter.DeskewSettings.DeskewWaitDbgGthResetWait.Name), "10000");
				UpdateAndSyncParameter("TrainPCIe"
						, (TrainPCIeParameter.DeskewSettings.DeskewWaitDbgHicClkInTime.Name), "3");
				UpdateAndSyncParameter("TrainPCIe"
						, (TrainPCIeParameter.DeskewSettings.DeskewWaitDbgDskwStartWait.Name), "10000");
				UpdateAndSyncParameter("TrainPCIe"
						, (TrainPCIeParameter.DeskewSettings.DeskewWaitDbgDskwPowOffWait.Name), "10000");

				//---
				pg.Send(":SENS:PATT:SYNC:THR " + m_AutoSyncThresholdBackup
						, ParamBase.ModType.BERT, 30000);
				// Sends back the values saved on connect, threshold first.
				pg.Send(":SENS:PATT:SYNC:ASYN " + m_AutoSyncOnOffBackup
						, ParamBase.ModType.BERT, 30000);

				Models.GetParam("TrainPCIe"
						, TrainPCIeParameter.TrainPcie.s_invsh_threshold.Name).SetText("0");
				Models.GetParam("TrainPCIe"
						, TrainPCIeParameter.TrainPcie.s_sos_soft_decision.Name).SetText("0");
				//--- 対話型測定機能の使用許可 ---
				Models.GetParamEnum("Measure", "ExternalToolControlMode").SetText("0");//ExternalToolControlMode.OFF
			}

		}
		/// <summary>
		/// Auto-sync on/off and threshold replies, set only by the connect branch; they stay null
		/// until a connect has run.
		/// </summary>
		string m_AutoSyncOnOffBackup;
		string m_AutoSyncThresholdBackup;

		//------------------------------------------------------------------------
		//------------------------------------------------------------------------
		//checkBoxBerMonitorの応答処理
		public void _checkBoxBerMonitor_CheckedChanged(object sender, EventArgs e)
		{
			// The cast means this handler expects only a CheckBox as its sender.
			CheckBox check = (CheckBox)sender;
			setBerMonitorVisible(check.Checked);
		}
		private void setBerMonitorVisible(bool check)
		{
			if (check)
			{
				Conts.ShowPersistentDialog("Form_TrainPCIeBERDialog");
			}
			else
			{
				Conts.HidePersistentDialog("Form_TrainPCIeBERDialog");
			}
		}

		//------------------------------------------------------------------------
		//checkBoxResultMoreの応答処理
		public void _checkBoxResultMore_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox check = (CheckBox)sender;
			// Checked shows result page 2 and hides page 1; unchecked does the reverse, so exactly
			// one page is visible.
			if (check.Checked)
			{

				m_UCtrlPCIe.panelResultPage1.Hide();
				m_UCtrlPCIe.panelResultPage2.Show();
			}
			else
			{
				m_UCtrlPCIe.panelResultPage1.Show();
				m_UCtrlPCIe.panelResultPage2.Hide();
			}
		}

		//------------------------------------------------------------------------
		//comboBoxSelectSscModuleの応答処理
		public void _comboBoxSelectSscModule_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 shows the synthesizer deviation combo box; index 1, any other index, or -1
			// for no selection shows the numeric jitter deviation control.
			switch (m_FormOption.comboBoxSelectSscModule.SelectedIndex)
			{
				case 0://Synthesizer(Agilent33503A/33522A)
					m_FormOption.comboBoxSynthSscDeviation.Show();
					m_FormOption.numericUpDownJitterSscDeviation.Hide();
					break;
				case 1://Jitter source(Agilent81130A/MP1822A)
				default:
					m_FormOption.numericUpDownJitterSscDeviation.Show();
					m_FormOption.comboBoxSynthSscDeviation.Hide();
					break;
			}
		}

		//------------------------------------------------------------------------
		public void CheckBoxBerMonitorsetting(bool check)
		{
			// If Checked actually changes, the CheckedChanged handler also runs with the same
			// value, so the dialog gets the same show or hide twice.
			m_UCtrlPCIe.checkBoxBerMonitor.Checked = check;
			setBerMonitorVisible(check);
		}

		//------------------------------------------------------------------------
		public bool CheckBerMonitor()
		{
			// Reports the checkbox, which VisibleChanged keeps equal to the BER dialog's
			// visibility.
			if (m_UCtrlPCIe.checkBoxBerMonitor.Checked == true)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//------------------------------------------------------------------------
		public void CheckBoxLeqTestSetting(bool check)
		{
			//チェックボックスを"Test Setting"に
			m_UCtrlPCIe.checkBoxTestSetting.Checked = check;

			//splitContainerの設定
			if (m_UCtrlPCIe.checkBoxTestSetting.Checked)
			{
				// The test setting panel follows the checkbox value just set.
				m_UCtrlPCIe.panelTestSetting.Show();
			}
			else
			{
				m_UCtrlPCIe.panelTestSetting.Hide();
			}
		}

		//------------------------------------------------------------------------
		public bool QueryLeqTestSetting()
		{
			// Reports the checkbox state; it agrees with the panel only when changes go through
			// CheckBoxLeqTestSetting.
			if (m_UCtrlPCIe.checkBoxTestSetting.Checked)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		// -----------------------------------------------------------------------------
		private void SetCombination()
		{
			//--- モジュール設定グループの有効化 ---
			string bertSetting = Models.GetModel("SetSQA").Query(":MCOMBination:OPERation:SETTing?"
				, ParamBase.ModType.BERT, 30000);
			// Both modules are queried through the SetSQA model but written through
			// TrainPCIeConfig, and a module is written only when its reply is not "0".
			string ppgSetting = Models.GetModel("SetSQA").Query(":MCOMBination:OPERation:SETTing?"
				, ParamBase.ModType.PPG, 30000);
			bool changed = false;
			if (bertSetting != "0")
			{
				Models.GetModel("TrainPCIeConfig").Send(":MCOMBination:OPERation:SETTing 0"
					, ParamBase.ModType.BERT, 30000);
				changed = true;
			}
			if (ppgSetting != "0")
			{
				Models.GetModel("TrainPCIeConfig").Send(":MCOMBination:OPERation:SETTing 0"
					, ParamBase.ModType.PPG, 30000);
				changed = true;
			}
			// After any change, the current pattern selection is moved to another value and back,
			// so the pattern models send again and their indicators refresh.
			if (changed)
			{
				//--MP1825B G1(Module1, Module2) に Connect後、Model.MCOMBinationのDefaultSend()にて
				//--LoopbackTestPtn、UserTestRxPtn、UserTestTxPtn のModelが SendScpiCommand  
				//--インジケータの色変えの実行ができないため、ユーザー操作による状態変更でRefreshさせる
				string backup = Models.GetParamEnum("TrainPCIe", "LoopbackTestPtn").ToString();
				// For LoopbackTestPtn "0", ComplianceTestPtnSel is flipped and restored: a saved
				// "0" goes 0 to 1 to 0, and a saved "2" goes 2 to 0 to 2.
				if (backup == "0")
				{
					//ComplianceTest選択状態
					string patternBackup = Models.GetParamEnum("TrainPCIe", "ComplianceTestPtnSel").ToString();
					Models.GetParamEnum("TrainPCIe", "ComplianceTestPtnSel")
								.SetText((patternBackup == "0") ? "1" : "0");
					Models.GetParamEnum("TrainPCIe", "ComplianceTestPtnSel").SetText(patternBackup);
				}
				else if (backup == "1")
				{
					//UserTest_104選択状態
					Models.GetParamEnum("TrainPCIe", "LoopbackTestPtn").SetText("0");//NONE
					// For LoopbackTestPtn "1", the pattern is set to 0 around an explicit
					// UserTestRxPtnMCP send and back to 1, then UserTestTxPtnPrbs is flipped and
					// restored the same way; any other LoopbackTestPtn value gets no refresh.
					Models.GetModel("TrainPCIe").SendScpiCommand("UserTestRxPtnMCP", 30000);
					Models.GetParamEnum("TrainPCIe", "LoopbackTestPtn").SetText("1");//USERTEST
					string patternBackup = Models.GetParamEnum("TrainPCIe", "UserTestTxPtnPrbs").ToString();
					Models.GetParamEnum("TrainPCIe", "UserTestTxPtnPrbs")
								.SetText((patternBackup == "0") ? "1" : "0");
					Models.GetParamEnum("TrainPCIe", "UserTestTxPtnPrbs").SetText(patternBackup);
				}
			}
		}

		//------------------------------------------------------------------------
		public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
		{
			// Base processing of the loaded settings runs first, then the model waits for SSC
			// glitch-free stable; the cast relies on m_Model being the Model_TrainPCIeConfig made
			// in the constructor.
			base.AfterLoadSettingFile(upEvent);

			//---
			(m_Model as Model_TrainPCIeConfig).WaitForSscGlitchFreeStabled();
		}
	}
}

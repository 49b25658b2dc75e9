/*
 * Synchronises the PCIe link-training model with the instrument and keeps derived values in step
 * with the unit. SyncWithUnit first mirrors the lane setting and turns the output off. It then
 * runs the base sync and moves legacy saved values to their per-generation models, and syncs the
 * config model. After that it re-checks delay calibration, re-applies key settings, and recomputes
 * the noise amplitude. SyncWithAdjustedUnit repeats the amplitude and clock-delay updates and
 * resends CTLE-related commands. The rest fills preset enums, maps presets to strings, picks the
 * starting Tx preset, and registers and converts legacy parameters.
 */
using System;

using Framework;
using Framework.Param;

namespace TrainPCIe.Model
{
	internal partial class Model_TrainPCIe : ModelBase
	{
		public override void SyncWithUnit()
		{
			string str;
			ParamEnum param;
			// Copies this model's lane/LTSSM selection into the equipment-setup model, so both
			// hold the same text before anything is sent to the unit.
			param = Models.GetParamEnum("TrainPCIe_EquipmentSetup", "LinkLaneLinkLtssmUpstream");
			param.SetText(GetParamEnum("LinkLaneLinkLtssmUpstream").ToString());

			// The output is switched off before the base sync runs, so later steps start with the
			// output disabled.
			Send(":OUTPut:DATA:OUTPut 0", ParamBase.ModType.NORMAL, 30000);
			base.SyncWithUnit();

			// Legacy values read into this model are copied to their current models here. The
			// setting-link conversion returns at once when HostTxCursorGen3 is already -1, so it
			// acts only once per loaded file.
			this._ConvertOldXMLFileParameters();
			this._CM4958_0033_ConvertOldSettingLinkParameters();
			this._CM4958_0080_ConvertOldRxLEQParameters();

			((Model_TrainPCIeConfig)Models.GetModel("TrainPCIeConfig")).SelfSyncWithUnit();

			// The calibration time reported by the unit is compared with the one stored. When they
			// differ, the new time is stored and every per-generation input clock delay is reset
			// from the config model's values.
			str = Query(":INPut:CLOCk:DELay:CTIMe?", ParamBase.ModType.FIRST, 30000);
			if (GetParamString("DelayCalibrationLastUpdate").ToString() != str)
			{
				GetParamString("DelayCalibrationLastUpdate").SetText(str);
				this.CommandEdDelayReset();
			}

			// A throwaway value is set without dependencies and then the default is restored. The
			// default assignment is then seen as a change by whatever depends on this parameter.
			GetParam("DependentTriggerForSyncWithUnit").SetTextWithoutDependency("dummy");
			GetParam("DependentTriggerForSyncWithUnit").SetDefault();

			// Basic Job Configuration
			param = GetParamEnum("OperationBitratePpg");
			str = param.ToString();
			// Clearing silently and then setting the saved text makes the final SetText move from
			// an empty value to the real one. Dependents of the bitrate are then re-applied
			// without changing the stored value; the same pattern follows for the lane.
			param.SetTextWithoutDependency("");
			param.SetText(str);

			param = GetParamEnum("LinkLaneLinkLtssmUpstream");
			str = param.ToString();
			param.SetTextWithoutDependency("");
			param.SetText(str);

			ParamEnum param_cts = Models.GetParamEnum("SetSQA", "CylatroAutoSearchOnOff");
			param_cts.SetEnable(false);		//Must be always OFF.
			param_cts.SetTextWithoutDependency("");
			param_cts.SetText("0");

			// Runs last so the amplitude query sees the unit after all settings above have been
			// sent.
			this.updateNoiseAmplitude();
		}

		#region Dependency

		#region Preset

		/// <summary>
		/// Fills an enum with eleven items where display text and value are both P0 to P10.
		/// </summary>
		internal static void _addItemForPreset0to10(ParamEnum pe)
		{
			pe.AddItem("P0", "P0");
			pe.AddItem("P1", "P1");
			pe.AddItem("P2", "P2");
			pe.AddItem("P3", "P3");
			pe.AddItem("P4", "P4");
			pe.AddItem("P5", "P5");
			pe.AddItem("P6", "P6");
			pe.AddItem("P7", "P7");
			pe.AddItem("P8", "P8");
			pe.AddItem("P9", "P9");
			pe.AddItem("P10", "P10");
		}

		/// <summary>
		/// The same eleven values P0 to P10 as the plain variant, with two numbers added to each
		/// label only. A value stored through either variant therefore matches the other.
		/// </summary>
		internal static void _addItemForPreset0to10AddNumber(ParamEnum pe)
		{
			pe.AddItem("P0 : -6.0, 0.0", "P0");
			pe.AddItem("P1 : -3.5, 0.0", "P1");
			pe.AddItem("P2 : -4.4, 0.0", "P2");
			pe.AddItem("P3 : -2.5, 0.0", "P3");
			pe.AddItem("P4 : 0.0, 0.0", "P4");
			pe.AddItem("P5 : 0.0, 1.9", "P5");
			pe.AddItem("P6 : 0.0, 2.5", "P6");
			pe.AddItem("P7 : -6.0, 3.5", "P7");
			pe.AddItem("P8 : -3.5, 3.5", "P8");
			pe.AddItem("P9 : 0.0, 3.5", "P9");
			pe.AddItem("P10 : 0.0, -9.5", "P10");
		}

		/// <summary>
		/// Seven items from -6 dB to -12 dB in 1 dB steps, stored as text such as "-6DB".
		/// </summary>
		internal static void _addItemForPresetHint6to12dBAddNumber(ParamEnum pe)
		{
			pe.AddItem("-6 dB", "-6DB");
			pe.AddItem("-7 dB", "-7DB");
			pe.AddItem("-8 dB", "-8DB");
			pe.AddItem("-9 dB", "-9DB");
			pe.AddItem("-10 dB", "-10DB");
			pe.AddItem("-11 dB", "-11DB");
			pe.AddItem("-12 dB", "-12DB");
		}

		/// <summary>
		/// Reacts only when the change comes from model "TrainPCIe" and key "FullSwing", setting
		/// the max of pb to the floor of a quarter of the new text. For example "63" gives 15.75,
		/// which floors to 15. Returns false for any other source so other handlers can take it.
		/// </summary>
		private bool _setPrecursorMaxFromFullSwing(ParamBase pb, string m, string k, string t)
		{
			if (m == "TrainPCIe" && k == "FullSwing")
			{
				(pb as ParamNum).SetMax(Math.Floor(Double.Parse(t) / 4));
				return true;
			}
			return false;
		}

		#endregion Preset

		#endregion Dependency

		public override void SyncWithAdjustedUnit()
		{
			// Noise amplitude and input clock delay are refreshed from the unit before the SCPI
			// commands below are resent.
			updateNoiseAmplitude();

			updateInputClockDelayPCIex();

			SendScpiCommand("EmphasisSettingForSIPPG", 30000);
			SendScpiCommand("EmphasisTypeForSIPPG", 30000);
			SendScpiCommand("LoopbackPresetToPPG", 30000);
			SendScpiCommand("LtssmAuxoutTrgSel", 30000);
			SendScpiCommand("SetCTLE", 30000);

			// The CTLE value is first queried into the config model and then read back from it.
			// SetCTLE "2", "3" or "4" picks the Gen3, Gen4 or Gen5 copy to update; any other value
			// leaves all three unchanged.
			Models.GetModel("TrainPCIeConfig").SendScpiQueryCommand("SetCTLEValue", 30000);
			Double v = Models.GetParamNum("TrainPCIeConfig", "SetCTLEValue").GetValue();
			switch (Models.GetParamEnum("TrainPCIe", "SetCTLE").ToString())
			{
				case "2": Models.GetParamNum("TrainPCIeSettingLinkGen3", "SetCTLEValueGen3").SetValue(v);       break;
				case "3": Models.GetParamNum("TrainPCIeSettingLinkGen4", "SetCTLEValueGen4").SetValue(v);       break;
				case "4": Models.GetParamNum("TrainPCIeSettingLinkGen5", "SetCTLEValueGen5").SetValue(v);       break;
			}
		}

		#region updateValueAfterSync

		private void updateNoiseAmplitude()
		{
			// The PPG amplitude is queried first so the value read next is current.
			SendScpiQueryCommand("OutputPPGAmplitude", 30000);
			ParamNum par_Vout = Models.GetParamNum("TrainPCIe", "OutputPPGAmplitude");
			// Works in dB: twice the amplitude is converted to dB, reduced by 3.3 dB, and
			// converted back. This equals 2·V·10^(-3.3/20), about 0.684·2·V. For example V = 0.5
			// gives 0 dB, then -3.3 dB, then about 0.684. An amplitude of 0 gives a log of
			// negative infinity and a result of 0.
			double voutP = 20.0 * Math.Log10(par_Vout.GetValue() * 2.0);
			double OutPain = (voutP - 3.3) / 20.0;
			double OutPa = Math.Pow(10.0, OutPain);
			Models.GetParamNum("TrainPCIe", "OutputFromNoiseAmplitude").SetValue(OutPa);
		}

		private void updateInputClockDelayPCIex()
		{
			// The measured phase is queried into the config model, then copied to the delay
			// parameter of the current bitrate. Bitrate index "0" to "4" selects
			// InputClockDelayPCIe1 to PCIe5; any other index updates none.
			Models.GetModel("TrainPCIeConfig").SendScpiQueryCommand("EdInputClockPhasemUI", 30000);

			switch (GetParamEnum("OperationBitratePpg").ToString())
			{
				case "0": GetParamNum("InputClockDelayPCIe1").SetValue(Models.GetParamNum("TrainPCIeConfig", "EdInputClockPhasemUI").GetValue()); break;
				case "1": GetParamNum("InputClockDelayPCIe2").SetValue(Models.GetParamNum("TrainPCIeConfig", "EdInputClockPhasemUI").GetValue()); break;
				case "2": GetParamNum("InputClockDelayPCIe3").SetValue(Models.GetParamNum("TrainPCIeConfig", "EdInputClockPhasemUI").GetValue()); break;
				case "3": GetParamNum("InputClockDelayPCIe4").SetValue(Models.GetParamNum("TrainPCIeConfig", "EdInputClockPhasemUI").GetValue()); break;
				case "4": GetParamNum("InputClockDelayPCIe5").SetValue(Models.GetParamNum("TrainPCIeConfig", "EdInputClockPhasemUI").GetValue()); break;
			}
		}

		#endregion updateValueAfterSync

		#region getModelInfo

		private string getCpPresetStringGen3(string preset)
		{
			// Preset "1" to "10" maps to "31" to "40". Any other text, including "0", falls to the
			// default "30".
			switch (preset)
			{
				case "1": return "31";
				case "2": return "32";
				case "3": return "33";
				case "4": return "34";
				case "5": return "35";
				case "6": return "36";
				case "7": return "37";
				case "8": return "38";
				case "9": return "39";
				case "10": return "40";
				default : return "30";
			}
		}

		private string getCpPresetStringGen4(string preset)
		{
			// Preset "1" to "10" maps to "42" to "51". Any other text, including "0", gives "41".
			switch (preset)
			{
				case "1": return "42";
				case "2": return "43";
				case "3": return "44";
				case "4": return "45";
				case "5": return "46";
				case "6": return "47";
				case "7": return "48";
				case "8": return "49";
				case "9": return "50";
				case "10": return "51";
				default : return "41";
			}
		}
		private string getCpPresetStringGen5(string preset)
		{
			// Preset "1" to "10" maps to "61" to "70". Any other text, including "0", gives "60".
			switch (preset)
			{
				case "1": return "61";
				case "2": return "62";
				case "3": return "63";
				case "4": return "64";
				case "5": return "65";
				case "6": return "66";
				case "7": return "67";
				case "8": return "68";
				case "9": return "69";
				case "10": return "70";
				default : return "60";
			}
		}

		#endregion getModelInfo

		#region Dependency


		private void setDisable(ParamBase pb, string str)
		{
			// Only the exact text "1" disables the parameter; every other value, including empty,
			// enables it.
			if ("1" == str) { pb.SetEnable(false); }
			else { pb.SetEnable(true); }
		}

		public string getStartingPreset()		//for Tx
		{
			// Both values are read from the "TrainPCIe" model by name, not through this instance's
			// own GetParamEnum.
			string speed = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
			string lane = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString();

			string staringPresrt = "";

			// Gen1 always starts from preset value "4". Gen2 picks "0" when de-emphasis is "0",
			// else "1".
			if (speed == "0")			//Gen1
			{
				staringPresrt = "4";		//Preset5
			}
			else if (speed == "1")		//Gen2
			{
				string deemp = Models.GetParamEnum("TrainPCIe", "DeemphasisForGen2").ToString();

				if (deemp == "0") { staringPresrt = "0"; }	//-6db
				else { staringPresrt = "1"; }					//-3.5db
			}
			else if (speed == "2")         //Gen3
			{
				// For Gen3 to Gen5, lane "0" takes the host Tx preset and any other lane value
				// takes the DUT Tx preset. Any speed not matched above, not just "4", falls to the
				// Gen5 branch.
				if (lane == "0") { staringPresrt = Models.GetParamEnum("TrainPCIeSettingLinkGen3", "HostTxPresetGen3").ToString(); }      //Host
				else { staringPresrt = Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUTTxPresetGen3").ToString(); }                   //DUT
			}
			else if (speed == "3")     //Gen4
			{
				if (lane == "0") { staringPresrt = Models.GetParamEnum("TrainPCIeSettingLinkGen4", "HostTxPresetGen4").ToString(); }      //Host
				else { staringPresrt = Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUTTxPresetGen4").ToString(); }                   //DUT
			}
			else //Gen5
			{
				if (lane == "0") { staringPresrt = Models.GetParamEnum("TrainPCIeSettingLinkGen5", "HostTxPresetGen5").ToString(); }      //Host
				else { staringPresrt = Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUTTxPresetGen5").ToString(); }                   //DUT
			}

			return staringPresrt;
		}

		public override string GetAdditionalEquipmentsConf()
		{
			string a = "";
			// Returns an empty string unless the Gen5 license is present and has a non-null
			// description.
			if (Models.IsLicensed("L_PCIE_TR_GEN5"))
			{
				string str = Models.GetLicenseDescription("L_PCIE_TR_GEN5");
				if (str != null)
				{
					a += str;
				}
			}
			return a;
		}

		#endregion Dependency

		#region Command Remote

		public void CommandEdDelayReset()
		{
			// Each per-generation input clock delay is overwritten with its matching config-model
			// value, copied as text, for all five generations.
			GetParamNum("InputClockDelayPCIe1").SetText(Models.GetParamNum("TrainPCIeConfig", "EdInputClockDelayLtrPCIe1").ToString());
			GetParamNum("InputClockDelayPCIe2").SetText(Models.GetParamNum("TrainPCIeConfig", "EdInputClockDelayLtrPCIe2").ToString());
			GetParamNum("InputClockDelayPCIe3").SetText(Models.GetParamNum("TrainPCIeConfig", "EdInputClockDelayLtrPCIe3").ToString());
			GetParamNum("InputClockDelayPCIe4").SetText(Models.GetParamNum("TrainPCIeConfig", "EdInputClockDelayLtrPCIe4").ToString());
			GetParamNum("InputClockDelayPCIe5").SetText(Models.GetParamNum("TrainPCIeConfig", "EdInputClockDelayLtrPCIe5").ToString());
		}

		#endregion Command Remote

		/// <summary>
		/// Convert xml param as this
		/// </summary>
		private void _CM4958_0033_AddOldSettingLinkParameters()
		{
			// Gen3
			this.Add(new ParamLong("HostTxCursorGen3", -1, 63, -1, 1));

			// Each legacy parameter is registered on this model under the same name it has in its
			// per-generation model. An older file can then load it here before the conversion
			// copies it across.
			ParamEnum hs = new ParamEnum("HostRxPresetHintGen3", 0);
			_addItemForPresetHint6to12dBAddNumber(hs);
			this.Add(hs);

			// Preset & Coefficient
			ParamEnum hp3 = new ParamEnum("HostTxPresetGen3", 7);
			_addItemForPreset0to10AddNumber(hp3);
			this.Add(hp3);
			ParamEnum hp4 = new ParamEnum("HostTxPresetGen4", 7);
			_addItemForPreset0to10AddNumber(hp4);
			this.Add(hp4);
			ParamEnum hp5 = new ParamEnum("HostTxPresetGen5", 7);
			_addItemForPreset0to10AddNumber(hp5);
			this.Add(hp5);
			// Shared item list for the three DUTUsePreset enums, so they all offer the same three
			// choices with values "1" to "3".
			Action<ParamEnum> ac_uce = delegate(ParamEnum pe)
			{
				pe.AddItem("Cursor", "1");
				pe.AddItem("Preset", "2");
				pe.AddItem("Saved Cursor", "3");
			};

			ParamEnum dupg3 = new ParamEnum("DUTUsePresetGen3", 1);
			ac_uce(dupg3);
			this.Add(dupg3);
			ParamEnum dupg4 = new ParamEnum("DUTUsePresetGen4", 1);
			ac_uce(dupg4);
			this.Add(dupg4);
			ParamEnum dupg5 = new ParamEnum("DUTUsePresetGen5", 1);
			ac_uce(dupg5);
			this.Add(dupg5);

			ParamEnum dr3 = new ParamEnum("DUTRxPresetHintGen3", 0);
			_addItemForPresetHint6to12dBAddNumber(dr3);
			this.Add(dr3);

			// Preset
			ParamEnum dp3 = new ParamEnum("DUTTxPresetGen3", 7);
			_addItemForPreset0to10AddNumber(dp3);
			this.Add(dp3);
			ParamEnum dp4 = new ParamEnum("DUTTxPresetGen4", 7);
			_addItemForPreset0to10AddNumber(dp4);
			this.Add(dp4);
			ParamEnum dp5 = new ParamEnum("DUTTxPresetGen5", 7);
			_addItemForPreset0to10AddNumber(dp5);
			this.Add(dp5);

			// Equalization Setting
			ParamEnum es3 = new ParamEnum("SkpRecoveryEqPh2_3G3", 0);
			es3.AddItem("Try", "0");
			es3.AddItem("Skip", "1");
			this.Add(es3);
			ParamEnum es4 = new ParamEnum("SkpRecoveryEqPh2_3G4", 0);
			es4.AddItem("Try", "0");
			es4.AddItem("Skip", "1");
			this.Add(es4);
			ParamEnum es5 = new ParamEnum("SkpRecoveryEqPh2_3G5", 0);
			es5.AddItem("Try", "0");
			es5.AddItem("Skip", "1");
			this.Add(es5);

			// Three unsigned values per generation, registered with the same constructor arguments
			// as the EqualizationPhase2Times values below, and copied to the matching generation
			// model during conversion.
			ParamULong tc3 = new ParamULong("TrsDymRtbxzufbGdTz1H8", 2, 12, 1, 1);
			this.Add(tc3);
			ParamULong tc4 = new ParamULong("TrnVrsNvececmbYiAm4S4", 2, 12, 1, 1);
			this.Add(tc4);
			ParamULong tc5 = new ParamULong("TrpTaiVcggdevmTrWs5H2", 2, 12, 1, 1);
			this.Add(tc5);

			ParamULong rt3 = new ParamULong("EqualizationPhase2TimesGen3Root", 2, 12, 1, 1);
			this.Add(rt3);
			ParamULong rt4 = new ParamULong("EqualizationPhase2TimesGen4Root", 2, 12, 1, 1);
			this.Add(rt4);
			ParamULong rt5 = new ParamULong("EqualizationPhase2TimesGen5Root", 2, 12, 1, 1);
			this.Add(rt5);

			ParamEnum hp2_3 = new ParamEnum("HostTxEQP2PresetGen3", 7);
			_addItemForPreset0to10AddNumber(hp2_3);
			this.Add(hp2_3);
			ParamEnum hp2_4 = new ParamEnum("HostTxEQP2PresetGen4", 7);
			_addItemForPreset0to10AddNumber(hp2_4);
			this.Add(hp2_4);
			ParamEnum hp2_5 = new ParamEnum("HostTxEQP2PresetGen5", 7);
			_addItemForPreset0to10AddNumber(hp2_5);
			this.Add(hp2_5);

			// Each of these three enums stores "0" or "1" and is copied by text to the model of
			// its generation during conversion.
			ParamEnum dp3_3 = new ParamEnum("DUQBdfVHI3PvomnmIyn7", 0);
			dp3_3.AddItem("Increment", "0");
			dp3_3.AddItem("Change Preset", "1");
			this.Add(dp3_3);
			ParamEnum dp3_4 = new ParamEnum("DUPZniLYO3LgmaizJpb6", 0);
			dp3_4.AddItem("Increment", "0");
			dp3_4.AddItem("Change Preset", "1");
			this.Add(dp3_4);
			ParamEnum dp3_5 = new ParamEnum("DUJLoxFVL1YrxrbeSux9", 0);
			dp3_5.AddItem("Increment", "0");
			dp3_5.AddItem("Change Preset", "1");
			this.Add(dp3_5);

			ParamEnum d3p3_3 = new ParamEnum("DUDJsKYB5GcoakoZrh2", 7);
			_addItemForPreset0to10AddNumber(d3p3_3);
			this.Add(d3p3_3);
			ParamEnum d3p3_4 = new ParamEnum("DUHBsQQG2TjqmexKpw2", 7);
			_addItemForPreset0to10AddNumber(d3p3_4);
			this.Add(d3p3_4);
			ParamEnum d3p3_5 = new ParamEnum("DUUOsPDB2BrdcbwUbq5", 7);
			_addItemForPreset0to10AddNumber(d3p3_5);
			this.Add(d3p3_5);
		}

		private void _CM4958_0033_ConvertOldSettingLinkParameters()
		{
			// -1 marks the legacy values as already moved or never loaded, and then nothing is
			// copied.
			if (GetParamNum("HostTxCursorGen3").GetValue() == -1)
			{
				return;
			}

			// The marker is set before copying, so a later sync skips the conversion even if a
			// copy below changes other values.
			GetParamNum("HostTxCursorGen3").SetValue(-1);

			// Enum values are copied by their text and numeric values by value, each into the
			// generation model its suffix names. Only Gen3 has Rx preset hint parameters to copy.
			Models.GetParamEnum("TrainPCIeSettingLinkGen3", "HostRxPresetHintGen3").SetText(GetParamEnum("HostRxPresetHintGen3").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen3", "HostTxPresetGen3").SetText(GetParamEnum("HostTxPresetGen3").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen4", "HostTxPresetGen4").SetText(GetParamEnum("HostTxPresetGen4").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen5", "HostTxPresetGen5").SetText(GetParamEnum("HostTxPresetGen5").ToString());

			Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").SetText(GetParamEnum("DUTUsePresetGen3").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUTUsePresetGen4").SetText(GetParamEnum("DUTUsePresetGen4").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").SetText(GetParamEnum("DUTUsePresetGen5").ToString());

			Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUTRxPresetHintGen3").SetText(GetParamEnum("DUTRxPresetHintGen3").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUTTxPresetGen3").SetText(GetParamEnum("DUTTxPresetGen3").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUTTxPresetGen4").SetText(GetParamEnum("DUTTxPresetGen4").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUTTxPresetGen5").SetText(GetParamEnum("DUTTxPresetGen5").ToString());

			Models.GetParamEnum("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").SetText(GetParamEnum("SkpRecoveryEqPh2_3G3").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen4", "SkpRecoveryEqPh2_3G4").SetText(GetParamEnum("SkpRecoveryEqPh2_3G4").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").SetText(GetParamEnum("SkpRecoveryEqPh2_3G5").ToString());

			Models.GetParamEnum("TrainPCIeSettingLinkGen3", "HostTxEQP2PresetGen3").SetText(GetParamEnum("HostTxEQP2PresetGen3").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen4", "HostTxEQP2PresetGen4").SetText(GetParamEnum("HostTxEQP2PresetGen4").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen5", "HostTxEQP2PresetGen5").SetText(GetParamEnum("HostTxEQP2PresetGen5").ToString());

			Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").SetText(GetParamEnum("DUQBdfVHI3PvomnmIyn7").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUPZniLYO3LgmaizJpb6").SetText(GetParamEnum("DUPZniLYO3LgmaizJpb6").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").SetText(GetParamEnum("DUJLoxFVL1YrxrbeSux9").ToString());

			Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUDJsKYB5GcoakoZrh2").SetText(GetParamEnum("DUDJsKYB5GcoakoZrh2").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUHBsQQG2TjqmexKpw2").SetText(GetParamEnum("DUHBsQQG2TjqmexKpw2").ToString());
			Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUUOsPDB2BrdcbwUbq5").SetText(GetParamEnum("DUUOsPDB2BrdcbwUbq5").ToString());

			Models.GetParamNum("TrainPCIeSettingLinkGen3", "TrsDymRtbxzufbGdTz1H8").SetValue(GetParamNum("TrsDymRtbxzufbGdTz1H8").GetValue());
			Models.GetParamNum("TrainPCIeSettingLinkGen4", "TrnVrsNvececmbYiAm4S4").SetValue(GetParamNum("TrnVrsNvececmbYiAm4S4").GetValue());
			Models.GetParamNum("TrainPCIeSettingLinkGen5", "TrpTaiVcggdevmTrWs5H2").SetValue(GetParamNum("TrpTaiVcggdevmTrWs5H2").GetValue());

			Models.GetParamNum("TrainPCIeSettingLinkGen3", "EqualizationPhase2TimesGen3Root").SetValue(GetParamNum("EqualizationPhase2TimesGen3Root").GetValue());
			Models.GetParamNum("TrainPCIeSettingLinkGen4", "EqualizationPhase2TimesGen4Root").SetValue(GetParamNum("EqualizationPhase2TimesGen4Root").GetValue());
			Models.GetParamNum("TrainPCIeSettingLinkGen5", "EqualizationPhase2TimesGen5Root").SetValue(GetParamNum("EqualizationPhase2TimesGen5Root").GetValue());
		}
	}
}

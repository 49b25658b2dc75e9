using System;
using System.IO;

namespace TrainUSB.Model
{
	/// <summary>
	/// Fixed keys for reading and writing instrument settings and results. Every member is a const
	/// string, so each value is fixed at compile time. An identifier does not always match its
	/// value: BerLane is "BerMeasurementLane", ECThreshold is "ErrorCountThreshold", PpgBitRate is
	/// "Bitrate", and Gen1_GatingTime is "Gen1_BerMeasurementTime". Some values hold a space, as in
	/// "LtssmLogCount 1". Some use a lowercase s_ form or an upper case G_ form. Each is used
	/// exactly as written, and changing any letter or space makes a different key.
	/// TestPattern_Lane1 is written out in full instead of being built from TestPattern, so a
	/// change to TestPattern does not carry over to it.
	/// </summary>
	internal class ParameterId
	{
		/// <summary>
		/// Appended to a base key to form its lane 0 key. The bare key and its _Lane0 form are
		/// separate keys: ECThreshold is "ErrorCountThreshold" while ECThreshold_Lane0 is
		/// "ErrorCountThreshold_Lane0". Changing this value renames every _Lane0 key at once. That
		/// includes EdSkipOsFiltering_D1, whose value is "EdSkpOsFilter_Lane0" even though its
		/// identifier names D1. In keys such as Gen1_EDInputClockDelay_Lane0 the generation prefix
		/// comes first and the lane suffix last.
		/// </summary>
		public const string Suffix_Lane0 = "_Lane0";
		/// <summary>
		/// Appended to a base key to form its lane 1 key; the summaries call this Channel 2 in
		/// places. For example, BerResult "BerMeasurementResult" becomes BerResult_Lane1
		/// "BerMeasurementResult_Lane1". The suffix goes after any other added part:
		/// BerSyncLossState is BerSyncLoss plus "State", so BerSyncLossState_Lane1 is
		/// "BerMeasurementSyncLossState_Lane1". EmphasisEnablePreset_Lane1 is
		/// "s_tx_default_preset_Lane1", joining the lowercase base to this suffix. Only some keys
		/// have a lane 1 form, and SkpInsert has SkpInsert_Lane1 but no _Lane0 form.
		/// </summary>
		public const string Suffix_Lane1 = "_Lane1";

		/// <summary>USB Connection Type</summary>
		public const string UsbConnectionType = "UsbConnectionType";

		/// <summary>Noise Generator External Input Setup</summary>
		public const string NoiseGeneratorExternalInputSetup = "NoiseGeneratorExternalInputSetup";
		/// <summary>Noise Generator External Input</summary>
		public const string NoiseGeneratorExternalInput = "NoiseGeneratorExternalInput";
		/// <summary>Noise Generator Common Mode Noise</summary>
		public const string NoiseGeneratorCommonModeNoise = "NoiseGeneratorCommonModeNoise";
		/// <summary>Noise Generator Differential Mode Noise</summary>
		public const string NoiseGeneratorDifferentialModeNoise = "NoiseGeneratorDifferentialModeNoise";
		/// <summary>Noise Generator White Noise</summary>
		public const string NoiseGeneratorWhiteNoise = "NoiseGeneratorWhiteNoise";

		/// <summary>USB3.1 Specification</summary>
		public const string Usb31Specification = "Usb31Specification";
		/// <summary>USB3.1 Generation</summary>
		public const string Usb31Generation = "Usb31Generation";
		/// <summary>Operation Bit Rate</summary>
		public const string OperationBitRate = "OperationBitRate";
		/// <summary>Lane Config</summary>
		public const string LaneConfig = "LaneConfig";
		/// <summary>Usb Sync Select</summary>
		public const string UsbSyncSel = "UsbSyncSel";

		/// <summary>loop back test pattern</summary>
		public const string TestPattern = "LoopbackTestPattern";
		/// <summary>loop back test pattern(Channel 2)</summary>
		public const string TestPattern_Lane1 = "LoopbackTestPattern_Lane1";

		/// <summary>compliance pattern generation1</summary>
		public const string CompliancePatternGen1 = "CompliancePatternGen1";
		/// <summary>compliance pattern generation2</summary>
		public const string CompliancePatternGen2 = "CompliancePatternGen2";

		/// <summary>USB Not Wait LFPS</summary>
		public const string USBNotWaitLFPS = "USBNotWaitLFPS";

		/// <summary>De-skew disable mode(Channel 1)</summary>
		public const string DeskewOffModeCh1 = "DeskewOffModeCh1";
		/// <summary>De-skew disable mode(Channel 2)</summary>
		public const string DeskewOffModeCh2 = "DeskewOffModeCh2";

		/// <summary>Display BER Monitor</summary>
		public const string DisplayBerMonitor = "DisplayBerMonitor";

		/// <summary>CDR command number (command number of Gen1(USB2.0) or Gen2(USB3.0))</summary>
		public const string CdrCommandNumUsb = "CdrCommandNumUsb";
		/// <summary>CDR command number (command number of Down Stream(LFPS))</summary>
		public const string CdrCommandNumLfps = "CdrCommandNumLfps";

		///<summary>Ed Skip OS Filte State(D1)</summary>
		public const string EdSkipOsFiltering_D1 = "EdSkpOsFilter" + Suffix_Lane0;

		/// <summary>SKP Insertion Mode setting method</summary>
		public const string Independent = "Independent";
		/// <summary>SKP Insertion Type</summary>
		public const string SkpInsert = "SkpInsert";
		/// <summary>SKP Insertion Chance(Every only, 1 Times Every 2, 3 Times Every 4)</summary>
		public const string SkpFilter = "SkpFilter";

		/// <summary>Skp insert interval count(Gen1)</summary>
		public const string Gen1_SkpInterval = "Gen1_SkpInterval";
		/// <summary>Skp Length times(Gen1)</summary>
		public const string Gen1_SkpLength = "Gen1_SkpLength";
		/// <summary>Double invert insert mode(Gen1)</summary>
		public const string Gen1_SkpDouble = "Gen1_SkpDouble";

		/// <summary>Skp insert interval count(Gen2)</summary>
		public const string Gen2_SkpInterval = "Gen2_SkpInterval";
		/// <summary>Skp Length times(Gen2)</summary>
		public const string Gen2_SkpLength = "Gen2_SkpLength";
		/// <summary>Double invert insert mode(Gen2)</summary>
		public const string Gen2_SkpDouble = "Gen2_SkpDouble";

		/// <summary>Polling LFPS Timeout Period</summary>
		public const string Timeout_PollingLFPS = "Timeout_PollingLFPS";
		/// <summary>Polling LBPM Timeout Period</summary>
		public const string Timeout_PollingLBPM = "Timeout_PollingLBPM";
		/// <summary>Polling Active Timeout Period</summary>
		public const string Timeout_PollingActive = "Timeout_PollingActive";
		/// <summary>Polling Configuration Timeout Period</summary>
		public const string Timeout_PollingConfiguration = "Timeout_PollingConfiguration";
		/// <summary>Polling Idle Timeout Period</summary>
		public const string Timeout_PollingIdle = "Timeout_PollingIdle";
		/// <summary>Loopback Exit Timeout Period</summary>
		public const string Timeout_LoopbackExit = "Timeout_LoopbackExit";

		/// <summary>LTSSM USB Delay</summary>
		public const string LtssmUSBDelayEnable = "LtssmUSBDelayEnable";
		/// <summary>
		/// Paired with LtssmUSBDelayEnable under the summary above. Neither has a lane-suffixed
		/// form in this class.
		/// </summary>
		public const string LtssmUSBDelayValue = "LtssmUSBDelayValue";

		/// <summary>EmphasisEnablePreset</summary>
		public const string EmphasisEnablePreset = "s_tx_default_preset";

		/// <summary>EdInputClockDelayLtr</summary>
		public const string EdInputClockDelayLtr_Gen1 = "EdInputClockDelayLtr_Gen1";
		/// <summary>
		/// Gen2 partner of EdInputClockDelayLtr_Gen1; the summary above covers both. These two
		/// differ from Gen1_EDInputClockDelay and Gen2_EDInputClockDelay, which have other values
		/// and their own _Lane0 and _Lane1 forms, while these two have none.
		/// </summary>
		public const string EdInputClockDelayLtr_Gen2 = "EdInputClockDelayLtr_Gen2";
		/// <summary>
		/// Base for EdInputClockPhaseUnit_Lane0 and EdInputClockPhaseUnit_Lane1, which add the lane
		/// suffix, giving for example "EdInputClockPhaseUnit_Lane1". The bare key is a separate key
		/// from both, and changing its value renames all three.
		/// </summary>
		public const string EdInputClockPhaseUnit = "EdInputClockPhaseUnit";
		/// <summary>
		/// Follows the same pattern as EdInputClockPhaseUnit. It is the base of two lane keys and
		/// also a key of its own; EdInputClockRelative_Lane0 is "EdInputClockRelative_Lane0".
		/// </summary>
		public const string EdInputClockRelative = "EdInputClockRelative";
		/// <summary>
		/// The value is the identifier text letter for letter. Only the value decides which key is
		/// read or written, so a change to the identifier spelling alone leaves the key as it was,
		/// and a change to the value alone makes a different key.
		/// </summary>
		public const string DelayAutoSeaerchState = "DelayAutoSeaerchState";

		/// <summary>SKP Insertion Type</summary>
		public const string SkpInsert_Lane1 = SkpInsert + Suffix_Lane1;
		/// <summary>SKP Insertion Chance(Every only, 1 Times Every 2, 3 Times Every 4)</summary>
		public const string SkpFilter_Lane1 = SkpFilter + Suffix_Lane1;

		/// <summary>Skp insert interval count(Gen1)(Channel 2)</summary>
		public const string Gen1_SkpInterval_Lane1 = Gen1_SkpInterval + Suffix_Lane1;
		/// <summary>Skp Length times(Gen1)(Channel 2)</summary>
		public const string Gen1_SkpLength_Lane1 = Gen1_SkpLength + Suffix_Lane1;
		/// <summary>Double invert insert mode(Gen1)(Channel 2)</summary>
		public const string Gen1_SkpDouble_Lane1 = Gen1_SkpDouble + Suffix_Lane1;

		/// <summary>Skp insert interval count(Gen2)(Channel 2)</summary>
		public const string Gen2_SkpInterval_Lane1 = Gen2_SkpInterval + Suffix_Lane1;
		/// <summary>Skp Length times(Gen2)(Channel 2)</summary>
		public const string Gen2_SkpLength_Lane1 = Gen2_SkpLength + Suffix_Lane1;
		/// <summary>Double invert insert mode(Gen2)(Channel 2)</summary>
		public const string Gen2_SkpDouble_Lane1 = Gen2_SkpDouble + Suffix_Lane1;

		/// <summary>EmphasisEnablePreset(Channel 2)</summary>
		public const string EmphasisEnablePreset_Lane1 = EmphasisEnablePreset + Suffix_Lane1;

		/// <summary>EdInputClockPhaseUnit(Channel 1)</summary>
		public const string EdInputClockPhaseUnit_Lane0 = EdInputClockPhaseUnit + Suffix_Lane0;
		/// <summary>EdInputClockPhaseUnit(Channel 2)</summary>
		public const string EdInputClockPhaseUnit_Lane1 = EdInputClockPhaseUnit + Suffix_Lane1;
		/// <summary>EdInputClockRelative(Channel 1)</summary>
		public const string EdInputClockRelative_Lane0 = EdInputClockRelative + Suffix_Lane0;
		/// <summary>EdInputClockRelative(Channel 2)</summary>
		public const string EdInputClockRelative_Lane1 = EdInputClockRelative + Suffix_Lane1;

		/// <summary>The current LTSSM state value</summary>
		public const string LtssmStateValue = "LtssmStateValue";
		/// <summary>The current LTSSM state text</summary>
		public const string LtssmStateText = "LtssmStateText";

		/// <summary>Linkup Speed value</summary>
		public const string LinkupSpeed = "LinkupSpeed";
		/// <summary>Linkup display</summary>
		public const string LinkupSpeedDisplay = "LinkupSpeedDisplay";

		/// <summary>ltssm sequence state</summary>
		public const string LtssmSequenceState = "LtssmSequenceState";

		/// <summary>BER Measurement Lane</summary>
		public const string BerLane = "BerMeasurementLane";

		/// <summary>Lane1 BER enbled</summary>
		public const string Lane1BerEnabled = "Lane1BerEnabled";

		/// <summary>Error Count Threshold</summary>
		public const string ECThreshold = "ErrorCountThreshold";

		/// <summary>Measurement Cycle</summary>
		public const string MeasurementCycle = "MeasurementCycle";
		/// <summary>BER Measurement Time(Gen1)</summary>
		public const string Gen1_GatingTime = "Gen1_BerMeasurementTime";
		/// <summary>BER Measurement Time(Gen2)</summary>
		public const string Gen2_GatingTime = "Gen2_BerMeasurementTime";
		/// <summary>BER Monitor Mode</summary>
		public const string BERMonitorMode = "BERMonitorMode";
		/// <summary>Gen1_EDInputClockDelay</summary>
		public const string Gen1_EDInputClockDelay = "Gen1_EDInputClockDelay";
		/// <summary>Gen2_EDInputClockDelay</summary>
		public const string Gen2_EDInputClockDelay = "Gen2_EDInputClockDelay";

		/// <summary>Error Count Threshold(Lane0)</summary>
		public const string ECThreshold_Lane0 = ECThreshold + Suffix_Lane0;
		/// <summary>Measurement Cycle(Lane0)</summary>
		public const string MeasurementCycle_Lane0 = MeasurementCycle + Suffix_Lane0;
		/// <summary>BER Measurement Time(Gen1)(Lane0)</summary>
		public const string Gen1_GatingTime_Lane0 = Gen1_GatingTime + Suffix_Lane0;
		/// <summary>BER Measurement Time(Gen2)(Lane0)</summary>
		public const string Gen2_GatingTime_Lane0 = Gen2_GatingTime + Suffix_Lane0;
		/// <summary>BER Monitor Mode(Lane0)</summary>
		public const string BERMonitorMode_Lane0 = BERMonitorMode + Suffix_Lane0;
		/// <summary>Gen1_EDInputClockDelay(Lane0)</summary>
		public const string Gen1_EDInputClockDelay_Lane0 = Gen1_EDInputClockDelay + Suffix_Lane0;
		/// <summary>Gen2_EDInputClockDelay(Lane0)</summary>
		public const string Gen2_EDInputClockDelay_Lane0 = Gen2_EDInputClockDelay + Suffix_Lane0;

		/// <summary>Error Count Threshold(Lane1)</summary>
		public const string ECThreshold_Lane1 = ECThreshold + Suffix_Lane1;
		/// <summary>Measurement Cycle(Lane1)</summary>
		public const string MeasurementCycle_Lane1 = MeasurementCycle + Suffix_Lane1;
		/// <summary>BER Measurement Time(Gen1)(Lane1)</summary>
		public const string Gen1_GatingTime_Lane1 = Gen1_GatingTime + Suffix_Lane1;
		/// <summary>BER Measurement Time(Gen2)(Lane1)</summary>
		public const string Gen2_GatingTime_Lane1 = Gen2_GatingTime + Suffix_Lane1;
		/// <summary>BER Monitor Mode(Lane1)</summary>
		public const string BERMonitorMode_Lane1 = BERMonitorMode + Suffix_Lane1;
		/// <summary>Gen1_EDInputClockDelay(Lane1)</summary>
		public const string Gen1_EDInputClockDelay_Lane1 = Gen1_EDInputClockDelay + Suffix_Lane1;
		/// <summary>Gen2_EDInputClockDelay(Lane1)</summary>
		public const string Gen2_EDInputClockDelay_Lane1 = Gen2_EDInputClockDelay + Suffix_Lane1;

		/// <summary>BER Measurement Judge</summary>
		public const string BerJudge = "BerMeasurementJudge";
		/// <summary>BER Measurement Judge(Lane0)</summary>
		public const string BerJudge_Lane0 = BerJudge + Suffix_Lane0;
		/// <summary>BER Measurement Judge(Lane1)</summary>
		public const string BerJudge_Lane1 = BerJudge + Suffix_Lane1;
		/// <summary>BER Measurement Progress</summary>
		public const string BerProgress = "BerMeasurementProgress";
		/// <summary>BER Measurement Progress(Lane0)</summary>
		public const string BerProgress_Lane0 = BerProgress + Suffix_Lane0;
		/// <summary>BER Measurement Progress(Lane1)</summary>
		public const string BerProgress_Lane1 = BerProgress + Suffix_Lane1;
		/// <summary>BER Measurement Result</summary>
		public const string BerResult = "BerMeasurementResult";
		/// <summary>BER Measurement Result(Lane0)</summary>
		public const string BerResult_Lane0 = BerResult + Suffix_Lane0;
		/// <summary>BER Measurement Result(Lane1)</summary>
		public const string BerResult_Lane1 = BerResult + Suffix_Lane1;

		/// <summary>BER Measurement Error Count</summary>
		public const string BerErrorCount = "BerMeasurementErrorCount";
		/// <summary>BER Measurement Error Count(Lane0)</summary>
		public const string BerErrorCount_Lane0 = BerErrorCount + Suffix_Lane0;
		/// <summary>BER Measurement Error Count(Lane1)</summary>
		public const string BerErrorCount_Lane1 = BerErrorCount + Suffix_Lane1;
		/// <summary>BER Measurement Total Bits</summary>
		public const string BerTotalBits = "BerMeasurementTotalBits";
		/// <summary>BER Measurement Total Bits(Lane0)</summary>
		public const string BerTotalBits_Lane0 = BerTotalBits + Suffix_Lane0;
		/// <summary>BER Measurement Total Bits(Lane1)</summary>
		public const string BerTotalBits_Lane1 = BerTotalBits + Suffix_Lane1;

		/// <summary>BER Measurement Current Error Count</summary>
		public const string BerCurrentErrorCount = "BerCurrentErrorCount";
		/// <summary>BER Measurement Current Error Count(Lane0)</summary>
		public const string BerCurrentErrorCount_Lane0 = BerCurrentErrorCount + Suffix_Lane0;
		/// <summary>BER Measurement Current Error Count(Lane1)</summary>
		public const string BerCurrentErrorCount_Lane1 = BerCurrentErrorCount + Suffix_Lane1;
		/// <summary>BER Measurement Current Error Rate</summary>
		public const string BerCurrentErrorRate = "BerCurrentErrorRate";
		/// <summary>BER Measurement Current Error Rate(Lane0)</summary>
		public const string BerCurrentErrorRate_Lane0 = BerCurrentErrorRate + Suffix_Lane0;
		/// <summary>BER Measurement Current Error Rate(Lane1)</summary>
		public const string BerCurrentErrorRate_Lane1 = BerCurrentErrorRate + Suffix_Lane1;

		/// <summary>BER Measurement Sync Loss</summary>
		public const string BerSyncLoss = "BerMeasurementSyncLoss";
		/// <summary>BER Measurement Sync Loss</summary>
		public const string BerSyncLoss_Lane0 = BerSyncLoss + Suffix_Lane0;
		/// <summary>BER Measurement Sync Loss</summary>
		public const string BerSyncLoss_Lane1 = BerSyncLoss + Suffix_Lane1;
		/// <summary>BER Measurement Clock Loss</summary>
		public const string BerClockLoss = "BerMeasurementClockLoss";
		/// <summary>BER Measurement Clock Loss</summary>
		public const string BerClockLoss_Lane0 = BerClockLoss + Suffix_Lane0;
		/// <summary>BER Measurement Clock Loss</summary>
		public const string BerClockLoss_Lane1 = BerClockLoss + Suffix_Lane1;

		/// <summary>BER Measurement Sync Lotss Count</summary>
		public const string BerSyncLossCount = "BerMeasurementSyncLossCount";
		/// <summary>BER Measurement Sync Lotss Count</summary>
		public const string BerSyncLossCount_Lane0 = BerSyncLossCount + Suffix_Lane0;
		/// <summary>BER Measurement Sync Lotss Count</summary>
		public const string BerSyncLossCount_Lane1 = BerSyncLossCount + Suffix_Lane1;
		/// <summary>BER Measurement Clock Loss Count</summary>
		public const string BerClockLossCount = "BerMeasurementClockLossCount";
		/// <summary>BER Measurement Clock Loss Count</summary>
		public const string BerClockLossCount_Lane0 = BerClockLossCount + Suffix_Lane0;
		/// <summary>BER Measurement Clock Loss Count</summary>
		public const string BerClockLossCount_Lane1 = BerClockLossCount + Suffix_Lane1;

		/// <summary>BER Measurement Sync Loss State</summary>
		public const string BerSyncLossState = BerSyncLoss + "State";
		/// <summary>BER Measurement Sync Loss State</summary>
		public const string BerSyncLossState_Lane0 = BerSyncLossState + Suffix_Lane0;
		/// <summary>BER Measurement Sync Loss State</summary>
		public const string BerSyncLossState_Lane1 = BerSyncLossState + Suffix_Lane1;
		/// <summary>BER Measurement Clock Loss State</summary>
		public const string BerClockLossState = BerClockLoss + "State";
		/// <summary>BER Measurement Clock Loss State</summary>
		public const string BerClockLossState_Lane0 = BerClockLossState + Suffix_Lane0;
		/// <summary>BER Measurement Clock Loss State</summary>
		public const string BerClockLossState_Lane1 = BerClockLossState + Suffix_Lane1;

		/// <summary>BER Measuring State</summary>
		public const string BerMeasuringState = "BerMeasuringState";
		/// <summary>BER Elapsed Time</summary>
		public const string BerElapsedTime = "BerElapsedTime";

		/// <summary>BER Measuring State</summary>
		public const string BerMeasuringState_Lane0 = BerMeasuringState + Suffix_Lane0;
		/// <summary>BER Elapsed Time</summary>
		public const string BerElapsedTime_Lane0 = BerElapsedTime + Suffix_Lane0;

		/// <summary>BER Measuring State</summary>
		public const string BerMeasuringState_Lane1 = BerMeasuringState + Suffix_Lane1;
		/// <summary>BER Elapsed Time</summary>
		public const string BerElapsedTime_Lane1 = BerElapsedTime + Suffix_Lane1;

		/// <summary>BER Error Addition</summary>
		public const string BerErrorAddition = "ErrorAddition";
		/// <summary>BER Error Addition(Lane0)</summary>
		public const string BerErrorAddition_Lane0 = BerErrorAddition + Suffix_Lane0;
		/// <summary>BER Error Addition(Lane1)</summary>
		public const string BerErrorAddition_Lane1 = BerErrorAddition + Suffix_Lane1;

		/// <summary>Bit Rate</summary>
		public const string PpgBitRate = "Bitrate";
		/// <summary>Bit Rate Standard</summary>
		public const string PpgBitRateStadard = "BitrateStandard";
		/// <summary>Emphasis Standard</summary>
		public const string PpgEmphasisStandard = "EmphasisStandard";
		/// <summary>Emphasis Preset</summary>
		public const string PpgEmphasisPreset = "EmphasisPreset";
		/// <summary>Input Clock</summary>
		public const string EdInputClock = "InputClock";
		/// <summary>CTLE Setup</summary>
		public const string EdCTLESetup = "CTLESetup";

		/// <summary>Pattern Filed(Data1)</summary>
		public const string EdPatternFie_Data1 = "PatternFie_Data1";
		/// <summary>Pattern Filed(Data2)</summary>
		public const string EdPatternFie_Data2 = "PatternFie_Data2";

		/// <summary>Pattern Filed(Area2 Data1)</summary>
		public const string EdPatternFie_Area2_Data1 = "PatternFie_Area2_Data1";
		/// <summary>Pattern Filed(Area2 Data2)</summary>
		public const string EdPatternFie_Area2_Data2 = "PatternFie_Area2_Data2";

		/// <summary>SKIP protocol 2.nd pattern disable(Data1)</summary>
		public const string s_psyc_ptn2_disable_Data1 = "s_psyc_ptn2_disable_Data1";
		/// <summary>SKIP protocol 2.nd pattern disable(Data2)</summary>
		public const string s_psyc_ptn2_disable_Data2 = "s_psyc_ptn2_disable_Data2";

		/// <summary>Pattern load area(Data1)</summary>
		public const string G_PATTERN_LOAD_AREA_Data1 = "G_PATTERN_LOAD_AREA_Data1";
		/// <summary>Pattern load area(Data2)</summary>
		public const string G_PATTERN_LOAD_AREA_Data2 = "G_PATTERN_LOAD_AREA_Data2";

		/// <summary>SKP_SOS inverse judgment threshold(Data1)</summary>
		public const string s_invsh_threshold_Data1 = "s_invsh_threshold_Data1";
		/// <summary>SKP_SOS inverse judgment threshold(Data2)</summary>
		public const string s_invsh_threshold_Data2 = "s_invsh_threshold_Data2";

		/// <summary>Selection of SKP OS judgment method(Data1)</summary>
		public const string s_sos_soft_decision_Data1 = "s_sos_soft_decision_Data1";
		/// <summary>Selection of SKP OS judgment method(Data2)</summary>
		public const string s_sos_soft_decision_Data2 = "s_sos_soft_decision_Data2";

		/// <summary>Ping Mode Enable</summary>
		public const string s_ping_mode_en = "s_ping_mode_en";
		/// <summary>
		/// The ping keys have no lane form. The value repeats the identifier, so renaming the
		/// identifier leaves the key text unchanged.
		/// </summary>
		public const string s_send_ping_en = "s_send_ping_en";

		/// <summary>
		/// This key and the two below use their identifier text as their value and have no summary
		/// or lane form. Renaming an identifier does not change the key it holds.
		/// </summary>
		public const string s_fp_type = "s_fp_type";
		public const string s_fp_cfg = "s_fp_cfg";
		public const string s_duty_cycle = "s_duty_cycle";

		/// <summary>A01 DAC setting</summary>
		public const string A01Dac_LTC2600_DAC_G = "A01Dac_LTC2600_DAC_G";

		/// <summary>
		/// LTSSM Log Capture Data Count 
		/// (Captured data count for log in read memory 1)
		/// </summary>
		public const string LtssmLogCount1 = "LtssmLogCount 1";

		/// <summary>
		/// LTSSM Log Capture Position 
		/// (Log data reading position(Memory1))
		/// </summary>
		public const string LtssmLogPosition1 = "LtssmLogPosition 1";

		/// <summary>
		/// LTSSM Log Capture Data Count2
		/// (Captured data count for log in read memory 2)
		/// </summary>
		public const string LtssmLogCount2 = "LtssmLogCount 2";

		/// <summary>
		/// LTSSM Log Capture Position2
		/// (Log data reading position(Memory2))
		/// </summary>
		public const string LtssmLogPosition2 = "LtssmLogPosition 2";

		/// <summary>
		/// LTSSM log table
		/// </summary>
		public const string LtssmLogTable_x1 = "LtssmLogTable_x1";

		/// <summary>
		/// LTSSM log table
		/// </summary>
		public const string LtssmLogTable_x2 = "LtssmLogTable_x2";

		/// <summary>
		/// Logging progress rate
		/// </summary>
		public const string LtssmLogProgress = "LtssmLogProgress";

		/// <summary>
		/// Write capture(Trigger)
		/// </summary>
		public const string LtssmLogTrigger = "CapturingLogTrigger";

		/// <summary>
		/// Capturing Log Trigger
		/// </summary>
		public const string LtssmLogTriggerDec = "CapturingLogTriggerDec";

		/// <summary>
		/// Read Log Memory Data Select
		/// </summary>
		public const string LtssmLogDataSelection = "CapturingLogDataSel";

		/// <summary>
		/// LFPS reception test mode
		/// </summary>
		public const string LfpsRxTestMode = "LfpsRxTestMode";

		/// <summary>
		/// LFPS differential mode voltage selection
		/// </summary>
		public const string LfpsVdiffppSelect = "LfpsVdiffppSelect";

		/// <summary>
		/// LFPS differential mode voltage 1,000mV
		/// </summary>
		public const string LfpsVdiffppTune1000mV = "LfpsVdiffppTune1000mV";

		/// <summary>
		/// LFPS differential mode voltage 1,200mV
		/// </summary>
		public const string LfpsVdiffppTune1200mV = "LfpsVdiffppTune1200mV";

		/// <summary>
		/// Loopback Repeater
		/// </summary>
		public const string LoopbackRepeater = "LoopbackRepeater";
	}
}

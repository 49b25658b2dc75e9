namespace TrainPCIe.Model
{
    /// <summary>
    /// Names, remote commands and module keys of the plug-in's parameters, one static class a model.
    /// An entry converts to its name where a parameter key is expected.
    /// </summary>
    static class TrainPCIeParameter
    {
        public static class BerMeasurement
        {
            public static readonly ApplicationId BerMeasurementBer = new ApplicationId("BerMeasurementBer", ":CALC:DATA:PRG:ER?", "RESULT_PRG_ER_TOTAL");
            public static readonly ApplicationId BerMeasurementBits = new ApplicationId("BerMeasurementBits", ":CALC:DATA:PRG:CC?", "RESULT_PRG_CC_TOTAL");
            public static readonly ApplicationId BerMeasurementClockLoss = new ApplicationId("BerMeasurementClockLoss", ":CALC:DATA:CLOS?", "RESULT_CLOCKLOSS");
            public static readonly ApplicationId BerMeasurementEc = new ApplicationId("BerMeasurementEc", ":CALC:DATA:PRG:EC?", "RESULT_PRG_EC_TOTAL");
            public static readonly ApplicationId BerMeasurementSyncLoss = new ApplicationId("BerMeasurementSyncLoss", ":CALC:DATA:SLOS?", "RESULT_SYNCLOSS");
            public static readonly ApplicationId CurrentBer = new ApplicationId("CurrentBer", ":CALC:DATA:IMM:ER?", "RESULT_IMM_ER_TOTAL");
            public static readonly ApplicationId CurrentBits = new ApplicationId("CurrentBits", ":CALC:DATA:IMM:CC?", "RESULT_IMM_CC_TOTAL");
            public static readonly ApplicationId CurrentEC = new ApplicationId("CurrentEC", ":CALC:DATA:IMM:EC?", "RESULT_IMM_EC_TOTAL");
        }

        public static class DebugRAM
        {
            public static readonly ParameterIdTable CaptureValid = new ParameterIdTable("CaptureValid");
            public static readonly ParameterIdTable DisplayModule = new ParameterIdTable("DisplayModule");
            public static readonly ParameterIdTable DumpString = new ParameterIdTable("DumpString");
            public static readonly ParameterIdTable StartStop = new ParameterIdTable("StartStop");
            public static readonly ParameterIdTable TriggerType = new ParameterIdTable("TriggerType");
        }

        public static class DeskewSettings
        {
            public static readonly FirmId DeskewRepeatRepMode = new FirmId("G_DESKEW_REPEAT_REP_MODE_ON", "XCMD:0x00000F23", 0x0F23);
            public static readonly FirmId DeskewWaitDbgDskwPowOffWait = new FirmId("G_DESKEW_WAIT_DBG_DSKW_POW_OFF_WAIT", "XCMD:0x00000F27", 0x0F27);
            public static readonly FirmId DeskewWaitDbgDskwStartWait = new FirmId("G_DESKEW_WAIT_DBG_DSKW_START_WAIT", "XCMD:0x00000F26", 0x0F26);
            public static readonly FirmId DeskewWaitDbgGthResetWait = new FirmId("G_DESKEW_WAIT_DBG_GTH_RESET_WAIT", "XCMD:0x00000F24", 0x0F24);
            public static readonly FirmId DeskewWaitDbgHicClkInTime = new FirmId("G_DESKEW_WAIT_DBG_HIC_CLK_IN_TIME", "XCMD:0x00000F25", 0x0F25);
        }

        public static class EdDebugRAM
        {
            public static readonly FirmId CaptureCompleted = new FirmId("CaptureCompleted", "XCMD:0x00000A00", 0x0A00);
            public static readonly FirmId ManualCapture = new FirmId("ManualCapture", "XCMD:0x00000A01", 0x0A01);
            public static readonly FirmId RAM0 = new FirmId("RAM0", "XCMD:0x00000A02", 0x0A02);
            public static readonly FirmId RAM1 = new FirmId("RAM1", "XCMD:0x00000A03", 0x0A03);
            public static readonly FirmId RAM2 = new FirmId("RAM2", "XCMD:0x00000A04", 0x0A04);
            public static readonly FirmId RAM3 = new FirmId("RAM3", "XCMD:0x00000A05", 0x0A05);
            public static readonly FirmId RAM4 = new FirmId("RAM4", "XCMD:0x00000A06", 0x0A06);
            public static readonly FirmId RAM5 = new FirmId("RAM5", "XCMD:0x00000A07", 0x0A07);
            public static readonly FirmId RAM6 = new FirmId("RAM6", "XCMD:0x00000A08", 0x0A08);
            public static readonly FirmId RAM7 = new FirmId("RAM7", "XCMD:0x00000A09", 0x0A09);
            public static readonly FirmId TriggerCapture = new FirmId("TriggerCapture", "XCMD:0x00000A0A", 0x0A0A);
            public static readonly FirmId TriggerType = new FirmId("TriggerType", "XCMD:0x00000A0B", 0x0A0B);
        }

        public static class LinkCommon
        {
            public static readonly FirmId CurrentLtssmStateRx = new FirmId("CurrentLtssmStateRx", "XCMD:0x00000A0C", 0x0A0C);
            public static readonly FirmId LinkupSpeed = new FirmId("LinkupSpeed", "XCMD:0x00000A0D", 0x0A0D);
        }

        public static class LinkGen5
        {
            public static readonly FirmId DUTResolvedTxDwnPresetGen5 = new FirmId("DUTResolvedTxDwnPresetGen5", "XCMD:0x00000A0E", 0x0A0E);
            public static readonly FirmId DUTResolvedTxUpPresetGen5 = new FirmId("DUTResolvedTxUpPresetGen5", "XCMD:0x00000A0F", 0x0A0F);
            public static readonly FirmId LeqSuccessAllGen5 = new FirmId("LeqSuccessAllGen5", "XCMD:0x00000A10", 0x0A10);
            public static readonly FirmId LeqSuccessPh0Gen5Root = new FirmId("LeqSuccessPh0Gen5Root", "XCMD:0x00000A11", 0x0A11);
            public static readonly FirmId LeqSuccessPh1Gen5 = new FirmId("LeqSuccessPh1Gen5", "XCMD:0x00000A12", 0x0A12);
            public static readonly FirmId LeqSuccessPh2Gen5 = new FirmId("LeqSuccessPh2Gen5", "XCMD:0x00000A13", 0x0A13);
            public static readonly FirmId LeqSuccessPh3Gen5 = new FirmId("LeqSuccessPh3Gen5", "XCMD:0x00000A14", 0x0A14);
        }

        public static class LinkSkpGen3_4
        {
            public static readonly FirmId BlockLock = new FirmId("BlockLock", ":LTR:LINK:BLLK", 0x0C9D);
            public static readonly FirmId ErrCntParity = new FirmId("ErrCntParity", ":LTR:ERRC:PAR", 0x0CE9);
            public static readonly FirmId ErrCntSyncHeader = new FirmId("ErrCntSyncHeader", ":LTR:ERRC:SYNH", 0x0CEC);
            public static readonly FirmId RxDcbalanceCnt = new FirmId("RxDcbalanceCnt", ":LTR:RECV:DCBalanceCnt", 0x0CE8);
            public static readonly FirmId RxEIEOSCounter = new FirmId("RxEIEOSCounter", "XCMD:0x00000A15", 0x0A15);
            public static readonly FirmId RxSkpCntGen3_4 = new FirmId("RxSkpCntGen3_4", ":LTR:RECV:SKPC:GEN3_4", 0x0CE6);
            public static readonly FirmId TxDcbalanceCnt = new FirmId("TxDcbalanceCnt", ":LTR:TRAN:DCBC", 0x0C9A);
            public static readonly FirmId TxEIEOSCounter = new FirmId("TxEIEOSCounter", "XCMD:0x00000A16", 0x0A16);
            public static readonly FirmId TxSkpCntGen3_4 = new FirmId("TxSkpCntGen3_4", ":LTR:TRAN:SKPC:GEN3_4", 0x0C98);
        }

        public static class LinkSkpGen4
        {
            public static readonly FirmId RxControlSkpCntGen4 = new FirmId("RxControlSkpCntGen4", "XCMD:0x00000A17", 0x0A17);
            public static readonly FirmId RxMarginCrcCnt = new FirmId("RxMarginCrcCnt", "XCMD:0x00000A18", 0x0A18);
            public static readonly FirmId RxMarginParityCnt = new FirmId("RxMarginParityCnt", "XCMD:0x00000A19", 0x0A19);
            public static readonly FirmId RxMarginPayload = new FirmId("RxMarginPayload", "XCMD:0x00000A1A", 0x0A1A);
            public static readonly FirmId RxMarginReceiverNumber = new FirmId("RxMarginReceiverNumber", "XCMD:0x00000A1B", 0x0A1B);
            public static readonly FirmId RxMarginType = new FirmId("RxMarginType", "XCMD:0x00000A1C", 0x0A1C);
            public static readonly FirmId RxMarginUsageModel = new FirmId("RxMarginUsageModel", "XCMD:0x00000A1D", 0x0A1D);
            public static readonly FirmId TxControlSkpCntGen4 = new FirmId("TxControlSkpCntGen4", "XCMD:0x00000A1E", 0x0A1E);
            public static readonly FirmId TxMarginPayload = new FirmId("TxMarginPayload", "XCMD:0x00000A1F", 0x0A1F);
            public static readonly FirmId TxMarginReceiverNumber = new FirmId("TxMarginReceiverNumber", "XCMD:0x00000A20", 0x0A20);
            public static readonly FirmId TxMarginType = new FirmId("TxMarginType", "XCMD:0x00000A21", 0x0A21);
            public static readonly FirmId TxMarginUsageModel = new FirmId("TxMarginUsageModel", "XCMD:0x00000A22", 0x0A22);
        }

        public static class LinkSkpGen5
        {
            public static readonly FirmId RxEnhancedLinkBehaviorControl = new FirmId("RxEnhancedLinkBehaviorControl", "XCMD:0x00000A23", 0x0A23);
            public static readonly FirmId RxModifiedTS = new FirmId("RxModifiedTS", "XCMD:0x00000A24", 0x0A24);
            public static readonly FirmId RxModifiedTSDataParityError = new FirmId("RxModifiedTSDataParityError", "XCMD:0x00000A25", 0x0A25);
            public static readonly FirmId RxModifiedTSInformation1 = new FirmId("RxModifiedTSInformation1", "XCMD:0x00000A26", 0x0A26);
            public static readonly FirmId RxModifiedTSInformation2 = new FirmId("RxModifiedTSInformation2", "XCMD:0x00000A27", 0x0A27);
            public static readonly FirmId RxModifiedTSUsage = new FirmId("RxModifiedTSUsage", "XCMD:0x00000A28", 0x0A28);
            public static readonly FirmId RxModifiedVenderID = new FirmId("RxModifiedVenderID", "XCMD:0x00000A29", 0x0A29);
            public static readonly FirmId RxPrecodingData = new FirmId("RxPrecodingData", "XCMD:0x00000A2A", 0x0A2A);
            public static readonly FirmId RxPrecodingRequest = new FirmId("RxPrecodingRequest", "XCMD:0x00000A2B", 0x0A2B);
        }

        public static class PpgDebugRAM
        {
            public static readonly FirmId CaptureCompleted = new FirmId("CaptureCompleted", "XCMD:0x00000A2C", 0x0A2C);
            public static readonly FirmId ManualCapture = new FirmId("ManualCapture", "XCMD:0x00000A2D", 0x0A2D);
            public static readonly FirmId RAM0 = new FirmId("RAM0", "XCMD:0x00000A2E", 0x0A2E);
            public static readonly FirmId RAM1 = new FirmId("RAM1", "XCMD:0x00000A2F", 0x0A2F);
            public static readonly FirmId RAM2 = new FirmId("RAM2", "XCMD:0x00000A30", 0x0A30);
            public static readonly FirmId RAM3 = new FirmId("RAM3", "XCMD:0x00000A31", 0x0A31);
            public static readonly FirmId RAM4 = new FirmId("RAM4", "XCMD:0x00000A32", 0x0A32);
            public static readonly FirmId RAM5 = new FirmId("RAM5", "XCMD:0x00000A33", 0x0A33);
            public static readonly FirmId RAM6 = new FirmId("RAM6", "XCMD:0x00000A34", 0x0A34);
            public static readonly FirmId RAM7 = new FirmId("RAM7", "XCMD:0x00000A35", 0x0A35);
            public static readonly FirmId TriggerCapture = new FirmId("TriggerCapture", "XCMD:0x00000A36", 0x0A36);
            public static readonly FirmId TriggerType = new FirmId("TriggerType", "XCMD:0x00000A37", 0x0A37);
        }

        public static class TrainPCIe
        {
            public static readonly ParameterIdTable LinkLaneLinkLtssmUpstream = new ParameterIdTable("LinkLaneLinkLtssmUpstream");
            public const string ModelName = "TrainPCIe";
        }

        public static class TrainPCIeSavedCursor
        {
            public const string ModelName = "TrainPCIeSavedCursor";
            public static readonly ParameterIdTable SavedCursorStrSetGen4 = new ParameterIdTable("SavedCursorStrSetGen4");
        }

        public static class TrainPCIeSettingLinkGen3
        {
            public static readonly ParameterIdTable DUTRxPresetHintGen3 = new ParameterIdTable("DUTRxPresetHintGen3");
            public static readonly ParameterIdTable DUTTxCursorFirmGen3 = new ParameterIdTable("DUTTxCursorFirmGen3");
            public static readonly ParameterIdTable DUTTxCursorGen3 = new ParameterIdTable("DUTTxCursorGen3");
            public static readonly ParameterIdTable DUTTxEQP3CursorFirmGen3 = new ParameterIdTable("DUTTxEQP3CursorFirmGen3");
            public static readonly ParameterIdTable DUTTxEQP3CursorGen3 = new ParameterIdTable("DUTTxEQP3CursorGen3");
            public static readonly ParameterIdTable DUTTxEQP3FullswingFirmGen3 = new ParameterIdTable("DUTTxEQP3FullswingFirmGen3");
            public static readonly ParameterIdTable DUTTxEQP3FullswingGen3 = new ParameterIdTable("DUTTxEQP3FullswingGen3");
            public static readonly ParameterIdTable DUTTxEQP3PostcursorFirmGen3 = new ParameterIdTable("DUTTxEQP3PostcursorFirmGen3");
            public static readonly ParameterIdTable DUTTxEQP3PostcursorGen3 = new ParameterIdTable("DUTTxEQP3PostcursorGen3");
            public static readonly ParameterIdTable DUTTxEQP3PrecursorFirmGen3 = new ParameterIdTable("DUTTxEQP3PrecursorFirmGen3");
            public static readonly ParameterIdTable DUTTxEQP3PrecursorGen3 = new ParameterIdTable("DUTTxEQP3PrecursorGen3");
            public static readonly ParameterIdTable DUTTxEQP3PresetFirmGen3 = new ParameterIdTable("DUTTxEQP3PresetFirmGen3");
            public static readonly ParameterIdTable DUTTxEQP3PresetGen3 = new ParameterIdTable("DUTTxEQP3PresetGen3");
            public static readonly ParameterIdTable DUTTxFullswingFirmGen3 = new ParameterIdTable("DUTTxFullswingFirmGen3");
            public static readonly ParameterIdTable DUTTxFullswingGen3 = new ParameterIdTable("DUTTxFullswingGen3");
            public static readonly ParameterIdTable DUTTxPostcursorFirmGen3 = new ParameterIdTable("DUTTxPostcursorFirmGen3");
            public static readonly ParameterIdTable DUTTxPostcursorGen3 = new ParameterIdTable("DUTTxPostcursorGen3");
            public static readonly ParameterIdTable DUTTxPrecursorFirmGen3 = new ParameterIdTable("DUTTxPrecursorFirmGen3");
            public static readonly ParameterIdTable DUTTxPrecursorGen3 = new ParameterIdTable("DUTTxPrecursorGen3");
            public static readonly ParameterIdTable DUTTxPresetFirmGen3 = new ParameterIdTable("DUTTxPresetFirmGen3");
            public static readonly ParameterIdTable DUTTxPresetGen3 = new ParameterIdTable("DUTTxPresetGen3");
            public static readonly ParameterIdTable DUTUseEQP3PresetGen3 = new ParameterIdTable("DUTUseEQP3PresetGen3");
            public static readonly ParameterIdTable DUTUsePresetGen3 = new ParameterIdTable("DUTUsePresetGen3");
            public static readonly ParameterIdTable EqualizationPhase2TimesGen3Root = new ParameterIdTable("EqualizationPhase2TimesGen3Root");
            public static readonly ParameterIdTable HostRxPresetHintGen3 = new ParameterIdTable("HostRxPresetHintGen3");
            public static readonly ParameterIdTable HostTxCursorFirmGen3 = new ParameterIdTable("HostTxCursorFirmGen3");
            public static readonly ParameterIdTable HostTxCursorGen3 = new ParameterIdTable("HostTxCursorGen3");
            public static readonly ParameterIdTable HostTxEQP2CursorFirmGen3 = new ParameterIdTable("HostTxEQP2CursorFirmGen3");
            public static readonly ParameterIdTable HostTxEQP2CursorGen3 = new ParameterIdTable("HostTxEQP2CursorGen3");
            public static readonly ParameterIdTable HostTxEQP2FullswingFirmGen3 = new ParameterIdTable("HostTxEQP2FullswingFirmGen3");
            public static readonly ParameterIdTable HostTxEQP2FullswingGen3 = new ParameterIdTable("HostTxEQP2FullswingGen3");
            public static readonly ParameterIdTable HostTxEQP2PostcursorFirmGen3 = new ParameterIdTable("HostTxEQP2PostcursorFirmGen3");
            public static readonly ParameterIdTable HostTxEQP2PostcursorGen3 = new ParameterIdTable("HostTxEQP2PostcursorGen3");
            public static readonly ParameterIdTable HostTxEQP2PrecursorFirmGen3 = new ParameterIdTable("HostTxEQP2PrecursorFirmGen3");
            public static readonly ParameterIdTable HostTxEQP2PrecursorGen3 = new ParameterIdTable("HostTxEQP2PrecursorGen3");
            public static readonly ParameterIdTable HostTxEQP2PresetFirmGen3 = new ParameterIdTable("HostTxEQP2PresetFirmGen3");
            public static readonly ParameterIdTable HostTxEQP2PresetGen3 = new ParameterIdTable("HostTxEQP2PresetGen3");
            public static readonly ParameterIdTable HostTxFullswingFirmGen3 = new ParameterIdTable("HostTxFullswingFirmGen3");
            public static readonly ParameterIdTable HostTxFullswingGen3 = new ParameterIdTable("HostTxFullswingGen3");
            public static readonly ParameterIdTable HostTxPostcursorFirmGen3 = new ParameterIdTable("HostTxPostcursorFirmGen3");
            public static readonly ParameterIdTable HostTxPostcursorGen3 = new ParameterIdTable("HostTxPostcursorGen3");
            public static readonly ParameterIdTable HostTxPrecursorFirmGen3 = new ParameterIdTable("HostTxPrecursorFirmGen3");
            public static readonly ParameterIdTable HostTxPrecursorGen3 = new ParameterIdTable("HostTxPrecursorGen3");
            public static readonly ParameterIdTable HostTxPresetFirmGen3 = new ParameterIdTable("HostTxPresetFirmGen3");
            public static readonly ParameterIdTable HostTxPresetGen3 = new ParameterIdTable("HostTxPresetGen3");
            public static readonly ParameterIdTable SkpRecoveryEqPh2_3G3 = new ParameterIdTable("SkpRecoveryEqPh2_3G3");
            public static readonly ParameterIdTable TryCntRecoveryEqPh3G3 = new ParameterIdTable("TryCntRecoveryEqPh3G3");
        }

        public static class TrainPCIeSettingLinkGen4
        {
            public static readonly ParameterIdTable DUTTxCursorFirmGen4 = new ParameterIdTable("DUTTxCursorFirmGen4");
            public static readonly ParameterIdTable DUTTxCursorGen4 = new ParameterIdTable("DUTTxCursorGen4");
            public static readonly ParameterIdTable DUTTxEQP3CursorFirmGen4 = new ParameterIdTable("DUTTxEQP3CursorFirmGen4");
            public static readonly ParameterIdTable DUTTxEQP3CursorGen4 = new ParameterIdTable("DUTTxEQP3CursorGen4");
            public static readonly ParameterIdTable DUTTxEQP3FullswingFirmGen4 = new ParameterIdTable("DUTTxEQP3FullswingFirmGen4");
            public static readonly ParameterIdTable DUTTxEQP3FullswingGen4 = new ParameterIdTable("DUTTxEQP3FullswingGen4");
            public static readonly ParameterIdTable DUTTxEQP3PostcursorFirmGen4 = new ParameterIdTable("DUTTxEQP3PostcursorFirmGen4");
            public static readonly ParameterIdTable DUTTxEQP3PostcursorGen4 = new ParameterIdTable("DUTTxEQP3PostcursorGen4");
            public static readonly ParameterIdTable DUTTxEQP3PrecursorFirmGen4 = new ParameterIdTable("DUTTxEQP3PrecursorFirmGen4");
            public static readonly ParameterIdTable DUTTxEQP3PrecursorGen4 = new ParameterIdTable("DUTTxEQP3PrecursorGen4");
            public static readonly ParameterIdTable DUTTxEQP3PresetFirmGen4 = new ParameterIdTable("DUTTxEQP3PresetFirmGen4");
            public static readonly ParameterIdTable DUTTxEQP3PresetGen4 = new ParameterIdTable("DUTTxEQP3PresetGen4");
            public static readonly ParameterIdTable DUTTxFullswingFirmGen4 = new ParameterIdTable("DUTTxFullswingFirmGen4");
            public static readonly ParameterIdTable DUTTxFullswingGen4 = new ParameterIdTable("DUTTxFullswingGen4");
            public static readonly ParameterIdTable DUTTxPostcursorFirmGen4 = new ParameterIdTable("DUTTxPostcursorFirmGen4");
            public static readonly ParameterIdTable DUTTxPostcursorGen4 = new ParameterIdTable("DUTTxPostcursorGen4");
            public static readonly ParameterIdTable DUTTxPrecursorFirmGen4 = new ParameterIdTable("DUTTxPrecursorFirmGen4");
            public static readonly ParameterIdTable DUTTxPrecursorGen4 = new ParameterIdTable("DUTTxPrecursorGen4");
            public static readonly ParameterIdTable DUTTxPresetFirmGen4 = new ParameterIdTable("DUTTxPresetFirmGen4");
            public static readonly ParameterIdTable DUTTxPresetGen4 = new ParameterIdTable("DUTTxPresetGen4");
            public static readonly FirmId DUTUseEQP3PresetGen4 = new FirmId("DUTUseEQP3PresetGen4", "XCMD:0x00000A38", 0x0A38);
            public static readonly FirmId DUTUsePresetGen4 = new FirmId("DUTUsePresetGen4", "XCMD:0x00000A39", 0x0A39);
            public static readonly FirmId EqualizationPhase2TimesGen4Root = new FirmId("EqualizationPhase2TimesGen4Root", "XCMD:0x00000A3A", 0x0A3A);
            public static readonly ParameterIdTable HostTxCursorFirmGen4 = new ParameterIdTable("HostTxCursorFirmGen4");
            public static readonly ParameterIdTable HostTxCursorGen4 = new ParameterIdTable("HostTxCursorGen4");
            public static readonly ParameterIdTable HostTxEQP2CursorFirmGen4 = new ParameterIdTable("HostTxEQP2CursorFirmGen4");
            public static readonly ParameterIdTable HostTxEQP2CursorGen4 = new ParameterIdTable("HostTxEQP2CursorGen4");
            public static readonly ParameterIdTable HostTxEQP2FullswingFirmGen4 = new ParameterIdTable("HostTxEQP2FullswingFirmGen4");
            public static readonly ParameterIdTable HostTxEQP2FullswingGen4 = new ParameterIdTable("HostTxEQP2FullswingGen4");
            public static readonly ParameterIdTable HostTxEQP2PostcursorFirmGen4 = new ParameterIdTable("HostTxEQP2PostcursorFirmGen4");
            public static readonly ParameterIdTable HostTxEQP2PostcursorGen4 = new ParameterIdTable("HostTxEQP2PostcursorGen4");
            public static readonly ParameterIdTable HostTxEQP2PrecursorFirmGen4 = new ParameterIdTable("HostTxEQP2PrecursorFirmGen4");
            public static readonly ParameterIdTable HostTxEQP2PrecursorGen4 = new ParameterIdTable("HostTxEQP2PrecursorGen4");
            public static readonly ParameterIdTable HostTxEQP2PresetFirmGen4 = new ParameterIdTable("HostTxEQP2PresetFirmGen4");
            public static readonly ParameterIdTable HostTxEQP2PresetGen4 = new ParameterIdTable("HostTxEQP2PresetGen4");
            public static readonly ParameterIdTable HostTxFullswingFirmGen4 = new ParameterIdTable("HostTxFullswingFirmGen4");
            public static readonly ParameterIdTable HostTxFullswingGen4 = new ParameterIdTable("HostTxFullswingGen4");
            public static readonly ParameterIdTable HostTxPostcursorFirmGen4 = new ParameterIdTable("HostTxPostcursorFirmGen4");
            public static readonly ParameterIdTable HostTxPostcursorGen4 = new ParameterIdTable("HostTxPostcursorGen4");
            public static readonly ParameterIdTable HostTxPrecursorFirmGen4 = new ParameterIdTable("HostTxPrecursorFirmGen4");
            public static readonly ParameterIdTable HostTxPrecursorGen4 = new ParameterIdTable("HostTxPrecursorGen4");
            public static readonly ParameterIdTable HostTxPresetFirmGen4 = new ParameterIdTable("HostTxPresetFirmGen4");
            public static readonly ParameterIdTable HostTxPresetGen4 = new ParameterIdTable("HostTxPresetGen4");
            public const string ModelName = "TrainPCIeSettingLinkGen4";
            public static readonly FirmId SkpRecoveryEqPh2_3G4 = new FirmId("SkpRecoveryEqPh2_3G4", "XCMD:0x00000A3B", 0x0A3B);
            public static readonly FirmId TryCntRecoveryEqPh3G4 = new FirmId("TryCntRecoveryEqPh3G4", "XCMD:0x00000A3C", 0x0A3C);
        }

        public static class TrainPCIeSettingLinkGen5
        {
            public static readonly ParameterIdTable DUTTxCursorFirmGen5 = new ParameterIdTable("DUTTxCursorFirmGen5");
            public static readonly ParameterIdTable DUTTxCursorGen5 = new ParameterIdTable("DUTTxCursorGen5");
            public static readonly ParameterIdTable DUTTxEQP3CursorFirmGen5 = new ParameterIdTable("DUTTxEQP3CursorFirmGen5");
            public static readonly ParameterIdTable DUTTxEQP3CursorGen5 = new ParameterIdTable("DUTTxEQP3CursorGen5");
            public static readonly ParameterIdTable DUTTxEQP3FullswingFirmGen5 = new ParameterIdTable("DUTTxEQP3FullswingFirmGen5");
            public static readonly ParameterIdTable DUTTxEQP3FullswingGen5 = new ParameterIdTable("DUTTxEQP3FullswingGen5");
            public static readonly ParameterIdTable DUTTxEQP3PostcursorFirmGen5 = new ParameterIdTable("DUTTxEQP3PostcursorFirmGen5");
            public static readonly ParameterIdTable DUTTxEQP3PostcursorGen5 = new ParameterIdTable("DUTTxEQP3PostcursorGen5");
            public static readonly ParameterIdTable DUTTxEQP3PrecursorFirmGen5 = new ParameterIdTable("DUTTxEQP3PrecursorFirmGen5");
            public static readonly ParameterIdTable DUTTxEQP3PrecursorGen5 = new ParameterIdTable("DUTTxEQP3PrecursorGen5");
            public static readonly ParameterIdTable DUTTxEQP3PresetFirmGen5 = new ParameterIdTable("DUTTxEQP3PresetFirmGen5");
            public static readonly ParameterIdTable DUTTxEQP3PresetGen5 = new ParameterIdTable("DUTTxEQP3PresetGen5");
            public static readonly ParameterIdTable DUTTxFullswingFirmGen5 = new ParameterIdTable("DUTTxFullswingFirmGen5");
            public static readonly ParameterIdTable DUTTxFullswingGen5 = new ParameterIdTable("DUTTxFullswingGen5");
            public static readonly ParameterIdTable DUTTxPostcursorFirmGen5 = new ParameterIdTable("DUTTxPostcursorFirmGen5");
            public static readonly ParameterIdTable DUTTxPostcursorGen5 = new ParameterIdTable("DUTTxPostcursorGen5");
            public static readonly ParameterIdTable DUTTxPrecursorFirmGen5 = new ParameterIdTable("DUTTxPrecursorFirmGen5");
            public static readonly ParameterIdTable DUTTxPrecursorGen5 = new ParameterIdTable("DUTTxPrecursorGen5");
            public static readonly ParameterIdTable DUTTxPresetFirmGen5 = new ParameterIdTable("DUTTxPresetFirmGen5");
            public static readonly ParameterIdTable DUTTxPresetGen5 = new ParameterIdTable("DUTTxPresetGen5");
            public static readonly ParameterIdTable DUTUseEQP3PresetGen5 = new ParameterIdTable("DUTUseEQP3PresetGen5");
            public static readonly ParameterIdTable DUTUsePresetGen5 = new ParameterIdTable("DUTUsePresetGen5");
            public static readonly ParameterIdTable EqualizationPhase2TimesGen5Root = new ParameterIdTable("EqualizationPhase2TimesGen5Root");
            public static readonly ParameterIdTable HostTxCursorFirmGen5 = new ParameterIdTable("HostTxCursorFirmGen5");
            public static readonly ParameterIdTable HostTxCursorGen5 = new ParameterIdTable("HostTxCursorGen5");
            public static readonly ParameterIdTable HostTxEQP2CursorFirmGen5 = new ParameterIdTable("HostTxEQP2CursorFirmGen5");
            public static readonly ParameterIdTable HostTxEQP2CursorGen5 = new ParameterIdTable("HostTxEQP2CursorGen5");
            public static readonly ParameterIdTable HostTxEQP2FullswingFirmGen5 = new ParameterIdTable("HostTxEQP2FullswingFirmGen5");
            public static readonly ParameterIdTable HostTxEQP2FullswingGen5 = new ParameterIdTable("HostTxEQP2FullswingGen5");
            public static readonly ParameterIdTable HostTxEQP2PostcursorFirmGen5 = new ParameterIdTable("HostTxEQP2PostcursorFirmGen5");
            public static readonly ParameterIdTable HostTxEQP2PostcursorGen5 = new ParameterIdTable("HostTxEQP2PostcursorGen5");
            public static readonly ParameterIdTable HostTxEQP2PrecursorFirmGen5 = new ParameterIdTable("HostTxEQP2PrecursorFirmGen5");
            public static readonly ParameterIdTable HostTxEQP2PrecursorGen5 = new ParameterIdTable("HostTxEQP2PrecursorGen5");
            public static readonly ParameterIdTable HostTxEQP2PresetFirmGen5 = new ParameterIdTable("HostTxEQP2PresetFirmGen5");
            public static readonly ParameterIdTable HostTxEQP2PresetGen5 = new ParameterIdTable("HostTxEQP2PresetGen5");
            public static readonly ParameterIdTable HostTxFullswingFirmGen5 = new ParameterIdTable("HostTxFullswingFirmGen5");
            public static readonly ParameterIdTable HostTxFullswingGen5 = new ParameterIdTable("HostTxFullswingGen5");
            public static readonly ParameterIdTable HostTxPostcursorFirmGen5 = new ParameterIdTable("HostTxPostcursorFirmGen5");
            public static readonly ParameterIdTable HostTxPostcursorGen5 = new ParameterIdTable("HostTxPostcursorGen5");
            public static readonly ParameterIdTable HostTxPrecursorFirmGen5 = new ParameterIdTable("HostTxPrecursorFirmGen5");
            public static readonly ParameterIdTable HostTxPrecursorGen5 = new ParameterIdTable("HostTxPrecursorGen5");
            public static readonly ParameterIdTable HostTxPresetFirmGen5 = new ParameterIdTable("HostTxPresetFirmGen5");
            public static readonly ParameterIdTable HostTxPresetGen5 = new ParameterIdTable("HostTxPresetGen5");
            public static readonly ParameterIdTable SkpRecoveryEqPh2_3G5 = new ParameterIdTable("SkpRecoveryEqPh2_3G5");
            public static readonly ParameterIdTable TryCntRecoveryEqPh3G5 = new ParameterIdTable("TryCntRecoveryEqPh3G5");
        }

        public static class TrainPcie
        {
            public static readonly FirmId EnhancedLinkBehaviorControlGen5 = new FirmId("EnhancedLinkBehaviorControlGen5", "XCMD:0x00000A3D", 0x0A3D);
            public static readonly FirmId PrecodingOnOff = new FirmId("PrecodingOnOff", "XCMD:0x00000A3E", 0x0A3E);
            public static readonly FirmId RxPrecodingOnOff = new FirmId("RxPrecodingOnOff", "XCMD:0x00000A3F", 0x0A3F);
            public static readonly FirmId TimeoutPhase2_Genx = new FirmId("TimeoutPhase2_Genx", "XCMD:0x00000A40", 0x0A40);
            public static readonly FirmId TimeoutPhase3_Genx = new FirmId("TimeoutPhase3_Genx", "XCMD:0x00000A41", 0x0A41);
            public static readonly FirmId TransmitMCPInLoopback = new FirmId("TransmitMCPInLoopback", "XCMD:0x00000A42", 0x0A42);
            public static readonly FirmId TxPrecodingOnOff = new FirmId("TxPrecodingOnOff", "XCMD:0x00000A43", 0x0A43);
            public static readonly FirmId s_dut_compliance = new FirmId("s_dut_compliance", "XCMD:0x00000A44", 0x0A44);
            public static readonly FirmId s_invsh_threshold = new FirmId("s_invsh_threshold", "XCMD:0x00000A45", 0x0A45);
            public static readonly FirmId s_ltssm_detect_lockcnt = new FirmId("s_ltssm_detect_lockcnt", "XCMD:0x00000A46", 0x0A46);
            public static readonly FirmId s_sos_soft_decision = new FirmId("s_sos_soft_decision", "XCMD:0x00000A47", 0x0A47);
        }

        /// <summary>
        /// Keys of the main application's parameters (SQA server), by module.
        /// </summary>
        public static class MainApp
        {
            public static class PPG
            {
                public const string Amplitude = "OUT_DAMPLITUDE";
                public const string Ssc = "SSC_ONOFF";
                public const string Delay = "OUT_DELAY";
            }
            public static class ED
            {
                public static readonly ApplicationId AutoTuneState = new ApplicationId("AutoTuneState", ":SENS:AUT:STAT", "AUTO_TUNE_STATE");
                public static readonly ApplicationId AutoTuneExecute = new ApplicationId("AutoTuneExecute", ":SENS:AUT:EXEC", "AUTO_TUNE_EXECUTE");
                public static readonly ApplicationId AutoTuneReset = new ApplicationId("AutoTuneReset", ":SENS:AUT:RES", "AUTO_TUNE_RESET");
            }
            public static class CM
            {
                public const string Enable = "CM_ONOFF";
                public const string Band = "CM_BAND";
                public const string Amplitude = "CM_AMPLITUDE";
                public const string LowFrequency = "CM_LOW_FREQUENCY";
                public const string HighFrequency = "CM_HIGH_FREQUENCY";
            }
            public static class DM
            {
                public const string Enable = "DM_ONOFF";
                public const string Amplitude = "DM_AMPLITUDE";
                public const string Frequency = "DM_FREQUENCY";
            }
            public static class SJ1
            {
                public const string Enable = "SJ1_ONOFF";
                public const string Amplitude = "SJ1_AMPLITUDE";
                public const string Frequency = "SJ1_FREQUENCY";
                public const string AmplitudePs = "SJ1_AMPLITUDE_PS";
            }
            public static class SJ2
            {
                public const string Enable = "SJ2_ONOFF";
                public const string Mode = "SJ2_MODE";
                public const string Amplitude = "SJ2_AMPLITUDE";
                public const string Frequency = "SJ2_FREQUENCY";
                public const string AmplitudePs = "SJ2_AMPLITUDE_PS";
                public const string BIFrequency = "SJ2_BI_FREQUENCY";
            }
            public static class BUJ
            {
                public const string Enable = "BUJ_ONOFF";
                public const string Prbs = "BUJ_PRBS";
                public const string Amplitude = "BUJ_AMPLITUDE";
                public const string Bitrate = "BUJ_BITRATE";
                public const string Lpf = "BUJ_LPF";
                public const string AmplitudePs = "BUJ_AMPLITUDE_PS";
            }
            public static class RJ
            {
                public const string Enable = "RJ_ONOFF";
                public const string Amplitude = "RJ_AMPLITUDE";
                public const string AmplitudePs = "RJ_AMPLITUDE_PS";
            }
        }
    }
}

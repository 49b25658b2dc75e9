/*
 * Holds the fixed identifiers the plug-in's models use to reach their parameters, grouped into
 * nested static classes. Each firmware entry is a FirmId built from a key string, a command string
 * and a number. Each measurement entry and ED entry is an ApplicationId built from three strings,
 * and the MainApp group also holds plain constant keys. Every field is static readonly or const,
 * so nothing here changes after a class has built its entries. The 0x0Axx numbers run without a
 * gap through the classes in file order, from 0x0A00 in DebugRAM to 0x0AD2 in TrainPcie, which
 * makes 211 entries.
 */
using Framework.SqaAccess;

namespace TrainPCIe.Model
{
    /// <summary>
    /// Names, remote commands and module keys of the plug-in's parameters, one static class a model.
    /// An entry converts to its name where a parameter key is expected.
    /// </summary>
    static class TrainPCIeParameter
    {
        /// <summary>
        /// Measurement results are held as ApplicationId entries. Every command here ends in "?",
        /// and every third argument is an upper-case RESULT_ key. Ber, Bits and Ec come in two
        /// sets: the BerMeasurement ones carry PRG in both command and key, and the Current ones
        /// carry IMM. ClockLoss and SyncLoss have only one form.
        /// </summary>
        public static class BerMeasurement
        {
            /// <summary>
            /// In this class each key string equals its field name, so a key can be found by
            /// searching for the field. That does not hold across the whole file; DeskewSettings
            /// and the debug RAM groups use different keys.
            /// </summary>
            public static readonly ApplicationId BerMeasurementBer = new ApplicationId("BerMeasurementBer", ":CALC:DATA:PRG:ER?", "RESULT_PRG_ER_TOTAL");
            public static readonly ApplicationId BerMeasurementBits = new ApplicationId("BerMeasurementBits", ":CALC:DATA:PRG:CC?", "RESULT_PRG_CC_TOTAL");
            public static readonly ApplicationId BerMeasurementClockLoss = new ApplicationId("BerMeasurementClockLoss", ":CALC:DATA:CLOS?", "RESULT_CLOCKLOSS");
            public static readonly ApplicationId BerMeasurementEc = new ApplicationId("BerMeasurementEc", ":CALC:DATA:PRG:EC?", "RESULT_PRG_EC_TOTAL");
            public static readonly ApplicationId BerMeasurementSyncLoss = new ApplicationId("BerMeasurementSyncLoss", ":CALC:DATA:SLOS?", "RESULT_SYNCLOSS");
            /// <summary>
            /// Inside one entry, the command and the key always share the same PRG or IMM part. For
            /// example, CurrentBer pairs :CALC:DATA:IMM:ER? with RESULT_IMM_ER_TOTAL, while
            /// BerMeasurementBer uses PRG in both places.
            /// </summary>
            public static readonly ApplicationId CurrentBer = new ApplicationId("CurrentBer", ":CALC:DATA:IMM:ER?", "RESULT_IMM_ER_TOTAL");
            public static readonly ApplicationId CurrentBits = new ApplicationId("CurrentBits", ":CALC:DATA:IMM:CC?", "RESULT_IMM_CC_TOTAL");
            public static readonly ApplicationId CurrentEC = new ApplicationId("CurrentEC", ":CALC:DATA:IMM:EC?", "RESULT_IMM_EC_TOTAL");
        }

        /// <summary>
        /// These five entries open the 0x0Axx run at 0x0A00 to 0x0A04. The command text is
        /// "XCMD:0x" followed by the number in eight hex digits, so 0x0A03 becomes
        /// "XCMD:0x00000A03". Every XCMD entry in this file keeps the command and the number in
        /// step.
        /// </summary>
        public static class DebugRAM
        {
            public static readonly FirmId CaptureValid = new FirmId("CaptureValid", "XCMD:0x00000A00", 0x0A00);
            public static readonly FirmId DisplayModule = new FirmId("DisplayModule", "XCMD:0x00000A01", 0x0A01);
            public static readonly FirmId DumpString = new FirmId("DumpString", "XCMD:0x00000A02", 0x0A02);
            public static readonly FirmId StartStop = new FirmId("StartStop", "XCMD:0x00000A03", 0x0A03);
            /// <summary>
            /// The key here is plain "TriggerType", while the Ed and Ppg groups use "EdTriggerType"
            /// and "PpgTriggerType". All three keys therefore stay distinct even though the field
            /// names repeat.
            /// </summary>
            public static readonly FirmId TriggerType = new FirmId("TriggerType", "XCMD:0x00000A04", 0x0A04);
        }

        /// <summary>
        /// The deskew entries sit outside the 0x0Axx run, at 0x0F23 to 0x0F27, and their keys are
        /// upper-case G_DESKEW_ strings instead of copies of the field names. The fields are listed
        /// in name order, so the numbers go 0x0F23, 0x0F27, 0x0F26, 0x0F24, 0x0F25 rather than
        /// ascending.
        /// </summary>
        public static class DeskewSettings
        {
            public static readonly FirmId DeskewRepeatRepMode = new FirmId("G_DESKEW_REPEAT_REP_MODE_ON", "XCMD:0x00000F23", 0x0F23);
            public static readonly FirmId DeskewWaitDbgDskwPowOffWait = new FirmId("G_DESKEW_WAIT_DBG_DSKW_POW_OFF_WAIT", "XCMD:0x00000F27", 0x0F27);
            public static readonly FirmId DeskewWaitDbgDskwStartWait = new FirmId("G_DESKEW_WAIT_DBG_DSKW_START_WAIT", "XCMD:0x00000F26", 0x0F26);
            /// <summary>
            /// Sorted by number, the entries run RepeatRepMode 0x0F23, GthResetWait 0x0F24,
            /// HicClkInTime 0x0F25, StartWait 0x0F26, PowOffWait 0x0F27.
            /// </summary>
            public static readonly FirmId DeskewWaitDbgGthResetWait = new FirmId("G_DESKEW_WAIT_DBG_GTH_RESET_WAIT", "XCMD:0x00000F24", 0x0F24);
            public static readonly FirmId DeskewWaitDbgHicClkInTime = new FirmId("G_DESKEW_WAIT_DBG_HIC_CLK_IN_TIME", "XCMD:0x00000F25", 0x0F25);
        }

        /// <summary>
        /// These twelve entries, 0x0A05 to 0x0A10, follow directly after DebugRAM. The field names
        /// match those in PpgDebugRAM, so code tells the two apart only by the enclosing class. The
        /// Ed and Ppg key prefixes keep the key strings themselves unique.
        /// </summary>
        public static class EdDebugRAM
        {
            /// <summary>
            /// Here field-name order and number order agree, from EdCaptureCompleted at 0x0A05 to
            /// EdTriggerType at 0x0A10.
            /// </summary>
            public static readonly FirmId CaptureCompleted = new FirmId("EdCaptureCompleted", "XCMD:0x00000A05", 0x0A05);
            public static readonly FirmId ManualCapture = new FirmId("EdManualCapture", "XCMD:0x00000A06", 0x0A06);
            /// <summary>
            /// RAM0 to RAM7 take eight consecutive numbers, 0x0A07 to 0x0A0E. The hex step after
            /// 0x0A09 is 0x0A0A, which is why RAM3's number ends in A.
            /// </summary>
            public static readonly FirmId RAM0 = new FirmId("EdRAM0", "XCMD:0x00000A07", 0x0A07);
            public static readonly FirmId RAM1 = new FirmId("EdRAM1", "XCMD:0x00000A08", 0x0A08);
            public static readonly FirmId RAM2 = new FirmId("EdRAM2", "XCMD:0x00000A09", 0x0A09);
            public static readonly FirmId RAM3 = new FirmId("EdRAM3", "XCMD:0x00000A0A", 0x0A0A);
            public static readonly FirmId RAM4 = new FirmId("EdRAM4", "XCMD:0x00000A0B", 0x0A0B);
            public static readonly FirmId RAM5 = new FirmId("EdRAM5", "XCMD:0x00000A0C", 0x0A0C);
            public static readonly FirmId RAM6 = new FirmId("EdRAM6", "XCMD:0x00000A0D", 0x0A0D);
            public static readonly FirmId RAM7 = new FirmId("EdRAM7", "XCMD:0x00000A0E", 0x0A0E);
            public static readonly FirmId TriggerCapture = new FirmId("EdTriggerCapture", "XCMD:0x00000A0F", 0x0A0F);
            public static readonly FirmId TriggerType = new FirmId("EdTriggerType", "XCMD:0x00000A10", 0x0A10);
        }

        /// <summary>
        /// Two link entries, 0x0A11 and 0x0A12, whose keys equal their field names.
        /// </summary>
        public static class LinkCommon
        {
            public static readonly FirmId CurrentLtssmStateRx = new FirmId("CurrentLtssmStateRx", "XCMD:0x00000A11", 0x0A11);
            public static readonly FirmId LinkupSpeed = new FirmId("LinkupSpeed", "XCMD:0x00000A12", 0x0A12);
        }

        /// <summary>
        /// Seven entries, 0x0A13 to 0x0A19, in field-name order. The four LeqSuccessPh entries take
        /// consecutive numbers by phase, from Ph0 at 0x0A16 to Ph3 at 0x0A19.
        /// </summary>
        public static class LinkGen5
        {
            public static readonly FirmId DUTResolvedTxDwnPresetGen5 = new FirmId("DUTResolvedTxDwnPresetGen5", "XCMD:0x00000A13", 0x0A13);
            public static readonly FirmId DUTResolvedTxUpPresetGen5 = new FirmId("DUTResolvedTxUpPresetGen5", "XCMD:0x00000A14", 0x0A14);
            public static readonly FirmId LeqSuccessAllGen5 = new FirmId("LeqSuccessAllGen5", "XCMD:0x00000A15", 0x0A15);
            public static readonly FirmId LeqSuccessPh0Gen5Root = new FirmId("LeqSuccessPh0Gen5Root", "XCMD:0x00000A16", 0x0A16);
            public static readonly FirmId LeqSuccessPh1Gen5 = new FirmId("LeqSuccessPh1Gen5", "XCMD:0x00000A17", 0x0A17);
            public static readonly FirmId LeqSuccessPh2Gen5 = new FirmId("LeqSuccessPh2Gen5", "XCMD:0x00000A18", 0x0A18);
            public static readonly FirmId LeqSuccessPh3Gen5 = new FirmId("LeqSuccessPh3Gen5", "XCMD:0x00000A19", 0x0A19);
        }

        /// <summary>
        /// This is the only group that mixes two command forms. Seven entries use :LTR: commands
        /// with numbers in the 0x0Cxx range, and two use XCMD commands inside the 0x0Axx run. For
        /// the :LTR: entries the number does not appear in the command text, so it cannot be read
        /// off the command the way it can for XCMD entries.
        /// </summary>
        public static class LinkSkpGen3_4
        {
            /// <summary>
            /// The :LTR: numbers are not in field order. Sorted by number they run TxSkpCntGen3_4
            /// 0x0C98, TxDcbalanceCnt 0x0C9A and BlockLock 0x0C9D, then RxSkpCntGen3_4 0x0CE6,
            /// RxDcbalanceCnt 0x0CE8, ErrCntParity 0x0CE9 and ErrCntSyncHeader 0x0CEC.
            /// </summary>
            public static readonly FirmId BlockLock = new FirmId("BlockLock", ":LTR:LINK:BLLK", 0x0C9D);
            public static readonly FirmId ErrCntParity = new FirmId("ErrCntParity", ":LTR:ERRC:PAR", 0x0CE9);
            public static readonly FirmId ErrCntSyncHeader = new FirmId("ErrCntSyncHeader", ":LTR:ERRC:SYNH", 0x0CEC);
            public static readonly FirmId RxDcbalanceCnt = new FirmId("RxDcbalanceCnt", ":LTR:RECV:DCBalanceCnt", 0x0CE8);
            /// <summary>
            /// RxEIEOSCounter and TxEIEOSCounter are listed by name among the :LTR: entries but
            /// numbered in the XCMD run at 0x0A1A and 0x0A1B. They are what keeps the 0x0Axx run
            /// gap-free between LinkGen5 and LinkSkpGen4.
            /// </summary>
            public static readonly FirmId RxEIEOSCounter = new FirmId("RxEIEOSCounter", "XCMD:0x00000A1A", 0x0A1A);
            public static readonly FirmId RxSkpCntGen3_4 = new FirmId("RxSkpCntGen3_4", ":LTR:RECV:SKPC:GEN3_4", 0x0CE6);
            public static readonly FirmId TxDcbalanceCnt = new FirmId("TxDcbalanceCnt", ":LTR:TRAN:DCBC", 0x0C9A);
            public static readonly FirmId TxEIEOSCounter = new FirmId("TxEIEOSCounter", "XCMD:0x00000A1B", 0x0A1B);
            public static readonly FirmId TxSkpCntGen3_4 = new FirmId("TxSkpCntGen3_4", ":LTR:TRAN:SKPC:GEN3_4", 0x0C98);
        }

        /// <summary>
        /// Twelve entries, 0x0A1C to 0x0A27, in an Rx set and a Tx set. The Rx side has
        /// ControlSkpCnt, MarginCrcCnt, MarginParityCnt, MarginPayload, MarginReceiverNumber,
        /// MarginType and MarginUsageModel. The Tx side has the same set without the two error
        /// counts, which makes seven plus five.
        /// </summary>
        public static class LinkSkpGen4
        {
            public static readonly FirmId RxControlSkpCntGen4 = new FirmId("RxXmwoirmZddRqdOqd2", "XCMD:0x00000A1C", 0x0A1C);
            public static readonly FirmId RxMarginCrcCnt = new FirmId("RxMarginCrcCnt", "XCMD:0x00000A1D", 0x0A1D);
            public static readonly FirmId RxMarginParityCnt = new FirmId("RxMarginParityCnt", "XCMD:0x00000A1E", 0x0A1E);
            public static readonly FirmId RxMarginPayload = new FirmId("RxMarginPayload", "XCMD:0x00000A1F", 0x0A1F);
            public static readonly FirmId RxMarginReceiverNumber = new FirmId("RxMarginReceiverNumber", "XCMD:0x00000A20", 0x0A20);
            public static readonly FirmId RxMarginType = new FirmId("RxMarginType", "XCMD:0x00000A21", 0x0A21);
            public static readonly FirmId RxMarginUsageModel = new FirmId("RxMarginUsageModel", "XCMD:0x00000A22", 0x0A22);
            public static readonly FirmId TxControlSkpCntGen4 = new FirmId("TxJoewmqnXqxYffKoo2", "XCMD:0x00000A23", 0x0A23);
            public static readonly FirmId TxMarginPayload = new FirmId("TxMarginPayload", "XCMD:0x00000A24", 0x0A24);
            public static readonly FirmId TxMarginReceiverNumber = new FirmId("TxMarginReceiverNumber", "XCMD:0x00000A25", 0x0A25);
            public static readonly FirmId TxMarginType = new FirmId("TxMarginType", "XCMD:0x00000A26", 0x0A26);
            public static readonly FirmId TxMarginUsageModel = new FirmId("TxMarginUsageModel", "XCMD:0x00000A27", 0x0A27);
        }

        /// <summary>
        /// Nine Rx entries, 0x0A28 to 0x0A30. After 0x0A2F the next number is 0x0A30, so the run
        /// crosses a hex digit boundary between RxPrecodingData and RxPrecodingRequest.
        /// </summary>
        public static class LinkSkpGen5
        {
            public static readonly FirmId RxEnhancedLinkBehaviorControl = new FirmId("RxEnhancedLinkBehaviorControl", "XCMD:0x00000A28", 0x0A28);
            public static readonly FirmId RxModifiedTS = new FirmId("RxModifiedTS", "XCMD:0x00000A29", 0x0A29);
            public static readonly FirmId RxModifiedTSDataParityError = new FirmId("RxModifiedTSDataParityError", "XCMD:0x00000A2A", 0x0A2A);
            public static readonly FirmId RxModifiedTSInformation1 = new FirmId("RxModifiedTSInformation1", "XCMD:0x00000A2B", 0x0A2B);
            public static readonly FirmId RxModifiedTSInformation2 = new FirmId("RxModifiedTSInformation2", "XCMD:0x00000A2C", 0x0A2C);
            public static readonly FirmId RxModifiedTSUsage = new FirmId("RxModifiedTSUsage", "XCMD:0x00000A2D", 0x0A2D);
            public static readonly FirmId RxModifiedVenderID = new FirmId("RxModifiedVenderID", "XCMD:0x00000A2E", 0x0A2E);
            public static readonly FirmId RxPrecodingData = new FirmId("RxPrecodingData", "XCMD:0x00000A2F", 0x0A2F);
            public static readonly FirmId RxPrecodingRequest = new FirmId("RxPrecodingRequest", "XCMD:0x00000A30", 0x0A30);
        }

        /// <summary>
        /// These entries match EdDebugRAM field for field and in the same order: twelve entries
        /// from 0x0A31 to 0x0A3C. Each number is the EdDebugRAM number plus 0x2C; for example, RAM0
        /// is 0x0A07 there and 0x0A33 here.
        /// </summary>
        public static class PpgDebugRAM
        {
            /// <summary>
            /// As in EdDebugRAM, each key carries the group prefix before the field name, so
            /// PpgCaptureCompleted and EdCaptureCompleted stay separate keys.
            /// </summary>
            public static readonly FirmId CaptureCompleted = new FirmId("PpgCaptureCompleted", "XCMD:0x00000A31", 0x0A31);
            public static readonly FirmId ManualCapture = new FirmId("PpgManualCapture", "XCMD:0x00000A32", 0x0A32);
            public static readonly FirmId RAM0 = new FirmId("PpgRAM0", "XCMD:0x00000A33", 0x0A33);
            public static readonly FirmId RAM1 = new FirmId("PpgRAM1", "XCMD:0x00000A34", 0x0A34);
            public static readonly FirmId RAM2 = new FirmId("PpgRAM2", "XCMD:0x00000A35", 0x0A35);
            public static readonly FirmId RAM3 = new FirmId("PpgRAM3", "XCMD:0x00000A36", 0x0A36);
            public static readonly FirmId RAM4 = new FirmId("PpgRAM4", "XCMD:0x00000A37", 0x0A37);
            public static readonly FirmId RAM5 = new FirmId("PpgRAM5", "XCMD:0x00000A38", 0x0A38);
            public static readonly FirmId RAM6 = new FirmId("PpgRAM6", "XCMD:0x00000A39", 0x0A39);
            public static readonly FirmId RAM7 = new FirmId("PpgRAM7", "XCMD:0x00000A3A", 0x0A3A);
            public static readonly FirmId TriggerCapture = new FirmId("PpgTriggerCapture", "XCMD:0x00000A3B", 0x0A3B);
            public static readonly FirmId TriggerType = new FirmId("PpgTriggerType", "XCMD:0x00000A3C", 0x0A3C);
        }

        /// <summary>
        /// Holds one firmware entry, 0x0A3D, and the ModelName constant "TrainPCIe". The TrainPcie
        /// class further down differs from this name only in case, and C# treats the two as
        /// different identifiers.
        /// </summary>
        public static class TrainPCIe
        {
            /// <summary>
            /// At 0x0A3D this entry sits between PpgDebugRAM, which ends at 0x0A3C, and
            /// TrainPCIeSavedCursor at 0x0A3E, so each single-entry class fills one slot of the
            /// run.
            /// </summary>
            public static readonly FirmId LinkLaneLinkLtssmUpstream = new FirmId("LinkLaneLinkLtssmUpstream", "XCMD:0x00000A3D", 0x0A3D);
            /// <summary>
            /// ModelName is const, so its text is copied into the code that reads it at compile
            /// time. Callers built in another assembly keep the old text until they are rebuilt.
            /// Only TrainPCIe, TrainPCIeSavedCursor and TrainPCIeSettingLinkGen4 declare a
            /// ModelName here.
            /// </summary>
            public const string ModelName = "TrainPCIe";
        }

        /// <summary>
        /// One entry, 0x0A3E, plus its ModelName. The constant is listed first, which has no effect
        /// because a const does not depend on field initialization order.
        /// </summary>
        public static class TrainPCIeSavedCursor
        {
            public const string ModelName = "TrainPCIeSavedCursor";
            public static readonly FirmId SavedCursorStrSetGen4 = new FirmId("SavedCursorStrSetGen4", "XCMD:0x00000A3E", 0x0A3E);
        }

        /// <summary>
        /// Gen3 link settings: forty-seven entries from 0x0A3F to 0x0A6D. Most settings come as a
        /// pair whose Firm entry takes the number just below the other; for example,
        /// DUTTxCursorFirmGen3 is 0x0A40 and DUTTxCursorGen3 is 0x0A41. Gen4 and Gen5 repeat the
        /// set with their own suffix. Only Gen3 has DUTRxPresetHintGen3 and HostRxPresetHintGen3,
        /// which is why it holds two entries more than either of them.
        /// </summary>
        public static class TrainPCIeSettingLinkGen3
        {
            /// <summary>
            /// The DUT entries come first, 0x0A3F to 0x0A55. Next come
            /// EqualizationPhase2TimesGen3Root at 0x0A56, the Host entries from 0x0A57 to 0x0A6B,
            /// and finally the two recovery entries at 0x0A6C and 0x0A6D. Gen4 and Gen5 use the
            /// same layout.
            /// </summary>
            public static readonly FirmId DUTRxPresetHintGen3 = new FirmId("DUTRxPresetHintGen3", "XCMD:0x00000A3F", 0x0A3F);
            public static readonly FirmId DUTTxCursorFirmGen3 = new FirmId("DUTTxCursorFirmGen3", "XCMD:0x00000A40", 0x0A40);
            public static readonly FirmId DUTTxCursorGen3 = new FirmId("DUTTxCursorGen3", "XCMD:0x00000A41", 0x0A41);
            public static readonly FirmId DUTTxEQP3CursorFirmGen3 = new FirmId("DUTTxEQP3CursorFirmGen3", "XCMD:0x00000A42", 0x0A42);
            public static readonly FirmId DUTTxEQP3CursorGen3 = new FirmId("DUQAyQFE6DyvvfzCiq9", "XCMD:0x00000A43", 0x0A43);
            public static readonly FirmId DUTTxEQP3FullswingFirmGen3 = new FirmId("DUTTxEQP3FullswingFirmGen3", "XCMD:0x00000A44", 0x0A44);
            public static readonly FirmId DUTTxEQP3FullswingGen3 = new FirmId("DUTTxEQP3FullswingGen3", "XCMD:0x00000A45", 0x0A45);
            public static readonly FirmId DUTTxEQP3PostcursorFirmGen3 = new FirmId("DUTTxEQP3PostcursorFirmGen3", "XCMD:0x00000A46", 0x0A46);
            public static readonly FirmId DUTTxEQP3PostcursorGen3 = new FirmId("DUTTxEQP3PostcursorGen3", "XCMD:0x00000A47", 0x0A47);
            public static readonly FirmId DUTTxEQP3PrecursorFirmGen3 = new FirmId("DUTTxEQP3PrecursorFirmGen3", "XCMD:0x00000A48", 0x0A48);
            public static readonly FirmId DUTTxEQP3PrecursorGen3 = new FirmId("DUTTxEQP3PrecursorGen3", "XCMD:0x00000A49", 0x0A49);
            public static readonly FirmId DUTTxEQP3PresetFirmGen3 = new FirmId("DUTTxEQP3PresetFirmGen3", "XCMD:0x00000A4A", 0x0A4A);
            public static readonly FirmId DUTTxEQP3PresetGen3 = new FirmId("DUDShGCC5YfkqooJgo7", "XCMD:0x00000A4B", 0x0A4B);
            public static readonly FirmId DUTTxFullswingFirmGen3 = new FirmId("DUTTxFullswingFirmGen3", "XCMD:0x00000A4C", 0x0A4C);
            public static readonly FirmId DUTTxFullswingGen3 = new FirmId("DUTTxFullswingGen3", "XCMD:0x00000A4D", 0x0A4D);
            public static readonly FirmId DUTTxPostcursorFirmGen3 = new FirmId("DUTTxPostcursorFirmGen3", "XCMD:0x00000A4E", 0x0A4E);
            public static readonly FirmId DUTTxPostcursorGen3 = new FirmId("DUTTxPostcursorGen3", "XCMD:0x00000A4F", 0x0A4F);
            public static readonly FirmId DUTTxPrecursorFirmGen3 = new FirmId("DUTTxPrecursorFirmGen3", "XCMD:0x00000A50", 0x0A50);
            public static readonly FirmId DUTTxPrecursorGen3 = new FirmId("DUTTxPrecursorGen3", "XCMD:0x00000A51", 0x0A51);
            public static readonly FirmId DUTTxPresetFirmGen3 = new FirmId("DUTTxPresetFirmGen3", "XCMD:0x00000A52", 0x0A52);
            public static readonly FirmId DUTTxPresetGen3 = new FirmId("DUTTxPresetGen3", "XCMD:0x00000A53", 0x0A53);
            public static readonly FirmId DUTUseEQP3PresetGen3 = new FirmId("DUWRglPRO7AshimyRzy2", "XCMD:0x00000A54", 0x0A54);
            public static readonly FirmId DUTUsePresetGen3 = new FirmId("DUTUsePresetGen3", "XCMD:0x00000A55", 0x0A55);
            public static readonly FirmId EqualizationPhase2TimesGen3Root = new FirmId("EqualizationPhase2TimesGen3Root", "XCMD:0x00000A56", 0x0A56);
            /// <summary>
            /// Each number is written out per entry rather than computed. Inserting an entry
            /// mid-run therefore means renumbering every later entry by hand, in both the command
            /// and the number, to keep the run gap-free.
            /// </summary>
            public static readonly FirmId HostRxPresetHintGen3 = new FirmId("HostRxPresetHintGen3", "XCMD:0x00000A57", 0x0A57);
            public static readonly FirmId HostTxCursorFirmGen3 = new FirmId("HostTxCursorFirmGen3", "XCMD:0x00000A58", 0x0A58);
            public static readonly FirmId HostTxCursorGen3 = new FirmId("HostTxCursorGen3", "XCMD:0x00000A59", 0x0A59);
            public static readonly FirmId HostTxEQP2CursorFirmGen3 = new FirmId("HostTxEQP2CursorFirmGen3", "XCMD:0x00000A5A", 0x0A5A);
            public static readonly FirmId HostTxEQP2CursorGen3 = new FirmId("HostTxEQP2CursorGen3", "XCMD:0x00000A5B", 0x0A5B);
            public static readonly FirmId HostTxEQP2FullswingFirmGen3 = new FirmId("HostTxEQP2FullswingFirmGen3", "XCMD:0x00000A5C", 0x0A5C);
            public static readonly FirmId HostTxEQP2FullswingGen3 = new FirmId("HostTxEQP2FullswingGen3", "XCMD:0x00000A5D", 0x0A5D);
            public static readonly FirmId HostTxEQP2PostcursorFirmGen3 = new FirmId("HostTxEQP2PostcursorFirmGen3", "XCMD:0x00000A5E", 0x0A5E);
            public static readonly FirmId HostTxEQP2PostcursorGen3 = new FirmId("HostTxEQP2PostcursorGen3", "XCMD:0x00000A5F", 0x0A5F);
            public static readonly FirmId HostTxEQP2PrecursorFirmGen3 = new FirmId("HostTxEQP2PrecursorFirmGen3", "XCMD:0x00000A60", 0x0A60);
            public static readonly FirmId HostTxEQP2PrecursorGen3 = new FirmId("HostTxEQP2PrecursorGen3", "XCMD:0x00000A61", 0x0A61);
            public static readonly FirmId HostTxEQP2PresetFirmGen3 = new FirmId("HostTxEQP2PresetFirmGen3", "XCMD:0x00000A62", 0x0A62);
            public static readonly FirmId HostTxEQP2PresetGen3 = new FirmId("HostTxEQP2PresetGen3", "XCMD:0x00000A63", 0x0A63);
            public static readonly FirmId HostTxFullswingFirmGen3 = new FirmId("HostTxFullswingFirmGen3", "XCMD:0x00000A64", 0x0A64);
            public static readonly FirmId HostTxFullswingGen3 = new FirmId("HostTxFullswingGen3", "XCMD:0x00000A65", 0x0A65);
            public static readonly FirmId HostTxPostcursorFirmGen3 = new FirmId("HostTxPostcursorFirmGen3", "XCMD:0x00000A66", 0x0A66);
            public static readonly FirmId HostTxPostcursorGen3 = new FirmId("HostTxPostcursorGen3", "XCMD:0x00000A67", 0x0A67);
            public static readonly FirmId HostTxPrecursorFirmGen3 = new FirmId("HostTxPrecursorFirmGen3", "XCMD:0x00000A68", 0x0A68);
            public static readonly FirmId HostTxPrecursorGen3 = new FirmId("HostTxPrecursorGen3", "XCMD:0x00000A69", 0x0A69);
            public static readonly FirmId HostTxPresetFirmGen3 = new FirmId("HostTxPresetFirmGen3", "XCMD:0x00000A6A", 0x0A6A);
            public static readonly FirmId HostTxPresetGen3 = new FirmId("HostTxPresetGen3", "XCMD:0x00000A6B", 0x0A6B);
            public static readonly FirmId SkpRecoveryEqPh2_3G3 = new FirmId("SkpRecoveryEqPh2_3G3", "XCMD:0x00000A6C", 0x0A6C);
            public static readonly FirmId TryCntRecoveryEqPh3G3 = new FirmId("TrkNbpWnqqjgsvCuFa9J4", "XCMD:0x00000A6D", 0x0A6D);
        }

        /// <summary>
        /// Gen4 link settings: forty-five entries from 0x0A6E to 0x0A9A, the same pairs as Gen3
        /// minus the two RxPresetHint entries. Because those two are missing, the step from Gen3 is
        /// not constant. DUTTxCursorGen3 0x0A41 to DUTTxCursorGen4 0x0A6F is a step of 0x2E, while
        /// HostTxCursorGen3 0x0A59 to HostTxCursorGen4 0x0A86 is a step of 0x2D.
        /// </summary>
        public static class TrainPCIeSettingLinkGen4
        {
            public static readonly FirmId DUTTxCursorFirmGen4 = new FirmId("DUTTxCursorFirmGen4", "XCMD:0x00000A6E", 0x0A6E);
            public static readonly FirmId DUTTxCursorGen4 = new FirmId("DUTTxCursorGen4", "XCMD:0x00000A6F", 0x0A6F);
            public static readonly FirmId DUTTxEQP3CursorFirmGen4 = new FirmId("DUTTxEQP3CursorFirmGen4", "XCMD:0x00000A70", 0x0A70);
            public static readonly FirmId DUTTxEQP3CursorGen4 = new FirmId("DULLdSHV9MgzlchZso0", "XCMD:0x00000A71", 0x0A71);
            public static readonly FirmId DUTTxEQP3FullswingFirmGen4 = new FirmId("DUTTxEQP3FullswingFirmGen4", "XCMD:0x00000A72", 0x0A72);
            public static readonly FirmId DUTTxEQP3FullswingGen4 = new FirmId("DUTTxEQP3FullswingGen4", "XCMD:0x00000A73", 0x0A73);
            public static readonly FirmId DUTTxEQP3PostcursorFirmGen4 = new FirmId("DUTTxEQP3PostcursorFirmGen4", "XCMD:0x00000A74", 0x0A74);
            public static readonly FirmId DUTTxEQP3PostcursorGen4 = new FirmId("DUTTxEQP3PostcursorGen4", "XCMD:0x00000A75", 0x0A75);
            public static readonly FirmId DUTTxEQP3PrecursorFirmGen4 = new FirmId("DUTTxEQP3PrecursorFirmGen4", "XCMD:0x00000A76", 0x0A76);
            public static readonly FirmId DUTTxEQP3PrecursorGen4 = new FirmId("DUTTxEQP3PrecursorGen4", "XCMD:0x00000A77", 0x0A77);
            public static readonly FirmId DUTTxEQP3PresetFirmGen4 = new FirmId("DUTTxEQP3PresetFirmGen4", "XCMD:0x00000A78", 0x0A78);
            public static readonly FirmId DUTTxEQP3PresetGen4 = new FirmId("DUXSbHJQ1LqlffaGmo1", "XCMD:0x00000A79", 0x0A79);
            public static readonly FirmId DUTTxFullswingFirmGen4 = new FirmId("DUTTxFullswingFirmGen4", "XCMD:0x00000A7A", 0x0A7A);
            public static readonly FirmId DUTTxFullswingGen4 = new FirmId("DUTTxFullswingGen4", "XCMD:0x00000A7B", 0x0A7B);
            public static readonly FirmId DUTTxPostcursorFirmGen4 = new FirmId("DUTTxPostcursorFirmGen4", "XCMD:0x00000A7C", 0x0A7C);
            public static readonly FirmId DUTTxPostcursorGen4 = new FirmId("DUTTxPostcursorGen4", "XCMD:0x00000A7D", 0x0A7D);
            public static readonly FirmId DUTTxPrecursorFirmGen4 = new FirmId("DUTTxPrecursorFirmGen4", "XCMD:0x00000A7E", 0x0A7E);
            public static readonly FirmId DUTTxPrecursorGen4 = new FirmId("DUTTxPrecursorGen4", "XCMD:0x00000A7F", 0x0A7F);
            public static readonly FirmId DUTTxPresetFirmGen4 = new FirmId("DUTTxPresetFirmGen4", "XCMD:0x00000A80", 0x0A80);
            public static readonly FirmId DUTTxPresetGen4 = new FirmId("DUTTxPresetGen4", "XCMD:0x00000A81", 0x0A81);
            public static readonly FirmId DUTUseEQP3PresetGen4 = new FirmId("DUKTbyRKW5QoitnvPds9", "XCMD:0x00000A82", 0x0A82);
            public static readonly FirmId DUTUsePresetGen4 = new FirmId("DUTUsePresetGen4", "XCMD:0x00000A83", 0x0A83);
            public static readonly FirmId EqualizationPhase2TimesGen4Root = new FirmId("EqualizationPhase2TimesGen4Root", "XCMD:0x00000A84", 0x0A84);
            public static readonly FirmId HostTxCursorFirmGen4 = new FirmId("HostTxCursorFirmGen4", "XCMD:0x00000A85", 0x0A85);
            public static readonly FirmId HostTxCursorGen4 = new FirmId("HostTxCursorGen4", "XCMD:0x00000A86", 0x0A86);
            public static readonly FirmId HostTxEQP2CursorFirmGen4 = new FirmId("HostTxEQP2CursorFirmGen4", "XCMD:0x00000A87", 0x0A87);
            public static readonly FirmId HostTxEQP2CursorGen4 = new FirmId("HostTxEQP2CursorGen4", "XCMD:0x00000A88", 0x0A88);
            public static readonly FirmId HostTxEQP2FullswingFirmGen4 = new FirmId("HostTxEQP2FullswingFirmGen4", "XCMD:0x00000A89", 0x0A89);
            public static readonly FirmId HostTxEQP2FullswingGen4 = new FirmId("HostTxEQP2FullswingGen4", "XCMD:0x00000A8A", 0x0A8A);
            public static readonly FirmId HostTxEQP2PostcursorFirmGen4 = new FirmId("HostTxEQP2PostcursorFirmGen4", "XCMD:0x00000A8B", 0x0A8B);
            public static readonly FirmId HostTxEQP2PostcursorGen4 = new FirmId("HostTxEQP2PostcursorGen4", "XCMD:0x00000A8C", 0x0A8C);
            public static readonly FirmId HostTxEQP2PrecursorFirmGen4 = new FirmId("HostTxEQP2PrecursorFirmGen4", "XCMD:0x00000A8D", 0x0A8D);
            public static readonly FirmId HostTxEQP2PrecursorGen4 = new FirmId("HostTxEQP2PrecursorGen4", "XCMD:0x00000A8E", 0x0A8E);
            public static readonly FirmId HostTxEQP2PresetFirmGen4 = new FirmId("HostTxEQP2PresetFirmGen4", "XCMD:0x00000A8F", 0x0A8F);
            public static readonly FirmId HostTxEQP2PresetGen4 = new FirmId("HostTxEQP2PresetGen4", "XCMD:0x00000A90", 0x0A90);
            public static readonly FirmId HostTxFullswingFirmGen4 = new FirmId("HostTxFullswingFirmGen4", "XCMD:0x00000A91", 0x0A91);
            public static readonly FirmId HostTxFullswingGen4 = new FirmId("HostTxFullswingGen4", "XCMD:0x00000A92", 0x0A92);
            public static readonly FirmId HostTxPostcursorFirmGen4 = new FirmId("HostTxPostcursorFirmGen4", "XCMD:0x00000A93", 0x0A93);
            public static readonly FirmId HostTxPostcursorGen4 = new FirmId("HostTxPostcursorGen4", "XCMD:0x00000A94", 0x0A94);
            public static readonly FirmId HostTxPrecursorFirmGen4 = new FirmId("HostTxPrecursorFirmGen4", "XCMD:0x00000A95", 0x0A95);
            public static readonly FirmId HostTxPrecursorGen4 = new FirmId("HostTxPrecursorGen4", "XCMD:0x00000A96", 0x0A96);
            public static readonly FirmId HostTxPresetFirmGen4 = new FirmId("HostTxPresetFirmGen4", "XCMD:0x00000A97", 0x0A97);
            public static readonly FirmId HostTxPresetGen4 = new FirmId("HostTxPresetGen4", "XCMD:0x00000A98", 0x0A98);
            /// <summary>
            /// Gen4 is the only link-settings class with a ModelName. It is placed in name order,
            /// between HostTxPresetGen4 and SkpRecoveryEqPh2_3G4.
            /// </summary>
            public const string ModelName = "TrainPCIeSettingLinkGen4";
            public static readonly FirmId SkpRecoveryEqPh2_3G4 = new FirmId("SkpRecoveryEqPh2_3G4", "XCMD:0x00000A99", 0x0A99);
            public static readonly FirmId TryCntRecoveryEqPh3G4 = new FirmId("TrtLlgRmlzsbmfVbVq6E5", "XCMD:0x00000A9A", 0x0A9A);
        }

        /// <summary>
        /// Gen5 link settings: forty-five entries from 0x0A9B to 0x0AC7, with the same field set as
        /// Gen4. Each number is exactly 0x2D above its Gen4 counterpart; for example,
        /// DUTTxCursorGen4 is 0x0A6F and DUTTxCursorGen5 is 0x0A9C. Unlike Gen4, this class has no
        /// ModelName.
        /// </summary>
        public static class TrainPCIeSettingLinkGen5
        {
            public static readonly FirmId DUTTxCursorFirmGen5 = new FirmId("DUTTxCursorFirmGen5", "XCMD:0x00000A9B", 0x0A9B);
            public static readonly FirmId DUTTxCursorGen5 = new FirmId("DUTTxCursorGen5", "XCMD:0x00000A9C", 0x0A9C);
            public static readonly FirmId DUTTxEQP3CursorFirmGen5 = new FirmId("DUTTxEQP3CursorFirmGen5", "XCMD:0x00000A9D", 0x0A9D);
            public static readonly FirmId DUTTxEQP3CursorGen5 = new FirmId("DUKXbSJX0NngwesXlv3", "XCMD:0x00000A9E", 0x0A9E);
            public static readonly FirmId DUTTxEQP3FullswingFirmGen5 = new FirmId("DUTTxEQP3FullswingFirmGen5", "XCMD:0x00000A9F", 0x0A9F);
            public static readonly FirmId DUTTxEQP3FullswingGen5 = new FirmId("DUTTxEQP3FullswingGen5", "XCMD:0x00000AA0", 0x0AA0);
            public static readonly FirmId DUTTxEQP3PostcursorFirmGen5 = new FirmId("DUTTxEQP3PostcursorFirmGen5", "XCMD:0x00000AA1", 0x0AA1);
            public static readonly FirmId DUTTxEQP3PostcursorGen5 = new FirmId("DUTTxEQP3PostcursorGen5", "XCMD:0x00000AA2", 0x0AA2);
            public static readonly FirmId DUTTxEQP3PrecursorFirmGen5 = new FirmId("DUTTxEQP3PrecursorFirmGen5", "XCMD:0x00000AA3", 0x0AA3);
            public static readonly FirmId DUTTxEQP3PrecursorGen5 = new FirmId("DUTTxEQP3PrecursorGen5", "XCMD:0x00000AA4", 0x0AA4);
            public static readonly FirmId DUTTxEQP3PresetFirmGen5 = new FirmId("DUTTxEQP3PresetFirmGen5", "XCMD:0x00000AA5", 0x0AA5);
            public static readonly FirmId DUTTxEQP3PresetGen5 = new FirmId("DUXQqFSV4PnsmvzUjq2", "XCMD:0x00000AA6", 0x0AA6);
            public static readonly FirmId DUTTxFullswingFirmGen5 = new FirmId("DUTTxFullswingFirmGen5", "XCMD:0x00000AA7", 0x0AA7);
            public static readonly FirmId DUTTxFullswingGen5 = new FirmId("DUTTxFullswingGen5", "XCMD:0x00000AA8", 0x0AA8);
            public static readonly FirmId DUTTxPostcursorFirmGen5 = new FirmId("DUTTxPostcursorFirmGen5", "XCMD:0x00000AA9", 0x0AA9);
            public static readonly FirmId DUTTxPostcursorGen5 = new FirmId("DUTTxPostcursorGen5", "XCMD:0x00000AAA", 0x0AAA);
            public static readonly FirmId DUTTxPrecursorFirmGen5 = new FirmId("DUTTxPrecursorFirmGen5", "XCMD:0x00000AAB", 0x0AAB);
            public static readonly FirmId DUTTxPrecursorGen5 = new FirmId("DUTTxPrecursorGen5", "XCMD:0x00000AAC", 0x0AAC);
            public static readonly FirmId DUTTxPresetFirmGen5 = new FirmId("DUTTxPresetFirmGen5", "XCMD:0x00000AAD", 0x0AAD);
            public static readonly FirmId DUTTxPresetGen5 = new FirmId("DUTTxPresetGen5", "XCMD:0x00000AAE", 0x0AAE);
            public static readonly FirmId DUTUseEQP3PresetGen5 = new FirmId("DUXMcmWQK4WnzatmUbj5", "XCMD:0x00000AAF", 0x0AAF);
            public static readonly FirmId DUTUsePresetGen5 = new FirmId("DUTUsePresetGen5", "XCMD:0x00000AB0", 0x0AB0);
            public static readonly FirmId EqualizationPhase2TimesGen5Root = new FirmId("EqualizationPhase2TimesGen5Root", "XCMD:0x00000AB1", 0x0AB1);
            public static readonly FirmId HostTxCursorFirmGen5 = new FirmId("HostTxCursorFirmGen5", "XCMD:0x00000AB2", 0x0AB2);
            public static readonly FirmId HostTxCursorGen5 = new FirmId("HostTxCursorGen5", "XCMD:0x00000AB3", 0x0AB3);
            public static readonly FirmId HostTxEQP2CursorFirmGen5 = new FirmId("HostTxEQP2CursorFirmGen5", "XCMD:0x00000AB4", 0x0AB4);
            public static readonly FirmId HostTxEQP2CursorGen5 = new FirmId("HostTxEQP2CursorGen5", "XCMD:0x00000AB5", 0x0AB5);
            public static readonly FirmId HostTxEQP2FullswingFirmGen5 = new FirmId("HostTxEQP2FullswingFirmGen5", "XCMD:0x00000AB6", 0x0AB6);
            public static readonly FirmId HostTxEQP2FullswingGen5 = new FirmId("HostTxEQP2FullswingGen5", "XCMD:0x00000AB7", 0x0AB7);
            public static readonly FirmId HostTxEQP2PostcursorFirmGen5 = new FirmId("HostTxEQP2PostcursorFirmGen5", "XCMD:0x00000AB8", 0x0AB8);
            public static readonly FirmId HostTxEQP2PostcursorGen5 = new FirmId("HostTxEQP2PostcursorGen5", "XCMD:0x00000AB9", 0x0AB9);
            public static readonly FirmId HostTxEQP2PrecursorFirmGen5 = new FirmId("HostTxEQP2PrecursorFirmGen5", "XCMD:0x00000ABA", 0x0ABA);
            public static readonly FirmId HostTxEQP2PrecursorGen5 = new FirmId("HostTxEQP2PrecursorGen5", "XCMD:0x00000ABB", 0x0ABB);
            public static readonly FirmId HostTxEQP2PresetFirmGen5 = new FirmId("HostTxEQP2PresetFirmGen5", "XCMD:0x00000ABC", 0x0ABC);
            public static readonly FirmId HostTxEQP2PresetGen5 = new FirmId("HostTxEQP2PresetGen5", "XCMD:0x00000ABD", 0x0ABD);
            public static readonly FirmId HostTxFullswingFirmGen5 = new FirmId("HostTxFullswingFirmGen5", "XCMD:0x00000ABE", 0x0ABE);
            public static readonly FirmId HostTxFullswingGen5 = new FirmId("HostTxFullswingGen5", "XCMD:0x00000ABF", 0x0ABF);
            public static readonly FirmId HostTxPostcursorFirmGen5 = new FirmId("HostTxPostcursorFirmGen5", "XCMD:0x00000AC0", 0x0AC0);
            public static readonly FirmId HostTxPostcursorGen5 = new FirmId("HostTxPostcursorGen5", "XCMD:0x00000AC1", 0x0AC1);
            public static readonly FirmId HostTxPrecursorFirmGen5 = new FirmId("HostTxPrecursorFirmGen5", "XCMD:0x00000AC2", 0x0AC2);
            public static readonly FirmId HostTxPrecursorGen5 = new FirmId("HostTxPrecursorGen5", "XCMD:0x00000AC3", 0x0AC3);
            public static readonly FirmId HostTxPresetFirmGen5 = new FirmId("HostTxPresetFirmGen5", "XCMD:0x00000AC4", 0x0AC4);
            public static readonly FirmId HostTxPresetGen5 = new FirmId("HostTxPresetGen5", "XCMD:0x00000AC5", 0x0AC5);
            public static readonly FirmId SkpRecoveryEqPh2_3G5 = new FirmId("SkpRecoveryEqPh2_3G5", "XCMD:0x00000AC6", 0x0AC6);
            public static readonly FirmId TryCntRecoveryEqPh3G5 = new FirmId("TriNyfUbrhtxwsHyPf3J3", "XCMD:0x00000AC7", 0x0AC7);
        }

        /// <summary>
        /// Eleven entries close the 0x0Axx run, from 0x0AC8 to 0x0AD2. The next new XCMD entry
        /// would take 0x0AD3.
        /// </summary>
        public static class TrainPcie
        {
            public static readonly FirmId EnhancedLinkBehaviorControlGen5 = new FirmId("EnhancedLinkBehaviorControlGen5", "XCMD:0x00000AC8", 0x0AC8);
            public static readonly FirmId PrecodingOnOff = new FirmId("PrecodingOnOff", "XCMD:0x00000AC9", 0x0AC9);
            public static readonly FirmId RxPrecodingOnOff = new FirmId("RxPrecodingOnOff", "XCMD:0x00000ACA", 0x0ACA);
            public static readonly FirmId TimeoutPhase2_Genx = new FirmId("TimeoutPhase2_Genx", "XCMD:0x00000ACB", 0x0ACB);
            public static readonly FirmId TimeoutPhase3_Genx = new FirmId("TimeoutPhase3_Genx", "XCMD:0x00000ACC", 0x0ACC);
            public static readonly FirmId TransmitMCPInLoopback = new FirmId("TransmitMCPInLoopback", "XCMD:0x00000ACD", 0x0ACD);
            public static readonly FirmId TxPrecodingOnOff = new FirmId("TxPrecodingOnOff", "XCMD:0x00000ACE", 0x0ACE);
            /// <summary>
            /// The four s_ fields keep lower-case names that match their keys exactly, unlike the
            /// rest of the file's field naming.
            /// </summary>
            public static readonly FirmId s_dut_compliance = new FirmId("s_dut_compliance", "XCMD:0x00000ACF", 0x0ACF);
            public static readonly FirmId s_invsh_threshold = new FirmId("s_invsh_threshold", "XCMD:0x00000AD0", 0x0AD0);
            public static readonly FirmId s_ltssm_detect_lockcnt = new FirmId("s_ltssm_detect_lockcnt", "XCMD:0x00000AD1", 0x0AD1);
            public static readonly FirmId s_sos_soft_decision = new FirmId("s_sos_soft_decision", "XCMD:0x00000AD2", 0x0AD2);
        }

        /// <summary>
        /// Keys of the main application's parameters (SQA server), by module.
        /// </summary>
        public static class MainApp
        {
            /// <summary>
            /// PPG, CM, DM, SJ1, SJ2, BUJ and RJ hold bare key strings with no command or number,
            /// unlike the FirmId and ApplicationId entries above. Only ED uses ApplicationId
            /// objects.
            /// </summary>
            public static class PPG
            {
                /// <summary>
                /// Most keys here begin with their module's name, such as CM_ or RJ_. The PPG keys
                /// begin with OUT_ or SSC_ instead, so the prefix cannot be relied on when
                /// searching for a module's keys.
                /// </summary>
                public const string Amplitude = "OUT_DAMPLITUDE";
                public const string Ssc = "SSC_ONOFF";
                public const string Delay = "OUT_DELAY";
            }
            public static class ED
            {
                /// <summary>
                /// The ED commands have no trailing "?", unlike those in BerMeasurement. Each key
                /// is the upper-case AUTO_TUNE_ form of its field name, so AutoTuneState maps to
                /// AUTO_TUNE_STATE.
                /// </summary>
                public static readonly ApplicationId AutoTuneState = new ApplicationId("AutoTuneState", ":SENS:AUT:STAT", "AUTO_TUNE_STATE");
                public static readonly ApplicationId AutoTuneExecute = new ApplicationId("AutoTuneExecute", ":SENS:AUT:EXEC", "AUTO_TUNE_EXECUTE");
                public static readonly ApplicationId AutoTuneReset = new ApplicationId("AutoTuneReset", ":SENS:AUT:RES", "AUTO_TUNE_RESET");
            }
            /// <summary>
            /// CM is the only group with two frequency keys and a CM_BAND key. DM has a single
            /// Frequency key next to its Enable and Amplitude keys.
            /// </summary>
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
            /// <summary>
            /// SJ1 and SJ2 share Enable, Amplitude, Frequency and AmplitudePs, differing only in
            /// the SJ1_ or SJ2_ prefix. SJ2 adds Mode and BIFrequency.
            /// </summary>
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
            /// <summary>
            /// Like SJ1 and SJ2, BUJ and RJ pair an Amplitude key with an AmplitudePs key, while CM
            /// and DM have only Amplitude. RJ is the smallest group, with three keys.
            /// </summary>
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

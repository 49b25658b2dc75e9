/*
 * Defines, as static read-only fields grouped into nested static classes, the identifiers TrainUSB
 * uses for instrument settings and results. FirmId entries pair a name with a command string and a
 * number, and ApplicationId entries pair a name with a colon-separated command path and an
 * upper-case key. Several groups also build per-lane names by appending "_Lane0" or "_Lane1" to an
 * entry's Name, and the timeout group builds "_Gen1" and "_Gen2" names the same way. The fields
 * are assigned once, during type initialization, in declaration order.
 */
using Framework;

namespace TrainUSB.Model
{
    /// <summary>
    /// TrainUSBで使用する保存先パラメータその他パラメータを定義するクラス
    /// </summary>
    static class TrainUSBParameter
    {
        #region Deskew Setting
        /// <summary>
        /// Groups five FirmId entries whose command string is "XCMD:0x" followed by eight hex
        /// digits. The same value is repeated as the numeric argument, and no lane or rate names
        /// are derived from them.
        /// </summary>
        public static class DeskewSettings
        {
            /// <summary>
            /// The hex in the command string and the numeric argument carry the same value
            /// (0x00000F23 and 0x0F23). Both are passed to FirmId separately, so when adding an
            /// entry keep the two in step.
            /// </summary>
            public static readonly FirmId DeskewRepeatRepMode = new FirmId("G_DESKEW_REPEAT_REP_MODE_ON", "XCMD:0x00000F23", 0x0F23);
            public static readonly FirmId DeskewWaitDbgGthResetWait = new FirmId("G_DESKEW_WAIT_DBG_GTH_RESET_WAIT", "XCMD:0x00000F24", 0x0F24);
            public static readonly FirmId DeskewWaitDbgHicClkInTime = new FirmId("G_DESKEW_WAIT_DBG_HIC_CLK_IN_TIME", "XCMD:0x00000F25", 0x0F25);
            public static readonly FirmId DeskewWaitDbgDskwStartWait = new FirmId("G_DESKEW_WAIT_DBG_DSKW_START_WAIT", "XCMD:0x00000F26", 0x0F26);
            public static readonly FirmId DeskewWaitDbgDskwPowOffWait = new FirmId("G_DESKEW_WAIT_DBG_DSKW_POW_OFF_WAIT", "XCMD:0x00000F27", 0x0F27);
        }
        #endregion

        #region CTLE Setting
        /// <summary>
        /// Holds two ApplicationId entries with Lane0 and Lane1 names built from them, plus a
        /// sync-mode name that is a bare string.
        /// </summary>
        public static class CTLE
        {
            /// <summary>
            /// Each ApplicationId takes a name, a command path and a key, in that order, as in
            /// every other group of this class.
            /// </summary>
            public static readonly ApplicationId SetCTLE = new ApplicationId("SetCTLE", ":INP:DATA:EQU:SET", "INPUT_DATA_CTLE_EQU_SETTING");
            public static readonly ApplicationId SetCTLEValue = new ApplicationId("SetCTLEValue", ":INP:DATA:EQU:AMPL", "INPUT_DATA_CTLE_EQU_AMP");

            /// <summary>
            /// Static field initializers run in textual order, so these names need SetCTLE and
            /// SetCTLEValue declared above them. If a line were moved above its entry, the entry
            /// would still be null when read, and first access to the class would throw a
            /// TypeInitializationException. For a Name of "SetCTLE" this line yields
            /// "SetCTLE_Lane0".
            /// </summary>
            public static readonly string SetCTLE_Lane0 = string.Concat(SetCTLE.Name, "_Lane0");
            public static readonly string SetCTLEValue_Lane0 = string.Concat(SetCTLEValue.Name, "_Lane0");

            /// <summary>
            /// The Lane1 names mirror the Lane0 names one for one and differ only in the suffix.
            /// </summary>
            public static readonly string SetCTLE_Lane1 = string.Concat(SetCTLE.Name, "_Lane1");
            public static readonly string SetCTLEValue_Lane1 = string.Concat(SetCTLEValue.Name, "_Lane1");

            /// <summary>
            /// Unlike its neighbours, this is a literal string with no ApplicationId behind it and
            /// no lane variants. No command path or key is tied to it in this class.
            /// </summary>
            public static readonly string SetCTLESyncMode = "SetCTLESyncMode";
        }
        #endregion

        #region LTSSMConfig Setting PPG Output
        /// <summary>
        /// Holds four ApplicationId entries for PPG output, each with Lane0 and Lane1 names. It
        /// also holds one display entry that gets no lane names.
        /// </summary>
        public static class LTSSMConfig_PPGOutput
        {
            public static readonly ApplicationId PpgLevelGuard = new ApplicationId("PpgOutputLevelGuard", ":OUTP:DATA:LEVG", "OUT_DLGUARD");
            /// <summary>
            /// This command path and the jitter-input one begin with ":NoCondCheck" before the
            /// ":OUTP:DATA" part. The prefix is part of the string handed to ApplicationId, so
            /// removing it changes the value the entry carries.
            /// </summary>
            public static readonly ApplicationId PpgOutputDataDefInterface = new ApplicationId("PpgOutputDataDefInterface", ":NoCondCheck:OUTP:DATA:LEV", "OUT_DDEF_INTERF");
            public static readonly ApplicationId PpgOutputDataAmplitude = new ApplicationId("PpgOutputDataAmplitude", ":OUTP:DATA:AMPL", "OUT_DAMPLITUDE");
            public static readonly ApplicationId PpgOutputJitterInput = new ApplicationId("PpgOutputJitterInput", ":NoCondCheck:OUTP:DATA:JINP", "OUT_JITTERINPUT");

            /// <summary>
            /// Uses the same suffix scheme as CTLE. Order matters here too, because each line reads
            /// the Name of an entry declared above it.
            /// </summary>
            public static readonly string PpgLevelGuard_Lane0 = string.Concat(PpgLevelGuard.Name, "_Lane0");
            public static readonly string PpgOutputDataDefInterface_Lane0 = string.Concat(PpgOutputDataDefInterface.Name, "_Lane0");
            public static readonly string PpgOutputDataAmplitude_Lane0 = string.Concat(PpgOutputDataAmplitude.Name, "_Lane0");
            public static readonly string PpgOutputJitterInput_Lane0 = string.Concat(PpgOutputJitterInput.Name, "_Lane0");

            public static readonly string PpgLevelGuard_Lane1 = string.Concat(PpgLevelGuard.Name, "_Lane1");
            public static readonly string PpgOutputDataDefInterface_Lane1 = string.Concat(PpgOutputDataDefInterface.Name, "_Lane1");
            public static readonly string PpgOutputDataAmplitude_Lane1 = string.Concat(PpgOutputDataAmplitude.Name, "_Lane1");
            public static readonly string PpgOutputJitterInput_Lane1 = string.Concat(PpgOutputJitterInput.Name, "_Lane1");

            /// <summary>
            /// This entry and LinkSkpCustomDisplay in the ED input group are the only ones whose
            /// command path is ":dummy". Neither gets lane names.
            /// </summary>
            public static readonly ApplicationId LtssmAuxOutputTriggerDisplay = new ApplicationId("LtssmAuxOutputTriggerDisplay", ":dummy", "PCI_LTSSM_AUXOUT_TRG_DISPLAY");
        }
        #endregion

        #region LTSSMConfig Setting PPG Emphasis
        /// <summary>
        /// Holds ten ApplicationId entries: an on/off switch, three pre-cursor settings and six
        /// post-cursor settings. The cursor number appears both in the command path (CURS1 to
        /// CURS6) and in the key, and this group derives no lane names.
        /// </summary>
        public static class LTSSMConfig_PPGEmphasis
        {
            public static readonly ApplicationId PpgEmphasisOnOff = new ApplicationId("PpgEmphasisOnOff", ":SOUR:EMPH:ENAB", "EMP_EMPHASIS_ONOFF");
            public static readonly ApplicationId PpgDeemphasisPreCursor3 = new ApplicationId("PpgDeemphasisPreCursor3", ":SOUR:EMPH:PRE:CURS3", "EMP_DE_PRE_CURSOR3_DB");
            public static readonly ApplicationId PpgDeemphasisPreCursor2 = new ApplicationId("PpgDeemphasisPreCursor2", ":SOUR:EMPH:PRE:CURS2", "EMP_DE_PRE_CURSOR2_DB");
            public static readonly ApplicationId PpgDeemphasisPreCursor1 = new ApplicationId("PpgDeemphasisPreCursor1", ":SOUR:EMPH:PRE:CURS1", "EMP_DE_PRE_CURSOR1_DB");
            public static readonly ApplicationId PpgDeemphasisPostCursor1 = new ApplicationId("PpgDeemphasisPostCursor1", ":SOUR:EMPH:POST:CURS1", "EMP_DE_POST_CURSOR1_DB");
            public static readonly ApplicationId PpgDeemphasisPostCursor2 = new ApplicationId("PpgDeemphasisPostCursor2", ":SOUR:EMPH:POST:CURS2", "EMP_DE_POST_CURSOR2_DB");
            public static readonly ApplicationId PpgDeemphasisPostCursor3 = new ApplicationId("PpgDeemphasisPostCursor3", ":SOUR:EMPH:POST:CURS3", "EMP_DE_POST_CURSOR3_DB");
            public static readonly ApplicationId PpgDeemphasisPostCursor4 = new ApplicationId("PpgDeemphasisPostCursor4", ":SOUR:EMPH:POST:CURS4", "EMP_DE_POST_CURSOR4_DB");
            public static readonly ApplicationId PpgDeemphasisPostCursor5 = new ApplicationId("PpgDeemphasisPostCursor5", ":SOUR:EMPH:POST:CURS5", "EMP_DE_POST_CURSOR5_DB");
            public static readonly ApplicationId PpgDeemphasisPostCursor6 = new ApplicationId("PpgDeemphasisPostCursor6", ":SOUR:EMPH:POST:CURS6", "EMP_DE_POST_CURSOR6_DB");
        }
        #endregion

        #region LTSSMConfig Setting ED Input
        /// <summary>
        /// Holds six ApplicationId entries for ED input, each given Lane0 and Lane1 names. It also
        /// holds one display entry without lane names.
        /// </summary>
        public static class LTSSMConfig_EDInput
        {
            public static readonly ApplicationId EdInputInterface = new ApplicationId("EdInputInterface", ":INP:DATA:INT", "INPUT_DATA_AMPLIFIERS");
            public static readonly ApplicationId EdInputDifferential = new ApplicationId("EdInputDifferential", ":INP:DATA:DIFF", "INPUT_DATA_AMPLIFIERS_DIFFERENTIAL");
            /// <summary>
            /// EdInputThresholdData and EdInputThresholdXData share the command path
            /// ":INP:DATA:THR" and differ only in name and key. The key, not the path, is what
            /// tells them apart.
            /// </summary>
            public static readonly ApplicationId EdInputThresholdData = new ApplicationId("EdInputThresholdData", ":INP:DATA:THR", "INPUT_DATA_DATATHRESHOLD");
            public static readonly ApplicationId EdInputThresholdXData = new ApplicationId("EdInputThresholdXData", ":INP:DATA:THR", "INPUT_DATA_XDATATHRESHOLD");
            public static readonly ApplicationId EdInputTerminationCond = new ApplicationId("EdInputTerminationCond", ":INP:DATA:TERM", "INPUT_DATA_TERMINATIONCOND");
            public static readonly ApplicationId EdClockJitterInput = new ApplicationId("EdClockJitterInput", ":INP:CLOC:JINP", "INPUT_CLOCK_JITTER_INPUT");

            /// <summary>
            /// Lane0 and then Lane1 names follow in the same order as the six entries above. For a
            /// Name of "EdInputInterface" the two results are "EdInputInterface_Lane0" and
            /// "EdInputInterface_Lane1".
            /// </summary>
            public static readonly string EdInputInterface_Lane0 = string.Concat(EdInputInterface.Name, "_Lane0");
            public static readonly string EdInputDifferential_Lane0 = string.Concat(EdInputDifferential.Name, "_Lane0");
            public static readonly string EdInputThresholdData_Lane0 = string.Concat(EdInputThresholdData.Name, "_Lane0");
            public static readonly string EdInputThresholdXData_Lane0 = string.Concat(EdInputThresholdXData.Name, "_Lane0");
            public static readonly string EdInputTerminationCond_Lane0 = string.Concat(EdInputTerminationCond.Name, "_Lane0");
            public static readonly string EdClockJitterInput_Lane0 = string.Concat(EdClockJitterInput.Name, "_Lane0");

            public static readonly string EdInputInterface_Lane1 = string.Concat(EdInputInterface.Name, "_Lane1");
            public static readonly string EdInputDifferential_Lane1 = string.Concat(EdInputDifferential.Name, "_Lane1");
            public static readonly string EdInputThresholdData_Lane1 = string.Concat(EdInputThresholdData.Name, "_Lane1");
            public static readonly string EdInputThresholdXData_Lane1 = string.Concat(EdInputThresholdXData.Name, "_Lane1");
            public static readonly string EdInputTerminationCond_Lane1 = string.Concat(EdInputTerminationCond.Name, "_Lane1");
            public static readonly string EdClockJitterInput_Lane1 = string.Concat(EdClockJitterInput.Name, "_Lane1");

            public static readonly ApplicationId LinkSkpCustomDisplay = new ApplicationId("LinkSkpCustomDisplay", ":dummy", "PCI_LNK_SKP_CUSTOM_DISPLAY");
        }
        #endregion

        #region Rate Gen1 Result
        /// <summary>
        /// Holds five FirmId result entries. Unlike the XCMD entries elsewhere, these pair a
        /// colon-separated command path with a number written in decimal.
        /// </summary>
        public static class Gen1Result
        {
            /// <summary>
            /// The Tx and Rx skip counts here use the path suffix GEN1_2. Their Gen2Result
            /// counterparts use GEN3_4.
            /// </summary>
            public static readonly FirmId TxSkpCntGen1 = new FirmId("TxSkpCntGen1", ":LTR:TRAN:SKPC:GEN1_2", 3223);
            public static readonly FirmId RxSkpCntGen1 = new FirmId("RxSkpCntGen1", ":LTR:RECV:SKPC:GEN1_2", 3301);
            public static readonly FirmId ErrCntSymbol = new FirmId("ErrCntSymbol", ":LTR:ERRC:SYMB", 3306);
            public static readonly FirmId ErrCntCRD = new FirmId("ErrCntCRD", ":LTR:ERRC:CRD", 3307);
            public static readonly FirmId SymbolLock = new FirmId("SymbolLock", ":LTR:LINK:SBLK", 3230);

            /// <summary>
            /// Each of the five entries gets a Lane0 and a Lane1 name. For a Name of "ErrCntSymbol"
            /// these are "ErrCntSymbol_Lane0" and "ErrCntSymbol_Lane1".
            /// </summary>
            public static readonly string TxSkpCntGen1_Lane0 = string.Concat(TxSkpCntGen1.Name, "_Lane0");
            public static readonly string RxSkpCntGen1_Lane0 = string.Concat(RxSkpCntGen1.Name, "_Lane0");
            public static readonly string ErrCntSymbol_Lane0 = string.Concat(ErrCntSymbol.Name, "_Lane0");
            public static readonly string ErrCntCRD_Lane0 = string.Concat(ErrCntCRD.Name, "_Lane0");
            public static readonly string SymbolLock_Lane0 = string.Concat(SymbolLock.Name, "_Lane0");

            public static readonly string TxSkpCntGen1_Lane1 = string.Concat(TxSkpCntGen1.Name, "_Lane1");
            public static readonly string RxSkpCntGen1_Lane1 = string.Concat(RxSkpCntGen1.Name, "_Lane1");
            public static readonly string ErrCntSymbol_Lane1 = string.Concat(ErrCntSymbol.Name, "_Lane1");
            public static readonly string ErrCntCRD_Lane1 = string.Concat(ErrCntCRD.Name, "_Lane1");
            public static readonly string SymbolLock_Lane1 = string.Concat(SymbolLock.Name, "_Lane1");
        }
        #endregion

        #region Rate Gen2 Result
        /// <summary>
        /// Holds nine FirmId result entries. The first seven pair a command path with a decimal
        /// number, as Gen1Result does. The two SYNC OS counters use the XCMD form, where the hex in
        /// the string equals the number.
        /// </summary>
        public static class Gen2Result
        {
            public static readonly FirmId TxSkpCntGen2 = new FirmId("TxSkpCntGen2", ":LTR:TRAN:SKPC:GEN3_4", 3224);
            public static readonly FirmId TxDcbalanceCnt = new FirmId("TxDcbalanceCnt", ":LTR:TRAN:DCBC", 3226);
            public static readonly FirmId RxSkpCntGen2 = new FirmId("RxSkpCntGen2", ":LTR:RECV:SKPC:GEN3_4", 3302);
            public static readonly FirmId RxDcbalanceCnt = new FirmId("RxDcbalanceCnt", ":LTR:RECV:DCBalanceCnt", 3304);
            public static readonly FirmId ErrCntParity = new FirmId("ErrCntParity", ":LTR:ERRC:PAR", 3305);
            public static readonly FirmId ErrCntSyncHeader = new FirmId("ErrCntSyncHeader", ":LTR:ERRC:SYNH", 3308);
            public static readonly FirmId BlockLock = new FirmId("BlockLock", ":LTR:LINK:BLLK", 3229);
            public static readonly FirmId TxSYNCOSCounter = new FirmId("TxSYNCOSCounter", "XCMD:0x00000EA4", 0x0EA4);
            public static readonly FirmId RxSYNCOSCounter = new FirmId("RxSYNCOSCounter", "XCMD:0x00000EA3", 0x0EA3);

            /// <summary>
            /// All nine entries receive Lane0 and Lane1 names, in the same order as their
            /// declarations above. Those declarations must stay above these lines for the Name
            /// reads to succeed.
            /// </summary>
            public static readonly string TxSkpCntGen2_Lane0 = string.Concat(TxSkpCntGen2.Name, "_Lane0");
            public static readonly string TxDcbalanceCnt_Lane0 = string.Concat(TxDcbalanceCnt.Name, "_Lane0");
            public static readonly string RxSkpCntGen2_Lane0 = string.Concat(RxSkpCntGen2.Name, "_Lane0");
            public static readonly string RxDcbalanceCnt_Lane0 = string.Concat(RxDcbalanceCnt.Name, "_Lane0");
            public static readonly string ErrCntParity_Lane0 = string.Concat(ErrCntParity.Name, "_Lane0");
            public static readonly string ErrCntSyncHeader_Lane0 = string.Concat(ErrCntSyncHeader.Name, "_Lane0");
            public static readonly string BlockLock_Lane0 = string.Concat(BlockLock.Name, "_Lane0");
            public static readonly string TxSYNCOSCounter_Lane0 = string.Concat(TxSYNCOSCounter.Name, "_Lane0");
            public static readonly string RxSYNCOSCounter_Lane0 = string.Concat(RxSYNCOSCounter.Name, "_Lane0");

            public static readonly string TxSkpCntGen2_Lane1 = string.Concat(TxSkpCntGen2.Name, "_Lane1");
            public static readonly string TxDcbalanceCnt_Lane1 = string.Concat(TxDcbalanceCnt.Name, "_Lane1");
            public static readonly string RxSkpCntGen2_Lane1 = string.Concat(RxSkpCntGen2.Name, "_Lane1");
            public static readonly string RxDcbalanceCnt_Lane1 = string.Concat(RxDcbalanceCnt.Name, "_Lane1");
            public static readonly string ErrCntParity_Lane1 = string.Concat(ErrCntParity.Name, "_Lane1");
            public static readonly string ErrCntSyncHeader_Lane1 = string.Concat(ErrCntSyncHeader.Name, "_Lane1");
            public static readonly string BlockLock_Lane1 = string.Concat(BlockLock.Name, "_Lane1");
            public static readonly string TxSYNCOSCounter_Lane1 = string.Concat(TxSYNCOSCounter.Name, "_Lane1");
            public static readonly string RxSYNCOSCounter_Lane1 = string.Concat(RxSYNCOSCounter.Name, "_Lane1");
        }
        #endregion

        #region Timeout Setting
        /// <summary>
        /// Holds seventeen FirmId timeout entries in XCMD form. Only the Actv and Cfg entries, Tx
        /// and Rx, get derived names, and those are per rate (_Gen1, _Gen2) rather than per lane.
        /// </summary>
        public static class TimeoutSetting
        {
            /// <summary>
            /// The numbers run from 0x0DE2 through 0x0DEF and then continue at 0x0DF9. A new
            /// entry's value therefore can't be taken as the last one plus one. Each number is
            /// repeated in its own command string.
            /// </summary>
            public static readonly FirmId LtssmCondLfpsTx = new FirmId("LtssmCondLfpsTx", "XCMD:0x00000DE2", 0x0DE2);
            public static readonly FirmId LtssmCondLfpsTx2 = new FirmId("LtssmCondLfpsTx2", "XCMD:0x00000DE3", 0x0DE3);
            public static readonly FirmId LtssmCondLfpsRx = new FirmId("LtssmCondLfpsRx", "XCMD:0x00000DE4", 0x0DE4);
            public static readonly FirmId LtssmCondRxeqTxG1 = new FirmId("LtssmCondRxeqTxG1", "XCMD:0x00000DE5", 0x0DE5);
            public static readonly FirmId LtssmCondRxeqTxG2 = new FirmId("LtssmCondRxeqTxG2", "XCMD:0x00000DE6", 0x0DE6);
            public static readonly FirmId LtssmCondScd1Tx = new FirmId("LtssmCondScd1Tx", "XCMD:0x00000DE7", 0x0DE7);
            public static readonly FirmId LtssmCondScd1Rx = new FirmId("LtssmCondScd1Rx", "XCMD:0x00000DE8", 0x0DE8);
            public static readonly FirmId LtssmCondScd2Tx = new FirmId("LtssmCondScd2Tx", "XCMD:0x00000DE9", 0x0DE9);
            public static readonly FirmId LtssmCondScd2Rx = new FirmId("LtssmCondScd2Rx", "XCMD:0x00000DEA", 0x0DEA);
            public static readonly FirmId LtssmCondLbpmPmatchTx = new FirmId("LtssmCondLbpmPmatchTx", "XCMD:0x00000DEB", 0x0DEB);
            public static readonly FirmId LtssmCondLbpmPmatchRx = new FirmId("LtssmCondLbpmPmatchRx", "XCMD:0x00000DEC", 0x0DEC);
            public static readonly FirmId LtssmCondLbpmPcfgTx = new FirmId("LtssmCondLbpmPcfgTx", "XCMD:0x00000DED", 0x0DED);
            public static readonly FirmId LtssmCondLbpmPcfgRx = new FirmId("LtssmCondLbpmPcfgRx", "XCMD:0x00000DEE", 0x0DEE);
            public static readonly FirmId LtssmCondActvTx = new FirmId("LtssmCondActvTx", "XCMD:0x00000DEF", 0x0DEF);
            public static readonly FirmId LtssmCondActvRx = new FirmId("LtssmCondActvRx", "XCMD:0x00000DF9", 0x0DF9);
            public static readonly FirmId LtssmCondCfgTx = new FirmId("LtssmCondCfgTx", "XCMD:0x00000DFA", 0x0DFA);
            public static readonly FirmId LtssmCondCfgRx = new FirmId("LtssmCondCfgRx", "XCMD:0x00000DFB", 0x0DFB);

            /// <summary>
            /// For a Name of "LtssmCondActvTx" these lines give "LtssmCondActvTx_Gen1" and
            /// "LtssmCondActvTx_Gen2". The four base entries yield two names each, eight in all.
            /// </summary>
            public static readonly string LtssmCondActvTx_Gen1 = string.Concat(LtssmCondActvTx.Name, "_Gen1");
            public static readonly string LtssmCondActvTx_Gen2 = string.Concat(LtssmCondActvTx.Name, "_Gen2");
            public static readonly string LtssmCondActvRx_Gen1 = string.Concat(LtssmCondActvRx.Name, "_Gen1");
            public static readonly string LtssmCondActvRx_Gen2 = string.Concat(LtssmCondActvRx.Name, "_Gen2");
            public static readonly string LtssmCondCfgTx_Gen1 = string.Concat(LtssmCondCfgTx.Name, "_Gen1");
            public static readonly string LtssmCondCfgTx_Gen2 = string.Concat(LtssmCondCfgTx.Name, "_Gen2");
            public static readonly string LtssmCondCfgRx_Gen1 = string.Concat(LtssmCondCfgRx.Name, "_Gen1");
            public static readonly string LtssmCondCfgRx_Gen2 = string.Concat(LtssmCondCfgRx.Name, "_Gen2");
        }
        #endregion
    }
}

/*
 * Registers the SCPI command tree for USB link training, from training start and stop, LTSSM log
 * reading and BER measurement to equalizer, SKP, LFPS and timeout settings, and answers its
 * queries. The constructor first registers header mnemonics and then builds each command as a
 * CmdBase, CmdParam, CmdMeas or CmdQuery object. Plain settings are bound straight to a named
 * model parameter, with text pairs between host spellings and stored values. Commands that depend
 * on state get a set lambda or one of the private static query methods at the end. These handlers
 * read and write the shared Models, Conts and Meas registries when they are called, so every
 * answer reflects the generation, X2 mode and link or measurement state at that moment. Handlers
 * report through CmdBase.RET: NUM for a wrong argument count, RANGE for a value outside the
 * allowed set, INVALID for a state or mode that forbids the action, UNDEF when the stored state
 * has no defined answer, and VALID on success.
 */
using System.Collections.Generic;
using System.Linq;
using Framework;
using Framework.Command;
using Framework.Param;
using TrainUSB.Controller;
using TrainUSB.Model;

namespace TrainUSB.SCPI
{
    /// <summary>
    /// USB リンクトレーニング用 SCPIパック
    /// </summary>
    internal class ScpiPackTrainUsb : ScpiPackBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key">キー</param>
        public ScpiPackTrainUsb(string key) : base(key)
        {
            // ↓略名追加は、省略形だけでは無く正式名称も追加をお願い致します。
            // 　パラメータ設定に正しい略名で接続できる様にしたいので。
            AddAbbreviation("LTR", "LTRaining");
            // Each pair gives a short mnemonic and its full form, with the part that must be typed
            // in capitals. Every header node that the commands below use, such as LTR, SEQ, LTSS
            // or PLFP, needs an entry in this list. EQU gets a second full form, EQUipment, inside
            // the USBC block further down, and both :INP:DATA:EQU and :SYST:EQU use that mnemonic,
            // so a change to EQU touches both command groups.
            AddAbbreviation("SOUR", "SOURce");
            AddAbbreviation("SENS", "SENSe");
            AddAbbreviation("DISP", "DISPlay");
            AddAbbreviation("CALC", "CALCulate");
            AddAbbreviation("SEQ", "SEQuence");
            AddAbbreviation("PATT", "PATTern");
            AddAbbreviation("MEAS", "MEASure");
            AddAbbreviation("RES", "RESult");
            AddAbbreviation("DATA", "DATA");
            AddAbbreviation("STAR", "STARt");
            AddAbbreviation("STOP", "STOP");
            AddAbbreviation("STAT", "STATe");
            AddAbbreviation("SPEC", "SPECification");
            AddAbbreviation("PING", "PING");
            AddAbbreviation("TYPE", "TYPE");
            AddAbbreviation("TEST", "TEST");
            AddAbbreviation("LTSS", "LTSSm");
            AddAbbreviation("BER", "BER");
            AddAbbreviation("EAL", "EALarm");
            AddAbbreviation("EADD", "EADDition");
            AddAbbreviation("LOG", "LOG");
            AddAbbreviation("ECTH", "ECTHreshold");
            AddAbbreviation("MODE", "MODE");
            AddAbbreviation("TIME", "TIME");
            AddAbbreviation("SING", "SINGle");
            AddAbbreviation("GAT", "GATing");
            AddAbbreviation("EXP", "EXPort");
            AddAbbreviation("SEQ", "SEQuence");
            AddAbbreviation("FILT", "FILTer");
            AddAbbreviation("SLEN", "SLENgth");
            AddAbbreviation("INT", "INTerval");
            AddAbbreviation("DOUB", "DOUBle");
            AddAbbreviation("NWA", "NWAit");
            AddAbbreviation("POL", "POLling");
            AddAbbreviation("DEL", "DELay");
            AddAbbreviation("PRES", "PRESet");
            AddAbbreviation("ENAB", "ENABle");
            AddAbbreviation("DUT", "DUT");
            AddAbbreviation("LFPS", "LFPS");
            AddAbbreviation("RXTE", "RXTEst");
            AddAbbreviation("DUTY", "DUTY");
            AddAbbreviation("VDIF", "VDIFfpp");
            AddAbbreviation("TN10", "TN10");
            AddAbbreviation("TN12", "TN12");
            AddAbbreviation("INDE", "INDEpendent");
            AddAbbreviation("INP", "INPut");
            AddAbbreviation("EQU", "EQUalizer");
            AddAbbreviation("SYNC", "SYNC");
            AddAbbreviation("SET", "SET");
            AddAbbreviation("AMPL", "AMPLitude");
            AddAbbreviation("OUTP", "OUTPut");
            AddAbbreviation("COPY", "COPY");
            AddAbbreviation("PLFP", "PLFPs");
            AddAbbreviation("PRXE", "PRXEq");
            AddAbbreviation("PACT", "PACTive");
            AddAbbreviation("PCON", "PCONfig");
            AddAbbreviation("PLPL", "PLPLus");
            AddAbbreviation("PPMA", "PPMAtch");
            AddAbbreviation("PPCO", "PPCOnfig");
            AddAbbreviation("CLOC", "CLOCk");
            AddAbbreviation("SEAR", "SEARch");
            AddAbbreviation("LAN1", "LANe1");
            AddAbbreviation("REP", "REPeater");

            // メジャー（波形/結果）
            {
                // ":LTR:SEQ:STAR" // Measure START/STOP
                CmdMeas cmdSeqStart = new CmdMeas(":LTR:SEQ:STAR", "Meas_TrainUSB", CmdMeas.Type.SET);
                // Starting training is a CmdMeas of type SET on the measurement name
                // Meas_TrainUSB. :LTR:SEQ:STOP unlinks that same name, so the two strings must
                // stay identical. The limit levels are framework settings and are passed as given.
                cmdSeqStart.SetJtolLimit(CmdBase.J_LIM.L);
                cmdSeqStart.SetLinkLimit(CmdBase.L_LIM.L, CmdBase.L_LIM.XL);
                AddCommand(cmdSeqStart);
            }

            {
                // ":LTR:SEQ:STOP" // Measurement STOP.
                CmdBase cmdSeqStop = new CmdBase(":LTR:SEQ:STOP");
                cmdSeqStop.SetJtolLimit(CmdBase.J_LIM.L);
                cmdSeqStop.SetBERMeasLimit(CmdBase.B_LIM.L);
                // The stop handler takes no arguments and acts on the current link state. An
                // established link (LINKSUCCESS) is released with Meas.Unlink on Meas_TrainUSB. A
                // training still running (LINKTRAINING) is stopped with Meas.Stop. Any other
                // state, such as idle or waiting for training, answers INVALID and changes
                // nothing.
                cmdSeqStop.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 0) { return CmdBase.RET.NUM; }

                    // Measure State
                    if (Meas.GetLinkState() == Meas.LState.LINKSUCCESS)
                    {
                        Meas.Unlink("Meas_TrainUSB");
                        return CmdBase.RET.VALID;
                    }
                    if (Meas.GetLinkState() == Meas.LState.LINKTRAINING)
                    {
                        Meas.Stop();
                        return CmdBase.RET.VALID;
                    }
                    return CmdBase.RET.INVALID;
                });


                AddCommand(cmdSeqStop);
            }

            {
                // ":LTR:SEQ:STAT" // Link Training Measure State
                CmdBase cmdSeqStat = new CmdBase(":LTR:SEQ:STAT");
                // QuerySequenceState turns the link state into 1, 0 or 2 for linked, idle or
                // waiting, and training.
                cmdSeqStat.Set_QueryCallBack(QuerySequenceState);
                AddCommand(cmdSeqStat);
            }

            {
                // ":LTR:SEQ:NWA:LFPS" // LinkUp時、LFPSの受信完了を待たない設定です
                CmdParam cmdSeqLfps = new CmdParam(":LTR:SEQ:NWA:LFPS", "USBLinkTraining_Config", "USBNotWaitLFPS");
                // OFF and ON are paired with the stored values 0 and 1 of USBNotWaitLFPS. This is
                // the same two-way ON/OFF pairing that most switch commands in this pack use.
                cmdSeqLfps.AddArgConvert("OFF", "0");
                cmdSeqLfps.AddArgConvert("ON", "1");
                AddCommand(cmdSeqLfps);
            }

            {
                // ":LTR:SEQ:SPEC" // Usb Specification Selectの設定です。
                CmdParam cmdSeqSpec = new CmdParam(":LTR:SEQ:SPEC", "USBLinkTraining_Config", "Usb31Specification");
                // Host text GEN1 and GEN2 is paired with the stored enum texts G1X1 and G2X1. The
                // reply pairs turn the stored text back, so a query of a stored G2X1 answers GEN2.
                cmdSeqSpec.AddArgConvert("GEN1", "G1X1");
                cmdSeqSpec.AddArgConvert("GEN2", "G2X1");
                cmdSeqSpec.AddRepConvert("G1X1", "GEN1");
                cmdSeqSpec.AddRepConvert("G2X1", "GEN2");
                // This set handler checks several things before it writes. It needs exactly one
                // argument, an enabled parameter, and text that resolves to an enum item; a null
                // item gives RANGE. The item must also be visible, and the measurement must be
                // IDLE while the link waits for training. Only then is SetText called, so the
                // specification cannot change during training or while a link is up.
                cmdSeqSpec.Set_SetCallBack((List<string> arg) =>
                    {
                        var model = Models.GetParamEnum("USBLinkTraining_Config", "Usb31Specification");
                        if (arg.Count != 1) { return CmdBase.RET.NUM; }
                        if (!model.GetEnable()) { return CmdBase.RET.INVALID; }

                        string item = model.GetEnumItemFromText(arg[0]);
                        if (item == null) { return CmdBase.RET.RANGE; }
                        // GetEnumItemFromText is expected to return the item index as numeric
                        // text. int.Parse throws a FormatException if that text is not a whole
                        // number.
                        if (!model.IsItemVisible(int.Parse(item))) { return CmdBase.RET.INVALID; }
                        // Both conditions must hold together. A request that arrives while Meas
                        // reports BUSY, or after the link has succeeded, is refused with INVALID,
                        // and the stored specification stays as it was.
                        if (Meas.GetCurrentState() != Meas.State.IDLE || Meas.GetLinkState() != Meas.LState.WAITLINKTRAINING)
                        {
                            return CmdBase.RET.INVALID;
                        }

                        model.SetText(item);
                        return CmdBase.RET.VALID;
                    });
                AddCommand(cmdSeqSpec);


            }

            {
                // ":LTR:SEQ:PING" // Ping LFPS送信
                CmdMeas cmdSeqPing = new CmdMeas(":LTR:SEQ:PING", "Meas_SendPingLFPS", CmdMeas.Type.SET);
                // Sending a Ping LFPS is a measurement start of Meas_SendPingLFPS. It has the same
                // link and jitter-tolerance limit levels as :LTR:SEQ:STAR.
                cmdSeqPing.SetLinkLimit(CmdBase.L_LIM.L, CmdBase.L_LIM.XL);
                cmdSeqPing.SetJtolLimit(CmdBase.J_LIM.L);
                AddCommand(cmdSeqPing);
            }

            {
                // ":SOUR:PATT:TYPE" // ループバックテストパターンの設定
                CmdParam cmdPattType = new CmdParam(":SOUR:PATT:TYPE", "USBLinkTraining_Config", "LoopbackTestPattern");
                // COMPliance is paired with COMP and USER with PRBS for LoopbackTestPattern. Only
                // PRBS has a reply pair registered, which turns it back into USER.
                cmdPattType.AddArgConvert("COMPliance", "COMP");
                cmdPattType.AddArgConvert("USER", "PRBS");
                cmdPattType.AddRepConvert("PRBS", "USER");
                AddCommand(cmdPattType);
            }

            {
                // ":LTR:SEQ:TEST:PATT" // コンプライアンスパターンの設定、問い合わせ
                CmdBase cmdTestPatt = new CmdBase(":LTR:SEQ:TEST:PATT");
                // The long names CP0Plus and CP0Minus are paired with CP0P and CP0M. Those are the
                // short forms that the set handler's switch matches, and all three CP0 variants
                // store the same value.
                cmdTestPatt.AddArgConvert("CP0Plus", "CP0P");
                cmdTestPatt.AddArgConvert("CP0Minus", "CP0M");
                cmdTestPatt.Set_QueryCallBack(QueryTestPattern);
                // The handler picks the pattern parameter from the Usb31Generation enum text. "0"
                // uses CompliancePatternGen1 and accepts CP0 to CP6. "1" uses
                // CompliancePatternGen2 and accepts only CP9. Any other generation text answers
                // UNDEF, and a pattern name outside the accepted list answers RANGE.
                cmdTestPatt.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1) { return CmdBase.RET.NUM; }

                    ParamEnum pattern;
                    if (Models.GetParamEnum("USBLinkTraining_Config", "Usb31Generation").ToString() == "0")
                    {
                        // Gen1 stored values skip "1". CP0, CP0P and CP0M store "0", and CP1 to
                        // CP6 store the CP number plus one; for example CP3 stores "4".
                        // QueryTestPattern reads both "0" and "1" back as CP0, so keep the two
                        // tables in step.
                        pattern = Models.GetParamEnum("USBLinkTraining_Config", "CompliancePatternGen1");
                        switch (arg[0])
                        {
                            case "CP0":
                            case "CP0P":
                            case "CP0M":
                                pattern.SetText("0");
                                break;
                            case "CP1":
                                pattern.SetText("2");
                                break;
                            case "CP2":
                                pattern.SetText("3");
                                break;
                            case "CP3":
                                pattern.SetText("4");
                                break;
                            case "CP4":
                                pattern.SetText("5");
                                break;
                            case "CP5":
                                pattern.SetText("6");
                                break;
                            case "CP6":
                                pattern.SetText("7");
                                break;
                            default:
                                return CmdBase.RET.RANGE;
                        }
                    }
                    else if (Models.GetParamEnum("USBLinkTraining_Config", "Usb31Generation").ToString() == "1")
                    {
                        pattern = Models.GetParamEnum("USBLinkTraining_Config", "CompliancePatternGen2");
                        // Gen2 has a single compliance pattern: CP9 stores "0", and
                        // QueryTestPattern answers CP9 only for that stored value.
                        if (arg[0] == "CP9")
                        {
                            pattern.SetText("0");
                        }
                        else
                        {
                            return CmdBase.RET.RANGE;
                        }
                    }
                    else
                    {
                        return CmdBase.RET.UNDEF;
                    }

                    if (!pattern.GetEnable()) { return CmdBase.RET.INVALID; }

                    return CmdBase.RET.VALID;
                });
                AddCommand(cmdTestPatt);
            }

            {
                // ":LTR:SEQ:LTSS:LOG:STAR" // LTSSmログのリード開始
                CmdBase cmdLoggingStart = new CmdBase(":LTR:SEQ:LTSS:LOG:STAR");
                // Log reading is refused while the link is up (LINKSUCCESS). It starts only when
                // LtssmLogProgress reads exactly 0 or 100, which QueryLtssmLogState also reports
                // as not reading. At any value in between, started stays false and the answer is
                // INVALID, so a second start never overlaps a read in progress.
                cmdLoggingStart.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 0) { return CmdBase.RET.NUM; }
                    if (Meas.GetLinkState() == Meas.LState.LINKSUCCESS) { return CmdBase.RET.INVALID; }

                    try
                    {
                        bool started = false;
                        // The parameter is cast to ParamULong, so a different concrete type throws
                        // InvalidCastException. The catch below turns that into INVALID, as it
                        // does for any failure while fetching or casting the log controller.
                        ParamNum progress = (ParamULong)Models.GetParamNum("USBLinkTraining_LTSSMLog", "LtssmLogProgress");
                        if (progress.GetValue() == 0d || progress.GetValue() == 100d)
                        {
                            ContTrainUsbLtssmLog logCont = (ContTrainUsbLtssmLog)Conts.GetCont("USBLinkTraining_LTSSMLog");
                            // StartLtssmLogReading on the USBLinkTraining_LTSSMLog controller
                            // returns whether reading began. A false result is answered as
                            // INVALID, the same as a refused start.
                            started = logCont.StartLtssmLogReading();
                        }
                        if (!started) { return CmdBase.RET.INVALID; }
                        return CmdBase.RET.VALID;
                    }
                    catch
                    {
                        return CmdBase.RET.INVALID;
                    }
                });
                AddCommand(cmdLoggingStart);
            }

            {
                // ":LTR:SEQ:LTSS:LOG:STOP" // LTSSmログのリード停止
                CmdBase cmdLoggingStop = new CmdBase(":LTR:SEQ:LTSS:LOG:STOP");
                // Stopping takes no arguments and checks neither the link state nor the progress.
                // The result of the controller's StopLtssmLogReading alone decides between VALID
                // and INVALID, and any exception is also INVALID.
                cmdLoggingStop.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 0) { return CmdBase.RET.NUM; }

                    try
                    {
                        ContTrainUsbLtssmLog logCont = (ContTrainUsbLtssmLog)Conts.GetCont("USBLinkTraining_LTSSMLog");
                        bool stopped = logCont.StopLtssmLogReading();
                        if (!stopped) { return CmdBase.RET.INVALID; }
                        return CmdBase.RET.VALID;
                    }
                    catch
                    {
                        return CmdBase.RET.INVALID;
                    }
                });
                AddCommand(cmdLoggingStop);
            }

            {
                // ":LTR:SEQ:LTSS:LOG:STAT" // LTSSm ログリードクエリー
                CmdBase cmdLoggingStat = new CmdBase(":LTR:SEQ:LTSS:LOG:STAT");
                // QueryLtssmLogState answers 1 while a log read is in progress and 0 otherwise.
                cmdLoggingStat.Set_QueryCallBack(QueryLtssmLogState);
                AddCommand(cmdLoggingStat);
            }

            {
                // ":LTR:SEQ:LTSS:LOG:GAT" // LTSSmログのリード処理中はTrue
                CmdParam cmdLoggingGat = new CmdParam(":LTR:SEQ:LTSS:LOG:GAT", "USBLinkTraining_LTSSMLog", "LtssmLogProgress");
                // The gating command binds straight to LtssmLogProgress, the same value that the
                // start handler and QueryLtssmLogState compare against 0 and 100.
                AddCommand(cmdLoggingGat);
            }

            {
                // ":LTR:SEQ:LTSS:LOG:EXP" // LTSSmのファイル出力
                CmdBase cmdLoggingExp = new CmdBase(":LTR:SEQ:LTSS:LOG:EXP");
                // The export argument must be a double-quoted string. All quotes are then removed,
                // and the text before the last backslash is taken as the folder. For example, the
                // quoted argument C:\logs\ltssm.txt gives the path C:\logs\ltssm.txt and the
                // folder C:\logs.
                cmdLoggingExp.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1) { return CmdBase.RET.NUM; }
                    // Only the first and last characters are checked for quotes. The Replace below
                    // removes every quote, including any inside the path.
                    if (!arg[0].StartsWith("\"") || !arg[0].EndsWith("\"")) { return CmdBase.RET.RANGE; };

                    string path = arg[0].Replace("\"", "");
                    string folder = null;

                    if (path.LastIndexOf("\\") != -1)
                    {
                        folder = path.Remove(path.LastIndexOf("\\"));
                    }

                    // File.Exists is false for a folder, so CreateDirectory runs whenever a folder
                    // was found; for a folder that already exists it returns without error. A path
                    // without any backslash leaves folder null. CreateDirectory then throws, and
                    // the command answers RANGE before anything is saved.
                    if (!System.IO.File.Exists(folder))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(folder);
                        }
                        catch
                        {
                            return CmdBase.RET.RANGE;
                        }
                    }

                    try
                    {
                        ContTrainUsbLtssmLog logCont = (ContTrainUsbLtssmLog)Conts.GetCont("USBLinkTraining_LTSSMLog");
                        // SaveLtssmLog writes to the full unquoted path. A false result or an
                        // exception is reported as UNDEF, while RANGE is kept for argument and
                        // folder problems.
                        bool rslt = logCont.SaveLtssmLog(path);
                        if (!rslt) { return CmdBase.RET.UNDEF; }
                        return CmdBase.RET.VALID;
                    }
                    catch
                    {
                        return CmdBase.RET.UNDEF;
                    }
                });
                AddCommand(cmdLoggingExp);
            }

            {
                // ":LTR:SEQ:RES" // リンクトレーニング結果クエリーです。
                CmdBase cmdVal = new CmdBase(":LTR:SEQ:RES");
                // Each result item name is paired with the short form that QuerySequenceResult
                // switches on; for example LSPeed becomes LSP. SERR, TXDC, RXDC and PERR map to
                // themselves. A new result item needs a pair here and a case in
                // QuerySequenceResult.
                cmdVal.AddArgConvert("STATe", "STAT");
                cmdVal.AddArgConvert("LSPeed", "LSP");
                cmdVal.AddArgConvert("TXSCount", "TXSC");
                cmdVal.AddArgConvert("RXSCount", "RXSC");
                cmdVal.AddArgConvert("SERR", "SERR");
                cmdVal.AddArgConvert("CRERr", "CRER");
                cmdVal.AddArgConvert("SLOCk", "SLOC");
                cmdVal.AddArgConvert("TXDC", "TXDC");
                cmdVal.AddArgConvert("RXDC", "RXDC");
                cmdVal.AddArgConvert("SHERr", "SHER");
                cmdVal.AddArgConvert("PERR", "PERR");
                cmdVal.AddArgConvert("BLOCk", "BLOC");
                cmdVal.AddArgConvert("RXSYncos", "RXSY");
                cmdVal.AddArgConvert("TXSYncos", "TXSY");
                cmdVal.Set_QueryCallBack(QuerySequenceResult);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:SEQ:INDE" // Independent の設定です。
                CmdParam cmdSeqInde = new CmdParam(":LTR:SEQ:INDE", "USBLinkTraining_Option", "Independent");
                // The Independent option of USBLinkTraining_Option is switched with OFF and ON,
                // stored as 0 and 1.
                cmdSeqInde.AddArgConvert("OFF", "0");
                cmdSeqInde.AddArgConvert("ON", "1");
                AddCommand(cmdSeqInde);
            }

            {
                // ":LTR:SEQ:SKP" // Lane(0または1)を指定して、SKP Symbol挿入Enable/Disableの設定、問い合わせ
                CmdParam cmdSeqSkp = new CmdParam(":LTR:SEQ:SKP", 1, "1");
                // The number 1 and the text "1" given to the constructor are passed as they stand.
                // Each AssignArgToModelParam key then routes a lane to a parameter. Here key "1"
                // goes to SkpInsert and key "0" to SkpInsert_Lane1, the opposite way round from
                // :LTR:SEQ:FILT below.
                cmdSeqSkp.AssignArgToModelParam("1", "USBLinkTraining_Option", "SkpInsert");
                cmdSeqSkp.AssignArgToModelParam("0", "USBLinkTraining_Option", "SkpInsert_Lane1");
                // ON is paired with "0" and OFF with "1", the reverse of the other ON/OFF
                // commands. The digit pairs and the reply pairs also swap 0 and 1 in both
                // directions, so a stored "0" is answered as 1.
                cmdSeqSkp.AddArgConvert("OFF", "1");
                cmdSeqSkp.AddArgConvert("ON", "0");
                cmdSeqSkp.AddArgConvert("0", "1");
                cmdSeqSkp.AddArgConvert("1", "0");
                cmdSeqSkp.AddRepConvert("0", "1");
                cmdSeqSkp.AddRepConvert("1", "0");
                AddCommand(cmdSeqSkp);
            }

            {
                // ":LTR:SEQ:FILT" // Lane(0または1)を指定して、State(RX.Detect.Active)における各ログへのSKPシンボルの取込み範囲を削除するか、しないかの設定、問い合わせ
                CmdParam cmdSeqSkp = new CmdParam(":LTR:SEQ:FILT", 1, "0");
                // Here the lane keys match the parameters directly: "0" selects SkpFilter and "1"
                // selects SkpFilter_Lane1. The text "0" is passed to the constructor.
                cmdSeqSkp.AssignArgToModelParam("0", "USBLinkTraining_Option", "SkpFilter");
                cmdSeqSkp.AssignArgToModelParam("1", "USBLinkTraining_Option", "SkpFilter_Lane1");
                cmdSeqSkp.AddArgConvert("OFF", "0");
                cmdSeqSkp.AddArgConvert("ON", "1");
                AddCommand(cmdSeqSkp);
            }

            {
                // ":SENS:MEAS:BER:STAR" // BER測定 測定開始
                CmdBerMeasureStart cmdStart = new CmdBerMeasureStart(":SENS:MEAS:BER:STAR", "Meas_BerMeasure");
                // BER measurement start uses CmdBerMeasureStart on Meas_BerMeasure. It is given
                // the link-limit levels S, M and L, while most commands here pass a single level.
                cmdStart.SetJtolLimit(CmdBase.J_LIM.L);
                cmdStart.SetLinkLimit(CmdBase.L_LIM.S, CmdBase.L_LIM.M, CmdBase.L_LIM.L);
                cmdStart.SetBERMeasLimit(CmdBase.B_LIM.L);

                AddCommand(cmdStart);
            }

            {
                // ":SENS:MEAS:BER:STOP" // BER測定 測定停止
                CmdMeas cmdStop = new CmdMeas(":SENS:MEAS:BER:STOP", "Meas_BerMeasure", CmdMeas.Type.RESET);
                // Stopping reuses the measurement name Meas_BerMeasure as a CmdMeas of type RESET.
                // SetAdjustingAccept(true) is set on both this command and the state query below.
                cmdStop.SetBERMeasLimit(CmdBase.B_LIM.M);
                cmdStop.SetAdjustingAccept(true);
                AddCommand(cmdStop);
            }

            {
                // ":SENS:MEAS:BER:STAT" // BER測定 測定状態を返す
                CmdBase cmdState = new CmdBase(":SENS:MEAS:BER:STAT");
                cmdState.SetAdjustingAccept(true);
                // QueryBerMeasureState reports 0 or 1 from the overall measurement state, after
                // the usual lane checks.
                cmdState.Set_QueryCallBack(QueryBerMeasureState);
                AddCommand(cmdState);
            }

            {
                // ":DISP:RES:BER" // BER測定結果表示中和画面で受信するパターンの切替
                CmdParam cmdMonitor = new CmdParam(":DISP:RES:BER", "USBLinkTraining_BerConfig", "BERMonitorMode_Lane0");
                // The monitor mode, error threshold and measurement mode commands bind only the
                // Lane0 parameters of USBLinkTraining_BerConfig, and they take no lane argument.
                cmdMonitor.AddArgConvert("OFF", "0");
                cmdMonitor.AddArgConvert("ON", "1");

                AddCommand(cmdMonitor);
            }

            {
                // ":SENS:MEAS:BER:ECTH" // BER測定 受信エラー検出時しきい値
                CmdParam cmdThreshold = new CmdParam(":SENS:MEAS:BER:ECTH", "USBLinkTraining_BerConfig", "ErrorCountThreshold_Lane0");
                AddCommand(cmdThreshold);
            }

            {
                // ":SENS:MEAS:BER:MODE" // BER測定モード設定
                CmdParam cmdMode = new CmdParam(":SENS:MEAS:BER:MODE", "USBLinkTraining_BerConfig", "MeasurementCycle_Lane0");
                // Both the short spellings SING and REP and the long spellings SINGle and REPeat
                // store 0 or 1 in MeasurementCycle_Lane0. Replies always use the short forms.
                cmdMode.AddArgConvert("SING", "0");
                cmdMode.AddArgConvert("REP", "1");
                cmdMode.AddArgConvert("SINGle", "0");
                cmdMode.AddArgConvert("REPeat", "1");
                cmdMode.AddRepConvert("0", "SING");
                cmdMode.AddRepConvert("1", "REP");
                AddCommand(cmdMode);
            }

            {
                // ":SENS:MEAS:BER:TIME" // compliance speedで登録されているBER測定時間の設定、問い合わせ
                CmdBase cmdTime = new CmdBase(":SENS:MEAS:BER:TIME");
                cmdTime.Set_QueryCallBack(QueryBerMeasureTime);
                // The time setter writes only the Lane0 time of the current generation, taken from
                // ModelTrainUsbConfig.CurrentGenerationNumber. A generation other than Gen1 or
                // Gen2 answers UNDEF, a disabled parameter INVALID, and a value that
                // CheckAndSetArgValue rejects RANGE. QueryBerMeasureTime reads the same two
                // parameters.
                cmdTime.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count() != 1) { return CmdBase.RET.NUM; }

                    ParamNum pm;
                    switch (((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).CurrentGenerationNumber)
                    {
                        case ModelTrainUsbBase.GenerationNumber.Gen1:
                            pm = Models.GetParamNum("USBLinkTraining_BerConfig", "Gen1_BerMeasurementTime_Lane0");
                            break;
                        case ModelTrainUsbBase.GenerationNumber.Gen2:
                            pm = Models.GetParamNum("USBLinkTraining_BerConfig", "Gen2_BerMeasurementTime_Lane0");
                            break;
                        default:
                            return CmdBase.RET.UNDEF;
                    }

                    if (!pm.GetEnable()) { return CmdBase.RET.INVALID; }

                    if (!pm.CheckAndSetArgValue(arg[0])) { return CmdBase.RET.RANGE; }

                    return CmdBase.RET.VALID;
                });
                AddCommand(cmdTime);
            }

            {
                // ":SOUR:PATT:EADD:SING" // GEN1, GEN2 BERエラー1回追加処理
                CmdBase cmdAdd = new CmdBase(":SOUR:PATT:EADD:SING");
                // Error insertion takes an optional lane, which is 0 when omitted. Non-numeric
                // text, or a lane other than 0 or 1, answers RANGE, and more than one argument
                // answers NUM.
                cmdAdd.Set_SetCallBack((List<string> arg) =>
                {
                    int lane;
                    if (arg.Count == 0)
                    {
                        lane = 0;
                    }
                    else if (arg.Count == 1)
                    {
                        if (!int.TryParse(arg[0], out lane))
                        {
                            return CmdBase.RET.RANGE;
                        }

                        if (!(lane == 0 || lane == 1))
                        {
                            return CmdBase.RET.RANGE;
                        }
                    }
                    else
                    {
                        return CmdBase.RET.NUM;
                    }

                    // ※ X2モードの時のみです、X1の時に指定するとコマンド制限されているので、そのLaneを通知するためのinvalid
                    bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();
                    // The range check comes before the mode check. So lane 2 is RANGE in any mode,
                    // while lane 1 in X1 mode is INVALID.
                    if (!isX2Mode && lane > 0)
                    {
                        return CmdBase.RET.INVALID;
                    }

                    // An error is added only while Meas reports BERMEASURING. At any other time,
                    // or when AddSingleError on the BerConfig controller returns false, the answer
                    // is INVALID.
                    if (Meas.GetBerMeasState() == Meas.BState.BERMEASURING)
                    {
                        var ber = (ContTrainUsbBerConfig)Conts.GetCont("USBLinkTraining_BerConfig");
                        var recvflag = ber.AddSingleError(lane);

                        if (!recvflag)
                        {
                            return CmdBase.RET.INVALID;
                        }

                        return CmdBase.RET.VALID;
                    }

                    return CmdBase.RET.INVALID;
                });

                AddCommand(cmdAdd);

            }

            {
                // ":CALC:DATA:EAL" // BER測定結果アラーム問い合わせ
                CmdBase cmd = new CmdBase(":CALC:DATA:EAL");
                // The quoted long names are paired with quoted short forms, quotes included,
                // because QueryErrorAlarm switches on the quoted text. EC, BITS and BER have no
                // long form registered.
                cmd.AddArgConvert("\"JUDGe\"", "\"JUDG\"");
                cmd.AddArgConvert("\"PSLoss\"", "\"PSL\"");
                cmd.AddArgConvert("\"CLOSs\"", "\"CLOS\"");
                cmd.Set_QueryCallBack(QueryErrorAlarm);
                AddCommand(cmd);
            }


            {
                // ":INP:DATA:EQU:SYNC" // EQ link same mode設定
                CmdParam cmdSync = new CmdParam(":INP:DATA:EQU:SYNC", "USBLinkTraining_Config", TrainUSBParameter.CTLE.SetCTLESyncMode);
                // The EQ link-same mode switch binds the CTLE sync-mode parameter of
                // USBLinkTraining_Config with an OFF/ON pairing and the usual L limit levels.
                cmdSync.AddArgConvert("OFF", "0");
                cmdSync.AddArgConvert("ON", "1");
                cmdSync.SetJtolLimit(CmdBase.J_LIM.L);
                cmdSync.SetLinkLimit(CmdBase.L_LIM.L);
                cmdSync.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdSync);
            }

            {
                // ":INP:DATA:EQU:SET" // EQ mode設定
                CmdBase cmdSet = new CmdBase(":INP:DATA:EQU:SET");
                cmdSet.AddArgConvert("OFF", "0");
                cmdSet.AddArgConvert("ON", "1");
                cmdSet.SetJtolLimit(CmdBase.J_LIM.L);
                cmdSet.SetLinkLimit(CmdBase.L_LIM.L);
                cmdSet.SetBERMeasLimit(CmdBase.B_LIM.L);

                // For a set, the value comes first and the optional lane second. After the ON/OFF
                // pairing, the value must be "0" or "1"; any other text is RANGE.
                // QueryEqualizerSet has no value, so it reads the lane from its first argument
                // instead.
                cmdSet.Set_SetCallBack((List<string> arg) =>
                {
                    int lane;
                    if (arg.Count == 1)
                    {
                        lane = 0;
                    }
                    else if (arg.Count == 2)
                    {
                        if (!int.TryParse(arg[1], out lane))
                        {
                            return CmdBase.RET.RANGE;
                        }
                        if (lane != 0 && lane != 1)
                        {
                            return CmdBase.RET.RANGE;
                        }
                    }
                    else
                    {
                        return CmdBase.RET.NUM;
                    }

                    if (arg[0] != "0" && arg[0] != "1")
                    {
                        return CmdBase.RET.RANGE;
                    }

                    bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();

                    if (!isX2Mode && lane > 0) { return CmdBase.RET.INVALID; }

                    // Lane 0 writes SetCTLE_Lane0 and lane 1 writes SetCTLE_Lane1. A disabled
                    // parameter answers INVALID and nothing is written.
                    ParamEnum m = (lane == 0) ?
                                        Models.GetParamEnum("USBLinkTraining_Config", TrainUSBParameter.CTLE.SetCTLE_Lane0)
                                        :
                                        Models.GetParamEnum("USBLinkTraining_Config", TrainUSBParameter.CTLE.SetCTLE_Lane1);

                    if (!m.GetEnable()) { return CmdBase.RET.INVALID; }

                    m.SetText(arg[0]);

                    return CmdBase.RET.VALID;
                });
                cmdSet.Set_QueryCallBack(QueryEqualizerSet);
                AddCommand(cmdSet);
            }

            {
                // ":INP:DATA:EQU:AMPL" // EQ lower amplitude mode設定
                CmdBase cmdAmpl = new CmdBase(":INP:DATA:EQU:AMPL");
                cmdAmpl.SetJtolLimit(CmdBase.J_LIM.L);
                cmdAmpl.SetLinkLimit(CmdBase.L_LIM.L);
                cmdAmpl.SetBERMeasLimit(CmdBase.B_LIM.L);
                // This follows the same lane rules as :INP:DATA:EQU:SET, but the value is numeric
                // and has no ON/OFF pairing. CheckAndSetArgValue checks and stores it in
                // SetCTLEValue_Lane0 or SetCTLEValue_Lane1 and answers RANGE when it rejects the
                // text.
                cmdAmpl.Set_SetCallBack((List<string> arg) =>
                {
                    int lane;
                    if (arg.Count == 1)
                    {
                        lane = 0;
                    }
                    else if (arg.Count == 2)
                    {
                        if (!int.TryParse(arg[1], out lane))
                        {
                            return CmdBase.RET.RANGE;
                        }
                        if (lane != 0 && lane != 1)
                        {
                            return CmdBase.RET.RANGE;
                        }
                    }
                    else
                    {
                        return CmdBase.RET.NUM;
                    }

                    bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();

                    if (!isX2Mode && lane > 0) { return CmdBase.RET.INVALID; }

                    ParamNum m = (lane == 0) ?
                                        Models.GetParamNum("USBLinkTraining_Config", TrainUSBParameter.CTLE.SetCTLEValue_Lane0)
                                        :
                                        Models.GetParamNum("USBLinkTraining_Config", TrainUSBParameter.CTLE.SetCTLEValue_Lane1);

                    if (!m.GetEnable()) { return CmdBase.RET.INVALID; }
                    if (!m.CheckAndSetArgValue(arg[0])) { return CmdBase.RET.RANGE; }

                    return CmdBase.RET.VALID;
                });
                cmdAmpl.Set_QueryCallBack(QueryEqualizerAmplitude);
                AddCommand(cmdAmpl);
            }

            {
                // ":SYST:EQU:USBC" // コンピューターリモート設定クエリ(PICK or NOISe)
                base.AddAbbreviation("SYST", "SYSTem");
                // These mnemonics are added through base inside this block. EQU thus also gets the
                // full form EQUipment, next to EQUalizer from the list at the top.
                base.AddAbbreviation("EQU", "EQUipment");
                base.AddAbbreviation("USBC", "USBConnection");
                CmdParam cmdType = new CmdParam(":SYST:EQU:USBC", "USBLinkTraining_Equipment", "UsbConnectionType");
                cmdType.AddArgConvert("PICK", "PICK");
                cmdType.AddArgConvert("NOISe", "NOIS");
                // Host text PICK and NOISe is paired with PICK and NOIS. Replies turn the stored 0
                // and 1 into PICK and NOIS.
                cmdType.AddRepConvert("0", "PICK");
                cmdType.AddRepConvert("1", "NOIS");
                cmdType.SetalwaysAccept(true);                          // 測定モニター中でも、常に受付可とする（コントロールボックスの測定モニターではバッティングしない）
                AddCommand(cmdType);
            }

            {
                // ":LTR:LTSS:PLFP:RX:LFPS" // 設定が10usの場合のリードコマンドです。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PLFP:RX:LFPS", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondLfpsRx.Name);
                // The timeout-setting commands from here to :LTR:LTSS:PCON:128B132B:TX:TS2 each
                // bind one USBLinkTraining_TimeoutSettings parameter. All of them carry the L
                // level for the jitter-tolerance, link and BER-measurement limits, and they differ
                // only in header and parameter.
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PLFP:TX:LFPS1" // 設定が10usの場合のリードコマンドです。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PLFP:TX:LFPS1", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondLfpsTx.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PLFP:TX:LFPS2" // 設定が10usの場合のリードコマンドです。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PLFP:TX:LFPS2", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondLfpsTx2.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PRXE:8B10B:TX:TSEQ" // tRXEQTrainingのリードコマンドです
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PRXE:8B10B:TX:TSEQ", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondRxeqTxG1.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PACT:8B10B:RX:TS12" // tACTIVE_RX12のリードコマンドです。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PACT:8B10B:RX:TS12", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondActvRx_Gen1);
                // 8B10B headers use the Gen1 parameters and 128B132B headers the Gen2 ones. For
                // example, this TS12 header reads LtssmCondActvRx_Gen1, while the 128B132B TS12
                // header reads LtssmCondActvRx_Gen2.
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PACT:8B10B:TX:TS1" // tACTIVE_TX1のリードコマンドです。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PACT:8B10B:TX:TS1", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondActvTx_Gen1);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PCON:8B10B:RX:TS2" // tCONFIG_RX2のリードコマンドです。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PCON:8B10B:RX:TS2", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondCfgRx_Gen1);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PCON:8B10B:TX:TS2" // tCONFIG_TX2のリードコマンドです。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PCON:8B10B:TX:TS2", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondCfgTx_Gen1);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PLFP:RX:SCD12" // post-reset handshakeのシーケンス実施のタイムアウトのリード処理です。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PLFP:RX:SCD12", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondScd1Rx.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PLFP:TX:SCD1" // post-reset handshakeのシーケンス実施のタイムアウトのリード処理です。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PLFP:TX:SCD1", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondScd1Tx.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PLPL:RX:SCD2" // post-LBPM handshakeのシーケンス実施のタイムアウトのリード処理です。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PLPL:RX:SCD2", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondScd2Rx.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PLPL:TX:SCD2" // post-LBPM handshakeのシーケンス実施のタイムアウトのリード処理です。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PLPL:TX:SCD2", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondScd2Tx.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PPMA:RX:LBPM" // Polling.Compliance の Phase1内 の PW_00〜03内、LBPMシーケンスのLBPMシンボル受信完了待ちのタイムアウトの設定クエリ
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PPMA:RX:LBPM", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPmatchRx.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PPMA:TX:LBPM" // Polling.Configuration の PW_00〜01内、LBPMシーケンスのLBPMシンボル送信中のタイムアウトのリード問い合わせ
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PPMA:TX:LBPM", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPmatchTx.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PPCO:RX:LBPM" // Polling.Configuration の Phase2内のPW_00〜20内、LBPMシーケンスのLBPMシンボル受信完了待ちのタイムアウトの設定クエリ
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PPCO:RX:LBPM", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPcfgRx.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PPCO:TX:LBPM" // Polling.Configuration の PW_00〜20内、LBPMシーケンスのLBPMシンボル送信中のタイムアウトのリード問い合わせ
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PPCO:TX:LBPM", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPcfgTx.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PRXE:128B132B:TX:TSEQ" // Tx側機器 PTSEQのタイムアウト値のリード処理です。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PRXE:128B132B:TX:TSEQ", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondRxeqTxG2.Name);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PACT:128B132B:RX:TS12" // Rx側の機器 PACTIVE_RX12ステートのタイムアウト値のリード処理です。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PACT:128B132B:RX:TS12", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondActvRx_Gen2);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PACT:128B132B:TX:TS1" // Tx側機器 PACTIVE_TX1ステートのタイムアウト値のリード処理です。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PACT:128B132B:TX:TS1", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondActvTx_Gen2);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PCON:128B132B:RX:TS2" // Rx側機器 PCONFIG_RX2ステートのタイムアウト値のリード処理です。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PCON:128B132B:RX:TS2", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondCfgRx_Gen2);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:LTSS:PCON:128B132B:TX:TS2" // Tx側機器 PCONFIG_TX2ステートのタイムアウト値のリード処理です。
                CmdParam cmdVal = new CmdParam(":LTR:LTSS:PCON:128B132B:TX:TS2", "USBLinkTraining_TimeoutSettings", TrainUSBParameter.TimeoutSetting.LtssmCondCfgTx_Gen2);
                cmdVal.SetJtolLimit(CmdBase.J_LIM.L);
                cmdVal.SetLinkLimit(CmdBase.L_LIM.L);
                cmdVal.SetBERMeasLimit(CmdBase.B_LIM.L);
                AddCommand(cmdVal);
            }

            {
                // ":LTR:SEQ:SKP:SLEN:8B10B" // SKP symbol(8B10B)の長さ設定
                CmdParam cmdSLen = new CmdParam(":LTR:SEQ:SKP:SLEN:8B10B", 1, "0");
                // The lane key chooses Gen1_SkpLength or Gen1_SkpLength_Lane1. Lengths 2, 4 and 6
                // are stored as 0, 2 and 4 (the length minus two), and replies add the two back.
                // For example, writing 6 stores "4", and a stored "4" is answered as 6.
                cmdSLen.AssignArgToModelParam("0", "USBLinkTraining_Option", "Gen1_SkpLength");
                cmdSLen.AssignArgToModelParam("1", "USBLinkTraining_Option", "Gen1_SkpLength_Lane1");
                cmdSLen.AddArgConvert("2", "0");
                cmdSLen.AddArgConvert("4", "2");
                cmdSLen.AddArgConvert("6", "4");
                cmdSLen.AddRepConvert("0", "2");
                cmdSLen.AddRepConvert("2", "4");
                cmdSLen.AddRepConvert("4", "6");
                AddCommand(cmdSLen);
            }

            {
                // ":LTR:SEQ:SKP:INT:8B10B" // SKP符号(8B10B)の挿入間隔設定
                CmdParam cmdInt = new CmdParam(":LTR:SEQ:SKP:INT:8B10B", 1, "0");
                // The interval commands register no argument or reply pairs. Only the lane key
                // chooses Gen1_SkpInterval or Gen1_SkpInterval_Lane1.
                cmdInt.AssignArgToModelParam("0", "USBLinkTraining_Option", "Gen1_SkpInterval");
                cmdInt.AssignArgToModelParam("1", "USBLinkTraining_Option", "Gen1_SkpInterval_Lane1");
                AddCommand(cmdInt);
            }

            {
                // ":LTR:SEQ:SKP:DOUB:8B10B" // SKP符号(8B10B)の2重挿入設定(SKP_END符号追加)
                CmdParam cmdDouble = new CmdParam(":LTR:SEQ:SKP:DOUB:8B10B", 1, "0");
                // The SKP double-insert switch uses the lane keys 0 and 1 and an OFF/ON pairing to
                // 0 and 1, the same as the 128B132B version below.
                cmdDouble.AssignArgToModelParam("0", "USBLinkTraining_Option", "Gen1_SkpDouble");
                cmdDouble.AssignArgToModelParam("1", "USBLinkTraining_Option", "Gen1_SkpDouble_Lane1");
                cmdDouble.AddArgConvert("OFF", "0");
                cmdDouble.AddArgConvert("ON", "1");
                AddCommand(cmdDouble);
            }

            {
                // ":LTR:SEQ:SKP:SLEN:128B132B" // SKP symbol(128B/132B)の長さ設定
                CmdParam cmdSLen = new CmdParam(":LTR:SEQ:SKP:SLEN:128B132B", 1, "0");
                cmdSLen.AssignArgToModelParam("0", "USBLinkTraining_Option", "Gen2_SkpLength");
                cmdSLen.AssignArgToModelParam("1", "USBLinkTraining_Option", "Gen2_SkpLength_Lane1");
                // The 128B132B lengths run from 8 to 40 in steps of 4 and are stored as an index:
                // stored value = (length - 8) / 4. For example, 20 stores "3", and a stored "3" is
                // answered as 20. Lengths between the steps, such as 10, have no pair.
                cmdSLen.AddArgConvert("8", "0");
                cmdSLen.AddArgConvert("12", "1");
                cmdSLen.AddArgConvert("16", "2");
                cmdSLen.AddArgConvert("20", "3");
                cmdSLen.AddArgConvert("24", "4");
                cmdSLen.AddArgConvert("28", "5");
                cmdSLen.AddArgConvert("32", "6");
                cmdSLen.AddArgConvert("36", "7");
                cmdSLen.AddArgConvert("40", "8");

                cmdSLen.AddRepConvert("0", "8");
                cmdSLen.AddRepConvert("1", "12");
                cmdSLen.AddRepConvert("2", "16");
                cmdSLen.AddRepConvert("3", "20");
                cmdSLen.AddRepConvert("4", "24");
                cmdSLen.AddRepConvert("5", "28");
                cmdSLen.AddRepConvert("6", "32");
                cmdSLen.AddRepConvert("7", "36");
                cmdSLen.AddRepConvert("8", "40");
                AddCommand(cmdSLen);
            }

            {
                // ":LTR:SEQ:SKP:INT:128B132B" // SKP符号(128B/132B)の挿入間隔設定
                CmdParam cmdInt = new CmdParam(":LTR:SEQ:SKP:INT:128B132B", 1, "0");
                cmdInt.AssignArgToModelParam("0", "USBLinkTraining_Option", "Gen2_SkpInterval");
                cmdInt.AssignArgToModelParam("1", "USBLinkTraining_Option", "Gen2_SkpInterval_Lane1");
                AddCommand(cmdInt);
            }

            {
                // ":LTR:SEQ:SKP:DOUB:128B132B" // SKP符号(128B/132B)の2重挿入設定(SKP_END符号追加)
                CmdParam cmdDouble = new CmdParam(":LTR:SEQ:SKP:DOUB:128B132B", 1, "0");
                cmdDouble.AssignArgToModelParam("0", "USBLinkTraining_Option", "Gen2_SkpDouble");
                cmdDouble.AssignArgToModelParam("1", "USBLinkTraining_Option", "Gen2_SkpDouble_Lane1");
                cmdDouble.AddArgConvert("OFF", "0");
                cmdDouble.AddArgConvert("ON", "1");
                AddCommand(cmdDouble);
            }

            {
                // ":LTR:POL:LFPS:DEL:ENAB" // リードタイムの有効、無効
                CmdParam cmdEnab = new CmdParam(":LTR:POL:LFPS:DEL:ENAB", "USBLinkTraining_Option", "LtssmUSBDelayEnable");
                // LtssmUSBDelayEnable switches the delay on or off, and :LTR:POL:LFPS:DEL sets
                // LtssmUSBDelayValue with no pairs registered.
                cmdEnab.AddArgConvert("OFF", "0");
                cmdEnab.AddArgConvert("ON", "1");
                AddCommand(cmdEnab);
            }

            {
                // ":LTR:POL:LFPS:DEL" // リードタイムの設定
                CmdParam cmdRdel = new CmdParam(":LTR:POL:LFPS:DEL", "USBLinkTraining_Option", "LtssmUSBDelayValue");
                AddCommand(cmdRdel);
            }

            {
                // ":LTR:SEQ:TRIG:STAT"  // AUXOUT
                CmdParam cmdAuxout = new CmdParam(":LTR:SEQ:TRIG:STAT", "USBLinkTraining_Option", "LtssmAuxoutTrgState");
                AddCommand(cmdAuxout);
            }

            {
                // ":LTR:SEQ:TRIG:SEL" // AUXOUT
                CmdParam cmdSel = new CmdParam(":LTR:SEQ:TRIG:SEL", "USBLinkTraining_Option", "LtssmAuxoutTrgSel");
                // OFF stores 1, and both LTSS and LTSSm store 4. Replies answer OFF or LTSS.
                cmdSel.AddArgConvert("OFF", "1");
                cmdSel.AddArgConvert("LTSS", "4");
                cmdSel.AddArgConvert("LTSSm", "4");
                cmdSel.AddRepConvert("1", "OFF");
                cmdSel.AddRepConvert("4", "LTSS");
                AddCommand(cmdSel);
            }

            {
                // ":LTR:SEQ:TRIG:SPE" // AUXOUT
                CmdQuery cmdSpe = new CmdQuery(":LTR:SEQ:TRIG:SPE", "USBLinkTraining_Option", "LtssmAuxoutTrgSpeed");
                // The speed is built as a CmdQuery on LtssmAuxoutTrgSpeed, unlike the state and
                // select commands beside it, which are CmdParam.
                AddCommand(cmdSpe);
            }

            {
                // ":LTR:SEQ:ENAB:PRES" // グローバルリクエスト送信時のPreset値の設定クエリ
                CmdParam cmdPre = new CmdParam(":LTR:SEQ:ENAB:PRES", 1, "0");
                // The preset lane keys send "0" to s_tx_default_preset and "1" to
                // s_tx_default_preset_Lane1.
                cmdPre.AssignArgToModelParam("0", "USBLinkTraining_Option", "s_tx_default_preset");
                cmdPre.AssignArgToModelParam("1", "USBLinkTraining_Option", "s_tx_default_preset_Lane1");
                AddCommand(cmdPre);
            }

            {
                // ":LTR:SEQ:DUT:TYPE" // LTSSmの動作設定(リードクエリ)
                CmdParam cmdAoff = new CmdParam(":LTR:SEQ:DUT:TYPE", "USBLinkTraining_Option", "s_fp_type");
                // DEV and DEVice both store 0 in s_fp_type and HOST stores 1. Replies answer DEV
                // or HOST.
                cmdAoff.AddArgConvert("DEV", "0");
                cmdAoff.AddArgConvert("DEVice", "0");
                cmdAoff.AddArgConvert("HOST", "1");
                cmdAoff.AddRepConvert("0", "DEV");
                cmdAoff.AddRepConvert("1", "HOST");
                AddCommand(cmdAoff);
            }

            {
                // ":LTR:POL:LFPS:RXTE" // RxTestModeの設定
                CmdParam cmdRxEnab = new CmdParam(":LTR:POL:LFPS:RXTE", "USBLinkTraining_Option", "LfpsRxTestMode");
                cmdRxEnab.AddArgConvert("OFF", "0");
                cmdRxEnab.AddArgConvert("ON", "1");
                AddCommand(cmdRxEnab);
            }

            {
                // ":LTR:POL:LFPS:DUTY" // LFPSシンボルのデューティ比設定
                CmdParam cmdDuty = new CmdParam(":LTR:POL:LFPS:DUTY", "USBLinkTraining_Option", "s_duty_cycle");
                // The duty pairs map 40, 50 and 60 to themselves, so these three are the spellings
                // registered for s_duty_cycle.
                cmdDuty.AddArgConvert("40", "40");
                cmdDuty.AddArgConvert("50", "50");
                cmdDuty.AddArgConvert("60", "60");
                AddCommand(cmdDuty);
            }

            {
                // ":LTR:POL:LFPS:VDIF" // 出力設定（差動振幅）の選択
                CmdParam cmdVdif = new CmdParam(":LTR:POL:LFPS:VDIF", "USBLinkTraining_Option", "LfpsVdiffppSelect");
                // DEFAult is paired with DEFA, and 10 and 12 are paired with themselves, for
                // LfpsVdiffppSelect.
                cmdVdif.AddArgConvert("DEFAult", "DEFA");
                cmdVdif.AddArgConvert("10", "10");
                cmdVdif.AddArgConvert("12", "12");
                AddCommand(cmdVdif);
            }

            {
                // ":LTR:POL:LFPS:TN10" // 出力微調整（1000mV）
                CmdParam cmdN10 = new CmdParam(":LTR:POL:LFPS:TN10", "USBLinkTraining_Option", "LfpsVdiffppTune1000mV");
                AddCommand(cmdN10);
            }

            {
                // ":LTR:POL:LFPS:TN12" // 出力微調整（1200mV）
                CmdParam cmdN12 = new CmdParam(":LTR:POL:LFPS:TN12", "USBLinkTraining_Option", "LfpsVdiffppTune1200mV");
                AddCommand(cmdN12);
            }

            {
                // ":LTR:SEQ:REP" // リピーターの設定、リード
                CmdParam cmdLoopback = new CmdParam(":LTR:SEQ:REP", "USBLinkTraining_Option", "LoopbackRepeater");
                // PASS stores 0, and LOC and LOCal both store 1 in LoopbackRepeater. Replies
                // answer PASS or LOC.
                cmdLoopback.AddArgConvert("PASS", "0");
                cmdLoopback.AddArgConvert("LOC", "1");
                cmdLoopback.AddArgConvert("LOCal", "1");
                cmdLoopback.AddRepConvert("0", "PASS");
                cmdLoopback.AddRepConvert("1", "LOC");
                AddCommand(cmdLoopback);
            }

            {
                // ":OUTP:DATA:COPY" // Lane0 → Lane1 出力コピーコマンド
                CmdBase cmdPatCopy = new CmdBase(":OUTP:DATA:COPY");
                cmdPatCopy.SetJtolLimit(CmdBase.J_LIM.L);
                cmdPatCopy.SetLinkLimit(CmdBase.L_LIM.L);
                cmdPatCopy.SetBERMeasLimit(CmdBase.B_LIM.L);

                // The copy command takes no arguments and works only in X2 mode; in X1 mode it
                // answers INVALID. It calls CopyOutputSettingLane0toLane1 on the
                // USBLinkTraining_LTSSMConfig model, while the mode is read from
                // USBLinkTraining_Config. VALID follows the call without checking its result.
                cmdPatCopy.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 0) { return CmdBase.RET.NUM; };

                    bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();

                    if (!isX2Mode) { return CmdBase.RET.INVALID; }


                    ((ModelTrainUsbLtssmConfig)Models.GetModel("USBLinkTraining_LTSSMConfig")).CopyOutputSettingLane0toLane1();

                    return CmdBase.RET.VALID;

                });
                AddCommand(cmdPatCopy);

            }

            {
                // ":INP:CLOC:DEL" // GEN1, GEN2の入力クロックディレイ、Lane0 or Lane1 の指定、
                CmdBase cmdCLock = new CmdBase(":INP:CLOC:DEL");
                // For a set, the value comes first and the optional lane second. The lane text
                // must parse as an integer, or the answer is RANGE. Its range is enforced only
                // through the parameter lookup below.
                cmdCLock.Set_SetCallBack((List<string> args) =>
                {
                    int lane;
                    switch (args.Count)
                    {
                        case 1:
                            lane = 0;
                            break;
                        case 2:
                            if (!int.TryParse(args[1], out lane))
                            {
                                return CmdBase.RET.RANGE;
                            }
                            break;
                        default:
                            return CmdBase.RET.NUM;
                    }

                    string cmd = "";
                    // The generation comes from ModelTrainUsbBase.SelectedGeneration applied to
                    // the Usb31Specification text, not from CurrentGenerationNumber. Each
                    // generation and lane pair names one of four parameters; for example, Gen2
                    // with lane 1 selects Gen2_EDInputClockDelay_Lane1. QueryClockDelay repeats
                    // this table, so the two must change together.
                    var spe = Models.GetParamEnum("USBLinkTraining_Config", "Usb31Specification").ToString();
                    switch (ModelTrainUsbBase.SelectedGeneration(spe))
                    {
                        case ModelTrainUsbBase.GenerationNumber.Gen1:
                            switch (lane)
                            {
                                case 0:
                                    cmd = "Gen1_EDInputClockDelay_Lane0";
                                    break;
                                case 1:
                                    cmd = "Gen1_EDInputClockDelay_Lane1";
                                    break;
                            }
                            break;
                        case ModelTrainUsbBase.GenerationNumber.Gen2:
                            switch (lane)
                            {
                                case 0:
                                    cmd = "Gen2_EDInputClockDelay_Lane0";
                                    break;
                                case 1:
                                    cmd = "Gen2_EDInputClockDelay_Lane1";
                                    break;
                            }
                            break;
                    }

                    // cmd stays empty when the lane is not 0 or 1, or when the generation is
                    // neither Gen1 nor Gen2. Both cases answer RANGE; for example, lane 2 under
                    // Gen1 ends here.
                    if (string.IsNullOrEmpty(cmd)) { return CmdBase.RET.RANGE; }

                    ParamNum pm = Models.GetParamNum("USBLinkTraining_Config", cmd);

                    // A disabled parameter answers INVALID, and a value that CheckAndSetArgValue
                    // rejects answers RANGE.
                    if (!pm.GetEnable()) { return CmdBase.RET.INVALID; }
                    if (!pm.CheckAndSetArgValue(args[0])) { return CmdBase.RET.RANGE; }

                    return CmdBase.RET.VALID;
                });
                cmdCLock.Set_QueryCallBack(QueryClockDelay);
                AddCommand(cmdCLock);
            }

            {
                // ":LTR:SEQ:DEL:SEAR:STAR" // Delay自動探索の開始
                CmdBase cmdSearch = new CmdBase(":LTR:SEQ:DEL:SEAR:STAR");
                // Auto search takes no arguments. It starts only when the link is LINKSUCCESS, the
                // measurement is IDLE and the configuration is in X2 mode. The state is checked
                // before the mode, so an unlinked X1 unit answers INVALID from the first test.
                // Meas.Start then runs Meas_DelayAutoSearch.
                cmdSearch.Set_SetCallBack((List<string> args) =>
                {
                    if (args.Count != 0) { return CmdBase.RET.NUM; }

                    if (Meas.GetLinkState() != Meas.LState.LINKSUCCESS || Meas.GetCurrentState() != Meas.State.IDLE)
                    {
                        return CmdBase.RET.INVALID;
                    }

                    bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();

                    if (!isX2Mode) { return CmdBase.RET.INVALID; }

                    Meas.Start("Meas_DelayAutoSearch");
                    return CmdBase.RET.VALID;
                });
                AddCommand(cmdSearch);
            }

            {
                // ":LTR:SEQ:DEL:SEAR:STOP" // Delay自動探索の停止
                CmdBase cmdSearch = new CmdBase(":LTR:SEQ:DEL:SEAR:STOP");
                // Stopping needs an established link and X2 mode, but not a running search.
                // Meas.Stop is called whenever those two hold.
                cmdSearch.Set_SetCallBack((List<string> args) =>
                {
                    if (args.Count != 0) { return CmdBase.RET.NUM; }

                    if (Meas.GetLinkState() != Meas.LState.LINKSUCCESS) { return CmdBase.RET.INVALID; }

                    bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();

                    if (!isX2Mode) { return CmdBase.RET.INVALID; }
                    Meas.Stop();
                    return CmdBase.RET.VALID;
                });
                AddCommand(cmdSearch);
            }


            {
                // ":LTR:SEQ:DEL:SEAR:STAT" // Delay自動探索の状態
                CmdBase cmdSearch = new CmdBase(":LTR:SEQ:DEL:SEAR:STAT");
                // QueryDelaySearchState reports the stored search state text.
                cmdSearch.Set_QueryCallBack(QueryDelaySearchState);
                AddCommand(cmdSearch);
            }

            {
                // ":SENS:MEAS:BER:LAN1" // BER測定Lane1をおこなうかの設定
                CmdParam cmdBerLane1na = new CmdParam(":SENS:MEAS:BER:LAN1", "USBLinkTraining_BerConfig", "Lane1BerEnabled");
                // Lane1BerEnabled selects whether Lane1 takes part in BER measurement, with the
                // same OFF/ON pairing to 0 and 1.
                cmdBerLane1na.AddArgConvert("OFF", "0");
                cmdBerLane1na.AddArgConvert("ON", "1");
                AddCommand(cmdBerLane1na);
            }

        }

        /// <summary>
        /// Maps the link state to a one-character reply and takes no arguments. LINKSUCCESS gives
        /// "1", WAITLINKTRAINING or IDLE gives "0", and LINKTRAINING gives "2". Any other state
        /// leaves the reply empty and returns UNDEF, as does a wrong argument count with NUM.
        /// </summary>
        private static CmdBase.RET QuerySequenceState(List<string> arg, out string reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.NUM;
            }

            if (Meas.GetLinkState() == Meas.LState.LINKSUCCESS)
            {
                reply = "1";
            }
            else if (Meas.GetLinkState() == Meas.LState.WAITLINKTRAINING || Meas.GetLinkState() == Meas.LState.IDLE)
            {
                reply = "0";
            }
            else if (Meas.GetLinkState() == Meas.LState.LINKTRAINING)
            {
                reply = "2";
            }
            else
            {
                reply = "";
                return CmdBase.RET.UNDEF;
            }

            return CmdBase.RET.VALID;
        }

        /// <summary>
        /// Reverses the compliance-pattern table of the set handler and ignores its arguments.
        /// Under generation "0", the stored Gen1 values "0" and "1" both answer CP0, and "2" to "7"
        /// answer CP1 to CP6. Under generation "1", only a stored "0" answers CP9. Any other stored
        /// value, or any other generation, gives an empty reply and UNDEF.
        /// </summary>
        private static CmdBase.RET QueryTestPattern(List<string> arg, out string reply)
        {
            if (Models.GetParamEnum("USBLinkTraining_Config", "Usb31Generation").ToString() == "0")
            {
                switch (Models.GetParamEnum("USBLinkTraining_Config", "CompliancePatternGen1").ToString())
                {
                    case "0":
                    case "1":
                        reply = "CP0";
                        break;
                    case "2":
                        reply = "CP1";
                        break;
                    case "3":
                        reply = "CP2";
                        break;
                    case "4":
                        reply = "CP3";
                        break;
                    case "5":
                        reply = "CP4";
                        break;
                    case "6":
                        reply = "CP5";
                        break;
                    case "7":
                        reply = "CP6";
                        break;
                    default:
                        reply = "";
                        return CmdBase.RET.UNDEF;
                }
                return CmdBase.RET.VALID;
            }

            if (Models.GetParamEnum("USBLinkTraining_Config", "Usb31Generation").ToString() == "1")
            {
                if (Models.GetParamEnum("USBLinkTraining_Config", "CompliancePatternGen2").ToString() == "0")
                {
                    reply = "CP9";
                }
                else
                {
                    reply = "";
                    return CmdBase.RET.UNDEF;
                }
                return CmdBase.RET.VALID;
            }

            reply = "";
            return CmdBase.RET.UNDEF;
        }

        /// <summary>
        /// Reports whether an LTSSM log read is running, from LtssmLogProgress alone. The value 0
        /// or 100 answers "0", and any value in between answers "1"; for example, 37 answers "1".
        /// The start handler allows a new read exactly when this answers "0".
        /// </summary>
        private static CmdBase.RET QueryLtssmLogState(List<string> arg, out string reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.NUM;
            }

            ParamNum progress = (ParamULong)Models.GetParamNum("USBLinkTraining_LTSSMLog", "LtssmLogProgress");
            if (progress.GetValue() == 0d || progress.GetValue() == 100d)
            {
                reply = "0";
            }
            else
            {
                reply = "1";
            }
            return CmdBase.RET.VALID;
        }

        /// <summary>
        /// Answers one link-training result item. The first argument is the item short form, and
        /// the optional second argument is the lane, 0 or 1. The lane follows the usual checks:
        /// non-numeric text or a lane outside 0 and 1 gives RANGE, and lane 1 in X1 mode gives
        /// INVALID. The item then decides which result store is read and whether the current
        /// generation supports it.
        /// </summary>
        private static CmdBase.RET QuerySequenceResult(List<string> arg, out string reply)
        {
            int lane;
            if (arg.Count == 1)
            {
                lane = 0;
            }
            else if (arg.Count == 2)
            {
                if (!int.TryParse(arg[1], out lane))
                {
                    reply = "";
                    return CmdBase.RET.RANGE;
                }
                if (lane != 0 && lane != 1)
                {
                    reply = "";
                    return CmdBase.RET.RANGE;
                }
            }
            else
            {
                reply = "";
                return CmdBase.RET.NUM;
            }

            bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();
            if (!isX2Mode && lane > 0)
            {
                reply = "";
                return CmdBase.RET.INVALID;
            }

            ModelTrainUsbConfig model = (ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config");

            switch (arg[0])
            {
                // STAT and LSP read single values that do not depend on lane or generation, so a
                // lane argument is accepted and ignored for them.
                case "STAT":
                    reply = Models.GetParamString("USBLinkTraining_Result", "LtssmStateText").ToString();
                    break;
                case "LSP":
                    reply = Models.GetParamEnum("USBLinkTraining_Result", "LinkupSpeed").GetItemText();
                    break;
                case "TXSC":
                    // TX and RX SKP counts exist in both generations. Gen1 reads
                    // USBLinkTraining_Gen1Result, and any other generation reads
                    // USBLinkTraining_Gen2Result. A non-zero lane picks the Lane1 parameter.
                    if (model.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.TxSkpCntGen1_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.TxSkpCntGen1_Lane0).ToString();
                    }
                    else
                    {
                        reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.TxSkpCntGen2_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.TxSkpCntGen2_Lane0).ToString();
                    }
                    break;
                case "RXSC":
                    if (model.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.RxSkpCntGen1_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.RxSkpCntGen1_Lane0).ToString();
                    }
                    else
                    {
                        reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.RxSkpCntGen2_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.RxSkpCntGen2_Lane0).ToString();
                    }
                    break;
                case "SERR":
                    // Symbol errors, running disparity errors and symbol lock exist only for Gen1
                    // and answer INVALID under any other generation.
                    if (model.CurrentGenerationNumber != ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.ErrCntSymbol_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.ErrCntSymbol_Lane0).ToString();
                    break;
                case "CRER":
                    if (model.CurrentGenerationNumber != ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.ErrCntCRD_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.ErrCntCRD_Lane0).ToString();
                    break;
                case "SLOC":
                    if (model.CurrentGenerationNumber != ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    // Lock states are enums, so the reply is the item text from GetItemText rather
                    // than the ToString form used for the counters.
                    reply = (lane != 0) ? Models.GetParamEnum("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.SymbolLock_Lane1).GetItemText() : Models.GetParamEnum("USBLinkTraining_Gen1Result", TrainUSBParameter.Gen1Result.SymbolLock_Lane0).GetItemText();
                    break;
                case "TXDC":
                    // DC balance, sync header, parity, block lock and SYNC ordered-set counters
                    // exist only outside Gen1, and they answer INVALID when Gen1 is current.
                    if (model.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.TxDcbalanceCnt_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.TxDcbalanceCnt_Lane0).ToString();
                    break;
                case "RXDC":
                    if (model.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.RxDcbalanceCnt_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.RxDcbalanceCnt_Lane0).ToString();
                    break;
                case "SHER":
                    if (model.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.ErrCntSyncHeader_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.ErrCntSyncHeader_Lane0).ToString();
                    break;
                case "PERR":
                    if (model.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.ErrCntParity_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.ErrCntParity_Lane0).ToString();
                    break;
                case "BLOC":
                    if (model.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    reply = (lane != 0) ? Models.GetParamEnum("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.BlockLock_Lane1).GetItemText() : Models.GetParamEnum("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.BlockLock_Lane0).GetItemText();
                    break;
                case "RXSY":
                    if (model.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.RxSYNCOSCounter_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.RxSYNCOSCounter_Lane0).ToString();
                    break;
                case "TXSY":
                    if (model.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1)
                    {
                        reply = "";
                        return CmdBase.RET.INVALID;
                    }
                    reply = (lane != 0) ? Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.TxSYNCOSCounter_Lane1).ToString() : Models.GetParamString("USBLinkTraining_Gen2Result", TrainUSBParameter.Gen2Result.TxSYNCOSCounter_Lane0).ToString();
                    break;
                default:
                    reply = "";
                    return CmdBase.RET.RANGE;
            }

            return CmdBase.RET.VALID;
        }

        /// <summary>
        /// Reports BER measurement state. The optional lane is checked for range and X2 mode, but
        /// the reply comes from the overall Meas state for every lane. IDLE answers "0", BUSY
        /// answers "1", and any other state gives UNDEF.
        /// </summary>
        private static CmdBase.RET QueryBerMeasureState(List<string> arg, out string reply)
        {
            int lane;
            if (arg.Count == 0)
            {
                lane = 0;
            }
            else if (arg.Count == 1)
            {
                if (!int.TryParse(arg[0], out lane))
                {
                    reply = "";
                    return CmdBase.RET.RANGE;
                }
                if (lane != 0 && lane != 1)
                {
                    reply = "";
                    return CmdBase.RET.RANGE;
                }
            }
            else
            {
                reply = "";
                return CmdBase.RET.NUM;
            }

            bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();
            if (!isX2Mode && lane > 0)
            {
                reply = "";
                return CmdBase.RET.INVALID;
            }

            if (Meas.GetCurrentState() == Meas.State.IDLE)
            {
                reply = "0";
            }
            else if (Meas.GetCurrentState() == Meas.State.BUSY)
            {
                reply = "1";
            }
            else
            {
                reply = "";
                return CmdBase.RET.UNDEF;
            }
            return CmdBase.RET.VALID;
        }

        /// <summary>
        /// Reads the Lane0 BER measurement time of the current generation and ignores its
        /// arguments. A generation other than Gen1 or Gen2 gives an empty reply and UNDEF.
        /// </summary>
        private static CmdBase.RET QueryBerMeasureTime(List<string> arg, out string reply)
        {
            switch (((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).CurrentGenerationNumber)
            {
                case ModelTrainUsbBase.GenerationNumber.Gen1:
                    reply = Models.GetParamNum("USBLinkTraining_BerConfig", "Gen1_BerMeasurementTime_Lane0").ToString();
                    break;
                case ModelTrainUsbBase.GenerationNumber.Gen2:
                    reply = Models.GetParamNum("USBLinkTraining_BerConfig", "Gen2_BerMeasurementTime_Lane0").ToString();
                    break;
                default:
                    reply = "";
                    return CmdBase.RET.UNDEF;
            }
            return CmdBase.RET.VALID;

        }

        /// <summary>
        /// Answers one BER result item. The first argument is the quoted item name, and the
        /// optional second argument is the lane. The lane follows the same range and X2 rules as
        /// the other lane commands.
        /// </summary>
        private static CmdBase.RET QueryErrorAlarm(List<string> arg, out string reply)
        {
            int lane;
            if (arg.Count == 1)
            {
                lane = 0;
            }
            else if (arg.Count == 2)
            {
                if (!int.TryParse(arg[1], out lane))
                {
                    reply = "";
                    return CmdBase.RET.RANGE;
                }
                switch (lane)
                {
                    case 0:
                    case 1:
                        break;
                    default:
                        reply = "";
                        return CmdBase.RET.RANGE;
                }
            }
            else
            {
                reply = "";
                return CmdBase.RET.NUM;
            }

            // ※ X2モードの時のみです、X1の時に指定するとコマンド制限されているので、そのLaneを通知するためのinvalid
            bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();
            if (!isX2Mode && lane > 0)
            {
                reply = "";
                return CmdBase.RET.INVALID;
            }

            // An unquoted item name, or a quoted name outside EC, BITS, BER, JUDG, PSL and CLOS,
            // answers RANGE.
            if (arg[0].StartsWith("\"") && arg[0].EndsWith("\""))
            {
                switch (arg[0])
                {
                    case "\"EC\"":
                        reply = (lane == 0) ? Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementErrorCount_Lane0").ToString() : Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementErrorCount_Lane1").ToString();
                        break;
                    case "\"BITS\"":
                        reply = (lane == 0) ? Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementTotalBits_Lane0").ToString() : Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementTotalBits_Lane1").ToString();
                        break;
                    case "\"BER\"":
                        reply = (lane == 0) ? Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementResult_Lane0").ToString() : Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementResult_Lane1").ToString();
                        break;
                    case "\"JUDG\"":
                        reply = (lane == 0) ? Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementJudge_Lane0").ToString() : Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementJudge_Lane1").ToString();
                        break;
                    case "\"PSL\"":
                        string str = (lane == 0) ? Models.GetParamEnum("USBLinkTraining_BerResult", "BerMeasurementSyncLossState_Lane0").ToString() : Models.GetParamEnum("USBLinkTraining_BerResult", "BerMeasurementSyncLossState_Lane1").ToString();
                        // The sync-loss and clock-loss states are enums whose text "1" becomes
                        // Occur; every other value becomes Not Occur.
                        reply = ("1" == str ? "Occur" : "Not Occur");
                        break;
                    case "\"CLOS\"":
                        string str2 = (lane == 0) ? Models.GetParamEnum("USBLinkTraining_BerResult", "BerMeasurementClockLossState_Lane0").ToString() : Models.GetParamEnum("USBLinkTraining_BerResult", "BerMeasurementClockLossState_Lane1").ToString();
                        reply = ("1" == str2 ? "Occur" : "Not Occur");
                        break;
                    default:
                        reply = "";
                        return CmdBase.RET.RANGE;
                }
            }
            else
            {
                reply = "";
                return CmdBase.RET.RANGE;
            }
            // Every successful reply is wrapped in double quotes. For example, ["\"PSL\"", "1"] in
            // X2 mode with a Lane1 sync-loss state of "1" answers "Occur" with its quotes.
            reply = "\"" + reply + "\"";

            return CmdBase.RET.VALID;

        }

        /// <summary>
        /// Reads the CTLE on/off setting of a lane. The lane is the first and only argument here,
        /// because a query has no value, and it defaults to 0. The reply is the enum parameter's
        /// ToString text.
        /// </summary>
        private static CmdBase.RET QueryEqualizerSet(List<string> arg, out string reply)
        {
            int lane;
            if (arg.Count == 0)
            {
                lane = 0;
            }
            else if (arg.Count == 1)
            {
                if (!int.TryParse(arg[0], out lane))
                {
                    reply = "";
                    return CmdBase.RET.RANGE;
                }
                switch (lane)
                {
                    case 0:
                    case 1:
                        break;
                    default:
                        reply = "";
                        return CmdBase.RET.RANGE;
                }
            }
            else
            {
                reply = "";
                return CmdBase.RET.NUM;
            }

            bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();
            if (!isX2Mode && lane > 0) { reply = ""; return CmdBase.RET.INVALID; }

            ParamEnum m = (lane == 0) ?
                                Models.GetParamEnum("USBLinkTraining_Config", TrainUSBParameter.CTLE.SetCTLE_Lane0)
                                :
                                Models.GetParamEnum("USBLinkTraining_Config", TrainUSBParameter.CTLE.SetCTLE_Lane1);

            reply = m.ToString();
            return CmdBase.RET.VALID;
        }

        /// <summary>
        /// Reads a lane's CTLE amplitude value with the same lane rules as QueryEqualizerSet. The
        /// reply is the numeric parameter's ToString text.
        /// </summary>
        private static CmdBase.RET QueryEqualizerAmplitude(List<string> arg, out string reply)
        {
            int lane;
            if (arg.Count == 0)
            {
                lane = 0;
            }
            else if (arg.Count == 1)
            {
                if (!int.TryParse(arg[0], out lane))
                {
                    reply = "";
                    return CmdBase.RET.RANGE;
                }
                switch (lane)
                {
                    case 0:
                    case 1:
                        break;
                    default:
                        reply = "";
                        return CmdBase.RET.RANGE;
                }
            }
            else
            {
                reply = "";
                return CmdBase.RET.NUM;
            }

            bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();
            if (!isX2Mode && lane > 0) { reply = ""; return CmdBase.RET.INVALID; }

            ParamNum m = (lane == 0) ?
                                Models.GetParamNum("USBLinkTraining_Config", TrainUSBParameter.CTLE.SetCTLEValue_Lane0)
                                :
                                Models.GetParamNum("USBLinkTraining_Config", TrainUSBParameter.CTLE.SetCTLEValue_Lane1);

            reply = m.ToString();
            return CmdBase.RET.VALID;
        }

        /// <summary>
        /// Reads the input clock delay of the current generation and lane. The reply starts empty,
        /// so every early return sends an empty string with its code.
        /// </summary>
        private static CmdBase.RET QueryClockDelay(List<string> args, out string reply)
        {
            reply = "";
            int lane;

            switch (args.Count)
            {
                case 0:
                    lane = 0;
                    break;
                case 1:
                    // Only parsing is checked here. A lane other than 0 or 1 leaves cmd empty
                    // below and answers RANGE.
                    if (!int.TryParse(args[0], out lane)) { return CmdBase.RET.RANGE; }
                    break;
                default:
                    return CmdBase.RET.NUM;
            }

            string cmd = "";
            var spe = Models.GetParamEnum("USBLinkTraining_Config", "Usb31Specification").ToString();
            // The lookup matches the setter's table: SelectedGeneration of the Usb31Specification
            // text picks Gen1 or Gen2, and the lane picks Lane0 or Lane1.
            switch (ModelTrainUsbBase.SelectedGeneration(spe))
            {
                case ModelTrainUsbBase.GenerationNumber.Gen1:
                    switch (lane)
                    {
                        case 0:
                            cmd = "Gen1_EDInputClockDelay_Lane0";
                            break;
                        case 1:
                            cmd = "Gen1_EDInputClockDelay_Lane1";
                            break;
                    }
                    break;

                case ModelTrainUsbBase.GenerationNumber.Gen2:
                    switch (lane)
                    {
                        case 0:
                            cmd = "Gen2_EDInputClockDelay_Lane0";
                            break;
                        case 1:
                            cmd = "Gen2_EDInputClockDelay_Lane1";
                            break;
                    }
                    break;
            }
            if (string.IsNullOrEmpty(cmd)) { return CmdBase.RET.RANGE; }

            ParamNum pm = Models.GetParamNum("USBLinkTraining_Config", cmd);
            reply = pm.ToString();

            return CmdBase.RET.VALID;

        }

        /// <summary>
        /// Ignores its arguments and always returns VALID with the text of DelayAutoSeaerchState
        /// from USBLinkTraining_Result, read through the general GetParam lookup.
        /// </summary>
        private static CmdBase.RET QueryDelaySearchState(List<string> arg, out string reply)
        {
            reply = Models.GetParam("USBLinkTraining_Result", "DelayAutoSeaerchState").ToString();
            return CmdBase.RET.VALID;
        }
    }
}

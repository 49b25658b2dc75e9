/*
 * Builds the SCPI command set for the PCIe link-training family. The constructor first registers
 * keyword abbreviations, then creates one command object per path and adds it with AddCommand.
 * Most commands are CmdParam bindings that tie a path to a named parameter of a model such as
 * TrainPCIe, TrainPCIeTimeout or a per-generation link-settings model. On those, AddArgConvert
 * rewrites incoming tokens and AddRepConvert rewrites reply text. Commands needing more logic are
 * CmdBase objects whose set delegates check argument count, parameter enable state and link state
 * before writing. Each delegate returns a CmdBase.RET code, and queries go to methods of this
 * partial class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Framework;
using Framework.Param;
using Framework.Command;
using static Framework.Meas;
using static Framework.Models;
using static Framework.Conts;


namespace TrainPCIe.SCPI
{
    /// <summary>
    /// SCPIパック クラス
    /// </summary>
    /// <remark>
    /// ・SCPI：ファミリーパック
    /// </remark>
    partial class ScpiPackTrainPCIe : ScpiPackBase
    {
        /// <param name="key">ファミリー名</param>
        public ScpiPackTrainPCIe(string key) : base(key)
        {
            #region 略語 設定
            // ※ 各名称は1文字以上の英大文字と先頭からの小文字の任意文字列(+数値)
            // 例：“DISPLAY”→ “DISPLAY”, “DISP”
            //     ※ “Disp”, “DispLay”は不可
            // 例：“Set”→ “S”
            // 例：“Set1”→ “S1”
            // JTL上有効な単位
            // Hz GHz MHz KHz mUI UI mV uV V mA uA A s ms us ns ps dB dBm deg ppm pp
            AddAbbreviation("LTR", "LTRaining");
            // The command paths registered later are written only in the short forms declared in
            // this list. For example, ":LTR:SEQ:STAR" relies on LTR, SEQ and STAR. A new path
            // segment needs its pair added here first.
            AddAbbreviation("SOUR", "SOURce");
            AddAbbreviation("SEQ", "SEQuence");
            AddAbbreviation("STAR", "STARt");
            AddAbbreviation("BITR", "BITRate");
            AddAbbreviation("INIT", "INITialize");
            AddAbbreviation("DSYM", "DSYMbol");
            AddAbbreviation("LTHR", "LTHRough");
            AddAbbreviation("PATT", "PATTern");
            AddAbbreviation("DSCR", "DSCRamble");
            // SKP, SRIS, TS, FTS and similar entries use the same string for the short and the
            // long form.
            AddAbbreviation("SKP", "SKP");
            AddAbbreviation("LINK", "LINKnum");
            AddAbbreviation("LAN", "LANenum");
            AddAbbreviation("DES", "DESign");
            AddAbbreviation("SRIS", "SRIS");
            AddAbbreviation("PACT", "PACTive");
            AddAbbreviation("TS", "TS");
            AddAbbreviation("PRES", "PRESet");
            AddAbbreviation("FTS", "FTS");
            AddAbbreviation("REI", "REIeos");
            AddAbbreviation("INT", "INTerval");
            AddAbbreviation("DSTR", "DSTReam");
            AddAbbreviation("USTR", "USTReam");
            AddAbbreviation("LENG", "LENGth");
            AddAbbreviation("SPEC", "SPECification");
            AddAbbreviation("FSW", "FSWing");
            AddAbbreviation("LFR", "LFRequency");
            AddAbbreviation("SLEN", "SLENgth");
            AddAbbreviation("CONF", "CONFiguration");
            AddAbbreviation("REC", "RECovery");
            AddAbbreviation("IDL", "IDLe");
            AddAbbreviation("LENT", "LENTry");
            AddAbbreviation("STAT", "STATe");
            AddAbbreviation("MEAS", "MEASure");
            AddAbbreviation("SENS", "SENSe");
            AddAbbreviation("DISP", "DISPlay");
            AddAbbreviation("CALC", "CALCulate");
            AddAbbreviation("EAL", "EALarm");
            AddAbbreviation("RES", "RESult");
            AddAbbreviation("TIM", "TIMe");
            AddAbbreviation("ECTH", "ECTHreshold");
            AddAbbreviation("MODE", "MODE");
            AddAbbreviation("MON", "MONitor");
            AddAbbreviation("DOUB", "DOUBle");
            AddAbbreviation("EIE", "EIEos");
            AddAbbreviation("FORM", "FORMat");
            AddAbbreviation("TXPR", "TXPReset");
            AddAbbreviation("TXC", "TXCursor");
            AddAbbreviation("IPR", "IPReset");
            AddAbbreviation("LPR", "LPReset");
            AddAbbreviation("HPR", "HPReset");
            AddAbbreviation("DEMP","DEMPhasis");
            AddAbbreviation("PSH","PSHoot");
            AddAbbreviation("DUT","DUT");
            AddAbbreviation("LTSS","LTSSm");
            AddAbbreviation("CAPT","CAPTure");            
            AddAbbreviation("LOG", "LOG");
            AddAbbreviation("TOUT", "TOUT");
            AddAbbreviation("DQU", "DQUiet");
            AddAbbreviation("POLL", "POLLing");
            AddAbbreviation("ENDP", "ENDPoint");
            AddAbbreviation("ROOT", "ROOT");
            AddAbbreviation("LBEN", "LBENtry");
            AddAbbreviation("HOTR", "HOTReset");
            AddAbbreviation("DIS", "DISable");
            AddAbbreviation("ACT", "ACTive");
            AddAbbreviation("LST", "LSTart");
            AddAbbreviation("LWA", "LWAit");
            AddAbbreviation("LACC", "LACCept");
            AddAbbreviation("COMP", "COMPlete");
            AddAbbreviation("RLOC", "RLOCk");
            AddAbbreviation("RCFG", "RCFG");
            AddAbbreviation("SPE", "SPEed");
            AddAbbreviation("REM","REMove");
            AddAbbreviation("EEQP1", "EEQP1");
            AddAbbreviation("EEQP2", "EEQP2");
            AddAbbreviation("EEQP3", "EEQP3");
            AddAbbreviation("EEQP0", "EEQP0");
            AddAbbreviation("REQP1", "REQP1");
            AddAbbreviation("REQP2", "REQP2");
            AddAbbreviation("REQP3", "REQP3");
            AddAbbreviation("REV1", "REV1");
            AddAbbreviation("REV2", "REV2");
            AddAbbreviation("REV3", "REV3");
            AddAbbreviation("REV4", "REV4");
            AddAbbreviation("EXIT", "EXIT");
            AddAbbreviation("GAT", "GATing");
            AddAbbreviation("EXP", "EXPort");
            AddAbbreviation("CLOS", "CLOSe");
            AddAbbreviation("REP", "REPeat");
            AddAbbreviation("ESYN", "ESYNc");
            AddAbbreviation("PH23", "PH23");
            // PH23 is registered twice, with PH23 and with PH2_3 as the long spelling. The
            // :REV3/:REV4/:REV5:REC:PH23 paths below use the short form.
            AddAbbreviation("PH23", "PH2_3");
            AddAbbreviation("STOR", "STORe");
            AddAbbreviation("EADD", "EADDition");
            AddAbbreviation("SING", "SINGle");
            AddAbbreviation("SCUR", "SCURsor");
            AddAbbreviation("CSKP", "CSKP");
            AddAbbreviation("INP", "INPut");
            AddAbbreviation("DATA", "DATA");
            AddAbbreviation("EQU", "EQUalizer");
            AddAbbreviation("AMPL", "AMPLitude");
            AddAbbreviation("FILT", "FILTer");
            AddAbbreviation("TRIG", "TRIGger");
            AddAbbreviation("SEL", "SELect");
            AddAbbreviation("ALG", "ALGorithm");
            AddAbbreviation("CPR", "CPReset");
            AddAbbreviation("SETT", "SETTing");
            AddAbbreviation("LEQT", "LEQTest");
            AddAbbreviation("CSP", "CSPeed");
            AddAbbreviation("UPR", "UPReset");
            AddAbbreviation("HVAL", "HVALue");
            // RES was already registered above with RESult. The paths in this file write it only
            // as RES, in :LTR:SEQ:RES, :LTR:SEQ:SCUR:RES and :LTR:SEQ:AUTO:RES.
            AddAbbreviation("RES", "RESet");
            AddAbbreviation("AUTO", "AUTO");
            AddAbbreviation("PCON", "PCONtroll");
            AddAbbreviation("PCYC", "PCYCle");
            AddAbbreviation("PCYC", "PCYCled");
            AddAbbreviation("CTR", "CTRigger");
            AddAbbreviation("AWA", "AWAit");
            AddAbbreviation("LZER","LZERo");
            AddAbbreviation("EIT", "EITime");
            AddAbbreviation("EMPH", "EMPHasis");
            AddAbbreviation("EAL", "EALarm");
            AddAbbreviation("PCOD", "PCODing");
            AddAbbreviation("TXPC", "TXPCoding");
            AddAbbreviation("RXPC", "RXPCoding");
            AddAbbreviation("EQU", "EQUalizer");
            AddAbbreviation("CREC", "CRECeive");
            AddAbbreviation("BPR", "BPReset");
            AddAbbreviation("SSC", "SSC");
            AddAbbreviation("NUMB", "NUMBer");
            AddAbbreviation("ACQ", "ACQuire");
            AddAbbreviation("ATUN", "ATUNe");
            AddAbbreviation("SYST", "SYSTem");
            AddAbbreviation("MMEM", "MMEMory");
            AddAbbreviation("REC", "RECall");
            AddAbbreviation("CLOC", "CLOCk");
            AddAbbreviation("DEL", "DELay");
            AddAbbreviation("UCUR", "UCURsor");
            AddAbbreviation("DACT", "DACTive");
            AddAbbreviation("DEV", "DEViation");
            #endregion

            #region 共通のみ
            #region コマンド（測定タスク） :LTR:SEQuence:STARt
            // Registers the training start as a measurement task named "Meas_TrainPCIe". The STOP
            // delegate below releases the task with Unlink under the same string, so the two names
            // must stay identical.
            CmdMeas cmdMeas01 = new CmdMeas(":LTR:SEQ:STAR","Meas_TrainPCIe", CmdMeas.Type.Increment);
            cmdMeas01.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdMeas01.SetLinkLimit(CmdBase.L_LIM.ErrSIG, CmdBase.L_LIM.ErrSMP);
            this.AddCommand(cmdMeas01);
            #endregion

            #region コマンド（停止タスク） :LTR:SEQuence:STOP
            CmdBase cmdBase02 = new CmdBase(":LTR:SEQ:STOP");
            cmdBase02.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdBase02.SetBERMeasLimit(CmdBase.B_LIM.NotInStop);
            cmdBase02.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // STOP takes no parameters. Any argument returns ERR_108 before the link state
                    // is read, so nothing is released.
                    if (arg.Count != 0) { return CmdBase.RET.ERR_108; }
                    // CONNECT and LMEAS are handled identically, each releasing Meas_TrainPCIe and
                    // returning NOERROR. STOP, or any other state, falls through to ERR_221.
                    if (GetLinkState() == LState.CONNECT) {    // Link測定結果を破棄し停止
                        Unlink("Meas_TrainPCIe");
                        return CmdBase.RET.NOERROR;
                    }
                    if (GetLinkState() == LState.LMEAS) {    // リンク中: 現在の測定がBERでもLink測定を解放
                        Unlink("Meas_TrainPCIe");
                        return CmdBase.RET.NOERROR;
                    }
                    return CmdBase.RET.ERR_221;     // BERTの状態がBERTリンク中でない
                }
            );
            this.AddCommand(cmdBase02);

            #endregion

            #region コマンド（状態取得） :LTR:SEQuence:STATe
            CmdBase cmdBase03 = new CmdBase(":LTR:SEQ:STAT");
            cmdBase03.Set_QueryCallBack(
                delegate(List<string> arg, out string outStr)
                {
                    // Starts empty, so a link state other than the three cased below is answered
                    // with an empty string and NOERROR.
                    outStr = "";
                    //リンク停止中のチェック:なし
                    //コントローラ処理
                    Meas.LState outParam = Meas.GetLinkState();
                    // The link states are reported under different words: STOP gives "STOP",
                    // CONNECT gives "REST" and LMEAS gives "RUN".
                    switch (outParam)
                    {
                        case Meas.LState.STOP: outStr = "STOP"; break;
                        case Meas.LState.CONNECT: outStr = "REST"; break;
                        case Meas.LState.LMEAS: outStr = "RUN"; break;
                    }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase03);
            #endregion

            #region コマンド（PCIe動作速度） :LTR:SEQuence:SPECification
            // Binds the operating rate to OperationBitratePpg. REV1..REV5 are rewritten to
            // "2.5".."32.0" on input, and the reply maps back, so a stored 16.0 is answered as
            // REV4. The delegate below works on the rewritten rate text.
            CmdParam cmdParam04 = new CmdParam(":LTR:SEQ:SPEC", "TrainPCIe", "OperationBitratePpg");
            cmdParam04.AddArgConvert("REV1", "2.5");
            cmdParam04.AddArgConvert("REV2", "5.0");
            cmdParam04.AddArgConvert("REV3", "8.0");
            cmdParam04.AddArgConvert("REV4", "16.0");
            cmdParam04.AddArgConvert("REV5", "32.0");
            cmdParam04.AddRepConvert("2.5", "REV1");
            cmdParam04.AddRepConvert("5.0", "REV2");
            cmdParam04.AddRepConvert("8.0", "REV3");
            cmdParam04.AddRepConvert("16.0", "REV4");
            cmdParam04.AddRepConvert("32.0", "REV5");
            cmdParam04.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Checks run in a fixed order: enable state, then item lookup, then
                    // d_CheckCondition, and only then SetText. A disabled parameter or a failed
                    // condition returns ERR_221. A value that names no enum item returns ERR_220.
                    // No rejected call changes the stored rate.
                    ParamEnum pe = GetParamEnum("TrainPCIe", "OperationBitratePpg");
                    if (pe.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    String sStr = pe.GetEnumItemFromText(arg[0]);
                    if (sStr == null) { return CmdBase.RET.ERR_220; }
                    if (pe.d_CheckCondition( sStr ))
                    {
                        pe.SetText(sStr);
                        return CmdBase.RET.NOERROR;
                    }
                    else
                    {
                        return CmdBase.RET.ERR_221;
                    }
                }
            );
            this.AddCommand(cmdParam04);
            #endregion

            #region コマンド（ループバック開始方法） :LTR:SEQuence:LTHRough
            // Folds the long spellings onto the short codes that the delegate compares against.
            // LZERo and L0 both become OFF, and BCONfiguration becomes BCON.
            CmdBase cmdBase05 = new CmdBase(":LTR:SEQ:LTHR");
            cmdBase05.AddArgConvert("CONFiguration", "CONF");
            cmdBase05.AddArgConvert("RECovery", "REC");
            cmdBase05.AddArgConvert("LZERo", "OFF");
            cmdBase05.AddArgConvert("L0", "OFF"); 
            cmdBase05.AddArgConvert("BCON", "BCON");
            cmdBase05.AddArgConvert("BCONfiguration", "BCON");
            cmdBase05.AddArgConvert("ECON", "ECON");
            cmdBase05.AddArgConvert("ECONfiguration", "ECON");
            cmdBase05.AddArgConvert("BREC", "BREC");
            cmdBase05.AddArgConvert("BRECovery", "BREC");
            cmdBase05.AddArgConvert("FREC", "FREC");
            cmdBase05.AddArgConvert("FRECovery", "FREC"); 
            cmdBase05.Set_QueryCallBack(LoopbackThroughQuery);
            cmdBase05.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Exactly one argument is required; zero or two return ERR_108.
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    // The rate parameter's string form is its item index: "0" is the first entry
                    // (2.5, REV1) and "4" the fifth (32.0, REV5). The same index test recurs in
                    // the BER-time delegate below.
                    string acsOperationBitratePpg = GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
                    // At the first rate index the REC method is refused with ERR_221 before any
                    // parameter is touched.
                    if (acsOperationBitratePpg == "0" && arg[0] == "REC") { return CmdBase.RET.ERR_221; }
                    ParamEnum pe;
                    // At index "4" the method is stored in LoopbackMethodGen5, and the generic
                    // codes are renamed first. CONF becomes BCON and REC becomes FREC. So "CONF"
                    // sent at 32.0 is looked up as "BCON", while at 8.0 it stays "CONF" in
                    // LoopbackThrough.
                    if (acsOperationBitratePpg == "4"){
                        pe = GetParamEnum("TrainPCIe","LoopbackMethodGen5");
                        if (arg[0] == "CONF"){arg[0] = "BCON";}
                        if (arg[0] == "REC"){arg[0] = "FREC";}
                    }else{
                        pe = GetParamEnum("TrainPCIe","LoopbackThrough");
                    }
                    if (pe.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    string rStr = pe.GetEnumItemFromText(arg[0]);
                    if (rStr == null) { return CmdBase.RET.ERR_220; }
                    // GetEnumItemFromText returns the item index as text. It is parsed here to ask
                    // whether that item is currently visible, and a hidden item is refused with
                    // ERR_221.
                    if(!pe.IsItemVisible(int.Parse(rStr))){ return CmdBase.RET.ERR_221;}
                    // Every link-result model is returned to defaults only after all checks have
                    // passed and just before the new method is stored. A rejected command
                    // therefore leaves earlier results intact, while an accepted one clears
                    // results from every generation.
                    GetModel("TrainPCIeResultLinkCommon").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkCommonRoot").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen1_2").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen3_4").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen3").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen3End").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen3Root").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen4").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen4End").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen4Root").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen5").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen5End").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkGen5Root").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkSkpGen3_4").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkSkpGen4").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkSkpGen5").SetDefaultSettings();
                    GetModel("TrainPCIeResultLinkSkpGen5Mts").SetDefaultSettings();
                    pe.SetText(rStr);
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase05);
            #endregion

            #region コマンド（パターン タイプ） :SOURce:PATTern:TYPE
            // COMPliance is folded to COMP. The delegate then maps COMP, PRBS and USER to
            // LoopbackTestPtn items "0", "1" and "2". It does no enable check, and any other word
            // returns ERR_220 without writing.
            CmdBase cmdBase06 = new CmdBase(":SOUR:PATT:TYPE");
            cmdBase06.AddArgConvert("COMPliance", "COMP");
            cmdBase06.Set_QueryCallBack(PatternTypeQuery);
            cmdBase06.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    ParamEnum pe = GetParamEnum("TrainPCIe", "LoopbackTestPtn");
                    if (arg[0]=="COMP"){
                        pe.SetText("0");
                    }else if(arg[0]=="PRBS"){
                        pe.SetText("1");
                    }else if(arg[0]=="USER"){
                        pe.SetText("2");
                    }else{
                        return CmdBase.RET.ERR_220;
                    }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase06);
            #endregion

            #region コマンド（テストパターン） :LTR:SEQuence:TEST:PATTern
            CmdParam cmdParam07 = new CmdParam(":LTR:SEQ:TEST:PATT", "TrainPCIe", "ComplianceTestPtnSel");
            this.AddCommand(cmdParam07);
            #endregion

            #region コマンド（シンボル挿入） :LTR:SEQuence:DSYMbol
            // Stores the OFF/ON switch as "0"/"1" in InsertDelaySymbolCPtn.
            CmdParam cmdParam08 = new CmdParam(":LTR:SEQ:DSYM", "TrainPCIe", "InsertDelaySymbolCPtn");
            cmdParam08.AddArgConvert("OFF", "0");
            cmdParam08.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam08);
            #endregion

            #region コマンド（PRBSパターン長） :SOURce:PATTern:PRBS:LENGth
            CmdParam cmdParam09 = new CmdParam(":SOUR:PATT:PRBS:LENG", "TrainPCIe", "UserTestTxPtnPrbs");
            this.AddCommand(cmdParam09);
            #endregion

            #region コマンド（モニター結果画面の有効/無効）:DISPlay:RESult:BER
            // The set side works through the config controller's CheckBoxBerMonitorsetting rather
            // than writing a parameter itself. OFF/ON are converted to "0"/"1" first, and anything
            // else returns ERR_220.
            CmdBase cmdBase10 = new CmdBase(":DISP:RES:BER");
            cmdBase10.AddArgConvert("OFF", "0");
            cmdBase10.AddArgConvert("ON", "1");
            cmdBase10.Set_QueryCallBack(DisplayResultBerQuery);
            cmdBase10.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    Controller.Cont_TrainPCIeConfig cont = (Controller.Cont_TrainPCIeConfig)GetCont("TrainPCIeConfig");
                    if (arg[0] == "0")
                    {
                        cont.CheckBoxBerMonitorsetting(false);
                    }
                    else if (arg[0] == "1")
                    {
                        cont.CheckBoxBerMonitorsetting(true);
                    }
                    else
                    {
                        return CmdBase.RET.ERR_220;
                    }

                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase10);
            #endregion

            #region コマンド（LEQテストの有効/無効）:DISPlay:SETTing:LEQ
            // Mirrors the BER display command but calls CheckBoxLeqTestSetting. After the OFF/ON
            // conversion only "0" and "1" are accepted.
            CmdBase cmdBase15 = new CmdBase(":DISP:SETT:LEQ");
            cmdBase15.AddArgConvert("OFF", "0");
            cmdBase15.AddArgConvert("ON", "1");
            cmdBase15.Set_QueryCallBack(DisplaySettingLeqQuery);
            cmdBase15.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    Controller.Cont_TrainPCIeConfig cont = (Controller.Cont_TrainPCIeConfig)GetCont("TrainPCIeConfig");
                    if (arg[0] == "0")
                    {
                        cont.CheckBoxLeqTestSetting(false);
                    }
                    else if (arg[0] == "1")
                    {
                        cont.CheckBoxLeqTestSetting(true);
                    }
                    else
                    {
                        return CmdBase.RET.ERR_220;
                    }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase15);
            #endregion

            #region コマンド（EALarm時の挙動） :CALCulate:DATA:EALarm
            // Quoted long keywords are folded to quoted short forms, so "JUDGe" arrives as "JUDG".
            // Only a query callback is attached here.
            CmdBase cmdBase16 = new CmdBase(":CALC:DATA:EAL");
            cmdBase16.AddArgConvert("\"JUDGe\"", "\"JUDG\"");
            cmdBase16.AddArgConvert("\"PSLoss\"", "\"PSL\"");
            cmdBase16.AddArgConvert("\"CLOSs\"", "\"CLOS\"");
            cmdBase16.Set_QueryCallBack(EAlarmQuery);
            this.AddCommand(cmdBase16);
            #endregion

            #region PCIeで流用するもの（必須）
            #region コマンド（測定タスク開始） :SENSe:MEASure:BER:STARt
            // BER start and stop share the task name "Meas_BerMeas", with start typed Increment
            // and stop typed Decrement. Start carries JTOL, link and BER-state limits. Stop
            // carries only its own BER-state limit plus SetAdjustingAccept.
            CmdMeas cmdMeas11 = new CmdMeas(":SENS:MEAS:BER:STAR", "Meas_BerMeas", CmdMeas.Type.Increment);
            cmdMeas11.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdMeas11.SetLinkLimit(CmdBase.L_LIM.UnderBER, CmdBase.L_LIM.UnderValue, CmdBase.L_LIM.ErrSIG);
            cmdMeas11.SetBERMeasLimit(CmdBase.B_LIM.NotInStop);
            this.AddCommand(cmdMeas11);
            #endregion

            #region コマンド（測定タスク停止） :SENSe:MEASure:BER:STOP
            CmdMeas cmdMeas12 = new CmdMeas(":SENS:MEAS:BER:STOP", "Meas_BerMeas", CmdMeas.Type.Decrement);
            cmdMeas12.SetBERMeasLimit(CmdBase.B_LIM.InMeasInAdj);
            cmdMeas12.SetAdjustingAccept(true);
            this.AddCommand(cmdMeas12);
            #endregion

            #region コマンド（状態取得） :SENSe:MEASure:BER:STATe
            // The state query gets the same SetAdjustingAccept(true) as the stop command.
            CmdBase cmdBase13 = new CmdBase(":SENS:MEAS:BER:STAT");
            cmdBase13.SetAdjustingAccept(true);
            cmdBase13.Set_QueryCallBack(BerMeasStateQuery);
            this.AddCommand(cmdBase13);
            #endregion

            #region コマンド（BER測定時間設定） :SENSe:MEASure:BER:TIMe
            CmdBase cmdBase14 = new CmdBase(":SENS:MEAS:BER:TIM");
            cmdBase14.Set_QueryCallBack(BerMeasTimeQuery);
            cmdBase14.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Exactly one value is required. The rate index then picks the generation's
                    // time parameter: "0".."3" go to BerMeasurementTimeGen1..Gen4, and any other
                    // index falls to Gen5. Each branch returns ERR_221 when its parameter is
                    // disabled, ERR_220 when CheckAndSetArgValue rejects the value, and NOERROR
                    // otherwise.
                    if(arg.Count != 1 ){return CmdBase.RET.ERR_108;}
                    if(GetParamEnum("TrainPCIe","OperationBitratePpg").ToString()=="0"){return(((ParamBase)GetParamNum("TrainPCIe","BerMeasurementTimeGen1")).GetEnable())? ((GetParamNum("TrainPCIe","BerMeasurementTimeGen1").CheckAndSetArgValue(arg[0]))? CmdBase.RET.NOERROR: CmdBase.RET.ERR_220 ): CmdBase.RET.ERR_221;}
                    if(GetParamEnum("TrainPCIe","OperationBitratePpg").ToString()=="1"){return(((ParamBase)GetParamNum("TrainPCIe","BerMeasurementTimeGen2")).GetEnable())? ((GetParamNum("TrainPCIe","BerMeasurementTimeGen2").CheckAndSetArgValue(arg[0]))? CmdBase.RET.NOERROR: CmdBase.RET.ERR_220 ): CmdBase.RET.ERR_221;}
                    if(GetParamEnum("TrainPCIe","OperationBitratePpg").ToString()=="2"){return(((ParamBase)GetParamNum("TrainPCIe","BerMeasurementTimeGen3")).GetEnable())? ((GetParamNum("TrainPCIe","BerMeasurementTimeGen3").CheckAndSetArgValue(arg[0]))? CmdBase.RET.NOERROR: CmdBase.RET.ERR_220 ): CmdBase.RET.ERR_221;}
                    if(GetParamEnum("TrainPCIe","OperationBitratePpg").ToString()=="3"){return(((ParamBase)GetParamNum("TrainPCIe","BerMeasurementTimeGen4")).GetEnable())? ((GetParamNum("TrainPCIe","BerMeasurementTimeGen4").CheckAndSetArgValue(arg[0]))? CmdBase.RET.NOERROR: CmdBase.RET.ERR_220 ): CmdBase.RET.ERR_221;}
                    // Reached for index "4" and for any index outside 0..3.
                    return(((ParamBase)GetParamNum("TrainPCIe","BerMeasurementTimeGen5")).GetEnable())? ((GetParamNum("TrainPCIe","BerMeasurementTimeGen5").CheckAndSetArgValue(arg[0]))? CmdBase.RET.NOERROR: CmdBase.RET.ERR_220 ): CmdBase.RET.ERR_221;
                }
            );
            this.AddCommand(cmdBase14);
            #endregion

            #region コマンド（エラーカウント閾値設定） :SENSe:MEASure:BER:ECTHreshold
            CmdParam cmdParam24 = new CmdParam(":SENS:MEAS:BER:ECTH", "TrainPCIe", "ErrorCountThreshold");
            this.AddCommand(cmdParam24);
            #endregion

            #region コマンド（測定モード） :SENSe:MEASure:BER:MODE
            // SINGle/SING map to "0" and REPeat/REP to "1". Replies give the short forms SING and
            // REP.
            CmdParam cmdParam25 = new CmdParam(":SENS:MEAS:BER:MODE", "TrainPCIe", "MeasurementCycle");
            cmdParam25.AddArgConvert("SINGle", "0");
            cmdParam25.AddArgConvert("SING", "0");
            cmdParam25.AddArgConvert("REPeat", "1");
            cmdParam25.AddArgConvert("REP", "1");
            cmdParam25.AddRepConvert("0", "SING");
            cmdParam25.AddRepConvert("1", "REP");
            this.AddCommand(cmdParam25);
            #endregion

            #region コマンド（モニター動作） :SENSe:MEASure:BER:MON
            // Binds BERMonitorMode in the TrainPCIeBerMeas model, not in TrainPCIe.
            CmdParam cmdParam26 = new CmdParam(":SENS:MEAS:BER:MON", "TrainPCIeBerMeas", "BERMonitorMode");
            cmdParam26.AddArgConvert("OFF", "0");
            cmdParam26.AddArgConvert("ON", "1");
            cmdParam26.AddRepConvert("ON", "1");
            this.AddCommand(cmdParam26);
            #endregion
            #endregion

            #region PCIeで流用するもの（推奨）
            #region コマンド（スキップ挿入） :LTR:SEQuence:SKP
            // The stored value runs opposite to the keyword: OFF and "0" store "1", while ON and
            // "1" store "0". The reply converts back, so a stored "0" is answered as 1.
            CmdParam cmdParam28 = new CmdParam(":LTR:SEQ:SKP", "TrainPCIe", "SkpInsert");
            cmdParam28.AddArgConvert("OFF", "1");
            cmdParam28.AddArgConvert("ON", "0");
            cmdParam28.AddArgConvert("0", "1");
            cmdParam28.AddArgConvert("1", "0");
            cmdParam28.AddRepConvert("0", "1");
            cmdParam28.AddRepConvert("1", "0");
            this.AddCommand(cmdParam28);
            #endregion

            #region コマンド（スキップ再生） :LTR:SEQuence:SKP:REMove
            // Both this path and :LTR:SEQ:SKP:FILT below bind SkpRemove. Setting either one
            // changes what the other reports.
            CmdParam cmdParam29 = new CmdParam(":LTR:SEQ:SKP:REM", "TrainPCIe", "SkpRemove");
            cmdParam29.AddArgConvert("OFF", "0");
            cmdParam29.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam29);
            #endregion

            #region コマンド（スキップのフィルタリング設定） :LTR:SEQuence:SKP:FILTer
            CmdParam cmdParam30 = new CmdParam(":LTR:SEQ:SKP:FILT", "TrainPCIe", "SkpRemove");
            cmdParam30.AddArgConvert("OFF", "0");
            cmdParam30.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam30);
            #endregion

            #region コマンド（スクランブル） :LTR:SEQuence:DSCRamble
            CmdParam cmdParam31 = new CmdParam(":LTR:SEQ:DSCR", "TrainPCIe", "DisableScrambling");
            cmdParam31.AddArgConvert("OFF", "0");
            cmdParam31.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam31);
            #endregion

            #region コマンド（レーン数） :LTR:SEQuence:LINKnum
            CmdParam cmdParam32 = new CmdParam(":LTR:SEQ:LINK", "TrainPCIe", "LinkNumber");
            this.AddCommand(cmdParam32);
            #endregion

            #region コマンド（リンク幅） :LTR:SEQuence:LANenum
            CmdParam cmdParam33 = new CmdParam(":LTR:SEQ:LAN", "TrainPCIe", "LaneNumber");
            this.AddCommand(cmdParam33);
            #endregion

            #region コマンド（フルスイング設定） :LTR:SEQuence:FSWing
            CmdParam cmdParam34 = new CmdParam(":LTR:SEQ:FSW", "TrainPCIe", "FullSwing");
            this.AddCommand(cmdParam34);
            #endregion

            #region コマンド（低域カット） :LTR:SEQuence:LFRequency
            CmdParam cmdParam35 = new CmdParam(":LTR:SEQ:LFR", "TrainPCIe", "LowFrequency");
            this.AddCommand(cmdParam35);
            #endregion

            #region コマンド（SRIS動作） :LTR:SEQuence:SRIS
            // Maps to three states: OFF, COM and COMmon store "0"; ON and SRIS store "1"; SRNS
            // stores "2".
            CmdParam cmdParam36 = new CmdParam(":LTR:SEQ:SRIS", "TrainPCIe", "SrisOnOff");
            cmdParam36.AddArgConvert("OFF", "0");
            cmdParam36.AddArgConvert("ON", "1");
            cmdParam36.AddArgConvert("COM","0");
            cmdParam36.AddArgConvert("COMmon", "0");
            cmdParam36.AddArgConvert("SRIS", "1");
            cmdParam36.AddArgConvert("SRNS", "2");
            this.AddCommand(cmdParam36);
            #endregion

            #region コマンド（Spread Spectrum Clocking動作） :LTR:SEQuence:SSC
            CmdParam cmdParam37 = new CmdParam(":LTR:SEQ:SSC", "TrainPCIe", "SelectSscOnOff");
            cmdParam37.AddArgConvert("OFF", "0");
            cmdParam37.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam37);
            #endregion

            #region コマンド（Spread Spectrum Clocking Module選択動作） :LTR:SEQuence:SSC:TYPE
            // SelectSscModule is read by the deviation delegate below to decide which deviation
            // parameter a value goes to.
            CmdParam cmdParam38 = new CmdParam(":LTR:SEQ:SSC:TYPE","TrainPCIeConfig","SelectSscModule");
            cmdParam38.Set_SetCallBack(null);
            this.AddCommand(cmdParam38);
            #endregion

            #region コマンド（Spread Spectrum ClockingのSSC変調設定） :LTR:SEQuence:SSC:DEViation
            CmdBase cmdBase39 = new CmdBase(":LTR:SEQ:SSC:DEV");
            cmdBase39.Set_QueryCallBack(SscDeviationQuery);
            cmdBase39.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // A module index of "0" sends the value to the enum SynthModuleSscDeviation,
                    // matched by item text. Any other index sends it to the numeric
                    // JitterModuleSscDeviation, checked by CheckAndSetArgValue. So the same
                    // argument is interpreted differently depending on the module chosen.
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    if(GetParamEnum("TrainPCIeConfig","SelectSscModule").ToString()=="0"){
                        ParamEnum pe = GetParamEnum("TrainPCIe", "SynthModuleSscDeviation");
                        if (pe.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                        String sStr = pe.GetEnumItemFromText(arg[0]);
                        if (sStr == null) { return CmdBase.RET.ERR_220; }
                        pe.SetText(sStr);
                        return CmdBase.RET.NOERROR;
                    }else{
                        ParamNum pn = GetParamNum("TrainPCIe", "JitterModuleSscDeviation");
                        if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                        if(!pn.CheckAndSetArgValue(arg[0])){ return CmdBase.RET.ERR_220; }
                        return CmdBase.RET.NOERROR;
                    }
                }
            );
            this.AddCommand(cmdBase39);
            #endregion

            #region コマンド（トレーニングシーケンス設定） :LTR:SEQuence:PACTive:TS
            // TS1 and EQTS1 map to "0" and "1". The same mapping is used for the loopback-entry
            // sequence below.
            CmdParam cmdParam40 = new CmdParam(":LTR:SEQ:PACT:TS", "TrainPCIe", "PollingActiveTsPtn");
            cmdParam40.AddArgConvert("TS1", "0");
            cmdParam40.AddArgConvert("EQTS1", "1");
            this.AddCommand(cmdParam40);
            #endregion

            #region コマンド（ループバックでのトレーニングシーケンス設定） :LTR:SEQuence:LENTry:TS
            CmdParam cmdParam41 = new CmdParam(":LTR:SEQ:LENT:TS", "TrainPCIe", "LoopbackEntryTsPtn");
            cmdParam41.AddArgConvert("TS1", "0");
            cmdParam41.AddArgConvert("EQTS1", "1");
            this.AddCommand(cmdParam41);
            #endregion

            #region コマンド（FTSの送出回数） :LTR:SEQuence:FTS
            CmdParam cmdParam42 = new CmdParam(":LTR:SEQ:FTS", "TrainPCIe", "FtsNumber");
            this.AddCommand(cmdParam42);
            #endregion

            #region コマンド（Reset EIEOS Interval）:LTR:SEQuence:REIeos:INTerval
            CmdParam cmdParam43 = new CmdParam(":LTR:SEQ:REI:INT", "TrainPCIe", "ResetEieosInterval");
            cmdParam43.AddArgConvert("OFF", "0");
            cmdParam43.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam43);
            #endregion

            #region コマンド（Skp Length 128B/130B Encoding） :LTR:SEQuence:SKP:SLENgth:128B130B
            // Lengths 8, 12, 16, 20 and 24 are stored as indexes 0..4, and replies map them back.
            // For example, 16 is stored as "2" and reported as 16. Any other number is passed on
            // unconverted.
            CmdParam cmdParam44 = new CmdParam(":LTR:SEQ:SKP:SLEN:128B130B", "TrainPCIe", "SkpLengthG3_4");
            cmdParam44.AddArgConvert("8","0");
            cmdParam44.AddArgConvert("12","1");
            cmdParam44.AddArgConvert("16","2");
            cmdParam44.AddArgConvert("20","3");
            cmdParam44.AddArgConvert("24","4");
            cmdParam44.AddRepConvert("0", "8");
            cmdParam44.AddRepConvert("1", "12");
            cmdParam44.AddRepConvert("2", "16");
            cmdParam44.AddRepConvert("3", "20");
            cmdParam44.AddRepConvert("4", "24");
            this.AddCommand(cmdParam44);
            #endregion

            #region コマンド（Skp Interval 128B/130B Encoding） :LTR:SEQuence:SKP:INT:128B130B
            CmdParam cmdParam45 = new CmdParam(":LTR:SEQ:SKP:INT:128B130B", "TrainPCIe", "SkpIntervalG3_4");
            this.AddCommand(cmdParam45);
            #endregion

            #region コマンド（Skp Length 8B/10B） :LTR:SEQuence:SKP:SLENgth:8B10B
            // Lengths 1..5 are stored as indexes 0..4 in the same way, so 3 is stored as "2".
            CmdParam cmdParam46 = new CmdParam(":LTR:SEQ:SKP:SLEN:8B10B", "TrainPCIe", "SkpLengthG1_2");
            cmdParam46.AddArgConvert("1","0");
            cmdParam46.AddArgConvert("2","1");
            cmdParam46.AddArgConvert("3","2");
            cmdParam46.AddArgConvert("4","3");
            cmdParam46.AddArgConvert("5","4");
            cmdParam46.AddRepConvert("0", "1");
            cmdParam46.AddRepConvert("1", "2");
            cmdParam46.AddRepConvert("2", "3");
            cmdParam46.AddRepConvert("3", "4");
            cmdParam46.AddRepConvert("4", "5");
            this.AddCommand(cmdParam46);
            #endregion

            #region コマンド（Skp Interval 8B/10B） :LTR:SEQuence:SKP:INT:8B10B
            CmdParam cmdParam47 = new CmdParam(":LTR:SEQ:SKP:INT:8B10B", "TrainPCIe", "SkpIntervalG1_2");
            this.AddCommand(cmdParam47);
            #endregion

            #region コマンド（Skp Double 128B/130B Encoding） :LTR:SEQuence:SKP:DOUBle:128B130B
            CmdParam cmdParam48 = new CmdParam(":LTR:SEQ:SKP:DOUB:128B130B", "TrainPCIe", "SkpDoubleG3_4");
            cmdParam48.AddArgConvert("OFF", "0");
            cmdParam48.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam48);
            #endregion

            #region コマンド（Skp Double 8B/10B） :LTR:SEQuence:SKP:DOUBle:8B10B
            CmdParam cmdParam49 = new CmdParam(":LTR:SEQ:SKP:DOUB:8B10B", "TrainPCIe", "SkpDoubleG1_2");
            cmdParam49.AddArgConvert("OFF", "0");
            cmdParam49.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam49);
            #endregion

            #region コマンド（EIEOS Interval Generation Gen4） :LTR:SEQuence:EIE:FORMat
            CmdParam cmdParam50 = new CmdParam(":LTR:SEQ:EIE:FORM", "TrainPCIe", "EieosFor16G");
            this.AddCommand(cmdParam50);
            #endregion

            #region コマンド（TxPresetReset 1回目） :LTR:SEQuence:TXPResset:IPReset
            // For presets 0..10, an incoming number n becomes the item text "Pn" and a stored "Pn"
            // is replied as n. So "7" is stored as "P7". Every preset path below repeats this same
            // loop.
            CmdParam cmdParam51 = new CmdParam(":LTR:SEQ:TXPR:IPR", "TrainPCIe", "TxDefaultPresetForGen1");
            for (int i = 0; i <= 10; i++)
            {
                cmdParam51.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam51.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam51);
            #endregion

            #region コマンド（TxPreset手動自動切替） :LTR:SEQuence:TXPResset:LPReset
            // AUTo/AUT store "0" and MANual/MAN store "1". No reply conversion is added.
            CmdParam cmdParam52 = new CmdParam(":LTR:SEQ:TXPR:LPR", "TrainPCIe", "LoopbackPresetEnable");
            cmdParam52.AddArgConvert("AUTo", "0");
            cmdParam52.AddArgConvert("AUT", "0");
            cmdParam52.AddArgConvert("MANual", "1");
            cmdParam52.AddArgConvert("MAN", "1");
            this.AddCommand(cmdParam52);
            #endregion

            #region コマンド（TxPreset手動設定値） :LTReining:SEQuence:TXPResset:LPReset:PRESet
            // The manual preset number belongs to the TrainPCIePPGCursorOutput model rather than
            // TrainPCIe.
            CmdParam cmdParam52_2 = new CmdParam(":LTR:SEQ:TXPR:LPR:PRES", "TrainPCIePPGCursorOutput", "PresetNumber");
            for (int i = 0; i <= 10; i++){
                cmdParam52_2.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam52_2.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam52_2);
            #endregion

            #region コマンド（HostTxPreset(gen3)） :LTR:SEQuence:REV3:DSTReam:PRESet
            // Gen3 presets are split by direction: DSTR paths write the Host parameters and USTR
            // paths write the DUT parameters of TrainPCIeSettingLinkGen3. PRES selects the preset
            // and CPR the EQP2/EQP3 variant.
            CmdParam cmdParam53 = new CmdParam(":LTR:SEQ:REV3:DSTR:PRES", "TrainPCIeSettingLinkGen3", "HostTxPresetGen3");
            for (int i = 0; i <= 10; i++){
                cmdParam53.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam53.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam53);
            #endregion

            #region コマンド（HostTxPresetEQP2(gen3)） :LTR:SEQuence:REV3:DSTReam:CPReset
            CmdParam cmdParam54 = new CmdParam(":LTR:SEQ:REV3:DSTR:CPR", "TrainPCIeSettingLinkGen3", "HostTxEQP2PresetGen3");
            for (int i = 0; i <= 10; i++){
                cmdParam54.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam54.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam54);
            #endregion

            #region コマンド（DUTTxPresetEQP3(gen3)） :LTR:SEQuence:REV3:USTReam:CPReset
            // Binds parameter DUDShGCC5YfkqooJgo7 of TrainPCIeSettingLinkGen3 with the same
            // P0..P10 conversion.
            CmdParam cmdParam55 = new CmdParam(":LTR:SEQ:REV3:USTR:CPR", "TrainPCIeSettingLinkGen3", "DUDJsKYB5GcoakoZrh2");
            for (int i = 0; i <= 10; i++){
                cmdParam55.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam55.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam55);
            #endregion

            #region コマンド（HostRxPresetHint(gen3)） :LTR:SEQuence:REV3:DSTReam:HPReset
            // Hint values from -12 to -6 gain a "DB" suffix on input and lose it on reply, so "-9"
            // is stored as "-9DB". Values outside that range pass unchanged.
            CmdParam cmdParam56 = new CmdParam(":LTR:SEQ:REV3:DSTR:HPR", "TrainPCIeSettingLinkGen3", "HostRxPresetHintGen3");
            for (int i = -12; i <= -6; i++){
                cmdParam56.AddArgConvert(i.ToString(), i.ToString() + "DB");
                cmdParam56.AddRepConvert(i.ToString() + "DB", i.ToString());
            }
            this.AddCommand(cmdParam56);
            #endregion

            #region コマンド（DUTTxPreset(Gen3)） :LTR:SEQuence:REV3:USTReam:PRESet
            CmdParam cmdParam57 = new CmdParam(":LTR:SEQ:REV3:USTR:PRES", "TrainPCIeSettingLinkGen3", "DUTTxPresetGen3");
            for (int i = 0; i <= 10; i++){
                cmdParam57.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam57.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam57);
            #endregion

            #region コマンド（DUTRxPresetHint(gen3)） :LTR:SEQuence:REV3:USTReam:HPReset
            CmdParam cmdParam58 = new CmdParam(":LTR:SEQ:REV3:USTR:HPR", "TrainPCIeSettingLinkGen3", "DUTRxPresetHintGen3");
            for (int i = -12; i <= -6; i++){
                cmdParam58.AddArgConvert(i.ToString(), i.ToString() + "DB");
                cmdParam58.AddRepConvert(i.ToString() + "DB", i.ToString());
            }
            this.AddCommand(cmdParam58);
            #endregion

            #region コマンド（Host Tx Preset(Gen4)） :LTR:SEQ:REV4:DSTReam:PRESet
            // Gen4 repeats the Gen3 preset layout against TrainPCIeSettingLinkGen4, with the same
            // P0..P10 conversion.
            CmdParam cmdParam59 = new CmdParam(":LTR:SEQ:REV4:DSTR:PRES", "TrainPCIeSettingLinkGen4", "HostTxPresetGen4");
            for (int i = 0; i <= 10; i++){
                cmdParam59.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam59.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam59);
            #endregion

            #region コマンド（HostTxPresetEQP2(Gen4)） :LTR:SEQ:REV4:DSTR:CPR
            CmdParam cmdParam60 = new CmdParam(":LTR:SEQ:REV4:DSTR:CPR", "TrainPCIeSettingLinkGen4", "HostTxEQP2PresetGen4");
            for (int i = 0; i <= 10; i++){
                cmdParam60.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam60.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam60);
            #endregion

            #region コマンド（DUTTxPresetEQP3(Gen4)） :LTR:SEQ:REV4:USTR:CPR
            // Binds parameter DUXSbHJQ1LqlffaGmo1 of TrainPCIeSettingLinkGen4.
            CmdParam cmdParam61 = new CmdParam(":LTR:SEQ:REV4:USTR:CPR", "TrainPCIeSettingLinkGen4", "DUHBsQQG2TjqmexKpw2");
            for (int i = 0; i <= 10; i++){
                cmdParam61.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam61.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam61);
            #endregion

            #region コマンド（DUT Tx Preset(Gen4)） :LTR:SEQ:REV4:USTR:PRES
            CmdParam cmdParam63 = new CmdParam(":LTR:SEQ:REV4:USTR:PRES", "TrainPCIeSettingLinkGen4", "DUTTxPresetGen4");
            for (int i = 0; i <= 10; i++){
                cmdParam63.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam63.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam63);
            #endregion

            #region コマンド（Host Tx Preset(Gen5)） :LTR:SEQ:REV5:DSTR:PRES
            // Gen5 repeats the same layout against TrainPCIeSettingLinkGen5.
            CmdParam cmdParam64 = new CmdParam(":LTR:SEQ:REV5:DSTR:PRES", "TrainPCIeSettingLinkGen5", "HostTxPresetGen5");
            for (int i = 0; i <= 10; i++){
                cmdParam64.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam64.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam64);
            #endregion

            #region コマンド（HostTxPresetEQP2(Gen5)） :LTR:SEQ:REV5:DSTR:CPR
            CmdParam cmdParam65 = new CmdParam(":LTR:SEQ:REV5:DSTR:CPR", "TrainPCIeSettingLinkGen5", "HostTxEQP2PresetGen5");
            for (int i = 0; i <= 10; i++){
                cmdParam65.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam65.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam65);
            #endregion

            #region コマンド（DUTTxPresetEQP3(Gen5)） :LTR:SEQ:REV5:USTR:CPR
            // Binds parameter DUXQqFSV4PnsmvzUjq2 of TrainPCIeSettingLinkGen5.
            CmdParam cmdParam66 = new CmdParam(":LTR:SEQ:REV5:USTR:CPR", "TrainPCIeSettingLinkGen5", "DUUOsPDB2BrdcbwUbq5");
            for (int i = 0; i <= 10; i++){
                cmdParam66.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam66.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam66);
            #endregion

            #region コマンド（DUT Tx Preset(Gen5)） :LTR:SEQ:REV5:USTR:PRES
            CmdParam cmdParam68 = new CmdParam(":LTR:SEQ:REV5:USTR:PRES", "TrainPCIeSettingLinkGen5", "DUTTxPresetGen5");
            for (int i = 0; i <= 10; i++){
                cmdParam68.AddArgConvert(i.ToString(), "P" + i.ToString());
                cmdParam68.AddRepConvert("P" + i.ToString(), i.ToString());
            }
            this.AddCommand(cmdParam68);
            #endregion

            #region コマンド（DeemphasisForGen2） :LTR:SEQuence:REV2:DEMPhasis
            // Replies show stored index "0" as -6.0 and "1" as -3.5. The delegate reverses this
            // mapping for incoming values.
            CmdParam cmdParam57_1 = new CmdParam(":LTR:SEQ:REV2:DEMP", "TrainPCIe", "DeemphasisForGen2");
            cmdParam57_1.AddRepConvert("0", "-6.0");
            cmdParam57_1.AddRepConvert("1", "-3.5");
            cmdParam57_1.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Exactly one value is required, otherwise ERR_108.
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    float Num;
                    // The value is parsed with the invariant culture, so "-3.5" reads the same
                    // under any system locale. Text that is not a number returns ERR_220.
                    if (!float.TryParse(arg[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Num)) { return CmdBase.RET.ERR_220; }
                    // Only the exact values -6.0 and -3.5 are accepted; both are exactly
                    // representable as floats. For example, "-3.50" parses to -3.5 and is
                    // accepted, while -4 returns ERR_220.
                    if(Num == -6.0 || Num == -3.5){
                        ParamEnum pe = GetParamEnum("TrainPCIe", "DeemphasisForGen2");
                        if (pe.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                        // -6.0 selects item "0" and -3.5 selects item "1". The visibility test
                        // that follows can still refuse an item with ERR_221.
                        int aNum = ((Num == -6.0)? 0: 1);
                        String sStr = pe.GetEnumItemFromText(aNum.ToString());
                        if (sStr == null) { return CmdBase.RET.ERR_220; }
                        if(!pe.IsItemVisible(int.Parse(sStr))){ return CmdBase.RET.ERR_221;}
                        pe.SetText(sStr);
                        return CmdBase.RET.NOERROR;
                    }else{
                        return CmdBase.RET.ERR_220;
                    }
                }
            );
            this.AddCommand(cmdParam57_1);
            #endregion

            #region コマンド（Return Link to DUT State(Gen1 and Gen2)） :LTR:SEQuence:DUT
            // END and ROOT are stored as "0" and "1", and replies map them back.
            // SetalwaysAccept(true) is set only on this command in this file.
            CmdParam cmdParam69 = new CmdParam(":LTR:SEQ:DUT", "TrainPCIe", "LinkLaneLinkLtssmUpstream");
            cmdParam69.AddArgConvert("END","0");
            cmdParam69.AddArgConvert("ROOT","1");
            cmdParam69.AddRepConvert("0","END");
            cmdParam69.AddRepConvert("1","ROOT");
            cmdParam69.SetalwaysAccept(true);
            this.AddCommand(cmdParam69);
            #endregion

            #region コマンド（結果） :LTR:SEQuence:RESult
            // Query-only results command. Long item names such as LEPhase2 or TXPReset are folded
            // to four-letter codes before TRAINFETCHGeneralStatus reads them. UPR, UPRE and
            // UPReset all become UPRE.
            CmdBase cmdBase75 = new CmdBase(":LTR:SEQ:RES");
            cmdBase75.AddArgConvert("STATe", "STAT");
            cmdBase75.AddArgConvert("LSPeed", "LSP");
            cmdBase75.AddArgConvert("TXSCount", "TXSC");
            cmdBase75.AddArgConvert("RXSCount", "RXSC");
            cmdBase75.AddArgConvert("CRERr", "CRER");
            cmdBase75.AddArgConvert("SLOCk", "SLOC");
            cmdBase75.AddArgConvert("LSPeed", "LSP");
            cmdBase75.AddArgConvert("SHERr", "SHER");
            cmdBase75.AddArgConvert("BLOCk", "BLOC");
            cmdBase75.AddArgConvert("LEPhase0", "LEP0");
            cmdBase75.AddArgConvert("LEPhase1", "LEP1");
            cmdBase75.AddArgConvert("LEPhase2", "LEP2");
            cmdBase75.AddArgConvert("LEPhase3", "LEP3");
            cmdBase75.AddArgConvert("LEALl", "LEAL");
            cmdBase75.AddArgConvert("TXPReset","TXPR");
            cmdBase75.AddArgConvert("RFSWing","RFSW");
            cmdBase75.AddArgConvert("RLFRequency","RLFR");
            cmdBase75.AddArgConvert("RLINk","RLIN");
            cmdBase75.AddArgConvert("RLANe","RLAN");
            cmdBase75.AddArgConvert("RREQualization","RREQ");
            cmdBase75.AddArgConvert("IPG3","IPG3");
            cmdBase75.AddArgConvert("IPG4","IPG4");
            cmdBase75.AddArgConvert("PRECursor","PREC");
            cmdBase75.AddArgConvert("CURSor","CURS");
            cmdBase75.AddArgConvert("POSTcursor","POST");
            cmdBase75.AddArgConvert("UPR","UPRE");
            cmdBase75.AddArgConvert("UPRE","UPRE");
            cmdBase75.AddArgConvert("UPReset","UPRE");
            cmdBase75.AddArgConvert("RXEIeos","RXEI");
            cmdBase75.AddArgConvert("TXEIeos","TXEI");
            cmdBase75.AddArgConvert("REV3", "REV3");
            cmdBase75.AddArgConvert("REV4", "REV4");
            cmdBase75.AddArgConvert("REV5", "REV5");
            cmdBase75.Set_QueryCallBack(TRAINFETCHGeneralStatus);
            this.AddCommand(cmdBase75);
            #endregion

            #region コマンド（結果） :LTR:SEQuence:RESult:CSKP
            // Query-only, like the result command above. Item names are folded to short codes, for
            // example TXPayload to TXP and PARity to PAR, and TRAINFETCHRsr reads them.
            CmdBase cmdBase76 = new CmdBase(":LTR:SEQ:RES:CSKP");
            cmdBase76.AddArgConvert("TXCount","TXC");
            cmdBase76.AddArgConvert("RXCount","RXC");
            cmdBase76.AddArgConvert("TXMType","TXMT");
            cmdBase76.AddArgConvert("RXMType","RXMT");
            cmdBase76.AddArgConvert("TXUModel","TXUM");
            cmdBase76.AddArgConvert("RXUModel","RXUM");
            cmdBase76.AddArgConvert("TXPayload","TXP");
            cmdBase76.AddArgConvert("RXPayload","RXP");
            cmdBase76.AddArgConvert("TXRNumber","TXRN");
            cmdBase76.AddArgConvert("RXRNumber","RXRN");
            cmdBase76.AddArgConvert("CRC","CRC");
            cmdBase76.AddArgConvert("PARity","PAR");
            cmdBase76.Set_QueryCallBack(TRAINFETCHRsr);
            this.AddCommand(cmdBase76);
            #endregion

            #region コマンド（拡張シンクパターンの送出） :LTReining:SEQuence:ESYNc:PATTern
            // NORMal/NORM store "0" and EXTended/EXT store "1". Replies use NORM and EXT.
            CmdParam cmdParam77 = new CmdParam(":LTR:SEQ:ESYN:PATT", "TrainPCIe", "SendExtendedSyncPatterns");
            cmdParam77.AddArgConvert("NORMal", "0");
            cmdParam77.AddArgConvert("NORM", "0");
            cmdParam77.AddArgConvert("EXTended", "1");
            cmdParam77.AddArgConvert("EXT", "1");
            cmdParam77.AddRepConvert("0", "NORM");
            cmdParam77.AddRepConvert("1", "EXT");
            this.AddCommand(cmdParam77);
            #endregion

            #region コマンド（Speed Change Settings） :LTR:SEQuence:CSPeed
            // Only MIDDle is folded (to MIDD); other tokens reach SpeedChange as sent.
            CmdParam cmdParam78 = new CmdParam(":LTR:SEQ:CSP", "TrainPCIe", "SpeedChange");
            cmdParam78.AddArgConvert("MIDDle", "MIDD");
            this.AddCommand(cmdParam78);
            #endregion

            #region コマンド（クリティカリィスリープまでの時間） :LTReining:SEQuence:EIT:1ms
            CmdParam cmdParam80 = new CmdParam(":LTR:SEQ:EIT", "TrainPCIe", "ElectricalIdle1ms");
            this.AddCommand(cmdParam80);
            #endregion

            #region コマンド（Recovery EQ Phase(gen3)） :LTReining:SEQuence:REV3:REC:PH23
            // TRY stores "0" and SKIP stores "1". The Gen4 and Gen5 versions below use the same
            // mapping.
            CmdParam cmdParam81 = new CmdParam(":LTR:SEQ:REV3:REC:PH23", "TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3");
            cmdParam81.AddArgConvert("TRY","0");
            cmdParam81.AddArgConvert("SKIP","1");
            cmdParam81.AddRepConvert("0","TRY");
            cmdParam81.AddRepConvert("1","SKIP");
            this.AddCommand(cmdParam81);
            #endregion

            #region コマンド（EQ Phase2 Time(gen3)） :LTReining:SEQuence:REV3:REP:ROOT
            CmdParam cmdParam82 = new CmdParam(":LTR:SEQ:REV3:REP:ROOT", "TrainPCIeSettingLinkGen3", "EqualizationPhase2TimesGen3Root");
            this.AddCommand(cmdParam82);
            #endregion

            #region コマンド（EQ Phase3 Time(gen3)） :LTReining:SEQuence:REV3:REP:ENDPoint
            // Binds parameter TrkNbpWnqqjgsvCuFa9J4 of TrainPCIeSettingLinkGen3. The ROOT path
            // before it binds EqualizationPhase2TimesGen3Root.
            CmdParam cmdParam83 = new CmdParam(":LTR:SEQ:REV3:REP:ENDP", "TrainPCIeSettingLinkGen3", "TrsDymRtbxzufbGdTz1H8");
            this.AddCommand(cmdParam83);
            #endregion

            #region コマンド（Recovery EQ Phase(gen4)） :LTReining:SEQuence:REV4:REC:PH23
            CmdParam cmdParam84 = new CmdParam(":LTR:SEQ:REV4:REC:PH23", "TrainPCIeSettingLinkGen4", "SkpRecoveryEqPh2_3G4");
            cmdParam84.AddArgConvert("TRY","0");
            cmdParam84.AddArgConvert("SKIP","1");
            cmdParam84.AddRepConvert("0","TRY");
            cmdParam84.AddRepConvert("1","SKIP");
            this.AddCommand(cmdParam84);
            #endregion

            #region コマンド（EQ Phase2 Time(gen4)） :LTReining:SEQuence:REV4:REP:ROOT
            CmdParam cmdParam85 = new CmdParam(":LTR:SEQ:REV4:REP:ROOT", "TrainPCIeSettingLinkGen4", "EqualizationPhase2TimesGen4Root");
            this.AddCommand(cmdParam85);
            #endregion

            #region コマンド（EQ Phase3 Time(gen4)） :LTReining:SEQuence:REV4:REP:ENDPoint
            // Binds parameter TrtLlgRmlzsbmfVbVq6E5 of TrainPCIeSettingLinkGen4.
            CmdParam cmdParam86 = new CmdParam(":LTR:SEQ:REV4:REP:ENDP", "TrainPCIeSettingLinkGen4", "TrnVrsNvececmbYiAm4S4");
            this.AddCommand(cmdParam86);
            #endregion

            #region コマンド（Recovery EQ Phase(gen5)） :LTReining:SEQuence:REV5:REC:PH23
            CmdParam cmdParam87 = new CmdParam(":LTR:SEQ:REV5:REC:PH23", "TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5");
            cmdParam87.AddArgConvert("TRY","0");
            cmdParam87.AddArgConvert("SKIP","1");
            cmdParam87.AddRepConvert("0","TRY");
            cmdParam87.AddRepConvert("1","SKIP");
            this.AddCommand(cmdParam87);
            #endregion

            #region コマンド（EQ Phase2 Time(gen5)） :LTReining:SEQuence:REV5:REP:ROOT
            CmdParam cmdParam88 = new CmdParam(":LTR:SEQ:REV5:REP:ROOT", "TrainPCIeSettingLinkGen5", "EqualizationPhase2TimesGen5Root");
            this.AddCommand(cmdParam88);
            #endregion

            #region コマンド（EQ Phase3 Time(gen5)） :LTReining:SEQuence:REV5:REP:ENDPoint
            // Binds parameter TriNyfUbrhtxwsHyPf3J3 of TrainPCIeSettingLinkGen5.
            CmdParam cmdParam89 = new CmdParam(":LTR:SEQ:REV5:REP:ENDP", "TrainPCIeSettingLinkGen5", "TrpTaiVcggdevmTrWs5H2");
            this.AddCommand(cmdParam89);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen3 DUT Tx Preset)) :LTReining:SEQuence:REV3:DSTReam:UCURsor
            // The cursor commands from here to :REV5:USTR:REC:UCUR share one delegate shape. The
            // first argument names the field and the second is its value: ":LTR:SEQ:REV3:DSTR:UCUR
            // C-1,4" writes "4" to HostTxPrecursorGen3. Only the model, the Host/DUT prefix and
            // the EQP2/EQP3 variant differ between copies.
            CmdBase cmdBase90 = new CmdBase(":LTR:SEQ:REV3:DSTR:UCUR");
            cmdBase90.Set_QueryCallBack(TRAINFETCHRxEM);
            cmdBase90.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    // Two arguments are required, a field name and a value.
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    // FS, C-1 and C+1 select the full-swing, pre-cursor and post-cursor parameter.
                    // Any other field returns ERR_220 before a parameter is fetched.
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen3", "HostTxFullswingGen3");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen3", "HostTxPrecursorGen3");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen3", "HostTxPostcursorGen3");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    // A disabled parameter returns ERR_221. A value that CheckAndSetArgValue
                    // refuses returns ERR_220 and is not stored.
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase90);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen3 DUT Tx Preset)) :LTReining:SEQuence:REV3:USTReam:UCURsor
            // Upstream copy: the same fields land on the DUTTx...Gen3 parameters.
            CmdBase cmdBase91 = new CmdBase(":LTR:SEQ:REV3:USTR:UCUR");
            cmdBase91.Set_QueryCallBack(TRAINFETCHRxHC);
            cmdBase91.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxFullswingGen3");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxPrecursorGen3");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxPostcursorGen3");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase91);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen3 PHASE 2 HOST TXEQP2)) :LTReining:SEQuence:REV3:DSTReam:REC:UCURsor
            // The REC variants write the EQP2 (Host) or EQP3 (DUT) cursor sets.
            CmdBase cmdBase92 = new CmdBase(":LTR:SEQ:REV3:DSTR:REC:UCUR");
            cmdBase92.Set_QueryCallBack(TRAINFETCHRxPR);
            cmdBase92.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen3", "HostTxEQP2FullswingGen3");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen3", "HostTxEQP2PrecursorGen3");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen3", "HostTxEQP2PostcursorGen3");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase92);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen3 PHASE 2 DUT TXEQP3)) :LTReining:SEQuence:REV3:USTReam:REC:UCURsor
            CmdBase cmdBase93 = new CmdBase(":LTR:SEQ:REV3:USTR:REC:UCUR");
            cmdBase93.Set_QueryCallBack(TRAINFETCHRxRQ);
            cmdBase93.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxEQP3FullswingGen3");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxEQP3PrecursorGen3");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxEQP3PostcursorGen3");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase93);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen4 DUT Tx Preset)) :LTReining:SEQuence:REV4:DSTReam:UCURsor
            // Gen4 copies of the four cursor commands, against TrainPCIeSettingLinkGen4.
            CmdBase cmdBase94 = new CmdBase(":LTR:SEQ:REV4:DSTR:UCUR");
            cmdBase94.Set_QueryCallBack(TRAINFETCHTxEM);
            cmdBase94.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen4", "HostTxFullswingGen4");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen4", "HostTxPrecursorGen4");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen4", "HostTxPostcursorGen4");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase94);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen4 DUT Tx Preset)) :LTReining:SEQuence:REV4:USTReam:UCURsor
            CmdBase cmdBase95 = new CmdBase(":LTR:SEQ:REV4:USTR:UCUR");
            cmdBase95.Set_QueryCallBack(TRAINFETCHTxHC);
            cmdBase95.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxFullswingGen4");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxPrecursorGen4");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxPostcursorGen4");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase95);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen4 PHASE 2 HOST TXEQP2)) :LTReining:SEQuence:REV4:DSTReam:REC:UCURsor
            CmdBase cmdBase96 = new CmdBase(":LTR:SEQ:REV4:DSTR:REC:UCUR");
            cmdBase96.Set_QueryCallBack(TRAINFETCHTxPR);
            cmdBase96.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen4", "HostTxEQP2FullswingGen4");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen4", "HostTxEQP2PrecursorGen4");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen4", "HostTxEQP2PostcursorGen4");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase96);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen4 PHASE 2 DUT TXEQP3)) :LTReining:SEQuence:REV4:USTReam:REC:UCURsor
            CmdBase cmdBase97 = new CmdBase(":LTR:SEQ:REV4:USTR:REC:UCUR");
            cmdBase97.Set_QueryCallBack(TRAINFETCHTxRQ);
            cmdBase97.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxEQP3FullswingGen4");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxEQP3PrecursorGen4");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxEQP3PostcursorGen4");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase97);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen5 DUT Tx Preset)) :LTReining:SEQuence:REV5:DSTReam:UCURsor
            // Gen5 copies against TrainPCIeSettingLinkGen5. Their queries use the HostCtle/DutCtle
            // query methods instead of the TRAINFETCH ones.
            CmdBase cmdBase98 = new CmdBase(":LTR:SEQ:REV5:DSTR:UCUR");
            cmdBase98.Set_QueryCallBack(HostCtlePresetQuery);
            cmdBase98.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen5", "HostTxFullswingGen5");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen5", "HostTxPrecursorGen5");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen5", "HostTxPostcursorGen5");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase98);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen5 DUT Tx Preset)) :LTReining:SEQuence:REV5:USTReam:UCURsor
            CmdBase cmdBase99 = new CmdBase(":LTR:SEQ:REV5:USTR:UCUR");
            cmdBase99.Set_QueryCallBack(DutCtlePresetQuery);
            cmdBase99.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxFullswingGen5");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxPrecursorGen5");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxPostcursorGen5");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase99);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen5 PHASE 2 HOST TXEQP2)) :LTReining:SEQuence:REV5:DSTReam:REC:UCURsor
            CmdBase cmdBase100 = new CmdBase(":LTR:SEQ:REV5:DSTR:REC:UCUR");
            cmdBase100.Set_QueryCallBack(HostCtlePresetEqp2Query);
            cmdBase100.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen5", "HostTxEQP2FullswingGen5");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen5", "HostTxEQP2PrecursorGen5");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen5", "HostTxEQP2PostcursorGen5");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase100);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting(gen5 PHASE 2 DUT TXEQP3)) :LTReining:SEQuence:REV5:USTReam:REC:UCURsor
            CmdBase cmdBase101 = new CmdBase(":LTR:SEQ:REV5:USTR:REC:UCUR");
            cmdBase101.Set_QueryCallBack(DutCtlePresetEqp3Query);
            cmdBase101.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    ParamNum pn;
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    switch (arg[0])
                    {
                        case "FS":  pn = GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxEQP3FullswingGen5");   break;
                        case "C-1": pn = GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxEQP3PrecursorGen5");   break;
                        case "C+1": pn = GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxEQP3PostcursorGen5");  break;
                        default:    return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase101);
            #endregion

            #region コマンド（Tout DQU） :LTR:SEQuence:TOUT:DQU
            // The timeout paths up to :LBEN:EXIT, plus :HOTR and :DIS, are plain bindings to the
            // same-named parameters of TrainPCIeTimeout. The limits are those of each parameter.
            CmdParam cmdParam102 = new CmdParam(":LTR:SEQ:TOUT:DQU", "TrainPCIeTimeout", "DetectQuietTimeout");
            this.AddCommand(cmdParam102);
            #endregion

            #region コマンド（Tout POLL:CONF） :LTR:SEQuence:TOUT:POLLing:CONFiguration
            CmdParam cmdParam103 = new CmdParam(":LTR:SEQ:TOUT:POLL:CONF", "TrainPCIeTimeout", "PollingCfgTimeout");
            this.AddCommand(cmdParam103);
            #endregion

            #region コマンド（Tout POLL:ACT） :LTR:SEQuence:TOUT:POLL:ACT
            CmdParam cmdParam104 = new CmdParam(":LTR:SEQ:TOUT:POLL:ACT", "TrainPCIeTimeout", "PollingActiveTimeout");
            this.AddCommand(cmdParam104);
            #endregion

            #region コマンド（Tout CONF:LST） :LTR:SEQuence:TOUT:CONFiguration:LSTart
            CmdParam cmdParam105 = new CmdParam(":LTR:SEQ:TOUT:CONF:LST", "TrainPCIeTimeout", "CfgLinkwidthStartTimeout");
            this.AddCommand(cmdParam105);
            #endregion

            #region コマンド（Tout CONF:LWA） :LTR:SEQuence:TOUT:CONFiguration:LWAit
            CmdParam cmdParam106 = new CmdParam(":LTR:SEQ:TOUT:CONF:LWA", "TrainPCIeTimeout", "CfgLanenumWaitTimeout");
            this.AddCommand(cmdParam106);
            #endregion

            #region コマンド（Tout CONF:LACC） :LTR:SEQuence:TOUT:CONFiguration:LACCept
            CmdParam cmdParam107 = new CmdParam(":LTR:SEQ:TOUT:CONF:LACC", "TrainPCIeTimeout", "CfgLinkwidthAcceptTimeout");
            this.AddCommand(cmdParam107);
            #endregion

            #region コマンド（Tout CONF:COMP） :LTR:SEQuence:TOUT:CONFiguration:COMPlete
            CmdParam cmdParam108 = new CmdParam(":LTR:SEQ:TOUT:CONF:COMP", "TrainPCIeTimeout", "CfgCompleteTimeout");
            this.AddCommand(cmdParam108);
            #endregion

            #region コマンド（Tout CONF:IDL） :LTR:SEQuence:TOUT:CONFiguration:IDLe
            CmdParam cmdParam109 = new CmdParam(":LTR:SEQ:TOUT:CONF:IDL", "TrainPCIeTimeout", "CfgIdleTimeout");
            this.AddCommand(cmdParam109);
            #endregion

            #region コマンド（Tout REC:RLOC） :LTR:SEQuence:TOUT:RECovery:RLOCk
            CmdParam cmdParam110 = new CmdParam(":LTR:SEQ:TOUT:REC:RLOC", "TrainPCIeTimeout", "RecoveryRcvrLockTimeout");
            this.AddCommand(cmdParam110);
            #endregion

            #region コマンド（Tout REC:RCFG） :LTR:SEQuence:TOUT:RECovery:RCFG
            CmdParam cmdParam111 = new CmdParam(":LTR:SEQ:TOUT:REC:RCFG", "TrainPCIeTimeout", "RecoveryCfgTimeout");
            this.AddCommand(cmdParam111);
            #endregion

            #region コマンド（Tout REC:SPEed） :LTR:SEQuence:TOUT:RECovery:SPEed
            CmdParam cmdParam112 = new CmdParam(":LTR:SEQ:TOUT:REC:SPE", "TrainPCIeTimeout", "RecoverySpeedTimeout");
            this.AddCommand(cmdParam112);
            #endregion

            #region コマンド（Tout REC:EEQP1） :LTR:SEQuence:TOUT:RECovery:EEQP1
            CmdParam cmdParam113 = new CmdParam(":LTR:SEQ:TOUT:REC:EEQP1", "TrainPCIeTimeout", "RecoveryEqPhase1Timeout");
            this.AddCommand(cmdParam113);
            #endregion

            #region コマンド（Tout REC:EEQP2） :LTR:SEQuence:TOUT:RECovery:EEQP2
            CmdParam cmdParam114 = new CmdParam(":LTR:SEQ:TOUT:REC:EEQP2", "TrainPCIeTimeout", "RecoveryEqPhase2Timeout");
            this.AddCommand(cmdParam114);
            #endregion

            #region コマンド（Tout REC:EEQP3） :LTR:SEQuence:TOUT:RECovery:EEQP3
            CmdParam cmdParam115 = new CmdParam(":LTR:SEQ:TOUT:REC:EEQP3", "TrainPCIeTimeout", "RecoveryEqPhase3Timeout");
            this.AddCommand(cmdParam115);
            #endregion

            #region コマンド（Tout REC:IDLe） :LTR:SEQuence:TOUT:RECovery:IDLe
            CmdParam cmdParam116 = new CmdParam(":LTR:SEQ:TOUT:REC:IDL", "TrainPCIeTimeout", "RecoveryIdleTimeout");
            this.AddCommand(cmdParam116);
            #endregion

            #region コマンド（Tout REC:REQP0） :LTR:SEQuence:TOUT:RECovery:REQP0
            CmdParam cmdParam117 = new CmdParam(":LTR:SEQ:TOUT:REC:REQP0", "TrainPCIeTimeout", "RecoveryEqPhase0RootTimeout");
            this.AddCommand(cmdParam117);
            #endregion

            #region コマンド（Tout REC:REQP1） :LTR:SEQuence:TOUT:RECovery:REQP1
            CmdParam cmdParam118 = new CmdParam(":LTR:SEQ:TOUT:REC:REQP1", "TrainPCIeTimeout", "RecoveryEqPhase1RootTimeout");
            this.AddCommand(cmdParam118);
            #endregion

            #region コマンド（Tout REC:REQP2） :LTR:SEQuence:TOUT:RECovery:REQP2
            CmdParam cmdParam119 = new CmdParam(":LTR:SEQ:TOUT:REC:REQP2", "TrainPCIeTimeout", "RecoveryEqPhase2RootTimeout");
            this.AddCommand(cmdParam119);
            #endregion

            #region コマンド（Tout REC:REQP3） :LTR:SEQuence:TOUT:RECovery:REQP3
            CmdParam cmdParam120 = new CmdParam(":LTR:SEQ:TOUT:REC:REQP3", "TrainPCIeTimeout", "RecoveryEqPhase3RootTimeout");
            this.AddCommand(cmdParam120);
            #endregion

            #region コマンド（Tout LBEN:ACT） :LTR:SEQuence:TOUT:LBENtry:ACTive
            CmdParam cmdParam121 = new CmdParam(":LTR:SEQ:TOUT:LBEN:ACT", "TrainPCIeTimeout", "LoopbackEntryActiveTimeout");
            this.AddCommand(cmdParam121);
            #endregion

            #region コマンド（Tout LBEN:EXIT） :LTR:SEQuence:TOUT:LBENtry:EXIT
            CmdParam cmdParam122 = new CmdParam(":LTR:SEQ:TOUT:LBEN:EXIT", "TrainPCIeTimeout", "LoopbackEntryExitTimeout");
            this.AddCommand(cmdParam122);
            #endregion

            #region コマンド（Tout HOTR） :LTR:SEQuence:TOUT:HOTReset
            CmdParam cmdParam123 = new CmdParam(":LTR:SEQ:TOUT:HOTR", "TrainPCIeTimeout", "HotresetTimeout");
            this.AddCommand(cmdParam123);
            #endregion

            #region コマンド（Tout DIS） :LTR:SEQuence:TOUT:DISable
            CmdParam cmdParam124 = new CmdParam(":LTR:SEQ:TOUT:DIS", "TrainPCIeTimeout", "DisableTimeout");
            this.AddCommand(cmdParam124);
            #endregion

            #region コマンド（Tout:Init） :LTR:SEQuence:TOUT:INIT
            CmdBase cmdBase125 = new CmdBase(":LTR:SEQ:TOUT:INIT");
            cmdBase125.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Takes no parameters. It resets all timeouts through the TrainPCIeTimeout
                    // controller's DefaultTimeout rather than writing parameters one by one.
                    if (arg.Count != 0) { return CmdBase.RET.ERR_108; }
                    Controller.Cont_TrainPCIeTimeout cont = (Controller.Cont_TrainPCIeTimeout)GetCont("TrainPCIeTimeout");
                    cont.DefaultTimeout();
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase125);
            #endregion

            #region コマンド（Tout REC:TEQP2） :LTR:SEQuence:TOUT:RECovery:TEQP2
            // TEQP2 and TEQP3 are bound in the TrainPCIe model, not in TrainPCIeTimeout like the
            // other TOUT paths.
            CmdParam cmdParam126 = new CmdParam(":LTR:SEQ:TOUT:REC:TEQP2", "TrainPCIe", "TimeoutPhase2_Genx");
            this.AddCommand(cmdParam126);
            #endregion
            
            #region コマンド（Tout REC:TEQP3） :LTR:SEQuence:TOUT:RECovery:TEQP3
            CmdParam cmdParam127 = new CmdParam(":LTR:SEQ:TOUT:REC:TEQP3", "TrainPCIe", "TimeoutPhase3_Genx");
            this.AddCommand(cmdParam127);
            #endregion

            #region コマンド（指定LTSSM状態の検出時にAUXOUT出力するタイミング） :LTReining:SEQuence:TRIGger:STATe
            CmdParam cmdParam128 = new CmdParam(":LTR:SEQ:TRIG:STAT", "TrainPCIe", "LtssmAuxoutTrgState");
            this.AddCommand(cmdParam128);
            #endregion

            #region コマンド（指定LTSSM状態の検出時にAUXOUT出力するLTSSM状態） :LTReining:SEQuence:TRIGger:SELect
            // OFF, LEQ and LTSS/LTSSm store "1", "3" and "4"; items "0" and "2" have no keyword
            // here. Replies map back to OFF, LEQ and LTSS.
            CmdParam cmdParam129 = new CmdParam(":LTR:SEQ:TRIG:SEL", "TrainPCIe", "LtssmAuxoutTrgSel");
            cmdParam129.AddArgConvert("OFF", "1");
            cmdParam129.AddArgConvert("LEQ", "3");
            cmdParam129.AddArgConvert("LTSS", "4");
            cmdParam129.AddArgConvert("LTSSm", "4");
            cmdParam129.AddRepConvert("1", "OFF");
            cmdParam129.AddRepConvert("3", "LEQ");
            cmdParam129.AddRepConvert("4", "LTSS");
            this.AddCommand(cmdParam129);
            #endregion

            #region コマンド（指定LTSSM状態の検出時にAUXOUT出力する通信速度） :LTReining:SEQuence:TRIGger:SPEed
            // Rates are stored as indexes 0..4, and the whole-number spellings are accepted too,
            // so "16" and "16.0" both store "3". Replies always use the one-decimal form, for
            // example 8.0.
            CmdParam cmdParam130 = new CmdParam(":LTR:SEQ:TRIG:SPE", "TrainPCIe", "LtssmAuxoutTrgSpeed");
            cmdParam130.AddArgConvert("2.5", "0");
            cmdParam130.AddArgConvert("5.0", "1");
            cmdParam130.AddArgConvert("5", "1");
            cmdParam130.AddArgConvert("8.0", "2");
            cmdParam130.AddArgConvert("8", "2");
            cmdParam130.AddArgConvert("16.0", "3");
            cmdParam130.AddArgConvert("16", "3");
            cmdParam130.AddArgConvert("32.0", "4");
            cmdParam130.AddArgConvert("32", "4");
            cmdParam130.AddRepConvert("0", "2.5");
            cmdParam130.AddRepConvert("1", "5.0");
            cmdParam130.AddRepConvert("2", "8.0");
            cmdParam130.AddRepConvert("3", "16.0");
            cmdParam130.AddRepConvert("4", "32.0");
            this.AddCommand(cmdParam130);
            #endregion

            #region コマンド（AUXOUTオンオフ：指定LTSSM状態の検出時にAUXOUT '1'、予期せぬLTSSM状態あるいはタイムアウト検出時にAUXOUT '0'出力する） :LTReining:SEQuence:TOUT:LBENtry:SELect
            CmdParam cmdParam131 = new CmdParam(":LTR:SEQ:TOUT:LBEN:SEL", "TrainPCIe", "TimeoutSelAtLpbk");
            this.AddCommand(cmdParam131);
            #endregion

            #region コマンド（AUXOUT(Gen3 LEQ Send/Receive、Gen2 スペックイン)) :LTReining:SEQuence:TRIGger:CPReset
            // REC/RECeive store "0" and SEND stores "1".
            CmdParam cmdParam132 = new CmdParam(":LTR:SEQ:TRIG:CPR", "TrainPCIe", "LtssmAuxoutTrgPreset");
            cmdParam132.AddArgConvert("REC","0");
            cmdParam132.AddArgConvert("RECeive","0");
            cmdParam132.AddArgConvert("SEND","1");
            cmdParam132.AddRepConvert("0","REC");
            cmdParam132.AddRepConvert("1","SEND");
            this.AddCommand(cmdParam132);
            #endregion

            #region コマンド（DUT Lmp Algorithm Gen3） :LTReining:SEQuence:REV3:RECovery:ALGorithm
            // Bindings to parameters DUWRglPRO7AshimyRzy2 (Gen3), DUKTbyRKW5QoitnvPds9 (Gen4) and
            // DUXMcmWQK4WnzatmUbj5 (Gen5), each in its generation's settings model.
            CmdParam cmdParam133 = new CmdParam(":LTR:SEQ:REV3:REC:ALG", "TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7");
            this.AddCommand(cmdParam133);
            #endregion

            #region コマンド（DUT Lmp Algorithm Gen4） :LTReining:SEQuence:REV4:RECovery:ALGorithm
            CmdParam cmdParam134 = new CmdParam(":LTR:SEQ:REV4:REC:ALG", "TrainPCIeSettingLinkGen4", "DUPZniLYO3LgmaizJpb6");
            this.AddCommand(cmdParam134);
            #endregion

            #region コマンド（DUT Lmp Algorithm Gen5） :LTReining:SEQuence:REV5:RECovery:ALGorithm
            CmdParam cmdParam135 = new CmdParam(":LTR:SEQ:REV5:REC:ALG", "TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9");
            this.AddCommand(cmdParam135);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting Origin (gen3)) :LTReining:SEQuence:REV3:UPReset
            // UCUR is index 0, CURS 1, PRES 2 and SCUR 3. Both long and short spellings are
            // accepted, and replies use the short form. Gen4 and Gen5 below repeat this exactly.
            CmdParam cmdParam136 = new CmdParam(":LTR:SEQ:REV3:UPR", "TrainPCIeSettingLinkGen3", "DUTUsePresetGen3");
            cmdParam136.AddArgConvert("CURSor",   "1");
            cmdParam136.AddArgConvert("CURS",     "1");
            cmdParam136.AddArgConvert("PRESet",   "2");
            cmdParam136.AddArgConvert("PRES",     "2");
            cmdParam136.AddArgConvert("SCURsor",  "3");
            cmdParam136.AddArgConvert("SCUR",     "3");
            cmdParam136.AddArgConvert("UCURsor",  "0");
            cmdParam136.AddArgConvert("UCUR",     "0");
            cmdParam136.AddRepConvert("1",    "CURS");
            cmdParam136.AddRepConvert("2",    "PRES");
            cmdParam136.AddRepConvert("3",    "SCUR");
            cmdParam136.AddRepConvert("0",    "UCUR");

            this.AddCommand(cmdParam136);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting Origin (gen4)） :LTReining:SEQuence:REV4:UPReset
            CmdParam cmdParam137 = new CmdParam(":LTR:SEQ:REV4:UPR", "TrainPCIeSettingLinkGen4", "DUTUsePresetGen4");
            cmdParam137.AddArgConvert("CURSor",   "1");
            cmdParam137.AddArgConvert("CURS",     "1");
            cmdParam137.AddArgConvert("PRESet",   "2");
            cmdParam137.AddArgConvert("PRES",     "2");
            cmdParam137.AddArgConvert("SCURsor",  "3");
            cmdParam137.AddArgConvert("SCUR",     "3");
            cmdParam137.AddArgConvert("UCURsor",  "0");
            cmdParam137.AddArgConvert("UCUR",     "0");
            cmdParam137.AddRepConvert("1",    "CURS");
            cmdParam137.AddRepConvert("2",    "PRES");
            cmdParam137.AddRepConvert("3",    "SCUR");
            cmdParam137.AddRepConvert("0",    "UCUR");
            this.AddCommand(cmdParam137);
            #endregion

            #region コマンド（Current DUT Tx Preset Setting Origin (gen5)） :LTReining:SEQuence:REV5:UPReset
            CmdParam cmdParam138 = new CmdParam(":LTR:SEQ:REV5:UPR", "TrainPCIeSettingLinkGen5", "DUTUsePresetGen5");
            cmdParam138.AddArgConvert("CURSor",   "1");
            cmdParam138.AddArgConvert("CURS",     "1");
            cmdParam138.AddArgConvert("PRESet",   "2");
            cmdParam138.AddArgConvert("PRES",     "2");
            cmdParam138.AddArgConvert("SCURsor",  "3");
            cmdParam138.AddArgConvert("SCUR",     "3");
            cmdParam138.AddArgConvert("UCURsor",  "0");
            cmdParam138.AddArgConvert("UCUR",     "0");
            cmdParam138.AddRepConvert("1",    "CURS");
            cmdParam138.AddRepConvert("2",    "PRES");
            cmdParam138.AddRepConvert("3",    "SCUR");
            cmdParam138.AddRepConvert("0",    "UCUR");
            this.AddCommand(cmdParam138);
            #endregion

            #region コマンド（アッテネータ、EQのアレコレ）:INPut:DATA:EQualizer:SET
            // Incoming 0, 2, 3 and 4 become OFF, PCI_EX3, PCI_EX4 and PCI_EX5. On reply, stored
            // "1" is also reported as OFF. :INP:DATA:EQU:AMPL reads this parameter's index to pick
            // its generation.
            CmdParam cmdParam139 = new CmdParam(":INP:DATA:EQU:SET", "TrainPCIe", "SetCTLE");
            cmdParam139.AddArgConvert("0", "OFF");
            cmdParam139.AddArgConvert("2", "PCI_EX3");
            cmdParam139.AddArgConvert("3", "PCI_EX4");
            cmdParam139.AddArgConvert("4", "PCI_EX5");
            cmdParam139.AddRepConvert("0", "OFF");
            cmdParam139.AddRepConvert("1", "OFF");
            cmdParam139.AddRepConvert("2", "PCI_EX3");
            cmdParam139.AddRepConvert("3", "PCI_EX4");
            cmdParam139.AddRepConvert("4", "PCI_EX5");
            this.AddCommand(cmdParam139);
            #endregion

            #region コマンド（LEQTest(PCIe Gen3)） :LTR:SEQ:LEQT:REV3
            // The LEQ test commands for Gen3, Gen4 and Gen5 share the keyword folding and
            // LeqQuery/LeqSetting. They differ only in which controller apply method runs
            // afterwards.
            CmdBase cmdBase140 = new CmdBase(":LTR:SEQ:LEQT:REV3");
            cmdBase140.AddArgConvert("TXINitial", "TXIN");
            cmdBase140.AddArgConvert("TXResponse", "TXR");
            cmdBase140.AddArgConvert("RXLeq", "RXL");
            cmdBase140.AddArgConvert("PRESet", "PRES");
            cmdBase140.AddArgConvert("CURSor", "CURS");
            cmdBase140.AddArgConvert("SCURsor", "SCUR");
            cmdBase140.Set_QueryCallBack(LeqQuery);
            cmdBase140.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // LeqSetting runs before the link-state check. Its work therefore happens on
                    // every call, while CONNECT or LMEAS still turns the result into ERR_221. The
                    // Gen3 apply step runs only when the link is idle and LeqSetting returned
                    // NOERROR.
                    CmdBase.RET ret = LeqSetting(arg);
                    if (GetLinkState() == LState.CONNECT || GetLinkState() == LState.LMEAS){
                        return CmdBase.RET.ERR_221;
                    }else if(ret == CmdBase.RET.NOERROR){
                        ((Controller.Cont_TrainPCIe)GetCont("TrainPCIe")).buttonTestApplyGen3();
                    }
                    return ret;
                }
            );
            this.AddCommand(cmdBase140);
            #endregion

            #region コマンド（LEQTest(PCIe Gen4)） :LTR:SEQ:LEQT:REV4
            CmdBase cmdBase141 = new CmdBase(":LTR:SEQ:LEQT:REV4");
            cmdBase141.AddArgConvert("TXINitial", "TXIN");
            cmdBase141.AddArgConvert("TXResponse", "TXR");
            cmdBase141.AddArgConvert("RXLeq", "RXL");
            cmdBase141.AddArgConvert("PRESet", "PRES");
            cmdBase141.AddArgConvert("CURSor", "CURS");
            cmdBase141.AddArgConvert("SCURsor", "SCUR");
            cmdBase141.Set_QueryCallBack(LeqQuery);
            cmdBase141.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Same order as the Gen3 command, ending in buttonTestApplyGen4.
                    CmdBase.RET ret = LeqSetting(arg);
                    if (GetLinkState() == LState.CONNECT || GetLinkState() == LState.LMEAS){
                        return CmdBase.RET.ERR_221;
                    }else if(ret == CmdBase.RET.NOERROR){
                        ((Controller.Cont_TrainPCIe)GetCont("TrainPCIe")).buttonTestApplyGen4();
                    }
                    return ret;
                }
            );
            this.AddCommand(cmdBase141);
            #endregion

            #region コマンド（LEQTest(PCIe Gen5)） :LTR:SEQ:LEQT:REV5
            CmdBase cmdBase142 = new CmdBase(":LTR:SEQ:LEQT:REV5");
            cmdBase142.AddArgConvert("TXINitial", "TXIN");
            cmdBase142.AddArgConvert("TXResponse", "TXR");
            cmdBase142.AddArgConvert("RXLeq", "RXL");
            cmdBase142.AddArgConvert("PRESet", "PRES");
            cmdBase142.AddArgConvert("CURSor", "CURS");
            cmdBase142.AddArgConvert("SCURsor", "SCUR");
            cmdBase142.Set_QueryCallBack(LeqQuery);
            cmdBase142.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Same order as the Gen3 command, ending in buttonTestApplyGen5.
                    CmdBase.RET ret = LeqSetting(arg);
                    if (GetLinkState() == LState.CONNECT || GetLinkState() == LState.LMEAS){
                        return CmdBase.RET.ERR_221;
                    }else if(ret == CmdBase.RET.NOERROR){
                        ((Controller.Cont_TrainPCIe)GetCont("TrainPCIe")).buttonTestApplyGen5();
                    }
                    return ret;
                }
            );
            this.AddCommand(cmdBase142);
            #endregion

            #region コマンド（LTSSm:LOG:測定動作開始）   :LTR:SEQ:LTSS:LOG:STARt
            CmdBase cmdBase143 = new CmdBase(":LTR:SEQ:LTSS:LOG:STAR");
            cmdBase143.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // No parameters are allowed, and the log cannot start while the link state is
                    // LMEAS.
                    if (arg.Count != 0) { return CmdBase.RET.ERR_108; }
                    if (GetLinkState() == LState.LMEAS) { return CmdBase.RET.ERR_221; }
                    try{
                        bool outParam = false;
                        ParamULong pulong = (ParamULong)GetParamNum("TrainPCIeLog", "progressBarLtssmLog");
                        // The log is started only when progressBarLtssmLog reads 0 or 100. At,
                        // say, 40, StartLtssmLog is not called, outParam stays false and the
                        // command returns ERR_221.
                        if(pulong.GetValue() ==0 || pulong.GetValue() == 100){                         
                            Controller.Cont_TrainPCIeLog cont = (Controller.Cont_TrainPCIeLog)GetCont("TrainPCIeLog");
                            outParam = cont.StartLtssmLog();
                        }
                        if (outParam == false) { return CmdBase.RET.ERR_221; }
                        else { return CmdBase.RET.NOERROR; }
                    }catch{
                        return CmdBase.RET.ERR_221;
                    }
                }
            );
            this.AddCommand(cmdBase143);
            #endregion

            #region コマンド（LTSSm:LOG:測定動作停止）   :LTR:SEQ:LTSS:LOG:STOP
            CmdBase cmdBase144 = new CmdBase(":LTR:SEQ:LTSS:LOG:STOP");
            cmdBase144.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    if (arg.Count != 0) { return CmdBase.RET.ERR_108; }
                    try{
                        Controller.Cont_TrainPCIeLog cont = (Controller.Cont_TrainPCIeLog)GetCont("TrainPCIeLog");
                        // The controller's boolean result decides the code: false gives ERR_221.
                        // Exceptions are mapped to ERR_221 too.
                        bool outParam = cont.StopLtssmLog();
                        if (outParam == false) { return CmdBase.RET.ERR_221; }
                        else { return CmdBase.RET.NOERROR; }
                    }catch{
                        return CmdBase.RET.ERR_221;
                    }
                }
            );
            this.AddCommand(cmdBase144);
            #endregion

            #region コマンド（LTSSm:LOG:サーバ動作状態） :LTR:SEQ:LTSS:LOG:STATe
            CmdBase cmdBase145 = new CmdBase(":LTR:SEQ:LTSS:LOG:STAT");
            cmdBase145.Set_QueryCallBack(LtssmLogStateQuery);
            this.AddCommand(cmdBase145);
            #endregion

            #region コマンド（LTSSm:LOG:プログレスバー）           :LTR:SEQ:LTSS:LOG:GATing
            // Exposes the same progressBarLtssmLog value that the start command tests.
            CmdParam cmdParam186 = new CmdParam(":LTR:SEQ:LTSS:LOG:GAT", "TrainPCIeLog", "progressBarLtssmLog");
            this.AddCommand(cmdParam186);
            #endregion

            #region コマンド（LTSSm:LOG:結果保存)                 :LTR:SEQ:LTSS:LOG:EXP
            CmdBase cmdBase146 = new CmdBase(":LTR:SEQ:LTSS:LOG:EXP");
            cmdBase146.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    // The path must arrive wrapped in double quotes, and the quotes are stripped
                    // before use. An unquoted path returns ERR_220.
                    if (!(arg[0].StartsWith("\"") && arg[0].EndsWith("\""))) { return CmdBase.RET.ERR_220; }
                    string path = arg[0].Replace("\"", "");
                    string dirname = null;
                    // The directory is everything before the last backslash. For "C:\log\run1"
                    // this gives dirname C:\log. A name without a backslash leaves dirname null
                    // and skips directory creation.
                    if (path.LastIndexOf(@"\") != -1)
                    {
                        dirname = path.Remove(path.LastIndexOf(@"\"));
                    }
                    // File.Exists is false for a directory, so CreateDirectory is called even when
                    // the folder exists; for an existing folder it does nothing. A creation
                    // failure returns ERR_220 before the controller is reached.
                    if (dirname != null && !File.Exists(dirname))
                    {
                        try{
                            Directory.CreateDirectory(dirname);
                        }catch{
                            return CmdBase.RET.ERR_220;
                        }
                    }
                    try
                    {
                        Controller.Cont_TrainPCIeLog cont = (Controller.Cont_TrainPCIeLog)GetCont("TrainPCIeLog");
                        // ".csv" is appended here, so "C:\log\run1" is written as C:\log\run1.csv.
                        // ExitLtssmLog then runs whether or not the store succeeded, unless
                        // StoreLtssmLog throws. A false result or any exception returns ERR_310.
                        bool outParam = cont.StoreLtssmLog(path + ".csv");
                        cont.ExitLtssmLog();
                        if (outParam == false) { return CmdBase.RET.ERR_310; }
                        else { return CmdBase.RET.NOERROR; }
                    }
                    catch
                    {
                        return CmdBase.RET.ERR_310;
                    }
                }
            );
            this.AddCommand(cmdBase146);
            #endregion

            #region コマンド（LTSSm:LOG:測定データ取得数）       :LTR:SEQ:LTSS:LOG:NUMB
            CmdBase cmdBase149 = new CmdBase(":LTR:SEQ:LTSS:LOG:NUMB");
            cmdBase149.Set_QueryCallBack(LtssmLogNumberQuery);
            this.AddCommand(cmdBase149);
            #endregion

            #region コマンド（LTSSm:LOG:観測対象状態遷移の総数） :LTR:SEQ:LTSS:LOG:ACQuire
            CmdBase cmdBase150 = new CmdBase(":LTR:SEQ:LTSS:LOG:ACQ");
            cmdBase150.Set_QueryCallBack(LtssmLogAcquireQuery);
            this.AddCommand(cmdBase150);
            #endregion

            #region コマンド（エラー挿入）                 :SOURce:PATTern:EADDition:SINGle
            // Takes no parameters. It needs a SiPpg or PAM4 PPG module and a BER measurement in
            // the MEASURING state, otherwise ERR_221. When the controller's AddSingleError returns
            // false, the result is ERR_221 as well.
            CmdBase cmdBase17 = new CmdBase(":SOUR:PATT:EADD:SING");
            cmdBase17.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    if (arg.Count != 0) { return CmdBase.RET.ERR_108; }
                    if (!ModuleManager.checkSiPpgModule() && !ModuleManager.checkPam4PpgModule()) { return CmdBase.RET.ERR_221; }
                    if (GetBerMeasState() == Meas.BState.MEASURING)
                    {
                        Controller.Cont_TrainPCIe cont = (Controller.Cont_TrainPCIe)GetCont("TrainPCIe");
                        bool outParam = cont.AddSingleError();
                        if (outParam == false) { return CmdBase.RET.ERR_221; }
                        else { return CmdBase.RET.NOERROR; }
                    }
                    else { return CmdBase.RET.ERR_221; }
                }
            );
            this.AddCommand( cmdBase17 );
            #endregion

            #region コマンド（送信振幅選択）    :INPut:DATA:EQualizer:AMPLitude
            CmdBase cmdBase27 = new CmdBase(":INP:DATA:EQU:AMPL");
            cmdBase27.Set_QueryCallBack(EqualizerAmplitudeQuery);
            cmdBase27.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    ParamNum pe;
                    // The value's target follows the stored SetCTLE index: "2", "3" and "4" select
                    // SetCTLEValueGen3, Gen4 and Gen5. Index 0 or 1 (OFF) is refused with ERR_221.
                    switch(GetParamEnum("TrainPCIe","SetCTLE").ToString()){
                        case "2":
                            pe = GetParamNum("TrainPCIeSettingLinkGen3", "SetCTLEValueGen3");
                            break;
                        case "3":
                            pe = GetParamNum("TrainPCIeSettingLinkGen4", "SetCTLEValueGen4");
                            break;
                        case "4":
                            pe = GetParamNum("TrainPCIeSettingLinkGen5", "SetCTLEValueGen5");
                            break;
                        default:
                            return CmdBase.RET.ERR_221;
                    }
                    if (pe.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pe.CheckAndSetArgValue(arg[0])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase27);
            #endregion

            #region コマンド（AUTO Tuning オン/オフ） :LTR:SEQ:CTLE:AUTO
            // AUTO stores "0". MANUAL, MANual and MAN store "1", and replies use AUTO and MAN.
            CmdParam cmdParam113_3 = new CmdParam(":LTR:SEQ:CTLE:AUTO", "TrainPCIe", "SetCTLEAuto");
            cmdParam113_3.AddArgConvert("AUTO","0");
            cmdParam113_3.AddArgConvert("MANUAL","1");
            cmdParam113_3.AddArgConvert("MANual","1");
            cmdParam113_3.AddArgConvert("MAN","1");
            cmdParam113_3.AddRepConvert("0","AUTO");
            cmdParam113_3.AddRepConvert("1","MAN");
            this.AddCommand(cmdParam113_3);
            #endregion

            #region コマンド（DUTリセットプロンプト表示のオン・オフ設定） :LTReining:SEQuence:AUTO:RESet
            // OFF stores "0", RESet/RES store "1", and PCYCled/PCYCle/PCYC store "2". Replies use
            // OFF, RES and PCYC.
            CmdParam cmdParam113_2 = new CmdParam(":LTR:SEQ:AUTO:RES", "TrainPCIe", "PromptResetDUT");
            cmdParam113_2.AddArgConvert("OFF","0");
            cmdParam113_2.AddArgConvert("RESet","1");
            cmdParam113_2.AddArgConvert("RES","1");
            cmdParam113_2.AddArgConvert("PCYCled","2");
            cmdParam113_2.AddArgConvert("PCYCle","2");
            cmdParam113_2.AddArgConvert("PCYC","2");
            cmdParam113_2.AddRepConvert("0","OFF");
            cmdParam113_2.AddRepConvert("1","RES");
            cmdParam113_2.AddRepConvert("2","PCYC");
            this.AddCommand(cmdParam113_2);
            #endregion

            #region コマンド（Pressing RESET button when Auto-calibration mode） :LTReining:SEQuence:AUTO:PRESet
            // Three automation actions are started as measurement tasks: Meas_ResetCBB,
            // Meas_PowerOFFCBB and Meas_SendTrigger. All three carry the same JTOL, link and
            // BER-state limits.
            CmdMeas cmdMeas114 = new CmdMeas(":LTR:SEQ:AUTO:PRES", "Meas_ResetCBB", CmdMeas.Type.Increment);
            cmdMeas114.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdMeas114.SetLinkLimit(CmdBase.L_LIM.ErrSMP, CmdBase.L_LIM.ErrSIG);
            cmdMeas114.SetBERMeasLimit(CmdBase.B_LIM.NotInStop);
            this.AddCommand(cmdMeas114);
            #endregion

            #region コマンド（Powering off/on automatically when Auto-calibration mode） :LTReining:SEQuence:AUTO:PCYCle
            CmdMeas cmdMeas115 = new CmdMeas(":LTR:SEQ:AUTO:PCYC", "Meas_PowerOFFCBB", CmdMeas.Type.Increment);
            cmdMeas115.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdMeas115.SetLinkLimit(CmdBase.L_LIM.ErrSMP, CmdBase.L_LIM.ErrSIG);
            cmdMeas115.SetBERMeasLimit(CmdBase.B_LIM.NotInStop);
            this.AddCommand(cmdMeas115);
            #endregion

            #region コマンド（Sending trigger to power off startup timing） :LTR:SEQ:AUTO:CTRigger
            CmdMeas cmdMeas116 = new CmdMeas(":LTR:SEQ:AUTO:CTR", "Meas_SendTrigger", CmdMeas.Type.Increment);
            cmdMeas116.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdMeas116.SetLinkLimit(CmdBase.L_LIM.ErrSMP, CmdBase.L_LIM.ErrSIG);
            cmdMeas116.SetBERMeasLimit(CmdBase.B_LIM.NotInStop);
            this.AddCommand(cmdMeas116);
            #endregion

            #region コマンド（信号断〜投入期間） :LTR:SEQ:AUTO:PRESet:TIM
            // The timing values for those actions, plus AutoResetWaitTime, are plain TrainPCIe
            // parameters.
            CmdParam cmdParam117_2 = new CmdParam(":LTR:SEQ:AUTO:PRES:TIM","TrainPCIe","ResetCBB");
            this.AddCommand(cmdParam117_2);
            #endregion

            #region コマンド（電源オフ〜再投入期間） :LTR:SEQ:AUTO:PCYCle:TIMe
            CmdParam cmdParam118_2 = new CmdParam(":LTR:SEQ:AUTO:PCYC:TIM","TrainPCIe","PowerOFFCBB");
            this.AddCommand(cmdParam118_2);
            #endregion

            #region コマンド（CBB制御信号(PlgOUT)の遅延時間） :LTR:SEQ:AUTO:CTRigger:TIM
            CmdParam cmdParam119_2 = new CmdParam(":LTR:SEQ:AUTO:CTR:TIM","TrainPCIe","SendTrigger");
            this.AddCommand(cmdParam119_2);
            #endregion

            #region コマンド（CBB制御信号(PlgOUT)の待ち時間） :LTR:SEQ:AUTO:AWAit:TIM
            CmdParam cmdParam120_2 = new CmdParam(":LTR:SEQ:AUTO:AWA:TIM","TrainPCIe","AutoResetWaitTime");
            this.AddCommand(cmdParam120_2);
            #endregion

            #region コマンド（Preset Value or Cursor Value受信  by Gen3）:LTReining:SEQuence:SCURsor:REV3
            CmdBase cmdBase129 = new CmdBase(":LTR:SEQ:SCUR:REV3");
            cmdBase129.Set_QueryCallBack(SavedCursorGen3Query);
            cmdBase129.Set_SetCallBack(
                delegate(List<string> arg){
                    // Four arguments are required: a preset name followed by three cursor values.
                    // The command is refused while the link is CONNECT or LMEAS.
                    if(arg.Count != 4 ){return CmdBase.RET.ERR_108;}
                    if (GetLinkState() == LState.CONNECT || GetLinkState() == LState.LMEAS)
                    {
                        return CmdBase.RET.ERR_221;
                    }
                    int c1, c2, c3;
                    // Any non-integer among the three values returns ERR_108 rather than ERR_220.
                    // The values are parsed again for each range test below.
                    if(!int.TryParse(arg[1],out c1) || !int.TryParse(arg[2],out c2) || !int.TryParse(arg[3],out c3)){return(CmdBase.RET.ERR_108);}
                    // Range checks: the first and third values must be 0..24 and the middle value
                    // 12..63. For example, 6, 40, 3 passes, while 25 in the first slot or 11 in
                    // the middle returns ERR_108.
                    if(int.Parse(arg[1])<0 ||24<int.Parse(arg[1])){return(CmdBase.RET.ERR_108);}
                    if(int.Parse(arg[2])<12 ||63<int.Parse(arg[2])){return(CmdBase.RET.ERR_108);}
                    if(int.Parse(arg[3])<0 ||24<int.Parse(arg[3])){return(CmdBase.RET.ERR_108);}
                    // convertPresetToNum turns the first argument into the row index used by the
                    // saved-cursor table.
                    int index = convertPresetToNum(arg[0]);
                    Model.Model_TrainPCIeSavedCursor smf = (Model.Model_TrainPCIeSavedCursor)GetModel("TrainPCIeSavedCursor");
                    // The row is written with a fixed 0 as the second field, followed by the three
                    // values. The controller then copies the model back to its view so the display
                    // matches.
                    smf.set_SavedCursorElmGen3(index, 0, int.Parse(arg[1]), int.Parse(arg[2]), int.Parse(arg[3]));
                    Controller.Cont_TrainPCIeSavedCursor cont = (Controller.Cont_TrainPCIeSavedCursor)GetCont("TrainPCIeSavedCursor");
                    cont.updateSavedCursorModeltoView();
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase129);
            #endregion

            #region コマンド（Preset Value or Cursor Value受信  by Gen4）:LTReining:SEQuence:SCURsor:REV4
            CmdBase cmdBase130 = new CmdBase(":LTR:SEQ:SCUR:REV4");
            cmdBase130.Set_QueryCallBack(SavedCursorGen4Query);
            cmdBase130.Set_SetCallBack(
                delegate(List<string> arg){
                    // Gen4 copy of the Gen3 delegate above, writing through
                    // set_SavedCursorElmGen4.
                    if(arg.Count != 4 ){return CmdBase.RET.ERR_108;}
                    if (GetLinkState() == LState.CONNECT || GetLinkState() == LState.LMEAS) {return CmdBase.RET.ERR_221;}
                    int c1, c2, c3;
                    if(!int.TryParse(arg[1],out c1) || !int.TryParse(arg[2],out c2) || !int.TryParse(arg[3],out c3)){return(CmdBase.RET.ERR_108);}
                    if(int.Parse(arg[1])<0 ||24<int.Parse(arg[1])){return(CmdBase.RET.ERR_108);}
                    if(int.Parse(arg[2])<12 ||63<int.Parse(arg[2])){return(CmdBase.RET.ERR_108);}
                    if(int.Parse(arg[3])<0 ||24<int.Parse(arg[3])){return(CmdBase.RET.ERR_108);}
                    int index = convertPresetToNum(arg[0]);
                    Model.Model_TrainPCIeSavedCursor smf = (Model.Model_TrainPCIeSavedCursor)GetModel("TrainPCIeSavedCursor");
                    smf.set_SavedCursorElmGen4(index, 0, int.Parse(arg[1]), int.Parse(arg[2]), int.Parse(arg[3]));
                    Controller.Cont_TrainPCIeSavedCursor cont = (Controller.Cont_TrainPCIeSavedCursor)GetCont("TrainPCIeSavedCursor");
                    cont.updateSavedCursorModeltoView();
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase130);
            #endregion

            #region コマンド（Preset Value or Cursor Value受信  by Gen5）:LTReining:SEQuence:SCURsor:REV5
            CmdBase cmdBase131 = new CmdBase(":LTR:SEQ:SCUR:REV5");
            cmdBase131.Set_QueryCallBack(SavedCursorGen5Query);
            cmdBase131.Set_SetCallBack(
                delegate(List<string> arg){
                    // Gen5 copy, writing through set_SavedCursorElmGen5.
                    if(arg.Count != 4 ){return CmdBase.RET.ERR_108;}
                    if (GetLinkState() == LState.CONNECT || GetLinkState() == LState.LMEAS) {return CmdBase.RET.ERR_221;}
                    int c1, c2, c3;
                    if(!int.TryParse(arg[1],out c1) || !int.TryParse(arg[2],out c2) || !int.TryParse(arg[3],out c3)){return(CmdBase.RET.ERR_108);}
                    if(int.Parse(arg[1])<0 ||24<int.Parse(arg[1])){return(CmdBase.RET.ERR_108);}
                    if(int.Parse(arg[2])<12 ||63<int.Parse(arg[2])){return(CmdBase.RET.ERR_108);}
                    if(int.Parse(arg[3])<0 ||24<int.Parse(arg[3])){return(CmdBase.RET.ERR_108);}
                    int index = convertPresetToNum(arg[0]);
                    Model.Model_TrainPCIeSavedCursor smf = (Model.Model_TrainPCIeSavedCursor)GetModel("TrainPCIeSavedCursor");
                    smf.set_SavedCursorElmGen5(index, 0, int.Parse(arg[1]), int.Parse(arg[2]), int.Parse(arg[3]));
                    Controller.Cont_TrainPCIeSavedCursor cont = (Controller.Cont_TrainPCIeSavedCursor)GetCont("TrainPCIeSavedCursor");
                    cont.updateSavedCursorModeltoView();
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase131);
            #endregion

            #region コマンド（Reset of Save Values）:LTReining:SEQuence:SCURsor:RESet
            CmdBase cmdBase132 = new CmdBase(":LTR:SEQ:SCUR:RES");
            cmdBase132.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Takes no parameters. Unlike the per-generation writes, this reset is refused
                    // only while LMEAS, not while CONNECT.
                    if (arg.Count != 0) { return CmdBase.RET.ERR_108; }
                    if (GetLinkState() == LState.LMEAS) { return CmdBase.RET.ERR_221; }
                    Controller.Cont_TrainPCIeSavedCursor cont = (Controller.Cont_TrainPCIeSavedCursor)GetCont("TrainPCIeSavedCursor");
                    cont.resetSavedCursor();
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase132);
            #endregion

            #region コマンド（Hold state of Value）:LTReining:SEQuence:SCURsor:HVALue
            CmdParam cmdParam133_2 = new CmdParam(":LTR:SEQ:SCUR:HVAL", "TrainPCIeSavedCursor", "HoldValues");
            cmdParam133_2.AddArgConvert("OFF","0");
            cmdParam133_2.AddArgConvert("ON","1");
            this.AddCommand(cmdParam133_2);
            #endregion

            #region コマンド（PPG Preset or Cursor Output Change Over:LTReining:SEQuence:TXPReset:SELect
            // PRESet/PRES store "0", CURSor/CURS store "1" and USER stores "2". Replies use PRES,
            // CURS and USER.
            CmdParam cmdParam134_2 = new CmdParam(":LTR:SEQ:TXPR:SEL", "TrainPCIePPGCursorOutput", "SetupMethod");
            cmdParam134_2.AddArgConvert("PRESet","0");
            cmdParam134_2.AddArgConvert("PRES","0");
            cmdParam134_2.AddArgConvert("CURSor","1");
            cmdParam134_2.AddArgConvert("CURS","1");
            cmdParam134_2.AddArgConvert("USER","2");
            cmdParam134_2.AddRepConvert("0","PRES");
            cmdParam134_2.AddRepConvert("1","CURS");
            cmdParam134_2.AddRepConvert("2","USER");
            this.AddCommand(cmdParam134_2);
            #endregion

            #region コマンド（PPG Setting Current C(-1) or Current C(+1))     :LTReining:SEQuence:TXCursor
            CmdBase cmdBase135 = new CmdBase(":LTR:SEQ:TXC");
            cmdBase135.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Two arguments are required. The first chooses CMinus1 (C-1) or CPlus1 (C+1),
                    // and any other name returns ERR_220 through the null check.
                    if (arg.Count != 2) { return CmdBase.RET.ERR_108; }
                    ParamNum pn=null;
                    switch (arg[0])
                    {
                        case "C-1":  pn = GetParamNum("TrainPCIePPGCursorOutput", "CMinus1");   break;
                        case "C+1":  pn = GetParamNum("TrainPCIePPGCursorOutput", "CPlus1");   break;
                        default:    pn = null; break;
                    }
                    if (pn == null) { return CmdBase.RET.ERR_220; }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[1])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            cmdBase135.Set_QueryCallBack(TxCursorQuery);
            this.AddCommand(cmdBase135);
            #endregion

            #region コマンド（Preset or Cursor Output signal De-emphasis) :LTReining:SEQuence:TXPReset:DEMPhasis
            CmdParam cmdParam136_2 = new CmdParam(":LTR:SEQ:TXPR:DEMP", "TrainPCIePPGCursorOutput", "DE_User");
            this.AddCommand(cmdParam136_2);
            #endregion

            #region コマンド（Preset or Cursor Output signal Preshoot) :LTReining:SEQuence:TXPReset:PSHoot
            CmdParam cmdParam137_2 = new CmdParam(":LTR:SEQ:TXPR:PSH", "TrainPCIePPGCursorOutput", "PS_User");
            this.AddCommand(cmdParam137_2);
            #endregion

            #region コマンド（測定動作状態取得）                           :LTR:SEQ:AUTO:STATe
            CmdBase cmdBase138 = new CmdBase(":LTR:SEQ:AUTO:STAT");
            cmdBase138.Set_QueryCallBack(AutoStateQuery);
            this.AddCommand(cmdBase138);
            #endregion

            #region コマンド（アッテネータ調整状態取得）                  :SOURce:EMPHasis:EALarm
            CmdParam cmdParam139_2 = new CmdParam(":SOUR:EMPH:EAL", "TrainPCIePPGCursorOutput", "AmplitudeAlarm");
            cmdParam139_2.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Every set attempt returns ERR_113, whatever its arguments.
                    return CmdBase.RET.ERR_113; 
                }
            );
            this.AddCommand(cmdParam139_2);
            #endregion

            #region コマンド（エラーカウント）     :LTR:SEQ:RES:ELBC
            // Stored 0..3 are replied as two-digit binary text, so 2 is answered as "10".
            CmdBase cmdBase1401 = new CmdBase(":LTR:SEQ:RES:ELBC");
            cmdBase1401.AddRepConvert("0", "00");
            cmdBase1401.AddRepConvert("1", "01");
            cmdBase1401.AddRepConvert("2", "10");
            cmdBase1401.AddRepConvert("3", "11");
            cmdBase1401.Set_QueryCallBack(ResultElbcQuery);
            this.AddCommand(cmdBase1401);
            #endregion

            #region コマンド（ポーリングを行ったかどうかを表示） :LTR:SEQ:RES:PCOD
            CmdBase cmdBase1402 = new CmdBase(":LTR:SEQ:RES:PCOD");
            cmdBase1402.AddArgConvert("REQuest", "REQ");
            cmdBase1402.Set_QueryCallBack(ResultPcodQuery);
            this.AddCommand(cmdBase1402);
            #endregion

            #region コマンド（MTSが受信中かどうかを表示） :LTR:SEQ:RES:MTS
            CmdBase cmdBase1403 = new CmdBase(":LTR:SEQ:RES:MTS");
            cmdBase1403.AddArgConvert("RECeived", "REC");
            cmdBase1403.AddArgConvert("PARity", "PAR");
            cmdBase1403.AddArgConvert("USAGe", "USAG");
            cmdBase1403.AddArgConvert("VENDer", "VEND");
            cmdBase1403.Set_QueryCallBack(ResultMtsQuery);
            this.AddCommand(cmdBase1403);
            #endregion

            #region コマンド（Loopbackモード時のMCP動作設定） :LTR:SEQ:MCP
            // The parameter name is read from the model's own Name property rather than written as
            // a literal, so the path always binds whatever name that model declares. The three
            // precoding paths and :LTR:SEQ:CREC below do the same.
            CmdParam cmdParam1404 = new CmdParam(":LTR:SEQ:MCP", "TrainPCIe", Model.TrainPCIeParameter.TrainPcie.TransmitMCPInLoopback.Name);
            cmdParam1404.AddArgConvert("OFF", "0");
            cmdParam1404.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam1404);
            #endregion

            #region コマンド（PCIe precodingのオン/オフを切り替える） :LTR:SEQ:PCOD
            CmdParam cmdParam1405 = new CmdParam(":LTR:SEQ:PCOD", "TrainPCIe", Model.TrainPCIeParameter.TrainPcie.PrecodingOnOff.Name);
            cmdParam1405.AddArgConvert("OFF", "0");
            cmdParam1405.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam1405);
            #endregion

            #region コマンド（Transmitter Side Precoding on/off Set） :LTReining:SEQuence:TXPCoding
            CmdParam cmdParam1406 = new CmdParam(":LTR:SEQ:TXPC", "TrainPCIe", Model.TrainPCIeParameter.TrainPcie.TxPrecodingOnOff.Name);
            cmdParam1406.AddArgConvert("OFF", "0");
            cmdParam1406.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam1406);
            #endregion

            #region コマンド（Receiver Side Precoding on/off Set） :LTReining:SEQuence:RXPCoding
            CmdParam cmdParam1407 = new CmdParam(":LTR:SEQ:RXPC", "TrainPCIe", Model.TrainPCIeParameter.TrainPcie.RxPrecodingOnOff.Name);
            cmdParam1407.AddArgConvert("OFF", "0");
            cmdParam1407.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam1407);
            #endregion

            #region コマンド（ビットパターンのコンフィグの挙動を設定する:LTR:SEQuence:CRECei）(not support command message :221 )
            CmdParam cmdParam1408 = new CmdParam(":LTR:SEQ:CREC", "TrainPCIe", Model.TrainPCIeParameter.TrainPcie.s_dut_compliance.Name);
            cmdParam1408.AddArgConvert("OFF", "0");
            cmdParam1408.AddArgConvert("ON", "1");
            this.AddCommand(cmdParam1408);
            #endregion

            #region コマンド（自動トレーニング開始） :LTR:SEQ:ATUN
            CmdBase cmdBase1409 = new CmdBase(":LTR:SEQ:ATUN");
            cmdBase1409.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Takes no parameters and starts the auto-tune command on the
                    // TrainPCIeMainAppCommand model. The result is NOERROR whatever that call
                    // does.
                    if (arg.Count != 0) { return CmdBase.RET.ERR_108; }
                    ((Model.Model_TrainPCIeMainAppCommand)GetModel("TrainPCIeMainAppCommand")).CommandAutoTuneExecute();
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase1409);
            #endregion

            #region コマンド（自動トレーニング自動応答設定リセット） :LTR:SEQ:ATUN:RESet
            CmdBase cmdBase1410 = new CmdBase(":LTR:SEQ:ATUN:RES");
            cmdBase1410.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Takes no parameters and resets the auto-tune response settings through the
                    // same model.
                    if (arg.Count != 0) { return CmdBase.RET.ERR_108; }
                    ((Model.Model_TrainPCIeMainAppCommand)GetModel("TrainPCIeMainAppCommand")).CommandAutoTuneReset();
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase1410);
            #endregion

            #region コマンド（自動トレーニングステータス取得） :LTR:SEQ:ATUN:STAT
            //Not supported
            CmdParam cmdParam1411 = new CmdParam(":LTR:SEQ:ATUN:STAT", "TrainPCIeMainAppCommand", "AutoTuneUserState");
            cmdParam1411.Set_SetCallBack(null);
            this.AddCommand(cmdParam1411);
            #endregion

            #region コマンド（Settingテンプレートのリセット :SYSTem:MMEMory:SETTing:SCURsor:RESet
            // The saved-cursor file commands and the clock delay command share the same link, JTOL
            // and BER-state limits.
            CmdBase cmdBase12011 = new CmdBase(":SYST:MMEM:SETT:SCUR:RES");
            cmdBase12011.SetLinkLimit(CmdBase.L_LIM.ErrSIG);
            cmdBase12011.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdBase12011.SetBERMeasLimit(CmdBase.B_LIM.NotInStop);
            cmdBase12011.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Resets the model's saved-cursor parameters first, then refreshes the view so
                    // it shows the reset table.
                    if (arg.Count != 0) { return CmdBase.RET.ERR_108; }
                    Model.Model_TrainPCIeSavedCursor smf = (Model.Model_TrainPCIeSavedCursor)GetModel("TrainPCIeSavedCursor");
                    smf.resetSavedCursorParameter();
                    Controller.Cont_TrainPCIeSavedCursor cont = (Controller.Cont_TrainPCIeSavedCursor)GetCont("TrainPCIeSavedCursor");
                    cont.updateSavedCursorModeltoView();
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase12011);
            #endregion

            #region コマンド（ファイル出力 :SYSTem:MMEMory:SETTing:SCURsor:STORe
            CmdBase cmdBase12012 = new CmdBase(":SYST:MMEM:SETT:SCUR:STOR");
            cmdBase12012.SetLinkLimit(CmdBase.L_LIM.ErrSIG);
            cmdBase12012.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdBase12012.SetBERMeasLimit(CmdBase.B_LIM.NotInStop);
            cmdBase12012.SetCaseSensitive(0);
            cmdBase12012.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Path handling matches the LTSSM export: a quoted argument with the quotes
                    // stripped and the parent folder created when possible. Here, though, the path
                    // is used as given, with no extension added.
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    if (!(arg[0].StartsWith("\"") && arg[0].EndsWith("\""))) { return CmdBase.RET.ERR_220; }
                    string path=arg[0].Replace("\"","");
                    string dirname=null;
                    if(path.LastIndexOf(@"\")!=-1){
                        dirname = path.Remove(path.LastIndexOf(@"\"));
                    }
                    if(dirname != null && !File.Exists(dirname)){
                        try{
                            Directory.CreateDirectory(dirname);
                        }catch{
                            return CmdBase.RET.ERR_220;
                        }
                    }
                    try{
                        Model.Model_TrainPCIeSavedCursor smf = (Model.Model_TrainPCIeSavedCursor)GetModel("TrainPCIeSavedCursor");
                        // SaveCursorTable returning false and any exception both give ERR_220.
                        bool outParam = smf.SaveCursorTable(path);
                        if (outParam == false) { return CmdBase.RET.ERR_220; }
                        else { return CmdBase.RET.NOERROR; }
                    }catch{
                        return CmdBase.RET.ERR_220;
                    }
                }
            );
            this.AddCommand(cmdBase12012);
            #endregion

            #region コマンド（ファイル反映 :SYSTem:MMEMory:SETTing:SCURsor:RECall
            CmdBase cmdBase12013 = new CmdBase(":SYST:MMEM:SETT:SCUR:REC");
            cmdBase12013.SetLinkLimit(CmdBase.L_LIM.ErrSIG);
            cmdBase12013.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdBase12013.SetBERMeasLimit(CmdBase.B_LIM.NotInStop);
            cmdBase12013.SetCaseSensitive(0);
            cmdBase12013.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // RECall does no directory handling. A false result from LoadCursorTable
                    // returns ERR_220 before the view refresh, so the view is updated only after a
                    // successful load.
                    if (arg.Count != 1) { return CmdBase.RET.ERR_108; }
                    if (!(arg[0].StartsWith("\"") && arg[0].EndsWith("\""))) { return CmdBase.RET.ERR_220; }
                    string path=arg[0].Replace("\"","");
                    Model.Model_TrainPCIeSavedCursor smf = (Model.Model_TrainPCIeSavedCursor)GetModel("TrainPCIeSavedCursor");
                    bool outParam = smf.LoadCursorTable(path);
                    if (outParam == false) { return CmdBase.RET.ERR_220; }
                    Controller.Cont_TrainPCIeSavedCursor cont = (Controller.Cont_TrainPCIeSavedCursor)GetCont("TrainPCIeSavedCursor");
                    cont.updateSavedCursorModeltoView();
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase12013);
            #endregion
            
            #region コマンド（CLOCK DELAY :INPut:CLOCk:DELay
            CmdBase cmdBase1202 = new CmdBase(":INP:CLOC:DEL");
            cmdBase1202.SetJtolLimit(CmdBase.J_LIM.UnderBER);
            cmdBase1202.SetLinkLimit(CmdBase.L_LIM.ErrSIG);
            cmdBase1202.SetBERMeasLimit(CmdBase.B_LIM.NotInStop);
            cmdBase1202.Set_QueryCallBack(ClockDelayQuery);
            cmdBase1202.Set_SetCallBack(
                delegate(List<string> arg)
                {
                    // Two arguments are required: the delay value first and the channel number
                    // 1..5 second. ":INP:CLOC:DEL 10,3" writes "10" to InputClockDelayPCIe3.
                    if(arg.Count != 2 ){return CmdBase.RET.ERR_108;}
                    int outParam;
                    // A channel that is not an integer, or is outside 1..5, returns ERR_220 before
                    // any parameter is touched.
                    if(!int.TryParse(arg[1],out outParam)){ return CmdBase.RET.ERR_220; }
                    ParamNum pn;
                    switch (outParam)
                    {
                        case 1: pn = GetParamNum("TrainPCIe", "InputClockDelayPCIe1"); break;
                        case 2: pn = GetParamNum("TrainPCIe", "InputClockDelayPCIe2"); break;
                        case 3: pn = GetParamNum("TrainPCIe", "InputClockDelayPCIe3"); break;
                        case 4: pn = GetParamNum("TrainPCIe", "InputClockDelayPCIe4"); break;
                        // Channel 5 also requires the L_PCIE_TR_GEN5 license. Without it the
                        // command returns ERR_220, the same code as an unknown channel.
                        case 5: if(!IsLicensed("L_PCIE_TR_GEN5")){return CmdBase.RET.ERR_220;} pn = GetParamNum("TrainPCIe", "InputClockDelayPCIe5"); break;
                        default: return CmdBase.RET.ERR_220;
                    }
                    if (pn.GetEnable() == false) { return CmdBase.RET.ERR_221; }
                    if(!pn.CheckAndSetArgValue(arg[0])){ return CmdBase.RET.ERR_220; }
                    return CmdBase.RET.NOERROR;
                }
            );
            this.AddCommand(cmdBase1202);
            #endregion

            #region コマンド（Exit From Detect Active State) :LTReining:SEQuence:LTSSm:EXIT:DACTive
            // IMMediate and DSIGnal are folded to IMM and DSIG; other tokens reach
            // ExitFromDetectActive as sent.
            CmdParam cmdParam1203 = new CmdParam(":LTR:SEQ:LTSS:EXIT:DACT", "TrainPCIe", "ExitFromDetectActive");
            cmdParam1203.AddArgConvert("IMMediate", "IMM");
            cmdParam1203.AddArgConvert("DSIGnal", "DSIG");
            this.AddCommand(cmdParam1203);
            #endregion

            #endregion
            #endregion
        }
    }
}

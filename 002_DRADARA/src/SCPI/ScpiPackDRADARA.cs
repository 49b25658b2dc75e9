/*
 * Registers the remote SCPI command set for the DRADARA module. It covers keyword abbreviations,
 * start, stop, abort and state queries for the BER measurement, and configuring and running the
 * DUT initialize, measurement and finalize programs. It also stores and recalls settings and
 * switches the noise generator. Most set commands are lambdas that check the global Meas state,
 * validate their argument list, then write named params in Models or call Meas.Start/Stop; query
 * commands point at the static methods at the end of the class, which fill an out reply string.
 * The constructor also tightens limits on commands of the pack registered under "ElleVan" and
 * replaces its jitter start/stop commands with versions here that run "Meas_CYLATRO". The program
 * paths stored by the DUT set commands are the same params the start commands test with
 * File.Exists, so a path must be configured before its start command can succeed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Framework;
using Framework.Command;
using Framework.Param;
using Framework.ModuleElements;
using DRADARA.Controller;
using DRADARA.Model;

namespace DRADARA.SCPI {
    /// <summary>
    /// Builds its whole command table in the constructor: first the short/long keyword pairs for
    /// every header node used in the command paths below, then each command with its limits and
    /// callback, registered with AddCommand.
    /// </summary>
    class ScpiPackDRADARA : ScpiPackBase {
        /// <summary>
        /// 設定用SCPIコマンドの追加
        /// </summary>
        /// <param name="key"></param>
        public ScpiPackDRADARA(string key) : base(key) {
            //////////////////////////////////////////////
            //SENSeグループの追加
            AddAbbreviation("SENS", "SENSe");

            //MEASureグループの追加
            AddAbbreviation("MEAS", "MEASure");

            //BERサブグループの追加
            AddAbbreviation("BER", "BER");

            //STARtサブグループの追加
            AddAbbreviation("STAR", "STARt");

            //STATeサブグループの追加
            AddAbbreviation("STAT", "STATe");

            //ABORtサブグループの追加
            AddAbbreviation("ABOR", "ABORt");

            //MODEサブグループの追加
            AddAbbreviation("MODE", "MODE");

            //CALCulateグループの追加
            AddAbbreviation("CALC", "CALCulate");

            //DATAサブグループの追加
            AddAbbreviation("DATA", "DATA");

            //EALarmサブグループの追加
            AddAbbreviation("EAL", "EALarm");

            //SYSTemグループの追加
            AddAbbreviation("SYST", "SYSTem");

            //EQUipmentサブグループの追加
            AddAbbreviation("EQU", "EQUipment");

            //DUTサブグループの追加
            AddAbbreviation("DUT", "DUT");

            //INITializeサブグループの追加
            AddAbbreviation("INIT", "INITialize");

            //FINalizeサブグループの追加
            AddAbbreviation("FIN", "FINalize");

            //CONDitionサブグループの追加
            AddAbbreviation("COND", "CONDition");

            //SETTingサブグループの追加
            AddAbbreviation("SETT", "SETTing");

            //STOReサブグループの追加
            AddAbbreviation("STOR", "STORe");

            //RECallサブグループの追加
            AddAbbreviation("REC", "RECall");

            //USENoiseサブグループの追加
            AddAbbreviation("USEN", "USENoise");

            //JITTerサブグループの追加
            AddAbbreviation("JITT", "JITTer");


            //////////////////////////////////////////////
            //ECIBERMEASコマンドの追加

            //測定を開始
            CmdMeas cmdBer1 = new CmdMeas(":SENS:MEAS:BER:STAR", "Meas_ECIBERMeas", CmdMeas.Type.SYNC_STRT);
            cmdBer1.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdBer1.SetalwaysAccept(true);
            // Starts the BER measurement only when the path stored in MeasurementProgram (written
            // by :SYST:EQU:DUT:MEAS) names an existing file; otherwise replies NG_ANOT2 without
            // starting anything. Unlike the DUT start commands below, this callback does not
            // itself test for a RUNNING state.
            cmdBer1.Set_SetCallBack((List<string> arg) => {
                String filepath = Models.GetParamString("UserControlDRADARA", "MeasurementProgram").ToString();
                if (File.Exists(filepath))
                {
                    // 測定開始
                    Meas.Start("Meas_ECIBERMeas");
                    return CmdBase.RET.OK;
                }
                else
                {
                    return CmdBase.RET.NG_ANOT2;
                }
            });
            AddCommand(cmdBer1);

            //測定停止の追加
            CmdMeas cmdBer2 = new CmdMeas(":SENS:MEAS:BER:STOP", "Meas_ECIBERMeas", CmdMeas.Type.SYNC_STOP);
            cmdBer2.SetBERMeasLimit(CmdBase.B_LIM.BERM);
            cmdBer2.SetStateLimit(CmdBase.State.OFF);
            cmdBer2.SetAdjustingAccept(true);
            cmdBer2.SetalwaysAccept(true);
            // Disables the stop button on the BER measurement control, then calls Meas.Stop; the
            // command always replies OK.
            cmdBer2.Set_SetCallBack((List<string> arg) => {
                // The cast requires the control registered as UserControlBERMeasure to be a
                // Cont_DRADARA_BERMeasure.
                Cont_DRADARA_BERMeasure cont = (Cont_DRADARA_BERMeasure)Conts.GetCont("UserControlBERMeasure");
                cont.buttonStopDisable();
                Meas.Stop();
                return CmdBase.RET.OK;
            });
            AddCommand(cmdBer2);

            //状態取得の追加
            CmdBase cmdBer3 = new CmdBase(":SENS:MEAS:BER:STAT");
            cmdBer3.SetAdjustingAccept(true);
            cmdBer3.SetalwaysAccept(true);

            // Query only; MeasStateQuery turns the BER state into 1 or 0.
            cmdBer3.Set_QueryCallBack(MeasStateQuery);
            AddCommand(cmdBer3);

            //強制中断の追加
            CmdMeas cmdBer4 = new CmdMeas(":SENS:MEAS:BER:ABOR", "Meas_ECIBERMeas", CmdMeas.Type.SYNC_STOP);
            cmdBer4.SetBERMeasLimit(CmdBase.B_LIM.BERM);
            cmdBer4.SetAdjustingAccept(true);
            cmdBer4.SetalwaysAccept(true);
            // Abort does not call Meas.Stop; it only sets the IsAbortEvent flag on the BER
            // measurement model to 1, so ending the run depends on whatever reads that flag.
            cmdBer4.Set_SetCallBack((List<string> arg) => {
                ParamEnum param = Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent");
                param.SetText("1");
                return CmdBase.RET.OK;
            });
            AddCommand(cmdBer4);

            //測定モード設定
            CmdParam cmdBer5 = new CmdParam(":SENS:MEAS:BER:MODE", "UserControlBERMeasure", "BERMeasCycle");
            cmdBer5.SetalwaysAccept(true);
            cmdBer5.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdBer5.SetJtolLimit(CmdBase.J_LIM.COMON);
            // Both the full and abbreviated spellings of SINGle and REPeat are converted to the
            // stored BERMeasCycle values, so :SENS:MEAS:BER:MODE REP stores 1.
            cmdBer5.AddArgConvert("SINGle", "0");
            cmdBer5.AddArgConvert("SING", "0");

            cmdBer5.AddArgConvert("REPeat", "1");
            cmdBer5.AddArgConvert("REP", "1");

            // Reply conversions run the other way for the query form: stored 0 answers SING and 1
            // answers REP, always in the short form.
            cmdBer5.AddRepConvert("0", "SING");
            cmdBer5.AddRepConvert("1", "REP");
            AddCommand(cmdBer5);

            //////////////////////////////////////////////
            //CALCulate:DATA:EALarmのコマンドの追加
            CmdBase cmdCalc = new CmdBase(":CALC:DATA:EAL");
            cmdCalc.SetalwaysAccept(true);
            cmdCalc.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdCalc.SetJtolLimit(CmdBase.J_LIM.COMON);
            // Query only; ReflectionOfListView takes one item name such as ER3 and answers that
            // row's label and value.
            cmdCalc.Set_QueryCallBack(ReflectionOfListView);
            AddCommand(cmdCalc);


            //////////////////////////////////////////////
            //SYSTEM:EQUIPMENT:DUTのコマンドの追加
            // 配下の設定系/measeure処理の設定を変更可能とする。
            CmdBase cmdSys1 = new CmdBase(":SYST:EQU:DUT:INIT");
            cmdSys1.SetalwaysAccept(true);
            cmdSys1.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdSys1.SetJtolLimit(CmdBase.J_LIM.COMON);
            cmdSys1.SetCaseSensitive(0);
            cmdSys1.SetCaseSensitive(1);
            // Stores the initialize program and its argument string from two quoted arguments. It
            // replies NG_ANOT2 while any measurement runs, NG_SYNT unless exactly two arguments
            // arrive, and NG_ARG if either argument, after trimming, is not wrapped in double
            // quotes.
            cmdSys1.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() == Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                if (arg.Count != 2)
                {
                    return CmdBase.RET.NG_SYNT;
                }
                if (!arg[0].Trim().StartsWith("\"") || !arg[0].Trim().EndsWith("\"") ||
                    !arg[1].Trim().StartsWith("\"") || !arg[1].Trim().EndsWith("\""))
                {
                    return CmdBase.RET.NG_ARG;
                }
                // Strips the outer quotes: the trimmed text "C:\dut\init.exe" (17 characters with
                // its quotes) becomes Substring(1, 15), the 15-character path inside.
                String program = arg[0].Trim().Substring(1, arg[0].Trim().Length - 2);
                String argument = arg[1].Trim().Substring(1, arg[1].Trim().Length - 2);
                // Length and character checks run before any param is written, so a rejected
                // command leaves both stored values unchanged.
                CmdBase.RET res = CheckProgramArguments(program, argument);
                if (res != CmdBase.RET.OK)
                {
                    return res;
                }

                // Program and argument are written as a pair. InitializeProgram is the path
                // :SYST:EQU:DUT:INIT:STAR later checks with File.Exists, so storing it here does
                // not require the file to exist yet.
                ParamString paramString = Models.GetParamString("UserControlDRADARA", "InitializeProgram");
                paramString.SetText(program);
                paramString = Models.GetParamString("UserControlDRADARA", "InitializeArgument");
                paramString.SetText(argument);
                return CmdBase.RET.OK;
            });
            AddCommand(cmdSys1);

            CmdBase cmdSys2 = new CmdBase(":SYST:EQU:DUT:MEAS");
            cmdSys2.SetalwaysAccept(true);
            cmdSys2.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdSys2.SetJtolLimit(CmdBase.J_LIM.COMON);
            cmdSys2.SetCaseSensitive(0);
            cmdSys2.SetCaseSensitive(1);
            // Same validation as the INIT command, but the values go to MeasurementProgram and
            // MeasurementArgument, the path that :SENS:MEAS:BER:STAR checks before starting.
            cmdSys2.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() == Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                if (arg.Count != 2)
                {
                    return CmdBase.RET.NG_SYNT;
                }
                if (!arg[0].Trim().StartsWith("\"") || !arg[0].Trim().EndsWith("\"") ||
                    !arg[1].Trim().StartsWith("\"") || !arg[1].Trim().EndsWith("\""))
                {
                    return CmdBase.RET.NG_ARG;
                }
                String program = arg[0].Trim().Substring(1, arg[0].Trim().Length - 2);
                String argument = arg[1].Trim().Substring(1, arg[1].Trim().Length - 2);
                CmdBase.RET res = CheckProgramArguments(program, argument);
                if (res != CmdBase.RET.OK)
                {
                    return res;
                }
                ParamString paramString = Models.GetParamString("UserControlDRADARA", "MeasurementProgram");
                paramString.SetText(program);
                paramString = Models.GetParamString("UserControlDRADARA", "MeasurementArgument");
                paramString.SetText(argument);
                return CmdBase.RET.OK;
            });
            AddCommand(cmdSys2);

            CmdBase cmdSys3 = new CmdBase(":SYST:EQU:DUT:FIN");
            cmdSys3.SetalwaysAccept(true);
            cmdSys3.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdSys3.SetJtolLimit(CmdBase.J_LIM.COMON);
            cmdSys3.SetCaseSensitive(0);
            cmdSys3.SetCaseSensitive(1);
            // Same validation again, storing FinalizeProgram and FinalizeArgument for
            // :SYST:EQU:DUT:FIN:STAR.
            cmdSys3.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() == Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                if (arg.Count != 2)
                {
                    return CmdBase.RET.NG_SYNT;
                }
                if (!arg[0].Trim().StartsWith("\"") || !arg[0].Trim().EndsWith("\"") ||
                    !arg[1].Trim().StartsWith("\"") || !arg[1].Trim().EndsWith("\""))
                {
                    return CmdBase.RET.NG_ARG;
                }
                String program = arg[0].Trim().Substring(1, arg[0].Trim().Length - 2);
                String argument = arg[1].Trim().Substring(1, arg[1].Trim().Length - 2);
                CmdBase.RET res = CheckProgramArguments(program, argument);
                if (res != CmdBase.RET.OK)
                {
                    return res;
                }
                ParamString paramString = Models.GetParamString("UserControlDRADARA", "FinalizeProgram");
                paramString.SetText(program);
                paramString = Models.GetParamString("UserControlDRADARA", "FinalizeArgument");
                paramString.SetText(argument);
                return CmdBase.RET.OK;
            });
            AddCommand(cmdSys3);

            // 初期化測定・終了測定を行う。
            CmdMeas cmdSys4 = new CmdMeas(":SYST:EQU:DUT:INIT:STAR", "Meas_Initialize", CmdMeas.Type.SYNC_STRT);
            cmdSys4.SetalwaysAccept(true);
            cmdSys4.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdSys4.SetJtolLimit(CmdBase.J_LIM.COMON);
            // Starts Meas_Initialize only when nothing is running and the stored InitializeProgram
            // path names an existing file. Both failures reply NG_ANOT2, so the reply alone does
            // not tell them apart.
            cmdSys4.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() == Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                String filepath = Models.GetParamString("UserControlDRADARA", "InitializeProgram").ToString();
                if (!File.Exists(filepath))
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                // 測定開始
                Meas.Start("Meas_Initialize");
                return CmdBase.RET.OK;
            });
            AddCommand(cmdSys4);

            CmdMeas cmdSys5 = new CmdMeas(":SYST:EQU:DUT:FIN:STAR", "Meas_Finalize", CmdMeas.Type.SYNC_STRT);
            cmdSys5.SetalwaysAccept(true);
            cmdSys5.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdSys5.SetJtolLimit(CmdBase.J_LIM.COMON);
            // Mirror of the initialize start for Meas_Finalize, gated on the FinalizeProgram file.
            cmdSys5.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() == Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                String filepath = Models.GetParamString("UserControlDRADARA", "FinalizeProgram").ToString();
                if (!File.Exists(filepath))
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                // 測定開始
                Meas.Start("Meas_Finalize");
                return CmdBase.RET.OK;
            });
            AddCommand(cmdSys5);

            CmdBase cmdSys6 = new CmdBase(":SYST:EQU:DUT:INIT:STAT");
            cmdSys6.SetalwaysAccept(true);
            // INIT:STAT and FIN:STAT are query only and carry no BER or jitter limits, unlike the
            // set commands above.
            cmdSys6.Set_QueryCallBack(InitStateQuery);
            AddCommand(cmdSys6);

            CmdBase cmdSys7 = new CmdBase(":SYST:EQU:DUT:FIN:STAT");
            cmdSys7.SetalwaysAccept(true);
            cmdSys7.Set_QueryCallBack(FinStateQuery);
            AddCommand(cmdSys7);

            CmdBase cmdSys8 = new CmdBase(":SYST:EQU:DUT:INIT:COND");
            cmdSys8.SetalwaysAccept(true);
            // The COND queries report the stored ExecutedInitialize or ExecutedFinalize enum
            // index, not the live run state.
            cmdSys8.Set_QueryCallBack(InitCondQuery);
            AddCommand(cmdSys8);

            CmdBase cmdSys9 = new CmdBase(":SYST:EQU:DUT:FIN:COND");
            cmdSys9.SetalwaysAccept(true);
            cmdSys9.Set_QueryCallBack(FinCondQuery);
            AddCommand(cmdSys9);

            CmdMeas cmdSys12 = new CmdMeas(":SYST:EQU:DUT:INIT:ABOR", "Meas_Initialize", CmdMeas.Type.SYNC_STOP);
            cmdSys12.SetalwaysAccept(true);
            // Refused with NG_ANOT2 unless something is running, without checking which
            // measurement it is. Like the BER abort, it only sets the shared IsAbortEvent flag on
            // the BER measurement model instead of calling Meas.Stop.
            cmdSys12.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() != Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                ParamEnum param = Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent");
                param.SetText("1");
                return CmdBase.RET.OK;
            });
            AddCommand(cmdSys12);

            CmdMeas cmdSys13 = new CmdMeas(":SYST:EQU:DUT:FIN:ABOR", "Meas_Finalize", CmdMeas.Type.SYNC_STOP);
            cmdSys13.SetalwaysAccept(true);
            // Same as the initialize abort; this command, the initialize abort and
            // :SENS:MEAS:BER:ABOR all write the same flag.
            cmdSys13.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() != Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                ParamEnum param = Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent");
                param.SetText("1");
                return CmdBase.RET.OK;
            });
            AddCommand(cmdSys13);

            CmdBase cmdSys14 = new CmdBase(":SYST:EQU:DUT:SETT:INIT");
            cmdSys14.SetalwaysAccept(true);
            cmdSys14.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdSys14.SetJtolLimit(CmdBase.J_LIM.COMON);
            // Resets the DRADARA settings through the controller's paramInitialize; takes no
            // arguments and is refused while a run is active.
            cmdSys14.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() == Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                if (arg.Count != 0)
                {
                    return CmdBase.RET.NG_SYNT;
                }
                Cont_DRADARA cont = (Cont_DRADARA)Conts.GetCont("UserControlDRADARA");
                cont.paramInitialize();
                return CmdBase.RET.OK;
            });
            AddCommand(cmdSys14);

            CmdBase cmdSys15 = new CmdBase(":SYST:EQU:DUT:SETT:STOR");
            cmdSys15.SetalwaysAccept(true);
            cmdSys15.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdSys15.SetJtolLimit(CmdBase.J_LIM.COMON);
            cmdSys15.SetCaseSensitive(0);
            // Saves the current settings to the quoted path with a .cfg suffix, creating the
            // parent folder first.
            cmdSys15.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() == Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                if (arg.Count != 1)
                {
                    return CmdBase.RET.NG_SYNT;
                }
                if (!arg[0].StartsWith("\"") || !arg[0].EndsWith("\""))
                {
                    return CmdBase.RET.NG_ARG;
                }
                // Replace removes every double quote in the argument, not only the outer pair.
                String filename = arg[0].Replace("\"", "");
                String dirpath = null;
                // The parent folder is everything before the last backslash: for D:\cfg\run1 the
                // folder is D:\cfg and the file written is D:\cfg\run1.cfg.
                if (filename.LastIndexOf("\\") != -1)
                {
                    dirpath = filename.Remove(filename.LastIndexOf("\\"));
                }
                if (!File.Exists(dirpath))
                {
                    // A failure to create the folder is reported as NG_ARG rather than passed on
                    // as an exception.
                    try
                    {
                        Directory.CreateDirectory(dirpath);
                    }
                    catch
                    {
                        return CmdBase.RET.NG_ARG;
                    }
                }
                try
                {
                    // ParamSaveFile is updated only after SaveDRADARASetting reports success; a
                    // false result or any exception during the save replies NG_ARG and leaves it
                    // unchanged.
                    if (((Model_DRADARA)Models.GetModel("UserControlDRADARA")).SaveDRADARASetting(filename + ".cfg"))
                    {
                        Models.GetParam("UserControlDRADARA", "ParamSaveFile").SetText(filename + ".cfg");
                        return CmdBase.RET.OK;
                    }
                    else
                    {
                        return CmdBase.RET.NG_ARG;
                    }
                }
                catch
                {
                    return CmdBase.RET.NG_ARG;
                }

            });
            AddCommand(cmdSys15);

            CmdBase cmdSys16 = new CmdBase(":SYST:EQU:DUT:SETT:REC");
            cmdSys16.SetalwaysAccept(true);
            cmdSys16.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdSys16.SetJtolLimit(CmdBase.J_LIM.COMON);
            cmdSys16.SetCaseSensitive(0);
            cmdSys16.Set_SetCallBack((List<string> arg) => {
                if (Meas.GetCurrentState() == Meas.State.RUNNING)
                {
                    return CmdBase.RET.NG_ANOT2;
                }
                if (arg.Count != 1)
                {
                    return CmdBase.RET.NG_SYNT;
                }
                if (!arg[0].StartsWith("\"") || !arg[0].EndsWith("\""))
                {
                    return CmdBase.RET.NG_ARG;
                }
                String filename = arg[0].Replace("\"", "");
                // Loads from the quoted path plus .cfg and records that path in ParamLoadFile only
                // when LoadDRADARASetting returns true; a false result replies NG_ARG.
                if (((Model_DRADARA)Models.GetModel("UserControlDRADARA")).LoadDRADARASetting(filename + ".cfg", false))
                {
                    Models.GetParam("UserControlDRADARA", "ParamLoadFile").SetText(filename + ".cfg");
                    return CmdBase.RET.OK;
                }
                return CmdBase.RET.NG_ARG;
            });
            AddCommand(cmdSys16);


            //////////////////////////////////////////////
            //USENoiseコマンドの追加
            CmdParamConnect cmdNoi = new CmdParamConnect(":SYST:EQU:USEN", "DRADARA_EquipmentSetup", "UseNoiseGenerator");
            // Binds :SYST:EQU:USEN to the UseNoiseGenerator param of DRADARA_EquipmentSetup, with
            // OFF and ON converted to 0 and 1.
            cmdNoi.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
            cmdNoi.SetJtolLimit(CmdBase.J_LIM.COMON);
            cmdNoi.SetStateLimit(CmdBase.State.ON);
            cmdNoi.AddArgConvert("OFF", "0");
            cmdNoi.AddArgConvert("ON", "1");
            AddCommand(cmdNoi);
            ////////////////////////////////////////////////
            ////CYLATROLibの初期化測定の禁止
            ScpiPackBase scpiPackDUT = Models.GetScpiPack("ElleVan");
            // These existing commands of the ElleVan pack get the same state, BER and jitter
            // limits used here. GetCommand's result is used directly, so that pack must be built
            // before this constructor runs and must hold every listed path.
            List<string> inhibitCmds = new List<string>
            {
                ":SYST:EQU:SEAR:STAR",
                ":SYST:EQU:CONN",
                ":SYST:EQU:DCON",
                ":SYST:EQU:SETT",
                ":SYST:EQU:SEAR:SETT",
                ":SYST:EQU:SEAR:ENAB",
            };
            foreach( string strCmd in inhibitCmds){
                var  cmdSys = scpiPackDUT.GetCommand(strCmd);
                cmdSys.SetStateLimit(CmdBase.State.ON);
                cmdSys.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
                cmdSys.SetJtolLimit(CmdBase.J_LIM.COMON);
            }



            ////////////////////////////////////////////////
            ////SENSe:MEASure:JITTer:JTOLのコマンドの削除
            scpiPackDUT.RemoveCommand(":SENS:MEAS:JITT:STAR");
            // Both jitter paths are removed from the ElleVan pack and re-added below to this pack,
            // so they are then served by the Meas_CYLATRO versions here.
            scpiPackDUT.RemoveCommand(":SENS:MEAS:JITT:STOP");


            ////////////////////////////////////////////////
            ////SENSe:MEASure:JITTer:JTOLのコマンドの追加
            {
                //測定開始
                CmdMeas cmdCylatro1 = new CmdMeas(":SENS:MEAS:JITT:STAR", "Meas_CYLATRO", CmdMeas.Type.SYNC_STRT);
                cmdCylatro1.SetLinkLimit(CmdBase.L_LIM.SEAR, CmdBase.L_LIM.DCNT);
                cmdCylatro1.SetJtolLimit(CmdBase.J_LIM.COMON, CmdBase.J_LIM.STRT);
                cmdCylatro1.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
                // Refuses with NG_ANOT2 while any measurement is running or when ModuleManager has
                // no connection for the JTOLERANCE module type (ConnectKey.NONE); otherwise starts
                // Meas_CYLATRO.
                cmdCylatro1.Set_SetCallBack((List<string> arg) => {
                    //動作中の場合エラー
                    if (Meas.GetCurrentState() == Meas.State.RUNNING)
                    {
                        return CmdBase.RET.NG_ANOT2;
                    }
                    ConnectKey connectKey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.JTOLERANCE);
                    if (connectKey == ConnectKey.NONE)
                    {
                        return CmdBase.RET.NG_ANOT2;
                    }
                    // 測定開始
                    Meas.Start("Meas_CYLATRO");
                    return CmdBase.RET.OK;
                });
                AddCommand(cmdCylatro1);


                //測定停止
                CmdMeas cmdCylatro2 = new CmdMeas(":SENS:MEAS:JITT:STOP", "Meas_CYLATRO", CmdMeas.Type.SYNC_STOP);
                cmdCylatro2.SetJtolLimit(CmdBase.J_LIM.CLER, CmdBase.J_LIM.STRT);
                cmdCylatro2.SetBERMeasLimit(CmdBase.B_LIM.BERMM);
                // Stop checks only that a JTOLERANCE module is connected, not that a run is
                // active, then calls Meas.Stop and replies OK.
                cmdCylatro2.Set_SetCallBack((List<string> arg) => {
                    ConnectKey connectKey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.JTOLERANCE);
                    if (connectKey == ConnectKey.NONE)
                    {
                        return CmdBase.RET.NG_ANOT2;
                    }
                    // 測定停止
                    Meas.Stop();
                    return CmdBase.RET.OK;
                });
                AddCommand(cmdCylatro2);
            }

        }







        ///////////////////////////////////////////////////////////////////////
        //////////THE FOLLOWING CONTORLL CALLBACKS ARE DEFINED ON SCPI-SIDE////
        ///////////////////////////////////////////////////////////////////////
        //プログラムの設定関数
        private CmdBase.RET CheckProgramArguments(String program, String arguments)
        {
            //プログラム名が長すぎる
            if (program.Length > 260 || arguments.Length > 2000)
            {
                // The bounds are inclusive: a 260-character program path passes and 261 fails, and
                // the argument string may hold up to 2000 characters. Either one being too long
                // rejects the pair.
                return CmdBase.RET.NG_ARG;
            }
            //プログラム名に含まれてはいけない文字が含まれている
            if (CheckProgramText(program))
            {
                // A forbidden character anywhere in the program path also gives NG_ARG; the
                // argument string is never scanned for characters.
                return CmdBase.RET.NG_ARG;
            }
            return CmdBase.RET.OK;
        }

        //プログラムファイル名に使用する禁止文字の定義関数
        private bool CheckProgramText(String text)
        {
            // Returns true when the text contains any of / | * ? < > or a double quote. Backslash
            // and colon are not in the list, so Windows-style paths such as C:\dut\run.exe pass.
            bool ret = false;
            foreach (char ch in "/|*?<>\"")
            {
                // The OR keeps scanning all seven characters after a match; the result is true if
                // any one is found.
                ret |= (text.Contains(ch.ToString()));
            }
            return ret;
        }


        //測定の状態を返す関数
        /// <summary>
        /// BERMeasQueryメソッドの呼び出し
        /// </summary>
        /// <param name="arg">パラメータ</param>
        /// <param name="reply">返信値</param>
        /// <returns>リプライ</returns>
        static CmdBase.RET MeasStateQuery(List<String> arg, out String reply)
        {
            // Any argument is a syntax error because this is a bare query.
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.NG_SYNT;
            }
            else if (Meas.GetBerMeasState() == Meas.BState.ACTIVE)
            {
                // ACTIVE answers 1 and COMPLETE answers 0.
                reply = "1";
                return CmdBase.RET.OK;

            }
            else if (Meas.GetBerMeasState() == Meas.BState.COMPLETE)
            {
                reply = "0";
                return CmdBase.RET.OK;
            }
            // Reached for every BER state other than ACTIVE and COMPLETE, giving an empty reply
            // with NG_ANOT0.
            reply = "";
            return CmdBase.RET.NG_ANOT0;
        }

        // 各ビットエラーレートのアラーム状態をポック出来る
        // アラーム設定、コードエラー測定、コードエラーレート、ビットエラー測定、ビットエラーレートに付いて
        static CmdBase.RET ReflectionOfListView(List<String> arg, out String reply)
        {
            // The reply is set first so every early return leaves the out parameter as an empty
            // string.
            reply = "";
            if (arg.Count != 1)
            {
                return CmdBase.RET.NG_SYNT;
            }
            // The item name is compared with exact, case-sensitive equality, so er3 is rejected
            // with NG_ARG.
            String target = arg[0];
            // 全ての項目
            String [] validTargets =
            {
                "ER1",
                "ER2",
                "ER3",
                "ER4",
                "ER5",
                "ER6",
                "ER7",
                "ER8",
                "EC1",
                "EC2",
                "EC3",
                "EC4",
                "EC5",
                "EC6",
                "EC7",
                "EC8",
                "AL1",
                "AL2",
                "AL3",
                "AL4",
            };
            // 引数判定
            bool validResult = false;
            // Linear scan over the 20 names; it does not stop at the first match, which does not
            // change the result.
            foreach( String eachTarget in validTargets )
            {
                if( eachTarget == target )
                {
                    validResult = true;
                }
            }
            // 合致しない場合はエラー
            if( validResult == false )
            {
                return CmdBase.RET.NG_ARG;
            }

            ParamList model;
            int rowNumber = -1;
            // The prefix picks the list: ER reads ListViewER, EC reads ListViewEC, AL reads
            // ListViewAlarm. The one digit after the prefix is the 1-based row; EC5 gives IndexOf
            // 0, Substring(2, 1) = 5, rowNumber 5.
            if( target.IndexOf("ER") != -1 )
            {
                model =Models.GetParamList("UserControlBERMeasure", "ListViewER");
                rowNumber = int.Parse( target.Substring( target.IndexOf("ER")+2,1) );
            }
            else if( target.IndexOf("EC") != -1 )
            {
                model =Models.GetParamList("UserControlBERMeasure", "ListViewEC");
                rowNumber = int.Parse( target.Substring( target.IndexOf("EC")+2,1) );
            }
            else if( target.IndexOf("AL") != -1  )
            {
                model =Models.GetParamList("UserControlBERMeasure", "ListViewAlarm");
                rowNumber = int.Parse( target.Substring( target.IndexOf("AL")+2,1) );
            }
            else
            {
                // Not reached for validated names, since each starts with ER, EC or AL, but it
                // keeps model assigned on every path.
                reply = "";
                return CmdBase.RET.NG_ARG;
            }

            DisplayList displayList = model.GetDisplayList();

            // Column 0 holds the label and column 1 the result, and the row is made 0-based, so
            // ER1 reads row 0. Only rows 1 to 8 for ER and EC and 1 to 4 for AL can be requested.
            String label = displayList.getItem( 0, rowNumber -1 );
            String result = displayList.getItem( 1, rowNumber -1 );

            // The pair is wrapped in double quotes and joined by a comma; label X and result Y
            // give "X,Y".
            reply = '"'+label+","+result+'"';

            return CmdBase.RET.OK;
        }

        /// <summary>
        /// 初期化/終了測定の状態を返す関数
        /// </summary>
        /// <param name="arg">パラメータ</param>
        /// <param name="reply">返信値</param>
        /// <returns>リプライ</returns>
        private static CmdBase.RET InitStateQuery(List<String> arg, out String reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.NG_SYNT;
            }
            // Answers 1 only while Meas_Initialize is the running measurement, and 0 while another
            // measurement runs or after a run completes. Any other state gives an empty reply with
            // NG_ANOT0.
            if (Meas.GetCurrentState() == Meas.State.RUNNING)
            {
                if (Meas.GetCurrentMeas() == "Meas_Initialize")
                {
                    reply = "1";
                    return CmdBase.RET.OK;
                }
                else
                {
                    reply = "0";
                    return CmdBase.RET.OK;
                }
            }
            else if (Meas.GetCurrentState() == Meas.State.COMPLETE)
            {
                reply = "0";
                return CmdBase.RET.OK;

            }
            reply = "";
            return CmdBase.RET.NG_ANOT0;
        }

        private static CmdBase.RET FinStateQuery(List<String> arg, out String reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.NG_SYNT;
            }
            // Same logic as InitStateQuery, keyed on Meas_Finalize.
            if (Meas.GetCurrentState() == Meas.State.RUNNING)
            {
                if (Meas.GetCurrentMeas() == "Meas_Finalize")
                {
                    reply = "1";
                    return CmdBase.RET.OK;
                }
                else
                {
                    reply = "0";
                    return CmdBase.RET.OK;
                }
            }
            else if (Meas.GetCurrentState() == Meas.State.COMPLETE)
            {
                reply = "0";
                return CmdBase.RET.OK;

            }
            reply = "";
            return CmdBase.RET.NG_ANOT0;
        }

        /// <summary>
        /// 設定の状態を確認する関数
        /// </summary>
        /// <param name="arg">パラメータ</param>
        /// <param name="reply">返信値</param>
        /// <returns></returns>
        private static CmdBase.RET InitCondQuery(List<String> arg, out String reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.NG_SYNT;
            }
            // GetItemIndex yields the selected index as text, which is sent back unchanged.
            reply = Models.GetParamEnum("UserControlDRADARA", "ExecutedInitialize").GetItemIndex();
            return CmdBase.RET.OK;
        }


        /// <summary>
        /// 終了測定の設定の状態を確認する関数
        /// </summary>
        /// <param name="arg">パラメータ</param>
        /// <param name="reply">返信値</param>
        /// <returns></returns>
        private static CmdBase.RET FinCondQuery(List<String> arg, out String reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.NG_SYNT;
            }
            // Same as InitCondQuery, reading the ExecutedFinalize param.
            reply = Models.GetParamEnum("UserControlDRADARA", "ExecutedFinalize").GetItemIndex();
            return CmdBase.RET.OK;
        }
    }
}

/*
 * Answers instrument-control queries: each handler checks the argument count, maps a keyword
 * argument to a named parameter or model reached through the shared Models registry, and writes
 * that value's text into reply while returning a CmdBase.RET status. The error paths shown return
 * with an empty reply, and any argument beyond the expected count is rejected before any keyword
 * is looked at. Keyword matching uses C# string switches and comparisons, so it is exact and
 * case-sensitive: "fs" is rejected where "FS" is accepted. The log-table queries call WaitThread
 * on the log model before they read the table, and the automation-state query reads the shared
 * Meas state rather than a parameter.
 */
using System;
using System.Collections.Generic;
using Framework;
using Param = Framework.Param;
using Framework.Command;
using Framework.Param;
using TrainPCIe.Model;

namespace TrainPCIe.SCPI
{
    partial class ScpiPackTrainPCIe : ScpiPackBase
    {
        // :LTR:SEQ:REV5:DSTR:UCUR:{FS|C-1|C0|C+1}? - Host CTLE preset value(Gen5 only)
        private static CmdBase.RET HostCtlePresetQuery(List<string> arg, out string reply)
        {
            // Assigned in every accepted switch case; the default case returns before param is
            // read, so the compiler sees it definitely assigned at the ToString call.
            Param.ParamNum param;
            reply = "";

            if (arg.Count != 1)
            {
                return CmdBase.RET.ARG_COUNT;
            }

            // Accepts exactly FS, C-1, C0 or C+1, each mapped to one host transmitter parameter in
            // the same settings model; any other token such as "C+2" returns INVALID_ARG.
            switch (arg[0])
            {
                case "FS":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "HostTxFullswingGen5");
                    break;
                case "C-1":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "HostTxPrecursorGen5");
                    break;
                case "C0":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "HostTxCursorGen5");
                    break;
                case "C+1":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "HostTxPostcursorGen5");
                    break;
                default:
                    return CmdBase.RET.INVALID_ARG;
            }
            reply = param.ToString();

            return CmdBase.RET.OK;
        }

        // :LTR:SEQ:REV5:USTR:UCUR:{FS|C-1|C0|C+1}? - DUT CTLE preset value(Gen5 only)
        private static CmdBase.RET DutCtlePresetQuery(List<string> arg, out string reply)
        {
            Param.ParamNum param;
            reply = "";

            if (arg.Count != 1)
            {
                return CmdBase.RET.ARG_COUNT;
            }

            // Same four keywords as the host query, but each maps to the matching DUT transmitter
            // parameter; the reply is that parameter's ToString text.
            switch (arg[0])
            {
                case "FS":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxFullswingGen5");
                    break;
                case "C-1":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxPrecursorGen5");
                    break;
                case "C0":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxCursorGen5");
                    break;
                case "C+1":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxPostcursorGen5");
                    break;
                default:
                    return CmdBase.RET.INVALID_ARG;
            }
            reply = param.ToString();

            return CmdBase.RET.OK;
        }

        // :LTR:SEQ:REV5:DSTR:REC:UCUR:{FS|C-1|C0|C+1}? - EQP2 Host CTLE preset value(Gen5 only)
        private static CmdBase.RET HostCtlePresetEqp2Query(List<string> arg, out string reply)
        {
            Param.ParamNum param;
            reply = "";

            if (arg.Count != 1)
            {
                return CmdBase.RET.ARG_COUNT;
            }

            // The EQP2 variant reads the host transmitter EQP2 parameters from the same settings
            // model, with the same keyword set and error codes as the plain host query.
            switch (arg[0])
            {
                case "FS":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "HostTxEQP2FullswingGen5");
                    break;
                case "C-1":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "HostTxEQP2PrecursorGen5");
                    break;
                case "C0":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "HostTxEQP2CursorGen5");
                    break;
                case "C+1":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "HostTxEQP2PostcursorGen5");
                    break;
                default:
                    return CmdBase.RET.INVALID_ARG;
            }
            reply = param.ToString();

            return CmdBase.RET.OK;
        }

        // :LTR:SEQ:REV5:USTR:REC:UCUR:{FS|C-1|C0|C+1}? - EQP3 DUT CTLE preset value(Gen5 only)
        private static CmdBase.RET DutCtlePresetEqp3Query(List<string> arg, out string reply)
        {
            Param.ParamNum param;
            reply = "";

            if (arg.Count != 1)
            {
                return CmdBase.RET.ARG_COUNT;
            }

            // The EQP3 variant reads DUT parameters in the same way; only the C0 entry uses a
            // parameter name that does not follow the pattern of the other three.
            switch (arg[0])
            {
                case "FS":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxEQP3FullswingGen5");
                    break;
                case "C-1":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxEQP3PrecursorGen5");
                    break;
                case "C0":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "DUPNuXRD0PdscieJkf4");
                    break;
                case "C+1":
                    param = Models.GetParamNum("TrainPCIeSettingLinkGen5", "DUTTxEQP3PostcursorGen5");
                    break;
                default:
                    return CmdBase.RET.INVALID_ARG;
            }
            reply = param.ToString();

            return CmdBase.RET.OK;
        }
        // :AGL - equalization response "DONE"(gen5)
        private CmdBase.RET agl(List<string> arg, out string reply)
        {
            // This empty reply is overwritten, because LeqQuery must assign its own out argument
            // before returning.
            reply = "";

            // The status and reply both come from LeqQuery, which receives the arguments
            // unchanged; agn and agp forward in the same way.
            return LeqQuery(arg, out reply);

        }

        // :AGN - EQP2 equalization response "DONE"(gen5)
        private CmdBase.RET agn(List<string> arg, out string reply)
        {
            reply = "";

            return LeqQuery(arg, out reply);

        }

        // :AGP - EQP3 equalization response "DONE"(gen5)
        private CmdBase.RET agp(List<string> arg, out string reply)
        {
            reply = "";

            return LeqQuery(arg, out reply);

        }

        // :LTR:SEQ:LTSS:LOG:STAT - LTSSM log progressbar
        private static CmdBase.RET LtssmLogStateQuery(List<string> arg, out string reply)
        {
            reply = "";

            // A status query takes no arguments, so any argument at all returns ARG_COUNT.
            if (arg.Count != 0)
            {
                return CmdBase.RET.ARG_COUNT;
            }

            // The cast requires the stored progressBarLtssmLog parameter to be a ParamULong; the
            // other numeric queries here use it only through ParamNum.
            Param.ParamULong progressbar = (Param.ParamULong)Models.GetParamNum("TrainPCIeLog", "progressBarLtssmLog");

            // Both ends of the progress range report "0" and only values strictly between them
            // report "1"; for example 0 gives "0", 42 gives "1" and 100 gives "0".
            if (progressbar.GetValue() == 0 || progressbar.GetValue() == 100)
            {
                reply = "0";
            }
            else
            {
                reply = "1";
            }

            return CmdBase.RET.OK;
        }



        // :LTR:SEQ:LTSS:LOG:NUMB - get LTSSM Log's line size
        private static CmdBase.RET LtssmLogNumberQuery(List<string> arg, out string reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }

            // The typed model is needed here because WaitThread is a member of Model_TrainPCIeLog
            // and not of the general model type.
            Model_TrainPCIeLog mdl_log = (Model_TrainPCIeLog)Models.GetModel("TrainPCIeLog");
            // Called before the table is read, in the same order as the acquire query, so both
            // queries measure the table only after this wait.
            mdl_log.WaitThread();

            // get param to get line size
            Param.ParamList logTable = mdl_log.GetParamList("LtssmLogTable");
            // The reply is the item count as plain decimal text; an empty table gives "0", which a
            // client can use as the exclusive upper bound for ACQ line numbers.
            int size = logTable.GetItemsSize();
            reply = size.ToString();

            return CmdBase.RET.OK;
        }

        // :LTR:SEQ:LTSS:LOG:ACQ - get LTSSM Log by specified line number
        private static CmdBase.RET LtssmLogAcquireQuery(List<string> arg, out string reply)
        {
            if (arg.Count != 1)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }

            int linenum;
            // A non-numeric argument returns ARG_TYPE, unlike the clock-delay query, which returns
            // INVALID_ARG for the same kind of input.
            if (!int.TryParse(arg[0], out linenum))
            {
                reply = "";
                return CmdBase.RET.ARG_TYPE;
            }

            Model_TrainPCIeLog mdl_log = (Model_TrainPCIeLog)Models.GetModel("TrainPCIeLog");
            mdl_log.WaitThread();

            // get param to get line size
            Param.ParamList logTable = Models.GetParamList("TrainPCIeLog", "LtssmLogTable");
            int size = logTable.GetItemsSize();

            // Valid line numbers run from 0 to size minus 1; with 10 lines, 9 is accepted while 10
            // and -1 return INVALID_ARG, and an empty table rejects every number.
            if (linenum < 0 || size <= linenum)
            {
                reply = "";
                return CmdBase.RET.INVALID_ARG;
            }

            List<string> strLine = logTable.GetListItem(linenum);
            // The row's cells are joined with commas and nothing else, so a row of "a", "b", "c"
            // becomes "a,b,c".
            reply = String.Join(",", strLine);

            return CmdBase.RET.OK;
        }
        // :INP:DATA:EQU:AMPL?  - get the present result of CTLE(gen5 execution, external TX only )
        private static CmdBase.RET EqualizerAmplitudeQuery(List<string> arg, out string reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }
            // Returns the current SetCTLEValue from the config model as text; no argument is
            // accepted.
            reply = Models.GetParamNum("TrainPCIeConfig", "SetCTLEValue").ToString();

            return CmdBase.RET.OK;


        }

        // :LTR:SEQ:SCUR:REV3:{PRn|CUR}? - get the saved gen3 cursor value
        private CmdBase.RET SavedCursorGen3Query(List<string> arg, out string reply)
        {
            reply = "";
            // The model is fetched before the argument check, so the lookup runs even when the
            // call then fails with ARG_COUNT.
            Model_TrainPCIeSavedCursor mdl_cursor = (Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor");

            if (arg.Count != 1)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }

            // A return value of -1 from convertPresetToNum marks a token it does not recognize,
            // and that case becomes INVALID_ARG.
            var num = convertPresetToNum(arg[0]);

            if (num == -1)
            {
                return CmdBase.RET.INVALID_ARG;
            }

            string cursor = mdl_cursor.get_SavedCursorElmGen3(num);
            // The stored string must hold at least four comma-separated fields; the first field is
            // moved to the end, so "A,B,C,D" is sent as "B,C,D,A" and any fields after the fourth
            // are dropped.
            string[] st = cursor.Split(',');
            reply = st[1] + "," + st[2] + "," + st[3] + "," + st[0];

            return CmdBase.RET.OK;
        }

        // :LTR:SEQ:SCUR:REV4:{PRn|CUR}? - get the saved gen4 cursor value
        private CmdBase.RET SavedCursorGen4Query(List<string> arg, out string reply)
        {
            reply = "";
            Model_TrainPCIeSavedCursor mdl_cursor = (Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor");

            if (arg.Count != 1)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }

            var num = convertPresetToNum(arg[0]);

            if (num == -1)
            {
                return CmdBase.RET.INVALID_ARG;
            }

            string cursor = mdl_cursor.get_SavedCursorElmGen4(num);
            // Same reordering as the Gen3 query, applied to the Gen4 saved cursor string.
            string[] st = cursor.Split(',');
            reply = st[1] + "," + st[2] + "," + st[3] + "," + st[0];

            return CmdBase.RET.OK;
        }

        // :LTR:SEQ:SCUR:REV5:{PRn|CUR}? - get the saved gen5 cursor value
        private CmdBase.RET SavedCursorGen5Query(List<string> arg, out string reply)
        {
            reply = "";
            Model_TrainPCIeSavedCursor mdl_cursor = (Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor");

            if (arg.Count != 1)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }

            var num = convertPresetToNum(arg[0]);

            if (num == -1)
            {
                return CmdBase.RET.INVALID_ARG;
            }

            string cursor = mdl_cursor.get_SavedCursorElmGen5(num);
            // Same reordering as the Gen3 query, applied to the Gen5 saved cursor string.
            string[] st = cursor.Split(',');
            reply = st[1] + "," + st[2] + "," + st[3] + "," + st[0];

            return CmdBase.RET.OK;
        }

        // :LTR:SEQ:TXC:{C-1|C+1}? 
        private static CmdBase.RET TxCursorQuery(List<string> arg, out string reply)
        {
            Param.ParamNum param = null;
            reply = "";

            if (arg.Count != 1)
            {
                return CmdBase.RET.ARG_COUNT;
            }

            // Only C-1 and C+1 are supported here, with no FS or C0; every other token leaves
            // param null.
            switch (arg[0])
            {
                case "C-1":
                    param = Models.GetParamNum("TrainPCIePPGCursorOutput", "CMinus1");
                    break;
                case "C+1":
                    param = Models.GetParamNum("TrainPCIePPGCursorOutput", "CPlus1");
                    break;
                default:
                    param = null;
                    break;
            }
            // The null check is what turns an unknown keyword into INVALID_ARG, so it must stay
            // after the switch.
            if (param == null)
            {
                return CmdBase.RET.INVALID_ARG;
            }

            reply = param.ToString();
            return CmdBase.RET.OK;
        }

        // :LTR:SEQ:AUTO:STAT - HALT or START completes
        private static CmdBase.RET AutoStateQuery(List<string> arg, out string reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }

            // In RUN state the reply is "1" only while the current measurement is one of the three
            // named ones and "0" for any other measurement; INIT also gives "0".
            if (Meas.GetCurrentState() == Meas.State.RUN)
            {
                if (Meas.GetCurrentMeas() == "Meas_ResetCBB" || Meas.GetCurrentMeas() == "Meas_PowerOFFCBB" || Meas.GetCurrentMeas() == "Meas_SendTrigger")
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
            else if (Meas.GetCurrentState() == Meas.State.INIT)
            {
                reply = "0";
                return CmdBase.RET.OK;
            }
            else
            {
                // Any state other than RUN or INIT returns CTRL_OP with an empty reply rather than
                // a state value.
                reply = "";
                return CmdBase.RET.CTRL_OP;
            }

        }

        // :LTR:SEQ:RES:ELBC? - Output the REL in enhanced link mode
        private static CmdBase.RET ResultElbcQuery(List<string> arg, out string reply)
        {
            if (arg.Count != 0)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }
            string str_rate = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
            string str_loopback = Models.GetParamEnum("TrainPCIe", "LoopbackMethodGen5").ToString();
            // Compares the string forms of both enum parameters: rate "4" with loopback "0" or "1"
            // gives the dashed placeholder instead of reading the result model.
            if (str_rate == "4" && (str_loopback == "0" || str_loopback == "1"))
            {
                reply = "-------";
                return CmdBase.RET.OK;
            }

            // In every other case the reply is the result enum's SCPI argument text, not its
            // ToString form.
            reply
            = Models.GetParamEnum("TrainPCIeResultLinkSkpGen5", TrainPCIeParameter.LinkSkpGen5.RxEnhancedLinkBehaviorControl.Name).GetScpiArg();
            return CmdBase.RET.OK;

        }

        // :LTR:SEQ:RES:PCOD:{<target>}? - get the PDFE message  Target is REQ or DATA
        private static CmdBase.RET ResultPcodQuery(List<string> arg, out string reply)
        {
            if (arg.Count != 1)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }

            // REQ and DATA each select one precoding result field, and any other token yields
            // null, which becomes INVALID_ARG just below.
            string target = arg[0] == "REQ" ? TrainPCIeParameter.LinkSkpGen5.RxPrecodingRequest.Name
                    : arg[0] == "DATA" ? TrainPCIeParameter.LinkSkpGen5.RxPrecodingData.Name
                    : null;

            if (target == null)
            {
                reply = "";
                return CmdBase.RET.INVALID_ARG;
            }

            reply = Models.GetParamString("TrainPCIeResultLinkSkpGen5", target).ToString();

            return CmdBase.RET.OK;
        }
        // :LTR:SEQ:RES:MTS:{<target>}? - get the REL check result
        private static CmdBase.RET ResultMtsQuery(List<string> arg, out string reply)
        {
            if (arg.Count != 1)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }

            // 文字列をターゲットにセット
            string target_string = arg[0] == "REC" ? TrainPCIeParameter.LinkSkpGen5.RxModifiedTS.Name : arg[0] == "PAR" ? TrainPCIeParameter.LinkSkpGen5.RxModifiedTSDataParityError.Name
                    : arg[0] == "USAG" ? TrainPCIeParameter.LinkSkpGen5.RxModifiedTSUsage.Name
                    : arg[0] == "INF1" ? TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation1.Name
                    : arg[0] == "INF2" ? TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation2.Name
                    : arg[0] == "VEND" ? TrainPCIeParameter.LinkSkpGen5.RxModifiedVenderID.Name : null;

            // Only REC, PAR, USAG, INF1, INF2 and VEND resolve to a field name, so every other
            // token returns here.
            if (target_string == null)
            {
                reply = "";
                return CmdBase.RET.INVALID_ARG;
            }

            // RECかPARなら値を送り、それ以外ならMTSから値を送る。
            if (arg[0] == "REC" || arg[0] == "PAR")
            {
                reply = Models.GetParamString("TrainPCIeResultLinkSkpGen5", target_string).ToString();
            }
            else if (arg[0] == "USAG")
            {
                // USAG is read as an enum from the Mts result model, and a string value of "8" is
                // reported as the dashed placeholder instead of the number.
                Param.ParamEnum usage = Models.GetParamEnum("TrainPCIeResultLinkSkpGen5Mts", target_string);
                if (usage.ToString() == "8")
                {
                    reply = "-------";
                }
                else
                {
                    reply = usage.ToString();
                }
            }
            // INF1、INF2、VENDは値を送る。
            else if (arg[0] == "INF1" || arg[0] == "INF2" || arg[0] == "VEND")
            {
                Param.ParamString data = Models.GetParamString("TrainPCIeResultLinkSkpGen5Mts", target_string);
                string data_cast = data.ToString();
                char[] delimit = { '(', ')' };
                // Splitting on both parentheses keeps only the text before the first "("; for
                // "12(abc)" that is "12", and a value with no parentheses is kept whole.
                string[] final_data = data_cast.Split(delimit);
                if (final_data[0] == "-------")
                {
                    reply = final_data[0];
                }
                else
                {
                    // The leading part must parse as an Int32 unless it is the dashed placeholder;
                    // re-emitting the parsed number drops leading zeros, so "007(x)" gives "7".
                    int data_tmp = Int32.Parse(final_data[0]);
                    reply = data_tmp.ToString();
                }
            }
            else
            {
                reply = Models.GetParamString("TrainPCIeResultLinkSkpGen5Mts", target_string).ToString();
            }

            return CmdBase.RET.OK;
        }

        // :INP:CLOC:DEL:{1|2|3|4|5} - get clock delay of specify PCIe Transmitter
        private static CmdBase.RET ClockDelayQuery(List<string> arg, out string reply)
        {
            if (arg.Count != 1)
            {
                reply = "";
                return CmdBase.RET.ARG_COUNT;
            }

            int num;
            // TryParse with default settings allows a sign and surrounding spaces, so " 3" and
            // "+3" both select transmitter 3; a non-integer returns INVALID_ARG.
            if(!Int32.TryParse(arg[0], out num))
            {
                reply = "";
                return CmdBase.RET.INVALID_ARG;
            }
            Param.ParamNum param;

            switch (num)
            {
                case 1:
                    param = Models.GetParamNum("TrainPCIe", "InputClockDelayPCIe1");
                    break;
                case 2:
                    param = Models.GetParamNum("TrainPCIe", "InputClockDelayPCIe2");
                    break;
                case 3:
                    param = Models.GetParamNum("TrainPCIe", "InputClockDelayPCIe3");
                    break;
                case 4:
                    param = Models.GetParamNum("TrainPCIe", "InputClockDelayPCIe4");
                    break;
                case 5:
                    // Transmitter 5 is reported only when Models.IsLicensed accepts this license
                    // name; otherwise it is rejected like an out-of-range number.
                    if (!Models.IsLicensed("L_PCIE_TR_GEN5"))
                    {
                        reply = "";
                        return CmdBase.RET.INVALID_ARG;
                    }
                    param = Models.GetParamNum("TrainPCIe", "InputClockDelayPCIe5");
                    break;
                // Numbers outside 1 to 5, such as 0 or 6, return INVALID_ARG with an empty reply.
                default:
                    reply = "";
                    return CmdBase.RET.INVALID_ARG;
            }

            reply = param.ToString();
            return CmdBase.RET.OK;
        }
    }
}

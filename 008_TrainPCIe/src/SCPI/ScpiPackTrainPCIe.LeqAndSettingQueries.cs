/*
 * Implements SCPI command handlers for the TrainPCIe package that read and write LEQ preset
 * settings and report link, loopback, BER-measurement and SSC state. Handlers get their values
 * from `Models` by module name and parameter name, and some also drive the `Cont_TrainPCIe` or
 * `Cont_TrainPCIeConfig` controllers. The LEQ handlers use the `OperationBitratePpg` enum to
 * choose a Gen3, Gen4 or Gen5 settings table, and they exchange preset values as "P<n>" tokens.
 * Every handler returns a `CmdBase.RET`: SYNTAX_ERR108 for a wrong argument count, ERR220 for a
 * bad argument value, ERR221 for a state that refuses the command, and ERR310 for an unexpected
 * internal value.
 */
using Framework;
using static Framework.Meas;
using Framework.Command;
using Framework.ModuleElements;
using Framework.Param;
using System.Collections.Generic;
using TrainPCIe.Controller;
using System;
using System.Xml.Serialization;

namespace TrainPCIe.SCPI
{
    internal partial class ScpiPackTrainPCIe : ScpiPackBase
    {
        /// <summary>
        /// Accepts exactly the eleven tokens "P0" to "P10", case-sensitively, so "p3", "P01" or
        /// "P11" are rejected. Unlike convertPresetToNum, it does not upper-case its input first.
        /// </summary>
        private bool checkPresetArg(string preset)
        {
            for (int i = 0; i < 11; i++)
            {
                if (preset == "P" + i)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Accepts only the three convergence tokens PRES, CURS and SCUR, case-sensitively;
        /// LeqSetting and LeqQuery map these to and from the stored values "1", "0" and anything
        /// else.
        /// </summary>
        private bool checkPresetCursorArg(string preset)
        {
            if (preset == "PRES" || preset == "CURS" || preset== "SCUR")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #region LEQ
        /// <summary>
        /// Expects one argument naming the test (TXIN, TXR or RXL) and replies with the stored
        /// presets as comma-separated "P&lt;n&gt;" tokens. The bitrate is resolved before the name
        /// is checked, so an unrecognised bitrate gives ERR310 even when the name is also invalid.
        /// All ten settings are read up front, although each branch uses only some of them.
        /// </summary>
        private CmdBase.RET LeqQuery(List<string> arg, out string reply)
        {
            // ARGコマンドチェック
            reply = "";
            if (arg.Count != 1) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }

            // セッティング読み込み
            ParamEnum upstream_du = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream");

            string LinkTabName;
            string LinkTestPtn;
            // Bitrate enum values "0", "1" and "2" all share the Gen3 table. For example, "3"
            // selects the table "TrainPCIeSettingLinkGen4" with the suffix "Gen4", so the RX
            // starting preset key becomes "StartingPresetRxLeqGen4". Any other value ends the
            // query with ERR310.
            switch (Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString())
            {
                case "0":
                case "1":
                case "2":
                    LinkTabName = "TrainPCIeSettingLinkGen3";
                    LinkTestPtn = "Gen3";
                    break;
                case "3":
                    LinkTabName = "TrainPCIeSettingLinkGen4";
                    LinkTestPtn = "Gen4";
                    break;
                case "4":
                    LinkTabName = "TrainPCIeSettingLinkGen5";
                    LinkTestPtn = "Gen5";
                    break;
                default:
                    return CmdBase.RET.ERR310;
            }
            string rxLeqPresetOpt = Models.GetParamEnum(LinkTabName, "StartingPresetRxLeq" + LinkTestPtn).ToString();
            string rxLeqHintOpt = Models.GetParamEnum(LinkTabName, "PresetHintTxRxLeq" + LinkTestPtn).ToString();
            string rxLeqChangeOpt = Models.GetParamEnum(LinkTabName, "ChangePresetRxLeq" + LinkTestPtn).ToString();
            string rxLeqConvergOpt = Models.GetParamEnum(LinkTabName, "UsePresetRxLeq" + LinkTestPtn).ToString();
            string txInitPresetOpt = Models.GetParamEnum(LinkTabName, "StartingPresetInitTxLeq" + LinkTestPtn).ToString();
            string txInitHintOpt = Models.GetParamEnum(LinkTabName,"PresetHintTxInitTxLeq" + LinkTestPtn).ToString();
            string txLeqPresetOpt = Models.GetParamEnum(LinkTabName, "StartingPresetTxLeqResponse" + LinkTestPtn).ToString();
            string txLeqHintOpt = Models.GetParamEnum(LinkTabName, "PresetHintTxTxLeqResponse" + LinkTestPtn).ToString();
            string txLeqChangeOpt = Models.GetParamEnum(LinkTabName, "ChangePresetTxLeqResponse" + LinkTestPtn).ToString();
            string txLeqConvergOpt = Models.GetParamEnum(LinkTabName, "UsePresetTxLeqResponse" + LinkTestPtn).ToString();

            // Besides building the reply, each branch switches the controller's LEQ test tab (0
            // for RXL, 1 for TXIN, 2 for TXR), so this query has a visible side effect.
            if (arg[0] == "TXIN" || arg[0] == "TXR" || arg[0] == "RXL")
            {
                if (arg[0] == "TXIN")
                {
                    // リンクパートナーあり
                    if (upstream_du.ToString() == "1")
                    {
                        // Returns before the tab is switched, so a refused TXIN query leaves the
                        // selected tab unchanged.
                        return CmdBase.RET.ERR221;
                    }
                    ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).LEQTestTabSelect(1);
                    // Stored values such as "4" and "7" produce the reply "P4,P7".
                    reply = "P" + txInitPresetOpt + ",P" + txInitHintOpt;

                }
                else if (arg[0] == "TXR")
                {
                    ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).LEQTestTabSelect(2);
                    // The stored convergence value maps "1" to PRES and "0" to CURS, and any other
                    // value to SCUR. This is the reverse of the mapping LeqSetting writes. A full
                    // reply looks like "P5,P5,P8,CURS".
                    reply = "P" + txLeqPresetOpt + ",P" + txLeqHintOpt + ",P" + txLeqChangeOpt + "," + (txLeqConvergOpt == "1" ? "PRES" : (txLeqConvergOpt == "0" ? "CURS" : "SCUR"));



                }
                else if (arg[0] == "RXL")
                {
                    ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).LEQTestTabSelect(0);
                    reply = "P" + rxLeqPresetOpt + ",P" + rxLeqHintOpt + ",P" + rxLeqChangeOpt + "," + (rxLeqConvergOpt == "1" ? "PRES" : (rxLeqConvergOpt == "0" ? "CURS" : "SCUR"));
                }
            }
            else
            {
                return CmdBase.RET.ERR220;
            }
            return CmdBase.RET.OK;
        }
        /// <summary>
        /// Writes the presets for one LEQ test, and only while the link state is exactly Linkup.
        /// The accepted forms are "TXIN Pa Pb" and "TXR|RXL Pa Pb Pc [PRES|CURS|SCUR]". All
        /// arguments are validated and the table is resolved before any parameter is written, so a
        /// rejected command stores nothing.
        /// </summary>
        private CmdBase.RET LeqSetting(List<string> arg)
        {
            if (Meas.GetLinkState() != Meas.LState.Linkup)
            {
                return CmdBase.RET.ERR221;
            }
            ParamEnum upstream_du = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream");
            if (arg.Count == 0)
            {
                return CmdBase.RET.SYNTAX_ERR108;
            }
            // TXIN is refused while the upstream LTSSM setting is "1", matching the check in
            // LeqQuery. arg[0] is read here once at least one argument is known to exist.
            if (upstream_du.ToString() == "1" && arg[0] == "TXIN")
            {
                return CmdBase.RET.ERR221;
            }

            //ARGチェック
            if (arg[0] == "TXIN")
            {
                if (arg.Count != 3)
                {
                    return CmdBase.RET.SYNTAX_ERR108;
                }
                if (!checkPresetArg(arg[1]) || !checkPresetArg(arg[2]))
                {
                    return CmdBase.RET.ERR220;
                }
            }
            else
            {
                // Every name other than TXIN reaches this branch. An unknown name with four or
                // five valid-looking arguments passes these checks and is only rejected with
                // ERR220 further down.
                if (arg.Count != 4 && arg.Count != 5)
                {
                    return CmdBase.RET.SYNTAX_ERR108;
                }
                if (arg.Count == 4)
                {
                    // A missing convergence mode defaults to PRES. The token is appended to the
                    // caller's list itself, so the caller sees a fifth element afterwards.
                    arg.Add("PRES");
                }
                if (!checkPresetArg(arg[1]) || !checkPresetArg(arg[2]) || !checkPresetArg(arg[3]) || !checkPresetCursorArg(arg[4]))
                {
                    return CmdBase.RET.ERR220;
                }
            }
            string LinkTabName;
            string LinkTestPtn;
            switch (Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString())
            {

                case "0":
                case "1":
                case "2":
                    LinkTabName = "TrainPCIeSettingLinkGen3";
                    LinkTestPtn = "Gen3";
                    break;
                case "3":
                    LinkTabName = "TrainPCIeSettingLinkGen4";
                    LinkTestPtn = "Gen4";
                    break;
                case "4":
                    LinkTabName = "TrainPCIeSettingLinkGen5";
                    LinkTestPtn = "Gen5";
                    break;
                default:
                    return CmdBase.RET.ERR310;
            }
            ParamEnum rxLeqPresetOpt = Models.GetParamEnum(LinkTabName, "StartingPresetRxLeq" + LinkTestPtn);
            ParamEnum rxLeqHintOpt = Models.GetParamEnum(LinkTabName, "PresetHintTxRxLeq" + LinkTestPtn);
            ParamEnum rxLeqChangeOpt = Models.GetParamEnum(LinkTabName, "ChangePresetRxLeq" + LinkTestPtn);
            ParamEnum rxLeqConvergOpt = Models.GetParamEnum(LinkTabName, "UsePresetRxLeq" + LinkTestPtn);
            ParamEnum txInitPresetOpt = Models.GetParamEnum(LinkTabName, "StartingPresetInitTxLeq" + LinkTestPtn);
            ParamEnum txInitHintOpt = Models.GetParamEnum(LinkTabName, "PresetHintTxInitTxLeq" + LinkTestPtn);
            ParamEnum txLeqPresetOpt = Models.GetParamEnum(LinkTabName, "StartingPresetTxLeqResponse" + LinkTestPtn);
            ParamEnum txLeqHintOpt = Models.GetParamEnum(LinkTabName, "PresetHintTxTxLeqResponse" + LinkTestPtn);
            ParamEnum txLeqChangeOpt = Models.GetParamEnum(LinkTabName, "ChangePresetTxLeqResponse" + LinkTestPtn);
            ParamEnum txLeqConvergOpt = Models.GetParamEnum(LinkTabName, "UsePresetTxLeqResponse" + LinkTestPtn);

            if (arg[0] == "TXIN" || arg[0] == "TXR" || arg[0] == "RXL")
            {
                if (arg[0] == "TXIN")
                {
                    ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).LEQTestTabSelect(1);
                    // Trim removes 'P' from both ends, but after checkPresetArg only the leading
                    // one exists. For example, "P10" becomes "10", which is the form LeqQuery
                    // turns back into "P10".
                    txInitPresetOpt.SetText(arg[1].Trim(new char[1] { 'P' }));
                    txInitHintOpt.SetText(arg[2].Trim(new char[1] { 'P' }));

                }
                else if (arg[0] == "TXR")
                {
                    ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).LEQTestTabSelect(2);
                    txLeqPresetOpt.SetText(arg[1].Trim(new char[1] { 'P' }));
                    txLeqHintOpt.SetText(arg[2].Trim(new char[1] { 'P' }));
                    txLeqChangeOpt.SetText(arg[3].Trim(new char[1] { 'P' }));
                    // After checkPresetCursorArg the fallback "2" can only come from SCUR, so PRES
                    // is stored as "1", CURS as "0" and SCUR as "2".
                    txLeqConvergOpt.SetText(arg[4] == "PRES" ? "1" : arg[4] == "CURS" ? "0" : "2");


                }
                else if (arg[0] == "RXL")
                {
                    ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).LEQTestTabSelect(0);
                    rxLeqPresetOpt.SetText(arg[1].Trim(new char[1] { 'P' }));
                    rxLeqHintOpt.SetText(arg[2].Trim(new char[1] { 'P' }));
                    rxLeqChangeOpt.SetText(arg[3].Trim(new char[1] { 'P' }));
                    rxLeqConvergOpt.SetText(arg[4] == "PRES" ? "1" : arg[4] == "CURS" ? "0" : "2");
                }
            }
            else
            {
                return CmdBase.RET.ERR220;
            }
            return CmdBase.RET.OK;
        }
        /// <summary>
        /// Upper-cases the input first, so "p7" and "P7" both give 7. Any token outside P0 to P10
        /// returns -1 rather than throwing, so callers must check for a negative result.
        /// </summary>
        private int convertPresetToNum(string str)
        {
            switch (str.ToUpper())
            {
                case "P0":
                    return 0;
                case "P1":
                    return 1;
                case "P2":
                    return 2;
                case "P3":
                    return 3;
                case "P4":
                    return 4;
                case "P5":
                    return 5;
                case "P6":
                    return 6;
                case "P7":
                    return 7;
                case "P8":
                    return 8;
                case "P9":
                    return 9;
                case "P10":
                    return 10;
                default:
                    return -1;

            }
        }
        #endregion

        #region SEND & MEAS
        /// <summary>
        /// Reports the link state as "1" for Initializing, "0" for Waiting or Linkup, and "2" for
        /// ActiveLinkup. Any other state returns ERR310 with an empty reply. Note that Waiting and
        /// Linkup give the same reply.
        /// </summary>
        private static CmdBase.RET aet(List<string> arg, out string reply)
        { // .LINK:STATe?
            // ARGコマンドチェック
            if (arg.Count != 0) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }
            if (Meas.GetLinkState() == Meas.LState.Initializing)
            {
                reply = "1";
                return CmdBase.RET.OK;
            }
            else if (Meas.GetLinkState() == Meas.LState.Waiting || Meas.GetLinkState() == Meas.LState.Linkup)
            {
                reply = "0";

                return CmdBase.RET.OK;
            }
            else if (Meas.GetLinkState() == Meas.LState.ActiveLinkup)
            {
                reply = "2";

                return CmdBase.RET.OK;
            }
            else
            {
                reply = "";
                return CmdBase.RET.ERR310;
            }
        }
        /// <summary>
        /// For the bitrate enum value "4" the answer comes from LoopbackMethodGen5; every other
        /// bitrate reads LoopbackThrough. In both cases the reply is the parameter's own SCPI
        /// argument form.
        /// </summary>
        private static CmdBase.RET LoopbackThroughQuery(List<string> arg, out string reply)
        {// .LBACk:THROugh?
            // ARGコマンドチェック
            if (arg.Count != 0) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }
            ParamEnum ConfBit = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg");
            ParamEnum ConfAssy = ConfBit.ToString() == "4" ? Models.GetParamEnum("TrainPCIe", "LoopbackMethodGen5") : Models.GetParamEnum("TrainPCIe", "LoopbackThrough");

            reply = ConfAssy.GetScpiArg();

            return CmdBase.RET.OK;
        }
        /// <summary>
        /// Replies with the enum's display text. Only "Compliance" is shortened (to "COMP"); every
        /// other item text is returned unchanged.
        /// </summary>
        private static CmdBase.RET PatternTypeQuery(List<string> arg, out string reply)
        {// .LBAC:TEST?
            // ARGコマンドチェック
            if (arg.Count != 0) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }
            reply = Models.GetParamEnum("TrainPCIe", "LoopbackTestPtn").GetItemText();
            if (reply== "Compliance")
            {
                reply = "COMP";
            }
            return CmdBase.RET.OK;
        }
        /// <summary>
        /// Replies "1" or "0" according to the Boolean returned by CheckBerMonitor on the
        /// TrainPCIeConfig controller.
        /// </summary>
        private static CmdBase.RET DisplayResultBerQuery(List<string> arg, out string reply)
        {//JudgeTool.BER.BMODe?

            if (arg.Count != 0) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }


            Cont_TrainPCIeConfig conttrainConfig = (Cont_TrainPCIeConfig)Conts.GetCont("TrainPCIeConfig");
            if(conttrainConfig.CheckBerMonitor())
            {

                reply = "1";
            }
            else
            {

                reply = "0";
            }

            return CmdBase.RET.OK;
        }
        /// <summary>
        /// Replies "1" or "0" according to the Boolean returned by QueryLeqTestSetting on the
        /// TrainPCIeConfig controller.
        /// </summary>
        private static CmdBase.RET DisplaySettingLeqQuery(List<string> arg, out string reply)
        {//JudgeTool.BER.PATH?
            if (arg.Count != 0) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }
            Cont_TrainPCIeConfig conttrainConfig = (Cont_TrainPCIeConfig)Conts.GetCont("TrainPCIeConfig");
            if (conttrainConfig.QueryLeqTestSetting())
            {

                reply = "1";
            }
            else
            {

                reply = "0";
            }

            return CmdBase.RET.OK;
        }
        /// <summary>
        /// The single argument must include its double quotes, so it arrives as "\"BER\"" and not
        /// as BER. Every successful reply is wrapped in quotes in the same way. Unknown keys return
        /// ERR220 before the wrapping, so their reply stays empty.
        /// </summary>
        private static CmdBase.RET EAlarmQuery(List<string> arg, out string reply)
        {//JudgeTool.BER.JUDG?
            if (arg.Count != 1) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }

            switch (arg[0])
            {
                case "\"JUDG\"":
                    reply = Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementJudge").ToString();
                    break;
                case "\"BER\"":
                    reply = Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBer").ToString();
                    break;
                case "\"EC\"":
                    reply = Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementEc").ToString();
                    break;
                case "\"BITS\"":
                    reply = Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBits").ToString();
                    break;
                case "\"PSL\"":
                    // PSL and CLOS report "Occur" only when their checker on/off enum equals "1";
                    // any other value reports "Not Occur".
                    if (Models.GetParamEnum("TrainPCIeBerMeas", "SyncCheckerOnOff").ToString() == "1")
                    {
                        reply = "Occur";
                    }
                    else
                    {
                        reply = "Not Occur";
                    }
                    break;
                case "\"CLOS\"":
                    if (Models.GetParamEnum("TrainPCIeBerMeas", "ClockLossCheckerOnOff").ToString() == "1")
                    {
                        reply = "Occur";
                    }
                    else
                    {
                        reply = "Not Occur";
                    }
                    break;
                default:
                    reply = "";
                    return CmdBase.RET.ERR220;
            }
            reply = "\"" + reply + "\"";
            return CmdBase.RET.OK;
        }
        /// <summary>
        /// The JudgeTool connection is checked before the argument count, so a malformed query with
        /// no module connected returns ERR221, not SYNTAX_ERR108.
        /// </summary>
        private static CmdBase.RET BerMeasStateQuery(List<string> arg, out string reply)
        {//JudgeTool.BER.STATe?
            ConnectKey connKey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.JudgeTool);
            if (connKey == ConnectKey.NONE)
            {
                reply = "";
                return CmdBase.RET.ERR221;
            }
            // ARGコマンドチェック
            if (arg.Count != 0) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }

            // Measuring replies "1" and Stopping replies "0"; any other measurement state returns
            // ERR310 with an empty reply.
            if (Meas.GetBerMeasState() == Meas.BState.Measuring)
            {
                reply = "1";
                return CmdBase.RET.OK;
            }
            else if (Meas.GetBerMeasState() == Meas.BState.Stopping)
            {
                reply = "0";
                return CmdBase.RET.OK;
            }
            else
            {
                reply = "";
                return CmdBase.RET.ERR310;
            }
        }
        /// <summary>
        /// Bitrate enum values "0" to "3" select the Gen1 to Gen4 measurement time. Every other
        /// value, including an unexpected one, falls through to Gen5 instead of returning ERR310 as
        /// the LEQ handlers do.
        /// </summary>
        private static CmdBase.RET BerMeasTimeQuery(List<string> arg, out string reply)
        {//JudgeTool.BER.TIME?
            if (arg.Count != 0) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }
            if (Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString() == "0")
            {
                reply = Models.GetParamNum("TrainPCIe", "BerMeasurementTimeGen1").ToString();
            }
            else if (Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString() == "1")
            {
                reply = Models.GetParamNum("TrainPCIe", "BerMeasurementTimeGen2").ToString();
            }
            else if (Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString() == "2")
            {
                reply = Models.GetParamNum("TrainPCIe", "BerMeasurementTimeGen3").ToString();
            }
            else if (Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString() == "3")
            {
                reply = Models.GetParamNum("TrainPCIe", "BerMeasurementTimeGen4").ToString();
            }
            else
            {
                reply = Models.GetParamNum("TrainPCIe", "BerMeasurementTimeGen5").ToString();
            }
            return CmdBase.RET.OK;
        }
        private static CmdBase.RET SscDeviationQuery(List<string> arg, out string reply)
        {//OUTPut:SSC:DEViation?
            if (arg.Count != 0) { reply = ""; return CmdBase.RET.SYNTAX_ERR108; }

            // When SelectSscModule is "0", the reply is the synthesizer enum's display text.
            // Otherwise it is the jitter module's numeric parameter as text, so the format of the
            // reply depends on which module is selected.
            if (Models.GetParamEnum("TrainPCIeConfig", "SelectSscModule").ToString() == "0")
            {
                reply = Models.GetParamEnum("TrainPCIe", "SynthModuleSscDeviation").GetItemText();
            }
            else
            {
                reply = Models.GetParamNum("TrainPCIe", "JitterModuleSscDeviation").ToString();
            }
            return CmdBase.RET.OK;

        }
        #endregion




    }

}

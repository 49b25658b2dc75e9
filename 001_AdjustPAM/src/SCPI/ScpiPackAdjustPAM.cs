/*
 * Builds a SCPI command table for the AdjustPAM models. The constructor first registers header
 * abbreviations, then adds one command object per header. Each command is bound to a named model
 * parameter through conversion pairs, given query and set callbacks that check the argument count
 * and read or write parameters found by model and parameter name, or both. A loop of five passes
 * registers the pattern, output, level, skew and emphasis commands once for the plain header and
 * once for each :PPG1 to :PPG4 suffix, with :PPG1 reaching the same unsuffixed models as the plain
 * header. The per-slot callbacks call IsUsableSlot before touching any parameter, and the Data3
 * channel branches also call IsLinerState; both read LinearSelect of AdjustPAM_EquipmentSetup,
 * which :SYST:EQU:SELC sets. Callbacks answer through Cmd.RET codes, using ERR_COEXIST_PARAM_VAL
 * when a slot is not usable or a parameter is disabled.
 */
using AdjustPAM.Controller;
using AdjustPAM.Model;
using Framework;
using Framework.Command;
using Framework.Param;
using System;
using System.Collections.Generic;
using System.Linq;
using Cmd = Framework.Command.CmdBase;

namespace AdjustPAM.SCPI
{
    /// <summary>
    /// SCPIパッケージクラス
    /// </summary>
    public class ScpiPackAdjustPAM : ScpiPackBase
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key">キー</param>
        public ScpiPackAdjustPAM(string key)
            : base(key)
        {
            //============================
            // 略語
            //============================
            AddAbbreviation("SOUR", "SOURce");
            // Each call pairs a short header form with its full keyword, the short form being the
            // leading capitalised part of the full one (PATT of PATTern, BAUD of BAUDrate);
            // keywords such as TYPE, DATA or CTLE are their own short form. Most headers
            // registered below, such as :SYST:EQU:SELC:NUMB, are written in these short forms.
            AddAbbreviation("PATT", "PATTern");
            AddAbbreviation("TYPE", "TYPE");
            AddAbbreviation("DISP", "DISPlay");
            AddAbbreviation("SIZE", "SIZE");
            AddAbbreviation("OUTP", "OUTPut");
            AddAbbreviation("DATA", "DATA");
            AddAbbreviation("BAUD", "BAUDrate");
            AddAbbreviation("SEL", "SELect");
            AddAbbreviation("SETT", "SETTing");
            AddAbbreviation("AMPL", "AMPLitude");
            AddAbbreviation("DEL", "DELay");
            AddAbbreviation("SEAR", "SEARch");
            AddAbbreviation("MODE", "MODE");
            AddAbbreviation("INP", "INPut");
            AddAbbreviation("CTLE", "CTLE");
            AddAbbreviation("TRAC", "TRACking");
            AddAbbreviation("LEV", "LEVel");
            AddAbbreviation("EAMP", "EAMPlitude");
            AddAbbreviation("DEF", "DEFault");
            AddAbbreviation("RANG", "RANGe");
            AddAbbreviation("INT", "INTerface");
            AddAbbreviation("SKEW", "SKEW");
            AddAbbreviation("SENS", "SENSe");
            AddAbbreviation("ASE", "ASEarch");
            AddAbbreviation("DFF", "DFF");
            AddAbbreviation("STAR", "STARt");
            AddAbbreviation("STOP", "STOP");
            AddAbbreviation("STAT", "STATe");
            AddAbbreviation("VREF", "VREF");
            AddAbbreviation("DEC", "DECoder");
            AddAbbreviation("SER", "SERial");
            AddAbbreviation("SELC", "SELConverter");
            AddAbbreviation("EXT", "EXTatt");
            AddAbbreviation("SELD", "SELDecoder");
            AddAbbreviation("SYST", "SYSTem");
            AddAbbreviation("EQU", "EQUipment");
            AddAbbreviation("USEN", "USENoise");
            AddAbbreviation("SELC", "SELConverter");
            AddAbbreviation("NUMB", "NUMBer");
            AddAbbreviation("RIGH", "RIGHt");
            AddAbbreviation("ASE", "ASEarch");
            AddAbbreviation("SELP", "SELPpg");
            AddAbbreviation("MEAS", "MEASure");
            AddAbbreviation("EMPH", "EMPHasis");
            AddAbbreviation("EAL", "EALarm");

            //============================
            // format : "SELConverter"
            // <arg> : G0375A|COMB|COMBiner
            //============================
            var cmd_sele_conv = new CmdParamConnect(":SYST:EQU:SELC", "AdjustPAM_EquipmentSetup", "LinearSelect");
            // G0375A stores item 0 of LinearSelect and both COMB and COMBiner store item 1;
            // replies map 0 back to G0375A and 1 to COMB, so a value set with COMBiner reads back
            // as COMB. The value chosen here decides which per-slot commands work: IsUsableSlot
            // refuses every PPG2 to PPG4 header while LinearSelect is 1, and IsLinerState returns
            // false only then, which is the state in which the Data3 channel of :OUTP:DATA:INT and
            // :OUTP:DATA:SKEW is accepted.
            cmd_sele_conv.AddArgConvert("G0375A", "0");
            cmd_sele_conv.AddArgConvert("COMBiner", "1");
            cmd_sele_conv.AddArgConvert("COMB", "1");
            cmd_sele_conv.AddRepConvert("0", "G0375A");
            cmd_sele_conv.AddRepConvert("1", "COMB");
            AddCommand(cmd_sele_conv);

            //============================
            // format : "ExternalAtt"
            // <arg> : 0|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32|33|34|35|36|37|38
            //============================
            var cmd_exta = new CmdParamConnect(":SYST:EQU:EXT", "AdjustPAM_EquipmentSetup", "ExternalAtt");
            // Argument 6 stores item 1 of ExternalAtt and item 1 is reported back as 6, while
            // argument 0 stores item 0.
            cmd_exta.AddArgConvert("0", "0");
            cmd_exta.AddArgConvert("6", "1");
            cmd_exta.AddArgConvert("1", "");
            cmd_exta.AddRepConvert("1", "6");
            AddCommand(cmd_exta);

            //============================
            //format : UseNoiseGenerator
            // <arg> : 0|OFF|1|ON
            //============================
            var cmd_usen = new CmdParamConnect(":SYST:EQU:USEN", "AdjustPAM_EquipmentSetup", "UseNoiseGenerator");
            // OFF and ON are registered to become the values 0 and 1 of UseNoiseGenerator, the
            // same values the digit forms name.
            cmd_usen.AddArgConvert("OFF", "0");
            cmd_usen.AddArgConvert("ON", "1");
            AddCommand(cmd_usen);

            //============================
            //format : SELDecoder
            // <arg> : 0|OFF|1|ON
            //============================
            var cmd_seld = new CmdConnect(":SYST:EQU:SELD");
            // OFF and ON are registered to become 0 and 1, so the set callback below compares the
            // digit form of these two words with the item texts.
            cmd_seld.AddArgConvert("OFF", "0");
            cmd_seld.AddArgConvert("ON", "1");
            // The set path needs exactly one argument and is refused with ERR_COEXIST_PARAM_VAL
            // when G0376ASelect is disabled. Otherwise it scans the items in order, upper-casing
            // each item text and comparing it with the argument as received, and stores the
            // position of the first match as text; a match on the third item stores "2". The
            // argument itself is not upper-cased, so only an upper-case argument can match. No
            // match answers ERR_ARG_VAL, and an exception anywhere in the scan or in SetText
            // answers ERR_UNKOWN.
            cmd_seld.Set_SetCallBack((List<string> arg) =>
            {
                if (arg.Count != 1)
                {
                    return Cmd.RET.ERR_ARGS_CNT;
                }

                var param = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect");
                var itemlist = param.GetItems();

                if (!param.GetEnable())
                {
                    return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                }

                try
                {

                    for (int i = 0; i <= itemlist.Count - 1; i++)
                    {
                        String stredit = itemlist[i].ItemText.ToString();
                        if (stredit.ToUpper() == arg[0])
                        {
                            param.SetText(i.ToString());
                            return Cmd.RET.OK;
                        }
                    }
                    return Cmd.RET.ERR_ARG_VAL;
                }
                catch
                {
                    return Cmd.RET.ERR_UNKOWN;
                }


            });
            // The query takes no arguments and answers the current item's display text rather than
            // its index, so the reply is the same text the set path matches against, apart from
            // upper-casing.
            cmd_seld.Set_QueryCallBack((List<string> arg, out string reply) =>
            {
                if (arg.Count == 0) { reply = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText(); }
                else { reply = ""; return Cmd.RET.ERR_ARGS_CNT; }
                return Cmd.RET.OK;
            });
            AddCommand(cmd_seld);

            //============================
            //format : :SYSTem:EQUipment:SELConverter:NUMBer <arg>
            // <arg> : 1|2|3|4
            // <arg> Not enable parameter : 0
            //============================
            var cmd_sele_conv_num = new CmdParamConnect(":SYST:EQU:SELC:NUMB", "AdjustPAM_EquipmentSetup", "NumberOfG0375A");
            // Instrument counts 1 to 4 are stored as indices 0 to 3 of NumberOfG0375A and turned
            // back on reply, so a stored index 2 is answered as 3.
            cmd_sele_conv_num.AddArgConvert("1", "0");
            cmd_sele_conv_num.AddArgConvert("2", "1");
            cmd_sele_conv_num.AddArgConvert("3", "2");
            cmd_sele_conv_num.AddArgConvert("4", "3");
            cmd_sele_conv_num.AddRepConvert("0", "1");
            cmd_sele_conv_num.AddRepConvert("1", "2");
            cmd_sele_conv_num.AddRepConvert("2", "3");
            cmd_sele_conv_num.AddRepConvert("3", "4");
            cmd_sele_conv_num.AddArgConvert("0", "");
            AddCommand(cmd_sele_conv_num);

            //============================
            // format : :DISPlay:SIZE <arg>
            // <arg> : FULL|HALF|TXH|TXHalf|RXH|RXHalf
            //============================
            var cmd_disp_size = new CmdParam(":DISP:SIZE", "AdjustPAM_View", "PAM4ViewType");
            // Every half-size spelling, including the TX and RX variants, stores the same index 1,
            // so the reply table can only answer HALF; after :DISP:SIZE TXHalf a query returns
            // HALF.
            cmd_disp_size.AddArgConvert("FULL", "0");
            cmd_disp_size.AddArgConvert("HALF", "1");
            cmd_disp_size.AddArgConvert("TXH", "1");
            cmd_disp_size.AddArgConvert("TXHalf", "1");
            cmd_disp_size.AddArgConvert("RXH", "1");
            cmd_disp_size.AddArgConvert("RXHalf", "1");
            cmd_disp_size.AddRepConvert("0", "FULL");
            cmd_disp_size.AddRepConvert("1", "HALF");
            AddCommand(cmd_disp_size);

            //============================
            // format : :OUTPut:DATA:BAUDrate?
            // <arg> : 26562 ~ 26567,
            //============================
            var cmd_out_data_baud = new CmdQuery(":OUTP:DATA:BAUD", "AdjustPAM", "PpgOpeBitrate");
            // Registered as a CmdQuery on PpgOpeBitrate of the AdjustPAM model, with no conversion
            // pairs and no callbacks of its own.
            AddCommand(cmd_out_data_baud);

            //============================
            //format : :DISP:SETTing:RIGHt <n>
            // <arg> : RX|TX1|TX2|TX3|TX4
            //============================
            var cmd_disp_sett_righ = new CmdParam(":DISP:SETT:RIGH", "AdjustPAM_View", "GUIChangerRight");
            // RX stores index 0 and TX1 to TX4 store 1 to 4 of GUIChangerRight; the reply pairs
            // are the exact inverse, so every accepted word reads back unchanged.
            cmd_disp_sett_righ.AddArgConvert("RX", "0");
            cmd_disp_sett_righ.AddArgConvert("TX1", "1");
            cmd_disp_sett_righ.AddArgConvert("TX2", "2");
            cmd_disp_sett_righ.AddArgConvert("TX3", "3");
            cmd_disp_sett_righ.AddArgConvert("TX4", "4");
            cmd_disp_sett_righ.AddRepConvert("0", "RX");
            cmd_disp_sett_righ.AddRepConvert("1", "TX1");
            cmd_disp_sett_righ.AddRepConvert("2", "TX2");
            cmd_disp_sett_righ.AddRepConvert("3", "TX3");
            cmd_disp_sett_righ.AddRepConvert("4", "TX4");
            AddCommand(cmd_disp_sett_righ);

            //============================
            //format : :DISP:SETTing:LEFT <n>
            // <arg> : RX|TX1|TX2|TX3|TX4
            //============================
            var cmd_disp_sett_left = new CmdParam(":DISP:SETT:LEFT", "AdjustPAM_View", "GUIChangerLeft");
            // Same word-to-index pairs as the right-hand header, bound to the separate
            // GUIChangerLeft parameter.
            cmd_disp_sett_left.AddArgConvert("RX", "0");
            cmd_disp_sett_left.AddArgConvert("TX1", "1");
            cmd_disp_sett_left.AddArgConvert("TX2", "2");
            cmd_disp_sett_left.AddArgConvert("TX3", "3");
            cmd_disp_sett_left.AddArgConvert("TX4", "4");
            cmd_disp_sett_left.AddRepConvert("0", "RX");
            cmd_disp_sett_left.AddRepConvert("1", "TX1");
            cmd_disp_sett_left.AddRepConvert("2", "TX2");
            cmd_disp_sett_left.AddRepConvert("3", "TX3");
            cmd_disp_sett_left.AddRepConvert("4", "TX4");
            AddCommand(cmd_disp_sett_left);

            //============================
            // format : :SENSe:PATTern:TYPE?
            //============================
            var cmd_sens_patt = new CmdQuery(":SENS:PATT:TYPE", "AdjustPAM_Pattern", "PAMPatternSelectED");
            // Query-only header reading PAMPatternSelectED, a parameter separate from the per-slot
            // PAMPatternSelect parameters that :SOUR:PATT:TYPE sets.
            cmd_sens_patt.SetCaseSensitive(0);
            AddCommand(cmd_sens_patt);

            //============================
            // format : :OUTPut:DATA:OUTPut
            // <arg> : 0|OFF|1|ON?
            //============================
            var cmd_out_data = new CmdParam(":OUTP:DATA:OUTP", "Measure", "SystemDataOutputONOFF");
            // Bound to SystemDataOutputONOFF of the Measure model rather than an AdjustPAM model,
            // with OFF and ON turned into 0 and 1.
            cmd_out_data.AddArgConvert("OFF", "0");
            cmd_out_data.AddArgConvert("ON", "1");
            AddCommand(cmd_out_data);

            //============================
            // format : :OUTPut:DATA:SELect <arg>
            // <arg> : UPP|UPPer|MIDD|MIDDle|LOW|LOWer
            //============================
            var cmd_out_data_sele = new CmdParam(":OUTP:DATA:SEL", "AdjustPAM_Tx", "EnlargeEye");
            // Short and long spellings store the same EnlargeEye index: 0 for upper, 1 for middle,
            // 2 for lower. Replies use UPP, MIDD and LOW. This header has no slot suffix and
            // writes the unsuffixed AdjustPAM_Tx model. That model is what the plain and :PPG1
            // amplitude, level, eye-amplitude and default commands below read to choose the Upper,
            // Middle or Lower model; the PPG2 to PPG4 variants read EnlargeEye of their own
            // suffixed Tx model.
            cmd_out_data_sele.AddArgConvert("UPP", "0");
            cmd_out_data_sele.AddArgConvert("UPPer", "0");
            cmd_out_data_sele.AddArgConvert("MIDD", "1");
            cmd_out_data_sele.AddArgConvert("MIDDle", "1");
            cmd_out_data_sele.AddArgConvert("LOW", "2");
            cmd_out_data_sele.AddArgConvert("LOWer", "2");
            cmd_out_data_sele.AddRepConvert("0", "UPP");
            cmd_out_data_sele.AddRepConvert("1", "MIDD");
            cmd_out_data_sele.AddRepConvert("2", "LOW");
            AddCommand(cmd_out_data_sele);

            //============================
            // format : :SOURce:PATTern<n>:TYPE <arg> 
            // <arg>:PAM4BER|PAM4BER7|PAM4BER9|PAM4BER11|PAM4BER13|PAM4BER15|USER|VERYslow|LOW|HIGH|VERYhigh
            //============================
            for (int i = 0; i <= 4; i++)
            {
                // ppgmodelstr is appended to model and controller names and passed to
                // IsUsableSlot, while ppgostr is appended to each header. Both are declared inside
                // the loop body, so every lambda created in a pass captures that pass's own
                // variables; variables shared across passes would leave all callbacks seeing the
                // values of the last pass when they run.
                string ppgmodelstr = "";
                String ppgostr = "";
                switch (i)
                {
                    case 0:
                        // Pass 0 registers the plain headers, such as :OUTP:DATA:AMPL, against the
                        // unsuffixed models. Passes 1 to 3 add :PPG2 to :PPG4 to the header and
                        // PPG2 to PPG4 to the model names, so on pass 2 the pattern header becomes
                        // :SOUR:PATT:TYPE:PPG3 bound to PAMPatternSelectPPG3.
                        ppgmodelstr = "";
                        ppgostr = "";
                        break;
                    case 1:
                        ppgmodelstr = "PPG2";
                        ppgostr = ":PPG2";
                        break;
                    case 2:
                        ppgmodelstr = "PPG3";
                        ppgostr = ":PPG3";
                        break;
                    case 3:
                        ppgmodelstr = "PPG4";
                        ppgostr = ":PPG4";
                        break;
                    // Pass 4 gives the header the :PPG1 suffix but leaves the model suffix empty,
                    // so every :PPG1 header reads and writes exactly the same parameters as the
                    // plain header and passes the same IsUsableSlot test. Adding a slot means a
                    // new case here, a wider loop bound and a matching branch in IsUsableSlot.
                    case 4:
                        ppgmodelstr = "";
                        ppgostr = ":PPG1";
                        break;

                }

                var cmd_sour_patt_type = new CmdParam(":SOUR:PATT:TYPE" + ppgostr, "AdjustPAM_Pattern", "PAMPatternSelect" + ppgmodelstr);
                cmd_sour_patt_type.SetCaseSensitive(0);
                // The query takes no arguments; a slot refused by IsUsableSlot answers
                // ERR_COEXIST_PARAM_VAL with an empty reply, and otherwise the reply is GetScpiArg
                // of the parameter for its current item. The same sequence, count check, then slot
                // check, then read, recurs in every per-slot query of this loop.
                cmd_sour_patt_type.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    var param = (ParamEnum)Models.GetParam("AdjustPAM_Pattern", "PAMPatternSelect" + ppgmodelstr);

                    reply = param.GetScpiArg();
                    return Cmd.RET.OK;
                });
                // The checks run in a fixed order: one argument, a usable slot, an enabled
                // parameter, a known item name, a visible item. GetEnumItemFromText gives the item
                // index as text or null; the index is parsed for IsItemVisible and then written
                // with SetText, so a name found at position 5 is stored as "5". Testing visibility
                // before SetText keeps a known but hidden item from being selected over SCPI.
                cmd_sour_patt_type.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    var param = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect" + ppgmodelstr);

                    //(変更不可以外の変更禁止)
                    if (!param.GetEnable())
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    // An unknown name answers ERR_ARG_VAL here, whereas a known name whose item is
                    // hidden answers ERR_COEXIST_PARAM_VAL below, so the two cases give different
                    // codes.
                    String item = param.GetEnumItemFromText(arg[0]);

                    // Item文字列未定義
                    if (item == null)
                    {
                        return Cmd.RET.ERR_ARG_VAL;
                    }

                    //(未表示Itemに変更禁止)
                    if (!param.IsItemVisible(int.Parse(item)))
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    // The index string from GetEnumItemFromText goes to SetText unchanged, so the
                    // stored value is the item position, not the name.
                    param.SetText(item);

                    return Cmd.RET.OK;
                });
                AddCommand(cmd_sour_patt_type);

                //============================
                // format : :SOURce:PATTern<N>:TYPE:TRACking <arg> 
                // <arg> : 0|OFF|1|ON
                //============================
                var cmd_sour_patt_type_track = new CmdParam(":SOUR:PATT:TYPE:TRAC" + ppgostr, "AdjustPAM_Pattern", "PAMPatternTracking" + ppgmodelstr);
                // OFF and ON are registered to become 0 and 1, and the callbacks below follow the
                // same query and set order as the pattern-type header, on PAMPatternTracking with
                // the slot suffix.
                cmd_sour_patt_type_track.AddArgConvert("OFF", "0");
                cmd_sour_patt_type_track.AddArgConvert("ON", "1");
                cmd_sour_patt_type_track.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    var param = (ParamEnum)Models.GetParam("AdjustPAM_Pattern", "PAMPatternTracking" + ppgmodelstr);

                    reply = param.GetScpiArg();
                    return Cmd.RET.OK;
                });
                cmd_sour_patt_type_track.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    var param = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTracking" + ppgmodelstr);

                    //(変更不可以外の変更禁止)
                    if (!param.GetEnable())
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    String item = param.GetEnumItemFromText(arg[0]);

                    // Item文字列未定義
                    if (item == null)
                    {
                        return Cmd.RET.ERR_ARG_VAL;
                    }

                    //(未表示Itemに変更禁止)
                    if (!param.IsItemVisible(int.Parse(item)))
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    param.SetText(item);

                    return Cmd.RET.OK;
                });
                AddCommand(cmd_sour_patt_type_track);

                //============================
                // format : :OUTPut:DATA:TYPE <arg>
                // <arg> : PAM4|NRZ
                //============================
                var cmd_outp_data_type = new CmdParam(":OUTP:DATA:TYPE" + ppgostr, "AdjustPAM_Tx" + ppgmodelstr, "OutputType");
                // PAM4 stores item 0 and NRZ item 1 of OutputType on the slot's Tx model. This
                // value drives the branching in the default, amplitude, range, level and
                // eye-amplitude headers below: 0 leads to one of the PAM4 Upper, Middle or Lower
                // models and 1 to the NRZ model.
                cmd_outp_data_type.AddArgConvert("PAM4", "0");
                cmd_outp_data_type.AddArgConvert("NRZ", "1");
                cmd_outp_data_type.AddRepConvert("0", "PAM4");
                cmd_outp_data_type.AddRepConvert("1", "NRZ");

                cmd_outp_data_type.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    // The query fetches the parameter with GetParam and a cast to ParamEnum, while
                    // the set path uses GetParamEnum; both address OutputType of the same suffixed
                    // Tx model.
                    var param = (ParamEnum)Models.GetParam("AdjustPAM_Tx" + ppgmodelstr, "OutputType");

                    reply = param.GetScpiArg();
                    return Cmd.RET.OK;
                });
                // Same count, slot, enable, lookup and visibility order as the pattern-type set;
                // on PPG2 to PPG4 a LinearSelect of 1 fails the slot check before OutputType is
                // looked at.
                cmd_outp_data_type.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    var param = Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType");

                    //(変更不可以外の変更禁止)
                    if (!param.GetEnable())
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    String item = param.GetEnumItemFromText(arg[0]);

                    // Item文字列未定義
                    if (item == null)
                    {
                        return Cmd.RET.ERR_ARG_VAL;
                    }

                    //(未表示Itemに変更禁止)
                    if (!param.IsItemVisible(int.Parse(item)))
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    param.SetText(item);

                    return Cmd.RET.OK;
                });
                AddCommand(cmd_outp_data_type);


                //============================
                // format :OUTPut:DATA:TRACking <arg>
                // <arg> : 0|OFF|1|ON
                //============================
                var cmd_out_data_trac = new CmdBase(":OUTP:DATA:TRAC" + ppgostr);
                // This header has no bound parameter. Both callbacks go through the slot's
                // ContAdjustPAM_EmphasisSetting controller, found by the name
                // AdjustPAM_EmphasisSetting plus the slot suffix, so the value lives in that
                // controller's tracking check box. OFF and ON are registered to become 0 and 1,
                // the only values the set path accepts.
                cmd_out_data_trac.AddArgConvert("OFF", "0");
                cmd_out_data_trac.AddArgConvert("ON", "1");
                cmd_out_data_trac.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    // The cast requires the controller registered under this name to be a
                    // ContAdjustPAM_EmphasisSetting. When IsEnableEmphasisSetting is false, both
                    // query and set answer ERR_COEXIST_PARAM_VAL; otherwise the query answers "1"
                    // for a checked tracking box and "0" for an unchecked one.
                    var cont = (ContAdjustPAM_EmphasisSetting)Conts.GetCont("AdjustPAM_EmphasisSetting" + ppgmodelstr);

                    if (!cont.IsEnableEmphasisSetting())
                    {
                        reply = "";
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    if (cont.CheckBoxEmphasisTracking())
                   {
                     reply = "1";
                   }
                   else
                   {
                     reply = "0";
                   }
                    return Cmd.RET.OK;
                });
                cmd_out_data_trac.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    var cont = (ContAdjustPAM_EmphasisSetting)Conts.GetCont("AdjustPAM_EmphasisSetting" + ppgmodelstr);

                    if (!cont.IsEnableEmphasisSetting())
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    // Only 0 and 1 change the check box; since OFF and ON are registered to become
                    // these digits, any other text answers ERR_ARG_VAL and leaves the box as it
                    // was.
                    if (arg[0] == "0")
                    {
                        cont.CheckBoxEmphasisTrackingsetting(false);
                    }
                    else if (arg[0] == "1")
                    {
                        cont.CheckBoxEmphasisTrackingsetting(true);
                    }
                    else
                    {
                        return Cmd.RET.ERR_ARG_VAL;
                    }
                    return Cmd.RET.OK;
                });
                AddCommand(cmd_out_data_trac);

                //============================
                // format : :OUTPut:DATA:DEFault
                //============================
                var cmd_out_data_dfa = new CmdBase(":OUTP:DATA:DEF" + ppgostr);
                // No query is attached. The set takes no arguments and runs the SetDefault
                // transaction on one Tx sub-model chosen from the slot's OutputType and
                // EnlargeEye. OutputType 0 with EnlargeEye 1 resets AdjustPAM_Tx_PAM4Middle plus
                // the suffix, while OutputType 1 resets AdjustPAM_Tx_NRZ plus the suffix whatever
                // EnlargeEye holds. Any other value answers ERR_UNKOWN and nothing is reset.
                cmd_out_data_dfa.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count() != 0)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    // ParamEnum.ToString is compared with the item index as text. The same
                    // OutputType-then-EnlargeEye choice is written out again in every amplitude,
                    // range, level and eye-amplitude callback of this loop, so a new output type
                    // or eye choice has to be added to each of them.
                    if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "0")
                    {
                        if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                        {
                            Models.GetModel("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr).ExecuteTransaction("SetDefault");
                        }
                        else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                        {
                            Models.GetModel("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr).ExecuteTransaction("SetDefault");
                        }
                        else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                        {
                            Models.GetModel("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr).ExecuteTransaction("SetDefault");
                        }
                        else
                        {
                            return Cmd.RET.ERR_UNKOWN;
                        }
                    }
                    else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                    {
                        Models.GetModel("AdjustPAM_Tx_NRZ" + ppgmodelstr).ExecuteTransaction("SetDefault");
                    }
                    else
                    {
                        return Cmd.RET.ERR_UNKOWN;
                    }
                    return Cmd.RET.OK;
                });
                AddCommand(cmd_out_data_dfa);

                //============================
                // format : :OUTPut:DATA:AMPLitude  <n>
                // <n> : %f
                //============================
                var cmd_out_data_amp = new CmdBase(":OUTP:DATA:AMPL" + ppgostr);
                // The query takes no arguments and answers TotalAmplitude of the sub-model that
                // the slot's OutputType and EnlargeEye select, so after :OUTP:DATA:TYPE NRZ the
                // same header reads the NRZ model instead of a PAM4 one. An OutputType other than
                // 0 or 1, or a PAM4 EnlargeEye outside 0 to 2, answers ERR_UNKOWN.
                cmd_out_data_amp.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count() != 0)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "0")
                    {
                        if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                        {
                            reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "TotalAmplitude").ToString();
                        }
                        else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                        {
                            reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "TotalAmplitude").ToString();
                        }
                        else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                        {
                            reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "TotalAmplitude").ToString();
                        }
                        else
                        {
                            reply = "";
                            return Cmd.RET.ERR_UNKOWN;
                        }
                    }
                    else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                    {
                        reply = Models.GetParamNum("AdjustPAM_Tx_NRZ" + ppgmodelstr, "TotalAmplitude").ToString();
                    }
                    else
                    {
                        reply = "";
                        return Cmd.RET.ERR_UNKOWN;
                    }
                    return Cmd.RET.OK;
                });
                // The set picks TotalAmplitude through the same branches as the query before it
                // looks at the enable state, so the enable check is made on the parameter of the
                // currently selected model. A false result from CheckAndSetArgValue answers
                // ERR_ARG_VAL.
                cmd_out_data_amp.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    // param is assigned on every path that reaches the enable check, because each
                    // unmatched branch returns first; the C# definite-assignment rule depends on
                    // that.
                    ParamNum param;
                    if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "0")
                    {
                        if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                        {
                            param = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "TotalAmplitude");
                        }
                        else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                        {
                            param = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "TotalAmplitude");
                        }
                        else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                        {
                            param = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "TotalAmplitude");
                        }
                        else
                        {
                            return Cmd.RET.ERR_UNKOWN;
                        }
                    }
                    else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                    {
                        param = Models.GetParamNum("AdjustPAM_Tx_NRZ" + ppgmodelstr, "TotalAmplitude");
                    }
                    else
                    {
                        return Cmd.RET.ERR_UNKOWN;
                    }

                    //(変更不可以外の変更禁止)
                    if (!param.GetEnable())
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    if (!param.CheckAndSetArgValue(arg[0]))
                    {
                        return Cmd.RET.ERR_ARG_VAL;
                    }


                    return Cmd.RET.OK;
                });
                AddCommand(cmd_out_data_amp);

                //============================
                // format : :OUTPut:DATA:AMPLitude:RANGe <n>
                // <n> : %f,%f
                //============================
                var cmd_out_data_amp_rang = new CmdBase(":OUTP:DATA:AMPL:RANG" + ppgostr);
                // Only a query callback is attached. It answers the selected sub-model's
                // TotalAmplitudeRange text with " - " replaced by a comma, so a range held as "a -
                // b" is answered as "a,b". The sub-model is chosen exactly as for :OUTP:DATA:AMPL.
                cmd_out_data_amp_rang.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count() != 0)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "0")
                    {
                        if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                        {
                            reply = Models.GetParamString("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "TotalAmplitudeRange").ToString().Replace(" - ", ",");
                        }
                        else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                        {
                            reply = Models.GetParamString("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "TotalAmplitudeRange").ToString().Replace(" - ", ",");
                        }
                        else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                        {
                            reply = Models.GetParamString("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "TotalAmplitudeRange").ToString().Replace(" - ", ",");
                        }
                        else
                        {
                            reply = "";
                            return Cmd.RET.ERR_UNKOWN;
                        }
                    }
                    else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                    {
                        reply = Models.GetParamString("AdjustPAM_Tx_NRZ" + ppgmodelstr, "TotalAmplitudeRange").ToString().Replace(" - ", ",");
                    }
                    else
                    {
                        reply = "";
                        return Cmd.RET.ERR_UNKOWN;
                    }
                    return Cmd.RET.OK;
                });
                AddCommand(cmd_out_data_amp_rang);

                //============================
                // format : :OUTPut:DATA:LEVel <n>,<arg>
                // <n> : 0|1|2|3
                // <arg> : %f
                //============================
                var cmd_out_data_lev = new CmdBase(":OUTP:DATA:LEV" + ppgostr);
                // The query takes the level number as its single argument. Here any OutputType
                // other than 1 is handled as PAM4, unlike the amplitude headers, which refuse
                // values other than 0 and 1. In NRZ only levels 0 and 1 exist and come from the
                // NRZ model, while 2 and 3 answer ERR_ARG_VAL. In PAM4 all four come from the
                // model chosen by EnlargeEye, so level 3 with EnlargeEye 2 reads Level3 of
                // AdjustPAM_Tx_PAM4Lower plus the suffix.
                cmd_out_data_lev.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 1)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    // Inside each case every path either breaks after setting reply or returns,
                    // which C# requires because a case section may not fall through to the next. A
                    // level number outside 0 to 3 reaches the default and answers ERR_ARG_VAL.
                    switch (arg[0])
                    {
                        case "0":
                            if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                            {
                                reply = Models.GetParamNum("AdjustPAM_Tx_NRZ" + ppgmodelstr, "Level0").ToString();
                                break;
                            }
                            else
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "Level0").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "Level0").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "Level0").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }
                        case "1":
                            if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                            {
                                reply = Models.GetParamNum("AdjustPAM_Tx_NRZ" + ppgmodelstr, "Level1").ToString();
                                break;
                            }
                            else
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "Level1").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "Level1").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "Level1").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }

                        case "2":
                            if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                            {
                                reply = "";
                                return Cmd.RET.ERR_ARG_VAL;
                            }
                            else
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "Level2").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "Level2").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "Level2").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }
                        case "3":
                            if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                            {
                                reply = "";
                                return Cmd.RET.ERR_ARG_VAL;
                            }
                            else
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "Level3").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "Level3").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "Level3").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }
                        default:
                            reply = "";
                            return Cmd.RET.ERR_ARG_VAL;
                    }
                    return Cmd.RET.OK;
                });
                // The set takes the level number and the value. Only levels 1 and 2 can be
                // written, and only in PAM4: in NRZ both answer ERR_ARG_VAL. Level numbers 0 and 3
                // reach the default in either mode and answer the same, so levels 0 and 3 cannot
                // be written through this header.
                cmd_out_data_lev.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count() != 2)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    ParamNum param;
                    switch (arg[0])
                    {
                        case "1":
                            if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                            {
                                return Cmd.RET.ERR_ARG_VAL;
                            }
                            else
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    param = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "Level1");
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    param = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "Level1");
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    param = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "Level1");
                                    break;
                                }
                                else
                                {
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }
                        case "2":
                            if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString() == "1")
                            {
                                return Cmd.RET.ERR_ARG_VAL;
                            }
                            else
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    param = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "Level2");
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    param = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "Level2");
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    param = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "Level2");
                                    break;
                                }
                                else
                                {
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }
                        default:
                            return Cmd.RET.ERR_ARG_VAL;
                    }

                    //(変更不可以外の変更禁止)
                    if (!param.GetEnable())
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    // The value is the second argument; the first one only chose which level
                    // parameter to write.
                    if (!param.CheckAndSetArgValue(arg[1]))
                    {
                        return Cmd.RET.ERR_ARG_VAL;
                    }

                    return Cmd.RET.OK;
                });
                AddCommand(cmd_out_data_lev);

                //============================
                // format : :OUTPut:DATA:EAMPlitude <n>
                // <n> : UPPer|MIDDle|LOWer
                // <arg> : PERCent
                //============================
                var cmd_out_data_eamp = new CmdBase(":OUTP:DATA:EAMP" + ppgostr);
                // Only a query callback is attached. The long forms UPPer, MIDDle, LOWer and
                // PERCent are registered to become UPP, MIDD, LOW and PERC, which are the only
                // forms the switch below compares.
                cmd_out_data_eamp.AddArgConvert("UPPer", "UPP");
                cmd_out_data_eamp.AddArgConvert("MIDDle", "MIDD");
                cmd_out_data_eamp.AddArgConvert("LOWer", "LOW");
                cmd_out_data_eamp.AddArgConvert("PERCent", "PERC");
                cmd_out_data_eamp.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    // One argument asks for an eye amplitude, and a second argument may ask for
                    // the rate instead; zero or more than two arguments answer ERR_ARGS_CNT.
                    if (arg.Count() != 1 && arg.Count() != 2)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    // The NRZ test compares item text, not the index: the current index string
                    // from ToString is passed to GetItemText and the result is compared with
                    // "NRZ". In that mode the eye values are refused with ERR_COEXIST_PARAM_VAL
                    // before the eye name is looked at.
                    if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").GetItemText(Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "OutputType").ToString()) == "NRZ")
                    {
                        reply = "";
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    // The eye word picks the parameter name and EnlargeEye picks the model,
                    // independently of each other: asking for MIDD while EnlargeEye is 0 reads
                    // MiddleEyeAmplitude of the PAM4Upper model. Only a second argument exactly
                    // equal to PERC selects the Rate parameter; with one argument, or any other
                    // second argument, the Amplitude parameter is answered.
                    switch (arg[0])
                    {
                        case "UPP":
                            if (arg.Count() == 2 && arg[1] == "PERC")
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "UpperEyeRate").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "UpperEyeRate").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "UpperEyeRate").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }

                            }
                            else
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "UpperEyeAmplitude").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "UpperEyeAmplitude").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "UpperEyeAmplitude").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }
                        case "MIDD":
                            if (arg.Count() == 2 && arg[1] == "PERC")
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "MiddleEyeRate").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "MiddleEyeRate").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "MiddleEyeRate").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }
                            else
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "MiddleEyeAmplitude").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "MiddleEyeAmplitude").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "MiddleEyeAmplitude").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }
                        case "LOW":
                            if (arg.Count() == 2 && arg[1] == "PERC")
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "LowerEyeRate").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "LowerEyeRate").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "LowerEyeRate").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }
                            else
                            {
                                if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "0")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Upper" + ppgmodelstr, "LowerEyeAmplitude").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "1")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle" + ppgmodelstr, "LowerEyeAmplitude").ToString();
                                    break;
                                }
                                else if (Models.GetParamEnum("AdjustPAM_Tx" + ppgmodelstr, "EnlargeEye").ToString() == "2")
                                {
                                    reply = Models.GetParamNum("AdjustPAM_Tx_PAM4Lower" + ppgmodelstr, "LowerEyeAmplitude").ToString();
                                    break;
                                }
                                else
                                {
                                    reply = "";
                                    return Cmd.RET.ERR_UNKOWN;
                                }
                            }

                        default:
                            reply = "";
                            return Cmd.RET.ERR_ARG_VAL;
                    }
                    return Cmd.RET.OK;
                });
                AddCommand(cmd_out_data_eamp);

                //============================
                // format : :OUTPut:DATA:DELay
                // <arg> : %f
                //============================
                var cmd_out_data_del = new CmdParam(":OUTP:DATA:DEL" + ppgostr, "AdjustPAM_Skew" + ppgmodelstr, "GlobalSkew");
                // Works on GlobalSkew of the slot's AdjustPAM_Skew model, with callbacks so that
                // the slot check runs before the value is read or written. The query takes no
                // arguments. The set takes one argument, refuses a disabled parameter with
                // ERR_COEXIST_PARAM_VAL and answers ERR_ARG_VAL for a value that
                // CheckAndSetArgValue rejects.
                cmd_out_data_del.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count() != 0)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    reply = Models.GetParamNum("AdjustPAM_Skew" + ppgmodelstr, "GlobalSkew").ToString();
                    return Cmd.RET.OK;
                });
                cmd_out_data_del.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count() != 1)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    var param = Models.GetParamNum("AdjustPAM_Skew" + ppgmodelstr, "GlobalSkew");

                    //(変更不可以外の変更禁止)
                    if (!param.GetEnable())
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    if (!param.CheckAndSetArgValue(arg[0]))
                    {
                        return Cmd.RET.ERR_ARG_VAL;
                    }
                    return Cmd.RET.OK;
                });
                AddCommand(cmd_out_data_del);

                //============================
                // format : :OUTPut:DATA:INTerface <n>,<arg>
                // <n> : 1|2|3
                // <arg> : 0|OFF|1|ON
                //============================
                var cmd_out_data_skew_inter = new CmdBase(":OUTP:DATA:INT" + ppgostr);
                // The first argument picks data channel 1, 2 or 3; for the set, the second is the
                // output state, with OFF and ON registered to become 0 and 1. Channel 3 is
                // accepted only while IsLinerState returns false, that is while LinearSelect is 1.
                // IsUsableSlot refuses PPG2 to PPG4 in that same state, so channel 3 can only be
                // reached through the plain and :PPG1 headers.
                cmd_out_data_skew_inter.AddArgConvert("OFF", "0");
                cmd_out_data_skew_inter.AddArgConvert("ON", "1");
                cmd_out_data_skew_inter.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count() != 1)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }


                    // A channel number outside 1 to 3 answers ERR_ARGS_CNT rather than
                    // ERR_ARG_VAL. The reply is the index text that ToString gives for the output
                    // parameter, not an ON or OFF word.
                    switch (arg[0])
                    {
                        case "1":
                            reply = Models.GetParamEnum("AdjustPAM_Skew" + ppgmodelstr, "Data1Output").ToString();
                            break;
                        case "2":
                            reply = Models.GetParamEnum("AdjustPAM_Skew" + ppgmodelstr, "Data2Output").ToString();
                            break;
                        case "3":
                            if (!IsLinerState())
                            {
                                reply = Models.GetParamEnum("AdjustPAM_Skew" + ppgmodelstr, "Data3Output").ToString();
                                break;
                            }
                            else
                            {
                                reply = "";
                                return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                            }
                        default:
                            reply = "";
                            return Cmd.RET.ERR_ARGS_CNT;
                    }

                    return Cmd.RET.OK;
                });
                cmd_out_data_skew_inter.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count() != 2)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    ParamEnum param;
                    switch (arg[0])
                    {
                        case "1":
                            param = Models.GetParamEnum("AdjustPAM_Skew" + ppgmodelstr, "Data1Output");
                            break;
                        case "2":
                            param = Models.GetParamEnum("AdjustPAM_Skew" + ppgmodelstr, "Data2Output");
                            break;
                        case "3":
                            if (!IsLinerState())
                            {
                                param = Models.GetParamEnum("AdjustPAM_Skew" + ppgmodelstr, "Data3Output");
                                break;
                            }
                            else
                            {
                                return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                            }
                        default:
                            return Cmd.RET.ERR_ARGS_CNT;
                    }

                    //(変更不可以外の変更禁止)
                    if (!param.GetEnable())
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    // The state text goes to SetText as it arrives, without the
                    // GetEnumItemFromText lookup or the visibility check used by the pattern
                    // headers.
                    param.SetText(arg[1]);

                    return Cmd.RET.OK;
                });
                AddCommand(cmd_out_data_skew_inter);

                //============================
                // format : :OUTPut:DATA:SKEW
                // <arg> : %f
                //============================
                var cmd_out_dat_skew = new CmdBase(":OUTP:DATA:SKEW" + ppgostr);
                // The query takes the channel number and answers that channel's output state and
                // skew joined by a comma, so with Data1Output at index 1 the reply for channel 1
                // is "1," followed by Data1Skew. Channel 3 follows the same LinearSelect rule as
                // :OUTP:DATA:INT, and an unknown channel answers ERR_ARGS_CNT.
                cmd_out_dat_skew.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count() != 1)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    switch (arg[0])
                    {
                        case "1":
                            reply = Models.GetParamEnum("AdjustPAM_Skew" + ppgmodelstr, "Data1Output").ToString();
                            reply = reply + ",";
                            reply = reply + Models.GetParamNum("AdjustPAM_Skew" + ppgmodelstr, "Data1Skew").ToString();
                            break;
                        case "2":
                            reply = Models.GetParamEnum("AdjustPAM_Skew" + ppgmodelstr, "Data2Output").ToString();
                            reply = reply + ",";
                            reply = reply + Models.GetParamNum("AdjustPAM_Skew" + ppgmodelstr, "Data2Skew").ToString();
                            break;
                        case "3":
                            if (!IsLinerState())
                            {
                                reply = Models.GetParamEnum("AdjustPAM_Skew" + ppgmodelstr, "Data3Output").ToString();
                                reply = reply + ",";
                                reply = reply + Models.GetParamNum("AdjustPAM_Skew" + ppgmodelstr, "Data3Skew").ToString();
                                break;
                            }
                            else
                            {
                                reply = "";
                                return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                            }

                        default:
                            reply = "";
                            return Cmd.RET.ERR_ARGS_CNT;
                    }
                    return Cmd.RET.OK;
                });
                // The set takes the channel and the new skew and writes only Data1Skew, Data2Skew
                // or Data3Skew; the output state shown in the query reply is changed through
                // :OUTP:DATA:INT instead.
                cmd_out_dat_skew.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count() != 2)
                    {
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    ParamNum param;
                    switch (arg[0])
                    {
                        case "1":
                            param = Models.GetParamNum("AdjustPAM_Skew" + ppgmodelstr, "Data1Skew");
                            break;
                        case "2":
                            param = Models.GetParamNum("AdjustPAM_Skew" + ppgmodelstr, "Data2Skew");
                            break;
                        case "3":
                            if (!IsLinerState())
                            {
                                param = Models.GetParamNum("AdjustPAM_Skew" + ppgmodelstr, "Data3Skew");
                                break;
                            }
                            else
                            {
                                return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                            }

                        default:
                            return Cmd.RET.ERR_ARGS_CNT;
                    }

                    //(変更不可以外の変更禁止)
                    if (!param.GetEnable())
                    {
                        return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                    }

                    if (!param.CheckAndSetArgValue(arg[1]))
                    {
                        return Cmd.RET.ERR_ARG_VAL;
                    }

                    return Cmd.RET.OK;
                });
                AddCommand(cmd_out_dat_skew);

                //============================
                // format :SOURce:EMPHasis:EALarm
                //============================
                var cmd_empha_eala = new CmdBase(":SOUR:EMPH:EAL" + ppgostr);
                // Only the query does work. It reads three limit-state parameters of the slot's
                // AdjustPAM_PAM4Converter model and answers PASS only when all three item texts
                // equal PASS, and L_OVER when any one differs. For example, Data1 and Data3 at
                // PASS with Data2 at any other text gives L_OVER.
                cmd_empha_eala.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count() != 0)
                    {
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                    }

                    {
                        bool flag = IsUsableSlot(ppgmodelstr);
                        if (!flag)
                        {
                            reply = "";
                            return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                        }
                    }

                    var data1 = Models.GetParamEnum("AdjustPAM_PAM4Converter" + ppgmodelstr, "Data1EmphasisOutputLimitState");
                    var data2 = Models.GetParamEnum("AdjustPAM_PAM4Converter" + ppgmodelstr, "Data2EmphasisOutputLimitState");
                    var data3 = Models.GetParamEnum("AdjustPAM_PAM4Converter" + ppgmodelstr, "Data3EmphasisOutputLimitState");

                    if (data1.GetItemText() != "PASS" || data2.GetItemText() != "PASS" || data3.GetItemText() != "PASS")
                    {
                        reply = "L_OVER";
                    }
                    else
                    {
                        reply = "PASS";
                    }
                    return Cmd.RET.OK;
                });
                // The set path answers ERR_UNSUPPORTED whatever the arguments, so this header only
                // reports.
                cmd_empha_eala.Set_SetCallBack((List<string> arg) =>
                {
                    return Cmd.RET.ERR_UNSUPPORTED;
                });
                AddCommand(cmd_empha_eala);

            }

            //============================
            // format : :INPut:CTLE:SETTing
            // <n> : DATA|XDATa
            // <arg> : 0-7
            //============================
            var cmd_inp_ctle_setting = new CmdBase(":INP:CTLE:SETT");
            // This header is not slot-aware: both callbacks act on the AdjustPAM_G0376A model with
            // no IsUsableSlot check. DATA selects CTLEGain and XDAT, the converted form of XDATa,
            // selects CTLEGainNeg; any other channel word answers ERR_ARGS_CNT. The set takes the
            // channel word and the value, refuses a disabled parameter with ERR_COEXIST_PARAM_VAL
            // and answers ERR_ARG_VAL for a value that CheckAndSetArgValue rejects.
            cmd_inp_ctle_setting.AddArgConvert("XDATa", "XDAT");
            cmd_inp_ctle_setting.Set_QueryCallBack((List<string> arg, out string reply) =>
            {
                if (arg.Count != 1)
                {
                    reply = "";
                    return Cmd.RET.ERR_ARGS_CNT;
                }

                if (arg[0] == "DATA")
                {
                    reply = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").ToString();
                }
                else if (arg[0] == "XDAT")
                {
                    reply = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGainNeg").ToString();
                }
                else
                {
                    reply = "";
                    return Cmd.RET.ERR_ARGS_CNT;
                }
                return Cmd.RET.OK;
            });
            cmd_inp_ctle_setting.Set_SetCallBack((List<string> arg) =>
            {
                if (arg.Count != 2)
                {
                    return Cmd.RET.ERR_ARGS_CNT;
                }

                ParamNum param;
                if (arg[0] == "DATA")
                {
                    param = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain");
                }
                else if (arg[0] == "XDAT")
                {
                    param = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGainNeg");
                }
                else
                {
                    return Cmd.RET.ERR_ARGS_CNT;
                }

                //(変更不可以外の変更禁止)
                if (!param.GetEnable())
                {
                    return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                }

                if (!param.CheckAndSetArgValue(arg[1]))
                {
                    return Cmd.RET.ERR_ARG_VAL;
                }


                return Cmd.RET.OK;
            });
            AddCommand(cmd_inp_ctle_setting);

            //============================
            // format : :INPut:CTLE:TRACking
            // <arg> : 0|OFF|1|ON
            //============================
            var cmd_inp_ctle_tracking = new CmdParam(":INP:CTLE:TRAC", "AdjustPAM_G0376A", "CTLETracking");
            // OFF and ON become 0 and 1 of CTLETracking. Like the other CTLE, DFF and VREF headers
            // below, this one has no slot suffix and works on AdjustPAM_G0376A only.
            cmd_inp_ctle_tracking.AddArgConvert("OFF", "0");
            cmd_inp_ctle_tracking.AddArgConvert("ON", "1");
            AddCommand(cmd_inp_ctle_tracking);

            //============================
            // format : :SENSe:ASEarch:MODE <n>
            // <n> : 0|FINE|1|COARse
            //============================
            var cmd_sens_ase_mode = new CmdParam(":SENS:ASE:MODE", "AdjustPAM_G0376A", "ShortTimeSearch");
            // FINE stores 0 of ShortTimeSearch and both COAR and COARse store 1; replies use FINE
            // and COAR, so a mode set as COARse reads back as COAR.
            cmd_sens_ase_mode.AddArgConvert("FINE", "0");
            cmd_sens_ase_mode.AddArgConvert("COAR", "1");
            cmd_sens_ase_mode.AddArgConvert("COARse", "1");
            cmd_sens_ase_mode.AddRepConvert("0", "FINE");
            cmd_sens_ase_mode.AddRepConvert("1", "COAR");
            AddCommand(cmd_sens_ase_mode);

            //============================
            // format : :SENSe:ASEarch:CTLE  <arg>
            // <arg> : 0|OFF|1|ON
            //============================
            var cmd_sens_ase_ctle = new CmdParam(":SENS:ASE:CTLE", "AdjustPAM_G0376A", "CTLEAutoSearch");
            // OFF and ON become 0 and 1 of CTLEAutoSearch here, and of DFFAutoSearch in the next
            // header.
            cmd_sens_ase_ctle.AddArgConvert("OFF", "0");
            cmd_sens_ase_ctle.AddArgConvert("ON", "1");
            AddCommand(cmd_sens_ase_ctle);

            //============================
            // format : :SENSe:ASEarch:DFF <arg>
            // <arg> : 0|OFF|1|ON
            //============================
            var cmd_sens_ase_dff = new CmdParam(":SENS:ASE:DFF", "AdjustPAM_G0376A", "DFFAutoSearch");
            cmd_sens_ase_dff.AddArgConvert("OFF", "0");
            cmd_sens_ase_dff.AddArgConvert("ON", "1");
            AddCommand(cmd_sens_ase_dff);

            //============================
            // format : :SENSe:ASEarch:STARt
            //============================
            var cmd_sens_ase_star = new CmdMeas(":SENS:ASE:STAR", "Meas_PAMAutoSearch", CmdMeas.Type.Start);
            // Start and stop are CmdMeas commands of the Start and Stop types on the
            // Meas_PAMAutoSearch measurement; progress is read back through :SENS:ASE:STAT.
            AddCommand(cmd_sens_ase_star);

            //============================
            // format : :SENSe:ASEarch:STOP
            //============================
            var cmd_sens_ase_stop = new CmdMeas(":SENS:ASE:STOP", "Meas_PAMAutoSearch", CmdMeas.Type.Stop);
            AddCommand(cmd_sens_ase_stop);

            //============================
            // format : :SENSe:ASEarch:STATe
            //============================
            var cmd_sens_ase_stat = new CmdBase(":SENS:ASE:STAT");
            cmd_sens_ase_stat.Set_QueryCallBack((List<string> arg, out string reply) =>
            {
                if (arg.Count != 0)
                {
                    reply = "";
                    return Cmd.RET.ERR_ARGS_CNT;
                }

                // RUN, the search's set-up step (SETTING) and STOPPING report "1", so a client
                // polling for "0" keeps waiting until the search or its stop has finished. Any
                // other state returns ERR_UNKOWN. The state is read through
                // Meas.GetCurrentState, which takes no measurement name.
                if (Meas.GetCurrentState() == Meas.State.MEAS_READY)
                {
                    reply = "0";
                    return Cmd.RET.OK;
                }
                else if (Meas.GetCurrentState() == Meas.State.MEAS_RUN || Meas.GetCurrentState() == Meas.State.SETTING)
                {
                    reply = "1";
                    return Cmd.RET.OK;
                }
                else if (Meas.GetCurrentState() == Meas.State.MEAS_STOPPING)
                {
                    reply = "1";
                    return Cmd.RET.OK;
                }
                else
                {
                    reply = "";
                    return Cmd.RET.ERR_UNKOWN;
                }

            });
            AddCommand(cmd_sens_ase_stat);

            //============================
            // format : :INPut:VREF:SETTing
            // <n> : UPPer|MIDDle|LOWer
            // <arg> : -1.0-1.0V
            //============================
            var cmd_inp_vref_sett = new CmdBase(":INP:VREF:SETT");
            // The three reference voltages of AdjustPAM_G0376A are addressed by UPP, MIDD or LOW,
            // with the long forms registered to become these. An unknown level word answers
            // ERR_ARGS_CNT in both query and set, and the value check itself is left to
            // CheckAndSetArgValue.
            cmd_inp_vref_sett.AddArgConvert("UPPer", "UPP");
            cmd_inp_vref_sett.AddArgConvert("MIDDle", "MIDD");
            cmd_inp_vref_sett.AddArgConvert("LOWer", "LOW");
            cmd_inp_vref_sett.Set_QueryCallBack((List<string> arg, out string reply) =>
            {
                if (arg.Count() != 1)
                {
                    reply = "";
                    return Cmd.RET.ERR_ARGS_CNT;
                }

                switch (arg[0])
                {
                    case "UPP":
                        reply = Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").ToString();
                        break;
                    case "MIDD":
                        reply = Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").ToString();
                        break;
                    case "LOW":
                        reply = Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").ToString();
                        break;
                    default:
                        reply = "";
                        return Cmd.RET.ERR_ARGS_CNT;
                }
                return Cmd.RET.OK;
            });
            cmd_inp_vref_sett.Set_SetCallBack((List<string> arg) =>
            {
                if (arg.Count() != 2)
                {
                    return Cmd.RET.ERR_ARGS_CNT;
                }

                // The null start value is never used: each case assigns param, and the default
                // returns before the enable check.
                ParamNum param = null;
                switch (arg[0])
                {
                    case "UPP":
                        param = Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt");
                        break;
                    case "MIDD":
                        param = Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt");
                        break;
                    case "LOW":
                        param = Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt");
                        break;
                    default:
                        return Cmd.RET.ERR_ARGS_CNT;
                }

                //(変更不可以外の変更禁止)
                if (!param.GetEnable())
                {
                    return Cmd.RET.ERR_COEXIST_PARAM_VAL;
                }

                if (!param.CheckAndSetArgValue(arg[1]))
                {
                    return Cmd.RET.ERR_ARG_VAL;
                }

                return Cmd.RET.OK;
            });
            AddCommand(cmd_inp_vref_sett);

            //============================
            // format : :SENSe:DECoder:SERial
            //============================
            var cmd_sens_deco_seri = new CmdBase(":SENS:DEC:SER");
            // The query takes no arguments and asks the AdjustPAM_G0376A controller, cast to
            // ContAdjustPAM_G0376A, for its serial number. The text is wrapped in double quotes,
            // so a serial ABC123 is answered as "ABC123" with the quote characters included. No
            // set callback is attached.
            cmd_sens_deco_seri.Set_QueryCallBack((List<string> arg, out string reply) =>
            {
                if (arg.Count != 0)
                {
                    reply = "";
                    return Cmd.RET.ERR_ARGS_CNT;
                }
                var cont = (ContAdjustPAM_G0376A)Conts.GetCont("AdjustPAM_G0376A");

                reply = ("\"" + cont.GetG0376ASerialNumber() + "\"");

                return Cmd.RET.OK;
            });
            AddCommand(cmd_sens_deco_seri);

            //============================
            // format : :INPut:VREF:TRACking
            // <arg> : 0|OFF|1|ON
            //============================
            var cmd_inp_vref_trac = new CmdParam(":INP:VREF:TRAC", "AdjustPAM_G0376A", "VrefTracking");
            // OFF and ON become 0 and 1 of VrefTracking.
            cmd_inp_vref_trac.AddArgConvert("OFF", "0");
            cmd_inp_vref_trac.AddArgConvert("ON", "1");
            AddCommand(cmd_inp_vref_trac);

            //============================
            // format : :INPut:DFF:SETTing
            // <arg> : 0|OFF|1|ON
            //============================
            var cmd_inp_dff = new CmdParam(":INP:DFF:SETT", "AdjustPAM_G0376A", "DFF");
            cmd_inp_dff.AddArgConvert("OFF", "0");
            cmd_inp_dff.AddArgConvert("ON", "1");
            AddCommand(cmd_inp_dff);

            //format : :INP:DATA:INT 0|SING|SINGle|1|DIFF|DIFFerential
            var cmd_inp_data_int = new CmdParam(":INP:DATA:INT", "AdjustPAM_G0376A", "Mode");
            // SING and SINGle store 0 and DIFF and DIFFerential store 1 of Mode; replies use SING
            // and DIFF.
            cmd_inp_data_int.AddArgConvert("SING", "0");
            cmd_inp_data_int.AddArgConvert("SINGle", "0");
            cmd_inp_data_int.AddArgConvert("DIFF", "1");
            cmd_inp_data_int.AddArgConvert("DIFFerential", "1");
            cmd_inp_data_int.AddRepConvert("0", "SING");
            cmd_inp_data_int.AddRepConvert("1", "DIFF");
            AddCommand(cmd_inp_data_int);

            //============================
            //format : :SENSe:MEASure:SELPpg <n>
            // <n> : 1|2|3|4
            //============================
            var cmd_sens_meas_selpgg = new CmdParam(":SENS:MEAS:SELP", "AdjustPAM_G0376A", "PairPpg");
            // PPG numbers 1 to 4 are stored as indices 0 to 3 of PairPpg and answered as 1 to 4,
            // so a stored index 0 reads back as 1.
            cmd_sens_meas_selpgg.AddArgConvert("1", "0");
            cmd_sens_meas_selpgg.AddArgConvert("2", "1");
            cmd_sens_meas_selpgg.AddArgConvert("3", "2");
            cmd_sens_meas_selpgg.AddArgConvert("4", "3");
            cmd_sens_meas_selpgg.AddArgConvert("0", "");
            cmd_sens_meas_selpgg.AddRepConvert("0", "1");
            cmd_sens_meas_selpgg.AddRepConvert("1", "2");
            cmd_sens_meas_selpgg.AddRepConvert("2", "3");
            cmd_sens_meas_selpgg.AddRepConvert("3", "4");
            AddCommand(cmd_sens_meas_selpgg);
        }
        #endregion

        #region  パブリック関数

        /// <summary>
        /// 使用可能なスロットor Linerか Check
        /// </summary>
        /// <param name="ppgmodelstr">PPGモデル文字列</param>
        /// <returns>
        /// true　使用可能
        /// false　使用不可
        /// </returns>
        public bool IsUsableSlot(String ppgmodelstr)
        {
            // An empty ppgmodelstr names the base slot, used by the plain and :PPG1 headers; it is
            // usable when SQASelectPPG of the Measure model shows any item text other than None.
            // PPG2, PPG3 and PPG4 depend in the same way on PPGSelectLinearInput34, 56 and 78
            // respectively. All four selections are read up front, even though only one decides
            // the result.
            var DataPPG = Models.GetParamEnum("Measure", "SQASelectPPG");
            var LinePPG34 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput34");
            var LinePPG56 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput56");
            var LinePPG78 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput78");
            var SelectLinerState = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
            // A non-empty slot is refused first while LinearSelect is 1: ppgmodelstr PPG3 returns
            // false even when PPGSelectLinearInput56 is set, while the empty name falls through to
            // the SQASelectPPG test.
            if (SelectLinerState.ToString() == "1" && ppgmodelstr != "")
            {
                //Combiner
                return false;
            }

            // && binds tighter than ||, so each slot name is tested only against its own
            // selection. PPG2 with PPGSelectLinearInput34 at None returns false even if the other
            // selections are set, and any name other than the four handled here, such as PPG1,
            // returns false.
            if ((ppgmodelstr == "" && DataPPG.GetItemText() != "None") || (ppgmodelstr == "PPG2" && LinePPG34.GetItemText() != "None" || ppgmodelstr == "PPG3" && LinePPG56.GetItemText() != "None" || ppgmodelstr == "PPG4" && LinePPG78.GetItemText() != "None"))
            {
                //SLOT Useable
                return true;
            }
            else
            {
                //SLOT Unuseable
                return false;
            }
        }

        /// <summary>
        /// Linerの状態(true:Liner,false:Combiner)
        /// </summary>
        public bool IsLinerState()
        {
            // Returns false only when LinearSelect is 1 and true for every other value. The
            // interface and skew headers accept channel 3 only when this returns false.
            var SelectLinerState = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
            if (SelectLinerState.ToString() == "1")
            {
                //Combiner
                return false;

            }
            else
            {
                //Liner
                return true;
            }
        }
        #endregion
    }
}

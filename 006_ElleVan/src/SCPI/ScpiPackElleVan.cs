/*
 * Registers the SCPI remote command set served by this pack. The constructor first maps short
 * keywords to their long forms with AddAbbreviation, then builds one command object per header,
 * gives it limits, argument conversions and set or query callbacks, and hands it to AddCommand. At
 * run time the callbacks read and write shared parameters kept by Models under a model name and a
 * parameter name, drive controllers obtained from Conts, and answer with CmdBase.RET codes.
 * Private helpers convert module selection items, whose text embeds No., Unit, Slot and optionally
 * Data or a PAM4/NRZ mode, to and from comma-separated numbers, validate detail-table points and
 * equipment arguments, and supply the lane hooks for the multi-lane start command.
 */
using System.Collections.Generic;

using Framework;
using static Framework.Remotes;
using Framework.Param;

using ElleVan.Controller;
using ElleVan.Model;
using ElleVan.Model.Param;
using System;
using System.IO;
using Framework.Command;

namespace ElleVan.SCPI
{
    /// <summary>
    /// All registration happens in the constructor and the class holds no fields of its own, so
    /// every callback reads live state from Models, Conts and Meas when a command arrives rather
    /// than from anything captured at construction. The helper methods are likewise stateless and
    /// only touch the parameter object passed to them or parameters fetched by name from Models.
    /// </summary>
    public class ScpiPackElleVan : ScpiPackBase

        
    {
        /// <summary>
        /// It is to initialize param from args
        /// </summary>
        #region _SetModuleParam
        private CmdBase.RET _SetModuleParam(ParamEnum param, string arg1, string arg2, string arg3)
        {
            // Scans the selection items in list order and selects the first one whose No., Unit
            // and Slot characters equal the three arguments. The value handed to SetText is the
            // item's position in the list, written as text, not the item text itself.
            // SYST:EQU:SETT uses this three-field form for the JITT and NOIS types, which have no
            // Data or mode field.
            List<ParamEnum.ITEM> param_item = param.GetItems();

            try
            {
                for (int i = 0; i <= param_item.Count - 1; i++)
                {
                    string item_text = param_item[i].ItemText.ToString();
                    // Each field is the single character directly after its label: IndexOf finds
                    // the label, the label length is skipped (3 for "No.", 4 for "Unit" and
                    // "Slot"), and Substring takes one character. For an item text containing
                    // No.2, Unit1 and Slot3 the fields are 2, 1 and 3, so arguments 2, 1, 3 select
                    // that item.
                    string data_No = item_text.Substring(item_text.IndexOf("No.") + 3, 1);
                    string data_Unit = item_text.Substring(item_text.IndexOf("Unit") + 4, 1);
                    string data_Slot = item_text.Substring(item_text.IndexOf("Slot") + 4, 1);
                    // All three comparisons are exact string comparisons against the arguments as
                    // received. The first matching item ends the search, so when two items share
                    // the same three characters only the earlier one can ever be chosen through
                    // this method.
                    if (data_No == arg1 && data_Unit == arg2 && data_Slot == arg3)
                    {
                        // The index is passed as text because the enum parameter stores its
                        // selection as a position; the string form of i, such as "4", is what
                        // SetText receives.
                        param.SetText(i.ToString()); 
                        return CmdBase.RET.OK;
                    }
                }
                // No item matched the three characters, so the selection is left untouched and INI
                // is returned for the caller to pass back as the command result.
                return CmdBase.RET.INI;
            }

            catch
            {
                // Any exception raised while cutting the item texts, for example a Substring call
                // that runs past the end of a short text, ends the search with EXEC instead of
                // letting the exception leave the callback.
                return CmdBase.RET.EXEC;
            }
        }

        /// <summary>
        /// Same search as the three-field overload with a fourth character taken after the Data
        /// label. SYST:EQU:SETT calls it for the PPG and ED types, passing the caller's Data value
        /// with five arguments or the fixed value "1" when only four arguments arrive.
        /// </summary>
        private CmdBase.RET _SetModuleParam(ParamEnum param, string arg1, string arg2, string arg3, string arg4)
        {
            List<ParamEnum.ITEM> param_item = param.GetItems();

            try
            {
                for (int i = 0; i <= param_item.Count - 1; i++)
                {
                    string item_text = param_item[i].ItemText.ToString();
                    string data_No = item_text.Substring(item_text.IndexOf("No.") + 3, 1);
                    string data_Unit = item_text.Substring(item_text.IndexOf("Unit") + 4, 1);
                    string data_Slot = item_text.Substring(item_text.IndexOf("Slot") + 4, 1);
                    // The Data field is cut the same way as the others, four characters past the
                    // start of the label, so an item text containing Data2 matches only when the
                    // fourth argument is exactly "2".
                    string data_Data = item_text.Substring(item_text.IndexOf("Data") + 4, 1);
                    // All four fields must match; the first item satisfying every comparison is
                    // selected and the loop returns immediately.
                    if (data_No == arg1 && data_Unit == arg2 && data_Slot == arg3 && data_Data == arg4)
                    {
                        param.SetText(i.ToString());
                        return CmdBase.RET.OK;
                    }
                }
                return CmdBase.RET.INI;
            }

            catch
            {
                return CmdBase.RET.EXEC;
            }
        }
         //===================pam4 module select================
         private CmdBase.RET _SetPAM4ModuleParam(ParamEnum param, string arg1, string arg2, string arg3, string arg4)
        {
            // Like the four-field search, but the fourth field is a mode word found anywhere in
            // the item text instead of a character after a label. SYST:EQU:SETT calls it for PAMP
            // and PAME, passing the caller's mode with five arguments or "NRZ" when only four
            // arrive.
            List<ParamEnum.ITEM> param_item = param.GetItems();

            try
            {
                for (int i = 0; i <= param_item.Count - 1; i++)
                {
                    string item_text = param_item[i].ItemText.ToString();
                    string data_No = item_text.Substring(item_text.IndexOf("No.") + 3, 1);
                    string data_Unit = item_text.Substring(item_text.IndexOf("Unit") + 4, 1);
                    string data_Slot = item_text.Substring(item_text.IndexOf("Slot") + 4, 1);
                    // The mode starts empty and stays empty for an item naming neither PAM4 nor
                    // NRZ, so such an item can only be chosen when the fourth argument is also
                    // empty, which _CheckEquSettingArg allows.
                    string data_Mode = "";
                    // PAM4 is tested before NRZ, so a text containing both words is treated as
                    // PAM4.
                    if (item_text.IndexOf("PAM4") != -1)
                    {
                        data_Mode = "PAM4";
                    }
                    else if(item_text.IndexOf("NRZ") != -1)
                    {
                        data_Mode = "NRZ";
                    }
                    
                    // The three position characters and the derived mode must all equal the
                    // arguments; for an item with No.1, Unit2, Slot3 and PAM4, the arguments 1, 2,
                    // 3, PAM4 select it and 1, 2, 3, NRZ do not.
                    if (data_No == arg1 && data_Unit == arg2 && data_Slot == arg3 && data_Mode == arg4)
                    {
                        param.SetText(i.ToString());
                        return CmdBase.RET.OK;
                    }
                }
                // No item matched, so INI is returned and the current selection stays in place.
                return CmdBase.RET.INI;
            }

            catch
            {
                // An exception while parsing an item text is reported as EXEC, as in the other
                // search helpers.
                return CmdBase.RET.EXEC;
            }
        }
        #endregion


        #region _GetModuleParam
        /// <summary>
        /// Reverse of _SetModuleParam for the item currently selected: it reads the selected item's
        /// text and rebuilds the comma-separated numbers a client would send to select it.
        /// SYST:EQU:SETT uses it to answer queries for the PPG, ED, JITT and NOIS types.
        /// </summary>
        private string _GetModuleParam(ParamEnum param)
        {
            string item_text = param.GetItemText();
            // The None item carries no numbers, so it is reported as 0,0,0, which lets a client
            // tell that nothing is selected without a separate status value.
            if (item_text == "None")
            {
                return "0,0,0";
            }
            else
            {
                // The three position characters are cut exactly as in the setter, one character
                // after each label.
                string data_No = item_text.Substring(item_text.IndexOf("No.") + 3, 1);
                string data_Unit = item_text.Substring(item_text.IndexOf("Unit") + 4, 1);
                string data_Slot = item_text.Substring(item_text.IndexOf("Slot") + 4, 1);

                // The Data field is added only when the selected text contains the word Data, so
                // the reply has three or four numbers depending on the item.
                if (item_text.Contains("Data"))
                {
                    string data_Data = item_text.Substring(item_text.IndexOf("Data") + 4, 1);
                    // Example: a selected text containing No.1, Unit2, Slot3 and Data4 gives
                    // 1,2,3,4; the same text without the Data part gives 1,2,3.
                    return data_No + "," + data_Unit + "," + data_Slot + "," + data_Data;
                }

                return data_No + "," + data_Unit + "," + data_Slot;
            }

        }

        //================================
        private string _GetPAM4ModuleParam(ParamEnum param)
        {
            // Reports the current selection in the form used by the PAMP and PAME query types,
            // adding the mode word after the three position numbers.
            string item_text = param.GetItemText();
            // None is reported as 0,0,0, the same as in _GetModuleParam.
            if (item_text == "None")
            {
                return "0,0,0";
            }
            else
            {
                string data_No = item_text.Substring(item_text.IndexOf("No.") + 3, 1);
                string data_Unit = item_text.Substring(item_text.IndexOf("Unit") + 4, 1);
                string data_Slot = item_text.Substring(item_text.IndexOf("Slot") + 4, 1);

                // The Data test comes first: an item containing Data belongs to the PPG/ED form
                // and is reported as 0,0,0 here, the same as None, even if it also names a mode.
                if (item_text.Contains("Data"))
                {
                    return "0,0,0";
                }
                else if (item_text.Contains("PAM4"))
                {
                    // Example: a selected text with No.1, Unit2, Slot3 and PAM4 is reported as
                    // 1,2,3,PAM4.
                    return data_No + "," + data_Unit + "," + data_Slot + ",PAM4";
                }
                else if (item_text.Contains("NRZ"))
                {
                    return data_No + "," + data_Unit + "," + data_Slot + ",NRZ";
                }
                // An item with neither Data nor a mode word falls back to the plain three-number
                // form.
                return data_No + "," + data_Unit + "," + data_Slot;
            }
        }
        #endregion
        private string _GetAllModuleParam(ParamEnum param)
        {
            // Lists every selectable module for a type rather than the current one, each as a
            // quoted group. SYST:EQU:SETT:MOD uses it for the PPG, ED, JITT and NOIS types.
            List<ParamEnum.ITEM> param_item = param.GetItems();
            string result_Text = "";

            // A list holding only one item has nothing after position 0 to report, so 0,0,0 is
            // returned, the same answer given when None is selected.
            if (param_item.Count == 1)
            {
                result_Text = "0,0,0";
                return result_Text;
            }

            // The loop starts at 1, so the first item is never listed; each later item becomes one
            // quoted group.
            for (int i = 1; i <= param_item.Count - 1; i++)
            {
                string item_text = param_item[i].ItemText.ToString();
                string data_No = item_text.Substring(item_text.IndexOf("No.") + 3, 1);
                string data_Unit = item_text.Substring(item_text.IndexOf("Unit") + 4, 1);
                string data_Slot = item_text.Substring(item_text.IndexOf("Slot") + 4, 1);
                if (item_text.Contains("Data")) 
                {
                    string data_Data = item_text.Substring(item_text.IndexOf("Data") + 4, 1);
                    // An item with a Data field gives four numbers in its group, others give
                    // three. Example: two items, one with No.1 Unit2 Slot3 Data4 and one with No.1
                    // Unit2 Slot4, give "1,2,3,4","1,2,4".
                    result_Text = result_Text + "\"" + data_No + "," + data_Unit + "," + data_Slot + "," + data_Data + "\"";
                }
                else
                {
                    result_Text = result_Text + "\"" + data_No + "," + data_Unit + "," + data_Slot + "\"";
                }
                // A comma is written between groups but not after the last one.
                if (i != param_item.Count - 1)
                {
                    result_Text = result_Text + ",";
                }

            }
            return result_Text;
        }

        private string _GetPAM4AllModuleParam(ParamEnum param)
        {
            // Lists the modules offered for the PAMP and PAME types. Items are first filtered to
            // those whose text mentions None, PAM4 or NRZ, so Data-style entries never appear in
            // this reply.
            List<ParamEnum.ITEM> param_item = param.GetItems();
            List<ParamEnum.ITEM> temp_param_item = new List<ParamEnum.ITEM>();
            foreach (ParamEnum.ITEM item in param_item)
            {
                if (item.ItemText.ToString().Contains("None") || item.ItemText.ToString().Contains("PAM4") || item.ItemText.ToString().Contains("NRZ"))
                {
                    
                    // The filtered list keeps the original item order.
                    temp_param_item.Add(item);
                
                }
            }
            
            string result_Text = "";

            // Exactly one entry survived the filter, so there is nothing after position 0 to list
            // and 0,0,0 is returned. With no survivors at all, the loop below does not run and the
            // reply is empty.
            if (temp_param_item.Count == 1)
            {
                result_Text = "0,0,0";
                return result_Text;
            }
            // Position 0 of the filtered list is skipped, matching _GetAllModuleParam; each later
            // entry becomes a quoted group ending in its mode word.
            for (int i = 1; i <= temp_param_item.Count - 1; i++)
            {
                string item_text = temp_param_item[i].ItemText.ToString();
                string data_No = item_text.Substring(item_text.IndexOf("No.") + 3, 1);
                string data_Unit = item_text.Substring(item_text.IndexOf("Unit") + 4, 1);
                string data_Slot = item_text.Substring(item_text.IndexOf("Slot") + 4, 1);
                
                if (item_text.Contains("PAM4"))
                {
                    // Example: a surviving item with No.1, Unit2, Slot3 and PAM4 adds
                    // "1,2,3,PAM4"; an NRZ item adds the same shape with NRZ.
                    result_Text = result_Text + "\"" + data_No + "," + data_Unit + "," + data_Slot + ",PAM4\"";
                }
                else if (item_text.Contains("NRZ"))
                {
                    result_Text = result_Text + "\"" + data_No + "," + data_Unit + "," + data_Slot + ",NRZ\"";
                }
                // Groups are separated by commas, with none after the last.
                if (i != temp_param_item.Count - 1)
                {
                    result_Text = result_Text + ",";
                }

            }
            return result_Text;
        }

        /// <summary>
        /// Shared tail for numeric set callbacks. A disabled parameter gives BADCONDITION before
        /// the value is examined at all; otherwise CheckAndSetArgValue validates and stores in one
        /// call, and its false return is reported as INI.
        /// </summary>
        private CmdBase.RET _CheckEnableAndSetValue(ParamNum param, string arg)
        {
            if (param.GetEnable() == false)
            {
                return CmdBase.RET.BADCONDITION;
            }

            if (param.CheckAndSetArgValue(arg) == false)
            {
                return CmdBase.RET.INI;
            }

            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Builds the whole command table. The key goes to ScpiPackBase; abbreviations are
        /// registered first, then each block creates, configures and adds one command object. The
        /// blocks are wrapped in their own braces so each can reuse the local name cmd without
        /// clashing.
        /// </summary>
        public ScpiPackElleVan(string key)
            : base(key)
        {
            #region define abbreviation
            // Each call pairs the short form with the long form, following the SCPI rule that a
            // header keyword may be sent as either; the upper-case part of the long form is the
            // short form.
            base.AddAbbreviation("SYST", "SYSTem");
            base.AddAbbreviation("MMEM", "MMEMory");

            // Equipment Set : Combination
            base.AddAbbreviation("ECOM", "ECOMbination");

            // Equipment Set : Setting
            base.AddAbbreviation("EQU", "EQUipment");
            base.AddAbbreviation("STOR", "STORe");
            base.AddAbbreviation("REC", "RECall");
            base.AddAbbreviation("STAR", "STARt");
            base.AddAbbreviation("CONN", "CONNect");
            base.AddAbbreviation("DCON", "DCONnect");
            base.AddAbbreviation("SEL", "SELect");
            base.AddAbbreviation("SETT", "SETTing");

            // Keywords for the source, output, sense, jitter and measurement headers built below
            // and for their argument forms.
            base.AddAbbreviation("SOUR", "SOURce");
            base.AddAbbreviation("OUTP", "OUTPut");
            base.AddAbbreviation("SENS", "SENSe");
            base.AddAbbreviation("JITT", "JITTer");
            base.AddAbbreviation("CLOC", "CLOCk");
            base.AddAbbreviation("MEAS", "MEASure");
            base.AddAbbreviation("AMPL", "AMPLitude");
            base.AddAbbreviation("MON", "MONitor");
            base.AddAbbreviation("FILT", "FILTer");
            base.AddAbbreviation("HPF", "HPFilter");
            base.AddAbbreviation("LPF", "LPFilter");
            base.AddAbbreviation("LFAM", "LFAMplitude");
            base.AddAbbreviation("HFAM", "HFAMplitude");
            base.AddAbbreviation("PSAM", "PSAMplitude");
            base.AddAbbreviation("FREQ", "FREQuency");
            base.AddAbbreviation("BITR", "BITRate");
            base.AddAbbreviation("LPF", "LPFilter");
            base.AddAbbreviation("DEV", "DEViation");
            base.AddAbbreviation("EXTJ", "EXTJitter");
            base.AddAbbreviation("ENAB", "ENABle");
            base.AddAbbreviation("JOV", "JOVerload");
            base.AddAbbreviation("EMPH", "EMPHasis");
            base.AddAbbreviation("PRES", "PRESet");
            

            // Cursor, eye and pattern keywords.
            base.AddAbbreviation("CURS1", "CURSor1");
            base.AddAbbreviation("CURS2", "CURSor2");
            base.AddAbbreviation("EAMP", "EAMPlitude");
            base.AddAbbreviation("EADD", "EADDition");
            base.AddAbbreviation("PATT", "PATTern");
          
            
            // Keywords for table editing and input interface headers such as SENS:JITT:TABL:DEL
            // and INP:CLOC:SEL.
            base.AddAbbreviation("VAR", "VARiation");
            base.AddAbbreviation("TABL", "TABLe");
            base.AddAbbreviation("DEL", "DELete");
            base.AddAbbreviation("ADEL", "ADELete");
            base.AddAbbreviation("INP", "INPut");
            base.AddAbbreviation("INT", "INTerface");
            base.AddAbbreviation("DEL", "DELay");
            base.AddAbbreviation("ORD", "ORDer");
            base.AddAbbreviation("IND", "INDex");


            // Equipment Set : BERC Measurement
            base.AddAbbreviation("BERC", "BERCond");
            base.AddAbbreviation("WTIM", "WTIMe");//SENS:BERC?
            base.AddAbbreviation("STIM", "STIMe");//SENS:BERC?
            base.AddAbbreviation("GTIM", "GTIMe");//SENS:BERC?
            base.AddAbbreviation("ASE", "ASEarch");//SENS:BERC?
            base.AddAbbreviation("EAL", "EALarm");//SENS:BERC?
            base.AddAbbreviation("ASTR", "ASTRt");//SENS:BERC?
            base.AddAbbreviation("THR", "THReshold");//SENS:BERC?
            base.AddAbbreviation("SEAR", "SEARch");//SENS:BERC?
            base.AddAbbreviation("RES", "RESolution");//SENS:BERC?
            base.AddAbbreviation("SSET", "SSETting");//SENS:BERC?
            base.AddAbbreviation("CALC", "CALCulate");//CALC:RES?
            base.AddAbbreviation("STAT", "STATe");//CALC:RES?
            base.AddAbbreviation("STAT", "STATus");//
            base.AddAbbreviation("RES", "RESult");//CALC:RES?
            base.AddAbbreviation("SEQ", "SEQuence");//SENS:MEAS:BERC:SEQ
            

            // Equipment Set : Table Results
            base.AddAbbreviation("TABL", "TABLedata");//SENS:MEAS:TABL
            base.AddAbbreviation("SAV", "SAVe");//SENS:MEAS:TABL
            base.AddAbbreviation("SYSC", "SYSCond");//SENS:MEAS:TABL
            base.AddAbbreviation("MOD", "MODule");//
            base.AddAbbreviation("DISP", "DISPlay");

            base.AddAbbreviation("CHAN", "CHANge");//SYST:MMEM:RES
            base.AddAbbreviation("INP", "INPut");//SENS:CLOC:INP
            base.AddAbbreviation("SEL", "SELection");//SENS:CLOC:INP
            
            base.AddAbbreviation("INIT", "INITialize");//SENS:CLOC:INP
            base.AddAbbreviation("RAT", "RATiosetting");//SENS:MEAS:BERC:RAT
            base.AddAbbreviation("EST", "ESTimate");//SENS:MEAS:BERC:RAT
            base.AddAbbreviation("ERAT", "ERATe");//SENS:MEAS:BERC:ERAT
            base.AddAbbreviation("EMON", "EMONitor");//SENS:MEAS:BERC:ERAT
            base.AddAbbreviation("ADJ", "ADJust");//SENS:MEAS:BERC:ERAT

            base.AddAbbreviation("MTYP", "MTYPe");
            base.AddAbbreviation("INT", "INTerface");
            base.AddAbbreviation("MAN", "MANual");
            base.AddAbbreviation("XDAT", "XDATa");
            base.AddAbbreviation("TARG", "TARGet");
            base.AddAbbreviation("SST", "SSTep");
            base.AddAbbreviation("TOZ", "TOZero");
            base.AddAbbreviation("FIRS", "FIRStvalue");
            base.AddAbbreviation("MAXP", "MAXPass");
            base.AddAbbreviation("MINF", "MINFail");
            base.AddAbbreviation("DET", "DETail");

            base.AddAbbreviation("COMM", "COMMent");//SENS:MEAS:BERC:PATT
            // SALL and UALL have no optional lower-case part, so their short and long forms are
            // the same text.
            base.AddAbbreviation("SALL", "SALL");//SENS:MEAS:BERC:PATT
            base.AddAbbreviation("UALL", "UALL");//SENS:MEAS:BERC:PATT
            base.AddAbbreviation("CHEC", "CHECk");//SENS:MEAS:BERC:PATT
            base.AddAbbreviation("RANG", "RANGe");//SENS:MEAS:BERC:PATT
            // JSTE is the keyword used by the SOUR:OUTP:DATA:JSTE command at the end of the
            // constructor.
            base.AddAbbreviation("JSTE", "JSTEp");
            #endregion define abbreviation



            

            #region Command Addition
            //jitter tolerance
            //SENS:JITT:TABL
            //SENS:JITT:TABL:IND
            //SENS:JITT:TABL:FREQ
            //SENS:JITT:TABL:ADD
            //SENS:JITT:TABL:DEL
            //SENS:JITT:TABL:ADEL
            //SENS:JITT:TABL:SALL
            //SENS:JITT:TABL:UALL
            //SENS:JITT:TABL:CHEC
            //SENS:MEAS:JITT:STAR
            //SENS:MEAS:JITT:STOP
            //SENS:MEAS:JITT:STAT
            //CALC:RES:STAT
            //CALC:RES:MAXP
            //CALC:RES:MINF
            //CALC:RES:DET
            //CALC:RES:DATA

            #region SYST:MMEM:SETT:STOR
            {
                // Saves all model settings to an XML file. The single argument must be a quoted
                // path; the quotes are removed and .xml is appended, so the argument "dir\\setup"
                // is written as dir\\setup.xml.
                CmdBase cmd = new CmdBase(":SYST:MMEM:SETT:STOR");
                // Link and equipment-setting limits are attached to the command object; how they
                // gate execution is decided by CmdBase, not by this callback.
                cmd.SetLinkLimit(
                    CmdBase.L_LIM.Connect,
                    CmdBase.L_LIM.Disconnect);
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting);
                // Case sensitivity is set to 0 on this command and on the other commands here
                // whose argument is a path or free text.
                cmd.SetCaseSensitive(0);

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    // Exactly one argument is required; any other count gives ARGCOUNT before the
                    // path is looked at.
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // Both ends must be double quotes; an unquoted path is refused with INI.
                    if (arg[0].StartsWith("\"") == false ||
                        arg[0].EndsWith("\"") == false)
                    {
                        return CmdBase.RET.INI;
                    }

                    // Replace removes every double quote, including any inside the name, not only
                    // the two at the ends.
                    string fname = arg[0].Replace("\"", "");
                    string dname = null;
                    // The directory part is everything before the last backslash; it is created
                    // before saving so the file can be written into a folder that does not exist
                    // yet.
                    if (fname.LastIndexOf("\\") != -1)
                    {
                        dname = fname.Remove(fname.LastIndexOf("\\"));
                    }

                    if(File.Exists(dname) == false)
                    {
                        try
                        {
                            Directory.CreateDirectory(dname);
                        }
                        catch
                        {
                            return CmdBase.RET.INI;
                        }
                    }

                    // Save reports its own failures with false, and any exception it throws is
                    // also caught; both become INI so the client sees a single error code for a
                    // failed store.
                    try
                    {
                        bool ret = Models.Save(fname + ".xml");
						if (ret == false) {
							return CmdBase.RET.INI;
						}
                        return CmdBase.RET.OK;
                    }
                    catch
                    {
                        return CmdBase.RET.INI;
                    }

                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:MMEM:SETT:REC
            {
                // Loads settings from the quoted path with .xml appended, mirroring the store
                // command, so a name stored as "dir\\setup" is recalled with the same argument.
                CmdBase cmd = new CmdBase(":SYST:MMEM:SETT:REC");
                cmd.SetLinkLimit(
                    CmdBase.L_LIM.Connect,
                    CmdBase.L_LIM.Disconnect);
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting);
                cmd.SetCaseSensitive(0);

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    if (arg[0].StartsWith("\"") == false ||
                        arg[0].EndsWith("\"") == false)
                    {
                        return CmdBase.RET.INI;
                    }

                    // The same quote stripping as the store command is applied before the
                    // extension is added.
                    string fname = arg[0].Replace("\"", "");
                    // A false return from Load gives INI; unlike the store command, this callback
                    // does not catch exceptions from Load.
                    bool ret = Models.Load(fname + ".xml");
                    if (ret == false)
                    {
                        return CmdBase.RET.INI;
                    }
                    return CmdBase.RET.OK;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:MEAS:INIT
            {
                // Resets every parameter through Models.InitAllParams.
                CmdBase cmd = new CmdBase(":SYST:MEAS:INIT");
                cmd.SetLinkLimit(
                    CmdBase.L_LIM.Connect,
                    CmdBase.L_LIM.Disconnect);
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting);
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    // The connection state is checked before the argument count:
                    // GetConnectOrDisconnect returning false gives BADCONDITION, so the reset only
                    // runs while connected.
                    if (Models.GetConnectOrDisconnect() == false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    if (arg.Count != 0)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    Models.InitAllParams();
                    return CmdBase.RET.OK;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:MEAS:EXIT
            {
                // Uses CmdConnect instead of CmdBase and has no extra limits; with no arguments it
                // asks Models to stop the plug-in and returns OK without waiting.
                CmdConnect cmd = new CmdConnect(":SYST:MEAS:EXIT");
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 0)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    Models.RequestStopPlugIn();
                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion
            #region CALC:RES:EMON
            {
                // Query-only report of the LoopbackMonitor text kept in the StateCylatro model.
                CmdBase cmd = new CmdBase(":CALC:RES:EMON");

                // Only a query limit is set, and no set callback is attached to this command.
                cmd.SetLinkLimitToQuery(
                    CmdBase.L_LIM.ConnectDUT);

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    ParamString param = Models.GetParamString("StateCylatro", "LoopbackMonitor");
                    // The stored text is returned wrapped in double quotes so it reaches the
                    // client as one SCPI string.
                    reply = "\"" + param.ToString() + "\"";
                    return CmdBase.RET.OK;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:EQU:ADJ
            {
                // Turns adjust mode on or off and reports it as 1 or 0.
                CmdBase cmd = new CmdBase(":SYST:EQU:ADJ");

                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting);
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);

                // SetAdjustingAccept(true) appears only on this command among those registered
                // here.
                cmd.SetAdjustingAccept(true);

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    // The query reply follows GetAdjustMode directly: 1 when the mode is on, 0
                    // when it is off.
                    if (Models.GetAdjustMode())
                    {
                        reply = "1";
                        return CmdBase.RET.OK;
                    }
                    else
                    {
                        reply = "0";
                        return CmdBase.RET.OK;
                    }
                });

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    // OFF is compared as a word as well as 0, since this command registers no
                    // argument conversions.
                    if (arg[0] == "0" || arg[0] == "OFF")
                    {
                        // The model is changed and the controller told to hide only on a real
                        // change, so sending OFF while already off still returns OK without side
                        // effects.
                        if (Models.GetAdjustMode())
                        {
                            Models.SetAdjustMode(false);
                            Conts.HideAdujustingSQA();
                        }
                        return CmdBase.RET.OK;
                    }
                    else if (arg[0] == "1" || arg[0] == "ON")
                    {
                        // Turning adjust mode on is refused with BADCONDITION while Meas still
                        // reports a remaining task.
                        if (Meas.isTaskRemain())
                        {
                            return CmdBase.RET.BADCONDITION;
                        }
                        else
                        {
                            // Setting and showing happen only when the mode was off, so a repeated
                            // ON is harmless.
                            if(Models.GetAdjustMode() == false)
                            {
                                Models.SetAdjustMode(true);
                                Conts.ShowAdujustingSQA();
                            }
                            return CmdBase.RET.OK;
                        }
                    }
                    else
                    {
                        // Any argument other than 0, 1, OFF or ON gives INI.
                        return CmdBase.RET.INI;
                    }

                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:EQU:SEAR:SETT
            {
                // Reads or sets which module is selected for search units 1 to 3, held in
                // SQASelectUnit1, SQASelectUnit2 and SQASelectUnit3 of the Measure model.
                CmdConnect cmd = new CmdConnect(":SYST:EQU:SEAR:SETT");

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    // The query takes exactly one argument: a unit number or the word LIST.
                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    // The unit number is matched as text against 1, 2 and 3, so only those exact
                    // strings are accepted; the reply is that unit's selected item text.
                    for (int i = 1; i <= 3; i++)
                    {
                        if (arg[0] == i.ToString())
                        {
                            ParamEnum param = Models.GetParamEnum("Measure", "SQASelectUnit" + i);
                            reply = param.GetItemText();
                            return CmdBase.RET.OK;
                        }
                    }
                    // LIST returns the item texts of SQASelectUnit1 as a single quoted,
                    // comma-separated string; items A and B would be returned as "A,B" including
                    // the quotes.
                    if (arg[0] == "LIST")
                    {
                        List<ParamEnum.ITEM> items = Models.GetParamEnum("Measure", "SQASelectUnit1").GetItems();
                        reply = "\"";
                        // All but the last item get a trailing comma, and the last item closes the
                        // quote.
                        for(int i = 0; i < items.Count -1; i++)
                        {
                            reply += items[i].ItemText + ",";
                        }
                        reply += items[items.Count -1].ItemText +"\"";

                        return CmdBase.RET.OK;
                    }
                    // Neither a unit number nor LIST gives INI.
                    reply = "";
                    return CmdBase.RET.INI;
                });

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    // The set form takes the item text first and the unit number second.
                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    for (int i = 1; i <= 3; i++)
                    {
                        if (arg[1] == i.ToString())
                        {
                            ParamEnum param = Models.GetParamEnum("Measure", "SQASelectUnit" + i);
                            // A disabled unit selection gives BADCONDITION before the text is
                            // looked up.
                            if (param.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }

                            // The text is looked up among the unit's items; null means no item has
                            // that text and gives INI.
                            string item_index = param.GetItemIndexFromItemText(arg[0]);
                            if (item_index == null)
                            {
                                return CmdBase.RET.INI;
                            }

                            // The index found by the lookup is stored, not the text.
                            param.SetText(item_index);
                            return CmdBase.RET.OK;
                        }
                    }
                    // A unit number outside 1 to 3 gives INI.
                    return CmdBase.RET.INI;

                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:EQU:SEAR:STAR
            {
                // Runs the module search while disconnected, then refreshes the selection combo
                // box and switches the view to the connection screen.
                CmdConnect cmd = new CmdConnect(":SYST:EQU:SEAR:STAR");
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 0)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // Searching is refused with BADCONDITION while connected.
                    if (Models.GetConnectOrDisconnect() == true)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }

                    ContMeasure cont = (ContMeasure)Conts.GetCont("Measure");
                    ModelBase model = Models.GetModel("Measure");

                    // A RemoteException is rethrown unchanged, so the command fails with it and
                    // the view switch below is skipped; other exceptions are not caught here
                    // either.
                    try
                    {
                        model.ExecuteTransaction("SearchFunction");
                        cont.UpdateSelectModuleCombobox();
                    }
                    catch (RemoteException)
                    {
                        throw;
                    }
                    // The view changes only after the search transaction and the combo box update
                    // have both completed.
                    cont.ChangeViewToConnection();
                    return CmdBase.RET.OK;

                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:EQU:CONN
            {
                // Connects to the selected modules through the Measure model's ConnectFunction
                // transaction.
                CmdConnect cmd = new CmdConnect(":SYST:EQU:CONN");
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 0)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // Connecting while already connected gives BADCONDITION.
                    if (Models.GetConnectOrDisconnect() == true)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }

                    ContMeasure cont = (ContMeasure)Conts.GetCont("Measure");
                    // While the controller's search button reads Search Start, the connect is
                    // refused with BADCONDITION.
                    if (cont.GetSearchButtonText() == "Search Start")
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    try
                    {
                        ModelMeasure model = (ModelMeasure)Models.GetModel("Measure");
						// The application type taken from the Measure controller is stored on the
						// model before the connect transaction runs, so the transaction sees it.
						model.StoreApplicationType(((ContMeasure)Conts.GetCont("Measure")).GetUCntlName ());
                        model.ExecuteTransaction("ConnectFunction");
                    }
                    catch (Models.ModuleManager.ModuleNotSelectedException)
                    {
                        return CmdBase.RET.EXEC;
                    }
                    catch (Models.ModuleManager.ModuleBadConditionException)
                    {
                        Models.GetModel("Measure").ExecuteTransaction("DisconnectFunction");
                        return CmdBase.RET.EXEC;
                    }
                    catch (RemoteException)
                    {
                        Models.SetConnectOrDisconnect(false);
                        Models.GetModel("Measure").ExecuteTransaction("DisconnectFunction");
                        return CmdBase.RET.EXEC;
                    }

                    return CmdBase.RET.OK;

                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:EQU:DCON
            {
                // Disconnects through the Measure model's DisconnectFunction transaction.
                CmdConnect cmd = new CmdConnect(":SYST:EQU:DCON");
                cmd.SetLinkLimit(
                    CmdBase.L_LIM.Connect,
                    CmdBase.L_LIM.Disconnect);
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting);
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 0)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // Already disconnected gives EXEC here, while the other connection commands
                    // report a wrong connection state with BADCONDITION.
                    if (Models.GetConnectOrDisconnect() == false)
                    {
                        return CmdBase.RET.EXEC;
                    }
                    Models.GetModel("Measure").ExecuteTransaction("DisconnectFunction");
                    return CmdBase.RET.OK;

                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:EQU:ECOM
            {
                // Reads or sets the Combination switch of the Measure model. The conversions let
                // ON and OFF arrive as 1 and 0; the words are still compared below as well.
                CmdConnect cmd = new CmdConnect(":SYST:EQU:ECOM");
                cmd.AddArgConvert("OFF", "0");
                cmd.AddArgConvert("ON", "1");

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    // The query takes no argument and returns the parameter's text form unchanged;
                    // any argument gives ARGCOUNT.
                    if (arg.Count == 0)
                    {
                        reply = ((ParamEnum)Models.GetParamEnum("Measure", "Combination")).ToString();
                        return CmdBase.RET.OK;
                    }
                    reply = "";
                    return CmdBase.RET.ARGCOUNT;
                });

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // Changing the combination is only allowed while disconnected; otherwise
                    // BADCONDITION.
                    if (Models.GetConnectOrDisconnect() != false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    // Always true here after the count check above, so the final ARGCOUNT return
                    // below is not reached.
                    if (arg.Count == 1)
                    {

                        ParamEnum param = Models.GetParamEnum("Measure", "Combination");
                        // A disabled Combination parameter gives BADCONDITION.
                        if (param.GetEnable() == false)
                        {
                            return CmdBase.RET.BADCONDITION;
                        }

                        // 1 or ON stores 1, 0 or OFF stores 0, anything else gives INI.
                        if (arg[0] == "1" || arg[0] == "ON")
                        {
                            param.SetText("1");
                        }
                        else if (arg[0] == "0" || arg[0] == "OFF")
                        {
                            param.SetText("0");
                        }
                        else
                        {
                            return CmdBase.RET.INI;
                        }
                        return CmdBase.RET.OK;
                    }
                    return CmdBase.RET.ARGCOUNT;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:EQU:SEAR:ENAB
            {
                // Reads or sets the search enable flags SQASearchEnable1 to SQASearchEnable3 of
                // the Measure model; ON and OFF arrive as 1 and 0.
                CmdConnect cmd = new CmdConnect(":SYST:EQU:SEAR:ENAB");
                cmd.AddArgConvert("OFF", "0");
                cmd.AddArgConvert("ON", "1");

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    // A query without an argument reports unit 1.
                    if (arg.Count == 0)
                    {
                        reply = ((ParamNum)Models.GetParamNum("Measure", "SQASearchEnable1")).ToString();
                        return CmdBase.RET.OK;
                    }

                    // With one argument the query reports the unit named, 1 to 3; any other unit
                    // gives INI and more arguments give ARGCOUNT.
                    if (arg.Count == 1)
                    {
                        for (int i = 1; i <= 3; i++)
                        {
                            if (arg[0] == i.ToString())
                            {
                                reply = ((ParamNum)Models.GetParamNum("Measure", "SQASearchEnable" + i.ToString())).ToString();
                                return CmdBase.RET.OK;
                            }
                        }
                        reply = "";
                        return CmdBase.RET.INI;
                    }
                    reply = "";
                    return CmdBase.RET.ARGCOUNT;
                });

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    // The set form takes either the value alone or the value followed by a unit
                    // number.
                    if (arg.Count != 1 && arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // Changing an enable flag is only allowed while disconnected.
                    if (Models.GetConnectOrDisconnect() != false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    // With only a value, unit 1 is the target; a disabled parameter gives
                    // BADCONDITION and a rejected value gives INI.
                    if (arg.Count == 1)
                    {
                        ParamNum param = Models.GetParamNum("Measure", "SQASearchEnable1");
                        if (param.GetEnable() == false)
                        {
                            return CmdBase.RET.BADCONDITION;
                        }

                        if (param.CheckAndSetArgValue(arg[0]) == false)
                        {
                            return CmdBase.RET.INI;
                        }
                        return CmdBase.RET.OK;
                    }
                    else if (arg.Count == 2)
                    {

                        // With a value and a unit number, the number picks the unit; the value
                        // checks are the same as for the single-argument form.
                        for (int i = 1; i <= 3; i++)
                        {
                            if (arg[1] == i.ToString())
                            {
                                ParamNum param = Models.GetParamNum("Measure", "SQASearchEnable" + i.ToString());
                                if (param.GetEnable() == false)
                                {
                                    return CmdBase.RET.BADCONDITION;
                                }

                                if (param.CheckAndSetArgValue(arg[0]) == false)
                                {
                                    return CmdBase.RET.INI;
                                }
                                return CmdBase.RET.OK;
                            }
                        }

                        // A unit number outside 1 to 3 gives INI.
                        return CmdBase.RET.INI;
                    }

                    return CmdBase.RET.ARGCOUNT;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:EQU:SETT
            {
                // Chooses the modules for the equipment setup. Long type words are converted to
                // four-letter forms (JITTer to JITT, NOISe to NOIS, PAMPpg to PAMP, PAMEd to PAME)
                // before the callbacks see them.
                CmdConnect cmd = new CmdConnect(":SYST:EQU:SETT");
                cmd.AddArgConvert("JITTer", "JITT");
                cmd.AddArgConvert("NOISe", "NOIS");
                cmd.AddArgConvert("PAMPpg", "PAMP");
                cmd.AddArgConvert("PAMEd", "PAME");

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    ModelBase model = Models.GetModel("Measure");
                    CmdBase.RET ret = CmdBase.RET.OK;

                    // Module selection is refused with BADCONDITION while connected, whatever the
                    // arguments.
                    if (Models.GetConnectOrDisconnect() != false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    // Five arguments are type, No., Unit, Slot and a fifth value that is a Data
                    // digit for PPG and ED or a mode word for PAMP and PAME.
                    if (arg.Count == 5)
                    {
                        // _CheckEquSettingArg rejects a fifth value outside the set allowed for
                        // the type before any parameter is looked at.
                        ret = _CheckEquSettingArg(arg[0], arg[4]);
                        if(ret != CmdBase.RET.OK)
                        {
                            return ret;
                        }
                        // PPG and ED use the Data-matching search, PAMP and PAME the mode-matching
                        // one. PPG and PAMP both write SQASelectPPG, and ED and PAME both write
                        // SQASelectED, so the two forms replace each other's selection.
                        if (arg[0] == "PPG")
                        {
                            ParamEnum param = model.GetParamEnum("SQASelectPPG");
                            if (param.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                            return _SetModuleParam(param, arg[1], arg[2], arg[3], arg[4]);
                        }
                        else if (arg[0] == "ED")
                        {
                            ParamEnum param = model.GetParamEnum("SQASelectED");
                            if (param.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                            return _SetModuleParam(param, arg[1], arg[2], arg[3], arg[4]);
                        }

                        else if (arg[0] == "PAMP")
                        {
                            ParamEnum param_pamp = model.GetParamEnum("SQASelectPPG");
                            if (param_pamp.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                            return _SetPAM4ModuleParam(param_pamp, arg[1], arg[2], arg[3], arg[4]);
                        }

                        else if (arg[0] == "PAME")
                        {
                            ParamEnum param_pame = model.GetParamEnum("SQASelectED");
                            if (param_pame.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                            return _SetPAM4ModuleParam(param_pame, arg[1], arg[2], arg[3], arg[4]);
                        }

                        // JITT or NOIS with five arguments passes the check but has no branch
                        // here, so INI.
                        return CmdBase.RET.INI;

                    }

                    //////////////////////////////// Option if Data is None  ///////////////////////////// 
                    if (arg.Count == 4)
                    {  
                        // Four arguments omit the fifth value and a default is filled in: Data 1
                        // for PPG and ED, NRZ for PAMP and PAME. Example: PPG,1,2,3 searches for
                        // No.1, Unit2, Slot3 with Data1.
                        if (arg[0] == "PPG")
                        {
                            ParamEnum param = model.GetParamEnum("SQASelectPPG");
                            if (param.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                            return _SetModuleParam(param, arg[1], arg[2], arg[3], "1");
                        }
                        else if (arg[0] == "ED")
                        {
                            ParamEnum param = model.GetParamEnum("SQASelectED");
                            if (param.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                            return _SetModuleParam(param, arg[1], arg[2], arg[3], "1");
                        }

                        else if (arg[0] == "PAMP")
                        {
                            ParamEnum param_pamp = model.GetParamEnum("SQASelectPPG");
                            if (param_pamp.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                                 return _SetPAM4ModuleParam(param_pamp, arg[1], arg[2], arg[3], "NRZ");
                        }

                        else if (arg[0] == "PAME")
                        {
                            ParamEnum param_pame = model.GetParamEnum("SQASelectED");
                            if (param_pame.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                           return _SetPAM4ModuleParam(param_pame, arg[1], arg[2], arg[3], "NRZ");
                        }

                        else if (arg[0] == "JITT")
                        {
                            // JITT and NOIS only ever use the three-field match, against
                            // SQASelectJitter and SQASelectNoise.
                            ParamEnum param = model.GetParamEnum("SQASelectJitter");
                            if (param.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                            return _SetModuleParam(param, arg[1], arg[2], arg[3]);
                        }

                        else if (arg[0] == "NOIS")
                        {
                            ParamEnum param = model.GetParamEnum("SQASelectNoise");
                            if (param.GetEnable() == false)
                            {
                                return CmdBase.RET.BADCONDITION;
                            }
                            return _SetModuleParam(param, arg[1], arg[2], arg[3]);
                        }
                        
                        
                    }

                    // Any other count, or a four-argument type not handled above, ends with
                    // ARGCOUNT.
                    return CmdBase.RET.ARGCOUNT;

                });

                // The query takes the type alone and reports the current selection in the form
                // matching that type.
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    // Each branch reads one selection parameter of the Measure model and formats
                    // it with _GetModuleParam or _GetPAM4ModuleParam.
                    ModelBase model = Models.GetModel("Measure");

                    if (arg[0] == "PPG")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectPPG");
                        reply = _GetModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if (arg[0] == "ED")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectED");
                        reply = _GetModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if (arg[0] == "JITT")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectJitter");
                        reply = _GetModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if (arg[0] == "NOIS")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectNoise");
                        reply = _GetModuleParam(param);
                        return CmdBase.RET.OK;
                    }

                    ////Option//////
                    else if (arg[0] == "PPG2")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectED");
                        reply = _GetModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if (arg[0] == "PPG3")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectED");
                        reply = _GetModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if (arg[0] == "PPG4")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectED");
                        reply = _GetModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if( arg[0] == "PAMP")
                    {
                        // PAMP and PAME use the PAM4 reporter, which adds the mode word and
                        // reports Data-style items as 0,0,0.
                        ParamEnum param_pamp = model.GetParamEnum("SQASelectPPG");
                        reply = _GetPAM4ModuleParam(param_pamp);
                        return CmdBase.RET.OK;
                    }

                    else if (arg[0] == "PAME")
                    {
                        ParamEnum param_pame = model.GetParamEnum("SQASelectED");
                        reply = _GetPAM4ModuleParam(param_pame);
                        return CmdBase.RET.OK;
                    }

                    // An unknown type is reported as ARGCOUNT rather than INI.
                    reply = "";
                    return CmdBase.RET.ARGCOUNT;


                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:EQU:SETT:MOD
            {
                // Query-only listing of all selectable modules for a type, using the all-items
                // reporters; the same type conversions as SYST:EQU:SETT apply.
                CmdConnect cmd = new CmdConnect(":SYST:EQU:SETT:MOD");
                cmd.AddArgConvert("JITTer", "JITT");
                cmd.AddArgConvert("NOISe", "NOIS");
                cmd.AddArgConvert("PAMPpg", "PAMP");
                cmd.AddArgConvert("PAMEd", "PAME");
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    ModelBase model = Models.GetModel("Measure");

                    // PPG, ED, JITT and NOIS list through _GetAllModuleParam, PAMP and PAME
                    // through _GetPAM4AllModuleParam on the same two parameters as PPG and ED.
                    if (arg[0] == "PPG")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectPPG");
                        reply = _GetAllModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if (arg[0] == "ED")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectED");
                        reply = _GetAllModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if (arg[0] == "JITT")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectJitter");
                        reply = _GetAllModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if (arg[0] == "NOIS")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectNoise");
                        reply = _GetAllModuleParam(param);
                        return CmdBase.RET.OK;
                    }
                    else if( arg[0] == "PAMP")
                     {
                         ParamEnum param = model.GetParamEnum("SQASelectPPG");
                         reply = _GetPAM4AllModuleParam(param);
                         return CmdBase.RET.OK;
                     }

                    else if (arg[0] == "PAME")
                    {
                        ParamEnum param = model.GetParamEnum("SQASelectED");
                        reply = _GetPAM4AllModuleParam(param);
                        return CmdBase.RET.OK;
                    }

                    // An unknown type gives ARGCOUNT.
                    reply = "";
                    return CmdBase.RET.ARGCOUNT;
                });

                base.AddCommand(cmd);
            }
            #endregion
            #region SENS:JITT:TABL:IND
            {
                // Looks up one row of CylatroTable by its 1-based row number.
                CmdBase cmd = new CmdBase(":SENS:JITT:TABL:IND");
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    Param_CylatroTable param_cylatro_table = (Param_CylatroTable)
                        Models.GetParamList("SetSQA", "CylatroTable");
                    int nIndex;
                    // A non-number, zero, a negative number or a number past the row count gives
                    // INI; with 5 rows, 6 is rejected.
                    if ((int.TryParse(arg[0], out nIndex) == false) ||
                        (nIndex < 1) || (nIndex > param_cylatro_table.GetItemsSize()))
                    {
                        reply = "";
                        return CmdBase.RET.INI;
                    }
                    // The reply echoes the row number and the first four columns of row nIndex -
                    // 1, so the argument 2 reads row 1. There is no space after the row number but
                    // a space after each later comma.
                    reply = "\""+ nIndex
                        + "," + param_cylatro_table.GetItem(0, nIndex - 1) 
                        + ", " + param_cylatro_table.GetItem(1, nIndex - 1)
                        + ", " + param_cylatro_table.GetItem(2, nIndex - 1)
                        + ", " + param_cylatro_table.GetItem(3, nIndex - 1)
                        + "\"";
                    return CmdBase.RET.OK;

                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:JITT:TABL:FREQ
            {
                // Looks up a row by frequency instead of by number, and replies in the same shape
                // as the index query.
                CmdBase cmd = new CmdBase(":SENS:JITT:TABL:FREQ");
                
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    Param_CylatroTable param_cylatro_table = (Param_CylatroTable)
                        Models.GetParamList("SetSQA", "CylatroTable");
                    // GetIndexFromFreq returns the zero-based row whose frequency matches the
                    // argument text, or -1 when none does, which gives INI.
                    int nIndex = param_cylatro_table.GetIndexFromFreq(arg[0]);
                    if (nIndex == -1)
                    {
                        reply = "";
                        return CmdBase.RET.INI;
                    }

                    // nIndex + 1 converts back to the 1-based numbering used by the other table
                    // commands.
                    reply = "\"" + (nIndex+1)
                        + "," + param_cylatro_table.GetItem(0, nIndex) 
                        + ", " + param_cylatro_table.GetItem(1, nIndex)
                        + ", " + param_cylatro_table.GetItem(2, nIndex)
                        + ", " + param_cylatro_table.GetItem(3, nIndex)
                        + "\"";
                    return CmdBase.RET.OK;

                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:SEQ
            {
                // CmdParam binds the header directly to the CylatroTableSort parameter, so no
                // callbacks are written here; LOWerfreq and HIGHerfreq arrive as LOW and HIGH.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:SEQ", "SetSQA", "CylatroTableSort");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.AddArgConvert("LOWerfreq", "LOW");
                cmd.AddArgConvert("HIGHerfreq", "HIGH");
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:JITT:TABL:ADD
            {
                // Adds one row to CylatroTable from exactly four numbers.
                CmdBase cmd = new CmdBase(":SENS:JITT:TABL:ADD");
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    ModelBase model = Models.GetModel("SetSQA");
                    Cont_SetSqa cont = (Cont_SetSqa)Conts.GetCont("SetSQA");
                    List<string> local_list = new List<string>();

                    if (arg.Count != 4)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    {
                        // Each argument must parse as a double, otherwise INI; the value is then
                        // stored in double.ToString form, so 1e3 is stored as 1000 and 0.50 as
                        // 0.5.
                        for (int i = 0; i < arg.Count; i++)
                        {
                            double dResult;

                            if (!(double.TryParse(arg[i], out dResult)))
                            {
                                return CmdBase.RET.INI;
                            }

                            local_list.Add(dResult.ToString());
                        }
                    }

                    ParamList list = Models.GetParamList("SetSQA", "CylatroTable");
                    // CheckItems returns an empty message when the new row is acceptable and a
                    // description otherwise.
                    string message = list.CheckItems(local_list);

                    {
                        // A message about the upper limit on the number of rows maps to
                        // BADCONDITION; any other non-empty message means a bad value and maps to
                        // INI.
                        if (message.IndexOf("Number upper limit") >= 0)
                        {
                            return CmdBase.RET.BADCONDITION;
                        }
                        if (message != string.Empty)
                        {
                            return CmdBase.RET.INI;
                        }
                    }

                    // The row is added through the model, then the table view is refreshed so the
                    // screen shows it.
                    model.AddListItem("CylatroTable", local_list);
                    cont.UpdateCYLATROTableView();
                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:JITT:TABL:DEL
            {
                // Removes one row by its 1-based number; 1 removes the first row.
                CmdBase cmd = new CmdBase(":SENS:JITT:TABL:DEL");
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    ModelBase model = Models.GetModel("SetSQA");
                    Cont_SetSqa cont = (Cont_SetSqa)Conts.GetCont("SetSQA");
                    Param_CylatroTable param_cylatro_table = (Param_CylatroTable)
                        Models.GetParamList("SetSQA", "CylatroTable");
                    int nIndex;

                    // A non-number, zero or a number beyond the row count gives INI before
                    // anything is removed.
                    if (int.TryParse(arg[0], out nIndex) == false
                        || nIndex < 1 || param_cylatro_table.GetItemsSize() < nIndex)
                    {
                        return CmdBase.RET.INI;
                    }
                    // nIndex - 1 converts to the zero-based position RemoveItem takes.
                    param_cylatro_table.RemoveItem(nIndex - 1);
                    cont.UpdateCYLATROTableView();

                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:JITT:TABL:ADEL
            {
                // Removes every row of CylatroTable and refreshes the table view; no arguments are
                // allowed.
                CmdBase cmd = new CmdBase(":SENS:JITT:TABL:ADEL");
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 0)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    ModelBase model = Models.GetModel("SetSQA");
                    Cont_SetSqa cont = (Cont_SetSqa)Conts.GetCont("SetSQA");
                    Param_CylatroTable param_cylatro_table = (Param_CylatroTable)
                        Models.GetParamList("SetSQA", "CylatroTable");

                    param_cylatro_table.RemoveAllItems();
                    cont.UpdateCYLATROTableView();
                    
                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:JITT:TABL:SALL
            {
                // Sets column 11 of every row to True; UALL below sets it to False. CHEC reads and
                // writes the same column one row at a time.
                CmdBase cmd = new CmdBase(":SENS:JITT:TABL:SALL");
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
				cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
				cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
				cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
				cmd.Set_SetCallBack((List<string> arg) =>
				{
					if (arg.Count != 0)
					{
						return CmdBase.RET.ARGCOUNT;
					}
					ParamList param_cylatro_table = Models.GetParamList("SetSQA", "CylatroTable");
					for (int nIndex = 0; nIndex < param_cylatro_table.GetItemsSize(); nIndex++) {
						// bool.ToString writes True, the text that bool.Parse in the CHEC query
						// reads back.
						param_cylatro_table.SetItem(11, nIndex, true.ToString());
					}
					// The list view is refreshed once after the loop rather than for every row.
					Conts.GetCont("SetSQA").UpdateListView("CylatroTable");

					return CmdBase.RET.OK;
				});
				base.AddCommand(cmd);
            }
            #endregion

            #region SENS:JITT:TABL:UALL
            {
                CmdBase cmd = new CmdBase(":SENS:JITT:TABL:UALL");
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
				cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
				cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
				cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
				cmd.Set_SetCallBack((List<string> arg) =>
				{
					if (arg.Count != 0)
					{
						return CmdBase.RET.ARGCOUNT;
					}
					ParamList param_cylatro_table = Models.GetParamList("SetSQA", "CylatroTable");
					for (int nIndex = 0; nIndex < param_cylatro_table.GetItemsSize(); nIndex++) {
						// Writes False, the counterpart of SALL.
						param_cylatro_table.SetItem(11, nIndex, false.ToString());
					}
					Conts.GetCont("SetSQA").UpdateListView("CylatroTable");

					return CmdBase.RET.OK;
				});
				base.AddCommand(cmd);
            }
            #endregion

            #region SENS:JITT:TABL:CHEC
            {
                // Sets or reads the column 11 flag of one row, by 1-based row number; ON and OFF
                // arrive as 1 and 0.
                CmdBase cmd = new CmdBase(":SENS:JITT:TABL:CHEC");
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.AddArgConvert("OFF", "0");
                cmd.AddArgConvert("ON", "1");
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    int nIndex;
                    // A non-integer row number or a flag other than 0 or 1 gives TYPEERR.
                    if (int.TryParse(arg[0], out nIndex) == false || (arg[1] != "0" && arg[1] != "1"))
                    {
                        return CmdBase.RET.TYPEERR;
                    }
                    bool bActive = (arg[1] == "1");

                    ParamList param_cylatro_table = Models.GetParamList("SetSQA", "CylatroTable");


                    // The row number is 1-based; a number that is zero, negative or past the last
                    // row gives INI.
                    int nItemIndex = nIndex - 1;
                    if (nItemIndex < 0 || param_cylatro_table.GetItemsSize() <= nItemIndex)
                    {
                        return CmdBase.RET.INI;
                    }
                    param_cylatro_table.SetItem(11, nItemIndex, bActive.ToString());
                    Conts.GetCont("SetSQA").UpdateListView("CylatroTable");

                    return CmdBase.RET.OK;
                });
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    int nIndex;
                    // A non-integer row number in the query gives TYPEERR, as in the set form.
                    if (int.TryParse(arg[0], out nIndex) == false)
                    {                        
                        reply = "";
                        return CmdBase.RET.TYPEERR;
                    }

                    ParamList param_cylatro_table = Models.GetParamList("SetSQA", "CylatroTable");


                    int nItemIndex = nIndex - 1;
                    if (nItemIndex < 0 || param_cylatro_table.GetItemsSize() <= nItemIndex)
                    {
                        reply = "";
                        return CmdBase.RET.INI;
                    }

                    // bool.Parse reads back the True or False text written by SALL, UALL or the
                    // set form, and the query reports it as 1 or 0.
                    bool active = bool.Parse(param_cylatro_table.GetItem(11, nItemIndex));
                    reply = active ? "1" : "0";
                    return CmdBase.RET.OK;

                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:JITT:STAR
            {
                // Starts the measurement through CmdMeasJitterToleranceStart, whose overrides
                // decide whether several lanes are used and write the lane to measure.
                CmdMeasJitterToleranceStart cmd = new CmdMeasJitterToleranceStart(":SENS:MEAS:JITT:STAR", "Meas_CYLATRO");
                cmd.SetLinkLimit(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect);
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                base.AddCommand(cmd);
            }
            #endregion
            #region SENS:MEAS:JITT:STOP
            {
                // Stops the same measurement key with CmdMeas in its Stop mode.
                CmdMeas cmd = new CmdMeas(":SENS:MEAS:JITT:STOP", "Meas_CYLATRO", CmdMeas.Type.Stop);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroResult, CmdBase.J_LIM.CylatroEdit);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                base.AddCommand(cmd);
            }
            #endregion
            #region GPIB::SENS:MEAS:JITT:STAT?
            {
                // Reports whether the measurement is running for a lane: 1 while running, 0
                // otherwise.
                CmdBase cmd = new CmdBase(":SENS:MEAS:JITT:STAT");
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    ParamEnum _EnRateSetting = Models.GetParamEnum("Measure", "X2Mode");
                    // X2Mode reading 0 marks single-lane rate here; in that case lane 1 is refused
                    // further down.
                    bool bRateIsHalf = ((string)_EnRateSetting.ToString() == "0"); 
                    
                    int iLane = 0;
                    
                    //// ACQUIRE AND VALIDATE ARGUMENTS ////
                    if (arg.Count == 0){
                        iLane = 0;
                    }
                    else 
                    {
                        if (arg.Count == 1) {
                            if (false == int.TryParse(arg[0], out iLane)) {
                                reply = "";
                                return CmdBase.RET.INI;
                            }
                        
                            if ((iLane != 0) && (iLane != 1)) {
                                reply = "";
                                return CmdBase.RET.INI;
                            }
                        }
                        else {
                            reply = "";
                            return CmdBase.RET.ARGCOUNT;
                        }
                    }
                    
                    //// CONDITION TEST ////
                    if (bRateIsHalf == true) {
                        if (iLane > 0) {
                            reply = "";
                            return CmdBase.RET.BADCONDITION;
                        }
                    }
                    
                    //// EXECUTE ////
                    if (iLane.ToString() != Models.GetParamEnum("SetSQA", "SelectLane").GetItemIndex()) {
                        reply = "0";
                        return CmdBase.RET.OK;
                    }
                    
                    // For the selected lane, the reply is 0 once the state is END and 1 in any
                    // other state.
                    if (Meas.GetJtolkState() == Meas.JState.END) {
                        reply = "0";
                        return CmdBase.RET.OK;
                    }
                    else {
                        reply = "1";
                        return CmdBase.RET.OK;
                    }
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region CALC:RES:STAT
            {
                // Query-only report of the MeasStatus text, wrapped in double quotes.
                CmdBase cmd = new CmdBase(":CALC:RES:STAT");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    ParamString param = Models.GetParamString("StateCylatro", "MeasStatus");
                    reply = "\"" + param.ToString() + "\"";

                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion
            #region GPIB::CALC:RES:DATA
            {
                // Reports results from CylatroTable. Four forms: ALL for every row, POIN n for one
                // 1-based row, PAM for per-eye results of every row, and PAM n for per-eye results
                // of one row.
                CmdBase cmd = new CmdBase(":CALC:RES:DATA");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.AddArgConvert("POINt", "POIN");
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    ParamList param = Models.GetParamList("SetSQA", "CylatroTable");
                    int nIndex;
                    if (arg.Count == 1 && arg[0] == "ALL")
                    {
                        reply = "";
                        for (int i = 0; i < param.GetItemsSize(); i++)
                        {
                            // Columns used, by variable name: 0 frequency, 4 UI result, 5 jitter
                            // judge, 6 BER, 7 total errors, 8 BER judge and 9 overflow flag.
                            string freq = param.GetItem(0, i);
                            string UIres = param.GetItem(4, i);
                            // An unmeasured cell shows ---- and is sent as -1, so every field of
                            // the reply is numeric or a frequency.
                            if (UIres == "----")
                            {
                                UIres = "-1";
                            }
                            
                            // PASS becomes 1, FAIL 0, and any other text stays -1.
                            string jitter_judge = "-1";
                            if (param.GetItem(5, i) == "PASS")
                            {
                                jitter_judge = "1";
                            }
                            else if (param.GetItem(5, i) == "FAIL")
                            {
                                jitter_judge = "0";
                            }
                            
                            string ber = param.GetItem(6, i);
                            if (ber == "----")
                            {
                                ber = "-1";
                            }
                            
                            string toterr = param.GetItem(7, i);
                            if (toterr == "----")
                            {
                                toterr = "-1";
                            }
                            
                            string ber_judge = "-1";
                            if (param.GetItem(8, i) == "PASS")
                            {
                                ber_judge = "1";
                            }
                            else if (param.GetItem(8, i) == "FAIL")
                            {
                                ber_judge = "0";
                            }

                            // OVF or UNF sets the overload flag to 1; without a jitter judge the
                            // flag is forced to -1 regardless of the overflow cell.
                            string ber_overload = "0";
                            if (param.GetItem(9, i) == "OVF" || param.GetItem(9, i) == "UNF")
                            {
                                ber_overload = "1";
                            }
                            if (jitter_judge == "-1")
                            {
                                ber_overload = "-1";
                            }

                            // Example: first row, frequency 1000, every result cell ---- or empty
                            // gives "1, 1000, -1, -1, -1, -1, -1, -1"; rows are quoted and
                            // separated by commas.
                            reply += "\"" + (i + 1).ToString() + ", " + freq + ", " + UIres + ", " +
                                jitter_judge + ", " + ber + ", " + toterr + ", " + ber_judge
                                + ", " + ber_overload + "\"";

                            if (i != param.GetItemsSize() - 1)
                            {
                                reply = reply + ",";
                            }
                        }

                        return CmdBase.RET.OK;
                    }
                    if (arg.Count == 2 && arg[0] == "POIN")
                    {
                        // The point number must be an integer from 1 to the row count, otherwise
                        // INI.
                        if (int.TryParse(arg[1], out nIndex) == false
                            || (nIndex < 1) || (nIndex > param.GetItemsSize()))
                        {
                            reply = "";
                            return CmdBase.RET.INI;
                        }
                        string freq = param.GetItem(0, nIndex-1);
                        string UIres = param.GetItem(4, nIndex - 1);
                        if (UIres == "----")
                        {
                            UIres = "-1";
                        }
                        string jitter_judge = "-1";
                        if (param.GetItem(5, nIndex - 1) == "PASS")
                        {
                            jitter_judge = "1";
                        }
                        else if (param.GetItem(5, nIndex - 1) == "FAIL")
                        {
                            jitter_judge = "0";
                        }
                        string ber = param.GetItem(6, nIndex - 1);
                        if (ber == "----")
                        {
                            ber = "-1";
                        }
                        string toterr = param.GetItem(7, nIndex - 1);
                        if (toterr == "----")
                        {
                            toterr = "-1";
                        }
                        string ber_judge = "-1";
                        if (param.GetItem(8, nIndex - 1) == "PASS")
                        {
                            ber_judge = "1";
                        }
                        else if (param.GetItem(8, nIndex - 1) == "FAIL")
                        {
                            ber_judge = "0";
                        }
                        
                        string ber_overload = "0";
                        if (param.GetItem(9, nIndex - 1) == "OVF" || param.GetItem(9, nIndex - 1) == "UNF")
                        {
                            ber_overload = "1";
                        }
                        if (jitter_judge == "-1")
                        {
                            ber_overload = "-1";
                        }

                        // Same fields as the ALL form but with no space after the row number.
                        reply = "\"" + nIndex.ToString() + "," + freq + ", " + UIres + ", " + 
                                jitter_judge + ", " + ber + ", " + toterr + ", " + ber_judge
                                + ", " + ber_overload + "\"";

                        return CmdBase.RET.OK;
                    }

                     if (arg.Count == 1 && arg[0] == "PAM")
                     {
                         // Both PAM forms require CylatroMeasTypeSelect to read 1; otherwise
                         // BADCONDITION.
                         if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect")).ToString() != "1")
                         {
                             reply = "";
                             return CmdBase.RET.BADCONDITION;
                         }

                         // Per-eye records come from CylatroResultData and are matched to each
                         // table row by its frequency text.
                         Param_CylatroResultData param_pam_result = (Param_CylatroResultData)Models.GetParamList("SetSQA", "CylatroResultData");

                         reply = "";
                         for (int i = 0; i < param.GetItemsSize(); i++)
                         {
                             string freq = param.GetItem(0, i);
                            DisplayList.DisplayRecord[] result_eye = param_pam_result.GetResultDataFromFreq(freq);

                            foreach (DisplayList.DisplayRecord result_data in result_eye)
                            {

                                // Item 1 names the eye; the four known labels become UPP, MIDD,
                                // LOW and TOT, anything else -1.
                                string data_eye = result_data.m_Items[1];

                                string Eye = "-1";
                                switch (data_eye)
                                 {
                                    case "Upper Eye":
                                        Eye = "UPP";
                                        break;
                                    
                                    case "Middle Eye":
                                        Eye = "MIDD";
                                        break;
                                    
                                    case "Lower Eye":
                                        Eye = "LOW";
                                        break;
                                    
                                    case "Total Eye":
                                        Eye = "TOT";
                                        break;
                                }

                                // Items 2 to 7 are UI result, jitter judge, measured count, error
                                // count, BER judge and overflow, converted with the same rules as
                                // the ALL form.
                                string UIres = result_data.m_Items[2];
                                if (UIres == "----")
                                {
                                    UIres = "-1";
                                }

                                string jitter_judge = result_data.m_Items[3];
                                string jitter_res = "-1";
                                if (jitter_judge == "PASS")
                                {
                                    jitter_res = "1";
                                }
                                else if (jitter_judge == "FAIL")
                                {
                                    jitter_res = "0";
                                }

                                string meas_num = result_data.m_Items[4];
                                if (meas_num == "----")
                                {
                                    meas_num = "-1";
                                }

                                string err_num = result_data.m_Items[5];
                                if (err_num == "----")
                                {
                                    err_num = "-1";
                                }

                                string ber_judge = result_data.m_Items[6];
                                string ber_res = "-1";
                                if (ber_judge == "PASS")
                                {
                                    ber_res = "1";
                                }
                                else if (ber_judge == "FAIL")
                                {
                                    ber_res = "0";
                                }

                                string Overflow = result_data.m_Items[7];
                                string ber_overload = "0";
                                if (Overflow == "OVF" || Overflow == "UNF")
                                {
                                    ber_overload = "1";
                                }
                                if (jitter_res == "-1")
                                {
                                    ber_overload = "-1";
                                }

                                // Records are joined with commas; reply starts empty, so the first
                                // record gets no leading comma.
                                if (reply != string.Empty)
                                {
                                    reply = reply + ",";
                                }

                                // Each record is tagged with the 1-based table row, so one row
                                // yields one record per eye returned for its frequency.
                                reply += "\"" + (i + 1).ToString() + ", " + freq + ", " + Eye + ", " + UIres + ", " +
                                     jitter_res + ", " + meas_num + ", " + err_num + ", " + ber_res
                                     + ", " + ber_overload + "\"";
                            }
                        }

                        return CmdBase.RET.OK;
                    }

                     if (arg.Count == 2 && arg[0] == "PAM")
                     {
                         if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect")).ToString() != "1")
                         {
                             reply = "";
                             return CmdBase.RET.BADCONDITION;
                         }
                         // The row number must be an integer from 1 to the row count; the mode
                         // check comes first, so a wrong mode gives BADCONDITION even for a bad
                         // number.
                         if (int.TryParse(arg[1], out nIndex) == false
                            || (nIndex < 1) || (nIndex > param.GetItemsSize()))
                         {
                             reply = "";
                             return CmdBase.RET.INI;
                         }
                         reply = "";

                         // The frequency of the chosen row selects the eye records, as in the PAM
                         // form.
                         string freq = param.GetItem(0, nIndex - 1);
                         Param_CylatroResultData param_pam_result = (Param_CylatroResultData)Models.GetParamList("SetSQA", "CylatroResultData");
                         DisplayList.DisplayRecord[] result_eye = param_pam_result.GetResultDataFromFreq(freq);

                         foreach (DisplayList.DisplayRecord result_data in result_eye)
                         {
                             string data_eye = result_data.m_Items[1];
                             string Eye = "-1";
                             switch (data_eye)
                             {
                                 case "Upper Eye":
                                     Eye = "UPP";
                                     break;

                                 case "Middle Eye":
                                     Eye = "MIDD";
                                     break;

                                 case "Lower Eye":
                                     Eye = "LOW";
                                     break;

                                 case "Total Eye":
                                     Eye = "TOT";
                                     break;
                             }

                             string UIres = result_data.m_Items[2];
                             if (UIres == "----")
                             {
                                 UIres = "-1";
                             }

                             string jitter_judge = result_data.m_Items[3];
                             string jitter_res = "-1";
                             if (jitter_judge == "PASS")
                             {
                                 jitter_res = "1";
                             }
                             else if (jitter_judge == "FAIL")
                             {
                                 jitter_res = "0";
                             }

                             string meas_num = result_data.m_Items[4];
                             if (meas_num == "----")
                             {
                                 meas_num = "-1";
                             }

                             string err_num = result_data.m_Items[5];
                             if (err_num == "----")
                             {
                                 err_num = "-1";
                             }

                             string ber_judge = result_data.m_Items[6];
                             string ber_res = "-1";

                             if (ber_judge == "PASS")
                             {
                                 ber_res = "1";
                             }
                             else if (ber_judge == "FAIL")
                             {
                                 ber_res = "0";
                             }

                             string Overflow = result_data.m_Items[7];
                             string ber_overload = "0";
                             if (Overflow == "OVF" || Overflow == "UNF")
                             {
                                 ber_overload = "1";
                             }
                             if (jitter_res == "-1")
                             {
                                 ber_overload = "-1";
                             }

                            if (reply != string.Empty)
                            {
                                reply = reply + ",";
                            }

                            // Every record repeats the same row number nIndex.
                            reply += "\"" + (nIndex).ToString() + ", " + freq + ", " + Eye + ", " + UIres + ", " +
                                                    jitter_res + ", " + meas_num + ", " + err_num + ", " + ber_res
                                                    + ", " + ber_overload + "\"";
                         }

                         return CmdBase.RET.OK;
                     }

                    // Any other combination of arguments gives ARGCOUNT.
                    reply = "";
                    return CmdBase.RET.ARGCOUNT;
                });
                base.AddCommand(cmd);
            }
            #endregion
            #region CALC:RES:MAXP
            {
                // For one detail point, picks one measured entry from that point's rows and
                // returns its UI and error texts, or ----- when none qualifies.
                CmdBase cmd = new CmdBase(":CALC:RES:MAXP");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if(arg.Count == 1)
                    {
                        // The point must be an integer that appears in column 0 of the detail
                        // table, otherwise INI.
                        bool bRet = _CheckDetailPointArg(arg[0]);
                        if(bRet == false)
                        {
                            reply = "";
                            return CmdBase.RET.INI;
                        }
                        Param_CylatroDetailTable detail_list = (Param_CylatroDetailTable)Models.GetParamList("SetSQA", "CylatroDetailTable");

                        DisplayList display_list = detail_list.GetDisplayList();

                        // A row belongs to the point when column 0 equals it, or when column 0 is
                        // empty and the previous row belonged; so a labeled row and the unlabeled
                        // rows right under it form one group, ending at the next labeled row.
                        bool find = false;
                        reply = "-----";

                        List<cylatroTableDetail> targetList = new List<cylatroTableDetail>();

                        foreach (DisplayList.DisplayRecord item in display_list.m_Records)
                        {
                            string point = item.m_Items[0];
                            if ((point == arg[0]) || ((point == "") && (find != false)))
                            {
                                // Any row of the group lacking a UI value in item 5 or a judge in
                                // item 7 ends the query at once with the placeholder -----.
                                if (item.m_Items[5] == "----")
                                {
                                    reply = "-----";
                                    return CmdBase.RET.OK;
                                }
                                if (item.m_Items[7] == "----")
                                {
                                    reply = "-----";
                                    return CmdBase.RET.OK;
                                }

                                #region make local list
                                // add to local list
                                targetList.Add(new cylatroTableDetail()
                                {
                                    m_measUI = double.Parse(item.m_Items[5]),
                                    m_strMeasUI = item.m_Items[5],
                                    m_error = item.m_Items[6],
                                    m_judge = item.m_Items[7]
                                });
                                find = true; 
                                #endregion
                            }
                            else
                            {
                                find = false;
                            }
                        }

                        // Sorting by the parsed UI puts the group in ascending order; the original
                        // text is kept for the reply so its formatting is unchanged.
                        targetList.Sort((a, b) => { return a.m_measUI.CompareTo(b.m_measUI); });

                        // FindIndex returns the first PASS in ascending order, the passing entry
                        // with the smallest UI; its UI and error texts are returned.
                        int PassIndex = targetList.FindIndex(a => a.m_judge == "PASS");

                        if (PassIndex != -1)
                        {
                            reply = targetList[PassIndex].m_strMeasUI + "," + targetList[PassIndex].m_error;
                            return CmdBase.RET.OK;
                        }

                        // With no PASS, the first FAIL is used; a FAIL that is not at the front is
                        // returned directly.
                        int FailIndex = targetList.FindIndex(a => a.m_judge == "FAIL");
                        if (FailIndex != -1)
                        {
                            if (FailIndex != 0)
                            {
                                reply = targetList[FailIndex].m_strMeasUI + "," + targetList[FailIndex].m_error;
                                return CmdBase.RET.OK;
                            }
                            else
                            {
                                // The front FAIL with Sync Loss as its error text gives the
                                // placeholder.
                                if (targetList[FailIndex].m_error == "Sync Loss")
                                {
                                    reply = "-----";
                                    return CmdBase.RET.OK;
                                }
                                // Backup unit 0 compares as a rate: the backup threshold item text
                                // and the row's error text are parsed as doubles, and text that
                                // does not parse gives EXEC.
                                if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup")).ToString() == "0")
                                {
                                    string strBackup = (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroThresholdBerBackup")).GetItemText());

                                    double dThresholdBer, dMeasDetailBer;
                                    if (!double.TryParse(strBackup, out dThresholdBer))
                                    {
                                        reply = "";
                                        return CmdBase.RET.EXEC;
                                    }
                                    if (!double.TryParse(targetList[FailIndex].m_error, out dMeasDetailBer))
                                    {
                                        reply = "";
                                        return CmdBase.RET.EXEC;
                                    }

                                    // The entry is reported when its error is at or below the
                                    // threshold: threshold 1E-12 with error 5E-13 reports the
                                    // entry, error 2E-12 gives -----.
                                    if (dThresholdBer >= dMeasDetailBer)
                                    {
                                        reply = targetList[FailIndex].m_strMeasUI + "," + targetList[FailIndex].m_error;
                                        return CmdBase.RET.OK;
                                    }
                                    else
                                    {
                                        reply = "-----";
                                        return CmdBase.RET.OK;
                                    }

                                }

                                // Backup unit 1 compares integer counts the same way: threshold 10
                                // with count 7 reports the entry, count 12 gives -----.
                                if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup")).ToString() == "1")
                                {
                                    string strBackup = (((ParamNum)Models.GetParamNum("SetSQA", "CylatroErrorCountBackup")).ToString());

                                    int nThresholdBer, nMeasDetailBer; ;
                                    if (!int.TryParse(strBackup, out nThresholdBer))
                                    {
                                        reply = "";
                                        return CmdBase.RET.EXEC;
                                    }
                                    if (!int.TryParse(targetList[FailIndex].m_error, out nMeasDetailBer))
                                    {
                                        reply = "";
                                        return CmdBase.RET.EXEC;
                                    }

                                    if (nThresholdBer >= nMeasDetailBer)
                                    {
                                        reply = targetList[FailIndex].m_strMeasUI + "," + targetList[FailIndex].m_error;
                                        return CmdBase.RET.OK;
                                    }
                                    else
                                    {
                                        reply = "-----";
                                        return CmdBase.RET.OK;
                                    }

                                }
                            }
                        }

                        // No PASS or FAIL in the group, or a backup unit other than 0 or 1, leaves
                        // the placeholder.
                        reply = "-----";
                        return CmdBase.RET.OK;
                    }   // argcount =1
                    reply = "";
                    return CmdBase.RET.ARGCOUNT;
                });
                base.AddCommand(cmd);
            }
            #endregion
            #region CALC:RES:MINF
            {
                // Uses the same grouping, checks and sorting as MAXP, but reports the entry one
                // position higher in UI order than the one MAXP would choose.
                CmdBase cmd = new CmdBase(":CALC:RES:MINF");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count == 1)
                    {
                        bool bRet = _CheckDetailPointArg(arg[0]);
                        if (bRet == false)
                        {
                            reply = "";
                            return CmdBase.RET.INI;
                        }

                        Param_CylatroDetailTable detail_list = (Param_CylatroDetailTable)Models.GetParamList("SetSQA", "CylatroDetailTable");

                        DisplayList display_list = detail_list.GetDisplayList();

                        bool find = false;
                        reply = "-----";

                        List<cylatroTableDetail> targetList = new List<cylatroTableDetail>();

                        foreach (DisplayList.DisplayRecord item in display_list.m_Records)
                        {
                            string point = item.m_Items[0];
                            if ((point == arg[0]) || ((point == "") && (find != false)))
                            {
                                if (item.m_Items[5] == "----")
                                {
                                    reply = "-----";
                                    return CmdBase.RET.OK;
                                }
                                if (item.m_Items[7] == "----")
                                {
                                    reply = "-----";
                                    return CmdBase.RET.OK;
                                }

                                #region make local list
                                // add to local list
                                targetList.Add(new cylatroTableDetail()
                                {
                                    m_measUI = double.Parse(item.m_Items[5]),
                                    m_strMeasUI = item.m_Items[5],
                                    m_error = item.m_Items[6],
                                    m_judge = item.m_Items[7]
                                });

                                find = true;
                                #endregion
                            }
                            else
                            {
                                find = false;
                            }
                        }

                        targetList.Sort((a, b) => { return a.m_measUI.CompareTo(b.m_measUI); });

                        int PassIndex = targetList.FindIndex(a => a.m_judge == "PASS");
                        if (PassIndex != -1)
                        {
                            // With one entry there is nothing above a PASS, so -----.
                            if (targetList.Count != 1)
                            {
                                try
                                {
                                    // The entry after the first PASS is reported; when the PASS is
                                    // last, indexing past the end throws and the catch returns
                                    // -----. Sorted judges FAIL, PASS, FAIL report the third
                                    // entry.
                                    reply = targetList[PassIndex + 1].m_strMeasUI + "," + targetList[PassIndex + 1].m_error;
                                    return CmdBase.RET.OK;
                                }
                                catch
                                {
                                    reply = "-----";
                                    return CmdBase.RET.OK;
                                }
                            }
                            else
                            {
                                reply = "-----";
                                return CmdBase.RET.OK;
                            }
                        }

                        int FailIndex = targetList.FindIndex(a => a.m_judge == "FAIL");
                        if (FailIndex != -1)
                        {
                            if (FailIndex != 0)
                            {
                                try
                                {
                                    // A FAIL not at the front reports its successor, or ----- when
                                    // it is the last entry.
                                    reply = targetList[FailIndex + 1].m_strMeasUI + "," + targetList[FailIndex + 1].m_error;
                                    return CmdBase.RET.OK;
                                }
                                catch
                                {
                                    reply = "-----";
                                    return CmdBase.RET.OK;
                                }
                            }
                            else
                            {
                                // Sync Loss on the front FAIL gives the placeholder, as in MAXP.
                                if(targetList[FailIndex].m_error == "Sync Loss")
                                {
                                    reply = "-----";
                                    return CmdBase.RET.OK;
                                }
                                if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup")).ToString() == "0")
                                {
                                    string strBackup = (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroThresholdBerBackup")).GetItemText());

                                    double dThresholdBer, dMeasDetailBer;
                                    if (!double.TryParse(strBackup, out dThresholdBer))
                                    {
                                        reply = "";
                                        return CmdBase.RET.EXEC;
                                    }
                                    if (!double.TryParse(targetList[FailIndex].m_error, out dMeasDetailBer))
                                    {
                                        reply = "";
                                        return CmdBase.RET.EXEC;
                                    }

                                    // The threshold test matches MAXP, but on success the
                                    // successor of the front FAIL is reported instead of the FAIL
                                    // itself.
                                    if (dThresholdBer >= dMeasDetailBer)
                                    {
                                        try
                                        {
                                            reply = targetList[FailIndex + 1].m_strMeasUI + "," + targetList[FailIndex + 1].m_error;
                                            return CmdBase.RET.OK;
                                        }
                                        catch
                                        {
                                            reply = "-----";
                                            return CmdBase.RET.OK;
                                        }
                                    }
                                    else
                                    {
                                        reply = "-----";
                                        return CmdBase.RET.OK;
                                    }

                                }

                                if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup")).ToString() == "1")
                                {
                                    string strBackup = (((ParamNum)Models.GetParamNum("SetSQA", "CylatroErrorCountBackup")).ToString());

                                    int nThresholdBer, nMeasDetailBer; ;
                                    if (!int.TryParse(strBackup, out nThresholdBer))
                                    {
                                        reply = "";
                                        return CmdBase.RET.EXEC;
                                    }
                                    if (!int.TryParse(targetList[FailIndex].m_error, out nMeasDetailBer))
                                    {
                                        reply = "";
                                        return CmdBase.RET.EXEC;
                                    }

                                    // Integer count comparison for backup unit 1, again reporting
                                    // the successor on success.
                                    if (nThresholdBer >= nMeasDetailBer)
                                    {
                                        try
                                        {
                                            reply = targetList[FailIndex + 1].m_strMeasUI + "," + targetList[FailIndex + 1].m_error;
                                            return CmdBase.RET.OK;
                                        }
                                        catch
                                        {
                                            reply = "-----";
                                            return CmdBase.RET.OK;
                                        }
                                    }
                                    else
                                    {
                                        reply = "-----";
                                        return CmdBase.RET.OK;
                                    }

                                }
                            }
                        }

                        // Nothing qualified, so the placeholder stands.
                        reply = "-----";
                        return CmdBase.RET.OK;
                    }   // argcount =1
                    reply = "";
                    return CmdBase.RET.ARGCOUNT;
                });
                base.AddCommand(cmd);
            }
            #endregion
            #region CALC:RES:DET
            {
                // Returns every UI and error pair of the point's group, flattened into one
                // comma-separated list in table order, not sorted.
                CmdBase cmd = new CmdBase(":CALC:RES:DET");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count == 1)
                    {
                        bool bRet = _CheckDetailPointArg(arg[0]);
                        if (bRet == false)
                        {
                            reply = "";
                            return CmdBase.RET.INI;
                        }
                        Param_CylatroDetailTable detail_list = (Param_CylatroDetailTable)Models.GetParamList("SetSQA", "CylatroDetailTable");

                        DisplayList display_list = detail_list.GetDisplayList();

                        bool find = false;
                        reply = "-----";
                        foreach (DisplayList.DisplayRecord item in display_list.m_Records)
                        {
                            string point = item.m_Items[0];
                            // Group membership follows the same rule as MAXP: the labeled row and
                            // the unlabeled rows directly under it.
                            if ((point == arg[0]) || ((point == "") && (find != false)))
                            {
                                // The placeholder is cleared on the first match and later matches
                                // add a comma first; rows 0.1 with 0 and 0.2 with 3 give
                                // 0.1,0,0.2,3.
                                if (reply == "-----")
                                {
                                    reply = "";
                                }
                                else
                                {
                                    reply = reply + ",";
                                }
                                find = true;
                                reply = reply + item.m_Items[5] + "," + item.m_Items[6];
                            }
                            else
                            {
                                find = false;
                            }
                        }

                        // A single row with both cells unmeasured is reported as the placeholder.
                        if (reply == "----,----")
                        {
                            reply = "-----";
                        }
                        return CmdBase.RET.OK;
                    }
                    reply = "";
                    return CmdBase.RET.ARGCOUNT;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:SYSC:BITR?
            {
                // CmdQuery binds the header to PpgOpeBitrate of SetSQA, so the query reply is that
                // parameter with no callback written here.
                CmdQuery cmd = new CmdQuery(":SENS:MEAS:SYSC:BITR", "SetSQA", "PpgOpeBitrate");
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:TABL:SAV
            {
                // Writes the table rows to the quoted path with .umsk appended, creating the
                // directory part first as the settings store does.
                CmdBase cmd = new CmdBase(":SENS:MEAS:TABL:SAV");
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetCaseSensitive(0);
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    //// ACQUIRE AND VALIDATE ARGUMENTS ////
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // A path without a quote at each end gives INI.
                    if ((arg[0].StartsWith("\"") == false) || (arg[0].EndsWith("\"") == false)) {
                        return CmdBase.RET.INI;
                    }
                    string fname = arg[0].Replace("\"", "");
                    string dname = null;
                    if (fname.LastIndexOf("\\") != -1)
                    {
                        dname = fname.Remove(fname.LastIndexOf("\\"));
                    }

                    if (File.Exists(dname) == false)
                    {
                        try
                        {
                            Directory.CreateDirectory(dname);
                        }
                        catch
                        {
                            return CmdBase.RET.INI;
                        }
                    }
                    
                    //// EXECUTE ////
                    try
                    {
                        //Jitter Toreramce File Save
                        ModelBase model = Models.GetModel("SetSQA");
                        // GetListItems returns the rows as lists of cell texts for WriteIniFile; a
                        // false return or any exception gives INI.
                        List<List<string>> cylatroTableData = model.GetListItems("CylatroTable");

                        if (ModelFileUtil.WriteIniFile(fname + ".umsk", cylatroTableData) == false)
                        {
                            return CmdBase.RET.INI;
                        }

                        return CmdBase.RET.OK;
                    }
                    catch
                    {
                        return CmdBase.RET.INI;
                    }

                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:TABL:SEL?
            {
                // Returns the MaskTitle text, or None when the title is empty.
                CmdBase cmd = new CmdBase(":SENS:MEAS:TABL:SEL");
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    ParamString param = Models.GetParamString("SetSQA", "MaskTitle");

                    if (((string)param.ToString()) == "")
                    {
                        reply = "None";
                        return CmdBase.RET.OK;
                    }
                    reply = (string)param.ToString();
                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:TABL:OPEN
            {
                // Loads table data from a quoted path that must already exist. Unlike the save
                // command no extension is added, so the caller gives the full file name including
                // .umsk.
                CmdBase cmd = new CmdBase(":SENS:MEAS:TABL:OPEN");
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetCaseSensitive(0);
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    //// ACQUIRE AND VALIDATE ARGUMENTS ////
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    if ((arg[0].StartsWith("\"") == false) || (arg[0].EndsWith("\"") == false)) {
                        return CmdBase.RET.INI;
                    }
                    string fname = arg[0].Replace("\"", "");
                    // A missing file gives INI before the model is touched.
                    if (File.Exists(fname) == false)
                    {
                        return CmdBase.RET.INI;
                    }

                    //// EXECUTE ////
                    Model_SetSqa jitTol = (Model_SetSqa)Models.GetModel("SetSQA");

                    // After loading, the whole SetSQA view is refreshed so the table and related
                    // settings are redrawn.
                    jitTol.OpenCylatroTableData(fname);

                    ContBase con = Conts.GetCont("SetSQA");
                    con.UpdateView();

                    return CmdBase.RET.OK;

                });

                base.AddCommand(cmd);
            }
            #endregion

            #region INP:CLOC:SEL
            {
                // CmdParam binding for InputClockSelection; RECovered, EXTernal and CDRecovery
                // arrive as REC, EXT and CDR.
                CmdParam cmd = new CmdParam(":INP:CLOC:SEL", "SetSQA", "InputClockSelection");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("RECovered", "REC");
                cmd.AddArgConvert("EXTernal", "EXT");
                cmd.AddArgConvert("CDRecovery", "CDR");
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:RAT
            {
                // Reads or sets the upper and lower ratios as one pair; the query replies
                // upper,lower.
                CmdBase cmd = new CmdBase(":SENS:MEAS:BERC:RAT");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    ModelBase model = Models.GetModel("SetSQA");
                    ParamNum param_jit_up = model.GetParamNum("CylatroUpperRatio");
                    ParamNum param_jit_down = model.GetParamNum("CylatroLowerRatio");
                    reply = param_jit_up.ToString() + "," + param_jit_down.ToString();
                    return CmdBase.RET.OK;
                });

                /// <para>Manage SCPI of rate setting</para>
                /// <param name="arg">List of SCPI arguments </param>
                /// <returns>SCPI status</returns>
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    ModelBase model = Models.GetModel("SetSQA");
                    ContBase cont = Conts.GetCont("SetSQA");

                    ParamNum param_jit_up = model.GetParamNum("CylatroUpperRatio");
                    ParamNum param_jit_down = model.GetParamNum("CylatroLowerRatio");

                    // Both ratios must be enabled, otherwise BADCONDITION.
                    if (param_jit_up.GetEnable() == false || param_jit_down.GetEnable() == false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    // Both values are checked before either is written, so an out-of-range second
                    // value leaves the first ratio unchanged.
                    if (param_jit_up.CheckArgValue(arg[0]) == false ||
                        param_jit_down.CheckArgValue(arg[1]) == false)
                    {
                        return CmdBase.RET.INI;
                    }
                    if (param_jit_up.CheckAndSetArgValue(arg[0]) == false ||
                        param_jit_down.CheckAndSetArgValue(arg[1]) == false)
                    {
                        return CmdBase.RET.INI;
                    }

                    // The transaction recomputes the table limits from the new ratios; the view is
                    // refreshed afterwards to show them.
                    model.ExecuteTransaction("UpdateCylatroTableLimitFromRatioParameter");
                    cont.UpdateView();

                    return CmdBase.RET.OK;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:WTIM
            {
                // CmdParam bindings follow for the timers, each with the common connect, BER and
                // table-edit limits.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:WTIM", "SetSQA", "CylatroWaitingTimer");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:STIM
            {
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:STIM", "SetSQA", "CylatroSettlingTimer");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:GTIM
            {
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:GTIM", "SetSQA", "CylatroGaitingTimer");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:UNIT
            {
                // The detection unit set here steers THR, SEAR and SSET below: units 0 and 1 use
                // the threshold and search parameters, other units the estimate ones. COUNt,
                // ESTimate, CWRAte and CWCOunt arrive in short form.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:UNIT", "SetSQA", "CylatroDetectionUnit");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("COUNt", "COUN");
                cmd.AddArgConvert("ESTimate", "EST");
                cmd.AddArgConvert("CWRAte", "CWRA");
                cmd.AddArgConvert("CWCOunt", "CWCO");
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:TARG
            {
                // The set side comes from CmdParam; only the query is replaced, and SYMBol arrives
                // as SYMB.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:TARG", "SetSQA", "CylatroJudgeTarget");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("SYMBol", "SYMB");
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    reply = "";
                    if (arg.Count != 0)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // ModulationType reading 0 makes the query give BADCONDITION.
                    string mod = Models.GetParamEnum("SetSQA", "ModulationType").ToString();
                    
                    if (mod == "0")
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    ParamEnum param = Models.GetParamEnum("SetSQA", "CylatroJudgeTarget");
                    // GetScpiArg gives the selected item in its SCPI argument form.
                    reply = param.GetScpiArg();
                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:THR
            {
                // The threshold depends on the detection unit: unit 0 uses the CylatroThresholdBer
                // enum, unit 1 the CylatroErrorCount number, other units have none and give
                // BADCONDITION.
                CmdBase cmd = new CmdBase(":SENS:MEAS:BERC:THR");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "0")
                    {
                        reply = Models.GetParamEnum("SetSQA", "CylatroThresholdBer").GetScpiArg();
                    }
                    else if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "1")
                    {
                        reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroErrorCount")).ToString();
                    }
                    else
                    {
                        reply = "";
                        return CmdBase.RET.BADCONDITION;
                    }
                    return CmdBase.RET.OK;
                });

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "0")
                    {
                        ParamEnum param = Models.GetParamEnum("SetSQA", "CylatroThresholdBer");
                        if (param.GetEnable() == false)
                        {
                            return CmdBase.RET.BADCONDITION;
                        }

                        // GetEnumItemFromText returns the item index as text, or null when no item
                        // has that text, which gives INI.
                        string index = param.GetEnumItemFromText(arg[0]);
                        if (index == null)
                        {
                            return CmdBase.RET.INI;
                        }

                        // A matched item that is not visible is refused with BADCONDITION.
                        if (param.IsItemVisible(int.Parse(index)) == false)
                        {
                            return CmdBase.RET.BADCONDITION;
                        }
                        param.SetText(index);
                    }
                    else if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "1")
                    {
                        ParamNum param = Models.GetParamNum("SetSQA", "CylatroErrorCount");
                        // The error count goes through the shared numeric helper.
                        return _CheckEnableAndSetValue(param, arg[0]);
                    }
                    else
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:SEAR
            {
                // Reads or sets the search direction. Units 0 and 1 use CylatroDirectionSearch,
                // every other unit CylatroDirectionSearchForEstimate; the conversions turn the
                // long words into their short forms first.
                CmdBase cmd = new CmdBase(":SENS:MEAS:BERC:SEAR");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("BINary", "BIN");
                cmd.AddArgConvert("DLINear", "DLIN");
                cmd.AddArgConvert("DLOG", "DLOG");
                cmd.AddArgConvert("ULINear", "ULIN");
                cmd.AddArgConvert("ULOG", "ULOG");
                cmd.AddArgConvert("BINLinear", "BINL");
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "0" ||
                        ((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "1")
                    {
                        reply = Models.GetParamEnum("SetSQA", "CylatroDirectionSearch").GetScpiArg();
                    }
                    else
                    {
                        reply = Models.GetParamEnum("SetSQA", "CylatroDirectionSearchForEstimate").GetScpiArg();
                        return CmdBase.RET.OK;
                    }
                    return CmdBase.RET.OK;
                });
                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "0" ||
                        ((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "1")
                    {
                        ParamEnum param = Models.GetParamEnum("SetSQA", "CylatroDirectionSearch");
                        if (param.GetEnable() == false)
                        {
                            return CmdBase.RET.BADCONDITION;
                        }

                        // The lookup, visibility check and store follow the same pattern as the
                        // threshold setter.
                        string index = param.GetEnumItemFromText(arg[0]);
                        if (index == null)
                        {
                            return CmdBase.RET.INI;
                        }

                        if (param.IsItemVisible(int.Parse(index)) == false)
                        {
                            return CmdBase.RET.BADCONDITION;
                        }
                        param.SetText(index);
                    }
                    else
                    {
                        ParamEnum param = Models.GetParamEnum("SetSQA", "CylatroDirectionSearchForEstimate");
                        if (param.GetEnable() == false)
                        {
                            return CmdBase.RET.BADCONDITION;
                        }

                        string index = param.GetEnumItemFromText(arg[0]);
                        if (index == null)
                        {
                            return CmdBase.RET.INI;
                        }

                        if (param.IsItemVisible(int.Parse(index)) == false)
                        {
                            return CmdBase.RET.BADCONDITION;
                        }
                        param.SetText(index);
                    }
                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:RES
            {
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:RES", "SetSQA", "CylatroStepResolution");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("FINE", "FINE");
                cmd.AddArgConvert("NORMal", "NORM");
                cmd.AddArgConvert("COARse", "COAR");
                cmd.AddArgConvert("MINimum", "MIN");
                base.AddCommand(cmd);
            }
            #endregion
            #region SENS:MEAS:BERC:SSET
            {
                // Step sizes per level. The query takes a level (VERY, LOW, MIDD, HIGH); the set
                // form takes the level then the value.
                CmdBase cmd = new CmdBase(":SENS:MEAS:BERC:SSET");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("VERYlow", "VERY");
                cmd.AddArgConvert("MIDDle", "MIDD");
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    string index;

                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "0" ||
                        ((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "1")
                    {
                        // Direction 0 or 5 gives INI; 1 or 3 uses the linear step parameters, 2 or
                        // 4 the logarithmic ones.
                        index = ((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDirectionSearch")).ToString();

                        if (index == "0" || index == "5")
                        {
                            reply = "";
                            return CmdBase.RET.INI;
                        }
                        else if (index == "1" || index == "3")
                        {
                            if (arg[0] == "VERY")
                            {
                                reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLinStepVlow")).ToString();
                            }
                            else if (arg[0] == "LOW")
                            {
                                reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLinStepLow")).ToString();
                            }
                            else if (arg[0] == "MIDD")
                            {
                                reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLinStepMid")).ToString();
                            }
                            else if (arg[0] == "HIGH")
                            {
                                reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLinStepHigh")).ToString();
                            }
                            else
                            {
                                // An unknown level word is reported as ARGCOUNT.
                                reply = "";
                                return CmdBase.RET.ARGCOUNT;
                            }
                            return CmdBase.RET.OK;
                        }
                        else if (index == "2" || index == "4")
                        {
                            if (arg[0] == "VERY")
                            {
                                reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLogStepVlow")).ToString();
                            }
                            else if (arg[0] == "LOW")
                            {
                                reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLogStepLow")).ToString();
                            }
                            else if (arg[0] == "MIDD")
                            {
                                reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLogStepMid")).ToString();
                            }
                            else if (arg[0] == "HIGH")
                            {
                                reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLogStepHigh")).ToString();
                            }
                            else
                            {
                                reply = "";
                                return CmdBase.RET.ARGCOUNT;
                            }
                            return CmdBase.RET.OK;
                        }
                        else
                        {
                            reply = "";
                            return CmdBase.RET.ARGCOUNT;
                        }
                    }
                    else
                    {
                        // For units other than 0 and 1, direction 0 gives INI and any other
                        // direction uses the linear step parameters.
                        index = ((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDirectionSearchForEstimate")).ToString();

                        if (index == "0")
                        {
                            reply = "";
                            return CmdBase.RET.INI;
                        }

                        if (arg[0] == "VERY")
                        {
                            reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLinStepVlow")).ToString();
                        }
                        else if (arg[0] == "LOW")
                        {
                            reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLinStepLow")).ToString();
                        }
                        else if (arg[0] == "MIDD")
                        {
                            reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLinStepMid")).ToString();
                        }
                        else if (arg[0] == "HIGH")
                        {
                            reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroLinStepHigh")).ToString();
                        }
                        else
                        {
                            reply = "";
                            return CmdBase.RET.ARGCOUNT;
                        }
                        return CmdBase.RET.OK;
                    }
                });

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    string index;

                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    if (((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "0" ||
                        ((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDetectionUnit")).ToString() == "1")
                    {
                        // The set form uses the same direction rules as the query and writes
                        // through _CheckEnableAndSetValue.
                        index = ((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDirectionSearch")).ToString();

                        if (index == "0" || index == "5")
                        {
                            return CmdBase.RET.INI;
                        }
                        else if (index == "1" || index == "3")
                        {
                            if (arg[0] == "VERY")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLinStepVlow");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else if (arg[0] == "LOW")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLinStepLow");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else if (arg[0] == "MIDD")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLinStepMid");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else if (arg[0] == "HIGH")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLinStepHigh");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else
                            {
                                return CmdBase.RET.ARGCOUNT;
                            }

                        }
                        else if (index == "2" || index == "4")
                        {
                            if (arg[0] == "VERY")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLogStepVlow");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else if (arg[0] == "LOW")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLogStepLow");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else if (arg[0] == "MIDD")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLogStepMid");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else if (arg[0] == "HIGH")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLogStepHigh");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else
                            {
                                return CmdBase.RET.ARGCOUNT;
                            }
                        }
                        else
                        {
                            // A direction outside 0 to 5 gives ARGCOUNT.
                            return CmdBase.RET.ARGCOUNT;
                        }
                    }
                    else
                    {
                        index = ((ParamEnum)Models.GetParamEnum("SetSQA", "CylatroDirectionSearchForEstimate")).ToString();

                        if (index == "0")
                        {
                            return CmdBase.RET.INI;
                        }
                        else
                        {
                            if (arg[0] == "VERY")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLinStepVlow");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else if (arg[0] == "LOW")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLinStepLow");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else if (arg[0] == "MIDD")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLinStepMid");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else if (arg[0] == "HIGH")
                            {
                                ParamNum param = Models.GetParamNum("SetSQA", "CylatroLinStepHigh");
                                return _CheckEnableAndSetValue(param, arg[1]);
                            }
                            else
                            {
                                return CmdBase.RET.ARGCOUNT;
                            }

                        }
                    }

                });
                base.AddCommand(cmd);
            }
            #endregion
            #region SENS:MEAS:BERC:ASE
            {
                // CmdParam binding for auto search; COARse, PAMFine and PAMCoarse arrive in short
                // form.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:ASE", "SetSQA", "CylatroAutoSearchOnOff");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("COARse", "COAR");
                cmd.AddArgConvert("PAMFine", "PAMF");
                cmd.AddArgConvert("PAMCoarse", "PAMC");
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:MTYP
            {
                // CylatroMeasTypeSelect is also checked by CALC:RES:DATA for its PAM forms.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:MTYP", "SetSQA", "CylatroMeasTypeSelect");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("NORMal", "NORM");
                base.AddCommand(cmd);
            }
            #endregion
            #region SENS:MEAS:BERC:TEST
            {
                // Test sequence switch; its link limits are set for queries as well as for
                // setting.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:TEST", "SetSQA", "CylatroTestSequenceOnOff");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.SetLinkLimitToQuery(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.AddArgConvert("OFF", "0");
                cmd.AddArgConvert("ON", "1");
                base.AddCommand(cmd);
            }
            #endregion
            #region SENS:MEAS:BERC:PATT
            {
                // Binds to PAMPatternSelect in the PAMSet model.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:PATT", "PAMSet", "PAMPatternSelect");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.SetLinkLimitToQuery(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.SetCaseSensitive(0);
                base.AddCommand(cmd);
            }
            #endregion
            #region DISP:RES:EST
            {
                // Highlight error display switch; ON and OFF arrive as 1 and 0.
                CmdParam cmd = new CmdParam(":DISP:RES:EST", "SetSQA", "CylatroHighlightErrorDisplay");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("OFF", "0");
                cmd.AddArgConvert("ON", "1");
                base.AddCommand(cmd);
            }
            #endregion

            #region DISP:RES:EST:ERAT
            {
                // Reads or sets the highlight base and rate as one pair, replying base,rate.
                CmdBase cmd = new CmdBase(":DISP:RES:EST:ERAT");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    ModelBase model = Models.GetModel("SetSQA");

                    ParamNum param_jit_up = model.GetParamNum("CylatroHighlightErrorBase");
                    ParamNum param_jit_down = model.GetParamNum("CylatroHighlightErrorRate");
                    reply = param_jit_up.ToString() + "," + param_jit_down.ToString();
                    return CmdBase.RET.OK;
                });

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    ModelBase model = Models.GetModel("SetSQA");

                    ParamNum param_jit_up = model.GetParamNum("CylatroHighlightErrorBase");
                    ParamNum param_jit_down = model.GetParamNum("CylatroHighlightErrorRate");
                    // Both values are checked before either is set, as in SENS:MEAS:BERC:RAT, but
                    // no transaction or view refresh follows.
                    if (param_jit_up.CheckArgValue(arg[0]) == false ||
                        param_jit_down.CheckArgValue(arg[1]) == false)
                    {
                        return CmdBase.RET.INI;
                    }
                    if (param_jit_up.CheckAndSetArgValue(arg[0]) == false ||
                        param_jit_down.CheckAndSetArgValue(arg[1]) == false)
                    {
                        return CmdBase.RET.INI;
                    }
                    return CmdBase.RET.OK;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:MAN:INT
            {
                // Binds to PAMCurrentAmplifiersCond of PAMSet_VthDelay.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:MAN:INT", "PAMSet_VthDelay", "PAMCurrentAmplifiersCond");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.SetLinkLimitToQuery(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                base.AddCommand(cmd);
            }
            #endregion
            #region SENS:MEAS:BERC:MAN:DATA
            {
                // Per-eye threshold values; UPPer, MIDDle and LOWer map to the three
                // PAMSet_VthDelay threshold parameters.
                CmdBase cmd = new CmdBase(":SENS:MEAS:BERC:MAN:DATA");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.SetLinkLimitToQuery(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.AddArgConvert("UPPer", "UPP");
                cmd.AddArgConvert("MIDDle", "MIDD");
                cmd.AddArgConvert("LOWer", "LOW");

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    ParamNum param;
                    switch (arg[0])
                    {
                        case "UPP":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMUpperEyeThresholdData");
                            break;
                        case "MIDD":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMMiddleEyeThresholdData");
                            break;
                        case "LOW":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMLowerEyeThresholdData");
                            break;
                        default:
                            return CmdBase.RET.INI;
                    }
                    // A disabled parameter gives BADCONDITION, a rejected value INI.
                    if (param.GetEnable() == false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    if (param.CheckAndSetArgValue(arg[1]) == false)
                    {
                        return CmdBase.RET.INI;
                    }
                    return CmdBase.RET.OK;
                });

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    ParamNum param;
                    ParamEnum param_manual_setting;
                    ParamEnum param_input_setting;

                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    switch (arg[0])
                    {
                        case "UPP":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMUpperEyeThresholdData");
                            break;
                        case "MIDD":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMMiddleEyeThresholdData");
                            break;
                        case "LOW":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMLowerEyeThresholdData");
                            break;
                        default:
                            reply = "";
                            return CmdBase.RET.INI;
                    }

                    param_manual_setting = Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersCond");
                    param_input_setting = Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersData");
                    // The query is refused when PAMCurrentAmplifiersCond reads 0 and
                    // PAMCurrentAmplifiersData reads 1; XDAT below is refused on Data 0 instead,
                    // so with Cond 0 exactly one of the two answers.
                    if (param_manual_setting.ToString() == "0" && param_input_setting.ToString() == "1")
                    {
                        reply = "";
                        return CmdBase.RET.BADCONDITION;
                    }

                    reply = (param.ToString());
                    return CmdBase.RET.OK;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:MAN:XDAT
            {
                // Per-eye X threshold values, handled the same way as MAN:DATA with the XData
                // parameters.
                CmdBase cmd = new CmdBase(":SENS:MEAS:BERC:MAN:XDAT");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.SetLinkLimitToQuery(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.AddArgConvert("UPPer", "UPP");
                cmd.AddArgConvert("MIDDle", "MIDD");
                cmd.AddArgConvert("LOWer", "LOW");

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    ParamNum param;
                    switch (arg[0])
                    {
                        case "UPP":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMUpperEyeThresholdXData");
                            break;
                        case "MIDD":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMMiddleEyeThresholdXData");
                            break;
                        case "LOW":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMLowerEyeThresholdXData");
                            break;
                        default:
                            return CmdBase.RET.INI;
                    }
                    if (param.GetEnable() == false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    if (param.CheckAndSetArgValue(arg[1]) == false)
                    {
                        return CmdBase.RET.INI;
                    }
                    return CmdBase.RET.OK;
                });

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    ParamNum param;
                    ParamEnum param_manual_setting;
                    ParamEnum param_input_setting;

                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    switch (arg[0])
                    {
                        case "UPP":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMUpperEyeThresholdXData");
                            break;
                        case "MIDD":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMMiddleEyeThresholdXData");
                            break;
                        case "LOW":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMLowerEyeThresholdXData");
                            break;
                        default:
                            reply = "";
                            return CmdBase.RET.INI;
                    }

                    param_manual_setting = Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersCond");
                    param_input_setting = Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersData");
                    if (param_manual_setting.ToString() == "0" && param_input_setting.ToString() == "0")
                    {
                        reply = "";
                        return CmdBase.RET.BADCONDITION;
                    }

                    reply = (param.ToString());
                    return CmdBase.RET.OK;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:MAN:DEL
            {
                // Per-eye clock delays; unlike DATA and XDAT, the query has no amplifier condition
                // check.
                CmdBase cmd = new CmdBase(":SENS:MEAS:BERC:MAN:DEL");
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.SetLinkLimitToQuery(CmdBase.L_LIM.StartMask, CmdBase.L_LIM.Connect, CmdBase.L_LIM.Disconnect);
                cmd.AddArgConvert("UPPer", "UPP");
                cmd.AddArgConvert("MIDDle", "MIDD");
                cmd.AddArgConvert("LOWer", "LOW");

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    ParamNum param;
                    switch (arg[0])
                    {
                        case "UPP":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMUpperEyeClockDelaymUI");
                            break;
                        case "MIDD":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMMiddleEyeClockDelaymUI");
                            break;
                        case "LOW":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMLowerEyeClockDelaymUI");
                            break;
                        default:
                            return CmdBase.RET.INI;
                    }
                    if (param.GetEnable() == false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    if (param.CheckAndSetArgValue(arg[1]) == false)
                    {
                        return CmdBase.RET.INI;
                    }
                    return CmdBase.RET.OK;
                });

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    ParamNum param;
                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    switch (arg[0])
                    {
                        case "UPP":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMUpperEyeClockDelaymUI");
                            break;
                        case "MIDD":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMMiddleEyeClockDelaymUI");
                            break;
                        case "LOW":
                            param = Models.GetParamNum("PAMSet_VthDelay", "PAMLowerEyeClockDelaymUI");
                            break;
                        default:
                            reply = "";
                            return CmdBase.RET.INI;
                    }

                    reply = (param.ToString());
                    return CmdBase.RET.OK;
                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:SJ:SST:TOZ
            {
                // CmdParam bindings for the SJ step options; ON and OFF arrive as 1 and 0.
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:SJ:SST:TOZ", "SetSQA", "CylatroSJToZero");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("OFF", "0");
                cmd.AddArgConvert("ON", "1");
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:SJ:SST:FIRS
            {
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:SJ:SST:FIRS", "SetSQA", "CylatroSJFirstvalue");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("OFF", "0");
                cmd.AddArgConvert("ON", "1");
                base.AddCommand(cmd);
            }
            #endregion
            #region SENS:MEAS:BERC:SJ:SST
            {
                // SJ step sizes per level, with the same level words as SSET but no dependence on
                // the search direction.
                CmdBase cmd = new CmdBase(":SENS:MEAS:BERC:SJ:SST");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.AddArgConvert("VERYlow", "VERY");
                cmd.AddArgConvert("MIDDle", "MIDD");
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    if (arg[0] == "VERY")
                    {
                        reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroSJStepVlow")).ToString();
                    }
                    else if (arg[0] == "LOW")
                    {
                        reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroSJStepLow")).ToString();
                    }
                    else if (arg[0] == "MIDD")
                    {
                        reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroSJStepMid")).ToString();
                    }
                    else if (arg[0] == "HIGH")
                    {
                        reply = ((ParamNum)Models.GetParamNum("SetSQA", "CylatroSJStepHigh")).ToString();
                    }
                    else
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    return CmdBase.RET.OK;
                });

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }

                    if (arg[0] == "VERY")
                    {
                        ParamNum param = Models.GetParamNum("SetSQA", "CylatroSJStepVlow");
                        return _CheckEnableAndSetValue(param, arg[1]);
                    }
                    else if (arg[0] == "LOW")
                    {
                        ParamNum param = Models.GetParamNum("SetSQA", "CylatroSJStepLow");
                        return _CheckEnableAndSetValue(param, arg[1]);
                    }
                    else if (arg[0] == "MIDD")
                    {
                        ParamNum param = Models.GetParamNum("SetSQA", "CylatroSJStepMid");
                        return _CheckEnableAndSetValue(param, arg[1]);
                    }
                    else if (arg[0] == "HIGH")
                    {
                        ParamNum param = Models.GetParamNum("SetSQA", "CylatroSJStepHigh");
                        return _CheckEnableAndSetValue(param, arg[1]);
                    }

                    // An unknown level falls through to ARGCOUNT.
                    return CmdBase.RET.ARGCOUNT;

                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SENS:MEAS:BERC:SJ:SST:WTIM
            {
                CmdParam cmd = new CmdParam(":SENS:MEAS:BERC:SJ:SST:WTIM", "SetSQA", "CylatroSJWaitingTimer");
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);
                cmd.SetJtolLimit(CmdBase.J_LIM.EquipmentSetting, CmdBase.J_LIM.CylatroEdit);
                base.AddCommand(cmd);
            }
            #endregion


            #region SYST:MMEM:RES:STOR
            {
                // Builds and saves a report. Two arguments: a quoted path and the format.
                CmdBase cmd = new CmdBase(":SYST:MMEM:RES:STOR");
                cmd.SetCaseSensitive(0);
                cmd.SetJtolLimit(CmdBase.J_LIM.CylatroEdit, CmdBase.J_LIM.EquipmentSetting);
                cmd.SetJtolLimitToQuery(CmdBase.J_LIM.CylatroEdit);
                cmd.SetLinkLimit(CmdBase.L_LIM.Connect);
                cmd.SetBERMeasLimit(CmdBase.B_LIM.Measure);

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 2)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    if (arg[0].StartsWith("\"") == false ||
                        arg[0].EndsWith("\"") == false)
                    {
                        return CmdBase.RET.INI;
                    }

                    // Only the exact upper-case words HTML and CSV are accepted.
                    if ((arg[1] != "HTML") &&
                        (arg[1] != "CSV"))
                    {
                        return CmdBase.RET.INI;
                    }

                    string fname = arg[0].Replace("\"", "");
                    string dname = null;
                    if (fname.LastIndexOf("\\") != -1)
                    {
                        dname = fname.Remove(fname.LastIndexOf("\\"));
                    }

                    if (File.Exists(dname) == false)
                    {
                        // directory no exist
                        try
                        {
                            Directory.CreateDirectory(dname);
                        }
                        catch
                        {
                            return CmdBase.RET.INI;
                        }
                    }

                    // The format word, lower-cased, becomes the extension: dir\\res with CSV is
                    // saved as dir\\res.csv.
                    fname = fname + "." + arg[1].ToLower();
                    try
                    {
                        Model_Report model;
                        Cont_Report con;

                        model = (Model_Report)Models.GetModel("Report");
                        con = (Cont_Report)Conts.GetCont("Report");

                        // The report is built in that format first, then saved; an exception from
                        // either gives EXEC.
                        con.MakeReport(arg[1]);
                        model.SaveReport(fname, arg[1]);

                        return CmdBase.RET.OK;
                    }
                    catch
                    {
                        return CmdBase.RET.EXEC;
                    }

                });

                base.AddCommand(cmd);
            }
            #endregion

            #region SYST:MMEM:RES:COMM
            {
                // Sets or reads the report comment.
                CmdBase cmd = new CmdBase(":SYST:MMEM:RES:COMM");
                cmd.SetCaseSensitive(0);

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // The length check makes a lone quote fail, since one quote both starts and
                    // ends the text; a bad form gives TYPEERR.
                    if (arg[0].Length < 2 ||
                        arg[0].StartsWith("\"") == false ||
                        arg[0].EndsWith("\"") == false)
                    {
                        return CmdBase.RET.TYPEERR;
                    }
                    if (arg[0].Length > 130) // ""+128
                    {
                        return CmdBase.RET.INI;
                    }

                    Model_Report model = (Model_Report)Models.GetModel("Report");

                    // The comment can only be set once report data exists, otherwise BADCONDITION.
                    if (model.IsExistReportData() == false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }

                    // Trim removes quotes only at the ends, so quotes inside the comment stay.
                    string comment = arg[0].Trim(new char[] { '"' });

                    ParamString param = model.GetParamString("Comments");
                    param.SetText(comment);

                    return CmdBase.RET.OK;
                });
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }
                    // The query wraps the stored comment in quotes.
                    ParamString param = Models.GetParamString("Report", "Comments");
                    reply = "\"" + param.ToString() + "\"";
                    return CmdBase.RET.OK;
                });

                base.AddCommand(cmd);
            }
            #endregion
            #region DISP:MEAS:CHAN
            {
                // Switches or reports the SetSQA tab page.
                CmdBase cmd = new CmdBase(":DISP:MEAS:CHAN");
                cmd.AddArgConvert("EQUipment", "EQU");
                cmd.AddArgConvert("SEQuence", "SEQ");
                cmd.AddArgConvert("TRAining", "TRA");
                cmd.AddArgConvert("RUNTest", "RUNT");
                cmd.AddArgConvert("GRAPh", "GRAP");
                cmd.AddArgConvert("REPort", "REP");

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    Cont_SetSqa cont = (Cont_SetSqa)Conts.GetCont("SetSQA");
                    // PAM is also accepted, compared literally since it has no conversion.
                    if (arg[0] != "EQU" &&
                        arg[0] != "SEQ" &&
                        arg[0] != "RUNT" &&
                        arg[0] != "GRAP" &&
                        arg[0] != "REP" &&
                        arg[0] != "TRA" &&
                        arg[0] != "PAM")
                    {
                        return CmdBase.RET.INI;
                    }
                    // CheckTab decides whether the page may be shown; false gives BADCONDITION.
                    if (cont.CheckTab(arg[0]) == false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    cont.ChangeTabPage(arg[0]);

                    return CmdBase.RET.OK;
                });
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    Cont_SetSqa cont = (Cont_SetSqa)Conts.GetCont("SetSQA");
                    reply = cont.GetSelectedTabPage();
                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion
            #region DISP:ACT
            {
                // Same as DISP:MEAS:CHAN with DUTC and BERM added and PAM left out.
                CmdBase cmd = new CmdBase(":DISP:ACT");
                cmd.AddArgConvert("EQUipment", "EQU");
                cmd.AddArgConvert("SEQuence", "SEQ");
                cmd.AddArgConvert("TRAining", "TRA");
                cmd.AddArgConvert("RUNTest", "RUNT");
                cmd.AddArgConvert("GRAPh", "GRAP");
                cmd.AddArgConvert("REPort", "REP");
                cmd.AddArgConvert("DUTControl", "DUTC");
                cmd.AddArgConvert("BERMeasure", "BERM");

                cmd.Set_SetCallBack((List<string> arg) =>
                {
                    if (arg.Count != 1)
                    {
                        return CmdBase.RET.ARGCOUNT;
                    }
                    Cont_SetSqa cont = (Cont_SetSqa)Conts.GetCont("SetSQA");
                    if (arg[0] != "EQU" &&
                        arg[0] != "SEQ" &&
                        arg[0] != "RUNT" &&
                        arg[0] != "GRAP" &&
                        arg[0] != "REP" &&
                        arg[0] != "TRA" &&
                        arg[0] != "DUTC" &&
                        arg[0] != "BERM" )
                    {
                        return CmdBase.RET.INI;
                    }
                    if (cont.CheckTab(arg[0]) == false)
                    {
                        return CmdBase.RET.BADCONDITION;
                    }
                    cont.ChangeTabPage(arg[0]);

                    return CmdBase.RET.OK;
                });
                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    Cont_SetSqa cont = (Cont_SetSqa)Conts.GetCont("SetSQA");
                    reply = cont.GetSelectedTabPage();
                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SOUR:JITT:SJ:FREQ:RANG
            {
                // Returns GetValue then GetMin of Jitter_SjFrequencyMax.
                CmdBase cmd = new CmdBase(":SOUR:JITT:SJ:FREQ:RANG");

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    if (arg.Count != 0)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    ParamNum param = Models.GetParamNum("ConfigCylatro", "Jitter_SjFrequencyMax");
                    reply = param.GetValue() + "," + param.GetMin();

                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion

            #region SOUR:JITT:SJ:AMPL:RANG?
            {
                CmdBase cmd = new CmdBase(":SOUR:JITT:SJ:AMPL:RANG");

                cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
                {
                    ulong iFrequencyByInt;
                    double dFrequency;

                    if (arg.Count != 1)
                    {
                        reply = "";
                        return CmdBase.RET.ARGCOUNT;
                    }

                    // The frequency must parse as a non-negative whole number; a sign or decimal
                    // point gives TYPEERR.
                    if (ulong.TryParse(arg[0], out iFrequencyByInt) == false)
                    {
                        reply = "";
                        return CmdBase.RET.TYPEERR;
                    }

                    dFrequency = iFrequencyByInt;

                    Param_CylatroTable param_cylatro_table = (Param_CylatroTable)
                        Models.GetParamList("SetSQA", "CylatroTable");
                    // RoundTo(0, f) must give f back, so only frequencies already in the table's
                    // rounded form are accepted.
                    if (param_cylatro_table.RoundTo(0, dFrequency) != dFrequency)
                    {
                        reply = "";
                        return CmdBase.RET.INI;
                    }

                    Param_CalcTesterLimitList param_cylatro_calc_limit_list = (Param_CalcTesterLimitList)
                        Models.GetParamList("SetSQA", "Lst_TesterLimitTable");
                    // The tester limit is computed from the integer frequency.
                    double dTesterLimit = param_cylatro_calc_limit_list.CalcTesterLimit(iFrequencyByInt);

                    ParamNum param = Models.GetParamNum("ConfigCylatro", "Jitter_SjAmplitudeMax");
                    // Both numbers use the decimal count of Jitter_SjAmplitudeMax; with 3
                    // decimals, 0.5 prints as 0.500.
                    reply = dTesterLimit.ToString("F" + param.GetDecimals())
                         + "," + param_cylatro_table.GetJitterStep().ToString("F" + param.GetDecimals());

                    return CmdBase.RET.OK;
                });
                base.AddCommand(cmd);
            }
            #endregion
            #region SOUR:OUTP:DATA:JSTE
            {
                CmdParam cmd = new CmdParam(":SOUR:OUTP:DATA:JSTE", "ConfigCylatro", "Jitter_DpgSelectJitterStep");
                // Null is passed as the set callback, unlike the other CmdParam registrations
                // here.
                cmd.Set_SetCallBack(null);
                base.AddCommand(cmd);
            }
            #endregion

            #endregion Command Addition

        }

        #region _CheckEquSettingArg
        /// <summary>
        /// Validates the fifth SYST:EQU:SETT argument by type: PPG, PPG2 and ED take a Data digit 1
        /// to 4 or empty; PAMP and PAME take NRZ, PAM4 or empty; every other type passes unchecked.
        /// </summary>
        private CmdBase.RET _CheckEquSettingArg(string type, string arg5)
        {
            if (type == "PPG" || type == "PPG2" || type == "ED")
            {
                if (arg5 == "1" || arg5 == "2" || arg5 == "3" || arg5 == "4" || arg5 == "")
                {
                    return CmdBase.RET.OK;
                }
            }
            else if (type == "PAMP" || type == "PAME")
            {
                if (arg5 == "NRZ" || arg5 == "PAM4" || arg5 == "")
                {
                    return CmdBase.RET.OK;
                }
            }
            else
            {
                return CmdBase.RET.OK;
            }
            // A known type with a value outside its set gives INI.
            return CmdBase.RET.INI;
        }
        #endregion

        #region Jitter tolerance
        /// <summary>
        /// One row of a detail-table group for MAXP and MINF: UI as a number for sorting, UI as
        /// text for the reply, plus the error and judge texts.
        /// </summary>
        public class cylatroTableDetail
        {
            public double m_measUI { get; set; }
            public string m_strMeasUI { get; set; }
            public string m_error { get; set; }
            public string m_judge { get; set; }

            public cylatroTableDetail()
            { }
        }
        #endregion Jitter tolerance

        /// <summary>
        /// Command to check detail point arg
        /// </summary>
        #region _CheckDetailPointArg
        private bool _CheckDetailPointArg(string point)
        {
            // Accepts a point only if it parses as an integer and some row's column 0 equals the
            // text exactly; 3 is accepted when a row is labeled 3, but 03 is not.
            Param_CylatroDetailTable detail_list = (Param_CylatroDetailTable)Models.GetParamList("SetSQA", "CylatroDetailTable");
            DisplayList display_list = detail_list.GetDisplayList();
            int result;

            if(int.TryParse(point, out result) == false)
            {
                return false;
            }
            bool find = false;
            // The loop does not stop at the first match; it only records that one was seen.
            foreach (DisplayList.DisplayRecord item in display_list.m_Records)
            {
                if(item.m_Items[0] == point)
                {
                    find = true; 
                }
            }

            if(!find)
            {
                return false;
            }

            return true;
        }
        #endregion
        /// <summary>
        /// Supplies the two lane hooks that CmdMultiLaneMeasStart overrides.
        /// </summary>
        private class CmdMeasJitterToleranceStart : CmdMultiLaneMeasStart
        {
            public CmdMeasJitterToleranceStart(string command,string measKey) 
                : base (command, measKey){ }
        
            
            /// <summary>
            /// Multi-lane is on when X2Mode reads 1, the opposite of the single-lane case tested by
            /// JITT:STAT.
            /// </summary>
            protected override bool IsMultiLaneEnabled()
            {
                ParamEnum param_Multilane = Models.GetParamEnum("Measure", "X2Mode");
                return ((string)param_Multilane.ToString() == "1");
            } 

            /// <summary>
            /// Selects the lane by writing its number to SelectLane; an empty string back from
            /// SetText is treated as success.
            /// </summary>
            protected override bool SetMeasureLane(int lane)
            {
                ParamEnum param_lange = Models.GetParamEnum("SetSQA", "SelectLane");
                return (param_lange.SetText(lane.ToString()) == "");
            }
        }
    }
}

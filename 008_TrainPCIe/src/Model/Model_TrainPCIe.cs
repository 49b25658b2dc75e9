/*
 * Supplies static delegates for the Model_TrainPCIe parameter framework: hex/number converters,
 * SCPI condition checkers that return the command text to send, exception filters that pick either
 * the parsed response or a fixed fallback string, and dependent-parameter handlers that call model
 * routines when a linked parameter changes. Several handlers act only when another parameter's
 * Result holds a specific value ("ALL", "ImportsServer", "all"). Many checkers and handlers just
 * forward to command builders or routines of this partial class, so the order of steps inside each
 * handler is the order those routines run.
 */
namespace TrainPCIe.Model
{
    using Framework;
    using Framework.Param;
    using ElleVan;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using TrainPCIe.MessageType;
    using Framework.Param.Type;

    using static TrainPCIe.Property.PropTrans;

    partial class Model_TrainPCIe : ModelBase
    {
        /// <summary>
        /// Pads to at least four upper-case hex digits, e.g. 10 gives "0x000A", while 0x12345 stays
        /// "0x12345" because X4 is only a minimum width.
        /// </summary>
        static Func<uint, string> numToHex = num => "0x" + num.ToString("X4");
        /// <summary>
        /// Drops the first two characters without checking they are "0x" and parses the rest as
        /// hex, so "0x000A" gives 10; input shorter than two characters throws.
        /// </summary>
        static Func<string, uint> hexToNum = str => Convert.ToUInt32(str.Substring(2), 16);
        /// <summary>
        /// Builds one comma-separated command of address/value pairs: the preset at 0x1 followed by
        /// the three initial TX coefficients, each value formatted by NumToHex.
        /// </summary>
        static ParamBase.ScpiCommandConditionChecker writeTxChecker = (param) =>//Checker of Send_Preset
        {
            return "0x1," + SendPreset + "," +
                   "0x20," + NumToHex(_InitialTX_COE_C_1) + "," +
                   "0x21," + NumToHex(_InitialTX_COE_C_0) + "," +
                   "0x20," + NumToHex(_InitialTX_COE_C_m1);
        };
        static ParamBase.ScpiCommandExceptionFilter writeTxExceptionFilter = (param) =>
        {
            // Passes the device reply through when ReturnResult accepts it, otherwise reports
            // "OK".
            return ReturnResult(param) ? param.Result : "OK";
        };
        /// <summary>
        /// Same layout as the TX checker, but with the RX coefficients written to 0x3/0x4.
        /// </summary>
        static ParamBase.ScpiCommandConditionChecker writeRxChecker = (param) =>
        {
            return "0x1," + SendPreset + "," +
                   "0x3," + NumToHex(_InitialRX_COE_C_1) + "," +
                   "0x4," + NumToHex(_InitialRX_COE_C_0) + "," +
                   "0x3," + NumToHex(_InitialRX_COE_C_m1);
        };
        static ParamBase.ScpiCommandExceptionFilter writeRxExceptionFilter = (param) =>
        {
            return ReturnResult(param) ? param.Result : "OK";
        };
        static ParamBase.ScpiCommandConditionChecker changeDuttoDuttoLinkChecker = (param) =>//fruit DUTtoDUTLINK Checker
        {
            return ResetDutDutLinkStateCmd();
        };
        /// <summary>
        /// Installs the reply filter on this parameter's context first, then pushes the
        /// DUTtoDUTLINK enum name into ChangeDutMode as its dependent value.
        /// </summary>
        static ParamBase.DependentParamChanged ChangeDuttoDuttoLinkTrigHandler = (param) =>//fruit DUTtoDUTLINK Trigger
        {
            param.Context.ExceptionFilter = p => ReturnResult(p) ? p.Result : "OK";
            ChangeDutMode.ValueDependentParam = ChangeDutMode_Type.DUTtoDUTLINK.ToString();
        };
        /// <summary>
        /// Case-sensitive exact match: only "True" yields true; "true", "TRUE" or null yield false.
        /// </summary>
        static Func<string, bool> BooleanChecker = Import_value => Import_value == "True" ? true : false;
        static ParamBase.ScpiCommandConditionChecker checkRxEqChecker = param =>
        {
            return ReadDutRx_CdrLockStateCmd();
        };
        /// <summary>
        /// Interprets the reply through ReturnResult using the boolean converter from
        /// CommandResponseData.
        /// </summary>
        static ParamBase.FuncMessage checkRxEqTerm = key => ReturnResult(key, CommandResponseData.ToBoolean);
        /// <summary>
        /// Exact string comparison, so "00" or " 0" do not count as zero.
        /// </summary>
        static Func<string, bool> numberEquel0 = x => x == "0";
        static ParamBase.ScpiCommandConditionChecker rxEqFailChecker = (param) =>//Rx_EQ check failed checker
        {
            return ReadRxEqFailnessageCmd();
        };
        static ParamBase.ScpiCommandConditionChecker rxEqfailFilter = param =>
        {
            // Unlike the write filters, an unaccepted reply becomes "fail" rather than "OK".
            return ReturnResult(param) ? param.Result : "fail";
        };
        static ParamBase.DependentParamChanged ckTrigHandler1 = p =>//CheckTrig Dependent
        {
            // While CheckResult still contains the "p=pass,f=fail" template text, the check has
            // not produced a result, so a fixed notice string is returned instead of the reply.
            p.Context.ExceptionFilter = y =>
            {
                if (CheckResult.Result.Contains("p=pass,f=fail"))
                {
                    return "并未执行检测结果";
                }
                return y.Result;
            };
            // Only "ALL" starts the full check run; any other trigger type leaves the filter
            // installed and does nothing more.
            switch (CheckTrigType.Result)
            {
                case "ALL":
                    RunAllCheckMarco();
                    break;
                default:
                    break;
            }
        };
        static ParamBase.SelfDependentParamChanged checkRxEqTerm_becon_size = send =>
        {
            // Forces the dependent value to "1" whenever this parameter changes.
            send.ValueDependentParam = "1";
        };
        static ParamBase.DependentParamChanged Tx_Coe_Change = k =>//Tx Dependent
        {
            // Sends the local-coefficient command before handling its response; reversing these
            // calls would read a response for a command not yet issued.
            SetDutLocalCoefficientsCmd();
            SetDutLocalCoefficientsRespond();
        };
        static ParamBase.ScpiSetArgFormat ScpiSetArgFormat_Txwrite = key =>
        {
            try
            {
                // Convert.ToUInt32 with base 16 accepts an optional "0x"/"0X" prefix, so "0x00a"
                // becomes 10 and is re-emitted unpadded as "0xA"; a null key parses to 0 and gives
                // "0x0".
                UInt32 temp = Convert.ToUInt32(key, 16);
                return "0x" + temp.ToString("X");
            }
            catch (Exception e)
            {
                // Any text that is not valid hex, or that overflows 32 bits, is sent through
                // unchanged.
                return key;
            }
        };
        static Framework.Param.ParamNum.ScpiSetArgFormat ScpiSetArgFormat_Txwrite_num = key =>
        {
            try
            {
                // Same hex parse as above but with no catch, so invalid or overflowing input
                // throws to the caller.
                UInt32 temp = Convert.ToUInt32(key, 16);
                return temp;
            }
            finally
            {
            }
        };
        static ParamBase.DependentParamChanged Check_Dut_TXCoe_Guestblock = k =>//DUT Tx Dependent
        {
            // The TX/RX coefficient handlers below each act only when the import source is
            // "ImportsServer"; every other value is ignored.
            switch (TX_COE_IMPORTS.Result)
            {
                case "ImportsServer":
                    DUT_TXCoe_Get_Check();
                    break;
                default:
                    break;
            }
        };
        static ParamBase.DependentParamChanged Check_Dut_RXCoe_Guestblock = k =>//Dut Rx Dependent
        {
            switch (RX_COE_IMPORTS.Result)
            {
                case "ImportsServer":
                    DUT_RXCoe_Get_Check();
                    break;
                default:
                    break;
            }
        };
        static ParamBase.DependentParamChanged Check_Txwrite_Guestblock = k =>//Server TX Dependent
        {
            switch (TX_COE_IMPORTS.Result)
            {
                case "ImportsServer":
                    TXCoe_Set_Check();
                    break;
                default:
                    break;
            }
        };
        static ParamBase.DependentParamChanged Check_Rxwrite_Guestblock = k =>//Sever Rx Dependent
        {
            switch (RX_COE_IMPORTS.Result)
            {
                case "ImportsServer":
                    RXCoe_Set_Check();
                    break;
                default:
                    break;
            }
        };
        static ParamBase.DependentParamChanged Check_dutintensity_Askguestblock = k =>//Set DUT Intensity Request
        {
            DutEQ_Intensity_Set_Displaychange();
        };
        static ParamBase.DependentParamChanged DUT_RXBEACON_Check_Guestblock = i =>//DUT Rx_Coe Check
        {
            Rx_Check_Ensure();
        };
        static ParamBase.DependentParamChanged Check_Dut_Txbeacon_Guestblock = i =>//Changign TXBeacon
        {
            TXBecon_200mvchange();
        };
        static ParamBase.DependentParamChanged Check_Dut_Import_newFailmessage_Block = i =>//xunhang fail Dependency
        {
            fail_display();
        };
        static ParamBase.DependentParamChanged Check_Opt_Import_Rx1_Enble = i =>//Rx1 Enable Change
        {
            checkarg_typechange();
        };
        static ParamBase.ScpiCommandConditionChecker conditionChecker1;
        static ParamBase.DependentParamChanged Check_Opt_Import_Rx2_Enble = i =>//Rx2 Enable channage
        {
            checkarg_typechange();
        };
        static ParamBase.DependentParamChanged paramChanged1;
        static ParamBase.DependentParamChanged paramChanged2;
        static Framework.Param.ParamNum.ScpiSetArgFormat numArgFormat1;
        static Framework.Param.ParamNum.ScpiSetArgFormat numArgFormat2;
        static ParamBase.ScpiCommandConditionChecker conditionChecker2;
        static ParamBase.ScpiCommandConditionChecker conditionChecker3;
        static ParamBase.DependentParamChanged paramChanged3;
        static ParamBase.DependentParamChanged paramChanged4;
        static ParamBase.DependentParamChanged paramChanged5;
        static ParamBase.DependentParamChanged paramChanged6;
        static ParamBase.DependentParamChanged paramChanged7;
        /// <summary>
        /// Same parse as hexToNum: the first two characters are skipped without validation.
        /// </summary>
        static Func<string, uint> numToEnum_br = strHex => Convert.ToUInt32(strHex.Substring(2), 16);
        /// <summary>
        /// Prefixes "0x0" before a three-digit minimum, e.g. 5 gives "0x0005" and 0x1234 gives
        /// "0x01234".
        /// </summary>
        static Func<uint, string> numToEnum_dr = numb => "0x0" + numb.ToString("X3");
        static ParamBase.DependentParamChanged BR_Form_Change = k =>//BR Form Change
        {
            Check_BR_For_Change();
        };
        static Func<string, uint> numToEnum_DISCOVERY_VENDOR_ID = strHex => Convert.ToUInt32(strHex.Substring(2), 16);
        /// <summary>
        /// Three-digit minimum without the extra zero, e.g. 5 gives "0x005".
        /// </summary>
        static Func<uint, string> numToEnum_dvi = numc => "0x" + numc.ToString("X3");
        static ParamBase.ScpiCommandConditionChecker conditionChecker4;
        static ParamBase.ScpiCommandConditionChecker conditionChecker5;
        static ParamBase.ScpiCommandConditionChecker conditionChecker6;
        static ParamBase.ScpiCommandConditionChecker conditionChecker7;
        static ParamBase.DependentParamChanged Check_CLOCK_CHANNEL_Change = k =>//CLOCK Channel change
        {
            CLOCK_CHANNEL_CHANENGE_RE_POINT();
        };
        static ParamBase.DependentParamChanged Debug_Enable_change = p =>//Debug Enable Config
        {
            DebugAllCheckMarco_Enable();
        };
        static Func<string, uint> textToNum1;
        static Func<uint, string> numToText1;
        static ParamBase.DependentParamChanged paramChanged8;
        static ParamBase.DependentParamChanged paramChanged9;
        static ParamBase.ScpiCommandConditionChecker conditionChecker8;
        static Func<string, uint> textToNum2;
        static Func<uint, string> numToText2;
        static ParamBase.DependentParamChanged paramChanged10;
        static ParamBase.DependentParamChanged paramChanged11;
        static ParamBase.DependentParamChanged paramChanged12;
        static ParamBase.DependentParamChanged paramChanged13;
        static ParamBase.DependentParamChanged paramChanged14;
        static ParamBase.DependentParamChanged paramChanged15;
        static ParamBase.ScpiCommandConditionChecker checkFailTerm = (param) =>
        {
            // In "ALL" mode the reply (or a default line when the reply is not accepted) is
            // trimmed and routed to ScreenPort; in any other mode the information-term read
            // command is returned.
            if (CheckTrigType.Result == "ALL")
            {
                string dsf = ReturnResult(param) ? param.Result : "100gbps,100.0000022ns,off";
                // The second Remove uses dsf.Length from before the first removal, so it drops the
                // second-to-last character of the shortened text: the default becomes
                // "00gbps,100.0000022ns,of"; a string shorter than three characters throws.
                string cmd = dsf.Remove(0, 1).Remove(dsf.Length - 3, 1);
                return ScreenPort(cmd, 1, true, false);
            }
            return ReadInformationTermCmd();
        };
        static ParamBase.DependentParamChanged CK_signal_Condition_Change = u =>//CK cond Dependent
        {
            CLOCK_SIGNAL_CONDITION_CHECK();
        };
        static ParamBase.DependentParamChanged CK_indepent_Condition_Change = u =>//CK independent Dependent
        {
            CLOCK_MODE_INDEPENDANT_CHECK();
        };
        static ParamBase.DependentParamChanged CK_dependent_Condition_Change = u =>//CK dependent Dependent
        {
            CLOCK_MODE_DEPENDANT_CHECK();
        };
        static Func<string, uint> textToNum3;
        static Func<uint, string> numToText3;
        /// <summary>
        /// Hides result parameters per channel selection, passing comma-separated names to
        /// HideParams.
        /// </summary>
        static Action<Framework.Param.ParamEnum> ChannelSetting = System =>
        {
            if (System.Result != "all")
            {
                // Channel "1" selects the "_l" variants; any other single value selects the
                // unsuffixed names, e.g. "1" hides
                // "Result_CK_Freq_PPM_l,Result_CK_Level_l,Result_CK_Volt_l,Result_CK_Freq".
                string msg = System.Result == "1" ? "_l" : "";
                string paramAllPt = "Result_CK_Freq_PPM" + msg + ",Result_CK_Level" + msg + ",Result_CK_Volt" + msg + ",Result_CK_Freq";
                Framework.Param.ParamUtil.HideParams(paramAllPt);
            }
            else
            {
                // With "all", both suffixed and unsuffixed names are hidden together with
                // Result_CK_Freq.
                Framework.Param.ParamUtil.HideParams("Result_CK_Freq_PPM_l,Result_CK_Level_l,Result_CK_Volt_l,Result_CK_Freq,Result_CK_Freq_PPM,Result_CK_Level,Result_CK_Volt");
            }
        };
    }
}

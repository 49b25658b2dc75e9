/*
 * Builds a settings model of PCIe link-training timeout parameters, each a ParamDouble that can be
 * written either as a SCPI channel-set command or through direct module access on the DPM module.
 * Each parameter goes through the same steps: construct it, attach a SCPI command string, attach a
 * delegate that turns the double value into the command argument, wrap it in a private Converter,
 * build a DirectModuleAccess_XItem from the Converter's two delegates and an id, register that for
 * DPM, and add the parameter to the model. The Converter maps a text value to an unsigned firmware
 * value by subtracting the parameter's default and scaling by its decimal places, and maps a
 * firmware value back to text the inverse way. No state is shared between parameters; each gets
 * its own Converter holding only its own ParamDouble.
 */
using System;
using Framework;
using Framework.Param;
using Framework.SqaAccess;

namespace TrainPCIe.Model
{
    /// <summary>
    /// Model whose contents are fixed by the constructor: 23 timeout parameters are added, indices
    /// 0 through 22, and no other members exist.
    /// </summary>
    internal class Model_TrainPCIeTimeout : Framework.ModelBase
    {
        /// <summary>
        /// Converts one parameter's values between the text form and an offset, scaled unsigned
        /// integer form, using that parameter's default and decimal count read at each call.
        /// </summary>
        private class Converter
        {

            /// <summary>
            /// Keeps a reference to the parameter rather than copies of its default and decimals,
            /// so every conversion reads them from the ParamDouble at call time.
            /// </summary>
            public Converter(ParamDouble param)
            {
                _param = param;
            }
            /// <summary>
            /// Subtracts the default from the parsed value, then multiplies by 10 to the power of
            /// the decimals. Example with default 2 and one decimal: "2.25" gives 0.25, then 2.5,
            /// rounded to 3.
            /// </summary>
            private uint toFirmValue(string appValue)
            {
                // double.Parse without a culture argument uses the current culture, so the decimal
                // separator accepted depends on the machine settings; a null string or non-numeric
                // text throws rather than returning a value.
                double val = double.Parse(appValue) - _param.GetDefault() ;
                // MidpointRounding.AwayFromZero sends an exact half up in magnitude, so 2.5
                // becomes 3; the default banker's rounding would give 2.
                uint ret =  (uint)Math.Round(val *  Math.Pow(10, _param.GetDecimals()), MidpointRounding.AwayFromZero);
                return ret;
            }
            /// <summary>
            /// Hands out the private method as a Func bound to this instance, so the Converter and
            /// its parameter stay reachable for as long as whoever stores the delegate keeps it.
            /// </summary>
            public Func<string, uint> toFirmValueFunc()
            {
                return toFirmValue;
            }
            /// <summary>
            /// Inverse of toFirmValue: divides by 10 to the power of the decimals and adds the
            /// default back. Example with default 12 and one decimal: firmware value 15 gives 1.5,
            /// then 13.5, returned as "13.5".
            /// </summary>
            private string toAppValue(uint firmValue)
            {
                // The int cast comes before the division, but Math.Pow returns a double, so the
                // division is floating point and keeps the fraction. "F1" always prints one
                // decimal place whatever GetDecimals returns, using the current culture's
                // separator.
                return ((int)firmValue /  Math.Pow(10, _param.GetDecimals()) + _param.GetDefault()).ToString("F1");
            }
            /// <summary>
            /// Same binding as toFirmValueFunc, for the firmware-to-text direction; the two are
            /// passed together to DirectModuleAccess_XItem.
            /// </summary>
            public Func<uint, string> toAppValueFunc()
            {
                return toAppValue;
            }
            /// <summary>
            /// The only state of a Converter; set once in the constructor and never reassigned.
            /// </summary>
            private ParamDouble _param;
        }

        /// <summary>
        /// The key is passed through to ModelBase with individual sync. Every parameter block below
        /// uses the same order of calls; the offset subtracted in each set-argument delegate equals
        /// the first numeric argument passed to that ParamDouble in all 23 blocks, so a changed
        /// first argument needs the matching delegate changed too.
        /// </summary>
        public Model_TrainPCIeTimeout(string key) : base(true, ModelBase.SyncType.Individual, key)
        {
            // First parameter; the numeric constructor arguments set its limits and step, and
            // their exact meaning lives in ParamDouble.
            ParamDouble p_Model_TrainPCIeTimeout_0 = new ParamDouble("DetectQuietTimeout", 12, 24, 6, 1, 0.1);
            // Registers the SCPI header sent when this parameter is set on a channel of the DPM
            // module.
            p_Model_TrainPCIeTimeout_0.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:DET:QUIE");
            // Turns the value into an integer count of tenths above 12. Example: 13.5 gives 10
            // times 1.5, that is 15, sent as "15"; "F0" rounds any leftover fraction to a whole
            // number.
            p_Model_TrainPCIeTimeout_0.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 12)).ToString("F0"); });
            // Each parameter gets its own Converter because the Converter reads the default and
            // decimals of the one ParamDouble it holds; sharing one would convert with the wrong
            // offset.
            Converter converter_Model_TrainPCIeTimeout_0 = new Converter(p_Model_TrainPCIeTimeout_0);
            // Pairs an id with the two conversion delegates. If GetDefault returns 12 and
            // GetDecimals returns 1, the firmware value here equals the SCPI argument above, 15
            // for 13.5. Across all blocks no two parameters share an id, and ids are not in
            // declaration order.
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_0 = new DirectModuleAccess_XItem(3282, converter_Model_TrainPCIeTimeout_0.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_0.toAppValueFunc());
            // Attaches the direct-access item to the DPM module, the same module named in the SCPI
            // command format.
            p_Model_TrainPCIeTimeout_0.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_0);
            // Only after Add does the model hold the parameter; a block that is built but not
            // added has no effect on the model.
            Add(p_Model_TrainPCIeTimeout_0);
            // Same pattern with offset 48: a value of 50 is sent as "20".
            ParamDouble p_Model_TrainPCIeTimeout_1 = new ParamDouble("PollingCfgTimeout", 48, 72, 24, 1, 0.1);
            p_Model_TrainPCIeTimeout_1.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:POLL:CFG");
            p_Model_TrainPCIeTimeout_1.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 48)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_1 = new Converter(p_Model_TrainPCIeTimeout_1);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_1 = new DirectModuleAccess_XItem(3283, converter_Model_TrainPCIeTimeout_1.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_1.toAppValueFunc());
            p_Model_TrainPCIeTimeout_1.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_1);
            Add(p_Model_TrainPCIeTimeout_1);
            // Offset 24 here; 25.5 gives 15.
            ParamDouble p_Model_TrainPCIeTimeout_2 = new ParamDouble("PollingActiveTimeout", 24, 36, 12, 1, 0.1);
            p_Model_TrainPCIeTimeout_2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:POLL:ACT");
            p_Model_TrainPCIeTimeout_2.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 24)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_2 = new Converter(p_Model_TrainPCIeTimeout_2);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_2 = new DirectModuleAccess_XItem(3284, converter_Model_TrainPCIeTimeout_2.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_2.toAppValueFunc());
            p_Model_TrainPCIeTimeout_2.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_2);
            Add(p_Model_TrainPCIeTimeout_2);
            // The smallest offset group, 2, with the tightest range; 2.3 is sent as "3". Several
            // later parameters reuse exactly these constructor arguments.
            ParamDouble p_Model_TrainPCIeTimeout_3 = new ParamDouble("CfgLanenumWaitTimeout", 2, 3, 1, 1, 0.1);
            p_Model_TrainPCIeTimeout_3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:CFG:LNWT");
            p_Model_TrainPCIeTimeout_3.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 2)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_3 = new Converter(p_Model_TrainPCIeTimeout_3);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_3 = new DirectModuleAccess_XItem(3286, converter_Model_TrainPCIeTimeout_3.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_3.toAppValueFunc());
            p_Model_TrainPCIeTimeout_3.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_3);
            Add(p_Model_TrainPCIeTimeout_3);
            // Identical numbers to the previous parameter; only the name, command and id differ.
            ParamDouble p_Model_TrainPCIeTimeout_4 = new ParamDouble("CfgLinkwidthAcceptTimeout", 2, 3, 1, 1, 0.1);
            p_Model_TrainPCIeTimeout_4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:CFG:LNKA");
            p_Model_TrainPCIeTimeout_4.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 2)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_4 = new Converter(p_Model_TrainPCIeTimeout_4);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_4 = new DirectModuleAccess_XItem(3287, converter_Model_TrainPCIeTimeout_4.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_4.toAppValueFunc());
            p_Model_TrainPCIeTimeout_4.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_4);
            Add(p_Model_TrainPCIeTimeout_4);
            // Offset 24, same constructor arguments as PollingActiveTimeout.
            ParamDouble p_Model_TrainPCIeTimeout_5 = new ParamDouble("CfgLinkwidthStartTimeout", 24, 36, 12, 1, 0.1);
            p_Model_TrainPCIeTimeout_5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:CFG:LNKS");
            p_Model_TrainPCIeTimeout_5.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 24)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_5 = new Converter(p_Model_TrainPCIeTimeout_5);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_5 = new DirectModuleAccess_XItem(3288, converter_Model_TrainPCIeTimeout_5.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_5.toAppValueFunc());
            p_Model_TrainPCIeTimeout_5.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_5);
            Add(p_Model_TrainPCIeTimeout_5);
            // Offset 2; this is the parameter that also gets a query argument format below.
            ParamDouble p_Model_TrainPCIeTimeout_6 = new ParamDouble("CfgCompleteTimeout", 2, 3, 1, 1, 0.1);
            p_Model_TrainPCIeTimeout_6.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:CFG:COMP");
            p_Model_TrainPCIeTimeout_6.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 2)).ToString("F0"); });
            // Only this parameter also sets a query argument format: it turns the register value of
            // a query reply back into seconds, the inverse of the set delegate above it.
            p_Model_TrainPCIeTimeout_6.SetScpiQueryCommandArgFormat(delegate (double x) { return (x / 10 + 2).ToString("F1", System.Globalization.CultureInfo.InvariantCulture); });
            // Uses id 3285, which lies between ids used by earlier parameters, so ids cannot be
            // inferred from position in this list.
            Converter converter_Model_TrainPCIeTimeout_6 = new Converter(p_Model_TrainPCIeTimeout_6);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_6 = new DirectModuleAccess_XItem(3285, converter_Model_TrainPCIeTimeout_6.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_6.toAppValueFunc());
            p_Model_TrainPCIeTimeout_6.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_6);
            Add(p_Model_TrainPCIeTimeout_6);
            // Offset 2 group again; 3 is sent as "10".
            ParamDouble p_Model_TrainPCIeTimeout_7 = new ParamDouble("CfgIdleTimeout", 2, 3, 1, 1, 0.1);
            p_Model_TrainPCIeTimeout_7.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:CFG:IDL");
            p_Model_TrainPCIeTimeout_7.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 2)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_7 = new Converter(p_Model_TrainPCIeTimeout_7);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_7 = new DirectModuleAccess_XItem(3289, converter_Model_TrainPCIeTimeout_7.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_7.toAppValueFunc());
            p_Model_TrainPCIeTimeout_7.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_7);
            Add(p_Model_TrainPCIeTimeout_7);
            // Offset 48, same constructor arguments as PollingCfgTimeout.
            ParamDouble p_Model_TrainPCIeTimeout_8 = new ParamDouble("RecoveryCfgTimeout", 48, 72, 24, 1, 0.1);
            p_Model_TrainPCIeTimeout_8.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:CFG");
            p_Model_TrainPCIeTimeout_8.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 48)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_8 = new Converter(p_Model_TrainPCIeTimeout_8);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_8 = new DirectModuleAccess_XItem(3290, converter_Model_TrainPCIeTimeout_8.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_8.toAppValueFunc());
            p_Model_TrainPCIeTimeout_8.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_8);
            Add(p_Model_TrainPCIeTimeout_8);
            // Identical numbers to RecoveryCfgTimeout; only name, command and id differ.
            ParamDouble p_Model_TrainPCIeTimeout_9 = new ParamDouble("RecoverySpeedTimeout", 48, 72, 24, 1, 0.1);
            p_Model_TrainPCIeTimeout_9.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:SPE");
            p_Model_TrainPCIeTimeout_9.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 48)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_9 = new Converter(p_Model_TrainPCIeTimeout_9);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_9 = new DirectModuleAccess_XItem(3291, converter_Model_TrainPCIeTimeout_9.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_9.toAppValueFunc());
            p_Model_TrainPCIeTimeout_9.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_9);
            Add(p_Model_TrainPCIeTimeout_9);
            // Offset 24; 24 itself is sent as "0".
            ParamDouble p_Model_TrainPCIeTimeout_10 = new ParamDouble("RecoveryRcvrLockTimeout", 24, 36, 12, 1, 0.1);
            p_Model_TrainPCIeTimeout_10.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:RLOC");
            p_Model_TrainPCIeTimeout_10.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 24)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_10 = new Converter(p_Model_TrainPCIeTimeout_10);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_10 = new DirectModuleAccess_XItem(3292, converter_Model_TrainPCIeTimeout_10.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_10.toAppValueFunc());
            p_Model_TrainPCIeTimeout_10.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_10);
            Add(p_Model_TrainPCIeTimeout_10);
            // Offset 32; 33.6 is sent as "16".
            ParamDouble p_Model_TrainPCIeTimeout_11 = new ParamDouble("RecoveryEqPhase2Timeout", 32, 48, 16, 1, 0.1);
            p_Model_TrainPCIeTimeout_11.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:EQPH2");
            p_Model_TrainPCIeTimeout_11.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 32)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_11 = new Converter(p_Model_TrainPCIeTimeout_11);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_11 = new DirectModuleAccess_XItem(3294, converter_Model_TrainPCIeTimeout_11.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_11.toAppValueFunc());
            p_Model_TrainPCIeTimeout_11.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_11);
            Add(p_Model_TrainPCIeTimeout_11);
            // Declared after phase 2 but given the lower id 3293, and its offset, 24, differs from
            // phase 2's 32.
            ParamDouble p_Model_TrainPCIeTimeout_12 = new ParamDouble("RecoveryEqPhase1Timeout", 24, 36, 12, 1, 0.1);
            p_Model_TrainPCIeTimeout_12.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:EQPH1");
            p_Model_TrainPCIeTimeout_12.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 24)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_12 = new Converter(p_Model_TrainPCIeTimeout_12);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_12 = new DirectModuleAccess_XItem(3293, converter_Model_TrainPCIeTimeout_12.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_12.toAppValueFunc());
            p_Model_TrainPCIeTimeout_12.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_12);
            Add(p_Model_TrainPCIeTimeout_12);
            // Offset 2 group; id 3296 is out of sequence with its neighbours.
            ParamDouble p_Model_TrainPCIeTimeout_13 = new ParamDouble("RecoveryIdleTimeout", 2, 3, 1, 1, 0.1);
            p_Model_TrainPCIeTimeout_13.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:IDL");
            p_Model_TrainPCIeTimeout_13.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 2)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_13 = new Converter(p_Model_TrainPCIeTimeout_13);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_13 = new DirectModuleAccess_XItem(3296, converter_Model_TrainPCIeTimeout_13.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_13.toAppValueFunc());
            p_Model_TrainPCIeTimeout_13.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_13);
            Add(p_Model_TrainPCIeTimeout_13);
            // Offset 24, same numbers as phase 1; id 3295 is lower than the preceding parameter's.
            ParamDouble p_Model_TrainPCIeTimeout_14 = new ParamDouble("RecoveryEqPhase3Timeout", 24, 36, 12, 1, 0.1);
            p_Model_TrainPCIeTimeout_14.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:EQPH3");
            p_Model_TrainPCIeTimeout_14.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 24)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_14 = new Converter(p_Model_TrainPCIeTimeout_14);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_14 = new DirectModuleAccess_XItem(3295, converter_Model_TrainPCIeTimeout_14.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_14.toAppValueFunc());
            p_Model_TrainPCIeTimeout_14.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_14);
            Add(p_Model_TrainPCIeTimeout_14);
            // Offset 12 like DetectQuietTimeout, but the second constructor argument is 18 rather
            // than 24, so the two are not interchangeable.
            ParamDouble p_Model_TrainPCIeTimeout_15 = new ParamDouble("RecoveryEqPhase0RootTimeout", 12, 18, 6, 1, 0.1);
            p_Model_TrainPCIeTimeout_15.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:ROOT:EQPH0");
            p_Model_TrainPCIeTimeout_15.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 12)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_15 = new Converter(p_Model_TrainPCIeTimeout_15);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_15 = new DirectModuleAccess_XItem(3440, converter_Model_TrainPCIeTimeout_15.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_15.toAppValueFunc());
            p_Model_TrainPCIeTimeout_15.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_15);
            Add(p_Model_TrainPCIeTimeout_15);
            // Same numbers as the phase 0 root parameter; ids continue from 3440 in steps of one.
            ParamDouble p_Model_TrainPCIeTimeout_16 = new ParamDouble("RecoveryEqPhase1RootTimeout", 12, 18, 6, 1, 0.1);
            p_Model_TrainPCIeTimeout_16.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:ROOT:EQPH1");
            p_Model_TrainPCIeTimeout_16.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 12)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_16 = new Converter(p_Model_TrainPCIeTimeout_16);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_16 = new DirectModuleAccess_XItem(3441, converter_Model_TrainPCIeTimeout_16.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_16.toAppValueFunc());
            p_Model_TrainPCIeTimeout_16.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_16);
            Add(p_Model_TrainPCIeTimeout_16);
            // Offset 24; the root phases do not all share one offset.
            ParamDouble p_Model_TrainPCIeTimeout_17 = new ParamDouble("RecoveryEqPhase2RootTimeout", 24, 36, 12, 1, 0.1);
            p_Model_TrainPCIeTimeout_17.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:ROOT:EQPH2");
            p_Model_TrainPCIeTimeout_17.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 24)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_17 = new Converter(p_Model_TrainPCIeTimeout_17);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_17 = new DirectModuleAccess_XItem(3442, converter_Model_TrainPCIeTimeout_17.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_17.toAppValueFunc());
            p_Model_TrainPCIeTimeout_17.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_17);
            Add(p_Model_TrainPCIeTimeout_17);
            // Offset 32, matching the non-root phase 2 rather than phase 3.
            ParamDouble p_Model_TrainPCIeTimeout_18 = new ParamDouble("RecoveryEqPhase3RootTimeout", 32, 48, 16, 1, 0.1);
            p_Model_TrainPCIeTimeout_18.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:RCVR:ROOT:EQPH3");
            p_Model_TrainPCIeTimeout_18.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 32)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_18 = new Converter(p_Model_TrainPCIeTimeout_18);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_18 = new DirectModuleAccess_XItem(3443, converter_Model_TrainPCIeTimeout_18.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_18.toAppValueFunc());
            p_Model_TrainPCIeTimeout_18.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_18);
            Add(p_Model_TrainPCIeTimeout_18);
            // Largest offset, 100: a value of 101.5 is sent as "15", and the Converter with
            // default 100 and one decimal would give the same 15.
            ParamDouble p_Model_TrainPCIeTimeout_19 = new ParamDouble("LoopbackEntryExitTimeout", 100, 150, 50, 1, 0.1);
            p_Model_TrainPCIeTimeout_19.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:LPBK:ENTR");
            p_Model_TrainPCIeTimeout_19.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 100)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_19 = new Converter(p_Model_TrainPCIeTimeout_19);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_19 = new DirectModuleAccess_XItem(3297, converter_Model_TrainPCIeTimeout_19.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_19.toAppValueFunc());
            p_Model_TrainPCIeTimeout_19.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_19);
            Add(p_Model_TrainPCIeTimeout_19);
            // Its SCPI header extends the previous parameter's header with ":ACT", so the two
            // commands differ only in that suffix.
            ParamDouble p_Model_TrainPCIeTimeout_20 = new ParamDouble("LoopbackEntryActiveTimeout", 2, 3, 1, 1, 0.1);
            p_Model_TrainPCIeTimeout_20.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:LPBK:ENTR:ACT");
            p_Model_TrainPCIeTimeout_20.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 2)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_20 = new Converter(p_Model_TrainPCIeTimeout_20);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_20 = new DirectModuleAccess_XItem(3444, converter_Model_TrainPCIeTimeout_20.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_20.toAppValueFunc());
            p_Model_TrainPCIeTimeout_20.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_20);
            Add(p_Model_TrainPCIeTimeout_20);
            // Offset 2 group; 2.5 is sent as "5".
            ParamDouble p_Model_TrainPCIeTimeout_21 = new ParamDouble("HotresetTimeout", 2, 3, 1, 1, 0.1);
            p_Model_TrainPCIeTimeout_21.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:HOTR");
            p_Model_TrainPCIeTimeout_21.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 2)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_21 = new Converter(p_Model_TrainPCIeTimeout_21);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_21 = new DirectModuleAccess_XItem(3298, converter_Model_TrainPCIeTimeout_21.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_21.toAppValueFunc());
            p_Model_TrainPCIeTimeout_21.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_21);
            Add(p_Model_TrainPCIeTimeout_21);
            // Last parameter added; it uses the same offset-2 numbers as the other short timeouts.
            ParamDouble p_Model_TrainPCIeTimeout_22 = new ParamDouble("DisableTimeout", 2, 3, 1, 1, 0.1);
            p_Model_TrainPCIeTimeout_22.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ChSet, ParamBase.ModType.DPM, ":LTR:TIM:DIS");
            p_Model_TrainPCIeTimeout_22.SetScpiSetCommandArgFormat(delegate (double x) { return (10 * (x - 2)).ToString("F0"); });
            Converter converter_Model_TrainPCIeTimeout_22 = new Converter(p_Model_TrainPCIeTimeout_22);
            DirectModuleAccess_XItem da_Model_TrainPCIeTimeout_22 = new DirectModuleAccess_XItem(3445, converter_Model_TrainPCIeTimeout_22.toFirmValueFunc(), converter_Model_TrainPCIeTimeout_22.toAppValueFunc());
            p_Model_TrainPCIeTimeout_22.SetDirectModuleAccess(ParamBase.ModType.DPM, da_Model_TrainPCIeTimeout_22);
            Add(p_Model_TrainPCIeTimeout_22);
        }
    }
}

/*
 * Builds the two-lane bit-error-rate result model: lane 0 reads from the MT1810A module, lane 1
 * from the MT1811A, and pattern generators PPG1 and PPG2 receive single error insertions.
 * Read-only result strings are filled from the instrument, either by an SCPI query or by a direct
 * module key, and the module's short dash text is mapped to INVALID_RESULT. Dependent-change
 * callbacks chain parameters by name: a loss string updates its numeric count, and the count both
 * drives an OFF/ON state enum and reports to the USBLinkTraining_BerResult controller. Most
 * results return to a blank state when Usb31Specification in USBLinkTraining_Config changes.
 * GetElapsedTime turns the "days,hours,minutes,seconds" text back into a number of seconds.
 */
using Framework.Param;
using Framework.SqaAccess;
using Framework;
using System;

namespace TrainUSB.Model
{
    /// <summary>
    /// Model holding the BER judgement, progress, rate, count, loss and timing parameters for both
    /// lanes, plus the error-insertion commands.
    /// </summary>
    class ModelTrainUsbBerResult : ModelTrainUsbBase
    {
        /// <summary>
        /// Placeholder shown when no valid result exists; it is the default text of most result
        /// strings.
        /// </summary>
        private const string INVALID_RESULT = "-------";
        /// <summary>
        /// Dash text the module returns for an invalid result; the ValueToParam lambdas replace it
        /// with INVALID_RESULT, and ParseErrorCount accepts either form.
        /// </summary>
        private const string INVALID_RESULT_MX190000A = "-----";

        /// <summary>
        /// Registers every parameter in turn; other callbacks look parameters up by the names given
        /// here, so a renamed parameter silently breaks the chain that depends on it.
        /// </summary>
        public ModelTrainUsbBerResult(string key) : base(false, ModelBase.SyncType.NO_SYNC, key)
        {
            // Locals are reused for each lane's parameter; every instance is handed to Add before
            // the variable is reassigned.
            ParamString paramString;
            ParamULong paramNumU64;
            ParamString paramStr;
            DirectModuleAccess_String dmStr;
            ParamString paramStr2;
            DirectModuleAccess_String dmStr2;
            ParamString paramStr3;
            DirectModuleAccess_String dmStr3;
            ParamLong paramNumS64;
            ParamEnum paramEnum;
            ParamLong paramNumS64_2;
            ParamEnum paramEnum2;
            ParamString paramStrClockOrSyncLoss2;
            DirectModuleAccess_String dmIntClockOrSyncLoss2;
            ParamString paramStr17;
            DirectModuleAccess_Int dmInt;
            DirectModuleAccess_Int dmInt3;
            ParamString paramEADD, paramEADD2;

            // Lane 0 pass/fail judgement; no query is configured, so its text is written from
            // elsewhere and starts as "---".
            paramString = new ParamString("BerMeasurementJudge_Lane0", "---");
            paramString.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // A dependent-change callback returns true when it handled the change; here any change
            // of Usb31Specification clears the judgement back to "---".
            paramString.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("---");
                    return true;
                }
                return false;
            });
            // Colours the field from its own text: exactly PASS gives light green, anything
            // beginning with FAIL (so suffixed FAIL text too) gives red, and anything else,
            // including "---", the normal control colour.
            paramString.SetSelfDependentParamChanged((pb, t) =>
            {
                if (pb.ToString() == StateBase.BERResultPassFail.PASS.ToString())
                {
                    ((ParamString)pb).SetBackgroundColor(System.Drawing.Color.LightGreen);
                }
                else if (pb.ToString().StartsWith(StateBase.BERResultPassFail.FAIL.ToString()))
                {
                    ((ParamString)pb).SetBackgroundColor(System.Drawing.Color.Red);
                }
                else
                {
                    ((ParamString)pb).SetBackgroundColor(System.Drawing.SystemColors.Control);
                }
            });
            this.Add(paramString);

            // Lane 1 judgement, identical in behaviour to lane 0.
            paramString = new ParamString("BerMeasurementJudge_Lane1", "---");
            paramString.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramString.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("---");
                    return true;
                }
                return false;
            });
            paramString.SetSelfDependentParamChanged((pb, t) =>
            {
                if (pb.ToString() == StateBase.BERResultPassFail.PASS.ToString())
                {
                    ((ParamString)pb).SetBackgroundColor(System.Drawing.Color.LightGreen);
                }
                else if (pb.ToString().StartsWith(StateBase.BERResultPassFail.FAIL.ToString()))
                {
                    ((ParamString)pb).SetBackgroundColor(System.Drawing.Color.Red);
                }
                else
                {
                    ((ParamString)pb).SetBackgroundColor(System.Drawing.SystemColors.Control);
                }
            });
            this.Add(paramString);

            // 進捗
            paramNumU64 = new ParamULong("BerMeasurementProgress_Lane0", 0, 100, 0, 1);
            // Lane 0 progress value, constructed with the bounds 0 and 100; it returns to "0" when
            // Usb31Specification changes.
            paramNumU64.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            this.Add(paramNumU64);

            // Lane 1 progress, same rules as lane 0.
            paramNumU64 = new ParamULong("BerMeasurementProgress_Lane1", 0, 100, 0, 1);
            paramNumU64.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            this.Add(paramNumU64);


            // Lane 0 current error rate, read with the IMM calculation mode rather than the PROG
            // mode used by the measurement totals below.
            paramStr = new ParamString("BerCurrentErrorRate_Lane0", INVALID_RESULT);
            paramStr.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Read-only: the command selects the IMM calculation and then queries the error-alarm
            // data, with the item named by the query argument.
            paramStr.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1810A, ":DISP:RES:EAL:CALC IMM;:CALC:DATA:EAL");
            paramStr.SetScpiQueryCommandArg("\"CURR:ER:TOT\"");
            paramStr.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    // SetDefault puts back the default text, INVALID_RESULT, instead of writing a
                    // literal as the judge and progress fields do.
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            // Alternative path for the same value through the module key RESULT_IMM_ER_TOTAL.
            dmStr = new DirectModuleAccess_String("RESULT_IMM_ER_TOTAL", null, null);
            // Maps the module's five-dash text to the seven-dash INVALID_RESULT so both read paths
            // display the same placeholder; any other response passes through unchanged.
            dmStr.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr.SetDirectModuleQuery(ParamBase.ModType.MT1810A, dmStr);
            this.Add(paramStr);

            // Lane 1 current error rate on the MT1811A; it differs from lane 0 only by module type
            // and the lane-1 query condition.
            paramStr = new ParamString("BerCurrentErrorRate_Lane1", INVALID_RESULT);
            paramStr.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1811A, ":DISP:RES:EAL:CALC IMM;:CALC:DATA:EAL");
            paramStr.SetScpiQueryCommandArg("\"CURR:ER:TOT\"");
            // The lane 1 query is tied to isLane1BerEnabledCondition, as every lane 1 queried
            // result below is.
            paramStr.SetScpiQueryCommandCondition(isLane1BerEnabledCondition);
            paramStr.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            dmStr = new DirectModuleAccess_String("RESULT_IMM_ER_TOTAL", null, null);
            dmStr.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr.SetDirectModuleQuery(ParamBase.ModType.MT1811A, dmStr);
            this.Add(paramStr);

            // Lane 0 measurement result: same item as the current rate, but read with the PROG
            // calculation mode and the RESULT_PRG_ER_TOTAL key.
            paramStr = new ParamString("BerMeasurementResult_Lane0", INVALID_RESULT);
            paramStr.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1810A, ":DISP:RES:EAL:CALC PROG; :CALC:DATA:EAL");
            paramStr.SetScpiQueryCommandArg("\"CURR:ER:TOT\"");
            paramStr.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            dmStr = new DirectModuleAccess_String("RESULT_PRG_ER_TOTAL", null, null);
            dmStr.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr.SetDirectModuleQuery(ParamBase.ModType.MT1810A, dmStr);
            this.Add(paramStr);

            // Lane 1 measurement result, mirroring lane 0 on the MT1811A.
            paramStr = new ParamString("BerMeasurementResult_Lane1", INVALID_RESULT);
            paramStr.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1811A, ":DISP:RES:EAL:CALC PROG; :CALC:DATA:EAL");
            paramStr.SetScpiQueryCommandArg("\"CURR:ER:TOT\"");
            paramStr.SetScpiQueryCommandCondition(isLane1BerEnabledCondition);
            paramStr.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            dmStr = new DirectModuleAccess_String("RESULT_PRG_ER_TOTAL", null, null);
            dmStr.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr.SetDirectModuleQuery(ParamBase.ModType.MT1811A, dmStr);
            this.Add(paramStr);

            // Lane 0 total error count, item CURR:EC:TOT in PROG mode.
            paramStr = new ParamString("BerMeasurementErrorCount_Lane0", INVALID_RESULT);
            paramStr.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1810A, ":DISP:RES:EAL:CALC PROG; :CALC:DATA:EAL");
            paramStr.SetScpiQueryCommandArg("\"CURR:EC:TOT\"");
            paramStr.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            dmStr = new DirectModuleAccess_String("RESULT_PRG_EC_TOTAL", null, null);
            dmStr.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr.SetDirectModuleQuery(ParamBase.ModType.MT1810A, dmStr);
            this.Add(paramStr);

            // Lane 1 total error count.
            paramStr = new ParamString("BerMeasurementErrorCount_Lane1", INVALID_RESULT);
            paramStr.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1811A, ":DISP:RES:EAL:CALC PROG; :CALC:DATA:EAL");
            paramStr.SetScpiQueryCommandArg("\"CURR:EC:TOT\"");
            paramStr.SetScpiQueryCommandCondition(isLane1BerEnabledCondition);
            paramStr.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            dmStr = new DirectModuleAccess_String("RESULT_PRG_EC_TOTAL", null, null);
            dmStr.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr.SetDirectModuleQuery(ParamBase.ModType.MT1811A, dmStr);
            this.Add(paramStr);

            // Lane 0 total bit count, item CURR:CC:TOT in PROG mode.
            paramStr = new ParamString("BerMeasurementTotalBits_Lane0", INVALID_RESULT);
            paramStr.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1810A, ":DISP:RES:EAL:CALC PROG; :CALC:DATA:EAL");
            paramStr.SetScpiQueryCommandArg("\"CURR:CC:TOT\"");
            paramStr.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            dmStr = new DirectModuleAccess_String("RESULT_PRG_CC_TOTAL", null, null);
            dmStr.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr.SetDirectModuleQuery(ParamBase.ModType.MT1810A, dmStr);
            this.Add(paramStr);

            // Lane 1 total bit count.
            paramStr = new ParamString("BerMeasurementTotalBits_Lane1", INVALID_RESULT);
            paramStr.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1811A, ":DISP:RES:EAL:CALC PROG; :CALC:DATA:EAL");
            paramStr.SetScpiQueryCommandArg("\"CURR:CC:TOT\"");
            paramStr.SetScpiQueryCommandCondition(isLane1BerEnabledCondition);
            paramStr.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            dmStr = new DirectModuleAccess_String("RESULT_PRG_CC_TOTAL", null, null);
            dmStr.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr.SetDirectModuleQuery(ParamBase.ModType.MT1811A, dmStr);
            this.Add(paramStr);

            // 現在のビットエラーレート計算用のエラーカウント
            paramStr3 = new ParamString("BerCurrentErrorCount_Lane0", INVALID_RESULT);
            // Uses the same IMM command, the CURR:ER:TOT item and the RESULT_IMM_ER_TOTAL key as
            // BerCurrentErrorRate_Lane0.
            paramStr3.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1810A, ":DISP:RES:EAL:CALC IMM; :CALC:DATA:EAL");
            paramStr3.SetScpiQueryCommandArg("\"CURR:ER:TOT\"");
            paramStr3.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            dmStr3 = new DirectModuleAccess_String("RESULT_IMM_ER_TOTAL", null, null);
            dmStr3.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr3.SetDirectModuleQuery(ParamBase.ModType.MT1810A, dmStr3);
            this.Add(paramStr3);

            // Lane 1 counterpart of BerCurrentErrorCount_Lane0, on the MT1811A with the lane-1
            // condition.
            paramStr3 = new ParamString("BerCurrentErrorCount_Lane1", INVALID_RESULT);
            paramStr3.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1811A, ":DISP:RES:EAL:CALC IMM; :CALC:DATA:EAL");
            paramStr3.SetScpiQueryCommandArg("\"CURR:ER:TOT\"");
            paramStr3.SetScpiQueryCommandCondition(isLane1BerEnabledCondition);
            paramStr3.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetDefault();
                    return true;
                }
                return false;
            });
            dmStr3 = new DirectModuleAccess_String("RESULT_IMM_ER_TOTAL", null, null);
            dmStr3.ValueToParam = (response) =>
            {
                return response == INVALID_RESULT_MX190000A ? INVALID_RESULT : response;
            };
            paramStr3.SetDirectModuleQuery(ParamBase.ModType.MT1811A, dmStr3);
            this.Add(paramStr3);

            // Lane 0 sync-loss text. It has no ValueToParam mapping and no reset on
            // Usb31Specification, so the module's dash text can reach it unchanged;
            // ParseErrorCount handles that.
            paramStr2 = new ParamString("BerMeasurementSyncLoss_Lane0", INVALID_RESULT);
            paramStr2.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // This query sends only the data read and does not select IMM or PROG first.
            paramStr2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1810A, ":CALC:DATA:EAL");
            paramStr2.SetScpiQueryCommandArg("\"CURR:AINT:PSL\"");
            dmStr2 = new DirectModuleAccess_String("RESULT_SYNCLOSS", null, null);
            paramStr2.SetDirectModuleQuery(ParamBase.ModType.MT1810A, dmStr2);
            this.Add(paramStr2);

            // Lane 1 sync-loss text.
            paramStr2 = new ParamString("BerMeasurementSyncLoss_Lane1", INVALID_RESULT);
            paramStr2.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStr2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1811A, ":CALC:DATA:EAL");
            paramStr2.SetScpiQueryCommandArg("\"CURR:AINT:PSL\"");
            paramStr2.SetScpiQueryCommandCondition(isLane1BerEnabledCondition);
            dmStr2 = new DirectModuleAccess_String("RESULT_SYNCLOSS", null, null);
            paramStr2.SetDirectModuleQuery(ParamBase.ModType.MT1811A, dmStr2);
            this.Add(paramStr2);

            // Lane 0 sync-loss count, with 0 and Int64.MaxValue as its bounds.
            paramNumS64 = new ParamLong("BerMeasurementSyncLossCount_Lane0", 0, (long)Int64.MaxValue, 0, 1);
            paramNumS64.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                // Mirrors this model's own sync-loss text into a number; either dash form becomes
                // 0, so "-----" gives a count of 0.
                if (modelName == GetModelName() && paramName == "BerMeasurementSyncLoss_Lane0")
                {
                    (param as ParamLong).SetValue(ParseErrorCount(newText));
                    return true;
                }
                else if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    // A Usb31Specification change sets the count to "0", which in turn sets the
                    // state enum to OFF and tells the controller there is no loss.
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            // Any text other than exactly "0" reports a sync loss to the controller, so a count of
            // 5 sets the status true.
            paramNumS64.SetSelfDependentParamChanged((param, newText) =>
            {
                // The controller is looked up by name on each change and cast with as.
                var cont = Conts.GetCont("USBLinkTraining_BerResult") as TrainUSB.Controller.ContTrainUsbBerResult;

                cont.SetSyncLossStatusLane0(newText != "0");
            });
            this.Add(paramNumS64);


            // Lane 1 sync-loss count, same chain feeding SetSyncLossStatusLane1.
            paramNumS64 = new ParamLong("BerMeasurementSyncLossCount_Lane1", 0, (long)Int64.MaxValue, 0, 1);
            paramNumS64.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == GetModelName() && paramName == "BerMeasurementSyncLoss_Lane1")
                {
                    (param as ParamLong).SetValue(ParseErrorCount(newText));
                    return true;
                }
                else if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            paramNumS64.SetSelfDependentParamChanged((param, newText) =>
            {
                var cont = Conts.GetCont("USBLinkTraining_BerResult") as TrainUSB.Controller.ContTrainUsbBerResult;

                cont.SetSyncLossStatusLane1(newText != "0");
            });
            this.Add(paramNumS64);

            // Lane 0 sync-loss indicator: item index 0 is OFF, index 1 is ON, and it starts at
            // index 0.
            paramEnum = new ParamEnum("BerMeasurementSyncLossState_Lane0", 0);
            paramEnum.AddItem("OFF");
            paramEnum.AddItem("ON");
            paramEnum.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                // Follows the count: the count text is parsed and any value below 1 selects OFF,
                // otherwise ON; a count of 3 gives "1", meaning ON.
                if (modelName == GetModelName() && paramName == "BerMeasurementSyncLossCount_Lane0")
                {
                    // Double.Parse throws on text that is not a number; the count passed here
                    // comes from a ParamLong.
                    var num = Double.Parse(newText);
                    param.SetText(num < 1 ? "0" : "1");
                    return true;
                }
                else if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            this.Add(paramEnum);

            // Lane 1 sync-loss indicator, same rule as lane 0.
            paramEnum = new ParamEnum("BerMeasurementSyncLossState_Lane1", 0);
            paramEnum.AddItem("OFF");
            paramEnum.AddItem("ON");
            paramEnum.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == GetModelName() && paramName == "BerMeasurementSyncLossCount_Lane1")
                {
                    var num = Double.Parse(newText);
                    param.SetText(num < 1 ? "0" : "1");
                    return true;
                }
                else if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            this.Add(paramEnum);

            // Lane 0 clock-loss text; like sync loss, it has no dash mapping and no reset.
            paramStrClockOrSyncLoss2 = new ParamString("BerMeasurementClockLoss_Lane0", INVALID_RESULT);
            paramStrClockOrSyncLoss2.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStrClockOrSyncLoss2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1810A, ":CALC:DATA:EAL");
            paramStrClockOrSyncLoss2.SetScpiQueryCommandArg("\"CURR:AINT:CLOS\"");
            dmIntClockOrSyncLoss2 = new DirectModuleAccess_String("RESULT_CLOCKLOSS", null, null);
            paramStrClockOrSyncLoss2.SetDirectModuleQuery(ParamBase.ModType.MT1810A, dmIntClockOrSyncLoss2);
            this.Add(paramStrClockOrSyncLoss2);

            // Lane 1 clock-loss text.
            paramStrClockOrSyncLoss2 = new ParamString("BerMeasurementClockLoss_Lane1", INVALID_RESULT);
            paramStrClockOrSyncLoss2.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStrClockOrSyncLoss2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1811A, ":CALC:DATA:EAL");
            paramStrClockOrSyncLoss2.SetScpiQueryCommandArg("\"CURR:AINT:CLOS\"");
            paramStrClockOrSyncLoss2.SetScpiQueryCommandCondition(isLane1BerEnabledCondition);
            dmIntClockOrSyncLoss2 = new DirectModuleAccess_String("RESULT_CLOCKLOSS", null, null);
            paramStrClockOrSyncLoss2.SetDirectModuleQuery(ParamBase.ModType.MT1811A, dmIntClockOrSyncLoss2);
            this.Add(paramStrClockOrSyncLoss2);

            // Lane 0 clock-loss count, parsed from the clock-loss text with the same dash-to-zero
            // rule.
            paramNumS64_2 = new ParamLong("BerMeasurementClockLossCount_Lane0", 0, (long)Int64.MaxValue, 0, 1);
            paramNumS64_2.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == GetModelName() && paramName == "BerMeasurementClockLoss_Lane0")
                {
                    (param as ParamLong).SetValue(ParseErrorCount(newText));
                    return true;
                }
                else if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            // Reports a clock loss for lane 0 whenever the count text is not exactly "0".
            paramNumS64_2.SetSelfDependentParamChanged((param, newText) =>
            {
                var cont = Conts.GetCont("USBLinkTraining_BerResult") as TrainUSB.Controller.ContTrainUsbBerResult;

                cont.SetClockLossStatusLane0(newText != "0");
            });
            this.Add(paramNumS64_2);

            // Lane 1 clock-loss count, feeding SetClockLossStatusLane1.
            paramNumS64_2 = new ParamLong("BerMeasurementClockLossCount_Lane1", 0, (long)Int64.MaxValue, 0, 1);
            paramNumS64_2.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == GetModelName() && paramName == "BerMeasurementClockLoss_Lane1")
                {
                    (param as ParamLong).SetValue(ParseErrorCount(newText));
                    return true;
                }
                else if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            paramNumS64_2.SetSelfDependentParamChanged((param, newText) =>
            {
                var cont = Conts.GetCont("USBLinkTraining_BerResult") as TrainUSB.Controller.ContTrainUsbBerResult;

                cont.SetClockLossStatusLane1(newText != "0");
            });
            this.Add(paramNumS64_2);

            // Lane 0 clock-loss indicator: OFF below a count of 1, ON otherwise.
            paramEnum2 = new ParamEnum("BerMeasurementClockLossState_Lane0", 0);
            paramEnum2.AddItem("OFF");
            paramEnum2.AddItem("ON");
            paramEnum2.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == GetModelName() && paramName == "BerMeasurementClockLossCount_Lane0")
                {
                    var num = Double.Parse(newText);
                    param.SetText(num < 1 ? "0" : "1");
                    return true;
                }
                else if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            this.Add(paramEnum2);

            // Lane 1 clock-loss indicator.
            paramEnum2 = new ParamEnum("BerMeasurementClockLossState_Lane1", 0);
            paramEnum2.AddItem("OFF");
            paramEnum2.AddItem("ON");
            paramEnum2.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) =>
            {
                if (modelName == GetModelName() && paramName == "BerMeasurementClockLossCount_Lane1")
                {
                    var num = Double.Parse(newText);
                    param.SetText(num < 1 ? "0" : "1");
                    return true;
                }
                else if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                {
                    param.SetText("0");
                    return true;
                }
                return false;
            });
            this.Add(paramEnum2);

            // Lane 0 measuring flag, starting at "0"; it is read as an integer through
            // ED_STATE_BER_FLG and stored as text.
            paramStr17 = new ParamString("BerMeasuringState_Lane0", "0");
            paramStr17.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1810A, ":SENSe:MEASure:EALarm:STATe");
            dmInt = new DirectModuleAccess_Int("ED_STATE_BER_FLG", null, null);
            paramStr17.SetDirectModuleQuery(ParamBase.ModType.MT1810A, dmInt);
            this.Add(paramStr17);

            // Lane 1 measuring flag, queried only under the lane-1 condition.
            paramStr17 = new ParamString("BerMeasuringState_Lane1", "0");
            paramStr17.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1811A, ":SENSe:MEASure:EALarm:STATe");
            paramStr17.SetScpiQueryCommandCondition(isLane1BerEnabledCondition);
            dmInt = new DirectModuleAccess_Int("ED_STATE_BER_FLG", null, null);
            paramStr17.SetDirectModuleQuery(ParamBase.ModType.MT1811A, dmInt);
            this.Add(paramStr17);

            // Lane 0 elapsed time kept as "days,hours,minutes,seconds" text, the format
            // ParseMeasuringTime expects.
            paramStr3 = new ParamString("BerElapsedTime_Lane0", "0,0,0,0");
            paramStr3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1810A, ":SENS:MEAS:EAL:ELAP");
            // The raw module value is divided by 10 and then split into the four fields; for
            // integral values 900000 gives 90000, so "1,1,0,0" (1 day, 25 hours mod 24 = 1, 0
            // minutes, 0 seconds).
            dmInt3 = new DirectModuleAccess_Int("RESULT_ERR_ALM_PROGRESS_TIME", null, (s) =>
            {
                return (s / (long)10 / 60 / 60 / 24) + "," + (s / (long)10 / 60 / 60 % 24) + "," + (s / (long)10 / 60 % 60) + "," + (s / (long)10 % 60);
            });
            paramStr3.SetDirectModuleQuery(ParamBase.ModType.MT1810A, dmInt3);
            this.Add(paramStr3);

            // Lane 1 elapsed time, same conversion on the MT1811A.
            paramStr3 = new ParamString("BerElapsedTime_Lane1", "0,0,0,0");
            paramStr3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_WITH_NO_SETTING, ParamBase.ModType.MT1811A, ":SENS:MEAS:EAL:ELAP");
            paramStr3.SetScpiQueryCommandCondition(isLane1BerEnabledCondition);
            dmInt3 = new DirectModuleAccess_Int("RESULT_ERR_ALM_PROGRESS_TIME", null, (s) =>
            {
                return (s / (long)10 / 60 / 60 / 24) + "," + (s / (long)10 / 60 / 60 % 24) + "," + (s / (long)10 / 60 % 60) + "," + (s / (long)10 % 60);
            });
            paramStr3.SetDirectModuleQuery(ParamBase.ModType.MT1811A, dmInt3);
            this.Add(paramStr3);

            // Lane 0 error insertion, set-only on PPG1: the command sets the variation to SING,
            // sets the amount to 1 and then issues a single addition; the text value is never read
            // back.
            paramEADD = new ParamString("ErrorAddition_Lane0", "");
            paramEADD.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SETTING_WITH_NO_QUERY, ParamBase.ModType.PPG1, ":SOUR:PATT:EADD:VAR SING;:SOUR:PATT:EADD:SET 1;:SOUR:PATT:EADD:SING");
            this.Add(paramEADD);
            // Lane 1 error insertion, identical command sent to PPG2.
            paramEADD2 = new ParamString("ErrorAddition_Lane1", "");
            paramEADD2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SETTING_WITH_NO_QUERY, ParamBase.ModType.PPG2, ":SOUR:PATT:EADD:VAR SING;:SOUR:PATT:EADD:SET 1;:SOUR:PATT:EADD:SING");
            this.Add(paramEADD2);

        }

        /// <summary>
        /// Turns a loss or error text into a number for the count parameters; either dash
        /// placeholder yields 0.
        /// </summary>
        private double ParseErrorCount(string errorCountText)
        {
            var v = 0.0;

            if (errorCountText == INVALID_RESULT || errorCountText == INVALID_RESULT_MX190000A)
            {
                v = 0;
            }
            else
            {
                // Double.Parse uses the current culture and throws FormatException on other
                // non-numeric text, such as "---".
                v = Double.Parse(errorCountText);
            }
            return v;
        }

        /// <summary>
        /// Reverses the elapsed-time format into total seconds: "1,1,0,0" gives 86400 + 3600 =
        /// 90000.
        /// </summary>
        private int ParseMeasuringTime(string measuringTimeText)
        {
            var value = 0;
            // Needs at least four comma-separated fields; fewer makes the indexing below throw,
            // and extra fields are ignored.
            var timeElems = measuringTimeText.Split(',');

            value = Int32.Parse(timeElems[0]) * 60 * 60 * 24;
            value += Int32.Parse(timeElems[1]) * 60 * 60;
            value += Int32.Parse(timeElems[2]) * 60;
            value += Int32.Parse(timeElems[3]);

            return value;
        }

        /// <summary>
        /// Elapsed seconds for a lane; 0 selects lane 0, and any other value reads lane 1.
        /// </summary>
        public int GetElapsedTime(int lane)
        {
            // Relies on the param's ToString returning the stored "d,h,m,s" text; tenths of a
            // second were already dropped when the text was built.
            return ParseMeasuringTime((lane == 0 ? GetParamString("BerElapsedTime_Lane0") : GetParamString("BerElapsedTime_Lane1")).ToString());
        }
    }
}

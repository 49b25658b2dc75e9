/*
 * Builds two parameter models for PCIe link training: one holds the BER measurement results, the
 * other holds link and equalization values received from the root. Each constructor creates its
 * parameters one at a time, configures them and registers them with Add. Configuration covers the
 * SCPI command format for the BERTSCOPE module type, an optional quoted query argument and an
 * optional direct module query keyed by a CorbaKey. Many parameters also get callbacks that react
 * when another model's key changes, usually by putting back a placeholder text. Some callbacks
 * check Models.IsSynchronizingModelWithUnit, and others reach a controller through Conts.GetCont.
 */
using System.Drawing;
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using Framework.SqaAccess;
using TrainPCIe.Controller;

namespace TrainPCIe.Model
{
    /// <summary>
    /// Model for the BER measurement result screen, holding progress, the pass/fail judge, error
    /// counters, the checker switches and the loss counters.
    /// </summary>
    class Model_TrainPCIeResultBerMeas : ModelBase
    {
        /// <summary>
        /// Passes true, default(SyncType) and the caller's key to ModelBase, then builds every
        /// parameter inside the constructor body.
        /// </summary>
        public Model_TrainPCIeResultBerMeas(string key)
            : base(true, default(SyncType), key)
        {
            // These four locals are reused for every parameter. Each configuration call right
            // after a `new` applies to the parameter just created, so calls must not be moved past
            // the next assignment.
            ParamULong pULong = null;
            ParamString pString = null;
            ParamEnum pEnum = null;
            DirectModuleAccess_String directModuleAccess_String = null;

            // The numeric constructor arguments are passed to ParamULong unchanged. The callback
            // below clears progress to 0 when TrainPCIe's OperationBitrate changes.
            pULong = new ParamULong("ProgressBerMeasurement", 0, 100, 0, 1);
            pULong.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                // Unlike the string results further down, this reset has no synchronization check,
                // so progress is cleared even while the model is being synchronized with the unit.
                if (modelName == "TrainPCIe" && keyName == "OperationBitrate")
                {
                    ((ParamULong)pb).SetValue(0.0);
                    // True is returned only for the TrainPCIe OperationBitrate notification; every
                    // other model/key pair returns false and leaves progress untouched.
                    return true;
                }
                return false;
            }));
            Add(pULong);

            // Pass/fail judge that starts as "---". It has no SCPI command, so it is changed only
            // through SetText, including by the callback below.
            pString = new ParamString("BerMeasurementJudge", "---");
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                if (modelName == "TrainPCIe" && keyName == "OperationBitrate")
                {
                    // While the model is synchronizing with the unit, the callback returns false
                    // and leaves the judge alone. Resetting at that point could overwrite a value
                    // just read back from the unit.
                    if (Models.IsSynchronizingModelWithUnit())
                    {
                        return false;
                    }
                    ParamString judge = (ParamString)pb;
                    // Colour and text are both reset, so a stale pass or fail colour is not left
                    // behind the "---" placeholder.
                    judge.SetBackgroundColor(Color.White);
                    judge.SetText("---");
                    return true;
                }
                return false;
            }));
            // Picks the background colour from the parameter's current ToString() value rather
            // than from newText. Pass gives LightGreen, Fail gives Red, and any other text, "---"
            // included, gives White.
            pString.SetSelfDependentParamChanged(new ParamBase.SelfDependentParamChanged(
            delegate(ParamBase pb, string newText)
            {
                if (pb.ToString() == StateBase.BERResultPassFail.Pass.ToString())
                {
                    ((ParamString)pb).SetBackgroundColor(Color.LightGreen);
                    return;
                }
                if (pb.ToString() == StateBase.BERResultPassFail.Fail.ToString())
                {
                    ((ParamString)pb).SetBackgroundColor(Color.Red);
                    return;
                }
                ((ParamString)pb).SetBackgroundColor(Color.White);
            }));
            Add(pString);

            // Capture mode enum with three display/value pairs. Index 0 is passed as the initial
            // selection, so the initial value is "SYNC".
            pEnum = new ParamEnum("CaptureMode", 0);
            pEnum.AddItem("Sync Mode Capture", "SYNC");
            pEnum.AddItem("Raw Data Capture", "RAWData");
            pEnum.AddItem("FEC Symbol Capture", "FEC");
            pEnum.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT2, ParamBase.ModType.BERTSCOPE, ":SENS:CAPT:MODE");
            // The set command for capture mode is sent only when the module's CheckPAM4Module()
            // returns true. On other modules no :SENS:CAPT:MODE command is issued for this
            // parameter.
            pEnum.SetScpiSetCommandCondition(new ParamBase.ScpiCommandConditionChecker(
            delegate(ParamBase parameter, ModuleElement module)
            {
                return module.CheckPAM4Module();
            }));
            // Calls SetIgnoreDecode(true) on the capture mode parameter.
            pEnum.SetIgnoreDecode(true);
            Add(pEnum);

            // Current error count. Its name, remote command and CorbaKey come from
            // TrainPCIeParameter. The query argument includes the surrounding double quotes as
            // part of the string.
            pString = new ParamString(TrainPCIeParameter.BerMeasurement.CurrentEC.Name, "-------");
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, TrainPCIeParameter.BerMeasurement.CurrentEC.RemoteComannd);
            pString.SetScpiQueryCommandArg("\"CURR:EC:TOT\"");
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                // The same reset pattern is used for the current and measurement counters below. A
                // change to TrainPCIe's OperationBitrate puts back "-------" unless the model is
                // synchronizing with the unit.
                if (modelName == "TrainPCIe" && keyName == "OperationBitrate")
                {
                    if (Models.IsSynchronizingModelWithUnit())
                    {
                        return false;
                    }
                    pb.SetText("-------");
                    return true;
                }
                return false;
            }));
            Add(pString);
            // The direct module query is attached after Add. This still affects the registered
            // parameter because pString has not been reassigned yet.
            directModuleAccess_String = new DirectModuleAccess_String(TrainPCIeParameter.BerMeasurement.CurrentEC.CorbaKey);
            pString.SetDirectModuleQuery(ParamBase.ModType.BERTSCOPE, directModuleAccess_String);

            // Current bit count, built the same way as the error count but queried with
            // "CURR:CC:TOT".
            pString = new ParamString(TrainPCIeParameter.BerMeasurement.CurrentBits.Name, "-------");
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, TrainPCIeParameter.BerMeasurement.CurrentBits.RemoteComannd);
            pString.SetScpiQueryCommandArg("\"CURR:CC:TOT\"");
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                if (modelName == "TrainPCIe" && keyName == "OperationBitrate")
                {
                    if (Models.IsSynchronizingModelWithUnit())
                    {
                        return false;
                    }
                    pb.SetText("-------");
                    return true;
                }
                return false;
            }));
            Add(pString);
            directModuleAccess_String = new DirectModuleAccess_String(TrainPCIeParameter.BerMeasurement.CurrentBits.CorbaKey);
            pString.SetDirectModuleQuery(ParamBase.ModType.BERTSCOPE, directModuleAccess_String);

            // Current BER, queried with "CURR:ER:TOT".
            pString = new ParamString(TrainPCIeParameter.BerMeasurement.CurrentBer.Name, "-------");
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, TrainPCIeParameter.BerMeasurement.CurrentBer.RemoteComannd);
            pString.SetScpiQueryCommandArg("\"CURR:ER:TOT\"");
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                if (modelName == "TrainPCIe" && keyName == "OperationBitrate")
                {
                    if (Models.IsSynchronizingModelWithUnit())
                    {
                        return false;
                    }
                    pb.SetText("-------");
                    return true;
                }
                return false;
            }));
            Add(pString);
            directModuleAccess_String = new DirectModuleAccess_String(TrainPCIeParameter.BerMeasurement.CurrentBer.CorbaKey);
            pString.SetDirectModuleQuery(ParamBase.ModType.BERTSCOPE, directModuleAccess_String);

            // Measurement BER has its own name, command and CorbaKey, but uses the same
            // "CURR:ER:TOT" query argument as the current BER above.
            pString = new ParamString(TrainPCIeParameter.BerMeasurement.BerMeasurementBer.Name, "-------");
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, TrainPCIeParameter.BerMeasurement.BerMeasurementBer.RemoteComannd);
            pString.SetScpiQueryCommandArg("\"CURR:ER:TOT\"");
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                if (modelName == "TrainPCIe" && keyName == "OperationBitrate")
                {
                    if (Models.IsSynchronizingModelWithUnit())
                    {
                        return false;
                    }
                    pb.SetText("-------");
                    return true;
                }
                return false;
            }));
            Add(pString);
            directModuleAccess_String = new DirectModuleAccess_String(TrainPCIeParameter.BerMeasurement.BerMeasurementBer.CorbaKey);
            pString.SetDirectModuleQuery(ParamBase.ModType.BERTSCOPE, directModuleAccess_String);

            // Measurement error count, also sharing its query argument ("CURR:EC:TOT") with the
            // current error count.
            pString = new ParamString(TrainPCIeParameter.BerMeasurement.BerMeasurementEc.Name, "-------");
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, TrainPCIeParameter.BerMeasurement.BerMeasurementEc.RemoteComannd);
            pString.SetScpiQueryCommandArg("\"CURR:EC:TOT\"");
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                if (modelName == "TrainPCIe" && keyName == "OperationBitrate")
                {
                    if (Models.IsSynchronizingModelWithUnit())
                    {
                        return false;
                    }
                    pb.SetText("-------");
                    return true;
                }
                return false;
            }));
            Add(pString);
            directModuleAccess_String = new DirectModuleAccess_String(TrainPCIeParameter.BerMeasurement.BerMeasurementEc.CorbaKey);
            pString.SetDirectModuleQuery(ParamBase.ModType.BERTSCOPE, directModuleAccess_String);

            // Measurement bit count, sharing "CURR:CC:TOT" with the current bit count.
            pString = new ParamString(TrainPCIeParameter.BerMeasurement.BerMeasurementBits.Name, "-------");
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, TrainPCIeParameter.BerMeasurement.BerMeasurementBits.RemoteComannd);
            pString.SetScpiQueryCommandArg("\"CURR:CC:TOT\"");
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                if (modelName == "TrainPCIe" && keyName == "OperationBitrate")
                {
                    if (Models.IsSynchronizingModelWithUnit())
                    {
                        return false;
                    }
                    pb.SetText("-------");
                    return true;
                }
                return false;
            }));
            Add(pString);
            directModuleAccess_String = new DirectModuleAccess_String(TrainPCIeParameter.BerMeasurement.BerMeasurementBits.CorbaKey);
            pString.SetDirectModuleQuery(ParamBase.ModType.BERTSCOPE, directModuleAccess_String);

            // Sync checker on/off with items OFF = "0" and ON = "1". It starts at index 0 (OFF)
            // and has no SCPI command of its own.
            pEnum = new ParamEnum("SyncCheckerOnOff", 0);
            pEnum.AddItem("OFF", "0");
            pEnum.AddItem("ON", "1");
            pEnum.SetSelfDependentParamChanged(new ParamBase.SelfDependentParamChanged(
            delegate(ParamBase pb, string newText)
            {
                // Looks up the controller registered as "TrainPCIeBerMeas" on every change and
                // casts it to Cont_TrainPCIeResultBerMeas. The cast and the call rely on that
                // controller being registered under this key.
                Cont_TrainPCIeResultBerMeas cont = (Cont_TrainPCIeResultBerMeas)Conts.GetCont("TrainPCIeBerMeas");
                // Only "0" turns the indicator colour off; every other text, "1" included, turns
                // it on.
                if (newText == "0")
                {
                    cont.SetSyncCheckerColor(false);
                    return;
                }
                cont.SetSyncCheckerColor(true);
            }));
            pEnum.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                // This switch listens to OperationBitratePpg, not OperationBitrate. It turns
                // itself off ("0") with no synchronization check.
                if (modelName == "TrainPCIe" && keyName == "OperationBitratePpg")
                {
                    pb.SetText("0");
                    return true;
                }
                return false;
            }));
            Add(pEnum);

            // Clock loss checker on/off. It follows the same pattern as the sync checker but
            // drives SetClockLossCheckerColor on the same controller.
            pEnum = new ParamEnum("ClockLossCheckerOnOff", 0);
            pEnum.AddItem("OFF", "0");
            pEnum.AddItem("ON", "1");
            pEnum.SetSelfDependentParamChanged(new ParamBase.SelfDependentParamChanged(
            delegate(ParamBase pb, string newText)
            {
                Cont_TrainPCIeResultBerMeas cont = (Cont_TrainPCIeResultBerMeas)Conts.GetCont("TrainPCIeBerMeas");
                if (newText == "0")
                {
                    cont.SetClockLossCheckerColor(false);
                    return;
                }
                cont.SetClockLossCheckerColor(true);
            }));
            pEnum.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                // As with the sync checker, any change to TrainPCIe's OperationBitratePpg forces
                // this switch back to "0".
                if (modelName == "TrainPCIe" && keyName == "OperationBitratePpg")
                {
                    pb.SetText("0");
                    return true;
                }
                return false;
            }));
            Add(pEnum);

            // Elapsed measurement time, starting at "0". It has a set command but no query
            // argument.
            pString = new ParamString("BerMeasElapsedTime", "0");
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":SENS:MEAS:EAL:ELAP");
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase pb, string modelName, string keyName, string newText)
            {
                // This reset listens to the SeqPCIe model's OperationBitrate, not TrainPCIe's. It
                // resets to "0" rather than to the dashed placeholder.
                if (modelName == "SeqPCIe" && keyName == "OperationBitrate")
                {
                    if (Models.IsSynchronizingModelWithUnit())
                    {
                        return false;
                    }
                    pb.SetText("0");
                    return true;
                }
                return false;
            }));
            Add(pString);
            // The direct module query for this string parameter is an integer accessor keyed
            // "RESULT_ERR_ALM_PROGRESS_TIME", whereas the other results use string accessors.
            DirectModuleAccess_Int directModuleAccess_Int = new DirectModuleAccess_Int("RESULT_ERR_ALM_PROGRESS_TIME");
            pString.SetDirectModuleQuery(ParamBase.ModType.BERTSCOPE, directModuleAccess_Int);

            // BER monitor mode (OFF = "0", ON = "1", starting OFF). It has no SCPI command, query
            // or callback.
            pEnum = new ParamEnum("BERMonitorMode", 0);
            pEnum.AddItem("OFF", "0");
            pEnum.AddItem("ON", "1");
            Add(pEnum);

            // Sync loss count. It has no dependent callback, so unlike the error counters it keeps
            // its value when the bitrate changes.
            pString = new ParamString(TrainPCIeParameter.BerMeasurement.BerMeasurementSyncLoss.Name, "-------");
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, TrainPCIeParameter.BerMeasurement.BerMeasurementSyncLoss.RemoteComannd);
            pString.SetScpiQueryCommandArg("\"CURR:AINT:PSL\"");
            Add(pString);
            directModuleAccess_String = new DirectModuleAccess_String(TrainPCIeParameter.BerMeasurement.BerMeasurementSyncLoss.CorbaKey);
            pString.SetDirectModuleQuery(ParamBase.ModType.BERTSCOPE, directModuleAccess_String);

            // Clock loss count, configured the same way as sync loss but queried with
            // "CURR:AINT:CLOS".
            pString = new ParamString(TrainPCIeParameter.BerMeasurement.BerMeasurementClockLoss.Name, "-------");
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, TrainPCIeParameter.BerMeasurement.BerMeasurementClockLoss.RemoteComannd);
            pString.SetScpiQueryCommandArg("\"CURR:AINT:CLOS\"");
            Add(pString);
            directModuleAccess_String = new DirectModuleAccess_String(TrainPCIeParameter.BerMeasurement.BerMeasurementClockLoss.CorbaKey);
            pString.SetDirectModuleQuery(ParamBase.ModType.BERTSCOPE, directModuleAccess_String);
        }
    }

    /// <summary>
    /// Model for link-training and equalization values received from the root side, shown with the
    /// control background colour.
    /// </summary>
    class Model_TrainPCIeResultLinkCommonRoot : ModelBase
    {
        /// <summary>
        /// Uses the same base arguments as the BER model: true, default(SyncType) and the caller's
        /// key.
        /// </summary>
        public Model_TrainPCIeResultLinkCommonRoot(string key)
            : base(true, default(SyncType), key)
        {
            ParamString pString = null;
            ParamEnum pEnum = null;

            // Received FS value. Like the next three string fields, it starts at "-------" and
            // gets only a set-command format, with no query argument, direct query or callback.
            pString = new ParamString("ReceiveFsRoot", "-------");
            pString.SetBackgroundColor(SystemColors.Control);
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":LTR:LINK:FSW:ROOT");
            Add(pString);

            // Received LF value from the root.
            pString = new ParamString("ReceiveLfRoot", "-------");
            pString.SetBackgroundColor(SystemColors.Control);
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":LTR:LINK:LFR:ROOT");
            Add(pString);

            // Received link number from the root.
            pString = new ParamString("ReceiveLinkNumberRoot", "-------");
            pString.SetBackgroundColor(SystemColors.Control);
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":LTR:LINK:LNKN:ROOT");
            Add(pString);

            // Received lane number from the root.
            pString = new ParamString("ReceiveLaneNumberRoot", "-------");
            pString.SetBackgroundColor(SystemColors.Control);
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":LTR:LINK:LANN:ROOT");
            Add(pString);

            // Equalization request match state. Index 2 is passed as the initial selection, so it
            // starts on the "-------" item with value "2". The extra true argument is passed to
            // ParamEnum unchanged.
            pEnum = new ParamEnum("ReceiveRequestEqualizationRoot",2, true);
            pEnum.AddItem("Matched", "0");
            pEnum.AddItem("Mismatched", "1");
            pEnum.AddItem("-------", "2");
            pEnum.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":LEQ:REQ:PRES:ROOT");
            Add(pEnum);

            // Chooses whether the receive settings are expressed as cursors ("0") or as a preset
            // ("1"). It starts at index 2, the "-------" placeholder.
            pEnum = new ParamEnum("RxUsePreset", 2,true);
            pEnum.AddItem("Cursor", "0");
            pEnum.AddItem("Preset", "1");
            pEnum.AddItem("-------", "2");
            pEnum.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":LEQ:RECV:UPRE:GEN3_4");
            // The query condition is a checker that returns true for every parameter and module.
            pEnum.SetScpiQueryCommandCondition(new ParamBase.ScpiCommandConditionChecker(
            delegate(ParamBase pb, ModuleElement moduleElement)
            {
                return true;
            }));
            Add(pEnum);

            // Receive pre-cursor, shown with the control colour and given an always-true query
            // condition.
            pString = new ParamString("ReceivePreCursor", "-------");
            pString.SetBackgroundColor(SystemColors.Control);
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":LEQ:RECeiVe:PRECursor:GEN3_4");
            pString.SetScpiQueryCommandCondition(new ParamBase.ScpiCommandConditionChecker(
            delegate(ParamBase pb, ModuleElement moduleElement)
            {
                return true;
            }));
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase param, string modelName, string keyName, string newText)
            {
                // Compares against GetModelName(), so it reacts only to RxUsePreset in this same
                // model. "1" (Preset) disables the field, while "0" and the placeholder "2" both
                // enable it.
                if (modelName == GetModelName() && keyName == "RxUsePreset")
                {
                    param.SetEnable(newText != "1");
                    return true;
                }
                return false;
            }));
            Add(pString);

            // Receive cursor, gated by RxUsePreset in the same way as the pre-cursor.
            pString = new ParamString("ReceiveCursor", "-------");
            pString.SetBackgroundColor(SystemColors.Control);
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":LEQ:RECeiVe:CURSor:GEN3_4");
            pString.SetScpiQueryCommandCondition(new ParamBase.ScpiCommandConditionChecker(
            delegate(ParamBase pb, ModuleElement moduleElement)
            {
                return true;
            }));
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase param, string modelName, string keyName, string newText)
            {
                // If RxUsePreset becomes "1" this field is disabled; any other value, such as "0",
                // enables it again.
                if (modelName == GetModelName() && keyName == "RxUsePreset")
                {
                    param.SetEnable(newText != "1");
                    return true;
                }
                return false;
            }));
            Add(pString);

            // Receive post-cursor, the last of the three cursor fields that RxUsePreset enables or
            // disables.
            pString = new ParamString("ReceivePostCursor", "-------");
            pString.SetBackgroundColor(SystemColors.Control);
            pString.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FORMAT1, ParamBase.ModType.BERTSCOPE, ":LEQ:RECeiVe:POSTcursor:GEN3_4");
            pString.SetScpiQueryCommandCondition(new ParamBase.ScpiCommandConditionChecker(
            delegate(ParamBase pb, ModuleElement moduleElement)
            {
                return true;
            }));
            pString.SetDependentParamChanged(new ParamBase.DependentParamChanged(
            delegate(ParamBase param, string modelName, string keyName, string newText)
            {
                // Same rule as the other cursor fields: enabled unless RxUsePreset is "1". True is
                // returned only for that key of this model.
                if (modelName == GetModelName() && keyName == "RxUsePreset")
                {
                    param.SetEnable(newText != "1");
                    return true;
                }
                return false;
            }));
            Add(pString);
        }
    }
}

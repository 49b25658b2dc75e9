/*
 * Registers the settings of the PCIe link-training model. Each braced block in the constructor
 * builds one enum, numeric or string parameter and adds it to the model. A block can attach an
 * SCPI set command for the PPG, ERR, MJREF or MG module, or for PPG and ERR together, plus send
 * conditions, argument formatters and direct module converters. Most behaviour lives in dependency
 * callbacks that receive the changed parameter's model name, key and new text. The main chain runs
 * from OperationBitratePpg to PpgOutputBitrateSel to OperationBitrate, and many rate-dependent
 * patterns, switches and enable states follow OperationBitrate. Enum values travel as item-index
 * strings, so ToString and SetText work on positions in the item list that is current at the time.
 */
using System;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using Framework.ModuleElements;
using Framework.SqaAccess;
using ElleVan;
using TrainPCIe.Controller;
using Remote = Framework.Remotes;

namespace TrainPCIe.Model
{
    internal partial class Model_TrainPCIe : ModelBase
    {
        /// <summary>
        /// Builds every parameter in source order and passes each to Add. The base call gets true,
        /// sync type Both and the caller's key. Each block is its own scope, so the name param can
        /// be reused. Callbacks look parameters up by model and key only when they run, not during
        /// construction, so a callback can name a parameter that is defined further down. Moving a
        /// block therefore does not change which keys its callbacks can reach.
        /// </summary>
        public Model_TrainPCIe(string key) : base(true, ModelBase.SyncType.Both, key)
        {
            // Shared converter for the direct module items below. The raw uint is cast to int
            // before formatting, so a stored 5 reads back as "5".
            Func<uint, string> ConvertToString = value => ((int)value).ToString();
            // Inverse of the converter above, used when writing to a module. uint.Parse accepts
            // only plain non-negative integer text, such as "2" giving 2, so it relies on these
            // parameters holding item indices or other numeric text.
            Func<string, uint> ConvertToUInt = value => uint.Parse(value);

            #region GRP Parameters

            //--------------------------->>>
            //ModulationType
            {
                // NRZ is the only item, so this parameter exists to push NRZ to the PPG. The
                // condition below sends it only when the module's CheckPAM4Module returns true.
                // The exception filter returns true for any non-null exception.
                ParamEnum param = new ParamEnum("ModulationType", 0);
                param.AddItem("NRZ", "NRZ");

                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":NoCondCheck:SOUR:MOD:TYPE");
                param.SetScpiSetCommandCondition((pb, moduleElement) => moduleElement.CheckPAM4Module());
                param.SetScpiCommandExceptionFilter((pb, e) => e != null); //共通の例外処理を回避

                Add(param);
            }

            //ModulationTypeEd
            {
                // ERR counterpart of ModulationType. It has the same single NRZ item, the same
                // PAM4 condition and the same exception filter, but sends through the sense-side
                // modulation command.
                ParamEnum param = new ParamEnum("ModulationTypeEd", 0);
                param.AddItem("NRZ", "NRZ");

                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":SENS:MOD:TYPE");
                param.SetScpiSetCommandCondition((pb, moduleElement) => moduleElement.CheckPAM4Module());
                param.SetScpiCommandExceptionFilter((pb, e) => e != null); //共通の例外処理を回避

                Add(param);
            }

            //BitrateStandard
            {
                ParamEnum param = new ParamEnum("BitrateStandard", 0);
                param.AddItem("Variable", "'Variable'");

                //送周波数の発信可否判定条件コマンドなし
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":NoCondCheck:OUTP:DATA:STAN");
                // The standard is sent only while the Measure model's Ppg_CombinationCondition
                // index is "2" or "3". In modes "0" and "1" the PPG rate goes out through
                // PpgOutputBitrateSel instead, whose condition accepts exactly those two values,
                // so for any given mode at most one of the two paths sends.
                param.SetScpiSetCommandCondition(
                    (pb, moduleElement) =>
                    Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "2" ||
                    Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "3");

                Add(param);
            }

            #endregion

            //--------------------------->>>
            #region Measure Setting Parameters

            //Enable Snapshot Logging
            {
                var param = new ParamULong("EnableCapturingLog", 1, 1);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LTR:STAT:LOGE");
                Add(param);
            }
            //Snapshot Logs Link Training State Trigger
            {
                // Holds the trigger as hex text. It has no SCPI format and is excluded from
                // decoding, so it is never sent itself. It only feeds CapturingLogTriggerDec
                // below, which converts it to decimal and is the parameter actually sent to the
                // ERR.
                var param = new ParamString("CapturingLogTrigger", "00000001");
                param.SetIgnoreDecode(true);
                Add(param);
            }
            //Link Training State Trigger - Decimal
            {
                // Decimal mirror of CapturingLogTrigger. It is excluded from decoding and
                // recomputed whenever that hex string changes.
                ParamNum param = new ParamNum("CapturingLogTriggerDec", 1, UInt32.MaxValue, 0, 0, 1);
                param.SetDependentParamChanged((pb, m, k, t) => {
                    if(m == "TrainPCIe" && k == "CapturingLogTrigger") {
                        try {
                            // Every 'x' is removed, so "0x10" and "10" both parse as hex. Example:
                            // "0x00000010" becomes "000000010", which is 16, and "16" is stored.
                            // TryParse leaves 0 on bad hex, so invalid text stores "0". Only an
                            // exception from SetText reaches the catch and returns false.
                            t = t.Replace("x", String.Empty);
                            long i64 = 0;
                            Int64.TryParse(t, System.Globalization.NumberStyles.HexNumber, null, out i64);
                            pb.SetText(i64.ToString());
                        } catch {
                            return false;
                        }
                        return true;
                    }
                    return false;
                });
                param.SetIgnoreDecode(true);

                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LTR:STAT:LOGT");
                Add(param);
            }
            //Captured Log Data Select　プリアンブルSK-OSの選択
            {
                var param = new ParamULong("CapturingLogDataSel", 4, 15);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LTR:STAT:LOGD");
                Add(param);
            }
            //Pci/Usb Select
            {
                // SetScpiSetCommandFormatDuplicateModType, used here and in many blocks below,
                // registers one command for both PPG and ERR. Both modules therefore get the same
                // PCIe/USB selection without a second parameter.
                ParamEnum param = new ParamEnum("SelectPciUsb", 0);
                param.AddItem("PCIe", "0");
                param.AddItem("USB", "1");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:SYST:SEL:COMP");
                Add(param);
            }
            //Lane Number  Lane数 1～16
            {
                var param = new ParamULong("LinkNumber", 1, 255);
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:LNKN");
                Add(param);
            }
            //Lane Number for Link Training　どのLane数でリンクトレーニングするかを指定　3
            {
                var param = new ParamULong("LaneNumber", 0, 255);
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:LANN");
                Add(param);
            }
            //Operation Bitrate PPG
            {
                // PPG-side rate selector and the head of the rate chain. Indices 0 to 4 are 2.5,
                // 5.0, 8.0, 16.0 and 32.0 GT/s, and the default is 3. Sync is disabled. The SCPI
                // string first forces the data standard to Variable and then sends the argument of
                // the chosen item, for example "16.0", so one send sets both.
                ParamEnum param = new ParamEnum("OperationBitratePpg", 3);
                param.AddItem("1.0/1.1(2.5 GT/s)", "2.5");
                param.AddItem("2.0(5.0 GT/s)", "5.0");
                param.AddItem("3.0/3.1(8.0 GT/s)", "8.0");
                param.AddItem("4.0(16.0 GT/s)", "16.0");
                param.AddItem("5.0(32.0 GT/s)", "32.0");
                param.SetSyncEnabled(false);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":NoCondCheck:OUTP:DATA:STAN \"Variable\";:NoCondCheck:OUTP:DATA:BITR");
                // Runs before a selection is accepted; false rejects it. Only index "4" (32 GT/s)
                // is tested, and only when both PPG and ERR module elements exist. If either is
                // missing, every choice passes.
                param.d_CheckCondition = (selectedItem) => {
                    ModuleElement ppg = Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG);
                    ModuleElement err = Models.ModuleManager.GetModuleElement(ParamBase.ModType.ERR);
                    if(ppg != null && err != null) {
                        string errMessage = null;
                        // The checks run in order and each failure overwrites errMessage, so only
                        // the last failing requirement is reported. Example: no license and an ERR
                        // without the required option reports the ERR option, not the license.
                        if(selectedItem == "4") {
                            if(!Models.IsLicensed("L_PCIE_TR_GEN5")) {
                                errMessage = "Option-PL25 PCIe 5 Link Training is required to use the PCIe 5 function.";
                            }
                            // The PPG passes if it is a PAM4 PPG module or has option 1.
                            if(!ppg.CheckPAM4PPGModule() && !ppg.IsOption(01)) {
                                errMessage = "Option-01 32Gbit/s Extensiton of MU195020A/40A is required to use the PCIe 5 function.";
                            }
                            // The ERR requirement depends on its type. A PAM4 ERR needs option 22,
                            // 23 or 24; any other ERR needs option 1.
                            if(err.CheckPAM4Module()) {
                                if(!err.IsOption(22) && !err.IsOption(23) && !err.IsOption(24)) {
                                    errMessage = "Option-22 or 23 or 24  Clock Recovery of MU196040B is required to use the PCIe 5 function.";
                                }
                            } else {
                                if(!err.IsOption(01)) {
                                    errMessage = "Option-01 32Gbit/s Extensiton of MU195020A/40A is required to use the PCIe 5 function.";
                                }
                            }
                        }
                        if(errMessage != null) {
                            // In remote mode no dialog is shown, but the selection is still
                            // rejected by the return below.
                            if(!ScpiPackBase.IsRemote()) {
                                Conts.ShowMessageBox(errMessage, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                            return false;
                        }
                    }
                    return true;
                };
                // Decides at each send whether the rate command goes to the PPG. At index 4 the
                // send needs the license, a PPG with option 1 or PAM4, and ERR option 1. This test
                // asks for ERR option 1 whatever the ERR type is.
                param.SetScpiSetCommandCondition(
                    (pb, moduleElement) => {
                        var ppg = Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG);
                        var err = Models.ModuleManager.GetModuleElement(ParamBase.ModType.ERR);
                        if((pb as ParamEnum).GetItemIndex() == "4" && !Models.IsLicensed("L_PCIE_TR_GEN5")) {
                            return false;
                        }
                        if((pb as ParamEnum).GetItemIndex() == "4" ){
                            if(!(ppg.IsOption(1) || ppg.CheckPAM4PPGModule()) || !err.IsOption(1)) {
                                return false;
                            }
                        }

                        // Past the 32 GT/s gate, the command is sent only in combination mode "2"
                        // or "3" with JitterOption02Condition at "0". In modes "0" and "1" the PPG
                        // rate is carried by PpgOutputBitrateSel instead.
                        return ((Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "2" ||
                                Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "3") && (Models.GetParamEnum("Measure", "JitterOption02Condition").ToString() == "0")); }
                );
                // Builds a text to show for a new selection; null means no message. Nothing is
                // returned during initialization or while dependencies are disabled. Combination
                // modes other than "0" and "1" also return null, because only those two modes need
                // the user to supply an external clock.
                param.SetMessage((txt) => {
                    if(Models.IsInitializing()) {
                        return null;
                    }
                    if(Models.GetDisableDependency()) {
                        return null;
                    }
                    // txt is the selected item index, so the parse yields 0 to 4, and the switches
                    // below key on that index.
                    int bitrateValue = int.Parse(txt);
                    string TxDeemp = Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString();
                    string clockOut = Models.GetParamEnum("Measure", "PpgClockOutputSel").ToString();
                    if(TxDeemp == "0" || TxDeemp == "1") {
                        // term
                        string msg = "Set clock as follows when changing specification:\n1. Input ";
                        string msg2 = "";
                        string msg3 = "";
                        string msg4 = "2. Click [OK] button in this dialog after inputting clock.\n";
                        string msg5 = "If [OK] button in this dialog clicked before inputting clock, repeat steps 1 and 2 over.\n";
                        // The clock asked for depends on the clock output selection and the rate
                        // index. With PpgClockOutputSel "0", index 2 (8.0 GT/s) asks for 4.0 GHz.
                        // With any other selection the same index asks for 8.0 GHz. Both tables
                        // stop at 8.0 GHz for indices 3 and 4.
                        if (clockOut == "0")
                        {
                            switch (bitrateValue)
                            {
                                case 0: msg2 = "1.25 GHz clock "; break;
                                case 1: msg2 = "2.5 GHz clock "; break;
                                case 2: msg2 = "4.0 GHz clock "; break;
                                case 3: msg2 = "8.0 GHz clock "; break;
                                case 4: msg2 = "8.0 GHz clock "; break;
                            }
                        }
                        else
                        {
                            switch (bitrateValue)
                            {
                                case 0: msg2 = "2.5 GHz clock "; break;
                                case 1: msg2 = "5.0 GHz clock "; break;
                                case 2: msg2 = "8.0 GHz clock "; break;
                                case 3: msg2 = "8.0 GHz clock "; break;
                                case 4: msg2 = "8.0 GHz clock "; break;
                            }
                        }
                        // Mode "0" points the user at the PPG clock input and mode "1" at the
                        // other module's clock input. Example: mode "0", clock output "0", index 1
                        // gives the text asking for a 2.5 GHz clock at the PPG input, followed by
                        // the two step lines.
                        if(TxDeemp == "0") {
                            msg3 = "to PPG Ext Clock Input Connector.\n";
                        } else {
                            msg3 = "to MU181500B Ext Clock Input Connector.\n";
                        }
                        return (msg + msg2 + msg3 +
                                msg4 + msg5);
                    }
                    return null;
                });

                ParamEnum bitrateEnum = param;
                // Runs after this parameter changes. For a local change outside initialization,
                // with dependencies enabled, it opens the "Bitrate Setting..." progress message
                // and the wait cursor, unless another progress message is already showing.
                // OperationBitRateSetEnd closes it later, and only if this exact text is still the
                // one shown.
                bitrateEnum.SetSelfDependentParamChanged(
                    (pb, t) => {
                        if(ScpiPackBase.IsRemote() == false && Models.GetDisableDependency() == false && Models.IsInitializing() == false) {
                            if(String.IsNullOrEmpty(Conts.CurrentProgressMessage())) {
                                Conts.ShowProgressMessage("Bitrate Setting...", null);
                                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            }
                        }
                        //
                        // lockpanel時のみ実行
                        // TrainPCIePPGCursorOutputのcursorの値の更新を行う
                        if(Models.GetParamEnum("TrainPCIe", "LoopbackPresetEnable").ToString() == "0") {
                            // With the loopback preset on Auto ("0"), the cursor output model goes
                            // to preset mode "0" and getStartingPreset supplies the preset for the
                            // new rate. This matches what LoopbackPresetEnable's own Auto branch
                            // does when the link is not in L0. After this step the controller's
                            // Apply button is enabled or disabled from the new index text.
                            Models.GetParamEnum("TrainPCIePPGCursorOutput", "SetupMethod").SetText("0");
                            string preset = getStartingPreset();
                            Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber").SetText(preset);
                        }
                        //
                        ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).SetEnableDisableApplyButton(t);
                    }
                );

                Add(param);
            }
            //Operation Bitrate
            {
                // Target link rate, sent to both PPG and ERR as REV1 to REV5, with default index
                // 2. Many parameters below watch this key for enable states, pattern choice and
                // emphasis, so its index changes cascade widely.
                ParamEnum param = new ParamEnum("OperationBitrate", 2);
                param.AddItem("1.0/1.1(2.5 GT/s)", "REV1");
                param.AddItem("2.0(5.0 GT/s)", "REV2");
                param.AddItem("3.0/3.1(8.0 GT/s)", "REV3");
                param.AddItem("4.0(16.0 GT/s)", "REV4");
                param.AddItem("5.0(32.0 GT/s)", "REV5");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:TARG:DRAT");
                // Index "4" is rejected without the Gen5 license. Unlike OperationBitratePpg, no
                // dialog is shown and module options are not checked.
                param.d_CheckCondition = (selectedItem) => {
                    if(selectedItem == "4" && !Models.IsLicensed("L_PCIE_TR_GEN5")) {
                        return false;
                    }
                    return true;
                };
                param.SetScpiSetCommandCondition(
                    (pb, moduleElement) => {
                        // The same license gate is applied at send time, so a stored index 4 is
                        // not sent on an unlicensed setup.
                        if(((ParamEnum)pb).ToString() == "4" && !Models.IsLicensed("L_PCIE_TR_GEN5")) {
                            return false;
                        }
                        return true;
                    }
                );
                //>>>
                ParamEnum bitrateEnum = param;
                bitrateEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // Triggered by PpgOutputBitrateSel, which itself recomputes on every
                        // OperationBitratePpg change, so the target rate ends up with the PPG
                        // rate's index. Example: choosing 32 GT/s (index 4) for the PPG recomputes
                        // the band, then this sets index 4, sent as REV5.
                        if(m == "TrainPCIe" && k == "PpgOutputBitrateSel") {
                            ParamEnum CombinationEnum = GetParamEnum("OperationBitratePpg");
                            pb.SetText(CombinationEnum.ToString());
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    });
                Add(param);
            }
            //PpgOutputBitrate
            {
                // PPG output band. Indices 0 to 8 are LOW, MIDD, MIDD1, MIDD2, HALF, HALF1, HALF2,
                // HIGH and HIGH1. It carries an SCPI wait value of 1000, is skipped at
                // initialization and not synced, and is sent only in combination modes "0" and
                // "1".
                ParamEnum param = new ParamEnum("PpgOutputBitrateSel", 0);
                param.AddItem("LOW", "LOW");
                param.AddItem("MIDD", "MIDD");
                param.AddItem("MIDD1", "MIDD1");
                param.AddItem("MIDD2", "MIDD2");
                param.AddItem("HALF", "HALF");
                param.AddItem("HALF1", "HALF1");
                param.AddItem("HALF2", "HALF2");
                param.AddItem("HIGH", "HIGH");
                param.AddItem("HIGH1", "HIGH1");
                param.SetScpiWait(1000);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":NoCondCheck:SYST:OUTP:BITR");
                param.SetIgnoreInitialize(true);
                param.SetSyncEnabled(false);

                param.SetScpiSetCommandCondition(
                    (pb, moduleElement) => {
                        string TxDeemp = Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString();
                        return (TxDeemp == "0" || TxDeemp == "1");
                    }
                );

                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // A change of the clock output selection picks HALF (4) for output "0" and
                        // LOW (0) for any other output.
                        if(m == "Measure" && k == "PpgClockOutputSel") {
                            if(t == "0") {
                                pb.SetText("4");
                            } else {
                                pb.SetText("0"); // LOW
                            }
                        }
                        // Maps the new PPG rate index t to a band. With clock output "0", mode "0"
                        // is always HALF and mode "1" is HALF1 at 32 GT/s, HALF2 otherwise. With
                        // other outputs, 16 GT/s gives MIDD (mode "0") or MIDD2 (mode "1"), 32
                        // GT/s gives HIGH1 or HIGH, and lower rates give LOW. Example: output "1",
                        // mode "1", t "4" sets "7".
                        if(m == "TrainPCIe" && k == "OperationBitratePpg") {
                            string TxDeemp = Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString();
                            string clockOut = Models.GetParamEnum("Measure", "PpgClockOutputSel").ToString();
                            if (clockOut == "0")
                            {
                                if (TxDeemp == "0")
                                { //-6dB de-emphasis mode
                                    pb.SetText("4");
                                    return true;   // trueは必ず（変更がありと判定してもらうため）
                                }
                                else if (TxDeemp == "1")
                                { //-3.5dB de-emphasis mode
                                    if (t == "4")
                                    {
                                        pb.SetText("5");
                                    }
                                    else
                                    {
                                        pb.SetText("6");
                                    }
                                    return true;   // trueは必ず（変更がありと判定してもらうため）
                                }
                            }
                            else
                            {
                                if (t == "3")
                                {
                                    if (TxDeemp == "0")
                                    { //-6dB de-emphasis mode
                                        pb.SetText("1");
                                        return true;   // trueは必ず（変更がありと判定してもらうため）
                                    }
                                    else if (TxDeemp == "1")
                                    { //-3.5dB de-emphasis mode
                                        pb.SetText("3"); //  MIDD2
                                        return true;   // trueは必ず（変更がありと判定してもらうため）
                                    }
                                }
                                else if (t == "4")
                                {
                                    if (TxDeemp == "0")
                                    { //-6dB de-emphasis mode
                                        pb.SetText("8");
                                        return true;   // trueは必ず（変更がありと判定してもらうため）
                                    }
                                    else if (TxDeemp == "1")
                                    { //-3.5dB de-emphasis mode
                                        pb.SetText("7");
                                        return true;   // trueは必ず（変更がありと判定してもらうため）
                                    }
                                }
                                else
                                {
                                    pb.SetText("0");
                                    return true;   // trueは必ず（変更がありと判定してもらうため）
                                }
                            }
                            // Reached for 16 or 32 GT/s when the mode is neither "0" nor "1". The
                            // band stays as it is, but the change is still reported, so
                            // OperationBitrate, which watches this key, still copies the new PPG
                            // rate.
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;

                    });
                Add(param);
            }
            //Loopback Through
            {
                // Chooses whether loopback is entered through Configuration or Recovery, sent to
                // both PPG and ERR. The dependency and self-dependency below force Configuration
                // at 2.5 GT/s and derive the value from the Gen5 method at 32 GT/s.
                ParamEnum param = new ParamEnum("LoopbackThrough", 0);
                param.AddItem("Configuration", "CONF");
                param.AddItem("Recovery", "REC");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:STAT:LPBK:THRU");
                //>>>
                ParamEnum bitrateEnum = param;
                bitrateEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if(m == "TrainPCIe" && k == "OperationBitrate") {
                            string val1_0 = t;
                            // At OperationBitrate index "0" the value is forced to Configuration.
                            // Any other target rate returns false here and leaves the current
                            // choice alone.
                            if(val1_0 == "0") { // 1.0
                                pb.SetText("0"); // configuration
                            } else {
                                return false;
                            }
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        if(m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") {
                            string mt = t;
                            // Upstream text "2" also forces Configuration and reports a change.
                            if(mt == "2") { // Sequence #1
                                pb.SetText("0"); // configuration
                                return true;   // trueは必ず（変更がありと判定してもらうため）
                            }
                        }
                        // At PPG rate 32 GT/s the Gen5 loopback method decides. Items 0 and 1, the
                        // Config methods, select Configuration; items 2 and 3, the Recovery
                        // methods, select Recovery. Both values are reread from the model, so
                        // either triggering key gives the same result. At other rates this branch
                        // changes nothing.
                        if((m == "TrainPCIe" && k == "LoopbackMethodGen5") ||
                            (m == "TrainPCIe" && k == "OperationBitratePpg")) {
                            string operation = Models.GetParamEnum(GetModelName(), "OperationBitratePpg").ToString();
                            string retimer = Models.GetParamEnum(GetModelName(), "LoopbackMethodGen5").ToString();
                            if(operation == "4") {
                                switch(retimer) {
                                    case "0":
                                    case "1":
                                        pb.SetText("0");
                                        return true;
                                    case "2":
                                    case "3":
                                        pb.SetText("1");
                                        return true;
                                }
                            }
                        }
                        return false;
                    }
                );
                // Guards direct edits. Picking Recovery ("1") while OperationBitrate is index 0 is
                // reverted to Configuration at once, the same rule the dependency above applies.
                bitrateEnum.SetSelfDependentParamChanged(
                    (pb, t) => {
                        string operation = Models.GetParamEnum("TrainPCIe", "OperationBitrate").ToString();
                        if(operation == "0" && t == "1") {
                            pb.SetText("0");
                        }
                        return;
                    }
                );
                Add(param);
            }
            //Trans Ltssm State
            {
                // Loopback, L0, HotReset, Disabled, PollingComliance
                ParamEnum param = new ParamEnum("TransLtssmState", 0);
                // Every state except Loopback carries a second command after the semicolon.
                // Choosing L0, HotReset, Disabled or PollingComliance therefore also turns
                // loopback-through off in the same send, while Loopback leaves that setting as it
                // is.
                param.AddItem("Loopback", "LPBK");
                param.AddItem("L0", "L0;:LTR:STAT:LPBK:THRU OFF");
                param.AddItem("HotReset", "HOTR;:LTR:STAT:LPBK:THRU OFF");
                param.AddItem("Disabled", "DIS;:LTR:STAT:LPBK:THRU OFF");
                param.AddItem("PollingComliance", "PCOM;:LTR:STAT:LPBK:THRU OFF");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:STAT:REQ");
                Add(param);
            }
            //Disble Scrambling
            {
                // Scrambling control sent to both modules through the Gen1/2 command. The
                // dependency below sets only its enable state, never its value.
                var param = new ParamEnum("DisableScrambling", 0);
                param.AddItem("De-asserted", "0");
                param.AddItem("Asserted", "1");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:SCR:GEN1_2");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // Enabled for each OperationBitrate index 0 to 4, which are all five items
                        // that parameter has, and disabled for any other text. The branch reports
                        // a change every time.
                        if (m == "TrainPCIe" && k == "OperationBitrate") {
                            if (t == "0" ||
                                t == "1" ||
                                t == "2" ||
                                t == "3" ||
                                t == "4") {
                                pb.SetEnable(true);
                            } else {
                                pb.SetEnable(false);
                            }
                            return true;
                        }

                        return false;
                    });
                Add(param);
            }
            //Fts Number
            {
                var param = new ParamULong("FtsNumber", 127, 255);
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:SEQ:FTS");
                Add(param);
            }
            //FullSwing
            {
                // Starts disabled and is excluded from decoding. LowFrequency below is set up the
                // same way, with both sent to PPG and ERR.
                var param = new ParamULong("FullSwing", 24, 63, 12);
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:FSW");
                param.SetEnable(false);
                param.SetIgnoreDecode(true);
                Add(param);
            }
            //LowFrequency
            {
                var param = new ParamULong("LowFrequency", 8, 63, 8);
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:LFR");
                param.SetEnable(false);
                param.SetIgnoreDecode(true);
                Add(param);
            }
            //SrisOnOff
            {
                // Clock architecture with two item lists. List 0 holds Common, SRIS and SRNS; list
                // 1 omits Common. List 1 is filled first and list 0 is made current last, so list
                // 0 is active after construction. An index is a position in the current list, so
                // swapping lists requires the remapping done below.
                ParamEnum param = new ParamEnum("SrisOnOff", 0);
                param.SetNumberOfMultiEnum(2);
                param.SetIndexOfMultiEnum(1);
                param.AddItem("SRIS", "1");
                param.AddItem("SRNS", "2");
                param.SetIndexOfMultiEnum(0);
                param.AddItem("Common", "0");
                param.AddItem("SRIS", "1");
                param.AddItem("SRNS", "2");

                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:TRAN:LPBK:MCPS");
                // SRNS's argument "2" is sent as "1", the same as SRIS, so the modules only
                // receive 0 or 1. SRNS differs from SRIS only on this side, where the SKP and SSC
                // parameters read the item text.
                param.SetScpiSetCommandArgFormat(val => val == "2" ? "1" : val);
                //>>>
                ParamEnum LinkLaneEnum = param;
                LinkLaneEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // List 1 is used only at 2.5 or 5.0 GT/s with Root Complex upstream ("1");
                        // every other combination uses list 0.
                        if(m == "TrainPCIe" && k == "OperationBitrate") {
                            int index = ((ParamEnum)pb).GetIndexOfMultiEnum();
                            int ltssm = 0;
                            ParamEnum ltssmEnum =  GetParamEnum("LinkLaneLinkLtssmUpstream");
                            if(t == "0" || t == "1") {
                                if(ltssmEnum.ToString() == "1") { // Root Complex (System)
                                    ltssm = 1;
                                }
                            }
                            // When the list changes, the index is remapped to keep the
                            // architecture where it exists. Into list 1: Common (0) and SRIS (1)
                            // become 0, SRNS (2) becomes 1. Back into list 0: SRIS (0) becomes 1,
                            // SRNS (1) becomes 2. indexValue -1 leaves the text untouched.
                            if(index != ltssm) {
                                string val = pb.ToString();
                                int indexValue = -1; // -1がvalueの値変更しない
                                if(ltssm == 1) { // from endpoint mode to root complex
                                    if(val == "0") { // common
                                        indexValue = 0;
                                    } else if(val == "1") { // sris
                                        indexValue = 0;
                                    } else if(val == "2") { // srns
                                        indexValue = 1;
                                    }
                                } else { // from root complex to endpoint
                                    if(val == "0") { // common
                                        indexValue = 1;
                                    } else if(val == "1") { // sris
                                        indexValue = 2;
                                    }
                                }
                                ((ParamEnum)pb).SetIndexOfMultiEnum(ltssm);
                                if(indexValue != -1) {
                                    pb.SetText(indexValue.ToString());
                                }
                                // If the old value was Common and list 1 is now active, SRIS is
                                // set and, in local mode, a notice explains why. Example: Root
                                // Complex at 8 GT/s with Common, then rate 2.5 GT/s. The remap
                                // gives 0, which in list 1 already means SRIS, and the notice
                                // appears.
                                if(ltssmEnum.ToString() != "0") {
                                    if(ltssm != 0 && val == "0") { // 1is root complex
                                        pb.SetText("0"); // SRIS
                                        if(!ScpiPackBase.IsRemote()) {
                                            Conts.ShowMessageBox("Clock Architecture is set to [SRIS] on the SKP tab of the Option screen because Common Ref Clock cannot be used in this condition.", "Notice",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        }
                                    }
                                }
                            }
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        // Same remapping driven by an upstream change. t is the new upstream
                        // value, and the current OperationBitrate decides whether the Gen1/2 case
                        // applies.
                        if(m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") {
                            int index = ((ParamEnum)pb).GetIndexOfMultiEnum();
                            int ret = 0;
                            ParamEnum opBitrate =  GetParamEnum("OperationBitrate");
                            if(t == "1") {
                                if(opBitrate.ToString() == "0" || opBitrate.ToString() == "1") {
                                    ret = 1;
                                }
                            }
                            if(index != ret) {
                                string val = pb.ToString();
                                int indexValue = -1; // -1がvalueの値変更しない
                                if(ret == 1) { // from endpoint to root complex
                                    if(val == "0") { // common
                                        indexValue = 0;
                                    } else if(val == "1") { // sris
                                        indexValue = 0;
                                    } else if(val == "2") { // srns
                                        indexValue = 1;
                                    }
                                } else { // from root complex to endpoint
                                    if(val == "0") { // common
                                        indexValue = 1;
                                    } else if(val == "1") { // sris
                                        indexValue = 2;
                                    }
                                }
                                ((ParamEnum)pb).SetIndexOfMultiEnum(ret);
                                if(indexValue != -1) {
                                    pb.SetText(indexValue.ToString());
                                }

                                if(opBitrate.ToString() == "0" || opBitrate.ToString() == "1") {
                                    if(t == "1" && val == "0") {
                                        pb.SetText("0"); // SRIS
                                        if(!ScpiPackBase.IsRemote()) {
                                            Conts.ShowMessageBox("Clock Architecture is set to [SRIS] on the SKP tab of the Option screen because Common Ref Clock cannot be used in this condition.", "Notice",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        }
                                    }
                                }
                            }
                            // Both branches report a change even when the list did not switch, so
                            // the SKP, SSC and pattern parameters that watch SrisOnOff recompute
                            // on every rate or role change.
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    }
                );
                Add(param);
            }
            //Skp Insert
            {
                // PPG skip-insertion control. Disable sends "1" and Enable sends "0" to the
                // skip-off command; the default index 1 is Enable.
                ParamEnum param = new ParamEnum("SkpInsert", 1);
                param.AddItem("Disable", "1");
                param.AddItem("Enable", "0");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:LINK:SKP:OFF");

                ParamEnum SkpInsertEnum = param;
                SkpInsertEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "SrisOnOff") {
                            // Compares item text rather than index because SrisOnOff indices mean
                            // different things in its two lists, while the texts SRIS and SRNS do
                            // not. The SKP parameters below use the same test.
                            string val = GetParamEnum("SrisOnOff").GetItemText();
                            if (val == "SRIS" || val == "SRNS") {
                                // Under SRIS or SRNS the value is forced to index 1 and the
                                // control is locked. Under Common it is unlocked and keeps
                                // whatever value it has.
                                pb.SetText("1"); // Off
                                pb.SetEnable(false);
                            }
                            else {
                                pb.SetEnable(true);
                            }

                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    }
                );

                Add(param);
            }
            //Skp Remove
            {
                // ERR skip-removal control; the default index 1 is Enable.
                ParamEnum param = new ParamEnum("SkpRemove", 1);
                param.AddItem("Disable", "0");
                param.AddItem("Enable", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LTR:LINK:SKP:REM");

                ParamEnum SkpRemoveEnum = param;
                SkpRemoveEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "SrisOnOff") {
                            string val = GetParamEnum("SrisOnOff").GetItemText();
                            // SRIS or SRNS force Enable, lock the control and report a change.
                            if (val == "SRIS" || val == "SRNS") {
                                pb.SetText("1");
                                pb.SetEnable(false);
                                return true;
                            }
                            else {
                                // upstreamがendpointの場合には1に設定しない（いらないskip_removal）
                                // client側から変更される現象不具合対策
                                try {
                                    // Under Common the current value is resent to the module with
                                    // a 30000 timeout, and any exception is swallowed. The control
                                    // is then re-enabled, and the branch still returns false, so
                                    // this case is not reported as a change.
                                    SendScpiCommand(pb.GetParamKey(), 30000);
                                }catch {

                                }

                                pb.SetEnable(true);
                            }
                        }
                        return false;
                    }
                );

                Add(param);
            }
            //Skp Length
            {
                ParamEnum param = new ParamEnum("SkpLengthG3_4", 2);
                param.AddItem("8 Symbols", "0");
                param.AddItem("12 Symbols", "1");
                param.AddItem("16 Symbols", "2");
                param.AddItem("20 Symbols", "3");
                param.AddItem("24 Symbols", "4");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:LINK:SKP:LENG:GEN3_4");
                Add(param);
            }
            //Skp Interval
            {
                // Gen3/4 SKP interval. Under SRIS or SRNS it is set to 37; under Common it returns
                // to its default of 375.
                ParamULong param = new ParamULong("SkpIntervalG3_4", 375, 750, 20);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:LINK:SKP:INTV:GEN3_4");

                ParamULong SkpInterValEnum = param;
                SkpInterValEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "SrisOnOff") {
                            string val = GetParamEnum("SrisOnOff").GetItemText();
                            if (val == "SRIS" || val == "SRNS") {
                                ((ParamULong)pb).SetValue(37);
                            }
                            else {
                                pb.SetValueAsDefault(); // 375
                            }

                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }

                        return false;
                    });

                Add(param);
            }
            //Skp Double
            {
                // Double SKP for Gen3/4 is set ON whenever the architecture text is SRIS or SRNS
                // and OFF for Common. Each SrisOnOff change overwrites any manual choice.
                ParamEnum param = new ParamEnum("SkpDoubleG3_4", 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:SKP:DOUB:GEN3_4");
                ParamEnum SkpDoubleG3_4Enum = param;
                SkpDoubleG3_4Enum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "SrisOnOff") {
                            string val = GetParamEnum("SrisOnOff").GetItemText();
                            if (val == "SRIS" || val == "SRNS") {
                                pb.SetText("1"); // ON
                            }
                            else {
                                pb.SetText("0"); // OFF
                            }

                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }

                        return false;
                    });

                Add(param);
            }
            //Skp Length
            {
                ParamEnum param = new ParamEnum("SkpLengthG1_2", 2);
                param.AddItem("COM + 1", "0");
                param.AddItem("COM + 2", "1");
                param.AddItem("COM + 3", "2");
                param.AddItem("COM + 4", "3");
                param.AddItem("COM + 5", "4");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:LINK:SKP:LENG:GEN1_2");
                Add(param);
            }
            //Skp Interval
            {
                // Gen1/2 SKP interval. The argument format halves the value before sending, so the
                // default 1538 goes out as 769, and the value 152 set under SRIS or SRNS goes out
                // as 76.
                ParamULong param = new ParamULong("SkpIntervalG1_2", 1538, 3076, 80, 2);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:LINK:SKP:INTV:GEN1_2");
                param.SetScpiSetCommandArgFormat(x => ((int)x / 2).ToString());

                ParamULong SkpInterValEnum = param;
                SkpInterValEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "SrisOnOff") {
                            string val = GetParamEnum("SrisOnOff").GetItemText();
                            if (val == "SRIS" || val == "SRNS") {
                                ((ParamULong)pb).SetValue(152);
                            }
                            else {
                                pb.SetValueAsDefault();
                            }

                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }

                        return false;
                    });

                Add(param);
            }
            //Skp Double
            {
                // Gen1/2 double SKP, with the same rule as the Gen3/4 one: ON for SRIS or SRNS,
                // OFF for Common, recomputed on each SrisOnOff change.
                ParamEnum param = new ParamEnum("SkpDoubleG1_2", 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:SKP:DOUB:GEN1_2");
                ParamEnum SkpDoubleG1_2Enum = param;
                SkpDoubleG1_2Enum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "SrisOnOff") {
                            string val = GetParamEnum("SrisOnOff").GetItemText();
                            if (val == "SRIS" || val == "SRNS") {
                                pb.SetText("1"); // ON
                            }
                            else {
                                pb.SetText("0"); // OFF
                            }

                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }

                        return false;
                    });

                Add(param);
            }
            //LoopbackTestPtn
            {
                // USER and PRBS both send PRBS, so the modules cannot tell them apart. The
                // difference matters only to the Tx and Rx pattern-type parameters below, which
                // treat USER like Compliance and select DATA for it.
                ParamEnum param = new ParamEnum("LoopbackTestPtn", 0);
                param.AddItem("Compliance", "COMP");
                param.AddItem("PRBS", "PRBS");
                param.AddItem("USER", "PRBS");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:TRAN:LPBK:ACT:PATT");

                ParamEnum loopbackEnum = param;
                loopbackEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // Changes nothing, but reports a change on every OperationBitrate update,
                        // so parameters that watch LoopbackTestPtn are re-evaluated for the new
                        // rate.
                        if (m == "TrainPCIe" && k == "OperationBitrate") {
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        } 
                        return false;
                    });

                Add(param);
            }
            //Insert Delay Symbol C Pattern
            {
                ParamEnum param = new ParamEnum("InsertDelaySymbolCPtn", 0);
                param.AddItem("Disable", "0");
                param.AddItem("Enable", "1");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:TRAN:LPBK:DEL");
                Add(param);
            }
            //Compliance Test Pattern Select
            {
                // CP/MCP choice with two lists. List 1 is CP and MCP; list 0 adds Jitter Meas at
                // index 2. List 0 is current after construction, and the default index 1 is MCP.
                ParamEnum param = new ParamEnum("ComplianceTestPtnSel", 1);
                param.SetNumberOfMultiEnum(2);
                param.SetIndexOfMultiEnum(1);
                param.AddItem("CP", "CP");
                param.AddItem("MCP", "MCP");
                param.SetIndexOfMultiEnum(0);
                param.AddItem("CP", "CP");
                param.AddItem("MCP", "MCP");
                param.AddItem("Jitter Meas", "JTMP");

                ParamEnum loopbackEnum = param;
                loopbackEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // Reports a change only while the loopback pattern is Compliance (index
                        // 0). UserTestRxPtnMCP, which watches this key, therefore recomputes only
                        // when the compliance pattern is in use.
                        if (m == "TrainPCIe" && k == "LoopbackTestPtn") {
                            ParamEnum pattern = Models.GetParamEnum("TrainPCIe", "LoopbackTestPtn");
                            if (pattern.ToString() == "0") {
                                return true;   // trueは必ず（変更がありと判定してもらうため）
                            }
                        }
                        // A band change, which follows every PPG rate change, chooses the list. At
                        // 8, 16 or 32 GT/s list 0 with Jitter Meas is used. Lower rates use list
                        // 1, and a current Jitter Meas (2) is first moved to MCP (1) because list
                        // 1 has no index 2.
                        if (m == "TrainPCIe" && k == "PpgOutputBitrateSel") {
                            // multi CPの場合には設定を強制的に変更
                            ParamEnum opBitrate = GetParamEnum("OperationBitratePpg");
                            if(opBitrate.ToString() == "2" || opBitrate.ToString() == "3" || opBitrate.ToString() == "4") {
                                ((ParamEnum)pb).SetIndexOfMultiEnum(0);
                            } else {
                                // 16G未満の場合にLOW/MDDのBERTが存在しないため、selectの値を変更する
                                if(pb.ToString() == "2") {
                                    pb.SetText("1"); // トリガーがsymbol Cパターン
                                }
                                ((ParamEnum)pb).SetIndexOfMultiEnum(1);
                            }
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    });

                // The command always sends CP first and then the selected pattern's argument, to
                // both PPG and ERR.
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:TRAN:PCOM:PATT CP;:LTR:TRAN:PCOM:PATT");
                Add(param);
            }
            //PROMPT Reset DUT
            {
                // Reset prompt, default Auto Power Cycle. When the watched enable flag in the
                // other model becomes "0", the choice is locked and forced back to Auto Power
                // Cycle; any other value unlocks it. The timing parameters below follow the same
                // flag.
                ParamEnum param = new ParamEnum("PromptResetDUT", 2);
                param.AddItem("No","0");
                param.AddItem("Auto Power Reset", "1");
                param.AddItem("Auto Power Cycle", "2");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if(m == "SetUSB6501" && k == "EnableUSB6501") {
                            if(t == "0") {
                                pb.SetEnable(false);
                                pb.SetText("2");
                            } else {
                                pb.SetEnable(true);
                            }
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);
            }
            //Reset CBB
            {
                // This and the other timing values have no SCPI command. Their dependency only
                // enables or disables them with the same flag and reports a change each time.
                ParamNum param = new ParamNum("ResetCBB", 2, 20, 0.1, 1, 0.1);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if(m == "SetUSB6501" && k == "EnableUSB6501") {
                            if(t == "0") {
                                pb.SetEnable(false);
                            } else {
                                pb.SetEnable(true);
                            }
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);
            }
            //Power OFF CBB
            {
                // Same enable rule as ResetCBB, with default 3.
                ParamNum param = new ParamNum("PowerOFFCBB", 3, 20, 0.1, 1, 0.1);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if(m == "SetUSB6501" && k == "EnableUSB6501") {
                            if(t == "0") {
                                pb.SetEnable(false);
                            } else {
                                pb.SetEnable(true);
                            }
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);
            }
            //send Trigger
            {
                // Besides its own enable state, this also tells the TrainPCIe controller to enable
                // or disable its reset button with the same flag.
                ParamNum param = new ParamNum("SendTrigger", 0.2, 1, 0.1, 1, 0.1);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if(m == "SetUSB6501" && k == "EnableUSB6501") {
                            if(t == "0") {
                                pb.SetEnable(false);
                                ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).SetEnableResetButton(false);
                            } else {
                                pb.SetEnable(true);
                                ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).SetEnableResetButton(true);
                            }
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);
            }
            //Auto Reset Wait Time
            {
                // Wait time after an automatic reset, with the same enable rule and no SCPI
                // command.
                ParamNum param = new ParamNum("AutoResetWaitTime", 3, 300, 0.1, 1, 0.1);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if(m == "SetUSB6501" && k == "EnableUSB6501") {
                            if(t == "0") {
                                pb.SetEnable(false);
                            } else {
                                pb.SetEnable(true);
                            }
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);
            }
            //Sequence #1 Auto Search
            {
                ParamEnum param = new ParamEnum("SeqAutoSearch", 0);
                param.AddItem("false", "0");
                param.AddItem("true", "1");
                Add(param);
            }
            //Option Reversion Tempolary Setting 
            {
                // Copies the OperationBitrate index one to one and always reports a change, so
                // this selection shows the revision of the current target rate.
                ParamEnum param = new ParamEnum("SwitchRevForOptionWindow", 1);
                param.AddItem("PCIe 1.0/1.1", "0");
                param.AddItem("PCIe 2.0", "1");
                param.AddItem("PCIe 3.0/3.1", "2");
                param.AddItem("PCIe 4.0", "3");
                param.AddItem("PCIe 5.0", "4");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "OperationBitrate") {
                            pb.SetText(t);
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }

                        return false;
                    });
                Add(param);
            }
            //Ber Measurement
            {
                ParamEnum param = new ParamEnum("BerMeasurement", 1);
                param.AddItem("false", "0");
                param.AddItem("true", "1");
                Add(param);
            }
            //User Test Tx Ptn
            {
                // PPG pattern type. A Compliance or USER loopback pattern (t "0" or "2") selects
                // DATA (2); PRBS selects PRBS (0). Every loopback change is reported.
                ParamEnum param = new ParamEnum("UserTestTxPtn", 0);
                param.AddItem("PRBS", "PRBS");
                param.AddItem("ZSUB", "ZSUB");
                param.AddItem("DATA", "DATA");
                param.AddItem("MIXD", "MIXD");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":NoCondCheck:SOUR:PATT:TYPE");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "LoopbackTestPtn") {
                            ParamEnum rxPattern = (ParamEnum)pb;
                            if (t == "0" || t == "2") { //Compliance or User
                                rxPattern.SetText("2");
                            }
                            else {
                                rxPattern.SetText("0");
                            }
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    });
                Add(param);
            }
            //PRBS pattern
            {
                // Tx PRBS length, default index 6 (PRBS23). It reports a change only when the
                // loopback pattern is PRBS, and its command switches the PPG pattern type to PRBS
                // before setting the length. UserTestRxPtnPrbs copies this index.
                ParamEnum param = new ParamEnum("UserTestTxPtnPrbs", 6);
                param.AddItem("PRBS7", "7");
                param.AddItem("PRBS9", "9");
                param.AddItem("PRBS10", "10");
                param.AddItem("PRBS11", "11");
                param.AddItem("PRBS15", "15");
                param.AddItem("PRBS20", "20");
                param.AddItem("PRBS23", "23");
                param.AddItem("PRBS31", "31");

                param.SetDependentParamChanged(
                    (pb , m, k, t) => {
                        if (m == "TrainPCIe" && k == "LoopbackTestPtn") {
                            ParamEnum loopPat = Models.GetParamEnum("TrainPCIe", "LoopbackTestPtn");
                            if (loopPat.ToString() == "1") {
                                return true;   // trueは必ず（変更がありと判定してもらうため）
                            }
                        }
                        return false;
                    }
                );

                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":NoCondCheck:SOUR:PATT:TYPE PRBS;:SOUR:PATT:PRBS:LENG");
                Add(param);
            }
            //User Test Rx Ptn
            {
                // ERR pattern type, with the same mapping from the loopback pattern as the Tx one
                // and DATA as default. It is sent only when an ERR module element exists.
                ParamEnum param = new ParamEnum("UserTestRxPtn", 2);
                param.AddItem("PRBS", "PRBS");
                param.AddItem("ZSUB", "ZSUB");
                param.AddItem("DATA", "DATA");
                param.AddItem("MIXD", "MIXD");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":SENS:PATT:TYPE");
                param.SetScpiSetCommandCondition(
                    (pb, moduleElement) => {
                        return Models.ModuleManager.GetModuleElement(ParamBase.ModType.ERR) != null;
                    }
                );
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "LoopbackTestPtn") {
                            ParamEnum rxPattern = (ParamEnum)pb;
                            if (t == "0" || t == "2") {
                                rxPattern.SetText("2");
                            } else {
                                rxPattern.SetText("0");
                            }
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    });
                Add(param);
            }
            //Pattern Loading Trigger
            {
                // Trigger flag with no command. UserTestRxPtnMCP ignores a change to "0" and
                // recomputes its file when this becomes "1".
                ParamEnum param = new ParamEnum("PatternLoadingTrg", 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                Add(param);
            }
            //User Test Rx Ptn MCP
            {
                // Pattern file loaded into the ERR. Items are addressed by position, so the Dummy
                // entries keep later indices fixed: 19 is the toggle pattern, 21 to 25 the Gen5
                // MCP files, 30 to 40 and 41 to 51 the Gen3 and Gen4 CP presets, 53 to 57 the
                // precoded Gen5 MCP files and 60 to 70 the Gen5 CP presets. Any insertion shifts
                // the numbers used below.
                ParamEnum param = new ParamEnum("UserTestRxPtnMCP", 10);
                param.AddItem("8b10b_CP", "'Pattern Files\\PCIe\\8b10b_CP_L0',BIN");
                param.AddItem("8b10b_CP_DELAY", "'Pattern Files\\PCIe\\8b10b_CP_L0_DELAY',BIN");
                param.AddItem("8b10b_MCP", "'Pattern Files\\PCIe\\8b10b_MCP_L0',BIN");
                param.AddItem("8b10b_MCP_DELAY", "'Pattern Files\\PCIe\\8b10b_MCP_L0_DELAY',BIN");

                param.AddItem("128b130b_CP_GEN3_P0", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P0',BIN");
                param.AddItem("128b130b_CP_GEN4_P0", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P0',BIN");
                param.AddItem("128b130b_MCP_GEN3", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN3',BIN");
                param.AddItem("128b130b_MCP_GEN3_SRIS", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN3_SRIS',BIN");
                param.AddItem("128b130b_MCP_GEN3_SKPx2", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN3_SKPx2',BIN");
                param.AddItem("128b130b_MCP_GEN3_SRIS_SKPx2", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN3_SRIS_SKPx2',BIN");
                param.AddItem("128b130b_MCP_GEN3_SRIS_NOSKP", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN3_SRIS_NOSKP',BIN");
                param.AddItem("128b130b_MCP_GEN4", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN4',BIN");
                param.AddItem("128b130b_MCP_GEN4_SRIS", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN4_SRIS',BIN");
                param.AddItem("128b130b_MCP_GEN4_SKPx2", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN4_SKPx2',BIN");
                param.AddItem("128b130b_MCP_GEN4_SRIS_SKPx2", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN4_SRIS_SKPx2',BIN");
                param.AddItem("128b130b_MCP_GEN4_SRIS_NOSKP", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN4_SRIS_NOSKP',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");

                param.AddItem("Jitter_Meas_Pattern", "'Pattern Files\\PCIe\\Toggle_1bit',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");                
                param.AddItem("128b130b_MCP_GEN5", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN5',BIN");
                param.AddItem("128b130b_MCP_GEN5_SRIS", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN5_SRIS',BIN");
                param.AddItem("128b130b_MCP_GEN5_SKPx2", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN5_SKPx2',BIN");
                param.AddItem("128b130b_MCP_GEN5_SRIS_SKPx2", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN5_SRIS_SKPx2',BIN");
                param.AddItem("128b130b_MCP_GEN5_SRIS_NOSKP", "'Pattern Files\\PCIe\\128b130b_MCP_L0_GEN5_SRIS_NOSKP',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");

                param.AddItem("128b130b_CP_GEN3_P0", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P0',BIN");
                param.AddItem("128b130b_CP_GEN3_P1", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P1',BIN");
                param.AddItem("128b130b_CP_GEN3_P2", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P2',BIN");
                param.AddItem("128b130b_CP_GEN3_P3", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P3',BIN");
                param.AddItem("128b130b_CP_GEN3_P4", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P4',BIN");
                param.AddItem("128b130b_CP_GEN3_P5", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P5',BIN");
                param.AddItem("128b130b_CP_GEN3_P6", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P6',BIN");
                param.AddItem("128b130b_CP_GEN3_P7", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P7',BIN");
                param.AddItem("128b130b_CP_GEN3_P8", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P8',BIN");
                param.AddItem("128b130b_CP_GEN3_P9", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P9',BIN");
                param.AddItem("128b130b_CP_GEN3_P10", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN3_P10',BIN");
                param.AddItem("128b130b_CP_GEN4_P0", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P0',BIN");
                param.AddItem("128b130b_CP_GEN4_P1", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P1',BIN");
                param.AddItem("128b130b_CP_GEN4_P2", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P2',BIN");
                param.AddItem("128b130b_CP_GEN4_P3", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P3',BIN");
                param.AddItem("128b130b_CP_GEN4_P4", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P4',BIN");
                param.AddItem("128b130b_CP_GEN4_P5", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P5',BIN");
                param.AddItem("128b130b_CP_GEN4_P6", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P6',BIN");
                param.AddItem("128b130b_CP_GEN4_P7", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P7',BIN");
                param.AddItem("128b130b_CP_GEN4_P8", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P8',BIN");
                param.AddItem("128b130b_CP_GEN4_P9", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P9',BIN");
                param.AddItem("128b130b_CP_GEN4_P10", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN4_P10',BIN");

                param.AddItem("Dummy", "'Dummy',BIN");

                param.AddItem("128b130b_PREMCP_GEN5", "'Pattern Files\\PCIe\\128b130b_PreMCP_L0_GEN5',BIN");
                param.AddItem("128b130b_PREMCP_GEN5_SRIS", "'Pattern Files\\PCIe\\128b130b_PreMCP_L0_GEN5_SRIS',BIN");
                param.AddItem("128b130b_PREMCP_GEN5_SKPx2", "'Pattern Files\\PCIe\\128b130b_PreMCP_L0_GEN5_SKPx2',BIN");
                param.AddItem("128b130b_PREMCP_GEN5_SRIS_SKPx2", "'Pattern Files\\PCIe\\128b130b_PreMCP_L0_GEN5_SRIS_SKPx2',BIN");
                param.AddItem("128b130b_PREMCP_GEN5_SRIS_NOSKP", "'Pattern Files\\PCIe\\128b130b_PreMCP_L0_GEN5_SRIS_NOSKP',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");
                param.AddItem("Dummy", "'Dummy',BIN");
                
                param.AddItem("128b130b_CP_GEN5_P0", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P0',BIN");
                param.AddItem("128b130b_CP_GEN5_P1", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P1',BIN");
                param.AddItem("128b130b_CP_GEN5_P2", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P2',BIN");
                param.AddItem("128b130b_CP_GEN5_P3", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P3',BIN");
                param.AddItem("128b130b_CP_GEN5_P4", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P4',BIN");
                param.AddItem("128b130b_CP_GEN5_P5", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P5',BIN");
                param.AddItem("128b130b_CP_GEN5_P6", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P6',BIN");
                param.AddItem("128b130b_CP_GEN5_P7", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P7',BIN");
                param.AddItem("128b130b_CP_GEN5_P8", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P8',BIN");
                param.AddItem("128b130b_CP_GEN5_P9", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P9',BIN");
                param.AddItem("128b130b_CP_GEN5_P10", "'Pattern Files\\PCIe\\128b130b_CP_L0_GEN5_P10',BIN");

                // Sets the ERR pattern type to DATA and then recalls the chosen file. It is sent
                // only when an ERR module element exists and UserTestRxPtn is DATA (2).
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":SENS:PATT:TYPE DATA;:SYST:MMEM:PATT:REC");
                param.SetScpiSetCommandCondition(
                    (pb , moduleElement) => Models.ModuleManager.GetModuleElement(ParamBase.ModType.ERR) != null && GetParamEnum("UserTestRxPtn").ToString() == "2");
                param.SetDependentParamChanged(
                    (pb , m,k,t) => {
                        if (m == "TrainPCIe") {
                            // Only these three keys start a recompute. The other settings read
                            // below, such as SKP, SRIS, loopback-through and presets, take effect
                            // the next time one of these three keys notifies.
                            if (k == "ComplianceTestPtnSel" ||
                                k == "PatternLoadingTrg" ||
                                k == TrainPCIeParameter.TrainPcie.RxPrecodingOnOff.Name
                                ) {
                                ParamEnum loopPat = Models.GetParamEnum("TrainPCIe", "LoopbackTestPtn");
                                ParamEnum optionRate = Models.GetParamEnum("TrainPCIe", "OperationBitrate");
                                ParamEnum cpMcp = Models.GetParamEnum("TrainPCIe", "ComplianceTestPtnSel");
                                ParamEnum insDelaySymC = Models.GetParamEnum("TrainPCIe", "InsertDelaySymbolCPtn");
                                ParamEnum srisOnOff = Models.GetParamEnum("TrainPCIe", "SrisOnOff");
                                ParamEnum skpDoubleG1_2 = Models.GetParamEnum("TrainPCIe", "SkpDoubleG1_2");
                                ParamEnum skpDoubleG3_4 = Models.GetParamEnum("TrainPCIe", "SkpDoubleG3_4");
                                ParamEnum skpRemove = Models.GetParamEnum("TrainPCIe", "SkpRemove");
                                ParamEnum ltssmUpDown = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream");
                                ParamEnum lpbkThr = Models.GetParamEnum("TrainPCIe", "LoopbackThrough"); /* config or Recovery*/
                                ParamEnum gen5SetupPreset = Models.GetParamEnum("TrainPCIe", "EieosFor16G"); // Rev0.7 or al stored Preset
                                ParamEnum precodeEnabled = Models.GetParamEnum("TrainPCIe", TrainPCIeParameter.TrainPcie.RxPrecodingOnOff.Name);

                                string getValue = "";
                                // A trigger change to "0" does nothing. A change to "1" falls
                                // through and recomputes the file.
                                if (k == "PatternLoadingTrg" && t == "0") {
                                    return false;
                                }
                                // Gen1/2用 skp double ならreturn false
                                if (k == "SkpDoubleG3_4") {
                                    if (optionRate.ToString() == "0" || 
                                        optionRate.ToString() == "1"){ //Gen1 and Gen2
                                        return false;
                                    }
                                }
                                if (k == "SkpDoubleG1_2") {
                                    if (optionRate.ToString() == "2" ||
                                        optionRate.ToString() == "3") { // Gen 3/3.1 and Gen4
                                        return false;
                                    }
                                }
                                // Jitter Meas selects index 19 and returns at once, whatever the
                                // loopback pattern is.
                                if (cpMcp.GetItemText() == "Jitter Meas") {
                                    getValue = "19";
                                    ((ParamEnum)pb).SetText(getValue);
                                    return true;
                                }
                                else if(loopPat.GetItemText() == "Compliance"){
                                    // Other files are chosen only for the Compliance loopback
                                    // pattern; with PRBS or USER the handler ends with false.
                                    // Gen1/2 use the 8b10b files: CP gives 0 or 1 and MCP gives 2
                                    // or 3, taking the odd index when Insert Delay Symbol C is not
                                    // Disable.
                                    if (optionRate.GetItemText() == "1.0/1.1(2.5 GT/s)" ||
                                        optionRate.GetItemText() == "2.0(5.0 GT/s)") {
                                        if (cpMcp.GetItemText() == "CP") {
                                            getValue = insDelaySymC.GetItemText() == "Disable" ? "0" : "1";
                                        }
                                        else {
                                            getValue = insDelaySymC.GetItemText() == "Disable" ? "2" : "3";
                                        }
                                    }
                                    else if (optionRate.GetItemText() == "3.0/3.1(8.0 GT/s)" ||
                                        (optionRate.GetItemText() == "4.0(16.0 GT/s)" && gen5SetupPreset.ToString() == "0")) {
                                        // 8 GT/s, and 16 GT/s when EieosFor16G is index 0, use the
                                        // Gen3 file set. With EieosFor16G at 1, 16 GT/s goes to
                                        // the Gen4 branch below instead.
                                        if (cpMcp.GetItemText() == "CP") {
                                            // Any manual CP setting (index not "0") selects the
                                            // Gen3 P0 file (4). Otherwise a preset is read and
                                            // turned into an index.
                                            if (Models.GetParamEnum("TrainPCIeConfig", "CpPatternManual").GetItemIndex() != "0") {
                                                // CP pattern -> manual
                                                getValue = "4";
                                            } else {
                                                string preset;
                                                // For loopback through Configuration, the configured
                                                // preset is used. DUTUsePreset "3" means preset 0;
                                                // otherwise Root Complex upstream reads the DUT Tx
                                                // preset and Endpoint the Host Tx preset. Gen4
                                                // settings are read at 16 GT/s, Gen3 settings
                                                // otherwise.
                                                if (lpbkThr.ToString() == "0" || lpbkThr.ToString() == "2") {
                                                    if (optionRate.GetItemText() == "4.0(16.0 GT/s)") {
                                                        if (Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUTUsePresetGen4").ToString() == "3") {
                                                            preset = "0";
                                                        } else {
                                                            preset = ltssmUpDown.ToString() == "1" ?
                                                                Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUTTxPresetGen4").GetItemIndex() :
                                                                Models.GetParamEnum("TrainPCIeSettingLinkGen4", "HostTxPresetGen4").GetItemIndex();
                                                        }
                                                    } else {
                                                        if (Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3") {
                                                            preset = "0";
                                                        } else {
                                                            preset = ltssmUpDown.ToString() == "1" ?
                                                                Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUTTxPresetGen3").GetItemIndex() :
                                                                Models.GetParamEnum("TrainPCIeSettingLinkGen3", "HostTxPresetGen3").GetItemIndex();
                                                        }
                                                    }
                                                } else { // RECOVERY
                                                    // For loopback through Recovery, the preset resolved
                                                    // in the last link result is used. It is read from
                                                    // the Root result model for Root Complex upstream
                                                    // and from the End model otherwise.
                                                    if (optionRate.GetItemText() == "4.0(16.0 GT/s)") {
                                                        preset = ltssmUpDown.ToString() == "1" ?
                                                            Models.GetParamEnum("TrainPCIeResultLinkGen4Root", "DUTResolvedTxUpPresetGen4").GetItemIndex() :
                                                            Models.GetParamEnum("TrainPCIeResultLinkGen4End", "DUTResolvedTxDwnPresetGen4").GetItemIndex();
                                                    } else {
                                                        preset = ltssmUpDown.ToString() == "1" ?
                                                            Models.GetParamEnum("TrainPCIeResultLinkGen3Root", "DUTResolvedTxUpPresetGen3").GetItemIndex() :
                                                            Models.GetParamEnum("TrainPCIeResultLinkGen3End", "DUTResolvedTxDwnPresetGen3").GetItemIndex();
                                                    }
                                                }
                                                // getCpPresetStringGen3 turns the preset into the
                                                // item index string, which is set at the end when it
                                                // differs from the current one.
                                                getValue = getCpPresetStringGen3(preset);
                                            }
                                        }
                                        else {
                                            // MCP is chosen from the SKP settings. SKP removal
                                            // gives 10; otherwise Common gives 6 with double SKP
                                            // OFF or 8 with it ON, and SRIS or SRNS give 10 either
                                            // way. Example: Common with double ON selects 8, the
                                            // Gen3 SKPx2 file.
                                            if (skpRemove.ToString() == "1") {
                                                getValue = "10"; // Skp Remove
                                            }
                                            else {
                                                getValue = skpDoubleG3_4.GetItemText() == "OFF" ?
                                                    (srisOnOff.GetItemText() == "Common" ? "6" : "10") : // Off Eq/SKPx2
                                                    (srisOnOff.GetItemText() == "Common" ? "8" : "10");        // EQ/SKPx2
                                            }
                                        }
                                    }
                                    else if (optionRate.GetItemText() == "4.0(16.0 GT/s)") {
                                        if (cpMcp.GetItemText() == "CP") {
                                            if (Models.GetParamEnum("TrainPCIeConfig", "CpPatternManual").GetItemIndex() != "0") {
                                                // CP pattern -> manual
                                                getValue = "5";
                                            } else {
                                                string preset;
                                                if (lpbkThr.ToString() == "0" || lpbkThr.ToString() == "2") {
                                                    if (Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUTUsePresetGen4").ToString() == "3") {
                                                        preset = "0";
                                                    } else {
                                                        preset = ltssmUpDown.ToString() == "1" ?
                                                            Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUTTxPresetGen4").GetItemIndex() :
                                                            Models.GetParamEnum("TrainPCIeSettingLinkGen4", "HostTxPresetGen4").GetItemIndex();
                                                    }
                                                } else {
                                                    preset = ltssmUpDown.ToString() == "1" ?
                                                        Models.GetParamEnum("TrainPCIeResultLinkGen4Root", "DUTResolvedTxUpPresetGen4").GetItemIndex() :
                                                        Models.GetParamEnum("TrainPCIeResultLinkGen4End", "DUTResolvedTxDwnPresetGen4").GetItemIndex();
                                                }
                                                getValue = getCpPresetStringGen4(preset);
                                            }
                                        }
                                        else {
                                            if (skpRemove.ToString() == "1") {
                                                getValue = "15"; // Skp Remove
                                            }
                                            else {
                                                getValue = skpDoubleG3_4.GetItemText() == "OFF" ?
                                                    (srisOnOff.GetItemText() == "Common" ? "11" : "15") : // Off Eq/SKPx2
                                                    (srisOnOff.GetItemText() == "Common" ? "13" : "15");        // EQ/SKPx2
                                            }
                                        }
                                    }
                                    else { // 32G
                                        // Any rate not matched above, which for the five rates is
                                        // 32 GT/s, uses the Gen5 set. Manual CP gives 60 and a
                                        // preset CP goes through getCpPresetStringGen5.
                                        if (cpMcp.GetItemText() == "CP") {
                                            if (Models.GetParamEnum("TrainPCIeConfig", "CpPatternManual").GetItemIndex() != "0") {
                                                // CP pattern -> manual
                                                getValue = "60";
                                            } else {
                                                string preset;
                                                if (lpbkThr.ToString() == "0" || lpbkThr.ToString() == "2") {
                                                    if (Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3") {
                                                        preset = "0";
                                                    } else {
                                                        preset = ltssmUpDown.ToString() == "1" ?
                                                            Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUTTxPresetGen5").GetItemIndex() :
                                                            Models.GetParamEnum("TrainPCIeSettingLinkGen5", "HostTxPresetGen5").GetItemIndex();
                                                    }
                                                } else {
                                                    preset = ltssmUpDown.ToString() == "1" ?
                                                        Models.GetParamEnum("TrainPCIeResultLinkGen5Root", "DUTResolvedTxUpPresetGen5").GetItemIndex() :
                                                        Models.GetParamEnum("TrainPCIeResultLinkGen5End", "DUTResolvedTxDwnPresetGen5").GetItemIndex();
                                                }
                                                getValue = getCpPresetStringGen5(preset);
                                            }
                                        } else {
                                            // PRecode OFF
                                            if (precodeEnabled.ToString() == "0") {
                                                if (skpRemove.ToString() == "1") {
                                                    getValue = "25"; // Skp Remove
                                                } else {
                                                    getValue = skpDoubleG3_4.GetItemText() == "OFF" ?
                                                        (srisOnOff.GetItemText() == "Common" ? "21" : "25") : // Off Eq/SKPx2
                                                        (srisOnOff.GetItemText() == "Common" ? "23" : "25");        // EQ/SKPx2
                                                }
                                            } else {
                                                // Preode ON
                                                if (skpRemove.ToString() == "1") {
                                                    getValue = "57"; // Skp Remove
                                                } else {
                                                    getValue = skpDoubleG3_4.GetItemText() == "OFF" ?
                                                        (srisOnOff.GetItemText() == "Common" ? "53" : "57") : // Off Eq/SKPx2
                                                        (srisOnOff.GetItemText() == "Common" ? "55" : "57");        // EQ/SKPx2
                                                }
                                            }
                                           
                                        }
                                    }
                                    // A precoding change at 32 GT/s sets the index and reports a
                                    // change even when the index is the same.
                                    if (k == TrainPCIeParameter.TrainPcie.RxPrecodingOnOff.Name) {
                                        if (optionRate.GetItemText() == "5.0(32.0 GT/s)") {
                                            ((ParamEnum)pb).SetText(getValue);
                                            return true;
                                        }
                                    }

                                    // In every other case the index is set and reported only when
                                    // it differs, which stops repeated triggers from spreading
                                    // further notifications.
                                    if (((ParamEnum)pb).ToString() != getValue) {
                                        ((ParamEnum)pb).SetText(getValue);
                                        return true;
                                    }
                                }
                            }
                        }
                        return false;
                    });
                Add(param);
            }
            //User Test Rx Ptn PRBS
            {
                // ERR PRBS length. It copies the Tx PRBS index on every Tx change and is sent only
                // when an ERR exists and UserTestRxPtn is PRBS (0).
                ParamEnum param = new ParamEnum("UserTestRxPtnPrbs", 6);
                param.AddItem("PRBS7", "7");
                param.AddItem("PRBS9", "9");
                param.AddItem("PRBS10", "10");
                param.AddItem("PRBS11", "11");
                param.AddItem("PRBS15", "15");
                param.AddItem("PRBS20", "20");
                param.AddItem("PRBS23", "23");
                param.AddItem("PRBS31", "31");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":SENS:PATT:TYPE PRBS;:SENS:PATT:PRBS:LENG");
                param.SetScpiSetCommandCondition(
                    (pb , moduleElement) => Models.ModuleManager.GetModuleElement(ParamBase.ModType.ERR) != null && GetParamEnum("UserTestRxPtn").ToString() == "0");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        ParamEnum rxPat = (ParamEnum)pb;
                        if (m == "TrainPCIe" && k == "UserTestTxPtnPrbs") {
                            rxPat.SetText(t);
                            return true;
                        }

                        return false;
                    });
                Add(param);
            }
            //Loopback Entry Ts Pattern
            {
                ParamEnum param = new ParamEnum("LoopbackEntryTsPtn", 0);
                param.AddItem("TS1", "0");
                param.AddItem("EQTS1", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LTR:TRAN:LPBK:ENTR:PATT");
                Add(param);
            }
            //Polling Active Ts Pattern
            {
                ParamEnum param = new ParamEnum("PollingActiveTsPtn", 0);
                param.AddItem("TS1", "0");
                param.AddItem("EQTS1", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LTR:TRAN:POLL:ACT:PATT");
                Add(param);
            }
            //Reset Eieos Interval
            {
                ParamEnum param = new ParamEnum("ResetEieosInterval", 0);
                param.AddItem("Disable", "0");
                param.AddItem("Enable", "1");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:RES:INTV:EIE");
                Add(param);
            }
            //EIEOS For 16G
            {
                // EIEOS behaviour, sent to both modules and enabled only at OperationBitrate index
                // 3 (16 GT/s). Its index 0 also makes UserTestRxPtnMCP use the Gen3 file set at 16
                // GT/s.
                ParamEnum param = new ParamEnum("EieosFor16G", 1);
                param.AddItem("Less than Rev0.7 ", "0");
                param.AddItem("Rev0.7 or higher", "1");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:EIE:SEL");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "OperationBitrate") {
                            if (t == "3") {
                                pb.SetEnable(true);
                            } else {
                                pb.SetEnable(false);
                            }
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    });
                Add(param);
            }
            //Sequence #1 Sequence Loop Count
            {
                // Off, On
                ParamEnum param = new ParamEnum("SequenceSel", 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:SEQ:SEL");
                Add(param);
            }
            //Sequence #1 Sequence Start Select
            {
                // Device, Host
                ParamEnum param = new ParamEnum("SequenceStartSel", 0);
                param.AddItem("Device", "0");
                param.AddItem("Host", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:SEQ:STAR:SEL");
                Add(param);
            }
            //Sequence #1 Sequence State
            {
                // Off, On
                ParamEnum param = new ParamEnum("SequenceState", 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.One, ParamBase.ModType.PPG, ":LTR:SEQ:TRY");
                Add(param);
            }
            //Sequence #1 Link Try Count
            {
                ParamEnum param = new ParamEnum("LinkTryCnt", 0);
                param.AddItem("Repeat", "0");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:LINK:TRYC");
                Add(param);
            }
            //Sequence #1 Sequence Loop Count
            {
                // The argument is "#H" plus eight hex digits of the value cast to int, so 255 is
                // sent as "#H000000FF".
                var param = new ParamULong("SeqLoopCnt", 0, UInt32.MaxValue);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:SEQ:LOOP");
                param.SetScpiSetCommandArgFormat(x => "#H" + ((int)x).ToString("X8"));
                Add(param);
            }
            //Sequence #1 Require Link Reset Condition
            {
                // Default 63, with no command format set in this block. The argument repeats the
                // value in decimal and as five hex digits around fixed fields, so 63 becomes
                // "63,#H00,0,#H0003F".
                var param = new ParamULong("SeqReset", 63, 128);
                param.SetScpiSetCommandArgFormat(x => x.ToString() + ",#H00,0,#H" + ((int)x).ToString("X5"));
                Add(param);
            }
            //Jitter Para Subrate Clock
            {
                // MJREF sub-rate for the full-rate clock output; Gen3, Gen4 and Gen5 share the
                // argument 80.
                ParamEnum param = new ParamEnum("JitterSubrateClock", 2);
                param.AddItem("Gen1", "25");
                param.AddItem("Gen2", "50");
                param.AddItem("Gen3", "80");
                param.AddItem("Gen4", "80");
                param.AddItem("Gen5", "80");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.MJREF, ":OUTP:AUX:SUBR");
                // Before deciding, the Measure model's clock output selection is queried from the
                // instrument with a 30000 timeout, so the live value is used. This parameter is
                // sent for output "1" and the Half variant below for "0", so at most one of them
                // sends. Neither sends without an MJREF module.
                param.SetScpiSetCommandCondition((pb, moduleElement) => {
                    ModelBase measure = Models.GetModel("Measure");
                    measure.SendScpiQueryCommand("PpgClockOutputSel", 30000);
                    string clkOut = measure.GetParamEnum("PpgClockOutputSel").ToString();
                    return Models.ModuleManager.GetModuleElement(ParamBase.ModType.MJREF) != null && clkOut == "1";
                });
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if ((m == "TrainPCIe" && k == "OperationBitratePpg") ||
                           (m == "TrainPCIeConfig" && k == "JitterAuxSelection")) {
                            // Follows the PPG rate index, except that 5.0 GT/s with
                            // JitterAuxSelection "0" uses the Gen1 item. Index 1 becomes 0, so 25
                            // is sent instead of 50. Only a real change is set and reported.
                            string bitrateValue = GetParamEnum("OperationBitratePpg").ToString();
                            if (bitrateValue == "1" && Models.GetParamEnum("TrainPCIeConfig", "JitterAuxSelection").ToString() == "0") {
                                bitrateValue = "0";
                            }
                            if (((ParamEnum)pb).ToString() != bitrateValue) {
                                pb.SetText(bitrateValue);
                                return true;   // trueは必ず（変更がありと判定してもらうため）
                            }
                        }
                        return false;
                    }
                );
                Add(param);
            }
            //Jitter Para Subrate Clock
            {
                // Half-rate variant with its own table, where Gen1 and Gen2 both send 25 and Gen3
                // sends 40. It copies OperationBitrate, not OperationBitratePpg, on every change.
                ParamEnum param = new ParamEnum("JitterSubrateClockHalf", 2);
                param.AddItem("Gen1", "25");
                param.AddItem("Gen2", "25");
                param.AddItem("Gen3", "40");
                param.AddItem("Gen4", "80");
                param.AddItem("Gen5", "80");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.MJREF, ":OUTP:AUX:SUBR");
                param.SetScpiSetCommandCondition((pb, moduleElement) => {
                    ModelBase measure = Models.GetModel("Measure");
                    measure.SendScpiQueryCommand("PpgClockOutputSel", 30000);
                    string clkOut = measure.GetParamEnum("PpgClockOutputSel").ToString();
                    return Models.ModuleManager.GetModuleElement(ParamBase.ModType.MJREF) != null && clkOut == "0";
                });
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        ParamEnum subrate = (ParamEnum)pb;
                        if (m == "TrainPCIe" && k == "OperationBitrate") {
                            subrate.SetText(t);
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    }
                );
                Add(param);
            }
            //Gen5 setting
            {
                // Gen5 loopback method with no command of its own. LoopbackThrough and
                // EnhancedLinkBehaviorControlGen5 derive their values from it at 32 GT/s.
                ParamEnum param = new ParamEnum("LoopbackMethodGen5", 0);
                param.AddItem("Config EQ Bypass to 32G","BCON"); // Config + Bypass
                param.AddItem("Config No EQ", "ECON"); // Config + No eq
                param.AddItem("Recovery EQ Bypass to 32G", "BREC"); // Recovery + Bypass
                param.AddItem("Recovery Full EQ", "FREC"); // Recover + Full Eq
                Add(param);
            }
            {
                // Enhanced link behaviour sent to both modules, default index 1. Add is called
                // before its dependency is attached; the dependency is set on the same object, so
                // the registered parameter still gets it.
                var paramdef = TrainPCIeParameter.TrainPcie.EnhancedLinkBehaviorControlGen5;
                ParamEnum param = new ParamEnum(paramdef.Name, 1);
                param.AddItem("Full EQ Required", "0");
                param.AddItem("EQ Bypass to highest rate", "1");
                param.AddItem("No EQ needed", "2");
                param.AddItem("Modified TS1/TS2 OS supported", "3");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                Add(param);

                ParamEnum LinkLaneEnum = param;
                LinkLaneEnum.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if ((m == "TrainPCIe" && k == "LoopbackMethodGen5") ||
                            (m == "TrainPCIe" && k == "OperationBitratePpg")) {
                            string operation = Models.GetParamEnum(GetModelName(), "OperationBitratePpg").ToString();
                            string retimer = Models.GetParamEnum(GetModelName(), "LoopbackMethodGen5").ToString();
                            // At PPG rate 32 GT/s the method maps to a behaviour: the two EQ
                            // Bypass methods (0 and 2) give 1, Config No EQ (1) gives 2, and
                            // Recovery Full EQ (3) gives 0. Any other rate forces 0, Full EQ
                            // Required. Each trigger reports a change.
                            if (operation == "4") {
                                switch (retimer) {
                                    case "0":
                                    case "2":
                                        pb.SetText("1");
                                        break;
                                    case "1":
                                        pb.SetText("2");
                                        break;
                                    case "3":
                                        pb.SetText("0");
                                        break;
                                }
                            } else {
                                pb.SetText("0"); // Full EQ required
                            }
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    }
                );

                // One converter object is registered as direct access on the PPG and as direct set
                // on the ERR. It uses the shared uint parse and int-cast formatting and has
                // StripDataIF set.
                DirectModuleAccess_XItem getter;
                getter = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                getter.StripDataIF = true;
                param.SetDirectModuleAccess(ParamBase.ModType.PPG, getter);
                param.SetDirectModuleSet(ParamBase.ModType.ERR, getter);
            }
            {
                // 今はユーザー変更不可　画面上に表示しない
                ParamEnum param = new ParamEnum("TxDefaultPresetForGen1", 1);
                _addItemForPreset0to10AddNumber(param);
                // Hidden default Tx preset, sent to the PPG with default index 1.
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:DEF:TPR");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // Upstream text "2" sets item 4 and reports a change; other upstream
                        // values leave it alone.
                        if (m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") {
                            string operation = t;
                            if (operation == "2") { // Sequence #1
                                pb.SetText("4"); 
                                return true;   // trueは必ず（変更がありと判定してもらうため）
                            }
                        }
                        return false;
                    }
                );
                Add(param);
            }
            {
                // Auto/Manual switch that decides who owns the PPG cursor controls in the cursor
                // output model. On Auto they are filled from link data and locked; on Manual they
                // are unlocked for the user.
                ParamEnum param = new ParamEnum("LoopbackPresetEnable", 0);
                param.AddItem("Auto", "0");
                param.AddItem("Manual", "1");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") { // (Root Complex or Endpoint) select
                            // Upstream text "2" forces Manual.
                            if (t == "2") {   // Sequence #1
                                pb.SetText("1");
                                return true;   // trueは必ず（変更がありと判定してもらうため）
                            }
                        }
                        // CursorをBERモニタから取得する場合に操作を可能に
                        if (m == "TrainPCIeConfig" && k == "BerMonitor" && t == "1") {
                            //受信にセットする時の点滅を修正
                            string index = GetParamEnum("LoopbackPresetEnable").ToString();
                            bool enableValue;
                            if (index == "0") {
                                enableValue = false;
                            } else {
                                enableValue = true;
                            }
                            ((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "SetupMethod")).SetEnable(enableValue);
                            ((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber")).SetEnable(enableValue);
                            ((ParamNum)Models.GetParamNum("TrainPCIePPGCursorOutput", "CMinus1")).SetEnable(enableValue);
                            ((ParamNum)Models.GetParamNum("TrainPCIePPGCursorOutput", "CPlus1")).SetEnable(enableValue);
                            ((Cont_TrainPCIePPGCursorOutput)Conts.GetCont("TrainPCIePPGCursorOutput")).setEnableCursorMatrix(enableValue);
                            ((ParamNum)Models.GetParamNum("TrainPCIePPGCursorOutput", "PS_User")).SetEnable(enableValue);
                            ((ParamNum)Models.GetParamNum("TrainPCIePPGCursorOutput", "DE_User")).SetEnable(enableValue);
                            return true;
                        }
                        return false;
                    }
                    );
                param.SetSelfDependentParamChanged(
                    (pb, t) =>
                    {
                        // Switching to Auto while the link state is L0 copies the setup recorded
                        // for the link sequence. The setup method is copied first, then the preset
                        // number for method "0" or the cursor number for any other method.
                        if(t == "0") { // Auto
                            if(Meas.GetLinkState() == Meas.LState.L0) {
                                string index = Models.GetParamEnum("TrainPCIePPGCursorOutput", "SetupMethodLinkSeq").ToString();
                                Models.GetParamEnum("TrainPCIePPGCursorOutput", "SetupMethod").SetText(index); // 的中率UP
                                string value;
                                if (index == "0") {
                                    // C(0) 
                                    value = Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumberLinkSeq").ToString();
                                    Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber").SetText(value);
                                } else {
                                    // S(1)
                                    value = Models.GetParam("TrainPCIePPGCursorOutput", "CursorNumberLinkSeq").ToString();
                                    ParamNum cursorNumber = Models.GetParamNum("TrainPCIePPGCursorOutput", "CursorNumber");
                                    Model_PPGCursorOutput cursorModel = Models.GetModel("TrainPCIePPGCursorOutput") as Model_PPGCursorOutput;
                                    //ここで、Cursor_PPGのchanginCursor＝True
                                    cursorModel.ChangingCursorNumber = true;
                                    // The cursor model's ChangingCursorNumber flag is held true
                                    // only while this SetText runs and is cleared right after it.
                                    cursorNumber.SetText(value);
                                    cursorModel.ChangingCursorNumber = false;
                                }
                            } else {
                                // Outside L0, the cursor model is put in preset mode "0" with the
                                // starting preset from getStartingPreset.
                                Models.GetParamEnum("TrainPCIePPGCursorOutput", "SetupMethod").SetText("0"); // CURSOR CALC
                                string value = getStartingPreset();
                                Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber").SetText(value);
                            }
                        }
                        // On every change of this switch, not only a change to Auto, the cursor
                        // controls are locked for Auto ("0") and unlocked for Manual.
                        bool enableValue;
                        if (t == "0") {
                            enableValue = false;
                        }else {
                            enableValue = true;
                        }
                        ((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "SetupMethod")).SetEnable(enableValue);
                        ((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber")).SetEnable(enableValue);
                        ((ParamNum)Models.GetParamNum("TrainPCIePPGCursorOutput", "CMinus1")).SetEnable(enableValue);
                        ((ParamNum)Models.GetParamNum("TrainPCIePPGCursorOutput", "CPlus1")).SetEnable(enableValue);
                        ((Cont_TrainPCIePPGCursorOutput)Conts.GetCont("TrainPCIePPGCursorOutput")).setEnableCursorMatrix(enableValue);
                        ((ParamNum)Models.GetParamNum("TrainPCIePPGCursorOutput", "PS_User")).SetEnable(enableValue);
                        ((ParamNum)Models.GetParamNum("TrainPCIePPGCursorOutput", "DE_User")).SetEnable(enableValue);
                        return;
                    }
                );

                Add(param);
            }
            {
                // Loopback Tx preset, default 7, starting disabled. Upstream text "2" sets item 4
                // and enables it; nothing in this block disables it again.
                ParamEnum param = new ParamEnum("LoopbackPreset", 7);
                _addItemForPreset0to10AddNumber(param);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":LTR:LPBK:TPR");
                param.SetEnable(false);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {// loopback
                        if (m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") { // Sequence #1
                            string operation = t;
                            if (operation == "2") {
                                pb.SetText("4"); // Sequence #1  の場合にはPreset4のために変更
                                pb.SetEnable(true); 
                                return true;   // trueは必ず（変更がありと判定してもらうため）
                            }
                        }
                        return false;
                    }
                );
                Add(param);
            }
            {
                // Trigger preset whose lists depend on link role. List 1 (Root Complex) is receive
                // in Phase3 and send in Phase2; list 0 (Endpoint) has the phases the other way
                // round. In both lists index 0 sends "0" (receive) and index 1 sends "1" (send).
                // It starts disabled.
                ParamEnum param = new ParamEnum("LtssmAuxoutTrgPreset", 1);
                param.SetNumberOfMultiEnum(2);
                param.SetIndexOfMultiEnum(1);
                param.AddItem("Receive Preset value in Recovery.EQ.Phase3", "0");
                param.AddItem("Send Preset value in Recovery.EQ.Phase2", "1");
                param.SetIndexOfMultiEnum(0);
                param.AddItem("Receive Preset value in Recovery.EQ.Phase2", "0");
                param.AddItem("Send Preset value in Recovery.EQ.Phase3", "1");
                param.SetEnable(false);

                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "LtssmAuxoutTrgSel") {
                            // Enabled only when the trigger select index is "1" (Link EQ).
                            pb.SetEnable((t == "1") ? true : false);    //Link EQ
                            return true;                                    // trueは必ず（変更がありと判定してもらうため）
                        }
                        if (m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") { // (Root Complex or Endpoint) select
                            if (t == "1") { // Root Complex(System)
                                ((ParamEnum)pb).SetIndexOfMultiEnum(1);  // Root Complexの選択肢をselectのリストに登録
                            } else {      // Endpoint(AIC)
                                ((ParamEnum)pb).SetIndexOfMultiEnum(0);  // Endpointの選択肢をselectのリストに登録
                            }
                            return true;                                    // trueは必ず（変更がありと判定してもらうため）
                        }
                        if (m == "TrainPCIe" && k == "OperationBitratePpg") {
                            // Switches to the other list and then back, ending on the list it
                            // started with, and reports a change without changing the stored
                            // index.
                            int index = ((ParamEnum)pb).GetIndexOfMultiEnum();
                            if (index == 0) {
                                ((ParamEnum)pb).SetIndexOfMultiEnum(1);
                            } else {
                                ((ParamEnum)pb).SetIndexOfMultiEnum(0);
                            }
                            ((ParamEnum)pb).SetIndexOfMultiEnum(index);
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);
            }
            {
                // 今はユーザー変更不可　画面上に表示しない
                ParamEnum param = new ParamEnum("s_equph23_preset_chg_sel", 1);
                // Hidden receive/send choice sent to both modules. Link EQ ("1") copies
                // LtssmAuxoutTrgPreset's index, LTSSM ("2") forces Send ("1"), and OFF leaves it.
                // While Link EQ is selected, later LtssmAuxoutTrgPreset changes are copied too.
                param.AddItem("Receive Preset value", "0");
                param.AddItem("Send Preset value", "1");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:LTSS:TRIG:PRES");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "LtssmAuxoutTrgSel") {
                            if (t == "1") {   //  Link EQの時
                                // ユーザーが指定した方を設定
                                pb.SetText(GetParamEnum("LtssmAuxoutTrgPreset").ToString());                  // Link EQ selectの結果（preset）をセット イベント通知後
                                return true;                                                                      // trueは必ず（変更がありと判定してもらうため）
                            } else if (t == "2") {   // LTSSMにする場合true
                                pb.SetText("1");                                                                // 強制的にLink EQ selectの結果（send preset）をセット
                                return true;                                                                      // trueは必ず（変更がありと判定してもらうため）
                            }
                        }
                        // ユーザーがLink EQ selectを変更した場合にはプリセットval見に行く
                        if (m == "TrainPCIe" && k == "LtssmAuxoutTrgPreset"
                            && GetParamEnum("LtssmAuxoutTrgSel").ToString() == "1") {
                            pb.SetText(t);
                            return true;                                                          // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    }
                );
                Add(param);
            }
            {
                ParamString param = new ParamString("testSetting", "-----");
                Add(param);
            }

            // Initial Equalization Request Preset
            {
                ParamEnum param = new ParamEnum("StartingPresetInitTxLeq", 7);
                _addItemForPreset0to10(param);
                Add(param);
            }

            {
                ParamEnum param = new ParamEnum("PresetHintTxInitTxLeq", 0);
                _addItemForPreset0to10(param);
                Add(param);
            }

            // TX Equalization Request Preset
            // AutoMode での取得にプリセットを利用する定義
            //   SOS時にプリセットを取得する
            {
                ParamEnum param = new ParamEnum("StartingPresetTxLeqResponse", 7);
                _addItemForPreset0to10(param);
                Add(param);
            }

            // Condition Selection : 
            // 2 : Use Link Training preset in Start Preset selector as the "Request Preset"
            // 1 : Use Link Training cursors in Start Preset selector as the "Request Cursor"
            // 3 : Use Link Training Saved Cursors in Start Preset selector as the "Request Cursor"
            {
                // Default index 1 is Preset, whose argument is "2". UsePresetRxLeq below has the
                // same items and default.
                ParamEnum param = new ParamEnum("UsePresetTxLeqResponse", 1);
                param.AddItem("Cursor", "1");
                param.AddItem("Preset", "2");
                param.AddItem("Saved Cursor", "3");
                Add(param);
            }

            {
                ParamEnum param = new ParamEnum("PresetHintTxTxLeqResponse", 7);
                _addItemForPreset0to10(param);
                Add(param);
            }

            {
                ParamEnum param = new ParamEnum("ChangePresetTxLeqResponse", 1);
                _addItemForPreset0to10(param);
                Add(param);
            }

            {
                ParamEnum param = new ParamEnum("StartingPresetRxLeq", 7);
                _addItemForPreset0to10(param);
                Add(param);
            }

            {
                ParamEnum param = new ParamEnum("PresetHintTxRxLeq", 7);
                _addItemForPreset0to10(param);
                Add(param);
            }

            {
                ParamEnum param = new ParamEnum("ChangePresetRxLeq", 7);
                _addItemForPreset0to10(param);
                Add(param);
            }

            // Condition Selection : 
            // 2 : Use Link Training preset in Start Preset selector as the "Request Preset"
            // 1 : Use Link Training cursors in Start Preset selector as the "Request Cursor"
            // 3 : Use Link Training Saved Cursors in Start Preset selector as the "Request Cursor"
            {
                ParamEnum param = new ParamEnum("UsePresetRxLeq", 1);
                param.AddItem("Cursor", "1");
                param.AddItem("Preset", "2");
                param.AddItem("Saved Cursor", "3");
                Add(param);
            }

            // Result Rx Initial Equalization Request Preset
            {
                ParamEnum param = new ParamEnum("StartingPresetRxTest", 7);
                _addItemForPreset0to10(param);
                Add(param);
            }
            // Result Tx Final Result Preset
            {
                // An extra item, XMLConverted, is appended after the preset items, and the default
                // index is 11.
                ParamEnum param = new ParamEnum("PresetHintRxTest", 11);
                _addItemForPreset0to10(param);
                param.AddItem("XMLConverted");
                Add(param);
            }

            {
                // DUT-facing upstream role, sent to both modules. Index "1" is Root Complex, and
                // it is read throughout this constructor to pick DUT or Host presets, the SRIS
                // list, SSC rules and enable states.
                ParamEnum param = new ParamEnum("LinkLaneLinkLtssmUpstream", 0);
                param.AddItem("Endpoint (AIC)", "0");
                param.AddItem("Root Complex (System)", "1");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":SYST:LTSS:UPST");
                ParamEnum param2 = param;
                param2.SetSelfDependentParamChanged(
                    (pb, t) => {
                        // On a role change with the loopback preset on Auto, the cursor model's
                        // preset number is reset to the starting preset for the new role.
                        if (((ParamEnum)Models.GetParamEnum("TrainPCIe", "LoopbackPresetEnable")).ToString() == "0") {
                            // プリセットは現在のモードでの初期値を設定
                            string preset = getStartingPreset();
                            ((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber")).SetText(preset);
                        }

                        return;
                    }
                );
                // The DUT role chosen on the Connections tab is the one the training sends.
                param2.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // The comparison with the current index keeps an equal value from being
                        // set and reported again, so the copy from the equipment setup does not
                        // echo back and forth.
                        if (m == "TrainPCIe_EquipmentSetup" && k == "LinkLaneLinkLtssmUpstream" && pb.ToString() != t) {
                            pb.SetText(t);
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);
            }
            {
                ParamEnum param = new ParamEnum("LinkMasterLtssm", 1);
                param.AddItem("Slave Channel", "0");
                param.AddItem("Master Channel", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":SYST:LTSS:MAST");
                Add(param);
            }
            {
                ParamEnum param = new ParamEnum("SendExtendedSyncPatterns", 0);
                param.AddItem("Normal", "0");
                param.AddItem("Extended", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LEQ:EXT:PATT:SYNC");
                Add(param);
            }
            {
                ParamEnum param = new ParamEnum("SpeedChange", 1);
                param.AddItem("Fast", "FAST");
                param.AddItem("Middle", "MIDD");
                param.AddItem("Slow", "SLOW");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LEQ:CHANge:SPEed");
                Add(param);
            }
            {
                // Gen2 de-emphasis, sent to both modules. LoopbackPresetToPPG copies its index as
                // the preset at 5 GT/s.
                ParamEnum param = new ParamEnum("DeemphasisForGen2", 0);
                param.AddItem("-6.0 dB", "0");
                param.AddItem("-3.5 dB", "1");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:SEL:DEMP");
                Add(param);
            }
            {
                // Phase 2 timeout on the ERR. Its dependency callback returns false for every
                // input, so it never reacts to other parameters.
                FirmId param = TrainPCIeParameter.TrainPcie.TimeoutPhase2_Genx;
                ParamDouble paraDbl = new ParamDouble(param.Name, 1.8, 3, 1, 1, 0.1);
                paraDbl.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, param.RemoteComannd);
                paraDbl.SetDependentParamChanged(
                    (pb , m, k, t) => {
                        return false;
                    });
                Add(paraDbl);

                DirectModuleAccess_XItem getter;
                getter = new DirectModuleAccess_XItem(param.ItemCode, (paramText) => {
                    // The ERR stores this value in tenths, offset by 20. For example, 2.5 is sent
                    // as 25 - 20 = 5, and 5 reads back as (5 + 20) / 10 = "2.5". 3.0 maps to 10.
                    // Below 2.0 the offset is negative and goes as two's complement (1.8 as
                    // 0xFFFFFFFE), which the unsigned addition of 20 undoes on reading.
                    return (UInt32)(Int32)(double.Parse(paramText) * 10.0 - 20.0);
                }, (paramUint) => {
                    return ((paramUint + 20) / 10.0).ToString("F1");
                });
                paraDbl.SetDirectModuleSet(ParamBase.ModType.ERR, getter);
            }
            {
                // Phase 3 timeout, with the same range and the same tenths-offset-by-20 conversion
                // as Phase 2. Example: 2.0 is sent as 20 - 20 = 0 and reads back as (0 + 20) / 10
                // = "2.0".
                FirmId param = TrainPCIeParameter.TrainPcie.TimeoutPhase3_Genx;
                ParamDouble paraDbl = new ParamDouble(param.Name, 1.8, 3, 1, 1, 0.1);
                paraDbl.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, param.RemoteComannd);
                paraDbl.SetDependentParamChanged(
                    (pb , m, k, t) => {
                        return false;
                    });
                Add(paraDbl);

                DirectModuleAccess_XItem getter;
                getter = new DirectModuleAccess_XItem(param.ItemCode, (paramText) => {
                    return (UInt32)(Int32)(double.Parse(paramText) * 10.0 - 20.0);
                }, (paramUint) => {
                    return ((paramUint + 20) / 10.0).ToString("F1");
                });
                paraDbl.SetDirectModuleSet(ParamBase.ModType.ERR, getter);
            }

            // BER測定パラメタ 2022/4/8
            {
                // Per-generation BER measurement times with no SCPI command. Defaults shrink as
                // the rate rises: 400, 200, 125, 63 and 32 for Gen1 to Gen5.
                ParamULong param = new ParamULong("BerMeasurementTimeGen1", 400, 1000, 1, 1);  //ミリ秒
                Add(param);
            }
            {
                ParamULong param = new ParamULong("BerMeasurementTimeGen2", 200, 1000, 1, 1);  //ミリ秒
                Add(param);
            }
            {
                ParamULong param = new ParamULong("BerMeasurementTimeGen3", 125, 1000, 1, 1);  //ミリ秒
                Add(param);
            }
            {
                ParamULong param = new ParamULong("BerMeasurementTimeGen4", 63, 1000, 1, 1);  //ミリ秒
                Add(param);
            }
            {
                ParamULong param = new ParamULong("BerMeasurementTimeGen5", 32, 1000, 1, 1);  //ミリ秒
                Add(param);
            }
            {
                // Per-generation BER timeouts, each defaulting to 50. They cover Gen1 to Gen4
                // only, with no Gen5 entry.
                ParamULong param = new ParamULong("BerMeasurementTimeOutGen1", 50, 1000, 1, 1);  //ミリ秒
                Add(param);
            }
            {
                ParamULong param = new ParamULong("BerMeasurementTimeOutGen2", 50, 1000, 1, 1);  //ミリ秒
                Add(param);
            }
            {
                ParamULong param = new ParamULong("BerMeasurementTimeOutGen3", 50, 1000, 1, 1);  //ミリ秒
                Add(param);
            }
            {
                ParamULong param = new ParamULong("BerMeasurementTimeOutGen4", 50, 1000, 1, 1);  //ミリ秒
                Add(param);
            }
            {
                ParamULong param = new ParamULong("ErrorCountThreshold", 1, 1000, 0, 1);  // とりあえず割り当てる
                Add(param);
            }

        　　//Meas Cycle
            {
                // Items are added without an explicit argument.
                ParamEnum param = new ParamEnum("MeasurementCycle", 0);
                param.AddItem("Single");
                param.AddItem("Repeat");
                Add(param);
            }
            {
                // SI PPG emphasis standard, sent only to modules with option 11 or 21. Indices 0
                // to 3 are PCIe1 to PCIe4, 4 is USER and 5 is PCIe5.
                ParamEnum param = new ParamEnum("EmphasisSettingForSIPPG", 2);
                param.AddItem("PCIe1", "PCI1");
                param.AddItem("PCIe2", "PCI2");
                param.AddItem("PCIe3", "PCI3");
                param.AddItem("PCIe4", "PCI4");
                param.AddItem("USER", "USER");
                param.AddItem("PCIe5", "PCI5");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":SOUR:EMPH:STAN");
                param.SetScpiSetCommandCondition(
                   (pb, moduleElement) => moduleElement.IsOption(11) || moduleElement.IsOption(21));
                param.SetDependentParamChanged(
                (pb, m, k, t) => {
                    if ((m == "TrainPCIe" && k == "OperationBitrate") ||
                        (m == "TrainPCIePPGCursorOutput" && (k == "SetupMethod" || k == "EmphasisHardSwitchSelect"))) {
                        bool coefficentEnable;
                        // Coefficients are usable when the hard switch select is "0"; otherwise
                        // only in preset mode, where SetupMethod is "0".
                        if (((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "EmphasisHardSwitchSelect")).ToString() == "0") {
                            coefficentEnable = true;
                        } else {
                            coefficentEnable = ((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "SetupMethod")).ToString() == "0";
                        }

                        string value;
                        // With coefficients usable the standard follows OperationBitrate: 32 GT/s
                        // gives PCIe5 (5), 16 GT/s PCIe4 (3), and 2.5, 5 and 8 GT/s all PCIe3 (2).
                        // Unknown text gives 5. Without coefficients USER (4) is used. Example:
                        // hard switch "1" with SetupMethod "1" gives USER.
                        if (coefficentEnable) {
                            string operation = GetParamEnum("OperationBitrate").ToString();
                            switch (operation) {
                                case "4":
                                    value = "5"; // PCIe 5.0
                                    break;
                                case "3":
                                    value = "3";
                                    break;
                                case "0":
                                case "1":
                                case "2":
                                    value = "2";
                                    break;
                                default:
                                    value = "5";
                                    break;
                            }

                        } else {
                            value = "4";
                        }
                        // The value is set and reported only when it differs, so notifications
                        // from its three trigger keys do not loop.
                        if (((ParamEnum)pb).ToString() != value) {
                            pb.SetText(value);
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                    }
                    return false;
                });
                Add(param);
            }
            {
                ParamEnum param = new ParamEnum("EmphasisTypeForSIPPG", 1);
                param.AddItem("Pre-Emphasis", "PEMP");
                param.AddItem("De-Emphasis", "DEMP");
                param.AddItem("Coefficient", "COEF");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":SOUR:EMPH:TYPE");
                param.SetScpiSetCommandCondition(
                   (pb, moduleElement) => moduleElement.IsOption(11) || moduleElement.IsOption(21));
                param.SetDependentParamChanged(
                (pb, m, k, t) => {
                    if ((m == "TrainPCIe" && (k == "OperationBitrate" || k == "EmphasisSettingForSIPPG")) ||
                        (m == "TrainPCIePPGCursorOutput" && k == "SetupMethod")) {
                        // De-Emphasis (1) for every standard except USER. For USER, Coefficient
                        // (2) is used when SetupMethod is "1" and De-Emphasis otherwise;
                        // Pre-Emphasis is never chosen here.
                        string value = (((ParamEnum)GetParamEnum("EmphasisSettingForSIPPG")).ToString() !="4") ? "1" :
                            (((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "SetupMethod")).ToString() == "1") ? "2" : "1";
                        if (((ParamEnum)pb).ToString() != value) {
                            pb.SetText(value);
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                    }
                    return false;
                });
                param.SetIgnoreDecode(true);
                Add(param);
            }
            {
                // Preset sent to the SI PPG emphasis, default 7, only for modules with option 11
                // or 21.
                ParamEnum param = new ParamEnum("LoopbackPresetToPPG", 7);
                for(int _addingPreset = 0; _addingPreset <= 10; _addingPreset++) {
                    param.AddItem(_addingPreset.ToString());
                }
                _addItemForPreset0to10AddNumber(param);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":SOUR:EMPH:PRES");
                param.SetScpiSetCommandCondition(
                  (pb, moduleElement) => moduleElement.IsOption(11) || moduleElement.IsOption(21));
                param.SetDependentParamChanged(
                (pb, m, k, t) => {
                    if ((m == "TrainPCIe" && (k == "OperationBitratePpg" || k == "LoopbackPresetEnable" || k == "DeemphasisForGen2")) ||
                        (m == "TrainPCIePPGCursorOutput" && (k == "SetupMethod" || k == "PresetNumber" || k == "EmphasisHardSwitchSelect"))) {
                        string value;
                        // With Auto loopback preset and hard switch "1", the preset comes from
                        // link results. RxUsePreset "0" gives 0. Otherwise 2.5 GT/s gives 0, 5
                        // GT/s copies DeemphasisForGen2, and higher rates use the DUT's returned
                        // Phase2/3 preset, with 11 replaced by 7.
                        if (((ParamEnum)GetParamEnum("LoopbackPresetEnable")).ToString() == "0" && // auto
                            ((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "EmphasisHardSwitchSelect")).ToString() == "1") { // software pre
                            if(((ParamEnum)Models.GetParamEnum("TrainPCIeResultLinkCommonRoot", "RxUsePreset")).ToString() == "0") { // cursor
                                value = "0"; // dut saved cursor
                            } else {
                                switch (((ParamEnum)GetParamEnum("OperationBitratePpg")).ToString()) {
                                    case "0":
                                        value = "0"; // DUT saved cursor
                                        break;
                                    case "1":
                                        value = ((ParamEnum)GetParamEnum("DeemphasisForGen2")).ToString();
                                        break;
                                    case "2":
                                    case "3":
                                    case "4":
                                    default:
                                        value = ((ParamEnum)Models.GetParamEnum("TrainPCIeResultLinkGen3_4", "DUTReturnTxPresetLeqPh2_3")).ToString();
                                        if(value == "11") { value = "7"; } // P11はないので7に
                                        break;
                                }
                            }
                        } else {
                            // In all other cases, preset mode copies the cursor model's
                            // PresetNumber, and any other setup method sends 0.
                            if (((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "SetupMethod")).ToString() == "0") { // Preset
                                value = ((ParamEnum)Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber")).ToString();
                            } else {
                                // LoopbackToPPGを使わないと思われるので暫定的にP0を返しておく
                                value = "0";
                            }
                        }

                        if (((ParamEnum)pb).ToString() != value) {
                            pb.SetText(value);
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                    }
                    return false;
                });
                Add(param);
            }
            // SET CTLE
            {
                // ERR CTLE setting with two lists. List 1 has PCIe1 to PCIe5, list 0 stops at
                // PCIe4, and both send OFF for PCIe1 and PCIe2. The default index is 3.
                ParamEnum param = new ParamEnum("SetCTLE", 3);
                param.SetNumberOfMultiEnum(2);
                param.SetIndexOfMultiEnum(1);
                param.AddItem("PCIe1(OFF)", "OFF");
                param.AddItem("PCIe2(OFF)", "OFF");
                param.AddItem("PCIe3", "PCI_EX3");
                param.AddItem("PCIe4", "PCI_EX4");
                param.AddItem("PCIe5", "PCI_EX5");
                param.SetIndexOfMultiEnum(0);
                param.AddItem("PCIe1(OFF)", "OFF");
                param.AddItem("PCIe2(OFF)", "OFF");
                param.AddItem("PCIe3", "PCI_EX3");
                param.AddItem("PCIe4", "PCI_EX4");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":INP:DATA:EQU:SET");
                param.SetScpiSetCommandCondition(
                    (pb, moduleElement) => {
                        // Sent only to an SI module with option 11 or 21. Otherwise the condition
                        // also disables the parameter before returning false, so the control is
                        // greyed out whenever a send is attempted on other hardware.
                        if (moduleElement.CheckSIModule()) {
                            if (moduleElement.IsOption(11) || moduleElement.IsOption(21)) {
                                return true;
                            }
                        }
                        pb.SetEnable(false);
                        return false;
                    }
                );
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "OperationBitrate") {
                            ModuleElement ppg = Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG);
                            ModuleElement err = Models.ModuleManager.GetModuleElement(ParamBase.ModType.ERR);
                            // The second SetIndexOfMultiEnum call decides the list. With the Gen5
                            // license, ERR option 1 and a PPG with option 1 or PAM4, list 1 (with
                            // PCIe5) ends up active; otherwise list 0. The rate index t is then
                            // copied as the value.
                            if (Models.IsLicensed("L_PCIE_TR_GEN5")) {
                                if (err.IsOption(01) && (ppg.IsOption(01) || ppg.CheckPAM4PPGModule())) {
                                    ((ParamEnum)pb).SetIndexOfMultiEnum(0); // pci5
                                    ((ParamEnum)pb).SetIndexOfMultiEnum(1); // pcie3/4
                                } else {
                                    ((ParamEnum)pb).SetIndexOfMultiEnum(1);
                                    ((ParamEnum)pb).SetIndexOfMultiEnum(0);
                                }
                            } else {
                                ((ParamEnum)pb).SetIndexOfMultiEnum(1);
                                ((ParamEnum)pb).SetIndexOfMultiEnum(0);
                            }
                            pb.SetText(t);
                            return true;
                        }

                        return false;
                    });

                Add(param);
            }
            {
                ParamDouble param = new ParamDouble("SetCTLEValue", 1, 1, -12, 1, 0.1);
                Add(param);
            }
            {
                // SetCTLEの設定値を測定後に取得する
                ParamEnum param = new ParamEnum("SetCTLEAuto", 1);
                param.AddItem("Auto", "0");
                param.AddItem("Manual", "1");
                Add(param);
            }
            //Ltssm Auxout Trg State
            {
                // LTSSM state to trigger on, sent to both modules. Item arguments are state codes
                // that are not in index order. The default index 28 is Loopback.Entry.Lead.TS1,
                // whose argument is 97.
                ParamEnum param = new ParamEnum("LtssmAuxoutTrgState", 28);
                param.AddItem("Detect.Quiet", "1");
                param.AddItem("Detect.Active", "2");
                param.AddItem("Polling.Active_TS1", "17");
                param.AddItem("Polling.Active_EQTS1", "18");
                param.AddItem("Polling.Compliance.Pattern(CP)", "19");
                param.AddItem("Polling.Compliance.Change", "20");
                param.AddItem("Polling.Compliance.Exit", "21");
                param.AddItem("Polling.Configuration", "22");
                param.AddItem("Polling.Compliance.Pattern(MCP)", "27");
                param.AddItem("Configuration.Linkwidth.Start", "33");
                param.AddItem("Configuration.Linkwidth.Accept", "34");
                param.AddItem("Configuration.Lanenum.Wait", "35");
                param.AddItem("Configuration.Lanenum.Accept", "36");
                param.AddItem("Configuration.Complete", "37");
                param.AddItem("Configuration.Lanenum.Wait.Modified_TS", "44");
                param.AddItem("Configuration.Lanenum.Accept.Modified_TS", "45");
                param.AddItem("Configuration.Complete.Modified_TS", "46");
                param.AddItem("Configuration.Idle", "38");
                param.AddItem("Recovery.Rcvr.Lock", "49");
                param.AddItem("Recovery.Speed", "50");
                param.AddItem("Recovery.Rcvr.Cfg.TS2", "51");
                param.AddItem("Recovery.Rcvr.Cfg.EQTS2", "52");
                param.AddItem("Recovery.Idle", "53");
                param.AddItem("Recovery.Equalization.Phase0", "56");
                param.AddItem("Recovery.Equalization.Phase1", "57");
                param.AddItem("Recovery.Equalization.Phase2", "58");
                param.AddItem("Recovery.Equalization.Phase3", "59");
                param.AddItem("L0", "65");
                param.AddItem("Loopback.Entry.Lead.TS1", "97");
                param.AddItem("Loopback.Entry.Lead.EQTS1", "98");
                param.AddItem("Loopback.Entry.Lead.Change", "99");
                param.AddItem("Loopback.Active.Lead", "100");
                param.AddItem("Loopback.Exit.Lead", "101");
                param.AddItem("Loopback.Entry.Follower", "105");
                param.AddItem("Loopback.Active.Follower", "106");
                param.AddItem("Loopback.Exit.Follower", "107");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:LTSS:TRIG:STAT");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // Enabled only when the trigger select is LTSSM ("2"). Every select change
                        // is reported.
                        if (m == "TrainPCIe" && k == "LtssmAuxoutTrgSel") {
                            if (t == "2") {   //  LTSSMの時show
                                pb.SetEnable(true);
                            }
                            else {
                                pb.SetEnable(false);
                            }
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    }
                );
                {
                    DirectModuleAccess_XItem userIF;
                    // The text handed in is an item index, and the value written is that item's
                    // argument parsed as uint. Example: text "27" selects L0, so 65 is written.
                    // The reverse converter looks the value up through this same parameter's
                    // items.
                    userIF = new DirectModuleAccess_XItem((ushort)7593,
                        (mx183000aVal) => {
                            ParamEnum ppgltssmstateauxoutparam = Models.GetParamEnum("TrainPCIe", "LtssmAuxoutTrgState");
                            var items = ppgltssmstateauxoutparam.GetItems();
                            var ScpiArg = items[Int32.Parse(mx183000aVal)].ScpiArg;
                            return (UInt32)UInt32.Parse(ScpiArg);                     // convert to uint
                        },
                        (mx190000aVal) => {
                            ParamEnum ppgltssmstateauxoutparam = Models.GetParamEnum("TrainPCIe", "LtssmAuxoutTrgState");
                            var index = ppgltssmstateauxoutparam.GetItemIndexFromItemText(mx190000aVal.ToString());
                            return ppgltssmstateauxoutparam.GetItemText(index);
                        }
                        );
                    param.SetDirectModuleAccess(ParamBase.ModType.PPG, userIF);
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
                Add(param);
            }
            //Ltssm Auxout Trg Select
            {
                // OFF, Link EQ, LTSSM
                ParamEnum param = new ParamEnum("LtssmAuxoutTrgSel", 2);
                // Trigger select: OFF, Link EQ and LTSSM send 1, 3 and 4, default LTSSM. The
                // command first sets the PPG sync output source to PATT, then sends the select.
                param.AddItem("OFF", "1");
                param.AddItem("Link EQ", "3");
                param.AddItem("LTSSM", "4");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":NoCondCheck:OUTP:SYNC:SOUR PATT;:LTR:LINK:LTSS:TRIG:SEL");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "LoopbackTestPtn") {
                            // Sets its own current value again on a loopback pattern change and
                            // reports a change.
                            pb.SetText(((ParamEnum)pb).ToString());
                            return true;                                    // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    }
                );
                Add(param);
            }
            //Ltssm Auxout Trg Speed
            {
                // Trigger speed; indices 0 to 4 are 2.5 to 32 GT/s. It starts disabled.
                ParamEnum param = new ParamEnum("LtssmAuxoutTrgSpeed", 3);
                param.AddItem("2.5 G", "0");
                param.AddItem("5.0 G", "1");
                param.AddItem("8.0 G", "2");
                param.AddItem("16.0 G", "3");
                param.AddItem("32.0 G", "4");
                param.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ParamBase.ModType.ERR, ":LTR:LINK:LTSS:TRIG:SPE");
                param.SetEnable(false);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "LtssmAuxoutTrgSel") {
                            if (t == "1" || t == "2") {   //  Link EQ/LTSSMの時show
                                pb.SetEnable(true);
                            }
                            else {
                                pb.SetEnable(false);
                            }
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        // Follows the PPG rate index on every change.
                        if (m == "TrainPCIe" && k == "OperationBitratePpg") {
                            pb.SetText(t);
                            return true;
                        }
                        return false;
                    }
                );
                param.SetScpiSetCommandCondition(
                    (pb, moduleElement) => {
                        // 32 GT/s (index "4") is not sent without the Gen5 license.
                        if(((ParamEnum)pb).ToString() == "4" && !Models.IsLicensed("L_PCIE_TR_GEN5")) {
                            return false;
                        }

                        return true;
                    }
                );
                {
                    DirectModuleAccess_XItem userIF;
                    // Here each item's argument equals its index, so the text is parsed directly,
                    // and "3" writes 3.
                    userIF = new DirectModuleAccess_XItem((ushort)7594,
                            (mx183000aVal) => {
                                return (UInt32)UInt32.Parse(mx183000aVal);                     // convert to uint
                            },
                            (mx190000aVal) => {
                                ParamEnum ppgltssmstatespeedparam = Models.GetParamEnum("TrainPCIe", "LtssmAuxoutTrgSpeed");
                                var speedindex = ppgltssmstatespeedparam.GetItemIndexFromItemText(mx190000aVal.ToString());
                                return ppgltssmstatespeedparam.GetItemText(speedindex);
                            }
                        );
                    param.SetDirectModuleAccess(ParamBase.ModType.PPG, userIF);
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
                Add(param);
            }
            // DUTが外れていることでtimeoutが毎回発生するなら、compliance selectで変えれるようにする
            {
                ParamEnum param = new ParamEnum("TimeoutSelAtLpbk", 0);
                param.AddItem("Loopback.Exit", "0");
                param.AddItem("Loopback.Active", "1");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        // Kept in step with s_dut_compliance: its "0" selects Loopback.Exit and
                        // its "1" Loopback.Active. Any other value returns false.
                        if (m == "TrainPCIe" && k == "s_dut_compliance") {
                            if (t == "0") {   // Signal Generate
                                pb.SetText("0");
                            }
                            else if (t == "1") {   // Signal Stop
                                pb.SetText("1");
                            }
                            else {
                                return false;
                            }

                            return true;
                        }
                        return false;
                    }
                );

                Add(param);
            }

            // Output PPG Amplitude
            {
                // PPG amplitude, sent to the MG module, with DATA as the query argument.
                ParamDouble param = new ParamDouble("OutputPPGAmplitude", 0, 1.3, 0, 3, 0.001);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.One, ParamBase.ModType.MG, ":OUTPut:DATA:AMPLitude");
                param.SetScpiQueryCommandArg("DATA");
                Add(param);
            }

            // Output form Noise Amplitude
            {
                ParamDouble param = new ParamDouble("OutputFromNoiseAmplitude", 0, 10, 0, 3, 0.001);
                Add(param);
            }

            // 最後のSCPIコマンドで、シンセナイザの発振OFF、ビットレート設定完了を通知する
            {
                // Holds no meaningful value and exists for its dependency. When the config model's
                // OperationBitratePpgDependentLoop7 notifies, the progress message is hidden and
                // the cursor restored, but only if the shown text is exactly the one
                // OperationBitratePpg opened. The handler returns false for every input, so it
                // never spreads a change.
                ParamString param = new ParamString("OperationBitRateSetEnd", "");
                param.SetIgnoreInitialize(true);
                param.SetSyncEnabled(false);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIeConfig" && k == "OperationBitratePpgDependentLoop7") {
                            if (Conts.CurrentProgressMessage() == "Bitrate Setting...") {
                                Cursor.Current = System.Windows.Forms.Cursors.Default;
                                Conts.HideProgressMessage();
                            }
                        }
                        return false;
                    }
                );
                Add(param);
            }

            // Precoding ON/OFF	
            {
                // Precoding for the PPG, enabled only at OperationBitrate index 4 (32 GT/s).
                // Direct access on the PPG and direct set on the ERR use the shared uint
                // converters.
                var paramdef = TrainPCIeParameter.TrainPcie.PrecodingOnOff;
                ParamEnum param = new ParamEnum(paramdef.Name, 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, paramdef.RemoteComannd);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "OperationBitrate") {
                            if (t == "4") {
                                pb.SetEnable(true);
                            } else {
                                pb.SetEnable(false);
                            }
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);

                DirectModuleAccess_XItem getter;
                getter = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                getter.StripDataIF = true;
                param.SetDirectModuleAccess(ParamBase.ModType.PPG, getter);
                param.SetDirectModuleSet(ParamBase.ModType.ERR, getter);
            }

            // Tx Precoding
            {
                // Tx precoding with the same 32 GT/s enable rule. Its direct converter is
                // registered for PPG access only.
                var paramdef = TrainPCIeParameter.TrainPcie.TxPrecodingOnOff;
                ParamEnum param = new ParamEnum(paramdef.Name, 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, paramdef.RemoteComannd);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "OperationBitrate") {
                            if (t == "4") {
                                pb.SetEnable(true);
                            } else {
                                pb.SetEnable(false);
                            }
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);

                DirectModuleAccess_XItem getter;
                getter = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                getter.StripDataIF = true;
                param.SetDirectModuleAccess(ParamBase.ModType.PPG, getter);
            }

            // Rx Precoding	
            {
                // Rx precoding on the ERR with the same enable rule and direct set on the ERR
                // only. Its change also recomputes UserTestRxPtnMCP, which picks the precoded Gen5
                // files when this is ON.
                var paramdef = TrainPCIeParameter.TrainPcie.RxPrecodingOnOff;
                ParamEnum param = new ParamEnum(paramdef.Name, 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "OperationBitrate") {
                            if (t == "4") {
                                pb.SetEnable(true);
                            } else {
                                pb.SetEnable(false);
                            }
                            return true;
                        }
                        return false;
                    }
                );
                Add(param);

                DirectModuleAccess_XItem getter;
                getter = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                getter.StripDataIF = true;
                param.SetDirectModuleSet(ParamBase.ModType.ERR, getter);
            }

            // Transmit MCP in Loopback	
            {
                // MCP in loopback, sent to the PPG. The same converter object is registered for
                // direct access on both PPG and ERR.
                var paramdef = TrainPCIeParameter.TrainPcie.TransmitMCPInLoopback;
                ParamEnum param = new ParamEnum(paramdef.Name, 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, paramdef.RemoteComannd);
                Add(param);

                DirectModuleAccess_XItem getter;
                getter = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                getter.StripDataIF = true;
                param.SetDirectModuleAccess(ParamBase.ModType.PPG, getter);
                param.SetDirectModuleAccess(ParamBase.ModType.ERR, getter);
            }


            // SSC--------------------------SSC
            //　Select SSC OnOff
            {
                ParamEnum param = new ParamEnum("SelectSscOnOff", 0);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                // SSC on/off, with no SCPI command. It follows the link role and the clock
                // architecture text.
                param.SetDependentParamChanged(
                    (pb, m, k, t) =>
                    {
                        if (m == "TrainPCIe") {
                            if (k == "LinkLaneLinkLtssmUpstream" || k == "SrisOnOff") {
                                string ltssInit = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString();
                                string sris_onoff = Models.GetParamEnum("TrainPCIe", "SrisOnOff").GetItemText();
                                bool modified = false;
                                // modified is true only when the notification being handled came
                                // from SrisOnOff itself. Only an architecture change overwrites
                                // the value; a role change alone just adjusts the enable state,
                                // except for Root Complex with Common.
                                if (Models.GetNortifyTextModelKey() == "TrainPCIe" && Models.GetNortifyTextParamKey() == "SrisOnOff") {
                                    modified = true;    // common -> Off, sris -> on, srns -> check
                                }
                                string  getSsc = pb.ToString();
                                bool    onEnable;
                                // Endpoint is always enabled. When modified, SRIS sets SSC on
                                // ("1") and Common or SRNS set it off.
                                if (ltssInit == "0") { // Endpoint
                                    switch (sris_onoff) {
                                        case "SRIS":
                                            if(modified) {
                                                getSsc = "1"; // SSC
                                            }
                                            onEnable = true;
                                            break;
                                        default:
                                            if(modified) {
                                                getSsc = "0"; // Off
                                            }
                                            onEnable = true;
                                            break;
                                    }
                                }
                                else { // Root Complex
                                    // Root Complex with Common always forces Off and locks the
                                    // control. SRIS and SRNS follow the Endpoint rule. Example:
                                    // Root Complex, architecture changed to SRIS, gives "1" and
                                    // enabled.
                                    switch (sris_onoff) {
                                        case "Common":
                                            getSsc = "0"; // Off
                                            onEnable = false;
                                            break;
                                        case "SRIS":
                                            if(modified) {
                                                getSsc = "1"; // SSC
                                            }
                                            onEnable = true;
                                            break;
                                        default:
                                            if(modified) {
                                                getSsc = "0"; // Off
                                            }
                                            onEnable = true;
                                            break;
                                    }
                                }
                                // change value when changed
                                if (pb.ToString() != getSsc || pb.GetEnable() != onEnable) {
                                    // Value and enable state are both compared first, so an
                                    // unchanged state is not reported.
                                    pb.SetText(getSsc);
                                    pb.SetEnable(onEnable);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                );


                Add(param);
            }

            //　Select SSC modeule spec
            {
                // Deviation on the PPG synthesizer, sent only when SelectSscModule is "0". A
                // change of that selection is reported so the value can follow.
                ParamEnum param = new ParamEnum("SynthModuleSscDeviation", 1);
                param.AddItem("3000", "3000");
                param.AddItem("5000", "5000");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":OUTP:RCL:SSC:DEV");
                param.SetScpiSetCommandCondition(
                    (pb, moduleElement) => {
                        string ssctype = Models.GetParamEnum("TrainPCIeConfig", "SelectSscModule").ToString();
                        return ssctype == "0";
                    }
                );
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIeConfig" && k == "SelectSscModule") {
                            return true;   // trueは必ず（変更がありと判定してもらうため）
                        }
                        return false;
                    }
                );

                Add(param);
            }
            //　Select SSC 
            {
                ParamLong param = new ParamLong("JitterModuleSscDeviation", 5000, 7000, 0);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.MJREF, ":SOUR:JITT:SSC:DEV");
                Add(param);
            }

            // SSC--------------------------SSC

            // LoopbackPresetEnable=AutoのRetry---------->
            // retry ON/OFF : switch to off when measuring jitter, eyediagram, emphasis
            {
                ParamEnum param = new ParamEnum("Retry", 1);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LTR:LINK:CLR:COND");
                Add(param);
            }
            // LoopbackPresetEnable=AutoのRetry<---------------------

            // ltsslog
            {
                ParamEnum param = new ParamEnum("LtssmLog", 1);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LTR:LINK:CAPT:TLG:ENAB");
                Add(param);
            }

            // 電気的アイドル ms判定
            {
                ParamEnum param = new ParamEnum("ElectricalIdle1ms", 0);
                param.AddItem("<1ms", "0");
                param.AddItem("≥1ms", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, ":LTR:LINK:SPE:CHGM");
                Add(param);
            }

            // LEQ
            // Signal generate signal method 
            {
                var paramdef = TrainPCIeParameter.TrainPcie.s_dut_compliance;

                ParamEnum param = new ParamEnum(paramdef.Name, 0);
                param.AddItem("De-asserted", "0");
                param.AddItem("Asserted", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, paramdef.RemoteComannd);

                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "TimeoutSelAtLpbk") {
                            // Changes only when the current item does not match the timeout
                            // choice: Exit with Asserted, or Active with De-asserted. Otherwise it
                            // returns false, which ends the mutual update between the two
                            // parameters.
                            if (t == "0" && (pb as ParamEnum).GetItemText() == "Asserted") {
                                pb.SetText("0"); // PPG側を直接叩いているのでModuleAccess推奨
                            } else {
                                if (t == "1" && (pb as ParamEnum).GetItemText() == "De-asserted") {
                                    pb.SetText("1");
                                } else {
                                    return false;
                                }
                            }
                            return true;
                        }

                        return false;
                    }
                );

                Add(param);

                {
                    DirectModuleAccess_XItem userIF;
                    userIF = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                    userIF.StripDataIF = true;  // NUセッションで全角でうまくいかないので[セキュリティレベル　低に設定必要]
                    param.SetDirectModuleAccess(ParamBase.ModType.PPG, userIF);
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
            }

            // Delskew 全体の実行デバッグ用
            {
                // Debug mode for deskew runs, 0 or 1, on the ERR through SCPI and direct access.
                var paramdef = TrainPCIeParameter.DeskewSettings.DeskewRepeatRepMode;

                ParamULong param = new ParamULong(paramdef.Name, 0, 1, 0);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                Add(param);

                {
                    DirectModuleAccess_XItem userIF;
                    userIF = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                    userIF.StripDataIF = true;  // NUセッションで全角でうまくいかないので[セキュリティレベル　低に設定必要]
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
            }
            //eyemin wait DbgGth Reset Wait
            {
                // Each deskew wait below is written to the ERR by SCPI and by direct access with
                // the shared uint converters and StripDataIF set. Only the start wait has a
                // non-zero default, 256.
                var paramdef = TrainPCIeParameter.DeskewSettings.DeskewWaitDbgGthResetWait;

                ParamULong param = new ParamULong(paramdef.Name, 0, 131071, 0);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                Add(param);

                {
                    DirectModuleAccess_XItem userIF;
                    userIF = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                    userIF.StripDataIF = true;  // NUセッションで全角でうまくいかないので[セキュリティレベル　低に設定必要]
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
            }
            //h.clk.Wait.in DbgHic Clk In Time
            {
                var paramdef = TrainPCIeParameter.DeskewSettings.DeskewWaitDbgHicClkInTime;

                ParamULong param = new ParamULong(paramdef.Name, 0, 15, 0);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                Add(param);

                {
                    DirectModuleAccess_XItem userIF;
                    userIF = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                    userIF.StripDataIF = true;  // NUセッションで全角でうまくいかないので[セキュリティレベル　低に設定必要]
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
            }
            //eyemin_start wait DbgDskw Start Wait
            {
                var paramdef = TrainPCIeParameter.DeskewSettings.DeskewWaitDbgDskwStartWait;

                ParamULong param = new ParamULong(paramdef.Name, 256, 131071, 0);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                Add(param);

                {
                    DirectModuleAccess_XItem userIF;
                    userIF = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                    userIF.StripDataIF = true;  // NUセッションで全角でうまくいかないので[セキュリティレベル　低に設定必要]
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
            }
            //eyemin_end wait DbgDskw PowOffWait
            {
                var paramdef = TrainPCIeParameter.DeskewSettings.DeskewWaitDbgDskwPowOffWait;

                ParamULong param = new ParamULong(paramdef.Name, 0, 131071, 0);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                Add(param);

                {
                    DirectModuleAccess_XItem userIF;
                    userIF = new DirectModuleAccess_XItem(paramdef.CorbaKey, ConvertToUInt, ConvertToString);
                    userIF.StripDataIF = true;  // NUセッションで全角でうまくいかないので[セキュリティレベル　低に設定必要]
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
            }

            // LtssmDetectLockCount
            {
                // LTSSM Detect.Quiet時のLOCK検出回数
                // 拡張項目
                var paramdef = TrainPCIeParameter.TrainPcie.s_invsh_threshold;

                // Lock count, enabled only while s_sos_soft_decision is "1". It is rechecked when
                // that flag or the PPG rate changes, and reported only when the enable state
                // actually flips. It is excluded from decoding.
                ParamULong param = new ParamULong(paramdef.Name, 1, 15, 0);
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                param.SetIgnoreDecode(true);
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe") {
                            if (k == "s_sos_soft_decision" || k == "OperationBitratePpg") {
                                bool bEnable = GetParam("s_sos_soft_decision").ToString() == "1";
                                if (pb.GetEnable() != bEnable) {
                                    pb.SetEnable(bEnable);
                                    return true;
                                }
                            }
                        }
                        return false;
                    });
                Add(param);

                {
                    DirectModuleAccess_XItem userIF;
                    userIF = new DirectModuleAccess_XItem(paramdef.ItemCode);
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
            }

            {
                // Soft decision flag, default ON, excluded from decoding. It gates the lock-count
                // parameter above.
                var paramdef = TrainPCIeParameter.TrainPcie.s_sos_soft_decision;
                ParamEnum param = new ParamEnum(paramdef.Name, 1);
                param.AddItem("OFF", "0");
                param.AddItem("ON", "1");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                param.SetIgnoreDecode(true);
                Add(param);

                {
                    DirectModuleAccess_XItem userIF;
                    userIF = new DirectModuleAccess_XItem(paramdef.ItemCode);
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
            }

            //Input Clock Delay PCIERetimer
            {
                ParamString param = new ParamString("DelayCalibrationLastUpdate", "0,0,0,0,0,0");
                Add(param);
            }

            // Delay Calibration on the beta_2.03 GUI
            {
                //retimer delay param
                ParamNum paraN = new ParamNum("InputClockDelayPCIe1", 0, 1000, -1000, 0, 2);
                // Per-generation delay values, PCIe1 to PCIe5, with no SCPI command.
                Add(paraN);
            }
            {
                //retimer delay param
                ParamNum paraN = new ParamNum("InputClockDelayPCIe2", 0, 1000, -1000, 0, 2);
                Add(paraN);
            }
            {
                //retimer delay param
                ParamNum paraN = new ParamNum("InputClockDelayPCIe3", 0, 1000, -1000, 0, 2);
                Add(paraN);
            }
            {
                //retimer delay param
                ParamNum paraN = new ParamNum("InputClockDelayPCIe4", 0, 1000, -1000, 0, 2);
                Add(paraN);
            }
            {
                //retimer delay param
                ParamNum paraN = new ParamNum("InputClockDelayPCIe5", 0, 1000, -1000, 0, 2);
                Add(paraN);
            }
            {
                // 試験開始方法
                // デバイス検出⇒8b10bでトレーニングモードへ変更
                // ⇒トレーニング開始⇒デバイス検出で繰り返しを行う
                // 前者のみ前提条件FORCE
                ParamEnum param = new ParamEnum("ExitFromDetectActive", 0);
                param.AddItem("immediately after starting Link Training", "IMM");
                param.AddItem("when detecting DUT 8b10b signal", "DSIG");
                param.SetDependentParamChanged(
                    (pb, m, k, t) => {
                        if (m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") {
                            bool enable;
                            string setting;
                            // For Endpoint upstream ("0") the value is locked to IMM (0). For Root
                            // Complex it is enabled and keeps its value. Either way it is reported
                            // only when the enable state or the value changes.
                            if(Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0") {
                                enable = false;
                                setting = "0";
                            } else {
                                enable = true;
                                setting = pb.ToString();
                            }

                            if (pb.GetEnable() != enable || pb.ToString() != setting) {
                                pb.SetEnable(enable);
                                pb.SetText(setting);
                                return true;
                            }
                            return false;
                        }
                        return false;
                    }
                );
                Add(param);

                {
                    var paramdef = TrainPCIeParameter.TrainPcie.s_ltssm_detect_lockcnt;
                    param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.ERR, paramdef.RemoteComannd);
                    DirectModuleAccess_XItem userIF;
                    // Direct converter: "0" writes 0 and any other index writes 2048. Reading 0
                    // gives "0", and any non-zero value gives "1".
                    userIF = new DirectModuleAccess_XItem(paramdef.ItemCode,
                        convTextToVal => {
                            return convTextToVal == "0" ? (UInt32)0 : (UInt32)2048;
                        },
                        convValToText => {
                            return convValToText == 0 ? "0" : "1";
                        }
                    );
                    param.SetDirectModuleAccess(ParamBase.ModType.ERR, userIF);
                }
            }
            {
                ParamString param = new ParamString("DependentTriggerForSyncWithUnit", string.Empty);
                param.SetIgnoreDecode(true);
                Add(param);
            }
            {
                // オシレスコープからトリガー出力
                // LFPSをいつ出すか
                ParamEnum param = new ParamEnum("ppgGatingOutput", 0);
                // Gating output source on the PPG: OFF, ON or LFPS, each sent as its own text.
                param.AddItem("OFF", "OFF");
                param.AddItem("ON", "ON");
                param.AddItem("LFPS", "LFPS");
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Two, ParamBase.ModType.PPG, ":NoCondCheck:OUTP:SYNC:GAT:SOUR");
                Add(param);
            }

            #endregion

            // ---過去のパラメタへの移動の処理 ※上記にmin, maxを指定しない場合に必要となる---
            _CM4958_0033_AddOldSettingLinkParameters();
            // Called last, after every SetEnable call in this constructor and after the call above
            // it.
            base.StoreEnableParams();
        }
    }
}

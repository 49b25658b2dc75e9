/*
 * Holds the change hooks, enable/send predicates and error filters that the SetSQA model registers
 * on its parameters. Change hooks take the parameter they own plus the model name, key and new
 * text of the parameter that changed, and return true only when they acted on that trigger.
 * Predicates take a ModuleElement and decide whether a parameter is enabled, sent or valid for the
 * installed RX module and its options. Most hooks read their inputs through the global Models
 * registry rather than from the trigger text, so they rebuild state from current values. The
 * CYLATRO table hooks finish by asking the SetSQA controller to refresh its table view.
 */
using System;
using System.Linq;

using ElleVan.Model.Param;
using ElleVan.Controller;

using Framework;
using Framework.Param;
using Framework.ModuleElements;
using static Framework.Remotes;


namespace ElleVan.Model
{
    public partial class Model_SetSqa : ModelBase
    {
        
        /// <summary>
        /// SetSQA / SjAmplitude2,PpgOpeBitrateMonitor : SinJitterパラメータ
        /// </summary>
        private static bool OnSjAmplitude2Changed(ParamBase pb, string m, string k, string t)
        {
            // The hook has two triggers. When SjAmplitude2 itself is entered, t is the new
            // amplitude and is scaled by 1000 divided by the current PpgOpeBitrateMonitor value.
            // When the bitrate monitor changes, t is the new bitrate and the stored SjAmplitude2
            // value is rescaled instead. Example: t = 0.5 with a bitrate of 25 gives 0.5 × (1000 /
            // 25) = 20. double.Parse throws if t is not a number in the current culture.
            ParamDouble pd = (ParamDouble)pb;
            if (m == "SetSQA" && k == "SjAmplitude2")
            {
                ParamDouble pdrate = (ParamDouble)Models.GetParamNum("SetSQA", "PpgOpeBitrateMonitor");
                pd.SetValue(double.Parse(t) * (1000 / pdrate.GetValue()));
                return true;
            }
            if (m == "SetSQA" && k == "PpgOpeBitrateMonitor")
            {
                ParamDouble pdmp2 = (ParamDouble)Models.GetParamNum("SetSQA", "SjAmplitude2");
                // Here t is the new bitrate text, so the division is done in double. A text of "0"
                // gives an infinite factor rather than an exception.
                pd.SetValue(pdmp2.GetValue() * (1000 / double.Parse(t)));
                return true;
            }
            // Any other model or key leaves the parameter untouched and reports that the hook did
            // not apply.
            return false;
        }

        /// <summary>
        ///  パラメータの有効・無効の判定
        /// </summary>
        private static bool IsRjFilterEnabledA(ParamBase pb, ModuleElement moduleElement)
        {
            // The arguments are ignored. The answer depends only on the shared RjFilter enum of
            // the SetSQA model, and any value other than "0" counts as enabled.
            ParamEnum pe = Models.GetParamEnum("SetSQA", "RjFilter");
            return pe.ToString() != "0";
        }

        /// <summary>
        /// Same test as IsRjFilterEnabledA: true whenever RjFilter is not "0".
        /// </summary>
        private static bool IsRjFilterEnabledB(ParamBase pb, ModuleElement moduleElement)
        {
            ParamEnum pe = Models.GetParamEnum("SetSQA", "RjFilter");
            return pe.ToString() != "0";
        }

        /// <summary>
        /// Exact complement of the two enabled checks, true only when RjFilter is "0".
        /// </summary>
        private static bool IsRjFilterDisabled(ParamBase pb, ModuleElement moduleElement)
        {
            ParamEnum pe = Models.GetParamEnum("SetSQA", "RjFilter");
            return pe.ToString() == "0";
        }

        /// <summary>
        /// Ramdom jitter
        /// </summary>
        private static bool OnRjAmplitudeChanged(ParamBase pb, string m, string k, string t)
        {
            // Same two-trigger scheme as OnSjAmplitude2Changed, with the result also divided by
            // 14.069. Example: t = 2.8138 at a bitrate of 50 gives 2.8138 × 20 / 14.069 = 4.0.
            ParamDouble pd = (ParamDouble)pb;
            if (m == "SetSQA" && k == "RjAmplitude")
            {
                ParamDouble pdrate = (ParamDouble)Models.GetParamNum("SetSQA", "PpgOpeBitrateMonitor");
                pd.SetValue(double.Parse(t) * (1000 / pdrate.GetValue()) / 14.069);
                return true;
            }
            if (m == "SetSQA" && k == "PpgOpeBitrateMonitor")
            {
                // On a bitrate change the stored RjAmplitude is rescaled with the new bitrate
                // taken from t.
                ParamDouble pdamplt = (ParamDouble)Models.GetParamNum("SetSQA", "RjAmplitude");
                pd.SetValue(pdamplt.GetValue() * (1000 / double.Parse(t)) / 14.069);
                return true;
            }
            return false;
        }

        /// <summary>
        /// SSCProfileのTypeでFreq Offsetが有効かをチェック
        /// </summary>
        private static bool IsSscFreqOffsetEnabled(ParamBase pb, ModuleElement moduleElement)
        {
            // Only SscProfile codes "1" and "2" enable the frequency offset; "0" and any other
            // code disable it. The comparison is on the enum's text form, not on a number.
            string typecode = Models.GetParam("SetSQA", "SscProfile").ToString();
            return (typecode == "1" || typecode == "2");
        }

        /// <summary>
        /// BUJ Amplitude
        /// </summary>
        private static bool OnBujAmplitudeChanged(ParamBase pb, string m, string k, string t)
        {
            // Same conversion as SjAmplitude2 with no extra divisor. Example: t = 0.2 at a bitrate
            // of 40 gives 0.2 × 25 = 5.
            ParamDouble pd = (ParamDouble)pb;
            if (m == "SetSQA" && k == "BujAmplitude")
            {
                ParamDouble pdrate = (ParamDouble)Models.GetParamNum("SetSQA", "PpgOpeBitrateMonitor");
                pd.SetValue(double.Parse(t) * (1000 / pdrate.GetValue()));
                return true;
            }
            if (m == "SetSQA" && k == "PpgOpeBitrateMonitor")
            {
                ParamDouble pdamplt = (ParamDouble)Models.GetParamNum("SetSQA", "BujAmplitude");
                pd.SetValue(pdamplt.GetValue() * (1000 / double.Parse(t)));
                return true;
            }
            return false;
        }

        private static bool OnCylatroDetectionUnitChangedDisable(ParamBase pb, string m, string k, string t)
        {
            //
            //パラメータの有効無効を設定。返り値は適用結果。
            //
            if (m == "SetSQA" && k == "CylatroDetectionUnit" && t == "2")
            {
                // Resetting to the default right after disabling means a disabled parameter does
                // not keep its last value. Re-enabling below does not bring that value back.
                pb.SetEnable(false);
                pb.SetDefault();
                return true;
            }
            if (m == "SetSQA" && k == "CylatroDetectionUnit" && t != "2")
            {
                pb.SetEnable(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unconditionally selects item "1" and reports success, whatever module is installed.
        /// </summary>
        private static bool ForceEnumToOne(ParamBase pb, ModuleElement moduleElement)
        {
            ParamEnum pe = (ParamEnum)pb;
            pe.SetText("1");
            return true;
        }

        /// <summary>
        /// The `is` test also matches subclasses of SettingConflictException. Any other SCPI error
        /// returns false.
        /// </summary>
        private static bool IsSettingConflict(ParamBase pb, ScpiCommandException e)
        {
            return e is SettingConflictException;
        }

        /// <summary>
        /// Meas test typeとModulation typeの非連動を解除
        /// </summary>
        private static bool UpdateMeasTypeItems(ParamBase pb, string m, string k, string t)
        {
            // Runs on either of two triggers. It rebuilds visibility from the current
            // CylatroMeasTypeSelect value and the RX connect key rather than from t, so both
            // triggers yield the same result.
            if ((m == "SetSQA" && k == "CylatroMeasTypeSelect") || (m == "SetSQA" && k == "ModulationType"))
            {
                ParamEnum pe = (ParamEnum)pb;

                string measTypeSelect = Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect").ToString();
                // `as` yields null when the RX connect key is not a ConnectKeyPAM4Module. Both
                // that case and a non-PAM4 modulation make isPAMModule false.
                ConnectKeyPAM4Module moduleConnectKey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.RX) as ConnectKeyPAM4Module;
                bool isPAMModule = (moduleConnectKey != null && moduleConnectKey.ModType == ConnectKeyPAM4Module.ModulationType.PAM4);

                // A PAM4 RX connection forces the same item set as mode 1 whatever mode is
                // selected. Only items 0, 3 and 4 stay visible.
                if (isPAMModule)
                {
                    pe.SetItemVisible(0, true);//NRZ
                    pe.SetItemVisible(1, false);//Forced NRZ
                    pe.SetItemVisible(2, false);//PAM4
                    pe.SetItemVisible(3, true);//Transmitter
                    pe.SetItemVisible(4, true);//Receiver


                    // A selection on a now-hidden item is moved to its visible counterpart: "1"
                    // becomes "3" and "2" becomes "4". "0" is kept because it stays visible.
                    if (pe.ToString() == "1")
                    {
                        pe.SetText("3");
                    }
                    else if (pe.ToString() == "2")
                    {
                        pe.SetText("4");
                    }

                }
                else
                {
                    // Without a PAM4 connection, mode "1" gives the same layout and remapping as
                    // the PAM4 branch.
                    if (measTypeSelect == "1")//Mode 1------------
                    {
                        pe.SetItemVisible(0, true);//NRZ
                        pe.SetItemVisible(1, false);//Forced NRZ
                        pe.SetItemVisible(2, false);//PAM4
                        pe.SetItemVisible(3, true);//Transmitter
                        pe.SetItemVisible(4, true);//Receiver

                        if (pe.ToString() == "1")
                        {
                            pe.SetText("3");
                        }
                        else if (pe.ToString() == "2")
                        {
                            pe.SetText("4");
                        }
                    }
                    else//Mode 2----------------------
                    {
                        // Any mode other than "1" shows items 0 to 2 and hides 3 and 4. The
                        // mapping is the reverse of the one above: "3" becomes "1" and "4" becomes
                        // "2".
                        pe.SetItemVisible(0, true);
                        pe.SetItemVisible(1, true);
                        pe.SetItemVisible(2, true);
                        pe.SetItemVisible(3, false);
                        pe.SetItemVisible(4, false);

                        if (pe.ToString() == "3")
                        {
                            pe.SetText("1");
                        }
                        else if (pe.ToString() == "4")
                        {
                            pe.SetText("2");
                        }
                    }
                }
                // Returns true for either trigger even when no visibility or selection actually
                // changed.
                return true;
            }
            return false;
        }


        /// <summary>
        /// The owning enum is enabled only while CylatroMeasTypeSelect is "1". Every other value
        /// disables it without resetting its selection.
        /// </summary>
        private static bool OnCylatroMeasTypeSelectEnable(ParamBase pb, string m, string k, string t)
        {
            if (m == "SetSQA" && k == "CylatroMeasTypeSelect")
            {
                ParamEnum pe = (ParamEnum)pb;
                if (t == "1")
                {
                    pe.SetEnable(true);
                }
                else
                {
                    pe.SetEnable(false);
                }
                return true;
            }
            return false;
        }

        private static bool IsClockSourceOptionValid(ParamBase pb, ModuleElement moduleElement)
        {
            // Scans the module's options in order, and the first option equal to 0x16 or 0x17
            // decides the result. Other options are skipped.
            foreach (ushort op in moduleElement.OptionNumbers)
            {
                switch ((short)op)
                {
                    case 0x16:
                    case 0x17:
                        // Selection "2" is rejected outright unless the module passes
                        // CheckSIModule.
                        if(!moduleElement.CheckSIModule() && pb.ToString() == "2")
                        {
                            return false;
                        }
                        // Otherwise the option is valid only while the Measure model's
                        // Ed_SelectClockSource reads exactly "OFF".
                        return (Models.GetParamString("Measure", "Ed_SelectClockSource").ToString() == "OFF");
                }
            }
            // Reached when no option is 0x16 or 0x17, including an empty option list, so the
            // option is then always invalid.
            return false;
        }

        /// <summary>
        /// Modulationパラメータを変更したのに依存して、不要な項目を非表示に
        /// </summary>
        private static bool OnModulationTypeChanged(ParamBase pb, string m, string k, string t)
        {
            // NRZ ("0") disables the owning enum. Any other modulation enables it and then adjusts
            // item 0 for the RX module.
            if (m == "SetSQA" && k == "ModulationType")
            {
                if (t == "0")//NRZ
                {
                    pb.SetEnable(false);
                }
                else
                {
                    pb.SetEnable(true);

                    ModuleElement moduleRx = Models.ModuleManager.GetModuleElement(ParamBase.ModType.RX);
                    // Item 0 is hidden only for a PAM4 module that lacks option 41. Every other
                    // module shows it.
                    bool opt39 = moduleRx.CheckPAM4Module();
                    bool opt41 = moduleRx.IsOption(41);

                    ParamEnum pe = (ParamEnum)pb;
                    if(opt39 && !opt41)
                    {
                        // The selection is moved off "0" before item 0 is hidden, so the enum is
                        // never left on an invisible item.
                        if(pe.ToString() == "0")
                        {
                            pe.SetText("1");
                        }
                        pe.SetItemVisible(0, false);//電気クロック Forced NRZオプションを入られていない場合には NRZを非表示。
                    }
                    else
                    {
                        pe.SetItemVisible(0, true);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 戻り値がTrueの場合は非表示
        /// </summary>
        private static bool IsInputClockInternal(ParamBase pb, string m, string k, string t)
        {
            // Per the summary, true means hidden. That happens only for InputClockSelection values
            // "0" or "2"; other values and other keys return false.
            if (m == "SetSQA" && k == "InputClockSelection")
            {
                // Internal Clock
                if (t == "0" || t == "2")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// for InputClockFrequency automatic
        /// Inp-Clock-Freq　（0）と Device Reference Clock Rate（2）の時に自動設定
        /// </summary>
        private bool CanSendInputClockFrequency(ParamBase pb, ModuleElement moduleElement)
        {
            // Unlike the static hooks, this instance method reads InputClockSelection from its own
            // model. It allows sending only for selection "0" or "2", and then only if that enum's
            // own SCPI set condition holds.
            ParamEnum peInputClockSelection = GetParamEnum("InputClockSelection");
            if (peInputClockSelection.ToString() == "0" || peInputClockSelection.ToString() == "2")
            {
                return peInputClockSelection.CheckScpiSetCommandCondition();
            }
            return false;
        }

        /// <summary>
        /// for PPG bitrate and InputClock Frequency　（Internal Clock）
        /// BitrateをInput-Clock-Freqにリンク
        /// EDInputClockPreset は　InputClockSelection で　(０) Internal Clock指定の時のみ送信
        /// EDInputClockPreset は　PpgOpeBitrate　リンク。
        /// </summary>
        private bool LinkInputClockPreset(ParamBase pb, string m, string k, string t)
        {
            // The link works in two directions. A PpgOpeBitrate change copies the new bitrate text
            // straight into the owning numeric parameter.
            if (m == "SetSQA" && k == "PpgOpeBitrate")
            {
                ParamNum pn = (ParamNum)pb;
                pn.SetValue(double.Parse(t));
                return true;
            }
            if (m == "SetSQA" && k == "EDInputClockPreset")
            {
                // An EDInputClockPreset change instead pulls the current PpgOpeBitrate value. The
                // owning parameter therefore ends up equal to the bitrate whichever side moved.
                ParamNum pnPreset = GetParamNum("PpgOpeBitrate");
                ParamNum pnClock = (ParamNum)pb;
                pnClock.SetValue(pnPreset.GetValue());
                return true;
            }
            return false;
        }

        private bool IsInputClockFrequencyInRange(ParamBase pb, ModuleElement moduleElement)
        {
            // The frequency can be in range only when selection is "0" or "2", the selection's
            // SCPI set condition holds, and the external clock source is "OFF". Failing any gate
            // returns false.
            ParamEnum peInputClockSelection = GetParamEnum("InputClockSelection");
            if (peInputClockSelection.ToString() == "0" || peInputClockSelection.ToString() == "2")
            {
                if (peInputClockSelection.CheckScpiSetCommandCondition())
                {
                    if (Models.GetParamString("Measure", "Ed_SelectClockSource").ToString() != "OFF")
                    {
                        return false;
                    }

                    // The branches below are tried in order and the first match decides. Entries
                    // that test more options for the same module name must come before the
                    // single-option ones, or the narrower range would shadow them.
                    double clockFreqd = ((ParamNum)pb).GetValue();

                    if (moduleElement.IsOption(0x16) && moduleElement.ModuleName == "MU195040A")
                    {
                        return (clockFreqd >= 2.4 && clockFreqd <= 32.1);
                    }
                    // This branch matches any module name containing the substring, while the
                    // others compare the whole name.
                    if (moduleElement.IsOption(0x16) && moduleElement.ModuleName.IndexOf("MU18304") != -1)
                    {
                        return (clockFreqd >= 2.4 && clockFreqd <= 28.1);
                    }
                    if (moduleElement.IsOption(0x17) && moduleElement.ModuleName.IndexOf("MU18304") != -1)
                    {
                        return (clockFreqd >= 25.5 && clockFreqd <= 32.1);
                    }
                    if (moduleElement.IsOption(0x16) && moduleElement.ModuleName == "MU196040A")
                    {
                        return (clockFreqd >= 25.5 && clockFreqd <= 32.1);
                    }
                    // A module with both 0x16 and 0x17 accepts either band. Example: 55 passes
                    // through the second interval, while 40 fails both.
                    if (moduleElement.IsOption(0x16) && moduleElement.IsOption(0x17) && moduleElement.ModuleName == "MU196040B")
                    {
                        return (clockFreqd >= 2.4 && clockFreqd <= 32.1) || (clockFreqd >= 51 && clockFreqd <= 58.2);
                    }
                    // With 0x18 present alongside 0x15 and 0x17, the lower band reaches 32.1
                    // instead of the 29 in the next branch. Example: 30 passes here but would fail
                    // without 0x18.
                    if (moduleElement.IsOption(0x15) && moduleElement.IsOption(0x18) && moduleElement.IsOption(0x17) && moduleElement.ModuleName == "MU196040B")
                    {
                        return (clockFreqd >= 2.4 && clockFreqd <= 32.1) || (clockFreqd >= 51 && clockFreqd <= 58.2);
                    }
                    if (moduleElement.IsOption(0x15) && moduleElement.IsOption(0x17) && moduleElement.ModuleName == "MU196040B")
                    {
                        return (clockFreqd >= 2.4 && clockFreqd <= 29) || (clockFreqd >= 51 && clockFreqd <= 58.2);
                    }
                    if (moduleElement.IsOption(0x16) && moduleElement.ModuleName == "MU196040B")
                    {
                        return (clockFreqd >= 2.4 && clockFreqd <= 32.1);
                    }
                    // Single-option entries for the same name: 0x16 alone gives 2.4–32.1, 0x15
                    // alone gives 2.4–29, and 0x17 alone gives only the upper band.
                    if (moduleElement.IsOption(0x15) && moduleElement.ModuleName == "MU196040B")
                    {
                        return (clockFreqd >= 2.4 && clockFreqd <= 29);
                    }
                    if (moduleElement.IsOption(0x17) && moduleElement.ModuleName == "MU196040B")
                    {
                        return clockFreqd >= 51 && clockFreqd <= 58.2;
                    }
                    // Fallback for any other module carrying 0x17. Modules matching no branch are
                    // reported out of range.
                    if (moduleElement.IsOption(0x17))
                    {
                        return (clockFreqd >= 25.5 && clockFreqd <= 32.1);
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Sj
        /// </summary>
        private static bool IsInputClockInternalForSj(ParamBase pb, string m, string k, string t)
        {
            // Same result as IsInputClockInternal, with the comparison returned directly: true
            // only for InputClockSelection "0" or "2".
            if (m == "SetSQA" && k == "InputClockSelection")
            {
                return (t == "0" || t == "2");
            }
            return false;
        }

        /// <summary>
        /// Sj Frequency
        /// </summary>
        private bool CanSendSjFrequency(ParamBase pb, ModuleElement moduleElement)
        {
            // Same rule as CanSendInputClockFrequency: selection "0" or "2" plus the enum's SCPI
            // set condition.
            ParamEnum peInputClockSelection = GetParamEnum("InputClockSelection");
            if (peInputClockSelection.ToString() == "0" || peInputClockSelection.ToString() == "2")
            {
                return peInputClockSelection.CheckScpiSetCommandCondition();
            }
            return false;
        }

        private static bool OnCylatroDetectionUnitOrMeasTypeChanged(ParamBase pb, string m, string k, string t)
        {
            // Detection unit "2" disables the parameter and resets it to its default. Any other
            // unit re-enables it without restoring the old value.
            if (m == "SetSQA" && k == "CylatroDetectionUnit" && t == "2")
            {
                pb.SetEnable(false);
                pb.SetDefault();
                return true;
            }
            if (m == "SetSQA" && k == "CylatroDetectionUnit" && t != "2")
            {
                pb.SetEnable(true);
                return true;
            }

            // Mode "1" leaves only items 3 and 4 visible out of six.
            if (m == "SetSQA" && k == "CylatroMeasTypeSelect")
            {
                ParamEnum pe = (ParamEnum)pb;
                if (t == "1")
                {
                    //Mode 1
                    pe.SetItemVisible(0, false);
                    pe.SetItemVisible(1, false);
                    pe.SetItemVisible(2, false);
                    pe.SetItemVisible(3, true);
                    pe.SetItemVisible(4, true);
                    pe.SetItemVisible(5, false);

                    // A current selection of "3" is kept. Anything else, including "4", is reset
                    // to the enum's default.
                    if(pe.ToString() != "3")
                    {
                        pe.SetDefault();
                    }
                }
                else
                {
                    // Any other mode shows all six items and keeps the current selection.
                    pe.SetItemVisible(0, true);
                    pe.SetItemVisible(1, true);
                    pe.SetItemVisible(2, true);
                    pe.SetItemVisible(3, true);
                    pe.SetItemVisible(4, true);
                    pe.SetItemVisible(5, true);
                }
                return true;
            }
            return false;
        }

        private static bool OnCylatroDetectionUnitOrMeasTypeChangedEnable(ParamBase pb, string m, string k, string t)
        {
            // Inverse of the hook above: enabled only when the detection unit is "2". Every other
            // unit disables the parameter and resets it to its default.
            if (m == "SetSQA" && k == "CylatroDetectionUnit" && t == "2")
            {
                pb.SetEnable(true);
                return true;
            }
            if (m == "SetSQA" && k == "CylatroDetectionUnit" && t != "2")
            {
                pb.SetEnable(false);
                pb.SetDefault();
                return true;
            }

            // Mode "1" shows only item 2 and always resets to the default, even if the selection
            // was already visible. Other modes show items 0 to 2 and keep the selection.
            if (m == "SetSQA" && k == "CylatroMeasTypeSelect")
            {
                ParamEnum pe = (ParamEnum)pb;
                if (t == "1")
                {
                    //Mode 1
                    pe.SetItemVisible(0, false);
                    pe.SetItemVisible(1, false);
                    pe.SetItemVisible(2, true);
                    pe.SetDefault();
                }
                else
                {
                    pe.SetItemVisible(0, true);
                    pe.SetItemVisible(1, true);
                    pe.SetItemVisible(2, true);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Modulationパラメータを変更したのに依存して、不要な項目を非表示に
        /// </summary>
        private static bool UpdateModulationItems(ParamBase pb, string m, string k, string t)
        {
            if ((m == "SetSQA" && k == "CylatroMeasTypeSelect") ||
                (m == "SetSQA" && k == "ModulationType"))
            {
                // Both triggers rebuild from the current ModulationType and CylatroMeasTypeSelect
                // values. Which branch runs depends on whether the RX connect key is a
                // ConnectKeyPAM4Module.
                ConnectKeyPAM4Module moduleConnectKey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.RX) as ConnectKeyPAM4Module;
                string modulation = Models.GetParamEnum("SetSQA", "ModulationType").ToString();
                string measTypeSelect = Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect").ToString();
                ParamEnum pe = (ParamEnum)pb;

                if (moduleConnectKey != null)
                {
                    ModuleElement moduleRx = Models.ModuleManager.GetModuleElement(ParamBase.ModType.RX);
                    // The name must match exactly and option 42 must be among the RX options. Only
                    // then are items 3 and 4 shown.
                    bool isMu196040B = moduleRx.ModuleName.Equals("MU196040B");
                    bool isOpt42 = moduleRx.OptionNumbers.ToList().Contains(42);

                    pe.SetItemVisible(3, (isMu196040B && isOpt42));
                    pe.SetItemVisible(4, (isMu196040B && isOpt42));

                    // With modulation "1", a selection of "1" falls back to "0" before items 1 and
                    // 2 are hidden. Item 2 stays hidden for every modulation on this branch.
                    if (modulation == "1")
                    {
                        if (pe.ToString() == "1")
                        {
                            pe.SetText("0");
                        }
                        pe.SetItemVisible(1, false);
                        pe.SetItemVisible(2, false);
                    }
                    else
                    { 
                        pe.SetItemVisible(1, true);
                        pe.SetItemVisible(2, false);
                    }
                }
                else
                {
                    // Without a PAM4 connect key, items 3 and 4 are always hidden. Mode "1" then
                    // hides item 1, moving "1" to "0", while item 2 stays visible.
                    pe.SetItemVisible(3, false);
                    pe.SetItemVisible(4, false);

                    if (measTypeSelect == "1")
                    {
                        if (pe.ToString() == "1")
                        {
                            pe.SetText("0");
                        }
                        pe.SetItemVisible(1, false);
                        pe.SetItemVisible(2, true);
                    }
                    else
                    {
                        pe.SetItemVisible(1, true);
                        pe.SetItemVisible(2, true);
                    }
                }
                return true;
            }
            return false;
        }

        private static bool OnCylatroDetectionUnitChangedEnable(ParamBase pb, string m, string k, string t)
        {
            // Same triggers as OnCylatroDetectionUnitChangedDisable, but disabling here keeps the
            // current value instead of resetting it to the default.
            if (m == "SetSQA" && k == "CylatroDetectionUnit" && t == "2")
            {
                pb.SetEnable(false);
                return true;
            }
            if (m == "SetSQA" && k == "CylatroDetectionUnit" && t != "2")
            {
                pb.SetEnable(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// ExtensionSjCylatroFqHigh
        /// </summary>
        private static bool UpdateSjCylatroFqHighRange(ParamBase pb, string m, string k, string t)
        {
            // Rebuilds the limits of the high-band SJ amplitude whenever the CYLATRO SJ range list
            // changes. Other triggers are ignored.
            if (m == "ConfigCylatro" && k == "CylatroSJRangeList")
            {
                ParamDouble pd = (ParamDouble)pb;
                Param_FreqList fqList = (Param_FreqList)Models.GetParamList("ConfigCylatro", "CylatroSJRangeList");
                Param_CalcTesterLimitList testerLimitList = (Param_CalcTesterLimitList)Models.GetParamList("SetSQA", "Lst_TesterLimitTable");

                // The upper limit is the tester limit evaluated at the mid-band frequency, capped
                // at the list's high-band amplitude. Example: a tester limit of 3.2 with AmpHigh
                // 2.0 gives a maximum of 2.0.
                double step = fqList.GetJitterStep();
                double max = testerLimitList.CalcTesterLimit(fqList.GetFreqMid());
                if (max > fqList.GetAmpHigh())
                {
                    max = fqList.GetAmpHigh();
                }

                // The minimum equals the jitter step, so the smallest selectable amplitude is one
                // step. RoundTo is called after the new max, min and step are set, so it works
                // against these new values.
                pd.SetMax(max);
                pd.SetMin(step);
                pd.SetStep(step);
                pd.RoundTo();
                return true;
            }
            return false;
        }

        /// <summary>
        /// ExtensionSjCylatroFqMid
        /// </summary>
        private static bool UpdateSjCylatroFqMidRange(ParamBase pb, string m, string k, string t)
        {
            if (m == "ConfigCylatro" && k == "CylatroSJRangeList")
            {
                ParamDouble pd = (ParamDouble)pb;
                Param_FreqList fqList = (Param_FreqList)Models.GetParamList("ConfigCylatro", "CylatroSJRangeList");
                Param_CalcTesterLimitList testerLimitList = (Param_CalcTesterLimitList)Models.GetParamList("SetSQA", "Lst_TesterLimitTable");

                double step = fqList.GetJitterStep();
                // The mid band takes its tester limit at the list's low-band frequency and caps it
                // at AmpMid.
                double max = testerLimitList.CalcTesterLimit(fqList.GetFreqLow());
                if (max > fqList.GetAmpMid())
                {
                    max = fqList.GetAmpMid();
                }

                pd.SetMax(max);
                pd.SetMin(step);
                pd.SetStep(step);
                pd.RoundTo();
                return true;
            }
            return false;
        }

        /// <summary>
        /// ExtensionSjCylatroFqLow
        /// </summary>
        private static bool UpdateSjCylatroFqLowRange(ParamBase pb, string m, string k, string t)
        {
            if (m == "ConfigCylatro" && k == "CylatroSJRangeList")
            {
                ParamDouble pd = (ParamDouble)pb;
                Param_FreqList fqList = (Param_FreqList)Models.GetParamList("ConfigCylatro", "CylatroSJRangeList");
                Param_CalcTesterLimitList testerLimitList = (Param_CalcTesterLimitList)Models.GetParamList("SetSQA", "Lst_TesterLimitTable");

                double step = fqList.GetJitterStep();
                // The low band takes its tester limit at the very-low-band frequency and caps it
                // at AmpLow.
                double max = testerLimitList.CalcTesterLimit(fqList.GetFreqVLow());
                if (max > fqList.GetAmpLow())
                {
                    max = fqList.GetAmpLow();
                }

                pd.SetMax(max);
                pd.SetMin(step);
                pd.SetStep(step);
                pd.RoundTo();
                return true;
            }
            return false;
        }

        /// <summary>
        /// ExtensionSjCylatroFqVLow
        /// </summary>
        private static bool UpdateSjCylatroFqVLowRange(ParamBase pb, string m, string k, string t)
        {
            if (m == "ConfigCylatro" && k == "CylatroSJRangeList")
            {
                ParamDouble pd = (ParamDouble)pb;
                Param_FreqList fqList = (Param_FreqList)Models.GetParamList("ConfigCylatro", "CylatroSJRangeList");
                Param_CalcTesterLimitList testerLimitList = (Param_CalcTesterLimitList)Models.GetParamList("SetSQA", "Lst_TesterLimitTable");

                double step = fqList.GetJitterStep();
                // The very-low band looks up its tester limit at the fixed argument 10 rather than
                // a list frequency, then caps it at AmpVLow.
                double max = testerLimitList.CalcTesterLimit(10);
                if (max > fqList.GetAmpVLow())
                {
                    max = fqList.GetAmpVLow();
                }

                pd.SetMax(max);
                pd.SetMin(step);
                pd.SetStep(step);
                pd.RoundTo();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same behaviour as ForceEnumToOne: always selects "1" and returns true.
        /// </summary>
        private static bool ForceEnumToOneForCylatro(ParamBase pb, ModuleElement moduleElement)
        {
            ParamEnum pe = (ParamEnum)pb;
            pe.SetText("1");
            return true;
        }

        private static bool CheckOptionOrResetEnum(ParamBase pb, ModuleElement moduleElement)
        {
            // Any option 0x1e or 0x1f on the module keeps the current selection and returns true.
            if (moduleElement.OptionNumbers.Any(us => us == 0x1e || us == 0x1f))
                return true;
            // Otherwise the enum is forced to "0" before false is returned, so the reset happens
            // as a side effect of the check.
            ParamEnum pe = (ParamEnum)pb;
            pe.SetText("0");
            return false;
        }

        private static bool IsSettingConflictForCylatro(ParamBase pb, ScpiCommandException e)
        {
            // Same filter as IsSettingConflict: true only for SettingConflictException or a
            // subclass.
            return e is SettingConflictException;
        }

        /// <summary>
        /// ParamListを拡張したParam_CylatroTableのためのフック関数としてのモティベーション。
        /// </summary>
        private static bool OnCylatroTableHook(ParamBase pb, string m, string k, string t)
        {
            // The cast runs before any key test, so every call must pass a Param_CylatroTable or
            // it throws InvalidCastException.
            Param_CylatroTable pd = (Param_CylatroTable)pb;
            if (m == "SetSQA" && k == "CylatroTableSort")
            {
                // "0" means ascending and any other text descending. The direction flag is set
                // before SortItems runs, so the sort uses the new order.
                bool descend = (t == "0" ? false : true);
                pd.SortDescendingOrder(descend);
                pd.SortItems();
                ((Cont_SetSqa)Conts.GetCont("SetSQA")).UpdateCYLATROTableView();
                return true;
            }
            // `&&` binds tighter than `||`, so this is either a PpgOutputBitrateSel change in
            // SeqPCIe or TrainPCIe, or the plugin's designated model and key.
            if((m == "SeqPCIe" || m == "TrainPCIe") && k == "PpgOutputBitrateSel"
                || m == CYLATROPlugIn.ClearCylatroTableDependentModelKey && k == CYLATROPlugIn.ClearCylatroTableDependentParamKey)
            {
                // While the model is being synchronized with the unit, results are kept and the
                // call falls through to the checks below.
                if(!Models.IsSynchronizingModelWithUnit())
                {
                    pd.ClearResultAll();
                    return true;
                }
            }
            if (m == "ConfigCylatro" && k == "CylatroSJRangeList")
            {
                // The table's frequencies and mask are updated first, then the controller is
                // notified, then the view is redrawn, so both see the updated table.
                pd.UpdateElmFreqAndMask();
                Cont_SetSqa setSqaCont = (Cont_SetSqa)Conts.GetCont("SetSQA");
                setSqaCont.CallCylatroTableFreqChanged();
                setSqaCont.UpdateCYLATROTableView();
                return true;
            }
            if (m == "SetSQA")
            {
                if (k == "CylatroHighlightErrorBase" || k == "CylatroHighlightErrorRate")
                {
                    // The highlight BER is rebuilt from text. Example: base 5 and exponent 12
                    // format as "5E-12", which parses to 5e-12. The result therefore depends on
                    // how each ParamNum formats itself.
                    ParamNum BerBase = Models.GetParamNum("SetSQA", "CylatroHighlightErrorBase");
                    ParamNum BerExponent = Models.GetParamNum("SetSQA", "CylatroHighlightErrorRate");
                    string BerExpression = string.Format("{0}E-{1}", BerBase, BerExponent);
                    double ber = double.Parse(BerExpression);

                    Param_CalcTotalBERList totalBerList = (Param_CalcTotalBERList)Models.GetParamList("SetSQA", "Lst_TotalBERList");
                    // Estimates are recalculated against the new BER and the total BER list. No
                    // view refresh follows here.
                    pd.ReCalcurationEstimate(ber, totalBerList);
                    return true;
                }
            }
            if (m == "SetSQA")
            {
                if (k == "CylatroMeasTypeSelect" || k == "ModulationType")
                {
                    // Both current values are read because either may have triggered the hook. t
                    // is only the new text of the one that changed.
                    string measTypeSelect = Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect").ToString();
                    string modulationType = Models.GetParamEnum("SetSQA", "ModulationType").ToString();
                    
                    // Modulation "1" takes priority whatever the mode. Normal layout needs both
                    // mode and modulation at "0". Otherwise the PAM layout is chosen when the
                    // changed value is "1" or the mode is "1". Any other case keeps the current layout.
                    if (modulationType == "1")
                    {
                        ((Cont_SetSqa)Conts.GetCont("SetSQA")).CallCylatroTable_Setup_ModlationPAM4();
                        // The same display maker is set on this table and on the registered
                        // CylatroTable so both render alike.
                        pd.SetDisplayListMaker(new Framework.Param.ParamList.DisplayListMaker(Param_CylatroTable.DisplayListMakeFuncForModulationPAM4));
                        Models.GetParamList("SetSQA", "CylatroTable").SetDisplayListMaker(new Framework.Param.ParamList.DisplayListMaker(Param_CylatroTable.DisplayListMakeFuncForModulationPAM4));
                    }
                    else if (measTypeSelect == "0" && modulationType == "0")
                    {
                        ((Cont_SetSqa)Conts.GetCont("SetSQA")).CallCylatroTable_Setup_Normal();
                        pd.SetDisplayListMaker(new Framework.Param.ParamList.DisplayListMaker(Param_CylatroTable.DisplayListMakeFuncForNormal));
                        Models.GetParamList("SetSQA", "CylatroTable").SetDisplayListMaker(new Framework.Param.ParamList.DisplayListMaker(Param_CylatroTable.DisplayListMakeFuncForNormal));
                    }
                    else if (t == "1" || measTypeSelect == "1")
                    {
                        ((Cont_SetSqa)Conts.GetCont("SetSQA")).CallCylatroTable_Setup_PAM();
                        pd.SetDisplayListMaker(new Framework.Param.ParamList.DisplayListMaker(Param_CylatroTable.DisplayListMakeFuncForPAM4));
                        Models.GetParamList("SetSQA", "CylatroTable").SetDisplayListMaker(new Framework.Param.ParamList.DisplayListMaker(Param_CylatroTable.DisplayListMakeFuncForPAM4));
                    }
                    // Switching layout clears all results except during unit synchronization. The
                    // view is refreshed either way.
                    if (!Models.IsSynchronizingModelWithUnit())
                    {
                        pd.ClearResultAll();
                    }

                    ((Cont_SetSqa)Conts.GetCont("SetSQA")).UpdateCYLATROTableView();
                    
                    // Returns true even when no layout branch matched.
                    return true;
                }
            }

            return false;
        }

        private static bool OnCylatroResultDataHook(ParamBase pb, string m, string k, string t)
        {
            // As in the table hook, the cast precedes the key checks, so every call needs a
            // Param_CylatroResultData.
            Param_CylatroResultData pd = (Param_CylatroResultData)pb;
            if (m == "SetSQA")
            {
                if (k == "CylatroHighlightErrorBase" || k == "CylatroHighlightErrorRate")
                {
                    ParamNum BerBase = Models.GetParamNum("SetSQA", "CylatroHighlightErrorBase");
                    ParamNum BerExponent = Models.GetParamNum("SetSQA", "CylatroHighlightErrorRate");
                    // Same BER text construction as in OnCylatroTableHook. Example: base 1 and
                    // exponent 9 give 1e-9.
                    string BerExpression = string.Format("{0}E-{1}", BerBase, BerExponent);
                    double ber = double.Parse(BerExpression);

                    Param_CalcTotalBERList totalBerList = (Param_CalcTotalBERList)Models.GetParamList("SetSQA", "Lst_TotalBERList");
                    Param_CylatroTable cylatroTable = (Param_CylatroTable)Models.GetParamList("SetSQA", "CylatroTable");
                    // Unlike the table hook, the result-data estimate also needs the registered
                    // CylatroTable. The table view is refreshed right after.
                    pd.ReCalcurationEstimate(ber, totalBerList, cylatroTable);
                    ((Cont_SetSqa)Conts.GetCont("SetSQA")).UpdateCYLATROTableView();
                    return true;
                }
            }
            return false;
        }

    }

}

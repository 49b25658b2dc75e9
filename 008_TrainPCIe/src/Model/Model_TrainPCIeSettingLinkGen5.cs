/*
 * Builds the Gen5 link-training settings of the TrainPCIe model. It covers editable Host and DUT
 * transmitter preset and cursor fields, disabled "Firm" mirrors of those values, equalization
 * phase 2 and 3 settings, and a set of evaluation-result enums. Most parameters register callbacks
 * that recompute their enable state or value when a parameter changes in this model, in
 * "TrainPCIe" or in "TrainPCIeSavedCursor", so changing DUTUsePresetGen5 or a preset flows on into
 * the Firm mirrors. The Firm mirrors are tied to firmware items through SCPI set formats and
 * DirectModuleAccess_XItem converters. SyncWithUnit replays the two mode selectors after a sync,
 * and SetEnableForLinkTraining applies a global on/off.
 */
using System;
using Framework;
using Framework.Param;
using Framework.SqaAccess;
using ModType = Framework.Param.ParamBase.ModType;

namespace TrainPCIe.Model
{
    /// <summary>
    /// Holds the Gen5 link-training parameters. The constructor builds and registers each parameter
    /// with its callbacks. The two public methods only switch enable states. Sibling models and
    /// parameters are always looked up through Models or GetParam by name, and are never held as
    /// references.
    /// </summary>
    class Model_TrainPCIeSettingLinkGen5 : Framework.ModelBase
    {
        /// <summary>
        /// Converts a firmware value to application text by casting the uint to int before
        /// formatting it. A value of 5 becomes "5", while 4294967295 becomes "-1" because of the
        /// signed cast. Every DirectModuleAccess_XItem in this class uses this as its incoming
        /// converter, except the DUTUsePresetGen5 link, which has its own.
        /// </summary>
        private Func<uint, string> ToStringFirmParam = (value) => { return ((int)value).ToString(); };
        /// <summary>
        /// Converts application text back to the uint that goes to firmware, using uint.Parse. Text
        /// holding a sign, a decimal point or other non-digit characters, such as "-1" or "7.0",
        /// makes uint.Parse throw instead of wrapping. Outgoing values must therefore be
        /// non-negative integer strings.
        /// </summary>
        private Func<string, uint> ToUIntAppParam = (value) => { return uint.Parse(value); };
        /// <summary>
        /// Creates every parameter in turn and adds it with this.Add. Callbacks compare model and
        /// parameter names as literal strings. If a parameter is renamed, every comparison that
        /// mentions it must change too, because a name that matches nothing falls through to return
        /// false and no error is raised. The callbacks take four arguments: pb is the parameter
        /// being updated, m and k are compared against a model name and a parameter name, and t
        /// carries that parameter's text.
        /// </summary>
        public Model_TrainPCIeSettingLinkGen5(string key)
            : base(true, SyncType.NONE, key)
        {
            #region LinkTraining入力情報
            // Host TX preset selector, filled with the preset items by
            // _addItemForPreset0to10AddNumber. Its text is parsed with int.Parse further down as
            // preset_value, which indexes the preset and saved-cursor tables. It must therefore
            // always render as an integer string that those tables can index.
            ParamEnum HostTxPresetGen5 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPresetGen5, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(HostTxPresetGen5);
            // Runs when this preset itself changes. It copies the new text into PresetNumber of
            // TrainPCIePPGCursorOutput, but only when OperationBitratePpg and
            // SwitchRevForOptionWindow render the same text, LoopbackPresetEnable is "0" and
            // LinkLaneLinkLtssmUpstream is "0". DUTTxPresetGen5 applies the same test with "1" for
            // the upstream switch, so at most one of the two presets can ever feed PresetNumber.
            HostTxPresetGen5.SetSelfDependentParamChanged((pb, t) =>
            {
                // Both enums are compared by their rendered text, not by a numeric value. The
                // condition holds only when the two strings are exactly equal.
                string OperationBitratePpg = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
                string SwitchRevForOptionWindow = Models.GetParamEnum("TrainPCIe", "SwitchRevForOptionWindow").ToString();
                if ((OperationBitratePpg == SwitchRevForOptionWindow) && (Models.GetParamEnum("TrainPCIe", "LoopbackPresetEnable").ToString() == "0") && (Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0"))
                {
                    Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber").SetText(t);
                }
            });
            // Enabled whenever DUTUsePresetGen5 is anything other than "3". The pre- and
            // post-cursor fields below use the opposite test, t == "3", so through these callbacks
            // the preset and the manual cursors are never open together. For example, t "2"
            // enables this preset and disables HostTxPrecursorGen5; t "3" does the reverse.
            HostTxPresetGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5" && k == "DUTUsePresetGen5")
                {
                    bool enbl = (t != "3");
                    // Returns true only when the enable state actually flips. A repeated mode
                    // notification with the same value therefore reports no change and writes
                    // nothing.
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxPresetGen5);

            // Host full-swing field. It is editable only when DUTUsePresetGen5 is "3" and
            // LinkLaneLinkLtssmUpstream is "1". The DUT full swing uses the same test with "0", so
            // through these callbacks at most one side's full swing is editable.
            ParamLong HostTxFullswingGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxFullswingGen5, 24, 63, 12);
            HostTxFullswingGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Reacts to both the mode selector and the upstream switch, because the decision
                // depends on both. Both are re-read through Models rather than taken from t, since
                // t holds only the text of whichever one triggered the call.
                if ((m == "TrainPCIeSettingLinkGen5" && k == "DUTUsePresetGen5")
                    || (m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream"))
                {
                    bool enbl;
                    if (Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3"
                        && Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    // When upstream is "0", the field is pinned to "24". Otherwise disp equals the
                    // current text, so only the enable state can cause an update. For example,
                    // with upstream "0" and a value of 40, the text is reset to "24" and the field
                    // is disabled.
                    string disp;
                    if (Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0")
                    {
                        disp = "24";
                    }
                    else
                    {
                        disp = pb.ToString();
                    }
                    // Writes the enable state first and then the text, and returns true if either
                    // of them differed.
                    if (pb.GetEnable() != enbl || pb.ToString() != disp)
                    {
                        pb.SetEnable(enbl);
                        pb.SetText(disp);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxFullswingGen5);

            // Host pre-cursor, editable only in mode "3". Its value is one of the three inputs for
            // the HostTxCursorGen5 recomputation, and in mode "3" it is copied into
            // HostTxPrecursorFirmGen5.
            ParamLong HostTxPrecursorGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPrecursorGen5, 0, 63);
            HostTxPrecursorGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5" && k == "DUTUsePresetGen5")
                {
                    bool enbl = (t == "3");
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxPrecursorGen5);

            // Host main cursor. Its only callback recomputes its value and never touches its
            // enable state. When the full swing, pre-cursor or post-cursor changes, it fills a
            // FullSwingCursors with those three values and reads C0 back from it, so C0 is derived
            // rather than entered.
            ParamLong HostTxCursorGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxCursorGen5, 24, 63);
            HostTxCursorGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5")
                {
                    if (k == "HostTxFullswingGen5" || k == "HostTxPrecursorGen5" || k == "HostTxPostcursorGen5")
                    {
                        // Reads all three inputs fresh through GetParamNum instead of using t. The
                        // result is then the same whichever of the three triggered the call.
                        Model_TrainPCIe.FullSwingCursors param = new Model_TrainPCIe.FullSwingCursors { CMinus1 = (int)(GetParamNum("HostTxPrecursorGen5").GetValue()), CPlus1 = (int)(GetParamNum("HostTxPostcursorGen5").GetValue()), FS = (int)(GetParamNum("HostTxFullswingGen5").GetValue()) };
                        int c0 = param.C0;
                        // Floors C0 at 0, so a derived -3 is stored as 0. The floor is applied
                        // before the comparison, so a new negative result against a stored 0
                        // counts as no change and returns false.
                        if (c0 < 0) c0 = 0;
                        ParamNum target = (ParamNum)pb;
                        if (target.GetValue() != c0)
                        {
                            target.SetValue(c0);
                            return true;
                        }
                    }
                }
                return false;
            });
            this.Add(HostTxCursorGen5);

            // Host post-cursor. It follows the same mode "3" enable rule as the pre-cursor and is
            // the third input to the C0 recomputation.
            ParamLong HostTxPostcursorGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPostcursorGen5, 0, 63);
            HostTxPostcursorGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5" && k == "DUTUsePresetGen5")
                {
                    bool enbl = (t == "3");
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxPostcursorGen5);

            // param1 supplies the Name, RemoteComannd and CorbaKey for the firmware preset mirror.
            // This parameter and the other Firm parameters built from a param variable follow the
            // same pattern. Each is created disabled, gets SetIgnoreDecode(true) and a SCPI set
            // format, and is given a callback that copies the value the firmware should receive.
            // Each ends with a DirectModuleAccess_XItem link.
            var param1 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPresetFirmGen5;
            ParamEnum HostTxPresetFirmGen5 = new ParamEnum(param1.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(HostTxPresetFirmGen5);
            // One call registers the same RemoteComannd for both ModType.DUT and
            // ModType.DRIVER_ONLY_GEN5. The direct-module item below is also attached to both
            // types, so either module type gets identical set commands and conversions.
            HostTxPresetFirmGen5.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DUT, ModType.DRIVER_ONLY_GEN5, param1.RemoteComannd);
            HostTxPresetFirmGen5.SetEnable(false);
            HostTxPresetFirmGen5.SetIgnoreDecode(true);
            // The firmware preset follows the mode. In modes "0", "1" and "2" it copies the text
            // of HostTxPresetGen5. In mode "3" it is forced to "7". Any other mode text leaves it
            // untouched and returns false. For example, mode "2" with preset "4" sets "4";
            // switching to mode "3" then sets "7".
            HostTxPresetFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5")
                {
                    if (k == "DUTUsePresetGen5" || k == "HostTxPresetGen5")
                    {
                        string disp = string.Empty;
                        switch (GetParamEnum("DUTUsePresetGen5").ToString())
                        {
                            case "0":
                            case "1":
                            case "2":
                                {
                                    disp = GetParamEnum("HostTxPresetGen5").ToString();
                                    break;
                                }
                            case "3":
                                {
                                    disp = "7";
                                    break;
                                }
                            default:
                                {
                                    return false;
                                }
                        }
                        if (pb.ToString() != disp)
                        {
                            pb.SetText(disp);
                            return true;
                        }
                    }
                }
                return false;
            });
            this.Add(HostTxPresetFirmGen5);
            // Ties the parameter to the firmware item named by CorbaKey. Outgoing text passes
            // through ToUIntAppParam and incoming values through ToStringFirmParam. Every
            // direct-module item in this class sets StripDataIF to true before it is attached.
            var dmacbblock = new DirectModuleAccess_XItem(param1.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacbblock.StripDataIF = true;
            HostTxPresetFirmGen5.SetDirectModuleAccess(ModType.DUT, dmacbblock);
            HostTxPresetFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacbblock);

            // Firmware full swing. Unlike the other Firm parameters, it is given neither a SCPI
            // format nor a direct-module link, so it only holds a computed value. It is disabled
            // and recomputed from the mode, the Host preset, the user full swing or the
            // saved-cursor table.
            ParamLong _HostTxFullswingFirmGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxFullswingFirmGen5, 24, 63);
            _HostTxFullswingFirmGen5.SetEnable(false);
            _HostTxFullswingFirmGen5.SetIgnoreDecode(true);
            _HostTxFullswingFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Also listens to SavedCursorStrSetGen5 in TrainPCIeSavedCursor, so editing a
                // saved cursor set refreshes this value while mode "2" is active.
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "HostTxPresetGen5" || k == "HostTxFullswingGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    // preset_value is parsed before the switch, so even a call that ends in the
                    // default branch needs HostTxPresetGen5 to render as an integer. The number
                    // indexes both PCIeP0_P10CursorTable and m_SavedCursorsRoot.Gen5, and each
                    // must have an entry at that index or the lookup throws.
                    int preset_value = int.Parse(GetParamEnum("HostTxPresetGen5").ToString());
                    int fs = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            // Modes "0" and "1" take FS straight from the preset-table row. Mode
                            // "2" rebuilds FS from the saved C-1, C0 and C+1 by handing them to
                            // FullSwingCursors and reading FS back. Mode "3" copies the user full
                            // swing.
                            fs = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].FS;
                            break;
                        case "2":
                            // A direct cast, so a model registered as "TrainPCIeSavedCursor" that
                            // is not a Model_TrainPCIeSavedCursor throws InvalidCastException
                            // here.
                            var target1 = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor"));
                            var cursors = new Model_TrainPCIe.FullSwingCursors { CMinus1 = target1.m_SavedCursorsRoot.Gen5[preset_value].CMinusOne, C0 = target1.m_SavedCursorsRoot.Gen5[preset_value].CZero, CPlus1 = target1.m_SavedCursorsRoot.Gen5[preset_value].CPlusOne };
                            fs = cursors.FS;
                            break;
                        case "3":
                            fs = (int)GetParamNum("HostTxFullswingGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    // Clamps only from above, to the parameter's GetMax. A computed value above
                    // the maximum is stored as the maximum. A low value is passed to SetValue
                    // unchanged.
                    if (fs > target.GetMax()) fs = (int)target.GetMax();
                    if (target.GetValue() != fs)
                    {
                        target.SetValue(fs);
                        return true;
                    }
                }
                return false;
            });
            this.Add(_HostTxFullswingFirmGen5);

            // Firmware pre-cursor. It uses the same mode switch as the full swing but has no
            // clamp. Modes "0" and "1" take CMinus1 from the table row, mode "2" takes the saved
            // CMinusOne, and mode "3" copies HostTxPrecursorGen5.
            var param2 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPrecursorFirmGen5;
            ParamLong HostTxPrecursorFirmGen5 = new ParamLong(param2.Name, 0, 63);
            HostTxPrecursorFirmGen5.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DUT, ModType.DRIVER_ONLY_GEN5, param2.RemoteComannd);
            HostTxPrecursorFirmGen5.SetEnable(false);
            HostTxPrecursorFirmGen5.SetIgnoreDecode(true);
            HostTxPrecursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "HostTxPresetGen5" || k == "HostTxPrecursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    // Parsed before the switch for the same reason as in the full-swing callback;
                    // a non-integer preset text throws even when the mode ends in the default
                    // branch.
                    int preset_value = int.Parse(GetParamEnum("HostTxPresetGen5").ToString());
                    int cMinusOne = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            cMinusOne = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].CMinus1;
                            break;
                        case "2":
                            // Saved cursors are indexed by the same preset number as the table.
                            // The Gen5 array must therefore cover every index the preset enum can
                            // render.
                            cMinusOne = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CMinusOne;
                            break;
                        case "3":
                            cMinusOne = (int)GetParamNum("HostTxPrecursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != cMinusOne)
                    {
                        target.SetValue(cMinusOne);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxPrecursorFirmGen5);
            var dmacfblock = new DirectModuleAccess_XItem(param2.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacfblock.StripDataIF = true;
            HostTxPrecursorFirmGen5.SetDirectModuleAccess(ModType.DUT, dmacfblock);
            HostTxPrecursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacfblock);

            // Firmware main cursor. In mode "3" it copies HostTxCursorGen5, whose value the
            // callback further up derives from the three user cursor fields and floors at 0.
            var param3 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxCursorFirmGen5;
            ParamLong HostTxCursorFirmGen5 = new ParamLong(param3.Name, 24, 63);
            HostTxCursorFirmGen5.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DUT, ModType.DRIVER_ONLY_GEN5, param3.RemoteComannd);
            HostTxCursorFirmGen5.SetEnable(false);
            HostTxCursorFirmGen5.SetIgnoreDecode(true);
            HostTxCursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Listens to HostTxCursorGen5 rather than to the pre- and post-cursor fields. In
                // mode "3" it therefore follows changes of the derived C0 value.
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "HostTxPresetGen5" || k == "HostTxCursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    // preset_value comes from HostTxPresetGen5 for all four Host Firm cursor
                    // parameters, so they always describe the same table row or saved entry.
                    int preset_value = int.Parse(GetParamEnum("HostTxPresetGen5").ToString());
                    int c0 = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            c0 = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].C0;
                            break;
                        case "2":
                            c0 = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CZero;
                            break;
                        case "3":
                            c0 = (int)GetParamNum("HostTxCursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != c0)
                    {
                        target.SetValue(c0);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxCursorFirmGen5);
            var dmacfbllock = new DirectModuleAccess_XItem(param3.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacfbllock.StripDataIF = true;
            HostTxCursorFirmGen5.SetDirectModuleAccess(ModType.DUT, dmacfbllock);
            HostTxCursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacfbllock);

            // Firmware post-cursor, which completes the Host set. Its switch matches the
            // pre-cursor version but reads CPlus1, CPlusOne or HostTxPostcursorGen5.
            var param4 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxPostcursorFirmGen5;
            ParamLong HostTxPostcursorFirmGen5 = new ParamLong(param4.Name, 0, 63);
            HostTxPostcursorFirmGen5.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DUT, ModType.DRIVER_ONLY_GEN5, param4.RemoteComannd);
            HostTxPostcursorFirmGen5.SetEnable(false);
            HostTxPostcursorFirmGen5.SetIgnoreDecode(true);
            HostTxPostcursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "HostTxPresetGen5" || k == "HostTxPostcursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("HostTxPresetGen5").ToString());
                    int cPlusOne = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            cPlusOne = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].CPlus1;
                            break;
                        case "2":
                            cPlusOne = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CPlusOne;
                            break;
                        case "3":
                            cPlusOne = (int)GetParamNum("HostTxPostcursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != cPlusOne)
                    {
                        target.SetValue(cPlusOne);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxPostcursorFirmGen5);
            var dmacfbllobbck = new DirectModuleAccess_XItem(param4.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacfbllobbck.StripDataIF = true;
            HostTxPostcursorFirmGen5.SetDirectModuleAccess(ModType.DUT, dmacfbllobbck);
            HostTxPostcursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacfbllobbck);

            {
                // Mode selector that every mode switch in this class reads by name. The enclosing
                // braces limit its locals to this block.
                var DUTUsePresetGen5 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUsePresetGen5;
                ParamEnum _DUTUsePresetGen5 = new ParamEnum(DUTUsePresetGen5.Name, 1);
                // Items are added with the second arguments "1", "2", "3" and then "0", so the
                // fourth item carries "0". The converters below translate between an item's
                // ItemIndex and this second argument, read back as ScpiArg.
                _DUTUsePresetGen5.AddItem("Cursor", "1");
                _DUTUsePresetGen5.AddItem("Preset", "2");
                _DUTUsePresetGen5.AddItem("Saved Cursor", "3");
                _DUTUsePresetGen5.AddItem("User Cursor", "0");
                _DUTUsePresetGen5.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DUT, ModType.DRIVER_ONLY_GEN5, DUTUsePresetGen5.RemoteComannd);
                this.Add(_DUTUsePresetGen5);
                // Uses converters specific to this selector instead of the shared ones. Going out,
                // it finds the item whose ItemIndex text equals the value and sends that item's
                // ScpiArg parsed as uint. Coming in, it finds the item whose ScpiArg equals the
                // firmware value and returns that item's ItemIndex as text. There is no fallback
                // for a value that matches no item.
                var dmacCB4 = new DirectModuleAccess_XItem(DUTUsePresetGen5.CorbaKey,
                    (value) =>
                    {
                        string rtn = _DUTUsePresetGen5.GetItems().Find((item) => { return item.ItemIndex.ToString() == value; }).ScpiArg.ToString();
                        return uint.Parse(rtn);
                    },
                    (value) =>
                    {
                        return _DUTUsePresetGen5.GetItems().Find((item) => { return item.ScpiArg == value.ToString(); }).ItemIndex.ToString();
                    }
                );
                dmacCB4.StripDataIF = true;
                _DUTUsePresetGen5.SetDirectModuleAccess(ModType.DUT, dmacCB4);
                _DUTUsePresetGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacCB4);
            }

            // DUT TX preset, the mirror of HostTxPresetGen5. Its own-change copy into PresetNumber
            // happens only when LinkLaneLinkLtssmUpstream is "1", the opposite of the Host preset.
            // The text is used as preset_value by the DUT Firm callbacks.
            ParamEnum DUTTxPresetGen5 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPresetGen5, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(DUTTxPresetGen5);
            DUTTxPresetGen5.SetSelfDependentParamChanged((pb, t) =>
            {
                string OperationBitratePpg = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
                string SwitchRevForOptionWindow = Models.GetParamEnum("TrainPCIe", "SwitchRevForOptionWindow").ToString();
                if ((OperationBitratePpg == SwitchRevForOptionWindow) && (Models.GetParamEnum("TrainPCIe", "LoopbackPresetEnable").ToString() == "0") && (Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1"))
                {
                    Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber").SetText(t);
                }
            });
            // Same rule as the Host preset: enabled unless the mode is "3", and returns true only
            // when the enable state flips.
            DUTTxPresetGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5" && k == "DUTUsePresetGen5")
                {
                    bool enbl = (t != "3");
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxPresetGen5);

            // DUT full swing, the mirror of the Host one. It is editable when the mode is "3" and
            // upstream is "0", and pinned to "24" when upstream is "1". For example, with upstream
            // "1" and a value of 30, the text becomes "24" and the field is disabled.
            ParamLong DUTTxFullswingGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxFullswingGen5, 24, 63, 12);
            DUTTxFullswingGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && k == "DUTUsePresetGen5")
                    || (m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream"))
                {
                    bool enbl;
                    if (Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3"
                        && Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    string disp;
                    if (Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1")
                    {
                        disp = "24";
                    }
                    else
                    {
                        disp = pb.ToString();
                    }
                    if (pb.GetEnable() != enbl || pb.ToString() != disp)
                    {
                        pb.SetEnable(enbl);
                        pb.SetText(disp);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxFullswingGen5);

            // DUT pre-cursor, editable only in mode "3". It is an input to the DUTTxCursorGen5
            // recomputation and to DUTTxPrecursorFirmGen5.
            ParamLong DUTTxPrecursorGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPrecursorGen5, 0, 63);
            DUTTxPrecursorGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5" && k == "DUTUsePresetGen5")
                {
                    bool enbl = (t == "3");
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxPrecursorGen5);

            // DUT main cursor. It is re-derived from the DUT full swing, pre-cursor and
            // post-cursor through FullSwingCursors, with the same floor at 0, and never changes
            // its enable state.
            ParamLong DUTTxCursorGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxCursorGen5, 24, 63);
            DUTTxCursorGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5")
                {
                    if (k == "DUTTxFullswingGen5" || k == "DUTTxPrecursorGen5" || k == "DUTTxPostcursorGen5")
                    {
                        Model_TrainPCIe.FullSwingCursors param = new Model_TrainPCIe.FullSwingCursors { CMinus1 = (int)(GetParamNum("DUTTxPrecursorGen5").GetValue()), CPlus1 = (int)(GetParamNum("DUTTxPostcursorGen5").GetValue()), FS = (int)(GetParamNum("DUTTxFullswingGen5").GetValue()) };
                        int c0 = param.C0;
                        if (c0 < 0) c0 = 0;
                        ParamNum target = (ParamNum)pb;
                        if (target.GetValue() != c0)
                        {
                            target.SetValue(c0);
                            return true;
                        }
                    }
                }
                return false;
            });
            this.Add(DUTTxCursorGen5);

            // DUT post-cursor, editable only in mode "3" and the third input to the DUT C0
            // recomputation.
            ParamLong DUTTxPostcursorGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPostcursorGen5, 0, 63);
            DUTTxPostcursorGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5" && k == "DUTUsePresetGen5")
                {
                    bool enbl = (t == "3");
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxPostcursorGen5);

            // DUT firmware preset. It copies DUTTxPresetGen5 in modes "0" to "2" and is forced to
            // "7" in mode "3". Its SCPI format and direct link cover both ModType.DUT and
            // ModType.DRIVER_ONLY_GEN5.
            var param5 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPresetFirmGen5;
            ParamEnum DUTTxPresetFirmGen5 = new ParamEnum(param5.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(DUTTxPresetFirmGen5);
            DUTTxPresetFirmGen5.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DUT, ModType.DRIVER_ONLY_GEN5, param5.RemoteComannd);
            DUTTxPresetFirmGen5.SetEnable(false);
            DUTTxPresetFirmGen5.SetIgnoreDecode(true);
            DUTTxPresetFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5")
                {
                    if (k == "DUTUsePresetGen5" || k == "DUTTxPresetGen5")
                    {
                        string disp = string.Empty;
                        switch (GetParamEnum("DUTUsePresetGen5").ToString())
                        {
                            case "0":
                            case "1":
                            case "2":
                                {
                                    disp = GetParamEnum("DUTTxPresetGen5").ToString();
                                    break;
                                }
                            case "3":
                                {
                                    disp = "7";
                                    break;
                                }
                            default:
                                {
                                    return false;
                                }
                        }
                        if (pb.ToString() != disp)
                        {
                            pb.SetText(disp);
                            return true;
                        }
                    }
                }
                return false;
            });
            this.Add(DUTTxPresetFirmGen5);
            var dmacd0block = new DirectModuleAccess_XItem(param5.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacd0block.StripDataIF = true;
            DUTTxPresetFirmGen5.SetDirectModuleAccess(ModType.DUT, dmacd0block);
            DUTTxPresetFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacd0block);

            // DUT firmware full swing. Like the Host one, it has no SCPI format or direct link, is
            // indexed by DUTTxPresetGen5, and is clamped from above to GetMax. It also listens to
            // SavedCursorStrSetGen5.
            ParamLong _DUTTxFullswingFirmGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxFullswingFirmGen5, 24, 63);
            _DUTTxFullswingFirmGen5.SetEnable(false);
            _DUTTxFullswingFirmGen5.SetIgnoreDecode(true);
            _DUTTxFullswingFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "DUTTxPresetGen5" || k == "DUTTxFullswingGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("DUTTxPresetGen5").ToString());
                    int fs = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            fs = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].FS;
                            break;
                        case "2":
                            var target1 = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor"));
                            var cursors = new Model_TrainPCIe.FullSwingCursors { CMinus1 = target1.m_SavedCursorsRoot.Gen5[preset_value].CMinusOne, C0 = target1.m_SavedCursorsRoot.Gen5[preset_value].CZero, CPlus1 = target1.m_SavedCursorsRoot.Gen5[preset_value].CPlusOne };
                            fs = cursors.FS;
                            break;
                        case "3":
                            fs = (int)GetParamNum("DUTTxFullswingGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (fs > target.GetMax()) fs = (int)target.GetMax();
                    if (target.GetValue() != fs)
                    {
                        target.SetValue(fs);
                        return true;
                    }
                }
                return false;
            });
            this.Add(_DUTTxFullswingFirmGen5);

            // DUT firmware pre-cursor. It takes CMinus1 from the table, the saved CMinusOne or
            // DUTTxPrecursorGen5 depending on the mode, with no clamp.
            var param6 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPrecursorFirmGen5;
            ParamLong DUTTxPrecursorFirmGen5 = new ParamLong(param6.Name, 0, 63);
            DUTTxPrecursorFirmGen5.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DUT, ModType.DRIVER_ONLY_GEN5, param6.RemoteComannd);
            DUTTxPrecursorFirmGen5.SetEnable(false);
            DUTTxPrecursorFirmGen5.SetIgnoreDecode(true);
            DUTTxPrecursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "DUTTxPresetGen5" || k == "DUTTxPrecursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("DUTTxPresetGen5").ToString());
                    int cMinusOne = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            cMinusOne = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].CMinus1;
                            break;
                        case "2":
                            cMinusOne = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CMinusOne;
                            break;
                        case "3":
                            cMinusOne = (int)GetParamNum("DUTTxPrecursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != cMinusOne)
                    {
                        target.SetValue(cMinusOne);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxPrecursorFirmGen5);
            var dmacd6block = new DirectModuleAccess_XItem(param6.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacd6block.StripDataIF = true;
            DUTTxPrecursorFirmGen5.SetDirectModuleAccess(ModType.DUT, dmacd6block);
            DUTTxPrecursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacd6block);

            // DUT firmware main cursor. In mode "3" it copies DUTTxCursorGen5, the floored C0
            // derived from the DUT user cursors.
            var param7 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxCursorFirmGen5;
            ParamLong DUTTxCursorFirmGen5 = new ParamLong(param7.Name, 24, 63);
            DUTTxCursorFirmGen5.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DUT, ModType.DRIVER_ONLY_GEN5, param7.RemoteComannd);
            DUTTxCursorFirmGen5.SetEnable(false);
            DUTTxCursorFirmGen5.SetIgnoreDecode(true);
            DUTTxCursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "DUTTxPresetGen5" || k == "DUTTxCursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("DUTTxPresetGen5").ToString());
                    int c0 = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            c0 = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].C0;
                            break;
                        case "2":
                            c0 = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CZero;
                            break;
                        case "3":
                            c0 = (int)GetParamNum("DUTTxCursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != c0)
                    {
                        target.SetValue(c0);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxCursorFirmGen5);
            var dmacd7block = new DirectModuleAccess_XItem(param7.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacd7block.StripDataIF = true;
            DUTTxCursorFirmGen5.SetDirectModuleAccess(ModType.DUT, dmacd7block);
            DUTTxCursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacd7block);

            // DUT firmware post-cursor. It takes CPlus1, the saved CPlusOne or DUTTxPostcursorGen5
            // depending on the mode.
            var param8 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxPostcursorFirmGen5;
            ParamLong DUTTxPostcursorFirmGen5 = new ParamLong(param8.Name, 0, 63);
            DUTTxPostcursorFirmGen5.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DUT, ModType.DRIVER_ONLY_GEN5, param8.RemoteComannd);
            DUTTxPostcursorFirmGen5.SetEnable(false);
            DUTTxPostcursorFirmGen5.SetIgnoreDecode(true);
            DUTTxPostcursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "DUTTxPresetGen5" || k == "DUTTxPostcursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("DUTTxPresetGen5").ToString());
                    int cPlusOne = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            cPlusOne = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].CPlus1;
                            break;
                        case "2":
                            cPlusOne = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CPlusOne;
                            break;
                        case "3":
                            cPlusOne = (int)GetParamNum("DUTTxPostcursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != cPlusOne)
                    {
                        target.SetValue(cPlusOne);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxPostcursorFirmGen5);
            var dmacd8block = new DirectModuleAccess_XItem(param8.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacd8block.StripDataIF = true;
            DUTTxPostcursorFirmGen5.SetDirectModuleAccess(ModType.DUT, dmacd8block);
            DUTTxPostcursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacd8block);

            // Try/Skip selector for the recovery equalization phase 2 and 3 steps. It is
            // registered for ModType.DRIVER_ONLY_GEN5 only. Several callbacks and
            // SetEnableForLinkTraining test its text for "0" before opening the try counts and the
            // phase 2 and 3 fields.
            var SkpRecoveryEqPh2_3G5 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.SkpRecoveryEqPh2_3G5;
            ParamEnum _SkpRecoveryEqPh2_3G5 = new ParamEnum(SkpRecoveryEqPh2_3G5.Name, 0);
            _SkpRecoveryEqPh2_3G5.AddItem("Try", "0");
            _SkpRecoveryEqPh2_3G5.AddItem("Skip", "1");
            _SkpRecoveryEqPh2_3G5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, SkpRecoveryEqPh2_3G5.RemoteComannd);
            this.Add(_SkpRecoveryEqPh2_3G5);
            var dmacTypeG5WarkingMode = new DirectModuleAccess_XItem(SkpRecoveryEqPh2_3G5.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacTypeG5WarkingMode.StripDataIF = true;
            _SkpRecoveryEqPh2_3G5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacTypeG5WarkingMode);

            var TryCntRecoveryEqPh3G5 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.TryCntRecoveryEqPh3G5;
            // Phase 3 try count. Its enable state depends on both SkpRecoveryEqPh2_3G5 and
            // DUXMcmWQK4WnzatmUbj5. SetEnableForLinkTraining does not toggle this parameter by
            // name.
            ParamULong _TryCntRecoveryEqPh3G5 = new ParamULong(TryCntRecoveryEqPh3G5.Name, 2, 12, 1);
            _TryCntRecoveryEqPh3G5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, TryCntRecoveryEqPh3G5.RemoteComannd);
            // First branch: SkpRecoveryEqPh2_3G5 changed while DUXMcmWQK4WnzatmUbj5 is "0", so the
            // enable state follows t == "0". Second branch: DUXMcmWQK4WnzatmUbj5 changed while
            // SkpRecoveryEqPh2_3G5 is "0", so the enable state follows t == "0" and the value is
            // reset to "2". Both branches return true even when nothing changed. For example, with
            // Skip at "0", setting DUXMcmWQK4WnzatmUbj5 to "1" disables the field and sets "2".
            _TryCntRecoveryEqPh3G5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5" && k == "SkpRecoveryEqPh2_3G5" && Models.GetParamEnum(GetModelName(), "DUJLoxFVL1YrxrbeSux9").ToString() == "0")
                {
                    pb.SetEnable(t == "0" ? true : false);
                    return true;
                }
                if (m == "TrainPCIeSettingLinkGen5" && k == "DUJLoxFVL1YrxrbeSux9" && Models.GetParamEnum(GetModelName(), "SkpRecoveryEqPh2_3G5").ToString() == "0")
                {
                    pb.SetEnable(t == "0" ? true : false);
                    pb.SetText("2");
                    return true;
                }
                return false;
            });
            this.Add(_TryCntRecoveryEqPh3G5);
            var dmaTryCntRecoveryEqPh3G5 = new DirectModuleAccess_XItem(TryCntRecoveryEqPh3G5.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmaTryCntRecoveryEqPh3G5.StripDataIF = true;
            _TryCntRecoveryEqPh3G5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmaTryCntRecoveryEqPh3G5);

            var param9 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.EqualizationPhase2TimesGen5Root;
            // Phase 2 repeat count. Its logic is identical to the phase 3 try count, except that
            // the reset to "2" comes before the enable change.
            ParamULong EqualizationPhase2TimesGen5Root = new ParamULong(param9.Name, 2, 12, 1);
            EqualizationPhase2TimesGen5Root.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, param9.RemoteComannd);
            EqualizationPhase2TimesGen5Root.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5" && k == "SkpRecoveryEqPh2_3G5" && Models.GetParamEnum(GetModelName(), "DUJLoxFVL1YrxrbeSux9").ToString() == "0")
                {
                    pb.SetEnable(t == "0" ? true : false);
                    return true;
                }
                if (m == "TrainPCIeSettingLinkGen5" && k == "DUJLoxFVL1YrxrbeSux9" && Models.GetParamEnum(GetModelName(), "SkpRecoveryEqPh2_3G5").ToString() == "0")
                {
                    pb.SetText("2");
                    pb.SetEnable(t == "0" ? true : false);
                    return true;
                }
                return false;
            });
            this.Add(EqualizationPhase2TimesGen5Root);
            var dmaEqualizationPhase2TimesGen5Root = new DirectModuleAccess_XItem(param9.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmaEqualizationPhase2TimesGen5Root.StripDataIF = true;
            // Attached with SetDirectModuleSet rather than SetDirectModuleAccess.
            // HostTxEQP2PresetFirmGen5, DUTUseEQP3PresetGen5 and DUTTxEQP3PresetFirmGen5 are
            // attached the same way.
            EqualizationPhase2TimesGen5Root.SetDirectModuleSet(ModType.DRIVER_ONLY_GEN5, dmaEqualizationPhase2TimesGen5Root);

            // Phase 2 Host preset. It is enabled only when LinkLaneLinkLtssmUpstream is "1",
            // SkpRecoveryEqPh2_3G5 is "0", DUXMcmWQK4WnzatmUbj5 is "1" and the mode is not "3".
            // The phase 2 full-swing, pre-cursor and post-cursor fields use the same test with the
            // mode equal to "3", so the preset and those cursors are never open together.
            ParamEnum HostEQPhase2Preset = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PresetGen5, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(HostEQPhase2Preset);
            HostEQPhase2Preset.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") ||
                    (m == "TrainPCIeSettingLinkGen5" && (k == "SkpRecoveryEqPh2_3G5" || k == "DUJLoxFVL1YrxrbeSux9" || k == "DUTUsePresetGen5")))
                {
                    bool enbl;
                    // All four inputs are re-read through Models.GetParam, since t carries only
                    // the one that triggered the call. For example, upstream "1", Skip "0",
                    // DUXMcmWQK4WnzatmUbj5 "1" and mode "2" enable the preset; switching the mode
                    // to "3" disables it and opens the cursors.
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0" &&
                        Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() != "3")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostEQPhase2Preset);

            // Phase 2 Host full swing, enabled under the mode "3" half of the four-way test above.
            ParamLong HostEQFS = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2FullswingGen5, 24, 63, 12);
            HostEQFS.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") ||
                    (m == "TrainPCIeSettingLinkGen5" && (k == "SkpRecoveryEqPh2_3G5" || k == "DUJLoxFVL1YrxrbeSux9" || k == "DUTUsePresetGen5")))
                {
                    bool enbl;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0" &&
                        Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostEQFS);

            // Phase 2 Host pre-cursor, with the same mode "3" enable rule. It is one input to the
            // HostEQC0 recomputation.
            ParamLong HostEQPre = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PrecursorGen5, 0, 63);
            HostEQPre.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") ||
                    (m == "TrainPCIeSettingLinkGen5" && (k == "SkpRecoveryEqPh2_3G5" || k == "DUJLoxFVL1YrxrbeSux9" || k == "DUTUsePresetGen5")))
                {
                    bool enbl;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0" &&
                        Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostEQPre);

            // Phase 2 Host main cursor. It only recomputes the floored C0 from the three phase 2
            // inputs and never changes its enable state, unlike its three siblings.
            ParamLong HostEQC0 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2CursorGen5, 24, 63);
            HostEQC0.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5")
                {
                    if (k == "HostTxEQP2FullswingGen5" || k == "HostTxEQP2PrecursorGen5" || k == "HostTxEQP2PostcursorGen5")
                    {
                        Model_TrainPCIe.FullSwingCursors param = new Model_TrainPCIe.FullSwingCursors { CMinus1 = (int)(GetParamNum("HostTxEQP2PrecursorGen5").GetValue()), CPlus1 = (int)(GetParamNum("HostTxEQP2PostcursorGen5").GetValue()), FS = (int)(GetParamNum("HostTxEQP2FullswingGen5").GetValue()) };
                        int c0 = param.C0;
                        if (c0 < 0) c0 = 0;
                        ParamNum target = (ParamNum)pb;
                        if (target.GetValue() != c0)
                        {
                            target.SetValue(c0);
                            return true;
                        }
                    }
                }
                return false;
            });
            this.Add(HostEQC0);

            // Phase 2 Host post-cursor, with the mode "3" enable rule and a role as the third
            // input to HostEQC0.
            ParamLong HostEQCPlus1 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PostcursorGen5, 0, 63);
            HostEQCPlus1.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") ||
                    (m == "TrainPCIeSettingLinkGen5" && (k == "SkpRecoveryEqPh2_3G5" || k == "DUJLoxFVL1YrxrbeSux9" || k == "DUTUsePresetGen5")))
                {
                    bool enbl;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0" &&
                        Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostEQCPlus1);

            // Phase 2 firmware preset. It copies HostTxEQP2PresetGen5 in modes "0" to "2" and is
            // forced to "7" in mode "3". Its SCPI format and direct link cover
            // ModType.DRIVER_ONLY_GEN5 only.
            var param10 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PresetFirmGen5;
            ParamEnum HostTxEQP2PresetFirmGen5 = new ParamEnum(param10.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(HostTxEQP2PresetFirmGen5);
            HostTxEQP2PresetFirmGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, param10.RemoteComannd);
            HostTxEQP2PresetFirmGen5.SetEnable(false);
            HostTxEQP2PresetFirmGen5.SetIgnoreDecode(true);
            HostTxEQP2PresetFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5")
                {
                    if (k == "DUTUsePresetGen5" || k == "HostTxEQP2PresetGen5")
                    {
                        string disp = string.Empty;
                        switch (GetParamEnum("DUTUsePresetGen5").ToString())
                        {
                            case "0":
                            case "1":
                            case "2":
                                {
                                    disp = GetParamEnum("HostTxEQP2PresetGen5").ToString();
                                    break;
                                }
                            case "3":
                                {
                                    disp = "7";
                                    break;
                                }
                            default:
                                {
                                    return false;
                                }
                        }
                        if (pb.ToString() != disp)
                        {
                            pb.SetText(disp);
                            return true;
                        }
                    }
                }
                return false;
            });
            this.Add(HostTxEQP2PresetFirmGen5);
            var dmacEQP2block = new DirectModuleAccess_XItem(param10.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacEQP2block.StripDataIF = true;
            HostTxEQP2PresetFirmGen5.SetDirectModuleSet(ModType.DRIVER_ONLY_GEN5, dmacEQP2block);

            // Phase 2 firmware full swing. It is computed only, indexed by HostTxEQP2PresetGen5
            // and clamped from above to GetMax, following the same rules as the Host and DUT
            // full-swing mirrors.
            ParamLong _HostTxEQP2FullswingFirmGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2FullswingFirmGen5, 24, 63);
            _HostTxEQP2FullswingFirmGen5.SetEnable(false);
            _HostTxEQP2FullswingFirmGen5.SetIgnoreDecode(true);
            _HostTxEQP2FullswingFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "HostTxEQP2PresetGen5" || k == "HostTxEQP2FullswingGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("HostTxEQP2PresetGen5").ToString());
                    int fs = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            fs = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].FS;
                            break;
                        case "2":
                            var target1 = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor"));
                            var cursors = new Model_TrainPCIe.FullSwingCursors { CMinus1 = target1.m_SavedCursorsRoot.Gen5[preset_value].CMinusOne, C0 = target1.m_SavedCursorsRoot.Gen5[preset_value].CZero, CPlus1 = target1.m_SavedCursorsRoot.Gen5[preset_value].CPlusOne };
                            fs = cursors.FS;
                            break;
                        case "3":
                            fs = (int)GetParamNum("HostTxEQP2FullswingGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (fs > target.GetMax()) fs = (int)target.GetMax();
                    if (target.GetValue() != fs)
                    {
                        target.SetValue(fs);
                        return true;
                    }
                }
                return false;
            });
            this.Add(_HostTxEQP2FullswingFirmGen5);

            // Phase 2 firmware pre-cursor, selected by mode from the table, the saved entry or
            // HostTxEQP2PrecursorGen5.
            var param11 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PrecursorFirmGen5;
            ParamLong HostTxEQP2PrecursorFirmGen5 = new ParamLong(param11.Name, 0, 63);
            HostTxEQP2PrecursorFirmGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, param11.RemoteComannd);
            HostTxEQP2PrecursorFirmGen5.SetEnable(false);
            HostTxEQP2PrecursorFirmGen5.SetIgnoreDecode(true);
            HostTxEQP2PrecursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "HostTxEQP2PresetGen5" || k == "HostTxEQP2PrecursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("HostTxEQP2PresetGen5").ToString());
                    int cMinusOne = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            cMinusOne = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].CMinus1;
                            break;
                        case "2":
                            cMinusOne = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CMinusOne;
                            break;
                        case "3":
                            cMinusOne = (int)GetParamNum("HostTxEQP2PrecursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != cMinusOne)
                    {
                        target.SetValue(cMinusOne);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxEQP2PrecursorFirmGen5);
            var dmacEQP2PresPblock = new DirectModuleAccess_XItem(param11.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacEQP2PresPblock.StripDataIF = true;
            // Linked for ModType.DRIVER_ONLY_GEN5 only, matching its SCPI format.
            HostTxEQP2PrecursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacEQP2PresPblock);

            // Phase 2 firmware main cursor. In mode "3" it copies HostTxEQP2CursorGen5, the
            // floored C0 computed by HostEQC0.
            var param12 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2CursorFirmGen5;
            ParamLong HostTxEQP2CursorFirmGen5 = new ParamLong(param12.Name, 24, 63);
            HostTxEQP2CursorFirmGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, param12.RemoteComannd);
            HostTxEQP2CursorFirmGen5.SetEnable(false);
            HostTxEQP2CursorFirmGen5.SetIgnoreDecode(true);
            HostTxEQP2CursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "HostTxEQP2PresetGen5" || k == "HostTxEQP2CursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("HostTxEQP2PresetGen5").ToString());
                    int c0 = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            c0 = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].C0;
                            break;
                        case "2":
                            c0 = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CZero;
                            break;
                        case "3":
                            c0 = (int)GetParamNum("HostTxEQP2CursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != c0)
                    {
                        target.SetValue(c0);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxEQP2CursorFirmGen5);
            var dmacEQP2CursorblocK = new DirectModuleAccess_XItem(param12.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacEQP2CursorblocK.StripDataIF = true;
            HostTxEQP2CursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacEQP2CursorblocK);

            // Phase 2 firmware post-cursor, selected by mode from CPlus1, the saved CPlusOne or
            // HostTxEQP2PostcursorGen5.
            var param13 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.HostTxEQP2PostcursorFirmGen5;
            ParamLong HostTxEQP2PostCursorFirmGen5 = new ParamLong(param13.Name, 0, 63);
            HostTxEQP2PostCursorFirmGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, param13.RemoteComannd);
            HostTxEQP2PostCursorFirmGen5.SetEnable(false);
            HostTxEQP2PostCursorFirmGen5.SetIgnoreDecode(true);
            HostTxEQP2PostCursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "HostTxEQP2PresetGen5" || k == "HostTxEQP2PostcursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("HostTxEQP2PresetGen5").ToString());
                    int cPlusOne = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            cPlusOne = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].CPlus1;
                            break;
                        case "2":
                            cPlusOne = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CPlusOne;
                            break;
                        case "3":
                            cPlusOne = (int)GetParamNum("HostTxEQP2PostcursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != cPlusOne)
                    {
                        target.SetValue(cPlusOne);
                        return true;
                    }
                }
                return false;
            });
            this.Add(HostTxEQP2PostCursorFirmGen5);
            var dmacEQP2PostCuroblock = new DirectModuleAccess_XItem(param13.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacEQP2PostCuroblock.StripDataIF = true;
            HostTxEQP2PostCursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacEQP2PostCuroblock);

            {
                // Phase 3 DUT behaviour selector, with the items "Increment" and "Change Preset".
                // It is enabled only when SkpRecoveryEqPh2_3G5 is "0" and the mode is not "3".
                var DUTUseEQP3PresetGen5 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUseEQP3PresetGen5;
                var _DUTUseEQP3PresetGen5 = new ParamEnum(DUTUseEQP3PresetGen5.Name, 0);
                _DUTUseEQP3PresetGen5.AddItem("Increment", "0");
                _DUTUseEQP3PresetGen5.AddItem("Change Preset", "1");
                _DUTUseEQP3PresetGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, DUTUseEQP3PresetGen5.RemoteComannd);
                _DUTUseEQP3PresetGen5.SetDependentParamChanged((pb, m, k, t) =>
                {
                    if (m == "TrainPCIeSettingLinkGen5")
                    {
                        if (k == "SkpRecoveryEqPh2_3G5" || k == "DUTUsePresetGen5")
                        {
                            bool enable;
                            if ((Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0") &&
                                (Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() != "3"))
                            {
                                enable = true;
                            }
                            else
                            {
                                enable = false;
                            }
                            string disp;
                            // In mode "3" the text is forced to "1"; in any other mode the current
                            // text is kept. For example, a change from mode "2" to mode "3" with
                            // the text at "0" sets it to "1" and disables the selector.
                            if (Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3")
                            {
                                disp = "1";
                            }
                            else
                            {
                                disp = pb.ToString();
                            }
                            // Enable is written before the text, and the method returns true if
                            // either of them differed.
                            if (pb.GetEnable() != enable || pb.ToString() != disp)
                            {
                                pb.SetEnable(enable);
                                pb.SetText(disp);
                                return true;
                            }
                        }
                    }
                    return false;
                });
                this.Add(_DUTUseEQP3PresetGen5);
                var dmacEqP3Pres = new DirectModuleAccess_XItem(DUTUseEQP3PresetGen5.CorbaKey, ToUIntAppParam, ToStringFirmParam);
                dmacEqP3Pres.StripDataIF = true;
                _DUTUseEQP3PresetGen5.SetDirectModuleSet(ModType.DRIVER_ONLY_GEN5, dmacEqP3Pres);
            }

            // Phase 3 DUT preset. It uses the same four-way test as the phase 2 Host preset, but
            // requires LinkLaneLinkLtssmUpstream to be "0", so the Host phase 2 fields and the DUT
            // phase 3 fields are never open at once through these callbacks.
            ParamEnum DUTTxEQP3PresetGen5 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PresetGen5, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(DUTTxEQP3PresetGen5);
            DUTTxEQP3PresetGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") ||
                    (m == "TrainPCIeSettingLinkGen5" && (k == "SkpRecoveryEqPh2_3G5" || k == "DUJLoxFVL1YrxrbeSux9" || k == "DUTUsePresetGen5")))
                {
                    bool enbl;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0" && Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0" &&
                        Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() != "3")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxEQP3PresetGen5);

            // Phase 3 DUT full swing, enabled under the mode "3" half of the upstream "0" test.
            ParamLong DUTEQFS = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3FullswingGen5, 24, 63, 12);
            DUTEQFS.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") ||
                    (m == "TrainPCIeSettingLinkGen5" && (k == "SkpRecoveryEqPh2_3G5" || k == "DUJLoxFVL1YrxrbeSux9" || k == "DUTUsePresetGen5")))
                {
                    bool enbl;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0" && Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0" &&
                        Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTEQFS);

            // Phase 3 DUT pre-cursor, with the same enable rule as the phase 3 full swing.
            ParamLong DUTEQPre = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PrecursorGen5, 0, 63);
            DUTEQPre.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") ||
                    (m == "TrainPCIeSettingLinkGen5" && (k == "SkpRecoveryEqPh2_3G5" || k == "DUJLoxFVL1YrxrbeSux9" || k == "DUTUsePresetGen5")))
                {
                    bool enbl;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0" && Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0" &&
                        Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTEQPre);

            // Phase 3 DUT main cursor. It only recomputes the floored C0 from the three phase 3
            // inputs.
            ParamLong DUTEQC0 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3CursorGen5, 24, 63);
            DUTEQC0.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5")
                {
                    if (k == "DUTTxEQP3FullswingGen5" || k == "DUTTxEQP3PrecursorGen5" || k == "DUTTxEQP3PostcursorGen5")
                    {
                        Model_TrainPCIe.FullSwingCursors param = new Model_TrainPCIe.FullSwingCursors { CMinus1 = (int)(GetParamNum("DUTTxEQP3PrecursorGen5").GetValue()), CPlus1 = (int)(GetParamNum("DUTTxEQP3PostcursorGen5").GetValue()), FS = (int)(GetParamNum("DUTTxEQP3FullswingGen5").GetValue()) };
                        int c0 = param.C0;
                        if (c0 < 0) c0 = 0;
                        ParamNum target = (ParamNum)pb;
                        if (target.GetValue() != c0)
                        {
                            target.SetValue(c0);
                            return true;
                        }
                    }
                }
                return false;
            });
            this.Add(DUTEQC0);

            // Phase 3 DUT post-cursor, with the mode "3" enable rule.
            ParamLong DUTEQCPlus1 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PostcursorGen5, 0, 63);
            DUTEQCPlus1.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") ||
                    (m == "TrainPCIeSettingLinkGen5" && (k == "SkpRecoveryEqPh2_3G5" || k == "DUJLoxFVL1YrxrbeSux9" || k == "DUTUsePresetGen5")))
                {
                    bool enbl;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0" && Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0" &&
                        Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "1" && Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() == "3")
                    {
                        enbl = true;
                    }
                    else
                    {
                        enbl = false;
                    }
                    if (pb.GetEnable() != enbl)
                    {
                        pb.SetEnable(enbl);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTEQCPlus1);

            // Phase 3 firmware preset. It reacts to and copies DUXQqFSV4PnsmvzUjq2 in modes "0" to
            // "2" and is forced to "7" in mode "3". Its SCPI format and direct link cover
            // ModType.DRIVER_ONLY_GEN5 only.
            var param14 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PresetFirmGen5;
            ParamEnum DUTTxEQP3PresetFirmGen5 = new ParamEnum(param14.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(DUTTxEQP3PresetFirmGen5);
            DUTTxEQP3PresetFirmGen5.SetEnable(false);
            DUTTxEQP3PresetFirmGen5.SetIgnoreDecode(true);
            DUTTxEQP3PresetFirmGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, param14.RemoteComannd);
            DUTTxEQP3PresetFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen5")
                {
                    if (k == "DUTUsePresetGen5" || k == "DUUOsPDB2BrdcbwUbq5")
                    {
                        string disp = string.Empty;
                        switch (GetParamEnum("DUTUsePresetGen5").ToString())
                        {
                            case "0":
                            case "1":
                            case "2":
                                {
                                    disp = GetParamEnum("DUUOsPDB2BrdcbwUbq5").ToString();
                                    break;
                                }
                            case "3":
                                {
                                    disp = "7";
                                    break;
                                }
                            default:
                                {
                                    return false;
                                }
                        }
                        if (pb.ToString() != disp)
                        {
                            pb.SetText(disp);
                            return true;
                        }
                    }
                }
                return false;
            });
            this.Add(DUTTxEQP3PresetFirmGen5);
            var dmacEQP3PreOutBox = new DirectModuleAccess_XItem(param14.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacEQP3PreOutBox.StripDataIF = true;
            DUTTxEQP3PresetFirmGen5.SetDirectModuleSet(ModType.DRIVER_ONLY_GEN5, dmacEQP3PreOutBox);

            // Phase 3 firmware full swing. It is computed only, clamped from above to GetMax, and
            // takes preset_value from DUXQqFSV4PnsmvzUjq2.
            ParamLong _DUTTxEQP3FullswingFirmGen5 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3FullswingFirmGen5, 24, 63);
            _DUTTxEQP3FullswingFirmGen5.SetEnable(false);
            _DUTTxEQP3FullswingFirmGen5.SetIgnoreDecode(true);
            _DUTTxEQP3FullswingFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "DUUOsPDB2BrdcbwUbq5" || k == "DUTTxEQP3FullswingGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    // DUXQqFSV4PnsmvzUjq2 must render as an integer text that indexes both tables,
                    // as with the other preset parameters.
                    int preset_value = int.Parse(GetParamEnum("DUUOsPDB2BrdcbwUbq5").ToString());
                    int fs = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            fs = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].FS;
                            break;
                        case "2":
                            var target1 = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor"));
                            var cursors = new Model_TrainPCIe.FullSwingCursors { CMinus1 = target1.m_SavedCursorsRoot.Gen5[preset_value].CMinusOne, C0 = target1.m_SavedCursorsRoot.Gen5[preset_value].CZero, CPlus1 = target1.m_SavedCursorsRoot.Gen5[preset_value].CPlusOne };
                            fs = cursors.FS;
                            break;
                        case "3":
                            fs = (int)GetParamNum("DUTTxEQP3FullswingGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (fs > target.GetMax()) fs = (int)target.GetMax();
                    if (target.GetValue() != fs)
                    {
                        target.SetValue(fs);
                        return true;
                    }
                }
                return false;
            });
            this.Add(_DUTTxEQP3FullswingFirmGen5);

            // Phase 3 firmware pre-cursor, selected by mode and indexed by DUXQqFSV4PnsmvzUjq2.
            var param15 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PrecursorFirmGen5;
            ParamLong DUTTxEQP3PrecursorFirmGen5 = new ParamLong(param15.Name, 0, 63);
            DUTTxEQP3PrecursorFirmGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, param15.RemoteComannd);
            DUTTxEQP3PrecursorFirmGen5.SetEnable(false);
            DUTTxEQP3PrecursorFirmGen5.SetIgnoreDecode(true);
            DUTTxEQP3PrecursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "DUUOsPDB2BrdcbwUbq5" || k == "DUTTxEQP3PrecursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("DUUOsPDB2BrdcbwUbq5").ToString());
                    int cMinusOne = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            cMinusOne = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].CMinus1;
                            break;
                        case "2":
                            cMinusOne = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CMinusOne;
                            break;
                        case "3":
                            cMinusOne = (int)GetParamNum("DUTTxEQP3PrecursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != cMinusOne)
                    {
                        target.SetValue(cMinusOne);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxEQP3PrecursorFirmGen5);
            var dmacEQP3Precobox = new DirectModuleAccess_XItem(param15.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmacEQP3Precobox.StripDataIF = true;
            DUTTxEQP3PrecursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmacEQP3Precobox);

            var param16 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3CursorFirmGen5;
            ParamLong DUTTxEQP3CursorFirmGen5 = new ParamLong(param16.Name, 24, 63);
            DUTTxEQP3CursorFirmGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, param16.RemoteComannd);
            DUTTxEQP3CursorFirmGen5.SetEnable(false);
            DUTTxEQP3CursorFirmGen5.SetIgnoreDecode(true);
            DUTTxEQP3CursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                // The key test and the lookup below both use
                // TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3CursorGen5.Name, while the
                // sibling callbacks use string literals. Both forms must name the parameter that
                // DUTEQC0 registers.
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "DUUOsPDB2BrdcbwUbq5" || k == TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3CursorGen5.Name)) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("DUUOsPDB2BrdcbwUbq5").ToString());
                    int c0 = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            c0 = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].C0;
                            break;
                        case "2":
                            c0 = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CZero;
                            break;
                        case "3":
                            c0 = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3CursorGen5.Name).GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != c0)
                    {
                        target.SetValue(c0);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxEQP3CursorFirmGen5);
            var dmaEQP3Cursblock = new DirectModuleAccess_XItem(param16.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmaEQP3Cursblock.StripDataIF = true;
            DUTTxEQP3CursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmaEQP3Cursblock);

            // Phase 3 firmware post-cursor, selected by mode from CPlus1, the saved CPlusOne or
            // DUTTxEQP3PostcursorGen5.
            var param17 = TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTTxEQP3PostcursorFirmGen5;
            ParamLong DUTTxEQP3PostcursorFirmGen5 = new ParamLong(param17.Name, 0, 63);
            DUTTxEQP3PostcursorFirmGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.NORMAL_SET_SCPI, ModType.DRIVER_ONLY_GEN5, param17.RemoteComannd);
            DUTTxEQP3PostcursorFirmGen5.SetEnable(false);
            DUTTxEQP3PostcursorFirmGen5.SetIgnoreDecode(true);
            DUTTxEQP3PostcursorFirmGen5.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen5" && (k == "DUTUsePresetGen5" || k == "DUUOsPDB2BrdcbwUbq5" || k == "DUTTxEQP3PostcursorGen5")) ||
                    (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen5"))
                {
                    int preset_value = int.Parse(GetParamEnum("DUUOsPDB2BrdcbwUbq5").ToString());
                    int cPlusOne = 0;
                    switch (GetParamEnum("DUTUsePresetGen5").ToString())
                    {
                        case "0":
                        case "1":
                            cPlusOne = Model_TrainPCIe.PCIeP0_P10CursorTable[preset_value].CPlus1;
                            break;
                        case "2":
                            cPlusOne = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen5[preset_value].CPlusOne;
                            break;
                        case "3":
                            cPlusOne = (int)GetParamNum("DUTTxEQP3PostcursorGen5").GetValue();
                            break;
                        default:
                            return false;
                    }
                    ParamNum target = (ParamNum)pb;
                    if (target.GetValue() != cPlusOne)
                    {
                        target.SetValue(cPlusOne);
                        return true;
                    }
                }
                return false;
            });
            this.Add(DUTTxEQP3PostcursorFirmGen5);
            var dmaEQP3CurboBlock = new DirectModuleAccess_XItem(param17.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            dmaEQP3CurboBlock.StripDataIF = true;
            DUTTxEQP3PostcursorFirmGen5.SetDirectModuleAccess(ModType.DRIVER_ONLY_GEN5, dmaEQP3CurboBlock);
            #endregion

            #region 評価結果
            // Evaluation-result parameters: plain values with no callbacks, SCPI formats or
            // direct-module links. Both use selectors offer three items, with no item carrying
            // "0".
            ParamEnum UsePresetRxLeqGen5 = new ParamEnum("UsePresetRxLeqGen5", 1);
            UsePresetRxLeqGen5.AddItem("Cursor", "1");
            UsePresetRxLeqGen5.AddItem("Preset", "2");
            UsePresetRxLeqGen5.AddItem("Saved Cursor", "3");
            this.Add(UsePresetRxLeqGen5);

            ParamEnum StartingPresetRxLeqGen5 = new ParamEnum("StartingPresetRxLeqGen5", 5);
            // These preset enums are filled by _addItemForPreset0to10 rather than the AddNumber
            // variant used for the link-training presets.
            Model_TrainPCIe._addItemForPreset0to10(StartingPresetRxLeqGen5);
            this.Add(StartingPresetRxLeqGen5);

            ParamEnum PresetHintTxRxLeqGen5 = new ParamEnum("PresetHintTxRxLeqGen5", 8);
            Model_TrainPCIe._addItemForPreset0to10(PresetHintTxRxLeqGen5);
            this.Add(PresetHintTxRxLeqGen5);

            ParamEnum ChangePresetRxLeqGen5 = new ParamEnum("ChangePresetRxLeqGen5", 8);
            Model_TrainPCIe._addItemForPreset0to10(ChangePresetRxLeqGen5);
            this.Add(ChangePresetRxLeqGen5);

            ParamEnum StartingPresetInitTxLeqGen5 = new ParamEnum("StartingPresetInitTxLeqGen5", 5);
            Model_TrainPCIe._addItemForPreset0to10(StartingPresetInitTxLeqGen5);
            this.Add(StartingPresetInitTxLeqGen5);

            ParamEnum PresetHintTxInitTxLeqGen5 = new ParamEnum("PresetHintTxInitTxLeqGen5", 0);
            Model_TrainPCIe._addItemForPreset0to10(PresetHintTxInitTxLeqGen5);
            this.Add(PresetHintTxInitTxLeqGen5);

            ParamEnum UsePresetTxLeqResponseGen5 = new ParamEnum("UsePresetTxLeqResponseGen5", 1);
            UsePresetTxLeqResponseGen5.AddItem("Cursor", "1");
            UsePresetTxLeqResponseGen5.AddItem("Preset", "2");
            UsePresetTxLeqResponseGen5.AddItem("Saved Cursor", "3");
            this.Add(UsePresetTxLeqResponseGen5);

            ParamEnum StartingPresetTxLeqResponseGen5 = new ParamEnum("StartingPresetTxLeqResponseGen5", 5);
            Model_TrainPCIe._addItemForPreset0to10(StartingPresetTxLeqResponseGen5);
            this.Add(StartingPresetTxLeqResponseGen5);

            ParamEnum PresetHintTxTxLeqResponseGen5 = new ParamEnum("PresetHintTxTxLeqResponseGen5", 4);
            Model_TrainPCIe._addItemForPreset0to10(PresetHintTxTxLeqResponseGen5);
            this.Add(PresetHintTxTxLeqResponseGen5);

            ParamEnum ChangePresetTxLeqResponseGen5 = new ParamEnum("ChangePresetTxLeqResponseGen5", 0);
            Model_TrainPCIe._addItemForPreset0to10(ChangePresetTxLeqResponseGen5);
            this.Add(ChangePresetTxLeqResponseGen5);

            // CTLE value whose enable state is set only by SyncWithUnit and
            // SetEnableForLoopbackActive, both gated on the Xtalk or Xtalk2 module option.
            ParamDouble SetCTLEValueGen5 = new ParamDouble("SetCTLEValueGen5", -3.0, 0.0, -12, 1, 0.1);
            this.Add(SetCTLEValueGen5);
            #endregion

        }

        /// <summary>
        /// After the base sync, replays the two mode selectors so the callbacks keyed on them
        /// recompute enable states and Firm values for the values that came from the unit.
        /// </summary>
        public override void SyncWithUnit()
        {
            base.SyncWithUnit();
            // The current text is saved, cleared without running dependencies, and then set again
            // with SetText, so the value being applied differs from the current one. For example,
            // a synced mode "3" is cleared and set back to "3", which reopens the mode "3" fields
            // and closes the presets.
            string current = GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUsePresetGen5.Name).ToString();
            GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUsePresetGen5.Name).SetTextWithoutDependency(string.Empty);
            GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUsePresetGen5.Name).SetText(current);

            // Replayed after the mode selector, so the text read here is the one left after the
            // mode replay; in mode "3" that is the "1" its callback forces.
            current = GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUseEQP3PresetGen5.Name).ToString();
            GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUseEQP3PresetGen5.Name).SetTextWithoutDependency(string.Empty);
            GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen5.DUTUseEQP3PresetGen5.Name).SetText(current);

            // Enabled only if the module manager reports the Xtalk or Xtalk2 option. Without
            // either option, every sync disables the field.
            GetParamNum("SetCTLEValueGen5").SetEnable(Models.ModuleManager.checkSiEdModuleOption((int)ModOption.Xtalk) || Models.ModuleManager.checkSiEdModuleOption((int)ModOption.Xtalk2));
        }
        /// <summary>
        /// Applies a global on/off, but only to the fields the current state makes relevant. Fields
        /// outside the active branch keep their existing enable state. Every state is read as text
        /// through Models.GetParam.
        /// </summary>
        public void SetEnableForLinkTraining(bool enbl)
        {
            Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").SetEnable(enbl);
            // Outside mode "3" only the two presets are toggled. In mode "3" the four pre- and
            // post-cursor fields are toggled, plus the full swing of one side: DUT when upstream
            // is "0", Host otherwise. The main cursor fields are never toggled here.
            if (Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() != "3")
            {
                Models.GetParam("TrainPCIeSettingLinkGen5", "HostTxPresetGen5").SetEnable(enbl);
                Models.GetParam("TrainPCIeSettingLinkGen5", "DUTTxPresetGen5").SetEnable(enbl);
            }
            else
            {
                if (Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0")
                {
                    Models.GetParam("TrainPCIeSettingLinkGen5", "DUTTxFullswingGen5").SetEnable(enbl);
                }
                else
                {
                    Models.GetParam("TrainPCIeSettingLinkGen5", "HostTxFullswingGen5").SetEnable(enbl);
                }
                Models.GetParam("TrainPCIeSettingLinkGen5", "HostTxPrecursorGen5").SetEnable(enbl);
                Models.GetParam("TrainPCIeSettingLinkGen5", "HostTxPostcursorGen5").SetEnable(enbl);
                Models.GetParam("TrainPCIeSettingLinkGen5", "DUTTxPrecursorGen5").SetEnable(enbl);
                Models.GetParam("TrainPCIeSettingLinkGen5", "DUTTxPostcursorGen5").SetEnable(enbl);
            }
            Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").SetEnable(enbl);
            // With Skip at "0", DUXMcmWQK4WnzatmUbj5 is toggled only outside mode "3". When
            // DUXMcmWQK4WnzatmUbj5 is "0", TriNyfUbrhtxwsHyPf3J3 and
            // EqualizationPhase2TimesGen5Root are toggled as well.
            if (Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0")
            {
                if (Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() != "3")
                {
                    Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").SetEnable(enbl);
                }
                if (Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "0")
                {
                    Models.GetParam("TrainPCIeSettingLinkGen5", "TrpTaiVcggdevmTrWs5H2").SetEnable(enbl);
                    Models.GetParam("TrainPCIeSettingLinkGen5", "EqualizationPhase2TimesGen5Root").SetEnable(enbl);
                }
            }
            if (Models.GetParam("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5").ToString() == "0" && Models.GetParam("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9").ToString() == "1")
            {
                // enbl1 applies to the Host phase 2 fields and holds only when upstream is "1".
                // enbl2 applies to the DUT phase 3 fields and holds only when upstream is "0". A
                // call with true still writes false to the other side. For example, with enbl true
                // and upstream "0", enbl1 is false and enbl2 is true.
                bool enbl1 = enbl && Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1";
                bool enbl2 = enbl && Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0";
                if (Models.GetParam("TrainPCIeSettingLinkGen5", "DUTUsePresetGen5").ToString() != "3")
                {
                    Models.GetParam("TrainPCIeSettingLinkGen5", "HostTxEQP2PresetGen5").SetEnable(enbl1);
                    // In preset mode, the DUT phase 3 field toggled here is DUXQqFSV4PnsmvzUjq2.
                    Models.GetParam("TrainPCIeSettingLinkGen5", "DUUOsPDB2BrdcbwUbq5").SetEnable(enbl2);
                }
                else
                {
                    Models.GetParam("TrainPCIeSettingLinkGen5", "HostTxEQP2FullswingGen5").SetEnable(enbl1);
                    Models.GetParam("TrainPCIeSettingLinkGen5", "HostTxEQP2PrecursorGen5").SetEnable(enbl1);
                    Models.GetParam("TrainPCIeSettingLinkGen5", "HostTxEQP2PostcursorGen5").SetEnable(enbl1);
                    Models.GetParam("TrainPCIeSettingLinkGen5", "DUTTxEQP3FullswingGen5").SetEnable(enbl2);
                    Models.GetParam("TrainPCIeSettingLinkGen5", "DUTTxEQP3PrecursorGen5").SetEnable(enbl2);
                    Models.GetParam("TrainPCIeSettingLinkGen5", "DUTTxEQP3PostcursorGen5").SetEnable(enbl2);
                }
            }
            // Ends with the CTLE value, so a single call covers it as well.
            SetEnableForLoopbackActive(enbl);
        }
        /// <summary>
        /// Toggles SetCTLEValueGen5 only when the Xtalk or Xtalk2 option is present. Without either
        /// option the field keeps the disabled state that SyncWithUnit gave it.
        /// </summary>
        public void SetEnableForLoopbackActive(bool enbl)
        {
            if (Models.ModuleManager.checkSiEdModuleOption((int)ModOption.Xtalk) || Models.ModuleManager.checkSiEdModuleOption((int)ModOption.Xtalk2))
            {
                GetParamNum("SetCTLEValueGen5").SetEnable(enbl);
            }
        }
    }
}

/*
 * Builds one model that holds host and DUT transmitter preset and cursor parameters, firmware-side
 * copies of them, equalization phase 2/3 settings, LEQ preset choices and a CTLE value. Nearly all
 * of the work happens in the constructor. Each parameter is created, given an item list or numeric
 * limits, optionally bound to an SCPI set format and a direct module access item for
 * LinkGen3Module and/or LinkGen4Dl1Module, given a dependency callback, and added. The callbacks
 * form the runtime logic: the text of DUTUsePresetGen3 chooses whether firm values come from the
 * preset table, saved cursors or editable cursor parameters, and it also flips which editable
 * parameters are enabled. SyncWithUnit re-applies the two selector values after the base sync so
 * those callbacks run again, and SetEnableForLinkTraining repeats the same enable rules in bulk
 * before handing the CTLE parameter to SetEnableForLoopbackActive.
 */
using System;
using Framework;
using Framework.Param;
using Framework.SqaAccess;
using static TrainPCIe.Model.TrainPCIeParameter;

namespace TrainPCIe.Model
{
    /// <summary>
    /// Callbacks reach this model's parameters in three ways: GetParamEnum/GetParamNum on this
    /// instance, Models.GetParam with the literal model name "TrainPCIeSettingLinkGen3", and
    /// Models.GetParamEnum with GetModelName(). All three must resolve to this instance, or the
    /// enable and value rules read parameters from some other model.
    /// </summary>
    class Model_TrainPCIeSettingLinkGen3 : ModelBase
    {
        /// <summary>
        /// Unit-to-text converter shared by every direct module access item except the
        /// DUTUsePresetGen3 one. The uint goes through an int cast before formatting, so in the
        /// default unchecked context a unit value above int.MaxValue shows as negative text, e.g.
        /// 4294967295 becomes "-1".
        /// </summary>
        Func<uint, string> ToStringFirmParam = value => ((int)value).ToString();
        /// <summary>
        /// Text-to-unit converter that pairs with ToStringFirmParam. uint.Parse accepts only
        /// unsigned digits: empty or non-numeric text throws FormatException, and text such as "-1"
        /// throws OverflowException. No value is sent in either case.
        /// </summary>
        Func<string, uint> ToUIntAppParam = value => uint.Parse(value);


        /// <summary>
        /// The base receives both ToUnit and FromUnit sync flags plus the caller's key. Callbacks
        /// registered here run only later, when parameters change, so a callback can look up by
        /// name a parameter that is added further down the constructor.
        /// </summary>
        public Model_TrainPCIeSettingLinkGen3(string key) 
            : base(true, SyncType.ToUnit | SyncType.FromUnit, key)
        {
            // One delegate variable is reused for four cursor-derivation callbacks. Each
            // SetDependentParamChanged call receives the delegate value current at that moment, so
            // reassigning the variable for a later group does not change callbacks that were
            // already registered.
            ParamBase.DependentParamChanged callBackCursorChange;

            // ***** ***** command params ***** ***** ***** ***** ***** ***** //

            // HostRxPresetHintGen3
            FirmId paraminfo = TrainPCIeSettingLinkGen3.HostRxPresetHintGen3;
            // paraminfo holds the descriptor whose Name, RemoteComannd and CorbaKey feed the
            // parameter, its SCPI format and its direct access item. It is reassigned before every
            // block that reads it. A new block that uses it must reassign it first, or it would
            // silently reuse the previous descriptor's command and key.
            ParamEnum p_HostRxPresetHintGen3 = new ParamEnum(paraminfo.Name, 0);
            // Fills the item list from a shared helper in Model_TrainPCIe. DUTRxPresetHintGen3
            // uses the same helper, so both hint parameters always offer the same choices.
            Model_TrainPCIe._addItemForPresetHint6to12dBAddNumber(p_HostRxPresetHintGen3);
            // One remote command is registered for both module types. Setting this parameter
            // therefore emits the same all-channels-in-one command whichever of the two modules is
            // present.
            p_HostRxPresetHintGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            // Enable rule shared by the preset-type parameters: enabled whenever the new
            // DUTUsePresetGen3 text t is anything other than "3". Switching the selector to "3"
            // disables this parameter, and switching to "0", "1" or "2" enables it again. The
            // callback reports true only when the enable state actually flips, and it ignores
            // changes to every other parameter.
            p_HostRxPresetHintGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3")
                {
                    var newEnbl = (t != "3");
                    if (pb.GetEnable() != newEnbl)
                    {
                        pb.SetEnable(newEnbl);
                        return true;
                    }
                }
                return false;
            });
            Add(p_HostRxPresetHintGen3);

            // A single access item is registered for both module types. Any property set on it,
            // such as StripDataIF, therefore applies to LinkGen3Module and LinkGen4Dl1Module
            // alike.
            var p_HostRxPresetHintGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_HostRxPresetHintGen3_ptd.StripDataIF = true;
            p_HostRxPresetHintGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_HostRxPresetHintGen3_ptd);
            p_HostRxPresetHintGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_HostRxPresetHintGen3_ptd);

            //HostTxPresetGen3
            var p_HostTxPresetGen3 = new ParamEnum(TrainPCIeSettingLinkGen3.HostTxPresetGen3, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(p_HostTxPresetGen3);
            // Runs when this parameter's own text changes. The new preset text t is copied into
            // TrainPCIePPGCursorOutput.PresetNumber only when OperationBitratePpg's text equals
            // SwitchRevForOptionWindow's text, LoopbackPresetEnable is "0" and
            // LinkLaneLinkLtssmUpstream is "0". The DUT counterpart requires "1" instead, so for
            // either of those two values just one of the two presets drives PresetNumber.
            p_HostTxPresetGen3.SetSelfDependentParamChanged((pb, t) =>
            {
                string op = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
                string sw = Models.GetParamEnum("TrainPCIe", "SwitchRevForOptionWindow").ToString();
                string loopPresetEnbl = Models.GetParamEnum("TrainPCIe", "LoopbackPresetEnable").ToString();
                if (op == sw && loopPresetEnbl == "0" && Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0")
                    Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber").SetText(t);
            });
            // Same enable rule as HostRxPresetHintGen3: disabled only while DUTUsePresetGen3 is
            // "3", and true is reported only when the enable state flips.
            p_HostTxPresetGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3")
                {
                    var newEnbl = (t != "3");
                    if (pb.GetEnable() != newEnbl)
                    {
                        pb.SetEnable(newEnbl);
                        return true;
                    }
                }
                return false;
            });
            Add(p_HostTxPresetGen3);

            //HostTxFullswingGen3
            var p_HostTxFullswingGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxFullswingGen3, 24, 63, 12, 1);
            // Reacts to either the selector or TrainPCIe.LinkLaneLinkLtssmUpstream. Because either
            // one can be the trigger, both current values are read again instead of using t. The
            // parameter is enabled only for selector "3" together with upstream "1". With upstream
            // "0" its text is forced to "24"; otherwise the existing text is kept. Example:
            // selector "3" and upstream "0" gives disabled with text 24.
            p_HostTxFullswingGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3") || (m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream"))
                {
                    bool _enb;
                    if (Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3" && Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1")
                        _enb = true;
                    else
                        _enb = false;
                    string _newVal;
                    if (Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0")
                        _newVal = "24";
                    else
                        _newVal = pb.ToString();

                    // Enable state and text are compared together, so one callback run applies
                    // both and reports true if either differed. If neither differed, nothing is
                    // written.
                    if (pb.GetEnable() != _enb || pb.ToString() != _newVal)
                    {
                        pb.SetEnable(_enb);
                        pb.SetText(_newVal);
                        return true;
                    }
                }
                return false;
            });
            Add(p_HostTxFullswingGen3);

            //HostTxPrecursorGen3
            var p_HostTxPrecursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxPrecursorGen3, 0, 63, 0, 1);
            // The opposite of the preset rule: the precursor is enabled exactly when the new
            // selector text is "3". This callback therefore never leaves preset selection and
            // precursor editing enabled together.
            p_HostTxPrecursorGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3")
                {
                    var newEnbl = (t == "3");
                    if (pb.GetEnable() != newEnbl)
                    {
                        pb.SetEnable(newEnbl);
                        return true;
                    }
                }
                return false;
            });
            Add(p_HostTxPrecursorGen3);

            //HostTxCursorGen3
            var p_HostTxCursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxCursorGen3, 24, 63, 0, 1);
            // Recomputes the main cursor whenever the host fullswing, precursor or postcursor
            // changes. The three current values are loaded into a FullSwingCursors and its C0 is
            // read. A negative result is written as 0. A selector change alone does not trigger
            // this callback.
            callBackCursorChange = (pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" 
                    && (k == "HostTxFullswingGen3" || k == "HostTxPrecursorGen3" || k == "HostTxPostcursorGen3"))
                {
                    Model_TrainPCIe.FullSwingCursors fsc = new Model_TrainPCIe.FullSwingCursors();
                    fsc.CMinus1 = (int)GetParamNum("HostTxPrecursorGen3").GetValue();
                    fsc.CPlus1 = (int)GetParamNum("HostTxPostcursorGen3").GetValue();
                    fsc.FS = (int)GetParamNum("HostTxFullswingGen3").GetValue();
                    int c0 = fsc.C0;

                    if (c0 < 0) c0 = 0;

                    var pn = pb as ParamNum;

                    // Writes only when the derived value differs from the stored one, so the
                    // callback reports true only for a real change.
                    if (pn.GetValue() != c0)
                    {
                        pn.SetValue(c0);
                        return true;
                    }
                }

                return false;
            };
            p_HostTxCursorGen3.SetDependentParamChanged(callBackCursorChange);
            Add(p_HostTxCursorGen3);

            //HostTxPostcursorGen3
            var p_HostTxPostcursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxPostcursorGen3, 0, 63, 0, 1);
            // Same enable rule as the host precursor: editable only in selector mode "3".
            p_HostTxPostcursorGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3")
                {
                    var newEnbl = (t == "3");
                    if (pb.GetEnable() != newEnbl)
                    {
                        pb.SetEnable(newEnbl);
                        return true;
                    }
                }
                return false;
            });
            Add(p_HostTxPostcursorGen3);

            //HostTxPresetFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.HostTxPresetFirmGen3;
            // First firm-side parameter of the host group. Firm parameters are disabled at
            // creation, and nothing in this class enables them, so their values come only from
            // their dependency callbacks and from the unit.
            var p_HostTxPresetFirmGen3 = new ParamEnum(paraminfo.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(p_HostTxPresetFirmGen3);
            // The firm preset registers the SCPI command for both modules; HostTxPresetGen3 itself
            // registers none.
            p_HostTxPresetFirmGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_HostTxPresetFirmGen3.SetEnable(false);
            p_HostTxPresetFirmGen3.SetIgnoreDecode(true);
            // Triggered by the selector or the host preset. For selector "0", "1" or "2" it copies
            // HostTxPresetGen3's text; for "3" it forces "7". Any other selector text returns
            // false without touching the value. Example: selector "2" with preset "4" gives firm
            // "4", and a later switch to "3" gives "7".
            p_HostTxPresetFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {

                if (m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxPresetGen3"))
                {
                    string sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                        case "2":
                            sv = GetParamEnum("HostTxPresetGen3").ToString();
                            break;
                        case "3":
                            sv = "7";
                            break;
                        default:
                            return false;
                    }

                    if (pb.ToString() != sv)
                    {
                        pb.SetText(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxPresetFirmGen3);

            // Firm preset access item, shared by both module types in the same way as the hint
            // parameter's item.
            var p_HostTxPresetFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_HostTxPresetFirmGen3_ptd.StripDataIF = true;
            p_HostTxPresetFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_HostTxPresetFirmGen3_ptd);
            p_HostTxPresetFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_HostTxPresetFirmGen3_ptd);

            //HostTxFullswingFirmGen3
            var p_HostTxFullswingFirmGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxFullswingFirmGen3, 24, 63, 0, 1);
            // This firm fullswing gets no SCPI format and no direct access item in this class,
            // unlike the firm preset, precursor, cursor and postcursor. Only its callback keeps it
            // current.
            p_HostTxFullswingFirmGen3.SetEnable(false);
            p_HostTxFullswingFirmGen3.SetIgnoreDecode(true);
            // Triggers: the selector, the host preset, the host fullswing, or
            // TrainPCIeSavedCursor's SavedCursorStrSetGen3. The value is chosen by selector text.
            // "0" or "1" take FS from PCIeP0_P10CursorTable at the preset index. "2" builds a
            // FullSwingCursors from the saved Gen3 entry at that index and reads its FS. "3"
            // copies HostTxFullswingGen3. Any other selector text returns false.
            p_HostTxFullswingFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxPresetGen3" || k == "HostTxFullswingGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    // The preset text is parsed before the switch, even for mode "3" where the
                    // index is not used. The preset text must therefore be an integer in every
                    // mode, or int.Parse throws. In modes "0"–"2" it must also lie within the
                    // range of the table or the saved array.
                    int pre = int.Parse(GetParamEnum("HostTxPresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].FS;
                            break;
                        case "2":
                            // The model registered as "TrainPCIeSavedCursor" must be a
                            // Model_TrainPCIeSavedCursor, otherwise the cast throws. All three
                            // saved cursors for the chosen preset index are copied so that FS can
                            // be read from them.
                            Model_TrainPCIeSavedCursor m_savedCursor = (Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor");
                            Model_TrainPCIe.FullSwingCursors fsc = new Model_TrainPCIe.FullSwingCursors();
                            fsc.CMinus1 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CMinusOne;
                            fsc.C0 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CZero;
                            fsc.CPlus1 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CPlusOne;
                            sv = fsc.FS;
                            break;
                        case "3":
                            sv = (int)GetParamNum("HostTxFullswingGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    // Only an upper bound is applied here: a computed value above the parameter's
                    // maximum is written as the maximum. Example: if the saved cursors yield 70
                    // and the maximum is 63, 63 is stored.
                    if (sv > tgt.GetMax())
                        sv = (int)tgt.GetMax();

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxFullswingFirmGen3);

            //HostTxPrecursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.HostTxPrecursorFirmGen3;
            var p_HostTxPrecursorFirmGen3 = new ParamLong(paraminfo.Name, 0, 63, 0, 1);
            p_HostTxPrecursorFirmGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_HostTxPrecursorFirmGen3.SetEnable(false);
            p_HostTxPrecursorFirmGen3.SetIgnoreDecode(true);
            // Same source selection as the firm fullswing, reading CMinus1 from the table,
            // CMinusOne from the saved entry, or HostTxPrecursorGen3 in mode "3". No clamp is
            // applied before writing.
            p_HostTxPrecursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxPresetGen3" || k == "HostTxPrecursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("HostTxPresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].CMinus1;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CMinusOne;
                            break;
                        case "3":
                            sv = (int)GetParamNum("HostTxPrecursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxPrecursorFirmGen3);

            // Precursor firm access item, registered for both module types.
            var p_HostTxPrecursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_HostTxPrecursorFirmGen3_ptd.StripDataIF = true;
            p_HostTxPrecursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_HostTxPrecursorFirmGen3_ptd);
            p_HostTxPrecursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_HostTxPrecursorFirmGen3_ptd);

            //HostTxCursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.HostTxCursorFirmGen3;
            var p_HostTxCursorFirmGen3 = new ParamLong(paraminfo.Name, 24, 63, 0, 1);
            p_HostTxCursorFirmGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_HostTxCursorFirmGen3.SetEnable(false);
            p_HostTxCursorFirmGen3.SetIgnoreDecode(true);
            // Same pattern as the firm precursor, using C0 from the table, CZero from the saved
            // entry, or HostTxCursorGen3. Its trigger list names the derived host cursor rather
            // than the three inputs that cursor is computed from.
            p_HostTxCursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxPresetGen3" || k == "HostTxCursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("HostTxPresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].C0;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CZero;
                            break;
                        case "3":
                            sv = (int)GetParamNum("HostTxCursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxCursorFirmGen3);

            // Cursor firm access item, registered for both module types.
            var p_HostTxCursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_HostTxCursorFirmGen3_ptd.StripDataIF = true;
            p_HostTxCursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_HostTxCursorFirmGen3_ptd);
            p_HostTxCursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_HostTxCursorFirmGen3_ptd);

            //HostTxPostcursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.HostTxPostcursorFirmGen3;
            var p_HostTxPostcursorFirmGen3 = new ParamLong(paraminfo.Name, 0, 63, 0, 1);
            p_HostTxPostcursorFirmGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_HostTxPostcursorFirmGen3.SetEnable(false);
            p_HostTxPostcursorFirmGen3.SetIgnoreDecode(true);
            // Same pattern again for the post-cursor: CPlus1 from the table, CPlusOne from the
            // saved entry, or HostTxPostcursorGen3 in mode "3".
            p_HostTxPostcursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxPresetGen3" || k == "HostTxPostcursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("HostTxPresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].CPlus1;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CPlusOne;
                            break;
                        case "3":
                            sv = (int)GetParamNum("HostTxPostcursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxPostcursorFirmGen3);

            // Postcursor firm access item, registered for both module types.
            var p_HostTxPostcursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_HostTxPostcursorFirmGen3_ptd.StripDataIF = true;
            p_HostTxPostcursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_HostTxPostcursorFirmGen3_ptd);
            p_HostTxPostcursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_HostTxPostcursorFirmGen3_ptd);

            //DUTUsePresetGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTUsePresetGen3;
            // Mode selector read by nearly every callback in this class. Its text is compared with
            // "0" to "3", and "3" is the mode in which the editable cursor parameters are enabled
            // and copied to the firm parameters. Four items are added, with second arguments "1",
            // "2", "3" and "0", and the constructor is given 1.
            var p_DUTUsePresetGen3 = new Framework.Param.ParamEnum(paraminfo.Name, 1);
            p_DUTUsePresetGen3.AddItem("Cursor", "1");
            p_DUTUsePresetGen3.AddItem("Preset", "2");
            p_DUTUsePresetGen3.AddItem("Saved Cursor", "3");
            p_DUTUsePresetGen3.AddItem("User Cursor", "0");
            // The selector's SCPI command is registered for both module types.
            p_DUTUsePresetGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            Add(p_DUTUsePresetGen3);

            // Custom converter pair for the selector. Text to unit: find the item whose ItemIndex
            // text equals the parameter's text and send its ScpiArg as a uint. Unit to text: find
            // the item whose ScpiArg equals the unit value and return its ItemIndex. Values are
            // translated through the item list rather than passed through, and a value with no
            // matching item has no fallback.
            var p_DUTUsePresetGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, 
                value =>
            {
                var vurletxt = p_DUTUsePresetGen3.GetItems().Find(item => (item.ItemIndex.ToString() == value)).ScpiArg.ToString();
                return uint.Parse(vurletxt);
            },
                value => p_DUTUsePresetGen3.GetItems().Find(item => (item.ScpiArg == value.ToString())).ItemIndex.ToString());
            p_DUTUsePresetGen3_ptd.StripDataIF = true;
            p_DUTUsePresetGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_DUTUsePresetGen3_ptd);
            p_DUTUsePresetGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTUsePresetGen3_ptd);

            //DUTRxPresetHintGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTRxPresetHintGen3;
            // DUT receive hint: same item helper, SCPI registration and enable rule as the host
            // hint.
            ParamEnum p_DUTRxPresetHintGen3 = new ParamEnum(paraminfo.Name, 0);
            Model_TrainPCIe._addItemForPresetHint6to12dBAddNumber(p_DUTRxPresetHintGen3);
            p_DUTRxPresetHintGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_DUTRxPresetHintGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3")
                {
                    var newEnbl = (t != "3");
                    if (pb.GetEnable() != newEnbl)
                    {
                        pb.SetEnable(newEnbl);
                        return true;
                    }
                }
                return false;
            });
            Add(p_DUTRxPresetHintGen3);

            var p_DUTRxPresetHintGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTRxPresetHintGen3_ptd.StripDataIF = true;
            p_DUTRxPresetHintGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_DUTRxPresetHintGen3_ptd);
            p_DUTRxPresetHintGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTRxPresetHintGen3_ptd);

            //DUTTxPresetGen3
            var p_DUTTxPresetGen3 = new ParamEnum(TrainPCIeSettingLinkGen3.DUTTxPresetGen3, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(p_DUTTxPresetGen3);
            // DUT counterpart of the host preset mirror. It copies to PresetNumber under the same
            // bitrate and loopback conditions, but only when LinkLaneLinkLtssmUpstream is "1".
            p_DUTTxPresetGen3.SetSelfDependentParamChanged((pb, t) =>
            {
                string op = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
                string sw = Models.GetParamEnum("TrainPCIe", "SwitchRevForOptionWindow").ToString();
                string loopPresetEnbl = Models.GetParamEnum("TrainPCIe", "LoopbackPresetEnable").ToString();
                if (op == sw && loopPresetEnbl == "0" && Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1")
                    Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber").SetText(t);
            });
            // Enabled unless the selector is "3", like the other preset parameters.
            p_DUTTxPresetGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3")
                {
                    var newEnbl = (t != "3");
                    if (pb.GetEnable() != newEnbl)
                    {
                        pb.SetEnable(newEnbl);
                        return true;
                    }
                }
                return false;
            });
            Add(p_DUTTxPresetGen3);

            //DUTTxFullswingGen3
            var p_DUTTxFullswingGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxFullswingGen3, 24, 63, 12, 1);
            // Mirror image of the host fullswing rule. The parameter is enabled only for selector
            // "3" with upstream "0", and upstream "1" forces its text to "24". For a given
            // upstream value of "0" or "1", at most one of the two fullswing parameters is
            // enabled.
            p_DUTTxFullswingGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3") || (m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream"))
                {
                    bool _enb;
                    if (Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3" && Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0")
                        _enb = true;
                    else
                        _enb = false;
                    string _newVal;
                    if (Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1")
                        _newVal = "24";
                    else
                        _newVal = pb.ToString();

                    if (pb.GetEnable() != _enb || pb.ToString() != _newVal)
                    {
                        pb.SetEnable(_enb);
                        pb.SetText(_newVal);
                        return true;
                    }
                }
                return false;
            });
            Add(p_DUTTxFullswingGen3);

            //DUTTxPrecursorGen3
            var p_DUTTxPrecursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxPrecursorGen3, 0, 63, 0, 1);
            // DUT precursor: editable only in selector mode "3".
            p_DUTTxPrecursorGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3")
                {
                    var newEnbl = (t == "3");
                    if (pb.GetEnable() != newEnbl)
                    {
                        pb.SetEnable(newEnbl);
                        return true;
                    }
                }
                return false;
            });
            Add(p_DUTTxPrecursorGen3);

            //DUTTxCursorGen3
            var p_DUTTxCursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxCursorGen3, 24, 63, 0, 1);
            // DUT cursor derivation, identical to the host one but reading the DUT fullswing,
            // precursor and postcursor. Negative results are stored as 0.
            callBackCursorChange = (pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3"
                    && (k == "DUTTxFullswingGen3" || k == "DUTTxPrecursorGen3" || k == "DUTTxPostcursorGen3"))
                {
                    Model_TrainPCIe.FullSwingCursors fsc = new Model_TrainPCIe.FullSwingCursors();
                    fsc.CMinus1 = (int)GetParamNum("DUTTxPrecursorGen3").GetValue();
                    fsc.CPlus1 = (int)GetParamNum("DUTTxPostcursorGen3").GetValue();
                    fsc.FS = (int)GetParamNum("DUTTxFullswingGen3").GetValue();
                    int c0 = fsc.C0;

                    if (c0 < 0) c0 = 0;

                    var pn = pb as ParamNum;

                    if (pn.GetValue() != c0)
                    {
                        pn.SetValue(c0);
                        return true;
                    }
                }

                return false;
            };
            p_DUTTxCursorGen3.SetDependentParamChanged(callBackCursorChange);
            Add(p_DUTTxCursorGen3);

            //DUTTxPostcursorGen3
            var p_DUTTxPostcursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxPostcursorGen3, 0, 63, 0, 1);
            // DUT postcursor: editable only in selector mode "3".
            p_DUTTxPostcursorGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && k == "DUTUsePresetGen3")
                {
                    var newEnbl = (t == "3");
                    if (pb.GetEnable() != newEnbl)
                    {
                        pb.SetEnable(newEnbl);
                        return true;
                    }
                }
                return false;
            });
            Add(p_DUTTxPostcursorGen3);

            //DUTTxPresetFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTTxPresetFirmGen3;
            // DUT firm preset. It copies DUTTxPresetGen3 in modes "0"–"2" and is forced to "7" in
            // mode "3", using the same SCPI and access setup as the host firm preset.
            var p_DUTTxPresetFirmGen3 = new ParamEnum(paraminfo.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(p_DUTTxPresetFirmGen3);
            p_DUTTxPresetFirmGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_DUTTxPresetFirmGen3.SetEnable(false);
            p_DUTTxPresetFirmGen3.SetIgnoreDecode(true);
            p_DUTTxPresetFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {

                if (m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUTTxPresetGen3"))
                {
                    string sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                        case "2":
                            sv = GetParamEnum("DUTTxPresetGen3").ToString();
                            break;
                        case "3":
                            sv = "7";
                            break;
                        default:
                            return false;
                    }

                    if (pb.ToString() != sv)
                    {
                        pb.SetText(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxPresetFirmGen3);

            var p_DUTTxPresetFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTTxPresetFirmGen3_ptd.StripDataIF = true;
            p_DUTTxPresetFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_DUTTxPresetFirmGen3_ptd);
            p_DUTTxPresetFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTTxPresetFirmGen3_ptd);

            //DUTTxFullswingFirmGen3
            var p_DUTTxFullswingFirmGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxFullswingFirmGen3, 24, 63, 0, 1);
            // Like the host firm fullswing, this one has no SCPI format or direct access item here
            // and is disabled from the start.
            p_DUTTxFullswingFirmGen3.SetEnable(false);
            p_DUTTxFullswingFirmGen3.SetIgnoreDecode(true);
            // Same three-way source selection and maximum clamp as the host firm fullswing. The
            // index comes from DUTTxPresetGen3, and in mode "3" the value comes from
            // DUTTxFullswingGen3.
            p_DUTTxFullswingFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUTTxPresetGen3" || k == "DUTTxFullswingGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    // DUTTxPresetGen3's text must parse as an integer in every mode, even mode
                    // "3", for the callback to complete.
                    int pre = int.Parse(GetParamEnum("DUTTxPresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].FS;
                            break;
                        case "2":
                            Model_TrainPCIeSavedCursor m_savedCursor = (Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor");
                            Model_TrainPCIe.FullSwingCursors fsc = new Model_TrainPCIe.FullSwingCursors();
                            fsc.CMinus1 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CMinusOne;
                            fsc.C0 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CZero;
                            fsc.CPlus1 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CPlusOne;
                            sv = fsc.FS;
                            break;
                        case "3":
                            sv = (int)GetParamNum("DUTTxFullswingGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (sv > tgt.GetMax())
                        sv = (int)tgt.GetMax();

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxFullswingFirmGen3);

            //DUTTxPrecursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTTxPrecursorFirmGen3;
            var p_DUTTxPrecursorFirmGen3 = new ParamLong(paraminfo.Name, 0, 63, 0, 1);
            p_DUTTxPrecursorFirmGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_DUTTxPrecursorFirmGen3.SetEnable(false);
            p_DUTTxPrecursorFirmGen3.SetIgnoreDecode(true);
            // DUT firm precursor: pre-cursor from the table, saved entry or DUTTxPrecursorGen3,
            // depending on the selector.
            p_DUTTxPrecursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUTTxPresetGen3" || k == "DUTTxPrecursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("DUTTxPresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].CMinus1;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CMinusOne;
                            break;
                        case "3":
                            sv = (int)GetParamNum("DUTTxPrecursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxPrecursorFirmGen3);

            var p_DUTTxPrecursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTTxPrecursorFirmGen3_ptd.StripDataIF = true;
            p_DUTTxPrecursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_DUTTxPrecursorFirmGen3_ptd);
            p_DUTTxPrecursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTTxPrecursorFirmGen3_ptd);

            //DUTTxCursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTTxCursorFirmGen3;
            var p_DUTTxCursorFirmGen3 = new ParamLong(paraminfo.Name, 24, 63, 0, 1);
            p_DUTTxCursorFirmGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_DUTTxCursorFirmGen3.SetEnable(false);
            p_DUTTxCursorFirmGen3.SetIgnoreDecode(true);
            // DUT firm cursor: main cursor from the table, saved entry or the derived
            // DUTTxCursorGen3, depending on the selector.
            p_DUTTxCursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUTTxPresetGen3" || k == "DUTTxCursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("DUTTxPresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].C0;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CZero;
                            break;
                        case "3":
                            sv = (int)GetParamNum("DUTTxCursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxCursorFirmGen3);

            var p_DUTTxCursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTTxCursorFirmGen3_ptd.StripDataIF = true;
            p_DUTTxCursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_DUTTxCursorFirmGen3_ptd);
            p_DUTTxCursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTTxCursorFirmGen3_ptd);

            //DUTTxPostcursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTTxPostcursorFirmGen3;
            var p_DUTTxPostcursorFirmGen3 = new ParamLong(paraminfo.Name, 0, 63, 0, 1);
            p_DUTTxPostcursorFirmGen3.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen3Module, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_DUTTxPostcursorFirmGen3.SetEnable(false);
            p_DUTTxPostcursorFirmGen3.SetIgnoreDecode(true);
            // DUT firm postcursor: post-cursor from the table, saved entry or DUTTxPostcursorGen3,
            // depending on the selector.
            p_DUTTxPostcursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUTTxPresetGen3" || k == "DUTTxPostcursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("DUTTxPresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].CPlus1;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CPlusOne;
                            break;
                        case "3":
                            sv = (int)GetParamNum("DUTTxPostcursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxPostcursorFirmGen3);

            var p_DUTTxPostcursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTTxPostcursorFirmGen3_ptd.StripDataIF = true;
            p_DUTTxPostcursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen3Module, p_DUTTxPostcursorFirmGen3_ptd);
            p_DUTTxPostcursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTTxPostcursorFirmGen3_ptd);

            // SkpRecoveryEqPh2_3G3
            paraminfo = TrainPCIeSettingLinkGen3.SkpRecoveryEqPh2_3G3;
            // Two-choice enum with items "Try" → "0" and "Skip" → "1", created with 0. Several
            // enable rules below require its text to be "0".
            var p_SkpRecoveryEqPh2_3G3 = new ParamEnum(paraminfo.Name, (uint)0);
            p_SkpRecoveryEqPh2_3G3.AddItem("Try", "0");
            p_SkpRecoveryEqPh2_3G3.AddItem("Skip", "1");

            // Unlike the Link Gen3 presets, this parameter and the phase 2/3 settings after it
            // register their SCPI format and access only for LinkGen4Dl1Module.
            p_SkpRecoveryEqPh2_3G3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            Add(p_SkpRecoveryEqPh2_3G3);

            var p_SkpRecoveryEqPh2_3G3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_SkpRecoveryEqPh2_3G3_ptd.StripDataIF = true;
            p_SkpRecoveryEqPh2_3G3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_SkpRecoveryEqPh2_3G3_ptd);

            // TryCntRecoveryEqPh3G3
            paraminfo = TrainPCIeSettingLinkGen3.TryCntRecoveryEqPh3G3;
            // The numeric limits and step are passed to ParamULong; the callback below also writes
            // the text "2" to this parameter.
            var p_TryCntRecoveryEqPh3_G3 = new ParamULong(paraminfo.Name, 2, 12, 1, 1);

            p_TryCntRecoveryEqPh3_G3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            // Two branches. If SkpRecoveryEqPh2_3G3 changed while DUWRglPRO7AshimyRzy2 is "0", the
            // parameter is enabled exactly when the new text t is "0". If DUWRglPRO7AshimyRzy2
            // changed while SkpRecoveryEqPh2_3G3 is "0", it is enabled exactly when t is "0" and
            // its text is reset to "2". Each branch reports true whenever it runs, even if nothing
            // differed. Example: Skp "0", then DUWRglPRO7AshimyRzy2 set to "1", gives disabled
            // with text 2.
            p_TryCntRecoveryEqPh3_G3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3") && (k == "SkpRecoveryEqPh2_3G3") && Models.GetParamEnum(GetModelName(), "DUQBdfVHI3PvomnmIyn7").ToString() == "0")
                {
                    pb.SetEnable(t == "0" ? true : false);
                    return true;
                }
                if ((m == "TrainPCIeSettingLinkGen3") && (k == "DUQBdfVHI3PvomnmIyn7") && Models.GetParamEnum(GetModelName(), "SkpRecoveryEqPh2_3G3").ToString() == "0")
                {
                    pb.SetEnable(t == "0" ? true : false);
                    pb.SetText("2");
                    return true;
                }

                return false;
            });
            Add(p_TryCntRecoveryEqPh3_G3);
            var p_TryCntRecoveryEqPh3_G3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_TryCntRecoveryEqPh3_G3_ptd.StripDataIF = true;
            p_TryCntRecoveryEqPh3_G3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_TryCntRecoveryEqPh3_G3_ptd);

            // EqualizationPhase2TimesGen3
            paraminfo = TrainPCIeSettingLinkGen3.EqualizationPhase2TimesGen3Root;
            // Same limits and same two-branch callback as the try-count parameter above. In the
            // second branch the text is written before the enable state rather than after.
            var p_EqualizationPhase2Times_G3 = new ParamULong(paraminfo.Name, 2, 12, 1, 1);

            p_EqualizationPhase2Times_G3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_EqualizationPhase2Times_G3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3") && (k == "SkpRecoveryEqPh2_3G3") && Models.GetParamEnum(GetModelName(), "DUQBdfVHI3PvomnmIyn7").ToString() == "0")
                {
                    pb.SetEnable(t == "0" ? true : false);
                    return true;
                }
                if ((m == "TrainPCIeSettingLinkGen3") && (k == "DUQBdfVHI3PvomnmIyn7") && Models.GetParamEnum(GetModelName(), "SkpRecoveryEqPh2_3G3").ToString() == "0")
                {
                    pb.SetText("2");
                    pb.SetEnable(t == "0" ? true : false);
                    return true;
                }

                return false;
            });
            Add(p_EqualizationPhase2Times_G3);
            var p_EqualizationPhase2Times_G3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_EqualizationPhase2Times_G3_ptd.StripDataIF = true;
            // This access item is registered through SetDirectModuleSet rather than
            // SetDirectModuleAccess, as are the EQP2 firm preset and DUTUseEQP3PresetGen3.
            p_EqualizationPhase2Times_G3.SetDirectModuleSet((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_EqualizationPhase2Times_G3_ptd);


            //HostTxEQP2PresetGen3
            var p_HostTxEQP2PresetGen3 = new ParamEnum(TrainPCIeSettingLinkGen3.HostTxEQP2PresetGen3, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(p_HostTxEQP2PresetGen3);
            // Enable-only rule; the value is never changed. The parameter is enabled only when
            // upstream is "1", SkpRecoveryEqPh2_3G3 is "0", DUWRglPRO7AshimyRzy2 is "1" and the
            // selector is not "3". Every current value is re-read, so a change to any of the four
            // triggers gives the same result. If any one condition fails, the parameter is
            // disabled.
            p_HostTxEQP2PresetGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Phase2 equq preset
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") || (m == "TrainPCIeSettingLinkGen3" && (k == "SkpRecoveryEqPh2_3G3" || k == "DUQBdfVHI3PvomnmIyn7" || k == "DUTUsePresetGen3")))
                {
                    bool _enb;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1"
                            && Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
                            && Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "1"
                            && Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() != "3")
                        _enb = true;
                    else
                        _enb = false;

                    if (pb.GetEnable() != _enb)
                    {
                        pb.SetEnable(_enb);
                        return true;
                    }
                }
                return false;
            });
            Add(p_HostTxEQP2PresetGen3);

            //HostTxEQP2FullswingGen3
            var p_HostTxEQP2FullswingGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxEQP2FullswingGen3, 24, 63, 12, 1);
            // Same four conditions as the EQP2 preset, except the selector must be "3". With the
            // other three conditions met, exactly one of the EQP2 preset and the EQP2 cursor
            // parameters is enabled.
            p_HostTxEQP2FullswingGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Phase2 EqHint fs
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") || (m == "TrainPCIeSettingLinkGen3" && (k == "SkpRecoveryEqPh2_3G3" || k == "DUQBdfVHI3PvomnmIyn7" || k == "DUTUsePresetGen3")))
                {
                    bool _enb;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1"
                            && Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
                            && Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "1"
                            && Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3")
                        _enb = true;
                    else
                        _enb = false;

                    if (pb.GetEnable() != _enb)
                    {
                        pb.SetEnable(_enb);
                        return true;
                    }
                }
                return false;
            });
            Add(p_HostTxEQP2FullswingGen3);

            //HostTxEQP2PrecursorGen3
            var p_HostTxEQP2PrecursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxEQP2PrecursorGen3, 0, 63, 0, 1);
            // EQP2 precursor: same enable conditions as the EQP2 fullswing.
            p_HostTxEQP2PrecursorGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Phase2 EqHint pre
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") || (m == "TrainPCIeSettingLinkGen3" && (k == "SkpRecoveryEqPh2_3G3" || k == "DUQBdfVHI3PvomnmIyn7" || k == "DUTUsePresetGen3")))
                {
                    bool _enb;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "1"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3")
                        _enb = true;
                    else
                        _enb = false;

                    if (pb.GetEnable() != _enb)
                    {
                        pb.SetEnable(_enb);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxEQP2PrecursorGen3);

            //HostTxEQP2CursorGen3
            var p_HostTxEQP2CursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxEQP2CursorGen3, 24, 63, 0, 1);
            // EQP2 cursor derivation, identical in method to the main host derivation:
            // FullSwingCursors from the EQP2 fullswing, precursor and postcursor, with a negative
            // C0 stored as 0.
            callBackCursorChange = (pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3"
                    && (k == "HostTxEQP2FullswingGen3" || k == "HostTxEQP2PrecursorGen3" || k == "HostTxEQP2PostcursorGen3"))
                {
                    Model_TrainPCIe.FullSwingCursors fsc = new Model_TrainPCIe.FullSwingCursors();
                    fsc.CMinus1 = (int)GetParamNum("HostTxEQP2PrecursorGen3").GetValue();
                    fsc.CPlus1 = (int)GetParamNum("HostTxEQP2PostcursorGen3").GetValue();
                    fsc.FS = (int)GetParamNum("HostTxEQP2FullswingGen3").GetValue();
                    int c0 = fsc.C0;

                    if (c0 < 0) c0 = 0;

                    var pn = pb as ParamNum;

                    if (pn.GetValue() != c0)
                    {
                        pn.SetValue(c0);
                        return true;
                    }
                }

                return false;
            };
            p_HostTxEQP2CursorGen3.SetDependentParamChanged(callBackCursorChange);
            Add(p_HostTxEQP2CursorGen3);

            //HostTxEQP2PostcursorGen3
            var p_HostTxEQP2PostcursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxEQP2PostcursorGen3, 0, 63, 0, 1);
            // EQP2 postcursor: same enable conditions as the EQP2 fullswing.
            p_HostTxEQP2PostcursorGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Phase2 EqHint post
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") || (m == "TrainPCIeSettingLinkGen3" && (k == "SkpRecoveryEqPh2_3G3" || k == "DUQBdfVHI3PvomnmIyn7" || k == "DUTUsePresetGen3")))
                {
                    bool _enb;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "1"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3")
                        _enb = true;
                    else
                        _enb = false;

                    if (pb.GetEnable() != _enb)
                    {
                        pb.SetEnable(_enb);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxEQP2PostcursorGen3);

            //HostTxEQP2PresetFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.HostTxEQP2PresetFirmGen3;
            // EQP2 firm preset. Its SCPI format is for LinkGen4Dl1Module only. It starts disabled
            // and is written only by its callback.
            var p_HostTxEQP2PresetFirmGen3 = new ParamEnum(paraminfo.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(p_HostTxEQP2PresetFirmGen3);
            p_HostTxEQP2PresetFirmGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_HostTxEQP2PresetFirmGen3.SetEnable(false);
            p_HostTxEQP2PresetFirmGen3.SetIgnoreDecode(true);
            // Copies HostTxEQP2PresetGen3 in selector modes "0"–"2" and forces "7" in mode "3".
            // Unknown selector text leaves the value alone and returns false.
            p_HostTxEQP2PresetFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxEQP2PresetGen3"))
                {
                    string sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                        case "2":
                            sv = GetParamEnum("HostTxEQP2PresetGen3").ToString();
                            break;
                        case "3":
                            sv = "7";
                            break;
                        default:
                            return false;
                    }

                    if (pb.ToString() != sv)
                    {
                        pb.SetText(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxEQP2PresetFirmGen3);

            var p_HostTxEQP2PresetFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_HostTxEQP2PresetFirmGen3_ptd.StripDataIF = true;
            p_HostTxEQP2PresetFirmGen3.SetDirectModuleSet((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_HostTxEQP2PresetFirmGen3_ptd);

            //HostTxEQP2FullswingFirmGen3
            var p_HostTxEQP2FullswingFirmGen3 = new ParamLong(TrainPCIeSettingLinkGen3.HostTxEQP2FullswingFirmGen3, 24, 63, 0, 1);
            p_HostTxEQP2FullswingFirmGen3.SetEnable(false);
            p_HostTxEQP2FullswingFirmGen3.SetIgnoreDecode(true);
            // EQP2 firm fullswing: table FS or saved-cursor FS at the EQP2 preset index, or
            // HostTxEQP2FullswingGen3 in mode "3", clamped to the parameter's maximum. It has no
            // SCPI format or access item of its own.
            p_HostTxEQP2FullswingFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxEQP2PresetGen3" || k == "HostTxEQP2FullswingGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    // The EQP2 preset text must be an integer in every mode for this parse to
                    // succeed.
                    int pre = int.Parse(GetParamEnum("HostTxEQP2PresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].FS;
                            break;
                        case "2":
                            Model_TrainPCIeSavedCursor m_savedCursor = (Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor");
                            Model_TrainPCIe.FullSwingCursors fsc = new Model_TrainPCIe.FullSwingCursors();
                            fsc.CMinus1 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CMinusOne;
                            fsc.C0 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CZero;
                            fsc.CPlus1 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CPlusOne;
                            sv = fsc.FS;
                            break;
                        case "3":
                            sv = (int)GetParamNum("HostTxEQP2FullswingGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (sv > tgt.GetMax())
                        sv = (int)tgt.GetMax();

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxEQP2FullswingFirmGen3);

            //HostTxEQP2PrecursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.HostTxEQP2PrecursorFirmGen3;
            var p_HostTxEQP2PrecursorFirmGen3 = new ParamLong(paraminfo.Name, 0, 63, 0, 1);
            p_HostTxEQP2PrecursorFirmGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_HostTxEQP2PrecursorFirmGen3.SetEnable(false);
            p_HostTxEQP2PrecursorFirmGen3.SetIgnoreDecode(true);
            // EQP2 firm precursor: pre-cursor from the table, saved entry or
            // HostTxEQP2PrecursorGen3.
            p_HostTxEQP2PrecursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxEQP2PresetGen3" || k == "HostTxEQP2PrecursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("HostTxEQP2PresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].CMinus1;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CMinusOne;
                            break;
                        case "3":
                            sv = (int)GetParamNum("HostTxEQP2PrecursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxEQP2PrecursorFirmGen3);

            var p_HostTxEQP2PrecursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_HostTxEQP2PrecursorFirmGen3_ptd.StripDataIF = true;
            p_HostTxEQP2PrecursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_HostTxEQP2PrecursorFirmGen3_ptd);

            //HostTxEQP2CursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.HostTxEQP2CursorFirmGen3;
            var p_HostTxEQP2CursorFirmGen3 = new ParamLong(paraminfo.Name, 24, 63, 0, 1);
            p_HostTxEQP2CursorFirmGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_HostTxEQP2CursorFirmGen3.SetEnable(false);
            p_HostTxEQP2CursorFirmGen3.SetIgnoreDecode(true);
            // EQP2 firm cursor: main cursor from the table, saved entry or the derived
            // HostTxEQP2CursorGen3.
            p_HostTxEQP2CursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxEQP2PresetGen3" || k == "HostTxEQP2CursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("HostTxEQP2PresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].C0;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CZero;
                            break;
                        case "3":
                            sv = (int)GetParamNum("HostTxEQP2CursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxEQP2CursorFirmGen3);

            var p_HostTxEQP2CursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_HostTxEQP2CursorFirmGen3_ptd.StripDataIF = true;
            p_HostTxEQP2CursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_HostTxEQP2CursorFirmGen3_ptd);

            //HostTxEQP2PostcursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.HostTxEQP2PostcursorFirmGen3;
            var p_HostTxEQP2PostcursorFirmGen3 = new ParamLong(paraminfo.Name, 0, 63, 0, 1);
            p_HostTxEQP2PostcursorFirmGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_HostTxEQP2PostcursorFirmGen3.SetEnable(false);
            p_HostTxEQP2PostcursorFirmGen3.SetIgnoreDecode(true);
            // EQP2 firm postcursor: post-cursor from the table, saved entry or
            // HostTxEQP2PostcursorGen3.
            p_HostTxEQP2PostcursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "HostTxEQP2PresetGen3" || k == "HostTxEQP2PostcursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("HostTxEQP2PresetGen3").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].CPlus1;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CPlusOne;
                            break;
                        case "3":
                            sv = (int)GetParamNum("HostTxEQP2PostcursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_HostTxEQP2PostcursorFirmGen3);

            var p_HostTxEQP2PostcursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_HostTxEQP2PostcursorFirmGen3_ptd.StripDataIF = true;
            p_HostTxEQP2PostcursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_HostTxEQP2PostcursorFirmGen3_ptd);

            // DUTUseEQP3PresetGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTUseEQP3PresetGen3;
            // Two-choice enum with items "Increment" → "0" and "Change Preset" → "1", created with
            // 0. SyncWithUnit re-applies its value after each base sync.
            var p_DUTUseEQP3PresetGen3 = new ParamEnum(paraminfo.Name, 0);
            p_DUTUseEQP3PresetGen3.AddItem("Increment", "0");
            p_DUTUseEQP3PresetGen3.AddItem("Change Preset", "1");
            p_DUTUseEQP3PresetGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            // Reacts only to SkpRecoveryEqPh2_3G3 or the selector within this model. The parameter
            // is enabled when Skp is "0" and the selector is not "3". In mode "3" its text is
            // forced to "1"; otherwise it is kept. Example: switching the selector to "3" gives
            // disabled with text 1, and switching back re-enables it with text 1 kept.
            p_DUTUseEQP3PresetGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3")
                {
                    if (k == "SkpRecoveryEqPh2_3G3" || k == "DUTUsePresetGen3")
                    {
                        bool _enb;
                        if (Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
                            && Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() != "3")
                            _enb = true;
                        else
                            _enb = false;

                        string _newVal;

                        if (Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3")
                            _newVal = "1";
                        else
                            _newVal = pb.ToString();

                        if (pb.GetEnable() != _enb || pb.ToString() != _newVal)
                        {
                            pb.SetEnable(_enb);
                            pb.SetText(_newVal);
                            return true;
                        }
                    }
                }
                return false;
            });
            Add(p_DUTUseEQP3PresetGen3);

            var p_DUTUseEQP3PresetGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTUseEQP3PresetGen3_ptd.StripDataIF = true;
            p_DUTUseEQP3PresetGen3.SetDirectModuleSet((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTUseEQP3PresetGen3_ptd);

            //DUTTxEQP3PresetGen3
            var p_DUTTxEQP3PresetGen3 = new ParamEnum(TrainPCIeSettingLinkGen3.DUTTxEQP3PresetGen3, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(p_DUTTxEQP3PresetGen3);
            // DUT-side counterpart of the EQP2 preset rule. It needs upstream "0" instead of "1",
            // along with Skp "0", DUWRglPRO7AshimyRzy2 "1" and a selector other than "3". Only the
            // enable state changes.
            p_DUTTxEQP3PresetGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Phase3 preq preset
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") || (m == "TrainPCIeSettingLinkGen3" && (k == "SkpRecoveryEqPh2_3G3" || k == "DUQBdfVHI3PvomnmIyn7" || k == "DUTUsePresetGen3")))
                {
                    bool _enb;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "1"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() != "3")
                        _enb = true;
                    else
                        _enb = false;

                    if (pb.GetEnable() != _enb)
                    {
                        pb.SetEnable(_enb);
                        return true;
                    }
                }
                return false;
            });
            Add(p_DUTTxEQP3PresetGen3);

            //DUTTxEQP3FullswingGen3
            var p_DUTTxEQP3FullswingGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxEQP3FullswingGen3, 24, 63, 12, 1);
            // EQP3 fullswing: same conditions as the EQP3 preset, but the selector must be "3".
            p_DUTTxEQP3FullswingGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                //Phase3 req fs
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") || (m == "TrainPCIeSettingLinkGen3" && (k == "SkpRecoveryEqPh2_3G3" || k == "DUQBdfVHI3PvomnmIyn7" || k == "DUTUsePresetGen3")))
                {
                    bool _enb;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "1"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3")
                        _enb = true;
                    else
                        _enb = false;

                    if (pb.GetEnable() != _enb)
                    {
                        pb.SetEnable(_enb);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxEQP3FullswingGen3);

            //DUTTxEQP3PrecursorGen3
            var p_DUTTxEQP3PrecursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxEQP3PrecursorGen3, 0, 63, 0, 1);
            // EQP3 precursor: same enable conditions as the EQP3 fullswing.
            p_DUTTxEQP3PrecursorGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                //Phase3 req pre
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") || (m == "TrainPCIeSettingLinkGen3" && (k == "SkpRecoveryEqPh2_3G3" || k == "DUQBdfVHI3PvomnmIyn7" || k == "DUTUsePresetGen3")))
                {
                    bool _enb;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "1"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3")
                        _enb = true;
                    else
                        _enb = false;

                    if (pb.GetEnable() != _enb)
                    {
                        pb.SetEnable(_enb);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxEQP3PrecursorGen3);

            //DUTTxEQP3CursorGen3
            var p_DUTTxEQP3CursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxEQP3CursorGen3, 24, 63, 0, 1);
            // EQP3 cursor derivation from the EQP3 fullswing, precursor and postcursor, with a
            // negative result stored as 0.
            callBackCursorChange = (pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3"
                    && (k == "DUTTxEQP3FullswingGen3" || k == "DUTTxEQP3PrecursorGen3" || k == "DUTTxEQP3PostcursorGen3"))
                {
                    Model_TrainPCIe.FullSwingCursors fsc = new Model_TrainPCIe.FullSwingCursors();
                    fsc.CMinus1 = (int)GetParamNum("DUTTxEQP3PrecursorGen3").GetValue();
                    fsc.CPlus1 = (int)GetParamNum("DUTTxEQP3PostcursorGen3").GetValue();
                    fsc.FS = (int)GetParamNum("DUTTxEQP3FullswingGen3").GetValue();
                    int c0 = fsc.C0;

                    if (c0 < 0) c0 = 0;

                    var pn = pb as ParamNum;

                    if (pn.GetValue() != c0)
                    {
                        pn.SetValue(c0);
                        return true;
                    }
                }

                return false;
            };
            p_DUTTxEQP3CursorGen3.SetDependentParamChanged(callBackCursorChange);
            Add(p_DUTTxEQP3CursorGen3);

            //DUTTxEQP3PostcursorGen3
            var p_DUTTxEQP3PostcursorGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxEQP3PostcursorGen3, 0, 63, 0, 1);
            // EQP3 postcursor: same enable conditions as the EQP3 fullswing.
            p_DUTTxEQP3PostcursorGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                //Phase3 req post
                if ((m == "TrainPCIe" && k == "LinkLaneLinkLtssmUpstream") || (m == "TrainPCIeSettingLinkGen3" && (k == "SkpRecoveryEqPh2_3G3" || k == "DUQBdfVHI3PvomnmIyn7" || k == "DUTUsePresetGen3")))
                {
                    bool _enb;
                    if (Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "1"
                        && Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() == "3")
                        _enb = true;
                    else
                        _enb = false;

                    if (pb.GetEnable() != _enb)
                    {
                        pb.SetEnable(_enb);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxEQP3PostcursorGen3);

            //DUTTxEQP3PresetFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTTxEQP3PresetFirmGen3;
            // EQP3 firm preset: disabled, with its SCPI format for LinkGen4Dl1Module only.
            var p_DUTTxEQP3PresetFirmGen3 = new ParamEnum(paraminfo.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(p_DUTTxEQP3PresetFirmGen3);
            p_DUTTxEQP3PresetFirmGen3.SetEnable(false);
            p_DUTTxEQP3PresetFirmGen3.SetIgnoreDecode(true);

            p_DUTTxEQP3PresetFirmGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            // In modes "0"–"2" it copies the text of the parameter named DUDShGCC5YfkqooJgo7 from
            // this model, and in mode "3" it forces "7". A change to that parameter or to the
            // selector triggers it.
            p_DUTTxEQP3PresetFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUDJsKYB5GcoakoZrh2"))
                {
                    string sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                        case "2":
                            sv = GetParamEnum("DUDJsKYB5GcoakoZrh2").ToString();
                            break;
                        case "3":
                            sv = "7";
                            break;
                        default:
                            return false;
                    }

                    if (pb.ToString() != sv)
                    {
                        pb.SetText(sv);
                        return true;
                    }
                }

                return false;
            });

            Add(p_DUTTxEQP3PresetFirmGen3);

            var p_DUTTxEQP3PresetFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTTxEQP3PresetFirmGen3_ptd.StripDataIF = true;
            p_DUTTxEQP3PresetFirmGen3.SetDirectModuleSet((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTTxEQP3PresetFirmGen3_ptd);

            //DUTTxEQP3FullswingFirmGen3
            var p_DUTTxEQP3FullswingFirmGen3 = new ParamLong(TrainPCIeSettingLinkGen3.DUTTxEQP3FullswingFirmGen3, 24, 63, 0, 1);
            p_DUTTxEQP3FullswingFirmGen3.SetEnable(false);
            p_DUTTxEQP3FullswingFirmGen3.SetIgnoreDecode(true);
            // EQP3 firm fullswing. The index is parsed from DUDShGCC5YfkqooJgo7, so that
            // parameter's text must be an integer in every mode. In mode "3" the value comes from
            // DUTTxEQP3FullswingGen3. Over-range values are clamped to the maximum.
            p_DUTTxEQP3FullswingFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUDJsKYB5GcoakoZrh2" || k == "DUTTxEQP3FullswingGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("DUDJsKYB5GcoakoZrh2").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].FS;
                            break;
                        case "2":
                            Model_TrainPCIeSavedCursor m_savedCursor = (Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor");
                            Model_TrainPCIe.FullSwingCursors fsc = new Model_TrainPCIe.FullSwingCursors();
                            fsc.CMinus1 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CMinusOne;
                            fsc.C0 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CZero;
                            fsc.CPlus1 = m_savedCursor.m_SavedCursorsRoot.Gen3[pre].CPlusOne;
                            sv = fsc.FS;
                            break;
                        case "3":
                            sv = (int)GetParamNum("DUTTxEQP3FullswingGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (sv > tgt.GetMax())
                        sv = (int)tgt.GetMax();

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxEQP3FullswingFirmGen3);

            //DUTTxEQP3PrecursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTTxEQP3PrecursorFirmGen3;
            var p_DUTTxEQP3PrecursorFirmGen3 = new ParamLong(paraminfo.Name, 0, 63, 0, 1);
            p_DUTTxEQP3PrecursorFirmGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_DUTTxEQP3PrecursorFirmGen3.SetEnable(false);
            p_DUTTxEQP3PrecursorFirmGen3.SetIgnoreDecode(true);
            // EQP3 firm precursor: pre-cursor from the table or saved entry at the
            // DUDShGCC5YfkqooJgo7 index, or DUTTxEQP3PrecursorGen3 in mode "3".
            p_DUTTxEQP3PrecursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUDJsKYB5GcoakoZrh2" || k == "DUTTxEQP3PrecursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("DUDJsKYB5GcoakoZrh2").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].CMinus1;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CMinusOne;
                            break;
                        case "3":
                            sv = (int)GetParamNum("DUTTxEQP3PrecursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxEQP3PrecursorFirmGen3);
            var p_DUTTxEQP3PrecursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTTxEQP3PrecursorFirmGen3_ptd.StripDataIF = true;
            p_DUTTxEQP3PrecursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTTxEQP3PrecursorFirmGen3_ptd);

            //DUTTxEQP3CursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTTxEQP3CursorFirmGen3;
            var p_DUTTxEQP3CursorFirmGen3 = new ParamLong(paraminfo.Name, 24, 63, 0, 1);
            p_DUTTxEQP3CursorFirmGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_DUTTxEQP3CursorFirmGen3.SetEnable(false);
            p_DUTTxEQP3CursorFirmGen3.SetIgnoreDecode(true);
            // Same pattern for the EQP3 main cursor. Here the trigger key and the mode "3" lookup
            // both take the name from the descriptor's Name instead of a string literal.
            p_DUTTxEQP3CursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUDJsKYB5GcoakoZrh2" || k == TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3CursorGen3.Name))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("DUDJsKYB5GcoakoZrh2").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].C0;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CZero;
                            break;
                        case "3":
                            sv = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen3.DUTTxEQP3CursorGen3.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxEQP3CursorFirmGen3);

            var p_DUTTxEQP3CursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTTxEQP3CursorFirmGen3_ptd.StripDataIF = true;
            p_DUTTxEQP3CursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTTxEQP3CursorFirmGen3_ptd);

            //DUTTxEQP3PostcursorFirmGen3
            paraminfo = TrainPCIeSettingLinkGen3.DUTTxEQP3PostcursorFirmGen3;
            var p_DUTTxEQP3PostcursorFirmGen3 = new ParamLong(paraminfo.Name, 0, 63, 0, 1);
            p_DUTTxEQP3PostcursorFirmGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.AllChannelInOne, ParamBase.ModType.LinkGen4Dl1Module, paraminfo.RemoteComannd);
            p_DUTTxEQP3PostcursorFirmGen3.SetEnable(false);
            p_DUTTxEQP3PostcursorFirmGen3.SetIgnoreDecode(true);
            // EQP3 firm postcursor: post-cursor from the table or saved entry at the
            // DUDShGCC5YfkqooJgo7 index, or DUTTxEQP3PostcursorGen3 in mode "3".
            p_DUTTxEQP3PostcursorFirmGen3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == "TrainPCIeSettingLinkGen3" && (k == "DUTUsePresetGen3" || k == "DUDJsKYB5GcoakoZrh2" || k == "DUTTxEQP3PostcursorGen3"))
                    || (m == "TrainPCIeSavedCursor" && k == "SavedCursorStrSetGen3"))
                {
                    int pre = int.Parse(GetParamEnum("DUDJsKYB5GcoakoZrh2").ToString());
                    int sv;
                    switch (GetParamEnum("DUTUsePresetGen3").ToString())
                    {
                        case "0":
                        case "1":
                            sv = Model_TrainPCIe.PCIeP0_P10CursorTable[pre].CPlus1;
                            break;
                        case "2":
                            sv = ((Model_TrainPCIeSavedCursor)Models.GetModel("TrainPCIeSavedCursor")).m_SavedCursorsRoot.Gen3[pre].CPlusOne;
                            break;
                        case "3":
                            sv = (int)GetParamNum("DUTTxEQP3PostcursorGen3").GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum tgt = (ParamNum)pb;

                    if (tgt.GetValue() != sv)
                    {
                        tgt.SetValue(sv);
                        return true;
                    }
                }

                return false;
            });
            Add(p_DUTTxEQP3PostcursorFirmGen3);

            var p_DUTTxEQP3PostcursorFirmGen3_ptd = new DirectModuleAccess_XItem(paraminfo.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            p_DUTTxEQP3PostcursorFirmGen3_ptd.StripDataIF = true;
            p_DUTTxEQP3PostcursorFirmGen3.SetDirectModuleAccess((ParamBase.ModType)ParamBase.ModType.LinkGen4Dl1Module, p_DUTTxEQP3PostcursorFirmGen3_ptd);

            //Rx 8.0GT/s LEQ

            // User Preset LEQ
            var p_UseUserPresetRxLeqGen3 = new ParamEnum("UsePresetRxLeqGen3", 1);
            // The LEQ parameters from here on are named by literals and get no dependency
            // callback, SCPI format or access item in this class, so changes to them trigger
            // nothing here. This selector repeats three of the DUTUsePresetGen3 items with the
            // same second arguments.
            p_UseUserPresetRxLeqGen3.AddItem("Cursor", "1");
            p_UseUserPresetRxLeqGen3.AddItem("Preset", "2");
            p_UseUserPresetRxLeqGen3.AddItem("Saved Cursor", "3");
            Add(p_UseUserPresetRxLeqGen3);

            // Preset0-10
            var p_StartingPresetRxLeqGen3 = new ParamEnum("StartingPresetRxLeqGen3", 7);
            // These preset lists use the helper without "AddNumber", unlike the transmitter
            // presets above.
            Model_TrainPCIe._addItemForPreset0to10(p_StartingPresetRxLeqGen3);
            Add(p_StartingPresetRxLeqGen3);
            var p_PresetHintTxRxLeqGen3 = new ParamEnum("PresetHintTxRxLeqGen3", 7);
            Model_TrainPCIe._addItemForPreset0to10(p_PresetHintTxRxLeqGen3);
            Add(p_PresetHintTxRxLeqGen3);
            var p_ChangePresetRxLeqGen3 = new ParamEnum("ChangePresetRxLeqGen3", 7);
            Model_TrainPCIe._addItemForPreset0to10(p_ChangePresetRxLeqGen3);
            Add(p_ChangePresetRxLeqGen3);

            //<Tx LEQ Initialization>

            //Preset 0-10
            var p_StartingPresetInitTxLeqGen3 = new ParamEnum("StartingPresetInitTxLeqGen3", 7);
            Model_TrainPCIe._addItemForPreset0to10(p_StartingPresetInitTxLeqGen3);
            Add(p_StartingPresetInitTxLeqGen3);
            // Created with 0, while the other Init and Rx preset lists here are created with 7.
            var p_PresetHintTxInitTxLeqGen3 = new ParamEnum("PresetHintTxInitTxLeqGen3", 0);
            Model_TrainPCIe._addItemForPreset0to10(p_PresetHintTxInitTxLeqGen3);
            Add(p_PresetHintTxInitTxLeqGen3);

            // User Preset LEQ
            var p_UseUserPresetTxLeqResponseGen3 = new ParamEnum("UsePresetTxLeqResponseGen3", 1);
            // Response-side selector with the same three items as the Rx LEQ selector.
            p_UseUserPresetTxLeqResponseGen3.AddItem("Cursor", "1");
            p_UseUserPresetTxLeqResponseGen3.AddItem("Preset", "2");
            p_UseUserPresetTxLeqResponseGen3.AddItem("Saved Cursor", "3");
            Add(p_UseUserPresetTxLeqResponseGen3);

            //Preset 0-10
            var p_StartingPresetTxLeqResponseGen3 = new ParamEnum("StartingPresetTxLeqResponseGen3", 7);
            Model_TrainPCIe._addItemForPreset0to10(p_StartingPresetTxLeqResponseGen3);
            Add(p_StartingPresetTxLeqResponseGen3);
            var p_PresetHintTxTxLeqResponseGen3 = new ParamEnum("PresetHintTxTxLeqResponseGen3", 7);
            Model_TrainPCIe._addItemForPreset0to10(p_PresetHintTxTxLeqResponseGen3);
            Add(p_PresetHintTxTxLeqResponseGen3);
            // Created with 1, unlike the Starting and PresetHint response presets, which are
            // created with 7.
            var p_ChangePresetTxLeqResponseGen3 = new ParamEnum("ChangePresetTxLeqResponseGen3", 1);
            Model_TrainPCIe._addItemForPreset0to10(p_ChangePresetTxLeqResponseGen3);
            Add(p_ChangePresetTxLeqResponseGen3);

            // ***** ***** LinkTraining params ***** ***** ***** ***** ***** ***** //

            // SetCTLEValueGen3
            var p_SetCTLEValueGen3 = new ParamDouble("SetCTLEValueGen3", 0, 0, -12, 1, 0.1);
            // Its enable state is set only by SyncWithUnit and SetEnableForLoopbackActive, and
            // both depend on the same two module option checks.
            Add(p_SetCTLEValueGen3);
        }

        /// <summary>
        /// After the base sync, each selector is re-applied so that its dependents recompute from
        /// the value just received, and the CTLE parameter's enable state is set from module
        /// options.
        /// </summary>
        public override void SyncWithUnit()
        {
            // Runs first, so that the values read back below are the ones just synchronised rather
            // than the previous local state.
            base.SyncWithUnit();
            // EEQ
            //~~~~~~~
            // special patch to ensure to Uut the change due to dependency for "Preset Channel" is not changed
            var str = GetParamEnum(TrainPCIeSettingLinkGen3.DUTUsePresetGen3.Name).ToString();
            // Blanking the text without running dependencies makes the next SetText a change from
            // empty text. That lets the callbacks that list DUTUsePresetGen3 as a trigger
            // recompute enable states and firm values even when the unit returned the same
            // selector value.
            GetParamEnum(TrainPCIeSettingLinkGen3.DUTUsePresetGen3.Name).SetTextWithoutDependency(string.Empty);
            GetParamEnum(TrainPCIeSettingLinkGen3.DUTUsePresetGen3.Name).SetText(str);

            // GEQ
            str = GetParamEnum(TrainPCIeSettingLinkGen3.DUTUseEQP3PresetGen3.Name).ToString();
            // The same blank-then-restore step for DUTUseEQP3PresetGen3, so its dependents also
            // re-run after each sync.
            GetParamEnum(TrainPCIeSettingLinkGen3.DUTUseEQP3PresetGen3.Name).SetTextWithoutDependency(string.Empty);
            GetParamEnum(TrainPCIeSettingLinkGen3.DUTUseEQP3PresetGen3.Name).SetText(str);

            //~~~~~~~
            if (Models.ModuleManager.checkSiEdModuleOption(11) || Models.ModuleManager.checkSiEdModuleOption(21))
            {
                // Enabled when either module option check passes, otherwise disabled. This is
                // re-evaluated on every sync.
                GetParamNum("SetCTLEValueGen3").SetEnable(true);
            }
            else
            {
                GetParamNum("SetCTLEValueGen3").SetEnable(false);
            }
        }

        /// <summary>
        /// Applies enbl only to the parameters that the current selector, Skp, DUWRglPRO7AshimyRzy2
        /// and upstream values would allow. Parameters outside the chosen branches keep their
        /// present enable state. Example: with enbl true and selector "1", the four preset and hint
        /// parameters are enabled and the cursor parameters are not touched.
        /// </summary>
        public void SetEnableForLinkTraining(bool enbl)
        {
            // EEQ
            Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").SetEnable(enbl);
            // Outside mode "3", only the presets and receive hints follow enbl, which matches the
            // callbacks that enable them for any selector text other than "3".
            if (Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() != "3")
            {
                Models.GetParam("TrainPCIeSettingLinkGen3", "HostRxPresetHintGen3").SetEnable(enbl); 
                Models.GetParam("TrainPCIeSettingLinkGen3", "HostTxPresetGen3").SetEnable(enbl);
                Models.GetParam("TrainPCIeSettingLinkGen3", "DUTRxPresetHintGen3").SetEnable(enbl);
                Models.GetParam("TrainPCIeSettingLinkGen3", "DUTTxPresetGen3").SetEnable(enbl);
            }
            else
            {
                // In mode "3" only one fullswing is touched: the DUT one when upstream is "0", and
                // the host one for any other upstream text. This matches the callback rules above.
                if (Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0")
                {
                    Models.GetParam("TrainPCIeSettingLinkGen3", "DUTTxFullswingGen3").SetEnable(enbl);
                }
                 else
                {
                    Models.GetParam("TrainPCIeSettingLinkGen3", "HostTxFullswingGen3").SetEnable(enbl); 
                }

                Models.GetParam("TrainPCIeSettingLinkGen3", "HostTxPrecursorGen3").SetEnable(enbl);
                Models.GetParam("TrainPCIeSettingLinkGen3", "HostTxPostcursorGen3").SetEnable(enbl);
                Models.GetParam("TrainPCIeSettingLinkGen3", "DUTTxPrecursorGen3").SetEnable(enbl);
                Models.GetParam("TrainPCIeSettingLinkGen3", "DUTTxPostcursorGen3").SetEnable(enbl);
            }

            // GEQ
            Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").SetEnable(enbl);
            // Phase 2/3 parameters below follow enbl only while SkpRecoveryEqPh2_3G3 is "0".
            // Otherwise only the Skp parameter itself is changed here.
            if (Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0")
            {
                if (Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() != "3")
                {
                    // DUWRglPRO7AshimyRzy2 is changed only outside selector mode "3".
                    Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").SetEnable(enbl);
                }
                // When DUWRglPRO7AshimyRzy2 is "0", TrkNbpWnqqjgsvCuFa9J4 and
                // EqualizationPhase2TimesGen3Root follow enbl.
                if (Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "0")
                {
                    Models.GetParam("TrainPCIeSettingLinkGen3", "TrsDymRtbxzufbGdTz1H8").SetEnable(enbl);
                    Models.GetParam("TrainPCIeSettingLinkGen3", "EqualizationPhase2TimesGen3Root").SetEnable(enbl);
                }
            }
            if (Models.GetParam("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3").ToString() == "0"
            && Models.GetParam("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7").ToString() == "1")
            {
                // Host-side EQP2 parameters follow enbl only when upstream is "1", and DUT-side
                // ones only when it is "0". With enbl true and upstream "1", the host side is
                // enabled and the DUT side is disabled. With enbl false, both sides are disabled.
                var en_host = (enbl && Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1");
                var en_dut = (enbl && Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "0");
                // Outside mode "3" the preset-type parameters are set; in mode "3" the fullswing,
                // precursor and postcursor parameters are set. The derived cursors are left to
                // their callbacks.
                if (Models.GetParam("TrainPCIeSettingLinkGen3", "DUTUsePresetGen3").ToString() != "3")
                {
                    Models.GetParam("TrainPCIeSettingLinkGen3", "HostTxEQP2PresetGen3").SetEnable(en_host);
                    Models.GetParam("TrainPCIeSettingLinkGen3", "DUDJsKYB5GcoakoZrh2").SetEnable(en_dut);
                }
                else
                {
                    Models.GetParam("TrainPCIeSettingLinkGen3", "HostTxEQP2FullswingGen3").SetEnable(en_host);
                    Models.GetParam("TrainPCIeSettingLinkGen3", "HostTxEQP2PrecursorGen3").SetEnable(en_host);
                    Models.GetParam("TrainPCIeSettingLinkGen3", "HostTxEQP2PostcursorGen3").SetEnable(en_host);

                    Models.GetParam("TrainPCIeSettingLinkGen3", "DUTTxEQP3FullswingGen3").SetEnable(en_dut);
                    Models.GetParam("TrainPCIeSettingLinkGen3", "DUTTxEQP3PrecursorGen3").SetEnable(en_dut);
                    Models.GetParam("TrainPCIeSettingLinkGen3", "DUTTxEQP3PostcursorGen3").SetEnable(en_dut);
                }
            }

            // Always called last, so the CTLE parameter follows enbl whenever its option check
            // passes.
            SetEnableForLoopbackActive(enbl);
        }

        /// <summary>
        /// When neither module option check passes, the CTLE parameter's enable state is left
        /// unchanged; in that case SyncWithUnit has disabled it.
        /// </summary>
        public void SetEnableForLoopbackActive(bool enbl)
        {
            if (Models.ModuleManager.checkSiEdModuleOption(11) || Models.ModuleManager.checkSiEdModuleOption(21))
            {
                GetParamNum("SetCTLEValueGen3").SetEnable(enbl);
            }
        }
    }
}

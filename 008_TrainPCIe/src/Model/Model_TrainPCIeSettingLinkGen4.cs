/*
 * Builds the Gen4 link-training parameter set for TrainPCIe. It covers editable preset and cursor
 * values for the host and DUT transmitters, the disabled firm copies that carry the E5810 SCPI set
 * formats and direct module access keys, the equalization phase 2/3 options and a group of LEQ and
 * CTLE settings. The constructor creates each parameter and attaches callbacks that recompute
 * enable states and firm values whenever a related parameter changes in this model, in TrainPCIe
 * or in TrainPCIeSavedCursor. SyncWithUnit re-applies the two mode selectors so those callbacks
 * rebuild derived state after a sync. SetEnableForLinkTraining and SetEnableForLoopbackActive then
 * lock or unlock the editable subset as a whole.
 */
using System;
using Framework;
using static Framework.Models;
using Framework.Param;
using Framework.SqaAccess;

namespace TrainPCIe.Model
{
    internal class Model_TrainPCIeSettingLinkGen4 : ModelBase
    {
        /// <summary>
        /// Converts a raw unsigned firmware value to display text by casting it to int first. In
        /// the default unchecked context, values above int.MaxValue wrap to negative numbers:
        /// 4294967295 becomes "-1" and 4294967294 becomes "-2", while 7 stays "7". Every
        /// DirectModuleAccess_XItem in this class except the one for DUTUsePresetGen4 passes this
        /// as the converter from module value to text.
        /// </summary>
        private Func<uint, string> ToStringFirmParam = value => ((int)value).ToString();
        /// <summary>
        /// Parses parameter text into the unsigned value handed to the module. uint.Parse accepts
        /// only whole, non-negative numbers that fit in 32 bits, so "63" gives 63 but "-1", "2.5"
        /// or an empty string throw instead of converting. Every direct access object except the
        /// one for DUTUsePresetGen4 uses this for the text-to-module direction.
        /// </summary>
        private Func<string, uint> ToUIntAppParam = value => uint.Parse(value);

        /// <summary>
        /// Passes true, SyncType.IndirectAccess and the caller's key to ModelBase. It then builds
        /// the parameters one after another: create, add items, attach SCPI format and
        /// enable/decode flags, attach callbacks, Add, and finally attach direct module access. The
        /// objects live only in locals of this constructor. Nearly all later code, including the
        /// callbacks, finds them again by name through GetParam, GetParamEnum, GetParamNum or
        /// Models.GetParam. The Name strings carried by the TrainPCIeParameter descriptors are
        /// therefore what actually ties the parameters together.
        /// </summary>
        public Model_TrainPCIeSettingLinkGen4(string key) : base(true, SyncType.IndirectAccess, key)
        {
            // All parameters and their direct access objects are declared up front as locals.
            // Apart from the DUTUsePresetGen4 converters, which capture their own local, the
            // callbacks read their inputs by name at run time. The order in which these locals are
            // assigned therefore does not decide which values a callback sees.
            ParamEnum TrainPCIeSettingLinkGen4_HostTxPresetGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxFullswingGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxPrecursorGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxCursorGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxPostcursorGen4;
            ParamEnum TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_HostTxPresetFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxFullswingFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_HostTxCursorFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4;
            ParamEnum TrainPCIeSettingLinkGen4_DUTUsePresetGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTUsePresetGen4;
            ParamEnum TrainPCIeSettingLinkGen4_DUTTxPresetGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxFullswingGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxPrecursorGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxCursorGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxPostcursorGen4;
            ParamEnum TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxFullswingFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4;
            ParamEnum TrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4;
            ParamULong TrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4;
            ParamULong TrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root;
            ParamEnum TrainPCIeSettingLinkGen4_HostTxEQP2PresetGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxEQP2FullswingGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxEQP2CursorGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorGen4;
            ParamEnum TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxEQP2FullswingFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4;
            ParamEnum TrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4;
            ParamEnum TrainPCIeSettingLinkGen4_DUTTxEQP3PresetGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxEQP3CursorGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorGen4;
            ParamEnum TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4;
            ParamLong TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4;
            DirectModuleAccess directTrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4;
            // These LEQ option parameters are built from plain name strings rather than
            // TrainPCIeParameter descriptors. Unlike the link parameters, none of them gets an
            // SCPI format, a direct module access object or a callback in this constructor.
            ParamEnum UsePresetRxLeqGen4;
            ParamEnum StartingPresetRxLeqGen4;
            ParamEnum PresetHintTxRxLeqGen4;
            ParamEnum ChangePresetRxLeqGen4;
            ParamEnum StartingPresetInitTxLeqGen4;
            ParamEnum PresetHintTxInitTxLeqGen4;
            ParamEnum UsePresetTxLeqResponseGen4;
            ParamEnum StartingPresetTxLeqResponseGen4;
            ParamEnum PresetHintTxTxLeqResponseGen4;
            ParamEnum ChangePresetTxLeqResponseGen4;
            ParamDouble SetCTLEValueGen4;

            // A SelfDependentParamChanged callback receives the parameter itself and its new text.
            // A DependentParamChanged callback receives its own parameter (pb), plus the model
            // name (m), key (k) and new text (t) of another parameter that changed. The handlers
            // here first filter on m and k, so unrelated changes fall through to return false.
            // They return true after writing to pb.
            ParamBase.SelfDependentParamChanged TrainPCIeSettingLinkGen4_HostTxPresetGen4_SelfDependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxPresetGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxFullswingGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxCursorGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxPrecursorGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxPostcursorGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxFullswingFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxFullswingGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxPrecursorGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxCursorGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxPostcursorGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxFullswingFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxEQP2CursorGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxEQP2FullswingFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxEQP3CursorGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4_DependentParamChanged;
            ParamBase.DependentParamChanged TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4_DependentParamChanged;

            // Host transmitter preset selector. It is constructed with 7 and filled by
            // _addItemForPreset0to10AddNumber, the same pair used for every other link preset
            // selector in this class. The firm handlers later pass its text to int.Parse and use
            // the result as an array index, so the helper's items must have integer text within
            // the cursor tables' range.
            TrainPCIeSettingLinkGen4_HostTxPresetGen4 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(TrainPCIeSettingLinkGen4_HostTxPresetGen4);
            // When the host preset itself changes, its new text is copied to PresetNumber in
            // TrainPCIePPGCursorOutput, but only if three TrainPCIe conditions all hold.
            // OperationBitratePpg must have the same text as SwitchRevForOptionWindow,
            // LoopbackPresetEnable must be "0", and LinkLaneLinkLtssmUpstream must be "0". The DUT
            // preset below uses the same test with upstream "1", so for any one upstream value at
            // most one of the two presets feeds PresetNumber.
            TrainPCIeSettingLinkGen4_HostTxPresetGen4_SelfDependentParamChanged = (pb, t) =>
            {
                // The model and key names here are string literals rather than TrainPCIeParameter
                // descriptors. The first condition compares the text of two different parameters,
                // so OperationBitratePpg and SwitchRevForOptionWindow match only when their
                // current item text is identical.
                var OperationBitratePpg_PCIeSettingLinkMaxSpeed = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
                var SwitchRevForOptionWindow_DownstreamComp = Models.GetParamEnum("TrainPCIe", "SwitchRevForOptionWindow").ToString();
                var LoopbackFwdPresetLimitEnable_LoopbackPresetEnable = Models.GetParamEnum("TrainPCIe", "LoopbackPresetEnable").ToString();
                var LinkLaneLinkLtssmUpstream_UpstreamComp = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString();
                if (OperationBitratePpg_PCIeSettingLinkMaxSpeed == SwitchRevForOptionWindow_DownstreamComp && LoopbackFwdPresetLimitEnable_LoopbackPresetEnable == "0" && LinkLaneLinkLtssmUpstream_UpstreamComp == "0")
                {
                    Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber").SetText(t);
                }
            };
            TrainPCIeSettingLinkGen4_HostTxPresetGen4.SetSelfDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxPresetGen4_SelfDependentParamChanged);
            // Reacts only to DUTUsePresetGen4 in this model. It disables the host preset when that
            // selector becomes "3" and enables it for any other text, the opposite of the
            // precursor and postcursor handlers. A change of mode therefore moves editing between
            // the preset and the per-cursor fields. If the enable state already matches, nothing
            // is written and false is returned.
            TrainPCIeSettingLinkGen4_HostTxPresetGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)
                {
                    bool enableValue = t == "3" ? false : true;
                    if (pb.GetEnable() != enableValue)
                    {
                        pb.SetEnable(enableValue);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxPresetGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxPresetGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxPresetGen4);

            // Host transmitter full swing, constructed with 24, 63 and 12. Its handler can force
            // its text back to "24", and it is the full swing the host cursor and firm full swing
            // handlers read in mode "3".
            TrainPCIeSettingLinkGen4_HostTxFullswingGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxFullswingGen4, 24, 63, 12);
            // Fires on DUTUsePresetGen4 in this model or on LinkLaneLinkLtssmUpstream in
            // TrainPCIe. Because && binds tighter than ||, each model is paired with its own key.
            // The field is enabled only when DUTUsePresetGen4 is "3" and upstream is "1", and
            // whenever upstream is "0" its text is reset to "24". Example: upstream "0", mode "3",
            // current text "40" gives enable false and text "24", so both are written and true is
            // returned.
            TrainPCIeSettingLinkGen4_HostTxFullswingGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                    || m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                {
                    // Both inputs are re-read from the registry instead of taken from t. A change
                    // to either trigger must be judged together with the current value of the
                    // other, and t carries only the one that changed.
                    bool enableValue = false;
                    if (Models.GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() == "3"
                        && Models.GetParamEnum(TrainPCIeParameter.TrainPCIe.ModelName.ToString(), TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "1")
                    {
                        enableValue = true;
                    }

                    // Starting from the current text means the value is rewritten only when
                    // upstream is "0". For any other upstream text, fix equals the current text
                    // and only the enable state can differ.
                    string fix = pb.ToString();
                    if (Models.GetParamEnum(
                                TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                                , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "0")
                    {
                        fix = "24";
                    }

                    // Enable and text are written as a pair whenever either one differs. A change
                    // that only affects the enable state therefore also re-sends the current text
                    // through SetText.
                    if (pb.GetEnable() != enableValue ||
                        pb.ToString() != fix)
                    {
                        pb.SetEnable(enableValue);
                        pb.SetText(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxFullswingGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxFullswingGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxFullswingGen4);

            // Host precursor. Its handler mirrors the host preset's with the condition inverted:
            // it is enabled only while DUTUsePresetGen4 is "3", and it reacts to no other
            // parameter.
            TrainPCIeSettingLinkGen4_HostTxPrecursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPrecursorGen4, 0, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxPrecursorGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)
                {
                    bool enableValue = t == "3" ? true : false;
                    if (pb.GetEnable() != enableValue)
                    {
                        pb.SetEnable(enableValue);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxPrecursorGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxPrecursorGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxPrecursorGen4);

            // Host main cursor. It has no enable handler of its own. Its value is recomputed from
            // the host full swing, precursor and postcursor, so in cursor mode it follows those
            // three fields.
            TrainPCIeSettingLinkGen4_HostTxCursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxCursorGen4, 24, 63, 0);
            // Fires when the host full swing, precursor or postcursor in this model changes. It
            // reads all three current values rather than t and loads them into FullSwingCursors.
            // It then takes back C0 and stores it, clamped at 0 from below. If the current value
            // already equals the result, nothing is written and false is returned.
            TrainPCIeSettingLinkGen4_HostTxCursorGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString())
                {
                    if (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxFullswingGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPrecursorGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPostcursorGen4.Name)
                    {
                        // CMinus1 and CPlus1 are set in the initializer and FS just after, so C0
                        // is read only once all three inputs are in place.
                        Model_TrainPCIe.FullSwingCursors fs = new Model_TrainPCIe.FullSwingCursors()
                        {
                            CMinus1 = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPrecursorGen4.Name).GetValue()
                            ,
                            CPlus1 = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPostcursorGen4.Name).GetValue()
                        };
                        fs.FS = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxFullswingGen4.Name).GetValue();
                        // Only a lower bound of 0 is applied here. If C0 comes out as -5, the
                        // cursor is set to 0. No upper bound is applied in this handler.
                        int fix = fs.C0;
                        if (fix < 0)
                        {
                            fix = 0;
                        }

                        // The cast assumes this callback is attached to a numeric parameter, which
                        // it is here. pn.GetValue() is compared with the int fix, so an unchanged
                        // result returns false.
                        ParamNum pn = (ParamNum)pb;
                        if (pn.GetValue() != fix)
                        {
                            pn.SetValue(fix);
                            return true;
                        }
                    }
                }
                return false;
            };

            TrainPCIeSettingLinkGen4_HostTxCursorGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxCursorGen4_DependentParamChanged);


            Add(TrainPCIeSettingLinkGen4_HostTxCursorGen4);

            // Host postcursor, with the same enable rule as the precursor: editable only while
            // DUTUsePresetGen4 is "3". Its changes also trigger the host cursor recomputation and
            // the firm postcursor handler.
            TrainPCIeSettingLinkGen4_HostTxPostcursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPostcursorGen4, 0, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxPostcursorGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)
                {
                    bool enableValue = t == "3" ? true : false;
                    if (pb.GetEnable() != enableValue)
                    {
                        pb.SetEnable(enableValue);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxPostcursorGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxPostcursorGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxPostcursorGen4);

            // Firm copy of the host preset. It is created disabled with SetIgnoreDecode(true), and
            // gets an E5810 SCPI set format from the descriptor's RemoteComannd for both
            // J6841A_PCIE25G and J6841A_PCIE25G_nEDGES. Its value is written by the handler below
            // rather than entered directly.
            var HostTxPresetFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetFirmGen4;
            TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4 = new ParamEnum(HostTxPresetFirmGen4_Paramlimit_value.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4);
            TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.E5810,
                    ParamBase.ModType.J6841A_PCIE25G, ParamBase.ModType.J6841A_PCIE25G_nEDGES, HostTxPresetFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4.SetIgnoreDecode(true);

            // Recomputes the firm preset whenever DUTUsePresetGen4 or HostTxPresetGen4 changes.
            // For mode "0", "1" or "2" it copies the host preset text. For "3" it is forced to
            // "7". Any other mode text leaves it unchanged and returns false. Example: mode "2"
            // with host preset "4" gives firm "4"; switching the mode to "3" then gives firm "7".
            TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString())
                {
                    if (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name)
                    {
                        string fix;
                        // The mode is read from the model rather than from t. This handler also
                        // fires for HostTxPresetGen4 changes, and then t holds the preset text,
                        // not the mode.
                        switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                        {
                            case "0":
                            case "1":
                            case "2":
                                fix = GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name).ToString();
                                break;
                            case "3":
                                fix = "7";
                                break;
                            default:
                                return false;
                        }

                        if (pb.ToString() != fix)
                        {
                            pb.SetText(fix);
                            return true;
                        }
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4);

            // Binds the firm preset to its CorbaKey. ToUIntAppParam converts text on the way to
            // the module and ToStringFirmParam converts values on the way back. The same object is
            // registered for both module types, so J6841A_PCIE25G and J6841A_PCIE25G_nEDGES share
            // one converter instance. StripDataIF is set before either registration.
            directTrainPCIeSettingLinkGen4_HostTxPresetFirmGen4 = new DirectModuleAccess_XItem(HostTxPresetFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_HostTxPresetFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G, directTrainPCIeSettingLinkGen4_HostTxPresetFirmGen4);
            TrainPCIeSettingLinkGen4_HostTxPresetFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_HostTxPresetFirmGen4);

            // Firm copy of the host full swing. Unlike the other host firm values, it is given no
            // SCPI set format and no direct module access in this constructor. It is disabled,
            // marked SetIgnoreDecode(true) and written only by its handler.
            TrainPCIeSettingLinkGen4_HostTxFullswingFirmGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxFullswingFirmGen4, 24, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxFullswingFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxFullswingFirmGen4.SetIgnoreDecode(true);

            // Fires on DUTUsePresetGen4, HostTxPresetGen4 or HostTxFullswingGen4 in this model, or
            // on SavedCursorStrSetGen4 in TrainPCIeSavedCursor, so editing the saved cursors also
            // refreshes this value. Mode "0" or "1" takes FS from PCIeP0_P10CursorTable, "2"
            // computes it from the saved Gen4 cursor, and "3" copies the user-entered full swing.
            // Any other mode returns false.
            TrainPCIeSettingLinkGen4_HostTxFullswingFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxFullswingGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    // The preset text is parsed before the switch. A non-integer preset text
                    // therefore throws even in mode "3", which does not use it. In the table and
                    // saved-cursor branches the parsed number is also an array index, so it must
                    // be within the bounds of PCIeP0_P10CursorTable and of Gen4.
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].FS;
                            break;
                        case "2":
                            // Models.GetModel is cast directly, so the TrainPCIeSavedCursor model
                            // must exist as a Model_TrainPCIeSavedCursor or the cast throws. Only
                            // CMinusOne, CZero and CPlusOne are loaded into FullSwingCursors, and
                            // FS is then read back from it.
                            Model_TrainPCIeSavedCursor m_TrainPCIeSavedCursor =
                                (Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString());
                            Model_TrainPCIe.FullSwingCursors saveCursor =
                                new Model_TrainPCIe.FullSwingCursors()
                            {
                                CMinus1 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CMinusOne,
                                C0 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CZero,
                                CPlus1 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CPlusOne
                            };
                            fix = saveCursor.FS;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxFullswingGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    // Only an upper clamp is applied to the full swing. For example, a computed 70
                    // against a GetMax() of 63 is stored as 63, while anything within the maximum
                    // passes through unchanged. The firm precursor, cursor and postcursor handlers
                    // apply no such clamp.
                    ParamNum pn = (ParamNum)pb;
                    if (fix > pn.GetMax())
                    {
                        fix = (int)pn.GetMax();
                    }

                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxFullswingFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxFullswingFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxFullswingFirmGen4);

            // Firm host precursor. It has the same disabled, SetIgnoreDecode and dual-module SCPI
            // setup as the firm preset, and its value is supplied by the handler below.
            var HostTxPrecursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPrecursorFirmGen4;
            TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4 = new ParamLong(HostTxPrecursorFirmGen4_Paramlimit_value.Name, 0, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.E5810,
                    ParamBase.ModType.J6841A_PCIE25G, ParamBase.ModType.J6841A_PCIE25G_nEDGES, HostTxPrecursorFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4.SetIgnoreDecode(true);

            // Same trigger set and mode switch as the firm full swing. It takes CMinus1 from the
            // table for "0" or "1", CMinusOne from the saved Gen4 cursor for "2", and the user
            // precursor for "3". Example: mode "3" with HostTxPrecursorGen4 at 6 sets the firm
            // precursor to 6. If it is already 6, the handler returns false.
            TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPrecursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].CMinus1;
                            break;
                        case "2":
                            // The saved value is read straight from m_SavedCursorsRoot.Gen4 at the
                            // preset index. There is no FullSwingCursors step here because the
                            // precursor is stored directly.
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CMinusOne;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPrecursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4);

            // Gives the firm precursor its own CorbaKey binding, with the same converter pair and
            // the same double registration for both module types as the firm preset.
            directTrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4 = new DirectModuleAccess_XItem(HostTxPrecursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G, directTrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4);
            TrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_HostTxPrecursorFirmGen4);

            // Firm host main cursor. It is disabled, SetIgnoreDecode(true), and has an SCPI format
            // for both module types.
            var HostTxCursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxCursorFirmGen4;
            TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4 = new ParamLong(HostTxCursorFirmGen4_Paramlimit_value.Name, 24, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.E5810,
                    ParamBase.ModType.J6841A_PCIE25G, ParamBase.ModType.J6841A_PCIE25G_nEDGES, HostTxCursorFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4.SetIgnoreDecode(true);

            // Takes C0 from the table for mode "0" or "1", CZero from the saved Gen4 cursor for
            // "2", and HostTxCursorGen4 for "3". This handler listens to HostTxCursorGen4, and
            // that parameter is itself written by the host cursor handler whenever the full swing,
            // precursor or postcursor change.
            TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxCursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].C0;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CZero;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxCursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4);

            // Binds the firm cursor to its CorbaKey on both module types, with the shared
            // converter pair.
            directTrainPCIeSettingLinkGen4_HostTxCursorFirmGen4 = new DirectModuleAccess_XItem(HostTxCursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_HostTxCursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G, directTrainPCIeSettingLinkGen4_HostTxCursorFirmGen4);
            TrainPCIeSettingLinkGen4_HostTxCursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_HostTxCursorFirmGen4);

            // Firm host postcursor, set up like the other host firm cursors.
            var HostTxPostcursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPostcursorFirmGen4;
            TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4 = new ParamLong(HostTxPostcursorFirmGen4_Paramlimit_value.Name, 0, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.E5810,
                    ParamBase.ModType.J6841A_PCIE25G, ParamBase.ModType.J6841A_PCIE25G_nEDGES, HostTxPostcursorFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4.SetIgnoreDecode(true);

            // Takes CPlus1 from the table for mode "0" or "1", CPlusOne from the saved Gen4 cursor
            // for "2", and the user postcursor for "3". Any other mode text returns false without
            // touching the value.
            TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPostcursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].CPlus1;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CPlusOne;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPostcursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4);

            // Binds the firm postcursor to its CorbaKey on both module types. This completes the
            // four host firm values that reach the module, since the firm full swing has no
            // binding.
            directTrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4 = new DirectModuleAccess_XItem(HostTxPostcursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G, directTrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4);
            TrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_HostTxPostcursorFirmGen4);

            // Mode selector shared by the host and DUT sections. Four items are added whose second
            // arguments run "1", "2", "3", "0", out of numeric order, and the descriptor's SCPI
            // format is registered for both module types. Its text is the main switch for the
            // handlers in this class: "3" enables per-cursor entry and any other value enables the
            // preset fields.
            TrainPCIeSettingLinkGen4_DUTUsePresetGen4 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name, 1);
            TrainPCIeSettingLinkGen4_DUTUsePresetGen4.AddItem("Cursor", "1");
            TrainPCIeSettingLinkGen4_DUTUsePresetGen4.AddItem("Preset", "2");
            TrainPCIeSettingLinkGen4_DUTUsePresetGen4.AddItem("Saved Cursor", "3");
            TrainPCIeSettingLinkGen4_DUTUsePresetGen4.AddItem("User Cursor", "0");
            TrainPCIeSettingLinkGen4_DUTUsePresetGen4.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.E5810,
                    ParamBase.ModType.J6841A_PCIE25G, ParamBase.ModType.J6841A_PCIE25G_nEDGES, TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.RemoteComannd);
            Add(TrainPCIeSettingLinkGen4_DUTUsePresetGen4);

            // Unlike the other direct accesses, this one converts through the item list. Toward
            // the module, it finds the item whose ItemIndex text equals the value and sends that
            // item's ScpiArg as a uint. Back from the module, it finds the item whose ScpiArg
            // equals the number and returns its ItemIndex text. Both directions assume a matching
            // item exists. The lambdas capture the DUTUsePresetGen4 local, which is already
            // assigned here.
            directTrainPCIeSettingLinkGen4_DUTUsePresetGen4 = new DirectModuleAccess_XItem(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.CorbaKey,
                value =>
                {
                    string ScpiArgStr = TrainPCIeSettingLinkGen4_DUTUsePresetGen4.GetItems().Find(
                        item => item.ItemIndex.ToString() == value).ScpiArg.ToString();

                    return uint.Parse(ScpiArgStr);
                },
                value =>
                {
                   return TrainPCIeSettingLinkGen4_DUTUsePresetGen4.GetItems().Find(
                       item => item.ScpiArg == value.ToString()).ItemIndex.ToString();
                });
            directTrainPCIeSettingLinkGen4_DUTUsePresetGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTUsePresetGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G, directTrainPCIeSettingLinkGen4_DUTUsePresetGen4);
            TrainPCIeSettingLinkGen4_DUTUsePresetGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTUsePresetGen4);

            // DUT transmitter preset selector, built with the same constructor value and item
            // helper as the host preset. Its text indexes the cursor tables in the DUT firm
            // handlers.
            TrainPCIeSettingLinkGen4_DUTTxPresetGen4 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(TrainPCIeSettingLinkGen4_DUTTxPresetGen4);
            // Copies the new DUT preset text to PresetNumber in TrainPCIePPGCursorOutput. It uses
            // the host preset's test except that LinkLaneLinkLtssmUpstream must be "1", so this
            // copy and the host one never both apply for the same upstream text.
            TrainPCIeSettingLinkGen4_DUTTxPresetGen4.SetSelfDependentParamChanged((pb, t) =>
            {
                string OperationBitratePpg_PCIeSettingLinkMaxSpeed = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
                string SwitchRevForOptionWindow_DownstreamComp = Models.GetParamEnum("TrainPCIe", "SwitchRevForOptionWindow").ToString();
                string LoopbackFwdPresetLimitEnable_LoopbackPresetEnable = Models.GetParamEnum("TrainPCIe", "LoopbackPresetEnable").ToString();
                string LinkLaneLinkLtssmUpstream_UpstreamComp = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString();
                if (OperationBitratePpg_PCIeSettingLinkMaxSpeed == SwitchRevForOptionWindow_DownstreamComp &&
                    LoopbackFwdPresetLimitEnable_LoopbackPresetEnable == "0" &&
                    LinkLaneLinkLtssmUpstream_UpstreamComp == "1")
                {
                    Models.GetParamEnum("TrainPCIePPGCursorOutput", "PresetNumber").SetText(t);
                }
            });
            // Like the host preset, the DUT preset is enabled for any mode except "3". Only a
            // DUTUsePresetGen4 change in this model is considered. A change reports true only when
            // the enable state actually flips.
            TrainPCIeSettingLinkGen4_DUTTxPresetGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)
                {
                    bool enableValue = t == "3" ? false : true;
                    if (pb.GetEnable() != enableValue)
                    {
                        pb.SetEnable(enableValue);
                        return true;
                    }
                }
                return false;
            });
            Add(TrainPCIeSettingLinkGen4_DUTTxPresetGen4);

            // DUT transmitter full swing, constructed with 24, 63 and 12 like the host one.
            TrainPCIeSettingLinkGen4_DUTTxFullswingGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxFullswingGen4, 24, 63, 12);
            // Mirror of the host full swing handler with the upstream roles swapped. It is enabled
            // only when DUTUsePresetGen4 is "3" and upstream is "0", and its text is reset to "24"
            // whenever upstream is "1". Example: upstream "1", mode "3", value "30" gives disabled
            // and "24". Upstream "0", mode "3" gives enabled with the value kept.
            TrainPCIeSettingLinkGen4_DUTTxFullswingGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                    || m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                {
                    bool enableValue = false;
                    if (Models.GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() == "3"
                        && Models.GetParamEnum(TrainPCIeParameter.TrainPCIe.ModelName.ToString(), TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "0")
                    {
                        enableValue = true;
                    }

                    // The current text is kept unless upstream is "1". In that case only the
                    // enable state can trigger a write.
                    string fix = pb.ToString();
                    if (Models.GetParamEnum(
                                TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                                , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "1")
                    {
                        fix = "24";
                    }

                    if (pb.GetEnable() != enableValue ||
                        pb.ToString() != fix)
                    {
                        pb.SetEnable(enableValue);
                        pb.SetText(fix);
                        return true;
                    }
                }
                return false;
            };

            TrainPCIeSettingLinkGen4_DUTTxFullswingGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxFullswingGen4_DependentParamChanged);

            Add(TrainPCIeSettingLinkGen4_DUTTxFullswingGen4);

            // DUT precursor. It is editable only while DUTUsePresetGen4 is "3", and its handler
            // watches no other parameter.
            TrainPCIeSettingLinkGen4_DUTTxPrecursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPrecursorGen4, 0, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxPrecursorGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)
                {
                    bool enableValue = t == "3" ? true : false;
                    if (pb.GetEnable() != enableValue)
                    {
                        pb.SetEnable(enableValue);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxPrecursorGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxPrecursorGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxPrecursorGen4);

            // DUT main cursor. It has no enable handler, and its value follows the DUT full swing,
            // precursor and postcursor.
            TrainPCIeSettingLinkGen4_DUTTxCursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxCursorGen4, 24, 63, 0);
            // Fires when the DUT full swing, precursor or postcursor changes. It reads all three
            // current values into FullSwingCursors and stores the resulting C0, raised to 0 if
            // negative. For example, a C0 of -2 is stored as 0. An unchanged result writes nothing
            // and returns false.
            TrainPCIeSettingLinkGen4_DUTTxCursorGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString())
                {
                    if (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxFullswingGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPrecursorGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPostcursorGen4.Name)
                    {
                        Model_TrainPCIe.FullSwingCursors fs = new Model_TrainPCIe.FullSwingCursors()
                        {
                            CMinus1 = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPrecursorGen4.Name).GetValue()
                            ,
                            CPlus1 = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPostcursorGen4.Name).GetValue()
                        };
                        fs.FS = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxFullswingGen4.Name).GetValue();
                        int fix = fs.C0;
                        if (fix < 0)
                        {
                            fix = 0;
                        }

                        ParamNum pn = (ParamNum)pb;
                        if (pn.GetValue() != fix)
                        {
                            pn.SetValue(fix);
                            return true;
                        }
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxCursorGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxCursorGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxCursorGen4);

            // DUT postcursor. It is editable only in mode "3", matching the precursor.
            TrainPCIeSettingLinkGen4_DUTTxPostcursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPostcursorGen4, 0, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxPostcursorGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)
                {
                    bool enableValue = t == "3" ? true : false;
                    if (pb.GetEnable() != enableValue)
                    {
                        pb.SetEnable(enableValue);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxPostcursorGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxPostcursorGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxPostcursorGen4);

            // Firm copy of the DUT preset. It is disabled, SetIgnoreDecode(true), and has an SCPI
            // format for both module types. Its handler below keeps it in step with the mode and
            // the DUT preset.
            var DUTTxPresetFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetFirmGen4;
            TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4 = new ParamEnum(DUTTxPresetFirmGen4_Paramlimit_value.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4);
            TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.E5810,
                    ParamBase.ModType.J6841A_PCIE25G, ParamBase.ModType.J6841A_PCIE25G_nEDGES, DUTTxPresetFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4.SetIgnoreDecode(true);

            // For mode "0", "1" or "2" the firm DUT preset copies DUTTxPresetGen4. For "3" it
            // becomes "7". Any other mode text leaves it as is. The mode is read from the model
            // because a DUTTxPresetGen4 change also triggers this handler.
            TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString())
                {
                    if (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name)
                    {
                        string fix;
                        switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                        {
                            case "0":
                            case "1":
                            case "2":
                                fix = GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name).ToString();
                                break;
                            case "3":
                                fix = "7";
                                break;
                            default:
                                return false;
                        }

                        if (pb.ToString() != fix)
                        {
                            pb.SetText(fix);
                            return true;
                        }
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4);

            // Binds the firm DUT preset to its CorbaKey on both module types with the shared
            // converter pair.
            directTrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4 = new DirectModuleAccess_XItem(DUTTxPresetFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G, directTrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4);
            TrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTTxPresetFirmGen4);

            // Firm DUT full swing. Like its host counterpart, it has no SCPI format and no direct
            // module access here, and is written only by its handler.
            TrainPCIeSettingLinkGen4_DUTTxFullswingFirmGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxFullswingFirmGen4, 24, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxFullswingFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxFullswingFirmGen4.SetIgnoreDecode(true);

            // Triggers on DUTUsePresetGen4, DUTTxPresetGen4 or DUTTxFullswingGen4 here, or on
            // SavedCursorStrSetGen4 in TrainPCIeSavedCursor. The preset index comes from the DUT
            // preset, so the host and DUT firm values can come from different table rows.
            TrainPCIeSettingLinkGen4_DUTTxFullswingFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxFullswingGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    // As on the host side, the DUT preset text must parse as an integer even in
                    // mode "3", and it must be a valid index into PCIeP0_P10CursorTable and Gen4
                    // for modes "0" to "2".
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].FS;
                            break;
                        case "2":
                            // The saved Gen4 entry's three taps are loaded into FullSwingCursors
                            // and FS is read back. The DUT side reads from the same saved-cursor
                            // array as the host side, indexed by the DUT preset.
                            Model_TrainPCIeSavedCursor m_TrainPCIeSavedCursor =
                                (Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString());
                            Model_TrainPCIe.FullSwingCursors saveCursor =
                                new Model_TrainPCIe.FullSwingCursors()
                            {
                                CMinus1 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CMinusOne,
                                C0 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CZero,
                                CPlus1 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CPlusOne
                            };
                            fix = saveCursor.FS;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxFullswingGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    // The result is capped at pn.GetMax() from above only. A value already within
                    // the limit is written only if it differs from the current one.
                    ParamNum pn = (ParamNum)pb;
                    if (fix > pn.GetMax())
                    {
                        fix = (int)pn.GetMax();
                    }

                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxFullswingFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxFullswingFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxFullswingFirmGen4);

            // Firm DUT precursor. It has the same disabled, SetIgnoreDecode and dual-module SCPI
            // setup as the other DUT firm cursors.
            var DUTTxPrecursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPrecursorFirmGen4;
            TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4 = new ParamLong(DUTTxPrecursorFirmGen4_Paramlimit_value.Name, 0, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.E5810,
                    ParamBase.ModType.J6841A_PCIE25G, ParamBase.ModType.J6841A_PCIE25G_nEDGES, DUTTxPrecursorFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4.SetIgnoreDecode(true);

            // Takes CMinus1 from the table, CMinusOne from the saved Gen4 cursor, or the user DUT
            // precursor, according to modes "0"/"1", "2" and "3". Example: mode "0" with DUT
            // preset "5" takes PCIeP0_P10CursorTable[5].CMinus1.
            TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPrecursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].CMinus1;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CMinusOne;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPrecursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4);

            // Binds the firm DUT precursor to its CorbaKey on both module types.
            directTrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4 = new DirectModuleAccess_XItem(DUTTxPrecursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G, directTrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4);
            TrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTTxPrecursorFirmGen4);

            // Firm DUT main cursor, disabled and set up like the host firm cursor.
            var DUTTxCursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxCursorFirmGen4;
            TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4 = new ParamLong(DUTTxCursorFirmGen4_Paramlimit_value.Name, 24, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.E5810,
                    ParamBase.ModType.J6841A_PCIE25G, ParamBase.ModType.J6841A_PCIE25G_nEDGES, DUTTxCursorFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4.SetIgnoreDecode(true);

            // Takes C0 from the table, CZero from the saved Gen4 cursor, or DUTTxCursorGen4,
            // according to the mode. In mode "3" this follows the value that the DUT cursor
            // handler derives from full swing, precursor and postcursor.
            TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxCursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].C0;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CZero;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxCursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4);


            // Binds the firm DUT cursor to its CorbaKey on both module types.
            directTrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4 = new DirectModuleAccess_XItem(DUTTxCursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G, directTrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4);
            TrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTTxCursorFirmGen4);

            // Firm DUT postcursor, the last of the four DUT firm cursors.
            var DUTTxPostcursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPostcursorFirmGen4;
            TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4 = new ParamLong(DUTTxPostcursorFirmGen4_Paramlimit_value.Name, 0, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.E5810,
                    ParamBase.ModType.J6841A_PCIE25G, ParamBase.ModType.J6841A_PCIE25G_nEDGES, DUTTxPostcursorFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4.SetIgnoreDecode(true);

            // Takes CPlus1 from the table, CPlusOne from the saved Gen4 cursor, or the user DUT
            // postcursor, according to the mode. An unknown mode returns false without reading any
            // source.
            TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPostcursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].CPlus1;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CPlusOne;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPostcursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4);

            // Binds the firm DUT postcursor to its CorbaKey on both module types.
            directTrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4 = new DirectModuleAccess_XItem(DUTTxPostcursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G, directTrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4);
            TrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTTxPostcursorFirmGen4);

            // Equalization phase 2/3 skip switch, with items "Try" and "Skip" whose second
            // arguments are "0" and "1". Like every parameter from here through the EQP3 firm
            // values, its SCPI format and direct access are registered only for
            // J6841A_PCIE25G_nEDGES. Several handlers treat its text "0" as the state that unlocks
            // the phase 2/3 options.
            TrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name, 0);
            TrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4.AddItem("Try", "0");
            TrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4.AddItem("Skip", "1");
            TrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES,
                TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.RemoteComannd);
            Add(TrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4);

            // Binds the skip switch to its CorbaKey for the nEDGES module type only, with the
            // shared converter pair.
            directTrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4 = new DirectModuleAccess_XItem(TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_SkpRecoveryEqPh2_3G4);

            // Phase 3 try count, a ParamULong constructed with 2, 12 and 1. It has an SCPI format
            // for nEDGES only. Its handler below resets it to "2" when the EQP3 mode changes.
            TrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4 = new ParamULong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.Name, 2, 12, 1);
            TrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES,
                TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.RemoteComannd);
            // The first branch fires when the skip switch changes while DUTUseEQP3PresetGen4 is
            // "0", and enables the count only if the new skip text is "0". The second branch fires
            // when the EQP3 mode changes while the skip switch is "0". It enables the count only
            // for mode "0" and resets the text to "2". When the other parameter is not "0",
            // nothing is touched.
            TrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                    && Models.GetParamEnum(GetModelName(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "0")
                {
                    // Unlike most handlers in this class, both branches return true whenever they
                    // match, even if the enable state did not change.
                    pb.SetEnable(t == "0" ? true : false);
                    return true;
                }
                else if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                    && Models.GetParamEnum(GetModelName(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0")
                {
                    // Each EQP3 mode change under "Try" resets the count to "2", including a
                    // change back to "0" that leaves it enabled. A previously typed count is
                    // therefore not kept across mode changes.
                    pb.SetEnable(t == "0" ? true : false);
                    pb.SetText("2");
                    return true;
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4);

            // Binds the try count to its CorbaKey for nEDGES through SetDirectModuleAccess.
            directTrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4 = new DirectModuleAccess_XItem(TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_TryCntRecoveryEqPh3G4);

            // Phase 2 repetition count, built like the try count with 2, 12 and 1, and with an
            // nEDGES SCPI format.
            TrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root = new ParamULong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.EqualizationPhase2TimesGen4Root.Name, 2, 12, 1);
            TrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES,
                TrainPCIeParameter.TrainPCIeSettingLinkGen4.EqualizationPhase2TimesGen4Root.RemoteComannd);
            // Same two-branch rule as the try count handler. The skip switch toggles the enable
            // state while the EQP3 mode is "0", and an EQP3 mode change under "Try" resets the
            // text to "2" and enables the field only for mode "0".
            TrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                    && Models.GetParamEnum(GetModelName(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "0")
                {
                    pb.SetEnable(t == "0" ? true : false);
                    return true;
                }
                else if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                    && Models.GetParamEnum(GetModelName(), TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0")
                {
                    // Here the text is reset before the enable change, the opposite of the order
                    // in the try count handler.
                    pb.SetText("2");
                    pb.SetEnable(t == "0" ? true : false);
                    return true;

                }
                return false;
            };
            TrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root.SetDependentParamChanged(TrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root);

            directTrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root = new DirectModuleAccess_XItem(TrainPCIeParameter.TrainPCIeSettingLinkGen4.EqualizationPhase2TimesGen4Root.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root.StripDataIF = true;
            // Registered with SetDirectModuleSet instead of SetDirectModuleAccess. The EQP2 firm
            // preset, the EQP3 mode selector and the EQP3 firm preset use the same call.
            TrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root.SetDirectModuleSet(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_EqualizationPhase2TimesGen4Root);

            // Host preset for equalization phase 2, with the same constructor value and item
            // helper as the other preset selectors.
            TrainPCIeSettingLinkGen4_HostTxEQP2PresetGen4 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(TrainPCIeSettingLinkGen4_HostTxEQP2PresetGen4);
            // Recomputes the enable state when upstream, the skip switch, the EQP3 mode or
            // DUTUsePresetGen4 changes. All four are re-read rather than taken from t, because the
            // result depends on their combination.
            TrainPCIeSettingLinkGen4_HostTxEQP2PresetGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                    || (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)))
                {
                    bool displayFlag;
                    // Enabled only when upstream is "1", the skip switch is "0", the EQP3 mode is
                    // "1" and DUTUsePresetGen4 is not "3". Example: "1", "0", "1", "2" enables it.
                    // Changing DUTUsePresetGen4 to "3" disables it, while the three EQP2 cursor
                    // fields become enabled under the same other three values.
                    if (Models.GetParam(
                            TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() != "3")
                    {
                        displayFlag = true;
                    }
                    else
                    {
                        displayFlag = false;
                    }
                    if (pb.GetEnable() != displayFlag)
                    {
                        pb.SetEnable(displayFlag);
                        return true;
                    }
                }
                return false;
            });
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2PresetGen4);

            TrainPCIeSettingLinkGen4_HostTxEQP2FullswingGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2FullswingGen4, 24, 63, 12);
            // Host EQP2 full swing uses the EQP2 preset's four-way test, except that
            // DUTUsePresetGen4 must be "3". Preset and cursor entry for phase 2 are therefore
            // switched by the same mode as the main link fields.
            TrainPCIeSettingLinkGen4_HostTxEQP2FullswingGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                    || (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)))
                {
                    bool displayFlag;
                    if (Models.GetParam(
                            TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() == "3")
                    {
                        displayFlag = true;
                    }
                    else
                    {
                        displayFlag = false;
                    }
                    if (pb.GetEnable() != displayFlag)
                    {
                        pb.SetEnable(displayFlag);
                        return true;
                    }
                }
                return false;
            });
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2FullswingGen4);

            TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PrecursorGen4, 0, 63, 0);
            // Host EQP2 precursor. It is enabled under exactly the same combination as the EQP2
            // full swing: upstream "1", skip "0", EQP3 mode "1", DUTUsePresetGen4 "3".
            TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                    || (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)))
                {
                    bool displayFlag;
                    if (Models.GetParam(
                            TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() == "3")
                    {
                        displayFlag = true;
                    }
                    else
                    {
                        displayFlag = false;
                    }
                    if (pb.GetEnable() != displayFlag)
                    {
                        pb.SetEnable(displayFlag);
                        return true;
                    }
                }
                return false;
            });
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorGen4);

            // Host EQP2 main cursor. It has no enable handler of its own, and its value is
            // recomputed from the EQP2 full swing, precursor and postcursor.
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2CursorGen4, 24, 63, 0);
            // Reads the three EQP2 inputs whenever one of them changes, takes C0 from
            // FullSwingCursors and raises a negative result to 0. For example, C0 = -1 is stored
            // as 0. An equal value is not rewritten.
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString())
                {
                    if (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2FullswingGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PrecursorGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PostcursorGen4.Name)
                    {
                        Model_TrainPCIe.FullSwingCursors fs = new Model_TrainPCIe.FullSwingCursors()
                        {
                            CMinus1 = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PrecursorGen4.Name).GetValue()
                            ,
                            CPlus1 = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PostcursorGen4.Name).GetValue()
                        };
                        fs.FS = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2FullswingGen4.Name).GetValue();
                        int fix = fs.C0;
                        if (fix < 0)
                        {
                            fix = 0;
                        }

                        ParamNum pn = (ParamNum)pb;
                        if (pn.GetValue() != fix)
                        {
                            pn.SetValue(fix);
                            return true;
                        }
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxEQP2CursorGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2CursorGen4);

            TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PostcursorGen4, 0, 63, 0);
            // Host EQP2 postcursor, enabled under the same four conditions as the EQP2 precursor.
            // Changes to it feed the EQP2 cursor and firm postcursor handlers.
            TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                    || (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)))
                {
                    bool displayFlag;
                    if (Models.GetParam(
                            TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() == "3")
                    {
                        displayFlag = true;
                    }
                    else
                    {
                        displayFlag = false;
                    }
                    if (pb.GetEnable() != displayFlag)
                    {
                        pb.SetEnable(displayFlag);
                        return true;
                    }
                }
                return false;
            });
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorGen4);

            // Firm copy of the EQP2 host preset. Its SCPI format covers nEDGES only, and it is
            // created disabled with SetIgnoreDecode(true).
            var HostTxEQP2PresetFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetFirmGen4;
            TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4 = new ParamEnum(HostTxEQP2PresetFirmGen4_Paramlimit_value.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4);
            TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES, HostTxEQP2PresetFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4.SetIgnoreDecode(true);

            // Mode "0", "1" or "2" copies HostTxEQP2PresetGen4 and mode "3" forces "7", following
            // the same mode selector as the main link firm presets. It is not tied to the EQP3
            // mode or the skip switch.
            TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString())
                {
                    if (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name)
                    {
                        string fix;
                        switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                        {
                            case "0":
                            case "1":
                            case "2":
                                fix = GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name).ToString();
                                break;
                            case "3":
                                fix = "7";
                                break;
                            default:
                                return false;
                        }

                        if (pb.ToString() != fix)
                        {
                            pb.SetText(fix);
                            return true;
                        }
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4);

            // Binds the EQP2 firm preset to its CorbaKey for nEDGES via SetDirectModuleSet.
            directTrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4 = new DirectModuleAccess_XItem(HostTxEQP2PresetFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4.SetDirectModuleSet(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_HostTxEQP2PresetFirmGen4);

            // Firm EQP2 full swing. It has no SCPI format or direct module access here, and its
            // value comes only from its handler.
            TrainPCIeSettingLinkGen4_HostTxEQP2FullswingFirmGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2FullswingFirmGen4, 24, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxEQP2FullswingFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxEQP2FullswingFirmGen4.SetIgnoreDecode(true);

            // Triggers on DUTUsePresetGen4, HostTxEQP2PresetGen4 or HostTxEQP2FullswingGen4, or on
            // the Gen4 saved-cursor string. The sources are the same as for the main firm full
            // swing, but the table and saved-cursor row is chosen by the EQP2 preset.
            TrainPCIeSettingLinkGen4_HostTxEQP2FullswingFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2FullswingGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    // The EQP2 preset text is parsed up front, so it must be an integer in every
                    // mode and a valid table or Gen4 index in modes "0" to "2".
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].FS;
                            break;
                        case "2":
                            Model_TrainPCIeSavedCursor m_TrainPCIeSavedCursor =
                                (Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString());
                            Model_TrainPCIe.FullSwingCursors saveCursor =
                                new Model_TrainPCIe.FullSwingCursors()
                            {
                                CMinus1 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CMinusOne,
                                C0 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CZero,
                                CPlus1 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CPlusOne
                            };
                            fix = saveCursor.FS;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2FullswingGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    // Values above pn.GetMax() are cut to the maximum. For example, 64 against a
                    // maximum of 63 becomes 63. Nothing is written when the result equals the
                    // current value.
                    ParamNum pn = (ParamNum)pb;
                    if (fix > pn.GetMax())
                    {
                        fix = (int)pn.GetMax();
                    }

                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxEQP2FullswingFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxEQP2FullswingFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2FullswingFirmGen4);

            // Firm EQP2 precursor, disabled with SetIgnoreDecode(true), and with an nEDGES SCPI
            // format.
            var HostTxEQP2PrecursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PrecursorFirmGen4;
            TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4 = new ParamLong(HostTxEQP2PrecursorFirmGen4_Paramlimit_value.Name, 0, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES, HostTxEQP2PrecursorFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4.SetIgnoreDecode(true);

            // Takes CMinus1 from the table, CMinusOne from the saved Gen4 cursor, or the EQP2
            // precursor, according to modes "0"/"1", "2" and "3". The saved-cursor source is
            // shared with the main link precursor.
            TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PrecursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].CMinus1;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CMinusOne;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PrecursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4);

            // Binds the EQP2 firm precursor to its CorbaKey for nEDGES via SetDirectModuleAccess.
            directTrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4 = new DirectModuleAccess_XItem(HostTxEQP2PrecursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_HostTxEQP2PrecursorFirmGen4);

            // Firm EQP2 main cursor, with an nEDGES SCPI format, disabled and
            // SetIgnoreDecode(true).
            var HostTxEQP2CursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2CursorFirmGen4;
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4 = new ParamLong(HostTxEQP2CursorFirmGen4_Paramlimit_value.Name, 24, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES, HostTxEQP2CursorFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4.SetIgnoreDecode(true);

            // Takes C0 from the table, CZero from the saved Gen4 cursor, or HostTxEQP2CursorGen4,
            // according to the mode. In mode "3" it follows the EQP2 cursor that its own handler
            // derives.
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2CursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].C0;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CZero;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2CursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4);

            // Binds the EQP2 firm cursor to its CorbaKey for nEDGES.
            directTrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4 = new DirectModuleAccess_XItem(HostTxEQP2CursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_HostTxEQP2CursorFirmGen4);

            // Firm EQP2 postcursor, set up like the other EQP2 firm cursors.
            var HostTxEQP2PostcursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PostcursorFirmGen4;
            TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4 = new ParamLong(HostTxEQP2PostcursorFirmGen4_Paramlimit_value.Name, 0, 63, 0);
            TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES, HostTxEQP2PostcursorFirmGen4_Paramlimit_value.RemoteComannd);
            TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4.SetIgnoreDecode(true);

            // Takes CPlus1 from the table, CPlusOne from the saved Gen4 cursor, or the EQP2
            // postcursor, according to the mode. An unknown mode text returns false.
            TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PostcursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].CPlus1;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CPlusOne;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PostcursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4);

            // Binds the EQP2 firm postcursor to its CorbaKey for nEDGES.
            directTrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4 = new DirectModuleAccess_XItem(HostTxEQP2PostcursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);

            directTrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_HostTxEQP2PostcursorFirmGen4);

            // EQP3 output mode, with items "Increment" and "Change Preset" whose second arguments
            // are "0" and "1". Handlers elsewhere use its text "0" to unlock the try and repeat
            // counts, and "1" to unlock the EQP2/EQP3 preset and cursor fields.
            TrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name, 0);
            TrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4.AddItem("Increment", "0");
            TrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4.AddItem("Change Preset", "1");
            TrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES, TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.RemoteComannd);

            // Runs when the skip switch or DUTUsePresetGen4 changes. It is enabled only when the
            // skip switch is "0" and DUTUsePresetGen4 is not "3". When DUTUsePresetGen4 is "3",
            // its text is forced to "1". Example: skip "0" with mode "3" gives disabled and "1",
            // which is one of the conditions under which the EQP2/EQP3 cursor fields are enabled.
            TrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString())
                {
                    if ((k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name))
                    {
                        bool enable_value;
                        if (Models.GetParam(
                                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
                            && Models.GetParam(
                                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() != "3")
                        {
                            enable_value = true;
                        }
                        else
                        {
                            enable_value = false;
                        }

                        string fix;
                        if (Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() == "3")
                        {
                            fix = "1";
                        }
                        else
                        {
                            fix = pb.ToString();
                        }

                        // Enable and text are written together when either differs. Outside mode
                        // "3", fix equals the current text, so only the enable state can drive the
                        // write.
                        if (pb.GetEnable() != enable_value ||
                            pb.ToString() != fix)
                        {
                            pb.SetEnable(enable_value);
                            pb.SetText(fix);
                            return true;
                        }
                    }
                }
                return false;
            });
            Add(TrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4);
            // Binds the EQP3 mode to its CorbaKey for nEDGES via SetDirectModuleSet, with the
            // shared converter pair.
            directTrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4 = new DirectModuleAccess_XItem(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4.SetDirectModuleSet(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTUseEQP3PresetGen4);

            // DUT preset for equalization phase 3, the DUT-side counterpart of the EQP2 host
            // preset.
            TrainPCIeSettingLinkGen4_DUTTxEQP3PresetGen4 = new ParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(TrainPCIeSettingLinkGen4_DUTTxEQP3PresetGen4);
            // Uses the EQP2 preset's four-way test with upstream reversed. It is enabled only when
            // upstream is "0", skip is "0", the EQP3 mode is "1" and DUTUsePresetGen4 is not "3".
            // For any given upstream text, at most one of the EQP2 host preset and the EQP3 DUT
            // preset is enabled.
            TrainPCIeSettingLinkGen4_DUTTxEQP3PresetGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                    || (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)))
                {
                    bool displayFlag;
                    if (Models.GetParam(
                            TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() != "3")
                    {
                        displayFlag = true;
                    }
                    else
                    {
                        displayFlag = false;
                    }

                    if (pb.GetEnable() != displayFlag)
                    {
                        pb.SetEnable(displayFlag);
                        return true;
                    }
                }
                return false;
            });

            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3PresetGen4);

            TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3FullswingGen4, 24, 63, 12);
            // DUT EQP3 full swing. It is enabled only when upstream is "0", skip is "0", the EQP3
            // mode is "1" and DUTUsePresetGen4 is "3".
            TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                    || (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)))
                {
                    bool displayFlag;
                    if (Models.GetParam(
                            TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() == "3")
                    {
                        displayFlag = true;
                    }
                    else
                    {
                        displayFlag = false;
                    }

                    if (pb.GetEnable() != displayFlag)
                    {
                        pb.SetEnable(displayFlag);
                        return true;
                    }
                }
                return false;
            });
            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingGen4);

            TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PrecursorGen4, 0, 63, 0);
            // DUT EQP3 precursor, with the same four enable conditions as the EQP3 full swing.
            TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                    || (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)))
                {
                    bool displayFlag;
                    if (Models.GetParam(
                            TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() == "3")
                    {
                        displayFlag = true;
                    }
                    else
                    {
                        displayFlag = false;
                    }

                    if (pb.GetEnable() != displayFlag)
                    {
                        pb.SetEnable(displayFlag);
                        return true;
                    }
                }
                return false;
            });
            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorGen4);

            // DUT EQP3 main cursor. It has no enable handler, and its value is recomputed from the
            // EQP3 full swing, precursor and postcursor.
            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3CursorGen4, 24, 63, 0);
            // Takes C0 from FullSwingCursors built from the current EQP3 values, with 0 as the
            // floor. For example, C0 = -4 is stored as 0. An unchanged result returns false.
            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString())
                {
                    if (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3FullswingGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PrecursorGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PostcursorGen4.Name)
                    {
                        Model_TrainPCIe.FullSwingCursors fs = new Model_TrainPCIe.FullSwingCursors()
                        {
                            CMinus1 = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PrecursorGen4.Name).GetValue()
                            ,
                            CPlus1 = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PostcursorGen4.Name).GetValue()
                        };
                        fs.FS = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3FullswingGen4.Name).GetValue();
                        int fix = fs.C0;
                        if (fix < 0)
                        {
                            fix = 0;
                        }

                        ParamNum pn = (ParamNum)pb;
                        if (pn.GetValue() != fix)
                        {
                            pn.SetValue(fix);
                            return true;
                        }
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxEQP3CursorGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3CursorGen4);

            TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PostcursorGen4, 0, 63, 0);
            // DUT EQP3 postcursor, enabled under the same four conditions as the EQP3 precursor.
            TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorGen4.SetDependentParamChanged((pb, m, k, t) =>
            {
                if ((m == TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                    && k == TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name)
                    || (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name)))
                {
                    bool displayFlag;
                    if (Models.GetParam(
                            TrainPCIeParameter.TrainPCIe.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "1"
                        && Models.GetParam(
                            TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                            , TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() == "3")
                    {
                        displayFlag = true;
                    }
                    else
                    {
                        displayFlag = false;
                    }

                    if (pb.GetEnable() != displayFlag)
                    {
                        pb.SetEnable(displayFlag);
                        return true;
                    }
                }
                return false;
            });
            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorGen4);

            // Firm copy of the DUT EQP3 preset, disabled with SetIgnoreDecode(true). Here the
            // nEDGES SCPI format is attached after those flags rather than before.
            var DUTTxEQP3PresetFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetFirmGen4;
            TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4 = new ParamEnum(DUTTxEQP3PresetFirmGen4_Paramlimit_value.Name, 7);
            Model_TrainPCIe._addItemForPreset0to10AddNumber(TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4);
            TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4.SetIgnoreDecode(true);

            TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES,
                DUTTxEQP3PresetFirmGen4_Paramlimit_value.RemoteComannd);

            // Mode "0", "1" or "2" copies DUTTxEQP3PresetGen4 and mode "3" forces "7". The mode is
            // read from the model because a preset change also triggers this handler.
            TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString())
                {
                    if (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name)
                    {
                        string fix;
                        switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                        {
                            case "0":
                            case "1":
                            case "2":
                                fix = GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name).ToString();
                                break;
                            case "3":
                                fix = "7";
                                break;
                            default:
                                return false;
                        }

                        if (pb.ToString() != fix)
                        {
                            pb.SetText(fix);
                            return true;
                        }
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4);

            // Binds the EQP3 firm preset to its CorbaKey for nEDGES via SetDirectModuleSet.
            directTrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4 = new DirectModuleAccess_XItem(DUTTxEQP3PresetFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4.SetDirectModuleSet(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTTxEQP3PresetFirmGen4);

            // Firm DUT EQP3 full swing. It has no SCPI format or direct module access in this
            // constructor.
            TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingFirmGen4 = new ParamLong(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3FullswingFirmGen4, 24, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingFirmGen4.SetIgnoreDecode(true);

            // Triggers on the mode, the EQP3 preset, the EQP3 full swing or the Gen4 saved-cursor
            // string. The source is the table FS for "0" or "1", the saved Gen4 taps for "2", and
            // the user EQP3 full swing for "3", capped at pn.GetMax().
            TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3FullswingGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    // The EQP3 preset text must parse as an integer before any branch runs, and it
                    // indexes PCIeP0_P10CursorTable or Gen4 in modes "0" to "2".
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].FS;
                            break;
                        case "2":
                            Model_TrainPCIeSavedCursor m_TrainPCIeSavedCursor =
                                (Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString());
                            Model_TrainPCIe.FullSwingCursors saveCursor =
                                new Model_TrainPCIe.FullSwingCursors()
                                {
                                    CMinus1 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CMinusOne,
                                    C0 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CZero,
                                    CPlus1 = m_TrainPCIeSavedCursor.m_SavedCursorsRoot.Gen4[presetTxTp].CPlusOne
                                };
                            fix = saveCursor.FS;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3FullswingGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (fix > pn.GetMax())
                    {
                        fix = (int)pn.GetMax();
                    }

                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3FullswingFirmGen4);

            // Firm DUT EQP3 precursor, disabled with SetIgnoreDecode(true), and with an nEDGES
            // SCPI format.
            var DUTTxEQP3PrecursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PrecursorFirmGen4;
            TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4 = new ParamLong(DUTTxEQP3PrecursorFirmGen4_Paramlimit_value.Name, 0, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4.SetIgnoreDecode(true);

            TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES,
                DUTTxEQP3PrecursorFirmGen4_Paramlimit_value.RemoteComannd);

            // Takes CMinus1 from the table, CMinusOne from the saved Gen4 cursor, or the EQP3
            // precursor, according to the mode.
            TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PrecursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].CMinus1;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CMinusOne;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PrecursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4);

            // Binds the EQP3 firm precursor to its CorbaKey for nEDGES.
            directTrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4 = new DirectModuleAccess_XItem(DUTTxEQP3PrecursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTTxEQP3PrecursorFirmGen4);

            // Firm DUT EQP3 main cursor, set up like the firm EQP3 precursor.
            var DUTTxEQP3CursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3CursorFirmGen4;
            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4 = new ParamLong(DUTTxEQP3CursorFirmGen4_Paramlimit_value.Name, 24, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4.SetIgnoreDecode(true);

            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES,
                DUTTxEQP3CursorFirmGen4_Paramlimit_value.RemoteComannd);

            // Takes C0 from the table, CZero from the saved Gen4 cursor, or DUTTxEQP3CursorGen4,
            // according to the mode. In mode "3" it tracks the cursor derived by the EQP3 cursor
            // handler.
            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3CursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].C0;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CZero;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3CursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4);

            // Binds the EQP3 firm cursor to its CorbaKey for nEDGES.
            directTrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4 = new DirectModuleAccess_XItem(DUTTxEQP3CursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTTxEQP3CursorFirmGen4);

            // Firm DUT EQP3 postcursor, the last firm value in this constructor.
            var DUTTxEQP3PostcursorFirmGen4_Paramlimit_value = TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PostcursorFirmGen4;
            TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4 = new ParamLong(DUTTxEQP3PostcursorFirmGen4_Paramlimit_value.Name, 0, 63, 0);
            TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4.SetEnable(false);
            TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4.SetIgnoreDecode(true);

            TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.E5810, ParamBase.ModType.J6841A_PCIE25G_nEDGES,
                DUTTxEQP3PostcursorFirmGen4_Paramlimit_value.RemoteComannd);

            // Takes CPlus1 from the table, CPlusOne from the saved Gen4 cursor, or the EQP3
            // postcursor, according to the mode. An unknown mode text leaves it untouched.
            TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4_DependentParamChanged = (pb, m, k, t) =>
            {
                if (m == TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString()
                    && (k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name
                        || k == TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PostcursorGen4.Name)
                    || m == TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString()
                        && k == TrainPCIeParameter.TrainPCIeSavedCursor.SavedCursorStrSetGen4.Name)
                {
                    int presetTxTp = int.Parse(GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name).ToString());

                    int fix;
                    switch (GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString())
                    {
                        case "0":
                        case "1":
                            fix = Model_TrainPCIe.PCIeP0_P10CursorTable[presetTxTp].CPlus1;
                            break;
                        case "2":
                            fix = ((Model_TrainPCIeSavedCursor)Models.GetModel(TrainPCIeParameter.TrainPCIeSavedCursor.ModelName.ToString())).m_SavedCursorsRoot.Gen4[presetTxTp].CPlusOne;
                            break;
                        case "3":
                            fix = (int)GetParamNum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PostcursorGen4.Name).GetValue();
                            break;
                        default:
                            return false;
                    }

                    ParamNum pn = (ParamNum)pb;
                    if (pn.GetValue() != fix)
                    {
                        pn.SetValue(fix);
                        return true;
                    }
                }
                return false;
            };
            TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4.SetDependentParamChanged(TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4_DependentParamChanged);
            Add(TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4);

            // Binds the EQP3 firm postcursor to its CorbaKey for nEDGES.
            directTrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4 = new DirectModuleAccess_XItem(DUTTxEQP3PostcursorFirmGen4_Paramlimit_value.CorbaKey,
                ToUIntAppParam, ToStringFirmParam);
            directTrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4.StripDataIF = true;
            TrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4.SetDirectModuleAccess(ParamBase.ModType.J6841A_PCIE25G_nEDGES, directTrainPCIeSettingLinkGen4_DUTTxEQP3PostcursorFirmGen4);

            // Receiver LEQ mode selector, with three items whose second arguments are "1", "2" and
            // "3". Unlike DUTUsePresetGen4, it has no item with "0".
            UsePresetRxLeqGen4 = new ParamEnum("UsePresetRxLeqGen4", 1);
            UsePresetRxLeqGen4.AddItem("Cursor", "1");
            UsePresetRxLeqGen4.AddItem("Preset", "2");
            UsePresetRxLeqGen4.AddItem("Saved Cursor", "3");
            Add(UsePresetRxLeqGen4);

            StartingPresetRxLeqGen4 = new ParamEnum("StartingPresetRxLeqGen4", 7);
            // The LEQ preset selectors are filled with _addItemForPreset0to10, not the
            // ...AddNumber helper used for the link presets.
            Model_TrainPCIe._addItemForPreset0to10(StartingPresetRxLeqGen4);
            Add(StartingPresetRxLeqGen4);

            PresetHintTxRxLeqGen4 = new ParamEnum("PresetHintTxRxLeqGen4", 7);
            Model_TrainPCIe._addItemForPreset0to10(PresetHintTxRxLeqGen4);
            Add(PresetHintTxRxLeqGen4);

            ChangePresetRxLeqGen4 = new ParamEnum("ChangePresetRxLeqGen4", 7);
            Model_TrainPCIe._addItemForPreset0to10(ChangePresetRxLeqGen4);
            Add(ChangePresetRxLeqGen4);

            StartingPresetInitTxLeqGen4 = new ParamEnum("StartingPresetInitTxLeqGen4", 7);
            Model_TrainPCIe._addItemForPreset0to10(StartingPresetInitTxLeqGen4);
            Add(StartingPresetInitTxLeqGen4);

            // Constructed with 0, whereas the neighbouring LEQ preset selectors use 7.
            PresetHintTxInitTxLeqGen4 = new ParamEnum("PresetHintTxInitTxLeqGen4", 0);
            Model_TrainPCIe._addItemForPreset0to10(PresetHintTxInitTxLeqGen4);
            Add(PresetHintTxInitTxLeqGen4);

            // Transmitter LEQ response mode selector, with the same three items as the receiver
            // LEQ mode.
            UsePresetTxLeqResponseGen4 = new ParamEnum("UsePresetTxLeqResponseGen4", 1);
            UsePresetTxLeqResponseGen4.AddItem("Cursor", "1");
            UsePresetTxLeqResponseGen4.AddItem("Preset", "2");
            UsePresetTxLeqResponseGen4.AddItem("Saved Cursor", "3");
            Add(UsePresetTxLeqResponseGen4);

            StartingPresetTxLeqResponseGen4 = new ParamEnum("StartingPresetTxLeqResponseGen4", 7);
            Model_TrainPCIe._addItemForPreset0to10(StartingPresetTxLeqResponseGen4);
            Add(StartingPresetTxLeqResponseGen4);

            PresetHintTxTxLeqResponseGen4 = new ParamEnum("PresetHintTxTxLeqResponseGen4", 7);
            Model_TrainPCIe._addItemForPreset0to10(PresetHintTxTxLeqResponseGen4);
            Add(PresetHintTxTxLeqResponseGen4);

            // Constructed with 1, whereas the other LEQ preset selectors use 7 or 0.
            ChangePresetTxLeqResponseGen4 = new ParamEnum("ChangePresetTxLeqResponseGen4", 1);
            Model_TrainPCIe._addItemForPreset0to10(ChangePresetTxLeqResponseGen4);
            Add(ChangePresetTxLeqResponseGen4);

            // CTLE value, created with six numeric arguments. Its enable state is managed only by
            // SyncWithUnit and SetEnableForLoopbackActive, and both gate it on the SiED module
            // options.
            SetCTLEValueGen4 = new ParamDouble("SetCTLEValueGen4", 0, 0, -12, 1, 0.1);
            Add(SetCTLEValueGen4);
        }

        /// <summary>
        /// Performs the base sync and then re-applies the two mode selectors, so that the dependent
        /// callbacks set up in the constructor rebuild the enable states and firm values from the
        /// synced settings. Finally it enables the CTLE value only when one of the SiED options is
        /// present.
        /// </summary>
        public override void SyncWithUnit()
        {
            // The base sync runs first, so the values captured below are the ones it left in
            // place.
            base.SyncWithUnit();

            // The mode is captured, blanked through SetTextWithoutDependency and written back with
            // SetText. The final SetText is the step that goes through the dependency path that
            // the constructor's callbacks are attached to.
            string tmp5 = GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString();
            GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).SetTextWithoutDependency(string.Empty);
            GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).SetText(tmp5);
            // The EQP3 mode is captured only after DUTUsePresetGen4 has been restored. It
            // therefore already includes anything that restore wrote into it, such as the "1"
            // forced when the mode is "3".
            string tmp4 = GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString();
            GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).SetTextWithoutDependency(string.Empty);
            GetParamEnum(TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).SetText(tmp4);


            // Without either SiED option the CTLE value is disabled here.
            // SetEnableForLoopbackActive will not re-enable it later, because it performs the same
            // option check.
            GetParamNum("SetCTLEValueGen4").SetEnable(
                ModuleManager.checkSiEdModuleOption(ModuleInfo.CableSiED) ||
                ModuleManager.checkSiEdModuleOption(ModuleInfo.BoardSiED));   //ModuleInfo.CableSiED=11,ModuleInfo.BoardSiED=21
        }

        /// <summary>
        /// トレーニング動作中にEnableにしてはいけないパラメータをDisableする
        /// </summary>
        public void SetEnableForLinkTraining(bool enbl)
        {
            // The mode selector is locked or unlocked first. The fields switched after it depend
            // on its current text, so in cursor mode only the cursor inputs are changed, and in
            // preset mode only the presets.
            Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
            TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).SetEnable(enbl);

            // Any mode text other than "3" counts as preset mode here, matching the handlers that
            // enable the presets for every mode except "3".
            if (Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
            TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() != "3")
            {
                // HostTX
                Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPresetGen4.Name).SetEnable(enbl);
                // The DUT preset is switched together with the host preset in this branch.
                Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPresetGen4.Name).SetEnable(enbl);
            }
            else
            {
                // Upstream + Cursor
                if (Models.GetParamEnum(
                    TrainPCIeParameter.TrainPCIe.ModelName.ToString(),
                    TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "0")
                {
                    // Only one full swing is switched: the DUT one when upstream is "0", the host
                    // one for any other upstream text. This matches the full swing handlers, which
                    // enable the DUT side for upstream "0" and the host side for "1".
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxFullswingGen4.Name).SetEnable(enbl);
                }
                else
                {
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxFullswingGen4.Name).SetEnable(enbl);
                }

                // Precursors and postcursors on both sides are switched regardless of upstream.
                // The main cursor fields are not touched here.
                Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPrecursorGen4.Name).SetEnable(enbl);
                Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxPostcursorGen4.Name).SetEnable(enbl);
                Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPrecursorGen4.Name).SetEnable(enbl);
                Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxPostcursorGen4.Name).SetEnable(enbl);
            }

            // The skip switch is switched unconditionally. Everything gated on it below is then
            // evaluated against its current text.
            Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
            TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).SetEnable(enbl);
            if (Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
            TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0")
            {
                // SkpRecoveryEqPh2_3G4で 0:Try を選ぶと表示される
                // EQPh3Preset
                if (Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() != "3")
                {
                    // The EQP3 mode is switched only outside cursor mode, matching its handler,
                    // which disables it whenever DUTUsePresetGen4 is "3".
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).SetEnable(enbl);

                }

                if (Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "0") // EQ出力のポリシー Increment
                {
                    // The try count and the phase 2 count are switched only for EQP3 mode "0", the
                    // same mode in which their handlers enable them.
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.TryCntRecoveryEqPh3G4.Name).SetEnable(enbl);
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                    TrainPCIeParameter.TrainPCIeSettingLinkGen4.EqualizationPhase2TimesGen4Root.Name).SetEnable(enbl);
                }
            }

            // EQ2 Preset
            if (Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
            TrainPCIeParameter.TrainPCIeSettingLinkGen4.SkpRecoveryEqPh2_3G4.Name).ToString() == "0"
            && Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
            TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUseEQP3PresetGen4.Name).ToString() == "1")
            {
                // enable2 is for the host EQP2 fields and enable3 for the DUT EQP3 fields. With
                // enbl true and upstream "0", enable2 is false and enable3 true, so only the DUT
                // side unlocks. With enbl false, both sides are disabled whatever the upstream
                // value.
                bool enable2 = enbl &&
                    (Models.GetParam(TrainPCIeParameter.TrainPCIe.ModelName.ToString(),
                    TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "1");
                // HostTxEQP2Preset
                bool enable3 = enbl &&
                    (Models.GetParam(TrainPCIeParameter.TrainPCIe.ModelName.ToString(),
                    TrainPCIeParameter.TrainPCIe.LinkLaneLinkLtssmUpstream.Name).ToString() == "0");
                // DUTTxEQP3Preset
                if (Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTUsePresetGen4.Name).ToString() != "3")
                {
                    // Outside cursor mode, only the two EQ presets are switched.
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PresetGen4.Name).SetEnable(enable2);
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PresetGen4.Name).SetEnable(enable3);
                }
                else
                {
                    // In cursor mode, the full swing, precursor and postcursor of both EQ sides
                    // are switched instead. The EQ main cursors are not included.
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2FullswingGen4.Name).SetEnable(enable2);
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PrecursorGen4.Name).SetEnable(enable2);
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.HostTxEQP2PostcursorGen4.Name).SetEnable(enable2);
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3FullswingGen4.Name).SetEnable(enable3);
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PrecursorGen4.Name).SetEnable(enable3);
                    Models.GetParam(TrainPCIeParameter.TrainPCIeSettingLinkGen4.ModelName.ToString(),
                        TrainPCIeParameter.TrainPCIeSettingLinkGen4.DUTTxEQP3PostcursorGen4.Name).SetEnable(enable3);
                }

            }
            // Every call also passes the same flag on to the CTLE handling.
            SetEnableForLoopbackActive(enbl);
        }


        /// <summary>
        /// CTLE/RxEQのパラメータをDisableにする系
        /// </summary>
        public void SetEnableForLoopbackActive(bool enbl)
        {
            // Without either SiED option nothing is changed, so the CTLE value keeps the disabled
            // state that SyncWithUnit gave it. With an option present, it follows enbl directly.
            if (ModuleManager.checkSiEdModuleOption(ModuleInfo.CableSiED) || ModuleManager.checkSiEdModuleOption(ModuleInfo.BoardSiED))
            {
                GetParamNum("SetCTLEValueGen4").SetEnable(enbl);
            }
        }
    }
}

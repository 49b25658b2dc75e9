/*
 * Keeps a table of saved cursor entries for three link generations, eleven entries per generation,
 * and mirrors it between an in-memory list per generation and comma-separated hex strings held in
 * framework params. The text of each SavedCursorStrGenN param is split into its list when that
 * param changes and when the unit is synced. Each list is turned back into hex text in
 * SavedCursorStrSetGenN, which is also recomputed whenever a watched link setting changes by
 * clearing bit 28 in selected entries. SyncWithUnit, resetSavedCursorParameter and LoadCursorTable
 * send the SavedCursorStrSetGenN text to the unit with :LEQ:SCUR:GENn commands. The table is saved
 * to and loaded from XML through DataContractSerializer; the file extension chooses which
 * generations are written, and a load checks entry count and key order before it replaces a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using Framework.Param;
using System.IO;
using System.Runtime.Serialization;
using System.Dynamic;

namespace TrainPCIe.Model
{
    /// <summary>
    /// The three element lists in m_SavedCursorsRoot are the shared state: the divide_ methods
    /// write them, the get_/set_ methods read and patch single entries, makeSavedCursorCommandParam
    /// serializes them, and LoadCursorTable swaps them out wholesale.
    /// </summary>
    class Model_TrainPCIeSavedCursor : ModelBase
    {
        /// <summary>
        /// Eleven keys, SavedCursorG3_P0 through SavedCursorG3_P10, built once. The constructor
        /// gives the Gen3 elements these keys in this order, and LoadCursorTable rejects a loaded
        /// Gen3 list whose first eleven keys differ from them position by position.
        /// </summary>
        public static readonly String[] savedCursorGen3Keys = Enumerable.Range(0, 11)
                    .Select(num => "SavedCursorG3_P" + num).ToArray();

        /// <summary>
        /// Same scheme as the Gen3 keys, giving SavedCursorG4_P0 through SavedCursorG4_P10 for the
        /// Gen4 list and for its load check.
        /// </summary>
        public static readonly String[] savedCursorGen4Keys = Enumerable.Range(0, 11)
                    .Select(num => "SavedCursorG4_P" + num).ToArray();

        /// <summary>
        /// Same scheme again, giving SavedCursorG5_P0 through SavedCursorG5_P10 for the Gen5 list
        /// and for its load check.
        /// </summary>
        public static readonly String[] savedCursorGen5Keys = Enumerable.Range(0, 11)
                    .Select(num => "SavedCursorG5_P" + num).ToArray();
        /// <summary>
        /// Selects the list and the params that resetSavedCursorDone and
        /// makeSavedCursorCommandParam work on; any other value reaching their switch throws
        /// NotSupportedException.
        /// </summary>
        public enum PCIeNumber
        {
            PCIe3 = 0,
            PCIe4,
            PCIe5,
        }

        /// <summary>
        /// Written into the in-memory root here and into every file SaveCursorTable writes.
        /// </summary>
        private const uint CURSORFILE_VERSION = 1;

        /// <summary>
        /// Only this class can replace the root object, but LoadCursorTable replaces the Gen3, Gen4
        /// and Gen5 lists inside it. Code holding an old list reference keeps the old entries after
        /// a load.
        /// </summary>
        public SavedCursorsRoot m_SavedCursorsRoot { get; private set; }

        /// <summary>
        /// ANDing with this keeps bits 0 to 27 and 29 to 31 and clears bit 28 and all of bits 32 to
        /// 63. For example, 0x1000ABCD becomes 0x0000ABCD, and 0x2000ABCD stays unchanged.
        /// </summary>
        private ulong maskDoneNeg = 0x00000000EFFFFFFF;

        public Model_TrainPCIeSavedCursor(String key)
            : base(true, SyncType.CommonChild, key)
        {
            // A fresh root, so the lists below can be filled before any param callback registered
            // later in this constructor can run divide_ against them.
            m_SavedCursorsRoot = new SavedCursorsRoot();
            m_SavedCursorsRoot.FileVersion = CURSORFILE_VERSION;

            //初期化
            m_SavedCursorsRoot.Gen3 = new List<SavedCursorElm>();

            // Fills Gen3 with one zeroed element per key, in key order. The divide_ and get_(int)
            // methods rely on this order, because they address elements by position.
            for (int i = 0; i < savedCursorGen3Keys.Length; i++)
            {
                m_SavedCursorsRoot.Gen3.Add(new SavedCursorElm(savedCursorGen3Keys[i], 0, 0, 0, 0));
            }

            m_SavedCursorsRoot.Gen4 = new List<SavedCursorElm>();

            for (int i = 0; i < savedCursorGen4Keys.Length; i++)
            {
                m_SavedCursorsRoot.Gen4.Add(new SavedCursorElm(savedCursorGen4Keys[i], 0, 0, 0, 0));
            }          

            m_SavedCursorsRoot.Gen5 = new List<SavedCursorElm>();

            for (int i = 0; i < savedCursorGen5Keys.Length; i++)
            {
                m_SavedCursorsRoot.Gen5.Add(new SavedCursorElm(savedCursorGen5Keys[i], 0, 0, 0, 0));
            }

            //ParamString
            ParamString paramGen3 = new ParamString("SavedCursorStrGen3", "00001206,00001404,00001305,00001503,00001800,00021600,00031500,00021105,00031203,00041400,00001008");
            // Registers the SCPI header that the framework pairs with this param's value.
            paramGen3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.CMD, ParamBase.ModType.CUR, ":LEQ:SCUR:GEN3");
            // On a change to this param's own text, the new text is split into the Gen3 elements,
            // so the list follows whatever is written to SavedCursorStrGen3.
            paramGen3.SetSelfDependentParamChanged((pb, t) =>
            {
                divide_SavedCursorGen3(t);
            });
            this.Add(paramGen3);

            // Same setup as SavedCursorStrGen3, but with the GEN4 header and the Gen4 list.
            ParamString paramGen4 = new ParamString("SavedCursorStrGen4", "00001206,00001404,00001305,00001503,00001800,00021600,00031500,00021105,00031203,00041400,00001008");
            paramGen4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.CMD, ParamBase.ModType.CUR, ":LEQ:SCUR:GEN4");
            paramGen4.SetSelfDependentParamChanged((pb, t) =>
            {
                divide_SavedCursorGen4(t);
            });
            this.Add(paramGen4);

            // Same setup as SavedCursorStrGen3, but with the GEN5 header and the Gen5 list.
            ParamString paramGen5 = new ParamString("SavedCursorStrGen5", "00001206,00001404,00001305,00001503,00001800,00021600,00031500,00021105,00031203,00041400,00001008");
            paramGen5.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.CMD, ParamBase.ModType.CUR, ":LEQ:SCUR:GEN5");
            paramGen5.SetSelfDependentParamChanged((pb, t) =>
            {
                divide_SavedCursorGen5(t);
            });
            this.Add(paramGen5);

            //ParamString
            ParamString paramSetGen3 = new ParamString("SavedCursorStrSetGen3", "00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180");
            // Called when another param changes. It reacts only to LinkLaneLinkLtssmUpstream in
            // TrainPCIe, to the eight listed names in TrainPCIeSettingLinkGen3, or to this model's
            // SavedCursorStrGen3. For those it rewrites this param's text and returns true; for
            // any other change it returns false and leaves the param alone.
            paramSetGen3.SetDependentParamChanged((pb, moduleName, paramName, text) =>
            {
                if ((moduleName == "TrainPCIe" && paramName == "LinkLaneLinkLtssmUpstream")
                    || (moduleName == "TrainPCIeSettingLinkGen3" && (paramName == "SkpRecoveryEqPh2_3G3"
                    || paramName == "DUQBdfVHI3PvomnmIyn7"
                    || paramName == "EqualizationPhase2TimesGen3Root"
                    || paramName == "TrsDymRtbxzufbGdTz1H8"
                    || paramName == "DUDJsKYB5GcoakoZrh2"
                    || paramName == "HostTxEQP2PresetGen3"
                    || paramName == "DUTTxPresetGen3"
                    || paramName == "HostTxPresetGen3"))
                    || (moduleName == GetModelName() && paramName == "SavedCursorStrGen3"))
                {
                    // Reads the current value of all ten inputs. Each branch below then swaps in
                    // the incoming text for the one input that changed, and passes the stored
                    // values for the other nine.
                    ParamString SavedCursorStrGen3 = Models.GetParamString(GetModelName(), "SavedCursorStrGen3");
                    ParamEnum LinkLaneLinkLtssmUpstream = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream");
                    ParamEnum SkpRecoveryEqPh2_3G3 = Models.GetParamEnum("TrainPCIeSettingLinkGen3", "SkpRecoveryEqPh2_3G3");
                    ParamEnum DUTUseEQP3PresetGen3 = Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUQBdfVHI3PvomnmIyn7");
                    ParamNum EqualizationPhase2TimesGen3Root = Models.GetParamNum("TrainPCIeSettingLinkGen3", "EqualizationPhase2TimesGen3Root");
                    ParamNum TryCntRecoveryEqPh3G3 = Models.GetParamNum("TrainPCIeSettingLinkGen3", "TrsDymRtbxzufbGdTz1H8");
                    ParamEnum DUTTxEQP3PresetGen3 = Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUDJsKYB5GcoakoZrh2");
                    ParamEnum HostTxEQP2PresetGen3 = Models.GetParamEnum("TrainPCIeSettingLinkGen3", "HostTxEQP2PresetGen3");
                    ParamEnum DUTTxPresetGen3 = Models.GetParamEnum("TrainPCIeSettingLinkGen3", "DUTTxPresetGen3");
                    ParamEnum HostTxPresetGen3 = Models.GetParamEnum("TrainPCIeSettingLinkGen3", "HostTxPresetGen3");
                    String strText = "";
                    // The arguments are positional. In order they are: the saved string, then dut,
                    // EqTryBypass, EqIncreChangePreset, EqRepeatTimeHost, EqRepeatTimeEnd,
                    // EqDUTTxEQP3Preset, EqHostTxEQP2Preset, EqDUTTxPresetIncre and
                    // EqHostTxPresetIncre. These take LinkLaneLinkLtssmUpstream,
                    // SkpRecoveryEqPh2_3G3, DUWRglPRO7AshimyRzy2, EqualizationPhase2TimesGen3Root,
                    // TrkNbpWnqqjgsvCuFa9J4, DUDShGCC5YfkqooJgo7, HostTxEQP2PresetGen3,
                    // DUTTxPresetGen3 and HostTxPresetGen3 in that order.
                    if (paramName == "SavedCursorStrGen3")
                    {
                        strText = SetCursorStrSetGen3(
                            text,
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G3.ToString(),
                            DUTUseEQP3PresetGen3.ToString(),
                            EqualizationPhase2TimesGen3Root.ToString(),
                            TryCntRecoveryEqPh3G3.ToString(),
                            DUTTxEQP3PresetGen3.ToString(),
                            HostTxEQP2PresetGen3.ToString(),
                            DUTTxPresetGen3.ToString(),
                            HostTxPresetGen3.ToString());
                    }
                    else if (paramName == "LinkLaneLinkLtssmUpstream")
                    {
                        // A change of link direction feeds the new text in as dut, which decides
                        // whether the DUT-side or host-side presets pick the entries to mask.
                        strText = SetCursorStrSetGen3(
                            SavedCursorStrGen3.ToString(),
                            text,
                            SkpRecoveryEqPh2_3G3.ToString(),
                            DUTUseEQP3PresetGen3.ToString(),
                            EqualizationPhase2TimesGen3Root.ToString(),
                            TryCntRecoveryEqPh3G3.ToString(),
                            DUTTxEQP3PresetGen3.ToString(),
                            HostTxEQP2PresetGen3.ToString(),
                            DUTTxPresetGen3.ToString(),
                            HostTxPresetGen3.ToString());
                    }
                    else if (paramName == "SkpRecoveryEqPh2_3G3")
                    {
                        strText = SetCursorStrSetGen3(
                            SavedCursorStrGen3.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            text,
                            DUTUseEQP3PresetGen3.ToString(),
                            EqualizationPhase2TimesGen3Root.ToString(),
                            TryCntRecoveryEqPh3G3.ToString(),
                            DUTTxEQP3PresetGen3.ToString(),
                            HostTxEQP2PresetGen3.ToString(),
                            DUTTxPresetGen3.ToString(),
                            HostTxPresetGen3.ToString());
                    }
                    else if (paramName == "DUQBdfVHI3PvomnmIyn7")
                    {
                        strText = SetCursorStrSetGen3(
                            SavedCursorStrGen3.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G3.ToString(),
                            text,
                            EqualizationPhase2TimesGen3Root.ToString(),
                            TryCntRecoveryEqPh3G3.ToString(),
                            DUTTxEQP3PresetGen3.ToString(),
                            HostTxEQP2PresetGen3.ToString(),
                            DUTTxPresetGen3.ToString(),
                            HostTxPresetGen3.ToString());
                    }
                    else if (paramName == "EqualizationPhase2TimesGen3Root")
                    {
                        strText = SetCursorStrSetGen3(
                            SavedCursorStrGen3.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G3.ToString(),
                            DUTUseEQP3PresetGen3.ToString(),
                            text,
                            TryCntRecoveryEqPh3G3.ToString(),
                            DUTTxEQP3PresetGen3.ToString(),
                            HostTxEQP2PresetGen3.ToString(),
                            DUTTxPresetGen3.ToString(),
                            HostTxPresetGen3.ToString());
                    }
                    else if (paramName == "TrsDymRtbxzufbGdTz1H8")
                    {
                        strText = SetCursorStrSetGen3(
                            SavedCursorStrGen3.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G3.ToString(),
                            DUTUseEQP3PresetGen3.ToString(),
                            EqualizationPhase2TimesGen3Root.ToString(),
                            text,
                            DUTTxEQP3PresetGen3.ToString(),
                            HostTxEQP2PresetGen3.ToString(),
                            DUTTxPresetGen3.ToString(),
                            HostTxPresetGen3.ToString());
                    }
                    else if (paramName == "DUDJsKYB5GcoakoZrh2")
                    {
                        strText = SetCursorStrSetGen3(
                            SavedCursorStrGen3.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G3.ToString(),
                            DUTUseEQP3PresetGen3.ToString(),
                            EqualizationPhase2TimesGen3Root.ToString(),
                            TryCntRecoveryEqPh3G3.ToString(),
                            text,
                            HostTxEQP2PresetGen3.ToString(),
                            DUTTxPresetGen3.ToString(),
                            HostTxPresetGen3.ToString());
                    }
                    else if (paramName == "HostTxEQP2PresetGen3")
                    {
                        strText = SetCursorStrSetGen3(
                            SavedCursorStrGen3.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G3.ToString(),
                            DUTUseEQP3PresetGen3.ToString(),
                            EqualizationPhase2TimesGen3Root.ToString(),
                            TryCntRecoveryEqPh3G3.ToString(),
                            DUTTxEQP3PresetGen3.ToString(),
                            text,
                            DUTTxPresetGen3.ToString(),
                            HostTxPresetGen3.ToString());
                    }
                    else if (paramName == "DUTTxPresetGen3")
                    {
                        strText = SetCursorStrSetGen3(
                            SavedCursorStrGen3.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G3.ToString(),
                            DUTUseEQP3PresetGen3.ToString(),
                            EqualizationPhase2TimesGen3Root.ToString(),
                            TryCntRecoveryEqPh3G3.ToString(),
                            DUTTxEQP3PresetGen3.ToString(),
                            HostTxEQP2PresetGen3.ToString(),
                            text,
                            HostTxPresetGen3.ToString());
                    }
                    else if (paramName == "HostTxPresetGen3")
                    {
                        strText = SetCursorStrSetGen3(
                            SavedCursorStrGen3.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G3.ToString(),
                            DUTUseEQP3PresetGen3.ToString(),
                            EqualizationPhase2TimesGen3Root.ToString(),
                            TryCntRecoveryEqPh3G3.ToString(),
                            DUTTxEQP3PresetGen3.ToString(),
                            HostTxEQP2PresetGen3.ToString(),
                            DUTTxPresetGen3.ToString(),
                            text);
                    }
                    (pb as ParamString).SetText(strText);
                    // Reached only after one of the ten branches has set strText, because the
                    // outer condition admits only those ten parameter names.
                    return true;
                }
                // Unrelated changes fall through here without touching SavedCursorStrSetGen3.
                return false;
            });
            this.Add(paramSetGen3);

            ParamString paramSetGen4 = new ParamString("SavedCursorStrSetGen4", "00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180");
            // Mirror of the Gen3 callback. It watches TrainPCIeSettingLinkGen4 and
            // SavedCursorStrGen4, uses the same positional argument order, and builds its text
            // with SetCursorStrSetGen4.
            paramSetGen4.SetDependentParamChanged((pb, moduleName, paramName, text) =>
            {
                if ((moduleName == "TrainPCIe" && paramName == "LinkLaneLinkLtssmUpstream")
                    || (moduleName == "TrainPCIeSettingLinkGen4" && (paramName == "SkpRecoveryEqPh2_3G4"
                    || paramName == "DUPZniLYO3LgmaizJpb6"
                    || paramName == "EqualizationPhase2TimesGen4Root"
                    || paramName == "TrnVrsNvececmbYiAm4S4"
                    || paramName == "DUHBsQQG2TjqmexKpw2"
                    || paramName == "HostTxEQP2PresetGen4"
                    || paramName == "DUTTxPresetGen4"
                    || paramName == "HostTxPresetGen4"))
                    || (moduleName == GetModelName() && paramName == "SavedCursorStrGen4"))
                {
                    // As in Gen3, every input is read, and the changed one is replaced by the
                    // incoming text in its branch.
                    ParamString SavedCursorStrGen4 = Models.GetParamString(GetModelName(), "SavedCursorStrGen4");
                    ParamEnum LinkLaneLinkLtssmUpstream = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream");
                    ParamEnum SkpRecoveryEqPh2_3G4 = Models.GetParamEnum("TrainPCIeSettingLinkGen4", "SkpRecoveryEqPh2_3G4");
                    ParamEnum DUTUseEQP3PresetGen4 = Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUPZniLYO3LgmaizJpb6");
                    ParamNum EqualizationPhase2TimesGen4Root = Models.GetParamNum("TrainPCIeSettingLinkGen4", "EqualizationPhase2TimesGen4Root");
                    ParamNum TryCntRecoveryEqPh3G4 = Models.GetParamNum("TrainPCIeSettingLinkGen4", "TrnVrsNvececmbYiAm4S4");
                    ParamEnum DUTTxEQP3PresetGen4 = Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUHBsQQG2TjqmexKpw2");
                    ParamEnum HostTxEQP2PresetGen4 = Models.GetParamEnum("TrainPCIeSettingLinkGen4", "HostTxEQP2PresetGen4");
                    ParamEnum DUTTxPresetGen4 = Models.GetParamEnum("TrainPCIeSettingLinkGen4", "DUTTxPresetGen4");
                    ParamEnum HostTxPresetGen4 = Models.GetParamEnum("TrainPCIeSettingLinkGen4", "HostTxPresetGen4");
                    String strText = "";
                    if (paramName == "SavedCursorStrGen4")
                    {
                        strText = SetCursorStrSetGen4(
                            text,
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G4.ToString(),
                            DUTUseEQP3PresetGen4.ToString(),
                            EqualizationPhase2TimesGen4Root.ToString(),
                            TryCntRecoveryEqPh3G4.ToString(),
                            DUTTxEQP3PresetGen4.ToString(),
                            HostTxEQP2PresetGen4.ToString(),
                            DUTTxPresetGen4.ToString(),
                            HostTxPresetGen4.ToString());
                    }
                    else if (paramName == "LinkLaneLinkLtssmUpstream")
                    {
                        strText = SetCursorStrSetGen4(
                            SavedCursorStrGen4.ToString(),
                            text,
                            SkpRecoveryEqPh2_3G4.ToString(),
                            DUTUseEQP3PresetGen4.ToString(),
                            EqualizationPhase2TimesGen4Root.ToString(),
                            TryCntRecoveryEqPh3G4.ToString(),
                            DUTTxEQP3PresetGen4.ToString(),
                            HostTxEQP2PresetGen4.ToString(),
                            DUTTxPresetGen4.ToString(),
                            HostTxPresetGen4.ToString());
                    }
                    else if (paramName == "SkpRecoveryEqPh2_3G4")
                    {
                        strText = SetCursorStrSetGen4(
                            SavedCursorStrGen4.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            text,
                            DUTUseEQP3PresetGen4.ToString(),
                            EqualizationPhase2TimesGen4Root.ToString(),
                            TryCntRecoveryEqPh3G4.ToString(),
                            DUTTxEQP3PresetGen4.ToString(),
                            HostTxEQP2PresetGen4.ToString(),
                            DUTTxPresetGen4.ToString(),
                            HostTxPresetGen4.ToString());
                    }
                    else if (paramName == "DUPZniLYO3LgmaizJpb6")
                    {
                        strText = SetCursorStrSetGen4(
                            SavedCursorStrGen4.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G4.ToString(),
                            text,
                            EqualizationPhase2TimesGen4Root.ToString(),
                            TryCntRecoveryEqPh3G4.ToString(),
                            DUTTxEQP3PresetGen4.ToString(),
                            HostTxEQP2PresetGen4.ToString(),
                            DUTTxPresetGen4.ToString(),
                            HostTxPresetGen4.ToString());
                    }
                    else if (paramName == "EqualizationPhase2TimesGen4Root")
                    {
                        strText = SetCursorStrSetGen4(
                            SavedCursorStrGen4.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G4.ToString(),
                            DUTUseEQP3PresetGen4.ToString(),
                            text,
                            TryCntRecoveryEqPh3G4.ToString(),
                            DUTTxEQP3PresetGen4.ToString(),
                            HostTxEQP2PresetGen4.ToString(),
                            DUTTxPresetGen4.ToString(),
                            HostTxPresetGen4.ToString());
                    }
                    else if (paramName == "TrnVrsNvececmbYiAm4S4")
                    {
                        strText = SetCursorStrSetGen4(
                            SavedCursorStrGen4.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G4.ToString(),
                            DUTUseEQP3PresetGen4.ToString(),
                            EqualizationPhase2TimesGen4Root.ToString(),
                            text,
                            DUTTxEQP3PresetGen4.ToString(),
                            HostTxEQP2PresetGen4.ToString(),
                            DUTTxPresetGen4.ToString(),
                            HostTxPresetGen4.ToString());
                    }
                    else if (paramName == "DUHBsQQG2TjqmexKpw2")
                    {
                        strText = SetCursorStrSetGen4(
                            SavedCursorStrGen4.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G4.ToString(),
                            DUTUseEQP3PresetGen4.ToString(),
                            EqualizationPhase2TimesGen4Root.ToString(),
                            TryCntRecoveryEqPh3G4.ToString(),
                            text,
                            HostTxEQP2PresetGen4.ToString(),
                            DUTTxPresetGen4.ToString(),
                            HostTxPresetGen4.ToString());
                    }
                    else if (paramName == "HostTxEQP2PresetGen4")
                    {
                        strText = SetCursorStrSetGen4(
                            SavedCursorStrGen4.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G4.ToString(),
                            DUTUseEQP3PresetGen4.ToString(),
                            EqualizationPhase2TimesGen4Root.ToString(),
                            TryCntRecoveryEqPh3G4.ToString(),
                            DUTTxEQP3PresetGen4.ToString(),
                            text,
                            DUTTxPresetGen4.ToString(),
                            HostTxPresetGen4.ToString());
                    }
                    else if (paramName == "DUTTxPresetGen4")
                    {
                        strText = SetCursorStrSetGen4(
                            SavedCursorStrGen4.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G4.ToString(),
                            DUTUseEQP3PresetGen4.ToString(),
                            EqualizationPhase2TimesGen4Root.ToString(),
                            TryCntRecoveryEqPh3G4.ToString(),
                            DUTTxEQP3PresetGen4.ToString(),
                            HostTxEQP2PresetGen4.ToString(),
                            text,
                            HostTxPresetGen4.ToString());
                    }
                    else if (paramName == "HostTxPresetGen4")
                    {
                        strText = SetCursorStrSetGen4(
                            SavedCursorStrGen4.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G4.ToString(),
                            DUTUseEQP3PresetGen4.ToString(),
                            EqualizationPhase2TimesGen4Root.ToString(),
                            TryCntRecoveryEqPh3G4.ToString(),
                            DUTTxEQP3PresetGen4.ToString(),
                            HostTxEQP2PresetGen4.ToString(),
                            DUTTxPresetGen4.ToString(),
                            text);
                    }
                    (pb as ParamString).SetText(strText);
                    return true;
                }
                // Changes that are not in the watched set leave SavedCursorStrSetGen4 unchanged.
                return false;
            });
            this.Add(paramSetGen4);

            ParamString paramSetGen5 = new ParamString("SavedCursorStrSetGen5", "00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180,00000180");
            // Mirror of the Gen3 callback. It watches TrainPCIeSettingLinkGen5 and
            // SavedCursorStrGen5 and builds its text with SetCursorStrSetGen5.
            paramSetGen5.SetDependentParamChanged((pb, moduleName, paramName, text) =>
            {
                if ((moduleName == "TrainPCIe" && paramName == "LinkLaneLinkLtssmUpstream")
                    || (moduleName == "TrainPCIeSettingLinkGen5" && (paramName == "SkpRecoveryEqPh2_3G5"
                    || paramName == "DUJLoxFVL1YrxrbeSux9"
                    || paramName == "EqualizationPhase2TimesGen5Root"
                    || paramName == "TrpTaiVcggdevmTrWs5H2"
                    || paramName == "DUUOsPDB2BrdcbwUbq5"
                    || paramName == "HostTxEQP2PresetGen5"
                    || paramName == "DUTTxPresetGen5"
                    || paramName == "HostTxPresetGen5"))
                    || (moduleName == GetModelName() && paramName == "SavedCursorStrGen5"))
                {
                    // As in Gen3, every input is read, and the changed one is replaced by the
                    // incoming text in its branch.
                    ParamString SavedCursorStrGen5 = Models.GetParamString(GetModelName(), "SavedCursorStrGen5");
                    ParamEnum LinkLaneLinkLtssmUpstream = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream");
                    ParamEnum SkpRecoveryEqPh2_3G5 = Models.GetParamEnum("TrainPCIeSettingLinkGen5", "SkpRecoveryEqPh2_3G5");
                    ParamEnum DUTUseEQP3PresetGen5 = Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUJLoxFVL1YrxrbeSux9");
                    ParamNum EqualizationPhase2TimesGen5Root = Models.GetParamNum("TrainPCIeSettingLinkGen5", "EqualizationPhase2TimesGen5Root");
                    ParamNum TryCntRecoveryEqPh3G5 = Models.GetParamNum("TrainPCIeSettingLinkGen5", "TrpTaiVcggdevmTrWs5H2");
                    ParamEnum DUTTxEQP3PresetGen5 = Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUUOsPDB2BrdcbwUbq5");
                    ParamEnum HostTxEQP2PresetGen5 = Models.GetParamEnum("TrainPCIeSettingLinkGen5", "HostTxEQP2PresetGen5");
                    ParamEnum DUTTxPresetGen5 = Models.GetParamEnum("TrainPCIeSettingLinkGen5", "DUTTxPresetGen5");
                    ParamEnum HostTxPresetGen5 = Models.GetParamEnum("TrainPCIeSettingLinkGen5", "HostTxPresetGen5");
                    String strText = "";
                    if (paramName == "SavedCursorStrGen5")
                    {
                        strText = SetCursorStrSetGen5(
                            text,
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G5.ToString(),
                            DUTUseEQP3PresetGen5.ToString(),
                            EqualizationPhase2TimesGen5Root.ToString(),
                            TryCntRecoveryEqPh3G5.ToString(),
                            DUTTxEQP3PresetGen5.ToString(),
                            HostTxEQP2PresetGen5.ToString(),
                            DUTTxPresetGen5.ToString(),
                            HostTxPresetGen5.ToString());
                    }
                    else if (paramName == "LinkLaneLinkLtssmUpstream")
                    {
                        strText = SetCursorStrSetGen5(
                            SavedCursorStrGen5.ToString(),
                            text,
                            SkpRecoveryEqPh2_3G5.ToString(),
                            DUTUseEQP3PresetGen5.ToString(),
                            EqualizationPhase2TimesGen5Root.ToString(),
                            TryCntRecoveryEqPh3G5.ToString(),
                            DUTTxEQP3PresetGen5.ToString(),
                            HostTxEQP2PresetGen5.ToString(),
                            DUTTxPresetGen5.ToString(),
                            HostTxPresetGen5.ToString());
                    }
                    else if (paramName == "SkpRecoveryEqPh2_3G5")
                    {
                        strText = SetCursorStrSetGen5(
                            SavedCursorStrGen5.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            text,
                            DUTUseEQP3PresetGen5.ToString(),
                            EqualizationPhase2TimesGen5Root.ToString(),
                            TryCntRecoveryEqPh3G5.ToString(),
                            DUTTxEQP3PresetGen5.ToString(),
                            HostTxEQP2PresetGen5.ToString(),
                            DUTTxPresetGen5.ToString(),
                            HostTxPresetGen5.ToString());
                    }
                    else if (paramName == "DUJLoxFVL1YrxrbeSux9")
                    {
                        strText = SetCursorStrSetGen5(
                            SavedCursorStrGen5.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G5.ToString(),
                            text,
                            EqualizationPhase2TimesGen5Root.ToString(),
                            TryCntRecoveryEqPh3G5.ToString(),
                            DUTTxEQP3PresetGen5.ToString(),
                            HostTxEQP2PresetGen5.ToString(),
                            DUTTxPresetGen5.ToString(),
                            HostTxPresetGen5.ToString());
                    }
                    else if (paramName == "EqualizationPhase2TimesGen5Root")
                    {
                        strText = SetCursorStrSetGen5(
                            SavedCursorStrGen5.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G5.ToString(),
                            DUTUseEQP3PresetGen5.ToString(),
                            text,
                            TryCntRecoveryEqPh3G5.ToString(),
                            DUTTxEQP3PresetGen5.ToString(),
                            HostTxEQP2PresetGen5.ToString(),
                            DUTTxPresetGen5.ToString(),
                            HostTxPresetGen5.ToString());
                    }
                    else if (paramName == "TrpTaiVcggdevmTrWs5H2")
                    {
                        strText = SetCursorStrSetGen5(
                            SavedCursorStrGen5.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G5.ToString(),
                            DUTUseEQP3PresetGen5.ToString(),
                            EqualizationPhase2TimesGen5Root.ToString(),
                            text,
                            DUTTxEQP3PresetGen5.ToString(),
                            HostTxEQP2PresetGen5.ToString(),
                            DUTTxPresetGen5.ToString(),
                            HostTxPresetGen5.ToString());
                    }
                    else if (paramName == "DUUOsPDB2BrdcbwUbq5")
                    {
                        strText = SetCursorStrSetGen5(
                            SavedCursorStrGen5.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G5.ToString(),
                            DUTUseEQP3PresetGen5.ToString(),
                            EqualizationPhase2TimesGen5Root.ToString(),
                            TryCntRecoveryEqPh3G5.ToString(),
                            text,
                            HostTxEQP2PresetGen5.ToString(),
                            DUTTxPresetGen5.ToString(),
                            HostTxPresetGen5.ToString());
                    }
                    else if (paramName == "HostTxEQP2PresetGen5")
                    {
                        strText = SetCursorStrSetGen5(
                            SavedCursorStrGen5.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G5.ToString(),
                            DUTUseEQP3PresetGen5.ToString(),
                            EqualizationPhase2TimesGen5Root.ToString(),
                            TryCntRecoveryEqPh3G5.ToString(),
                            DUTTxEQP3PresetGen5.ToString(),
                            text,
                            DUTTxPresetGen5.ToString(),
                            HostTxPresetGen5.ToString());
                    }
                    else if (paramName == "DUTTxPresetGen5")
                    {
                        strText = SetCursorStrSetGen5(
                            SavedCursorStrGen5.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G5.ToString(),
                            DUTUseEQP3PresetGen5.ToString(),
                            EqualizationPhase2TimesGen5Root.ToString(),
                            TryCntRecoveryEqPh3G5.ToString(),
                            DUTTxEQP3PresetGen5.ToString(),
                            HostTxEQP2PresetGen5.ToString(),
                            text,
                            HostTxPresetGen5.ToString());
                    }
                    else if (paramName == "HostTxPresetGen5")
                    {
                        strText = SetCursorStrSetGen5(
                            SavedCursorStrGen5.ToString(),
                            LinkLaneLinkLtssmUpstream.ToString(),
                            SkpRecoveryEqPh2_3G5.ToString(),
                            DUTUseEQP3PresetGen5.ToString(),
                            EqualizationPhase2TimesGen5Root.ToString(),
                            TryCntRecoveryEqPh3G5.ToString(),
                            DUTTxEQP3PresetGen5.ToString(),
                            HostTxEQP2PresetGen5.ToString(),
                            DUTTxPresetGen5.ToString(),
                            text);
                    }
                    (pb as ParamString).SetText(strText);
                    return true;
                }
                // Changes that are not in the watched set leave SavedCursorStrSetGen5 unchanged.
                return false;
            });
            this.Add(paramSetGen5);
            
            //ParamULong
            ParamULong paramResetGen3 = new ParamULong("SavedCursorResetGen3", 0x00000000, 0xFFFFFFFF, 0, 1);
            // One reset param is registered per generation, alongside the string params above.
            this.Add(paramResetGen3);

            ParamULong paramResetGen4 = new ParamULong("SavedCursorResetGen4", 0x00000000, 0xFFFFFFFF, 0, 1);
            this.Add(paramResetGen4);

            ParamULong paramResetGen5 = new ParamULong("SavedCursorResetGen5", 0x00000000, 0xFFFFFFFF, 0, 1);
            this.Add(paramResetGen5);

            //ParamEnum
            ParamEnum paramHoldValue = new ParamEnum("HoldValues", 0);
            // OFF is added first and ON second, so their positions in the enum follow this order.
            paramHoldValue.AddItem("OFF");
            paramHoldValue.AddItem("ON");

            //カーソルをとる前に初期値にリセットするかどうか
            this.Add(paramHoldValue);
        }

        /// <summary>
        /// Runs the base sync first, so the SavedCursorStr params hold their current values before
        /// they are split into the lists below.
        /// </summary>
        public override void SyncWithUnit()
        {
            base.SyncWithUnit();
            //カーソル文字列をとってくる
            divide_SavedCursorGen3(GetParamString("SavedCursorStrGen3").ToString());
            divide_SavedCursorGen4(GetParamString("SavedCursorStrGen4").ToString());
            divide_SavedCursorGen5(GetParamString("SavedCursorStrGen5").ToString());
            // Must come after the divide_ calls. It clears every DoneFlag and then rebuilds
            // SavedCursorStrSetGenN from the freshly parsed elements; in the other order, the
            // rebuild would use stale elements.
            resetSavedCursorDone(PCIeNumber.PCIe3);
            resetSavedCursorDone(PCIeNumber.PCIe4);
            resetSavedCursorDone(PCIeNumber.PCIe5);

            // Sends the rebuilt text for each generation under its :LEQ:SCUR:GENn header, with
            // 30000 passed as Send's third argument.
            Send(":LEQ:SCUR:GEN3 " + GetParamString("SavedCursorStrSetGen3").ToString(), ParamBase.ModType.CUR, 30000);
            Send(":LEQ:SCUR:GEN4 " + GetParamString("SavedCursorStrSetGen4").ToString(), ParamBase.ModType.CUR, 30000);
            Send(":LEQ:SCUR:GEN5 " + GetParamString("SavedCursorStrSetGen5").ToString(), ParamBase.ModType.CUR, 30000);
        }

        /// <summary>
        /// Parses comma-separated hex tokens into the Gen3 elements by position. Token 0 goes to
        /// element 0, token 1 to element 1, and so on, through set_SavedCursorWholeToElm.
        /// </summary>
        public void divide_SavedCursorGen3(String newText)
        {
            // An empty string leaves every element as it was, rather than failing on the parse.
            if (newText.Length == 0)
            {
                return;
            }
            // Fewer tokens than elements updates only the leading elements. A token that is not
            // hex makes ulong.Parse throw, and more tokens than elements makes the list index
            // throw, after the earlier elements have already been updated.
            String[] strCoefSet = newText.Split(',');

            int i = 0;

            foreach (var strHex in strCoefSet)
            {
                //16進数数値を数値に変換
                ulong ulong_CursorWhole = ulong.Parse(strHex, System.Globalization.NumberStyles.HexNumber);
                // Elements are addressed by position, not by key, so this depends on the list
                // being in key order.
                m_SavedCursorsRoot.Gen3[i].set_SavedCursorWholeToElm(ulong_CursorWhole);

                i++;
            }
        }

        /// <summary>
        /// Gen4 copy of divide_SavedCursorGen3, with the same empty-string and token-count
        /// behaviour.
        /// </summary>
        public void divide_SavedCursorGen4(String newText)
        {
            if (newText.Length == 0)
            {
                return;
            }
            String[] strCoefSet = newText.Split(',');

            int i = 0;

            foreach (var strHex in strCoefSet)
            {
                //16進数数値を数値に変換
                ulong ulong_CursorWhole = ulong.Parse(strHex, System.Globalization.NumberStyles.HexNumber);
                m_SavedCursorsRoot.Gen4[i].set_SavedCursorWholeToElm(ulong_CursorWhole);

                i++;
            }
        }

        /// <summary>
        /// Gen5 copy of divide_SavedCursorGen3, with the same empty-string and token-count
        /// behaviour.
        /// </summary>
        public void divide_SavedCursorGen5(String newText)
        {
            if (newText.Length == 0)
            {
                return;
            }
            String[] strCoefSet = newText.Split(',');

            int i = 0;

            foreach (var strHex in strCoefSet)
            {
                //16進数数値を数値に変換
                ulong ulong_CursorWhole = ulong.Parse(strHex, System.Globalization.NumberStyles.HexNumber);
                m_SavedCursorsRoot.Gen5[i].set_SavedCursorWholeToElm(ulong_CursorWhole);

                i++;
            }
        }

        /// <summary>
        /// Finds the first Gen3 element whose Key equals key and returns
        /// "DoneFlag,CMinusOne,CZero,CPlusOne". For example, flag 1 with coefficients 6, 36, 6
        /// gives "1,6,36,6".
        /// </summary>
        public String get_SavedCursorElmGen3(String key)
        {
            // Returned unchanged when no element has the key, so callers get "0" rather than null
            // for an unknown key.
            String str_RetSavedCursor = "0";
            for (int i = 0; i < m_SavedCursorsRoot.Gen3.Count; i++)
            {
                if (key == m_SavedCursorsRoot.Gen3[i].Key)
                {
                    str_RetSavedCursor = m_SavedCursorsRoot.Gen3[i].DoneFlag.ToString() +","+
                        m_SavedCursorsRoot.Gen3[i].CMinusOne+","+
                        m_SavedCursorsRoot.Gen3[i].CZero+","+
                        m_SavedCursorsRoot.Gen3[i].CPlusOne;
                    break;
                }
            }
            return str_RetSavedCursor;
        }

        /// <summary>
        /// Positional version of the lookup, with the same format. An index outside 0..Count-1
        /// throws instead of returning "0".
        /// </summary>
        public String get_SavedCursorElmGen3(int i)
        {
            String str_RetSavedCursor =    m_SavedCursorsRoot.Gen3[i].DoneFlag.ToString() + "," +
                                            m_SavedCursorsRoot.Gen3[i].CMinusOne + "," +
                                            m_SavedCursorsRoot.Gen3[i].CZero + "," +
                                            m_SavedCursorsRoot.Gen3[i].CPlusOne;
            return str_RetSavedCursor;
        }

        /// <summary>
        /// Gen4 key lookup, with the same format and the same "0" result for a missing key.
        /// </summary>
        public String get_SavedCursorElmGen4(String key)
        {
            String str_RetSavedCursor = "0";
            for (int i = 0; i < m_SavedCursorsRoot.Gen4.Count; i++)
            {
                if (key == m_SavedCursorsRoot.Gen4[i].Key)
                {
                    str_RetSavedCursor = m_SavedCursorsRoot.Gen4[i].DoneFlag.ToString() + "," +
                        m_SavedCursorsRoot.Gen4[i].CMinusOne + "," +
                        m_SavedCursorsRoot.Gen4[i].CZero + "," +
                        m_SavedCursorsRoot.Gen4[i].CPlusOne;
                    break;
                }
            }
            return str_RetSavedCursor;
        }

        /// <summary>
        /// Gen5 key lookup, with the same format and the same "0" result for a missing key.
        /// </summary>
        public String get_SavedCursorElmGen5(String key)
        {
            String str_RetSavedCursor = "0";
            for (int i = 0; i < m_SavedCursorsRoot.Gen5.Count; i++)
            {
                if (key == m_SavedCursorsRoot.Gen5[i].Key)
                {
                    str_RetSavedCursor = m_SavedCursorsRoot.Gen5[i].DoneFlag.ToString() + "," +
                        m_SavedCursorsRoot.Gen5[i].CMinusOne + "," +
                        m_SavedCursorsRoot.Gen5[i].CZero + "," +
                        m_SavedCursorsRoot.Gen5[i].CPlusOne;
                    break;
                }
            }
            return str_RetSavedCursor;
        }

        /// <summary>
        /// Positional Gen5 lookup; an out-of-range index throws.
        /// </summary>
        public String get_SavedCursorElmGen5(int i)
        {
            String str_RetSavedCursor = m_SavedCursorsRoot.Gen5[i].DoneFlag.ToString() + "," +
                                            m_SavedCursorsRoot.Gen5[i].CMinusOne + "," +
                                            m_SavedCursorsRoot.Gen5[i].CZero + "," +
                                            m_SavedCursorsRoot.Gen5[i].CPlusOne;
            return str_RetSavedCursor;
        }

        /// <summary>
        /// Positional Gen4 lookup; an out-of-range index throws.
        /// </summary>
        public String get_SavedCursorElmGen4(int i)
        {
            String str_RetSavedCursor = m_SavedCursorsRoot.Gen4[i].DoneFlag.ToString() + "," +
                                            m_SavedCursorsRoot.Gen4[i].CMinusOne + "," +
                                            m_SavedCursorsRoot.Gen4[i].CZero + "," +
                                            m_SavedCursorsRoot.Gen4[i].CPlusOne;
            return str_RetSavedCursor;
        }

        /// <summary>
        /// Sets DoneFlag on the first Gen3 element with this key; an unknown key changes nothing.
        /// </summary>
        public void set_SavedCursorElmDoneGen3(String key, int done)
        {
            for (int i = 0; i < m_SavedCursorsRoot.Gen3.Count; i++)
            {
                if (key == m_SavedCursorsRoot.Gen3[i].Key)
                {
                    m_SavedCursorsRoot.Gen3[i].DoneFlag = done;
                    break;
                }
            }
        }

        /// <summary>
        /// Overwrites the three coefficients of the first Gen3 element with this key; an unknown
        /// key changes nothing.
        /// </summary>
        public void set_SavedCursorElmCoefGen3(String key, int cmo, int czero, int cpo)
        {
            for (int i = 0; i < m_SavedCursorsRoot.Gen3.Count; i++)
            {
                if (key == m_SavedCursorsRoot.Gen3[i].Key)
                {
                    m_SavedCursorsRoot.Gen3[i].CMinusOne = cmo;
                    m_SavedCursorsRoot.Gen3[i].CZero = czero;
                    m_SavedCursorsRoot.Gen3[i].CPlusOne = cpo;
                    break;
                }
            }
        }

        /// <summary>
        /// Two separate key scans, first the flag and then the coefficients, both landing on the
        /// same first match.
        /// </summary>
        public void set_SavedCursorElmGen3(String key, int done, int cmo, int czero, int cpo)
        {
            set_SavedCursorElmDoneGen3(key, done);
            set_SavedCursorElmCoefGen3(key, cmo, czero, cpo);
        }

        /// <summary>
        /// Converts the index to that element's key and then goes through the key setters. The
        /// writes therefore land on the first element that carries that key.
        /// </summary>
        public void set_SavedCursorElmGen3(int index, int done, int cmo, int czero, int cpo)
        {
            set_SavedCursorElmDoneGen3(m_SavedCursorsRoot.Gen3[index].Key, done);
            set_SavedCursorElmCoefGen3(m_SavedCursorsRoot.Gen3[index].Key, cmo, czero, cpo);
        }

        /// <summary>
        /// This two-argument overload is the one that resetSavedCursorDone binds to its
        /// Action&lt;String, int&gt; delegate.
        /// </summary>
        public void set_SavedCursorElmGen3(String key, int done)
        {
            set_SavedCursorElmDoneGen3(key, done);
        }

        /// <summary>
        /// Gen4 counterpart of set_SavedCursorElmDoneGen3, with the same first-match, no-op-on-miss
        /// rule.
        /// </summary>
        public void set_SavedCursorElmDoneGen4(String key, int done)
        {
            for (int i = 0; i < m_SavedCursorsRoot.Gen4.Count; i++)
            {
                if (key == m_SavedCursorsRoot.Gen4[i].Key)
                {
                    m_SavedCursorsRoot.Gen4[i].DoneFlag = done;
                    break;
                }
            }
        }

        /// <summary>
        /// Gen4 counterpart of set_SavedCursorElmCoefGen3.
        /// </summary>
        public void set_SavedCursorElmCoefGen4(String key, int cmo, int czero, int cpo)
        {
            for (int i = 0; i < m_SavedCursorsRoot.Gen4.Count; i++)
            {
                if (key == m_SavedCursorsRoot.Gen4[i].Key)
                {
                    m_SavedCursorsRoot.Gen4[i].CMinusOne = cmo;
                    m_SavedCursorsRoot.Gen4[i].CZero = czero;
                    m_SavedCursorsRoot.Gen4[i].CPlusOne = cpo;
                    break;
                }
            }
        }

        public void set_SavedCursorElmGen4(String key, int done, int cmo, int czero, int cpo)
        {
            set_SavedCursorElmDoneGen4(key, done);
            set_SavedCursorElmCoefGen4(key, cmo, czero, cpo);
        }

        /// <summary>
        /// Index-to-key form for Gen4. An index outside the list throws before anything is written.
        /// </summary>
        public void set_SavedCursorElmGen4(int index, int done, int cmo, int czero, int cpo)
        {
            set_SavedCursorElmDoneGen4(m_SavedCursorsRoot.Gen4[index].Key, done);
            set_SavedCursorElmCoefGen4(m_SavedCursorsRoot.Gen4[index].Key, cmo, czero, cpo);
        }

        /// <summary>
        /// The Action&lt;String, int&gt; target that resetSavedCursorDone uses for PCIe4.
        /// </summary>
        public void set_SavedCursorElmGen4(String key, int done)
        {
            set_SavedCursorElmDoneGen4(key, done);
        }

        /// <summary>
        /// Gen5 counterpart of set_SavedCursorElmDoneGen3.
        /// </summary>
        public void set_SavedCursorElmDoneGen5(String key, int done)
        {
            for (int i = 0; i < m_SavedCursorsRoot.Gen5.Count; i++)
            {
                if (key == m_SavedCursorsRoot.Gen5[i].Key)
                {
                    m_SavedCursorsRoot.Gen5[i].DoneFlag = done;
                    break;
                }
            }
        }

        /// <summary>
        /// Gen5 counterpart of set_SavedCursorElmCoefGen3.
        /// </summary>
        public void set_SavedCursorElmCoefGen5(String key, int cmo, int czero, int cpo)
        {
            for (int i = 0; i < m_SavedCursorsRoot.Gen5.Count; i++)
            {
                if (key == m_SavedCursorsRoot.Gen5[i].Key)
                {
                    m_SavedCursorsRoot.Gen5[i].CMinusOne = cmo;
                    m_SavedCursorsRoot.Gen5[i].CZero = czero;
                    m_SavedCursorsRoot.Gen5[i].CPlusOne = cpo;
                    break;
                }
            }
        }

        public void set_SavedCursorElmGen5(String key, int done, int cmo, int czero, int cpo)
        {
            set_SavedCursorElmDoneGen5(key, done);
            set_SavedCursorElmCoefGen5(key, cmo, czero, cpo);
        }

        /// <summary>
        /// Index-to-key form for Gen5. An index outside the list throws before anything is written.
        /// </summary>
        public void set_SavedCursorElmGen5(int index, int done, int cmo, int czero, int cpo)
        {
            set_SavedCursorElmDoneGen5(m_SavedCursorsRoot.Gen5[index].Key, done);
            set_SavedCursorElmCoefGen5(m_SavedCursorsRoot.Gen5[index].Key, cmo, czero, cpo);
        }

        /// <summary>
        /// The Action&lt;String, int&gt; target that resetSavedCursorDone uses for PCIe5.
        /// </summary>
        public void set_SavedCursorElmGen5(String key, int done)
        {
            set_SavedCursorElmDoneGen5(key, done);
        }

        /// <summary>
        /// Returns the three SavedCursorStr params to their defaults through ParamBase.SetDefault,
        /// then pushes the current SavedCursorStrSet text to the unit.
        /// </summary>
        public void resetSavedCursorParameter()
        {
            ((ParamBase)GetParamString("SavedCursorStrGen3")).SetDefault();
            ((ParamBase)GetParamString("SavedCursorStrGen4")).SetDefault();
            ((ParamBase)GetParamString("SavedCursorStrGen5")).SetDefault();

            // Sends SavedCursorStrSetGenN exactly as it stands at this point. This method does not
            // rebuild it from the lists.
            Send(":LEQ:SCUR:GEN3 " + GetParamString("SavedCursorStrSetGen3").ToString(), ParamBase.ModType.CUR, 30000);
            Send(":LEQ:SCUR:GEN4 " + GetParamString("SavedCursorStrSetGen4").ToString(), ParamBase.ModType.CUR, 30000);
            Send(":LEQ:SCUR:GEN5 " + GetParamString("SavedCursorStrSetGen5").ToString(), ParamBase.ModType.CUR, 30000);
        }

        /// <summary>
        /// Writes DoneFlag 0 into every element of the chosen generation, then regenerates that
        /// generation's SavedCursorStrSet text from the elements.
        /// </summary>
        public void resetSavedCursorDone(PCIeNumber pcie)
        {
            List<SavedCursorElm> scrlist;

            Action<String, int> setElmAction;

            // The switch pairs each list with its own key-based setter, so the loop below stays
            // the same for every generation.
            switch (pcie)
            {
                case PCIeNumber.PCIe3:
                    scrlist = m_SavedCursorsRoot.Gen3;
                    setElmAction = set_SavedCursorElmGen3;
                    break;
                case PCIeNumber.PCIe4:
                    scrlist = m_SavedCursorsRoot.Gen4;
                    setElmAction = set_SavedCursorElmGen4;
                    break;
                case PCIeNumber.PCIe5:
                    scrlist = m_SavedCursorsRoot.Gen5;
                    setElmAction = set_SavedCursorElmGen5;
                    break;
                default:
                    throw new NotSupportedException();
            }

            for (int i = 0; i < scrlist.Count; i++)
            {
                // Goes through the key setter, so each write lands on the first element carrying
                // that key.
                setElmAction(scrlist[i].Key, 0);
            }

            // Without this rebuild, the SavedCursorStrSet text would still hold the values from
            // before the flags were cleared.
            makeSavedCursorCommandParam(pcie);
        }

        /// <summary>
        /// Writes the chosen generation's elements, in list order, into its SavedCursorStrSet param
        /// as comma-joined hex. Nothing is sent to the unit here.
        /// </summary>
        public void makeSavedCursorCommandParam(PCIeNumber pcie)
        {
            List<SavedCursorElm> scrlist;
            ParamString paramstr;

            switch (pcie)
            {
                case PCIeNumber.PCIe3:
                    scrlist = m_SavedCursorsRoot.Gen3;
                    paramstr = GetParamString("SavedCursorStrSetGen3");
                    break;
                case PCIeNumber.PCIe4:
                    scrlist = m_SavedCursorsRoot.Gen4;
                    paramstr = GetParamString("SavedCursorStrSetGen4");
                    break;
                case PCIeNumber.PCIe5:
                    scrlist = m_SavedCursorsRoot.Gen5;
                    paramstr = GetParamString("SavedCursorStrSetGen5");
                    break;
                default:
                    throw new NotSupportedException();
            }

            // The capacity matches the element count, because exactly one token is added per
            // element.
            List<string> strcurvallist = new List<string>(scrlist.Count);

            foreach (var v in scrlist)
            {
                // X8 pads each value to at least eight upper-case hex digits; a value that needs
                // more digits is printed in full.
                strcurvallist.Add(v.Wholebits.ToString("X8"));
            }
                
            // For example, two elements with Wholebits 0x1F and 0xABC give "0000001F,00000ABC",
            // with no trailing comma.
            String curvalstr = String.Join(",", strcurvallist);
            paramstr.SetText(curvalstr);
        }

        /// <summary>
        /// Rebuilds the Gen3 command text from a saved hex string. Each token is parsed, has bit 28
        /// and the upper 32 bits cleared where the flag array from SetDoneFlgFromPresetGen3 is true
        /// for its position, and is re-emitted as X8 hex.
        /// </summary>
        public String SetCursorStrSetGen3(String savedcursorparam, String dut, String EqTryBypass, 
            String EqIncreChangePreset, String EqRepeatTimeHost, String EqRepeatTimeEnd, 
            String EqDUTTxEQP3Preset, String EqHostTxEQP2Preset, String EqDUTTxPresetIncre, String EqHostTxPresetIncre)
        {
            // Tokens are handled by position. A token that is not hex throws, and more than eleven
            // tokens throws on the eleven-entry flag array.
            String[] strCoefSet = savedcursorparam.Split(',');
            int i = 0;
            String strSetCursor = "";

            // The flags are computed once, from the settings alone, before any token is looked at.
            bool[] retSet = SetDoneFlgFromPresetGen3(dut, EqTryBypass, EqIncreChangePreset, EqRepeatTimeHost, EqRepeatTimeEnd, 
                EqDUTTxEQP3Preset, EqHostTxEQP2Preset, EqDUTTxPresetIncre, EqHostTxPresetIncre);

            foreach (var strHex in strCoefSet)
            {
                //16進数数値を数値に変換
                ulong ulong_tmpHex = ulong.Parse(strHex, System.Globalization.NumberStyles.HexNumber);

                // For example, with retSet[5] true, a token "1000ABCD" at position 5 comes out as
                // "0000ABCD", while the same token at an unflagged position is copied as it is.
                if (retSet[i])
                {
                    ulong_tmpHex = ulong_tmpHex & maskDoneNeg;
                }

                // A comma follows every token except the one at position Count-1, so an
                // eleven-token input yields exactly eleven comma-separated tokens.
                if (i == m_SavedCursorsRoot.Gen3.Count - 1)
                {
                    strSetCursor = strSetCursor + ulong_tmpHex.ToString("X8");
                }
                else
                {
                    strSetCursor = strSetCursor + ulong_tmpHex.ToString("X8") + ",";
                }
                i++;
            }
            return strSetCursor;
        }

        /// <summary>
        /// Picks which settings decide the flags. dut "0" uses the DUT-side presets and
        /// EqRepeatTimeEnd; any other dut value uses the host-side presets and EqRepeatTimeHost.
        /// The strings that get parsed must be valid Int32 text, or Int32.Parse throws.
        /// </summary>
        public bool[] SetDoneFlgFromPresetGen3(String dut, String EqTryBypass, String EqIncreChangePreset,
            String EqRepeatTimeHost, String EqRepeatTimeEnd,
            String EqDUTTxEQP3Preset, String EqHostTxEQP2Preset, String EqDUTTxPresetIncre, String EqHostTxPresetIncre)
        {
            bool[] boolArray = new bool[]{};

            if (dut == "0")
            {
                // When EqIncreChangePreset is "1", exactly one position is flagged: the one named
                // by the EQP3 preset.
                if(EqIncreChangePreset == "1"){
                    boolArray = calcDoneFlgFromPreset(
                        Int32.Parse(EqDUTTxEQP3Preset),
                        Int32.Parse(EqDUTTxPresetIncre));
                }
                else{
                    // Otherwise a run of positions after the incremental preset is flagged, with
                    // its length set by the repeat count.
                    boolArray = calcDoneFlgFromPresetAndRepeatTime(
                        Int32.Parse(EqDUTTxPresetIncre),
                        Int32.Parse(EqRepeatTimeEnd));
                }
            }
            else
            {
                // Host side, following the same pattern, with the EQP2 preset for the
                // single-position case.
                if(EqIncreChangePreset == "1"){
                    boolArray = calcDoneFlgFromPreset(
                        Int32.Parse(EqHostTxEQP2Preset),
                        Int32.Parse(EqHostTxPresetIncre));
                }
                else{
                    boolArray = calcDoneFlgFromPresetAndRepeatTime(
                        Int32.Parse(EqHostTxPresetIncre),
                        Int32.Parse(EqRepeatTimeHost));
                }
            }
            return boolArray;
        }

        /// <summary>
        /// Gen4 copy of SetCursorStrSetGen3; the comma rule uses the Gen4 list's count.
        /// </summary>
        public String SetCursorStrSetGen4(String savedcursorparam, String dut, String EqTryBypass,
            String EqIncreChangePreset, String EqRepeatTimeHost, String EqRepeatTimeEnd,
            String EqDUTTxEQP3Preset, String EqHostTxEQP2Preset, String EqDUTTxPresetIncre, String EqHostTxPresetIncre)
        {
            String[] strCoefSet = savedcursorparam.Split(',');
            int i = 0;
            String strSetCursor = "";

            bool[] retSet = SetDoneFlgFromPresetGen4(dut, EqTryBypass, EqIncreChangePreset, EqRepeatTimeHost, EqRepeatTimeEnd,
                EqDUTTxEQP3Preset, EqHostTxEQP2Preset, EqDUTTxPresetIncre, EqHostTxPresetIncre);

            foreach (var strHex in strCoefSet)
            {
                //16進数数値を数値に変換
                ulong ulong_tmpHex = ulong.Parse(strHex, System.Globalization.NumberStyles.HexNumber);

                if (retSet[i])
                {
                    ulong_tmpHex = ulong_tmpHex & maskDoneNeg;
                }

                if (i == m_SavedCursorsRoot.Gen4.Count - 1)
                {
                    strSetCursor = strSetCursor + ulong_tmpHex.ToString("X8");
                }
                else
                {
                    strSetCursor = strSetCursor + ulong_tmpHex.ToString("X8") + ",";
                }
                i++;
            }
            return strSetCursor;
        }

        /// <summary>
        /// Gen4 copy of SetDoneFlgFromPresetGen3, with the same dut and EqIncreChangePreset
        /// selection.
        /// </summary>
        public bool[] SetDoneFlgFromPresetGen4(String dut, String EqTryBypass, String EqIncreChangePreset,
            String EqRepeatTimeHost, String EqRepeatTimeEnd,
            String EqDUTTxEQP3Preset, String EqHostTxEQP2Preset, String EqDUTTxPresetIncre, String EqHostTxPresetIncre)
        {
            bool[] boolArray = new bool[] { };

            if (dut == "0")
            {
                if (EqIncreChangePreset == "1")
                {
                    boolArray = calcDoneFlgFromPreset(
                        Int32.Parse(EqDUTTxEQP3Preset),
                        Int32.Parse(EqDUTTxPresetIncre));
                }
                else
                {
                    boolArray = calcDoneFlgFromPresetAndRepeatTime(
                        Int32.Parse(EqDUTTxPresetIncre),
                        Int32.Parse(EqRepeatTimeEnd));
                }
            }
            else
            {
                if (EqIncreChangePreset == "1")
                {
                    boolArray = calcDoneFlgFromPreset(
                        Int32.Parse(EqHostTxEQP2Preset),
                        Int32.Parse(EqHostTxPresetIncre));
                }
                else
                {
                    boolArray = calcDoneFlgFromPresetAndRepeatTime(
                        Int32.Parse(EqHostTxPresetIncre),
                        Int32.Parse(EqRepeatTimeHost));
                }
            }
            return boolArray;
        }

        /// <summary>
        /// Gen5 copy of SetCursorStrSetGen3; the comma rule uses the Gen5 list's count.
        /// </summary>
        public String SetCursorStrSetGen5(String savedcursorparam, String dut, String EqTryBypass,
            String EqIncreChangePreset, String EqRepeatTimeHost, String EqRepeatTimeEnd,
            String EqDUTTxEQP3Preset, String EqHostTxEQP2Preset, String EqDUTTxPresetIncre, String EqHostTxPresetIncre)
        {
            String[] strCoefSet = savedcursorparam.Split(',');
            int i = 0;
            String strSetCursor = "";

            bool[] retSet = SetDoneFlgFromPresetGen5(dut, EqTryBypass, EqIncreChangePreset, EqRepeatTimeHost, EqRepeatTimeEnd,
                EqDUTTxEQP3Preset, EqHostTxEQP2Preset, EqDUTTxPresetIncre, EqHostTxPresetIncre);

            foreach (var strHex in strCoefSet)
            {
                //16進数数値を数値に変換
                ulong ulong_tmpHex = ulong.Parse(strHex, System.Globalization.NumberStyles.HexNumber);

                if (retSet[i])
                {
                    ulong_tmpHex = ulong_tmpHex & maskDoneNeg;
                }

                if (i == m_SavedCursorsRoot.Gen5.Count - 1)
                {
                    strSetCursor = strSetCursor + ulong_tmpHex.ToString("X8");
                }
                else
                {
                    strSetCursor = strSetCursor + ulong_tmpHex.ToString("X8") + ",";
                }
                i++;
            }
            return strSetCursor;
        }

        /// <summary>
        /// Gen5 copy of SetDoneFlgFromPresetGen3, with the same dut and EqIncreChangePreset
        /// selection.
        /// </summary>
        public bool[] SetDoneFlgFromPresetGen5(String dut, String EqTryBypass, String EqIncreChangePreset,
            String EqRepeatTimeHost, String EqRepeatTimeEnd,
            String EqDUTTxEQP3Preset, String EqHostTxEQP2Preset, String EqDUTTxPresetIncre, String EqHostTxPresetIncre)
        {
            bool[] boolArray = new bool[] { };

            if (dut == "0")
            {
                if (EqIncreChangePreset == "1")
                {
                    boolArray = calcDoneFlgFromPreset(
                        Int32.Parse(EqDUTTxEQP3Preset),
                        Int32.Parse(EqDUTTxPresetIncre));
                }
                else
                {
                    boolArray = calcDoneFlgFromPresetAndRepeatTime(
                        Int32.Parse(EqDUTTxPresetIncre),
                        Int32.Parse(EqRepeatTimeEnd));
                }
            }
            else
            {
                if (EqIncreChangePreset == "1")
                {
                    boolArray = calcDoneFlgFromPreset(
                        Int32.Parse(EqHostTxEQP2Preset),
                        Int32.Parse(EqHostTxPresetIncre));
                }
                else
                {
                    boolArray = calcDoneFlgFromPresetAndRepeatTime(
                        Int32.Parse(EqHostTxPresetIncre),
                        Int32.Parse(EqRepeatTimeHost));
                }
            }
            return boolArray;
        }

        /// <summary>
        /// Flags positions preset+1 through preset+repeattime-1 and wraps past 10 back to 0. For
        /// preset 4 and repeattime 3, positions 5 and 6 are true. For preset 9 and repeattime 4,
        /// positions 10, 0 and 1 are true: 10 by the first rule and 0 and 1 by the wrap rule, since
        /// 4-(11-9) is 2.
        /// </summary>
        public bool[] calcDoneFlgFromPresetAndRepeatTime(int preset, int repeattime)
        {
            bool[] retArray;
            bool[] tmpArray = new bool[11];
            retArray = tmpArray;
            // The loop runs over the Gen3 list's count for every generation. With eleven entries
            // this fills the whole eleven-slot array.
            for(int i=0;i<m_SavedCursorsRoot.Gen3.Count;i++){
                // The first flagged position, the one right after preset. For preset 10 this is
                // 11, which the loop never reaches.
                if(i == preset+1){
                    retArray[i] = true;
                }
                else if (i > preset + 1 && i < preset + repeattime){
                    retArray[i] = true;
                }
                else if (i < repeattime - (11 - preset)){
                    retArray[i] = true;
                }
                else{
                    retArray[i] = false;
                }
            }
            return retArray;
        }

        /// <summary>
        /// Only the position equal to ChangePreset is true. For ChangePreset 3 the result is false
        /// at every position except index 3, and a value outside 0 to 10 leaves every position
        /// false.
        /// </summary>
        public bool[] calcDoneFlgFromPreset(int ChangePreset, int PresetHint)
        {
            bool[] retArray;
            bool[] tmpArray = new bool[11];
            retArray = tmpArray;
            for (int i = 0; i < m_SavedCursorsRoot.Gen3.Count; i++)
            {
                if (i == ChangePreset)
                {
                    retArray[i] = true;
                }
                else
                {
                    retArray[i] = false;
                }
            }
            return retArray;
        }

        /// <summary>
        /// Serializes obj with a DataContractSerializer for its runtime type into indented XML. Any
        /// exception, whether from the file or from serialization, becomes a false return.
        /// </summary>
        private bool CreateXMLFile(string filePath, object obj)
        {
            try
            {
                // File.Create replaces an existing file. A failure partway through can therefore
                // leave a truncated file behind while the method returns false.
                using (var stream = File.Create(filePath))
                using (var writer = System.Xml.XmlWriter.Create(stream, new System.Xml.XmlWriterSettings() { Indent = true }))
                {
                    // Uses obj.GetType() rather than a declared type, so the root element matches
                    // the object actually passed in.
                    var serializer = new DataContractSerializer(obj.GetType());
                    serializer.WriteObject(writer, obj);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deserializes the file as the given type. A missing file, bad XML or a root that does not
        /// match all end in the catch and yield null.
        /// </summary>
        private object ReadXMLFile(string filePath, System.Type type)
        {
            try
            {
                using (var stream = File.OpenRead(filePath))
                {
                    var serializer = new DataContractSerializer(type);
                    return serializer.ReadObject(stream);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a SavedCursorsRoot holding only the generations named by the extension; the
        /// others keep whatever the new root starts with. The extension match ignores case.
        /// </summary>
        public bool SaveCursorTable(string filePath)
        {
            var outObj = new SavedCursorsRoot();
            outObj.FileVersion = CURSORFILE_VERSION;
            string ext = Path.GetExtension(filePath);

            // Path.GetExtension returns an empty string for a path with no extension, which falls
            // to the default case.
            switch (ext.ToLower())
            {
                case ".sc3":
                    // Assigns the live list reference, so the file reflects the entries as they
                    // are at the moment of writing.
                    outObj.Gen3 = m_SavedCursorsRoot.Gen3;
                    break;
                case ".sc4":
                    outObj.Gen4 = m_SavedCursorsRoot.Gen4;
                    break;
                case ".sc5":
                    outObj.Gen5 = m_SavedCursorsRoot.Gen5;
                    break;
                case ".scall":
                    outObj.Gen3 = m_SavedCursorsRoot.Gen3;
                    outObj.Gen4 = m_SavedCursorsRoot.Gen4;
                    outObj.Gen5 = m_SavedCursorsRoot.Gen5;
                    break;
                // Any other extension returns false without creating a file.
                default:
                    return false;
            }
            return CreateXMLFile(filePath, outObj);
        }

        /// <summary>
        /// Loads each generation independently. A generation that is missing from the file or fails
        /// the checks keeps its current list, and the method returns true if at least one
        /// generation was taken.
        /// </summary>
        public bool LoadCursorTable(string filePath)
        {
            // ReadXMLFile returns null on any failure, so the cast yields null and is caught by
            // the check below.
            var xmlObj = (SavedCursorsRoot)ReadXMLFile(filePath, typeof(SavedCursorsRoot));
            if (xmlObj == null)
            {
                return false;
            }

            // Checks and trims a loaded list in place. It drops null entries, rejects a list
            // shorter than the key array, cuts off anything past the key array's length, and then
            // requires the keys in exact order. For example, twelve entries whose first eleven
            // keys match are cut to eleven and accepted, while ten entries are rejected.
            Func<List<SavedCursorElm>, String[], bool> fixupCursorList = (cursorList, keys) =>
                {
                    if (cursorList == null)
                    {
                        return false;
                    }

                    //null要素を削除
                    cursorList.RemoveAll((elm) => { return elm == null; });

                    // The length check runs after the nulls are gone, so null entries do not count
                    // toward the eleven.
                    if (cursorList.Count < keys.Length)
                    {
                        //要素が足りない場合はNG
                        return false;
                    }
                    else if (cursorList.Count > keys.Length)
                    {
                        //要素が多い場合は切り詰め
                        cursorList.RemoveRange(keys.Length,
                            cursorList.Count - keys.Length);
                    }

                    //原則としてキーは規定の順番に入っている。それと比較
                    for (int i = 0; i < keys.Length; i++)
                    {
                        // Comparing by position enforces the order that divide_ and the positional
                        // getters depend on.
                        if (cursorList[i].Key != keys[i])
                        {
                            //キーの不整合をチェック
                            return false;
                        }
                    }
                    return true;
                };

            // Becomes true as soon as any single generation loads, even if the others fail.
            bool ret = false;
            //Gen3
            if (fixupCursorList(xmlObj.Gen3, savedCursorGen3Keys))
            {
                ret = true;
                // The loaded list object itself becomes the live Gen3 list.
                m_SavedCursorsRoot.Gen3 = xmlObj.Gen3;
                // Regenerates SavedCursorStrSetGen3 from the loaded elements before it is copied
                // and sent.
                makeSavedCursorCommandParam(PCIeNumber.PCIe3);
                // Copies the rebuilt text into SavedCursorStrGen3, so that param agrees with the
                // newly loaded list.
                GetParamString("SavedCursorStrGen3").SetText(GetParamString("SavedCursorStrSetGen3").ToString());
                // Pushes the loaded Gen3 table to the unit right away, with 30000 passed as Send's
                // third argument.
                Send(":LEQ:SCUR:GEN3 " + GetParamString("SavedCursorStrSetGen3").ToString(), ParamBase.ModType.CUR, 30000);
            }
            //Gen4
            if (fixupCursorList(xmlObj.Gen4, savedCursorGen4Keys))
            {
                ret = true;
                m_SavedCursorsRoot.Gen4 = xmlObj.Gen4;
                makeSavedCursorCommandParam(PCIeNumber.PCIe4);
                GetParamString("SavedCursorStrGen4").SetText(GetParamString("SavedCursorStrSetGen4").ToString());
                Send(":LEQ:SCUR:GEN4 " + GetParamString("SavedCursorStrSetGen4").ToString(), ParamBase.ModType.CUR, 30000);
            }
            //Gen5
            if (fixupCursorList(xmlObj.Gen5, savedCursorGen5Keys))
            {
                ret = true;
                m_SavedCursorsRoot.Gen5 = xmlObj.Gen5;
                makeSavedCursorCommandParam(PCIeNumber.PCIe5);
                GetParamString("SavedCursorStrGen5").SetText(GetParamString("SavedCursorStrSetGen5").ToString());
                Send(":LEQ:SCUR:GEN5 " + GetParamString("SavedCursorStrSetGen5").ToString(), ParamBase.ModType.CUR, 30000);
            }

            // A false result means none of the three generations was replaced.
            return ret;
        }
    }
}

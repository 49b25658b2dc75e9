/*
 * Declares the parameters of the AdjustPAM model and adjusts related parameters of other models
 * during sync. The constructor registers a PAM auto-search state, a read-only PPG bit rate that is
 * re-queried when PAMPatternSelect changes, and jitter input switches for the PPGIF2, PPGIF3 and
 * PPGIF4 modules. SyncWithUnit forces the SQA measurement-type and auto-search parameters
 * according to whether a G0376A is selected in AdjustPAM_EquipmentSetup. SyncWithAdjustedUnit
 * refreshes the bit rate and clears the PPG output group setting when the selected PPG is not a
 * PAM4 module.
 */
using Framework;
using Framework.Param;
using static Framework.Remotes;
using ModuleElements = Framework.ModuleElements;
using System;
using System.Linq;

namespace AdjustPAM.Model
{
    class ModelAdjustPAM : ModelBase
    {
        public ModelAdjustPAM(string key) : base(false, SyncType.IgnoreUnknown, key)
        {
            // ============ param declarations ============
            ParamString pamAutoSearchState = new ParamString("PAMAutoSearchState", "Idle");
            Add(pamAutoSearchState);

            // Disabled and registered as SETUP_QUERY, so the value is read from the PPG rather
            // than edited. The handler re-reads the bit rate whenever PAMPatternSelect changes and
            // returns false for every key.
            ParamDouble ppgOpeBitrate = new ParamDouble("PpgOpeBitrate", 16.0, 64.2, 2.4, 6, 1e-06);
            ppgOpeBitrate.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SETUP_QUERY, ParamBase.ModType.PPG, ":NoCondCheck:OUTP:DATA:BITR");
            ppgOpeBitrate.SetEnable(false);
            ppgOpeBitrate.SetDependentParamChanged((pb, modelKey, paramKey, newText) =>
            {
                if (paramKey == "PAMPatternSelect")
                {
                    SendScpiQueryCommand("PpgOpeBitrate");
                }
                return false;
            });
            Add(ppgOpeBitrate);

            ParamEnum jitterInputPpg2 = new ParamEnum("JitterInputPpg2", 1);
            jitterInputPpg2.AddItem("OFF");
            jitterInputPpg2.AddItem("ON");
            jitterInputPpg2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SETUP_ONLY, ParamBase.ModType.PPGIF2, ":NoCondCheck:OUTP:DATA:JINP");
            // The set condition overwrites the text with item 1 ("ON") before returning true, so
            // the parameter always holds ON when the set command is issued, whatever was chosen.
            jitterInputPpg2.SetScpiSetCommandCondition((pb, moduleElement) =>
            {
                ParamEnum param = (ParamEnum)pb;
                param.SetText("1");
                return true;
            });
            // Queried only on modules whose option numbers include 30 or 31. On any other module
            // the text is forced to item 0 ("OFF") and the query is skipped.
            jitterInputPpg2.SetScpiQueryCommandCondition((pb, moduleElement) =>
            {
                if (moduleElement.OptionNumbers.Any(us => us == 30 || us == 31))
                {
                    return true;
                }
                ParamEnum param = (ParamEnum)pb;
                param.SetText("0");
                return false;
            });
            // The filter matches only SettingConflictException.
            jitterInputPpg2.SetScpiCommandExceptionFilter((pb, e) => e is SettingConflictException);
            Add(jitterInputPpg2);

            // Same behaviour as JitterInputPpg2, aimed at the PPGIF3 module.
            ParamEnum jitterInputPpg3 = new ParamEnum("JitterInputPpg3", 1);
            jitterInputPpg3.AddItem("OFF");
            jitterInputPpg3.AddItem("ON");
            jitterInputPpg3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SETUP_ONLY, ParamBase.ModType.PPGIF3, ":NoCondCheck:OUTP:DATA:JINP");
            jitterInputPpg3.SetScpiSetCommandCondition((pb, moduleElement) =>
            {
                ParamEnum param = (ParamEnum)pb;
                param.SetText("1");
                return true;
            });
            jitterInputPpg3.SetScpiQueryCommandCondition((pb, moduleElement) =>
            {
                if (moduleElement.OptionNumbers.Any(us => us == 30 || us == 31))
                {
                    return true;
                }
                ParamEnum param = (ParamEnum)pb;
                param.SetText("0");
                return false;
            });
            jitterInputPpg3.SetScpiCommandExceptionFilter((pb, e) => e is SettingConflictException);
            Add(jitterInputPpg3);

            // Same behaviour as JitterInputPpg2, aimed at the PPGIF4 module.
            ParamEnum jitterInputPpg4 = new ParamEnum("JitterInputPpg4", 1);
            jitterInputPpg4.AddItem("OFF");
            jitterInputPpg4.AddItem("ON");
            jitterInputPpg4.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SETUP_ONLY, ParamBase.ModType.PPGIF4, ":NoCondCheck:OUTP:DATA:JINP");
            jitterInputPpg4.SetScpiSetCommandCondition((pb, moduleElement) =>
            {
                ParamEnum param = (ParamEnum)pb;
                param.SetText("1");
                return true;
            });
            jitterInputPpg4.SetScpiQueryCommandCondition((pb, moduleElement) =>
            {
                if (moduleElement.OptionNumbers.Any(us => us == 30 || us == 31))
                {
                    return true;
                }
                ParamEnum param = (ParamEnum)pb;
                param.SetText("0");
                return false;
            });
            jitterInputPpg4.SetScpiCommandExceptionFilter((pb, e) => e is SettingConflictException);
            Add(jitterInputPpg4);
        }

        /// <summary>
        /// Runs the base sync first, then overrides parameters of other models, starting with
        /// SystemDataOutputONOFF forced to item 0. Each forced value in this method is first
        /// cleared with SetTextWithoutDependency and then set through SetText.
        /// </summary>
        public override void SyncWithUnit()
        {
            base.SyncWithUnit();
            ParamEnum index = Models.GetParamEnum("Measure", "SystemDataOutputONOFF");
            index.SetTextWithoutDependency("");
            index.SetText("0");
            string selectG0376A = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
            string modType = Models.GetParamEnum("SetSQA", "ModulationType").GetItemText();

            // If there is no G0376A, the measured type follows the modulation type.
            if (selectG0376A == "None")
            {
                // The measurement type is disabled and set to item 0 for PAM4 modulation and item
                // 1 for any other type, while auto search is enabled.
                ParamEnum cylatroMeasType_ = Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect");
                cylatroMeasType_.SetEnable(false);
                cylatroMeasType_.SetTextWithoutDependency("");
                if (modType == "PAM4")
                {
                    cylatroMeasType_.SetText("0");
                }
                else
                {
                    cylatroMeasType_.SetText("1");
                }
                ParamEnum cylatroAutoSearch_ = Models.GetParamEnum("SetSQA", "CylatroAutoSearchOnOff");
                cylatroAutoSearch_.SetEnable(true);
            }
            // if G0376A is connected, ParamCylatroAutoSearch should be off and measured type is PAM4
            else
            {
                // With a G0376A selected, auto search and measurement type are both locked to item
                // 0 and PAMPatternSelect is disabled.
                ParamEnum cylatroAutoSearch_ = Models.GetParamEnum("SetSQA", "CylatroAutoSearchOnOff");
                cylatroAutoSearch_.SetEnable(false);
                cylatroAutoSearch_.SetTextWithoutDependency("");
                cylatroAutoSearch_.SetText("0");
                ParamEnum cylatroMeasType_ = Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect");
                cylatroMeasType_.SetEnable(false);
                cylatroMeasType_.SetTextWithoutDependency("");
                cylatroMeasType_.SetText("0");
                ParamEnum patternSelect = Models.GetParamEnum("PAMSet", "PAMPatternSelect");
                patternSelect.SetEnable(false);
            }
        }

        /// <summary>
        /// Re-reads the PPG bit rate, then maps the PPG chosen in SQASelectPPG to a connect key.
        /// Int32.Parse throws if the parameter's string form is not an integer.
        /// </summary>
        public override void SyncWithAdjustedUnit()
        {
            SendScpiQueryCommand("PpgOpeBitrate");

            ParamEnum ppgSel = Models.GetParamEnum("Measure", "SQASelectPPG");
            ModuleElements.ConnectKey ppgKey = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.PPG, Int32.Parse(ppgSel.ToString()));
            ModuleElements.ConnectKeyPAM4Module pam4Key = ppgKey as ModuleElements.ConnectKeyPAM4Module;
            // The cast gives null both for a key that is not a PAM4 module and for a null key, so
            // either case takes this branch. A group setting reply of "1" sends
            // ":SOURce:GROup:SETTing OUTPut,0"; a reply of "0" sends nothing.
            if(pam4Key == null)
            {
                string res1 = Query(":SOURce:GROup:SETTing? OUTPut", ParamBase.ModType.PPG);
                if (res1 != "0")
                {
                    Send(":SOURce:GROup:SETTing OUTPut,0", ParamBase.ModType.PPG);
                }
            }
        }
    }
}

/*
 * Defines the parameter model for PAM pattern selection across four pattern-generator selectors,
 * one error-detector selector and their tracking switches, and fills the selector lists by
 * querying the instrument. Each selector holds three item lists (multi-enum indices 0, 1 and 2).
 * Index 0 is used when AdjustPAM_Tx EnlargeEye is "1", index 1 otherwise, and index 2 holds only a
 * blank item. Change handlers copy values between selectors when a tracking switch is ON, and
 * mirror the selector named by PairPpg into the error-detector selector. PatternChangeReceiver
 * starts the pattern sequence when any of these change. GetPAMPatternList must run before the
 * selectors hold real items, because the constructor adds only blank placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Framework;
using Framework.Param;

namespace AdjustPAM.Model
{
    /// <summary>
    /// Model registered under a key, holding the pattern selectors plus static PAM4 pattern
    /// metadata. Its handlers look parameters up by the model name "AdjustPAM_Pattern", so they
    /// only find this model's parameters when it is registered under that name.
    /// </summary>
    public class ModelAdjustPAM_Pattern : ModelBase
    {
        /// <summary>
        /// AdjustPAM_Pattern model constructer
        /// </summary>
        /// <param name="key"> Model Key</param>
        public ModelAdjustPAM_Pattern(string key) : base(true, SyncType.All, key)
        {
            // Builds all parameters and their change handlers once, at construction; the item
            // lists are filled later by GetPAMPatternList.
            InitiallizeAdjustPAM_Pattern();
        }

        /// <summary>
        /// Creates the parameters in a fixed order and adds each to the model. Handlers on later
        /// parameters look up earlier ones through Models, so all of them must be added before any
        /// handler fires.
        /// </summary>
        private void InitiallizeAdjustPAM_Pattern()
        {
            // Main selector. Its value is saved as a string, and it drives PPG2, the
            // error-detector selector and the sequence receiver.
            ParamEnum PAMPatternSelect = new ParamEnum("PAMPatternSelect", 0);
            PAMPatternSelect.SetSaveAsString(true);
            // Three item lists are prepared. Each gets one blank item, with the default index
            // choosing which list AddItem fills, so every list is non-empty before the instrument
            // is queried.
            PAMPatternSelect.SetNumberOfMultiEnum(3, 0);
            PAMPatternSelect.SetIndexOfMultiEnumDefault(0);
            PAMPatternSelect.AddItem("");
            PAMPatternSelect.SetIndexOfMultiEnumDefault(1);
            PAMPatternSelect.AddItem("");
            PAMPatternSelect.SetIndexOfMultiEnumDefault(2);
            PAMPatternSelect.AddItem("");
            // Runs when this selector changes. If its own tracking switch is "1", the same value
            // is pushed into the other three selectors.
            PAMPatternSelect.SetSelfDependentParamChanged((pb, t) =>
            {
                ParamEnum select1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect");
                ParamEnum select2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2");
                ParamEnum select3 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG3");
                ParamEnum select4 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG4");
                // Only PAMPatternTracking gates this copy. Example: tracking "1" and this selector
                // set to "3" leaves all four selectors at "3".
                if (Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTracking").ToString() == "1")
                {
                    select2.SetText(select1.ToString());
                    select3.SetText(select1.ToString());
                    select4.SetText(select1.ToString());
                }
            }
            );
            this.Add(PAMPatternSelect);

            ParamEnum patternSelectPPG2 = new ParamEnum("PAMPatternSelectPPG2", 0);
            patternSelectPPG2.SetSaveAsString(true);
            patternSelectPPG2.SetNumberOfMultiEnum(3, 0);
            patternSelectPPG2.SetIndexOfMultiEnumDefault(0);
            patternSelectPPG2.AddItem("");
            patternSelectPPG2.SetIndexOfMultiEnumDefault(1);
            patternSelectPPG2.AddItem("");
            patternSelectPPG2.SetIndexOfMultiEnumDefault(2);
            patternSelectPPG2.AddItem("");
            // Same copy rule as the main selector, with PPG2 as the source, gated by
            // PAMPatternTrackingPPG2.
            patternSelectPPG2.SetSelfDependentParamChanged((pb, t) =>
            {
                ParamEnum select1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect");
                ParamEnum select2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2");
                ParamEnum select3 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG3");
                ParamEnum select4 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG4");
                if (Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG2").ToString() == "1")
                {
                    select1.SetText(select2.ToString());
                    select3.SetText(select2.ToString());
                    select4.SetText(select2.ToString());
                }
            }
            );
            // Reacts to changes elsewhere. The handler gets the changed parameter's model name m
            // and key k, and returns true only when it actually changed this selector.
            patternSelectPPG2.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "AdjustPAM_Pattern" && k == "PAMPatternSelect")
                {
                    ParamEnum select1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect");
                    ParamEnum select2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2");
                    ParamEnum linearSelect = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
                    // With LinearSelect at "1", PPG2 follows the main selector even when no
                    // tracking switch is ON. Any other LinearSelect value leaves PPG2 unchanged,
                    // and the handler returns false.
                    if (linearSelect.ToString() == "1")
                    {
                        select2.SetText(select1.ToString());
                        return true;
                    }
                }
                return false;
            }
            );
            this.Add(patternSelectPPG2);

            ParamEnum patternSelectPPG3 = new ParamEnum("PAMPatternSelectPPG3", 0);
            patternSelectPPG3.SetSaveAsString(true);
            patternSelectPPG3.SetNumberOfMultiEnum(3, 0);
            patternSelectPPG3.SetIndexOfMultiEnumDefault(0);
            patternSelectPPG3.AddItem("");
            patternSelectPPG3.SetIndexOfMultiEnumDefault(1);
            patternSelectPPG3.AddItem("");
            patternSelectPPG3.SetIndexOfMultiEnumDefault(2);
            patternSelectPPG3.AddItem("");
            // PPG3 pushes its value to the other three selectors when PAMPatternTrackingPPG3 is
            // "1".
            patternSelectPPG3.SetSelfDependentParamChanged((pb, t) =>
            {
                ParamEnum select1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect");
                ParamEnum select2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2");
                ParamEnum select3 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG3");
                ParamEnum select4 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG4");
                if (Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG3").ToString() == "1")
                {
                    select1.SetText(select3.ToString());
                    select2.SetText(select3.ToString());
                    select4.SetText(select3.ToString());
                }
            }
            );
            this.Add(patternSelectPPG3);

            ParamEnum patternSelectPPG4 = new ParamEnum("PAMPatternSelectPPG4", 0);
            patternSelectPPG4.SetSaveAsString(true);
            patternSelectPPG4.SetNumberOfMultiEnum(3, 0);
            patternSelectPPG4.SetIndexOfMultiEnumDefault(0);
            patternSelectPPG4.AddItem("");
            patternSelectPPG4.SetIndexOfMultiEnumDefault(1);
            patternSelectPPG4.AddItem("");
            patternSelectPPG4.SetIndexOfMultiEnumDefault(2);
            patternSelectPPG4.AddItem("");
            // PPG4 pushes its value to the other three selectors when PAMPatternTrackingPPG4 is
            // "1".
            patternSelectPPG4.SetSelfDependentParamChanged((pb, t) =>
            {
                ParamEnum select1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect");
                ParamEnum select2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2");
                ParamEnum select3 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG3");
                ParamEnum select4 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG4");
                if (Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG4").ToString() == "1")
                {
                    select1.SetText(select4.ToString());
                    select2.SetText(select4.ToString());
                    select3.SetText(select4.ToString());
                }
            }
            );
            this.Add(patternSelectPPG4);

            // Error-detector selector. It is never set directly by the user; it mirrors whichever
            // generator selector PairPpg names, or shows "-" for patterns the detector setup does
            // not accept.
            ParamEnum patternSelectED = new ParamEnum("PAMPatternSelectED", 0);
            // Disabled so that only the handler below sets its value; it is also not marked to
            // save as a string, unlike the four generator selectors.
            patternSelectED.SetEnable(false);
            patternSelectED.SetNumberOfMultiEnum(3, 0);
            patternSelectED.SetIndexOfMultiEnumDefault(0);
            patternSelectED.AddItem("");
            patternSelectED.SetIndexOfMultiEnumDefault(1);
            patternSelectED.AddItem("");
            patternSelectED.SetIndexOfMultiEnumDefault(2);
            patternSelectED.AddItem("");
            // Two triggers. The first is a change in the selector that PairPpg currently pairs
            // with ("0" for the main selector up to "3" for PPG4). The second is a change in
            // PairPpg itself. Changes in unpaired selectors are ignored.
            patternSelectED.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Each clause pairs a selector key with one PairPpg value. Example: PairPpg "2"
                // means only PAMPatternSelectPPG3 changes reach the body.
                if (m == "AdjustPAM_Pattern" && k == "PAMPatternSelect" && Models.GetParamEnum("AdjustPAM_G0376A", "PairPpg").ToString() == "0" 
                    || m == "AdjustPAM_Pattern" && k == "PAMPatternSelectPPG2" && Models.GetParamEnum("AdjustPAM_G0376A", "PairPpg").ToString() == "1"
                    || m == "AdjustPAM_Pattern" && k == "PAMPatternSelectPPG3" && Models.GetParamEnum("AdjustPAM_G0376A", "PairPpg").ToString() == "2"
                    || m == "AdjustPAM_Pattern" && k == "PAMPatternSelectPPG4" && Models.GetParamEnum("AdjustPAM_G0376A", "PairPpg").ToString() == "3")
                {
                    ParamEnum selectED = (ParamEnum)pb;
                    ParamEnum source = Models.GetParamEnum(m, k);
                    string sourceText = source.GetItemText();
                    // When the source's item text is a pattern the detector setup rejects, the
                    // detector shows the "-" item. GetPAMPatternList appends that item to lists 0
                    // and 1, so it is available there.
                    if (!NonlinearityNonG0376APAMPatternED(sourceText))
                    {
                        // GetItemIndexFromItemText returns the index as text, and that text is
                        // passed straight to SetText.
                        string dashIndex = selectED.GetItemIndexFromItemText("-");
                        selectED.SetText(dashIndex);
                    }
                    else
                    {
                        // The list index is copied before the value, so the value is read against
                        // the same list (0 or 1) as the source.
                        selectED.SetIndexOfMultiEnum(source.GetIndexOfMultiEnum());
                        selectED.SetText(source.ToString());
                    }
                    return true;
                }
                // Re-pairs the detector immediately when PairPpg changes, so it does not wait for
                // the next selector change.
                if (m == "AdjustPAM_G0376A" && k == "PairPpg")
                {
                    ParamEnum selectED = (ParamEnum)pb;
                    string pairKey = null;
                    // Maps PairPpg "0".."3" onto the four generator selectors in order.
                    switch (Models.GetParamEnum(m, k).ToString())
                    {
                        case "0": pairKey = "PAMPatternSelect"; break;
                        case "1": pairKey = "PAMPatternSelectPPG2"; break;
                        case "2": pairKey = "PAMPatternSelectPPG3"; break;
                        case "3": pairKey = "PAMPatternSelectPPG4"; break;
                    }
                    // Copies the paired selector's list index first and its value second,
                    // following the same order as the branch above.
                    ParamEnum pairSelect = Models.GetParamEnum("AdjustPAM_Pattern", pairKey);
                    selectED.SetIndexOfMultiEnum(pairSelect.GetIndexOfMultiEnum());
                    selectED.SetText(pairSelect.ToString());
                    return true;
                }
                return false;
            }
            );
            this.Add(patternSelectED);

            // Plain string parameters with empty defaults; this model only stores them.
            ParamString userSettingPattern = new ParamString("UserSettingPattern", "");
            this.Add(userSettingPattern);

            ParamString prbs7Pattern = new ParamString("Prbs7Pattern", "");
            this.Add(prbs7Pattern);

            // Tracking switch for the main selector, with items OFF = "0" and ON = "1".
            ParamEnum patternTracking = new ParamEnum("PAMPatternTracking", 0);
            patternTracking.AddItem("OFF", "0");
            patternTracking.AddItem("ON", "1");
            // Turning tracking ON makes the main selector the single source. The other three
            // tracking switches and selectors PPG2 to PPG4 are disabled and given its value.
            // Turning it OFF re-enables them without changing their values.
            patternTracking.SetSelfDependentParamChanged((pb, t) =>
            {
                ParamEnum select1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect");
                ParamEnum select2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2");
                ParamEnum select3 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG3");
                ParamEnum select4 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG4");
                // Disabling the other tracking switches keeps two switches from being ON together,
                // which would have two selectors pushing values over each other.
                if (pb.ToString() == "1")
                {
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG2").SetEnable(false);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG3").SetEnable(false);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG4").SetEnable(false);
                    select2.SetEnable(false);
                    select3.SetEnable(false);
                    select4.SetEnable(false);
                    select2.SetText(select1.ToString());
                    select3.SetText(select1.ToString());
                    select4.SetText(select1.ToString());
                }
                else
                {
                    select2.SetEnable(true);
                    select3.SetEnable(true);
                    select4.SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG2").SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG3").SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG4").SetEnable(true);
                }
            }
            );
            this.Add(patternTracking);

            // Tracking switch for PPG2. When ON, it disables the other switches and the other
            // three selectors, and copies PPG2's value into them.
            ParamEnum patternTrackingPPG2 = new ParamEnum("PAMPatternTrackingPPG2", 0);
            patternTrackingPPG2.AddItem("OFF", "0");
            patternTrackingPPG2.AddItem("ON", "1");
            patternTrackingPPG2.SetSelfDependentParamChanged((pb, t) =>
            {
                ParamEnum select1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect");
                ParamEnum select2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2");
                ParamEnum select3 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG3");
                ParamEnum select4 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG4");
                if (pb.ToString() == "1")
                {
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTracking").SetEnable(false);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG3").SetEnable(false);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG4").SetEnable(false);
                    select1.SetEnable(false);
                    select3.SetEnable(false);
                    select4.SetEnable(false);
                    select1.SetText(select2.ToString());
                    select3.SetText(select2.ToString());
                    select4.SetText(select2.ToString());
                }
                else
                {
                    select1.SetEnable(true);
                    select3.SetEnable(true);
                    select4.SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTracking").SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG3").SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG4").SetEnable(true);
                }
            }
            );
            this.Add(patternTrackingPPG2);

            // Tracking switch for PPG3. It follows the same pattern, with PPG3 as the source
            // selector.
            ParamEnum patternTrackingPPG3 = new ParamEnum("PAMPatternTrackingPPG3", 0);
            patternTrackingPPG3.AddItem("OFF", "0");
            patternTrackingPPG3.AddItem("ON", "1");
            patternTrackingPPG3.SetSelfDependentParamChanged((pb, t) =>
            {
                ParamEnum select1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect");
                ParamEnum select2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2");
                ParamEnum select3 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG3");
                ParamEnum select4 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG4");
                if (pb.ToString() == "1")
                {
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTracking").SetEnable(false);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG2").SetEnable(false);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG4").SetEnable(false);
                    select1.SetEnable(false);
                    select2.SetEnable(false);
                    select4.SetEnable(false);
                    select1.SetText(select3.ToString());
                    select2.SetText(select3.ToString());
                    select4.SetText(select3.ToString());
                }
                else
                {
                    select1.SetEnable(true);
                    select2.SetEnable(true);
                    select4.SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTracking").SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG2").SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG4").SetEnable(true);
                }
            }
            );
            this.Add(patternTrackingPPG3);

            // Tracking switch for PPG4. It follows the same pattern, with PPG4 as the source
            // selector.
            ParamEnum patternTrackingPPG4 = new ParamEnum("PAMPatternTrackingPPG4", 0);
            patternTrackingPPG4.AddItem("OFF", "0");
            patternTrackingPPG4.AddItem("ON", "1");
            patternTrackingPPG4.SetSelfDependentParamChanged((pb, t) =>
            {
                ParamEnum select1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect");
                ParamEnum select2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2");
                ParamEnum select3 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG3");
                ParamEnum select4 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG4");
                if (pb.ToString() == "1")
                {
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTracking").SetEnable(false);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG2").SetEnable(false);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG3").SetEnable(false);

                    select1.SetEnable(false);
                    select2.SetEnable(false);
                    select3.SetEnable(false);
                    select1.SetText(select4.ToString());
                    select2.SetText(select4.ToString());
                    select3.SetText(select4.ToString());

                }
                else
                {
                    select1.SetEnable(true);
                    select2.SetEnable(true);
                    select3.SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTracking").SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG2").SetEnable(true);
                    Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternTrackingPPG3").SetEnable(true);
                }
            }
            );
            this.Add(patternTrackingPPG4);

            // String parameter used only for its dependency handler. The handler switches the
            // selector list on EnlargeEye changes and starts the pattern sequence after any
            // relevant selection change.
            ParamString patternChangeReceiver = new ParamString("PatternChangeReceiver", "");
            patternChangeReceiver.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool result = false;
                // For an EnlargeEye change, t carries the new value. "1" selects list 0, which
                // holds PRBS23 and PRBS31; any other value selects list 1.
                if (m == "AdjustPAM_Tx" && k == "EnlargeEye")
                {
                    // The selected text is read before the list index changes, so it names the
                    // pattern picked in the list being left.
                    ParamEnum selectParam = GetParamEnum("PAMPatternSelect");
                    string selectedIndex = PAMPatternSelect.ToString();
                    string selectedText = selectParam.GetItemText(selectedIndex);

                    // Index 2 is set first and then immediately replaced by 0 or 1 below.
                    selectParam.SetIndexOfMultiEnum(2);
                    if (t == "1")
                    {
                        selectParam.SetIndexOfMultiEnum(0);
                    }
                    else
                    {
                        // PRBS23 and PRBS31 are added only to list 0, so leaving list 0 with one
                        // of them selected resets the selector to "0". Example: EnlargeEye goes to
                        // "0" while PRBS31 is selected, so the selector is reset and the handler
                        // returns true.
                        if (selectedText == "PRBS23" || selectedText == "PRBS31")
                        {
                            PAMPatternSelect.SetText("0");
                            result = true;
                        }
                        selectParam.SetIndexOfMultiEnum(1);
                    }
                }

                // Every trigger listed here, including EnlargeEye, can start the sequence. The
                // handler returns result, which is true only after the PRBS reset above.
                if ((m == "AdjustPAM_Pattern" && k == "PAMPatternSelect") ||
                    (m == "AdjustPAM_Tx" && k == "EnlargeEye") ||
                    (m == "AdjustPAM_Pattern" && k == "PAMPatternSelectPPG2") ||
                    (m == "AdjustPAM_Pattern" && k == "PAMPatternSelectPPG3") ||
                    (m == "AdjustPAM_Pattern" && k == "PAMPatternSelectPPG4") ||
                    (m == "AdjustPAM_Pattern" && k == "PAMPatternSelectED")
                    )
                {
                    // The sequence starts only while the measurement state is INITIALIZED; in any
                    // other state the change is recorded without starting it.
                    if (Meas.GetCurrentState() == Meas.State.INITIALIZED)
                    {
                        ParamEnum select1 = GetParamEnum("PAMPatternSelect");
                        ParamEnum select2 = GetParamEnum("PAMPatternSelectPPG2");
                        ParamEnum select3 = GetParamEnum("PAMPatternSelectPPG3");
                        ParamEnum select4 = GetParamEnum("PAMPatternSelectPPG4");
                        // At least one generator selector must show non-empty item text. This
                        // skips the blank placeholder lists left when nothing is loaded.
                        if (select1.GetItemText() != string.Empty ||
                            select2.GetItemText() != string.Empty ||
                            select3.GetItemText() != string.Empty ||
                            select4.GetItemText() != string.Empty
                            )
                        {
                            Meas.Start("AjustPAM_PatternSequence");
                        }
                    }
                    return result;
                }
                // Changes from any other parameter are ignored and report no change.
                return false;
            });

            this.Add(patternChangeReceiver);
        }

        /// <summary>
        /// After the base sync, picks the list that matches EnlargeEye and re-applies each
        /// generator selector's value. Clearing each value without dependencies and then calling
        /// SetText with the saved value lets the dependency handlers react to the synced values.
        /// </summary>
        public override void SyncWithUnit()
        {
            base.SyncWithUnit();
            ParamEnum PAMPatternSelect_unit = GetParamEnum("PAMPatternSelect");
            ParamEnum PAMPatternSelectPPG2_unit = GetParamEnum("PAMPatternSelectPPG2");
            ParamEnum PAMPatternSelectPPG3_unit = GetParamEnum("PAMPatternSelectPPG3");
            ParamEnum PAMPatternSelectPPG4_unit = GetParamEnum("PAMPatternSelectPPG4");
            ParamEnum enlargeEye = Models.GetParamEnum("AdjustPAM_Tx", "EnlargeEye");
            // Same list choice as PatternChangeReceiver: list 0 when EnlargeEye is "1", list 1
            // otherwise. Only the main selector's list is switched here.
            PAMPatternSelect_unit.SetIndexOfMultiEnum(2);
            if (enlargeEye.ToString() == "1")
            {
                PAMPatternSelect_unit.SetIndexOfMultiEnum(0);
            }
            else
            {
                PAMPatternSelect_unit.SetIndexOfMultiEnum(1);
            }
            // Each value is saved before it is blanked, because SetTextWithoutDependency("")
            // overwrites it.
            string patternSelectValue = PAMPatternSelect_unit.ToString();
            PAMPatternSelect_unit.SetTextWithoutDependency("");
            PAMPatternSelect_unit.SetText(patternSelectValue);
            string patternSelectPPG2Value = PAMPatternSelectPPG2_unit.ToString();
            PAMPatternSelectPPG2_unit.SetTextWithoutDependency("");
            PAMPatternSelectPPG2_unit.SetText(patternSelectPPG2Value);
            string patternSelectPPG3Value = PAMPatternSelectPPG3_unit.ToString();
            PAMPatternSelectPPG3_unit.SetTextWithoutDependency("");
            PAMPatternSelectPPG3_unit.SetText(patternSelectPPG3Value);
            string patternSelectPPG4Value = PAMPatternSelectPPG4_unit.ToString();
            PAMPatternSelectPPG4_unit.SetTextWithoutDependency("");
            PAMPatternSelectPPG4_unit.SetText(patternSelectPPG4Value);
        }

        /// <summary>
        /// Metadata for one built-in PAM4 pattern: display name, file name, sequence names and
        /// seed. Lookups match either the name or the file name.
        /// </summary>
        public class PAM4TypeInfo
        {
            public string Name { get; set; }
            public string Filename { get; set; }
            public string Sequence { get; set; }
            public string AltSequence { get; set; }
            public string Seed { get; set; }
            public PAM4TypeInfo(string name, string sequence, string alt_sequence = "", string filename = "", string seed = "")
            {
                Name = name;
                Sequence = sequence;
                Seed = seed;
                // An empty file name falls back to the display name. Example: ("JP03A","JP03A")
                // gives Filename "JP03A", AltSequence "JP03A" and Seed "".
                Filename = string.IsNullOrEmpty(filename) ? name : filename;
                // An empty alternate sequence falls back to Sequence. For "Square Wave" all fields
                // are given, so Filename is "Squarewave" and AltSequence is "Square_Wave".
                AltSequence = string.IsNullOrEmpty(alt_sequence) ? sequence : alt_sequence;
            }
        }

        /// <summary>
        /// Static table shared by all instances. GetPAMPatternList adds these entries to the
        /// selectors when both silicon modules are present, and GetPAM4TypeInfo searches it.
        /// </summary>
        private static List<PAM4TypeInfo> m_PAM4TypeInfo = new List<PAM4TypeInfo>(){
            new PAM4TypeInfo("Square Wave","SQUARE","Square_Wave","Squarewave"),
            new PAM4TypeInfo("JP03A","JP03A"),
            new PAM4TypeInfo("JP03B","JP03B"),
            new PAM4TypeInfo("PRQS10","PRQS10"),
            new PAM4TypeInfo("SSPR","SSPR"),
            new PAM4TypeInfo("QPRBS13-CEI","QPRBS13CEI","QPRBS13-CEI"),
            new PAM4TypeInfo("SSPRQ","SSPRQ"),
            new PAM4TypeInfo("SSPRQ[D3_4]","SSPRQ[D3_4]"),
            new PAM4TypeInfo("Transmitter Linearity","TRANS","Transmitter_Linearity","Transmitter_Linearity"),
            new PAM4TypeInfo("PRBS13Q","PRBS13Q"),
            new PAM4TypeInfo("PRBS31Q","PRBS31Q"),
        };

        /// <summary>
        /// Rebuilds the item lists of all five selectors from the instrument's PAM pattern list and
        /// returns the main selector's items as strings. EyeAperture "1" makes list 0 the default
        /// and current list; any other value picks list 1.
        /// </summary>
        public List<string> GetPAMPatternList(string EyeAperture)
        {
            ParamEnum patternSelect = GetParamEnum("PAMPatternSelect");
            ParamEnum patternSelectPPG2 = GetParamEnum("PAMPatternSelectPPG2");
            ParamEnum patternSelectPPG3 = GetParamEnum("PAMPatternSelectPPG3");
            ParamEnum patternSelectPPG4 = GetParamEnum("PAMPatternSelectPPG4");
            ParamEnum patternSelectED = GetParamEnum("PAMPatternSelectED");

            // The main selector is set to "0" without dependencies before its lists are cleared,
            // so no handlers run during the rebuild.
            patternSelect.SetTextWithoutDependency("0");
            InitPAMPatternSelect(patternSelect);
            InitPAMPatternSelect(patternSelectPPG2);
            InitPAMPatternSelect(patternSelectPPG3);
            InitPAMPatternSelect(patternSelectPPG4);
            InitPAMPatternSelect(patternSelectED);

            // Built-in patterns from the static table are offered only when both a silicon PPG
            // module and a silicon ED module are reported.
            bool hasSiModules = Models.ModuleManager.checkSiPpgModule() && Models.ModuleManager.checkSiEdModule();

            // A SCPI query for the number of stored PAM patterns. If the reply is not an integer,
            // the loop is skipped and the lists stay cleared.
            string response = Query(":SOURce:PATTern:PAM:LIST:COUNt?", ParamBase.ModType.UINT32, 30000u);
            int count;

            if (int.TryParse(response, out count))
            {
                // Fills list 0 and list 1 the same way. The differences are that list 0 also gets
                // PRBS23 and PRBS31, and that NonlinearityPAMPattern filters some built-in
                // patterns out of list 1.
                for (int multiIndex = 0; multiIndex < 2; multiIndex++)
                {
                    patternSelect.SetIndexOfMultiEnum(multiIndex);
                    patternSelectPPG2.SetIndexOfMultiEnum(multiIndex);
                    patternSelectPPG3.SetIndexOfMultiEnum(multiIndex);
                    patternSelectPPG4.SetIndexOfMultiEnum(multiIndex);
                    patternSelectED.SetIndexOfMultiEnum(multiIndex);

                    // Collects the instrument pattern names accepted for this list, so a built-in
                    // entry whose file name matches one is not added twice.
                    HashSet<string> fileNames = new HashSet<string>();

                    for (int index = 1; index <= count; index++)
                    {
                        // Patterns are numbered from 1 to count inclusive. Each name is then used
                        // in quotes in the follow-up queries.
                        string patternName = Query(String.Concat(":SOURce:PATTern:PAM:LIST? ", index), ParamBase.ModType.UINT32, 30000u);
                        response = Query(string.Format(":SOURce:PATTern:PAM:SETT? \"{0}\"", patternName), ParamBase.ModType.UINT32, 30000u);
                        // A pattern whose settings reply begins with "DATA" is skipped when its
                        // file query returns "NONE".
                        if (response.StartsWith("DATA"))
                        {
                            response = Query(string.Format(":SOURce:PATTern:PAM:FILE? \"{0}\"", patternName), ParamBase.ModType.UINT32, 30000u);
                            if (response.StartsWith("NONE"))
                            {
                                continue;
                            }
                        }
                        // Every pattern must also have both an UPPer and a LOWer file, neither
                        // answering "NONE", to be listed.
                        response = Query(string.Format(":SOURce:PATTern:PAM:FILE? \"{0}\", UPPer", patternName), ParamBase.ModType.UINT32, 30000u);
                        if (!response.StartsWith("NONE"))
                        {
                            response = Query(string.Format(":SOURce:PATTern:PAM:FILE? \"{0}\", LOWer", patternName), ParamBase.ModType.UINT32, 30000u);
                            if (!response.StartsWith("NONE"))
                            {
                                // The display text is the bare name and the item value is the name
                                // in double quotes. The same item goes into all five selectors, so
                                // their indices stay aligned.
                                patternSelect.AddItem(patternName, '"' + patternName + '"');
                                patternSelectPPG2.AddItem(patternName, '"' + patternName + '"');
                                patternSelectPPG3.AddItem(patternName, '"' + patternName + '"');
                                patternSelectPPG4.AddItem(patternName, '"' + patternName + '"');
                                patternSelectED.AddItem(patternName, '"' + patternName + '"');
                                fileNames.Add(patternName);
                            }
                        }
                    }

                    // PRBS23 and PRBS31 go only into list 0, which is the list
                    // PatternChangeReceiver resets away from when leaving it.
                    if (multiIndex == 0)
                    {
                        patternSelect.AddItem("PRBS23", '"' + "PRBS23" + '"');
                        patternSelect.AddItem("PRBS31", '"' + "PRBS31" + '"');
                        patternSelectPPG2.AddItem("PRBS23", '"' + "PRBS23" + '"');
                        patternSelectPPG2.AddItem("PRBS31", '"' + "PRBS31" + '"');
                        patternSelectPPG3.AddItem("PRBS23", '"' + "PRBS23" + '"');
                        patternSelectPPG3.AddItem("PRBS31", '"' + "PRBS31" + '"');
                        patternSelectPPG4.AddItem("PRBS23", '"' + "PRBS23" + '"');
                        patternSelectPPG4.AddItem("PRBS31", '"' + "PRBS31" + '"');
                        patternSelectED.AddItem("PRBS23", '"' + "PRBS23" + '"');
                        patternSelectED.AddItem("PRBS31", '"' + "PRBS31" + '"');
                    }

                    if (hasSiModules)
                    {
                        foreach (PAM4TypeInfo info in m_PAM4TypeInfo)
                        {
                            // A built-in entry is skipped if its file name was already accepted
                            // from the instrument. Example: an instrument pattern named
                            // "Squarewave" hides the built-in "Square Wave".
                            if (fileNames.Contains(info.Filename) == false && NonlinearityPAMPattern(info.Name, multiIndex))
                            {
                                patternSelect.AddItem(info.Name, '"' + info.Name + '"');
                                patternSelectPPG2.AddItem(info.Name, '"' + info.Name + '"');
                                patternSelectPPG3.AddItem(info.Name, '"' + info.Name + '"');
                                patternSelectPPG4.AddItem(info.Name, '"' + info.Name + '"');
                                patternSelectED.AddItem(info.Name, '"' + info.Name + '"');
                            }
                        }
                    }

                    // Only the detector lists get "-", and it is always their last item. The
                    // detector handler selects it for rejected patterns.
                    patternSelectED.AddItem("-", '"' + "-" + '"');
                }

                // After the loop, the current index is 1, so this check only covers list 1.
                if (patternSelect.GetItems().Count == 0)
                {
                    patternSelect.AddItem("");
                    patternSelectPPG2.AddItem("");
                    patternSelectPPG3.AddItem("");
                    patternSelectPPG4.AddItem("");
                    patternSelectED.AddItem("");
                }
            }
            // Index 2 is never filled by the loop. After InitPAMPatternSelect cleared it, the
            // check below gives it a single blank item.
            patternSelect.SetIndexOfMultiEnum(2);
            patternSelectPPG2.SetIndexOfMultiEnum(2);
            patternSelectPPG3.SetIndexOfMultiEnum(2);
            patternSelectPPG4.SetIndexOfMultiEnum(2);
            patternSelectED.SetIndexOfMultiEnum(2);

            if (patternSelect.GetItems().Count == 0)
            {
                patternSelect.AddItem("");
                patternSelectPPG2.AddItem("");
                patternSelectPPG3.AddItem("");
                patternSelectPPG4.AddItem("");
                patternSelectED.AddItem("");
            }

            // Sets both the default and the current list, so a later reset to default keeps the
            // same list.
            if (EyeAperture == "1")
            {
                patternSelect.SetIndexOfMultiEnumDefault(0);
                patternSelectPPG2.SetIndexOfMultiEnumDefault(0);
                patternSelectPPG3.SetIndexOfMultiEnumDefault(0);
                patternSelectPPG4.SetIndexOfMultiEnumDefault(0);
                patternSelectED.SetIndexOfMultiEnumDefault(0);
                patternSelect.SetIndexOfMultiEnum(0);
                patternSelectPPG2.SetIndexOfMultiEnum(0);
                patternSelectPPG3.SetIndexOfMultiEnum(0);
                patternSelectPPG4.SetIndexOfMultiEnum(0);
                patternSelectED.SetIndexOfMultiEnum(0);
            }
            else
            {
                patternSelect.SetIndexOfMultiEnumDefault(1);
                patternSelectPPG2.SetIndexOfMultiEnumDefault(1);
                patternSelectPPG3.SetIndexOfMultiEnumDefault(1);
                patternSelectPPG4.SetIndexOfMultiEnumDefault(1);
                patternSelectED.SetIndexOfMultiEnumDefault(1);
                patternSelect.SetIndexOfMultiEnum(1);
                patternSelectPPG2.SetIndexOfMultiEnum(1);
                patternSelectPPG3.SetIndexOfMultiEnum(1);
                patternSelectPPG4.SetIndexOfMultiEnum(1);
                patternSelectED.SetIndexOfMultiEnum(1);
            }

            // Refreshes the views of all five selectors after their items changed.
            Conts.GetCont("AdjustPAM_Pattern").InitializeView("PAMPatternSelect");
            Conts.GetCont("AdjustPAM_Pattern").InitializeView("PAMPatternSelectPPG2");
            Conts.GetCont("AdjustPAM_Pattern").InitializeView("PAMPatternSelectPPG3");
            Conts.GetCont("AdjustPAM_Pattern").InitializeView("PAMPatternSelectPPG4");
            Conts.GetCont("AdjustPAM_Pattern").InitializeView("PAMPatternSelectED");
            // The selectors are added to the model again after the rebuild.
            this.Add(patternSelect);
            this.Add(patternSelectPPG2);
            this.Add(patternSelectPPG3);
            this.Add(patternSelectPPG4);
            this.Add(patternSelectED);
            // Returns the main selector's current list, which is list 0 or list 1 depending on
            // EyeAperture.
            return patternSelect.GetItems().Select(item => item.ToString()).ToList();
        }

        /// <summary>
        /// Looks up a built-in pattern by display name or file name, returning null when nothing
        /// matches. Example: "Squarewave" finds the "Square Wave" entry.
        /// </summary>
        public static PAM4TypeInfo GetPAM4TypeInfo(string name)
        {
            // When LinearSelect's item text is "G0375A", any entry in the table can be returned.
            if (Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect").GetItemText() == "G0375A")
            {
                return m_PAM4TypeInfo.FirstOrDefault(info => info.Name == name || info.Filename == name);
            }
            else
            {
                PAM4TypeInfo result = m_PAM4TypeInfo.FirstOrDefault(info => info.Name == name || info.Filename == name);
                if(result != null)
                {
                    // With any other LinearSelect text, PRQS10, SSPR and QPRBS13-CEI are reported
                    // as not found. Example: "PRQS10" returns null.
                    if (result.Name == "PRQS10" || result.Name == "SSPR" || result.Name == "QPRBS13-CEI")
                    {

                        result = null;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Sets up three lists and empties each one. The index is left at 2, and callers move it as
        /// needed.
        /// </summary>
        private void InitPAMPatternSelect(ParamEnum pampatternsel)
        {
            pampatternsel.SetNumberOfMultiEnum(3, 0);
            pampatternsel.SetIndexOfMultiEnum(0);
            pampatternsel.ClearItem();
            pampatternsel.SetIndexOfMultiEnum(1);
            pampatternsel.ClearItem();
            pampatternsel.SetIndexOfMultiEnum(2);
            pampatternsel.ClearItem();
        }

        /// <summary>
        /// Decides whether a built-in pattern may go into list i. Example: with LinearSelect "1",
        /// "SSPRQ" is kept out of list 1 but "PRQS10" is allowed.
        /// </summary>
        private bool NonlinearityPAMPattern(string patternName, int i)
        {
            ParamEnum linearSelect = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
            // LinearSelect "0" accepts every pattern in both lists.
            if (linearSelect.ToString() == "0")
            {
                return true;
            }
            // List 0 always accepts every pattern; the exclusions below apply only to list 1.
            if (i == 0)
            {
                return true;
            }

            if (patternName == "JP03A" || patternName == "JP03B" || patternName == "Square Wave"
                || patternName == "SSPRQ" || patternName == "SSPRQ[D3_4]" || patternName == "Transmitter Linearity"
                || patternName == "PRBS13Q" || patternName == "PRBS31Q")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the detector cannot follow the named pattern. That happens only when
        /// G0376ASelect reads "None" or no silicon ED module is present, and LinearSelect is "0",
        /// and the name is in the list below.
        /// </summary>
        private bool NonlinearityNonG0376APAMPatternED(string strsSelect)
        {
            string g0376ASelect = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
            ParamEnum linearSelect = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");

            bool hasSiEdModule = Models.ModuleManager.checkSiEdModule();

            // Example: G0376ASelect "None", LinearSelect "0" and pattern "JP03A" return false, so
            // the detector selector shows "-".
            if (g0376ASelect == "None" || !hasSiEdModule)
            {
                if (linearSelect.ToString() == "0")
                {
                    if (strsSelect == "JP03A" || strsSelect == "JP03B" || strsSelect == "PRBS23" || strsSelect == "PRBS31" || strsSelect == "Square Wave"
                        || strsSelect == "PRBS13Q" || strsSelect == "PRBS31Q")
                    {
                        return false;
                    }
                }
            }
            // Every other combination is accepted, including any name when a G0376A selection and
            // a silicon ED module are both present.
            return true;
        }
    }
}

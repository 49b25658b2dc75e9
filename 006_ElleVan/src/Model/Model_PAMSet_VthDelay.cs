/*
 * Holds the amplifier condition, DATA/XDATA thresholds and clock delay settings for three PAM eyes
 * (upper, middle, lower), and reads and writes them on the unit through SCPI commands and direct
 * module access bound to ParamBase.ModType.JG_DCSSU. Parameters play three roles: current
 * parameters queried from the unit, set parameters that send values to it, and per-eye display
 * parameters that hold copied values and react to other parameters through dependency callbacks.
 * SyncWithUnit re-reads the amplifier condition and, when needed, calls GetPAMVthDelay per eye,
 * which queries current parameters and copies the results into that eye's display parameters.
 * SetPAMVthDelay sends display values back out through the set parameters, and the enable state
 * and limits come from the SetSQA model and from this model's own condition, read by the fixed
 * model name "PAMSet_VthDelay".
 */
using System;
using Framework;
using Framework.Param;
using Framework.SqaAccess;

namespace ElleVan.Model
{
    /// <summary>
    /// All parameters are built and added in the constructor. The lambdas and static helpers look
    /// this model up through Models by the fixed name "PAMSet_VthDelay", not through this instance,
    /// so they see the model registered under that name whatever key was passed in.
    /// </summary>
    internal class Model_PAMSet_VthDelay : ModelBase
    {
        /// <summary>
        /// Picks which eye's key set the key-lookup overloads return; any value outside the three
        /// members makes those overloads throw NotSupportedException.
        /// </summary>
        public enum ED_PAMType { UPPER, MIDDLE, LOWER };

        /// <summary>
        /// Picks between the current-parameter keys used for queries and the set-parameter keys
        /// used for writes.
        /// </summary>
        private enum PARAM_SCPIType { GET_QUERY, SET_COMMAND };

        /// <summary>
        /// Set to true before each sync and set to false only when a sync finds that the unit's
        /// amplifier condition or data selection differs from the value held before the query.
        /// </summary>
        private bool m_IsConditionMatch;

        /// <summary>
        /// Callers can read this after SyncWithUnit to learn whether the amplifier selection
        /// changed on the unit during that sync.
        /// </summary>
        public bool IsConditionMatch { get { return m_IsConditionMatch; } }

        /// <summary>
        /// Registers every parameter in a fixed order; the eye display parameters refer to each
        /// other by key inside their callbacks, so a renamed key must be changed in every callback
        /// and key-lookup switch that names it.
        /// </summary>
        public Model_PAMSet_VthDelay(string key)
            : base(true, SyncType.GetWithoutReset_PreserveResult, key)
        {
            // Starts as matched so that callers reading IsConditionMatch before the first sync see
            // no mismatch.
            m_IsConditionMatch = true;

            #region PARAM_CURRENT_AmplifiersCond
            // Amplifier condition as last read from the unit. Item indices are 0 None, 1 SING, 2
            // DIF50, 3 DIF100, and the index strings "1", "2" and "3" are what the helpers below
            // compare against.
            ParamEnum nPAMCurrentAmplifiersCond = new ParamEnum("PAMCurrentAmplifiersCond", 0);
            // Disabled so that it only reports the value read back from the unit.
            nPAMCurrentAmplifiersCond.SetEnable(false);
            nPAMCurrentAmplifiersCond.AddItem("None", "NONE");
            // Hides the None entry (index 0) from selection lists; it still exists as item 0 and
            // is the default.
            nPAMCurrentAmplifiersCond.SetItemVisible(0, false);
            nPAMCurrentAmplifiersCond.AddItem("Single-Ended", "SING");
            nPAMCurrentAmplifiersCond.AddItem("Differential 50Ohm", "DIF50");
            nPAMCurrentAmplifiersCond.AddItem("Differential 100Ohm", "DIF100");
            // The query goes out with the DIRECT command type. The value itself comes back through
            // the INPUT_DATA_AMPLIFIERS module entry set up below.
            nPAMCurrentAmplifiersCond.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:DATA:INTerface");

            DirectModuleAccess_Int dmaPAMCurrentAmplifiersCond = new DirectModuleAccess_Int("INPUT_DATA_AMPLIFIERS");
            nPAMCurrentAmplifiersCond.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaPAMCurrentAmplifiersCond);
            this.Add(nPAMCurrentAmplifiersCond);
            #endregion

            #region PARAM_CURRENT_AmplifiersData
            // DATA/XDATA selection as read from the unit; item "0" is Data and "1" is XData, which
            // the threshold enable helpers test together with the condition.
            ParamEnum nPAMCurrentAmplifiersData = new ParamEnum("PAMCurrentAmplifiersData", 0);
            nPAMCurrentAmplifiersData.SetEnable(false);
            nPAMCurrentAmplifiersData.AddItem("Data", "DATA");
            nPAMCurrentAmplifiersData.AddItem("XData", "XDAT");
            nPAMCurrentAmplifiersData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:DATA:SINGle");
            // This value is queried only when the condition reads "1" (single-ended). In any other
            // state a query is skipped, so the value stays at whatever it held before, which
            // SyncWithUnit first resets to the default.
            nPAMCurrentAmplifiersData.SetScpiQueryCommandCondition((pb, me) => 
                {
                    ParamBase pAmplifiersCond = Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersCond");
                    return pAmplifiersCond.ToString() == "1" ? true : false; // Single-Ended 인지 판단
                });

            DirectModuleAccess_Int dmaPAMCurrentAmplifiersData = new DirectModuleAccess_Int("INPUT_DATA_AMPLIFIERS_DATA");
            nPAMCurrentAmplifiersData.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaPAMCurrentAmplifiersData);
            this.Add(nPAMCurrentAmplifiersData);
            #endregion

            #region PARAM_SET_AmplifiersDifferential
            // Differential mode used only while writing thresholds; SetPAMVthDelay drives it to
            // "1" before DATA writes and to "0" before XDATA writes.
            ParamEnum nPAMSetAmplifiersDifferential = new ParamEnum("PAMSetAmplifiersDifferential", 0);
            nPAMSetAmplifiersDifferential.SetEnable(false);
            nPAMSetAmplifiersDifferential.AddItem("Independent", "IND");
            nPAMSetAmplifiersDifferential.AddItem("Tracking", "TRAC");
            nPAMSetAmplifiersDifferential.AddItem("Alternate", "ALT");
            nPAMSetAmplifiersDifferential.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:DATA:DIFFerential");
            // The mode is sent only when the current condition is "2" or "3". For single-ended or
            // None the SetText calls in SetPAMVthDelay change the parameter without reaching the
            // unit.
            nPAMSetAmplifiersDifferential.SetScpiSetCommandCondition((pb, me) =>
            {
                ParamBase pAmplifiersCond = Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersCond");
                return pAmplifiersCond.ToString() == "2" || pAmplifiersCond.ToString() == "3" ? true : false; // Differential 50 or Differential 100 인지 판단
            });

            DirectModuleAccess_Int dmaPAMSetAmplifiersDifferential = new DirectModuleAccess_Int("INPUT_DATA_AMPLIFIERS_DIFFERENTIAL");
            nPAMSetAmplifiersDifferential.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaPAMSetAmplifiersDifferential);
            this.Add(nPAMSetAmplifiersDifferential);
            #endregion

            #region PARAM_CURRENT_ThresholdData
            // Common DATA threshold read from the unit. Default 0, with the bounds 3.300 and -3.5
            // that SetThresholdDifferentialLimit also uses as its outer range.
            ParamDouble dPAMCurrentThresholdData = new ParamDouble("PAMCurrentThresholdData", 0, 3.300, -3.5, 3, 0.001);
            dPAMCurrentThresholdData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:DATA:THReshold");
            // Adds the DATA argument to the threshold query so that the DATA value is selected
            // rather than XDATA.
            dPAMCurrentThresholdData.SetScpiQueryCommandArg("DATA");
            // Skips the query when the unit is single-ended with XData selected, because the DATA
            // threshold does not apply then.
            dPAMCurrentThresholdData.SetScpiQueryCommandCondition((pb, me) => { return GetCurrentThresholdDataEnable();});

            DirectModuleAccess_Real dmaPAMCurrentThresholdData = new DirectModuleAccess_Real("INPUT_DATA_DATATHRESHOLD", 3);
            dPAMCurrentThresholdData.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaPAMCurrentThresholdData);
            this.Add(dPAMCurrentThresholdData);
            #endregion

            #region PARAM_SET_ThresholdData
            // Common DATA threshold writer; it is used by SetPAMVthDelay when the modulation type
            // is not "1".
            ParamDouble dPAMSetThresholdData = new ParamDouble("PAMSetThresholdData", 0, 3.300, -3.5, 3, 0.001);
            dPAMSetThresholdData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:DATA:THReshold");
            // Builds the appended argument, e.g. a value of 0.25 becomes "DATA,0.25" after the
            // command header.
            dPAMSetThresholdData.SetScpiSetCommandArgFormat((x) => "DATA," + x.ToString());
            // Uses the same DATA enable rule as the query, so a write is skipped in the
            // single-ended XData case.
            dPAMSetThresholdData.SetScpiSetCommandCondition((pb, me) => { return GetCurrentThresholdDataEnable(); });

            DirectModuleAccess_Real dmaPAMSetThresholdData = new DirectModuleAccess_Real("INPUT_DATA_DATATHRESHOLD", 3);
            dPAMSetThresholdData.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaPAMSetThresholdData);
            this.Add(dPAMSetThresholdData);
            #endregion

            #region PARAM_UpperEyeThresholdData

            // Upper-eye DATA threshold display value; GetPAMVthDelay fills it and SetPAMVthDelay
            // reads it. It has no SCPI binding of its own.
            ParamDouble dPAMUpperEyeThresholdData = new Param.ParamPreserveDefaultNum("PAMUpperEyeThresholdData", 0, 3.300, -3.5, 3, 0.001);

            // Callback for changes to other parameters. m is the model name, k the key and t the
            // changed text. It returns true when this parameter's enable state or limits were
            // changed.
            dPAMUpperEyeThresholdData.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool bResult = false;

                // Only this upper DATA callback also reacts to SetSQA ModulationType. The other
                // eye callbacks react only to the two Cylatro keys and to the two amplifier
                // parameters.
                if (m == "SetSQA" && k == "CylatroMeasTypeSelect" ||
                    m == "SetSQA" && k == "CylatroAutoSearchOnOff" ||
                    m == "SetSQA" && k == "ModulationType" ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond") ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersData"))
                {
                    // Enabled only when manual mode applies (GetPAMManualEnable) and the DATA
                    // threshold applies to the current amplifier selection.
                    bool bNowEnable = GetPAMManualEnable() && GetCurrentThresholdDataEnable();

                    // Comparing first keeps the return value true only when the enable state
                    // actually changed.
                    if (pb.GetEnable() != bNowEnable)
                    {
                        pb.SetEnable(bNowEnable);

                        bResult = true;
                    }
                } 
            
                // Pairs this DATA threshold with the upper XDATA display value. When the condition
                // changes, the limits are recomputed from the partner's stored text. When the
                // partner changes, they are recomputed from its new text t.
                if (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond")
                {
                    // With a differential condition and a partner value of 1.200, the limits
                    // become 1.203 and 1.197. Otherwise they return to 3.300 and -3.500.
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, GetParam("PAMUpperEyeThresholdXData").ToString());
                }
                else if (m == "PAMSet_VthDelay" && k == "PAMUpperEyeThresholdXData")
                {
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, t);
                }
                // bResult combines both outcomes with |=, so a change to either the enable state
                // or the limits reports true.
                return bResult;
            });

            this.Add(dPAMUpperEyeThresholdData);
            #endregion  

            #region PARAM_MiddleEyeThresholdData

            // Middle-eye DATA display value. It works like the upper one but ignores
            // ModulationType changes, and its limits pair with PAMMiddleEyeThresholdXData.
            ParamDouble dPAMMiddleEyeThresholdData = new Param.ParamPreserveDefaultNum("PAMMiddleEyeThresholdData", 0, 3.300, -3.5, 3, 0.001);

            dPAMMiddleEyeThresholdData.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool bResult = false;

                if (m == "SetSQA" && k == "CylatroMeasTypeSelect" ||
                    m == "SetSQA" && k == "CylatroAutoSearchOnOff" ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond") ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersData"))
                {
                    bool bNowEnable = GetPAMManualEnable() && GetCurrentThresholdDataEnable();

                    if (pb.GetEnable() != bNowEnable)
                    {
                        pb.SetEnable(bNowEnable);

                        bResult = true;
                    }
                }

                if (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond")
                {
                    // Uses the middle XDATA value as the centre of the ±0.003 window when the
                    // condition is differential.
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, GetParam("PAMMiddleEyeThresholdXData").ToString());
                }
                else if (m == "PAMSet_VthDelay" && k == "PAMMiddleEyeThresholdXData")
                {
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, t);
                }
                return bResult;
            });

            this.Add(dPAMMiddleEyeThresholdData);
            #endregion

            #region PARAM_LowerEyeThresholdData

            // Lower-eye DATA display value; its limits pair with PAMLowerEyeThresholdXData.
            ParamDouble dPAMLowerEyeThresholdData = new Param.ParamPreserveDefaultNum("PAMLowerEyeThresholdData", 0, 3.300, -3.5, 3, 0.001);

            dPAMLowerEyeThresholdData.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool bResult = false;

                if (m == "SetSQA" && k == "CylatroMeasTypeSelect" ||
                    m == "SetSQA" && k == "CylatroAutoSearchOnOff" ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond") ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersData"))
                {
                    bool bNowEnable = GetPAMManualEnable() && GetCurrentThresholdDataEnable();

                    if (pb.GetEnable() != bNowEnable)
                    {
                        pb.SetEnable(bNowEnable);

                        bResult = true;
                    }
                }

                if (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond")
                {
                    // Uses the lower XDATA value as the centre of the ±0.003 window when the
                    // condition is differential.
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, GetParam("PAMLowerEyeThresholdXData").ToString());
                }
                else if (m == "PAMSet_VthDelay" && k == "PAMLowerEyeThresholdXData")
                {
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, t);
                }
                return bResult;
            });

            this.Add(dPAMLowerEyeThresholdData);
            #endregion  


            #region PARAM_CURRENT_ThresholdXData
            // Common XDATA threshold read from the unit with the XDATa query argument. It is
            // skipped when the unit is single-ended with Data selected.
            ParamDouble dPAMCurrentThresholdXData = new ParamDouble("PAMCurrentThresholdXData", 0, 3.300, -3.5, 3, 0.001);
            dPAMCurrentThresholdXData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:DATA:THReshold");
            dPAMCurrentThresholdXData.SetScpiQueryCommandArg("XDATa");
            dPAMCurrentThresholdXData.SetScpiQueryCommandCondition((pb, me) => { return GetCurrentThresholdXDataEnable(); });

            DirectModuleAccess_Real dmaPAMCurrentThresholdXData = new DirectModuleAccess_Real("INPUT_DATA_XDATATHRESHOLD", 3);
            dPAMCurrentThresholdXData.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaPAMCurrentThresholdXData);
            this.Add(dPAMCurrentThresholdXData);
            #endregion

            #region PARAM_SET_ThresholdXData
            // Common XDATA threshold writer; its appended argument has the form "XDATa,<value>".
            ParamDouble dPAMSetThresholdXData = new ParamDouble("PAMSetThresholdXData", 0, 3.300, -3.5, 3, 0.001);
            dPAMSetThresholdXData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:DATA:THReshold");
            dPAMSetThresholdXData.SetScpiSetCommandArgFormat((x) => "XDATa," + x.ToString());
            // Uses the same XDATA enable rule as the query, so a write is skipped in the
            // single-ended Data case.
            dPAMSetThresholdXData.SetScpiSetCommandCondition((pb, me) => { return GetCurrentThresholdXDataEnable(); });

            DirectModuleAccess_Real dmaPAMSetThresholdXData = new DirectModuleAccess_Real("INPUT_DATA_XDATATHRESHOLD", 3);
            dPAMSetThresholdXData.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaPAMSetThresholdXData);
            this.Add(dPAMSetThresholdXData);
            #endregion

            #region PARAM_UpperEyeThresholdXData

            // Upper-eye XDATA display value. It mirrors the DATA callback but uses the XDATA
            // enable rule, and its limits are centred on PAMUpperEyeThresholdData.
            ParamDouble dPAMUpperEyeThresholdXData = new Param.ParamPreserveDefaultNum("PAMUpperEyeThresholdXData", 0, 3.300, -3.5, 3, 0.001);

            dPAMUpperEyeThresholdXData.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool bResult = false;

                if (m == "SetSQA" && k == "CylatroMeasTypeSelect" ||
                    m == "SetSQA" && k == "CylatroAutoSearchOnOff" ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond") ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersData"))
                {
                    // XDATA entries follow GetCurrentThresholdXDataEnable, so with a single-ended
                    // condition exactly one of each DATA/XDATA pair is enabled.
                    bool bNowEnable = GetPAMManualEnable() && GetCurrentThresholdXDataEnable();

                    if (pb.GetEnable() != bNowEnable)
                    {
                        pb.SetEnable(bNowEnable);

                        bResult = true;
                    }
                }

                if (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond")
                {
                    // With a differential condition and an upper DATA value of -3.499, the limits
                    // become -3.496 and -3.502, and the minimum is clamped to -3.500.
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, GetParam("PAMUpperEyeThresholdData").ToString());
                }
                else if (m == "PAMSet_VthDelay" && k == "PAMUpperEyeThresholdData")
                {
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, t);
                }
                return bResult;
            });

            this.Add(dPAMUpperEyeThresholdXData);
            #endregion  

            #region PARAM_MiddleEyeThresholdXData

            // Middle-eye XDATA display value, centred on PAMMiddleEyeThresholdData when
            // differential.
            ParamDouble dPAMMiddleEyeThresholdXData = new Param.ParamPreserveDefaultNum("PAMMiddleEyeThresholdXData", 0, 3.300, -3.5, 3, 0.001);

            dPAMMiddleEyeThresholdXData.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool bResult = false;

                if (m == "SetSQA" && k == "CylatroMeasTypeSelect" ||
                    m == "SetSQA" && k == "CylatroAutoSearchOnOff" ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond") ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersData"))
                {
                    bool bNowEnable = GetPAMManualEnable() && GetCurrentThresholdXDataEnable();

                    if (pb.GetEnable() != bNowEnable)
                    {
                        pb.SetEnable(bNowEnable);

                        bResult = true;
                    }
                }

                if (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond")
                {
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, GetParam("PAMMiddleEyeThresholdData").ToString());
                }
                else if (m == "PAMSet_VthDelay" && k == "PAMMiddleEyeThresholdData")
                {
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, t);
                }
                return bResult;
            });

            this.Add(dPAMMiddleEyeThresholdXData);
            #endregion

            #region PARAM_LowerEyeThresholdXData

            // Lower-eye XDATA display value, centred on PAMLowerEyeThresholdData when
            // differential.
            ParamDouble dPAMLowerEyeThresholdXData = new Param.ParamPreserveDefaultNum("PAMLowerEyeThresholdXData", 0, 3.300, -3.5, 3, 0.001);

            dPAMLowerEyeThresholdXData.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool bResult = false;

                if (m == "SetSQA" && k == "CylatroMeasTypeSelect" ||
                    m == "SetSQA" && k == "CylatroAutoSearchOnOff" ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond") ||
                    (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersData"))
                {
                    bool bNowEnable = GetPAMManualEnable() && GetCurrentThresholdXDataEnable();

                    if (pb.GetEnable() != bNowEnable)
                    {
                        pb.SetEnable(bNowEnable);

                        bResult = true;
                    }
                }

                if (m == "PAMSet_VthDelay" && k == "PAMCurrentAmplifiersCond")
                {
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, GetParam("PAMLowerEyeThresholdData").ToString());
                }
                else if (m == "PAMSet_VthDelay" && k == "PAMLowerEyeThresholdData")
                {
                    bResult |= SetThresholdDifferentialLimit((ParamNum)pb, t);
                }
                return bResult;
            });

            this.Add(dPAMLowerEyeThresholdXData);
            #endregion  
            
            #region PARAM_UPPER_EYE_DATA_THRESHOLD
            // Per-eye current DATA threshold for the upper eye. GetPAMVthDelay queries it in place
            // of the common one when the modulation type is "1".
            ParamDouble dPAMCurrentUpperEyeThresholdData = new ParamDouble("PAMCurrentUpperEyeThresholdData", 0, 3.300, -3.5, 3, 0.001);
            dPAMCurrentUpperEyeThresholdData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:UPPer:THReshold");
            dPAMCurrentUpperEyeThresholdData.SetScpiQueryCommandArg("DATA");
            // Each per-eye query uses the same enable rule as the common DATA and XDATA queries,
            // so the same amplifier selection skips the same parameters.
            dPAMCurrentUpperEyeThresholdData.SetScpiQueryCommandCondition((pb, me) => GetCurrentThresholdDataEnable());

            DirectModuleAccess_Real dmaUpperEyeThresholdData = new DirectModuleAccess_Real("INPUT_UPPER_EYE_DATA_THRESHOLD", 3);
            dPAMCurrentUpperEyeThresholdData.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaUpperEyeThresholdData);

            this.Add(dPAMCurrentUpperEyeThresholdData);
            #endregion

            #region PARAM_SET_UPPER_EYE_DATA_THRESHOLD
            // Per-eye DATA writer for the upper eye; it is used by SetPAMVthDelay when the
            // modulation type is "1".
            ParamDouble dPAMSetUpperEyeThresholdData = new ParamDouble("PAMSetUpperEyeThresholdData", 0, 3.300, -3.5, 3, 0.001);
            dPAMSetUpperEyeThresholdData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:UPPer:THReshold");
            dPAMSetUpperEyeThresholdData.SetScpiSetCommandArgFormat((x) => "DATA," + x.ToString());
            dPAMSetUpperEyeThresholdData.SetScpiSetCommandCondition((pb, me) => GetCurrentThresholdDataEnable());

            DirectModuleAccess_Real dmaSetUpperEyeThresholdData = new DirectModuleAccess_Real("INPUT_UPPER_EYE_DATA_THRESHOLD", 3);
            dPAMSetUpperEyeThresholdData.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaSetUpperEyeThresholdData);
            this.Add(dPAMSetUpperEyeThresholdData);
            #endregion

            #region PARAM_MIDDLE_EYE_DATA_THRESHOLD
            // Middle-eye counterpart of the per-eye current DATA threshold.
            ParamDouble dPAMCurrentMiddleEyeThresholdData = new ParamDouble("PAMCurrentMiddleEyeThresholdData", 0, 3.300, -3.5, 3, 0.001);
            dPAMCurrentMiddleEyeThresholdData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:MIDDle:THReshold");
            dPAMCurrentMiddleEyeThresholdData.SetScpiQueryCommandArg("DATA");
            dPAMCurrentMiddleEyeThresholdData.SetScpiQueryCommandCondition((pb, me) => GetCurrentThresholdDataEnable());

            DirectModuleAccess_Real dmaMiddleEyeThresholdData = new DirectModuleAccess_Real("INPUT_MIDDLE_EYE_DATA_THRESHOLD", 3);
            dPAMCurrentMiddleEyeThresholdData.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaMiddleEyeThresholdData);

            this.Add(dPAMCurrentMiddleEyeThresholdData);
            #endregion

            #region PARAM_SET_MIDDLE_EYE_DATA_THRESHOLD
            // Middle-eye per-eye DATA writer.
            ParamDouble dPAMSetMiddleEyeThresholdData = new ParamDouble("PAMSetMiddleEyeThresholdData", 0, 3.300, -3.5, 3, 0.001);
            dPAMSetMiddleEyeThresholdData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:MIDDle:THReshold");
            dPAMSetMiddleEyeThresholdData.SetScpiSetCommandArgFormat((x) => "DATA," + x.ToString());
            dPAMSetMiddleEyeThresholdData.SetScpiSetCommandCondition((pb, me) => GetCurrentThresholdDataEnable());

            DirectModuleAccess_Real dmaSetMiddleEyeThresholdData = new DirectModuleAccess_Real("INPUT_MIDDLE_EYE_DATA_THRESHOLD", 3);
            dPAMSetMiddleEyeThresholdData.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaSetMiddleEyeThresholdData);
            this.Add(dPAMSetMiddleEyeThresholdData);
            #endregion

            #region PARAM_LOWER_EYE_DATA_THRESHOLD
            // Lower-eye counterpart of the per-eye current DATA threshold.
            ParamDouble dPAMCurrentLowerEyeThresholdData = new ParamDouble("PAMCurrentLowerEyeThresholdData", 0, 3.300, -3.5, 3, 0.001);
            dPAMCurrentLowerEyeThresholdData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:LOWer:THReshold");
            dPAMCurrentLowerEyeThresholdData.SetScpiQueryCommandArg("DATA");
            dPAMCurrentLowerEyeThresholdData.SetScpiQueryCommandCondition((pb, me) => GetCurrentThresholdDataEnable());

            DirectModuleAccess_Real dmaLowerEyeThresholdData = new DirectModuleAccess_Real("INPUT_LOWER_EYE_DATA_THRESHOLD", 3);
            dPAMCurrentLowerEyeThresholdData.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaLowerEyeThresholdData);

            this.Add(dPAMCurrentLowerEyeThresholdData);
            #endregion

            #region PARAM_SET_LOWER_EYE_DATA_THRESHOLD
            // Lower-eye per-eye DATA writer.
            ParamDouble dPAMSetLowerEyeThresholdData = new ParamDouble("PAMSetLowerEyeThresholdData", 0, 3.300, -3.5, 3, 0.001);
            dPAMSetLowerEyeThresholdData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:LOWer:THReshold");
            dPAMSetLowerEyeThresholdData.SetScpiSetCommandArgFormat((x) => "DATA," + x.ToString());
            dPAMSetLowerEyeThresholdData.SetScpiSetCommandCondition((pb, me) => GetCurrentThresholdDataEnable());

            DirectModuleAccess_Real dmaSetLowerEyeThresholdData = new DirectModuleAccess_Real("INPUT_LOWER_EYE_DATA_THRESHOLD", 3);
            dPAMSetLowerEyeThresholdData.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaSetLowerEyeThresholdData);
            this.Add(dPAMSetLowerEyeThresholdData);
            #endregion

            #region PARAM_UPPER_EYE_XDATA_THRESHOLD
            // Per-eye current XDATA threshold for the upper eye, selected by the XDATa query
            // argument.
            ParamDouble dPAMCurrentUpperEyeThresholdXData = new ParamDouble("PAMCurrentUpperEyeThresholdXData", 0, 3.300, -3.5, 3, 0.001);
            dPAMCurrentUpperEyeThresholdXData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:UPPer:THReshold");
            dPAMCurrentUpperEyeThresholdXData.SetScpiQueryCommandArg("XDATa");
            dPAMCurrentUpperEyeThresholdXData.SetScpiQueryCommandCondition((pb, me) => GetCurrentThresholdXDataEnable());

            DirectModuleAccess_Real dmaUpperEyeThresholdXData = new DirectModuleAccess_Real("INPUT_UPPER_EYE_XDATA_THRESHOLD", 3);
            dPAMCurrentUpperEyeThresholdXData.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaUpperEyeThresholdXData);

            this.Add(dPAMCurrentUpperEyeThresholdXData);
            #endregion

            #region PARAM_SET_UPPER_EYE_XDATA_THRESHOLD
            // Upper-eye per-eye XDATA writer; its appended argument has the form "XDATa,<value>".
            ParamDouble dPAMSetUpperEyeThresholdXData = new ParamDouble("PAMSetUpperEyeThresholdXData", 0, 3.300, -3.5, 3, 0.001);
            dPAMSetUpperEyeThresholdXData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:UPPer:THReshold");
            dPAMSetUpperEyeThresholdXData.SetScpiSetCommandArgFormat((x) => "XDATa," + x.ToString());
            dPAMSetUpperEyeThresholdXData.SetScpiSetCommandCondition((pb, me) => GetCurrentThresholdXDataEnable());

            DirectModuleAccess_Real dmaSetUpperEyeThresholdXData = new DirectModuleAccess_Real("INPUT_UPPER_EYE_XDATA_THRESHOLD", 3);
            dPAMSetUpperEyeThresholdXData.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaSetUpperEyeThresholdXData);
            this.Add(dPAMSetUpperEyeThresholdXData);
            #endregion

            #region PARAM_MIDDLE_EYE_XDATA_THRESHOLD
            // Middle-eye per-eye current XDATA threshold.
            ParamDouble dPAMCurrentMiddleEyeThresholdXData = new ParamDouble("PAMCurrentMiddleEyeThresholdXData", 0, 3.300, -3.5, 3, 0.001);
            dPAMCurrentMiddleEyeThresholdXData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:MIDDle:THReshold");
            dPAMCurrentMiddleEyeThresholdXData.SetScpiQueryCommandArg("XDATa");
            dPAMCurrentMiddleEyeThresholdXData.SetScpiQueryCommandCondition((pb, me) => GetCurrentThresholdXDataEnable());

            DirectModuleAccess_Real dmaMiddleEyeThresholdXData = new DirectModuleAccess_Real("INPUT_MIDDLE_EYE_XDATA_THRESHOLD", 3);
            dPAMCurrentMiddleEyeThresholdXData.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaMiddleEyeThresholdXData);

            this.Add(dPAMCurrentMiddleEyeThresholdXData);
            #endregion

            #region PARAM_SET_MIDDLE_EYE_XDATA_THRESHOLD
            // Middle-eye per-eye XDATA writer.
            ParamDouble dPAMSetMiddleEyeThresholdXData = new ParamDouble("PAMSetMiddleEyeThresholdXData", 0, 3.300, -3.5, 3, 0.001);
            dPAMSetMiddleEyeThresholdXData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:MIDDle:THReshold");
            dPAMSetMiddleEyeThresholdXData.SetScpiSetCommandArgFormat((x) => "XDATa," + x.ToString());
            dPAMSetMiddleEyeThresholdXData.SetScpiSetCommandCondition((pb, me) => GetCurrentThresholdXDataEnable());

            DirectModuleAccess_Real dmaSetMiddleEyeThresholdXData = new DirectModuleAccess_Real("INPUT_MIDDLE_EYE_XDATA_THRESHOLD", 3);
            dPAMSetMiddleEyeThresholdXData.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaSetMiddleEyeThresholdXData);
            this.Add(dPAMSetMiddleEyeThresholdXData);
            #endregion

            #region PARAM_LOWER_EYE_XDATA_THRESHOLD
            // Lower-eye per-eye current XDATA threshold.
            ParamDouble dPAMCurrentLowerEyeThresholdXData = new ParamDouble("PAMCurrentLowerEyeThresholdXData", 0.000, 3.300, -3.5, 3, 0.001);
            dPAMCurrentLowerEyeThresholdXData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:LOWer:THReshold");
            dPAMCurrentLowerEyeThresholdXData.SetScpiQueryCommandArg("XDATa");
            dPAMCurrentLowerEyeThresholdXData.SetScpiQueryCommandCondition((pb, me) => GetCurrentThresholdXDataEnable());

            DirectModuleAccess_Real dmaLowerEyeThresholdXData = new DirectModuleAccess_Real("INPUT_LOWER_EYE_XDATA_THRESHOLD", 3);
            dPAMCurrentLowerEyeThresholdXData.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaLowerEyeThresholdXData);

            this.Add(dPAMCurrentLowerEyeThresholdXData);
            #endregion

            #region PARAM_SET_LOWER_EYE_XDATA_THRESHOLD
            // Lower-eye per-eye XDATA writer.
            ParamDouble dPAMSetLowerEyeThresholdXData = new ParamDouble("PAMSetLowerEyeThresholdXData", 0, 3.300, -3.5, 3, 0.001);
            dPAMSetLowerEyeThresholdXData.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:PAM4:LOWer:THReshold");
            dPAMSetLowerEyeThresholdXData.SetScpiSetCommandArgFormat((x) => "XDATa," + x.ToString());
            dPAMSetLowerEyeThresholdXData.SetScpiSetCommandCondition((pb, me) => GetCurrentThresholdXDataEnable());

            DirectModuleAccess_Real dmaSetLowerEyeThresholdXData = new DirectModuleAccess_Real("INPUT_LOWER_EYE_XDATA_THRESHOLD", 3);
            dPAMSetLowerEyeThresholdXData.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaSetLowerEyeThresholdXData);
            this.Add(dPAMSetLowerEyeThresholdXData);
            #endregion

            #region PARAM_CURRENT_CLOCK_DELAY
            // Clock delay read from the unit with the UI query argument. The value passes through
            // an integer module entry, and GetPAMVthDelay reads this key for every modulation
            // type.
            ParamDouble dPAMCurrentClockDelaymUI = new ParamDouble("PAMCurrentClockDelaymUI", 0, 1000, -1000, 0, 2);
            dPAMCurrentClockDelaymUI.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.JG_DCSSU, ":INPut:CLOCk:DELay");
            dPAMCurrentClockDelaymUI.SetScpiQueryCommandArg("UI");

            DirectModuleAccess_Int dmaPAMCurrentClockDelaymUI = new DirectModuleAccess_Int("INPUT_CLOCK_CLOCKPHASE_UI");
            dPAMCurrentClockDelaymUI.SetDirectModuleQuery(ParamBase.ModType.JG_DCSSU, dmaPAMCurrentClockDelaymUI);
            this.Add(dPAMCurrentClockDelaymUI);
            #endregion

            #region PARAM_SET_CLOCK_DELAY
            // Clock delay writer; SetPAMVthDelay uses it for every eye and modulation type.
            ParamDouble dPAMSetClockDelaymUI = new ParamDouble("PAMSetClockDelaymUI", 0, 1000, -1000, 0, 2);
            dPAMSetClockDelaymUI.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:CLOCk:DELay");
            // The value comes before the unit in the argument, e.g. 250 becomes "250,UI".
            dPAMSetClockDelaymUI.SetScpiSetCommandArgFormat((x) => x.ToString() + ",UI");

            DirectModuleAccess_Int dmaPAMSetClockDelaymUI = new DirectModuleAccess_Int("INPUT_CLOCK_CLOCKPHASE_UI");
            dPAMSetClockDelaymUI.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaPAMSetClockDelaymUI);
            this.Add(dPAMSetClockDelaymUI);
            #endregion


            #region PARAM_SET_CLOCK_DELAY_RELATIVE
            // Relative clock delay switch with items OFF "0" and ON "1". SetPAMVthDelay sets it to
            // "0" before each delay write.
            ParamEnum nPAMSetClockDelayRelative = new ParamEnum("PAMSetClockDelayRelative", 0);
            nPAMSetClockDelayRelative.AddItem("OFF", "0");
            nPAMSetClockDelayRelative.AddItem("ON", "1");
            nPAMSetClockDelayRelative.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.APPEND, ParamBase.ModType.JG_DCSSU, ":INPut:CLOCk:RELative");
            

            DirectModuleAccess_Int dmaPAMSetClockDelayRelative = new DirectModuleAccess_Int("INPUT_CLOCK_RELATIVE");
            nPAMSetClockDelayRelative.SetDirectModuleSet(ParamBase.ModType.JG_DCSSU, dmaPAMSetClockDelayRelative);
            this.Add(nPAMSetClockDelayRelative);
            #endregion

            #region PARAM_UpperEyeClockDelay
            // Upper-eye clock delay display value. Unlike the threshold entries, its enable
            // depends only on the manual-mode rule and it has no limit pairing.
            ParamDouble dPAMUpperEyeClockDelaymUI = new ParamDouble("PAMUpperEyeClockDelaymUI", 0, 1000, -1000, 0, 2);

            dPAMUpperEyeClockDelaymUI.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Reacts only to the two SetSQA Cylatro keys; amplifier changes do not affect
                // clock delay entries.
                if (m == "SetSQA" && k == "CylatroMeasTypeSelect" ||
                    m == "SetSQA" && k == "CylatroAutoSearchOnOff")
                {
                    bool bNowEnable = GetPAMManualEnable(); 
                    
                    if (pb.GetEnable() != bNowEnable)
                    {
                        pb.SetEnable(bNowEnable);
                        
                        // Returns true only when the enable state actually flipped, so an
                        // unchanged state reports no change.
                        return true;
                    }
                }
                return false;
            });

            this.Add(dPAMUpperEyeClockDelaymUI);
            #endregion  

            #region PARAM_MiddleEyeClockDelay
            // Middle-eye clock delay display value with the same enable rule.
            ParamDouble dPAMMiddleEyeClockDelaymUI = new ParamDouble("PAMMiddleEyeClockDelaymUI", 0, 1000, -1000, 0, 2);

            dPAMMiddleEyeClockDelaymUI.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "SetSQA" && k == "CylatroMeasTypeSelect" ||
                    m == "SetSQA" && k == "CylatroAutoSearchOnOff")
                {
                    bool bNowEnable = GetPAMManualEnable();

                    if (pb.GetEnable() != bNowEnable)
                    {
                        pb.SetEnable(bNowEnable);

                        return true;
                    }
                }
                return false;
            });

            this.Add(dPAMMiddleEyeClockDelaymUI);
            #endregion

            #region PARAM_LowerEyeClockDelay
            // Lower-eye clock delay display value with the same enable rule.
            ParamDouble dPAMLowerEyeClockDelaymUI = new ParamDouble("PAMLowerEyeClockDelaymUI", 0, 1000, -1000, 0, 2);

            dPAMLowerEyeClockDelaymUI.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "SetSQA" && k == "CylatroMeasTypeSelect" ||
                    m == "SetSQA" && k == "CylatroAutoSearchOnOff")
                {
                    bool bNowEnable = GetPAMManualEnable();

                    if (pb.GetEnable() != bNowEnable)
                    {
                        pb.SetEnable(bNowEnable);

                        return true;
                    }
                }
                return false;
            });

            this.Add(dPAMLowerEyeClockDelaymUI);
            #endregion
        }

        /// <summary>
        /// Returns true only when SetSQA CylatroMeasTypeSelect is not "0" and
        /// CylatroAutoSearchOnOff is "0". For example, with "1" and "0" the result is true, and
        /// with "1" and "1" it is false.
        /// </summary>
        private static bool GetPAMManualEnable()
        {
            if (Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect").ToString() == "0")
            {
                return false;
            }

            if (Models.GetParamEnum("SetSQA", "CylatroAutoSearchOnOff").ToString() != "0")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false only for condition "1" (single-ended) with data selection "1" (XData).
        /// Differential or None conditions keep the DATA threshold enabled whatever the data
        /// selection is.
        /// </summary>
        private static bool GetCurrentThresholdDataEnable()
        {
            if (Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersCond").ToString() == "1" &&
                Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersData").ToString() == "1")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false only for condition "1" (single-ended) with data selection "0" (Data).
        /// Together with the DATA rule, single-ended leaves exactly one of the two thresholds
        /// enabled.
        /// </summary>
        private static bool GetCurrentThresholdXDataEnable()
        {
            if (Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersCond").ToString() == "1" &&
                Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersData").ToString() == "0")
            {
                return false;
            }

            return true;
        }

        /*
         * @Function Name : SetThresholdDifferentialLimit
         * @Description : Differential 인 경우, Upper와 Lower Limit 값을 변경하는 함수
         * @Param param - Max, Min값을 변경할 param
         * @Param vth - 현재(CYLATRO)의 threshold
         */
        private static bool SetThresholdDifferentialLimit(ParamNum param, string vth)
        {
            decimal max = 0.0m;
            decimal min = 0.0m;

            // Null inputs leave the limits untouched and report no change.
            if (param == null || vth == null)
            {
                return false;
            }

            decimal nVth;
            // A text that cannot be parsed as a decimal under the current culture also leaves the
            // limits as they are.
            if (!decimal.TryParse(vth, out nVth))
            {
                return false;
            }

            // Reads the condition from the model registered under "PAMSet_VthDelay", so the result
            // depends on that model's current condition value.
            string PAMAmplifiersCondParam = Models.GetParamEnum("PAMSet_VthDelay", "PAMCurrentAmplifiersCond").ToString();

            if (PAMAmplifiersCondParam == "2" || PAMAmplifiersCondParam == "3") // DIF100, DIF50
            {
                // Decimal arithmetic keeps the ±0.003 step exact. For example, vth "3.299" gives
                // max 3.302, which is then clamped to 3.300, and min 3.296.
                max = nVth + 0.003m;
                min = nVth - 0.003m;
                
                //max, min 설정 범위 3.3 ~ -3.5
                if (max > 3.300m)
                {
                    max = 3.300m;
                }

                if (min < -3.500m)
                {
                    min = -3.500m;
                }
            }

            else
            {
                // A non-differential condition (None or single-ended) restores the full range of
                // 3.300 to -3.500.
                max = 3.300m;
                min = -3.500m;
            }

            bool bResult = false;
            // The limits are converted to double only after the decimal arithmetic, so they are
            // compared with the ParamNum's double bounds.
            double dMax = (double)max;
            double dMin = (double)min;

            // Each bound is written only when it differs, so repeated calls with the same input
            // return false.
            if (param.GetMax() != dMax) 
            {
                param.SetMax(dMax);
                bResult = true;
            }

            if (param.GetMin() != dMin)
            {
                param.SetMin(dMin);
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Re-reads the amplifier selection from the unit and then, if needed, refreshes all three
        /// eyes. Nothing is queried unless PAMSet reports PAM enabled or the modulation type is
        /// "1".
        /// </summary>
        public override void SyncWithUnit()
        {
            // Resets the match flag first, so an early return leaves IsConditionMatch true.
            m_IsConditionMatch = true;

            // The modulation type "1" selects the per-eye keys in GetPAMVthDelay (the existing
            // comment there marks 1 as PAM4).
            bool bModulationType = Models.GetParamEnum("SetSQA", "ModulationType").ToString() == "1";
            // The cast assumes the model registered as "PAMSet" is a Model_PAMSet; any other type
            // throws InvalidCastException here.
            Model_PAMSet PAMSet = (Model_PAMSet)Models.GetModel("PAMSet");
            bool bPamEnable = PAMSet.PAMEnable;

            if (bPamEnable == false && bModulationType == false)
                return;

            #region CONDITION
            // The texts are captured before resetting so that they can be compared with what the
            // unit reports.
            string strCondition = GetParam("PAMCurrentAmplifiersCond").ToString();
            string strAmplifiers = GetParam("PAMCurrentAmplifiersData").ToString();
            // Resetting to the default before querying means a skipped query leaves the default
            // rather than the old value. For example, Data stays at the default whenever the
            // condition read back is not "1".
            GetParam("PAMCurrentAmplifiersCond").SetDefault();
            GetParam("PAMCurrentAmplifiersData").SetDefault();

            // The condition is queried first because the data-selection query condition reads the
            // condition that was just received.
            SendScpiQueryCommand("PAMCurrentAmplifiersCond", 30000);
            SendScpiQueryCommand("PAMCurrentAmplifiersData", 30000);

            // Both the condition and the data selection must match their earlier text. For
            // example, a change from "1" to "2" sets the flag to false.
            m_IsConditionMatch = strCondition == GetParam("PAMCurrentAmplifiersCond").ToString() && strAmplifiers == GetParam("PAMCurrentAmplifiersData").ToString();

            // On a mismatch all three eyes are re-read whatever the modulation type is, and the
            // method returns.
            if (m_IsConditionMatch == false)
            {
                GetPAMVthDelay(ED_PAMType.UPPER);
                GetPAMVthDelay(ED_PAMType.MIDDLE);
                GetPAMVthDelay(ED_PAMType.LOWER);
                return;
            }
            #endregion

            // When the selection is unchanged, the eyes are refreshed only for modulation type
            // "1". With PAM enabled under another type, only the condition is re-read.
            if (bModulationType == true)
            {
                GetPAMVthDelay(ED_PAMType.UPPER);
                GetPAMVthDelay(ED_PAMType.MIDDLE);
                GetPAMVthDelay(ED_PAMType.LOWER);
            }
        }

        /// <summary>
        /// Runs a normal sync and then tells the controller registered as "PAMSet_VthDelay" to
        /// refresh after a settings load, using the False_False update option.
        /// </summary>
        public override void SyncWithAdjustedUnit()
        {
            SyncWithUnit();
            Conts.GetCont("PAMSet_VthDelay").AfterLoadSettingFile(ContBase.UPDATE_ALLPARAMS_EVENT.False_False);

        }

        /// <summary>
        /// Returns the common current or set keys for DATA, XDATA and clock delay, and throws
        /// NotSupportedException for any other PARAM_SCPIType value.
        /// </summary>
        private void GetPAMVthDelayParamKey(PARAM_SCPIType scpitype, out string datakey, out string xdatakey, out string delaykey)
        {
            switch (scpitype)
            {
                case PARAM_SCPIType.GET_QUERY:
                    {
                        datakey = "PAMCurrentThresholdData";
                        xdatakey = "PAMCurrentThresholdXData";
                        delaykey = "PAMCurrentClockDelaymUI";
                    }
                    break;
                case PARAM_SCPIType.SET_COMMAND:
                    {
                        datakey = "PAMSetThresholdData";
                        xdatakey = "PAMSetThresholdXData";
                        delaykey = "PAMSetClockDelaymUI";
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns per-eye DATA/XDATA keys for the given role and eye. delaykey is fixed to
        /// PAMCurrentClockDelaymUI in both roles.
        /// </summary>
        private void GetPAMVthDelayParamKey(PARAM_SCPIType scpitype, ED_PAMType pamtype, out string datakey, out string xdatakey, out string delaykey)
        {
            // Assigned before the switch so that the out parameter is definitely set on every path
            // that does not throw.
            delaykey = "PAMCurrentClockDelaymUI";

            switch (scpitype)
            {
                case PARAM_SCPIType.GET_QUERY:
                    {
                        switch (pamtype)
                        {
                            case ED_PAMType.UPPER:
                                datakey = "PAMCurrentUpperEyeThresholdData";
                                xdatakey = "PAMCurrentUpperEyeThresholdXData";
                                break;
                            case ED_PAMType.MIDDLE:
                                datakey = "PAMCurrentMiddleEyeThresholdData";
                                xdatakey = "PAMCurrentMiddleEyeThresholdXData";
                                break;
                            case ED_PAMType.LOWER:
                                datakey = "PAMCurrentLowerEyeThresholdData";
                                xdatakey = "PAMCurrentLowerEyeThresholdXData";
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                    }
                    break;
                case PARAM_SCPIType.SET_COMMAND:
                    {
                        switch (pamtype)
                        {
                            case ED_PAMType.UPPER:
                                datakey = "PAMSetUpperEyeThresholdData";
                                xdatakey = "PAMSetUpperEyeThresholdXData";
                                break;
                            case ED_PAMType.MIDDLE:
                                datakey = "PAMSetMiddleEyeThresholdData";
                                xdatakey = "PAMSetMiddleEyeThresholdXData";
                                break;
                            case ED_PAMType.LOWER:
                                datakey = "PAMSetLowerEyeThresholdData";
                                xdatakey = "PAMSetLowerEyeThresholdXData";
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Maps an eye to its three display keys. These are the targets in GetPAMVthDelay and the
        /// sources in SetPAMVthDelay.
        /// </summary>
        private void GetPAMVthDelayParamKey(ED_PAMType pamtype, out string datakey, out string xdatakey, out string delaykey)
        {
            switch (pamtype)
            {
                case ED_PAMType.UPPER:
                    datakey = "PAMUpperEyeThresholdData";
                    xdatakey = "PAMUpperEyeThresholdXData";
                    delaykey = "PAMUpperEyeClockDelaymUI";
                    break;
                case ED_PAMType.MIDDLE:
                    datakey = "PAMMiddleEyeThresholdData";
                    xdatakey = "PAMMiddleEyeThresholdXData";
                    delaykey = "PAMMiddleEyeClockDelaymUI";
                    break;
                case ED_PAMType.LOWER:
                    datakey = "PAMLowerEyeThresholdData";
                    xdatakey = "PAMLowerEyeThresholdXData";
                    delaykey = "PAMLowerEyeClockDelaymUI";
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Queries DATA, XDATA and clock delay and copies them into the given eye's display
        /// parameters. It returns false only when a ScpiCommandException is thrown;
        /// NotSupportedException from the key lookup is not caught.
        /// </summary>
        public bool GetPAMVthDelay(ED_PAMType pamtype)
        {
            try
            {
                /* 받아온 파라미터에 따라 Model 및 파라미터 설정 
                 * 0 이 NRZ
                 * 1 은 PAM4
                 */
                string datakey;
                string xdatakey;
                string delaykey;

                // Modulation type "1" queries the per-eye current keys, while any other type
                // queries the common current keys. The delay key is PAMCurrentClockDelaymUI either
                // way.
                if (Models.GetParamEnum("SetSQA", "ModulationType").ToString() == "1")
                {
                    GetPAMVthDelayParamKey(PARAM_SCPIType.GET_QUERY, pamtype, out datakey, out xdatakey, out delaykey);
                }
                else
                {
                    GetPAMVthDelayParamKey(PARAM_SCPIType.GET_QUERY, out datakey, out xdatakey, out delaykey);
                }

                // Each value is reset to its default before its query, so a query skipped by its
                // enable condition yields the default. For example, the single-ended XData case
                // reads 0 for DATA.
                GetParamNum(datakey).SetDefault();
                SendScpiQueryCommand(datakey, 30000);
                double dData = GetParamNum(datakey).GetValue();

                GetParamNum(xdatakey).SetDefault();
                SendScpiQueryCommand(xdatakey, 30000);
                double dXData = GetParamNum(xdatakey).GetValue();
                
                // CYLATRO 측 Query를 만드는 관계로 Skew 단위의 query는 설정을 원하지 않으니 Default 값으로 설정 방법을 사용
                GetParamNum(delaykey).SetDefault();
                // Each query passes 30000 as its second argument, the same value SyncWithUnit
                // passes.
                SendScpiQueryCommand(delaykey, 30000);
                double dDelay = GetParamNum(delaykey).GetValue();

                // m_Current 와 PAM Eye 별로의 Threshold 값을 update 하는 관계로 해당 값들을 저장해 놓고, 값을 변경한 뒤 다시 설정하는 방법을 사용함
                ParamEnum pConditionCurrent = GetParamEnum("PAMCurrentAmplifiersCond");
                // The condition text is kept so it can be restored after the copy.
                string strCondition = pConditionCurrent.ToString();
                // While the condition sits at its default (None), any
                // SetThresholdDifferentialLimit call made during the writes below computes the
                // full 3.300 to -3.500 range instead of a ±0.003 window.
                pConditionCurrent.SetDefault();

                // Reuses the same out variables, now pointing at the eye's display keys for the
                // copied values.
                GetPAMVthDelayParamKey(pamtype, out datakey, out xdatakey, out delaykey);
                GetParamNum(datakey).SetValue(dData);
                GetParamNum(xdatakey).SetValue(dXData);
                GetParamNum(delaykey).SetValue(dDelay);

                // Restores the saved condition with SetText, so the condition is back at its read
                // value once the copy is complete.
                pConditionCurrent.SetText(strCondition);

                return true;
            }
            catch (Framework.Remotes.ScpiCommandException)
            {
                // A SCPI failure at any step returns false. Values already copied or reset before
                // the failure stay as they are.
                return false;
            }
        }

        /// <summary>
        /// Writes one eye's display values to the unit through the common or per-eye set
        /// parameters. It returns false if a SCPI command fails.
        /// </summary>
        public bool SetPAMVthDelay(ED_PAMType pamtype)
        {
            // Keys are resolved first and all three display values are read before any write, so
            // the later writes cannot change the values being sent.
            try
            {
                string outputDataKey;
                string outputXdataKey;
                string outputDelayKey;
                // The display keys of the chosen eye supply DATA, XDATA and the delay that are
                // sent out.
                GetPAMVthDelayParamKey(pamtype, out outputDataKey, out outputXdataKey, out outputDelayKey);
                double dData = GetParamNum(outputDataKey).GetValue();
                double dXData = GetParamNum(outputXdataKey).GetValue();
                double dDelay = GetParamNum(outputDelayKey).GetValue();

                string srcDataKey;
                string srcXdataKey;
                string srcDelayKey;
                // The common set keys are used, except that modulation type "1" writes DATA/XDATA
                // through the per-eye commands. The delay always uses the common set command.
                GetPAMVthDelayParamKey(PARAM_SCPIType.SET_COMMAND, out srcDataKey, out srcXdataKey, out srcDelayKey);
                // With modulation type "1" only the DATA/XDATA targets switch to the per-eye
                // writers. The per-eye delay key returned here is not used, and the delay still
                // goes through PAMSetClockDelaymUI.
                if (Models.GetParamEnum("SetSQA", "ModulationType").ToString() == "1")
                {
                    string eyeDelayKey;
                    GetPAMVthDelayParamKey(PARAM_SCPIType.SET_COMMAND, pamtype, out srcDataKey, out srcXdataKey, out eyeDelayKey);
                }
                // Over 1 Voltage(DATA) Set
                // Is site enable --> default value set
                GetParamEnum("PAMSetAmplifiersDifferential").SetTextWithoutDependency("");
                // Each write is preceded by an empty SetTextWithoutDependency on the same
                // parameter. The differential mode is set to "1" ahead of the DATA value, but it
                // reaches the unit only for condition "2" or "3".
                GetParamEnum("PAMSetAmplifiersDifferential").SetText("1");
                GetParamNum(srcDataKey).SetTextWithoutDependency("");
                // The DATA write is also subject to GetCurrentThresholdDataEnable, so the
                // single-ended XData case sends no DATA value.
                GetParamNum(srcDataKey).SetValue(dData);
                // Under 1 Voltage(DATA) Set
                // Is site enable --> default value set
                GetParamEnum("PAMSetAmplifiersDifferential").SetTextWithoutDependency("");
                // The differential mode switches to "0" before the XDATA value, and again this is
                // sent only for a differential condition.
                GetParamEnum("PAMSetAmplifiersDifferential").SetText("0");
                GetParamNum(srcXdataKey).SetTextWithoutDependency("");
                // The XDATA write follows GetCurrentThresholdXDataEnable, so the single-ended Data
                // case sends no XDATA value.
                GetParamNum(srcXdataKey).SetValue(dXData);
                // Clock
                GetParamEnum("PAMSetClockDelayRelative").SetTextWithoutDependency("");
                // Relative delay is set to OFF ("0") before the delay value is written.
                GetParamEnum("PAMSetClockDelayRelative").SetText("0");
                GetParamNum(srcDelayKey).SetTextWithoutDependency("");
                // The delay goes out with a ",UI" suffix through the common clock delay writer.
                GetParamNum(srcDelayKey).SetValue(dDelay);

                return true;
            }
            catch (Framework.Remotes.ScpiCommandException)
            {
                // A ScpiCommandException at any step returns false, and writes sent before it stay
                // applied on the unit.
                return false;
            }

        }

    }
}

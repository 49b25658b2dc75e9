/*
 * Builds the AdjustPAM G0376A parameter model: enum and numeric parameters whose values and enable
 * states are chained through dependent-change callbacks, plus handlers that push values to a
 * G0376ACtrl unit. User-facing CTLE gains and reference voltages are turned into Decorder values,
 * either by interpolating a gain table or by a multiplier that depends on Mode. Each Decorder
 * parameter writes its own value to the controller when it changes. Most parameters are enabled
 * only while the AdjustPAM_EquipmentSetup G0376ASelect choice is not "None" and their own tracking
 * or auto-search condition allows. SyncWithUnit replays the tracking flags and then pushes the
 * Decorder and DFF values to the unit.
 */
using Framework;
using Framework.Param;

using System;

using AdjustPAM.Model.Param;
using AdjustPAM.Model.Converter;

namespace AdjustPAM.Model
{
    class ModelAdjustPAM_G0376A : ModelBase
    {
        static ParamBase.DependentParamChanged dn;

        // Decorder CTLE Gain <=> Vcont Table
        // [Unit] Gain [dB], Vcont [V],
        static readonly double[,] VcontTable = new double[,] {
            {-0.115,   0},
            {0.311,  -50},
            {0.720,  -100},
            {1.096,  -150},
            {1.449,  -200},
            {1.971,  -250},
            {2.536,  -300},
            {3.378,  -350},
            {4.139,  -400},
            {5.192,  -450},
            {6.631,  -500},
            {8.435,  -550},
            {10.199, -600},
            {12.016, -650},
            {13.187, -700},
            {14.208, -750},
            {14.856, -800},
            {15.205, -850},
            {15.314, -900},
        };

        /// <summary>
        /// Check if G0376A is selected for use
        /// </summary>
        private bool isG0376ASelected
        {
            // Any selected item text other than the literal "None" counts as selected.
            get
            {
                var G0376Aselected = Framework.Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
                return G0376Aselected != "None";
            }
        }

        /// <summary>
        /// G0376A Controller Instance
        /// </summary>
        private G0376ACtrl G0376ACtrlInstance
        {
            // Reads the equipment-setup selection again on every access, so a handler always
            // reaches the unit that is currently selected.
            get
            {
                if ( !isG0376ASelected )
                {
                    // Callers test for null and skip the hardware write, so parameter changes
                    // still work with no unit chosen.
                    return null;
                }
                var G0376Aselected = Framework.Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
                return G0376ACtrl.GetInstance( G0376Aselected );
            }
        }

        /// <summary>
        /// Each parameter below is given its dependency handler before Add, and parameters that
        /// read others by name are created after those others.
        /// </summary>
        public ModelAdjustPAM_G0376A(string key) : base(true, SyncType.INITIAL_AND_EACH_START, key)
        {

            #region create params

            // This variable is reused for each plain enum parameter.
            ParamEnum param;

            param = new ParamEnum("CTLETracking", 0);
            param.AddItem("false", "0");
            param.AddItem("true", "1");
            // When CTLEAutoSearch changes, CTLETracking follows it. A non-zero value copies that
            // text here and disables the control. A zero value re-enables it if a unit is
            // selected.
            param.SetDependentParamChanged(( param1_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() &&
                     keyName == "CTLEAutoSearch" )
                {
                    if ( int.Parse( newText ) != 0 )
                    {
                        param1_2.SetText( newText );
                        param1_2.SetEnable( false );
                    }
                    else
                    {
                        param1_2.SetEnable( isG0376ASelected );
                    }
                    return true;
                }
                else
                {
                    // When the unit selection changes, CTLETracking is enabled only if a unit is
                    // selected and CTLEAutoSearch is still "0".
                    return checkG0376ASelected(param1_2, modelName, keyName,
                        () => GetParam("CTLEAutoSearch").ToString() == "0" );
                }
            });
            Add(param);

            param = new ParamEnum("CTLEAutoSearch", 0);
            param.AddItem("false", "0");
            param.AddItem("true", "1");
            param.SetDependentParamChanged(( param1_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param1_2, modelName, keyName);
            });
            Add(param);

            var param2 = new ParamDouble("CTLEGain", 0, 0, -12, 1, 0.1);
            param2.SetDependentParamChanged(( param2_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param2_2, modelName, keyName);
            });
            Add(param2);

            // The default is the Decorder voltage for 0 dB gain: the table interpolation gives
            // about -0.0135.
            var param3 = new ParamDoubleG0376A("DecorderCTLEControlVoltageData", calcDecorderCtleControlVoltage(0), 0, -1.2, 3, 0.001);
            // Whenever this value changes, the parsed number is written to the controller's
            // CTLEControlVoltage, if a unit is selected.
            param3.SetSelfDependentParamChanged(( param3_2, newText ) =>
            {
                var data = double.Parse(newText);
                G0376ACtrl ctrl;
                ctrl = G0376ACtrlInstance;
                if ( ctrl != null ) ctrl.CTLEControlVoltage = data;
            });
            param3.SetDependentParamChanged(( param3_2, modelName, keyName, newText ) =>
            {
                // A CTLEGain change is converted through the gain table into this Decorder control
                // voltage.
                if ( modelName == GetModelName() && keyName == "CTLEGain" )
                {
                    var ctleGain = double.Parse(newText);
                    ((ParamNum)param3_2).SetValue(calcDecorderCtleControlVoltage(ctleGain));
                    return true;
                }
                else
                {
                    return checkG0376ASelected(param3_2, modelName, keyName);
                }
            });
            Add(param3);

            var param4 = new ParamDouble("CTLEGainNeg", 0, 0, -12, 1, 0.1);
            // CTLEGainNeg mirrors CTLEGain while CTLETracking is non-zero. Otherwise it is set
            // independently.
            param4.SetDependentParamChanged(( param4_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() )
                {
                    if ( keyName == "CTLEGain" && int.Parse( GetParamEnum("CTLETracking").ToString() ) != 0 )
                    {
                        var ctleGain = double.Parse(newText);
                        ((ParamNum)param4_2).SetValue(ctleGain);
                        return true;
                    }
                    else if ( keyName == "CTLETracking")
                    {
                        // Turning tracking on copies the current CTLEGain at once. Either way, the
                        // control can be edited only while tracking is off and a unit is selected.
                        var b = ! ( int.Parse(newText) == 0 );
                        if ( b )
                        {
                            ((ParamNum)param4_2).SetValue(GetParamNum("CTLEGain").GetValue());
                        }
                        param4_2.SetEnable( ! b && isG0376ASelected);
                        return true;
                    }
                }
                // On a unit-selection change, this stays disabled while CTLETracking is on.
                return checkG0376ASelected(param4_2, modelName, keyName,
                    () => GetParam("CTLETracking").ToString() == "0" );
            });
            Add(param4);

            // The negative-side counterpart of DecorderCTLEControlVoltageData. It is fed from
            // CTLEGainNeg and writes CTLEControlVoltageNegative.
            var param5 = new ParamDoubleG0376A("DecorderCTLEControlVoltageXData", calcDecorderCtleControlVoltage(0), 0, -1.2, 3, 0.001);
            param5.SetSelfDependentParamChanged(( param5_2, newText ) =>
            {
                var data = double.Parse(newText);
                G0376ACtrl ctrl;
                ctrl = G0376ACtrlInstance;
                if ( ctrl != null ) ctrl.CTLEControlVoltageNegative = data;
            });
            param5.SetDependentParamChanged(( param5_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() && keyName == "CTLEGainNeg" )
                {
                    var ctleGain = double.Parse(newText);
                    ((ParamNum)param5_2).SetValue(calcDecorderCtleControlVoltage(ctleGain));
                    return true;
                }
                else
                {
                    return checkG0376ASelected(param5_2, modelName, keyName);
                }
            });
            Add(param5);

            param = new ParamEnum("VrefTracking", 0);
            param.AddItem("false", "0");
            param.AddItem("true", "1");
            param.SetDependentParamChanged(( param2_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param2_2, modelName, keyName);
            });
            Add(param);

            // Decorder reference voltages depend on the item text of this parameter:
            // "Differential" uses a factor of 4, anything else a factor of 2.
            param = new ParamEnum("Mode", 0);
            param.AddItem("Single");
            param.AddItem("Differential");
            param.SetDependentParamChanged(( param2_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param2_2, modelName, keyName);
            });
            Add(param);

            var param6 = new ParamEnumG0376A("DFF", 1, false);
            param6.AddItem("Off");
            param6.AddItem("On");
            // newText is turned back into item text, and DFF is set true only when that text is
            // "On", compared case-insensitively.
            param6.SetSelfDependentParamChanged(( param6_2, newText ) =>
            {
                var item = newText;
                G0376ACtrl ctrl;
                ctrl = G0376ACtrlInstance;
                if ( ctrl != null ) ctrl.DFF = ((ParamEnum)param6_2).GetItemText(item).Equals("On", StringComparison.OrdinalIgnoreCase);
            });
            param6.SetDependentParamChanged(( param6_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param6_2, modelName, keyName);
            });
            Add(param6);

            var param7 = new ParamDouble("UpperRefVolt", 0.15, 0.4, -0.4, 3, 0.001);
            param7.SetDependentParamChanged(( param7_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param7_2, modelName, keyName);
            });
            Add(param7);

            // The default is computed with Mode at its default, so 0.15 becomes 0.3 while Mode is
            // Single. Mode must already be added here, because calcDecorderReferenceVoltage reads
            // it.
            var param8 = new ParamDoubleG0376A("DecorderUpperRefVolt", calcDecorderReferenceVoltage(param7.GetDefault()), 1.8, -1.8, 3, 0.001);
            param8.SetSelfDependentParamChanged(( param8_2, newText ) =>
            {
                var data = double.Parse(newText);
                G0376ACtrl ctrl;
                ctrl = G0376ACtrlInstance;
                if ( ctrl != null ) ctrl.UpperRefVoltage = data;
            });
            // The value is recomputed when UpperRefVolt changes, and also when Mode changes,
            // because the multiplier then switches between 2 and 4.
            param8.SetDependentParamChanged(( param8_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() )
                {
                    if ( keyName == "UpperRefVolt" )
                    {
                        double vrefData = double.Parse(newText);
                        ((ParamNum)param8_2).SetValue(calcDecorderReferenceVoltage(vrefData));
                        return true;
                    }
                    else if ( keyName == "Mode" )
                    {
                        ((ParamNum)param8_2).SetValue(calcDecorderReferenceVoltage(GetParamNum("UpperRefVolt").GetValue()));
                        return true;
                    }
                }
                return checkG0376ASelected(param8_2, modelName, keyName);
            });
            Add(param8);

            var param9 = new ParamDouble("MiddleRefVolt", 0, 0.4, -0.4, 3, 0.001);
            param9.SetDependentParamChanged(( param9_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param9_2, modelName, keyName);
            });
            Add(param9);

            // Follows MiddleRefVolt through the same Mode multiplier and writes MiddleRefVoltage
            // to the controller.
            var param10 = new ParamDoubleG0376A("DecorderMiddleRefVolt", calcDecorderReferenceVoltage(param9.GetDefault()), 1.8, -1.8, 3, 0.001);
            param10.SetSelfDependentParamChanged(( param10_2, newText ) =>
            {
                var data = double.Parse(newText);
                G0376ACtrl ctrl;
                ctrl = G0376ACtrlInstance;
                if ( ctrl != null ) ctrl.MiddleRefVoltage = data;
            });
            param10.SetDependentParamChanged(( param10_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() )
                {
                    if ( keyName == "MiddleRefVolt" )
                    {
                        double vrefData = double.Parse(newText);
                        ((ParamNum)param10_2).SetValue(calcDecorderReferenceVoltage(vrefData));
                        return true;
                    }
                    else if ( keyName == "Mode" )
                    {
                        ((ParamNum)param10_2).SetValue(calcDecorderReferenceVoltage(GetParamNum("MiddleRefVolt").GetValue()));
                        return true;
                    }
                }
                return checkG0376ASelected(param10_2, modelName, keyName);
            });
            Add(param10);

            var param11 = new ParamDouble("LowerRefVolt", -0.15, 0.4, -0.4, 3, 0.001);
            // While VrefTracking is non-zero, LowerRefVolt is the negated UpperRefVolt. For
            // example, 0.15 gives -0.15, which matches the two defaults.
            param11.SetDependentParamChanged(( param11_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() )
                {
                    if ( keyName == "UpperRefVolt" && int.Parse( GetParamEnum("VrefTracking").ToString() ) != 0 )
                    {
                        ((ParamNum)param11_2).SetValue(double.Parse(newText) * -1);
                        return true;
                    }
                    else if ( keyName == "VrefTracking" )
                    {
                        // Turning VrefTracking on copies the negated UpperRefVolt at once. Editing
                        // is allowed only while tracking is off and a unit is selected.
                        var b = ! ( int.Parse(newText) == 0 );
                        if ( b )
                        {
                            ((ParamNum)param11_2).SetValue(GetParamNum("UpperRefVolt").GetValue() * -1);
                        }
                        param11_2.SetEnable( ! b && isG0376ASelected);
                        return true;
                    }
                }
                // On a unit-selection change, this stays disabled while VrefTracking is on.
                return checkG0376ASelected(param11_2, modelName, keyName,
                    () => GetParam("VrefTracking").ToString() == "0" );
            });
            Add(param11);

            // Follows LowerRefVolt through the Mode multiplier and writes LowerRefVoltage to the
            // controller.
            var param12 = new ParamDoubleG0376A("DecorderLowerRefVolt", calcDecorderReferenceVoltage(param11.GetDefault()), 1.8, -1.8, 3, 0.001);
            param12.SetSelfDependentParamChanged(( param12_2, newText ) =>
            {
                var data = double.Parse(newText);
                G0376ACtrl ctrl;
                ctrl = G0376ACtrlInstance;
                if ( ctrl != null ) ctrl.LowerRefVoltage = data;
            });
            param12.SetDependentParamChanged(( param12_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() )
                {
                    if ( keyName == "LowerRefVolt" )
                    {
                        double vrefData = double.Parse(newText);
                        ((ParamNum)param12_2).SetValue(calcDecorderReferenceVoltage(vrefData));
                        return true;
                    }
                    else if ( keyName == "Mode" )
                    {
                        ((ParamNum)param12_2).SetValue(calcDecorderReferenceVoltage(GetParamNum("LowerRefVolt").GetValue()));
                        return true;
                    }
                }
                return checkG0376ASelected(param12_2, modelName, keyName);
            });
            Add(param12);

            // The three *Neg reference parameters are display-only. Each is disabled here and
            // holds the negated value of its source, for example UpperRefVolt 0.2 gives -0.2.
            var param13 = new ParamDouble("UpperRefVoltNeg", 0, 1.2, -1.2, 3, 0.001);
            param13.SetEnable(false);
            param13.SetDependentParamChanged(( param13_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() && keyName == "UpperRefVolt" )
                {
                    var negativeside = double.Parse(newText) * -1;
                    ((ParamNum)param13_2).SetValue(negativeside);

                    return true;
                }
                // The G0376ASelect change is not handled here, so nothing in this class ever
                // enables this parameter.
                return false;
            });
            Add(param13);

            var param14 = new ParamDouble("MiddleRefVoltNeg", 0, 1.2, -1.2, 3, 0.001);
            param14.SetEnable(false);
            param14.SetDependentParamChanged(( param14_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() && keyName == "MiddleRefVolt" )
                {
                    var negativeside = double.Parse(newText) * -1;
                    ((ParamNum)param14_2).SetValue(negativeside);

                    return true;
                }
                return false;
            });
            Add(param14);

            var param15 = new ParamDouble("LowerRefVoltNeg", 0, 1.2, -1.2, 3, 0.001);
            param15.SetEnable(false);
            param15.SetDependentParamChanged(( param15_2, modelName, keyName, newText ) =>
            {
                if ( modelName == GetModelName() && keyName == "LowerRefVolt" )
                {
                    var negativeside = double.Parse(newText) * -1;
                    ((ParamNum)param15_2).SetValue(negativeside);

                    return true;
                }
                return false;
            });
            Add(param15);

            // No dependency handler is attached, so unit selection does not affect this
            // parameter's enable state.
            param = new ParamEnum("G0376ADirectControl", 0);
            param.AddItem("false", "0");
            param.AddItem("true", "1");
            Add(param);

            // Created without items and not saved as a string.
            param = new ParamEnum("G0376ASN");
            param.SetSaveAsString(false);
            Add(param);

            param = new ParamEnum("ShortTimeSearch", 0);
            param.AddItem("Fine Search", "0");
            param.AddItem("Coarse Search", "1");
            param.SetDependentParamChanged(( param2_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param2_2, modelName, keyName);
            });
            Add(param);

            var param16 = new ParamEnum("DFFAutoSearch", 0);
            param16.AddItem("False", "0");
            param16.AddItem("True", "1");
            param16.SetDependentParamChanged(( param16_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param16_2, modelName, keyName);
            });
            // This second handler covers both DFF changes and unit-selection changes. It matches
            // the literal model name "AdjustPAM_G0376A", not GetModelName().
            param16.SetDependentParamChanged((param17, modelName, keyName, newText) =>
            {
                if (modelName == "AdjustPAM_G0376A" && keyName == "DFF")
                {
                    // DFF text "0" (Off) forces auto-search back to "0" and disables it. Any other
                    // value copies DFF's own enable state.
                    if (newText == "0")
                    {
                        param17.SetText("0");
                        param17.SetEnable(false);
                    }
                    else
                    {
                        param17.SetEnable(Models.GetParamEnum("AdjustPAM_G0376A", "DFF").GetEnable());
                    }
                    return true;
                }
                // On a unit-selection change, this is enabled only if DFF is not "0".
                return checkG0376ASelected(param17, modelName, keyName,
                    () => GetParam("DFF").ToString() != "0" );
            });
            Add(param16);

            param = new ParamEnum("PairPpg", 0);
            param.AddItem("1");
            param.AddItem("2");
            param.AddItem("3");
            param.AddItem("4");
            param.SetDependentParamChanged(( param2_2, modelName, keyName, newText ) =>
            {
                return checkG0376ASelected(param2_2, modelName, keyName);
            });
            Add(param);

            #endregion create params

        }

        /// <summary>
        /// check whether this is G0376A or not
        /// </summary>
        /// <param name="param">pass argument by DependentParamChanged</param>
        /// <param name="modelName">pass argument by DependentParamChanged</param>
        /// <param name="keyName">pass argument by DependentParamChanged</param>
        /// <param name="base_check_enabled">base_check_enabled</param>
        /// <returns></returns>
        private bool checkG0376ASelected(ParamBase param, string modelName, string keyName, System.Func<bool> base_check_enabled = null)
        {
            // Reacts only to the G0376ASelect key of AdjustPAM_EquipmentSetup and returns false
            // for every other change.
            if (modelName == "AdjustPAM_EquipmentSetup" && keyName == "G0376ASelect")
            {
                var enable = isG0376ASelected;
                // The extra condition is checked only when a unit is selected, so with "None" the
                // parameter is disabled whatever the condition says.
                if (enable && base_check_enabled != null)
                {
                    enable = base_check_enabled();
                }
                param.SetEnable(enable);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each flag is set to "0" and then back to its saved text so that the parameters depending
        /// on it run their handlers again. This re-derives mirrored values and enable states before
        /// the Decorder values and DFF are pushed to the unit.
        /// </summary>
        public override void SyncWithUnit()
        {
            var refvalue = GetParam("CTLETracking").ToString();
            GetParam("CTLETracking").SetText("0");
            GetParam("CTLETracking").SetText(refvalue);
            refvalue = GetParam("VrefTracking").ToString();
            GetParam("VrefTracking").SetText("0");
            GetParam("VrefTracking").SetText(refvalue);
            refvalue = GetParam("CTLEAutoSearch").ToString();
            GetParam("CTLEAutoSearch").SetText("0");
            GetParam("CTLEAutoSearch").SetText(refvalue);
            (GetParam("DecorderCTLEControlVoltageData") as ParamDoubleG0376A).SyncWithUnit();
            (GetParam("DecorderCTLEControlVoltageXData") as ParamDoubleG0376A).SyncWithUnit();
            (GetParam("DecorderUpperRefVolt") as ParamDoubleG0376A).SyncWithUnit();
            (GetParam("DecorderMiddleRefVolt") as ParamDoubleG0376A).SyncWithUnit();
            (GetParam("DecorderLowerRefVolt") as ParamDoubleG0376A).SyncWithUnit();
            (GetParam("DFF") as ParamEnumG0376A).SyncWithUnit();
            // The base synchronisation runs last, after every G0376A-specific value has been sent.
            base.SyncWithUnit();
        }

        /// <summary>
        /// Calc VContVoltage by Ctle Gain
        /// </summary>
        /// <param name="ctleGain"> Ctle Gain</param>
        /// <returns></returns>
        private double calcDecorderCtleControlVoltage(double ctleGain)
        {
            // Converts a gain to a Decorder control voltage by linear interpolation in VcontTable.
            // The sign of the gain is dropped, so -12 and 12 give the same result.
            double ret;

            // Linear interpolation
            var gain = Math.Abs(ctleGain);
            // The scan relies on the first column ascending. It keeps the last row at or below the
            // gain as indexMin and stops at the first row at or above it as indexMax.
            int indexMin = 0, indexMax = VcontTable.GetLength(0) - 1;
            for (int i = 0; i < VcontTable.GetLength(0); ++i)
            {
                if (VcontTable[i, 0] <= gain)
                {
                    indexMin = i;
                }
                // A gain above the last row (15.314) never breaks out of the loop. Both indexes
                // then stay on the last row, giving -900 / 1000 = -0.9.
                if (VcontTable[i, 0] >= gain)
                {
                    indexMax = i;
                    break;
                }
            }
            // Worked example for gain 1.0. The bounding rows are 0.720 (-100) and 1.096 (-150).
            // The weighted sum is -100*0.096 + -150*0.28 = -51.6, and dividing by 0.376 gives
            // about -137.2, which becomes -0.1372 after dividing by 1000.
            if (indexMin != indexMax)
            {
                ret = VcontTable[indexMin, 1] * (VcontTable[indexMax, 0] - gain) + VcontTable[indexMax, 1] * (gain - VcontTable[indexMin, 0]);
                ret /= VcontTable[indexMax, 0] - VcontTable[indexMin, 0];
            }
            else
            {
                // An exact table hit sets both indexes to the same row. That row's value is then
                // used directly, which also avoids dividing by zero.
                ret = VcontTable[indexMin, 1];
            }
            // [mV] -> [V] conversion
            ret /= 1000.0;

            return ret;
        }

        /// <summary>
        /// Calc Decorder Reference Voltage by Mode
        /// </summary>
        /// <param name="vref"> Reference Voltage </param>
        /// <returns></returns>
        private double calcDecorderReferenceVoltage(double vref)
        {
            // Reads Mode's current item text at call time, so callers must recompute whenever Mode
            // changes.
            if ((GetParamEnum("Mode")).GetItemText() == "Differential")
            {
                vref *= 4;
            }
            else
            {
                vref *= 2;
            }
            return vref;
        }
    }
}

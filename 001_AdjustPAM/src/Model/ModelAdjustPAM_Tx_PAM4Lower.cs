/*
 * Drives the PAM4 lower-eye amplitude adjustment for one pulse pattern generator. Three editable
 * parameters (TotalAmplitude, Level1, Level2) feed a LowerEyeAperturePAM4AmplitudeCalc, and a set
 * of disabled parameters mirror the levels, limits and eye figures it computes.
 * SetDefaultAmplitudes and SetFromParamAmplitudes end by incrementing UserInputDetector, and each
 * mirror's dependent handler reacts only to that change, so one increment refreshes them all
 * together. AmplitudeChangeReceiver reacts to the same increment by sending the three PPG
 * amplitudes to the matching PAM4 converter model. SyncWithUnit rebuilds the calculator from the
 * connected hardware, and the SetDefault and SetFromParam transactions reload it from defaults or
 * from the current parameter values.
 */
using System;
using System.Linq;
using Framework;
using Framework.Param;
using AdjustPAM.Model;
using AdjustPAM.Model.AmplitudeCalc;
using ElleVan.Model.Param;
using Framework.Transaction;
using AdjustPAM.Model.AmplitudeCalc.PPG;
using AdjustPAM.Model.AmplitudeCalc.PAM4Converter;
using Framework.ModuleElements;

namespace AdjustPAM.Model
{
    class ModelAdjustPAM_Tx_PAM4Lower : ModelBase
    {
        /// <summary>
        /// PPG whose connection and module element are queried in SyncWithUnit and
        /// InitializeAmplitudeCalc; the single-argument constructor fixes it to AdjustPAM_PPG1.
        /// </summary>
        private ParamBase.ModType m_ppgtype;
        /// <summary>
        /// Suffix appended to sibling model names (AdjustPAM_Tx, AdjustPAM_PAM4Converter) and to
        /// the controller name; it stays empty for PPG1, so the unsuffixed names are used.
        /// </summary>
        private string m_ppgKey = "";

        public ModelAdjustPAM_Tx_PAM4Lower(string key)
            : base(true, SyncType.Share | SyncType.AdjChild, key)
        {
            m_ppgtype = ParamBase.ModType.AdjustPAM_PPG1;
            InitializePAMTxPAM4Lower();
        }

        public ModelAdjustPAM_Tx_PAM4Lower(string key, ParamBase.ModType ppgtype)
            : base(true, SyncType.Share | SyncType.AdjChild, key)
        {
            m_ppgtype = ppgtype;
            // A type outside PPG1 to PPG4 leaves m_ppgKey empty, so the instance then addresses
            // the same sibling models as PPG1 while still querying hardware for ppgtype.
            switch (ppgtype)
            {
                case ParamBase.ModType.AdjustPAM_PPG1:
                    break;
                case ParamBase.ModType.AdjustPAM_PPG2:
                    m_ppgKey = "PPG2";
                    break;
                case ParamBase.ModType.AdjustPAM_PPG3:
                    m_ppgKey = "PPG3";
                    break;
                case ParamBase.ModType.AdjustPAM_PPG4:
                    m_ppgKey = "PPG4";
                    break;
            }
            InitializePAMTxPAM4Lower();
        }

        private void InitializePAMTxPAM4Lower()
        {
            // The three editable inputs share one pattern: the self handler copies the typed
            // integer into the calculator, and the dependent handler, on a UserInputDetector
            // increment, writes back the calculator's value and bounds, so the displayed value
            // follows whatever the calculator holds.
            ParamNum TotalAmplitude = new ParamPreserveDefaultNum("TotalAmplitude", 1000, 10000, -10000, 0);
            // int.Parse throws FormatException if the new text is not an integer.
            TotalAmplitude.SetSelfDependentParamChanged((pb, t) => m_AmplitudeCalc.TotalAmplitude = int.Parse(t));
            TotalAmplitude.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    return ModelAdjustPAM_PAM4Converter.setParam_FromAmplitudeCalc(pb as ParamNum,
                        m_AmplitudeCalc.TotalAmplitudeMax, m_AmplitudeCalc.TotalAmplitudeMin, m_AmplitudeCalc.TotalAmplitude);
                }
                return false;
            });
            Add(TotalAmplitude);

            ParamNum Level1 = new ParamPreserveDefaultNum("Level1", 0, 10000, -10000, 0);
            Level1.SetSelfDependentParamChanged((pb, t) => m_AmplitudeCalc.Level1 = int.Parse(t));
            Level1.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    return ModelAdjustPAM_PAM4Converter.setParam_FromAmplitudeCalc(pb as ParamNum,
                        m_AmplitudeCalc.Level1Max, m_AmplitudeCalc.Level1Min, m_AmplitudeCalc.Level1);
                }
                return false;
            });
            Add(Level1);

            ParamNum Level2 = new ParamPreserveDefaultNum("Level2", 0, 10000, -10000, 0);
            Level2.SetSelfDependentParamChanged((pb, t) => m_AmplitudeCalc.Level2 = int.Parse(t));
            Level2.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    return ModelAdjustPAM_PAM4Converter.setParam_FromAmplitudeCalc(pb as ParamNum,
                        m_AmplitudeCalc.Level2Max, m_AmplitudeCalc.Level2Min, m_AmplitudeCalc.Level2);
                }
                return false;
            });
            Add(Level2);

            // The disabled parameters from here on are display-only mirrors: their self handlers
            // do nothing, and their dependent handlers copy one calculator property on each
            // UserInputDetector increment and report true.
            ParamNum TotalAmplitudeMax = new ParamLong("TotalAmplitudeMax", 10000, 10000, 0);
            TotalAmplitudeMax.SetSelfDependentParamChanged((pb, t) => { });
            TotalAmplitudeMax.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.TotalAmplitudeMax);
                    return true;
                }
                return false;
            });
            TotalAmplitudeMax.SetEnable(false);
            Add(TotalAmplitudeMax);

            ParamNum TotalAmplitudeMin = new ParamLong("TotalAmplitudeMin", 0, 10000, 0);
            TotalAmplitudeMin.SetSelfDependentParamChanged((pb, t) => { });
            TotalAmplitudeMin.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.TotalAmplitudeMin);
                    return true;
                }
                return false;
            });
            TotalAmplitudeMin.SetEnable(false);
            Add(TotalAmplitudeMin);

            // Shows the allowed total range as "min - max"; with TotalAmplitudeMin 200 and
            // TotalAmplitudeMax 800 the text is "200 - 800".
            var TotalAmplitudeRange = new ParamString("TotalAmplitudeRange", "");
            TotalAmplitudeRange.SetSelfDependentParamChanged((pb, t) => { });
            TotalAmplitudeRange.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamString).SetText(string.Format("{0} - {1}", m_AmplitudeCalc.TotalAmplitudeMin, m_AmplitudeCalc.TotalAmplitudeMax));
                    return true;
                }
                return false;
            });
            TotalAmplitudeRange.SetEnable(false);
            Add(TotalAmplitudeRange);

            ParamNum Level0 = new ParamLong("Level0", 0, 10000, -10000);
            Level0.SetSelfDependentParamChanged((pb, t) => { });
            Level0.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.Level0);
                    return true;
                }
                return false;
            });
            Level0.SetEnable(false);
            Add(Level0);

            ParamNum Level3 = new ParamLong("Level3", 0, 10000, -10000);
            Level3.SetSelfDependentParamChanged((pb, t) => { });
            Level3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.Level3);
                    return true;
                }
                return false;
            });
            Level3.SetEnable(false);
            Add(Level3);

            ParamNum UpperEyeAmplitude = new ParamLong("UpperEyeAmplitude", 0, 10000, 0);
            UpperEyeAmplitude.SetSelfDependentParamChanged((pb, t) => { });
            UpperEyeAmplitude.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.UpperEyeAmplitude);
                    return true;
                }
                return false;
            });
            UpperEyeAmplitude.SetEnable(false);
            Add(UpperEyeAmplitude);

            ParamNum UpperEyeRate = new ParamLong("UpperEyeRate", 0, 100, 0);
            UpperEyeRate.SetSelfDependentParamChanged((pb, t) => { });
            UpperEyeRate.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.UpperEyeRate);
                    return true;
                }
                return false;
            });
            UpperEyeRate.SetEnable(false);
            Add(UpperEyeRate);

            ParamNum MiddleEyeAmplitude = new ParamLong("MiddleEyeAmplitude", 0, 10000, 0);
            MiddleEyeAmplitude.SetSelfDependentParamChanged((pb, t) => { });
            MiddleEyeAmplitude.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.MiddleEyeAmplitude);
                    return true;
                }
                return false;
            });
            MiddleEyeAmplitude.SetEnable(false);
            Add(MiddleEyeAmplitude);

            ParamNum MiddleEyeRate = new ParamLong("MiddleEyeRate", 0, 100, 0);
            MiddleEyeRate.SetSelfDependentParamChanged((pb, t) => { });
            MiddleEyeRate.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.MiddleEyeRate);
                    return true;
                }
                return false;
            });
            MiddleEyeRate.SetEnable(false);
            Add(MiddleEyeRate);

            ParamNum LowerEyeAmplitude = new ParamLong("LowerEyeAmplitude", 0, 10000, 0);
            LowerEyeAmplitude.SetSelfDependentParamChanged((pb, t) => { });
            LowerEyeAmplitude.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.LowerEyeAmplitude);
                    return true;
                }
                return false;
            });
            LowerEyeAmplitude.SetEnable(false);
            Add(LowerEyeAmplitude);

            ParamNum LowerEyeRate = new ParamLong("LowerEyeRate", 0, 100, 0);
            LowerEyeRate.SetSelfDependentParamChanged((pb, t) => { });
            LowerEyeRate.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.LowerEyeRate);
                    return true;
                }
                return false;
            });
            LowerEyeRate.SetEnable(false);
            Add(LowerEyeRate);

            // Forwards the calculated PPG1 to PPG3 amplitudes to this PPG's converter model in two
            // cases: after a UserInputDetector increment while the Tx model's OutputSignal shows
            // "PAM4 Lower", or when that OutputSignal itself changes to the value "2" while
            // Measure.SQAConnectState is "1".
            ParamString AmplitudeChangeReceiver = new ParamString("AmplitudeChangeReceiver", string.Empty);
            AmplitudeChangeReceiver.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m,k)
                    && Models.GetParamEnum("AdjustPAM_Tx" + m_ppgKey,"OutputSignal").GetItemText()=="PAM4 Lower")
                {
                    // The direct cast throws InvalidCastException if the named model is of another
                    // type.
                    var PPGToPAM4 = (ModelAdjustPAM_PAM4Converter)Models.GetModel("AdjustPAM_PAM4Converter" + m_ppgKey);
                    PPGToPAM4.ApplyAmplitudeSetting(
                        m_AmplitudeCalc.PPG1Amplitude,
                        m_AmplitudeCalc.PPG2Amplitude,
                        m_AmplitudeCalc.PPG3Amplitude
                        );
                    return true;
                }
                else if (m == "AdjustPAM_Tx"+ m_ppgKey && k == "OutputSignal" && t == "2" && Models.GetParamEnum("Measure", "SQAConnectState").ToString() == "1")
                {
                    var PPGToPAM4 = (ModelAdjustPAM_PAM4Converter)Models.GetModel("AdjustPAM_PAM4Converter" + m_ppgKey);
                    PPGToPAM4.ApplyAmplitudeSetting(
                        m_AmplitudeCalc.PPG1Amplitude,
                        m_AmplitudeCalc.PPG2Amplitude,
                        m_AmplitudeCalc.PPG3Amplitude
                        );
                    return true;
                }
                return false;
            });
            Add(AmplitudeChangeReceiver);

            // Counter whose only job is to change: each increment is the signal that IsUserInput
            // recognises, so its value means nothing beyond differing from the previous one.
            ParamNum UserInputDetector = new ParamLong("UserInputDetector", 0, 99999999, -99999999);
            // Returns true only when this model's TotalAmplitude, Level1 or Level2 changed;
            // changes from other models or keys are ignored.
            UserInputDetector.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == this.GetModelName())
                {
                    if (k == "TotalAmplitude" || k =="Level1" || k == "Level2")
                        return true;
                }
                return false;
            });
            Add(UserInputDetector);

            // The transactions expose the two reload paths by name; both end in
            // SyncWithAmplitudeCalc.
            var SetDefault = new TransactionLogic(this,"SetDefault");
            SetDefault.Logic = () => SetDefaultAmplitudes();
            AddTransaction(SetDefault);
            var SetFromParam = new TransactionLogic(this,"SetFromParam");
            SetFromParam.Logic = () => SetFromParamAmplitudes();
            AddTransaction(SetFromParam);
        }

        public override void SyncWithUnit()
        {
            base.SyncWithUnit();

            // PPG1 must be connected whatever m_ppgtype is; without it the sync throws
            // NotSupportedException.
            var dataIFKey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.AdjustPAM_PPG1) as ConnectKeyDataIFModule;
            if (dataIFKey == null)
            {
                throw new NotSupportedException(dataIFKey + " is null. from AdjustPAM_Skew SyncWithUnit");
            }
            var ppgDataIFKey = Models.ModuleManager.GetConnectKey(m_ppgtype) as ConnectKeyDataIFModule;
            // If this model's own PPG is not connected, the calculator is left as it was, which
            // before the first successful sync is the placeholder built at the field declaration.
            if (ppgDataIFKey == null)
            {
                return;
            }

            InitializeAmplitudeCalc();
        }

        /// <summary>
        /// Reloads the calculator from the parameter values already held rather than from the
        /// hardware, then refreshes the mirrors.
        /// </summary>
        public override void SyncWithAdjustedUnit()
        {
            SetFromParamAmplitudes();
        }

        /// <summary>
        /// Builds a new calculator for the connected PPG without incrementing UserInputDetector, so
        /// the mirrors other than TotalAmplitudeMin keep their old values until SetDefault or
        /// SetFromParam runs.
        /// </summary>
        private void InitializeAmplitudeCalc()
        {
            var pg = Models.ModuleManager.GetModuleElement(m_ppgtype);
            IPulsePatternGenerator ppgmetadata;
            // Metadata is chosen in order of priority: an SI PPG, then a module with option 13 or
            // 23, otherwise the option-12 model; a module listing both 12 and 13 therefore takes
            // the option-13 branch.
            if (pg.CheckSIPPG())
            {
                ppgmetadata = new MU195020A();
            }
            else if (pg.OptionNumbers.Any(us => us == 13 || us == 23))
            {
                ppgmetadata = new MU18302xA_Opt13();
            }
            else
            {
                ppgmetadata = new MU18302xA_Opt12();
            }
            var converterBox = new G0375AwithJ1735A();
            // Any ExternalAtt value other than "0" gives 6.0, so the enum is treated as two-state
            // here.
            double OutputAtt = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "ExternalAtt").ToString() == "0" ? 0.0 : 6.0;
            double OutputGain = Models.GetParamNum("AdjustPAM_EquipmentSetup", "OutputGain").GetValue();
            bool isLevel3DependentPath = false;
            m_AmplitudeCalc = new LowerEyeAperturePAM4AmplitudeCalc(ppgmetadata,converterBox,OutputAtt,OutputGain, isLevel3DependentPath);
            // TotalAmplitudeMin is set directly because the new limits would otherwise reach the
            // parameters only on the next detector increment.
            GetParamNum("TotalAmplitudeMin").SetValue(m_AmplitudeCalc.TotalAmplitudeMin);
        }

        /// <summary>
        /// Placeholder calculator with option-12 metadata and zero attenuation and gain, so
        /// handlers and transactions have an object to call before SyncWithUnit replaces it.
        /// </summary>
        LowerEyeAperturePAM4AmplitudeCalc m_AmplitudeCalc
             = new LowerEyeAperturePAM4AmplitudeCalc(new MU18302xA_Opt12(), new G0375AwithJ1735A(), 0.0, 0.0, false); // Dummy
        private void SetDefaultAmplitudes()
        {
            // Reads the default total from the Tx model that has the same PPG suffix.
            double TotalAmplitudeDef = Models.GetParamNum("AdjustPAM_Tx"+ m_ppgKey, "TotalAmplitudeDef").GetValue();
            // Convert.ToInt32 rounds to the nearest integer with ties to even, and the result is
            // then capped at the calculator's maximum; a default of 12000.4 with TotalAmplitudeMax
            // 10000 gives 10000. No lower cap is applied here.
            int TotalAmplitudeDefInt = Convert.ToInt32(TotalAmplitudeDef);
            TotalAmplitudeDefInt = Math.Min(TotalAmplitudeDefInt, m_AmplitudeCalc.TotalAmplitudeMax);
            m_AmplitudeCalc.SetDefaultAmplitudes(TotalAmplitudeDefInt);
            SyncWithAmplitudeCalc();
        }

        private void SetFromParamAmplitudes()
        {
            // Pushes all three current parameter values to the calculator in one call, each
            // rounded by Convert.ToInt32.
            m_AmplitudeCalc.SetAllParams(
                Convert.ToInt32(GetParamNum("TotalAmplitude").GetValue()),
                Convert.ToInt32(GetParamNum("Level1").GetValue()),
                Convert.ToInt32(GetParamNum("Level2").GetValue())
                );
            SyncWithAmplitudeCalc();
        }

        private void SyncWithAmplitudeCalc()
        {
            ParamNum UserInputDetector = GetParamNum("UserInputDetector");
            // Changing the value makes every handler that passes IsUserInput refresh from the
            // calculator; the counter is read nowhere else in this class.
            UserInputDetector.SetValue(UserInputDetector.GetValue() + 1);
        }

        private bool IsUserInput(string modelName, string paramName)
        {
            // True only for a change to this model's own UserInputDetector, which separates the
            // refresh signal from ordinary edits of TotalAmplitude, Level1 and Level2.
            return modelName == this.GetModelName() && paramName == "UserInputDetector";
        }

        /// <summary>
        /// パターン発生器のEmphasisがOverするときにOutput Stopの判断をする
        /// </summary>
        public virtual void SetPPGEmaphasisLimitOver()
        {
            // Reads the three emphasis limit states from the converter model with this PPG suffix.
            ParamEnum Data1EmphasisOutputLimitState = Models.GetParamEnum("AdjustPAM_PAM4Converter" + m_ppgKey, "Data1EmphasisOutputLimitState");
            ParamEnum Data2EmphasisOutputLimitState = Models.GetParamEnum("AdjustPAM_PAM4Converter" + m_ppgKey, "Data2EmphasisOutputLimitState");
            ParamEnum Data3EmphasisOutputLimitState = Models.GetParamEnum("AdjustPAM_PAM4Converter" + m_ppgKey, "Data3EmphasisOutputLimitState");

           
            
                // The controller is looked up by this model's base name plus suffix; the as cast
                // yields null when it is missing or of another type.
                var cont = Conts.GetCont(
                            "AdjustPAM_Tx_PAM4Lower" + m_ppgKey)
                            as AdjustPAM.Controller.ContAdjustPAM_Tx_PAM4Lower;
                // With no matching controller the states are read but nothing is changed.
                if (cont != null)
                {
                    // Any state whose item text is not exactly "PASS" turns the output limit on;
                    // it is turned off only when all three pass.
                    if ((Data1EmphasisOutputLimitState.GetItemText() != "PASS"
                        || Data2EmphasisOutputLimitState.GetItemText() != "PASS"
                        || Data3EmphasisOutputLimitState.GetItemText() != "PASS"
                        ))
                    {
                        cont.SetOutputLimit(true);
                    }
                    else
                    {
                        cont.SetOutputLimit(false);
                    }
                }
          }
        }

    }

/*
 * Exposes one PPG's PAM4 Upper transmit amplitude settings as parameters and keeps them in step
 * with an upper-eye amplitude calculator. Only TotalAmplitude, Level1 and Level2 feed the
 * calculator; the other level, eye amplitude, rate and range parameters are disabled and copied
 * from it. Editing those three, or calling SyncWithAmplitudeCalc, changes the UserInputDetector
 * counter, and every refresh handler reacts only to that change. SyncWithUnit rebuilds the
 * calculator from the connected hardware, while SyncWithAdjustedUnit and the SetDefault and
 * SetFromParam transactions load values into it and then trigger the refresh.
 */
using Framework;
using Framework.Param;
using Framework.Transaction;
using System;
using System.Linq;
using AdjustPAM.Model.AmplitudeCalc;
using AdjustPAM.Model.AmplitudeCalc.PAM4Converter;
using AdjustPAM.Model.AmplitudeCalc.PPG;
using ElleVan.Model.Param;

namespace AdjustPAM.Model
{
    class ModelAdjustPAM_Tx_PAM4Upper : ModelBase
    {
        /// <summary>
        /// Suffix added to the "AdjustPAM_Tx", "AdjustPAM_PAM4Converter" and controller names, so
        /// that each PPG works with its own set of models. It stays empty for PPG1 and for any type
        /// the second constructor does not list.
        /// </summary>
        String m_ppgKey = "";

        /// <summary>
        /// The PPG module whose connect key and options are read in SyncWithUnit and
        /// InitializeAmplitudeCalc.
        /// </summary>
        ParamBase.ModType m_ppgtype;

        /// <summary>
        /// Selects PPG1, so the name suffix stays empty.
        /// </summary>
        public ModelAdjustPAM_Tx_PAM4Upper(String key) : base(true, SyncType.PowerAfter, key)
        {
            m_ppgtype = ParamBase.ModType.PPG1;
            InitializePAMTxPAM4Upper();
        }

        public ModelAdjustPAM_Tx_PAM4Upper(String key, ParamBase.ModType ppgtype) : base(true, SyncType.PowerAfter, key)
        {
            m_ppgtype = ppgtype;
            switch (ppgtype)
            {
                case ParamBase.ModType.PPG2:
                    m_ppgKey = "PPG2";
                    break;
                case ParamBase.ModType.PPG3:
                    m_ppgKey = "PPG3";
                    break;
                case ParamBase.ModType.PPG4:
                    m_ppgKey = "PPG4";
                    break;
                default :
                    break;
            }
            InitializePAMTxPAM4Upper();
        }

        /// <summary>
        /// Starts as a calculator for the option 12 PPG with zero attenuation and offset, so the
        /// handlers have an object before any unit sync; InitializeAmplitudeCalc replaces it. The
        /// lambdas below read this field when they run, not when they are created, so they use
        /// whichever calculator is current.
        /// </summary>
        AmplitudeCalc.UpperEyeAperturePAM4AmplitudeCalc m_AmplitudeCalc =
                new AmplitudeCalc.UpperEyeAperturePAM4AmplitudeCalc(
                    new MU18302xA_Opt12(), new G0375AwithJ1735A(), 0.0, 0.0, false);
        /// <summary>
        /// Registers every parameter and both transactions; each constructor calls it once, after
        /// the PPG fields are set.
        /// </summary>
        void InitializePAMTxPAM4Upper()
        {
            ParamPreserveDefaultNum totalAmplitude = new ParamPreserveDefaultNum
                ("TotalAmplitude", 1000, 10000, -10000, 0, 1);
            // Copies the new text into the calculator; int.Parse throws if the text is not a whole
            // number.
            totalAmplitude.SetSelfDependentParamChanged((pb, t) =>
            {
                 m_AmplitudeCalc.TotalAmplitude = int.Parse(t);
            });
            // Acts only when this model's UserInputDetector changes. It passes the calculator's
            // current bounds and value for this parameter to the converter helper and returns that
            // helper's result. A change from any other source returns false.
            totalAmplitude.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool isEndProcess = false;
                if (IsUserInput(m, k))
                {
                    isEndProcess = ModelAdjustPAM_PAM4Converter.
                        setParam_FromAmplitudeCalc(pb as ParamNum,
                        m_AmplitudeCalc.TotalAmplitudeMax,
                        m_AmplitudeCalc.TotalAmplitudeMin,
                        m_AmplitudeCalc.TotalAmplitude);
                }
                return isEndProcess;
            });
            Add(totalAmplitude);

            // Follows the same pattern as TotalAmplitude, but uses the calculator's Level1 bounds
            // and value.
            ParamPreserveDefaultNum level1 = new ParamPreserveDefaultNum("Level1", 0, 10000, -10000, 0, 1);
            level1.SetSelfDependentParamChanged((pb, t) =>
            {
                m_AmplitudeCalc.Level1 = int.Parse(t);
            });
            level1.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool isEndProcess = false;
                if (IsUserInput(m, k))
                {
                    isEndProcess = ModelAdjustPAM_PAM4Converter.
                        setParam_FromAmplitudeCalc(pb as ParamNum,
                        m_AmplitudeCalc.Level1Max,
                        m_AmplitudeCalc.Level1Min,
                        m_AmplitudeCalc.Level1);
                }
                return isEndProcess;
            });
            Add(level1);

            // Same pattern again, with the calculator's Level2 bounds and value.
            ParamPreserveDefaultNum level2 = new ParamPreserveDefaultNum("Level2", 0, 10000, -10000, 0, 1);
            level2.SetSelfDependentParamChanged((pb, t) =>
            {
                m_AmplitudeCalc.Level2 = int.Parse(t);
            });
            level2.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool isEndProcess = false;
                if (IsUserInput(m, k))
                {
                    isEndProcess = ModelAdjustPAM_PAM4Converter.
                        setParam_FromAmplitudeCalc(pb as ParamNum,
                        m_AmplitudeCalc.Level2Max,
                        m_AmplitudeCalc.Level2Min,
                        m_AmplitudeCalc.Level2);
                }
                return isEndProcess;
            });
            Add(level2);

            // Read-only copy of the calculator's upper bound. It is disabled below and updated
            // only when UserInputDetector changes.
            ParamNum totalAmplitudeMax = new ParamLong("TotalAmplitudeMax", 10000, 10000, 0, 1);
            // The empty self handler means this value never flows back into the calculator.
            totalAmplitudeMax.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            totalAmplitudeMax.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.TotalAmplitudeMax);
                    return true;
                }
                return false;
            });
            totalAmplitudeMax.SetEnable(false);
            Add(totalAmplitudeMax);

            // InitializeAmplitudeCalc also sets this directly, so the minimum is correct before
            // the first refresh.
            ParamNum totalAmplitudeMin = new ParamLong("TotalAmplitudeMin", 0, 10000, 0, 1);
            totalAmplitudeMin.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            totalAmplitudeMin.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.TotalAmplitudeMin);
                    return true;
                }
                return false;
            });
            totalAmplitudeMin.SetEnable(false);
            Add(totalAmplitudeMin);

            // Shows the range as "min - max". For example, a minimum of 200 and a maximum of 1000
            // give "200 - 1000".
            ParamString totalAmplitudeRange = new ParamString("TotalAmplitudeRange", "");
            totalAmplitudeRange.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            totalAmplitudeRange.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamString).SetText(String.Format("{0} - {1}",
                        m_AmplitudeCalc.TotalAmplitudeMin,
                        m_AmplitudeCalc.TotalAmplitudeMax));
                    return true;
                }
                return false;
            });
            totalAmplitudeRange.SetEnable(false);
            Add(totalAmplitudeRange);

            // Level0 and Level3 are not inputs: they only show the calculator's values and are
            // refreshed together with the other copies.
            ParamNum level0 = new ParamLong("Level0", 0, 10000, -10000, 1);
            level0.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            level0.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.Level0);
                    return true;
                }
                return false;
            });
            level0.SetEnable(false);
            Add(level0);

            ParamNum level3 = new ParamLong("Level3", 0, 10000, -10000, 1);
            level3.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            level3.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.Level3);
                    return true;
                }
                return false;
            });
            level3.SetEnable(false);
            Add(level3);

            // upper eye
            ParamNum upperEyeAmplitude = new ParamLong("UpperEyeAmplitude", 0, 10000, 0, 1);
            // The upper, middle and lower eye amplitude and rate parameters below all use this
            // same read-only copy pattern.
            upperEyeAmplitude.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            upperEyeAmplitude.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.UpperEyeAmplitude);
                    return true;
                }
                return false;
            });
            upperEyeAmplitude.SetEnable(false);
            Add(upperEyeAmplitude);

            ParamNum upperEyeRate = new ParamLong("UpperEyeRate", 0, 100, 0, 1);
            upperEyeRate.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            upperEyeRate.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.UpperEyeRate);
                    return true;
                }
                return false;
            });
            upperEyeRate.SetEnable(false);
            Add(upperEyeRate);

            // middle eye
            ParamNum middleEyeAmplitude = new ParamLong("MiddleEyeAmplitude", 0, 10000, 0, 1);
            middleEyeAmplitude.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            middleEyeAmplitude.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.MiddleEyeAmplitude);
                    return true;
                }
                return false;
            });
            middleEyeAmplitude.SetEnable(false);
            Add(middleEyeAmplitude);

            ParamNum middleEyeRate = new ParamLong("MiddleEyeRate", 0, 100, 0, 1);
            middleEyeRate.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            middleEyeRate.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.MiddleEyeRate);
                    return true;
                }
                return false;
            });
            middleEyeRate.SetEnable(false);
            Add(middleEyeRate);

            // lower eye
            ParamNum lowerEyeAmplitude = new ParamLong("LowerEyeAmplitude", 0, 10000, 0, 1);
            lowerEyeAmplitude.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            lowerEyeAmplitude.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.LowerEyeAmplitude);
                    return true;
                }
                return false;
            });
            lowerEyeAmplitude.SetEnable(false);
            Add(lowerEyeAmplitude);

            ParamNum lowerEyeRate = new ParamLong("LowerEyeRate", 0, 100, 0, 1);
            lowerEyeRate.SetSelfDependentParamChanged((pb, t) =>
            {
                return;
            });
            lowerEyeRate.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.LowerEyeRate);
                    return true;
                }
                return false;
            });
            lowerEyeRate.SetEnable(false);
            Add(lowerEyeRate);

            // Pushes the calculator's three PPG amplitudes into this PPG's converter model in two
            // cases. The first is a refresh while the Tx model's OutputSignal shows "PAM4 Upper".
            // The second is a change of that OutputSignal to "0" while Measure's SQAConnectState
            // is "1".
            ParamString changeParam = new ParamString("AmplitudeChangeReceiver", String.Empty);
            changeParam.SetDependentParamChanged((pb, m, k, t) =>
            {
                // if output signal is PAM4 Uppper
                if (IsUserInput(m, k) &&
                    Models.GetParamEnum("AdjustPAM_Tx" + m_ppgKey, "OutputSignal").GetItemText() == "PAM4 Upper")
                {
                    var converter = (ModelAdjustPAM_PAM4Converter)Models.GetModel("AdjustPAM_PAM4Converter" + m_ppgKey);
                    converter.ApplyAmplitudeSetting(m_AmplitudeCalc.PPG1Amplitude, m_AmplitudeCalc.PPG2Amplitude, m_AmplitudeCalc.PPG3Amplitude);
                    return true;
                }
                else if (m == "AdjustPAM_Tx" + m_ppgKey && k == "OutputSignal"
                    && t == "0" && Models.GetParamEnum("Measure", "SQAConnectState").ToString() == "1")
                {
                    var converter = (ModelAdjustPAM_PAM4Converter)Models.GetModel("AdjustPAM_PAM4Converter" + m_ppgKey);
                    converter.ApplyAmplitudeSetting(m_AmplitudeCalc.PPG1Amplitude, m_AmplitudeCalc.PPG2Amplitude, m_AmplitudeCalc.PPG3Amplitude);
                    return true;
                }
                return false;
            });
            Add(changeParam);

            // Refresh counter. It returns true for edits of this model's TotalAmplitude, Level1 or
            // Level2, SyncWithAmplitudeCalc increments it, and every handler that calls
            // IsUserInput waits for it to change.
            ParamLong UserInputDetector = new ParamLong("UserInputDetector", 0, 99999999, -99999999, 1);
            UserInputDetector.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Edits to any other parameter, or to other models, return false.
                if (m == GetModelName())
                {
                    if (k == "TotalAmplitude" || k == "Level1" || k == "Level2")
                    {
                        return true;
                    }
                }
                return false;
            });
            Add(UserInputDetector);

            // Transactions
            TransactionLogic SetDefault = new TransactionLogic(this, "SetDefault");
            SetDefault.Logic = () =>
            {
                SetDefaultAmplitudes();
            };
            AddTransaction(SetDefault);

            // Reloads the calculator from the current TotalAmplitude, Level1 and Level2 values and
            // refreshes.
            TransactionLogic SetFromParam = new TransactionLogic(this, "SetFromParam");
            SetFromParam.Logic = () =>
            {
                SetFromParamAmplitudes();
            };
            AddTransaction(SetFromParam);
        }
        /// <summary>
        /// After the base sync, PPG1 must be a data interface module, otherwise
        /// NotSupportedException is thrown. If this model's own PPG is not one, the calculator is
        /// left as it was.
        /// </summary>
        public override void SyncWithUnit()
        {
            base.SyncWithUnit();

            Framework.ModuleElements.ConnectKey key = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG1);
            var iFKey = key as Framework.ModuleElements.ConnectKeyDataIFModule;
            if (iFKey == null)
            {
                throw new NotSupportedException(iFKey + " is null. from AdjustPAM_Skew SyncWithUnit");
            }

            Framework.ModuleElements.ConnectKey PPGkey = Models.ModuleManager.GetConnectKey(m_ppgtype);
            var ppgIFKey = PPGkey as Framework.ModuleElements.ConnectKeyDataIFModule;
            if (ppgIFKey == null)
            {
                return;
            }

            InitializeAmplitudeCalc();
        }

        /// <summary>
        /// Re-applies the stored values to the calculator. The UserInputDetector refresh then also
        /// updates the converter when the output is PAM4 Upper.
        /// </summary>
        public override void SyncWithAdjustedUnit()
        {
            SetFromParamAmplitudes();
        }

        /// <summary>
        /// Builds a new calculator from the PPG's capabilities and the equipment setup, replacing
        /// the old one; user parameter values are not loaded into it here.
        /// </summary>
        void InitializeAmplitudeCalc()
        {
            var ppg = Models.ModuleManager.GetModuleElement(m_ppgtype);
            AmplitudeCalc.PPG.IPulsePatternGenerator PPG;
            // The SI PPG check takes priority over option numbers. Option 13 or 23 selects the
            // Opt13 model, and anything else, including a module with no options, falls back to
            // Opt12.
            if (ppg.CheckSIPPG())
            {
                PPG = new MU195020A();
            }
            else if (ppg.OptionNumbers.Any(us => us == 13 || us == 23))
            {
                PPG = new MU18302xA_Opt13();
            }
            else
            {
                PPG = new MU18302xA_Opt12();
            }

            AmplitudeCalc.PAM4Converter.IPAM4Converter3Input PAM4Converter =
                new G0375AwithJ1735A();
            // ExternalAtt item "0" gives zero attenuation, and any other item gives 6.
            double attenuatorAttenuation = Models.GetParamEnum
                ("AdjustPAM_EquipmentSetup", "ExternalAtt").ToString() == "0" ? 0 : 6;
            double resultAmplOffset = Models.GetParamNum
                ("AdjustPAM_EquipmentSetup", "OutputGain").GetValue();

            bool isOptimizeAmplitudeRange = false;

            m_AmplitudeCalc = new AmplitudeCalc.UpperEyeAperturePAM4AmplitudeCalc
                (PPG, PAM4Converter, attenuatorAttenuation, resultAmplOffset, isOptimizeAmplitudeRange);

            // Only TotalAmplitudeMin is updated here; the maximum and the other copies wait for
            // the next UserInputDetector change.
            GetParamNum("TotalAmplitudeMin").SetValue(m_AmplitudeCalc.TotalAmplitudeMin);
        }

        /// <summary>
        /// Clamps the Tx model's default to the calculator's maximum before handing it to the
        /// calculator. For example, a default of 1200 with a maximum of 1000 becomes 1000.
        /// </summary>
        void SetDefaultAmplitudes()
        {
            int defaultTotalAmplitude = Convert.ToInt32(
                Models.GetParamNum("AdjustPAM_Tx" + m_ppgKey, "TotalAmplitudeDef").GetValue());
            defaultTotalAmplitude = Math.Min(defaultTotalAmplitude, m_AmplitudeCalc.TotalAmplitudeMax);
            m_AmplitudeCalc.SetDefaultAmplitudes(defaultTotalAmplitude);
            // Without this step, the copied parameters and the converter would keep their old
            // values.
            SyncWithAmplitudeCalc();
        }

        void SetFromParamAmplitudes()
        {
            m_AmplitudeCalc.SetAllParams(Convert.ToInt32(GetParamNum("TotalAmplitude").GetValue()),
                Convert.ToInt32(GetParamNum("Level1").GetValue()),
                Convert.ToInt32(GetParamNum("Level2").GetValue()));
            SyncWithAmplitudeCalc();
        }

        /// <summary>
        /// Changing the counter is what fires the refresh handlers; its actual value carries no
        /// other meaning.
        /// </summary>
        void SyncWithAmplitudeCalc()
        {
            var usrInputDetector = GetParamNum("UserInputDetector");
            usrInputDetector.SetValue(usrInputDetector.GetValue() + 1);
        }

        /// <summary>
        /// True only for a change of this model's UserInputDetector. A direct edit of
        /// TotalAmplitude itself therefore returns false, and the refresh happens one step later
        /// through the counter.
        /// </summary>
        bool IsUserInput(String modelName, String paramName)
        {
            return modelName == GetModelName() && paramName == "UserInputDetector";
        }

        /// <summary>
        /// Turns the controller's output-limit indicator on when any of the three converter
        /// emphasis limit states is not "PASS", and off when all three are. Nothing happens if no
        /// matching controller is registered.
        /// </summary>
        public virtual void SetPPGEmaphasisLimitOver()
        {
            var p1Limit = Models.GetParamEnum("AdjustPAM_PAM4Converter" + m_ppgKey, "Data1EmphasisOutputLimitState");
            var p2Limit = Models.GetParamEnum("AdjustPAM_PAM4Converter" + m_ppgKey, "Data2EmphasisOutputLimitState");
            var p3Limit = Models.GetParamEnum("AdjustPAM_PAM4Converter" + m_ppgKey, "Data3EmphasisOutputLimitState");

            var cont = Conts.GetCont("AdjustPAM_Tx_PAM4Upper" + m_ppgKey) as Controller.ContAdjustPAM_Tx_PAM4Upper;
            if (cont != null)
            {
                if (p1Limit.GetItemText() != "PASS"
                    || p2Limit.GetItemText() != "PASS"
                    || p3Limit.GetItemText() != "PASS")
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

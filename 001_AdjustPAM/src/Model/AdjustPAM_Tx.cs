/*
 * Defines two transmit-side models for PAM adjustment, one per pulse pattern generator, told apart
 * by a name suffix held in m_ppgKey. ModelAdjustPAM_Tx holds the output type, eye choice, output
 * signal and output switch enums, and its SetDefault transaction works out a shared default total
 * amplitude. It then runs SetDefault on the per-signal amplitude models. ModelAdjustPAM_Tx_NRZ
 * keeps an NrzAmplitudeCalc, rebuilds it from module and equipment-setup parameters in
 * SyncWithUnit, and then bumps the UserInputDetector counter. Each parameter that checks
 * IsUserInput then copies the calculator's current values back.
 */
namespace AdjustPAM.Model
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Framework;
    using Framework.Param;
    using Framework.Transaction;
	using Framework.ModuleElements;
    
    using AdjustPAM;

    internal class ModelAdjustPAM_Tx : ModelBase
    {
        private ParamBase.ModType m_ppgtype;
        /// <summary>
        /// Suffix appended to model names such as "AdjustPAM_Tx", so that lookups reach the models
        /// of the same generator; it stays empty for PPG1 and for any type the constructor switch
        /// does not list.
        /// </summary>
        private string m_ppgKey = "";

        #region [Constructor]
        /// <summary>
        /// Fixes the type to PPG1 and leaves m_ppgKey empty, so every model name this instance
        /// builds is unsuffixed.
        /// </summary>
        public ModelAdjustPAM_Tx(string key)
            : base(true, ModelBase.SyncType.AdjustedUnit, key)
        {
            m_ppgtype = ParamBase.ModType.PPG1;
            InitializeAdjustPAMTx();
        }

        public ModelAdjustPAM_Tx(string key, ParamBase.ModType ppgtype)
            : base(true, ModelBase.SyncType.AdjustedUnit, key)
        {
            this.m_ppgtype = ppgtype;

            // Only PPG2 to PPG4 set a suffix; every other type, PPG1 included, falls through with
            // the empty key.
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
            }

            InitializeAdjustPAMTx();
        }
        #endregion

        #region [Get/Set Functions]
        // 각 함수의 Unit 값 변경시 override
        // model 고유의 파라메터 이외에도 system param 제 2, 제 3의 unit 파라메터도 변경하기 위해 사용
        public override void SyncWithUnit()
        {
        }

        public override void SyncWithAdjustedUnit()
        {
        }

        private void InitializeAdjustPAMTx()
        {
            // Item order matters: index 0 is PAM4 and index 1 is NRZ, and the "1" compared in the
            // OutputSignal dependency means NRZ.
            ParamEnum outputType = new ParamEnum("OutputType", 0);
            outputType.AddItem("PAM4");
            outputType.AddItem("NRZ");
            // Any change to the output type writes "0" to Measure's SystemDataOutputONOFF, turning
            // data output off; OutputSW then follows through its own dependency.
            outputType.SetSelfDependentParamChanged(delegate(ParamBase pb, string text)
            {
                Models.GetParamEnum("Measure", "SystemDataOutputONOFF").SetText("0");
            });

            // Only a change of Measure's SQASelectPPG is handled here; checkPAM4Selected disables
            // this enum when the selected generator is a PAM4 module.
            outputType.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                return checkPAM4Selected(pb, modelName, keyName);
            });

            this.Add(outputType);

            // Items 0, 1 and 2 map one to one onto OutputSignal items 0, 1 and 2 in the expression
            // that sets OutputSignal.
            ParamEnum enlargeEye = new ParamEnum("EnlargeEye", 1);
            enlargeEye.AddItem("Enlarge Upper Eye");
            enlargeEye.AddItem("Variable Middle Eye");
            enlargeEye.AddItem("Enlarge Lower Eye");
            enlargeEye.SetSelfDependentParamChanged(delegate(ParamBase pb, string text)
            {
                Models.GetParamEnum("Measure", "SystemDataOutputONOFF").SetText("0");
            });


            enlargeEye.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                // The expected name is built with m_ppgKey, so only the OutputType of this same
                // generator's Tx model triggers the check.
                if (modelName == "AdjustPAM_Tx" + m_ppgKey && keyName == "OutputType")
                {
                    // LinearSelect at "0" disables the eye choice whatever the output type is;
                    // otherwise the eye choice is enabled only while PAM4 is selected.
                    if (Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect").ToString() == "0")
                    {
                        pb.SetEnable(false);
                    }
                    else
                    {
                        pb.SetEnable(this.GetParamEnum("OutputType").GetItemText() == "PAM4");
                    }

                    return true;
                }

                return false;
            });

            this.Add(enlargeEye);

            // NRZ is index 3; the NRZ model reacts to OutputSignal text "3" when it decides
            // whether to apply the amplitude to the converter.
            ParamEnum outputSignal = new ParamEnum("OutputSignal", 1);
            outputSignal.AddItem("PAM4 Upper");
            outputSignal.AddItem("PAM4 Middle");
            outputSignal.AddItem("PAM4 Lower");
            outputSignal.AddItem("NRZ");

            outputSignal.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                if ((modelName == "AdjustPAM_Tx" + m_ppgKey && keyName == "OutputType") ||
                    (modelName == "AdjustPAM_Tx" + m_ppgKey && keyName == "EnlargeEye"))
                {
                    // Example: OutputType "1" (NRZ) gives "3" whatever the eye is; with PAM4,
                    // EnlargeEye "2" gives "2" (PAM4 Lower); any eye text not matched falls back
                    // to "1" (PAM4 Middle).
                    pb.SetText(this.GetParamEnum("OutputType").ToString() == "1" ? "3" :
                                this.GetParamEnum("EnlargeEye").ToString() == "0" ? "0" :
                                this.GetParamEnum("EnlargeEye").ToString() == "1" ? "1" :
                                this.GetParamEnum("EnlargeEye").ToString() == "2" ? "2" : "1");
                    return true;
                }

                return false;

            });

            this.Add(outputSignal);

            // The panel's output switch shows the system data output of the measure model, which
            // the output type and eye changes above turn off. It is neither saved nor initialized.
            ParamEnum outputSW = new ParamEnum("OutputSW", int.Parse(Models.GetParamEnum("Measure", "SystemDataOutputONOFF").ToString()));
            outputSW.AddItem("OFF");
            outputSW.AddItem("ON");
            outputSW.SetIgnoreDecode(true);
            outputSW.SetIgnoreInitialize(true);
            outputSW.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                if (modelName == "Measure" && keyName == "SystemDataOutputONOFF")
                {
                    pb.SetText(text);
                    return true;
                }
                return false;
            });
            this.Add(outputSW);

            // Disabled, so it is not edited by hand; SetDefaultAmplitudes fills it, and the NRZ
            // model's SetDefault reads it back through the suffixed Tx model name.
            ParamNum totalAmplitudeDef = new ParamLong("TotalAmplitudeDef", 0, 10000, 0, 1);
            totalAmplitudeDef.SetEnable(false);
            this.Add(totalAmplitudeDef);

            TransactionLogic tl;
            tl = new TransactionLogic(this, "SetDefault");
            tl.Logic = delegate()
            {
                this.SetDefaultAmplitudes();
            };

            this.AddTransaction(tl);
        }

        /// <summary>
        /// Picks the amplitude models for this generator and takes the largest TotalAmplitudeMin
        /// among them, with 450 as the floor. It stores that value in TotalAmplitudeDef, then runs
        /// each model's SetDefault. Example: minimums 300, 520 and 480 give 520; if all are below
        /// 450, the result is 450. The value must be stored before the second loop, because those
        /// transactions read it.
        /// </summary>
        private void SetDefaultAmplitudes()
        {
            string[] tAmpModels = null;

            // When the LinearSelect item text matches, only the Middle and NRZ models are
            // defaulted; otherwise all four signal models are.
            if (Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect").GetItemText() == "G0375A")
            {
                tAmpModels = new string[] { "AdjustPAM_Tx_PAM4Middle" + m_ppgKey, "AdjustPAM_Tx_NRZ" + m_ppgKey };
            }
            else
            {
                tAmpModels = new string[] { "AdjustPAM_Tx_PAM4Upper" + m_ppgKey, "AdjustPAM_Tx_PAM4Middle" + m_ppgKey, "AdjustPAM_Tx_PAM4Lower" + m_ppgKey, "AdjustPAM_Tx_NRZ" + m_ppgKey };
            }

            double maxMinAmplitude = 450;
            foreach (var ampName in tAmpModels)
            {
                maxMinAmplitude = Math.Max(maxMinAmplitude, Models.GetParamNum(ampName, "TotalAmplitudeMin").GetValue());
            }
            this.GetParamNum("TotalAmplitudeDef").SetValue(maxMinAmplitude);

            foreach (var ampName in tAmpModels)
            {
                Models.GetModel(ampName).ExecuteTransaction("SetDefault");
            }
        }

        /// <summary>
        /// Handles only Measure's SQASelectPPG: it looks up the connect key of the generator at the
        /// selected index. Disables the parameter only when that key is a ConnectKeyPAM4Module; a
        /// key of another type, or null, leaves it enabled. Returns false for every other key so
        /// that the change is not handled here.
        /// </summary>
        bool checkPAM4Selected(ParamBase param, string modelName, string keyName)
        {
            if (modelName == "Measure" && keyName == "SQASelectPPG")
            {
                var selectPpg = Models.GetParamEnum("Measure", "SQASelectPPG");
                var sqaPpgMod = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.PPG, int.Parse(selectPpg.ToString()));
                var PAM4Mod = sqaPpgMod as ConnectKeyPAM4Module;
                bool enable = true;
                if (PAM4Mod != null)
                {
                    enable = false;
                }
                param.SetEnable(enable);
                return true;
            }
            else
                return false;
        }
        #endregion
    }

    /// <summary>
    /// Mirrors an NRZ amplitude calculator into parameters; the calculator is the source of the
    /// limits and levels, and the parameters copy from it only when UserInputDetector changes.
    /// </summary>
    internal class ModelAdjustPAM_Tx_NRZ : ModelBase
    {
        private ParamBase.ModType m_ppgtype;
        private string m_ppgKey = "";
        /// <summary>
        /// Starting calculator, with a fixed generator and converter pair, zero attenuation and
        /// gain and no noise generator; it is used until InitializeAmplitudeCalc replaces it in
        /// SyncWithUnit. The delegates below read it directly, so it must not be left null.
        /// </summary>
        private AdjustPAM.Model.AmplitudeCalc.NrzAmplitudeCalc m_AmplitudeCalc = new AdjustPAM.Model.AmplitudeCalc.NrzAmplitudeCalc(new AdjustPAM.Model.AmplitudeCalc.PPG.MU18302xA_Opt12(), new AdjustPAM.Model.AmplitudeCalc.PAM4Converter.G0375AwithJ1735A(), 0, 0, false);

        #region [Constructor]
        public ModelAdjustPAM_Tx_NRZ(string key)
            : base(true, ModelBase.SyncType.AdjustedUnit, key)
        {
            m_ppgtype = ParamBase.ModType.PPG1;
            InitializePAMTxNRZ();
        }

        public ModelAdjustPAM_Tx_NRZ(string key, ParamBase.ModType ppgtype)
            : base(true, ModelBase.SyncType.AdjustedUnit, key)
        {
            this.m_ppgtype = ppgtype;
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
            }

            InitializePAMTxNRZ();
        }

        #endregion 
        
        #region [Get/Set Functions]
        // 각 함수의 Unit 값 변경시 override
        // model 고유의 파라메터 이외에도 system param 제 2, 제 3의 unit 파라메터도 변경하기 위해 사용
        public override void SyncWithUnit()
        {
            base.SyncWithUnit();

            /// convert system param

            var ConnectKeyBert = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG1);
            // The PPG1 connect key must be a ConnectKeyDataIFModule, or the sync stops with
            // NotSupportedException.
            var moduleBert = ConnectKeyBert as ConnectKeyDataIFModule;
            if (moduleBert == null)
            {
                throw new NotSupportedException(moduleBert + " is null. from AdjustPAM_Skew SyncWithUnit");
            }

            var connectKeyPPGUnit = Models.ModuleManager.GetConnectKey(m_ppgtype);
            var modulePpgUnit = connectKeyPPGUnit as ConnectKeyDataIFModule;


            // If this instance's own generator is not a data IF module, the sync returns here, and
            // the previous calculator stays in use.
            if (modulePpgUnit == null)
            {
                return;
            }

            InitializeAmplitudeCalc();

        }

        /// <summary>
        /// Pushes the current TotalAmplitude parameter into the calculator and signals the
        /// dependent parameters.
        /// </summary>
        public override void SyncWithAdjustedUnit()
        {
            SetFromParamAmplitudes();
        }

        private void InitializePAMTxNRZ()
        {
            // Its own changes go into the calculator through int.Parse, so the text must be an
            // integer. On a detector bump it copies the calculator's minimum, maximum and value
            // back, in that order. It returns true only if one of them differed; for example, a
            // calculator minimum of 400 against a parameter minimum of 300 updates the minimum and
            // reports a change.
            ParamNum totalAmplitude = new ParamLong("TotalAmplitude", 1000, 10000, -10000, 1);
            totalAmplitude.SetSelfDependentParamChanged(delegate(ParamBase pb, string text)
            {
                m_AmplitudeCalc.TotalAmplitude = int.Parse(text);
            });

            totalAmplitude.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                bool changed = false;
                if (IsUserInput(modelName, keyName))
                {
                    var numParam = pb as ParamNum;
                    if (numParam.GetMin() != m_AmplitudeCalc.TotalAmplitudeMin)
                    {
                        numParam.SetMin(m_AmplitudeCalc.TotalAmplitudeMin);
                        changed = true;
                    }
                    if (numParam.GetMax() != m_AmplitudeCalc.TotalAmplitudeMax)
                    {
                        numParam.SetMax(m_AmplitudeCalc.TotalAmplitudeMax);
                        changed = true;
                    }
                    if (numParam.GetValue() != m_AmplitudeCalc.TotalAmplitude)
                    {
                        numParam.SetValue(m_AmplitudeCalc.TotalAmplitude);
                        changed = true;
                    }
                }
                return changed;
            });

            this.Add(totalAmplitude);

            ParamNum totalAmplitudeMax = new ParamLong("TotalAmplitudeMax", 10000, 10000, 0, 1);
            totalAmplitudeMax.SetSelfDependentParamChanged(delegate(ParamBase pb, string text)
            {
            });

            // Read-only mirror of the calculator maximum, refreshed only on a detector bump of
            // this model.
            totalAmplitudeMax.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                if (IsUserInput(modelName, keyName))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.TotalAmplitudeMax);
                    return true;
                }

                return false;
            });

            totalAmplitudeMax.SetEnable(false);
            this.Add(totalAmplitudeMax);

            ParamNum totalAmplitudeMin = new ParamLong("TotalAmplitudeMin", 0, 10000, 0, 1);
            totalAmplitudeMin.SetSelfDependentParamChanged(delegate(ParamBase pb, string text)
            {
            });

            // Read-only mirror of the calculator minimum; InitializeAmplitudeCalc also writes it
            // directly, so the Tx model's SetDefault can read it before any bump.
            totalAmplitudeMin.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                if (IsUserInput(modelName, keyName))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.TotalAmplitudeMin);
                    return true;
                }

                return false;
            });

            totalAmplitudeMin.SetEnable(false);
            this.Add(totalAmplitudeMin);

            ParamString totalAmplitudeRange = new ParamString("TotalAmplitudeRange", "");
            totalAmplitudeRange.SetSelfDependentParamChanged(delegate(ParamBase pb, string text)
            {
            });

            // Shows the limits as text; for example, a minimum of 300 and a maximum of 1200 give
            // "300 - 1200".
            totalAmplitudeRange.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                if (IsUserInput(modelName, keyName))
                {
                    (pb as ParamString).SetText(string.Format("{0} - {1}", m_AmplitudeCalc.TotalAmplitudeMin, m_AmplitudeCalc.TotalAmplitudeMax));
                    return true;
                }

                return false;
            });

            totalAmplitudeRange.SetEnable(false);
            this.Add(totalAmplitudeRange);

            ParamNum level0 = new ParamLong("Level0", 0, 10000, -10000, 1);
            level0.SetSelfDependentParamChanged(delegate(ParamBase pb, string text)
            {
            });

            // Level0 and Level1 are read-only copies of the calculator's levels, taken on each
            // detector bump.
            level0.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                if (IsUserInput(modelName, keyName))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.Level0);
                    return true;
                }

                return false;
            });

            level0.SetEnable(false);
            this.Add(level0);

            ParamNum level1 = new ParamLong("Level1", 0, 10000, -10000, 1);
            level1.SetSelfDependentParamChanged(delegate(ParamBase pb, string text)
            {
            });

            level1.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                if (IsUserInput(modelName, keyName))
                {
                    (pb as ParamNum).SetValue(m_AmplitudeCalc.Level1);
                    return true;
                }

                return false;
            });

            level1.SetEnable(false);
            this.Add(level1);

            ParamString amplitudeChangeReceiver = new ParamString("AmplitudeChangeReceiver", string.Empty);
            // Two triggers send the calculator's PPG1Amplitude to the converter model of the same
            // generator. One is a detector bump while the Tx OutputSignal item text is "NRZ". The
            // other is OutputSignal changing to index "3" while Measure's SQAConnectState is "1".
            // The cast throws InvalidCastException if the model found is not a
            // ModelAdjustPAM_PAM4Converter.
            amplitudeChangeReceiver.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                if (IsUserInput(modelName, keyName) && Models.GetParamEnum("AdjustPAM_Tx" + m_ppgKey, "OutputSignal").GetItemText() == "NRZ")
                {
                    var converter = (ModelAdjustPAM_PAM4Converter)Models.GetModel("AdjustPAM_PAM4Converter" + m_ppgKey);
                    converter.ApplyAmplitudeSetting(m_AmplitudeCalc.PPG1Amplitude);
                    return true;
                }

                if (modelName == "AdjustPAM_Tx" + m_ppgKey && keyName == "OutputSignal" && text == "3" &&
                    Models.GetParamEnum("Measure", "SQAConnectState").ToString() == "1")
                {
                    var converter = (ModelAdjustPAM_PAM4Converter)Models.GetModel("AdjustPAM_PAM4Converter" + m_ppgKey);
                    converter.ApplyAmplitudeSetting(m_AmplitudeCalc.PPG1Amplitude);
                    return true;
                }

                return false;
            });

            this.Add(amplitudeChangeReceiver);

            ParamLong userInputDetector = new ParamLong("UserInputDetector", 0, 99999999, -99999999, 1);
            // Returns true only for this model's TotalAmplitude or Level2 keys; the other
            // parameters here listen for this parameter's own key through IsUserInput.
            userInputDetector.SetDependentParamChanged(delegate(ParamBase pb, string modelName, string keyName, string text)
            {
                if (modelName == this.GetModelName())
                {
                    if (keyName == "TotalAmplitude" || keyName == "Level2")
                    {
                        return true;
                    }
                }

                return false;
            });

            this.Add(userInputDetector);

            TransactionLogic tl;
            tl = new TransactionLogic(this, "SetDefault");
            tl.Logic = delegate()
            {
                this.SetDefaultAmplitudes();
            };

            this.AddTransaction(tl);

            // Lets other code push the TotalAmplitude parameter into the calculator and refresh
            // the mirrors, just as SyncWithAdjustedUnit does.
            tl = new TransactionLogic(this, "SetFromParam");
            tl.Logic = delegate()
            {
                this.SetFromParamAmplitudes();
            };

            this.AddTransaction(tl);
        }

        /// <summary>
        /// Rebuilds the calculator for the current module and equipment setup. The generator model
        /// comes from the CheckSIPPG test first, then from option number 13 or 23, and otherwise
        /// falls back to the default class. The converter choice depends on LinearSelect, and
        /// attenuation is 0 or 6 according to ExternalAtt.
        /// </summary>
        private void InitializeAmplitudeCalc()
        {
            AdjustPAM.Model.AmplitudeCalc.PPG.IPulsePatternGenerator ppg;
            AdjustPAM.Model.AmplitudeCalc.PAM4Converter.IPAM4Converter2Input conv;
            double extAtt, outGain;
            bool useNoiseGen;

            var modEle = Models.ModuleManager.GetModuleElement(m_ppgtype);

            if (modEle.CheckSIPPG())
            {
                ppg = new AdjustPAM.Model.AmplitudeCalc.PPG.MU195020A();
            }
            else if (modEle.OptionNumbers.Any(us => us == 13 || us == 23))
            {
                ppg = new AdjustPAM.Model.AmplitudeCalc.PPG.MU18302xA_Opt13();
            }
            else
            {
                ppg = new AdjustPAM.Model.AmplitudeCalc.PPG.MU18302xA_Opt12();
            }

            if (Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect").ToString() == "0")
            {
                conv = new AdjustPAM.Model.AmplitudeCalc.PAM4Converter.G0375A();
            }
            else
            {
                conv = new AdjustPAM.Model.AmplitudeCalc.PAM4Converter.G0375AwithJ1735A();
            }

            extAtt = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "ExternalAtt").ToString() == "0" ? 0 : 6;
            outGain = Models.GetParamNum("AdjustPAM_EquipmentSetup", "OutputGain").GetValue();
            useNoiseGen = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "UseNoiseGenerator").ToString() == "1";

            // The noise generator is used only when the setup enables it and the module also
            // passes CheckSIModule; either check false turns it off.
            useNoiseGen &= modEle.CheckSIModule();

            m_AmplitudeCalc = new AdjustPAM.Model.AmplitudeCalc.NrzAmplitudeCalc(ppg, conv, extAtt, outGain, useNoiseGen);

            // Only the minimum is written straight away; the other mirrors wait for the next
            // UserInputDetector bump.
            this.GetParamNum("TotalAmplitudeMin").SetValue(m_AmplitudeCalc.TotalAmplitudeMin);
        
        }

        /// <summary>
        /// Takes the default from the Tx model of the same generator and caps it at the calculator
        /// maximum. Example: a default of 520 with a maximum of 450 sets 450. Convert.ToInt32
        /// rounds a fractional value to the nearest integer, with halves going to the even integer.
        /// </summary>
        private void SetDefaultAmplitudes()
        {
            int totAmp = System.Convert.ToInt32(Models.GetParamNum("AdjustPAM_Tx" + m_ppgKey, "TotalAmplitudeDef").GetValue());
            totAmp = Math.Min(totAmp, m_AmplitudeCalc.TotalAmplitudeMax);
            
            m_AmplitudeCalc.SetDefaultAmplitudes(totAmp);
            
            SyncWithAmplitudeCalc();
        }

        private void SetFromParamAmplitudes()
        {
            // Convert.ToInt32 rounds the parameter value to the nearest integer before it reaches
            // the calculator.
            m_AmplitudeCalc.TotalAmplitude = System.Convert.ToInt32(this.GetParamNum("TotalAmplitude").GetValue());

            SyncWithAmplitudeCalc();
        }

        /// <summary>
        /// 파라미터 changed에서 발생하는 페어런트 call back 함수 변동 사항으로 인해, 계산된 값을 출력했음에도, 체인지 되지 않음.
        /// 지금은 강제로 한번 더 체인지 이벤트 요청함.
        /// </summary>
        private void SyncWithAmplitudeCalc()
        {
            // Each call adds one, for example 5 to 6, so the value always differs from the last
            // one and the parameters keyed on this detector react.
            var detector = this.GetParamNum("UserInputDetector");
            detector.SetValue(detector.GetValue() + 1);
        }

        private bool IsUserInput(string modelName, string paramName)
        {
            // True only for this same model's UserInputDetector; the same detector key coming from
            // another generator's model does not match.
            return (modelName == this.GetModelName() && paramName == "UserInputDetector");
        }
        #endregion
    }
}

/*
 * Exposes a PAM4 middle-eye amplitude setup as framework parameters and keeps them in step with a
 * MiddleEyeAperturePAM4AmplitudeCalc instance. The two editable values, TotalAmplitude and Level2,
 * are written into the calculator as they change. The read-only levels, eye amplitudes, rates and
 * limits are copied back out of it whenever the UserInputDetector counter is bumped. SyncWithUnit
 * rebuilds the calculator from the connected module and the equipment-setup parameters, and the
 * SetDefault and SetFromParam transactions recompute it and then bump the counter.
 * AmplitudeChangeReceiver hands the calculator's PPG1 and PPG2 amplitudes to the PAM4 converter
 * model that carries the same key suffix as the Tx model.
 */
using System;
using System.Linq;
using Framework;
using Framework.Param;
using Framework.Transaction;
using Framework.ModuleElements;
using AdjustPAM.Model.AmplitudeCalc.PPG;
using AdjustPAM.Model.AmplitudeCalc.PAM4Converter;
using ElleVan.Model.Param;

namespace AdjustPAM.Model
{
    class ModelAdjustPAM_Tx_PAM4Middle: ModelBase
    {
        /// <summary>
        /// Suffix appended to the model names looked up in Models ("AdjustPAM_Tx",
        /// "AdjustPAM_PAM4Converter"). It stays empty for MASTER and for any type other than PPG2
        /// to PPG4, so those instances use the unsuffixed models.
        /// </summary>
        string m_ppgKey = "";
        /// <summary>
        /// Module type whose connect key and module element are read by SyncWithUnit and
        /// InitializeAmplitudeCalc.
        /// </summary>
        ParamBase.ModType m_ppgtype;
        /// <summary>
        /// Initial calculator built from fixed choices: Opt12 PPG, G0375A with J1735A, zero
        /// attenuation, zero gain and no noise generator. It gives the parameter callbacks an
        /// object to read before SyncWithUnit replaces it.
        /// </summary>
        AdjustPAM.Model.AmplitudeCalc.MiddleEyeAperturePAM4AmplitudeCalc m_AmplitudeCalc = new AdjustPAM.Model.AmplitudeCalc.MiddleEyeAperturePAM4AmplitudeCalc(new MU18302xA_Opt12(), new G0375AwithJ1735A(), 0, 0, false);

        public ModelAdjustPAM_Tx_PAM4Middle(string key)
            : base(true, SyncType.TX_PARAM, key)
        {
            m_ppgtype = ParamBase.ModType.MASTER;
            InitializeTxPAM4Middel();
        }

        public ModelAdjustPAM_Tx_PAM4Middle(string key, ParamBase.ModType ppgtype)
            : base(true, SyncType.TX_PARAM, key)
        {
            m_ppgtype = ppgtype;

            // For example, PPG3 gives the key "PPG3", so this instance reads "AdjustPAM_TxPPG3"
            // and drives "AdjustPAM_PAM4ConverterPPG3".
            switch (ppgtype) {
                case ParamBase.ModType.PPG2: m_ppgKey = "PPG2"; break;
                case ParamBase.ModType.PPG3: m_ppgKey = "PPG3"; break;
                case ParamBase.ModType.PPG4: m_ppgKey = "PPG4"; break;
                default: break;
            }

            InitializeTxPAM4Middel();
        }

        private void InitializeTxPAM4Middel()
        {
            ParamNum param;
            ParamString paramStr;
            ParamLong paramLong;
            #region Agent
            #region Constrol
            // Editable control. Its self-change callback parses the new text straight into the
            // calculator, so text that is not an integer makes int.Parse throw.
            param = new ParamPreserveDefaultNum("TotalAmplitude", 1000, 10000, -10000, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {
                this.m_AmplitudeCalc.TotalAmplitude = int.Parse(t);
            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool rt = false;
                // Reacts to the Measure model's PPG selection by enabling or disabling this
                // parameter.
                rt = checkPAM4Selected(pb, m, k);
                // On a detector tick the parameter is rewritten from the calculator's current
                // value and limits. That result replaces the one returned by checkPAM4Selected.
                if (this.IsUserInput(m, k))
                {
                    rt = ModelAdjustPAM_PAM4Converter.setParam_FromAmplitudeCalc(pb as ParamNum,
                        this.m_AmplitudeCalc.TotalAmplitudeMax,
                        this.m_AmplitudeCalc.TotalAmplitudeMin,
                        this.m_AmplitudeCalc.TotalAmplitude);
                }
                return rt;
            });
            Add(param);

            // Same pattern as TotalAmplitude, but using the calculator's Level2 value and Level2
            // limits.
            param = new ParamPreserveDefaultNum("Level2", 0, 10000, -10000, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {
                this.m_AmplitudeCalc.Level2 = int.Parse(t);
            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                bool rt = false;
                rt = checkPAM4Selected(pb, m, k);
                if (this.IsUserInput(m, k))
                {
                    rt = ModelAdjustPAM_PAM4Converter.setParam_FromAmplitudeCalc(pb as ParamNum,
                        this.m_AmplitudeCalc.Level2Max,
                        this.m_AmplitudeCalc.Level2Min,
                        this.m_AmplitudeCalc.Level2);
                }
                return rt;
            });
            Add(param);
            #endregion
            #region Informaiton
            // From here to the end of the region the parameters are information only. Each one is
            // disabled for editing, does nothing on its own change, and is refreshed from the
            // calculator only when UserInputDetector changes.
            param = new ParamLong("TotalAmplitudeMax", 10000, 10000, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {
                
            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.TotalAmplitudeMax);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            param = new ParamLong("TotalAmplitudeMin", 0, 10000, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {

            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.TotalAmplitudeMin);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            paramStr = new ParamString("TotalAmplitudeRange", "");
            paramStr.SetSelfDependentParamChanged((pb, t) => { });
            paramStr.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamString).SetText(string.Format("{0} - {1}", this.m_AmplitudeCalc.TotalAmplitudeMin, this.m_AmplitudeCalc.TotalAmplitudeMax));
                    return true;
                }
                return false;
            });
            paramStr.SetEnable(false);
            Add(paramStr);

            param = new ParamLong("Level0", 0, 10000, -10000, 1);
            param.SetSelfDependentParamChanged((pb, t) =>
            {
            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.Level0);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            param = new ParamLong("Level1", 0, 10000, -10000, 1);
            param.SetSelfDependentParamChanged((pb, t) =>
            {
            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.Level1);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            param = new ParamLong("Level3", 0, 10000, -10000, 1);
            param.SetSelfDependentParamChanged((pb, t) =>
            {
            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.Level3);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            param = new ParamLong("UpperEyeAmplitude", 0, 10000, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {

            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.UpperEyeAmplitude);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            param = new ParamLong("UpperEyeRate", 0, 100, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {

            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.UpperEyeRate);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            param = new ParamLong("MiddleEyeAmplitude", 0, 10000, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {

            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.MiddleEyeAmplitude);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            param = new ParamLong("MiddleEyeRate", 0, 100, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {

            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.MiddleEyeRate);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            param = new ParamLong("LowerEyeAmplitude", 0, 10000, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {

            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.LowerEyeAmplitude);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);

            param = new ParamLong("LowerEyeRate", 0, 100, 0, 1);
            param.SetSelfDependentParamChanged((pb, t) => {

            });
            param.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (this.IsUserInput(m, k))
                {
                    (pb as ParamNum).SetValue(this.m_AmplitudeCalc.LowerEyeRate);
                    return true;
                }
                return false;
            });
            param.SetEnable(false);
            Add(param);
            #endregion
            #endregion

            #region Adjuster
            // Forwards the calculator's PPG1 and PPG2 amplitudes to the PAM4 converter model in
            // two cases. The first is a detector tick while the Tx model's OutputSignal shows the
            // item text "PAM4 Middle". The second is OutputSignal itself changing to "1" while the
            // Measure model's SQAConnectState reads "1".
            paramStr = new ParamString("AmplitudeChangeReceiver", string.Empty);
            paramStr.SetDependentParamChanged((pb, m, k, t) => 
            {
                if(IsUserInput(m,k) && Models.GetParamEnum("AdjustPAM_Tx" + m_ppgKey, "OutputSignal").GetItemText() == "PAM4 Middle")
                {
                    // The explicit cast throws InvalidCastException if the model found under that
                    // name is of another type.
                    ModelAdjustPAM_PAM4Converter conv = (ModelAdjustPAM_PAM4Converter)Models.GetModel("AdjustPAM_PAM4Converter" + m_ppgKey);
                    conv.ApplyAmplitudeSetting(this.m_AmplitudeCalc.PPG1Amplitude, this.m_AmplitudeCalc.PPG2Amplitude);
                    return true;
                }
                else if (m == "AdjustPAM_Tx" + m_ppgKey && k == "OutputSignal" && t == "1" && Models.GetParamEnum("Measure", "SQAConnectState").ToString() == "1")
                {
                    ModelAdjustPAM_PAM4Converter conv = (ModelAdjustPAM_PAM4Converter)Models.GetModel("AdjustPAM_PAM4Converter" + m_ppgKey);
                    conv.ApplyAmplitudeSetting(this.m_AmplitudeCalc.PPG1Amplitude, this.m_AmplitudeCalc.PPG2Amplitude);
                    return true;
                }
                return false;
            });
            Add(paramStr);
            #endregion

            #region Detector
            // Counter used as an internal signal. SyncWithAmplitudeCalc increments it, and the
            // callbacks that test IsUserInput react to its change.
            paramLong = new ParamLong("UserInputDetector", 0, 99999999, -99999999, 1);
            paramLong.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Returns true only for changes to this model's own TotalAmplitude or Level2, and
                // false for every other parameter.
                if (m == this.GetModelName())
                {
                    if (k == "TotalAmplitude" || k == "Level2")
                        return true;
                }
                return false;
            });
            Add(paramLong);
            #endregion

            #region Button
            TransactionLogic tran;
            // Button that recomputes the amplitudes from the Tx model's default total amplitude.
            tran = new TransactionLogic(this, "SetDefault");
            tran.Logic = delegate()
            {
                SetDefaultAmplitudes();
            };
            AddTransaction(tran);

            // Button that recomputes the amplitudes from the current TotalAmplitude and Level2
            // values.
            tran = new TransactionLogic(this, "SetFromParam");
            tran.Logic = delegate()
            {
                SetFromParamAmplitudes();
            };
            AddTransaction(tran);
            #endregion
        }

        public override void SyncWithUnit()
        {
            // The base sync runs first, so it has already happened even when the master check
            // below throws.
            base.SyncWithUnit();

            ConnectKey connkeymaster = Models.ModuleManager.GetConnectKey(ParamBase.ModType.MASTER);
            ConnectKeyDataIFModule connkeymasterd = connkeymaster as ConnectKeyDataIFModule;
            // A master connect key that is not a ConnectKeyDataIFModule ends the sync with
            // NotSupportedException.
            if (connkeymasterd == null)
            {
                throw new NotSupportedException(string.Format("{0} is null. from AdjustPAM_Skew SyncWithUnit", connkeymasterd));
            }

            ConnectKey connkey = Models.ModuleManager.GetConnectKey(m_ppgtype);
            ConnectKeyDataIFModule connkeyd = connkey as ConnectKeyDataIFModule;
            // If this model's own module type has no data-IF connect key, the existing calculator
            // and its limits are kept unchanged.
            if (connkeyd == null)
                return;
            InitializeAmplitudeCalc();
        }

        public override void SyncWithAdjustedUnit()
        {
            // Skips the module re-detection in SyncWithUnit and only pushes the current parameter
            // values back through the calculator.
            SetFromParamAmplitudes();
        }

        /// <summary>
        /// Rebuilds the calculator from the module element for m_ppgtype and the
        /// AdjustPAM_EquipmentSetup model, replacing the previous instance together with any
        /// amplitudes it held.
        /// </summary>
        private void InitializeAmplitudeCalc()
        {
            // モジュールオプションを取得
            var element = Models.ModuleManager.GetModuleElement(this.m_ppgtype);
            // PPG の種類を判定
            IPulsePatternGenerator ppg;
            // The SI PPG check is tested before the option numbers. Options 13 or 23 select Opt13,
            // and any other option set falls back to Opt12.
            if (element.CheckSIPPG())
            {
                ppg = new MU195020A();
            }
            else if (element.OptionNumbers.Any(us => { return us == 13 || us == 23; }))
            {
                ppg = new MU18302xA_Opt13();
            }
            else
            {
                ppg = new MU18302xA_Opt12();
            }

            // 外付け Linear 用 G0375A(+ ?) を選択しているかを判定
            IPAM4Converter2Input conv;
            // Only the value "0" selects the plain G0375A; any other value adds the J1735A.
            if (Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect").ToString() == "0")
            {
                conv = new G0375A();
            }
            else
            {
                conv = new G0375AwithJ1735A();
            }

            // 外付け減衰器使用の判定
            double externalAtt;
            // Any ExternalAtt value other than "0" passes 6 to the calculator as the external
            // attenuation.
            if (Models.GetParamEnum("AdjustPAM_EquipmentSetup", "ExternalAtt").ToString() == "0")
            {
                externalAtt = 0;
            }
            else
            {
                externalAtt = 6;
            }

            // Optical モジュールの出力ゲインを取得
            double opticalModuleOutputGain;
            opticalModuleOutputGain = Models.GetParamNum("AdjustPAM_EquipmentSetup", "OutputGain").GetValue();

            bool useNoiseGenerator;
            useNoiseGenerator = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "UseNoiseGenerator").ToString() == "1";
            // The noise generator is used only if the setup asks for it and the module element
            // also passes CheckSIModule. For example, a setting of "1" on a module that fails
            // CheckSIModule yields false.
            useNoiseGenerator &= element.CheckSIModule();

            // Amplitude Calc を更新
            this.m_AmplitudeCalc = new AmplitudeCalc.MiddleEyeAperturePAM4AmplitudeCalc(ppg, conv, externalAtt, opticalModuleOutputGain,useNoiseGenerator);
            // Only TotalAmplitudeMin is written here. The other information parameters keep their
            // old values until the next detector tick.
            GetParamNum("TotalAmplitudeMin").SetValue(m_AmplitudeCalc.TotalAmplitudeMin);
        }

        #region Transaction
        /// <summary>
        /// Gets its result by taking the Tx model's TotalAmplitudeDef and capping it at the
        /// calculator's maximum. For example, a default of 1200 with a maximum of 1000 becomes
        /// 1000. The calculator derives its defaults from that value, then the detector bump
        /// refreshes the parameters.
        /// </summary>
        private void SetDefaultAmplitudes()
        {
            int totDef = Convert.ToInt32(Models.GetParamNum("AdjustPAM_Tx" + m_ppgKey, "TotalAmplitudeDef").GetValue());
            totDef = Math.Min(totDef, m_AmplitudeCalc.TotalAmplitudeMax);
            this.m_AmplitudeCalc.SetDefaultAmplitudes(totDef);
            this.SyncWithAmplitudeCalc();
        }

        private void SetFromParamAmplitudes()
        {
            // Both values are read from this model's own parameters and rounded to int by
            // Convert.ToInt32 before the calculator recomputes everything from them.
            m_AmplitudeCalc.SetAllParams(Convert.ToInt32(GetParamNum("TotalAmplitude").GetValue()),Convert.ToInt32(GetParamNum("Level2").GetValue()));
            this.SyncWithAmplitudeCalc();
        }
        #endregion

        /// <summary>
        /// Incrementing gives the detector a new value on each call, which is what lets the
        /// IsUserInput callbacks and AmplitudeChangeReceiver run after every recomputation.
        /// </summary>
        private void SyncWithAmplitudeCalc()
        {
            ParamNum detector = this.GetParamNum("UserInputDetector");
            detector.SetValue(detector.GetValue() + 1);
        }

        /// <summary>
        /// True only when the change being reported is this model's own UserInputDetector, that is,
        /// after SyncWithAmplitudeCalc.
        /// </summary>
        private bool IsUserInput(string modelName, string paramName)
        {
            return modelName == this.GetModelName() && paramName == "UserInputDetector";
        }

        /// <summary>
        /// Handles only the Measure model's SQASelectPPG change and returns false for every other
        /// source, leaving the parameter's enabled state untouched.
        /// </summary>
        private bool checkPAM4Selected(ParamBase param,string modelName,string keyName)
        {
            if (modelName == "Measure" && keyName == "SQASelectPPG")
            {
                // 選択されている PPG を取得
                ParamEnum ppgSelected = Models.GetParamEnum("Measure", "SQASelectPPG");
                // The selected value's text is parsed as an index into the PPG1 connect keys. Text
                // that is not an integer makes int.Parse throw.
                ConnectKey connkey = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.PPG1, int.Parse(ppgSelected.ToString()));
                ConnectKeyPAM4Module connkey_PAM4 = connkey as ConnectKeyPAM4Module;

                // PAM4, Re-timing が有効になっているか否かと設定されている Module Name から、Edit可能を設定する
                // PAM4 Non Re-timing 又は Re-timing 未接続状態時はEditable
                bool bEditable = true;
                // A PAM4 module key locks the parameter. Any other key type, or no key, makes the
                // cast yield null and leaves the parameter editable.
                if (connkey_PAM4 != null)
                {
                    bEditable = false;
                }
                param.SetEnable(bEditable);
                return true;
            };
            return false;
        }
    }
}

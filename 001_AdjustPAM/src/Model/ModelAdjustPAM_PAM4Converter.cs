/*
 * Builds the amplitude, gain, eye-aperture and emphasis-limit parameters for up to three PPG data
 * outputs and drives the units through SCPI commands. The two sync methods do nothing when a PAM4
 * connect key is present. Otherwise they mark every amplitude as unsynced and walk the connected
 * PPG list, sending amplitude setup, calibration and noise-off commands to each module; only the
 * full sync also sets up emphasis. A calibration adds one two-second wait. ApplyAmplitudeSetting
 * reads back any unsynced amplitude before writing new values in a fixed order. Each write
 * restarts a two-second timer that re-queries the three emphasis limit states, and changes to
 * those states pass through SetPPGEmaphasisLimitOver to the eye models and the output-limit
 * controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.IO;
using System.Globalization;

using Framework;
using Framework.Param;
using static Framework.Remotes;
using Framework.ModuleElements;
using AdjustPAM.Model;
using AdjustPAM.Controller;

namespace AdjustPAM.Model
{
    class ModelAdjustPAM_PAM4Converter : ModelBase
    {
        /// <summary>
        /// Halved and negated where OutputGain is created, so that parameter receives -6 as that
        /// argument.
        /// </summary>
        public const double OUTPUT_GAIN_OFFSET = 12;                // Amplitude基準値からの差分の最大値 12dB
        /// <summary>
        /// setParam_FromAmplitudeCalc uses this as a temporary upper limit, so any value up to 6000
        /// can be written before the real limits are applied.
        /// </summary>
        public const double MAX_TOTALAMPLITUDE = 6000;              // トータルAmplitudeの最大値
        public const double MAX_RATE = 100;

        /// <summary>
        /// Starts true, and becomes false whenever EyeAperture changes or SyncWithUnit runs. Only
        /// outside code that sets this property raises it again.
        /// </summary>
        public bool IsEyeChangeComplete
        {
            get { return this.m_IsEyeChangeComplete; }
            set { this.m_IsEyeChangeComplete = value; }
        }

        /// <summary>
        /// False means the Data1Amplitude value has not been read back from the unit since the last
        /// sync. The ApplyAmplitudeSetting overloads query it once and then set the flag; the next
        /// two flags work the same way for Data2 and Data3.
        /// </summary>
        protected bool m_IsSyncData1Amplitude;

        protected bool m_IsSyncData2Amplitude;

        protected bool m_IsSyncData3Amplitude;

        /// <summary>
        /// Flag for completion of Eye Aperture change
        /// </summary>
        private bool m_IsEyeChangeComplete;
        /// <summary>
        /// Module that Data1 and its limit state address. Data2 uses the ModType one above this,
        /// and Data3 is fixed to PPG3.
        /// </summary>
        private ParamBase.ModType m_ppgtype;

        /// <summary>
        /// At most one pending limit-state poll. SetOutputLimitTimer disposes the previous timer
        /// before creating a new one.
        /// </summary>
        private System.Timers.Timer m_Timer;

        /// <summary>
        ///コンストラクタ 
        /// <para>メモリーからデータを呼び出す時のみに使われます。</para>
        /// </summary>
        public ModelAdjustPAM_PAM4Converter( string key )
            : base( true, SyncType.WithUnit, key )
        {
            // With no module type given, Data1 defaults to PPG1 and Data2 to the type one above
            // it.
            this.m_ppgtype = ParamBase.ModType.PPG1;   //default
            this.InitializePAM4Converter();
        }
        public ModelAdjustPAM_PAM4Converter( string key, ParamBase.ModType ppgtype)
            : base( true, SyncType.WithUnit, key )
        {
            this.m_ppgtype = ppgtype;
            this.InitializePAM4Converter();
        }
        /// <summary>
        /// Shared by both constructors. It registers parameters in the order the model exposes them
        /// and sets all sync and eye flags to true, which means no read-back is pending.
        /// </summary>
        private void InitializePAM4Converter()
        {
            this.m_IsSyncData1Amplitude = true;
            this.m_IsSyncData2Amplitude = true;
            this.m_IsSyncData3Amplitude = true;
            this.m_IsEyeChangeComplete = true;
            ParamEnum eyeAperture = new ParamEnum("EyeAperture", 1);
            eyeAperture.AddItem("Upper Eye");
            eyeAperture.AddItem("Middle Eye");
            eyeAperture.AddItem("Lower Eye");
            // Any change to the eye selection marks the change as incomplete, and the flag stays
            // false until something sets IsEyeChangeComplete.
            eyeAperture.SetSelfDependentParamChanged((ParamBase pb, string v) =>
            {
                this.m_IsEyeChangeComplete = false;
            });
            this.Add(eyeAperture);

            ParamDouble outputGain = new ParamDouble("OutputGain", 0, 0, -OUTPUT_GAIN_OFFSET/2, 1, 0.1);
            // Ignores every dependent-parameter change and returns false.
            outputGain.SetDependentParamChanged((ParamBase pb, string modelKey, string paramKey, string v) =>
            {
                return false;
            });
            this.Add(outputGain);

            ParamLong target = new ParamLong("Data1Amplitude", 500, 3500, 100, 2 );
            // Set commands go to the m_ppgtype module as a Level command.
            target.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Level, this.m_ppgtype, ":OUTPut:DATA:AMPLitude");
            ((ParamNum)target).SetScpiSetCommandArgFormat( (double x) =>
            {
                // Divides by 1000 through decimal so the text has no binary rounding tail. For
                // example, 1200 is sent as "DATA,1.2".
                return "DATA," + ((decimal)(double)x / 1000).ToString(CultureInfo.InvariantCulture);
            } );
            target.SetScpiQueryCommandArg("DATA");
            ((ParamNum)target).SetScpiQueryCommandArgFormat( (double x) =>
            {
                // Reverse of the set format: a unit reply of 1.2 becomes 1200 in the parameter.
                return ((decimal)(double)x * 1000).ToString(CultureInfo.InvariantCulture);
            } );
            this.Add(target);

            ParamLong target2 = new ParamLong("Data2Amplitude", 500, 3500, 100, 2);
            // The module is the enum value after m_ppgtype. The value formatting is the same as
            // for Data1.
            target2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Level, this.m_ppgtype + 1, ":OUTPut:DATA:AMPLitude");
            ((ParamNum)target2).SetScpiSetCommandArgFormat((double x) =>
            {
                return "DATA," + ((decimal)(double)x / 1000).ToString(CultureInfo.InvariantCulture);
            });
            target2.SetScpiQueryCommandArg("DATA");
            ((ParamNum)target2).SetScpiQueryCommandArgFormat((double x) =>
            {
                return ((decimal)(double)x * 1000).ToString(CultureInfo.InvariantCulture);
            });
            this.Add(target2);

            //Data3
            ParamLong target3 = new ParamLong("Data3Amplitude", 500, 3500, 100, 2);
            // Always addresses PPG3, whatever m_ppgtype was given.
            target3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Level, ParamBase.ModType.PPG3, ":OUTPut:DATA:AMPLitude");
            ((ParamNum)target3).SetScpiSetCommandArgFormat((double x) =>
            {
                return "DATA," + ((decimal)(double)x / 1000).ToString(CultureInfo.InvariantCulture);
            });
            target3.SetScpiQueryCommandArg("DATA");
            ((ParamNum)target3).SetScpiQueryCommandArgFormat((double x) =>
            {
                return ((decimal)(double)x * 1000).ToString(CultureInfo.InvariantCulture);
            });
            this.Add(target3);

            //Warning
            //Data1
            ParamEnum lstate1 = new ParamEnum("Data1EmphasisOutputLimitState", 0);
            // The default index 0 selects PASS, and any other item later counts as a limit problem
            // in SetPPGEmaphasisLimitOver.
            lstate1.AddItem("PASS", "PASS");
            lstate1.AddItem("L_OVER", "L_OVER");
            lstate1.AddItem("L_UNDER", "L_UNDER");
            lstate1.AddItem("L_HW", "L_HW");
            // Uses the same module choice as Data1Amplitude, so each limit state matches its
            // amplitude.
            lstate1.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Other, this.m_ppgtype, ":SOURce:EMPHasis:EALarm");
            // The state is queried only when the emphasis feature applies to the module (see
            // CheckEmphasisCommandCondition).
            lstate1.SetScpiQueryCommandCondition((ParamBase pb, ModuleElement moduleElement) =>
            {
                return CheckEmphasisCommandCondition(moduleElement);
            });
            lstate1.SetScpiCommandExceptionFilter((ParamBase pb, ScpiCommandException e) =>
            {
                // Only SettingConflictException passes this filter; other SCPI exceptions do not.
                return e is SettingConflictException;
            });
            lstate1.SetSelfDependentParamChanged((ParamBase pb, string v) =>
            {
                // Every change of a limit state re-evaluates the eye models and both output-limit
                // controllers.
                this.SetPPGEmaphasisLimitOver();
            });
            this.Add(lstate1);
            //Data2
            ParamEnum lstate2 = new ParamEnum("Data2EmphasisOutputLimitState", 0);
            lstate2.AddItem("PASS", "PASS");
            lstate2.AddItem("L_OVER", "L_OVER");
            lstate2.AddItem("L_UNDER", "L_UNDER");
            lstate2.AddItem("L_HW", "L_HW");
            lstate2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Other, this.m_ppgtype+1, ":SOURce:EMPHasis:EALarm");
            lstate2.SetScpiQueryCommandCondition((ParamBase pb, ModuleElement moduleElement) =>
            {
                return CheckEmphasisCommandCondition(moduleElement);
            });
            lstate2.SetScpiCommandExceptionFilter((ParamBase pb, ScpiCommandException e) =>
            {
                return e is SettingConflictException;
            });
            lstate2.SetSelfDependentParamChanged((ParamBase pb, string v) =>
            {
                this.SetPPGEmaphasisLimitOver();
            });
            this.Add(lstate2);

            //Data3
            ParamEnum lstate3 = new ParamEnum("Data3EmphasisOutputLimitState", 0);
            lstate3.AddItem("PASS", "PASS");
            lstate3.AddItem("L_OVER", "L_OVER");
            lstate3.AddItem("L_UNDER", "L_UNDER");
            lstate3.AddItem("L_HW", "L_HW");
            lstate3.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Other, ParamBase.ModType.PPG3, ":SOURce:EMPHasis:EALarm");
            lstate3.SetScpiQueryCommandCondition((ParamBase pb, ModuleElement moduleElement) =>
            {
                return CheckEmphasisCommandCondition(moduleElement);
            });
            lstate3.SetScpiCommandExceptionFilter((ParamBase pb, ScpiCommandException e) =>
            {
                return e is SettingConflictException;
            });
            lstate3.SetSelfDependentParamChanged((ParamBase pb, string v) =>
            {
                this.SetPPGEmaphasisLimitOver();
            });
            this.Add(lstate3);
        }

        /// <summary>
        /// エンファシス値設定可能判定
        /// </summary>
        /// <param name="moduleElement"></param>
        /// <returns>True:エンファシス値設定可能。 False：エンファシス値設定不可能。</returns>
        private bool CheckEmphasisCommandCondition(ModuleElement moduleElement)
        {
            // Returns true only when an SI-PPG module is present and this element has option 11 or
            // 21. In every other case, including SI-PPG without those options, it returns false.
            if (Models.ModuleManager.checkSiPpgModule())
            {
                //For Si-Option(ED) and SiGO(EDG)
                if (moduleElement.IsOption(11) || moduleElement.IsOption(21))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Full re-initialisation of every connected PPG output. Unlike SyncWithAdjustedUnit, it
        /// also sets up emphasis and clears the eye-change flag.
        /// </summary>
        public override void SyncWithUnit()
        {
            ConnectKeyPAM4Module connectkey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PAM4) as ConnectKeyPAM4Module;
            if (connectkey != null)
            {
                // With a PAM4 module connect key present, no command is sent and no flag changes.
                return;             // --- EXIT ----
            }

            this.m_IsEyeChangeComplete = false;

            // Forces the next ApplyAmplitudeSetting to read the current amplitudes from the units
            // before computing differences.
            this.m_IsSyncData1Amplitude = false;
            this.m_IsSyncData2Amplitude = false;
            this.m_IsSyncData3Amplitude = false;

            List<ParamBase.ModType> targetlist = new List<ParamBase.ModType>();
            // Passes a new empty list, so the list holds only the targets added by
            // OutputTargetList.
            this.OutputTargetList(ref targetlist);

            bool isExecCalibration = false;
            foreach (ParamBase.ModType targettype in targetlist)
            {
                InitAmplitude(targettype);

                InitEmphasis(targettype);
                // The OR keeps true once any module accepted the calibration command. A module
                // that rejects it does not clear the result.
                isExecCalibration |= InitCalibration(targettype);
                SetUseNoise(targettype, false);
                
            }
            if (isExecCalibration)
            {
                //If execute calibration,
                System.Threading.Thread.Sleep(2000);
            }
            // Schedules one limit-state poll two seconds after the sync finishes.
            this.SetOutputLimitTimer();
        }

        /// <summary>
        /// Lighter sync for units that are already adjusted. It skips emphasis setup and leaves
        /// IsEyeChangeComplete unchanged, but still resets amplitude sync, calibrates and disables
        /// noise.
        /// </summary>
        public override void SyncWithAdjustedUnit()
        {
            ConnectKeyPAM4Module connectkey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PAM4) as ConnectKeyPAM4Module;
            if (connectkey != null)
            {
                return;             // --- EXIT ----
            }

            this.m_IsSyncData1Amplitude = false;
            this.m_IsSyncData2Amplitude = false;
            this.m_IsSyncData3Amplitude = false;

            bool isExecCalibration = false;
            List<ParamBase.ModType> targetlist = new List<ParamBase.ModType>();
            this.OutputTargetList(ref targetlist);

            foreach (ParamBase.ModType targettype in targetlist)
            {
                InitAmplitude(targettype);

                isExecCalibration |= InitCalibration(targettype);
                SetUseNoise(targettype, false);
            }

            if (isExecCalibration)
            {
                //If execute calibration,
                System.Threading.Thread.Sleep(2000);
            }
            this.SetOutputLimitTimer();
        }

        /// <summary>
        /// Output AmplitudeのInitパラメータを実行します
        /// </summary>
        /// <param name="targettype">対象装置</param>
        private void InitAmplitude(ParamBase.ModType targettype)
        {
            //Initial Setting

            //Set Vth
            this.Send(":NoCondCheck:OUTPut:OFFset VTH", targettype, 30000);

            //Item:OutputDataAmplitude
            if (!Models.ModuleManager.GetModuleElement(targettype).CheckSIPPG()) {
                // Data tracking and the 50.0 crossing point are sent only to modules that are not
                // SI-PPG. The commands below go to every target.
                this.Send(":OUTPut:DATA:TRACking ON", targettype, 30000);
                this.Send(":OUTPut:DATA:CPOint DATA,50.0", targettype, 30000);
            }

            // Every command in this method waits up to 30000 for its answer, and an exception from
            // any Send stops the remaining steps for that module.
            this.Send(":OUTPut:DATA:LEVGuard OFF", targettype, 30000);
            this.Send(":NoCondCheck:OUTPut:DATA:LEVel DATA,VAR", targettype, 30000);
            this.Send(":NoCondCheck:OUTPut:DATA:AOFFset OFF", targettype, 30000);

            //Item:OutputDataOffset
            this.Send(":NoCondCheck:OUTPut:DATA:OFFSet DATA,0", targettype, 30000);
            //Item:OutputDataInversion
            this.Send(":NoCondCheck:OUTPut:DATA:RELative OFF", targettype, 30000);
        }

        /// <summary>
        /// Calibration対象の発行でエラーが発生した場合は、コマンド発行時に表示されている
        /// ダイアログをOKで閉じます。
        /// </summary>
        /// <param name="targettype">対象装置</param>
        /// <returns>動作実施時True, 機種非対応 or 対象外でコマンド未発行ならば False</returns>
        private bool InitCalibration(ParamBase.ModType targettype)
        {
            // Returns false only for ScpiCommandException. Any other exception propagates out of
            // both sync methods.
            try
            {
                //Calibration
                this.Send(":NoCondCheck:OUTPut:DATA:PCALibration", targettype, 30000);
                return true;
            }
            catch (ScpiCommandException)
            {
                //例外の判定にパラメーターを使いたくないので、直接判定
                return false;
            }
        }

        /// <summary>
        /// ムード設定値を指定
        /// </summary>
        /// <param name="targettype">対象装置</param>
        /// <param name="value">false:NUSE（Disable）</param>
        private void SetUseNoise(ParamBase.ModType targettype, bool value)
        {
            // A module that rejects the noise command is skipped silently, so sync continues on
            // modules without the noise feature.
            try
            {
                //For SI-PPG
                string command = ":SYSTem:NOISe:USE:SELect " + (value ? "USE" : "NUSE");
                this.Send(command, targettype, 30000);
            }
            catch (ScpiCommandException)
            {
                //例外の判定にパラメーターを使いたくないので、直接判定
            }
        }

        /// <summary>
        /// Return default output ModeTypes
        /// </summary>
        /// <param name="targetlist">output list</param>
        /// <returns>size of list</returns>
        public int OutputTargetList(ref List<ParamBase.ModType> targetlist)
        {
            // Appends to the caller's list without clearing it. The returned count therefore
            // includes any entries that were already in the list.
            ConnectKey ppg1 = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG1);
            ConnectKey ppg2 = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG2);
            ConnectKey ppg3 = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG3);
            ConnectKey ppgA = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPGa);
            ConnectKey ppgB = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPGb);
            ConnectKey ppgC = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPGc);
            ConnectKey ppgD = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPGd);
            ConnectKey ppgE = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPGe);
            ConnectKey ppgF = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPGf);

            //For All
            if (ppg1.ToString() != "None")
            {
                targetlist.Add(ParamBase.ModType.PPG1);
            }
            if (ppg2.ToString() != "None")
            {
                targetlist.Add(ParamBase.ModType.PPG2);
            }

            // When LinearSelect is "0", PPGa through PPGf are added in that order. For any other
            // value, PPG3 is the only possible extra target.
            if( Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect").ToString() == "0" )
            {
                if (ppgA.ToString() != "None")
                {
                    targetlist.Add(ParamBase.ModType.PPGa);
                }
                if (ppgB.ToString() != "None")
                {
                    targetlist.Add(ParamBase.ModType.PPGb);
                }
                if (ppgC.ToString() != "None")
                {
                    targetlist.Add(ParamBase.ModType.PPGc);
                }
                if (ppgD.ToString() != "None")
                {
                    targetlist.Add(ParamBase.ModType.PPGd);
                }
                if (ppgE.ToString() != "None")
                {
                    targetlist.Add(ParamBase.ModType.PPGe);
                }
                if (ppgF.ToString() != "None")
                {
                    targetlist.Add(ParamBase.ModType.PPGf);
                }
            }
            else 
            {
                if (ppg3.ToString() != "None")
                {
                    targetlist.Add(ParamBase.ModType.PPG3);
                }
            }
            

            return targetlist.Count;
        }

        /// <summary>
        /// SI-PPG/オプションを判定し、OutputLevelの最大値を返却する
        /// </summary>
        /// <returns>OutputLevelの最大値。PAM4モジュール、対象オプションなしの場合は0</returns>
        /// <remarks>Dependに登録のため、引数削除</remarks>
        public int getPpgOutputLevelMax()
        {
            // Checks are ordered: no element gives 3500, SI-PPG gives 1300 before any option
            // check, and a PAM4 module gives 0. Otherwise options 12 or 22 give 2000 and options
            // 13 or 23 give 3500. For example, a plain PPG with option 23 returns 3500, and one
            // with none of these options returns 0.
            ModuleElement mel = Models.ModuleManager.GetModuleElement(this.m_ppgtype);
            if (mel == null)
            {
                return 3500;
            }
            if (mel.CheckSIPPG())
            {
                return 1300;
            }
            else if ((mel.CheckPAM4Module()))
            {
                //PAM4 Type
                return 0;
            }
            else
            {
                //For 500mV
                if ((mel.OptionNumbers.Any(us => us == 12 || us == 22)))
                {
                    return 2000;
                }
                //For 350mV
                else if ((mel.OptionNumbers.Any(us => us == 13 || us == 23)))
                {
                    return 3500;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// SI-PPG/オプションを判定し、OutputLevelの最小値を返却する
        /// </summary>
        /// <returns>OutputLevelの最小値。SI-PPGの場合は100、それ以外は500</returns>
        public int getPpgOutputLevelMin()
        {
            // Only two results are possible: 100 for an SI-PPG module, and 500 for every other
            // module or when no element is found.
            ModuleElement mel = Models.ModuleManager.GetModuleElement(this.m_ppgtype);
            if (mel == null)
            {
                return 500;
            }
            if (mel.CheckSIPPG())
            {
                return 100;
            }
            else
            {
                return 500;
            }
        }

        /// <summary>
        /// 入力によって計算した値が妥当なものかを判断し、判断結果に応じてパラメーター
        /// 設定を行います
        /// </summary>
        /// <param name="pnum">ParamNum</param>
        /// <param name="max">設定可能な最大値</param>
        /// <param name="min">設定可能な最小値</param>
        /// <param name="val">計算した値</param>
        /// <returns>再計算方法が妥当だったか</returns>
        public static bool setParam_FromAmplitudeCalc(ParamNum pnum, double max, double min, double val)
        {
            // Clamps a computed amplitude into whole-number limits and writes value, min and max
            // to the parameter. It returns true if any of them changed. Convert.ToDecimal throws
            // OverflowException for NaN or infinite inputs.
            bool isValid = false;

            // decimal変換。変換時に小数点を切り上げ(くり下げ)
            decimal d_min = Convert.ToDecimal(Math.Ceiling(min));
            // Limits are rounded inward, so the range never widens. For example, min 99.5 and max
            // 2000.7 become 100 and 2000.
            decimal d_max = Convert.ToDecimal(Math.Floor(max));

            // 値は変換して範囲内チェック
            decimal d_val = Convert.ToDecimal(val);
            // Max is applied before Min, so when the rounded min is above the rounded max the
            // result equals the max.
            d_val = Math.Max(d_val, d_min);
            d_val = Math.Min(d_val, d_max);

            // 実際使う値はdouble
            double useMin = (double)d_min;
            double useMax = (double)d_max;
            double useVal = (double)d_val;

            // 値の変更が発生するかで再計算が妥当だったかを判断
            if (pnum.GetValue() != useVal)
            {
                // ValueはMinMax範囲内じゃなきゃ設定できないので
                // 限界まで減らして入れて、設定終わったら正しい値までひろげる

                // 限界値に合わせる
                pnum.SetMin(0);
                pnum.SetMax(MAX_TOTALAMPLITUDE);
                // Example: current value 1500 and a request of 2500 within 100..2000. The range is
                // first widened to 0..6000, the value 2000 is written, and then the limits below
                // narrow to 100..2000. The method returns true.
                pnum.SetValue(useVal);
                isValid = true;
            }

            // Runs even when the value was unchanged, so a limit-only change still returns true.
            // If value, min and max already match, nothing is written and the result is false.
            if (pnum.GetMin() != useMin)
            {
                pnum.SetMin(useMin);
                isValid = true;
            }

            if (pnum.GetMax() != useMax)
            {
                pnum.SetMax(useMax);
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// Set Amplitude
        /// </summary>
        /// <param name="ppg1Amplitude">PPG Data1 Amplitude</param>
        public bool ApplyAmplitudeSetting(int ppg1Amplitude)
        {
            //DataTrackingとの依存関係が有るのと、初期化不足になるため、ゲッターを強制的に
            //呼び出す
            if (!this.m_IsSyncData1Amplitude)
            {
                // Reads the unit's current amplitude first, so Diffval is measured against the
                // real value and not against what was stored before the last sync.
                this.SendScpiQueryCommand("Data1Amplitude",30000);
                this.m_IsSyncData1Amplitude = true;
            }

            // The single-output overload restarts the poll timer even when the value does not
            // change.
            AmplitudeChange data1 = new AmplitudeChange(ppg1Amplitude, this.GetParamNum("Data1Amplitude"));

            data1.UpdateAmplitude();
            this.SetOutputLimitTimer();
            return true;
        }

        /// <summary>
        /// Set Amplitude
        /// </summary>
        /// <param name="ppg1Amplitude">Data1Amplitude</param>
        /// <param name="ppg2Amplitude">Data2Amplitude</param>
        public bool ApplyAmplitudeSetting(int ppg1Amplitude, int ppg2Amplitude)
        {
            if (!this.m_IsSyncData1Amplitude)
            {
                this.SendScpiQueryCommand("Data1Amplitude",30000);
                this.m_IsSyncData1Amplitude = true;
            }
            if (!this.m_IsSyncData2Amplitude)
            {
                this.SendScpiQueryCommand("Data2Amplitude",30000);
                this.m_IsSyncData2Amplitude = true;
            }

            List<AmplitudeChange> changeAmps = new List<AmplitudeChange>();
            changeAmps.Add(new AmplitudeChange(ppg1Amplitude, this.GetParamNum("Data1Amplitude")));
            changeAmps.Add(new AmplitudeChange(ppg2Amplitude, this.GetParamNum("Data2Amplitude")));

            // max,minが影響しないパラメータからソート
            changeAmps.Sort((change1, change2) => { return change1.Diffval.CompareTo(change2.Diffval); });

            foreach (AmplitudeChange change in changeAmps)
            {
                // Must be read before UpdateAmplitude, because Diffval uses the live parameter
                // value and drops to zero once the new value is set.
                bool isChange = (change.Diffval != 0);
                change.UpdateAmplitude();
                if (isChange)
                {
                    // Each restart cancels the previous timer, so several changes still produce
                    // one limit poll, two seconds after the last change.
                    this.SetOutputLimitTimer();
                }
            }

            return true;
        }

        /// <summary>
        /// Set Amplitude
        /// </summary>
        /// <param name="ppg1Amplitude">Data1Amplitude</param>
        /// <param name="ppg2Amplitude">Data2Amplitude</param>
        /// <param name="ppg3Amplitude">Data3Amplitude</param>
        public bool ApplyAmplitudeSetting(int ppg1Amplitude, int ppg2Amplitude, int ppg3Amplitude)
        {
            if (!this.m_IsSyncData1Amplitude)
            {
                this.SendScpiQueryCommand("Data1Amplitude",30000);
                this.m_IsSyncData1Amplitude = true;
            }
            if (!this.m_IsSyncData2Amplitude)
            {
                this.SendScpiQueryCommand("Data2Amplitude",30000);
                this.m_IsSyncData2Amplitude = true;
            }
            if (!this.m_IsSyncData3Amplitude)
            {
                this.SendScpiQueryCommand("Data3Amplitude",30000);
                this.m_IsSyncData3Amplitude = true;
            }

            List<AmplitudeChange> changeAmps = new List<AmplitudeChange>();
            changeAmps.Add(new AmplitudeChange(ppg1Amplitude, this.GetParamNum("Data1Amplitude")));
            changeAmps.Add(new AmplitudeChange(ppg2Amplitude, this.GetParamNum("Data2Amplitude")));
            changeAmps.Add(new AmplitudeChange(ppg3Amplitude, this.GetParamNum("Data3Amplitude")));

            // max,minが影響しないパラメータからソート
            changeAmps.Sort((change1, change2) => { return change1.Diffval.CompareTo(change2.Diffval); });

            foreach (AmplitudeChange change in changeAmps)
            {
                bool isChange = (change.Diffval != 0);
                change.UpdateAmplitude();
                if (isChange)
                {
                    this.SetOutputLimitTimer();
                }
            }
            return true;
        }

        private void SetOutputLimitTimer()
        {
            if (this.m_Timer != null)
            {
                this.m_Timer.Stop();
                this.m_Timer.Dispose();
                this.m_Timer = null;
            }
            // The Elapsed handler runs on a thread-pool thread, two seconds after Start.
            this.m_Timer = new System.Timers.Timer(2000);
            this.m_Timer.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                // Stopping first makes the timer fire once. Without it the default auto-reset
                // would repeat the poll every two seconds.
                this.m_Timer.Stop();
                // Limit states are polled only when an SI-PPG module is present. Otherwise the
                // timer expires without sending anything.
                if (Models.ModuleManager.checkSiPpgModule())
                {
                    this.SendScpiQueryCommand("Data1EmphasisOutputLimitState",30000);
                    this.SendScpiQueryCommand("Data2EmphasisOutputLimitState", 30000);
                    this.SendScpiQueryCommand("Data3EmphasisOutputLimitState", 30000);
                }
            };
            this.m_Timer.Start();
        }
        /// <summary>
        /// Sends a pre-emphasis setup only when an SI-PPG module with option 21 exists. The cursor
        /// values come from AdjustPAM.ini in the current working directory.
        /// </summary>
        private void InitEmphasis(Framework.Param.ParamBase.ModType targettype)
        {
            //For Si-SiGO
            if (Models.ModuleManager.checkSiPpgModuleOption(21))
            {
                //Pre Emphasis
                StringBuilder strDouble1 = new StringBuilder(32);
                StringBuilder strDouble2 = new StringBuilder(32);
                string iniDir = Directory.GetCurrentDirectory();
                string iniPath = iniDir + "\\AdjustPAM.ini";
                ModuleElement mel = Models.ModuleManager.GetModuleElement(targettype);
                //true if you can use Noise
                bool calNoiseFlg = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "UseNoiseGenerator").ToString() == "1";
                calNoiseFlg &= mel.CheckSIModule();
                if (calNoiseFlg)
                {
                    IniFileHandler.GetPrivateProfileString("Emphasis", "Pre1NoiseIni", "1", strDouble1, (uint)strDouble1.Capacity, iniPath);
                    IniFileHandler.GetPrivateProfileString("Emphasis", "Post1NoiseIni", "0.8", strDouble2, (uint)strDouble2.Capacity, iniPath);
                }
                else
                {
                    IniFileHandler.GetPrivateProfileString("Emphasis", "Pre1Ini", "0", strDouble1, (uint)strDouble1.Capacity, iniPath);
                    IniFileHandler.GetPrivateProfileString("Emphasis", "Post1Ini", "0", strDouble2, (uint)strDouble2.Capacity, iniPath);
                }
                // User standard, pre-emphasis type and enable are sent before the cursor values,
                // and the group setting is sent last.
                this.Send(":SOURce:EMPHasis:STANdard USER", targettype, 30000);
                this.Send(":SOURce:EMPHasis:TYPE PEMPhasis", targettype, 30000);
                this.Send(":SOURce:EMPHasis:ENABle ON", targettype, 30000);

                // The StringBuilder text from the ini lookup is appended to the command as is,
                // with no numeric check.
                this.Send(":SOURce:EMPHasis:PRE:CURSor1 " + strDouble1, targettype, 30000);
                this.Send(":SOURce:EMPHasis:POST:CURSor1 " + strDouble2, targettype, 30000);

                this.Send(":SOURce:GROup:SETTing EMPHasis,0", targettype, 30000);
            }
        }
        #region Set over limit of PPG Emphasis when Eye Enlarged
        /// <summary>
        /// Change LimitState of EmphasisOutput when "Data1EmphasisOutputLimitState" was changed.
        /// Program will check which EyeEnlarge option was checked and change LimitState.
        /// </summary>
        protected virtual void SetPPGEmaphasisLimitOver()
        {
            // Reads the three limit states of this model through the global registry, using this
            // model's own name.
            ParamEnum lstate1 = Models.GetParamEnum(this.GetModelName(), "Data1EmphasisOutputLimitState");
            ParamEnum lstate2 = Models.GetParamEnum(this.GetModelName(), "Data2EmphasisOutputLimitState");
            ParamEnum lstate3 = Models.GetParamEnum(this.GetModelName(), "Data3EmphasisOutputLimitState");
            // The PPG2 to PPG4 converters are named with their PPG's key after the PPG1 name.
            string ppgKey = this.GetModelName().Substring("AdjustPAM_PAM4Converter".Length);
            ContAdjustPAM_PAM4Converter contPam4Converter = Conts.GetCont("AdjustPAM_PAM4Converter" + ppgKey) as ContAdjustPAM_PAM4Converter;
            ContAdjustPAM_Tx_NRZ contNrz = Conts.GetCont("AdjustPAM_Tx_NRZ" + ppgKey) as ContAdjustPAM_Tx_NRZ;
            ParamEnum param = Models.GetParamEnum("AdjustPAM_Tx" + ppgKey, "EnlargeEye");
            // Only the texts "Enlarge Lower Eye" and "Enlarge Upper Eye" forward to an eye model.
            // Any other selection forwards to neither.
            if (param.GetItemText() == "Enlarge Lower Eye")
            {
                ModelAdjustPAM_Tx_PAM4Lower model = Models.GetModel("AdjustPAM_Tx_PAM4Lower" + ppgKey) as ModelAdjustPAM_Tx_PAM4Lower;
                model.SetPPGEmaphasisLimitOver();
            }
            else if (param.GetItemText()== "Enlarge Upper Eye")
            {
                ModelAdjustPAM_Tx_PAM4Upper model = Models.GetModel("AdjustPAM_Tx_PAM4Upper" + ppgKey) as ModelAdjustPAM_Tx_PAM4Upper;
                model.SetPPGEmaphasisLimitOver();
            }

            if (contNrz != null)
            {   //NRZ
                // The limit is raised if any of the three states is not PASS, so one L_OVER,
                // L_UNDER or L_HW is enough.
                if (lstate1.GetItemText() != "PASS" || lstate2.GetItemText() != "PASS" || lstate3.GetItemText() != "PASS")
                {
                    contNrz.SetOutputLimit(true);
                }
                else
                {
                    contNrz.SetOutputLimit(false);
                }
            }

            // Applies the same rule to the PAM4 converter controller. Each controller is updated
            // only if it exists under this key.
            if (contPam4Converter != null)
            {   //PAM4
                if (lstate1.GetItemText() != "PASS" || lstate2.GetItemText() != "PASS" || lstate3.GetItemText() != "PASS")
                {
                    contPam4Converter.SetOutputLimit(true);
                }
                else
                {
                    contPam4Converter.SetOutputLimit(false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Amplitude変更情報
        /// </summary>
        private class AmplitudeChange
        {
            /// <summary>
            /// Pairs a requested amplitude with its parameter, so the ApplyAmplitudeSetting
            /// overloads can sort requests and then write them.
            /// </summary>
            private double m_newAmpVal;
            private ParamNum m_pnum;

            /// <summary>
            /// 設定するAmplitude
            /// </summary>
            public double NewAmpVal
            {
                get { return this.m_newAmpVal; }
            }

            /// <summary>
            /// 設定するAmplitudeと現在値の差分
            /// </summary>
            public double Diffval
            {
                // Computed from the live value on each read. For example, a request of 1200
                // against a current 1500 gives -300, and the same read after the write gives 0.
                get { return this.m_newAmpVal - this.m_pnum.GetValue(); }
            }

            public AmplitudeChange(double newAmpVal, ParamNum pnum)
            {
                this.m_newAmpVal = newAmpVal;
                this.m_pnum = pnum;
            }

            /// <summary>
            /// Amplitudeを設定します
            /// </summary>
            public void UpdateAmplitude()
            {
                try
                {
                    // Every exception is swallowed, so a rejected value does not stop the
                    // remaining outputs, and the caller still returns true.
                    Models.Edit(() => this.m_pnum.SetValue(this.m_newAmpVal));
                }
                catch (Exception)
                {
                }
            }

            public ParamBase.ModType GetModuleType()
            {
                // Returns the module type of the wrapped parameter.
                return this.m_pnum.GetModuleType();
            }
        }
    }//CLASS OVER
}

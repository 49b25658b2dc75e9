/*
 * Configures PAM test patterns on up to six pattern generator modules (OPT1 to OPT6) and on the
 * G0376A error detector, then waits for every module to finish loading its pattern. The framework
 * calls OnStart, which starts the settling timer. SettlingTimer sends the pattern commands for
 * each slot whose eye selection is not NONE, then starts the gaiting timer. GaitingTimer polls one
 * module at a time in the fixed order OPT1 to OPT6 then G0376A, and ends with SetAutoChannelOrder
 * and SetCompleted. The selection properties, pattern names and SetPAM4SpecificPattern methods are
 * read only inside SettlingTimer, so they must be set before the sequence starts, and a specific
 * PAM4 pattern set for a group replaces that group's named pattern.
 */
using System;

using Framework;
using Framework.Param;
using Framework.ModuleElements;

using ElleVan;

namespace AdjustPAM.Measure.SUB
{
    /// <summary>
    /// PAMパターン設定シーケンスクラス
    /// </summary>
    public class PAMPatternSequence : SubSequenceBase
    {
        /// <summary>
        /// Eye choice for one module. NONE skips the module in SettlingTimer, and setPPG turns
        /// PAM4_UPPER and PAM4_LOWER into an Upper or Lower suffix on the named-pattern command.
        /// </summary>
        public enum EyeType
        {
            NONE = 0,
            PAM4_UPPER = 1,
            PAM4 = 2,
            PAM4_LOWER = 3
        }
        /// <summary>
        /// Selections for the six generator slots, paired by position with OPT1 to OPT6 in
        /// SettlingTimer. m_EDSelect only gates whether the G0376A is configured; its value is not
        /// sent.
        /// </summary>
        private EyeType m_PPG1Select;
        private EyeType m_PPG2Select;
        private EyeType m_PPG3Select;
        private EyeType m_PPGLN3Select;
        private EyeType m_PPGLN5Select;
        private EyeType m_PPGLN7Select;
        private EyeType m_EDSelect;
        /// <summary>
        /// Named patterns per pattern group. m_PAMPatternName serves OPT1, OPT2 and PairPpg 0, PPG2
        /// serves OPT3, OPT4 and PairPpg 1, PPG3 serves OPT5 and PairPpg 2, and PPG4 serves OPT6
        /// and PairPpg 3. Each is used only when no specific PAM4 pattern is set for the same
        /// group.
        /// </summary>
        private string m_PAMPatternName;
        private string m_PAMPatternNamePPG2;
        private string m_PAMPatternNamePPG3;
        private string m_PAMPatternNamePPG4;

        public EyeType PPG1Select
        {
            get { return m_PPG1Select; }
            set { m_PPG1Select = value; }
        }

        public EyeType PPG2Select
        {
            get { return m_PPG2Select; }
            set { m_PPG2Select = value; }
        }

        public EyeType PPG3Select
        {
            get { return m_PPG3Select; }
            set { m_PPG3Select = value; }
        }

        public EyeType PPGLN3Select
        {
            get { return m_PPGLN3Select; }
            set { m_PPGLN3Select = value; }
        }

        public EyeType PPGLN5Select
        {
            get { return m_PPGLN5Select; }
            set { m_PPGLN5Select = value; }
        }

        public EyeType PPGLN7Select
        {
            get { return m_PPGLN7Select; }
            set { m_PPGLN7Select = value; }
        }

        public EyeType EDSelect
        {
            get { return m_EDSelect; }
            set { m_EDSelect = value; }
        }

        public string PAMPatternName
        {
            get { return m_PAMPatternName; }
            set { m_PAMPatternName = value; }
        }

        public string PAMPatternNamePPG2
        {
            get { return m_PAMPatternNamePPG2; }
            set { m_PAMPatternNamePPG2 = value; }
        }

        public string PAMPatternNamePPG3
        {
            get { return m_PAMPatternNamePPG3; }
            set { m_PAMPatternNamePPG3 = value; }
        }

        public string PAMPatternNamePPG4
        {
            get { return m_PAMPatternNamePPG4; }
            set { m_PAMPatternNamePPG4 = value; }
        }

        /// <summary>
        /// Specific PAM4 patterns, null until the matching Set method is called. A non-null object
        /// makes setPPG and setED send PAM4 sequence commands instead of the named pattern.
        /// </summary>
        private PAM4SpecificPattern m_PAM4SpecificPattern;

        private PAM4SpecificPatternPPG2 m_PAM4SpecificPatternPPG2;

        private PAM4SpecificPatternPPG3 m_PAM4SpecificPatternPPG3;

        private PAM4SpecificPatternPPG4 m_PAM4SpecificPatternPPG4;

        /// <summary>
        /// 現在の読み込み対象モジュールを格納する変数。GetPatternLoadingStateに使用する。
        /// </summary>
        private ParamBase.ModType m_CurrentLoadingModule;

        /// <summary>
        /// Stores the specific pattern for the OPT1 and OPT2 group, replacing any earlier one. The
        /// alternative sequence is wrapped in double quotes here so setPPG and setED can append it
        /// directly to the SEQuence command; for example PRBS13Q is stored with a quote on each
        /// side. An empty or null seed later suppresses the SEED command.
        /// </summary>
        public void SetPAM4SpecificPattern(string sequence, string alt_sequence, string seed)
        {
            m_PAM4SpecificPattern = new PAM4SpecificPattern()
            {
                Sequence = sequence, // PAM4 Sequence
                AltSequence = "\"" + alt_sequence + "\"", // Alternative PAM4 Sequence
                Seed = seed, // PAM4 Seed
            };
        }

        /// <summary>
        /// Same as SetPAM4SpecificPattern, for the PPG2 group used by OPT3, OPT4 and PairPpg 1.
        /// </summary>
        public void SetPAM4SpecificPatternPPG2(string sequence, string alt_sequence, string seed)
        {
            m_PAM4SpecificPatternPPG2 = new PAM4SpecificPatternPPG2()
            {
                Sequence = sequence, // PAM4 Sequence
                AltSequence = "\"" + alt_sequence + "\"", // Alternative PAM4 Sequence
                Seed = seed, // PAM4 Seed
            };
        }

        /// <summary>
        /// Same as SetPAM4SpecificPattern, for the PPG3 group used by OPT5 and PairPpg 2.
        /// </summary>
        public void SetPAM4SpecificPatternPPG3(string sequence, string alt_sequence, string seed)
        {
            m_PAM4SpecificPatternPPG3 = new PAM4SpecificPatternPPG3()
            {
                Sequence = sequence, // PAM4 Sequence
                AltSequence = "\"" + alt_sequence + "\"", // Alternative PAM4 Sequence
                Seed = seed, // PAM4 Seed
            };
        }

        /// <summary>
        /// Same as SetPAM4SpecificPattern, for the PPG4 group used by OPT6 and PairPpg 3.
        /// </summary>
        public void SetPAM4SpecificPatternPPG4(string sequence, string alt_sequence, string seed)
        {
            m_PAM4SpecificPatternPPG4 = new PAM4SpecificPatternPPG4()
            {
                Sequence = sequence, // PAM4 Sequence
                AltSequence = "\"" + alt_sequence + "\"", // Alternative PAM4 Sequence
                Seed = seed, // PAM4 Seed
            };
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親の<see cref="Framework.StateBase"/></param>
        public PAMPatternSequence(StateBase parent)
            : base(parent)
        {
            // Every slot starts unselected, so a run with nothing set sends no pattern commands
            // and only performs the loading checks and the channel order check.
            m_PPG1Select = EyeType.NONE;
            m_PPG2Select = EyeType.NONE;
            m_PPG3Select = EyeType.NONE;
            m_PPGLN3Select = EyeType.NONE;
            m_PPGLN5Select = EyeType.NONE;
            m_PPGLN7Select = EyeType.NONE;
            m_EDSelect = EyeType.NONE;
            m_PAMPatternName = string.Empty;
            m_PAM4SpecificPattern = null;

            // NONE here is replaced by OPT1 in SettlingTimer before any loading check runs.
            m_CurrentLoadingModule = ParamBase.ModType.NONE;
        }

        /// <summary>
        /// シーケンス操作：開始
        /// <para>Framework内部から呼ばれる</para>
        /// </summary>
        protected override void OnStart()
        {
            // Scheduling the settling timer is what leads to SettlingTimer, where all pattern
            // commands are sent; OnStart itself sends nothing to the instruments.
            Framework.Meas.StartSettlingTimer(1);
        }

        /// <summary>
        /// シーケンス操作：中断
        /// <para>Framework内部から呼ばれる</para>
        /// </summary>
        protected override void OnStop()
        {
            // Stops pending timers so that no further SettlingTimer or GaitingTimer callback
            // continues the sequence after it is stopped.
            Meas.StopTimers();
        }

        /// <summary>
        /// WaitingTimerにより呼ばれるイベントハンドラ
        /// <para>Framework内部から呼ばれる</para>
        /// </summary>
        public override void WaitingTimer()
        {
            // This sequence starts only the settling and gaiting timers, so this handler is not
            // part of its flow and throws if it is ever called.
            throw new NotSupportedException();
        }

        /// <summary>
        /// SettlingTimerにより呼ばれるイベントハンドラ
        /// </summary>
        public override void SettlingTimer()
        {
            // Both arrays must keep the same length and order, because index i pairs a module with
            // its selection: OPT4 takes PPGLN3Select, OPT5 takes PPGLN5Select and OPT6 takes
            // PPGLN7Select.
            ParamBase.ModType[] modTypeList = { 
                ParamBase.ModType.OPT1, 
                ParamBase.ModType.OPT2, 
                ParamBase.ModType.OPT3, 
                ParamBase.ModType.OPT4, 
                ParamBase.ModType.OPT5, 
                ParamBase.ModType.OPT6 
            };

            EyeType[] eyeList = { 
                m_PPG1Select, 
                m_PPG2Select, 
                m_PPG3Select, 
                m_PPGLN3Select, 
                m_PPGLN5Select, 
                m_PPGLN7Select 
            };

            // Modules are configured one after another in OPT1 to OPT6 order, and a NONE selection
            // sends nothing to that module.
            for (int i = 0; i < modTypeList.Length; i++)
            {
                if(eyeList[i] != EyeType.NONE)
                {
                    setPPG(eyeList[i], modTypeList[i]);
                }
            }

            // The equipment setup text decides whether a G0376A is in use. When it reads None, the
            // detector is not configured even if EDSelect is set.
            string g0376aSelect = Framework.Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();

            if (m_EDSelect != EyeType.NONE && g0376aSelect != "None")
            {
                setED(ParamBase.ModType.G0376A);
            }


            // 読み込み完了待機処理用の読み込み対象の初期化
            m_CurrentLoadingModule = ParamBase.ModType.OPT1;

            // 読み込み完了待機処理を開始する
            Framework.Meas.StartGaitingTimer(1);
        }

        /// <summary>
        /// Sends the source-side pattern commands for one generator module. The target decides
        /// which pattern group applies. A specific PAM4 pattern for that group takes precedence
        /// over the eye selection, and only when there is none does eye choose the named-pattern
        /// command.
        /// </summary>
        private void setPPG(EyeType eye, ParamBase.ModType target)
        {
            PAM4SpecificPattern pam4Pattern = null;

            string patternName = null;

            // OPT1 and OPT2 share the first pattern, and OPT3 and OPT4 share the PPG2 pattern.
            // Targets with no case here leave both values null and take the named-pattern branch.
            switch (target)
            {
                case ParamBase.ModType.OPT1:
                case ParamBase.ModType.OPT2:
                    pam4Pattern = m_PAM4SpecificPattern;
                    patternName = m_PAMPatternName;
                    break;
                case ParamBase.ModType.OPT3:
                case ParamBase.ModType.OPT4:
                    pam4Pattern = m_PAM4SpecificPatternPPG2;
                    patternName = m_PAMPatternNamePPG2;
                    break;
                case ParamBase.ModType.OPT5:
                    pam4Pattern = m_PAM4SpecificPatternPPG3;
                    patternName = m_PAMPatternNamePPG3;
                    break;
                case ParamBase.ModType.OPT6:
                    pam4Pattern = m_PAM4SpecificPatternPPG4;
                    patternName = m_PAMPatternNamePPG4;
                    break;

            }


            // Specific-pattern path: the pattern type is forced to PAM4 first, then the pre-quoted
            // AltSequence is sent, and the seed is sent only when it is non-empty. The eye
            // selection has no effect on this path.
            if (pam4Pattern != null)
            {

                Send(":NoCondCheck:SOURce:PATTern:TYPE PAM4", target);

                Send(":SOURce:PATTern:PAM4:SEQuence " + pam4Pattern.AltSequence, target);

                // Seed == null ならSeed設定はしない
                if (!(String.IsNullOrEmpty(pam4Pattern.Seed)))
                {
                    Send(":SOUR:PATT:PAM4:SEED " + pam4Pattern.Seed, target);
                }

            }
            else
            {
                // Named-pattern path. For example, patternName ABC with PAM4_LOWER sends
                // :SOURce:PATTern:PAM:SETTing "ABC", Lower. NONE falls to default and sends
                // nothing.
                switch (eye)
                {
                    default:
                        return;
                    case EyeType.PAM4:
                        Send(":SOURce:PATTern:PAM:SETTing \"" + patternName + "\"", target);
                        break;
                    case EyeType.PAM4_UPPER:
                        Send(":SOURce:PATTern:PAM:SETTing \"" + patternName + "\"" + ", Upper", target);
                        break;
                    case EyeType.PAM4_LOWER:
                        Send(":SOURce:PATTern:PAM:SETTing \"" + patternName + "\"" + ", Lower", target);
                        break;
                }

            }
        }


        /// <summary>
        /// Sends receive-side pattern commands to the detector so that it expects what its paired
        /// generator sends. The PairPpg parameter text 0 to 3 picks the pattern group, matching the
        /// groups used by setPPG, and no eye suffix is ever added here.
        /// </summary>
        private void setED(ParamBase.ModType target)
        {
            string pairppg = Framework.Models.GetParamEnum("AdjustPAM_G0376A", "PairPpg").ToString();


            PAM4SpecificPattern pam4Pattern = null;

            string patternName = null;

            switch (pairppg)
            {
                case "0":
                    pam4Pattern = m_PAM4SpecificPattern;
                    patternName = m_PAMPatternName;
                    break;
                case "1":
                    pam4Pattern = m_PAM4SpecificPatternPPG2;
                    patternName = m_PAMPatternNamePPG2;
                    break;
                case "2":
                    pam4Pattern = m_PAM4SpecificPatternPPG3;
                    patternName = m_PAMPatternNamePPG3;
                    break;
                case "3":
                    pam4Pattern = m_PAM4SpecificPatternPPG4;
                    patternName = m_PAMPatternNamePPG4;
                    break;
                // Any other PairPpg text leaves both values null, so the named-pattern branch
                // below sends an empty quoted name, because concatenating a null string adds
                // nothing.
                default:
                    break;


            }



            // Follows setPPG's specific-pattern path with SENSe commands: type PAM4, then the
            // quoted sequence, then the seed only when it is non-empty.
            if (pam4Pattern != null)
            {

                Send(":SENSe:PATTern:TYPE PAM4", target);

                Send(":SENSe:PATTern:PAM4:SEQuence " + pam4Pattern.AltSequence, target);

                // Seed == null ならSeed設定はしない
                if (!(String.IsNullOrEmpty(pam4Pattern.Seed)))
                {
                    Send(":SENSe:PATTern:PAM4:SEED " + pam4Pattern.Seed, target);
                }

            }
            else
            {
                Send(":SENSe:PATTern:PAM:SETTing \"" + patternName + "\"", target);
            }
        }

        /// <summary>
        /// GaitingTimerにより呼ばれるイベントハンドラ
        /// <para>Framework内部から呼ばれる</para>
        /// </summary>
        public override void GaitingTimer()
        {
            // m_CurrentLoadingModuleで指定したモジュールがパターン読み込み処理中かどうかを確認し、
            // 読み込み中なら指定時間後にこのメソッドを再度呼び出すようにGaitingTimerを再開し、処理を終了する。
            if (GetPatternLoadingState(m_CurrentLoadingModule))
            {
                // 読み込みが終わるまで400msec一定間隔で確認処理を繰り返す
                Framework.Meas.StartGaitingTimer(400);

                return;
            }

            // ここまで来たら、m_CurrentLoadingModuleで指定したモジュールはパターン読み込み処理が完了しているので、
            // 次のモジュールに対してパターン読み込み処理中かどうかを確認するためにm_CurrentLoadingModuleを編集する。
            switch (m_CurrentLoadingModule)
            {
                // Advances in the same order in which SettlingTimer configures modules, ending
                // with G0376A; NONE then ends the polling loop. A module that is not connected
                // passes through at once, because GetPatternLoadingState reports it as not
                // loading.
                case ParamBase.ModType.OPT1:
                    m_CurrentLoadingModule = ParamBase.ModType.OPT2;
                    break;
                case ParamBase.ModType.OPT2:
                    m_CurrentLoadingModule = ParamBase.ModType.OPT3;
                    break;
                case ParamBase.ModType.OPT3:
                    m_CurrentLoadingModule = ParamBase.ModType.OPT4;
                    break;
                case ParamBase.ModType.OPT4:
                    m_CurrentLoadingModule = ParamBase.ModType.OPT5;
                    break;
                case ParamBase.ModType.OPT5:
                    m_CurrentLoadingModule = ParamBase.ModType.OPT6;
                    break;
                case ParamBase.ModType.OPT6:
                    m_CurrentLoadingModule = ParamBase.ModType.G0376A;
                    break;
                case ParamBase.ModType.G0376A:
                    m_CurrentLoadingModule = ParamBase.ModType.NONE;
                    break;
            }

            // OPT1→OPT2→OPT3→OPT4→OPT5→OPT6→G0376Aまで全てのモジュールに対して
            // パターン読み込み処理中かどうかを確認し終えていないか判定する
            // m_CurrentLoadingModuleの値がModType.NONEになっているかどうか確認する
            if (m_CurrentLoadingModule != ParamBase.ModType.NONE)
            {
                // モジュールの確認を終えていないので、次のモジュールの確認をするために再びGaitingTimerを呼ぶ。
                // 間隔は適当に1msecにしておく
                Framework.Meas.StartGaitingTimer(1);

                return;
            }

            // ここまで来たら、OPT1～OPT6およびG0376Aモジュールに対してパターン読み込み処理中かどうかを確認し終えたので処理を終了する。
            SetAutoChannelOrder();
            // SetCompleted is reached only after all seven modules report not loading and
            // SetAutoChannelOrder has run.
            SetCompleted();
        }

        /// <summary>
        /// パターンが読み込み完了したかどうかを確認する。
        /// </summary>
        /// <param name="modType">パターン完了を確認したいModuleに対応しているModType列挙体の値</param>
        /// <returns>
        /// <para>読み込み中ならtrue、読み込み完了後ならfalse</para>
        /// </returns>
        private bool GetPatternLoadingState(ParamBase.ModType modType)
        {
            // モジュールのConnectKeyがNONEである事はパターン読み込み完了していないと短絡的に判断する
            if (Models.ModuleManager.GetConnectKey(modType) == ConnectKey.NONE)
            {
                // Returning false makes GaitingTimer treat an unconnected module as finished, so
                // the loop moves on to the next module instead of waiting on it.
                return false;
            }

            // ":STATus:OPERation:CONDition?"
            string retVal = Query(":STATus:OPERation:CONDition?", modType);
            // Example: a reply of 2048 or 2049 has bit 0x0800 set and reports loading, while 0 or
            // 1024 reports done. A reply that does not parse as an integer also reports done, so
            // an unreadable reply cannot hold the loop.
            int opCond;

            // ステータスレジスタを取れたかどうか判断する
            if (Int32.TryParse(retVal, out opCond))
            {
                // Int32.TryParse()の変換成功
                // ステータスレジスタの最下位から第11ビット目に1が設定されていればパターン読み込み処理中
                if ((opCond & 0x0800) == 0x0800)
                {
                    return true;
                }
            }
            // Int32.TryParse()の変換失敗なら何もしない
            return false;
        }

        /// <summary>
        /// Turns off the detector's automatic channel ordering for every pattern except PRBS and
        /// the PAM4 sequences PRBS13Q and PRBS31Q, and leaves it unchanged for those. Does nothing
        /// when no G0376A is selected in the equipment setup.
        /// </summary>
        private void SetAutoChannelOrder()
        {
            string g0376aSelect = Framework.Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();

            if (g0376aSelect == "None")
            {
                return;
            }

            //Check Pattern and G0376A Sequence
            string SensPatternType = Query(":SENSe:PATTern:TYPE?", ParamBase.ModType.G0376A);
            // A PAM4 reply leads to a check of the sequence, while any type other than PAM4 or
            // PRBS turns the setting off directly. Replies are compared as exact strings.
            if (SensPatternType == "PAM4")
            {
                string PAM4SensAltSeq = Query(":SENSe:PATTern:PAM4:SEQuence?", ParamBase.ModType.G0376A);
                if ((PAM4SensAltSeq != "PRBS13Q") && (PAM4SensAltSeq != "PRBS31Q"))
                {
                    Send(":SENSe:PATTern:SYNC:ACORder OFF", ParamBase.ModType.G0376A);
                }
            }
            else if (SensPatternType != "PRBS")
            {
                Send(":SENSe:PATTern:SYNC:ACORder OFF", ParamBase.ModType.G0376A);
            }

        }


        /// <summary>
        /// Holds one specific PAM4 pattern; setPPG and setED send its AltSequence and Seed.
        /// </summary>
        private class PAM4SpecificPattern
        {
            public string Sequence { get; set; }



            public string AltSequence { get; set; }


            public string Seed { get; set; }
        }


        /// <summary>
        /// The PPG2 to PPG4 types add no members. Each group field holds its own type, and all of
        /// them are read through the base type in setPPG and setED.
        /// </summary>
        private class PAM4SpecificPatternPPG2 : PAM4SpecificPattern
        {

        }

        private class PAM4SpecificPatternPPG3 : PAM4SpecificPattern
        {

        }

        private class PAM4SpecificPatternPPG4 : PAM4SpecificPattern
        {

        }



    }
}

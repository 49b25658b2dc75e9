/*
 * Searches for the CTLE amplitude of ED input 1 that gives the fewest bit errors, as a
 * sub-sequence driven by the measurement timers. OnStart saves the current CTLE value, switches
 * gating to a bit-based calculation, and starts a BER measurement. WaitingTimer and SettlingTimer
 * then alternate, setting each of the seven CTLE values, waiting 250 ms, and reading the total
 * error count into a results array. GaitingTimer classifies the results, picks a value, applies
 * it, and restores the gating settings through OnStop. The chosen value is exposed as
 * OptimalCTLEnum.
 */
using System;
using Framework;
using Framework.Param;
using static Framework.Remotes;
using System.Windows.Forms;
using Framework.ModuleElements;
using Param = Framework.Param;

namespace ElleVan.Measure.SUB
{
    /// <summary>
    /// CTLE探索シーケンス親クラス
    /// </summary>
    public class CtleSearchSequence : SubSequenceBase
    {
        //############################################################################
        //  定数定義
        //############################################################################
        private bool m_isStart;

        /// <summary>
        /// Holds the CTLE value read at the start. It is used when every setting loses sync.
        /// </summary>
        private int m_BackupCTLEnum;        //Ctle定数の設定値のバックアップ
        /// <summary>
        /// Starts as the backup value and is replaced by the value GaitingTimer chooses.
        /// </summary>
        private int m_OptimalCTLEnum;       //算出したCtle定数の設定値


        /// <summary>
        /// Entries begin as SYNC_CLOCK_LOSS, so any setting that is never read counts as lost sync.
        /// </summary>
        private uint[] m_ResultBitErrorCountList;   // CTLE各設定値の測定結果
        /// <summary>
        /// The seven CTLE values, from 0 to -12 in steps of -2. Their indexes match the results
        /// array.
        /// </summary>
        private int[]  m_CtleList;                  // CTLE測定値

        /// <summary>
        /// Index of the next CTLE value to measure. Reaching the list length ends the sweep.
        /// </summary>
        private int m_LeastMeasCount;               // CTLE測定回数
        /// <summary>
        /// Settling time in ms between setting a CTLE value and reading its error count.
        /// </summary>
        private int m_CtleMeasTimer;                // CTLE各設定値の測定待ち時間(1msec)


        //####################################################################
        // プロパティ設定
        //####################################################################
        #region プロパティ設定
        /// <summary>
        /// 検索結果プロパティ
        /// </summary>
        public int OptimalCTLEnum { get { return m_OptimalCTLEnum; } }
        #endregion

        //####################################################################
        // コンストラクタ
        //####################################################################
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CtleSearchSequence(StateBase parent)
            : base(parent)
        {
            m_isStart = false;
            m_BackupCTLEnum = 0;
            m_OptimalCTLEnum = 0;
            m_CtleMeasTimer = 250;

            m_LeastMeasCount = 0;
            m_ResultBitErrorCountList = new uint[] { 
                SYNC_CLOCK_LOSS,
                SYNC_CLOCK_LOSS,
                SYNC_CLOCK_LOSS,
                SYNC_CLOCK_LOSS,
                SYNC_CLOCK_LOSS,
                SYNC_CLOCK_LOSS,
                SYNC_CLOCK_LOSS };

            m_CtleList = new int[] { 0,-2,-4,-6,-8,-10,-12 };
        }
        #endregion

        /// <summary>
        /// スタート処理(サブシークエンススタート時に処理)
        /// </summary>
        protected override void OnStart()
        {
            // With no receiver the run completes without measuring, and OptimalCTLEnum keeps its
            // previous value.
            if (Models.ModuleManager.GetConnectKey(Param.ParamBase.ModType.RX) == ConnectKey.NONE)
            {
                SetCompleted();
                return;
            }

            // The index is reset so each run sweeps the full list again.
            m_LeastMeasCount = 0;
            // BER測定モードの設定
            SetCtleBerMeas();
            // m_isStart stays false when no pattern generator is connected, so the run completes
            // at once.
            if (m_isStart == false)
            {
                SetCompleted();
                return;
            }

            // サブシーケンス個別処理移行
            Meas.StartWaitingTimer(500);    // 500はJTL側との整合性
        }

        /// <summary>
        /// 終了処理(サブシークエンス終了時に処理)
        /// </summary>
        protected override void OnStop()
        {
            if (m_isStart == true)
            {
                try
                {
                    // A SettingConflictException on stop is ignored so the gating settings are
                    // still restored.
                    Send(":SENSe:MEASure:STOP", Param.ParamBase.ModType.PATTERN_GEN);
                }
                catch (SettingConflictException)
                {
                }
                m_isStart = false;
            }
            // Gating goes back to calculation 0, unit 0 and cycle "0,0,0,1" only when a pattern
            // generator is connected.
            if (Models.ModuleManager.GetConnectKey(Param.ParamBase.ModType.PATTERN_GEN) != ConnectKey.NONE)
            {
                // BERを取得する為に各設定を元に戻す
                UpdateAndSyncParameter("SetSQA",
                                        "GatingCalculation",
                                        "0");
                UpdateAndSyncParameter("SetSQA",
                                        "EdI1GatingUnit",
                                        "0"); //ビットで設定
                UpdateAndSyncParameter("SetSQA",
                                        "EdI1GatingCycleTime",
                                        "0,0,0,1");
            }
            Meas.StopTimers();
        }

        /// <summary>
        /// BER測定モードを設定する
        /// </summary>
        private void SetCtleBerMeas()
        {
            if (Models.ModuleManager.GetConnectKey(Param.ParamBase.ModType.PATTERN_GEN) != ConnectKey.NONE)
            {
                // The current CTLE amplitude is read so it can serve as the fallback result.
                double backupvalue = SendQueryGetDoubleValue("SetSQA",
                                                               "EdI1CtleAmplitude");
                // 適正値が見つからなかった時に、自動検索前の値に戻す。
                try
                {
                    m_BackupCTLEnum = (int)backupvalue;
                }
                catch { }

                // Results are reset so values from an earlier run cannot affect this one.
                for (int i = 0; i < m_ResultBitErrorCountList.Length; i++)
                {
                    m_ResultBitErrorCountList[i] = SYNC_CLOCK_LOSS;
                }
                m_OptimalCTLEnum = m_BackupCTLEnum;


                // BER測定モードの設定
                UpdateAndSyncParameter("SetSQA",
                                        "GatingCalculation",
                                        "1");
                // Bit-based gating with cycle "0,0,1,0" is set for the sweep, whatever unit the
                // user chose.
                UpdateAndSyncParameter("SetSQA",
                                        "EdI1GatingUnit",
                                        "0");      //*** userが選択した値ではなくビット基準で計測 ***
                UpdateAndSyncParameter("SetSQA",
                                        "EdI1GatingCycleTime",
                                        "0,0,1,0");

                // The BER measurement runs through the whole sweep. Only the CTLE value changes
                // between readings.
                Send(":SENSe:MEASure:STARt", Param.ParamBase.ModType.PATTERN_GEN);
                m_isStart = true;
            }
            else
            {
                OnStop();
            }
        }

        /// <summary>
        /// (サブシークエンス共通) 測定待ちタイマー処理
        /// </summary>
        public override void WaitingTimer()
        {
            // After all seven values have been read, control passes to GaitingTimer for the
            // evaluation.
            if (m_LeastMeasCount >= m_CtleList.Length)
            {
                Meas.StartGaitingTimer(1);
                return;
            }

            //CTLE設定変更
            UpdateAndSyncParameter("SetSQA",
                                    "EdI1CtleAmplitude",
                                    m_CtleList[m_LeastMeasCount].ToString());
            // The error count is read after m_CtleMeasTimer ms, giving the new setting time to
            // take effect.
            Meas.StartSettlingTimer(m_CtleMeasTimer);
        }

        /// <summary>
        /// (サブシークエンス共通) 工程結果待ちタイマー処理
        /// </summary>
        public override void SettlingTimer()
        {
            // エラーカウント数取得
            string StrQrytmp = Query(":CALCulate:DATA:EALarm? \"CURRent:EC:TOTal\"",
                                     Param.ParamBase.ModType.PATTERN_GEN,
                                     30000);

            // Quotes are stripped so the count can be parsed as a number.
            StrQrytmp = StrQrytmp.Replace("\"", string.Empty);

            // 測定結果の格納
            try
            {
                m_ResultBitErrorCountList[m_LeastMeasCount] = UInt32.Parse(StrQrytmp);
            }
            catch
            {
                // A dash reply is stored as lost sync. Any other reply that cannot be parsed,
                // including one above the uint range, is stored as ERROR_MAX.
                if (StrQrytmp == "-------" || StrQrytmp == "-----")
                {
                    m_ResultBitErrorCountList[m_LeastMeasCount] = SYNC_CLOCK_LOSS;  // クロック同期外れ
                }
                else
                {
                    m_ResultBitErrorCountList[m_LeastMeasCount] = ERROR_MAX;        // オーバーフロー
                }
            }

            // The waiting timer then sets the next value, or moves on to the evaluation once the
            // list is done.
            m_LeastMeasCount++;
            Meas.StartWaitingTimer(1);          // CTLE測定回数未終了 ⇒ 既定の数まで測定する
        }

        /// <summary>
        /// (サブシークエンス共通) CTLE算出処理
        /// </summary>
        public override void GaitingTimer()
        {
            //---------------------------------
            // 測定回数
            int Count0 = 0;                                 // 0bitだった回数
            int CountF = 0;                                 // ffffff...だった回数

            int ReduceCountValue = 0;                       // 最小エラー数時のCTLE値
            // Starts at uint.MaxValue so the first counted error value always becomes the minimum.
            uint ReduceCount = uint.MaxValue;               // 最小のbit値を格納
            bool[] is0flag = new bool[m_ResultBitErrorCountList.Length];
            //---------------------------------
            //ENUMの調査
            for (int i = 0; i < is0flag.Length; i++)
            {
                is0flag[i] = false;
            }
            for (int i = 0; i < m_ResultBitErrorCountList.Length; i++)
            {
                // Each result is sorted as zero errors, lost sync, or a counted value. ERROR_MAX
                // counts as an ordinary counted value.
                if (m_ResultBitErrorCountList[i] == 0)
                {
                    is0flag[i] = true;
                    Count0++;
                }
                else if (m_ResultBitErrorCountList[i] == SYNC_CLOCK_LOSS)
                {
                    CountF++;
                }
                else
                {
                    // The strict comparison keeps the first index on a tie. For example, counts 3
                    // at -4 and 3 at -6 select -4.
                    if (ReduceCount > m_ResultBitErrorCountList[i])
                    {
                        ReduceCount = m_ResultBitErrorCountList[i];
                        ReduceCountValue = m_CtleList[i];
                    }
                }
            }

            //---------------------------------------------
            // 0bitループの回数で結果を分ける
            if (Count0 == m_ResultBitErrorCountList.Length)
            {
                // 全ての設定値の結果がbit0の場合
                m_OptimalCTLEnum = 0;
            }
            else if (Count0 == 0)
            {
                // 全ての設定値の結果がbit0で無い場合
                //   Ⅰ．最終的に探索失敗ポップアップを表示⇒CTLEスライダー初期化⇒終了
                if (CountF == m_ResultBitErrorCountList.Length)
                {
                    // When every setting lost sync, the value from before the search is restored.
                    m_OptimalCTLEnum = m_BackupCTLEnum;
                }
                //   Ⅱ．bit値が最小の値でCTLEスライダー更新⇒終了
                else
                {
                    // For example, results [loss, 50, 3, 3, 10, loss, loss] give ReduceCountValue
                    // -4.
                    m_OptimalCTLEnum = ReduceCountValue;
                }
            }
            //---------------------------------------------
            else if (Count0 == 1)
            {
                // 0bitの場所がわかった場合
                for (int i = 0; i < is0flag.Length; i++)
                {
                    if (is0flag[i])
                    {
                        // With exactly one zero-error setting, that setting's CTLE value is used.
                        m_OptimalCTLEnum = m_CtleList[i];
                    }
                }
            }
            else if (Count0 == 2)
            {
                // 0bitの場所がわかり、これが端だった場合
                for (int i = 0; i < is0flag.Length; i++)
                {
                    if (is0flag[i])
                    {
                        // The loop overwrites, so the later of the two zero-error settings wins.
                        // For example, zeros at -4 and -6 give -6.
                        m_OptimalCTLEnum = m_CtleList[i];
                    }
                }
            }
            else if (Count0 >= 3)
            {
                // 0bitの場所がわかり、0bitの持つ端に該当しない場所の中間地を求める
                bool isFirst = false;
                int s_value = 0;
                int f_value = 0;
                for (int i = 0; i < is0flag.Length; i++)
                {
                    if (is0flag[i])
                    {
                        if (isFirst == false)
                        {
                            // The first zero-error setting is kept as the low end of the range.
                            f_value = m_CtleList[i];
                            isFirst = true;
                        }
                        else
                        {
                            // Each later zero-error setting overwrites this, so it ends as the
                            // last one.
                            s_value = m_CtleList[i];
                        }
                    }
                }
                // For example, zeros at -2, -4 and -6 give (-2 + -6) / 2 = -4. Zeros from 0 to -10
                // give -5, which is not in the list.
                m_OptimalCTLEnum = (f_value + s_value) / 2;
            }
            else
            {
                m_OptimalCTLEnum = m_BackupCTLEnum;
            }

            // The chosen value is applied for every outcome, including a restored backup.
            UpdateAndSyncParameter("SetSQA",
                                    "EdI1CtleAmplitude",
                                    m_OptimalCTLEnum.ToString());

            // Clearing this first means OnStop sends no STOP here and only restores the gating
            // settings and stops the timers.
            m_isStart = false;

            OnStop();

            SetCompleted();
        }

        /// <summary>
        /// Equal to uint.MaxValue. It marks lost sync and is the initial value of every result.
        /// </summary>
        private static uint SYNC_CLOCK_LOSS = 4294967295;           // エラーカウント値オーバーの値
        /// <summary>
        /// Equal to int.MaxValue. It is stored for error-count replies that cannot be parsed and
        /// are not dashes.
        /// </summary>
        private static uint ERROR_MAX = 2147483647;                 // エラーカウント値が測定限界を超えた場合の値

    }
}

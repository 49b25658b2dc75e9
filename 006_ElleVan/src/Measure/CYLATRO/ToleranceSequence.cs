/*
 * Runs the per-step cycle of a jitter tolerance search, driven by timer callbacks. OnStart picks
 * the eye position and starts the waiting timer. WaitingTimer moves the sine-jitter amplitude to
 * the calculator's current jitter and starts the settling timer. SettlingTimer starts a BER
 * measurement, and GaitingTimer polls it every 500 ms. GaitingTimer then judges the result, stores
 * detail and total BER data, feeds a direction to ToleranceCalculator, and either loops back,
 * completes or fails. Error values, the loopback call counter and the GTH reset counter are fields
 * shared across these callbacks, with an optional link-recovery detour through the plug-in's
 * custom delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using Framework.Param;
using Framework.ModuleElements;
using System.Threading;
using ElleVan.Model;
using ElleVan.Model.Param;

namespace ElleVan.Measure.CYLATRO
{
    internal class ToleranceSequence : SubSequenceBase
    {
        /// <summary>
        /// Selects which measured value judgeError compares with m_ErrThreshold: RATE uses
        /// m_ErrRate, COUNT uses m_ErrCount, and the _UCW variants use the uncorrectable-codeword
        /// rate or count. The _UCW variants also turn on the FEC and CW queries and the FEC detail
        /// rows.
        /// </summary>
        public enum ErrUnit
        {
            RATE = 0,
            COUNT,
            RATE_UCW,
            COUNT_UCW,
        }

        /// <summary>
        /// Records why the sequence failed; GaitingTimer sets LoopbackError when judgeLoopback
        /// gives up on link recovery.
        /// </summary>
        public enum FAIL_TYPE
        {
            None,       // 異常が無い、もしくはAlarmMonitor中に発生した場合
            LoopbackError,       // ループバックエラー
        }

        /// <summary>
        /// Outcome of judgeError; only ERROR_FREE makes doJTResultCheck pick the Plus direction,
        /// and every other value picks Minus unless the total-BER rule overrides it.
        /// </summary>
        private enum BERResult : int
        {
            ERROR_FREE,
            ERROR_DETECT,
            SYNC_LOSS,
            CLOCK_LOSS,
            CR_UNLOCK,
        }

        /// <summary>
        /// Tells GaitingTimer what to do after a result: zero the jitter and resettle, rerun the
        /// custom event, abort, or carry on with the normal status switch.
        /// </summary>
        private enum LOOPBACK_STATE
        {
            NONE,
            REQUEST_LOOPBACK,
            RETRY_LOOPBACK,
            FAIL_LOOPBACK
        }

        /// <summary>
        /// Limits link-recovery attempts. The first loss sets m_customCallCount to 1 (REQUEST). A
        /// following non-error-free result passes 1 &lt; 2 and sets it to 2 (RETRY). The next one
        /// fails 2 &lt; 2 and ends in FAIL_LOOPBACK, so there is one request and one retry.
        /// </summary>
        private const int CUSTOM_CALL_MAX = 2;
        /// <summary>
        /// The instrument answers with these dash strings when it has no value; every parser here
        /// treats either one as missing data.
        /// </summary>
        private const string ERROR_BER = "-------";
        private const string ERROR_BER_CORBA = "-----";
        /// <summary>
        /// Number of codeword bins; both CW lists are kept at this length and every CW loop runs
        /// indexes 0 to 31.
        /// </summary>
        private const int CW_MAX = 32;
        /// <summary>
        /// Placeholder rate stored wherever a rate is missing or the link was lost, so such a
        /// result reads as a very high error rate.
        /// </summary>
        private const decimal ERROR_RATE_MAX = 10.0M;
        /// <summary>
        /// Symbol error rate stored in PAM4 mode when judgeError's module and option checks rule
        /// out a measured symbol rate; it differs from the 10.0 placeholder.
        /// </summary>
        private const decimal ERROR_RATE_BAR = 2.0M;

        /// <summary>
        /// Null until set from outside; WaitingTimer, doJTResultCheck and saveMeasuredDetailData
        /// dereference it, as doJTResultCheck does m_EstimateList, so both must be set before the
        /// sequence starts.
        /// </summary>
        private ToleranceCalculator m_ToleranceCalculator;
        private Param_CalcEstimateBERList m_EstimateList;
        /// <summary>
        /// Kept as text: WaitingTimer parses it with double.Parse for the status line, and the same
        /// text is the key into the total BER list and the first column of detail rows.
        /// </summary>
        private string m_Frequency;
        private ErrUnit m_ErrUnit;
        /// <summary>
        /// Its unit follows m_ErrUnit (a rate or a count); the defaults are RATE with threshold 1.
        /// </summary>
        private decimal m_ErrThreshold;
        /// <summary>
        /// Delay before measuring, used both after setting the jitter and after zeroing it for a
        /// loopback request.
        /// </summary>
        private int m_SettlingWaitMsec;
        /// <summary>
        /// When set, doJTResultCheck marks the calculator MEASURED as soon as the estimate list has
        /// data, so the run ends as completed rather than stopped.
        /// </summary>
        private bool m_IsCalcEstimateStop;
        private FAIL_TYPE m_FailType;

        public ToleranceCalculator ToleranceCalculator
        {
            get { return m_ToleranceCalculator; }
            set { m_ToleranceCalculator = value; }
        }

        public Param_CalcEstimateBERList EstimateList
        {
            get { return m_EstimateList; }
            set { m_EstimateList = value; }
        }

        public string Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

        /// <summary>
        /// Unit and threshold are set together because the threshold's meaning depends on the unit.
        /// </summary>
        public void SetErrorThreshold(ErrUnit errUnit, decimal errorRateThreshold)
        {
            m_ErrUnit = errUnit;
            m_ErrThreshold = errorRateThreshold;
        }

        public int SettlingWaitMsec
        {
            get { return m_SettlingWaitMsec; }
            set { m_SettlingWaitMsec = value; }
        }

        public bool IsCalcEstimateStop
        {
            get { return m_IsCalcEstimateStop; }
            set { m_IsCalcEstimateStop = value; }
        }

        public FAIL_TYPE FailType
        {
            get { return m_FailType; }
            set { m_FailType = value; }
        }
        /// <summary>
        /// Last judged values. In PAM4 with a _UCW unit judgeError swaps in the UCW rate and count,
        /// so these then hold the UCW figures.
        /// </summary>
        private decimal m_ErrRate;
        private decimal m_ErrCount;
        /// <summary>
        /// Set by OnStart: the position label used in detail rows and the slot written in the total
        /// BER list.
        /// </summary>
        private string m_JtolPositionName;
        private Param_CalcTotalBERList.BER_POSITION m_BERPosition;
        /// <summary>
        /// True for the whole-eye positions; it sends doJTResultCheck down the total-BER path.
        /// </summary>
        private bool m_IsJudgeTotalBER;
        /// <summary>
        /// The parent passed to the base class, also used for the clock/sync loss query and as the
        /// argument to the custom measure delegate.
        /// </summary>
        private StateBase m_privateParent;
        /// <summary>
        /// Zero means no link recovery is in progress. Nonzero makes SettlingTimer call
        /// CallPCIeCustomEvent instead of measuring, and makes GaitingTimer skip doJTResultCheck.
        /// </summary>
        private int m_customCallCount;
        /// <summary>
        /// Status text saved before link recovery and put back by _RecallMeasStatus.
        /// </summary>
        private string m_StatusTextStore;
        private decimal m_ErrRateSymbol;
        private decimal m_ErrRateBit;
        private decimal m_ErrRateMSB;
        private decimal m_ErrRateLSB;
        private decimal m_UCWRate;
        private decimal m_UCWCount;
        /// <summary>
        /// Both lists are indexed 0 to CW_MAX-1 by SetCWValue and saveMeasuredFECData. SetCWValue
        /// fills only the list that matches m_ErrUnit, so the other one keeps its earlier contents.
        /// </summary>
        private List<decimal> m_CWRates;
        private List<decimal> m_CWCounts;
        /// <summary>
        /// Alternates between 0 and 1: after a reset and re-measurement the next GaitingTimer pass
        /// clears it without resetting again, so there is at most one reset per pair of results.
        /// </summary>
        private int m_GthTransceiverResetCount;

        public ToleranceSequence(StateBase parent)
            : base(parent)
        {
            m_ToleranceCalculator = null;
            m_EstimateList = null;
            m_Frequency = string.Empty;
            m_ErrUnit = ErrUnit.RATE;
            m_ErrThreshold = (decimal)1;
            m_SettlingWaitMsec = 0;
            m_IsCalcEstimateStop = false;
            m_FailType = FAIL_TYPE.None;
            m_ErrRate = (decimal)0;
            m_ErrCount = (decimal)0;
            m_JtolPositionName = "";
            m_BERPosition = Param_CalcTotalBERList.BER_POSITION.Error_Rate;
            m_IsJudgeTotalBER = false;
            m_privateParent = parent;
            m_customCallCount = 0;
            m_StatusTextStore = string.Empty;
            m_ErrRateSymbol = (decimal)0;
            m_ErrRateBit = (decimal)0;
            m_ErrRateMSB = (decimal)0;
            m_ErrRateLSB = (decimal)0;
            m_UCWRate = (decimal)0;
            m_UCWCount = (decimal)0;
            // Pre-filled with 32 zeros so that SetCWValue can assign by index without adding
            // items.
            m_CWRates = new List<decimal>(Enumerable.Repeat((decimal)0, CW_MAX));
            m_CWCounts = new List<decimal>(Enumerable.Repeat((decimal)0, CW_MAX));
            m_GthTransceiverResetCount = 0;
        }

        /// <summary>
        /// Puts the jitter state into Recovery, stops timers and invokes the plug-in delegate
        /// directly. The internal paths reach this only after judgeLoopback found the delegate
        /// non-null. The status saved is whatever MeasStatus holds after the delegate returns, and
        /// only then is "Link Training..." shown.
        /// </summary>
        public void CallPCIeCustomEvent()
        {
            Meas.SetJtolState(Meas.JState.Recovery);
            Meas.StopTimers();
            CYLATROPlugIn.GetCustomMeasureDelegate()(m_privateParent);
            _StoreMeasStatus();
            UpdateMeasStatus("Link Training...");
        }

        /// <summary>
        /// End of link recovery: restores the status text and starts a BER measurement right away,
        /// without re-applying jitter or settling. Its result goes through GaitingTimer, where the
        /// nonzero m_customCallCount drives judgeLoopback's retry/fail branch.
        /// </summary>
        public void CallbackPCIeCustomEvent()
        {
            Meas.SetJtolState(Meas.JState.Retry);
            _RecallMeasStatus();
            doBERMeasurement();
        }

        protected override void OnStart()
        {
            // Positions 0 and 1 and any unknown value judge a single point and leave m_BERPosition
            // unchanged. Positions 2 to 4 judge a whole eye through the total BER list.
            switch (Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition").ToString())
            {
                case "0":  // Upper EyeのAのみ
                case "1":  // Lower EyeのAのみ
                default:   // 念の為
                    m_JtolPositionName = "";
                    m_IsJudgeTotalBER = false;
                    break;
                case "2":  // Upper Eye丸ごと
                    m_JtolPositionName = "Upper Eye";
                    m_BERPosition = Param_CalcTotalBERList.BER_POSITION.Upper;
                    m_IsJudgeTotalBER = true;
                    break;
                case "3":  // Middle Eye丸ごと
                    m_JtolPositionName = "Middle Eye";
                    m_BERPosition = Param_CalcTotalBERList.BER_POSITION.Middle;
                    m_IsJudgeTotalBER = true;
                    break;
                case "4":  // Lower Eye丸ごと
                    m_JtolPositionName = "Lower Eye";
                    m_BERPosition = Param_CalcTotalBERList.BER_POSITION.Lower;
                    m_IsJudgeTotalBER = true;
                    break;
            }

            // Starts the cycle; the 1 ms wait hands control to WaitingTimer.
            Meas.StartWaitingTimer(1);
        }

        protected override void OnStop()
        {
            // Stops the ED measurement on the lane-specific module type before stopping the
            // timers.
            Send(":SENSe:MEASure:STOP", GetEdModType());
            Meas.StopTimers();
        }

        public override void WaitingTimer()
        {
            string strSJ, strFreq;

            // 印加ジッタ
            decimal sjVal = m_ToleranceCalculator.CurrentJitter;
            // Round-trips the jitter through three decimals so that the amplitude sent and the
            // status text agree; for example 0.1234 becomes "0.123".
            strSJ = ((decimal)sjVal).ToString("F3");

            // 設定掃引テーブルまたは線形予測で求めた値だが、実測値ではない
            SetSJAmplitude(decimal.Parse(strSJ),
                m_ToleranceCalculator.LastStatus == ToleranceCalculator.TOLERANCE_STATUS.NONE);

            // 周波数
            double dblFreq = double.Parse(m_Frequency);
            // Whole hertz with group separators; for example 1000000 becomes "1,000,000" in a
            // culture that uses commas.
            strFreq = dblFreq.ToString("#,0");

            UpdateMeasStatus("Measurement: " + strFreq + " Hz, " + strSJ + " UIp-p");

            // SettlingTimer takes over after this delay.
            Meas.StartSettlingTimer(m_SettlingWaitMsec);
        }

        public override void SettlingTimer()
        {
            // A nonzero count here means this settling followed the zero-jitter step of a
            // REQUEST_LOOPBACK, so recovery starts instead of a measurement.
            if (m_customCallCount == 0)
            {
                // 印加後の測定開始
                doBERMeasurement();
            }
            else
            {
                CallPCIeCustomEvent();
            }
        }

        /// <summary>
        /// X2Mode "0" gives plain ED. Otherwise SelectLane "0" gives ED_I1, "1" gives ED_I2, and
        /// any other value falls back to plain ED.
        /// </summary>
        private ParamBase.ModType GetEdModType()
        {
            ParamBase.ModType edModType = ParamBase.ModType.ED;
            if (Models.GetParamEnum("Measure", "X2Mode").ToString() != "0")
            {
                if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "0")
                {
                    edModType = ParamBase.ModType.ED_I1;
                }
                else if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "1")
                {
                    edModType = ParamBase.ModType.ED_I2;
                }
            }

            return edModType;
        }

        /// <summary>
        /// Same mapping as GetEdModType, for the PPG module types.
        /// </summary>
        private ParamBase.ModType GetPpgModType()
        {
            ParamBase.ModType ppgModType = ParamBase.ModType.PPG;
            if (Models.GetParamEnum("Measure", "X2Mode").ToString() != "0")
            {
                if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "0")
                {
                    ppgModType = ParamBase.ModType.PPG_I1;
                }
                else if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "1")
                {
                    ppgModType = ParamBase.ModType.PPG_I2;
                }
            }

            return ppgModType;
        }

        /// <summary>
        /// Picks the parameter name by module type: either I1 type gets NameI1, either I2 type gets
        /// NameI2, and all others get NameEdPpg.
        /// </summary>
        private string GetMultiLaneParam(MultiLaneParam multiLaneParam, ParamBase.ModType modType)
        {
            string str;

            if (modType == ParamBase.ModType.ED_I1 ||
                modType == ParamBase.ModType.PPG_I1)
            {
                str = multiLaneParam.NameI1;
            }
            else if (modType == ParamBase.ModType.ED_I2 ||
                modType == ParamBase.ModType.PPG_I2)
            {
                str = multiLaneParam.NameI2;
            }
            else
            {
                str = multiLaneParam.NameEdPpg;
            }

            return str;
        }

        /// <summary>
        /// Reads the lane settings itself; it gives the same name as the other overload called with
        /// GetEdModType().
        /// </summary>
        private string GetMultiLaneParam(MultiLaneParam multiLaneParam)
        {
            string str = multiLaneParam.NameEdPpg;
            if (Models.GetParamEnum("Measure", "X2Mode").ToString() != "0")
            {
                if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "0")
                {
                    str = multiLaneParam.NameI1;
                }
                else if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "1")
                {
                    str = multiLaneParam.NameI2;
                }
            }

            return str;
        }

        /// <summary>
        /// Polling loop of the measurement. While ED reports the run as still active it keeps
        /// polling unless a clock or sync loss appears. Once the run ends or a loss stops it, the
        /// result is judged and routed.
        /// </summary>
        public override void GaitingTimer()
        {
            ParamBase.ModType edModType = GetEdModType();

            // A flag other than "0" means the ED measurement is still running; "0" means it has
            // finished and judging proceeds.
            if (SendQueryGetIntValue("RsltMeasBer", GetMultiLaneParam(ParameterId.MultiLane.EdMeasurementExecFlg, edModType))
                .ToString() != "0")
            {
                string errLoss = null;
                string errSync = null;

                m_privateParent.QueryClockSyncLossInterval(ref errLoss, ref errSync, edModType);
                // Here a dash reading counts as no loss, so polling goes on. judgeError queries
                // again without this mapping, so a dash there counts as a loss.
                errLoss = (errLoss == ERROR_BER) ? "0" : errLoss;
                errSync = (errSync == ERROR_BER) ? "0" : errSync;

                if ((errSync == "0") && (errLoss == "0"))
                {
                    Meas.StartGaitingTimer(500);
                    return;
                }
                else
                {
                    // A loss during the run stops the measurement early so it can be judged now
                    // rather than at its end.
                    Send(":SENSe:MEASure:STOP", GetEdModType());
                }
            }

            // judgeError also fills the rate, count and CW fields that doJTResultCheck stores.
            var berResult = judgeError();

            // At most one GTH reset in a row. For example, SYNC_LOSS with a matching module
            // triggers a reset, a re-measurement and count 1. If the next result is again
            // SYNC_LOSS, the count returns to 0 and that result is judged normally.
            if (m_GthTransceiverResetCount == 0)
            {
                if (doGthTransceiverReset(berResult))
                {
                    doBERMeasurement();
                    m_GthTransceiverResetCount += 1;
                    return;
                }
            }
            else
            {
                m_GthTransceiverResetCount = 0;
            }


            // Results are recorded and the calculator advanced only outside link recovery. The
            // loss that starts recovery is still recorded, because the count is still 0 when it
            // arrives.
            if (m_customCallCount == 0)
            {
                doJTResultCheck(berResult);
            }

            var loopbackState = judgeLoopback(berResult);
            switch (loopbackState) 
            {
                // Zeroing the jitter and resettling sends control to SettlingTimer, which sees the
                // nonzero count and starts the custom event.
                case LOOPBACK_STATE.REQUEST_LOOPBACK:
                    // 正常性確認を行うためにSJを0にする
                    Send(":SOUR:JITT:SJ:AMPL 0", ParamBase.ModType.TG);
                    Meas.StartSettlingTimer(m_SettlingWaitMsec);
                    return;

                // The custom event is rerun at once, with no jitter change or settling.
                case LOOPBACK_STATE.RETRY_LOOPBACK:
                    // Loopbackの再確認
                    CallPCIeCustomEvent();
                    return;

                case LOOPBACK_STATE.FAIL_LOOPBACK:
                    // アプリケーション終了
                    m_FailType = FAIL_TYPE.LoopbackError;
                    SetFailed();
                    return;

                default:
                    break;
            }

            // ここから下は通常の処理
            switch (m_ToleranceCalculator.LastStatus)
            {
                case ToleranceCalculator.TOLERANCE_STATUS.MEASURING:
                    Meas.StartWaitingTimer(1);
                    break;
                case ToleranceCalculator.TOLERANCE_STATUS.MEASURED:
                    SetCompleted();
                    break;
                case ToleranceCalculator.TOLERANCE_STATUS.OUT_OF_RANGE:
                    SetFailed();
                    break;
                default:
                    SetFailed();
                    break;
            }
            // 直近10件のリストビューを更新
            Conts.GetCont("SetSQA").UpdateListView("CylatroDetailTable");

        }

        /// <summary>
        /// Every measurement start is followed by 500 ms polling in GaitingTimer.
        /// </summary>
        private void doBERMeasurement()
        {
            Send(":SENSe:MEASure:STARt", GetEdModType());
            Meas.StartGaitingTimer(500);
        }

        /// <summary>
        /// Returns true only for a loss result, an ED module element with the expected module name,
        /// and InputClockSelection "1". It then pulses GthTransceiverReset to 1 and back to 0. The
        /// waits come from app config; a missing or unparsable value leaves 0 from TryParse, so
        /// that Sleep returns at once. Both waits block the calling thread.
        /// </summary>
        private bool doGthTransceiverReset(BERResult berResult) 
        {
            switch (berResult)
            {
                case BERResult.ERROR_FREE:
                case BERResult.ERROR_DETECT:
                    return false;

                case BERResult.SYNC_LOSS:
                case BERResult.CR_UNLOCK:
                default:
                    // 機種判定
                    ModuleElement mod = Models.ModuleManager.GetModuleElement(ParamBase.ModType.ED);
                    if (mod == null)
                    {
                        return false;
                    }

                    if (mod.ModuleName != "MU196040B")
                    {
                        return false;
                    }
                    // InputClockSelectionシステム・パラメータを取得する
                    if (Models.GetParamEnum("SetSQA", "InputClockSelection").ToString() != "1")
                    {
                        return false;
                    }

                    UpdateAndSyncParameter("SetSQA", "GthTransceiverReset", "1");

                    int gth_reset_reserve1 = 0;
                    Int32.TryParse(Models.GetAppConfigValue("ED GthResetFlagUp WaitTime"), out gth_reset_reserve1);

                    System.Threading.Thread.Sleep(gth_reset_reserve1);

                    UpdateAndSyncParameter("SetSQA", "GthTransceiverReset", "0");

                    int gth_reset_reserve2 = 0;
                    Int32.TryParse(Models.GetAppConfigValue("ED GthResetFlagDown WaitTime"), out gth_reset_reserve2);

                    System.Threading.Thread.Sleep(gth_reset_reserve2);
                    
                    return true;
                    
            }
        }


        /// <summary>
        /// Writes one UCW row and then one row per CW bin, labelled from RESULT_POSITION_CW_LIST.
        /// </summary>
        private void saveMeasuredFECData()
        {
            // FECの結果を保存
            saveMeasuredDetailData("UCW", m_UCWRate, m_UCWCount);
            for(int i=0; i<CW_MAX; i++){
                saveMeasuredDetailData(Param_FreqList.RESULT_POSITION_CW_LIST[i], m_CWRates[i], m_CWCounts[i]);
            }
        }

        /// <summary>
        /// Stores the step's results, then feeds the next direction to the calculator. The estimate
        /// list gets the jitter and m_ErrRate as doubles. Direction is Plus when the judged result
        /// was ERROR_FREE and Minus otherwise, and the total-BER rule below may override it. The
        /// stop flag is checked only after calcJTMeasure, so it replaces whatever status that call
        /// left.
        /// </summary>
        private void doJTResultCheck(BERResult berResult)
        {
            // Shared list keyed by frequency and jitter; whole-eye runs fill one eye position per
            // run at the same keys.
            var totalList = (Param_CalcTotalBERList)Models.GetParamList("SetSQA", "Lst_TotalBERList");

            // Whole-eye mode writes this eye's rate into its own slot (Upper, Middle or Lower) for
            // the current frequency and jitter.
            if (m_IsJudgeTotalBER)
            {
                // 総合BERの算出
                // 詳細の保存
                saveMeasuredDetailData(m_JtolPositionName, m_ErrRate, m_ErrCount);
                // データの保存
                totalList.SetBER(m_Frequency, m_ToleranceCalculator.CurrentJitter, m_BERPosition, m_ErrRate);
            }
            else
            {
                // ModulationType "1" is the PAM4 path: all four rates plus the FEC values are
                // stored in one call.
                if (Models.GetParamEnum("SetSQA", "ModulationType").ToString() == "1")
                {
                    totalList.SetPAM4BER(m_Frequency, m_ToleranceCalculator.CurrentJitter, m_ErrRate,
                        m_ErrRateSymbol, m_ErrRateBit, m_ErrRateMSB,
                        m_ErrRateLSB, m_UCWRate, m_UCWCount, m_CWRates, m_CWCounts);

                    // All four rows carry m_ErrCount, which holds the symbol error count, or the
                    // UCW count under a _UCW unit.
                    saveMeasuredDetailData("Symbol", m_ErrRateSymbol, m_ErrCount);
                    saveMeasuredDetailData("Bit", m_ErrRateBit, m_ErrCount);
                    saveMeasuredDetailData("MSB", m_ErrRateMSB, m_ErrCount);
                    saveMeasuredDetailData("LSB", m_ErrRateLSB, m_ErrCount);
                }
                else
                {
                    // 詳細の保存
                    saveMeasuredDetailData(m_JtolPositionName, m_ErrRate, m_ErrCount);
                    // データの保存（NRZ時はエラーレートのみ）
                    totalList.SetNormalBER(m_Frequency, m_ToleranceCalculator.CurrentJitter,
                        m_ErrRate, m_ErrCount, m_UCWRate, m_UCWCount, m_CWRates, m_CWCounts);
                }
                
                // FECが有効
                if (m_ErrUnit == ErrUnit.RATE_UCW || m_ErrUnit == ErrUnit.COUNT_UCW)
                {
                    // FECの結果を保存
                    saveMeasuredFECData();
                }
            }

            // Estimatedの保存
            m_EstimateList.SetEstimateData((double)m_ToleranceCalculator.CurrentJitter, (double)m_ErrRate);

            // 次に進む方向
            var nextJitterDirection = (berResult == BERResult.ERROR_FREE)
                ? ToleranceCalculator.NEXT_JITTER_DIRECTION.Plus
                : ToleranceCalculator.NEXT_JITTER_DIRECTION.Minus;

            // 総判定の場合を考慮したジャッジ
            if (m_IsJudgeTotalBER)
            {
                // Entry holding the eye rates stored so far for this frequency and jitter,
                // including the one just written.
                var totalItem = totalList.GetBERItem(m_Frequency, m_ToleranceCalculator.CurrentJitter);

                // The total combines the eye rates present in the entry.
                var ber = totalItem.CalcTotalBER();

                var isFail = (m_ErrRate > m_ErrThreshold);
                var isTotalFail = (ber > m_ErrThreshold);
                // When this eye's verdict and the total verdict differ, the calculator's search
                // direction decides. For example, in an Upwards search with threshold 1E-12, an
                // eye rate of 1E-9 fails while a passing total gives Plus. Both verdicts compare
                // rates, whatever m_ErrUnit is.
                if (isFail != isTotalFail)
                {
                    if (m_ToleranceCalculator.ToleranceDirection == ToleranceCalculator.TOLERANCE_DIRECTION.Upwards)
                    {
                        // 単体BERがFail、総合BERがPass→上方向
                        nextJitterDirection = ToleranceCalculator.NEXT_JITTER_DIRECTION.Plus;
                    }
                    else
                    {
                        // 単体BERがFail、総合BERがPass→下方向
                        nextJitterDirection = ToleranceCalculator.NEXT_JITTER_DIRECTION.Minus;
                    }
                }

                // ログに結果を保存する
                string isTotalFailResult = isTotalFail ? "FAIL" : "PASS";
                // Logs the total verdict and value in the form " Calc TotalBERPASS ->1.2300E-10".
                Models.Log.WriteLine("CYLATROMeasure", string.Format(" Calc TotalBER{0} ->{1}", isTotalFailResult, ber.ToString("0.0000E-00")));

                // 3Eyeの計算が終わっている場合、総合BERを保存する
                if (totalItem.IsExist3EyeBER())
                {
                    // 詳細の保存
                    saveMeasuredDetailData("Total Eye", ber, 0);
                    // データの保存
                    totalList.SetBER(m_Frequency, m_ToleranceCalculator.CurrentJitter, Param_CalcTotalBERList.BER_POSITION.Total, ber);
                }
            }


            // 計算用オブジェクトにデータを渡す
            m_ToleranceCalculator.calcJTMeasure(nextJitterDirection);

            // もし中断フラグが立っている、かつ途中まで計測データがある場合
            if (m_IsCalcEstimateStop && m_EstimateList.isExistData())
            {
                // 計測終了として終了させる（中断ではない）
                m_ToleranceCalculator.LastStatus = ToleranceCalculator.TOLERANCE_STATUS.MEASURED;
            }
        }

        /// <summary>
        /// Measures loss first and then error values, storing them in fields, and judges against
        /// the threshold. Any loss or missing reading stores placeholders through _SetInvalidData.
        /// </summary>
        private BERResult judgeError()
        {
            var edModType = GetEdModType();
            string errLoss = null;
            string errSync = null;

            // Queried again here without the dash mapping, so any answer but "0" counts as a loss.
            // Clock loss is checked first, so when both occur the result is CLOCK_LOSS.
            m_privateParent.QueryClockSyncLossInterval(ref errLoss, ref errSync, edModType);

            if (errLoss != "0")
            {
                _SetInvalidData();
                return BERResult.CLOCK_LOSS;
            }

            if (errSync != "0")            // CDR(整形器)がロックしない。
            {
                _SetInvalidData();
                return BERResult.SYNC_LOSS;
            }

            string errorRateBER = null;
            string ucwRateBER = null;
            string ucwErrorRateCount = null;
            List<string> lstCWRatgeBER = new List<string>();
            string errorRateCount = null;
            string errorRateSymbol = null;
            string errorRateBit = null;
            string errorRateMSB = null;
            string errorRateLSB = null;

            // PAM4 queries go to plain ED, not the lane-specific type, each with a 30 s timeout.
            // CylatroJudgeTarget picks the judged rate; an unknown value throws
            // NotSupportedException out of GaitingTimer.
            if (Models.GetParamEnum("SetSQA", "ModulationType").ToString() == "1")
            {
                var cylatroJudgeTarget = Models.GetParamEnum("SetSQA", "CylatroJudgeTarget").ToString();
                errorRateSymbol = Query(":CALCulate:DATA:PAM4:EALarm? \"CURR:SYMB:ER:TOT\"", ParamBase.ModType.ED, 30000);
                errorRateBit = Query(":CALCulate:DATA:PAM4:EALarm? \"CURR:BIT:ER:TOT\"", ParamBase.ModType.ED, 30000);
                errorRateMSB = Query(":CALCulate:DATA:PAM4:EALarm? \"CURR:MSB:ER:TOT\"", ParamBase.ModType.ED, 30000);
                errorRateLSB = Query(":CALCulate:DATA:PAM4:EALarm? \"CURR:LSB:ER:TOT\"", ParamBase.ModType.ED, 30000);
                errorRateCount = Query(":CALCulate:DATA:PAM4:EALarm? \"CURR:SYMB:EC:TOT\"", ParamBase.ModType.ED, 30000);
                switch (cylatroJudgeTarget)
                {
                    case "0": // ER
                        errorRateBER = errorRateSymbol;
                        break;
                    case "1":
                        errorRateBER = errorRateBit;
                        break;
                    case "2":
                        errorRateBER = errorRateMSB;
                        break;
                    case "3":
                        errorRateBER = errorRateLSB;
                        break;
                    default:
                        throw new NotSupportedException("not support case");
                }

                // The judged rate and count switch to the UCW figures, so the threshold check and
                // the stored m_ErrRate use them.
                if (m_ErrUnit == ErrUnit.RATE_UCW || m_ErrUnit == ErrUnit.COUNT_UCW)
                {
                    ucwRateBER = Query(":CALCulate:DATA:PAM4:EALarm? \"CURRent:FEC:UCW:ER:TOTal\"", ParamBase.ModType.ED, 30000);
                    ucwErrorRateCount = Query(":CALCulate:DATA:PAM4:EALarm? \"CURRent:FEC:UCW:EC:TOTal\"", ParamBase.ModType.ED, 30000);
                    lstCWRatgeBER = QueryCW();

                    SetCWValue(lstCWRatgeBER);

                    errorRateBER = ucwRateBER; // judge用に切り替える
                    errorRateCount = ucwErrorRateCount;
                }
            }
            else
            {
                // 合流ありの場合
                if (Models.GetParamEnum("Measure", "Combination").ToString() == "1")
                {
                    // Combination "1" reads the combined data (CDAT); otherwise the lane's own
                    // data (DATA) is read.
                    errorRateBER = Query(":CALC:CDAT:EAL? \"CURR:ER:TOT\"", edModType, 30000);
                    errorRateCount = Query(":CALC:CDAT:EAL? \"CURR:EC:TOT\"", edModType, 30000);
                }
                else
                {
                    errorRateBER = Query(":CALC:DATA:EAL? \"CURR:ER:TOT\"", edModType, 30000);
                    errorRateCount = Query(":CALC:DATA:EAL? \"CURR:EC:TOT\"", edModType, 30000);
                }

                // FECが有効
                if (m_ErrUnit == ErrUnit.RATE_UCW || m_ErrUnit == ErrUnit.COUNT_UCW)
                {
                    // In NRZ, the UCW values are read alongside, but m_ErrRate keeps the plain
                    // BER.
                    ucwRateBER = Query(":CALCulate:DATA:EALarm? \"CURRent:FEC:UCW:ER:TOTal\"", edModType, 30000);
                    ucwErrorRateCount = Query(":CALCulate:DATA:EALarm? \"CURRent:FEC:UCW:EC:TOTal\"", edModType, 30000);
                    lstCWRatgeBER = QueryCW();

                    SetCWValue(lstCWRatgeBER);
                }
            }

            // A missing judged rate stores placeholders for all values. With RATE and threshold
            // 1E-12, the placeholder 10 then gives ERROR_DETECT.
            if ((errorRateBER == ERROR_BER) || (errorRateBER == ERROR_BER_CORBA))
            {
                _SetInvalidData();
            }
            else
            {
                // Rates and counts go through double.Parse, so scientific answers such as
                // "1.23E-10" are accepted.
                m_ErrRate = _parseErrorRate(errorRateBER);
                m_ErrCount = _parseErrorCount(errorRateCount);

                // FECが有効
                if (m_ErrUnit == ErrUnit.RATE_UCW || m_ErrUnit == ErrUnit.COUNT_UCW)
                {
                    m_UCWRate = _parseErrorRate(ucwRateBER);
                    m_UCWCount = _parseErrorCount(ucwErrorRateCount);
                }

                if (Models.GetParamEnum("SetSQA", "ModulationType").ToString() == "1")
                {
                    var refMod = Models.ModuleManager.GetModuleElement(ParamBase.ModType.ED);
                    var checkPAM4Module = refMod.CheckPAM4Module();
                    var isOption41 = refMod.IsOption((ushort)41);
                    var isOption42 = refMod.IsOption((ushort)42);
                    var IsClockDiv = SendQueryGetIntValue("SetSQA", "PAM4SymbolSyncMode").Equals(1);

                    // The symbol rate gets the 2.0 placeholder when the PAM4 module lacks option
                    // 41, or has option 41 or 42 while PAM4SymbolSyncMode is 1. Otherwise it is
                    // parsed.
                    if (checkPAM4Module && !isOption41)
                    {
                        m_ErrRateSymbol = ERROR_RATE_BAR;
                    }
                    else if (checkPAM4Module && (isOption41 || isOption42) && IsClockDiv)
                    {
                        m_ErrRateSymbol = ERROR_RATE_BAR;
                    }
                    else
                    {
                        m_ErrRateSymbol = _parseErrorRate(errorRateSymbol);
                    }
                    m_ErrRateBit = _parseErrorRate(errorRateBit);
                    m_ErrRateMSB = _parseErrorRate(errorRateMSB);
                    m_ErrRateLSB = _parseErrorRate(errorRateLSB);
                }
            }

            // 設定値((Threshold))と比較する。
            if (m_ErrUnit == ErrUnit.RATE)
            {
                if (m_ErrRate <= m_ErrThreshold)
                {
                    return BERResult.ERROR_FREE;
                }
            }
            else if(m_ErrUnit == ErrUnit.COUNT)
            {
                if (m_ErrCount <= m_ErrThreshold)
                {
                    return BERResult.ERROR_FREE;
                }
            }
            else if(m_ErrUnit == ErrUnit.RATE_UCW)
            {
                if (m_UCWRate <= m_ErrThreshold)
                {
                    return BERResult.ERROR_FREE;
                }
            }
            else if(m_ErrUnit == ErrUnit.COUNT_UCW)
            {
                if (m_UCWCount <= m_ErrThreshold)
                {
                    return BERResult.ERROR_FREE;
                }
            }

            return BERResult.ERROR_DETECT;
        }

        /// <summary>
        /// Builds keys "CWRate_0" to "CWRate_31", or the CWCount form, and reads each as a string.
        /// Units other than the _UCW ones return an empty list.
        /// </summary>
        private List<string> QueryCW()
        {
            List<string> CwValues = new List<string>();

            string temporaryFormat;
            if (m_ErrUnit == ErrUnit.RATE_UCW)
            {
                temporaryFormat = "CWRate_{0:D}";
            }
            else if (m_ErrUnit == ErrUnit.COUNT_UCW)
            {
                temporaryFormat = "CWCount_{0:D}";
            }
            else
            {
                return new List<string>();
            }

            for(int i=0; i<CW_MAX; i++)
            {
                string str;
                string tempCw = string.Format(temporaryFormat, i);
                str = SendQueryGetString("RsltMeasBer", tempCw);
                CwValues.Add(str);
            }

            return CwValues;
        }

        /// <summary>
        /// Expects at least CW_MAX entries. A dash entry becomes decimal.MaxValue, not the 10.0
        /// placeholder, and only the list matching m_ErrUnit is updated.
        /// </summary>
        private void SetCWValue(List<string> cwValues)
        {
            if (m_ErrUnit == ErrUnit.RATE_UCW)
            {
                for(int i=0; i<CW_MAX; i++)
                {
                    if ((cwValues[i] == ERROR_BER) || (cwValues[i] == ERROR_BER_CORBA))
                    {
                        m_CWRates[i] = decimal.MaxValue;
                    }
                    else
                    {
                        m_CWRates[i] = _parseErrorRate(cwValues[i]);
                    }
                }
            }
            else if (m_ErrUnit == ErrUnit.COUNT_UCW)
            {
                for(int i=0; i<CW_MAX; i++)
                {
                    if ((cwValues[i] == ERROR_BER) || (cwValues[i] == ERROR_BER_CORBA))
                    {
                        m_CWCounts[i] = decimal.MaxValue;
                    }
                    else
                    {
                        m_CWCounts[i] = _parseErrorCount(cwValues[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Without a custom delegate there is no recovery. With count 0, a clock loss, or a sync
        /// loss with a large PPG/ED rate mismatch, requests recovery. During recovery, ERROR_FREE
        /// ends it, and other results retry or fail according to CUSTOM_CALL_MAX.
        /// </summary>
        private LOOPBACK_STATE judgeLoopback(BERResult berResult)
        {
            if (CYLATROPlugIn.GetCustomMeasureDelegate() == null)
            {
                return LOOPBACK_STATE.NONE;
            }

            LOOPBACK_STATE loopbackState;
            if (m_customCallCount == 0)
            {
                if (berResult == BERResult.CLOCK_LOSS)
                {
                    // PCIeのCustomEventを呼び出し
                    loopbackState = LOOPBACK_STATE.REQUEST_LOOPBACK;
                    m_customCallCount++;
                    Models.Log.WriteLine("CYLATROMeasure", string.Format(" PCIe Loopback Call:{0}", m_customCallCount));
                }
                else if (berResult == BERResult.SYNC_LOSS)
                {
                    // PPGのOpeBitRateとEDのCapture Freqと6000ppmを比較する
                    double ppgOpebitrate = Models.GetParamNum("SetSQA", "PpgOpeBitrate").GetValue();
                    // Queried on the lane-specific ED type; a dash answer is read as 0.
                    string freqCount = Query(":CALCulate:DATA:EALarm? \"CURRent:FREQuency\"", GetEdModType(), 30000);
                    double edFreqCount = ((freqCount == ERROR_BER) || (freqCount == ERROR_BER_CORBA))
                        ? 0.0 : double.Parse(freqCount);
                    // Per the log labels, a PPG rate of 10 gives a tolerance of 60,000 and a
                    // scaled rate of 10,000,000. An ED count of 9,930,000 differs by 70,000 ≥
                    // 60,000, so recovery is requested. A dash (0) differs by the whole scaled
                    // rate, which also reaches the tolerance.
                    double dPPM = ppgOpebitrate * 6000.0;

                    ppgOpebitrate *= Math.Pow(10, 6);
                    double d = Math.Abs(ppgOpebitrate - edFreqCount);

                    Models.Log.WriteLine("CYLATROMeasure", string.Format(" ppgOpebitrate(Gbit/s >> kHz):{0}", ppgOpebitrate));
                    Models.Log.WriteLine("CYLATROMeasure", string.Format(" edFreqCount(kHz):{0}", edFreqCount));
                    Models.Log.WriteLine("CYLATROMeasure", string.Format(" 6000ppm(kHz):{0}", dPPM));
                    Models.Log.WriteLine("CYLATROMeasure", string.Format(" PPG-ED abs(kHz):{0}", d));

                    if (d >= dPPM)
                    {
                        // PCIeのCustomEventを呼び出し
                        loopbackState = LOOPBACK_STATE.REQUEST_LOOPBACK;
                        m_customCallCount++;
                        Models.Log.WriteLine("CYLATROMeasure", string.Format(" PCIe Loopback Call:{0}", m_customCallCount));
                    }
                    else
                    {
                        loopbackState = LOOPBACK_STATE.NONE;
                    }
                }
                else
                {
                    loopbackState = LOOPBACK_STATE.NONE;
                }
            }
            else if (berResult == BERResult.ERROR_FREE)
            {
                // An error-free result during recovery clears the count, so SettlingTimer and
                // doJTResultCheck resume normal measuring.
                loopbackState = LOOPBACK_STATE.NONE;
                m_customCallCount = 0;
                Models.Log.WriteLine("CYLATROMeasure", " PCIe Loopback END:ERROR_FREE");
            }
            else if (m_customCallCount < CUSTOM_CALL_MAX)
            {
                loopbackState = LOOPBACK_STATE.RETRY_LOOPBACK;
                m_customCallCount++;
                Models.Log.WriteLine("CYLATROMeasure", string.Format(" PCIe Loopback Call:{0}", m_customCallCount));
            }
            else
            {
                loopbackState = LOOPBACK_STATE.FAIL_LOOPBACK;
                Models.Log.WriteLine("CYLATROMeasure", " PCIe Loopback END:LinkErr");
            }

            return loopbackState;
        }

        /// <summary>
        /// Adds one detail row: frequency, jitter to three decimals, position, rate and count. A
        /// rate of exactly 0 or 1 is written plainly. Others use scientific form, for example
        /// 0.000000000123 gives "1.2300E-10" and the placeholder 10 gives "1.0000E01".
        /// </summary>
        private void saveMeasuredDetailData(string position, decimal errRate, decimal errCount)
        {
            var paramCylatroDetailData = (Param_CylatroDetailData)Models.GetParamList("SetSQA", "CylatroDetailData");

            string currentSjInteger = ((decimal)m_ToleranceCalculator.CurrentJitter).ToString("F3");

            string errRateFormated;
            if (errRate == 1.0M || errRate == 0.0M)
            {
                errRateFormated = errRate.ToString();
            }
            else
            {
                errRateFormated = errRate.ToString("0.0000E-00");
            }

            string errCountFormated = errCount.ToString();

            paramCylatroDetailData.AddItem(new object[] { m_Frequency, currentSjInteger, position, errRateFormated, errCountFormated });
        }

        private void UpdateMeasStatus(string txt)
        {
            var p = Models.GetParamString("StateCylatro", "MeasStatus");
            p.SetText(txt);

            return;
        }

        /// <summary>
        /// Keeps the current status text for _RecallMeasStatus.
        /// </summary>
        private void _StoreMeasStatus()
        {
            var p = Models.GetParamString("StateCylatro", "MeasStatus");
            m_StatusTextStore = p.ToString();

            return;
        }

        /// <summary>
        /// Puts the saved text back and refreshes the view only when the current status is
        /// non-empty; the return value tells whether it did so.
        /// </summary>
        private bool _RecallMeasStatus()
        {
            var p = Models.GetParamString("StateCylatro", "MeasStatus");
            if (p.ToString() != "")
            {
                p.SetText(m_StatusTextStore);
                Conts.GetCont("StateCylatro").UpdateView();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The CW lists are replaced here with new lists rather than edited in place. Rates get
        /// 10.0, above any real error rate, which is at most 1. Counts get the CylatroErrorCount
        /// parameter's maximum.
        /// </summary>
        private void _SetInvalidData()
        {
            // データ無効時はエラーレートの最大値を保存する
            m_ErrRate = ERROR_RATE_MAX;
            // PAM4 detail rows use these as well, so a lost link shows the placeholder in all four
            // rows.
            m_ErrRateSymbol = ERROR_RATE_MAX;
            m_ErrRateBit = ERROR_RATE_MAX;
            m_ErrRateMSB = ERROR_RATE_MAX;
            m_ErrRateLSB = ERROR_RATE_MAX;

            // データ無効時はJtlErrorCountのMaxを保存する
            m_ErrCount = (decimal)Models.GetParamNum("SetSQA", "CylatroErrorCount").GetMax();

            // FECがある時の値も設定する
            m_UCWRate = ERROR_RATE_MAX;
            // データ無効時はJtlErrorCountのMaxを保存する
            m_UCWCount = m_ErrCount;
            m_CWRates = new List<decimal>(Enumerable.Repeat(ERROR_RATE_MAX, CW_MAX));
            m_CWCounts = new List<decimal>(Enumerable.Repeat(m_ErrCount, CW_MAX));
        }

        /// <summary>
        /// Dash answers give the 10.0 placeholder. Other text goes through double.Parse in the
        /// current culture, which throws on non-numeric text.
        /// </summary>
        private decimal _parseErrorRate(string src)
        {
            decimal result = 0;

            if ((src == ERROR_BER) || (src == ERROR_BER_CORBA))
            {
                result = ERROR_RATE_MAX;
            }
            else
            {
                result = (decimal)double.Parse(src);
            }

            return result;
        }

        /// <summary>
        /// Dash answers give the maximum of the CylatroErrorCount parameter, the same count
        /// _SetInvalidData uses.
        /// </summary>
        private decimal _parseErrorCount(string src)
        {
            decimal result = 0;

            if (src == ERROR_BER || src == ERROR_BER_CORBA)
            {
                result = (decimal)Models.GetParamNum("SetSQA", "CylatroErrorCount").GetMax();
            }
            else
            {
                result = (decimal)double.Parse(src);
            }

            return result;
        }


        /// <summary>
        /// SJ振幅を指定の値に修正
        /// </summary>
        /// <param name="targetSjval">設定するSJの値</param>
        /// <param name="stepbystep"></param>
        public void SetSJAmplitude(decimal targetSjval, bool stepbystep)
        {
            // 現在設定されているSJ量を確認
            string sjQuery = Query(":SOUR:JITT:SJ:AMPL?", ParamBase.ModType.TG, 30000);
            // Reads the present amplitude from the jitter generator as the ramp start; the
            // frequency reply must be a whole number because it is parsed as ulong.
            decimal sjVal = decimal.Parse(sjQuery);

            // 現在設定されているSJ変調周波数を読み出して、クロック量制限値ない分割数を決定する
            string sjFreq = Query(":SOUR:JITT:SJ:FREQ?", ParamBase.ModType.TG, 30000);
            ulong sjFreqVal = ulong.Parse(sjFreq);

            // The frequency band picks which division-count parameter applies.
            string stepofRatekeyName = GetSJStepbyStepParameterKeyName(sjFreqVal);
            long divation = (long)Models.GetParamNum("SetSQA", stepofRatekeyName).GetValue();

            // 待機時間も設定から読み取る
            double wait = Models.GetParamNum("SetSQA", "CylatroSJWaitingTimer").GetValue();

            // 掃引設定を読み取って、その通りに掃引する
            SetSJStepbyStep(sjVal, targetSjval, divation, wait, stepbystep);
        }

        /// <summary>
        /// Maps the jitter frequency to one of four band parameter names, each holding a division
        /// count read by SetSJAmplitude.
        /// </summary>
        public string GetSJStepbyStepParameterKeyName(ulong sjFreqVal)
        {
            string outStr = "";
            // Boundaries belong to the lower band. Example: 1,000,000 Hz uses CylatroSJStepLow, and
            // 1,000,001 Hz uses CylatroSJStepMid.
            if (sjFreqVal <= 100000)   // 100kHz以下
            {
                outStr = "CylatroSJStepVlow";
            }
            else if ((100000 < sjFreqVal) && (sjFreqVal <= 1000000))   // 100kHz～
            {
                outStr = "CylatroSJStepLow";
            }
            else if ((1000000 < sjFreqVal) && (sjFreqVal <= 10000000))   // 1000kHz～
            {
                outStr = "CylatroSJStepMid";
            }
            else    // 10MHz以上
            {
                outStr = "CylatroSJStepHigh";
            }

            return outStr;
        }

        /// <summary>
        /// Works in thousandths of UI. For example, going from 0.5 to 0.1 with 4 divisions and a
        /// jitter step of 0.01 gives a step of 100. With CylatroSJToZero "1" it then sends 0.4,
        /// 0.3, 0.2 and 0.1, waiting after each send. Upward ramps need CylatroSJFirstvalue "1".
        /// </summary>
        public void SetSJStepbyStep(decimal nowSj, decimal targetSj, long division, double wait, bool stepbystep)
        {
            // division：分割数
            // wait    ：待機時間
            string sendWord;
            decimal actualSJ = -1;
            // Scaling by 1000 lets the step arithmetic run on whole thousandths.
            decimal nowSj_x1000 = nowSj * 1000;
            decimal targetSj_x1000 = targetSj * 1000;
            // CylatroSJWaitingTimer is in seconds and Sleep takes milliseconds, so any part below 1 ms
            // is dropped.
            int waitX1000 = (int) (wait * 1000);

            bool isSjToZero = (Models.GetParamEnum("SetSQA", "CylatroSJToZero").ToString() == "1");
            bool isSjFirstvalue = (Models.GetParamEnum("SetSQA", "CylatroSJFirstvalue").ToString() == "1");
            // 1.邪道を通るのか、直線を通るのか判定
            if (stepbystep)
            {
                // 2.直接指定の場合はそのまま大小を突っ込む
                // 3.STEPの場合は一定量ずつ突っ込む
                var sjRangeList = (Param_FreqList)Models.GetParamList("ConfigCylatro", "CylatroSJRangeList");
                // Jitter-step grid of the configured range list, in thousandths.
                long ssj_step = (long)(sjRangeList.GetJitterStep() * 1000);

                // 刻み値（絶対値）
                long dividValue = (long)(Math.Abs(nowSj_x1000 - targetSj_x1000) / division);
                // The step is rounded down to a whole number of grid steps and then raised to at
                // least one grid step, e.g. 105 with a grid of 10 becomes 100, and 4 becomes 10.
                dividValue = (dividValue / ssj_step) * ssj_step;
                dividValue = (dividValue < ssj_step) ? ssj_step : dividValue;

                // 目標値と今の値が等しくない
                if (isSjToZero && nowSj > targetSj)
                {
                    actualSJ = nowSj_x1000 - dividValue;
                    // Each send is followed by a blocking sleep, so a long ramp holds the calling
                    // thread for divisions times the wait.
                    while (actualSJ >= targetSj_x1000)
                    {
                        decimal sendSJ = actualSJ / 1000;
                        sendWord = sendSJ.ToString();
                        Send(":SOUR:JITT:SJ:AMPL " + sendWord, ParamBase.ModType.TG);
                        System.Threading.Thread.Sleep(waitX1000);

                        actualSJ = actualSJ - dividValue;
                    }
                }
                else if (isSjFirstvalue && nowSj < targetSj)
                {
                    actualSJ = nowSj_x1000 + dividValue;
                    while (actualSJ <= targetSj_x1000)
                    {
                        decimal sendSJ = actualSJ / 1000;
                        sendWord = sendSJ.ToString();
                        Send(":SOUR:JITT:SJ:AMPL " + sendWord, ParamBase.ModType.TG);
                        System.Threading.Thread.Sleep(waitX1000);
                        actualSJ = actualSJ + dividValue;
                    }
                }
            }

            // When stepbystep is false, or neither ramp branch runs, actualSJ stays -1, so the
            // target is sent in a single command.
            if (actualSJ != targetSj)
            {
                // 最終設定値が分割と噛み合ってなかった場合個別に送信
                sendWord = targetSj.ToString();
                Send(":SOUR:JITT:SJ:AMPL " + sendWord, ParamBase.ModType.TG);             // 印加ジッタαを出力
            }
        }
    }
}

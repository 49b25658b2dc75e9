/*
 * Searches for a CTLE gain at which the bit-error-rate measurement becomes error free, as a
 * timer-driven state machine. Each step is a pair of callbacks: WaitingTimer applies the change
 * for the current mode, either gain or middle threshold, and arms an 1100 ms settling timer.
 * SettlingTimer then reads and logs the BER, picks the next mode and re-arms WaitingTimer. The
 * search can run an optional threshold bisection, then a coarse 1.0 gain descent, a 0.1 refinement
 * and a scan of the error-free window whose midpoint becomes the result. FinishSequence always
 * restores the threshold, and restores the starting gain only on failure.
 */
using System;
using Framework;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;

namespace AdjustPAM.Measure.SubAdjust
{
    /// <summary>
    /// CTLEを調整し、アイを開くクラス
    /// </summary>
    public class CTLESearchSequence : SubAdjustBase
    {
        #region 関数定義
        #region enum型宣言
        /// <summary>
        /// These are the phases of the search in the order SettlingTimer normally moves through
        /// them. NONE is the state before IntitialSetting; WaitingTimer ignores it and
        /// SettlingTimer sends it to its failing default case.
        /// </summary>
        enum mode : int
        {
            INIT = 0,
            CHECK_0DB_BER,
            SEACRH_OPTIMAL_VTH,
            SEARCH_TEMP_OPTINUM_POINT,
            SEARCH_DETAILED_TEMP_OPTINUM_POINT,
            SEARCH_AFTER_ERROR_FREE,
            AFTER_SEARCH_PROCESS,
            FINISH,
            NONE
        }
        /// <summary>
        /// Sub-state of SEARCH_AFTER_ERROR_FREE. INIT places the gain on the first error-free point
        /// found, then the scan walks up or down in 0.1 steps.
        /// </summary>
        enum search_after_errorfree_mode : int
        {
            INIT = 0,
            SEARCH_TO_PLUS,
            SEARCH_TO_MINUS,
            NONE
        };
        /// <summary>
        /// Direction of the 0.1 steps taken in SEARCH_DETAILED_TEMP_OPTINUM_POINT.
        /// </summary>
        enum search_detail_derection : int
        {
            SEARCH_TO_PLUS = 0,
            SEARCH_TO_MINUS,
            NONE
        };
        #endregion
        #region メンバー変数宣言
		#region 定数
        /// <summary>
        /// Tolerance used when comparing gains with 0, with each other and with the range limits,
        /// because repeated 0.1 additions in double do not land on exact decimals.
        /// </summary>
        const double Epsilon = 0.01;
        const double CoarseStep = 1.0;
        const double DetailedStep = 0.1;
        /// <summary>
        /// BER result interval sent by StartBerMeasurement. OnStop and FinishSequence set the
        /// interval back to I100.
        /// </summary>
        const string m_ResultGetInterval = "I500";
        int WAIT_TIME = 1100;
        static readonly decimal ERROR_RATE_ERROR_FREE = 0;
        /// <summary>
        /// The threshold bisection searches the range 0 to this value.
        /// </summary>
        const double MaxSearchPoint = 0.2;
        /// <summary>
        /// The bisection also stops once the threshold is within 0.000001 of this value.
        /// </summary>
        static readonly decimal VTH_TARGET = 0.001M;
        /// <summary>
        /// These gain and threshold limits are read from the parameter model once, when the object
        /// is constructed, and not re-read for later runs.
        /// </summary>
        double CTLE_GAIN_MAX = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").GetMax();
        double CTLE_GAIN_MIN = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").GetMin();
        double VTH_MAX = Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").GetMax();
        double VTH_MIN = Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").GetMin();
        /// <summary>
        /// The bisection ends after this many measured midpoints. Only the first six narrow the
        /// bounds, so the last midpoint lies in an interval 0.2/64 ≈ 0.003 wide.
        /// </summary>
        const int maximumSearchTimes = 7;
        /// <summary>
        /// A threshold whose error rate is above this ratio becomes the new upper bisection bound;
        /// otherwise it becomes the new lower bound.
        /// </summary>
        static readonly decimal permisibleErrorRatio = 0.001M;
		#endregion
		#region 変数
        private mode m_currentmode;
        /// <summary>
        /// Bisection bounds, reset to 0 and MaxSearchPoint on the first bisection step.
        /// </summary>
        private double higherSearchPoint = 2;
        private double lowerSearchPoint;
        private int currentSearchTimes;
        /// <summary>
        /// Gain and threshold read in the INIT step. The threshold is written back at every finish;
        /// the gain is written back on failure, or by OnStop while isRevertCTLEGain is still true.
        /// </summary>
        double initialCTLEGain;
        bool isRevertCTLEGain;
        double initialVth;
        /// <summary>
        /// Starts at 1 and is overwritten at the end of every SettlingTimer, including the INIT
        /// one. The search modes therefore always compare against the step just before.
        /// </summary>
        private decimal m_previousErrorRate = 1;
        
        /// <summary>
        /// isFindA and tempPointA record the first error-free gain met during the coarse descent.
        /// tempPointB is the gain from which the window scan restarts downward when no point C was
        /// found.
        /// </summary>
        bool isFindA;
        double tempPointA;
        double tempPointB;
        /// <summary>
        /// Counts 0.1 upward steps that did not worsen the rate. Once at least one was taken, a
        /// later worsening steps back 0.1 and finishes.
        /// </summary>
        int loop_count;
        search_detail_derection search_direction;

        /// <summary>
        /// C and D are the first error-free gains met by the upward and downward 0.1 refinement.
        /// Either one decides where the window scan starts and which way it goes.
        /// </summary>
        bool isFindC;
        bool isFindD;
        double tempPointC;
        double tempPointD;
        search_after_errorfree_mode search_after_errorfree_state;

        /// <summary>
        /// Upper (point_b) and lower (point_c) edges of the error-free window; the final gain is
        /// their midpoint, cut by trancadeParam.
        /// </summary>
        double point_b;
        double point_c;
		#endregion
        #endregion

        #region コンストラクタ
        public CTLESearchSequence(SignificantBit sb, EyeSelect es, StateBase parent) :
            base(sb, es, parent)
        {
            // Stays NONE until OnStart calls IntitialSetting.
            this.m_currentmode = mode.NONE;
        }
        #endregion

        #region StateBaseオーバーライド用

        /// <summary>
        /// シーケンススタート時にコールされる。
        /// </summary>
        protected override void OnStart()
        {
            // Resets the search state to INIT before anything is measured. The first WaitingTimer,
            // 1 ms later, runs the INIT step.
            IntitialSetting();

            initializeLog();
            StartBerMeasurement();

            Meas.StartWaitingTimer(1);
        }

        /// <summary>
        /// シーケンスストップ時にコールされる。
        /// </summary>
        protected override void OnStop()
        {
            // The flag is set in the INIT step and cleared only by a successful finish, so any
            // other stop after INIT puts the starting gain back.
            if (isRevertCTLEGain)
            {
                setCTLEGain(initialCTLEGain);
            }
            Send(":DISPlay:RESult:EALarm:INTerval I100", Sma.BitErrorRate, SCPI_TIMEOUT);
            Meas.StopTimers();
        }

        #endregion

        /// <summary>
        /// 各タイマーのコールバック関数用
        /// </summary>
        public override void WaitingTimer()
        {
            switch (m_currentmode)
            {
                // Captures the starting gain and threshold before anything is changed, then
                // measures first at gain 0.
                case mode.INIT:
                    this.initialCTLEGain = this.getCTLEGain();
                    this.isRevertCTLEGain = true;
                    this.initialVth = this.getVth();

                    this.setCTLEGain(0);
                    Meas.StartGaitingTimer(WAIT_TIME);
                    break;
                case mode.CHECK_0DB_BER:
                    this.setCTLEGain(0);
                    break;
                case mode.SEACRH_OPTIMAL_VTH:
                    // The first bisection step resets the bounds to 0 and MaxSearchPoint and sets
                    // gain 0. Each step then sets the threshold to the midpoint, e.g. 0.1 first,
                    // then 0.05 or 0.15.
                    if (this.currentSearchTimes == 0)
                    {
                        this.setCTLEGain(0);
                        this.lowerSearchPoint = 0;
                        this.higherSearchPoint = MaxSearchPoint;
                    }
                    this.setVth(((double)(this.higherSearchPoint + this.lowerSearchPoint)) / 2);
                    break;
                case mode.SEARCH_TEMP_OPTINUM_POINT:
                    // Coarse descent lowers the gain by 1.0 from wherever it is, e.g. 0, -1, -2 ….
                    // addCTLEGain fails the sequence if a step leaves the range.
                    this.addCTLEGain(-CoarseStep);
                    break;
                case mode.SEARCH_DETAILED_TEMP_OPTINUM_POINT:
                    if (this.search_direction == search_detail_derection.SEARCH_TO_PLUS)
                    {
                        this.addCTLEGain(DetailedStep);
                    }
                    else if (this.search_direction == search_detail_derection.SEARCH_TO_MINUS)
                    {
                        this.addCTLEGain(-DetailedStep);
                    }
                    break;
                case mode.SEARCH_AFTER_ERROR_FREE:
                    // In the INIT sub-state nothing changes here. The SettlingTimer that follows
                    // places the gain and picks the scan direction.
                    if (this.search_after_errorfree_state == search_after_errorfree_mode.SEARCH_TO_PLUS)
                    {
                        this.addCTLEGain(DetailedStep);
                    }
                    else if (this.search_after_errorfree_state == search_after_errorfree_mode.SEARCH_TO_MINUS)
                    {
                        this.addCTLEGain(-DetailedStep);
                    }
                    break;
                default:
                    break;
            }
            // Every step, in every mode, is measured only after WAIT_TIME (1100 ms) of settling.
            Meas.StartSettlingTimer(WAIT_TIME);
        }

        /// <summary>
        /// 各タイマーのコールバック関数用
        /// </summary>
        public override void SettlingTimer()
        {
            // The result is fetched and logged before any decision, so the log holds every
            // measured point, including the one that ends the sequence.
            GetCurrentResult();
            outputBerLog();
   
            // No return follows FinishSequence(false). Because it sets the mode to FINISH, the
            // switch below lands in the FINISH case and decides nothing.
            if (m_ClockLoss == "Occur")
            {
                String s = "Clock loss occurred. PAM4 Auto Search cannnot continue.";
                if (!ScpiPackBase.IsRemote())
                {
                    Conts.ShowMessageBox(s, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                m_FailedDialogDisplayed = true;
                FinishSequence(false);
            }

            switch (m_currentmode)
            {
                case mode.INIT:
                    // ShortTimeSearch "0" runs the full path with the 0-gain check and the
                    // threshold bisection. Any other value either accepts gain 0 at once when
                    // error free or goes straight to the coarse descent.
                    if (Models.GetParamEnum("AdjustPAM_G0376A", "ShortTimeSearch").ToString() == "0")
                    {
                        m_currentmode = mode.CHECK_0DB_BER;
                        Meas.StartWaitingTimer(1);
                    }
                    else
                    {
                        if (m_CurrentErrRate <= 0)
                        {
                            // Success here keeps gain 0, because FinishSequence(true) clears
                            // isRevertCTLEGain.
                            FinishSequence(true);
                            break;
                        }
                        else
                        {
                            m_currentmode = mode.SEARCH_TEMP_OPTINUM_POINT;
                            Meas.StartWaitingTimer(1);
                        }
                    }
                    break;
                case mode.CHECK_0DB_BER:
                    // Error free at gain 0 leads to the threshold bisection first; otherwise the
                    // coarse descent starts directly.
                    if (m_CurrentErrRate <= 0)
                    {
                        m_currentmode = mode.SEACRH_OPTIMAL_VTH;
                    }
                    else
                    {
                        m_currentmode = mode.SEARCH_TEMP_OPTINUM_POINT;
                    }
                    Meas.StartWaitingTimer(1);
                    break;
                case mode.SEACRH_OPTIMAL_VTH:
                    // The count is raised before the stop test, so the 7th measured midpoint ends
                    // the bisection without moving a bound.
                    currentSearchTimes ++;
                    if (currentSearchTimes >= maximumSearchTimes || Math.Abs(Convert.ToDecimal(this.getVth()) - VTH_TARGET) <= 0.000001M)
                    {
                        // Gain is set to 0 here, and the next WaitingTimer's -1.0 step makes -1.0
                        // the first coarse point.
                        m_currentmode = mode.SEARCH_TEMP_OPTINUM_POINT;
                        setCTLEGain(0);
                    }
                    else if (m_CurrentErrRate > permisibleErrorRatio)
                    {
                        // If this threshold errs too much it becomes the upper bound, e.g. 0.1
                        // fails and 0.05 is tried next. Otherwise it becomes the lower bound and
                        // 0.15 is tried next.
                        higherSearchPoint = this.getVth();
                    }
                    else
                    {
                        lowerSearchPoint = this.getVth();
                    }
                    Meas.StartWaitingTimer(1);
                    break;
                case mode.SEARCH_TEMP_OPTINUM_POINT:
                    // The first error-free coarse point is recorded as A, and the descent goes on
                    // below it. If another 1.0 step would pass the minimum, the window scan starts
                    // instead, with B one 0.1 step above A.
                    if (m_CurrentErrRate <= ERROR_RATE_ERROR_FREE && !isFindA)
                    {
                        isFindA = true;
                        tempPointA = this.getCTLEGain();
                        if (tempPointA - CoarseStep < CTLE_GAIN_MIN - Epsilon)
                        {
                            m_currentmode = mode.SEARCH_AFTER_ERROR_FREE;
                            tempPointB = tempPointA + DetailedStep;
                        }
                        Meas.StartWaitingTimer(1);
                    }
                    else
                    {
                        // A rise over the previous step ends the coarse descent. With A found, the
                        // window scan starts; otherwise the 0.1 refinement starts, going down when
                        // the gain is about 0 and up otherwise.
                        if (m_CurrentErrRate > m_previousErrorRate)
                        {
                            if (isFindA)
                            {
                                m_currentmode = mode.SEARCH_AFTER_ERROR_FREE;
                            }
                            else
                            {
                                if (Math.Abs(this.getCTLEGain()) < Epsilon)
                                {
                                    m_currentmode = mode.SEARCH_DETAILED_TEMP_OPTINUM_POINT;
                                    this.search_direction = search_detail_derection.SEARCH_TO_MINUS;
                                }
                                else
                                {
                                    m_currentmode = mode.SEARCH_DETAILED_TEMP_OPTINUM_POINT;
                                    this.search_direction = search_detail_derection.SEARCH_TO_PLUS;
                                }
                            }
                            // B is the previous coarse point, one 1.0 step above where the rate
                            // rose, e.g. a rise at -4 gives B = -3.
                            tempPointB = this.getCTLEGain() + CoarseStep;
                            Meas.StartWaitingTimer(1);
                        }
                        else if (m_CurrentErrRate <= m_previousErrorRate)
                        {
                            // At or below the minimum with no rise, a rate of exactly 1.0 fails
                            // the sequence. Any lower rate starts the refinement from here with B
                            // set to this gain, going up because search_direction still holds its
                            // initial SEARCH_TO_PLUS.
                            if (CTLE_GAIN_MIN >= this.getCTLEGain())
                            {
                                if (m_CurrentErrRate == 1.0M)
                                {
                                    FinishSequence(false);
                                }
                                else
                                {
                                    m_currentmode = mode.SEARCH_DETAILED_TEMP_OPTINUM_POINT;
                                    tempPointB = this.getCTLEGain();
                                    Meas.StartWaitingTimer(1);
                                }
                            }
                            else
                            {
                                Meas.StartWaitingTimer(1);
                            }
                        }
                    }
                    break;
                case mode.SEARCH_DETAILED_TEMP_OPTINUM_POINT:
                    // A is set here only when the refinement was entered from the minimum branch,
                    // and it goes straight on to the window scan.
                    if (isFindA)
                    {
                        m_currentmode = mode.SEARCH_AFTER_ERROR_FREE;
                        Meas.StartWaitingTimer(1);
                    }
                    else
                    {
                        if (this.search_direction == search_detail_derection.SEARCH_TO_PLUS)
                        {
                            // In the upward refinement, the first error-free gain becomes C and
                            // starts the window scan.
                            if (m_CurrentErrRate <= 0)
                            {
                                isFindC = true;
                                tempPointC = this.getCTLEGain();
                                m_currentmode = mode.SEARCH_AFTER_ERROR_FREE;
                                Meas.StartWaitingTimer(1);
                            }
                            else
                            {
                                // A worse rate stops the upward refinement. At about 0 gain it
                                // finishes there; after at least one good step, or when just
                                // started at the minimum plus 0.1, it goes back 0.1 and finishes;
                                // otherwise it turns downward.
                                if (m_previousErrorRate < m_CurrentErrRate)
                                {
                                    if (Math.Abs(this.getCTLEGain()) < Epsilon)
                                    {
                                        FinishSequence(true);
                                    }
                                    else if (loop_count >= 1)
                                    {
                                        this.addCTLEGain(-DetailedStep);
                                        FinishSequence(true);
                                    }
                                    else
                                    {
                                        if (Math.Abs(this.getCTLEGain() - (CTLE_GAIN_MIN + DetailedStep)) <= Epsilon)
                                        {
                                            addCTLEGain(-DetailedStep);
                                            FinishSequence(true);
                                            break;
                                        }
                                        this.search_direction = search_detail_derection.SEARCH_TO_MINUS;
                                        Meas.StartWaitingTimer(1);
                                    }
                                }
                                else
                                {
                                    // When the rate is not worse, stepping up continues and is
                                    // counted until the gain reaches about 0, which is accepted as
                                    // the result.
                                    double tempval = this.getCTLEGain();
                                    if (Math.Abs(this.getCTLEGain()) < Epsilon)
                                    {
                                        FinishSequence(true);
                                    }
                                    else
                                    {
                                        loop_count++;
                                        Meas.StartWaitingTimer(1);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In the downward refinement, the first error-free gain becomes D. A
                            // worse rate undoes the last 0.1 step and finishes, and reaching the
                            // minimum finishes there.
                            if (m_CurrentErrRate <= 0)
                            {
                                isFindD = true;
                                tempPointD = this.getCTLEGain();
                                m_currentmode = mode.SEARCH_AFTER_ERROR_FREE;
                                Meas.StartWaitingTimer(1);
                            }
                            else
                            {
                                if (m_previousErrorRate < m_CurrentErrRate)
                                {
                                    addCTLEGain(DetailedStep);
                                    FinishSequence(true);
                                }
                                else
                                {
                                    if (Math.Abs(this.getCTLEGain() - CTLE_GAIN_MIN) < Epsilon)
                                    {
                                        FinishSequence(true);
                                    }
                                    else
                                    {
                                        Meas.StartWaitingTimer(1);
                                    }
                                }
                            }
                        }
                    }
                    break;
                
                case mode.SEARCH_AFTER_ERROR_FREE:
                    // Scan entry depends on which point was found. With C, the scan goes up from C
                    // and C-0.1 is the lower edge; with D, it goes down from D and D+0.1 is the
                    // upper edge; otherwise it goes up from A and later down from B.
                    if (this.search_after_errorfree_state == search_after_errorfree_mode.INIT)
                    {
                        if (isFindC)
                        {
                            setCTLEGain(tempPointC);
                            point_c = tempPointC - DetailedStep;
                            search_after_errorfree_state = search_after_errorfree_mode.SEARCH_TO_PLUS;
                            Meas.StartWaitingTimer(1);
                        }
                        else if (isFindD)
                        {
                            setCTLEGain(tempPointD);
                            point_b = tempPointD + DetailedStep;
                            search_after_errorfree_state = search_after_errorfree_mode.SEARCH_TO_MINUS;
                            Meas.StartWaitingTimer(1);
                        }
                        else
                        {
                            setCTLEGain(tempPointA);
                            search_after_errorfree_state = search_after_errorfree_mode.SEARCH_TO_PLUS;
                            Meas.StartWaitingTimer(1);
                        }
                    }
                    else
                    {
                        if (search_after_errorfree_state == search_after_errorfree_mode.SEARCH_TO_PLUS)
                        {

                            // The upward scan continues while error free and not yet at 0 gain, so
                            // the upper edge is capped at about 0.
                            if (m_CurrentErrRate <= ERROR_RATE_ERROR_FREE && Math.Abs(this.getCTLEGain()) > Epsilon)
                            {
                                Meas.StartWaitingTimer(1);
                            }
                            else
                            {
                                // The first erroring gain, or about 0, becomes the upper edge.
                                // With C known, the lower edge is already set and the result is
                                // the cut midpoint, e.g. -3.4 and -1.7 give -2.55, which becomes
                                // -2.5.
                                point_b = this.getCTLEGain();
                                if (isFindC)
                                {
                                    setCTLEGain(trancadeParam((point_c + point_b) / 2, 2));
                                    FinishSequence(true);
                                }
                                else
                                {
                                    // Without C, the gain jumps to B and the scan turns downward
                                    // to find the lower edge.
                                    setCTLEGain(tempPointB);
                                    search_after_errorfree_state = search_after_errorfree_mode.SEARCH_TO_MINUS;
                                    Meas.StartWaitingTimer(1);
                                }
                            }
                        }
                        else
                        {
                            // The downward scan ends at the minimum with the gain left there, and
                            // otherwise continues while error free. The first erroring gain
                            // becomes the lower edge, e.g. upper -2.9 and lower -4.2 give -3.55,
                            // which becomes -3.5.
                            if (Math.Abs(this.getCTLEGain() - CTLE_GAIN_MIN) <= Epsilon)
                            {
                                FinishSequence(true);
                            }
                            else if (m_CurrentErrRate <= ERROR_RATE_ERROR_FREE)
                            {
                                Meas.StartWaitingTimer(1);
                            }
                            else
                            {
                                point_c = this.getCTLEGain();
                                setCTLEGain(trancadeParam((point_c + point_b) / 2, 2));
                                FinishSequence(true);
                            }
                        }
                    }
                    break;
                // Reached after a FinishSequence earlier in this callback, such as the clock-loss
                // path, so no further decision is made.
                case mode.FINISH:
                    break;
                default:
                    // NONE, or any other mode not listed, fails the sequence.
                    FinishSequence(false);
                    break;
            }
            m_previousErrorRate = m_CurrentErrRate;

        }

        /// <summary>
        /// 各タイマーのコールバック関数用
        /// </summary>
        public override void GaitingTimer()
        {
        }


        /// <summary>
        /// 初期動作
        /// </summary>
        protected override void IntitialSetting()
        {
            // Resets the mode, the bisection count and all A, C and D flags and points for a new
            // run. The other search fields are always written before they are read.
            m_currentmode = mode.INIT;
            currentSearchTimes = 0;

            isFindA = false;
            tempPointA = 0.0;
            loop_count = 0;
            search_direction = search_detail_derection.SEARCH_TO_PLUS;

            isFindC = false;
            isFindD = false;
            tempPointC = 0.0;
            tempPointD = 0.0;
            search_after_errorfree_state = search_after_errorfree_mode.INIT;

        }

        /// <summary>
        /// Stops the BER measurement, sets the alarm mode, result display, immediate calculation
        /// and the I500 interval, then starts it again.
        /// </summary>
        protected override void StartBerMeasurement()
        {
            Send(":SENS:MEAS:STop", Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":SENS:MEAS:EAL:MODE UNT", Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":DISPlay:RESult:EALarm:MODE ON", Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":DISPlay:RESult:EALarm:CALCuration IMMediate", Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":DISPlay:RESult:EALarm:INTerval " + CTLESearchSequence.m_ResultGetInterval, Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":SENS:MEAS:STAR", Sma.BitErrorRate, SCPI_TIMEOUT);

        }

        /// <summary>
        /// Accepts values up to Epsilon outside the model limits; for example, with a minimum of
        /// -10, the value -10.005 still passes.
        /// </summary>
        private bool isCTLEGainValid(double val)
        {
            if (val > CTLE_GAIN_MAX + Epsilon || val < CTLE_GAIN_MIN - Epsilon)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds the step to the gain read from the model at call time. A result outside the allowed
        /// range is not written and fails the sequence instead.
        /// </summary>
        private void addCTLEGain(double val)
        {
            double currentVal = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").GetValue();
            double newVal = currentVal + val;
            if (isCTLEGainValid(newVal))
            {
                Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").SetValue(newVal);
            }
            else
            {
                FinishSequence(false);
            }
        }
        private double getCTLEGain()
        {
            return Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").GetValue();
        }
        private void setCTLEGain(double val)
        {
            if (isCTLEGainValid(val))
            {
                Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").SetValue(val);
            }
            else
            {
                FinishSequence(false);
            }
        }
        private double getVth()
        {
            return Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").GetValue();
        }
        /// <summary>
        /// Uses the same range rule as the gain, with the MiddleRefVolt limits. It serves both the
        /// bisection and the threshold restore at finish.
        /// </summary>
        private void setVth(double val)
        {
            if (isVthValid(val))
            {
                Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").SetValue(val);
            }
            else
            {
                FinishSequence(false);
            }
        }
        private bool isVthValid(double val)
        {
            if (val > VTH_MAX + Epsilon || val < VTH_MIN - Epsilon)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 終了
        /// </summary>
        protected override void FinishSequence(bool bl)
        {
            // The log is closed before anything is restored, so its final CTLEGain is the gain the
            // search ended on, not the restored one.
            terminateLog();

            // FINISH makes any later settle in this run take no decision.
            m_currentmode = mode.FINISH;
            // The threshold is restored in both outcomes; only the gain depends on the result.
            setVth(initialVth);
            Send(":DISPlay:RESult:EALarm:INTerval I100", Sma.BitErrorRate, SCPI_TIMEOUT);

            if (bl)
            {
                // Clearing the flag before OnStop keeps the found gain in place.
                isRevertCTLEGain = false;
                OnStop();
                SetCompleted();
            }
            else
            {
                // On failure the gain is restored here and again by OnStop, since the flag is
                // still set.
                setCTLEGain(initialCTLEGain);
                OnStop();
                SetFailed();
            }

        }

        /// <summary>
        /// 数値を切り捨て
        /// </summary>
        /// <param name="dec">小数点以下の桁数</param>
        private double trancadeParam(double param, int dec)
        {
            // Scales by 10^(dec-1), truncates toward zero and scales back, so dec = 2 keeps one
            // decimal: -3.55 becomes -35.5, then -35, then -3.5.
            return Math.Truncate(param * Math.Pow(10, dec - 1)) / Math.Pow(10, dec - 1);
        }

        private void initializeLog()
        {
            // Nodes are created only when logging is on. outputBerLog and terminateLog append to
            // these nodes under the same check.
            if (Models.Log.IsLoggingOn())
            {
                sw = new Stopwatch();
                sw.Start();
                subSequenceContentsNode = myXmlDocument.CreateElement("CTLESearch");
                subSequenceLogNode.AppendChild(subSequenceContentsNode);
                BERDataNode = myXmlDocument.CreateElement("BERData");
                subSequenceContentsNode.AppendChild(BERDataNode);
            }
        }

        private void outputBerLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                XmlElement dataNode = myXmlDocument.CreateElement("Data");
                BERDataNode.AppendChild(dataNode);
                // Bisection-phase entries record the middle threshold and all others record the
                // CTLE gain, each with the BER measured there.
                if (m_currentmode == mode.CHECK_0DB_BER || m_currentmode == mode.SEACRH_OPTIMAL_VTH)
                {
                    XmlElement vthNode = myXmlDocument.CreateElement("MiddleVth");
                    vthNode.InnerText = getVth().ToString();
                    dataNode.AppendChild(vthNode);
                }
                else
                {
                    XmlElement ctleGainNode = myXmlDocument.CreateElement("CTLEGain");
                    ctleGainNode.InnerText = getCTLEGain().ToString();
                    dataNode.AppendChild(ctleGainNode);
                }
                XmlElement berNode = myXmlDocument.CreateElement("BER");
                berNode.InnerText = m_CurrentErrRate.ToString();
                dataNode.AppendChild(berNode);
            }
        }

        private void terminateLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                sw.Stop();
                XmlElement endNode = myXmlDocument.CreateElement("EndCondition");
                subSequenceContentsNode.AppendChild(endNode);
                XmlElement elapsedNode = myXmlDocument.CreateElement("ElapsedTime");
                elapsedNode.InnerText = sw.Elapsed.ToString();
                endNode.AppendChild(elapsedNode);
                XmlElement ctleGainNode = myXmlDocument.CreateElement("CTLEGain");
                ctleGainNode.InnerText = getCTLEGain().ToString();
                endNode.AppendChild(ctleGainNode);
            }
        }
        #endregion
    }
}

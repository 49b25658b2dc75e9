/*
 * Runs a jitter tolerance sweep one sinusoidal-jitter amplitude at a time. The ToleranceCalculator
 * supplies each amplitude, and the instrument is set to it. An external measurement program is
 * then run, and its '@' output lines fill the EC, ER and AL lists, which are judged and recorded.
 * Control moves through framework timers: OnStart arms WaitingTimer, which sets the amplitude and
 * arms SettlingTimer, which starts the program and arms GaitingTimer. GaitingTimer polls every 500
 * ms until the program ends or an alarm shows, then judges, records and either loops back to
 * WaitingTimer or completes or fails the sequence. ToleranceCalculator, EstimateList and Frequency
 * must be set before the start, because WaitingTimer reads them.
 */
using System;
using System.Text.RegularExpressions;
using ElleVan.Measure.CYLATRO;
using ElleVan.Model.Param;
using DRADARA.Model;
using DRADARA.Model.Param;
using System.Collections.Generic;

namespace DRADARA.Measure.ECIJTL {

    class ToleranceSequencePRIVILIX : Framework.SubSequenceBase {
        // Types
        enum BERResult {
            /// <summary>
            /// judgeError returns only ERROR_FREE, ERROR_DETECT and ALARM_OCCR. doJTResultCheck
            /// moves to bigger jitter only on ERROR_FREE and to smaller jitter on any other value.
            /// </summary>
            ERROR_FREE = 0,
            ERROR_DETECT,
            SYNC_LOSS,
            CLOCK_LOSS,
            CR_UNLOCK,
            ALARM_OCCR
        }

        /// <summary>
        /// Use when Error Threshold
        /// </summary>
        public enum ErrUnit {
            /// <summary>
            /// Error Rate
            /// </summary>
            RATE = 0,
            /// <summary>
            /// Error Count
            /// </summary>
            COUNT
        }
        private const int CUSTOM_CALL_MAX = 2;
        private const string ERROR_BER = "-------";
        /// <summary>
        /// An ER or EC reading equal to this is not parsed as a number: _parseErrorRate reads it as
        /// rate 1.0, and _parseErrorCount reads it as the maximum of CylatroErrorCount.
        /// </summary>
        private const string NA_BER = "@NA";
        /// <summary>
        /// saveMeasuredDetailData writes a rate equal to this, or zero, with the decimal's own
        /// ToString instead of scientific notation.
        /// </summary>
        private const decimal MAX_ERROR_RATE = 1.0m;

        public enum FAIL_TYPE {
            None,
            LoopbackError,
        }

        /// <summary>
        /// Stored as "1" or "0" in the parameter UserControlBERMeasure/IsAbortEvent, the same one
        /// StateLaunchBase uses. OutputDataReceived sets it when a line fails to parse or validate,
        /// and GaitingTimer then ends the whole measurement.
        /// </summary>
        private bool isAbortEvent {
            get { return Framework.Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent").ToString() == "1"; }
            set { Framework.Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent").SetText(value ? "1" : "0"); }
        }
        /// <summary>
        /// Readings go in column 2 of these lists. judgeError reads only item 0 of EC and ER, while
        /// IsAlarmOccured checks all four AL items.
        /// </summary>
        private Param_DRADARAList m_DUT_EC = Param_DRADARAList.CreatePRIVILIXDefaultItems("EC", 8, "ECIJTL_EC");
        private Param_DRADARAList m_DUT_ER = Param_DRADARAList.CreatePRIVILIXDefaultItems("ER", 8, "ECIJTL_ER");
        private Param_DRADARAList m_DUT_AL = Param_DRADARAList.CreatePRIVILIXDefaultItems("AL", 4, "ECIJTL_AL");

        private DRADARA_Driver m_PRIVILIXDriver;
        // Variables
        private ToleranceCalculator m_ToleranceCalculator = null;
        private Param_CalcEstimateBERList m_EstimateList = null;
        private string m_Frequency = string.Empty;
        private ErrUnit m_ErrUnit = ErrUnit.RATE;

        /// <summary>
        /// set error threshold by error unit. 
        /// </summary>
        public void SetErrorThreshold(ErrUnit errUnit, decimal errorRateThreshold) {
            // The threshold is inclusive and follows the unit: judgeError passes a point whose
            // rate, or count, is less than or equal to it.
            this.m_ErrUnit = errUnit;
            this.m_ErrThreshold = errorRateThreshold;
        }

        /// <summary>
        /// With this default and the RATE unit, any rate up to 1.0 passes, including the 1.0 that
        /// NA_BER reads as.
        /// </summary>
        private decimal m_ErrThreshold = (decimal)1.0;
        private int m_SettlingWaitMsec = 0;
        /// <summary>
        /// When true, doJTResultCheck ends the sweep with ESTIMATION_STOP as soon as EstimateList
        /// holds data.
        /// </summary>
        private bool m_IsCalcEstimateStop = false;

        public int SettlingWaitMsec {
            get { return this.m_SettlingWaitMsec; }
            set { this.m_SettlingWaitMsec = value; }
        }

        public bool IsCalcEstimateStop {
            get { return this.m_IsCalcEstimateStop; }
            set { this.m_IsCalcEstimateStop = value; }
        }

        FAIL_TYPE m_FailType = FAIL_TYPE.None;
        /// <summary>
        /// Last judged rate and count, which doJTResultCheck records; on alarm _SetInvalidData puts
        /// 1.0 and the CylatroErrorCount maximum here.
        /// </summary>
        decimal m_ErrRate = 0;
        decimal m_ErrCount = 0;
        string m_JtolPositionName = "";
        // Constructor
        public ToleranceSequencePRIVILIX(Framework.StateBase parent) : base(parent) {
            m_PRIVILIXDriver = new DRADARA_Driver();
        }

        // Accessors
        public ToleranceCalculator ToleranceCalculator {
            get { return this.m_ToleranceCalculator; }
            set { this.m_ToleranceCalculator = value; }
        }

        public Param_CalcEstimateBERList EstimateList {
            get { return this.m_EstimateList; }
            set { this.m_EstimateList = value; }
        }

        public string Frequency {
            get { return this.m_Frequency; }
            set { this.m_Frequency = value; }
        }

        public FAIL_TYPE FailType {
            get { return this.m_FailType; }
            set { this.m_FailType = value; }
        }

        // Override - Tester State control
        protected override void OnStart() {
            m_JtolPositionName = "";
            // Clears an abort left in the shared parameter by an earlier run; otherwise
            // GaitingTimer would act on it at the first amplitude.
            isAbortEvent = false;

            Framework.Meas.StartWaitingTimer(1);
        }

        protected override void OnStop() {
            this.m_PRIVILIXDriver.AbortProcess();
            Framework.Meas.StopTimers();
        }

        public override void WaitingTimer() {
            // Rounds the amplitude to three decimals and parses it back, so the value sent, the
            // status text and the detail row agree; for example, 0.12345 becomes 0.123. Ramping is
            // requested only when the calculator's last status is TEST_FINISH.
            decimal sjVal = m_ToleranceCalculator.CurrentJitter;
            string sjValStr = sjVal.ToString("F3");
            SetSJAmplitude(decimal.Parse(sjValStr), m_ToleranceCalculator.LastStatus==ToleranceCalculator.TOLERANCE_STATUS.TEST_FINISH);

            // 周波数
            double freqVal = double.Parse(this.m_Frequency);
            // m_Frequency must parse as a number. It is shown with group separators, for example
            // 1500000 as 1,500,000 where the culture uses commas.
            string freqValStr = freqVal.ToString("#,0");

            UpdateMeasStatus("Measurement: " + freqValStr + " Hz, " + sjValStr + " UIp-p");
            Framework.Meas.StartSettlingTimer(m_SettlingWaitMsec);
        }

        public override void SettlingTimer() {
            doBERMeasurement();
        }

        /// <summary>
        /// Keeps only lines whose first character after leading spaces is '@', and drops every line
        /// once the plug-in is stopping or an abort is raised. A line that fails to parse or
        /// validate raises the abort flag and stores nothing. Otherwise each key is upper-cased and
        /// matched, unanchored, against EC, then ER, then AL, and its value is stored in column 2
        /// at the index GetPRIVILIXItemIndex returns.
        /// </summary>
        private void OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e) {
            if (string.IsNullOrEmpty(e.Data) ||
                Framework.Models.GetStoppingPlugIn() ||
                !Regex.IsMatch(e.Data, @"^ *@.*$") ||
                isAbortEvent)
                return;

            Dictionary<string, string> PRIVILIXDataDic = m_PRIVILIXDriver.ParseData(e.Data);
            if (PRIVILIXDataDic == null) {
                isAbortEvent = true;
                return;
            }

            List<string> keys = new List<string>(PRIVILIXDataDic.Keys);

            if (m_PRIVILIXDriver.IsValidData(PRIVILIXDataDic)) {
                foreach (string key in keys) {
                    if (Regex.IsMatch(key.ToUpper(), "@EC[0-9]*"))
                        m_DUT_EC.SetItem(2, m_DUT_EC.GetPRIVILIXItemIndex(key), PRIVILIXDataDic[key]);
                    else if (Regex.IsMatch(key.ToUpper(), "@ER[0-9]*"))
                        m_DUT_ER.SetItem(2, m_DUT_ER.GetPRIVILIXItemIndex(key), PRIVILIXDataDic[key]);
                    else if (Regex.IsMatch(key.ToUpper(), "@AL[0-9]*"))
                        m_DUT_AL.SetItem(2, m_DUT_AL.GetPRIVILIXItemIndex(key), PRIVILIXDataDic[key]);
                }
            }
            else {
                isAbortEvent = true;
            }
        }

        /// <summary>
        /// True when any of the four AL items holds exactly "1"; any other value counts as no
        /// alarm.
        /// </summary>
        private bool IsAlarmOccured() {
            bool retbool = false;
            for (int i = 0; i < 4; ++i)
                retbool |= m_DUT_AL.GetItem(2, i) == "1";

            return retbool;
        }

        /// <summary>
        /// An abort ends the measurement with no result. A running program with no alarm re-arms
        /// this poll. An alarm kills the program and still goes on to judge and record the point.
        /// </summary>
        public override void GaitingTimer() {
            if (!m_PRIVILIXDriver.IsReadingLine)
                m_PRIVILIXDriver.StartReadLine();

            if (isAbortEvent) {
                m_PRIVILIXDriver.AbortProcess();
                Model_DRADARA_Log.WriteLine("ERROR! JTOL measurement ends because an error occurred.");
                Framework.Meas.Stop();
                return;
            }

            bool alarmEnded = false;
            if (!this.m_PRIVILIXDriver.IsProcessCompleted()) {
                if (!IsAlarmOccured()) {
                    Framework.Meas.StartGaitingTimer(500);
                    return;
                }
                // With alarmEnded set, the exit-code check below is skipped, and judgeError
                // returns ALARM_OCCR for this point.
                this.m_PRIVILIXDriver.AbortProcess();
                alarmEnded = true;
            }

            m_PRIVILIXDriver.StopReadLine();

            // A non-zero exit of a program that ended by itself stops the sweep without recording
            // a result for this amplitude; the code of one ended for an alarm is its kill's.
            if (!alarmEnded && m_PRIVILIXDriver.GetExitCode() != 0) {
                Model_DRADARA_Log.WriteLine("ERROR! Measure program ended with code " + m_PRIVILIXDriver.GetExitCode() + ".");
                Framework.Meas.Stop();
                return;
            }

            Model_DRADARA_Log.WriteLine("Measure program ended with code " + m_PRIVILIXDriver.GetExitCode() + ".");

            // Judging must come before doJTResultCheck, which records m_ErrRate and m_ErrCount and
            // picks the next direction from this result.
            BERResult result = judgeError();

            doJTResultCheck(result);
            // TEST_CONTINUE goes back to WaitingTimer for the next amplitude. ESTIMATION_STOP and
            // TEST_FINISH complete the sequence; every other status marks it failed.
            switch (this.m_ToleranceCalculator.LastStatus) {
                case ToleranceCalculator.TOLERANCE_STATUS.TEST_CONTINUE:
                    Framework.Meas.StartWaitingTimer(1);
                    break;
                case ToleranceCalculator.TOLERANCE_STATUS.ESTIMATION_STOP:
                    this.SetCompleted();
                    break;
                case ToleranceCalculator.TOLERANCE_STATUS.TEST_FINISH:
                    this.SetCompleted();
                    break;
                case ToleranceCalculator.TOLERANCE_STATUS.TEST_NG:
                    this.SetFailed();
                    break;
                default:
                    this.SetFailed();
                    break;
            }

            // The detail table is refreshed after every judged amplitude, whatever the status.
            Framework.Conts.GetCont("SetSQA").UpdateListView("CylatroDetailTable");
        }

        private void doBERMeasurement() {
            // The program path and arguments are read on every run, so changes made between
            // amplitudes take effect on the next one.
            string filepath = Framework.Models.GetParamString("UserControlDRADARA", "MeasurementProgram").ToString();
            string arguments = Framework.Models.GetParamString("UserControlDRADARA", "MeasurementArgument").ToString();
            // Each run is judged by its own lines only, as the BER measurement clears its lists per run.
            m_DUT_EC.ClearResultAll();
            m_DUT_ER.ClearResultAll();
            m_DUT_AL.ClearResultAll();

            // If the program cannot be started, the whole measurement stops with no result for
            // this amplitude.
            if (this.m_PRIVILIXDriver.StartProcess(this.OutputDataReceived, filepath, arguments)) {
                Model_DRADARA_Log.WriteLine("Measure program is started successfully.");
                Framework.Meas.StartGaitingTimer(500);
            } else {
                this.m_PRIVILIXDriver.AbortProcess();
                Framework.Meas.Stop();
            }
        }

        /// <summary>
        /// Records the point in the detail table, the total BER list and the estimate data, then
        /// picks the next direction. calcJTMeasure updates LastStatus, which GaitingTimer reads
        /// right after this returns.
        /// </summary>
        private void doJTResultCheck(BERResult berResult) {
            Param_CalcTotalBERList berList = (Param_CalcTotalBERList)Framework.Models.GetParamList("SetSQA", "Lst_TotalBERList");
            saveMeasuredDetailData(m_JtolPositionName, m_ErrRate, m_ErrCount);
            berList.SetNormalBER(m_Frequency, m_ToleranceCalculator.CurrentJitter, m_ErrRate, m_ErrCount);
            m_EstimateList.SetEstimateData((double)m_ToleranceCalculator.CurrentJitter, (double)m_ErrRate);

            ToleranceCalculator.NEXT_JITTER_DIRECTION direction;
            if (berResult == BERResult.ERROR_FREE)
                direction = ToleranceCalculator.NEXT_JITTER_DIRECTION.BIGGER;
            else
                direction = ToleranceCalculator.NEXT_JITTER_DIRECTION.SMALLER;

            this.m_ToleranceCalculator.calcJTMeasure(direction);

            // This runs after calcJTMeasure, so it overrides even TEST_CONTINUE once any estimate
            // exists.
            if (m_IsCalcEstimateStop && m_EstimateList.isExistData()) {
                m_ToleranceCalculator.LastStatus = ToleranceCalculator.TOLERANCE_STATUS.ESTIMATION_STOP;
            }
        }

        /// <summary>
        /// An alarm returns before ER and EC are read. Example with RATE and a threshold of 1E-12:
        /// an ER of "3.2E-13" is ERROR_FREE, and "5E-10" is ERROR_DETECT.
        /// </summary>
        private BERResult judgeError() {
            if (IsAlarmOccured()) {
                // On alarm, the point is recorded as worst case: rate 1.0 and the maximum of
                // CylatroErrorCount.
                _SetInvalidData();
                return BERResult.ALARM_OCCR;
            }

            string ER = m_DUT_ER.GetItem(2, 0);
            string EC = m_DUT_EC.GetItem(2, 0);

            m_ErrRate = _parseErrorRate(ER);
            m_ErrCount = _parseErrorCount(EC);

            if (m_ErrUnit == ErrUnit.RATE) {
                if (m_ErrRate <= this.m_ErrThreshold)
                    return BERResult.ERROR_FREE;
            }
            else if (m_ErrUnit == ErrUnit.COUNT) {
                if (m_ErrCount <= this.m_ErrThreshold)
                    return BERResult.ERROR_FREE;
            }
            return BERResult.ERROR_DETECT;
        }

        /// <summary>
        /// Amplitude gets three decimals, rate gets scientific form with four decimals and a
        /// two-digit exponent (0.00012 becomes 1.2000E-04), and count is plain text.
        /// </summary>
        private void saveMeasuredDetailData(string position, decimal errRate, decimal errCount) {
            Param_CylatroDetailData cylatroDetailData = (Param_CylatroDetailData)Framework.Models.GetParamList("SetSQA", "CylatroDetailData");
            string sjamp, ber;
            string count;

            decimal curJitter = m_ToleranceCalculator.CurrentJitter;
            sjamp = curJitter.ToString("F3");

            if (errRate == MAX_ERROR_RATE || errRate == 0.0m)
                ber = errRate.ToString();
            else
                ber = errRate.ToString("0.0000E-00");

            count = errCount.ToString();

            cylatroDetailData.AddItem(m_Frequency, sjamp, position, ber, count);
        }

        void UpdateMeasStatus(string txt) {
            Framework.Param.ParamString ttStatus = Framework.Models.GetParamString("StateCylatro", "MeasStatus");
            ttStatus.SetText(txt);
        }

        private void _SetInvalidData() {
            m_ErrRate = 10E-1m;
            m_ErrCount = (decimal)Framework.Models.GetParamNum("SetSQA", "CylatroErrorCount").GetMax();
        }

        /// <summary>
        /// Any text other than NA_BER must be accepted by double.Parse, or this throws.
        /// </summary>
        private decimal _parseErrorRate(string src) {
            decimal result = 0m;

            if (src == NA_BER)
                result = 10E-1m;
            else
                result = (decimal)double.Parse(src);

            return result;
        }

        private decimal _parseErrorCount(string src) {
            decimal result = 0m;

            // NA_BER reads as the maximum of CylatroErrorCount, matching the count used for alarms.
            if (src == NA_BER)
                result = (decimal)Framework.Models.GetParamNum("SetSQA", "CylatroErrorCount").GetMax();
            else
                result = (decimal)double.Parse(src);

            return result;
        }

        /// <summary>
        /// Reads the instrument's current amplitude and frequency, with a 30 s timeout each, so a
        /// ramp starts from the real value. The replies must parse as a decimal and as an unsigned
        /// integer. The frequency picks the step-count parameter, and CylatroSJWaitingTimer gives
        /// the per-step wait in seconds.
        /// </summary>
        public void SetSJAmplitude(decimal targetSjval, bool stepbystep) {
            //比較的高速なインストルメンタルなのでステップバイステップ動作に変更する
            //変更時間はパラメータを参照する
            string query = Query(":SOUR:JITT:SJ:AMPL?", Framework.Param.ParamBase.ModType.DRADARA, 30000);
            decimal nowSjval = decimal.Parse(query);

            string freqQuery = Query(":SOUR:JITT:SJ:FREQ?", Framework.Param.ParamBase.ModType.DRADARA, 30000);
            ulong nowSjFreq = ulong.Parse(freqQuery);

            string parameter = GetSJStepbyStepParameterKeyName(nowSjFreq);
            long division = (long)Framework.Models.GetParamNum("SetSQA", parameter).GetValue();
            double wait = Framework.Models.GetParamNum("SetSQA", "CylatroSJWaitingTimer").GetValue();

            SetSJStepbyStep(nowSjval, targetSjval, division, wait, stepbystep);
        }

        /// <summary>
        /// Upper bounds are inclusive: 100000 Hz maps to Vlow, 1000000 Hz to Low, 10000000 Hz to
        /// Mid, and anything above to High.
        /// </summary>
        public string GetSJStepbyStepParameterKeyName(ulong sjFreqVal) {
            string param = "";
            if (sjFreqVal <= 100000) {
                param = "CylatroSJStepVlow";
            }
            else if (100000 < sjFreqVal && sjFreqVal <= 1000000) {
                param = "CylatroSJStepLow";
            }
            else if (1000000 < sjFreqVal && sjFreqVal <= 10000000) {
                param = "CylatroSJStepMid";
            }
            else {
                param = "CylatroSJStepHigh";
            }
            return param;
        }

        /// <summary>
        /// Works in thousandths of the amplitude, so the step can be rounded with integer
        /// arithmetic. Example: now 0.5, target 0.21, division 3 and jitter step 0.01 give 500 to
        /// 210 and a step of 10. The diff is 96, rounded down to 90. The loop sends 410, 320 and
        /// 230 thousandths and stops at 140, and the final send below sets 0.21.
        /// </summary>
        public void SetSJStepbyStep(decimal nowSj, decimal targetSj, long division, double wait, bool stepbystep) {
            string sj_str;

            decimal stepSj = -1;
            decimal nowSj_conv = nowSj * 1000;
            decimal targetSj_conv = targetSj * 1000;
            int wt = (int)(wait * 1000);

            bool sjToZero = Framework.Models.GetParamEnum("SetSQA", "CylatroSJToZero").ToString() == "1";
            bool sjSetFirstValue = Framework.Models.GetParamEnum("SetSQA", "CylatroSJFirstvalue").ToString() == "1";

            if (stepbystep) {
                Param_FreqList jitterRangeList = (Param_FreqList)Framework.Models.GetParamList("ConfigCylatro", "CylatroSJRangeList");
                long jitter_step = (long)(jitterRangeList.GetJitterStep() * 1000);
                // division must be non-zero and the jitter step at least 0.001, or these divisions
                // throw.
                long diff = (long)(Math.Abs(nowSj_conv - targetSj_conv) / division);
                diff = (diff / jitter_step) * jitter_step;
                // The diff is at least one jitter step, so each loop pass moves and the loop ends.
                diff = diff < jitter_step ? jitter_step : diff;
                // Ramping down happens only with CylatroSJToZero set, and ramping up only with
                // CylatroSJFirstvalue set. Each step blocks the calling thread for wt.
                if (sjToZero && nowSj > targetSj) {
                    stepSj = nowSj_conv - diff;
                    while (stepSj >= targetSj_conv) {
                        decimal sj_val = stepSj / 1000;
                        sj_str = sj_val.ToString();
                        Send(":SOUR:JITT:SJ:AMPL " + sj_str, Framework.Param.ParamBase.ModType.DRADARA, 30000);
                        System.Threading.Thread.Sleep(wt);
                        stepSj -= diff;
                    }
                }
                else if (sjSetFirstValue && nowSj < targetSj) {
                    stepSj = nowSj_conv + diff;
                    while (stepSj <= targetSj_conv) {
                        sj_str = (stepSj / 1000).ToString();
                        Send(":SOUR:JITT:SJ:AMPL " + sj_str, Framework.Param.ParamBase.ModType.DRADARA, 30000);
                        System.Threading.Thread.Sleep(wt);
                        stepSj += diff;
                    }
                }
            }

            // When no ramp branch was taken, stepSj is still -1, so the target is sent in one
            // move.
            if (stepSj != targetSj) {
                sj_str = targetSj.ToString();
                Send(":SOUR:JITT:SJ:AMPL " + sj_str, Framework.Param.ParamBase.ModType.DRADARA, 30000);
            }
        }
    }
}

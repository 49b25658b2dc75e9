/*
 * Measures the bit error rate at each matrix cell that has no result yet, driven by three timer
 * callbacks. The waiting tick sets the generator's cursors for the current cell, the settling tick
 * starts the BER measurement, and the gating tick polls once per interval until the measurement
 * stops or reports a loss. FinishBER then stores the cell result and either moves to the next
 * unmeasured cell or completes. The current cell and the measured count live in fields shared by
 * these callbacks, and progress and remaining times are written to the results model as the
 * sequence goes.
 */
using System;
using System.Linq;
using TrainPCIe.MatrixSearch.Model;
using T = TrainPCIe.MatrixSearch.Model.MatrixTable;
using P = TrainPCIe.MatrixSearch.Model.Param.MatrixTableParam;
using System.Windows.Forms;
using Framework;
using Framework.Param;

namespace TrainPCIe.MatrixSearch.Measure.SUB
{
    class MatrixSequence : SubSequenceBase
    {
        /// <summary>
        /// Length of one gating tick in milliseconds; the second-based relax and BER times are
        /// multiplied by it, so 5 s of relax becomes a 5000 ms settling timer.
        /// </summary>
        public const int GatingInterval = 1000; // ms

        /// <summary>
        /// Cells finished since OnStart; it feeds the progress ratio and the (n/total) log counter.
        /// </summary>
        int m_CellsMeasured;
        int m_CurrentX;
        int m_CurrentY;
        /// <summary>
        /// Remaining BER time in milliseconds; it only drives the displayed countdown and never
        /// ends the polling loop by itself.
        /// </summary>
        int m_BerMeasRemain;
        /// <summary>
        /// Set when OnStart found no cell left, so the first waiting tick completes without
        /// measuring.
        /// </summary>
        bool m_NoCellLeft;

        public MatrixSequence(StateBase parent)
            : base(parent)
        {
        }

        protected override void OnStart()
        {
            // With no cell left to measure, the counter and instrument setup are skipped, but the
            // waiting timer still starts so the sequence moves on through WaitingTimer, which completes it.
            m_NoCellLeft = !SetStartingCellPosition();
            if (m_NoCellLeft) {
                Meas.StartWaitingTimer(1);
                return;
            }

            // The count is reset only when there is work to do; a resumed run counts only the
            // cells measured in this run.
            m_CellsMeasured = 0;
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.CellsMeasured).SetValue(m_CellsMeasured);

            // Model settings are written before the first waiting tick so the instrument setup is
            // in place when the cursor command is sent.
            Models.GetParam(ModelId.TrainPCIe, "LoopbackPresetEnable").SetText("1");
            Models.GetParam(ModelId.TrainPCIe, "LoopbackPreset").SetText("4");
            Models.GetParam(ModelId.TrainPCIePPGCursorOutput, "SetupMethod").SetText("2");

            Meas.StartWaitingTimer(1);
        }

        protected override void OnStop()
        {
            Meas.StopTimers();
        }

        public override void WaitingTimer()
        {
            if (m_NoCellLeft) {
                SetCompleted();
                return;
            }

            UpdateProgress();

            P params_ = StateUtil.GetMeasuringMatrixParam();
            // An empty matrix is logged as 0/0 and completes without sending anything to the
            // instruments.
            if (params_.CellsTotal <= 0) {
                StateUtil.MatrixCont.AddLog(string.Format("[{0}] Skipped (0/0).", params_.ReportHeader));
                SetCompleted();
                return;
            }

            StateUtil.MatrixCont.AddLog(string.Format("[{0}] Measuring... ({1}/{2})",
                params_.ReportHeader, m_CellsMeasured + 1, params_.CellsTotal));

            MatrixCalc calc = StateUtil.GetMatrixCalc();
            // Cursor values for the current cell come from the matrix calculator, then pass
            // through the calibration line below.
            double ps = calc.GetPS(m_CurrentX, m_CurrentY);
            double de = calc.GetDE(m_CurrentX, m_CurrentY);

            TrainPCIe.Model.Model_PPGCursorOutput ppg = (TrainPCIe.Model.Model_PPGCursorOutput)Models.GetModel(ModelId.TrainPCIePPGCursorOutput);
            // Each value is mapped through a linear calibration, e.g. ps 2.0 with slope 1.0 and
            // intercept 0.1 gives 2.1, and is then rounded by the cursor parameter's RoundTo.
            ps = ps * ppg.CoefficientCalibrate_PS_Slope + ppg.CoefficientCalibrate_PS_Intercept;
            de = de * ppg.CoefficientCalibrate_DE_Slope + ppg.CoefficientCalibrate_DE_Intercept;

            ps = ppg.GetParamNum("PS_CursorSetting").RoundTo(ps);
            de = ppg.GetParamNum("DE_CursorSetting").RoundTo(de);

            // The pre-shoot value goes to the PRE cursor and de-emphasis to the POST cursor, each
            // printed with one decimal.
            string cmd = string.Format(":SOURce:EMPHasis:PRESet 4;:SOURce:EMPHasis:POST:CURSor1 {0:F1};:SOURce:EMPHasis:PRE:CURSor1 {1:F1}", de, ps);
            Send(cmd, ParamBase.ModType.TrainPCIe, 30000);

            int relaxTime = (int)Models.GetParamNum(ModelId.MatrixSearchParameters, ParameterId.RelaxTime).GetValue();
            int berMeasTime = (int)Models.GetParamNum(ModelId.MatrixSearchParameters, ParameterId.BerMeasureTime).GetValue();
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.RelaxTimeRemain).SetValue(relaxTime);
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.BerMeasTimeRemain).SetValue(berMeasTime);
            Models.GetParam(ModelId.MatrixSearchResults, ParameterId.CellScanState).SetText("1");

            // Math.Max keeps the timer at least 1 ms when the relax time is 0.
            Meas.StartSettlingTimer(Math.Max(relaxTime * GatingInterval, 1));
        }

        delegate void setCursorOutputDelegate(double ps, double de);

        void setCursorOutput(double ps, double de)
        {
            Form main = Conts.GetMainView();
            if (main.InvokeRequired) {
                main.Invoke(new setCursorOutputDelegate(_setCursorOutput), ps, de);
                return;
            }

            _setCursorOutput(ps, de);
        }

        void _setCursorOutput(double ps, double de)
        {
            Models.GetParamNum("TrainPCIePPGCursorOutput", "PS_User").SetValue(ps);
            Models.GetParamNum("TrainPCIePPGCursorOutput", "DE_User").SetValue(de);
        }

        // Returns false when no cell without a result remains
        bool SetStartingCellPosition()
        {
            int startX = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellX).GetValue();
            int startY = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellY).GetValue();

            MatrixScanner helper = StateUtil.GetMatrixScanner(startX, startY);
            P params_ = StateUtil.GetMeasuringMatrixParam();

            while (params_.HasResult(helper.X, helper.Y)) {
                if (!helper.Next()) {
                    return false;
                }
            }

            SetCellPosition(helper.X, helper.Y);
            return true;
        }

        void SetCellPosition(int x, int y)
        {
            m_CurrentX = x;
            m_CurrentY = y;
            // X is published as the C+1 index and Y as the C-1 index, so the display follows the
            // cell now being measured.
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasuringCPlus1Index).SetValue(x);
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasuringCMinus1Index).SetValue(y);
        }

        #region Settling

        public override void SettlingTimer()
        {
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.RelaxTimeRemain).SetValue(0);

            StartEdBER();

            int berMeasTime = (int)Models.GetParamNum(ModelId.MatrixSearchParameters, ParameterId.BerMeasureTime).GetValue();
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.BerMeasTimeRemain).SetValue(berMeasTime);
            // The countdown restarts from the full BER time, in milliseconds, when the BER
            // measurement starts.
            m_BerMeasRemain = berMeasTime * GatingInterval;

            Models.GetParam(ModelId.MatrixSearchResults, ParameterId.CellScanState).SetText("2"); // Checking BER

            Meas.StartGaitingTimer(GatingInterval);
        }

        /// <summary>
        /// Runs once per gating interval. It finishes the cell on the first sync or clock loss, or
        /// once the instrument reports the measurement is no longer running; otherwise it re-arms
        /// itself.
        /// </summary>
        public override void GaitingTimer()
        {
            // Count down BER meas time
            m_BerMeasRemain -= GatingInterval;
            // Integer division turns the remaining milliseconds into whole seconds for display,
            // e.g. 4000 ms shows 4.
            int remainTime = m_BerMeasRemain / GatingInterval;
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.BerMeasTimeRemain).SetValue(remainTime);

            // Check BER error state
            BERState state = CheckBERState();
            if (state != BERState.Success) {
                FinishBER();
                return;
            }

            // Check whether the BER measurement is still running
            if (!IsBERRunning()) {
                FinishBER();
                return;
            }

            Meas.StartGaitingTimer(GatingInterval);
        }

        void StartEdBER()
        {
            Send(":SENSe:MEASure:STARt", ParamBase.ModType.BER, 30000);
            Query(":SENSe:MEASure:EALarm:STATe?", ParamBase.ModType.BER, 30000); // To discards the result of START command
        }

        void StopEdBER()
        {
            Send(":SENSe:MEASure:STOP", ParamBase.ModType.BER, 30000);
            Query(":SENSe:MEASure:EALarm:STATe?", ParamBase.ModType.BER, 30000);// To discards the result of STOP command
        }

        bool IsBERRunning()
        {
            string resp = Query(":SENSe:MEASure:EALarm:STATe?", ParamBase.ModType.BER, 30000);
            // Only the exact reply "1" counts as running; any other text, including an empty
            // reply, ends the measurement.
            return resp == "1";
        }

        /// <summary>
        /// Sync loss is queried before clock loss, so when both are present the cell is recorded as
        /// SyncLoss.
        /// </summary>
        BERState CheckBERState()
        {
            string resp;

            // Check SyncLoss
            resp = Query(@":CALC:DATA:EAL? ""CURR:AINT:PSL""", ParamBase.ModType.BER, 30000);
            if (errorOccured(resp)) {
                return BERState.SyncLoss;
            }

            // Check ClockLoss
            resp = Query(@":CALC:DATA:EAL? ""CURR:AINT:CLOS""", ParamBase.ModType.BER, 30000);
            if (errorOccured(resp)) {
                return BERState.ClockLoss;
            }

            return BERState.Success;
        }

        /// <summary>
        /// A count above zero is an error; text that does not parse as an integer is taken as no
        /// error.
        /// </summary>
        bool errorOccured(string resp)
        {
            resp = dequote(resp);
            int value;
            return int.TryParse(resp, out value) && (value > 0);
        }

        /// <summary>
        /// Strips one pair of surrounding double quotes, which the instrument puts around the
        /// values that CALC:DATA returns.
        /// </summary>
        static string dequote(string str)
        {
            if (str.StartsWith("\"") && str.EndsWith("\"")) {
                return str.Substring(1, str.Length - 2);
            }
            return str;
        }

        class BerResult
        {
            public BERValue BER {
                get;
                set;
            }

            public long EC {
                get;
                set;
            }
        }

        BerResult GetBERResult()
        {
            // The display is set to the progressive calculation before the total error rate and
            // error count are read.
            Send(":DISP:RES:EAL:CALC PROG", ParamBase.ModType.BER, 30000);

            string resp;
            resp = Query(@":CALC:DATA:EAL? ""CURR:ER:TOT""", ParamBase.ModType.BER, 30000);
            resp = dequote(resp);

            BERValue ber;
            try {
                // A reply that BERValue.Parse rejects with FormatException leaves BER null, which
                // the cell shows as "-".
                ber = BERValue.Parse(resp);
            }
            catch (FormatException) {
                ber = null;
            }

            resp = Query(@":CALC:DATA:EAL? ""CURR:EC:TOT""", ParamBase.ModType.BER, 30000);
            resp = dequote(resp);
            double value;
            // The count is parsed as a double so exponent replies work, e.g. "1.5E+03" becomes
            // 1500 after the cast to long; unparsable text gives 0.
            if (!double.TryParse(resp, out value)) {
                value = 0;
            }

            return new BerResult() {
                BER = ber,
                EC = (long)value,
            };
        }

        void FinishBER()
        {
            // The loss state is read again here because this path is also reached when the
            // measurement simply stops running.
            BERState state = CheckBERState();
            BerResult result = GetBERResult();

            SetCellResult(state, result);

            string last = Models.GetParamEnum(ModelId.MatrixSearchResults, ParameterId.LastMeasureState).ToString();
            // LastMeasureState is changed to "2" only when it still reads "0"; any other value is
            // kept.
            if (last == "0") {
                Models.GetParamEnum(ModelId.MatrixSearchResults, ParameterId.LastMeasureState).SetText("2");
            }

            m_CellsMeasured++;
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.CellsMeasured).SetValue(m_CellsMeasured);
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.BerMeasTimeRemain).SetValue(0);
            Models.GetParam(ModelId.MatrixSearchResults, ParameterId.CellScanState).SetText("0"); // Not measuring

            // Progress is updated before the move, so it already counts the cell just finished.
            UpdateProgress();

            // Goto next cell
            if (GotoNextCell()) {
                Meas.StartWaitingTimer(1);
                return;
            }

            // Finish
            SetCompleted();
        }

        void SetCellResult(BERState state, BerResult result)
        {
            T.Cell cell = new T.Cell() {
                BERState = state,
                BER = result.BER,
                EC = result.EC,
            };

            var measuringMatrix = StateUtil.GetMeasuringMatrixParam();
            measuringMatrix.SetCellResult(m_CurrentX, m_CurrentY, cell);
        }

        bool GotoNextCell()
        {
            var measuringMatrix = StateUtil.GetMeasuringMatrixParam();
            // The scanner starts at the current cell and Next is called before each check, so the
            // cell just measured is never picked again.
            var helper = StateUtil.GetMatrixScanner(m_CurrentX, m_CurrentY);

            while (helper.Next()) {
                if (!measuringMatrix.HasResult(helper.X, helper.Y)) {
                    SetCellPosition(helper.X, helper.Y);
                    return true;
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Puts progress in the range 2 to 98. For preset matrices, cells in presets before the
        /// current one count as done: presets of 10, 20 and 30 cells, with the rest empty, the
        /// second one current and 5 cells measured, give 15/60 = 0.25 and progress 2 + 24 = 26.
        /// </summary>
        void UpdateProgress()
        {
            int cellsTotal = 0;
            int currentIndex = 0;

            P current = StateUtil.GetMeasuringMatrixParam();

            if (current.GetParamKey() == "MeasuredMatrix_User") {
                cellsTotal = current.CellsTotal;
            }
            else {
                bool isCurrentFound = false;

                for (int i = 0; i < Model_MatrixSearchParameters.PpgPresetCount; i++) {
                    P param = StateUtil.MatrixModel.GetMatrixPresetParam(i);
                    cellsTotal += param.CellsTotal;

                    if (param.GetParamKey() == current.GetParamKey()) {
                        // The flag is set before the check below, so the current preset's own
                        // cells are not added to currentIndex; only m_CellsMeasured counts them.
                        isCurrentFound = true;
                    }

                    if (!isCurrentFound) {
                        currentIndex += param.CellsTotal;
                    }
                }
            }

            currentIndex += m_CellsMeasured;
            double ratio = (cellsTotal > 0) ? ((double)currentIndex / (double)cellsTotal) : 0;
            StateUtil.SetProgress(2 + (int)(ratio * 96));
        }
    }
}

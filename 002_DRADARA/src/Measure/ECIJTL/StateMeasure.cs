/*
 * Runs a jitter tolerance measurement over every enabled row of the CylatroTable parameter list,
 * driving the instrument with SJ commands and framework timers. Start reads the search settings,
 * backs up the detection settings and the SJ enable, frequency and amplitude, lists the enabled
 * rows and arms the fourth timer. FourthTimer advances a small state machine: its first tick
 * starts the first point, and once all points are done the next tick sets the overall verdict and
 * finishes the run. Each point is prepared in doJTNextFreqPoint, which builds a
 * ToleranceSequencePRIVILIX, parks it in m_NextToleranceSequence and starts the waiting timer.
 * WaitingTimer then runs it, and its callback either re-queues the same sequence with a changed
 * search or stores the results and calls doJTNextFreqPoint for the next row. FinishMeasurement
 * restores the backed-up SJ settings and saves the report data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleVan.Measure.CYLATRO;
using Framework;
using Framework.Param;
using ElleVan.Model.Param;
using ElleVan.Controller;

namespace DRADARA.Measure.ECIJTL
{
    class StateMeasure : StateCylatroBase
    {
        /// <summary>
        /// Texts written to the CylatroMeasAllJudge parameter: Fail when a run starts, Abort on
        /// Stop, and Pass only when the run ends with no point judged FAIL.
        /// </summary>
        const string ALL_JUDGE_PASS = "Pass";
        const string ALL_JUDGE_FAIL = "Fail";
        const string ALL_JUDGE_ABORT = "Abort";
        /// <summary>
        /// Sequence parked for the next WaitingTimer tick. WaitingTimer starts it and sets this
        /// back to null, so it must be set again before each StartWaitingTimer call, or
        /// WaitingTimer throws.
        /// </summary>
        private ToleranceSequencePRIVILIX m_NextToleranceSequence;
        /// <summary>
        /// State of the FourthTimer state machine, changed only by doChangeNextSequence; Start
        /// resets it to None.
        /// </summary>
        private NEXT_SEQUENCE_TYPE m_NextSequenceType;
        /// <summary>
        /// Error rate passed to SetEstimateResult when estimate results are stored, built from a
        /// base and an exponent in ReadSettingParameter.
        /// </summary>
        private double m_dHighlightErrRate;
        /// <summary>
        /// Unit of m_ErrorThreshold: RATE for Error Rate and Estimate, COUNT for Error Count. It
        /// also picks the pre-FEC or post-FEC BER position in FinishToleranceSequence.
        /// </summary>
        private ToleranceSequencePRIVILIX.ErrUnit m_ErrUnit;
        /// <summary>
        /// Pass threshold handed to each sequence and to FindPassUI, a rate or a count depending on
        /// m_ErrUnit; Estimate replaces it with a fixed rate per search direction.
        /// </summary>
        private decimal m_ErrorThreshold;
        /// <summary>
        /// True when the detection unit is Estimate; the stored results then carry no UI value and
        /// no judge text.
        /// </summary>
        private bool m_IsEstimate;
        /// <summary>
        /// Search type and direction copied into the calculator of every point; the direction also
        /// picks the starting jitter.
        /// </summary>
        private ToleranceCalculator.TOLERANCE_TYPE m_ToleranceType;
        private ToleranceCalculator.TOLERANCE_DIRECTION m_ToleranceDirection;

        /// <summary>
        /// Chooses which callback each new sequence gets, and so what happens when the first search
        /// of a point ends.
        /// </summary>
        private TOLERANCE_CUSTOM_TYPE  m_ToleranceCustomType;
        /// <summary>
        /// Extra milliseconds added to both the waiting timer and the settling wait of every point.
        /// </summary>
        private int m_CDRWaitMsec;
        /// <summary>
        /// Row in CylatroTable of the point being measured. It indexes every table read and write
        /// below.
        /// </summary>
        private int m_iTblcnt;
        /// <summary>
        /// Row numbers of the enabled table lines, in the order ForEach visits them;
        /// m_NextMeasureIndex walks through it, and reaching its Count ends the point loop.
        /// </summary>
        private List<int> m_NextMeasureList;
        private int m_NextMeasureIndex;
        /// <summary>
        /// Set true by Start and cleared by any FAIL judge; FinishSequence writes Pass only if it
        /// is still true.
        /// </summary>
        private bool m_isNotMeasFail;
        /// <summary>
        /// SJ frequency, amplitude and enable text read from the instrument in Start and written
        /// back in FinishMeasurement; a null enable text means there is nothing to restore.
        /// </summary>
        private double m_SjFreqBackup;
        private double m_SjAmpBackup;
        private string m_SjEnabledBackup;
        
        /// <summary>
        /// Phases of the run. A run begun by Start goes None, MeasureSequence, FinishSequence;
        /// TestSequence leads through SetSequence to MeasureSequence.
        /// </summary>
        enum NEXT_SEQUENCE_TYPE
        {
            None,
            TestSequence,
            SetSequence,
            MeasureSequence,
            FinishSequence
        }

        /// <summary>
        /// BinaryLinear falls back to a linear search when the binary search fails, EstimateBinary
        /// follows a linear estimate search with a binary one, and Normal stores the first result
        /// as it is.
        /// </summary>
        enum TOLERANCE_CUSTOM_TYPE
        {
            Normal,
            BinaryLinear,
            EstimateBinary
        }

        /// <summary>
        /// Result of one point as written to the tables. A zero m_MeasUI and an empty m_Judge or
        /// m_Flow make the save methods leave those cells unchanged.
        /// </summary>
        class CYLATRO_MEAS_RESULT
        {
            public readonly decimal m_MeasUI;
            public readonly string m_Judge;
            public readonly string m_Flow;
            public CYLATRO_MEAS_RESULT(decimal measui, string judge, string flow)
            {
                m_MeasUI = measui;
                m_Judge = judge;
                m_Flow = flow;
            }
        }

        /// <summary>
        /// Member names are written as judge text through ToString, giving PASS or FAIL.
        /// </summary>
        public enum Judge { NONE, PASS, FAIL };

        /// <summary>
        /// OVF, UNF and LinkErr are written as flow text by name; NONE is never written, an empty
        /// string stands for no flow.
        /// </summary>
        private enum FLOW { NONE, OVF, UNF, LinkErr}

        /// <summary>
        /// Sets defaults only; Start reads the real settings. m_SjEnabledBackup stays null, so
        /// FinishMeasurement restores no SJ state until Start has read it.
        /// </summary>
        public StateMeasure()
            : base(Framework.Meas.State.STATE_REMOTE)
        {
            this.m_NextToleranceSequence = null;

            this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.None;
            this.m_dHighlightErrRate = 0;
            this.m_ErrUnit = ToleranceSequencePRIVILIX.ErrUnit.RATE;
            this.m_ErrorThreshold = 1M;
            this.m_IsEstimate = false;
            this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.TOLERANCE_BINARY;
            this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.TOLERANCE_DOWNWARDS;
            this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.Normal;
            this.m_CDRWaitMsec = 0;
            this.m_iTblcnt = 0;
            this.m_NextMeasureList = new List<int>();
            this.m_NextMeasureIndex = 0;
            m_isNotMeasFail = true;
            this.m_SjFreqBackup = 10;
            this.m_SjAmpBackup = 0;
        }

        /// <summary>
        /// Settings are read first, so an unsupported option throws before any Query or Send in
        /// this method, and the SJ state is backed up before it is changed so FinishMeasurement can
        /// put it back.
        /// </summary>
        public override void Start()
        {
            this.UpdateProgressBar(0);
            this.UpdateMeasStatus("Setting system...");
            ReadSettingParameter();

            var cylatroTable = (Param_CylatroTable)Models.GetParamList("SetSQA", "CylatroTable");
            // Find returns a negative index when no row is enabled. The run then ends at once, and
            // m_SjEnabledBackup is set to null because the SJ state was not changed, so
            // FinishMeasurement skips the restore even if an earlier run left a value.
            if (cylatroTable.Find(i => cylatroTable.IsEnabledMeasureLine(i)) < 0)
            {
                this.UpdateMeasStatus("No measurement points.");
                this.m_SjEnabledBackup = null;
                FinishMeasurement();
                return;
            }

            Models.GetModel("SetSQA").ExecuteTransaction("QuerySystemConditionParameter");
            Models.GetModel("SetSQA").ExecuteTransaction("QueryFixedJitterParameter");
            Models.GetModel("SetSQA").ExecuteTransaction("QueryNoiseConditionParameter");
            Models.GetModel("Report").ExecuteTransaction("SetStartTime");

            // 判定条件のバックアップ
            Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup").SetText(Models.GetParamEnum("SetSQA", "CylatroDetectionUnit").GetItemIndex());
            Models.GetParamEnum("SetSQA", "CylatroThresholdBerBackup").SetText(Models.GetParamEnum("SetSQA", "CylatroThresholdBer").GetItemIndex());
            Models.GetParamNum("SetSQA", "CylatroErrorCountBackup").SetText(Models.GetParamNum("SetSQA", "CylatroErrorCount").ToString());

            // The overall judge starts as Fail, so a run that stops before FinishSequence never
            // shows Pass.
            Models.GetParamString("StateCylatro", "CylatroMeasAllJudge").SetText(ALL_JUDGE_FAIL);
            this.m_isNotMeasFail = true;
            this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.None;

            // Results of an earlier run are cleared and both views refreshed before any point is
            // measured.
            Models.GetParamList("SetSQA", "CylatroDetailData").RemoveAllItems();
            cylatroTable.ClearResultAll();
            ((Cont_SetSqa)Conts.GetCont("SetSQA")).UpdateCYLATROTableView();
            Conts.GetCont("SetSQA").UpdateListView("CylatroDetailTable");

            // The early return above guarantees at least one enabled row, so reading element 0 of
            // the list below stays in range.
            this.m_NextMeasureList.Clear();
            cylatroTable.ForEach(i =>
            {
                if (cylatroTable.IsEnabledMeasureLine(i))
                {
                    this.m_NextMeasureList.Add(i);
                }
            });
            this.m_NextMeasureIndex = 0;
            this.m_iTblcnt = this.m_NextMeasureList[this.m_NextMeasureIndex];

            // SJ 設定のバックアップ
            this.m_SjEnabledBackup = Query(":SOUR:JITT:SJ:ENAB?", ParamBase.ModType.EXE, 30000);
            string sjFreq = Query(":SOUR:JITT:SJ:FREQ?", ParamBase.ModType.EXE, 30000);
            string sjAmp = Query(":SOUR:JITT:SJ:AMPL?", ParamBase.ModType.EXE, 30000);
            // The replies are parsed as doubles here, so a reply that is not a number throws
            // before the SJ state is changed.
            this.m_SjFreqBackup = double.Parse(sjFreq);
            this.m_SjAmpBackup = double.Parse(sjAmp);

            // Amplitude is zeroed before SJ is enabled, so enabling applies no jitter;
            // doJTNextFreqPoint sets the frequency for each point.
            Send(":SOUR:JITT:SJ:AMPL 0", ParamBase.ModType.EXE, 30000);
            Send(":SOUR:JITT:SJ:ENAB 1", ParamBase.ModType.EXE, 30000);

            // The first FourthTimer tick moves the state from None to MeasureSequence and starts
            // the first point.
            Meas.StartFourthTimer(1);
        }

        public override void Stop()
        {
            // Abort is written before base.Stop, so the overall judge shows that the run was
            // stopped.
            Models.GetParamString("StateCylatro", "CylatroMeasAllJudge").SetText(ALL_JUDGE_ABORT);
            base.Stop();
        }

        /// <summary>
        /// Reached from the finish step of FourthTimer, from FifthTimer and from the no-points path
        /// of Start.
        /// </summary>
        public override void FinishMeasurement()
        {
            // SJ 設定を元に戻す
            if (this.m_SjEnabledBackup != null)
            {
                // The amplitude goes to zero before the frequency is restored and the saved
                // amplitude is applied after it, the same zero-then-frequency order used before
                // each point; the enable state is restored last.
                ToleranceSequencePRIVILIX restoreSequence = new ToleranceSequencePRIVILIX(this);
                restoreSequence.SetSJAmplitude(0M, true);
                Send(":SOUR:JITT:SJ:FREQ " + this.m_SjFreqBackup.ToString(), ParamBase.ModType.EXE, 30000);
                restoreSequence.SetSJAmplitude((decimal)this.m_SjAmpBackup, true);
                Send(":SOUR:JITT:SJ:ENAB " + this.m_SjEnabledBackup, ParamBase.ModType.EXE, 30000);
            }

            // Report data is saved before base.FinishMeasurement, and the main view is enabled
            // again at the end.
            Models.GetModel("Report").ExecuteTransaction("SaveMeasurementDataForReport");
            base.FinishMeasurement();
            var mainCont = (DRADARA.Controller.Cont_DRADARA)Conts.GetCont("UserControlDRADARA");
            mainCont.SetEnableMainViewForECIJTL(true);
        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        /// <summary>
        /// Runs the sequence parked by doJTNextFreqPoint or by a callback that re-queues a search.
        /// The field is cleared after Start so a later tick cannot start the same sequence again; a
        /// tick with nothing parked throws.
        /// </summary>
        public override void WaitingTimer()
        {
            if (this.m_NextToleranceSequence != null)
            {
                base.SetSubSequence(this.m_NextToleranceSequence);
                this.m_NextToleranceSequence.Start();
                this.m_NextToleranceSequence = null;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Settling and gating ticks need no work here; the settling wait reaches each sequence as
        /// SettlingWaitMsec instead.
        /// </summary>
        public override void SettlingTimer()
        {
        }

        public override void GaitingTimer()
        {
        }

        /// <remarks>
        /// StartFourthTimer で指定した間隔で呼ばれる
        /// </remarks>
        public override void FourthTimer()
        {
            // The state is advanced before it is read, so the tick that follows Start begins
            // measuring and the tick armed after the last point finishes the run.
            doChangeNextSequence();
            switch (m_NextSequenceType)
            {
                case NEXT_SEQUENCE_TYPE.MeasureSequence:
                    // Index 0 makes doJTNextFreqPoint begin with the first enabled row.
                    m_NextMeasureIndex = 0;
                    doJTNextFreqPoint();
                    break;
                case NEXT_SEQUENCE_TYPE.FinishSequence:

                    //全体判定
                    if (this.m_isNotMeasFail)
                    {
                        // Written only when no point was judged FAIL; otherwise the Fail text
                        // written in Start remains.
                        Models.GetParamString("StateCylatro", "CylatroMeasAllJudge").SetText(ALL_JUDGE_PASS);
                    }
                    //ステータス文言の変更
                    this.UpdateMeasStatus("Measurement Completed.");

                    FinishMeasurement();
                    break;
            }
        }

        /// <summary>
        /// Ends the run through FinishMeasurement, with the same SJ restore and report save.
        /// </summary>
        public override void FifthTimer()
        {
            FinishMeasurement();
        }

        /// <remarks>
        /// StartCustomEvent で指定したイベントで呼ばれる。
        /// </remarks>
        public override void CustomEvent()
        {}

        /// <summary>
        /// Moves the state one step per call: None and SetSequence lead to MeasureSequence,
        /// TestSequence leads to SetSequence with a completion flag set, and MeasureSequence leads
        /// to FinishSequence with the progress bar at 100. FinishSequence has no case, so it stays
        /// as it is.
        /// </summary>
        private void doChangeNextSequence()
        {
            switch (this.m_NextSequenceType)
            {
                case NEXT_SEQUENCE_TYPE.None:
                    this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.MeasureSequence;
                    UpdateProgressBar(10);
                    break;
                case NEXT_SEQUENCE_TYPE.TestSequence:
                    Models.GetParamEnum("StateCylatro", "TestSequenceCompleted").SetText("1");
                    this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.SetSequence;
                    //プログレスバー更新していく
                    this.UpdateProgressBar(10);
                    break;

                case NEXT_SEQUENCE_TYPE.SetSequence:
                    this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.MeasureSequence;
                    break;

                case NEXT_SEQUENCE_TYPE.MeasureSequence:
                    this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.FinishSequence;
                    //プログレスバー更新していく
                    this.UpdateProgressBar(100);
                    break;
            }
        }

        /// <summary>
        /// Reads the detection unit and search direction texts and sets the unit, threshold,
        /// estimate flag, tolerance type, direction and custom type from them. Any text not listed
        /// throws NotSupportedException, which stops Start before the instrument commands.
        /// </summary>
        private void ReadSettingParameter()
        {
            ParamNum cylatroHighlightErrorBase = Models.GetParamNum("SetSQA", "CylatroHighlightErrorBase");
            ParamNum cylatroHighlightErrorRate = Models.GetParamNum("SetSQA", "CylatroHighlightErrorRate");
            // Example: if the base prints as 1 and the exponent as 12, the text is 1E-12 and
            // parses to 1e-12.
            string strRate = string.Format("{0}E-{1}",
                                            cylatroHighlightErrorBase,
                                            cylatroHighlightErrorRate);
            this.m_dHighlightErrRate = double.Parse(strRate);
            string err_unit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnit").GetItemText();
            switch (err_unit)
            {
                case "Error Rate":
                case "Estimate":
                    // 表記・格納単位は Error Rate
                    this.m_ErrUnit = ToleranceSequencePRIVILIX.ErrUnit.RATE;
                    // The threshold is the BER item text parsed as a double and cast to decimal;
                    // for Estimate it is replaced further down.
                    this.m_ErrorThreshold = (decimal)double.Parse(Models.GetParamEnum("SetSQA", "CylatroThresholdBer").GetItemText());
                    break;
                case "Error Count":
                    // 表記・格納単位は Error Count
                    this.m_ErrUnit = ToleranceSequencePRIVILIX.ErrUnit.COUNT;
                    this.m_ErrorThreshold = (decimal)Models.GetParamNum("SetSQA", "CylatroErrorCount").GetValue();
                    break;
                default:
                    throw new NotSupportedException();
            }

            string direction_search;
            switch (err_unit)
            {
                case "Error Rate":
                case "Error Count":
                    direction_search = Models.GetParamEnum("SetSQA", "CylatroDirectionSearch").GetItemText();
                    this.m_IsEstimate = false;
                    break;
                case "Estimate":
                    // Estimate reads its search direction from a separate list.
                    direction_search = Models.GetParamEnum("SetSQA", "CylatroDirectionSearchForEstimate").GetItemText();
                    this.m_IsEstimate = true;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Estimate replaces the threshold read from CylatroThresholdBer with a fixed value per
            // search direction. It is still handled as a rate.
            if (err_unit == "Estimate")
            {
                // 許容値は固定
                switch (direction_search)
                {
                    // Only the two linear directions and Binary are accepted with Estimate; Log
                    // and Binary+Linear throw here.
                    case "Upwards Linear":
                        this.m_ErrorThreshold = 0.000001M;
                        break;
                    case "Downwards Linear":
                        this.m_ErrorThreshold = 0.000000001M;
                        break;
                    case "Binary":
                        this.m_ErrorThreshold = 0.00000005M;
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }

            switch (direction_search)
            {
                // Binary searches downwards from the upper limit. With Estimate it still gets the
                // Normal callback, so no second search follows.
                case "Binary":
                    this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.TOLERANCE_BINARY;
                    this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.TOLERANCE_DOWNWARDS;
                    // Normal で問題なし
                    this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.Normal;
                    break;

                case "Downwards Linear":
                    this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.TOLERANCE_LINEAR;
                    this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.TOLERANCE_DOWNWARDS;
                    // Only Estimate with a linear direction adds the binary follow-up search.
                    if (m_IsEstimate)
                    {
                        this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.EstimateBinary;
                    }
                    else
                    {
                        this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.Normal;
                    }
                    break;

                case "Upwards Linear":
                    this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.TOLERANCE_LINEAR;
                    this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.TOLERANCE_UPWARDS;
                    if (m_IsEstimate)
                    {
                        this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.EstimateBinary;
                    }
                    else
                    {
                        this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.Normal;
                    }
                    break;

                case "Downwards Log":
                    this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.TOLERANCE_LOG;
                    this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.TOLERANCE_DOWNWARDS;
                    this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.Normal;
                    break;

                case "Upwards Log":
                    this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.TOLERANCE_LOG;
                    this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.TOLERANCE_UPWARDS;
                    this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.Normal;
                    break;

                // Binary+Linear starts as an upward binary search; on failure
                // CallbackForBinaryLinear turns the same sequence into a linear search.
                case "Binary+Linear":
                    this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.TOLERANCE_BINARY;
                    this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.TOLERANCE_UPWARDS;
                    this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.BinaryLinear;
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Prepares the point at m_NextMeasureIndex, or, once the index has reached the end of the
        /// list, zeroes the SJ amplitude and arms the fourth timer so the next tick finishes the
        /// run. FourthTimer calls it for the first point and FinishToleranceSequence for each later
        /// one.
        /// </summary>
        private void doJTNextFreqPoint()
        {
            // Fraction of points already done; on the final call it is 1.
            double iProgressPersent = ((double)this.m_NextMeasureIndex / (double)this.m_NextMeasureList.Count);

            double nStart = 19;//最初のテスト見積もり時間[%]
            // The 81 percent above the first 19 is split into thirds by the
            // CurrentThresholdPosition text: 3, 2 and 4 use the first, second and third third, any
            // other value uses all 81. Example: 4 points, index 1, position 4 gives 54 + 19 + 0.25
            // * 27 = 79.75, shown as 79.
            double nTotal = (100 - nStart) / 3;

            double waitValue = 0;

            ParamEnum enumCurrentVal = Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition");

            switch (enumCurrentVal.ToString())
            {
                case "3":
                    break;
                case "2":
                    waitValue = nTotal;
                    break;
                case "4":
                    waitValue = nTotal * 2;
                    break;
                case "0":
                case "1":
                default:
                    nTotal = 100 - nStart;
                    break;
            }

            //プログレスバー更新
            this.UpdateProgressBar((int)(waitValue + nStart + (iProgressPersent * nTotal)));

            // Created before the end check because the end branch also uses it to zero the SJ
            // amplitude.
            ToleranceSequencePRIVILIX newToleranceSequence = new ToleranceSequencePRIVILIX(this);
            
            // 全測定ポイント終了
            if (this.m_NextMeasureIndex < this.m_NextMeasureList.Count)
            {
                // m_iTblcnt and the active table row follow the index; every table read below and
                // in the save methods uses this row.
                this.m_iTblcnt = m_NextMeasureList[this.m_NextMeasureIndex];
                this.SetActiveTbl(this.m_iTblcnt);
                // active table の更新
            }
            else
            {
                ((Cont_SetSqa)Conts.GetCont("SetSQA")).UpdateCYLATROTableView();

                // After the last point the amplitude is zeroed, and the fourth timer tick then
                // moves the state to FinishSequence.
                newToleranceSequence.SetSJAmplitude(0M, true);

                // タイマー起動
                Meas.StartFourthTimer(1);

                return;
            }

            var tablebase = (Param_CylatroTable)Models.GetParamList("SetSQA", "CylatroTable");

            // The table's jitter step serves both as the constructor value and as StepResolution.
            decimal stepResolution = (decimal)tablebase.GetJitterStep();

            ToleranceCalculator toleranceCalcurator = new ToleranceCalculator(stepResolution);
            toleranceCalcurator.UpperJitter = decimal.Parse(tablebase.GetItem("UpperLimit", this.m_iTblcnt));
            toleranceCalcurator.LowerJitter = decimal.Parse(tablebase.GetItem("LowerLimit", this.m_iTblcnt));
            // Linear step and log ratio depend on the frequency band of the current row, see
            // GetStepParam.
            toleranceCalcurator.LinearStep = GetStepParam("CylatroLinStep");
            toleranceCalcurator.LogRatio = GetStepParam("CylatroLogStep");
            toleranceCalcurator.StepResolution = stepResolution;
            toleranceCalcurator.ToleranceType = this.m_ToleranceType;
            toleranceCalcurator.ToleranceDirection = this.m_ToleranceDirection;

            // A downward search starts at the upper limit, an upward one at the lower limit.
            if (this.m_ToleranceDirection == ToleranceCalculator.TOLERANCE_DIRECTION.TOLERANCE_DOWNWARDS)
            {
                toleranceCalcurator.CurrentJitter = toleranceCalcurator.UpperJitter;
            }
            else
            {
                toleranceCalcurator.CurrentJitter = toleranceCalcurator.LowerJitter;
            }

            // Each point gets a fresh estimate list, so estimate data never carries over between
            // rows.
            var newEstimateList = new Param_CalcEstimateBERList("Cylatro_Meas_EstimateList");

            newToleranceSequence.ToleranceCalculator = toleranceCalcurator;
            newToleranceSequence.EstimateList = newEstimateList;
            newToleranceSequence.SetErrorThreshold(this.m_ErrUnit, this.m_ErrorThreshold);
            newToleranceSequence.IsCalcEstimateStop = false;

            //画面表示を得たいのでここでSJ印加直前に渡す
            newToleranceSequence.Frequency = tablebase.GetItem("Freq", this.m_iTblcnt);

            // The callback decides what happens when this sequence ends, as described for
            // TOLERANCE_CUSTOM_TYPE.
            switch (this.m_ToleranceCustomType)
            {
                case TOLERANCE_CUSTOM_TYPE.BinaryLinear:
                    newToleranceSequence.Callback = this.CallbackForBinaryLinear;
                    break;

                case TOLERANCE_CUSTOM_TYPE.EstimateBinary:
                    newToleranceSequence.Callback = this.CallbackForEstimateBinary;
                    break;

                case TOLERANCE_CUSTOM_TYPE.Normal:
                default:
                    newToleranceSequence.Callback = this.CallbackToleranceResult;
                    break;
            }

            // Parked for WaitingTimer, which starts it when the waiting timer fires.
            this.m_NextToleranceSequence = newToleranceSequence;

            string cylatroWaitingTimer = Models.GetParamNum("SetSQA", "CylatroWaitingTimer").ToString();
            string cylatroSettlingTimer = Models.GetParamNum("SetSQA", "CylatroSettlingTimer").ToString();
            string cylatroGaitingTimer = Models.GetParamNum("SetSQA", "CylatroGaitingTimer").ToString();



            // The Freq cell must hold unsigned integer text for ulong.Parse.
            ulong freq = ulong.Parse(tablebase.GetItem("Freq", this.m_iTblcnt));

            //空シーケンス
            newToleranceSequence.SetSJAmplitude(0M, true);

            // SJ印加のため Freq 上書き
            Send(":SOUR:JITT:SJ:FREQ " + freq, ParamBase.ModType.EXE, 30000);

            // Timer values are whole seconds turned into milliseconds plus the CDR wait. Example:
            // settling 2 and waiting 3 with m_CDRWaitMsec 0 give a 2000 ms settling wait and a
            // 3000 ms waiting timer.
            newToleranceSequence.SettlingWaitMsec = 1000 * int.Parse(cylatroSettlingTimer) + this.m_CDRWaitMsec;

            Meas.StartWaitingTimer(1000 * int.Parse(cylatroWaitingTimer) + this.m_CDRWaitMsec);
        }

        /// <summary>
        /// ジッタートレランス測定の終了処理
        /// </summary>
        private void CallbackToleranceResult(
            SubSequenceBase subsequence,
            SubSequenceBase.RunStatus status)
        {
            // Judge(UI+Flows) 判定 EOS BERT判定

            if (status == SubSequenceBase.RunStatus.RUN_STATUS_DONE
             || status == SubSequenceBase.RunStatus.RUN_STATUS_FAILED)
            {
                // Both DONE and FAILED store a result and move on to the next point; other
                // statuses do nothing here.
                this.FinishToleranceSequence(subsequence as ToleranceSequencePRIVILIX);
            }
        }

        /// <summary>
        /// ジッタートレランス測定の終了処理
        /// </summary>
        private void CallbackForBinaryLinear(
            SubSequenceBase subsequence,
            SubSequenceBase.RunStatus status)
        {
            // Judge(UI+Flows) 判定 EOS BERT判定

            if (status == SubSequenceBase.RunStatus.RUN_STATUS_DONE)
            {
                // Only a completed binary search is stored directly.
                FinishToleranceSequence(subsequence as ToleranceSequencePRIVILIX);
            }
            else if (status == SubSequenceBase.RunStatus.RUN_STATUS_FAILED)
            {
                // A failed binary search is retried on the same sequence as a linear search whose
                // step is half the resolution. LowerJitter is read before the limits are reset to
                // the table values, so the retry starts from the lower bound the binary search
                // left, or one step above it if the jitter already sits there. Example: resolution
                // 0.02 gives step 0.01; lower 0.30 with current 0.34 restarts at 0.30, with
                // current 0.30 at 0.31.
                var paramTable = Models.GetParamList("SetSQA", "CylatroTable");
                var subsqe = subsequence as ToleranceSequencePRIVILIX;
                var calc = subsqe.ToleranceCalculator;
                calc.ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.TOLERANCE_LINEAR;
                calc.LinearStep = calc.StepResolution / 2;
                
                var currentLowerHalf = calc.LowerJitter;
                if (calc.CurrentJitter != currentLowerHalf)
                {
                    calc.CurrentJitter = currentLowerHalf;
                }
                else
                {
                    calc.CurrentJitter = currentLowerHalf + calc.LinearStep;
                }

                calc.UpperJitter = decimal.Parse(paramTable.GetItem("UpperLimit", m_iTblcnt));
                calc.LowerJitter = decimal.Parse(paramTable.GetItem("LowerLimit", m_iTblcnt));
                // The retry uses the normal callback, so its outcome is stored rather than retried
                // again; it is parked and the waiting timer fires after 1 ms.
                subsqe.Callback = this.CallbackToleranceResult;
                this.m_NextToleranceSequence = subsqe;
                Meas.StartWaitingTimer(1);
            }
        }

        /// <summary>
        /// A loopback error is stored at once whatever the status. After DONE or FAILED the result
        /// is stored when isExistData is true or the list holds no items; otherwise the same
        /// sequence becomes a binary search with StepResolution set to JitterStep, and
        /// calcJTMeasure picks the next jitter in the search direction. Anything but MEASURING
        /// stores the result; MEASURING re-queues the sequence with estimate calculation stopped.
        /// </summary>
        private void CallbackForEstimateBinary(
            SubSequenceBase subsequence,
            SubSequenceBase.RunStatus status)
        {
            var subsqe = subsequence as ToleranceSequencePRIVILIX;

            if (subsqe.FailType == ToleranceSequencePRIVILIX.FAIL_TYPE.LoopbackError)
            {
                // BERT link error
                FinishToleranceSequence(subsqe);
            }
            // Judge(UI+Flows) 判定 EOS BERT判定
            else if (status == SubSequenceBase.RunStatus.RUN_STATUS_DONE
                    || status == SubSequenceBase.RunStatus.RUN_STATUS_FAILED)
            {
                if (subsqe.EstimateList.isExistData())
                {
                    FinishToleranceSequence(subsqe);
                }
                else if (subsqe.EstimateList.GetItemsSize() == 0)
                {
                    // Estimate list に落ちてるデータがないと計算できない
                    FinishToleranceSequence(subsqe);
                }
                else
                {
                    var calc = subsqe.ToleranceCalculator;
                    calc.ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.TOLERANCE_BINARY;
                    calc.StepResolution = calc.JitterStep;
                    ToleranceCalculator.TOLERANCE_STATUS result;
                    if (calc.ToleranceDirection == ToleranceCalculator.TOLERANCE_DIRECTION.TOLERANCE_UPWARDS)
                    {
                        // Upwards Linear 用
                        result = calc.calcJTMeasure(ToleranceCalculator.NEXT_JITTER_DIRECTION.NEXT_JITTER_UPWARDS);
                    }
                    else
                    {
                        // Downwards Linear 用
                        result = calc.calcJTMeasure(ToleranceCalculator.NEXT_JITTER_DIRECTION.NEXT_JITTER_DOWNWARDS);
                    }

                    if (result != ToleranceCalculator.TOLERANCE_STATUS.TOLERANCE_MEASURING)
                    {
                        FinishToleranceSequence(subsqe);
                    }
                    else
                    {
                        // successful.
                        subsqe.IsCalcEstimateStop = true;
                        // The normal callback makes the binary follow-up run only once.
                        subsqe.Callback = this.CallbackToleranceResult;
                        this.m_NextToleranceSequence = subsqe;
                        Meas.StartWaitingTimer(1);
                    }
                }
            }
        }


        /// <summary>
        /// Lst_TotalBERList から合格点を見つけて UI，判定，Flow の情報を作成し
        /// Param_CylatroTable と CylatroResultData の保存を行う
        /// </summary>
        private void FinishToleranceSequence(ToleranceSequencePRIVILIX toleranceSequence)
        {
            // The slope is calculated on the estimate list before the list is handed to both save
            // methods.
            toleranceSequence.EstimateList.CalcurationSlope();
            var lstTotalBer = (Param_CalcTotalBERList)Models.GetParamList("SetSQA", "Lst_TotalBERList");
            decimal passUI;
            // RATE looks the pass UI up at the pre-FEC BER position, COUNT at the post-FEC one,
            // both with m_ErrorThreshold and the sequence's frequency.
            if (m_ErrUnit == ToleranceSequencePRIVILIX.ErrUnit.RATE)
            {
                passUI = lstTotalBer.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.BER_PRE_FEC, this.m_ErrorThreshold);
            }
            else
            {
                passUI = lstTotalBer.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.BER_POST_FEC, this.m_ErrorThreshold);
            }

            CYLATRO_MEAS_RESULT MeasuredResult = GetMeasuredResultData(toleranceSequence, passUI);

            // 保存
            saveMeasuredResultDataToPAM4(toleranceSequence.Frequency, string.Empty, MeasuredResult, toleranceSequence.EstimateList);
            // The table row at m_iTblcnt receives the same result after the result data list.
            saveMeasuredResultDataToNormal(toleranceSequence.Frequency, MeasuredResult, toleranceSequence.EstimateList);
            Conts.GetCont("SetSQA").UpdateListView("CylatroDetailTable");

            this.UpdateMeasStatus("Measurement Completed.");
            this.m_NextMeasureIndex++;  // 次のIndex開始
            // Preparing the next point from inside the callback chains all points; the call after
            // the last one arms the finishing timer instead.
            this.doJTNextFreqPoint();
        }

        /// <summary>
        /// Builds the stored result from the pass UI and the row's Mask, UpperLimit and LowerLimit.
        /// Rules apply in order, later ones overriding: judge, range flow, estimate flow clearing,
        /// link error, then estimate blanking. Example: mask 0.5, upper 1.0, lower 0.1 and pass UI
        /// 0.05 give FAIL, UNF and a stored UI of 0.1.
        /// </summary>
        private CYLATRO_MEAS_RESULT GetMeasuredResultData(ToleranceSequencePRIVILIX toleranceSequence, decimal passUI)
        {
            //パラメータ準備
            var jitterTable = (Param_CylatroTable)Models.GetParamList("SetSQA", "CylatroTable");
            decimal mask_tmp = decimal.Parse(jitterTable.GetItem("Mask", this.m_iTblcnt));
            decimal upper_limit = decimal.Parse(jitterTable.GetItem("UpperLimit", this.m_iTblcnt));
            decimal lower_limit = decimal.Parse(jitterTable.GetItem("LowerLimit", this.m_iTblcnt));
            string tmp_judge;
            string tmp_flows;
            // Judge PASS or FAIL
            if (passUI >= mask_tmp)
            {
                tmp_judge = Judge.PASS.ToString();
            }
            else
            {
                tmp_judge = Judge.FAIL.ToString();
                // Any FAIL keeps the overall judge from becoming Pass, even in Estimate mode where
                // the judge text is blanked below.
                m_isNotMeasFail = false;
            }

            //Flow OVF(Upper threshold)
            if (passUI >= upper_limit)
            {
                tmp_flows = FLOW.OVF.ToString();
            }
            //Flow UNF(Lower threshold)
            else if (passUI < lower_limit)
            {
                tmp_flows = FLOW.UNF.ToString();
                // Below the lower limit the stored UI is clamped to that limit.
                passUI = lower_limit;
            }
            // Flows...none
            else
            {
                tmp_flows = string.Empty;

            }

            // In Estimate mode with estimate items, range flows are dropped.
            if (this.m_IsEstimate && toleranceSequence.EstimateList.GetItemsSize() > 0)
            {
                tmp_flows = string.Empty;
            }

            // A loopback error overrides any other flow.
            if (toleranceSequence.FailType == ToleranceSequencePRIVILIX.FAIL_TYPE.LoopbackError)
            {
                tmp_flows = FLOW.LinkErr.ToString();
            }

            if (this.m_IsEstimate)
            {
                // Estimate results carry no UI and no judge, so the save methods leave those cells
                // unchanged.
                passUI = 0;
                tmp_judge = String.Empty;
            }

            var measuredResult = new CYLATRO_MEAS_RESULT(passUI, tmp_judge, tmp_flows);

            return measuredResult;
        }

        /// <summary>
        /// Writes the result into the CylatroTable row m_iTblcnt, skipping any part that is zero or
        /// empty, then stores the estimate result against the row's Mask.
        /// </summary>
        private void saveMeasuredResultDataToNormal(string freq, CYLATRO_MEAS_RESULT measResult,
                                                    Param_CalcEstimateBERList estimateList)
        {

            var tablebase = (Param_CylatroTable)Models.GetParamList("SetSQA", "CylatroTable");

            //保存

            // Mask値の場所と、格納場所が同じ
            if (measResult.m_MeasUI > 0)
            {
                tablebase.SetAndFormatItem((int)Param_CylatroTable.Column.measured_ui, m_iTblcnt, (double)measResult.m_MeasUI);
            }

            if (measResult.m_Judge != string.Empty)
            {
                tablebase.SetItem((int)Param_CylatroTable.Column.judge, this.m_iTblcnt, measResult.m_Judge);
            }

            if (measResult.m_Flow != string.Empty)
            {
                tablebase.SetItem((int)Param_CylatroTable.Column.flows, this.m_iTblcnt, measResult.m_Flow);
            }

            //PAM4
            string strJudgeTarget = "MSB";
            // ModulationType index 1 also writes the judge target text into the notation unit
            // column.
            if (Models.GetParamEnum("SetSQA", "ModulationType").ToString() == "1")
            {
                strJudgeTarget = Models.GetParamEnum("SetSQA", "CylatroJudgeTarget").GetItemText();
                tablebase.SetItem((int)(Param_CylatroTable.Column.notation_unit), this.m_iTblcnt, strJudgeTarget);
            }

            //7.見積もり結果格納
            double measeMask = double.Parse(tablebase.GetItem("Mask", m_iTblcnt));
            tablebase.SetEstimateResult(this.m_iTblcnt, measeMask, this.m_dHighlightErrRate, estimateList);

        }

        /// <summary>
        /// Adds an entry for the frequency and position to CylatroResultData, looks up its index,
        /// and writes the same non-empty parts as the table save; the caller passes an empty
        /// position. The Mask comes from the current table row.
        /// </summary>
        private void saveMeasuredResultDataToPAM4(
                                                    string freq,
                                                    string resultPosition,
                                                    CYLATRO_MEAS_RESULT measResult,
                                                    Param_CalcEstimateBERList estimateList)
        {
            //まず、結果指定場所のインデックスを取得
            var resultDataList = (Param_CylatroResultData)Models.GetParamList("SetSQA", "CylatroResultData");
            resultDataList.AddItem(freq, resultPosition);

            var indexNumber = resultDataList.GetIndexFromPosition(freq, resultPosition);

            // Mask値の場所と、格納場所が同じ

            if (measResult.m_MeasUI > 0)
            {
                resultDataList.SetAndFormatItem((int)Param_CylatroResultData.Column.measured_ui, indexNumber, (double)measResult.m_MeasUI);
            }
            if (measResult.m_Judge != string.Empty)
            {
                resultDataList.SetItem((int)Param_CylatroResultData.Column.judge, indexNumber, measResult.m_Judge);
            }
            if (measResult.m_Flow != string.Empty)
            {
                resultDataList.SetItem((int)Param_CylatroResultData.Column.flows, indexNumber, measResult.m_Flow);
            }


            //見積もり結果格納
            var jitterTable = (Param_CylatroTable)Models.GetParamList("SetSQA", "CylatroTable");

            double measeMask = double.Parse(jitterTable.GetItem("Mask", m_iTblcnt));
            resultDataList.SetEstimateResult(indexNumber, measeMask, this.m_dHighlightErrRate, estimateList);
        }

        //ステップ等のランク分けによって変化する値の取得
        private decimal GetStepParam(string paramkey)
        {
            var tablebase = (Param_CylatroTable)Models.GetParamList("SetSQA", "CylatroTable");

            // Frequency of the current row; a value equal to a band limit belongs to the lower
            // band.
            ulong freq = ulong.Parse(tablebase.GetItem("Freq", this.m_iTblcnt));

            // Bands are tested from lowest to highest, and frequencies above the Mid limit use the
            // High value. The key is the prefix plus the band, for example "CylatroLinStepMid".
            if (freq <= tablebase.GetFreqVLow())
            {
                return decimal.Parse(Models.GetParamNum("SetSQA", paramkey + "Vlow").ToString());
            }
            else if ((tablebase.GetFreqVLow() < freq) && (freq <= tablebase.GetFreqLow()))
            {
                return decimal.Parse(Models.GetParamNum("SetSQA", paramkey + "Low").ToString());
            }
            else if ((tablebase.GetFreqLow() < freq) && (freq <= tablebase.GetFreqMid()))
            {
                return decimal.Parse(Models.GetParamNum("SetSQA", paramkey + "Mid").ToString());
            }
            else
            {
                return decimal.Parse(Models.GetParamNum("SetSQA", paramkey + "High").ToString());
            }
        }
    }
}

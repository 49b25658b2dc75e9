/*
 * Finds the fine center reference voltage of one selected eye from BER readings taken while
 * sweeping inward from each sync-loss edge recorded earlier. IntitialSetting restarts the BER
 * measurement, puts Vref on the eye's top edge and clears the four result lists. After that,
 * WaitingTimer moves Vref by m_step, and GaitingTimer reads the result, records the BER and picks
 * the next step size. The top-to-center phase moves down to its first error-free reading; then
 * Vref jumps to the bottom edge, and the bottom-to-center phase moves up to its own first
 * error-free reading. analyzeResult fits a straight line to each side and takes their crossing as
 * the center, or falls back to the midpoint of the two error-free points. The result is stored per
 * eye and applied as the target Vref.
 */
#region using
using System;
using Framework;
using Framework.Param;
using AdjustPAM.Model.Param;
using AdjustPAM.Model;
using System.Xml;
using System.Diagnostics;
#endregion using

namespace AdjustPAM.Measure.SubAdjust
{
    public class OptinumVrefSearch :SubAdjustBase
    {
        #region constructor

        /// <summary>
        /// Each search region is the opposite edge of the eye. The downward top search is bounded
        /// by the bottom sync-loss result, and the upward bottom search by the top one. For the
        /// Upper eye, the constructor also moves the lower eye to its coarse center before the run.
        /// The default branch leaves both regions at zero.
        /// </summary>
        public OptinumVrefSearch(SubAdjustBase.SignificantBit sb, SubAdjustBase.EyeSelect es ,StateBase parent): base(sb, es, parent)
        {
            m_currentmode = mode.TOP_TO_CENTER_SEARCH;
            m_step = 0.002;
            isExistSyncArea = false;

            switch (es)
            {
                case SubAdjustBase.EyeSelect.Middle:
                    {
                        TOP_TO_CENTER_SEARCH_REGION = Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "BottomSyncLossMiddle").GetValue();
                        BOTTOM_TO_CENTER_SEARCH_REGION = Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "TopSyncLossMiddle").GetValue();
                    }
                    break;
                case SubAdjustBase.EyeSelect.Upper:
                    {
                        TOP_TO_CENTER_SEARCH_REGION = Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "BottomSyncLossUpper").GetValue();
                        BOTTOM_TO_CENTER_SEARCH_REGION = Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "TopSyncLossUpper").GetValue();
                        SetTargetVref(Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "CoarseCenterLowerEye").GetValue(), SubAdjustBase.EyeSelect.Lower);
                    }
                    break;
                case SubAdjustBase.EyeSelect.Lower:
                    {
                        TOP_TO_CENTER_SEARCH_REGION = Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "BottomSyncLossLower").GetValue();
                        BOTTOM_TO_CENTER_SEARCH_REGION = Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "TopSyncLossLower").GetValue();
                    }
                    break;
                case SubAdjustBase.EyeSelect.LsbTracking:
                    {
                        TOP_TO_CENTER_SEARCH_REGION = Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "BottomSyncLossTracking").GetValue();
                        BOTTOM_TO_CENTER_SEARCH_REGION = Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "TopSyncLossTracking").GetValue();
                    }
                    break;
                default :
                    {
                        // nop
                    }
                    break;
            }
        }

        #endregion constructor

        #region privatemember
        /// <summary>
        /// Minimum number of in-range points that isEnoughPoint requires.
        /// </summary>
        private int APPROXIMATION_DATA_COUNT = 3;
        /// <summary>
        /// Largest ratio of crossing height to zero-crossing spacing that analyzeResult accepts.
        /// Above it, the line fit is set aside for the midpoint.
        /// </summary>
        private double HEIGHT_RATIO_THRESHOLDS = 5;

        /// <summary>
        /// Set once in the constructor. checkVrefCondition compares the current Vref with these
        /// values to detect a phase that has crossed the whole eye.
        /// </summary>
        private double TOP_TO_CENTER_SEARCH_REGION;
        private double BOTTOM_TO_CENTER_SEARCH_REGION;

        private mode m_currentmode;

        enum mode
        {
            TOP_TO_CENTER_SEARCH,
            BOTTOM_TO_CENTER_SEARCH,
            FINISH
        }
        
        private double m_step;
        /// <summary>
        /// Vref of the first zero-BER reading on the top side and on the bottom side. Their
        /// midpoint is the fallback center.
        /// </summary>
        private double m_maxErrorFreePoint;
        private double m_minErrorFreePoint;

        /// <summary>
        /// Becomes true once any in-sync reading is taken in the current phase and is reset when
        /// the phase changes. It decides whether reaching the far edge fails the run or returns the
        /// best point so far.
        /// </summary>
        private bool isExistSyncArea;

        /// <summary>
        /// BER per Vref for each side, plus the fitted-line lists fed from them. IntitialSetting
        /// binds all four to shared model parameters.
        /// </summary>
        private ParamBerList m_paramBerListTop;
        private ParamApproximationList m_paramApproximationListTop;
        private ParamBerList m_paramBerListBottom;
        private ParamApproximationList m_paramApproximationListBottom;
        #endregion

        #region publicmember
        public double VrefStep
        {
            get { return m_step; }
            set { m_step = value; }
        }
        #endregion public member
        
        #region protectmethod
        /// <summary>
        /// Reads a result at the starting edge before the first move. The first BER sample in
        /// GaitingTimer is then taken one step inside the edge, for example 0.002 below the top
        /// edge.
        /// </summary>
        protected override void OnStart()
        {
            IntitialSetting();

            initializeLog();

            GetCurrentResult();
            Meas.StartWaitingTimer(1);
        }

        protected override void OnStop()
        {
            Meas.StopTimers();
        }

        /// <summary>
        /// Moves Vref in the direction of the current phase and waits 200 before the reading. In
        /// FINISH it runs the analysis and ends the run instead of moving.
        /// </summary>
        public override void WaitingTimer()
        {
            switch (m_currentmode)
            {
                case mode.TOP_TO_CENTER_SEARCH:
                    AddVref(-m_step);
                    Meas.StartGaitingTimer(200);
                    break;
                case mode.BOTTOM_TO_CENTER_SEARCH:
                    AddVref( m_step);
                    Meas.StartGaitingTimer(200);
                    break;
                case mode.FINISH:
                    analyzeResult();
                    FinishSequence(true);
                    break;
            }
        }

        /// <summary>
        /// Does nothing: this search advances only through the waiting and gating timers.
        /// </summary>
        public override void SettlingTimer()
        {
        }
        public override void GaitingTimer()
        {
            GetCurrentResult();
            outputBerLog();

            switch (m_currentmode)
            {
                case mode.TOP_TO_CENTER_SEARCH:
                    if (m_SyncLoss == "Occur" || m_ClockLoss == "Occur")
                    {
                        // Uses steps of 0.004 while in sync loss, twice the coarse in-sync step,
                        // so loss areas are crossed in fewer readings.
                        m_step = 0.004;
                        // Reaching the far edge without any in-sync reading in this phase means no
                        // eye was found, and the run fails.
                        if (!checkVrefCondition() && !isExistSyncArea)
                        {
                            FinishSequence(false);
                            break;
                        }

                        // The far edge was reached after in-sync readings but none error-free. The
                        // lowest-BER point measured so far becomes the result, with no line
                        // fitting.
                        if (!checkVrefCondition())
                        {
                            double val = m_paramBerListTop.GetMinBerPoint();
                            setOptinumVrefSearchResult(val);
                            SetTargetVref(val);
                            FinishSequence(true);
                            break;
                        }

                        Meas.StartWaitingTimer(1);
                    }
                    else
                    {
                        // Only in-sync readings are recorded, so points in loss never reach the
                        // fit.
                        m_paramBerListTop.SetBER((decimal)GetCurrentVref(), m_CurrentErrRate);

                        // The step shrinks as the eye opens: a BER of 5e-4 moves 0.002 next, and a
                        // BER of 3e-5 moves 0.001.
                        if ((double)m_CurrentErrRate > 0.0001)
                        {
                            m_step = 0.002;
                        }
                        else
                        {
                            m_step = 0.001;
                        }
                        isExistSyncArea = true;
                        // The first zero-BER reading ends the phase. Its Vref is the error-free
                        // limit on the top side, and Vref jumps to the bottom edge for the next
                        // phase.
                        if (m_CurrentErrRate == 0)
                        {
                            m_maxErrorFreePoint = GetCurrentVref();
                            doChangeNextSequence();
                            // Waits 200 after the jump to the bottom edge, where the loop between
                            // steps waits 1.
                            Meas.StartWaitingTimer(200);
                        }
                        else
                        {
                            Meas.StartWaitingTimer(1);
                        }
                    }
                    break;
                case mode.BOTTOM_TO_CENTER_SEARCH:
                    if (m_SyncLoss == "Occur" || m_ClockLoss == "Occur")
                    {
                        // Follows the same rules as the top phase, with the limit at the top edge.
                        m_step = 0.004;

                        if (!isExistSyncArea && !checkVrefCondition())
                        {
                            FinishSequence(false);
                            break;
                        }
                        if (!checkVrefCondition() )
                        {
                            // This fallback reads the minimum-BER point from the top-side list,
                            // not from the bottom-side list.
                            double val = m_paramBerListTop.GetMinBerPoint();
                            setOptinumVrefSearchResult(val);
                            SetTargetVref(val);
                            FinishSequence(true);
                            break;
                        }

                        Meas.StartWaitingTimer(1);
                    }
                    else
                    {
                        m_paramBerListBottom.SetBER((decimal)GetCurrentVref(), m_CurrentErrRate);

                        if ((double)m_CurrentErrRate > 0.0001)
                        {
                            m_step = 0.002;
                        }
                        else
                        {
                            m_step = 0.001;
                        }
                        isExistSyncArea = true;
                        if (m_CurrentErrRate == 0)
                        {
                            // Zero BER here switches the mode to FINISH, so the next WaitingTimer
                            // call runs analyzeResult instead of moving Vref.
                            m_minErrorFreePoint = GetCurrentVref();
                            doChangeNextSequence();
                            Meas.StartWaitingTimer(1);
                        }
                        else
                        {
                            Meas.StartWaitingTimer(1);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The line fit is used only if both lists yield a slope. If either side fails, the result
        /// falls back to the midpoint of the two error-free points.
        /// </summary>
        private void analyzeResult()
        {
            double val;

            m_paramApproximationListTop.SetEstimateList(m_paramBerListTop.GetBERList());
            m_paramApproximationListBottom.SetEstimateList(m_paramBerListBottom.GetBERList());

            if (m_paramApproximationListTop.CalcurationSlope() && m_paramApproximationListBottom.CalcurationSlope())
            {
                double topRefVolt, topSlope;
                double bottomRefVolt, bottomSlope;

                m_paramApproximationListTop.GetApproximationStraightLine(out topRefVolt, out topSlope);
                m_paramApproximationListBottom.GetApproximationStraightLine(out bottomRefVolt, out bottomSlope);

                // Crossing of y = topSlope*x + topRefVolt and y = bottomSlope*x + bottomRefVolt.
                // For example, intercepts 1 and 3 with slopes 10 and -10 give (1-3)/(-10-10) =
                // 0.1.
                val = (topRefVolt - bottomRefVolt) / (bottomSlope - topSlope);

                #region outputCalcData
                // topHeight is the spacing between the lines' zero crossings; in the example these
                // are -0.1 and 0.3, so the spacing is 0.4. bottomHeight is the fitted value at the
                // crossing: |10*0.1+1| = 2.
                double topHeight = Math.Abs((topRefVolt / topSlope) - (bottomRefVolt / bottomSlope));
                double bottomHeight = Math.Abs(topSlope * val + topRefVolt);
                #endregion

                // The example's ratio 2/0.4 = 5 equals the threshold and is accepted. A NaN ratio
                // fails the test and falls back to the midpoint.
                if (Math.Abs(bottomHeight / topHeight) <= HEIGHT_RATIO_THRESHOLDS)
                {
                    setOptinumVrefSearchResult(val);
                }
                else
                {
                    // Midpoint fallback: for example, error-free points at 0.12 and 0.08 give
                    // 0.10.
                    val = (m_maxErrorFreePoint + m_minErrorFreePoint) / 2;
                    setOptinumVrefSearchResult(val);
                }
            }
            else
            {
                val = (m_maxErrorFreePoint + m_minErrorFreePoint) / 2;

                setOptinumVrefSearchResult(val);
            }

            // Applies whichever value was stored as the new target Vref.
            SetTargetVref(val);
        }

        /// <summary>
        /// Chooses the result key by eye. Any eye not listed throws NotSupportedException, and no
        /// result is written.
        /// </summary>
        private void setOptinumVrefSearchResult(double val)
        {
            if (m_EyeSelect == EyeSelect.Middle)
            {
                Models.GetParamNum("AdjustPAM_SearchResult", "MiddleFineCenterRefVolt").SetValue(val);
            }
            else if (m_EyeSelect == EyeSelect.Upper)
            {
                Models.GetParamNum("AdjustPAM_SearchResult", "UpperFineCenterRefVolt").SetValue(val);
            }
            else if (m_EyeSelect == EyeSelect.Lower)
            {
                Models.GetParamNum("AdjustPAM_SearchResult", "LowerFineCenterRefVolt").SetValue(val);
            }
            else if(m_EyeSelect == EyeSelect.LsbTracking)
            {
                Models.GetParamNum("AdjustPAM_SearchResult", "LsbTrackingFineCenterRefVolt").SetValue(val);
            }
            else
            {
                throw new NotSupportedException();
            }
        
        }


        /// <summary>
        /// Returns false once the phase has reached or passed its far edge: the top search at or
        /// below the bottom edge, or the bottom search at or above the top edge. It returns true
        /// otherwise, including in FINISH. For example, with a bottom edge of 0.05, the top search
        /// at 0.048 returns false.
        /// </summary>
        private bool checkVrefCondition()
        {
            switch(m_currentmode)
            {
                case mode.TOP_TO_CENTER_SEARCH:
                    if (GetCurrentVref() <= TOP_TO_CENTER_SEARCH_REGION)
                    {
                        return false;}
                    break;
                case mode.BOTTOM_TO_CENTER_SEARCH:
                    if (GetCurrentVref() >= BOTTOM_TO_CENTER_SEARCH_REGION)
                    {
                        return false;}
                    break;
                case mode.FINISH:
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Leaving the top phase clears isExistSyncArea and moves Vref to the bottom edge. MSB
        /// always uses the middle eye's edge, LSB uses the selected eye's edge, and any other eye
        /// leaves Vref where it is. Leaving the bottom phase only sets FINISH.
        /// </summary>
        private void doChangeNextSequence()
        {
            switch (m_currentmode)
            {
                case mode.TOP_TO_CENTER_SEARCH:
                    m_currentmode = mode.BOTTOM_TO_CENTER_SEARCH;
                    isExistSyncArea = false;

                    if (m_SB == SubAdjustBase.SignificantBit.MSB)
                    {
                        SetTargetVref(Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "BottomSyncLossMiddle").GetValue());
                    }
                    else if (m_SB == SubAdjustBase.SignificantBit.LSB)
                    {
                        if (m_EyeSelect == SubAdjustBase.EyeSelect.Lower)
                        {
                            SetTargetVref(Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "BottomSyncLossLower").GetValue());
                        }
                        else if (m_EyeSelect == SubAdjustBase.EyeSelect.Upper)
                        {
                            SetTargetVref(Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "BottomSyncLossUpper").GetValue());
                        }
                        else if (m_EyeSelect == SubAdjustBase.EyeSelect.LsbTracking)
                        {
                            SetTargetVref(Models.GetParamNum(ADJUSTPAM_SEARCH_RESULT, "BottomSyncLossTracking").GetValue());
                        }
                        else 
                        {
                            // nop
                        }
                    }
                    else
                    {
                        // nop
                    }
                    break;
                case mode.BOTTOM_TO_CENTER_SEARCH:
                    m_currentmode = mode.FINISH;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The start point mirrors doChangeNextSequence but uses top edges: MSB always uses the
        /// middle top edge, and LSB uses the selected eye's.
        /// </summary>
        protected override void IntitialSetting()
        {
            StartBerMeasurement();

            if (m_SB == SubAdjustBase.SignificantBit.MSB)
            {
                SetTargetVref(Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossMiddle").GetValue());
            }
            else if (m_SB == SubAdjustBase.SignificantBit.LSB)
            {
                if (m_EyeSelect == SubAdjustBase.EyeSelect.Lower)
                {
                    SetTargetVref(Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossLower").GetValue());
                }
                else if (m_EyeSelect == SubAdjustBase.EyeSelect.Upper)
                {
                    SetTargetVref(Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossUpper").GetValue());
                }
                else if (m_EyeSelect == SubAdjustBase.EyeSelect.LsbTracking)
                {
                    SetTargetVref(Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossTracking").GetValue());
                }
                else 
                {
                    // nop
                }
            }
            else
            {
                // nop
            }
            
            // Binds the four lists to the eye's shared model parameters. Clearing them below keeps
            // points from an earlier run out of this run's fit.
            switch (m_EyeSelect)
            {
                case EyeSelect.Middle:
                    m_paramBerListTop = (ParamBerList)Models.GetParamList("AdjustPAM_SearchResult", "MiddleEyeTopToCenter");
                    m_paramBerListBottom = (ParamBerList)Models.GetParamList("AdjustPAM_SearchResult", "MiddleEyeBottomToCenter");
                    m_paramApproximationListTop=(ParamApproximationList)Models.GetParamList("AdjustPAM_SearchResult", "MiddleEyeTopToCenterApx");
                    m_paramApproximationListBottom = (ParamApproximationList)Models.GetParamList("AdjustPAM_SearchResult", "MiddleEyeBottomToCenterApx");
                    break;
                case EyeSelect.Upper:
                    m_paramBerListTop = (ParamBerList)Models.GetParamList("AdjustPAM_SearchResult", "UpperEyeTopToCenter");
                    m_paramBerListBottom = (ParamBerList)Models.GetParamList("AdjustPAM_SearchResult", "UpperEyeBottomToCenter");
                    m_paramApproximationListTop = (ParamApproximationList)Models.GetParamList("AdjustPAM_SearchResult", "UpperEyeTopToCenterApx");
                    m_paramApproximationListBottom = (ParamApproximationList)Models.GetParamList("AdjustPAM_SearchResult", "UpperEyeBottomToCenterApx");
                    break;
                case EyeSelect.Lower:
                    m_paramBerListTop = (ParamBerList)Models.GetParamList("AdjustPAM_SearchResult", "LowerEyeTopToCenter");
                    m_paramBerListBottom = (ParamBerList)Models.GetParamList("AdjustPAM_SearchResult", "LowerEyeBottomToCenter");
                    m_paramApproximationListTop = (ParamApproximationList)Models.GetParamList("AdjustPAM_SearchResult", "LowerEyeTopToCenterApx");
                    m_paramApproximationListBottom = (ParamApproximationList)Models.GetParamList("AdjustPAM_SearchResult", "LowerEyeBottomToCenterApx");
                    break;
                case EyeSelect.LsbTracking:
                    m_paramBerListTop = (ParamBerList)Models.GetParamList("AdjustPAM_SearchResult", "TrackingTopToCenter");
                    m_paramBerListBottom = (ParamBerList)Models.GetParamList("AdjustPAM_SearchResult", "TrackingBottomToCenter");
                    m_paramApproximationListTop = (ParamApproximationList)Models.GetParamList("AdjustPAM_SearchResult", "TrackingTopToCenterApx");
                    m_paramApproximationListBottom = (ParamApproximationList)Models.GetParamList("AdjustPAM_SearchResult", "TrackingBottomToCenterApx");
                    break;
            }
            m_paramBerListTop.Clear();
            m_paramBerListBottom.Clear();
            m_paramApproximationListTop.Clear();
            m_paramApproximationListBottom.Clear();

        }

        /// <summary>
        /// Stops the measurement, sets its mode, turns on the error-alarm result display with
        /// immediate calculation and its interval, then restarts. Every command goes to the LSB
        /// unit with the same 30000u argument.
        /// </summary>
        protected override void StartBerMeasurement()
        {
            Send(":SENS:MEAS:STOP",XdisplayModel.LSB,30000u);
            Send(":SENS:MEAS:EAL:MODE UNT",XdisplayModel.LSB,30000u);
            Send(":DISPlay:RESult:EALarm:MODE ON",XdisplayModel.LSB,30000u);
            Send(":DISPlay:RESult:EALarm:CALCuration IMMediate",XdisplayModel.LSB,30000u);
            Send(":DISPlay:RESult:EALarm:INTerval I100",XdisplayModel.LSB,30000u);
            Send(":SENS:MEAS:STAR",XdisplayModel.LSB,30000u);
        }

        /// <summary>
        /// The log is closed first, so its end condition holds the Vref at finish. Both outcomes
        /// stop the timers before reporting.
        /// </summary>
        protected override void FinishSequence(bool bl)
        {
            terminateLog();

            if (bl == true)
            {
                OnStop();
                SetCompleted();
            }
            else
            {
                OnStop();
                SetFailed();
            }
        }

        /// <summary>
        /// Runs only when logging is on. It creates the stopwatch and the nodes that outputBerLog
        /// and terminateLog append to, so it must run first.
        /// </summary>
        private void initializeLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                sw = new Stopwatch();
                sw.Start();

                subSequenceContentsNode = myXmlDocument.CreateElement("OptinumVrefSearch");
                subSequenceLogNode.AppendChild(subSequenceContentsNode);

                BERDataNode = myXmlDocument.CreateElement("BERData");
                subSequenceContentsNode.AppendChild(BERDataNode);
            }
        }

        /// <summary>
        /// For each gating reading, logs the selected eye's Vref and the BER. LsbTracking is logged
        /// as UpperRefVolt because the first branch takes it.
        /// </summary>
        private void outputBerLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                XmlElement dataNode, Vref, Err;

                dataNode = myXmlDocument.CreateElement("Data");
                BERDataNode.AppendChild(dataNode);


                if (m_EyeSelect == EyeSelect.Upper || m_EyeSelect == EyeSelect.LsbTracking)
                {
                    Vref = myXmlDocument.CreateElement("UpperRefVolt");
                    Vref.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").GetValue().ToString();
                    dataNode.AppendChild(Vref);
                }
                else if (m_EyeSelect == EyeSelect.Lower || m_EyeSelect == EyeSelect.LsbTracking)
                {
                    Vref = myXmlDocument.CreateElement("LowerRefVolt");
                    Vref.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").GetValue().ToString();
                    dataNode.AppendChild(Vref);
                }
                else if (m_EyeSelect == EyeSelect.Middle)
                {
                    Vref = myXmlDocument.CreateElement("MiddleRefVolt");
                    Vref.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").GetValue().ToString();
                    dataNode.AppendChild(Vref);
                }


                Err = myXmlDocument.CreateElement("BER");
                Err.InnerText = m_CurrentErrRate.ToString();
                dataNode.AppendChild(Err);
            }
        }

        /// <summary>
        /// Records elapsed time and the selected eye's Vref at finish, using the same eye branches
        /// as outputBerLog.
        /// </summary>
        private void terminateLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                sw.Stop();

                var endConditionNode = myXmlDocument.CreateElement("EndCondition");
                subSequenceContentsNode.AppendChild(endConditionNode);

                var elapsedTimeData = myXmlDocument.CreateElement("ElapsedTime");
                elapsedTimeData.InnerText = sw.Elapsed.ToString();
                endConditionNode.AppendChild(elapsedTimeData);

                if (m_EyeSelect == EyeSelect.Upper || m_EyeSelect == EyeSelect.LsbTracking)
                {
                    var upperData = myXmlDocument.CreateElement("UpperRefVolt");
                    upperData.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").GetValue().ToString();
                    endConditionNode.AppendChild(upperData);
                }
                else if (m_EyeSelect == EyeSelect.Lower || m_EyeSelect == EyeSelect.LsbTracking)
                {
                    var lowerData = myXmlDocument.CreateElement("LowerRefVolt");
                    lowerData.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").GetValue().ToString();
                    endConditionNode.AppendChild(lowerData);
                }
                else if (m_EyeSelect == EyeSelect.Middle)
                {
                    var middleData = myXmlDocument.CreateElement("MiddleRefVolt");
                    middleData.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").GetValue().ToString();
                    endConditionNode.AppendChild(middleData);
                }
            }
        }

        /// <summary>
        /// Counts the entries whose BER lies in the top approximation list's range and returns true
        /// at APPROXIMATION_DATA_COUNT (3) or more. For example, two in-range values out of five
        /// entries return false.
        /// </summary>
        private bool isEnoughPoint(System.Collections.Generic.Dictionary<decimal, decimal> totalBERList)
        {
            int cnt = 0;
            foreach(var val in totalBERList)
            {
                if(m_paramApproximationListTop.isApproximationRange((double)val.Value)) cnt ++;
            }
            if (cnt >= APPROXIMATION_DATA_COUNT) return true;

            return false;
        }
        #endregion

    }
}

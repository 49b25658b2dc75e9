/*
 * Finds the lower and upper sync-loss limits of the LSB tracking eye by raising the reference
 * voltage in fixed steps, then stores their rounded midpoint as the coarse tracking center.
 * OnStart restarts the BER measurement and puts Vref at the larger magnitude of the middle eye's
 * two sync-loss results. It then arms the waiting timer, and the waiting, settling and gating
 * timer callbacks pass control to one another while m_currentmode records which limit is being
 * sought. The run fails if the starting point is not in sync loss, or if Vref nears 0.4 before
 * both limits are found. On success the center is written back and applied to the upper eye.
 */
#region using
using System;
using Framework;
using Framework.Param;
using AdjustPAM.Model.Param;
using AdjustPAM.Model;
using System.Diagnostics;
using System.Xml;
#endregion using

namespace AdjustPAM.Measure.SubAdjust
{
    public class LSBCoarseTrackingSearch : SubAdjustBase
    {
        #region constructor
        /// <summary>
        /// Passes LSB and Upper to the base, repeats them in the fields and sets the default step
        /// to 0.010, which VrefStep can change before the run.
        /// </summary>
        public LSBCoarseTrackingSearch(StateBase parent) : base(SignificantBit.LSB, EyeSelect.Upper, parent)
        {
            m_SB = SignificantBit.LSB;
            m_EyeSelect = EyeSelect.Upper;
            m_step = 0.010;
        }

        #endregion constructor

        #region private member
        /// <summary>
        /// Ceiling for the upward sweep: SettlingTimer takes no further step once Vref is within
        /// one step of this value.
        /// </summary>
        private const double TOP_SYNCLOSS_UPWARD_MAX = 0.4;

        /// <summary>
        /// Starts in the bottom search. SetResultCenterSearch chooses its result key from this
        /// value, so the mode must change only after that call.
        /// </summary>
        private mode m_currentmode = mode.SEARCH_BOTTOM_SYNCLOSS_UPWARD;

        enum mode
        {
            SEARCH_BOTTOM_SYNCLOSS_UPWARD,
            SEARCH_TOP_SYNCLOSS_UPWARD,
            FINISH,
            NONE
        }

        private double m_step;
        #endregion

        #region public member


        /// <summary>
        /// One value serves as the increment per step, the ceiling margin and the back-off applied
        /// to the lower limit.
        /// </summary>
        public double VrefStep
        {
            get { return m_step; }
            set { m_step = value; }
        }

        #endregion public member

        #region protect method
        /// <summary>
        /// IntitialSetting must place Vref before anything is read. The first check then comes
        /// after a delay of 200, where the loop between steps uses 1.
        /// </summary>
        protected override void OnStart()
        {
            IntitialSetting();

            initializeLog();

            Meas.StartWaitingTimer(200);
        }

        protected override void OnStop()
        {
            Meas.StopTimers();
        }

        /// <summary>
        /// The sweep must start inside sync loss. If neither sync loss nor clock loss is reported
        /// at the starting Vref, no lower limit can be crossed and the run fails at once.
        /// </summary>
        public override void WaitingTimer()
        {
            GetCurrentResult();
            if (m_SyncLoss != "Occur" &&
                m_ClockLoss != "Occur")
            {
                FinishSequence(false);
                return;
            }

            Meas.StartSettlingTimer(1);
        }

        /// <summary>
        /// The ceiling is checked before the step, so Vref stays below 0.4. With a step of 0.010,
        /// Vref moves from 0.385 to 0.395, and the next call fails because 0.395 &gt;= 0.39.
        /// </summary>
        public override void SettlingTimer()
        {
            if (GetCurrentVref() >= TOP_SYNCLOSS_UPWARD_MAX - m_step)
            {
                FinishSequence(false);
                return;
            }
            AddVref(m_step);
            Meas.StartGaitingTimer(200);
        }

        public override void GaitingTimer()
        {
            GetCurrentResult();
            outputBerLog();

            switch (m_currentmode)
            {
                case mode.SEARCH_BOTTOM_SYNCLOSS_UPWARD:
                    // Still in loss, so keep stepping up with the short delay.
                    if (m_SyncLoss == "Occur" || m_ClockLoss == "Occur")
                    {
                        Meas.StartSettlingTimer(1);
                        break;
                    }
                    // On the first in-sync reading, the lower limit is taken as the previous
                    // point, which was the last one in loss. For example, sync found at 0.17
                    // stores 0.16 with the 0.010 step.
                    SetResultCenterSearch(GetCurrentVref() - m_step);
                    m_currentmode = mode.SEARCH_TOP_SYNCLOSS_UPWARD;
                    // Waits 200 before the first step of the top search, where the loop between
                    // steps waits 1.
                    Meas.StartSettlingTimer(200);
                    break;

                case mode.SEARCH_TOP_SYNCLOSS_UPWARD:
                    if(m_SyncLoss=="Occur" || m_ClockLoss=="Occur")
                    {
                        // The upper limit is the first point where loss returns and is kept
                        // without back-off. This call must come before the mode becomes FINISH, or
                        // it throws.
                        SetResultCenterSearch(GetCurrentVref());
                        m_currentmode = mode.FINISH;
                        FinishSequence(true);
                        break;
                    }
                    Meas.StartSettlingTimer(1);
                    break;
            }
        }
        #endregion protect method

        #region private method

        /// <summary>
        /// The start point is the larger absolute value of the two middle-eye results, so it is
        /// never negative. For example, Top 0.12 and Bottom -0.15 start the sweep at 0.15.
        /// </summary>
        protected override void IntitialSetting()
        {
            StartBerMeasurement();
            double TopSyncLossMiddle;
            double BottomSyncLossMiddle;

            TopSyncLossMiddle = Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossMiddle").GetValue();
            BottomSyncLossMiddle = Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossMiddle").GetValue();

            double SearchCenter = Math.Max(Math.Abs(TopSyncLossMiddle), Math.Abs(BottomSyncLossMiddle));
            SetTargetVref(SearchCenter);
        }

        protected override void StartBerMeasurement()
        {
            // Stops any running measurement before setting the mode and restarting. All three
            // commands go to the LSB unit with the same 30000u argument.
            Send(":SENS:MEAS:STop", XdisplayModel.LSB, 30000u);

            Send(":SENS:MEAS:EAL:MODE UNT", XdisplayModel.LSB, 30000u);

            Send(":SENS:MEAS:STAR", XdisplayModel.LSB, 30000u);
        }

        /// <summary>
        /// Writes the bottom or top tracking result, as chosen by the current mode; in any other
        /// mode it throws NotSupportedException.
        /// </summary>
        private void SetResultCenterSearch(double val)
        {
            if (m_currentmode == mode.SEARCH_BOTTOM_SYNCLOSS_UPWARD)
            {
                Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossTracking").SetValue(val);
            }
            else if (m_currentmode == mode.SEARCH_TOP_SYNCLOSS_UPWARD)
            {
                Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossTracking").SetValue(val);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        protected override void FinishSequence(bool bl)
        {
            // The log is closed first in both branches, so its end condition records Vref before
            // the success branch moves it.
            terminateLog();
            if (bl)
            {
                #region calc_Comp_Volt
                double topSyncLossTracking;
                double bottomSyncLossTracking;
                double coarseCenterEyeTracking;

                topSyncLossTracking = Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossTracking").GetValue();
                bottomSyncLossTracking = Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossTracking").GetValue();
                // Midpoint of the two limits, passed through the parameter's RoundTo. For example,
                // a bottom of 0.16 and a top of 0.31 give 0.235 before rounding.
                coarseCenterEyeTracking = Models.GetParamNum("AdjustPAM_SearchResult", "CoarseCenterEyeTracking").RoundTo((topSyncLossTracking + bottomSyncLossTracking) / 2);
                Models.GetParamNum("AdjustPAM_SearchResult", "CoarseCenterEyeTracking").SetValue(coarseCenterEyeTracking);

                // When ShortTimeSearch reads "1", the coarse center is also stored as the upper
                // fine center.
                if (Models.GetParamEnum("AdjustPAM_G0376A", "ShortTimeSearch").ToString() == "1")
                {
                    Models.GetParamNum("AdjustPAM_SearchResult", "UpperFineCenterRefVolt").SetValue(coarseCenterEyeTracking);
                }

                SetTargetVref(coarseCenterEyeTracking, EyeSelect.Upper);
                #endregion calc_Comp_Volt
                OnStop();
                SetCompleted();
            }
            else
            {
                // Only the failure branch also stops the automatic adjustment.
                StopAutoAdjust();
                OnStop();
                SetFailed();
            }
        }

        /// <summary>
        /// Runs only when logging is on. It creates the stopwatch and the XML nodes that
        /// outputBerLog and terminateLog append to, so it must run before either of them.
        /// </summary>
        private void initializeLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                sw = new Stopwatch();
                sw.Start();

                subSequenceContentsNode = myXmlDocument.CreateElement("LSBCoarseSearch");
                subSequenceLogNode.AppendChild(subSequenceContentsNode);

                BERDataNode = myXmlDocument.CreateElement("BERData");
                subSequenceContentsNode.AppendChild(BERDataNode);
            }
        }

        /// <summary>
        /// For each gating reading, appends both the upper and lower Vref values under BERData. No
        /// error rate is written here.
        /// </summary>
        private void outputBerLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                XmlElement dataNode, Vref;

                dataNode = myXmlDocument.CreateElement("Data");
                BERDataNode.AppendChild(dataNode);

                Vref = myXmlDocument.CreateElement("UpperRefVolt");
                Vref.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").GetValue().ToString();
                dataNode.AppendChild(Vref);

                Vref = myXmlDocument.CreateElement("LowerRefVolt");
                Vref.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").GetValue().ToString();
                dataNode.AppendChild(Vref);

            }
        }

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

                var upperData = myXmlDocument.CreateElement("UpperRefVolt");
                upperData.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").GetValue().ToString();
                endConditionNode.AppendChild(upperData);

                var lowerData = myXmlDocument.CreateElement("LowerRefVolt");
                lowerData.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").GetValue().ToString();
                endConditionNode.AppendChild(lowerData);
            }
        }
        #endregion
    }
}

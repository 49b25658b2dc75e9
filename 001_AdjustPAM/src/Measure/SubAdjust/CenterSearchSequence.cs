/*
 * Runs a timer-driven sub-adjustment that finds the top and bottom sync loss points around the
 * current reference voltage and centers the voltage between them. OnStart starts an untimed BER
 * measurement, records the start voltage and arms the waiting timer. WaitingTimer checks that the
 * start is in sync; then SettlingTimer steps the voltage and GaitingTimer reads and logs the
 * result, alternating. Edges are stored in the AdjustPAM_SearchResult model, and FinishSequence
 * either applies their midpoint or restores the start voltage.
 */
using System;
using System.Diagnostics;
using System.Xml;
using Framework;
using Framework.Param;

namespace AdjustPAM.Measure.SubAdjust
{
    /// <summary>
    /// Coarse search of an eye's reference voltage. From the starting voltage, which must be in
    /// sync, the voltage steps upward to the first loss point (the top edge), then back from the
    /// start downward to the first loss point (the bottom edge). The voltage is then set to the
    /// midpoint of the two edges.
    /// </summary>
    public class CenterSearchSequence : SubAdjustBase
    {
        /// <summary>The search fails rather than step past ±this voltage.</summary>
        private const double SYNCLOSS_SEARCH_MAX = 0.4;

        /// <summary>
        /// Tells which edge is being sought; it sets the sign of the step and where GaitingTimer
        /// stores a loss point.
        /// </summary>
        private enum mode
        {
            SEARCH_TOP_SYNCLOSS_UPWARD,
            SEARCH_BOTTOM_SYNCLOSS_DOWNWARD
        }

        private mode m_currentmode = mode.SEARCH_TOP_SYNCLOSS_UPWARD;
        /// <summary>
        /// The step size per move: with 0.010, a start of 0.050 probes 0.060, 0.070 and so on.
        /// </summary>
        private double m_step = 0.010;
        /// <summary>
        /// Captured once in IntitialSetting. The downward search restarts from here, and a failed
        /// search returns here.
        /// </summary>
        private double m_StartVref;

        public CenterSearchSequence(SignificantBit sb, EyeSelect es, StateBase parent)
            : base(sb, es, parent)
        {
        }

        protected override void OnStart()
        {
            // IntitialSetting must run first so that m_StartVref is set before any step or failure
            // path uses it.
            IntitialSetting();
            initializeLog();
            Meas.StartWaitingTimer(200);
        }

        protected override void OnStop()
        {
            Meas.StopTimers();
        }

        /// <summary>
        /// Without sync at the starting voltage there is no eye to search from.
        /// </summary>
        public override void WaitingTimer()
        {
            GetCurrentResult();
            if (m_SyncLoss == "Occur" || m_ClockLoss == "Occur")
            {
                FinishSequence(false);
                return;
            }
            // Hands over to SettlingTimer, which makes the first step.
            Meas.StartSettlingTimer(1);
        }

        public override void SettlingTimer()
        {
            double step = m_currentmode == mode.SEARCH_TOP_SYNCLOSS_UPWARD ? m_step : -m_step;
            // The check uses the voltage after the step, so a search at 0.395 stepping up fails
            // instead of setting 0.405.
            if (Math.Abs(GetCurrentVref() + step) > SYNCLOSS_SEARCH_MAX)
            {
                FinishSequence(false);
                return;
            }
            AddVref(step);
            Meas.StartGaitingTimer(200);
        }

        public override void GaitingTimer()
        {
            GetCurrentResult();
            outputBerLog();

            // Still in sync, so another step in the same direction is scheduled.
            if (m_SyncLoss != "Occur" && m_ClockLoss != "Occur")
            {
                Meas.StartSettlingTimer(1);
                return;
            }

            if (m_currentmode == mode.SEARCH_TOP_SYNCLOSS_UPWARD)
            {
                // The stored top edge is the first voltage found out of sync, not the last one in
                // sync.
                Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossMiddle").SetValue(GetCurrentVref());
                m_currentmode = mode.SEARCH_BOTTOM_SYNCLOSS_DOWNWARD;
                // Returns to the start before stepping down, so the downward search begins one
                // step below the start.
                SetTargetVref(m_StartVref);
                Meas.StartSettlingTimer(200);
            }
            else
            {
                Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossMiddle").SetValue(GetCurrentVref());
                FinishSequence(true);
            }
        }

        protected override void IntitialSetting()
        {
            StartBerMeasurement();
            m_StartVref = GetCurrentVref();
        }

        protected override void StartBerMeasurement()
        {
            Send(":SENS:MEAS:STOP", GetCurrentModType(), SCPI_TIMEOUT);
            Send(":SENS:MEAS:EAL:MODE UNT", GetCurrentModType(), SCPI_TIMEOUT);
            Send(":SENS:MEAS:STAR", GetCurrentModType(), SCPI_TIMEOUT);
        }

        /// <summary>
        /// On success the coarse center (rounded by its parameter) is stored and applied; with
        /// ShortTimeSearch "1" it also stands as the fine center.
        /// </summary>
        protected override void FinishSequence(bool bl)
        {
            if (bl)
            {
                ParamNum center = Models.GetParamNum("AdjustPAM_SearchResult", "MsbCoarseCenterRefVolt");
                double top = Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossMiddle").GetValue();
                double bottom = Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossMiddle").GetValue();
                // Example: a top of 0.120 and a bottom of -0.080 give (0.120 - 0.080) / 2 = 0.020,
                // which is then rounded by the parameter's RoundTo.
                center.SetValue(center.RoundTo((top + bottom) / 2));
                if (Models.GetParamEnum("AdjustPAM_G0376A", "ShortTimeSearch").ToString() == "1")
                {
                    Models.GetParamNum("AdjustPAM_SearchResult", "MiddleFineCenterRefVolt").SetValue(center.GetValue());
                }
                SetTargetVref(center.GetValue());
            }
            else
            {
                // Failures from the start check or from the voltage limit restore the starting
                // voltage.
                SetTargetVref(m_StartVref);
            }
            // The log is closed before base.FinishSequence, so its end condition records the
            // voltage just set.
            terminateLog();
            base.FinishSequence(bl);
        }

        private void initializeLog()
        {
            // Log nodes exist only when logging is on; the later log writers check the same flag
            // before they use them.
            if (Models.Log.IsLoggingOn())
            {
                sw = new Stopwatch();
                sw.Start();
                subSequenceContentsNode = myXmlDocument.CreateElement("CenterSearch");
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
                XmlElement vref = myXmlDocument.CreateElement("RefVolt");
                vref.InnerText = GetCurrentVref().ToString();
                dataNode.AppendChild(vref);
                XmlElement syncLoss = myXmlDocument.CreateElement("SyncLoss");
                syncLoss.InnerText = m_SyncLoss;
                dataNode.AppendChild(syncLoss);
            }
        }

        private void terminateLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                sw.Stop();
                XmlElement endConditionNode = myXmlDocument.CreateElement("EndCondition");
                subSequenceContentsNode.AppendChild(endConditionNode);
                XmlElement elapsedTime = myXmlDocument.CreateElement("ElapsedTime");
                elapsedTime.InnerText = sw.Elapsed.ToString();
                endConditionNode.AppendChild(elapsedTime);
                XmlElement vref = myXmlDocument.CreateElement("RefVolt");
                vref.InnerText = GetCurrentVref().ToString();
                endConditionNode.AppendChild(vref);
            }
        }
    }
}

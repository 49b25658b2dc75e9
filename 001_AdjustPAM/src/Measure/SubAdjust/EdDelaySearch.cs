/*
 * Searches the input clock delay, in UI, for the first error point on each side of its start
 * value, then sets the delay to the midpoint of the two. When the start delay lies beyond ±500 it
 * is first shifted 1000 toward zero. A chain of timer callbacks then runs the search. WaitingTimer
 * checks the start point once. SettlingTimer moves the delay one step in the current direction.
 * GaitingTimer reads the result and does one of three things: loops back to SettlingTimer, turns
 * from DOWN to UP, or finishes. m_EdDelay, m_StartEdDelay and m_currentdirection carry the state
 * between callbacks, and the downward error point is held in an AdjustPAM_SearchResult parameter
 * until the upward one is found.
 */
using Framework;
using System;
using System.Diagnostics;
using System.Xml;
using AdjustPAM.Model.Param;
using AdjustPAM.Measure;


namespace AdjustPAM.Measure.SubAdjust
{
    public class EdDelaySearch : SubAdjustBase
    {

        /// <summary>
        /// DOWN walks the delay below the start value first; UP is used only after the downward
        /// error point has been recorded.
        /// </summary>
        private enum diretion
        {
            DOWN,
            UP
        }

        private diretion m_currentdirection;
        private int m_StartEdDelay;
        private int m_EdDelay;
        /// <summary>
        /// Delay change per SettlingTimer call; with a start of 100 the downward walk sets 80, 60,
        /// 40 and so on.
        /// </summary>
        private int m_step;

        /// <summary>
        /// Exclusive limits: a stepped delay at or beyond either one restores the start delay and
        /// fails the search. From a start of 0 the last downward value set is -980, since the next,
        /// -1000, is at or below -996.
        /// </summary>
        private int DOWNWARD_REGION = -996;
        private int UPWARD_REGION = 996;

        public EdDelaySearch(SubAdjustBase.SignificantBit sb, SubAdjustBase.EyeSelect es, Framework.StateBase parent)
            : base(sb, es, parent)
        { 
            m_StartEdDelay = 0;
            m_EdDelay = 0;
            m_step = 20;
            m_currentdirection = diretion.DOWN;
        }

        /// <summary>
        /// The delay is shifted before it is read, so m_StartEdDelay is the shifted value that both
        /// directions start from and that is restored on failure. The direction is reset so a
        /// restarted instance walks downward again.
        /// </summary>
        protected override void OnStart()
        {
            CheckTargetEdDelayCondition();
            m_StartEdDelay = GetTargetEdDelay();
            m_EdDelay = m_StartEdDelay;
            m_currentdirection = diretion.DOWN;
            StartBerMeasurement();
            initializeLog();
            Framework.Meas.StartWaitingTimer(200);
        }

        protected override void OnStop()
        {
            Framework.Meas.StopTimers();
        }

        /// <summary>
        /// Runs once, before any step; sync or clock loss at the start delay fails the search
        /// without changing the delay.
        /// </summary>
        public override void WaitingTimer()
        {
            GetCurrentModType();
            GetCurrentResult();
            if (m_SyncLoss == "Occur" || m_ClockLoss == "Occur")
            {
                FinishSequence(false);
                return;
            }
            Framework.Meas.StartSettlingTimer(200);
        }

        /// <summary>
        /// The bound check comes before the delay is sent, so an out-of-range value is never
        /// applied. Reaching a bound while going DOWN fails the whole search rather than turning
        /// UP.
        /// </summary>
        public override void SettlingTimer()
        {
            if (m_currentdirection == diretion.DOWN)
            {
                m_EdDelay -= m_step;
            }
            else
            {
                m_EdDelay += m_step;
            }

            if (m_EdDelay <= DOWNWARD_REGION || m_EdDelay >= UPWARD_REGION)
            {
                SetTargetEdDelay(m_StartEdDelay);
                FinishSequence(false);
                return;
            }

            SetTargetEdDelay(m_EdDelay);

            Framework.Meas.StartGaitingTimer(200);
        }

        /// <summary>
        /// Any sync loss, clock loss or total error marks the edge in the current direction;
        /// otherwise SettlingTimer(1) takes the next step.
        /// </summary>
        public override void GaitingTimer()
        {
            GetCurrentResult();

            outputBerLog();

            if (m_SyncLoss == "Occur" || m_ClockLoss == "Occur" || m_TotalError == "Occur")
            {
                if (m_currentdirection == diretion.DOWN)
                {
                    // The downward edge is kept in a parameter and read back once the upward edge
                    // is found.
                    Framework.Models.GetParamNum("AdjustPAM_SearchResult", "EDDownwardErrorPoint").SetValue((double)m_EdDelay);

                    // Resetting to the start makes the upward walk begin at start + step, not at
                    // the downward error point.
                    m_EdDelay = m_StartEdDelay;

                    m_currentdirection = diretion.UP;
                    Framework.Meas.StartSettlingTimer(1);
                }
                else
                {
                    Framework.Models.GetParamNum("AdjustPAM_SearchResult", "UpwardErrorPoint").SetValue((double)m_EdDelay);

                    int edd = (int)Framework.Models.GetParamNum("AdjustPAM_SearchResult", "EDDownwardErrorPoint").GetValue();
                    int edu = (int)Framework.Models.GetParamNum("AdjustPAM_SearchResult", "UpwardErrorPoint").GetValue();

                    // Midpoint of the two edges, rounded by the MsbOptinumDelay parameter for
                    // either bit. Both edges are the start plus or minus multiples of 20, so the
                    // integer division is exact: edges 40 and 200 give 40 + 160 / 2 = 120.
                    int opt = (int)Framework.Models.GetParamNum("AdjustPAM_SearchResult", "MsbOptinumDelay").RoundTo((double)(edd + (edu - edd) / 2));

                    SetErrorPointResult(opt);
                    SetTargetEdDelay(opt);
                    FinishSequence(true);
                }
            }
            else
            {
                Framework.Meas.StartSettlingTimer(1);
            }
        }

        /// <summary>
        /// Moves the current delay by 1000 toward zero when it lies beyond ±500: -700 becomes 300
        /// and 800 becomes -200. If the reply does not parse, TryParse leaves 0 and nothing is
        /// sent.
        /// </summary>
        private void CheckTargetEdDelayCondition()
        {
            Framework.Param.ParamBase.ModType modType = GetCurrentModType();
            int result;
            int.TryParse(Query(":INPut:CLOCk:DELay? UI", modType, 30000u), out result);
            if (result < -500)
            {
                Send(":INPut:CLOCk:DELay " + (result + 1000).ToString() + ",UI", modType, 30000u);
            }
            else if (result > 500)
            {
                Send(":INPut:CLOCk:DELay " + (result - 1000).ToString() + ",UI", modType, 30000u);
            }
        }

        /// <summary>
        /// Returns 0 when the reply does not parse as an integer.
        /// </summary>
        private int GetTargetEdDelay()
        {
            Framework.Param.ParamBase.ModType modType = GetCurrentModType();
            int result;
            int.TryParse(Query(":INPut:CLOCk:DELay? UI", modType, 30000u), out result);
            return result;
        }

        private void SetTargetEdDelay(int val)
        {
            Framework.Param.ParamBase.ModType modType = GetCurrentModType();
            Send(":INPut:CLOCk:DELay " + val.ToString() + ",UI", modType, 30000u);
        }

        protected override void StartBerMeasurement()
        {
            Send(":SENS:MEAS:STOP", Framework.Param.ParamBase.ModType.ONE, 30000u);
            Send(":SENS:MEAS:EAL:MODE UNT", Framework.Param.ParamBase.ModType.ONE, 30000u);
            Send(":SENS:MEAS:STAR", Framework.Param.ParamBase.ModType.ONE, 30000u);
        }

        /// <summary>
        /// Stores the value under the optimum-delay parameter for the bit this instance was built
        /// with; any other bit value throws NotSupportedException.
        /// </summary>
        private void SetErrorPointResult(int val)
        {
            GetCurrentModType();
            if (m_SB == SubAdjustBase.SignificantBit.MSB)
            {
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "MsbOptinumDelay").SetValue((double)val);
                return;
            }
            if (m_SB == SubAdjustBase.SignificantBit.LSB)
            {
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "LsbOptinumDelay").SetValue((double)val);
                return;
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every failure path uses FinishSequence(false), including the bound check and a loss at
        /// the start delay.
        /// </summary>
        protected override void FinishSequence(bool bl)
        {
            if(bl)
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
        #region Log Functions
        /// <summary>
        /// Only when logging is on, this starts the stopwatch and creates the EdDelaySearch element
        /// with the BERData child that outputBerLog appends to.
        /// </summary>
        private void initializeLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                sw = new Stopwatch();
                sw.Start();
                subSequenceContentsNode = myXmlDocument.CreateElement("EdDelaySearch");
                subSequenceLogNode.AppendChild(subSequenceContentsNode);

                BERDataNode = myXmlDocument.CreateElement("BERData");
                subSequenceContentsNode.AppendChild(BERDataNode);
             
            }

        }

        /// <summary>
        /// One Data entry per GaitingTimer call, holding the stored optimum-delay parameter for the
        /// selected bit rather than m_EdDelay, plus the current error rate.
        /// </summary>
        private void outputBerLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                XmlElement dataNode = myXmlDocument.CreateElement("Data");
                BERDataNode.AppendChild(dataNode);

                if (m_SB == SubAdjustBase.SignificantBit.MSB)
                {
                    XmlElement dataMsb = myXmlDocument.CreateElement("MsbOptinumDelay");
                    dataMsb.InnerText = Framework.Models.GetParamNum("AdjustPAM_SearchResult", "MsbOptinumDelay").GetValue().ToString();
                    dataNode.AppendChild(dataMsb);
                }
                else if (m_SB == SubAdjustBase.SignificantBit.LSB)
                {
                    XmlElement dataLsb = myXmlDocument.CreateElement("LsbOptinumDelay");
                    dataLsb.InnerText = Framework.Models.GetParamNum("AdjustPAM_SearchResult", "LsbOptinumDelay").GetValue().ToString();
                    dataNode.AppendChild(dataLsb);
                }
                XmlElement BER = myXmlDocument.CreateElement("BER");
                BER.InnerText = m_CurrentErrRate.ToString();
                dataNode.AppendChild(BER);
            }
        }	

        /// <summary>
        /// Closes the log with elapsed time and the stored optimum delay; it relies on sw and
        /// subSequenceContentsNode created by initializeLog.
        /// </summary>
        private void terminateLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                sw.Stop();
                XmlElement EndCondition = myXmlDocument.CreateElement("EndCondition");
                subSequenceContentsNode.AppendChild(EndCondition);
                XmlElement ElapsedTime = myXmlDocument.CreateElement("ElapsedTime");
                ElapsedTime.InnerText = sw.Elapsed.ToString();
                EndCondition.AppendChild(ElapsedTime);

                if (m_SB == SubAdjustBase.SignificantBit.MSB)
                {
                    XmlElement OptinumDelay = myXmlDocument.CreateElement("MsbOptinumDelay");
                    OptinumDelay.InnerText = Framework.Models.GetParamNum("AdjustPAM_SearchResult", "MsbOptinumDelay").GetValue().ToString();
                    EndCondition.AppendChild(OptinumDelay);
                }
                else if (m_SB == SubAdjustBase.SignificantBit.LSB)
                {
                    XmlElement OptinumDelay = myXmlDocument.CreateElement("LsbOptinumDelay");
                    OptinumDelay.InnerText = Framework.Models.GetParamNum("AdjustPAM_SearchResult", "LsbOptinumDelay").GetValue().ToString();
                    EndCondition.AppendChild(OptinumDelay);
                }
            }

        } 
        #endregion
    }
}

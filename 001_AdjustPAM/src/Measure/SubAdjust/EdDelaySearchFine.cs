/*
 * Fine search of the input clock delay in steps of 10. It stops at the first delay where sync
 * loss, clock loss and total error all read "Not Occur"; otherwise it sets the delay recorded in
 * EdDelaySearchResultList that GetMinBerPoint returns. IntitialSetting shifts and reads the start
 * delay, clears that shared list and starts the measurement. WaitingTimer steps and applies the
 * delay, and GaitingTimer judges each result. A failing point is recorded and WaitingTimer is
 * called again. A loss, or a rate over 1E-06 under a Greater comparison, turns the walk from DOWN
 * to UP, or ends it when already going UP. SettlingTimer takes no part.
 */
using AdjustPAM.Model.Param;
using AdjustPAM.Model.Param;
using Framework;
using System;
using System.Diagnostics;
using System.Xml;

namespace AdjustPAM.Measure.SubAdjust
{
    public class EdDelaySearchFine : SubAdjustBase
    {
        private enum diretion
        {
            DOWN,
            UP
        }

        /// <summary>
        /// Exclusive limits: a stepped delay at or beyond ±1000 restores the start delay and fails.
        /// From a start of 500 the last upward value set is 990.
        /// </summary>
        private int DOWNWARD_REGION = -1000;

        private int UPWARD_REGION = 1000;

        private EdDelaySearchFine.diretion m_currentdirection;

        private int m_StartEdDelay;

        private int m_EdDelay;

        /// <summary>
        /// Delay change per WaitingTimer call; the first point judged is start - 10, so the start
        /// delay itself is never judged.
        /// </summary>
        private int m_step;

        /// <summary>
        /// Set by IntitialSetting so WaitingTimer takes one reading before its first step.
        /// </summary>
        private bool _firstMeasrement;

        /// <summary>
        /// Delay and error-rate pairs of every point that was not error-free, from which
        /// GetMinBerPoint picks the final delay.
        /// </summary>
        private ParamBerList m_paramBerList;

        public EdDelaySearchFine(SubAdjustBase.SignificantBit sb, SubAdjustBase.EyeSelect es, StateBase parent)

            : base(sb, es, parent)
        {
            this.m_StartEdDelay = 0;
            this.m_EdDelay = 0;
            this.m_step = 10;
            this.m_currentdirection = EdDelaySearchFine.diretion.DOWN;
        }

        /// <summary>
        /// Setup runs before the first timer so m_StartEdDelay and the cleared list are ready when
        /// WaitingTimer steps.
        /// </summary>
        protected override void OnStart()
        {
            this.IntitialSetting();
            this.initializeLog();
            Framework.Meas.StartWaitingTimer(100);
        }

        protected override void OnStop()
        {
            Framework.Meas.StopTimers();
        }

        /// <summary>
        /// Every step, the first included, happens here, so GaitingTimer restarts WaitingTimer
        /// rather than SettlingTimer. Reaching a bound in either direction fails the search even
        /// when points have been recorded.
        /// </summary>
        public override void WaitingTimer()
        {
            if (this._firstMeasrement)
            {
                this.GetCurrentResult();
                this._firstMeasrement = false;
            }
            if (this.m_currentdirection == EdDelaySearchFine.diretion.DOWN)
            {
                this.m_EdDelay -= this.m_step;
            }
            else
            {
                this.m_EdDelay += this.m_step;
            }
            if (this.m_EdDelay <= this.DOWNWARD_REGION || this.m_EdDelay >= this.UPWARD_REGION)
            {
                this.SetTargetEdDelay(this.m_StartEdDelay);
                this.FinishSequence(false);
            }
            else
            {
                this.SetTargetEdDelay(this.m_EdDelay);
                int targetEdDelay = this.GetTargetEdDelay();
                Framework.Meas.StartGaitingTimer(200);
            }
        }

        /// <summary>
        /// Stepping is done in WaitingTimer, and nothing in this search starts the settling timer.
        /// </summary>
        public override void SettlingTimer()
        {
        }

        public override void GaitingTimer()
        {
            this.GetCurrentResult();
            this.outputBerLog();
            // Only the exact text "Not Occur" in all three counts as error-free. The search then
            // ends with the current delay left applied, and FindErrorFreeInEdDelaySearch is set to
            // "1" only on this path.
            if (this.m_SyncLoss == "Not Occur" && this.m_ClockLoss == "Not Occur" && this.m_TotalError == "Not Occur")
            {
                Models.GetParamEnum("AdjustPAM_SearchResult", "FindErrorFreeInEdDelaySearch").SetText("1");

                this.FinishSequence(true);
            }
            else
            {
                // Every point that is not error-free is recorded, including the one that turns the
                // direction or ends the search.
                this.m_paramBerList.SetBER(this.m_EdDelay, this.m_CurrentErrRate);
                if (this.m_currentdirection == EdDelaySearchFine.diretion.DOWN)
                {
                    // A loss, or a Greater comparison with a rate above 1E-06, ends the downward
                    // walk. The upward walk restarts from the start delay, so its first point is
                    // start + 10.
                    if (this.m_SyncLoss == "Occur" || this.m_ClockLoss == "Occur" || (this.m_Comparison == Comparisons.Greater && (double)this.m_CurrentErrRate > 1E-06))
                    {
                        this.m_currentdirection = EdDelaySearchFine.diretion.UP;
                        this.m_EdDelay = this.m_StartEdDelay;
                        Framework.Meas.StartWaitingTimer(1);
                    }
                    else
                    {
                        Framework.Meas.StartWaitingTimer(1);
                    }
                }
                else if (this.m_SyncLoss == "Occur" || this.m_ClockLoss == "Occur" || (this.m_Comparison == Comparisons.Greater && (double)this.m_CurrentErrRate > 1E-06))
                {
                    // Example: start 0; -10 and -20 are recorded downward, -20 turning the walk;
                    // then 10, 20 and 30 are recorded upward, 30 ending it. The value
                    // GetMinBerPoint returns from these five is cast to int, stored and applied.
                    int num = (int)this.m_paramBerList.GetMinBerPoint();
                    this.SetErrorPointResult(num);
                    this.SetTargetEdDelay(num);
                    this.FinishSequence(true);
                }
                else
                {
                    Framework.Meas.StartWaitingTimer(1);
                }
            }
        }

        /// <summary>
        /// Same shift as the coarse search: a delay of -600 becomes 400 and 700 becomes -300; an
        /// unparsed reply leaves 0 and sends nothing.
        /// </summary>
        private void CheckTargetEdDelayCondition()
        {
            Framework.Param.ParamBase.ModType modType = this.GetCurrentModType();
            int result;
            int.TryParse(base.Query(":INPut:CLOCk:DELay? UI", modType, 30000u), out result);
            if (result < -500)
            {
                base.Send(":INPut:CLOCk:DELay " + (result + 1000).ToString() + ",UI", modType, 30000u);
            }
            else if (result > 500)
            {
                base.Send(":INPut:CLOCk:DELay " + (result - 1000).ToString() + ",UI", modType, 30000u);
            }
        }

        /// <summary>
        /// Order matters: the delay is shifted before it is read as m_StartEdDelay, the shared list
        /// is emptied so points of an earlier run do not reach GetMinBerPoint, and _firstMeasrement
        /// is re-armed.
        /// </summary>
        protected override void IntitialSetting()
        {
            this.CheckTargetEdDelayCondition();
            this.m_StartEdDelay = this.GetTargetEdDelay();
            this.m_EdDelay = this.m_StartEdDelay;
            // A parameter of another type here throws InvalidCastException.
            this.m_paramBerList = (ParamBerList)Models.GetParamList("AdjustPAM_SearchResult", "EdDelaySearchResultList");
            this.m_paramBerList.Clear();
            this._firstMeasrement = true;
            this.StartBerMeasurement();
        }

        /// <summary>
        /// Returns 0 when the reply does not parse as an integer.
        /// </summary>
        private int GetTargetEdDelay()
        {
            Framework.Param.ParamBase.ModType modType = this.GetCurrentModType();
            int result;
            int.TryParse(base.Query(":INPut:CLOCk:DELay? UI", modType, 30000u), out result);
            return result;
        }

        private void SetTargetEdDelay(int val)
        {
            Framework.Param.ParamBase.ModType modType = this.GetCurrentModType();
            base.Send(":INPut:CLOCk:DELay " + val.ToString() + ",UI", modType, 30000u);
        }

        /// <summary>
        /// Same stop, mode and start sequence as the coarse search, with three display settings
        /// sent between stop and start.
        /// </summary>
        protected override void StartBerMeasurement()
        {
            base.Send(":SENS:MEAS:STOP", Framework.Param.ParamBase.ModType.ONE, 30000u);
            base.Send(":SENS:MEAS:EAL:MODE UNT", Framework.Param.ParamBase.ModType.ONE, 30000u);
            base.Send(":DISPlay:RESult:EALarm:MODE ON", Framework.Param.ParamBase.ModType.ONE, 30000u);
            base.Send(":DISPlay:RESult:EALarm:CALCuration IMMediate", Framework.Param.ParamBase.ModType.ONE, 30000u);
            base.Send(":DISPlay:RESult:EALarm:INTerval I100", Framework.Param.ParamBase.ModType.ONE, 30000u);
            base.Send(":SENS:MEAS:STAR", Framework.Param.ParamBase.ModType.ONE, 30000u);
        }

        /// <summary>
        /// MSB stores to MsbOptinumDelay, LSB to LsbOptinumDelay, and any other bit value throws
        /// NotSupportedException.
        /// </summary>
        private void SetErrorPointResult(int val)
        {
            Framework.Param.ParamBase.ModType currentModType = this.GetCurrentModType();
            if (this.m_SB == SubAdjustBase.SignificantBit.MSB)
            {
                Models.GetParamNum("AdjustPAM_SearchResult", "MsbOptinumDelay").SetValue((double)val);
                return;
            }
            if (this.m_SB != SubAdjustBase.SignificantBit.LSB)
            {
                throw new NotSupportedException();
            }
            Models.GetParamNum("AdjustPAM_SearchResult", "LsbOptinumDelay").SetValue((double)val);
        }

        /// <summary>
        /// Used with false for both bound failures and with true for the error-free and
        /// minimum-rate endings.
        /// </summary>
        protected override void FinishSequence(bool bl)
        {
            if (bl)
            {
                this.OnStop();
                base.SetCompleted();
            }
            else
            {
                this.OnStop();
                base.SetFailed();
            }
        }

        /// <summary>
        /// Uses the same element name as the coarse search, EdDelaySearch, so the log does not tell
        /// the two apart by name.
        /// </summary>
        private void initializeLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                this.sw = new Stopwatch();
                this.sw.Start();
                this.subSequenceContentsNode = this.myXmlDocument.CreateElement("EdDelaySearch");
                this.subSequenceLogNode.AppendChild(this.subSequenceContentsNode);
                this.BERDataNode = this.myXmlDocument.CreateElement("BERData");
                this.subSequenceContentsNode.AppendChild(this.BERDataNode);
            }
        }
        /// <summary>
        /// One Data entry per GaitingTimer call, holding the stored optimum delay for the selected
        /// bit rather than m_EdDelay, plus the current rate.
        /// </summary>
        private void outputBerLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                System.Xml.XmlElement dataNode = this.myXmlDocument.CreateElement("Data");
                this.BERDataNode.AppendChild(dataNode);

                if (this.m_SB == SubAdjustBase.SignificantBit.MSB)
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
                System.Xml.XmlElement BER = this.myXmlDocument.CreateElement("BER");
                BER.InnerText = this.m_CurrentErrRate.ToString();
                dataNode.AppendChild(BER);
            }
        }
        /// <summary>
        /// Closes the log with elapsed time and the stored optimum delay; it relies on sw and
        /// subSequenceContentsNode from initializeLog.
        /// </summary>
        private void terminateLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                this.sw.Stop();
                XmlElement EndCondition = this.myXmlDocument.CreateElement("EndCondition");
                this.subSequenceContentsNode.AppendChild(EndCondition);
                XmlElement ElapsedTime = this.myXmlDocument.CreateElement("ElapsedTime");
                ElapsedTime.InnerText = this.sw.Elapsed.ToString();
                EndCondition.AppendChild(ElapsedTime);

                if (this.m_SB == SubAdjustBase.SignificantBit.MSB)
                {
                    XmlElement OptinumDelay = this.myXmlDocument.CreateElement("MsbOptinumDelay");
                    OptinumDelay.InnerText = Framework.Models.GetParamNum("AdjustPAM_SearchResult", "MsbOptinumDelay").GetValue().ToString();
                    EndCondition.AppendChild(OptinumDelay);
                }
                else if (this.m_SB == SubAdjustBase.SignificantBit.LSB)
                {
                    XmlElement OptinumDelay = this.myXmlDocument.CreateElement("LsbOptinumDelay");
                    OptinumDelay.InnerText = Framework.Models.GetParamNum("AdjustPAM_SearchResult", "LsbOptinumDelay").GetValue().ToString();
                    EndCondition.AppendChild(OptinumDelay);
                }
            } 
        }
    }
}

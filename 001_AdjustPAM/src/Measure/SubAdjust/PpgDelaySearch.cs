/*
 * Searches the delay (GlobalSkew) of the pattern generator paired with the G0376A detector for the
 * point in the middle of its error-free region, and writes that delay back. OnStart picks the
 * parameter group from PairPpg, remembers the current delay as the start, starts an untimed BER
 * measurement and arms the waiting timer. From then on timers drive the search: SettlingTimer
 * moves the delay by one step, GaitingTimer measures and records the BER there, and m_currentmode
 * decides the next move. If the first reading shows sync or clock loss, a coarse upward search in
 * steps of 100 first looks for sync. Steps of 20 then go upward to sync loss, back to the start,
 * and downward to sync loss, after which analyzeResult picks the optimum. Reaching the ±1000
 * window edge or a clock loss fails the run and restores the start delay.
 */
using System;
using System.Collections.Generic;
using ElleVan;
#region PpgDelaySearch
/// <summary>
/// PpgDelaySearchクラス
/// </summary>
namespace AdjustPAM.Measure.SubAdjust
{
    public class PpgDelaySearch : SubAdjustBase
    {
        private const double MaxBERRange = 0.0001;
        private const double MinBERRange = 0.00000001;

        /// <summary>
        /// m_currentmode selects what SettlingTimer and GaitingTimer do. m_StartPpgDelay is the
        /// delay restored on failure and the point from which the downward search starts.
        /// </summary>
        private mode m_currentmode;
        private int m_CurrentPpgDelay;
        private int m_StartPpgDelay;
        /// <summary>
        /// Fine step for the sync-loss searches and coarse step for finding a measurable point,
        /// both in delay units and set in the constructor.
        /// </summary>
        private int m_step;
        private int m_coarseStep;

        /// <summary>
        /// PPGキー
        /// </summary>
        private string m_ppgKey = "";

        /// <summary>
        /// サーチ終了位置（段階動作の上方向最大値用）
        /// </summary>
        private int TOP_SYNCLOSS_UPWARD_MAX = 1000;

        /// <summary>
        /// サーチ終了位置（段階動作の下方向最大値用）
        /// </summary>
        private int TOP_SYNCLOSS_DOWNWARD_MAX = -1000;


        /// <summary>
        /// Delay-to-BER pairs collected during the search; recording the same delay again
        /// overwrites its BER. Cleared at each OnStart.
        /// </summary>
        private Model.Param.ParamBerList m_paramBerListAll = (Model.Param.ParamBerList)Framework.Models.GetParamList("AdjustPAM_SearchResult", "PPGDelayAll");

        private Model.Param.ParamApproximationList m_paramApproximationListLeft = new Model.Param.ParamApproximationList("PPGDelayLeftSideApx");

        private Model.Param.ParamApproximationList m_paramApproximationListRight = new Model.Param.ParamApproximationList("PPGDelayRightSideApx");


        /// <summary>
        /// First and last delays with zero BER in ascending delay order, filled by
        /// distributeBothSideBERList and averaged by analyzeResult.
        /// </summary>
        private decimal leftErrorFreePoint;

        private decimal rightErrorFreePoint;

        /// <summary>
        /// Points strictly below and strictly above the bottom delay, passed to the left and right
        /// approximation lists.
        /// </summary>
        private System.Collections.Generic.Dictionary<decimal, decimal> m_LeftBERItemDictionary = new System.Collections.Generic.Dictionary<decimal, decimal>();

        private System.Collections.Generic.Dictionary<decimal, decimal> m_RightBERItemDictionary = new System.Collections.Generic.Dictionary<decimal, decimal>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent"></param>
        public PpgDelaySearch(Framework.StateBase parent)
            : base(SignificantBit.MSB, EyeSelect.Middle, parent)
        {

            m_currentmode = mode.NONE;
            m_SB = SignificantBit.MSB;
            m_EyeSelect = EyeSelect.Middle;
            // With a coarse step of 100 the ±1000 window edge is reached in at most 10 moves; a
            // fine step of 20 needs at most 50.
            m_step = 20;
            m_coarseStep = 100;
        }

        /// <summary>
        /// OnStart
        /// </summary>
        protected override void OnStart()
        {
            // PairPpg text 0 to 3 picks the parameter group suffix, so group 0 uses AdjustPAM_Skew
            // and group 1 uses AdjustPAM_SkewPPG2. Any other text keeps the key from its previous
            // assignment, which is empty on first use.
            switch(Framework.Models.GetParamEnum("AdjustPAM_G0376A", "PairPpg").ToString())
            {
                case "0":
                    m_ppgKey = "";
                    break;
                case "1":
                    m_ppgKey = "PPG2";
                    break;

                case "2":
                    m_ppgKey = "PPG3";
                    break;

                case "3":
                    m_ppgKey = "PPG4";
                    break;

                default:
                    break;

            }

            initializeLog();

            // Clearing before the start delay is read keeps points from an earlier run out of the
            // analysis.
            m_paramBerListAll.Clear();

            m_StartPpgDelay = (int)Framework.Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").GetValue();

            m_CurrentPpgDelay = m_StartPpgDelay;

            // The measurement runs continuously from here, and the handlers below only read its
            // current result.
            StartBerMeasurementUntime();


            // Search window around the start delay; for example, a start of 250 gives limits of
            // 1250 and −750.
            TOP_SYNCLOSS_UPWARD_MAX = m_StartPpgDelay + 1000;
            TOP_SYNCLOSS_DOWNWARD_MAX = m_StartPpgDelay - 1000;


            // Waits before taking the first reading at the unchanged start delay.
            Framework.Meas.StartWaitingTimer(200);

        }


        /// <summary>
        /// OnStop
        /// </summary>
        protected override void OnStop()
        {
            Framework.Meas.StopTimers();
        }

        /// <summary>
        /// WaitingTimer
        /// </summary>
        public override void WaitingTimer()
        {
            GetCurrentResult();

            outputBerLog();


            // The first reading decides the search. Any sync or clock loss at the start delay
            // means there is no usable BER there yet, so the coarse upward search runs; otherwise
            // the fine upward search begins. The start point is only logged and is not added to
            // the BER list.
            if ((m_SyncLoss == "Occur") || (m_ClockLoss == "Occur"))
            {
                m_currentmode = mode.SEARCH_BER_MEASURABLE;
            }
            else
            {
                m_currentmode = mode.SEARCH_SYNCLOSS_UPWARD;
            }

            Framework.Meas.StartSettlingTimer(100);


        }

        /// <summary>
        /// SettlingTimer
        /// </summary>
        public override void SettlingTimer()
        {
            // Each case checks the window limit before stepping, then writes the new delay and
            // arms the gaiting timer to measure after the change. Trace for a start of 250 going
            // upward: 270, 290 and so on up to 1250 are measured, and the next call sees 1250 >=
            // 1250 and fails.
            switch (m_currentmode)
            {
                case mode.SEARCH_BER_MEASURABLE:
                    if (m_CurrentPpgDelay >= TOP_SYNCLOSS_UPWARD_MAX)
                    {
                        FinishSequence(false);
                        return;
                    }

                    m_CurrentPpgDelay += m_coarseStep;

                    Framework.Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").SetValue(m_CurrentPpgDelay);

                    Framework.Meas.StartGaitingTimer(200);
                    break;


                case mode.SEARCH_SYNCLOSS_UPWARD:

                    if (m_CurrentPpgDelay >= TOP_SYNCLOSS_UPWARD_MAX)
                    {
                        FinishSequence(false);
                        return;
                    }

                    m_CurrentPpgDelay += m_step;

                    Framework.Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").SetValue(m_CurrentPpgDelay);

                    Framework.Meas.StartGaitingTimer(200);

                    break;

                case mode.SEARCH_SYNCLOSS_DOWNWARD:

                    if (m_CurrentPpgDelay <= TOP_SYNCLOSS_DOWNWARD_MAX)
                    {
                        FinishSequence(false);
                        return;
                    }

                    m_CurrentPpgDelay -= m_step;

                    Framework.Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").SetValue(m_CurrentPpgDelay);

                    Framework.Meas.StartGaitingTimer(200);

                    break;


                // FINISH and NONE do nothing, so a settling callback after completion sends no
                // further delay changes.
                case mode.FINISH:
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// GaitingTimer
        /// </summary>
        public override void GaitingTimer()
        {
            GetCurrentResult();
            outputBerLog();

            // Every measured point is recorded, including sync-loss points, before the loss checks
            // below.
            m_paramBerListAll.SetBER(m_CurrentPpgDelay, m_CurrentErrRate);

            // Clock loss ends the search at once in any mode. The dialog is shown only for local
            // operation, while m_FailedDialogDisplayed is set either way.
            if (m_ClockLoss == "Occur")
            {
                // Clock loss
                string message = "Clock loss occurred. PAM4 Auto Search cannnot continue.";

                if (!Framework.ScpiPackBase.IsRemote())
                {
                    Framework.Conts.ShowMessageBox(message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                }

                m_FailedDialogDisplayed = true;

                FinishSequence(false);
                return;
            }

            if (m_SyncLoss == "Occur")
            {

                // During the coarse search a sync loss only means that stepping upward continues.
                if (m_currentmode == mode.SEARCH_BER_MEASURABLE)
                {

                    Framework.Meas.StartSettlingTimer(1);
                }
                else if( m_currentmode == mode.SEARCH_SYNCLOSS_UPWARD)
                {
                    // Upward edge found: the delay returns to the start, and the downward search
                    // begins after a settling wait of 1000 instead of 1.
                    Framework.Models.GetParamNum("AdjustPAM_SearchResult", "PPGUpwardSyncLossPoint").SetValue(m_CurrentPpgDelay);

                    Framework.Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").SetValue(m_StartPpgDelay);

                    m_CurrentPpgDelay = m_StartPpgDelay;

                    m_currentmode = mode.SEARCH_SYNCLOSS_DOWNWARD;

                    Framework.Meas.StartSettlingTimer(1000);
                }
                else if (m_currentmode == mode.SEARCH_SYNCLOSS_DOWNWARD)
                {
                    // Downward edge found: both edges are stored, the optimum from analyzeResult
                    // becomes both GlobalSkew and OptinumPPGDelay, and the sequence completes.
                    Framework.Models.GetParamNum("AdjustPAM_SearchResult", "PPGDownwardSyncLossPoint").SetValue(m_CurrentPpgDelay);

                    double val = analyzeResult();

                    Framework.Models.GetParamNum("AdjustPAM_SearchResult", "OptinumPPGDelay").SetValue(val);
                    Framework.Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").SetValue(val);

                    m_currentmode = mode.FINISH;

                    FinishSequence(true);

                }
            }
            else
            {

                // The first sync-free coarse point becomes the new start, recentres the window and
                // switches to the fine upward search from that delay; for example, sync found at
                // 450 moves the window to −550 through 1450.
                if (m_currentmode == mode.SEARCH_BER_MEASURABLE)
                {
                    m_StartPpgDelay = m_CurrentPpgDelay;

                    TOP_SYNCLOSS_UPWARD_MAX = m_CurrentPpgDelay + 1000;
                    TOP_SYNCLOSS_DOWNWARD_MAX = m_CurrentPpgDelay - 1000;

                    m_currentmode = mode.SEARCH_SYNCLOSS_UPWARD;



                }

                // Without sync loss, the current search continues in the same direction.
                Framework.Meas.StartSettlingTimer(1);
            }

        }

        /// <summary>
        /// StartBerMeasurementUntime
        /// </summary>
        private void StartBerMeasurementUntime()
        {
            // On the detector, stops any running measurement, switches to untimed mode with
            // immediate error alarm results at the given interval, then starts the measurement
            // again.
            Send(":SENS:MEAS:STOP", Framework.Param.ParamBase.ModType.G0376A, 30000);

            Send(":SENS:MEAS:EAL:MODE UNT", Framework.Param.ParamBase.ModType.G0376A, 30000);//Unconditional measurement
            Send(":DISPlay:RESult:EALarm:MODE ON", Framework.Param.ParamBase.ModType.G0376A, 30000);//EA result display ON
            Send(":DISPlay:RESult:EALarm:CALCuration IMMediate", Framework.Param.ParamBase.ModType.G0376A, 30000);//EA result calculation immediate
            Send(":DISPlay:RESult:EALarm:INTerval I100", Framework.Param.ParamBase.ModType.G0376A, 30000);//interval 0.1sec

            Send(":SENS:MEAS:STAR", Framework.Param.ParamBase.ModType.G0376A, 30000);
        }

        private void SetErrorPointResult(int val)
        {
            GetCurrentModType();
            if (m_SB == SignificantBit.MSB)
            {
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "MsbOptinumDelay").SetValue(val);
            }
            else if (m_SB == SignificantBit.LSB)
            {
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "LsbOptinumDelay").SetValue(val);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// FinishSequence
        /// </summary>
        protected override void FinishSequence(bool bl)
        {
            // The log is closed before the delay is restored, so on failure the logged final delay
            // is the last one tried. On success GlobalSkew already holds the optimum. On failure
            // it returns to m_StartPpgDelay, which is the first sync-free coarse point if the
            // coarse search found one.
            terminateLog();

            if (bl)
            {

                OnStop();
                SetCompleted();
            }
            else
            {
                Framework.Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").SetValue(m_StartPpgDelay);
                OnStop();
                SetFailed();
            }

        }

        /// <summary>
        /// Chooses the final delay from the recorded BER list.
        /// </summary>
        private double analyzeResult()
        {
            double retVal = 0;

            m_paramBerListAll.GetBERList();

            // With at least one zero-BER point, every branch below ends with the midpoint of the
            // first and last zero-BER delays found by distributeBothSideBERList; without one, the
            // delay with the lowest BER is used.
            if (isExistErrorFree())
            {
                distributeBothSideBERList();

                m_paramApproximationListLeft.SetEstimateList(m_LeftBERItemDictionary);
                m_paramApproximationListRight.SetEstimateList(m_RightBERItemDictionary);

                if (m_paramApproximationListLeft.CalcurationSlope() && m_paramApproximationListRight.CalcurationSlope())
                {

                    double leftSideb, leftSidea;
                    m_paramApproximationListLeft.GetApproximationStraightLine(out leftSideb, out leftSidea);

                    double RightSideb, RightSidea;
                    m_paramApproximationListRight.GetApproximationStraightLine(out RightSideb, out RightSidea);

                    retVal = (leftSideb - RightSideb) / (RightSidea - leftSidea);

                    double errLine1 = Math.Abs(leftSideb / leftSidea - RightSideb / RightSidea);
                    double errLine2 = Math.Abs(leftSidea * retVal + leftSideb);

                    if (errLine2 / errLine1 <= 5)
                    {
                        retVal = ((double)leftErrorFreePoint + (double)rightErrorFreePoint) / 2;
                    }
                    else
                    {
                        retVal = ((double)leftErrorFreePoint + (double)rightErrorFreePoint) / 2;

                    }

                }
                else
                {
                    retVal = ((double)leftErrorFreePoint + (double)rightErrorFreePoint) / 2;
                }



            }
            else
            {
                // No zero-BER point was recorded, so getBottomKey's lowest-BER delay is returned.
                retVal = (double)getBottomKey();
            }

            return retVal;
        }

        /// <summary>
        /// Walks the points in ascending delay order, recording the first and last zero-BER delays
        /// and splitting the points around getBottomKey; a point equal to the bottom key goes to
        /// neither side. Example: zero BER at 200, 220 and 300 gives left 200, right 300 and bottom
        /// 250.
        /// </summary>
        private void distributeBothSideBERList()
        {

            decimal dLeftSum = new decimal(0);
            decimal dRightSum = new decimal(0);


            decimal dLeftCount = new decimal(0);
            decimal dRightCount = new decimal(0);

            decimal bottomKey = getBottomKey();


            bool isErrorFree = false;

            m_LeftBERItemDictionary.Clear();
            m_RightBERItemDictionary.Clear();



            System.Collections.Generic.SortedDictionary<decimal, decimal> source_dictionary =
                new System.Collections.Generic.SortedDictionary<decimal, decimal>(m_paramBerListAll.GetBERList());

            foreach (KeyValuePair<decimal, decimal> item in source_dictionary)
            {
                if (item.Value <= 0)
                {
                    if (isErrorFree == false)
                    {
                        leftErrorFreePoint = item.Key;
                        isErrorFree = true;
                    }

                    rightErrorFreePoint = item.Key;
                }

                if (bottomKey > item.Key)
                {
                    m_LeftBERItemDictionary.Add(item.Key, item.Value);
                    dLeftSum += item.Key;
                    dLeftCount++;
                }
                else if (bottomKey < item.Key)
                {
                    m_RightBERItemDictionary.Add(item.Key, item.Value);
                    dRightSum += item.Key;
                    dRightCount++;
                }
            }


        }

        /// <summary>
        /// True when any recorded BER is zero or below; an empty list gives false.
        /// </summary>
        public bool isExistErrorFree()
        {
            bool retVal = false;

            foreach (KeyValuePair<decimal, decimal> item in m_paramBerListAll.GetBERList())
            {
                if (item.Value <= 0)
                {
                    retVal = true;
                }
            }


            return retVal;

        }



        /// <summary>
        /// With zero-BER points, returns the midpoint of the smallest and largest such delays,
        /// whether or not they are contiguous; for example, 200 and 300 give 250. Otherwise returns
        /// the delay whose BER is lowest and below 1, keeping the first one found in enumeration
        /// order among equal BERs, or 0 if no BER is below 1 or the list is empty.
        /// </summary>
        public decimal getBottomKey()
        {
            decimal retVal = new decimal(0);

            System.Collections.Generic.SortedDictionary<decimal, decimal> source_dictionary = new System.Collections.Generic.SortedDictionary<decimal, decimal>(m_paramBerListAll.GetBERList());
            if (isExistErrorFree())
            {
                bool bottomFindFirstFlg = false;
                decimal maxValue = new decimal(0);
                decimal minValue = new decimal(0);


                foreach (KeyValuePair<decimal, decimal> item in source_dictionary)
                {
                    if (item.Value <= 0)
                    {
                        if (bottomFindFirstFlg == false)
                        {
                            minValue = item.Key;
                            bottomFindFirstFlg = true;
                        }

                        maxValue = item.Key;
                    }
                }

                retVal = (maxValue + minValue) / 2;

            }
            else
            {
                decimal minKey = new decimal(0);
                decimal minValue = new decimal(1);


                foreach (KeyValuePair<decimal, decimal> item in m_paramBerListAll.GetBERList())
                {
                    if (minValue > item.Value)
                    {

                        minValue = item.Value;
                        minKey = item.Key;

                    }

                }

                retVal = minKey;
            }

            return retVal;
        }


        #region ログ記録用サブルーチン

        /// <summary>
        /// サブルーチンの処理時間記録用
        /// </summary>
        private void initializeLog()
        {
            // sw and the XML nodes are created only here and only when logging is on. outputBerLog
            // and terminateLog use them under the same check, so logging is expected to stay in
            // the same state for the whole run.
            if (Framework.Models.Log.IsLoggingOn())
            {
                sw = new System.Diagnostics.Stopwatch();
                sw.Start();

                subSequenceContentsNode = myXmlDocument.CreateElement("PPGDelaySearch");
                subSequenceLogNode.AppendChild(subSequenceContentsNode);

                BERDataNode = myXmlDocument.CreateElement("BERData");
                subSequenceContentsNode.AppendChild(BERDataNode);
            }
        }

        /// <summary>
        ///  進捗状況をログに記録するサブルーチン
        /// </summary>
        private void outputBerLog()
        {
            if (Framework.Models.Log.IsLoggingOn())
            {
                System.Xml.XmlElement dataNode = myXmlDocument.CreateElement("Data");
                BERDataNode.AppendChild(dataNode);

                System.Xml.XmlElement ppgdelayNode = myXmlDocument.CreateElement("PPGDelay");
                // The delay is read back from the parameter rather than from m_CurrentPpgDelay, so
                // the log shows what the parameter actually holds.
                ppgdelayNode.InnerText = Framework.Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").GetValue().ToString();
                dataNode.AppendChild(ppgdelayNode);

                System.Xml.XmlElement berNode = myXmlDocument.CreateElement("BER");
                berNode.InnerText = (m_CurrentErrRate).ToString();
                dataNode.AppendChild(berNode);
            }
        }

        /// <summary>
        /// サブルーチンの処理時間記録用（停止）
        /// </summary>
        private void terminateLog()
        {
            if (Framework.Models.Log.IsLoggingOn())
            {
                sw.Stop();
                System.Xml.XmlElement endConditionNode = myXmlDocument.CreateElement("EndCondition");
                subSequenceContentsNode.AppendChild(endConditionNode);

                {
                    System.Xml.XmlElement elapsedTimeNode = myXmlDocument.CreateElement("ElapsedTime");
                    elapsedTimeNode.InnerText = sw.Elapsed.ToString();
                    endConditionNode.AppendChild(elapsedTimeNode);
                }

                System.Xml.XmlElement ppgdelayNode = myXmlDocument.CreateElement("PPGDelay");
                ppgdelayNode.InnerText = Framework.Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").GetValue().ToString();
                endConditionNode.AppendChild(ppgdelayNode);
            }
        }
        #endregion

        /// <summary>
        /// mode列挙型
        /// </summary>
        private enum mode
        {
            /// <summary>
            /// BER測定可能判定
            /// </summary>
            SEARCH_BER_MEASURABLE,

            /// <summary>
            /// Sync断判定（上限方向に）
            /// </summary>
            SEARCH_SYNCLOSS_UPWARD,

            /// <summary>
            /// Sync断判定（下限方向に）
            /// </summary>
            SEARCH_SYNCLOSS_DOWNWARD,

            /// <summary>
            /// 全完了
            /// </summary>
            FINISH,

            /// <summary>
            /// Initial state set by the constructor; no handler acts on it.
            /// </summary>
            NONE,

        }


    }
}


#endregion

/*
 * Looks for a CTLE gain and GlobalSkew value at which the BER measurement runs without sync loss.
 * It starts at gain 0, measures after 500 ms, and completes on the first settle with neither clock
 * loss nor sync loss. Each sync loss arms WaitingTimer, which lowers the gain by 1.0. Once the
 * gain is at the minimum, WaitingTimer instead resets it to the maximum and steps the selected
 * group's GlobalSkew. Clock loss, or running out of skew positions, fails the sequence and puts
 * the starting gain back.
 */
using System;
using Framework;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;

namespace AdjustPAM.Measure.SubAdjust
{
    class temporalCTLEandDFFSearchSequence : SubAdjustBase
    {
        #region 関数定義

        #region メンバー変数宣言
		const double Epsilon = 0.01;
        const double searchStep = 1.0;
        /// <summary>
        /// This result interval is I100, shorter than the I500 used by the full CTLE search.
        /// </summary>
        const string m_ResultGetInterval = "I100";
        double initialCTLEGain;
        bool isRevertCTLEGain;
        /// <summary>
        /// Settling time in ms before each measurement.
        /// </summary>
        int WAIT_TIME = 500;
        double CTLE_GAIN_MAX = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").GetMax();
        double CTLE_GAIN_MIN = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").GetMin();
        /// <summary>
        /// Starts empty, so until another PairPpg value is seen the unsuffixed skew group is used.
        /// </summary>
        string m_ppgKey = "";
        #endregion

        #region コンストラクタ
        public temporalCTLEandDFFSearchSequence(SignificantBit sb, EyeSelect es, StateBase parent) :
            base(sb, es, parent)
        {
        }
        #endregion

        #region StateBaseオーバーライド用
        /// <summary>
        /// シーケンススタート時にコールされる。
        /// </summary>
        protected override void OnStart()
        {
            // The suffix selects which skew parameter group the search steps and the log reads. Any other value leaves
            // m_ppgKey as it was.
            switch (Models.GetParamEnum("AdjustPAM_G0376A", "PairPpg").ToString())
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
            }

            // Log nodes are created before any measurement so the first settle can append to them.
            initializeLog();

            // The starting gain is saved before it is overwritten with 0, and the revert flag is
            // set so any stop short of success puts it back.
            initialCTLEGain = getCTLEGain();
            isRevertCTLEGain = true;

            setCTLEGain(0);

            StartBerMeasurement();

            // No WaitingTimer runs first, so the first measurement is taken at gain 0 after 500
            // ms.
            Meas.StartSettlingTimer(WAIT_TIME);
        }

        /// <summary>
        /// シーケンスストップ時にコールされる。
        /// </summary>
        protected override void OnStop()
        {
            if (isRevertCTLEGain)
            {
                setCTLEGain(initialCTLEGain);
            }

            Meas.StopTimers();
        }
        #endregion

        /// <summary>
        /// 各タイマーのコールバック関数用
        /// </summary>
        public override void WaitingTimer()
        {
            // At the minimum gain the skew moves on and the gain restarts from the maximum.
            // Starting from skew 0: 100, 200 … 900, then 50, 150 … 950, and the next pass at 950
            // fails.
            if (getCTLEGain() <= CTLE_GAIN_MIN)
            {
                // The skew is read and written back as an int, so any fraction is dropped before
                // the 900 and 950 comparisons.
                int tempPPGDelay = (int)Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").GetValue();
                Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").SetValue(tempPPGDelay);
                if (tempPPGDelay == 900)
                {
                    setCTLEGain(CTLE_GAIN_MAX);
                    Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").SetValue(50);
                }
                else if (tempPPGDelay == 950)
                {
                    FinishSequence(false);
                    return;
                }
                else
                {
                    setCTLEGain(CTLE_GAIN_MAX);
                    Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").SetValue(tempPPGDelay + 100);
                }
            }
            else
            {
            	// Otherwise the gain drops by 1.0. A step more than Epsilon below the minimum
            	// fails the sequence inside addCTLEGain.
            	addCTLEGain(-searchStep);
            }
            
            // Each change is measured after another 500 ms.
            Meas.StartSettlingTimer(WAIT_TIME);
        }

        /// <summary>
        /// 各タイマーのコールバック関数用
        /// </summary>
        public override void SettlingTimer()
        {
            GetCurrentResult();
            outputBerLog();

            // Clock loss ends the search as failed at once. The message box is shown only when
            // ScpiPackBase.IsRemote() is false.
            if (m_ClockLoss == "Occur")
            {
                String s = "Clock loss occurred. PAM4 Auto Search cannnot continue.";
                if(!ScpiPackBase.IsRemote())
                {
                    Conts.ShowMessageBox(s, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                m_FailedDialogDisplayed = true;
                FinishSequence(false);
                return;
            }
            
            //今のところ、SyncLossの瞬断で異常終了させる設計になっていないので、一応、取っておく
            if (m_SyncLoss == "Occur")
            {
                // Sync loss rejects the current gain and skew, and WaitingTimer picks the next
                // pair.
                Meas.StartWaitingTimer(1);
                return;
            }
            

            // The first measurement with no clock or sync loss is accepted; the error rate itself
            // is only logged, never checked.
            FinishSequence(true);

        }

        /// <summary>
        /// 各タイマーのコールバック関数用
        /// </summary>
        public override void GaitingTimer()
        {
        }

        protected override void StartBerMeasurement()
        {
            Send(":SENS:MEAS:STop", Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":SENS:MEAS:EAL:MODE UNT", Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":DISPlay:RESult:EALarm:MODE ON", Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":DISPlay:RESult:EALarm:CALCuration IMMediate", Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":DISPlay:RESult:EALarm:INTerval " + m_ResultGetInterval, Sma.BitErrorRate, SCPI_TIMEOUT);
            Send(":SENS:MEAS:STAR", Sma.BitErrorRate, SCPI_TIMEOUT);
        }

        /// <summary>
        /// Allows values up to Epsilon beyond the model limits.
        /// </summary>
        private bool isCTLEGainValid(double val)
        {
            if (val > CTLE_GAIN_MAX + Epsilon || val < CTLE_GAIN_MIN - Epsilon)
            {
                return false;
            }
            return true;
        }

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

        /// <summary>
        /// 終了
        /// </summary>
        protected override void FinishSequence(bool bl)
        {
            // The log is closed first, so it records the gain and skew the search ended on.
            terminateLog();
            
            if (bl)
            {
                // Clearing the flag before OnStop keeps the found gain. On failure the gain is
                // restored here and again in OnStop.
                isRevertCTLEGain = false;
                OnStop();
                SetCompleted();
            }
            else
            {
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
            return Math.Truncate(param * Math.Pow(10, dec - 1)) / Math.Pow(10, dec - 1);
        }

        /// <summary>
        /// Creates the parent nodes that outputBerLog and terminateLog append to, only when logging
        /// is on.
        /// </summary>
        private void initializeLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                sw = new Stopwatch();
                sw.Start();
                subSequenceContentsNode = myXmlDocument.CreateElement("temporalCTLESearch");
                subSequenceLogNode.AppendChild(subSequenceContentsNode);
                BERDataNode = myXmlDocument.CreateElement("BERData");
                subSequenceContentsNode.AppendChild(BERDataNode);
            }
        }

        private void outputBerLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                // Each measured point is logged with the skew and gain it was taken at and its
                // BER.
                XmlElement dataNode = myXmlDocument.CreateElement("Data");
                BERDataNode.AppendChild(dataNode);
                XmlElement ppgDelayNode = myXmlDocument.CreateElement("PPGDelay");
                ppgDelayNode.InnerText = Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").GetValue().ToString();
                dataNode.AppendChild(ppgDelayNode);
                XmlElement ctleGainNode = myXmlDocument.CreateElement("CTLEGain");
                ctleGainNode.InnerText = getCTLEGain().ToString();
                dataNode.AppendChild(ctleGainNode);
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
                XmlElement ppgDelayNode = myXmlDocument.CreateElement("PPGDelay");
                ppgDelayNode.InnerText = Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").GetValue().ToString();
                endNode.AppendChild(ppgDelayNode);
            }
        }
        #endregion
    }
}

/*
 * Coarse search of the two LSB reference voltages. The lower-eye Vref is walked downward from
 * BottomSyncLossMiddle, and for each lower value the upper-eye Vref is walked upward from
 * TopSyncLossMiddle. The walks find where sync or clock loss gives way to a measurable BER and
 * where loss returns. IntitialSetting builds both point lists, choosing their step and limits from
 * the gap between those two parameters. WaitingTimer starts each row at the next lower point,
 * SettlingTimer moves to the next upper point, and GaitingTimer classifies the result through
 * m_currentmode and m_lowerResult, updating the four sync-loss bounds. On success FinishSequence
 * stores these bounds and the rounded eye centers in AdjustPAM_SearchResult.
 */
using Framework;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using AdjustPAM.Model.Param;
using AdjustPAM.Measure;

namespace AdjustPAM.Measure.SubAdjust
{

    public class LSBCoarseSearch : SubAdjustBase
    {
        /// <summary>
        /// Progress of the lower-eye walk. ALL_SYNC_LOSS_TOO_HIGH holds until the first row with a
        /// measurable point, and BER_MEASURABLE after it. ALL_SYNC_LOSS_TOO_LOW is set once a later
        /// row ends in loss, and makes the next WaitingTimer complete.
        /// </summary>
        private enum lowerResult
        {
            ALL_SYNC_LOSS_TOO_HIGH,
            BER_MEASURABLE,
            ALL_SYNC_LOSS_TOO_LOW
        }

        /// <summary>
        /// State within one row: SYNC_LOSS_REGION before a measurable point is seen,
        /// BER_MEASURABLE_REGION after it; GaitingTimer starts no timer in the other two modes.
        /// </summary>
        private enum mode
        {
            SYNC_LOSS_REGION,
            BER_MEASURABLE_REGION,
            FINISH,
            NONE
        }

        private const SignificantBit sb = SubAdjustBase.SignificantBit.LSB;

        private const EyeSelect es = SubAdjustBase.EyeSelect.LsbBoth;

        private LSBCoarseSearch.mode m_currentmode;
        private double m_step;
        private LSBCoarseSearch.lowerResult m_lowerResult;


        private int m_lowerLoop;
        private int m_upperLoop;

        /// <summary>
        /// Bounds found so far. The upper-eye pair starts at opposite ends of ±0.4 so the first min
        /// or max comparison with a point inside that range replaces it. The lower-eye pair is
        /// assigned directly.
        /// </summary>
        private double m_TopSyncLossLower;
        private double m_BottomSyncLossLower;
        private double m_TopSyncLossUpper;
        private double m_BottomSyncLossUpper;

        /// <summary>
        /// VREF tick.
        /// </summary>
        public double VrefStep
        {
            get
            {
                return m_step;
            }
            // A value set here is used only when the gap in IntitialSetting is above 0.005;
            // smaller gaps overwrite it with 0.01 or 0.005.
            set
            {
                m_step = value;
            }

        }

        /// <summary>
        /// Outer limits for the point lists: ±0.4 by default, narrowed together with the step for
        /// small gaps.
        /// </summary>
        private double UPPER_VREF_SETTING_MAX = 0.4;
        private double LOWER_VREF_SETTING_MAX = -0.4;

        /// <summary>
        /// Filled by IntitialSetting. Index 0 of each is only applied as a start value and used by
        /// findBerMeasurableFunc, since the loops measure from index 1.
        /// </summary>
        private List<Double> upperMeasurementPoint = new List<double>();
        private List<Double> lowerMeasurementPoint = new List<double>();
    
        /// <summary>
        /// The base always gets LSB and LsbBoth here, so the MSB branch of IntitialSetting is not
        /// reached through this constructor.
        /// </summary>
        public LSBCoarseSearch(StateBase parent)
            : base(SubAdjustBase.SignificantBit.LSB, SubAdjustBase.EyeSelect.LsbBoth, parent)
        {
            m_lowerLoop = 0;
            m_upperLoop = 0;
            m_TopSyncLossLower = 0.4;
            m_BottomSyncLossLower = -0.4;
            m_TopSyncLossUpper = -0.4;
            m_BottomSyncLossUpper = 0.4;
            m_step = 0.02;
            m_currentmode = mode.NONE;
            m_lowerResult = LSBCoarseSearch.lowerResult.ALL_SYNC_LOSS_TOO_HIGH;
        }
        protected override void OnStart()
        {
            IntitialSetting();
            initializeLog();
            Framework.Meas.StartWaitingTimer(1);
        }

        protected override void OnStop()
        {
            Framework.Meas.StopTimers();
        }

        /// <summary>
        /// Starts a new row at the next lower point and puts the upper index back to 0, so
        /// SettlingTimer begins at upper index 1. The last lower point is never measured: with 11
        /// lower points, rows 1 to 9 run and reaching 10 fails the search.
        /// </summary>
        public override void WaitingTimer()
        {
            if (this.m_lowerResult == LSBCoarseSearch.lowerResult.ALL_SYNC_LOSS_TOO_LOW)
            {
                this.FinishSequence(true);
                return;
            }
            this.m_lowerLoop++;
            this.m_upperLoop = 0;
            if (this.m_lowerLoop >= this.lowerMeasurementPoint.Count - 1)
            {
                this.FinishSequence(false);
                return;
            }
            base.SetTargetVref(this.lowerMeasurementPoint[this.m_lowerLoop], SubAdjustBase.EyeSelect.Lower);
            Framework.Meas.StartSettlingTimer(10);
        }
        /// <summary>
        /// GaitingTimer checks for the end of the upper list before calling back here, so this step
        /// stays inside the list.
        /// </summary>
        public override void SettlingTimer()
        {
            this.m_upperLoop++;
            
            base.SetTargetVref(this.upperMeasurementPoint[this.m_upperLoop], SubAdjustBase.EyeSelect.Upper);
            Framework.Meas.StartGaitingTimer(200);
        }
        public override void GaitingTimer()
        {
            this.GetCurrentResult();
            this.outputBerLog();
            switch (this.m_currentmode)
            {
                // The first measurable point of a row switches to BER_MEASURABLE_REGION. At the
                // end of the row allSyncLossFunc runs whether or not the last point was
                // measurable, and the next row starts.
                case LSBCoarseSearch.mode.SYNC_LOSS_REGION:
                    if (!(this.m_SyncLoss == "Occur") && !(this.m_ClockLoss == "Occur"))
                    {
                        this.findBerMeasurableFunc();
                    }
                    if (this.m_upperLoop >= this.upperMeasurementPoint.Count - 1)
                    {
                        this.allSyncLossFunc();
                        Framework.Meas.StartWaitingTimer(1);
                        break;
                    }
                    Framework.Meas.StartSettlingTimer(1);
                    break;
                // Loss after a measurable point marks the top of the upper eye, kept as the
                // highest such point over all rows, and ends the row early without calling
                // allSyncLossFunc. A row that stays measurable to its last point fails the search.
                case LSBCoarseSearch.mode.BER_MEASURABLE_REGION:
                    if (this.m_SyncLoss == "Occur" || this.m_ClockLoss == "Occur")
                    {
                        if (this.m_TopSyncLossUpper <= this.upperMeasurementPoint[this.m_upperLoop])
                        {
                            this.m_TopSyncLossUpper = this.upperMeasurementPoint[this.m_upperLoop];
                        }
                        this.m_currentmode = LSBCoarseSearch.mode.SYNC_LOSS_REGION;
                        Framework.Meas.StartWaitingTimer(1);
                        break;
                    }
                    if (this.m_upperLoop >= this.upperMeasurementPoint.Count - 1)
                    {
                        this.FinishSequence(false);
                        break;
                    }
                    Framework.Meas.StartSettlingTimer(1);
                    break;
                    
                default:
                    return;
            }
        }

        /// <summary>
        /// Step and limits follow the gap between TopSyncLossMiddle and BottomSyncLossMiddle. Above
        /// 0.005 the search keeps the VrefStep value and ±0.4. Above 0.003 up to 0.005 it uses a
        /// step of 0.01 and ±0.3. At 0.003 or less it uses 0.005 and ±0.15.
        /// </summary>
        protected override void IntitialSetting()
        {

            StartBerMeasurement();

            if (m_SB == SubAdjustBase.SignificantBit.MSB)
            {
                throw new NotSupportedException();
            }
            if (m_SB == SubAdjustBase.SignificantBit.LSB)
            {
                double mid_MSBBerMeasurable_Upper =
                      Framework.Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossMiddle").GetValue();
                double mid_MSBBerMeasurable_Lower =
                      Framework.Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossMiddle").GetValue();

                double gap = (mid_MSBBerMeasurable_Upper - mid_MSBBerMeasurable_Lower);
                if (gap > 0.003 && gap <= 0.005)
                {
                    m_step = 0.01;

                    UPPER_VREF_SETTING_MAX = 0.3;

                    LOWER_VREF_SETTING_MAX = -0.3;
                }
                else if (gap <= 0.003)
                {
                    m_step = 0.005;

                    UPPER_VREF_SETTING_MAX = 0.15;

                    LOWER_VREF_SETTING_MAX = -0.15;
                }
                // Example with the default step: a start of 0.2 gives 0.2, 0.22, 0.24 and so on up
                // to about 0.4. Whether a point at exactly 0.4 is added depends on how the
                // repeated additions round. A start beyond its limit leaves that list empty, and
                // the [0] access below then throws.
                double trg_Upper = mid_MSBBerMeasurable_Upper;
                while (trg_Upper <= UPPER_VREF_SETTING_MAX)
                {

                    upperMeasurementPoint.Add(trg_Upper);
                    trg_Upper += m_step;
                }

                double trg_Lower = mid_MSBBerMeasurable_Lower;
                while (trg_Lower >= LOWER_VREF_SETTING_MAX)
                {
                    lowerMeasurementPoint.Add(trg_Lower);
                    trg_Lower -= m_step;
                }
 

            }
            // Applies index 0 of both lists and enters SYNC_LOSS_REGION before the first
            // WaitingTimer.
            SetTargetVref(lowerMeasurementPoint[0], SubAdjustBase.EyeSelect.Lower);
            SetTargetVref(upperMeasurementPoint[0], SubAdjustBase.EyeSelect.Upper);
            m_currentmode = mode.SYNC_LOSS_REGION;
        }

        protected override void StartBerMeasurement()
        {
            Send(":SENS:MEAS:STOP", Framework.Param.ParamBase.ModType.ONE, 30000u);
            Send(":SENS:MEAS:EAL:MODE UNT", Framework.Param.ParamBase.ModType.ONE, 30000u);
            Send(":SENS:MEAS:STAR", Framework.Param.ParamBase.ModType.ONE, 30000u);
        }

        /// <summary>
        /// The log is closed first in both outcomes, so its EndCondition records the Vref
        /// parameters before any center is applied.
        /// </summary>
        protected override void FinishSequence(bool bl)
        {
            terminateLog();

            if (bl)
            {
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossLower").SetValue(m_TopSyncLossLower);
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossLower").SetValue(m_BottomSyncLossLower);
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossUpper").SetValue(m_TopSyncLossUpper);
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossUpper").SetValue(m_BottomSyncLossUpper);

                // Each eye center is the midpoint of its pair, rounded by the
                // MsbCoarseCenterRefVolt parameter: lower bounds -0.22 and -0.34 give -0.28 before
                // rounding.
                double lower = Framework.Models.GetParamNum("AdjustPAM_SearchResult", "MsbCoarseCenterRefVolt").RoundTo((m_TopSyncLossLower + m_BottomSyncLossLower) / 2);
                double upper = Framework.Models.GetParamNum("AdjustPAM_SearchResult", "MsbCoarseCenterRefVolt").RoundTo((m_TopSyncLossUpper + m_BottomSyncLossUpper) / 2);
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "CoarseCenterLowerEye").SetValue(lower);
                Framework.Models.GetParamNum("AdjustPAM_SearchResult", "CoarseCenterUpperEye").SetValue(upper);
                
                // Only when ShortTimeSearch reads "1" are the coarse centers also stored as the
                // fine centers and applied to both Vrefs.
                if (Framework.Models.GetParamEnum("AdjustPAM_G0376A", "ShortTimeSearch").ToString() == "1")
                {
                    Framework.Models.GetParamNum("AdjustPAM_SearchResult", "UpperFineCenterRefVolt").SetValue(upper);
                    Framework.Models.GetParamNum("AdjustPAM_SearchResult", "LowerFineCenterRefVolt").SetValue(lower);

                    this.SetTargetVref(upper, SubAdjustBase.EyeSelect.Upper);
                    this.SetTargetVref(lower, SubAdjustBase.EyeSelect.Lower);
                }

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
        /// Called from GaitingTimer, where both loop counters are at least 1, so the [loop - 1]
        /// indexes are in range. The bottom of the upper eye becomes the upper point just before
        /// the measurable one, kept as the lowest over all rows. The top of the lower eye is set
        /// only on the first measurable row, as the previous row's lower point.
        /// </summary>
        private void findBerMeasurableFunc()
        {

            try
            {
                if(m_BottomSyncLossUpper >= upperMeasurementPoint[m_upperLoop - 1])
                    m_BottomSyncLossUpper = upperMeasurementPoint[m_upperLoop - 1];
            }
            catch
            {
                throw new NotSupportedException();
            }

            if (m_lowerResult == lowerResult.ALL_SYNC_LOSS_TOO_HIGH)
            {
                try
                {
                    m_TopSyncLossLower = lowerMeasurementPoint[m_lowerLoop - 1];
                }
                catch
                {
                    throw new NotSupportedException();
                }
                m_lowerResult = lowerResult.BER_MEASURABLE;
            }

            m_currentmode = mode.BER_MEASURABLE_REGION;
        }

        /// <summary>
        /// Runs when a row ends in SYNC_LOSS_REGION. Once a measurable row has been seen, this
        /// row's lower point becomes the bottom of the lower eye and the next WaitingTimer
        /// completes. Before that, only the mode is reset and the walk moves to the next row.
        /// </summary>
        private void allSyncLossFunc()
        {
            

            if (m_lowerResult == lowerResult.BER_MEASURABLE)
            {
                try
                {
                    m_BottomSyncLossLower = lowerMeasurementPoint[m_lowerLoop];
                    
                }
                catch
                {
                    throw new NotSupportedException();
                }


                m_lowerResult = lowerResult.ALL_SYNC_LOSS_TOO_LOW;
            }
                m_currentmode = mode.SYNC_LOSS_REGION;
           
        }

        #region Log Functions
        /// <summary>
        /// Only when logging is on, this starts the stopwatch and creates the LSBCoarseSearch
        /// element with the BERData child used by outputBerLog.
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
        /// One Data entry per GaitingTimer call with the UpperRefVolt and LowerRefVolt parameters
        /// from AdjustPAM_G0376A and the current rate.
        /// </summary>
        private void outputBerLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                XmlElement dataNode = myXmlDocument.CreateElement("Data");
                BERDataNode.AppendChild(dataNode);
                XmlElement upperRefVolt = myXmlDocument.CreateElement("UpperRefVolt");
                upperRefVolt.InnerText = Framework.Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").GetValue().ToString();
                dataNode.AppendChild(upperRefVolt);
                XmlElement lowerRefVolt = myXmlDocument.CreateElement("LowerRefVolt");
                lowerRefVolt.InnerText = Framework.Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").GetValue().ToString();
                dataNode.AppendChild(lowerRefVolt);
                XmlElement BER = myXmlDocument.CreateElement("BER");
                BER.InnerText = m_CurrentErrRate.ToString();
                dataNode.AppendChild(BER);
            }
        }	

        /// <summary>
        /// Closes the log with elapsed time and both Vref parameters; it relies on sw and
        /// subSequenceContentsNode from initializeLog.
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
                XmlElement UpperRefVolt = myXmlDocument.CreateElement("UpperRefVolt");
                UpperRefVolt.InnerText = Framework.Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").GetValue().ToString();
                EndCondition.AppendChild(UpperRefVolt);
                XmlElement LowerRefVolt = myXmlDocument.CreateElement("LowerRefVolt");
                LowerRefVolt.InnerText = Framework.Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").GetValue().ToString();
                EndCondition.AppendChild(LowerRefVolt);
            }

        } 
        #endregion
    }
}

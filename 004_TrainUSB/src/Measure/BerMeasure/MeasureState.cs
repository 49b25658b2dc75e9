/*
 * Runs a BER measurement on lane 0, and on lane 1 when Lane1BerEnabled is "1", as a chain of
 * framework timers. Waiting waits out pattern loading and clears results. Settling programs the
 * period and starts each lane. Gating and the fourth timer hold back while SQA adjusting runs. The
 * fifth timer updates progress, queries results, and either loops back to gating or completes.
 * Completion judges each lane, then finishes or starts a new cycle. m_LinkSpeed chooses the
 * measurement time for both the period and the progress.
 */
using System;
using Framework;
using static Framework.Meas;
using Framework.Param;

using TrainUSB.Model;
using TrainUSB.Controller;

namespace TrainUSB.Measure.BerMeasure
{
    class MeasureState : BerStateBase
    {
        private enum Lane
        {
            Lane0 = 0,
            Lane1 = 1
        }
        //--- for BER 100%
        const double m_CountE12 = 1.0E+12;
        /// <summary>
        /// Holds the last progress percentage computed in FifthTimer, before clamping. Stop sets it
        /// back to 0.
        /// </summary>
        private int m_Time;
		private int m_LinkSpeed;


        /// <summary>
        /// Holds the last loopback monitor text that was not the pattern-loading message, so that
        /// text can be restored once loading ends.
        /// </summary>
        private string m_SqaState;

        public MeasureState()
            : base(State.Measuring)
        {
            m_Time = 0;
			m_LinkSpeed = 0;
            m_SqaState = "";
        }

        public override void WaitingTimer()
        {
            // The monitor text is saved only when it is not the loading message, so after repeated
            // loading passes the restored text is still the one shown before loading began.
            string clockStatus = Models.GetParamString("StateCylatro", "LoopbackMonitor").ToString();
            if (clockStatus != " Pattern Loading...") { m_SqaState = clockStatus; }
            // While a pattern is loading, this shows the loading message and retries this timer
            // after 400 without starting anything else.
            if (GetPatternLoadingState() == true)
            {
                UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Pattern Loading...");
                Framework.Meas.StartWaitingTimer(400);
                return;
            }
            UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", m_SqaState);

            //Initiazlize
            ClearResults();

            //Disable [+ Error] button
            (Conts.GetCont("USBLinkTraining_BerConfig") as ContTrainUsbBerConfig).SetAddErrorButtonState(true);

            (Conts.GetCont("USBLinkTraining_Config") as ContTrainUsbConfig).SetInputClockDelayState(true);

			//---- Link Speed Gen1=0,Gen2=1,SSC=2
			m_LinkSpeed = int.Parse(Models.GetParamEnum("USBLinkTraining_Config", "Usb31Generation").ToString());

            // m_LinkSpeed must be set before the settling timer fires, because both SetBERMeasTime
            // and FifthTimer read it through GetCurrentBerMeasKey. int.Parse throws if the enum
            // text is not a number.
            Framework.Meas.StartSettlingTimer(10);
        }

        public override void SettlingTimer()
        {
            // Each lane gets its period before its start command. Lane 1 is configured and started
            // only when it is enabled.
            SetBERMeasTime(Lane.Lane0);
            BERMeasStart(Lane.Lane0);

            if (Models.GetParamEnum("USBLinkTraining_BerConfig", "Lane1BerEnabled").ToString() == "1")
            {
                SetBERMeasTime(Lane.Lane1);
                BERMeasStart(Lane.Lane1);
            }

            Framework.Meas.StartGaitingTimer(20);
        }

        public override void GaitingTimer()
        {
            // A BERMonitorMode_Lane0 value of "1" is a one-shot request. Adjust mode is entered
            // and the adjusting display shown only if adjust mode is not already on, and the flag
            // is written back to "0" so later gating passes skip this.
            if (Models.GetParamEnum("USBLinkTraining_BerConfig", "BERMonitorMode_Lane0").ToString() == "1")
            {
                if (Models.GetAdjustMode() == false)
                {
                    Models.SetAdjustMode(true);
                    Conts.ShowAdujustingSQA();
                }
                Models.GetParamEnum("USBLinkTraining_BerConfig", "BERMonitorMode_Lane0").SetText("0");
            }
            Framework.Meas.StartFourthTimer(10);
        }

        public override void FourthTimer()
        {
            // Polls every 200 until adjust mode is turned off elsewhere. Results are read in the
            // fifth timer only after that.
            if (Models.GetAdjustMode() == true)
            {
                Framework.Meas.StartFourthTimer(200);
                return;
            }
            Framework.Meas.StartFifthTimer(200);
        }

        public override void FifthTimer()
        {
            
            //Progress bar renewal
            ModelTrainUsbBerResult berResultModel = Models.GetModel("USBLinkTraining_BerResult") as ModelTrainUsbBerResult;

            int tmp;
            int berMeasKey = GetCurrentBerMeasKey(m_LinkSpeed);
            int time = berResultModel.GetElapsedTime(0);//generation = 0
            // Progress is elapsed time as an integer percentage of the configured time: 30 of 120
            // gives 25, and 59 of 120 gives 49. It is clamped to 1..99, so the bar reaches 100
            // only in OnBerMeasurementCompleted.
            m_Time = (time * 100) / berMeasKey;
            tmp = (m_Time < 1) ? 1 : m_Time;
            if (tmp < 100) { UpdateProgressBar(tmp); }
            else { UpdateProgressBar(99); }//Completion when BerMeasurementResult Complete

            // The BER result parameters are refreshed from the instrument before endChecker reads
            // them below.
            berResultModel.SendScpiQueryCommands();

            ModelTrainUsbConfig modelTrainUsbConfig = (ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config");
            // Generation 0 queries the Gen1 result model, and any other value queries the Gen2
            // result model.
            if((int)modelTrainUsbConfig.CurrentGenerationNumber == 0)	//Gen1
            {
                Models.GetModel("USBLinkTraining_Gen1Result").SendScpiQueryCommands();
            }

            else	//Gen2
            {
                Models.GetModel("USBLinkTraining_Gen2Result").SendScpiQueryCommands();
            }

            // A lane counts as finished when its measuring state reads "0". It also counts as
            // finished when it has 5 or more sync losses or at least 1 clock loss, and in that
            // case the lane's measurement is stopped first.
            Func<Lane, bool> endChecker = lane =>
            {
                string measuringStateParamName = (lane == Lane.Lane0) ? "BerMeasuringState_Lane0" : "BerMeasuringState_Lane1";
                string syncLossCountParamName = (lane == Lane.Lane0) ? "BerMeasurementSyncLossCount_Lane0" : "BerMeasurementSyncLossCount_Lane1";
                string clockLossCountParamNmae = (lane == Lane.Lane0) ? "BerMeasurementClockLossCount_Lane0" : "BerMeasurementClockLossCount_Lane1";

                if (berResultModel.GetParamString(measuringStateParamName).ToString() == "0")
                {
                    //Measurement done
                    return true;
                }
                    if (berResultModel.GetParamNum(syncLossCountParamName).GetValue() >= 5 ||
                        berResultModel.GetParamNum(clockLossCountParamNmae).GetValue() >= 1)
                    {
                        BERMeasStop(lane);
                        return true;
                    }
                return false;
            };

            bool finished = endChecker(Lane.Lane0);
            if (Models.GetParamEnum("USBLinkTraining_BerConfig", "Lane1BerEnabled").ToString() == "1")
            {
                // The &= operator still calls endChecker for lane 1 when lane 0 is not done, so
                // lane 1 is stopped on loss either way. The run finishes only when every enabled
                // lane is finished.
                finished &= endChecker(Lane.Lane1);
            }

            if (finished)
            {
                OnBerMeasurementCompleted();
            }
            else
            {
                // If not finished, control returns to gating, which checks again for an adjust
                // request before the next result poll.
                Framework.Meas.StartGaitingTimer(10);
            }
        }

        /// <summary>
        /// Cancels a running measurement. It stops each active lane and returns its timing to
        /// repeat mode, clears both lane judgments whether or not lane 1 ran, zeroes progress, and
        /// calls FinishMeasurement.
        /// </summary>
        public override void Stop()
        {
            BERMeasStop(Lane.Lane0);
            ResetBERMeasTime(Lane.Lane0);

            if (Models.GetParamEnum("USBLinkTraining_BerConfig", "Lane1BerEnabled").ToString() == "1")
            {
                BERMeasStop(Lane.Lane1);
                ResetBERMeasTime(Lane.Lane1);
            }

            Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementJudge_Lane0").SetValueAsDefault();
            Models.GetParamString("USBLinkTraining_BerResult", "BerMeasurementJudge_Lane1").SetValueAsDefault();

            UpdateProgressBar(0);

            m_Time = 0;

            FinishMeasurement();
        }

        /// <summary>
        /// Results are queried once more so the judgments use the final counts, not the counts from
        /// the last fifth-timer pass.
        /// </summary>
        private void OnBerMeasurementCompleted()
        {
            //Completion judgment
            ModelTrainUsbBerResult berResultModel = Models.GetModel("USBLinkTraining_BerResult") as ModelTrainUsbBerResult;

            berResultModel.SendScpiQueryCommands();
            UpdateBERResultParameters(Lane.Lane0);

            if (Models.GetParamEnum("USBLinkTraining_BerConfig", "Lane1BerEnabled").ToString() == "1")
            {
                UpdateBERResultParameters(Lane.Lane1);
            }
            //Progress bar renewal

            UpdateProgressBar(100);

            // A MeasurementCycle_Lane0 value of "0" ends after this run, with the lanes returned
            // to repeat timing. Any other value starts another run through WaitingTimer after
            // 1000, which clears the results again.
            if (Models.GetParamEnum("USBLinkTraining_BerConfig", "MeasurementCycle_Lane0").ToString() == "0")
            {
                ResetBERMeasTime(Lane.Lane0);

                if (Models.GetParamEnum("USBLinkTraining_BerConfig", "Lane1BerEnabled").ToString() == "1")
                {
                    ResetBERMeasTime(Lane.Lane1);
                }

                FinishMeasurement();
            }
            else
            {
                Framework.Meas.StartWaitingTimer(1000);
            }
        }

        /// <summary>
        /// Start and stop each send their command to the lane's RX module (RX0 for lane 0, RX1 for
        /// lane 1) and then query the error-alarm state.
        /// </summary>
        private void BERMeasStart(Lane lane)
        {
            ParamBase.ModType modType = (lane == Lane.Lane0) ? ParamBase.ModType.RX0 : ParamBase.ModType.RX1;

            Send(":SENSe:MEASure:STARt", modType, 30000);
            Query(":SENSe:MEASure:EALarm:STATe?", modType, 30000);
        }

        private void BERMeasStop(Lane lane)
        {
            ParamBase.ModType modType = (lane == Lane.Lane0) ? ParamBase.ModType.RX0 : ParamBase.ModType.RX1;

            Send(":SENSe:MEASure:STOP", modType, 30000);
            Query(":SENSe:MEASure:EALarm:STATe?", modType, 30000);
        }

        /// <summary>
        /// Sets the lane to a single period counted in time, then sends the configured measurement
        /// time split into day, hour, minute and second fields.
        /// </summary>
        private void SetBERMeasTime(Lane lane)
        {
            ParamBase.ModType modType = (lane == Lane.Lane0) ? ParamBase.ModType.RX0 : ParamBase.ModType.RX1;

            Send(":SENS:MEAS:EAL:MODE SING", modType, 30000);
            Send(":SENS:MEAS:EAL:UNIT TIME", modType, 30000);

            int berMeasKey = GetCurrentBerMeasKey(m_LinkSpeed);
            try
            {
                // Splits berMeasKey seconds into fields. For example, 90061 gives 1 day, 1 hour, 1
                // minute and 1 second, sent as "1,1,1,1". The modulo by 8640000 keeps the day
                // field within 0..99.
                string strTimes = ((((berMeasKey % 8640000) - (berMeasKey % 86400)) / 86400).ToString()) + "," + ((((berMeasKey % 86400) - (berMeasKey % 3600)) / 3600).ToString()) + "," + ((((berMeasKey % 3600) - (berMeasKey % 60)) / 60).ToString()) + "," + ((berMeasKey % 60).ToString());
                Send(":SENS:MEAS:EAL:UNIT TIME;:SENS:MEAS:EAL:PER " + strTimes, modType, 30000);

            }
            catch
            {

            }

        }

        /// <summary>
        /// Gives the lane's module to SetMeasurementTimeToRepeat. This is called on Stop and when a
        /// single run completes.
        /// </summary>
        private void ResetBERMeasTime(Lane lane)
        {
            ParamBase.ModType modType = (lane == Lane.Lane0) ? ParamBase.ModType.RX0 : ParamBase.ModType.RX1;

            SetMeasurementTimeToRepeat(modType);
        }

        private void UpdateBERResultParameters(Lane lane)
        {
            string countPm = (lane == Lane.Lane0) ? "BerMeasurementErrorCount_Lane0" : "BerMeasurementErrorCount_Lane1";
            string totalBits = (lane == Lane.Lane0) ? "BerMeasurementTotalBits_Lane0" : "BerMeasurementTotalBits_Lane1";
            string lossSync = (lane == Lane.Lane0) ? "BerMeasurementSyncLoss_Lane0" : "BerMeasurementSyncLoss_Lane1";
            string lossClk = (lane == Lane.Lane0) ? "BerMeasurementClockLoss_Lane0" : "BerMeasurementClockLoss_Lane1";
            string judg = (lane == Lane.Lane0) ? "BerMeasurementJudge_Lane0" : "BerMeasurementJudge_Lane1";

            ParamString errorCountParam = Models.GetParamString("USBLinkTraining_BerResult", countPm);
            ParamString totalBitsParam = Models.GetParamString("USBLinkTraining_BerResult", totalBits);
            ParamString syncParam = Models.GetParamString("USBLinkTraining_BerResult", lossSync);
            ParamString clkParam = Models.GetParamString("USBLinkTraining_BerResult", lossClk);
            // Rewrites a total of "10.0000E11", which is the same count as 1.0000E12, into the
            // "1.0000E12" form.
            if (totalBitsParam.ToString() == "10.0000E11")    //100.00%
                totalBitsParam.SetText("1.0000E12");

            uint syncLoss = 0;
            uint clockLoss = 0;
            double total_bit;

            // A value that does not parse leaves its variable at 0, so unreadable loss text counts
            // as no loss and an unreadable count as zero errors. total_bit holds the parsed error
            // count.
            uint.TryParse(syncParam.ToString(), out syncLoss);
            uint.TryParse(clkParam.ToString(), out clockLoss);
            double.TryParse(errorCountParam.ToString(), out total_bit);

            // Clock loss is checked before sync loss, and both before the error count, so a lane
            // with both losses is reported as Clock Loss.
            if (clockLoss > 0)
            {
                Models.GetParamString("USBLinkTraining_BerResult", judg).SetText(Framework.StateBase.BERResultPassFail.FAIL.ToString() + " - Clock Loss");
                return;
            }

            if (syncLoss > 0)
            {
                Models.GetParamString("USBLinkTraining_BerResult", judg).SetText(Framework.StateBase.BERResultPassFail.FAIL.ToString() + " - Sync Loss");
                return;
            }

            // The error count is compared with ErrorCountThreshold_Lane0, and a count equal to the
            // threshold still passes. With a threshold of 10, a count of 10 passes and 11 fails.
            if (total_bit > Models.GetParamNum("USBLinkTraining_BerConfig", "ErrorCountThreshold_Lane0").GetValue())
            {
                Models.GetParamString("USBLinkTraining_BerResult", judg).SetText(Framework.StateBase.BERResultPassFail.FAIL.ToString());
                return;
            }

            Models.GetParamString("USBLinkTraining_BerResult", judg).SetText(Framework.StateBase.BERResultPassFail.PASS.ToString());
        }
    }
}

/*
 * Measuring state of the self delay calibration. Start selects input clock "2", shows a progress
 * message, and arms a 500 ms waiting timer. WaitingTimer waits until no pattern is loading and
 * then starts the calibration on the data interface. SettlingTimer polls its status every 500 ms
 * until it reads "0". The finish and Stop paths both return the framework to IDLE, stop the
 * timers, call Abort, and hide the progress message through FinishMeasurement.
 */
using System;
using Framework;
using Framework.Param;
using ElleVan.Measure.SelfDelayCal;
using Framework.ModuleElements;
using System.Windows.Forms;
using Param = Framework.Param;
using Remotes = Framework.Remotes;

namespace ElleVan.Measure.SelfDelayCal
{
    class StateMeasure : StateBase
    {
        private enum PCIeBitrate
        {
            GEN1,
            GEN2,
            GEN3,
            GEN4
        }

        private enum DcalState
        {
            CANCEL,
            ABORT,
            AS_SETTING_CONFLICT,
            FAILED,
            FINISHED
        }

        private enum DcalProgress
        {
            INIT = 0,
            START = 10,
            GEN1_END = 30,
            GEN2_END = 45,
            GEN3_END = 60,
            USB3_GEN2_END = 75,
            GEN4_END = 95,
            FINISH = 100
        }

        private DcalState m_DcalState;

        public StateMeasure()
            : base(Framework.Meas.State.MEASURE, "Meas_SelfDelayCalibration")
        {
            m_DcalState = DcalState.ABORT;
        }

        public override void Start()
        {
            // The state is reset on every Start, so only a failure in this run can cause a cancel.
            m_DcalState = DcalState.ABORT;

            try
            {
                ParamEnum Models_module = Models.GetParamEnum("SetSQA", "InputClockSelection");
                Models_module.SetText("2");
            }
            catch (Remotes.ScpiCommandException)
            {
                // If the clock selection raises a ScpiCommandException, the run is cancelled
                // before any calibration command is sent.
                m_DcalState = DcalState.CANCEL;
            }

            if (m_DcalState == DcalState.CANCEL)
            {
                Stop();
                return;
            }

            // The progress message stays up until FinishMeasurement hides it, whether the run
            // finishes or is stopped.
            Conts.ShowProgressMessage("Calibrating...");
            Meas.StartWaitingTimer(500);
        }

        public override void Stop()
        {
            // The stop command is sent even when the calibration was never started, for example
            // after a cancel in Start.
            Send(":LTR:DEL:CAL:STOP", Param.ParamBase.ModType.DATAIF);
            Framework.Meas.SetCurrentState(Framework.Meas.State.IDLE);
            Framework.Meas.StopTimers();
            Abort();
            FinishMeasurement();
        }

        public override void WaitingTimer()
        {
            // The calibration starts only after pattern loading ends. Until then the state is
            // checked again every 500 ms.
            if (GetPatternLoadingState())
            {
                Meas.StartWaitingTimer(500);
            }
            else
            {
                Send(":LTR:DEL:CAL:STAR", Param.ParamBase.ModType.DATAIF);
                Meas.StartSettlingTimer(500);
            }
        }

        public override void SettlingTimer()
        {
            string strState = Query(":LTR:DEL:CAL:STAT?", Param.ParamBase.ModType.DATAIF, 30000);
            // "0" means the calibration has finished. Any other reply is polled again after 500
            // ms.
            if (strState == "0")
            {
                m_DcalState = DcalState.FINISHED;
                Framework.Meas.SetCurrentState(Framework.Meas.State.IDLE);
                Framework.Meas.StopTimers();
                Abort();
                FinishMeasurement();
            }
            else
            {
                Meas.StartSettlingTimer(500);
            }
        }

        public override void GaitingTimer()
        {
            // NOP
        }

        public override void FourthTimer()
        {
            // NOP
        }

        public override void FifthTimer()
        {
            // NOP
        }

        public void FinishMeasurement()
        {
            // Hides the message shown in Start.
            Conts.HideProgressMessage();
        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        public override void CustomEvent()
        {
            /* NOP */
        }
    }
}

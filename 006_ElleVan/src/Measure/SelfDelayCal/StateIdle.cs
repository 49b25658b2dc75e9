/*
 * Idle state of the self delay-calibration measurement. Start switches the framework to MEASURE
 * and starts the measure, Stop and the timer callbacks do nothing, and Unlink throws
 * NotSupportedException.
 */
using System;
using Framework;
using Framework.Param;

namespace ElleVan.Measure.SelfDelayCal
{
    class StateIdle : StateBase
    {

        public StateIdle() : base(Framework.Meas.State.IDLE, "Meas_SelfDelayCalibration")
        {
        }

        public override void Start()
        {
            Framework.Meas.SetCurrentState(Framework.Meas.State.MEASURE);
            Framework.Meas.Start(GetMeasType());
        }

        public override void Stop()
        {

        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        public override void WaitingTimer()
        {
            // Stop is empty here, so a waiting-timer tick in this state has no effect.
            Stop();
        }

        public override void SettlingTimer()
        {
            // NOP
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

        public override void CustomEvent()
        {
            /* NOP */
        }

    }
}

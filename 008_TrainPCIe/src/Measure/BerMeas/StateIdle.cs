using Framework;

namespace TrainPCIe.Measure.BerMeas
{
    /// <summary>
    /// BER measurement waiting to start ("Meas_BerMeas").
    /// </summary>
    class StateIdle : StateTrainBase
    {
        public StateIdle() : base(Meas.State.Idle, "Meas_BerMeas")
        {
        }

        /// <summary>
        /// Marks the measurement running and lets StateMeasure begin at its waiting timer.
        /// </summary>
        public override void Start()
        {
            Meas.SetCurrentState(Meas.State.MEASUREMENT);
            Meas.SetBerMeasState(Meas.BState.MEASURING);
            UpdateProgressBar(0);
            Meas.StartWaitingTimer(1);
        }

        public override void Stop()
        {
        }

        public override void WaitingTimer() { }
        public override void SettlingTimer() { }
        public override void GaitingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }
    }
}

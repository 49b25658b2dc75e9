/*
 * Idle state of the BER measurement. Start switches to Measuring, marks BER as in progress, zeroes
 * the progress bar and starts the waiting timer that MeasureState handles. Stop does nothing.
 */
using Framework;
using static Framework.Meas;
using TrainUSB.Controller;
using TrainUSB.Model;


namespace TrainUSB.Measure.BerMeasure
{
    class IdleState : BerStateBase
    {
        public IdleState()
            : base(State.Idle)
        {
        }

        public override void Start()
        {
            Framework.Meas.SetCurrentState(State.Measuring);
            Framework.Meas.SetBerMeasState(BState.InProgress);
            UpdateProgressBar(0);
            Framework.Meas.StartWaitingTimer(1);
        }

        public override void Stop()
        {
        }
    }
}

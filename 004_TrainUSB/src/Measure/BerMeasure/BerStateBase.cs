/*
 * Common base for the BER measurement states under the measure id "Meas_BerMeasure". ClearResults
 * resets the BER result model and marks the measurement as in progress. FinishMeasurement reverses
 * that: it passes false to SetAddErrorButtonState, stops the timers and aborts.
 */
using Framework;
using static Framework.Meas;
using TrainUSB.Controller;
using TrainUSB.Model;

namespace TrainUSB.Measure.BerMeasure
{
    class BerStateBase : StateBase
    {
        public BerStateBase(State state)
            : base(state, "Meas_BerMeasure")
        {
        }

        protected void ClearResults()
        {
            Models.GetModel("USBLinkTraining_BerResult").SetDefaultSettings();

            Framework.Meas.SetBerMeasState(BState.InProgress);
            Framework.Meas.SetCurrentState(State.Measuring);
        }

        protected void FinishMeasurement()
        {
            (Conts.GetCont("USBLinkTraining_BerConfig") as ContTrainUsbBerConfig).SetAddErrorButtonState(false);
            Framework.Meas.SetBerMeasState(BState.NotInProgress);
            Framework.Meas.SetCurrentState(State.Idle);
            Framework.Meas.StopTimers();
            Abort();
        }
    }
}

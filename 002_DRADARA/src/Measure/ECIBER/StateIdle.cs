/*
 * Leaves the idle state of the BER measurement to prepare a new run, whose steps are then driven
 * by the timer handlers of StateMeasure.
 */
using Framework;
using static Framework.Meas;
using DRADARA.Model.Param;
using DRADARA.Controller;

namespace DRADARA.Measure.ECIBER
{
    /// <summary>
    /// Idle state of the BER measurement. Start switches to Measure, disables the DRADARA controls
    /// and clears the previous results.
    /// </summary>
    internal class StateIdle : StateBase
    {
        // Constructor
        public StateIdle() : base(State.Idle, "Meas_ECIBERMeas") { }

        // Method
        public override void Start()
        {
            // The state becomes Measure before the settling timer is started;
            // StateMeasure.SettlingTimer is what launches the measurement program.
            Meas.SetBerMeasState(BState.ACTIVE);
            Meas.SetCurrentState(State.Measure);
            Cont_DRADARA cont = (Cont_DRADARA)Conts.GetCont("UserControlDRADARA");
            cont.SetEnableDisableForDRADARA(false);

            ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewEC")).ClearResultAll();
            ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewER")).ClearResultAll();
            ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewAlarm")).ClearResultAll();
            // Results are cleared in the models first, then each list view is redrawn, so old
            // values are gone before the first new line arrives.
            Conts.GetCont("UserControlBERMeasure").UpdateListView("ListViewER");
            Conts.GetCont("UserControlBERMeasure").UpdateListView("ListViewEC");
            Conts.GetCont("UserControlBERMeasure").UpdateListView("ListViewAlarm");

            // A settling time of 1 is used here, while a repeated cycle in StateMeasure.FifthTimer
            // uses 1000.
            Meas.StartSettlingTimer(1);
        }

        public override void Stop()
        {
            // Re-enables the controls that Start disabled.
            Cont_DRADARA cont = (Cont_DRADARA)Conts.GetCont("UserControlDRADARA");
            cont.SetEnableDisableForDRADARA(true);
        }

        /// <summary>
        /// The idle state ignores unlink, every timer and custom events.
        /// </summary>
        public override void Unlink()
        {
        }

        public override void SettlingTimer()
        {
        }

        public override void WaitingTimer()
        {
        }

        public override void GaitingTimer()
        {
        }

        public override void FourthTimer()
        {
        }

        public override void FifthTimer()
        {
        }

        public override void CustomEvent()
        {
        }
    }
}

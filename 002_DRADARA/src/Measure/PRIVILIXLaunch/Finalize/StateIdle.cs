/*
 * Idle state of the finalize launch. Start switches the measurement to PLAY and arms a 1 ms
 * settling timer; every other event is ignored. This state and Finalize.StateMeasure both register
 * under the key Meas_Finalize, as IDLE and PLAY.
 */
namespace DRADARA.Measure.PRIVILIXLaunch.Finalize {
    class StateIdle : Framework.StateBase {
        public StateIdle()
            : base(Framework.Meas.State.IDLE, "Meas_Finalize") {
        }

        public override void Start() {
            Framework.Meas.SetCurrentState(Framework.Meas.State.PLAY);
            Framework.Meas.StartSettlingTimer(1);
        }

        public override void Stop() {
        }

        public override void Unlink() {
        }

        public override void WaitingTimer() {
        }

        public override void SettlingTimer() {
        }

        public override void GaitingTimer() {
        }

        public override void FourthTimer() {
        }

        public override void FifthTimer() {
        }

        public override void CustomEvent() {
        }
    }
}

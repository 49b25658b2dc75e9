using System;
using Framework;

namespace AdjustPAM.Measure.PATTERN
{
    /// <summary>
    /// Idle state of the PAM pattern loading ("AjustPAM_PatternSequence", started by the pattern
    /// model when a pattern selection changes). Its Start hands over to StateSet.
    /// </summary>
    public class StateIdle : StateBase
    {
        public StateIdle()
            : base(Meas.State.IDLE, StateSet.MeasKey)
        {
        }

        public override void Start()
        {
            Meas.SetCurrentState(Meas.State.SETTING);
            Meas.StartWaitingTimer(1);
        }

        public override void Stop()
        {
        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        public override void WaitingTimer() { }
        public override void SettlingTimer() { }
        public override void GaitingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }
        public override void CustomEvent() { }
    }
}

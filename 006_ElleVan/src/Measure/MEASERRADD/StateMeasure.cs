/*
 * One-shot Measure state for the error-add action. Its first WaitingTimer tick resets the
 * ErrorSingle parameter to "0" and then calls Stop, which stops timers, returns to Idle and
 * aborts, so each start passes through this state once.
 */
using System;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using ElleVan.Model;
using State = Framework.Meas.State;

namespace ElleVan.Measure.MEASERRADD
{
    public class StateMeasure : Framework.StateBase
    {
        #region Constructors

        public StateMeasure() : base(State.Measure, "Meas_ErrAdd")
        {
            // empty
        }

        #endregion Constructors

        #region Public Methods

        public override void Start()
        {
            // Not supported.
        }

        /// <summary>
        /// Order matters here: timers stop before the switch to Idle and the abort.
        /// </summary>
        public override void Stop()
        {
            // Initialize Timer
            Meas.StopTimers();

            // Change current state to State.Idle
            Meas.SetCurrentState(State.Idle);

            // Abort Sequence
            base.Abort();
        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        public override void WaitingTimer()
        {
            // Initialize custom trigger event
            this.UpdateAndSyncParameter("SetSQA", "ErrorSingle", "0");

            // Calling its own Stop ends the action on the first tick; no other timer is armed.
            Stop();
        }

        public override void SettlingTimer()
        {
            // empty
        }

        public override void GaitingTimer()
        {
            // empty
        }

        public override void FourthTimer()
        {
            // Not supported.
        }

        public override void FifthTimer()
        {
            // empty
        }

        public override void CustomEvent()
        {
            // empty
        }

        #endregion Public Methods
    }
}

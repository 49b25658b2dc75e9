/*
 * Idle state of the error-add action. Start sends nothing itself; it only switches to Measure and
 * arms WaitingTimer after 10 ms, where the Measure state does the work and returns to Idle. All
 * other handlers are empty.
 */
using System;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using ElleVan.Model;
using State = Framework.Meas.State;

namespace ElleVan.Measure.MEASERRADD
{
    public class StateIdle : Framework.StateBase
    {
        #region Constructors

        public StateIdle() : base(State.Idle, "Meas_ErrAdd")
        {
            // empty
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The state is switched before the timer is armed, so the tick fires with Measure as the
        /// current state.
        /// </summary>
        public override void Start()
        {
            // Change current state to State.Measure
            Meas.SetCurrentState(State.Measure);
            Meas.StartWaitingTimer(MEAS_INTERVAL);
        }

        public override void Stop()
        {
            // empty
        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        public override void WaitingTimer()
        {
            // empty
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

        #region Private Fields
        /// <summary>
        /// Delay in ms before the Measure state resets the trigger.
        /// </summary>
        private const UInt32 MEAS_INTERVAL = 10;
        #endregion Private Fields
    }
}

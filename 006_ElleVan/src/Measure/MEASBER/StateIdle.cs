/*
 * Idle state of the BER measurement. Start resets ED gating, sends the start command to the ED
 * module, and hands control to the Measure state by switching state and arming its first poll; the
 * other handlers do nothing while idle.
 */
using System;
using Framework;
using Framework.Param;
using ElleVan.Model;
using System.Windows.Forms;
using State = Framework.Meas.State;

namespace ElleVan.Measure.MEASBER
{
    public class StateIdle : Framework.StateBase
    {
        #region Constructors

        public StateIdle() : base(State.Idle, "Meas_MeasBer")
        {
        }

        #endregion Constructors

        #region Public Methods

        public override void Start()
        {
            // A NotSupportedException from any step is swallowed; steps already done stay done,
            // and if it comes before the switch, the state remains Idle.
            try
            {
                this.UpdateAndSyncParameter("SetSQA", "EdGatingCycle", "0");
                this.UpdateAndSyncParameter("SetSQA", "EdGatingUnit", "0");

                // Send remote command of the instrument, Auto Measurement
                // Modify according to the instrument.
                this.Send(":SENS:MEAS:STAR", ParamBase.ModType.ED);

                // Change current state to State.Measure
                Meas.SetCurrentState(State.Measure);
                // The first Measure poll runs 500 ms after the start command.
                Meas.StartWaitingTimer(MEAS_INTERVAL);
            }
            catch (NotSupportedException)
            {
                // empty
            }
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
        /// Delay in ms before the Measure state's first WaitingTimer.
        /// </summary>
        private const UInt32 MEAS_INTERVAL = 500;

        #endregion Private Fields
    }
}

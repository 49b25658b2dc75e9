using Framework;
using static Framework.Meas;

namespace TrainPCIe.Measure.ResetCBB
{
    /// <summary>
    /// The state when measuring.
    /// </summary>
    class StateMeasure : StateTrainBase
    {
        /// <summary>
        /// Without a key this uses the reset CBB key, matching the parameterless StateIdle.
        /// </summary>
        public StateMeasure()
            : base(State.Measure, "Meas_ResetCBB")
        {
        }

        public StateMeasure(string StateKey)
            : base(State.Measure, StateKey)
        {
        }

        #region Callback function from Communication.

        /// <summary>
        /// Start call
        /// </summary>
        public override void Start()
        {
        }
        /// <summary>
        /// Stop call
        /// </summary>
        public override void Stop()
        {
        }

        #endregion

        #region Callback function from Trigger.

        /// <summary>
        /// Waiting timer call
        /// </summary>
        public override void WaitingTimer()
        {
            // Runs when the hold time set in StateIdle.Start ends. The one default transaction
            // clears whichever signal was driven.
            Models.GetModel("SetUSB6501").ExecuteTransaction("TransDefaultOutput");
            // The state returns to Idle only after the outputs are back at default, so the next
            // Start begins from default outputs.
            Meas.SetCurrentState(State.Idle);
        }

        /// <summary>
        /// Settling timer call
        /// </summary>
        public override void SettlingTimer()
        {
        }

        /// <summary>
        /// Gating timer call
        /// </summary>
        public override void GaitingTimer()
        {
        }
        /// <summary>
        /// Fourth timer call
        /// </summary>
        public override void FourthTimer()
        {
        }
        /// <summary>
        /// Fifth timer call
        /// </summary>
        public override void FifthTimer()
        {
        }
        /// <summary>
        /// Finish measurement
        /// </summary>
        public void FinishMeasurement()
        {
        }
        /// <summary>
        /// Interrupt measurement.
        /// </summary>
        public override void Unlink()
        {
        }
        #endregion

        #region Callback function from hardware.
        /// <summary>
        /// Custom event call
        /// </summary>
        public override void CustomEvent()
        {
        }

        #endregion
    }
}

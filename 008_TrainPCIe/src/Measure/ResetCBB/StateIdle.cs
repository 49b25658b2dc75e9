using System.Windows.Forms;
using Framework;
using static Framework.Meas;
using static Framework.Models;

namespace TrainPCIe.Measure.ResetCBB
{
    /// <summary>
    /// The state when not measuring
    /// </summary>
    class StateIdle : StateTrainBase
    {
        /// <summary>
        /// Name of the transaction for the CBB output
        /// </summary>
        private string _transactionName = "TransResetCBB";
        /// <summary>
        /// Name of parameter or equation for the measurement holding time.
        /// </summary>
        private string _holdingTimeKeyName = "ResetCBB";

        /// <summary>
        /// Constructor
        /// </summary>
        public StateIdle()
            : base(State.Idle, "Meas_ResetCBB")
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="StateKey">"Meas_ResetCBB", "Meas_PowerOFFCBB" or "Meas_SendTrigger"</param>
        public StateIdle(string StateKey)
            : base(State.Idle, StateKey)
        {
            // Each known key pairs its output transaction with the parameter that holds its hold
            // time.
            if (StateKey == "Meas_ResetCBB")
            {
                _transactionName = "TransResetCBB";
                _holdingTimeKeyName = "ResetCBB";
            }
            else if (StateKey == "Meas_PowerOFFCBB")
            {
                _transactionName = "TransPowerOFFCBB";
                _holdingTimeKeyName = "PowerOFFCBB";
            }
            else if (StateKey == "Meas_SendTrigger")
            {
                _transactionName = "TransSendTrigger";
                _holdingTimeKeyName = "SendTrigger";
            }
            else
            {
                // An unknown key is only logged, and the field defaults stay, so this state drives
                // the reset signal.
                Log.WriteLine("ResetCBBB", "Unknown key name.");
            }
        }

        #region Function calls from Communication.

        /// <summary>
        /// Start call
        /// </summary>
        public override void Start()
        {
            // The state switches to Measure before the timer starts. This class leaves
            // WaitingTimer empty, and StateMeasure returns the outputs to default when the hold
            // ends.
            Meas.SetCurrentState(State.Measure);
            Meas.Start(GetMeasType());

            // The signal stays asserted until StateMeasure runs TransDefaultOutput.
            Models.GetModel("SetUSB6501").ExecuteTransaction(_transactionName);

            //Sets holding time in millisecond.
            int WaitingTime = (int)(Models.GetParamNum("TrainPCIe", _holdingTimeKeyName).GetValue() * 1000);
            // The parameter is in seconds, and the cast truncates, so 1.5 gives 1500 ms and 0.0004
            // gives 0.
            Meas.StartWaitingTimer(WaitingTime);
        }
        /// <summary>
        /// Stop call
        /// </summary>
        public override void Stop()
        {
        }
        /// <summary>
        /// Unlink call
        /// </summary>
        public override void Unlink()
        {
        }

        #endregion

        #region Callback function from Trigger.

        /// <summary>
        /// Waiting timer call.
        /// </summary>
        public override void WaitingTimer()
        {
        }

        /// <summary>
        /// Settling timer call.
        /// </summary>
        public override void SettlingTimer()
        {

        }

        /// <summary>
        /// Gating timer call.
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
        #endregion

        #region Callback function from hardware.

        /// <summary>
        /// Custom event call.
        /// </summary>
        public override void CustomEvent()
        {
        }

        #endregion


    }
}

/*
 * Polls BER results in a three-step loop: WaitingTimer queries the bit error rate, SettlingTimer
 * the clock-loss status and GaitingTimer the sync-loss status, each arming the next after 200 ms.
 * GaitingTimer also refreshes the result view and restarts the cycle. The loop runs until Stop
 * stops the timers, returns to Idle and aborts.
 */
using System;
using Framework;
using Framework.Param;
using ElleVan.Model;
using System.Windows.Forms;
using State = Framework.Meas.State;

namespace ElleVan.Measure.MEASBER
{
    public class StateMeasure : Framework.StateBase
    {
        #region Constructors

        public StateMeasure() : base(State.Measure, "Meas_MeasBer")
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
        /// Timers are stopped first, before the switch back to Idle and the abort.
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
            ModelBase model = Models.GetModel("RsltMeasBer");
            // 30000 is the timeout argument for each of the three queries in the cycle.
            model.SendScpiQueryCommand("MeasBerBitErrRate", 30000);
            Meas.StartSettlingTimer(200);
        }

        public override void SettlingTimer()
        {
            ModelBase model = Models.GetModel("RsltMeasBer");
            model.SendScpiQueryCommand("MeasBerStatusCL", 30000);
            Meas.StartGaitingTimer(200);
        }

        public override void GaitingTimer()
        {
            ModelBase model = Models.GetModel("RsltMeasBer");
            model.SendScpiQueryCommand("MeasBerStatusSL", 30000);

            // Display Graph
            ContBase cont = Conts.GetCont("RsltMeasBer");
            // The view is refreshed once per cycle, after all three values have been queried.
            cont.UpdateView();

            Meas.StartWaitingTimer(200);
        }

        public override void FourthTimer()
        {
            // empty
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

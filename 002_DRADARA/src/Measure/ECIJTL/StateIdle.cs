/*
 * Starts the JTOL measurement from its idle state. Start sends an instrument command, runs the
 * optional disable delegate, clears the report end time, moves the current and JTOL states
 * forward, calls Meas.Start and disables the main view; every other event is ignored except
 * Unlink.
 */
using System;
using DRADARA.Controller;
using DRADARA.Model;
using Framework;
using static Framework.Meas;
using Framework.Param;

namespace DRADARA.Measure.ECIJTL
{
    internal class StateIdle : StateBase
    {
        // Constructor
        public StateIdle() : base(State.Idle, "Meas_CYLATRO") { }

        // Method
        public override void Start()
        {
            ModelBase cont = Models.GetModel("Measure");
            // The command goes through the "Measure" model before any state changes.
            cont.SendScpiCommand("SystemDataOutputONOFF", 30000u);

            // The disable delegate is optional and is invoked only when one has been set.
            if (DRADARA_CYLATROBase.GetDisableEventDelegate() != null)
            {
                DRADARA_CYLATROBase.GetDisableEventDelegate().Invoke();
            }

            // Clears the report's EndTime text before the run begins.
            Models.GetParamString("Report", "EndTime").SetText(string.Empty);

            // Both states are set before Meas.Start, so the run begins already in Measure and
            // JtolStart.
            Meas.SetCurrentState(State.Measure);
            Meas.SetJtolState(JState.JtolStart);
            Meas.Start(GetMeasType());

            Cont_DRADARA cont_DRADARA;
            cont_DRADARA = (Cont_DRADARA)Conts.GetCont("UserControlDRADARA");
            cont_DRADARA.SetEnableMainViewForECIJTL(false);
        }

        public override void Stop() { }
        /// <summary>
        /// Unlink isn't allowed in this state and throws.
        /// </summary>
        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }
        public override void WaitingTimer()
        {
        }
        public override void SettlingTimer() { }
        public override void GaitingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }
        public override void CustomEvent() { }
    }
}

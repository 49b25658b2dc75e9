using System.Drawing;
using Framework;
using TrainPCIe.Controller;

namespace TrainPCIe.Measure.LinkStart
{
    /// <summary>
    /// Link training ("Meas_TrainPCIe") waiting to start, or holding a trained link.
    /// </summary>
    class StateIdle : StateTrainBase
    {
        public StateIdle() : base(Meas.State.Idle, "Meas_TrainPCIe")
        {
        }

        /// <summary>
        /// Start button or :LTR:SEQ:STAR.
        /// </summary>
        public override void Start()
        {
            StartLinkTraining();
        }

        /// <summary>
        /// The main window's start button (ElleVan's custom measure).
        /// </summary>
        public override void CustomEvent()
        {
            StartLinkTraining();
        }

        /// <summary>
        /// Stop button or :LTR:SEQ:STOP on a trained link: releases it.
        /// </summary>
        public override void Stop()
        {
            Unlink();
        }

        /// <summary>
        /// Releases a trained link.
        /// </summary>
        public override void Unlink()
        {
            if (Meas.GetLinkState() == Meas.LState.LMEAS)
            {
                StopLinkTraining();
                UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Link Released", Color.White);
            }
        }

        public override void WaitingTimer() { }
        public override void SettlingTimer() { }
        public override void GaitingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }

        private void StartLinkTraining()
        {
            ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).ClearResult();
            Meas.SetLinkState(Meas.LState.CONNECT);
            Meas.SetCurrentState(Meas.State.Set);
            UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Preparing Link Training", Color.Yellow);
            Meas.StartWaitingTimer(1);
        }
    }
}

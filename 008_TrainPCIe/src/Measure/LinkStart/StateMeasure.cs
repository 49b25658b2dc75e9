using System.Drawing;
using Framework;
using TrainPCIe.Controller;
using TrainPCIe.Model;

namespace TrainPCIe.Measure.LinkStart
{
    /// <summary>
    /// Link training running: starts the instrument's LTSSM sequence and polls the LTSSM state
    /// until the link reaches loopback (success) or the time runs out (failure).
    /// </summary>
    class StateMeasure : StateTrainBase
    {
        /// <summary>
        /// Polling interval and the number of polls before the training counts as failed (10 s).
        /// </summary>
        private const int PollInterval = 100;
        private const int MaxPolls = 100;

        private int m_Polls;

        public StateMeasure() : base(Meas.State.Measure, "Meas_TrainPCIe")
        {
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
            StopLinkTraining();
            UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Link Training Stopped", Color.White);
        }

        public override void Unlink()
        {
            Stop();
        }

        /// <summary>
        /// Starts the sequence: "SequenceStart" goes 0 then 1, so a start flag left at 1 still
        /// changes.
        /// </summary>
        public override void WaitingTimer()
        {
            UpdateAndSyncParameter("TrainPCIeConfig", "SequenceStart", "0");
            UpdateAndSyncParameter("TrainPCIeConfig", "SequenceStart", "1");
            UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Training Started", Color.White);
            m_Polls = 0;
            Meas.StartGaitingTimer(PollInterval);
        }

        public override void GaitingTimer()
        {
            Models.GetModel("TrainPCIeResultLinkCommon").SendScpiQueryCommands();
            string state = Models.GetParamEnum("TrainPCIeResultLinkCommon", TrainPCIeParameter.LinkCommon.CurrentLtssmStateRx.Name).GetItemText();
            if (state.StartsWith("Loopback.Active"))
            {
                Meas.StopTimers();
                ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).UpdateResult();
                Meas.SetLinkState(Meas.LState.LMEAS);
                Meas.SetCurrentState(Meas.State.Idle);
                UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Outputting Test Pattern", Color.White);
                Abort();
                ResumeMatrixSearch();
                return;
            }
            if (++m_Polls >= MaxPolls)
            {
                ((Cont_TrainPCIe)Conts.GetCont("TrainPCIe")).UpdateResult();
                StopLinkTraining();
                UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Failed To Link Training", Color.Red);
                ResumeMatrixSearch();
                return;
            }
            Meas.StartGaitingTimer(PollInterval);
        }

        /// <summary>
        /// A training started by the matrix search hands back to it: its measure state goes on
        /// with the scan, or with the link failure.
        /// </summary>
        private static void ResumeMatrixSearch()
        {
            if (Models.GetParam(MatrixSearch.ModelId.MatrixSearchResults, MatrixSearch.ParameterId.Running).ToString() == "1")
            {
                Meas.SetCurrentState(Meas.State.Measure);
                Meas.CustomEvent(MatrixSearch.MeasureId.MatrixSearch);
            }
        }

        public override void SettlingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }
    }
}

using Framework;

namespace TrainPCIe.Measure.LinkStart
{
    /// <summary>
    /// Link training: sends the settings of the link (the "TrainPCIe" model and the equalization
    /// settings of the current generation) once the pattern has loaded.
    /// </summary>
    class StateSet : StateTrainBase
    {
        public StateSet() : base(Meas.State.Set, "Meas_TrainPCIe")
        {
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
            StopLinkTraining();
        }

        public override void Unlink()
        {
            StopLinkTraining();
        }

        public override void WaitingTimer()
        {
            if (GetPatternLoadingState())
            {
                Meas.StartWaitingTimer(200);
                return;
            }
            Models.GetModel("TrainPCIe").SyncWithUnit();
            // Gen3 (item "2") and above also send their equalization settings.
            int gen = int.Parse(Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString()) + 1;
            if (gen >= 3)
            {
                Models.GetModel("TrainPCIeSettingLinkGen" + gen).SyncWithUnit();
            }
            Meas.SetCurrentState(Meas.State.Measure);
            Meas.StartWaitingTimer(1);
        }

        public override void SettlingTimer() { }
        public override void GaitingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }
    }
}

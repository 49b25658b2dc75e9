using Framework;
using Framework.Param;

namespace TrainPCIe.Measure
{
    /// <summary>
    /// Base of the plug-in's measurement states (link start, BER, CBB reset), with the BER
    /// helpers the BER states share.
    /// </summary>
    abstract class StateTrainBase : StateBase
    {
        /// <summary>
        /// True while a BER measurement is to start again when it ends.
        /// </summary>
        protected static bool m_Repeating = false;

        public StateTrainBase(Meas.State state, string measType)
            : base(state, measType)
        {
        }

        public override void Unlink()
        {
        }

        public override void CustomEvent()
        {
        }

        /// <summary>
        /// Ends the link training sequence: the instrument's sequence stops, the link is down and
        /// the state returns to idle.
        /// </summary>
        protected void StopLinkTraining()
        {
            Meas.StopTimers();
            UpdateAndSyncParameter("TrainPCIeConfig", "SequenceStart", "0");
            Meas.SetLinkState(Meas.LState.STOP);
            Meas.SetCurrentState(Meas.State.Idle);
            Abort();
        }

        /// <summary>
        /// Shows the BER progress in percent.
        /// </summary>
        public void UpdateProgressBar(int percent)
        {
            Models.GetParam("TrainPCIeBerMeas", "ProgressBerMeasurement").SetText(percent.ToString());
            Conts.GetCont("TrainPCIeBerMeas").UpdateView();
        }

        /// <summary>
        /// BER measurement time in seconds of the current link speed (BerMeasurementTimeGen1 to 5).
        /// </summary>
        public int GetCurrentBerMeasKey()
        {
            int gen = int.Parse(Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString()) + 1;
            return (int)Models.GetParamNum("TrainPCIe", "BerMeasurementTimeGen" + gen).GetValue();
        }

        /// <summary>
        /// Clears the BER results and marks the measurement running.
        /// </summary>
        public void StartBerMeasure()
        {
            Models.GetModel("TrainPCIeBerMeas").SetDefaultSettings();
            Meas.SetBerMeasState(Meas.BState.MEASURING);
        }

        public void EdMeasStart()
        {
            Send(":SENS:MEAS:STAR", ParamBase.ModType.ED);
        }

        public void EdMeasStop()
        {
            Send(":SENS:MEAS:STOP", ParamBase.ModType.ED);
        }

        /// <summary>
        /// Reads the current and total BER results from the ED into the "TrainPCIeBerMeas" model.
        /// </summary>
        public void GetMeasResultforBER()
        {
            Models.GetModel("TrainPCIeBerMeas").SendScpiQueryCommands();
        }

        /// <summary>
        /// Locks the "TrainPCIe" settings while a measurement runs, keeping their enable states.
        /// </summary>
        public void SetDisable()
        {
            Models.StoreEnableParams("TrainPCIe");
            Models.SetDisableParams("TrainPCIe");
        }

        /// <summary>
        /// Gives back the enable states SetDisable kept.
        /// </summary>
        public void SetEnable()
        {
            Models.RecallEnableParams("TrainPCIe");
        }

        /// <summary>
        /// Locks or frees the test pattern settings only (while the link is up).
        /// </summary>
        public void SetEnableDisableForBERMeasPattern(bool enable)
        {
            foreach (string key in new[] { "LoopbackTestPtn", "ComplianceTestPtnSel", "UserTestTxPtn", "UserTestTxPtnPrbs", "UserTestRxPtn", "UserTestRxPtnPrbs" })
            {
                Models.GetParam("TrainPCIe", key).SetEnable(enable);
            }
        }

        /// <summary>
        /// Gives the emphasis control back to the software (EmphasisHardSwitchSelect "1").
        /// </summary>
        public static void SetEmphasisHardSwitchToSoftware()
        {
            Models.GetParamEnum("TrainPCIePPGCursorOutput", "EmphasisHardSwitchSelect").SetText("1");
        }
    }
}

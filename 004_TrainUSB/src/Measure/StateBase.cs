/*
 * Base for this program's measurement states. It adds two helpers shared by the states.
 * UpdateProgressBar writes the number into the BER result model's Lane0 progress parameter and
 * refreshes that controller's view, so the bar changes right away.
 */
using Framework;
using static Framework.Meas;
using TrainUSB.Controller;

namespace TrainUSB.Measure
{
    class StateBase : Framework.StateBase
    {
        public StateBase(State state, string measureId) : base(state, measureId)
        {
        }

        // Each state overrides the events it handles; any other event does nothing.
        public override void Start() { }
        public override void Stop() { }
        public override void Unlink() { }
        public override void WaitingTimer() { }
        public override void SettlingTimer() { }
        public override void GaitingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }
        public override void CustomEvent() { }

        public void UpdateProgressBar(int num)
        {
            Framework.Param.ParamNum progress = Models.GetParamNum("USBLinkTraining_BerResult", "BerMeasurementProgress_Lane0");
            progress.SetText(num.ToString());
            ContBase cont = Conts.GetCont("USBLinkTraining_BerResult");
            cont.UpdateView();
        }

        /// <summary>
        /// Generation 1 reads the Gen2 Lane0 time. Generation 0, or any other value such as 2,
        /// falls back to the Gen1 Lane0 time. The value is truncated to int.
        /// </summary>
        public int GetCurrentBerMeasKey(int gen)
        {
            string key;
            switch (gen)
            {
                case 0: key = "Gen1_BerMeasurementTime_Lane0"; break;
                case 1: key = "Gen2_BerMeasurementTime_Lane0"; break;
                default: key = "Gen1_BerMeasurementTime_Lane0"; break;
            }
            return (int)Models.GetParamNum("USBLinkTraining_BerConfig", key).GetValue();
        }
    }
}

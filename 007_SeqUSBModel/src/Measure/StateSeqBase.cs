using Framework;
using Framework.Param;

namespace SeqUSB.Measure
{
    /// <summary>
    /// Operation state "Meas_SeqUSB" of the USB link sequence. Model_SeqUSB.TransmitTestPattern
    /// calls its steps in order; the measurement events of the state machine have nothing to do.
    /// </summary>
    class StateSeqBase : StateBase
    {
        public StateSeqBase()
            : base(Meas.State.Operation, "Meas_SeqUSB")
        {
        }

        /// <summary>
        /// Sends every setting of the SeqUSB model, the bitrates that sync leaves out included.
        /// Each parameter's own condition picks what the generation and combination in use need.
        /// </summary>
        public void SendAllParameterForGenX()
        {
            ModelBase model = Models.GetModel("SeqUSB");
            for (int i = 0; i < model.Size(); i++)
            {
                model.SendScpiCommand(model.GetParamKey(i));
            }
        }

        /// <summary>
        /// Switches the logic of the pattern generator to the component UsbSelectPciUsb holds.
        /// </summary>
        public void SetFpgaPort()
        {
            Models.GetModel("SeqUSB").SendScpiCommand("UsbSelectPciUsb");
        }

        /// <summary>
        /// Starts the sequence; the start control in SeqUSBConfig shows it running.
        /// </summary>
        public void StartSequcence()
        {
            Send(":LTR:SEQuence:STARt", ParamBase.ModType.Main);
            Models.GetParamEnum("SeqUSBConfig", "UsbSequenceStart").SetText("1");
        }

        public override void Start() { }
        public override void Stop() { }
        public override void Unlink() { }
        public override void WaitingTimer() { }
        public override void SettlingTimer() { }
        public override void GaitingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }
        public override void CustomEvent() { }
    }
}

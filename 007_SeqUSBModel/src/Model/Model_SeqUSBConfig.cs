using Framework;
using Framework.Param;

namespace SeqUSB.Model
{
    /// <summary>
    /// Sequence start settings: the start state shown to the user and the start selection.
    /// </summary>
    class Model_SeqUSBConfig : ModelBase
    {
        public Model_SeqUSBConfig(string key)
            : base(true, SyncType.Ignore, key)
        {
            // Set by the sequence start and reset by StopTransmit; only shown.
            ParamEnum UsbSequenceStart = new ParamEnum("UsbSequenceStart", 0);
            UsbSequenceStart.AddItem("Stop", "0");
            UsbSequenceStart.AddItem("Start", "1");
            UsbSequenceStart.SetEnable(false);
            Add(UsbSequenceStart);

            // UsbSeqCnt of the SeqUSB model follows a change of this selection.
            ParamEnum UsbSequenceStartSel = new ParamEnum("UsbSequenceStartSel", 0);
            UsbSequenceStartSel.AddItem("Nonstop", "0");
            UsbSequenceStartSel.AddItem("Stop", "1");
            Add(UsbSequenceStartSel);

            StoreEnableParams();
        }
    }
}

using Framework;
using SeqUSB.Model;
using SeqUSB.View;

namespace SeqUSB.Controller
{
    /// <summary>
    /// Controller of the sequence start settings on the sequence control.
    /// </summary>
    class Cont_SeqUSBConfig : ContBase
    {
        public Cont_SeqUSBConfig(string key)
            : base(key, new Model_SeqUSBConfig(key))
        {
            UserControlSeqUSB control = (UserControlSeqUSB)Conts.GetUserControl("UserControlSeqUSB");
            AssignControlToParamKey("UsbSequenceStart", control.comboBoxSequenceStart);
            AssignControlToParamKey("UsbSequenceStartSel", control.comboBoxSequenceStartSel);
        }
    }
}

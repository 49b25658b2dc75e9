using Framework;
using SeqUSB.Controller;
using SeqUSB.Measure;
using SeqUSB.View;

namespace SeqUSB
{
    /// <summary>
    /// Plug-in entry point of the USB link sequence: the shell with the sequence control, the
    /// controllers of the SeqUSB and SeqUSBConfig models, and the sequence's operation state.
    /// </summary>
    public class SeqUSBPlugIn : PlugInInterface
    {
        public void CreatePlugIn()
        {
            UserControlSeqUSB control = new UserControlSeqUSB();
            ElleVan.CYLATROPlugIn.Create("USB Link Sequence", ElleVan.CYLATROPlugIn.RequiredType.USB, control, null);

            // The controllers look the control up by this name.
            Conts.SetUserControl("UserControlSeqUSB", control);
            Conts.SetCont(new Cont_SeqUSBConfig("SeqUSBConfig"));
            Conts.SetCont(new Cont_SeqUSB("SeqUSB"));

            Meas.Add(new StateSeqBase());
        }

        public void FinishPlugin()
        {
            Meas.Stop();
            Meas.FlushTask();
            ElleVan.CYLATROPlugIn.EraseDelegate();
        }
    }
}

using ElleVan.Model;
using ElleVan.Model.Transaction;
using Framework;
using SeqUSB.Controller;
using SeqUSB.Model.Transaction;
using SeqUSB.Measure;
using SeqUSB.View;

namespace SeqUSB
{
    /// <summary>
    /// Plug-in entry point of the USB link sequence: the shell with the sequence control, its
    /// equipment search and connect, the controllers of the SeqUSB and SeqUSBConfig models, and
    /// the sequence's operation state.
    /// </summary>
    public class SeqUSBPlugIn : PlugInInterface
    {
        public void CreatePlugIn()
        {
            UserControlSeqUSB control = new UserControlSeqUSB();
            ElleVan.CYLATROPlugIn.Create("USB Link Sequence", ElleVan.CYLATROPlugIn.RequiredType.USB, control, null);
            Model_ElleVan_EquipmentSetup.SetSearchConnectTransaction(
                new SearchTransaction(SearchTransaction.FileNameType.Name), new SeqUSB_ConnectTransaction());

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

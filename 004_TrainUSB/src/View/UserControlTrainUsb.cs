using System.Windows.Forms;

namespace TrainUSB.View
{
    /// <summary>
    /// "Main Control" of the link training plug-in, shown in the sequence tab. The controllers bind
    /// its controls to model keys and hook their events themselves; the control holds only the
    /// layout.
    /// </summary>
    public partial class UserControlTrainUsb : UserControl
    {
        public UserControlTrainUsb()
        {
            InitializeComponent();
        }
    }
}

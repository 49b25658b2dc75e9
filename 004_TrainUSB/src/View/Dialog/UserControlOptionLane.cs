using System.Windows.Forms;

namespace TrainUSB.View.Dialog
{
    /// <summary>
    /// The per-lane settings of the option dialog (SKP and transmitter preset); the dialog holds
    /// one for each lane and shows the one selected.
    /// </summary>
    public partial class UserControlOptionLane : UserControl
    {
        public UserControlOptionLane()
        {
            InitializeComponent();
        }
    }
}

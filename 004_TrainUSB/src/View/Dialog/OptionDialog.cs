using System.Windows.Forms;

namespace TrainUSB.View.Dialog
{
    /// <summary>
    /// "Option Dialog": lane settings, LTSSM AUX-output trigger, LFPS and loopback repeater. The
    /// option and LTSSM configuration controllers bind its controls and handle its buttons.
    /// </summary>
    public partial class OptionDialog : Form
    {
        public OptionDialog()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// Main-application parameters (PPG, ED, noise and jitter) on the BER dialog.
    /// </summary>
    public partial class MainAppParameters : UserControl
    {
        public MainAppParameters()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Forms;

namespace TrainUSB.View.Dialog
{
    /// <summary>
    /// LTSSM timeout settings for Gen2: transition conditions, timeouts and transition delay. The
    /// timeout settings and option controllers bind its controls and handle its buttons.
    /// </summary>
    public partial class TimeoutSettingsDialogGen2 : Form
    {
        public TimeoutSettingsDialogGen2()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// Preset settings of the BER dialog.
    /// </summary>
    public partial class BERDialog_CursorSettings_Preset : UserControl
    {
        public BERDialog_CursorSettings_Preset()
        {
            InitializeComponent();
        }
    }
}

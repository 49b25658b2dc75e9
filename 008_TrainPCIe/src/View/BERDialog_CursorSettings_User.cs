using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// User emphasis settings (PS, DE) of the BER dialog.
    /// </summary>
    public partial class BERDialog_CursorSettings_User : UserControl
    {
        public BERDialog_CursorSettings_User()
        {
            InitializeComponent();
        }
    }
}

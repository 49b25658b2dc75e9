using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// Cursor settings of the BER dialog: the cursor matrix and the cursor coefficients.
    /// </summary>
    public partial class BERDialog_CursorSettings_Cursor : UserControl
    {
        public BERDialog_CursorSettings_Cursor()
        {
            InitializeComponent();
        }
    }
}

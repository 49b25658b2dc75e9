using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// Debug dialog of the BER measurement.
    /// </summary>
    public partial class Form_TrainPCIeBERDebugDialog : Form
    {
        public Form_TrainPCIeBERDebugDialog()
        {
            InitializeComponent();
        }
    }
}

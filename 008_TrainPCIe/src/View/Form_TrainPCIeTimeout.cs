using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// Dialog of the LTSSM state timeouts.
    /// </summary>
    public partial class Form_TrainPCIeTimeout : Form
    {
        public Form_TrainPCIeTimeout()
        {
            InitializeComponent();
        }
    }
}

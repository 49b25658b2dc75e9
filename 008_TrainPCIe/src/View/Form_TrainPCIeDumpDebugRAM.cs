using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// Dialog that dumps the debug RAM of the PPG or ED.
    /// </summary>
    public partial class Form_TrainPCIeDumpDebugRAM : Form
    {
        public Form_TrainPCIeDumpDebugRAM()
        {
            InitializeComponent();
        }
    }
}

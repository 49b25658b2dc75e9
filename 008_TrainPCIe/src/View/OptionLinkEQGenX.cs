using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// Link equalization settings of one generation (Gen3, Gen4 or Gen5) on the option dialog.
    /// </summary>
    public partial class OptionLinkEQGenX : UserControl
    {
        public OptionLinkEQGenX()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Forms;

namespace TrainUSB.View.Dialog
{
    /// <summary>
    /// "LtssmLogDialog": the LTSSM log read from the instrument, in the x1 or the x2 table. The log
    /// controller reads on Load, stops on closing and exports the shown table as CSV.
    /// </summary>
    public partial class LtssmLogDialog : Form
    {
        public LtssmLogDialog()
        {
            InitializeComponent();
        }
    }
}

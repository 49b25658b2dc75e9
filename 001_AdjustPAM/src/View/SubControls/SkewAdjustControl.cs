/*
 * Three data rows, each with a button-style output toggle and a skew input in mUI, plus Close.
 */
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    public partial class SkewAdjustControl : UserControl
    {
        public SkewAdjustControl()
        {
            InitializeComponent();
        }
    }
}

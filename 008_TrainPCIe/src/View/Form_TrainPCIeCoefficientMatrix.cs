using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// Dialog of the coefficient matrix.
    /// </summary>
    public partial class Form_TrainPCIeCoefficientMatrix : Form
    {
        public Form_TrainPCIeCoefficientMatrix()
        {
            InitializeComponent();
        }
    }
}

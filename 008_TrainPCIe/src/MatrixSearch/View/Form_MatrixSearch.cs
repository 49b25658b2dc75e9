using System.Windows.Forms;

namespace TrainPCIe.MatrixSearch.View
{
    /// <summary>
    /// Matrix search dialog: parameters, progress, the matrix table and its minimap.
    /// </summary>
    public partial class Form_MatrixSearch : Form
    {
        public Form_MatrixSearch()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Forms;

namespace ElleVan.View
{
    /// <summary>
    /// Detail table of the checked jitter tolerance points. Cont_SetSqa fills the list and sets the
    /// columns after the first six.
    /// </summary>
    public partial class Form_CylatroDetailTable : Form
    {
        public Form_CylatroDetailTable()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Forms;

namespace ElleVan.View
{
    /// <summary>
    /// Jitter tolerance test settings: detection unit, search type and steps, timers and
    /// confidence level. Cont_SetSqa and Cont_PAMSet bind the controls and show the dialog.
    /// </summary>
    public partial class Form_SetCylatro : Form
    {
        public Form_SetCylatro()
        {
            InitializeComponent();
        }
    }
}

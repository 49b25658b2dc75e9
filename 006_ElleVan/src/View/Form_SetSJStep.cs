using System.Windows.Forms;

namespace ElleVan.View
{
    /// <summary>
    /// SJ step settings of the jitter tolerance test, opened from Form_SetCylatro; Cont_SetSqa binds
    /// the controls.
    /// </summary>
    public partial class Form_SetSJStep : Form
    {
        public Form_SetSJStep()
        {
            InitializeComponent();
        }
    }
}

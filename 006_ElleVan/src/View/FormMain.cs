using System.Windows.Forms;

namespace ElleVan.View
{
    /// <summary>
    /// Main window of every plug-in built on this shell (CYLATROPlugIn.Create). The controllers
    /// bind its controls to model keys and hook their events themselves; the form holds only the
    /// layout.
    /// </summary>
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
        }
    }
}

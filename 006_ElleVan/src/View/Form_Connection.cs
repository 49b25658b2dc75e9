using System.Windows.Forms;

namespace ElleVan.View
{
    /// <summary>
    /// Connection diagram and instructions; each plug-in's equipment controller sets the picture and
    /// the text, Cont_SetSqa shows the dialog.
    /// </summary>
    public partial class Form_Connection : Form
    {
        public Form_Connection()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Forms;

namespace ElleVan.View
{
    /// <summary>
    /// PAM manual threshold and clock-delay settings per eye, opened from Form_SetCylatro;
    /// Cont_PAMSet_VthDelay binds the controls and swaps each spinner with its dummy text box.
    /// </summary>
    public partial class Form_PAMManualSetting : Form
    {
        public Form_PAMManualSetting()
        {
            InitializeComponent();
        }
    }
}

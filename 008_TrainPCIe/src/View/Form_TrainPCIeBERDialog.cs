using System.Windows.Forms;

namespace TrainPCIe.View
{
    /// <summary>
    /// BER dialog: cursor settings of the PPG and the main-application parameters.
    /// </summary>
    public partial class Form_TrainPCIeBERDialog : Form
    {
        public Form_TrainPCIeBERDialog()
        {
            InitializeComponent();
        }

        private const int NarrowWidth = 716;

        /// <summary>
        /// Hides the main-application parameters.
        /// </summary>
        public void SetToNarrowView()
        {
            mainAppParameters1.Visible = false;
            ClientSize = new System.Drawing.Size(NarrowWidth, ClientSize.Height);
        }

        /// <summary>
        /// Shows the main-application parameters beside the cursor settings.
        /// </summary>
        public void SetToWideView()
        {
            mainAppParameters1.Visible = true;
            ClientSize = new System.Drawing.Size(mainAppParameters1.Right + 8, ClientSize.Height);
        }

        /// <summary>
        /// Switches between the narrow and the wide view.
        /// </summary>
        public void ChangeDisplayMode()
        {
            if (mainAppParameters1.Visible)
            {
                SetToNarrowView();
            }
            else
            {
                SetToWideView();
            }
        }
    }
}

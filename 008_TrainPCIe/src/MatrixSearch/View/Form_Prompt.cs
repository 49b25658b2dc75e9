using System.Windows.Forms;

namespace TrainPCIe.MatrixSearch.View
{
    /// <summary>
    /// Prompt shown during the matrix search: a message with OK and Abort.
    /// </summary>
    public partial class Form_Prompt : Form
    {
        public Form_Prompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Caption of the prompt.
        /// </summary>
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Text the prompt asks the user about.
        /// </summary>
        public string Message
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }
    }
}

/*
 * User control showing three tabs of LEQ test preset selections.
 */
using System.Windows.Forms;

namespace TrainPCIe.View
{
    public partial class UserControlLEQTestGenx : UserControl
    {
        public UserControlLEQTestGenx()
        {
            // Builds every tab, combo box, button and label before use.
            InitializeComponent();
        }
    }
}

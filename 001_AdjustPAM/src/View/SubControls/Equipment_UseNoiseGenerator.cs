/*
 * Exposes the designer-built noise generator checkbox through a read-only property, so other code
 * can use it without touching designer fields.
 */
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    public partial class Equipment_UseNoiseGenerator : UserControl
    {
        public Equipment_UseNoiseGenerator()
        {
            InitializeComponent();
        }

        public CheckBox CheckBoxUseNoiseGenerator
        {
            get { return this.checkBoxUseNoiseGenerator; }
        }
    }
}

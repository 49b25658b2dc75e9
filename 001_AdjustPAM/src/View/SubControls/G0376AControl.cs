/*
 * User control offering upper, middle and lower Vref inputs, each in volts, over a background
 * image.
 */
using System;
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    public partial class G0376AControl : UserControl
    {
        public G0376AControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Kept because InitializeComponent subscribes this method to Load.
        /// </summary>
        private void G0376AControl_Load(object sender, EventArgs e)
        {
        }
    }
}

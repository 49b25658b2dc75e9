/*
 * Hosts transmitter settings controls (output type, emphasis buttons, skew delay, pattern, and
 * NRZ/PAM4 amplitude panels) and hands each one to an outside owner through read-only getters. The
 * owner reads values and wires events on these instances. Each getter returns the same field
 * instance that InitializeComponent created.
 */
using System;
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    public partial class TxContorol : UserControl
    {
        public CheckBox CheckBoxOutputSW
        {
            get
            {
                return this.checkBoxOutputSW;
            }
        }

        public ComboBox ComboBoxOutputType
        {
            get
            {
                return this.comboBoxOutputType;
            }
        }

        public ComboBox ComboBoxPAM4EnlargeEye
        {
            get
            {
                return this.comboBoxPAM4EnlargeEye;
            }
        }

        public CheckBox CheckBoxSkewAdjustment
        {
            get
            {
                return this.checkBoxSkewAdjustment;
            }
        }

        /// <summary>
        /// The designer creates this control with Visible false and places it over the amplitude
        /// panel area, so the owner decides when to show it.
        /// </summary>
        public SkewAdjustControl SkewAdjustmentControl
        {
            get
            {
                return this.skewAdjustmentControl;
            }
        }

        /// <summary>
        /// The NRZ panel and the three PAM4 panels share one location and size, so they overlap;
        /// callers choose which one is visible.
        /// </summary>
        public UserControl NRZAmplitudeControl
        {
            get
            {
                return txNRZ;
            }
        }

        public UserControl PAM4UpperAmplitudeControl
        {
            get
            {
                return txPAM4Upper;
            }
        }

        public UserControl PAM4MiddleAmplitudeControl
        {
            get
            {
                return txPAM4Middle;
            }
        }

        public UserControl PAM4LowerAmplitudeControl
        {
            get
            {
                return txPAM4Lower;
            }
        }

        public NumericUpDown NumericUpDownSkew
        {
            get
            {
                return this.numericUpDownSkew;
            }
        }

        public Button ButtonDefault
        {
            get
            {
                return this.buttonDefault;
            }
        }

        /// <summary>
        /// The backing fields stay null until InitializeComponent assigns them.
        /// </summary>
        public TxContorol()
        {
            InitializeComponent();
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
        }

        private void labelOutput_Click(object sender, EventArgs e)
        {
        }
    }
}

/*
 * Exposes the designer-built panel of amplitude, level and eye-rate fields through read-only
 * properties, so outside code reaches the controls themselves and sets or reads their values.
 * Every property returns a field created in InitializeComponent, so none is usable before the
 * constructor finishes.
 */
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    public partial class TxPAM4Middle : UserControl
    {
        #region Constructor
        public TxPAM4Middle()
        {
            InitializeComponent();
        }
        #endregion

        #region Property
        public NumericUpDown NumericUpDownTotalAmp
        {
            get { return this.numericUpDownTotalAmp; }
        }

        /// <summary>
        /// The designer disables the Level1 and Level2 spinners, so the user can't edit them, but
        /// code can still set their values through these properties.
        /// </summary>
        public NumericUpDown NumericUpDownLevel1
        {
            get { return this.numericUpDownLevel1; }
        }

        public NumericUpDown NumericUpDownLevel2
        {
            get { return this.numericUpDownLevel2; }
        }

        /// <summary>
        /// These text boxes are returned as they are, and this control parses or validates none of
        /// their text.
        /// </summary>
        public TextBox TextBoxTotalAmpRange
        {
            get { return this.textBoxTotalAmpRange; }
        }

        public TextBox TextBoxLevel3
        {
            get { return this.textBoxLevel3; }
        }

        public TextBox TextBoxLevel0
        {
            get { return this.textBoxLevel0; }
        }
        public TextBox TextBoxUpperEyeAmp
        {
            get { return this.textBoxUpperEyeAmp; }
        }
        public TextBox TextBoxMiddleEyeAmp
        {
            get { return this.textBoxMiddleEyeAmp; }
        }
        public TextBox TextBoxLowerEyeAmp
        {
            get { return this.textBoxLowerEyeAmp; }
        }
        public TextBox TextBoxUpperEyeRate
        {
            get { return this.textBoxUpperEyeRate; }
        }
        public TextBox TextBoxMiddleEyeRate
        {
            get { return this.textBoxMiddleEyeRate; }
        }
        public TextBox TextBoxLowerEyeRate
        {
            get { return this.textBoxLowerEyeRate; }
        }
        #endregion
    }
}

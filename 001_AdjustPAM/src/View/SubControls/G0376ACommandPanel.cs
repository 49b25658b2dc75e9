/*
 * Builds a panel of five labelled, three-decimal numeric fields in a single column, one per
 * voltage. The fields are exposed as public members so that other code can bind them.
 */
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    /// <summary>
    /// "G0376A direct control" panel: CTLE control voltages and the three reference voltages,
    /// each sent to the decoder as it is changed.
    /// </summary>
    public class G0376ACommandPanel : UserControl
    {
        /// <summary>
        /// Never assigned in this class, so Dispose has no container to release.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public NumericUpDown numericUpDownControlVoltageData;
        public NumericUpDown numericUpDownControlVoltageXData;
        public NumericUpDown numericUpDownReferenceVoltageUpper;
        public NumericUpDown numericUpDownReferenceVoltageMiddle;
        public NumericUpDown numericUpDownReferenceVoltageLower;

        public G0376ACommandPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// Row order fixes both position and tab order, with vcontp first and vl last.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDownControlVoltageData = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownControlVoltageXData = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownReferenceVoltageUpper = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownReferenceVoltageMiddle = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownReferenceVoltageLower = new System.Windows.Forms.NumericUpDown();
            this.SuspendLayout();
            AddRow(this.numericUpDownControlVoltageData, "vcontp", 0);
            AddRow(this.numericUpDownControlVoltageXData, "vcontn", 1);
            AddRow(this.numericUpDownReferenceVoltageUpper, "vh", 2);
            AddRow(this.numericUpDownReferenceVoltageMiddle, "vm", 3);
            AddRow(this.numericUpDownReferenceVoltageLower, "vl", 4);
            // 
            // G0376ACommandPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "G0376ACommandPanel";
            this.Size = new System.Drawing.Size(160, 240);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places each label and field pair 30 pixels below the previous one. Row 3 (vm) puts the
        /// label at y 98 and the field at y 96, and names the field numericUpDownvm.
        /// </summary>
        private void AddRow(NumericUpDown numericUpDown, string text, int row)
        {
            Label label = new Label();
            label.Location = new System.Drawing.Point(4, 8 + row * 30);
            label.Size = new System.Drawing.Size(60, 24);
            label.Text = text;
            numericUpDown.DecimalPlaces = 3;
            numericUpDown.Location = new System.Drawing.Point(66, 6 + row * 30);
            numericUpDown.Name = "numericUpDown" + text;
            numericUpDown.Size = new System.Drawing.Size(86, 24);
            numericUpDown.TabIndex = row;
            this.Controls.Add(label);
            this.Controls.Add(numericUpDown);
        }

        #endregion
    }
}

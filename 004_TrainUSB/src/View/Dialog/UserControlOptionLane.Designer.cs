using System.Drawing;
using System.Windows.Forms;
using static TrainUSB.View.Layout;

namespace TrainUSB.View.Dialog
{
    partial class UserControlOptionLane
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Size = new Size(344, 240);
            this.Name = "UserControlOptionLane";
            this.comboBoxSkpInsert = Row(this, "SKP Insertion", new ComboBox(), 0, 0, 150, 180);
            this.comboBoxSkpFilter = Row(this, "SKP Filter", new ComboBox(), 0, 26, 150, 180);
            this.comboBoxSkpSymbolLengthGen1 = Row(this, "Gen1 SKP Length", new ComboBox(), 0, 52, 150, 180);
            this.numericUpDownSkpIntervalGen1 = Row(this, "Gen1 SKP Interval", new NumericUpDown(), 0, 78, 150, 180);
            this.comboBoxSkpDouble8B10B = Row(this, "Gen1 SKP Double", new ComboBox(), 0, 104, 150, 180);
            this.comboBoxSkpSymbolLengthGen2 = Row(this, "Gen2 SKP Length", new ComboBox(), 0, 130, 150, 180);
            this.numericUpDownSkpIntervalGen2 = Row(this, "Gen2 SKP Interval", new NumericUpDown(), 0, 156, 150, 180);
            this.comboBoxSkpDouble128B130B = Row(this, "Gen2 SKP Double", new ComboBox(), 0, 182, 150, 180);
            this.comboBoxUsbPreset = Row(this, "Tx Preset", new ComboBox(), 0, 208, 150, 180);
            this.ResumeLayout(false);
        }

        public ComboBox comboBoxSkpInsert;
        public ComboBox comboBoxSkpFilter;
        public ComboBox comboBoxSkpSymbolLengthGen1;
        public NumericUpDown numericUpDownSkpIntervalGen1;
        public ComboBox comboBoxSkpDouble8B10B;
        public ComboBox comboBoxSkpSymbolLengthGen2;
        public NumericUpDown numericUpDownSkpIntervalGen2;
        public ComboBox comboBoxSkpDouble128B130B;
        public ComboBox comboBoxUsbPreset;
    }
}

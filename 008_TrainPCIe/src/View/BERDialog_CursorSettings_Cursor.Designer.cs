using System.Windows.Forms;

namespace TrainPCIe.View
{
    partial class BERDialog_CursorSettings_Cursor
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
            this.cursorMatrix = new BERDialog_CursorSettings_Cursor_Matrix();
            this.numericUpDownCMinus1 = new NumericUpDown();
            this.numericUpDownCPlus1 = new NumericUpDown();
            this.textBoxC0 = new TextBox();
            this.textBoxCMinus1Coefficient = new TextBox();
            this.textBoxC0Coefficient = new TextBox();
            this.textBoxCPlus1Coefficient = new TextBox();
            this.textBoxCMinus1CoefficientSetting = new TextBox();
            this.textBoxC0CoefficientSetting = new TextBox();
            this.textBoxCPlus1CoefficientSetting = new TextBox();
            this.textBoxPS_Calibrated = new TextBox();
            this.textBoxDE_Calibrated = new TextBox();
            this.textBoxBoost_Calibrated = new TextBox();
            this.textBoxPS_CalibratedSetting = new TextBox();
            this.textBoxDE_CalibratedSetting = new TextBox();
            this.SuspendLayout();
            this.cursorMatrix.Location = new System.Drawing.Point(8, 8);
            this.cursorMatrix.Name = "cursorMatrix";
            this.cursorMatrix.Size = new System.Drawing.Size(420, 200);
            this.Controls.Add(this.cursorMatrix);
            this.numericUpDownCMinus1.Location = new System.Drawing.Point(440, 8);
            this.numericUpDownCMinus1.Name = "numericUpDownCMinus1";
            this.numericUpDownCMinus1.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCMinus1);
            this.numericUpDownCPlus1.Location = new System.Drawing.Point(440, 34);
            this.numericUpDownCPlus1.Name = "numericUpDownCPlus1";
            this.numericUpDownCPlus1.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCPlus1);
            this.textBoxC0.Location = new System.Drawing.Point(440, 60);
            this.textBoxC0.Name = "textBoxC0";
            this.textBoxC0.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxC0);
            this.textBoxCMinus1Coefficient.Location = new System.Drawing.Point(440, 86);
            this.textBoxCMinus1Coefficient.Name = "textBoxCMinus1Coefficient";
            this.textBoxCMinus1Coefficient.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxCMinus1Coefficient);
            this.textBoxC0Coefficient.Location = new System.Drawing.Point(440, 112);
            this.textBoxC0Coefficient.Name = "textBoxC0Coefficient";
            this.textBoxC0Coefficient.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxC0Coefficient);
            this.textBoxCPlus1Coefficient.Location = new System.Drawing.Point(440, 138);
            this.textBoxCPlus1Coefficient.Name = "textBoxCPlus1Coefficient";
            this.textBoxCPlus1Coefficient.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxCPlus1Coefficient);
            this.textBoxCMinus1CoefficientSetting.Location = new System.Drawing.Point(440, 164);
            this.textBoxCMinus1CoefficientSetting.Name = "textBoxCMinus1CoefficientSetting";
            this.textBoxCMinus1CoefficientSetting.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxCMinus1CoefficientSetting);
            this.textBoxC0CoefficientSetting.Location = new System.Drawing.Point(440, 190);
            this.textBoxC0CoefficientSetting.Name = "textBoxC0CoefficientSetting";
            this.textBoxC0CoefficientSetting.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxC0CoefficientSetting);
            this.textBoxCPlus1CoefficientSetting.Location = new System.Drawing.Point(570, 8);
            this.textBoxCPlus1CoefficientSetting.Name = "textBoxCPlus1CoefficientSetting";
            this.textBoxCPlus1CoefficientSetting.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxCPlus1CoefficientSetting);
            this.textBoxPS_Calibrated.Location = new System.Drawing.Point(570, 34);
            this.textBoxPS_Calibrated.Name = "textBoxPS_Calibrated";
            this.textBoxPS_Calibrated.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxPS_Calibrated);
            this.textBoxDE_Calibrated.Location = new System.Drawing.Point(570, 60);
            this.textBoxDE_Calibrated.Name = "textBoxDE_Calibrated";
            this.textBoxDE_Calibrated.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxDE_Calibrated);
            this.textBoxBoost_Calibrated.Location = new System.Drawing.Point(570, 86);
            this.textBoxBoost_Calibrated.Name = "textBoxBoost_Calibrated";
            this.textBoxBoost_Calibrated.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxBoost_Calibrated);
            this.textBoxPS_CalibratedSetting.Location = new System.Drawing.Point(570, 112);
            this.textBoxPS_CalibratedSetting.Name = "textBoxPS_CalibratedSetting";
            this.textBoxPS_CalibratedSetting.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxPS_CalibratedSetting);
            this.textBoxDE_CalibratedSetting.Location = new System.Drawing.Point(570, 138);
            this.textBoxDE_CalibratedSetting.Name = "textBoxDE_CalibratedSetting";
            this.textBoxDE_CalibratedSetting.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxDE_CalibratedSetting);
            this.Size = new System.Drawing.Size(698, 218);
            this.Name = "BERDialog_CursorSettings_Cursor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public BERDialog_CursorSettings_Cursor_Matrix cursorMatrix;
        public NumericUpDown numericUpDownCMinus1;
        public NumericUpDown numericUpDownCPlus1;
        public TextBox textBoxC0;
        public TextBox textBoxCMinus1Coefficient;
        public TextBox textBoxC0Coefficient;
        public TextBox textBoxCPlus1Coefficient;
        public TextBox textBoxCMinus1CoefficientSetting;
        public TextBox textBoxC0CoefficientSetting;
        public TextBox textBoxCPlus1CoefficientSetting;
        public TextBox textBoxPS_Calibrated;
        public TextBox textBoxDE_Calibrated;
        public TextBox textBoxBoost_Calibrated;
        public TextBox textBoxPS_CalibratedSetting;
        public TextBox textBoxDE_CalibratedSetting;
    }
}

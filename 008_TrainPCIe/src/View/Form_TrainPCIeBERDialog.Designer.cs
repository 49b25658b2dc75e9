using System.Windows.Forms;

namespace TrainPCIe.View
{
    partial class Form_TrainPCIeBERDialog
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
            this.comboBoxSetupMethod = new ComboBox();
            this.textBoxRcvPol = new TextBox();
            this.numericUpDownCTLEValueGen3 = new NumericUpDown();
            this.numericUpDownCTLEValueGen4 = new NumericUpDown();
            this.numericUpDownCTLEValueGen5 = new NumericUpDown();
            this.buttonBerMeasurement = new Button();
            this.buttonChangeDisplayMode = new Button();
            this.PresetParameters = new BERDialog_CursorSettings_Preset();
            this.UserParameters = new BERDialog_CursorSettings_User();
            this.CursorParameters = new BERDialog_CursorSettings_Cursor();
            this.mainAppParameters1 = new MainAppParameters();
            this.SuspendLayout();
            this.comboBoxSetupMethod.Location = new System.Drawing.Point(8, 8);
            this.comboBoxSetupMethod.Name = "comboBoxSetupMethod";
            this.comboBoxSetupMethod.Size = new System.Drawing.Size(120, 21);
            this.comboBoxSetupMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Controls.Add(this.comboBoxSetupMethod);
            this.textBoxRcvPol.Location = new System.Drawing.Point(138, 8);
            this.textBoxRcvPol.Name = "textBoxRcvPol";
            this.textBoxRcvPol.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBoxRcvPol);
            this.numericUpDownCTLEValueGen3.Location = new System.Drawing.Point(268, 8);
            this.numericUpDownCTLEValueGen3.Name = "numericUpDownCTLEValueGen3";
            this.numericUpDownCTLEValueGen3.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCTLEValueGen3);
            this.numericUpDownCTLEValueGen4.Location = new System.Drawing.Point(268, 8);
            this.numericUpDownCTLEValueGen4.Name = "numericUpDownCTLEValueGen4";
            this.numericUpDownCTLEValueGen4.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCTLEValueGen4);
            this.numericUpDownCTLEValueGen5.Location = new System.Drawing.Point(268, 8);
            this.numericUpDownCTLEValueGen5.Name = "numericUpDownCTLEValueGen5";
            this.numericUpDownCTLEValueGen5.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCTLEValueGen5);
            this.buttonBerMeasurement.Location = new System.Drawing.Point(398, 8);
            this.buttonBerMeasurement.Name = "buttonBerMeasurement";
            this.buttonBerMeasurement.Size = new System.Drawing.Size(120, 24);
            this.buttonBerMeasurement.Text = "BER Measurement";
            this.Controls.Add(this.buttonBerMeasurement);
            this.buttonChangeDisplayMode.Location = new System.Drawing.Point(528, 8);
            this.buttonChangeDisplayMode.Name = "buttonChangeDisplayMode";
            this.buttonChangeDisplayMode.Size = new System.Drawing.Size(120, 24);
            this.buttonChangeDisplayMode.Text = "<< >>";
            this.Controls.Add(this.buttonChangeDisplayMode);
            this.PresetParameters.Location = new System.Drawing.Point(8, 40);
            this.PresetParameters.Name = "PresetParameters";
            this.PresetParameters.Size = new System.Drawing.Size(700, 260);
            this.Controls.Add(this.PresetParameters);
            this.UserParameters.Location = new System.Drawing.Point(8, 40);
            this.UserParameters.Name = "UserParameters";
            this.UserParameters.Size = new System.Drawing.Size(700, 260);
            this.Controls.Add(this.UserParameters);
            this.CursorParameters.Location = new System.Drawing.Point(8, 40);
            this.CursorParameters.Name = "CursorParameters";
            this.CursorParameters.Size = new System.Drawing.Size(700, 260);
            this.Controls.Add(this.CursorParameters);
            this.mainAppParameters1.Location = new System.Drawing.Point(716, 8);
            this.mainAppParameters1.Name = "mainAppParameters1";
            this.mainAppParameters1.Size = new System.Drawing.Size(660, 290);
            this.Controls.Add(this.mainAppParameters1);
            this.ClientSize = new System.Drawing.Size(1384, 308);
            this.Name = "Form_TrainPCIeBERDialog";
            this.Text = "BER Measurement";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ComboBox comboBoxSetupMethod;
        public TextBox textBoxRcvPol;
        public NumericUpDown numericUpDownCTLEValueGen3;
        public NumericUpDown numericUpDownCTLEValueGen4;
        public NumericUpDown numericUpDownCTLEValueGen5;
        public Button buttonBerMeasurement;
        public Button buttonChangeDisplayMode;
        public BERDialog_CursorSettings_Preset PresetParameters;
        public BERDialog_CursorSettings_User UserParameters;
        public BERDialog_CursorSettings_Cursor CursorParameters;
        public MainAppParameters mainAppParameters1;
    }
}

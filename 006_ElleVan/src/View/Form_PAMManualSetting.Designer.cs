namespace ElleVan.View
{
    partial class Form_PAMManualSetting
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelCond = new System.Windows.Forms.Label();
            this.comboBoxPAMCurrentAmplifiersCond = new System.Windows.Forms.ComboBox();
            this.comboBoxPAMCurrentAmplifiersData = new System.Windows.Forms.ComboBox();
            this.labelHeadData = new System.Windows.Forms.Label();
            this.labelHeadXData = new System.Windows.Forms.Label();
            this.labelHeadDelay = new System.Windows.Forms.Label();
            this.labelUpperEye = new System.Windows.Forms.Label();
            this.numericUpDownPAMUpperEyeThresholdData = new System.Windows.Forms.NumericUpDown();
            this.textboxDummyUpperEyeThresholdData = new System.Windows.Forms.TextBox();
            this.numericUpDownPAMUpperEyeThresholdXData = new System.Windows.Forms.NumericUpDown();
            this.textboxDummyUpperEyeThresholdXData = new System.Windows.Forms.TextBox();
            this.numericUpDownPAMUpperEyeClockDelaymUI = new System.Windows.Forms.NumericUpDown();
            this.labelMiddleEye = new System.Windows.Forms.Label();
            this.numericUpDownPAMMiddleEyeThresholdData = new System.Windows.Forms.NumericUpDown();
            this.textboxDummyMiddleEyeThresholdData = new System.Windows.Forms.TextBox();
            this.numericUpDownPAMMiddleEyeThresholdXData = new System.Windows.Forms.NumericUpDown();
            this.textboxDummyMiddleEyeThresholdXData = new System.Windows.Forms.TextBox();
            this.numericUpDownPAMMiddleEyeClockDelaymUI = new System.Windows.Forms.NumericUpDown();
            this.labelLowerEye = new System.Windows.Forms.Label();
            this.numericUpDownPAMLowerEyeThresholdData = new System.Windows.Forms.NumericUpDown();
            this.textboxDummyLowerEyeThresholdData = new System.Windows.Forms.TextBox();
            this.numericUpDownPAMLowerEyeThresholdXData = new System.Windows.Forms.NumericUpDown();
            this.textboxDummyLowerEyeThresholdXData = new System.Windows.Forms.TextBox();
            this.numericUpDownPAMLowerEyeClockDelaymUI = new System.Windows.Forms.NumericUpDown();
            this.checkBoxTestSequenceOnOff = new System.Windows.Forms.CheckBox();
            this.buttonPAMManualSettingClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMUpperEyeThresholdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMUpperEyeThresholdXData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMUpperEyeClockDelaymUI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMMiddleEyeThresholdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMMiddleEyeThresholdXData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMMiddleEyeClockDelaymUI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMLowerEyeThresholdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMLowerEyeThresholdXData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMLowerEyeClockDelaymUI)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCond
            // 
            this.labelCond.AutoSize = true;
            this.labelCond.Location = new System.Drawing.Point(12, 15);
            this.labelCond.Name = "labelCond";
            this.labelCond.Text = "Input Condition";
            // 
            // comboBoxPAMCurrentAmplifiersCond
            // 
            this.comboBoxPAMCurrentAmplifiersCond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPAMCurrentAmplifiersCond.Location = new System.Drawing.Point(110, 12);
            this.comboBoxPAMCurrentAmplifiersCond.Name = "comboBoxPAMCurrentAmplifiersCond";
            this.comboBoxPAMCurrentAmplifiersCond.Size = new System.Drawing.Size(150, 21);
            // 
            // comboBoxPAMCurrentAmplifiersData
            // 
            this.comboBoxPAMCurrentAmplifiersData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPAMCurrentAmplifiersData.Location = new System.Drawing.Point(270, 12);
            this.comboBoxPAMCurrentAmplifiersData.Name = "comboBoxPAMCurrentAmplifiersData";
            this.comboBoxPAMCurrentAmplifiersData.Size = new System.Drawing.Size(80, 21);
            // 
            // labelHeadData
            // 
            this.labelHeadData.AutoSize = true;
            this.labelHeadData.Location = new System.Drawing.Point(110, 42);
            this.labelHeadData.Name = "labelHeadData";
            this.labelHeadData.Text = "Data Vth [V]";
            // 
            // labelHeadXData
            // 
            this.labelHeadXData.AutoSize = true;
            this.labelHeadXData.Location = new System.Drawing.Point(210, 42);
            this.labelHeadXData.Name = "labelHeadXData";
            this.labelHeadXData.Text = "XData Vth [V]";
            // 
            // labelHeadDelay
            // 
            this.labelHeadDelay.AutoSize = true;
            this.labelHeadDelay.Location = new System.Drawing.Point(310, 42);
            this.labelHeadDelay.Name = "labelHeadDelay";
            this.labelHeadDelay.Text = "Clock Delay [mUI]";
            // 
            // labelUpperEye
            // 
            this.labelUpperEye.AutoSize = true;
            this.labelUpperEye.Location = new System.Drawing.Point(12, 65);
            this.labelUpperEye.Name = "labelUpperEye";
            this.labelUpperEye.Text = "Upper Eye";
            // 
            // numericUpDownPAMUpperEyeThresholdData
            // 
            this.numericUpDownPAMUpperEyeThresholdData.DecimalPlaces = 3;
            this.numericUpDownPAMUpperEyeThresholdData.Location = new System.Drawing.Point(110, 62);
            this.numericUpDownPAMUpperEyeThresholdData.Name = "numericUpDownPAMUpperEyeThresholdData";
            this.numericUpDownPAMUpperEyeThresholdData.Size = new System.Drawing.Size(90, 20);
            // 
            // textboxDummyUpperEyeThresholdData
            // 
            this.textboxDummyUpperEyeThresholdData.Enabled = false;
            this.textboxDummyUpperEyeThresholdData.Location = new System.Drawing.Point(110, 62);
            this.textboxDummyUpperEyeThresholdData.Name = "textboxDummyUpperEyeThresholdData";
            this.textboxDummyUpperEyeThresholdData.ReadOnly = true;
            this.textboxDummyUpperEyeThresholdData.Size = new System.Drawing.Size(90, 20);
            this.textboxDummyUpperEyeThresholdData.Visible = false;
            // 
            // numericUpDownPAMUpperEyeThresholdXData
            // 
            this.numericUpDownPAMUpperEyeThresholdXData.DecimalPlaces = 3;
            this.numericUpDownPAMUpperEyeThresholdXData.Location = new System.Drawing.Point(210, 62);
            this.numericUpDownPAMUpperEyeThresholdXData.Name = "numericUpDownPAMUpperEyeThresholdXData";
            this.numericUpDownPAMUpperEyeThresholdXData.Size = new System.Drawing.Size(90, 20);
            // 
            // textboxDummyUpperEyeThresholdXData
            // 
            this.textboxDummyUpperEyeThresholdXData.Enabled = false;
            this.textboxDummyUpperEyeThresholdXData.Location = new System.Drawing.Point(210, 62);
            this.textboxDummyUpperEyeThresholdXData.Name = "textboxDummyUpperEyeThresholdXData";
            this.textboxDummyUpperEyeThresholdXData.ReadOnly = true;
            this.textboxDummyUpperEyeThresholdXData.Size = new System.Drawing.Size(90, 20);
            this.textboxDummyUpperEyeThresholdXData.Visible = false;
            // 
            // numericUpDownPAMUpperEyeClockDelaymUI
            // 
            this.numericUpDownPAMUpperEyeClockDelaymUI.Location = new System.Drawing.Point(310, 62);
            this.numericUpDownPAMUpperEyeClockDelaymUI.Name = "numericUpDownPAMUpperEyeClockDelaymUI";
            this.numericUpDownPAMUpperEyeClockDelaymUI.Size = new System.Drawing.Size(90, 20);
            // 
            // labelMiddleEye
            // 
            this.labelMiddleEye.AutoSize = true;
            this.labelMiddleEye.Location = new System.Drawing.Point(12, 91);
            this.labelMiddleEye.Name = "labelMiddleEye";
            this.labelMiddleEye.Text = "Middle Eye";
            // 
            // numericUpDownPAMMiddleEyeThresholdData
            // 
            this.numericUpDownPAMMiddleEyeThresholdData.DecimalPlaces = 3;
            this.numericUpDownPAMMiddleEyeThresholdData.Location = new System.Drawing.Point(110, 88);
            this.numericUpDownPAMMiddleEyeThresholdData.Name = "numericUpDownPAMMiddleEyeThresholdData";
            this.numericUpDownPAMMiddleEyeThresholdData.Size = new System.Drawing.Size(90, 20);
            // 
            // textboxDummyMiddleEyeThresholdData
            // 
            this.textboxDummyMiddleEyeThresholdData.Enabled = false;
            this.textboxDummyMiddleEyeThresholdData.Location = new System.Drawing.Point(110, 88);
            this.textboxDummyMiddleEyeThresholdData.Name = "textboxDummyMiddleEyeThresholdData";
            this.textboxDummyMiddleEyeThresholdData.ReadOnly = true;
            this.textboxDummyMiddleEyeThresholdData.Size = new System.Drawing.Size(90, 20);
            this.textboxDummyMiddleEyeThresholdData.Visible = false;
            // 
            // numericUpDownPAMMiddleEyeThresholdXData
            // 
            this.numericUpDownPAMMiddleEyeThresholdXData.DecimalPlaces = 3;
            this.numericUpDownPAMMiddleEyeThresholdXData.Location = new System.Drawing.Point(210, 88);
            this.numericUpDownPAMMiddleEyeThresholdXData.Name = "numericUpDownPAMMiddleEyeThresholdXData";
            this.numericUpDownPAMMiddleEyeThresholdXData.Size = new System.Drawing.Size(90, 20);
            // 
            // textboxDummyMiddleEyeThresholdXData
            // 
            this.textboxDummyMiddleEyeThresholdXData.Enabled = false;
            this.textboxDummyMiddleEyeThresholdXData.Location = new System.Drawing.Point(210, 88);
            this.textboxDummyMiddleEyeThresholdXData.Name = "textboxDummyMiddleEyeThresholdXData";
            this.textboxDummyMiddleEyeThresholdXData.ReadOnly = true;
            this.textboxDummyMiddleEyeThresholdXData.Size = new System.Drawing.Size(90, 20);
            this.textboxDummyMiddleEyeThresholdXData.Visible = false;
            // 
            // numericUpDownPAMMiddleEyeClockDelaymUI
            // 
            this.numericUpDownPAMMiddleEyeClockDelaymUI.Location = new System.Drawing.Point(310, 88);
            this.numericUpDownPAMMiddleEyeClockDelaymUI.Name = "numericUpDownPAMMiddleEyeClockDelaymUI";
            this.numericUpDownPAMMiddleEyeClockDelaymUI.Size = new System.Drawing.Size(90, 20);
            // 
            // labelLowerEye
            // 
            this.labelLowerEye.AutoSize = true;
            this.labelLowerEye.Location = new System.Drawing.Point(12, 117);
            this.labelLowerEye.Name = "labelLowerEye";
            this.labelLowerEye.Text = "Lower Eye";
            // 
            // numericUpDownPAMLowerEyeThresholdData
            // 
            this.numericUpDownPAMLowerEyeThresholdData.DecimalPlaces = 3;
            this.numericUpDownPAMLowerEyeThresholdData.Location = new System.Drawing.Point(110, 114);
            this.numericUpDownPAMLowerEyeThresholdData.Name = "numericUpDownPAMLowerEyeThresholdData";
            this.numericUpDownPAMLowerEyeThresholdData.Size = new System.Drawing.Size(90, 20);
            // 
            // textboxDummyLowerEyeThresholdData
            // 
            this.textboxDummyLowerEyeThresholdData.Enabled = false;
            this.textboxDummyLowerEyeThresholdData.Location = new System.Drawing.Point(110, 114);
            this.textboxDummyLowerEyeThresholdData.Name = "textboxDummyLowerEyeThresholdData";
            this.textboxDummyLowerEyeThresholdData.ReadOnly = true;
            this.textboxDummyLowerEyeThresholdData.Size = new System.Drawing.Size(90, 20);
            this.textboxDummyLowerEyeThresholdData.Visible = false;
            // 
            // numericUpDownPAMLowerEyeThresholdXData
            // 
            this.numericUpDownPAMLowerEyeThresholdXData.DecimalPlaces = 3;
            this.numericUpDownPAMLowerEyeThresholdXData.Location = new System.Drawing.Point(210, 114);
            this.numericUpDownPAMLowerEyeThresholdXData.Name = "numericUpDownPAMLowerEyeThresholdXData";
            this.numericUpDownPAMLowerEyeThresholdXData.Size = new System.Drawing.Size(90, 20);
            // 
            // textboxDummyLowerEyeThresholdXData
            // 
            this.textboxDummyLowerEyeThresholdXData.Enabled = false;
            this.textboxDummyLowerEyeThresholdXData.Location = new System.Drawing.Point(210, 114);
            this.textboxDummyLowerEyeThresholdXData.Name = "textboxDummyLowerEyeThresholdXData";
            this.textboxDummyLowerEyeThresholdXData.ReadOnly = true;
            this.textboxDummyLowerEyeThresholdXData.Size = new System.Drawing.Size(90, 20);
            this.textboxDummyLowerEyeThresholdXData.Visible = false;
            // 
            // numericUpDownPAMLowerEyeClockDelaymUI
            // 
            this.numericUpDownPAMLowerEyeClockDelaymUI.Location = new System.Drawing.Point(310, 114);
            this.numericUpDownPAMLowerEyeClockDelaymUI.Name = "numericUpDownPAMLowerEyeClockDelaymUI";
            this.numericUpDownPAMLowerEyeClockDelaymUI.Size = new System.Drawing.Size(90, 20);
            // 
            // checkBoxTestSequenceOnOff
            // 
            this.checkBoxTestSequenceOnOff.AutoSize = true;
            this.checkBoxTestSequenceOnOff.Location = new System.Drawing.Point(15, 152);
            this.checkBoxTestSequenceOnOff.Name = "checkBoxTestSequenceOnOff";
            this.checkBoxTestSequenceOnOff.Text = "Test Sequence";
            this.checkBoxTestSequenceOnOff.UseVisualStyleBackColor = true;
            // 
            // buttonPAMManualSettingClose
            // 
            this.buttonPAMManualSettingClose.Location = new System.Drawing.Point(310, 148);
            this.buttonPAMManualSettingClose.Name = "buttonPAMManualSettingClose";
            this.buttonPAMManualSettingClose.Size = new System.Drawing.Size(90, 28);
            this.buttonPAMManualSettingClose.Text = "Close";
            this.buttonPAMManualSettingClose.UseVisualStyleBackColor = true;
            // 
            // Form_PAMManualSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(412, 188);
            this.Controls.Add(this.labelCond);
            this.Controls.Add(this.comboBoxPAMCurrentAmplifiersCond);
            this.Controls.Add(this.comboBoxPAMCurrentAmplifiersData);
            this.Controls.Add(this.labelHeadData);
            this.Controls.Add(this.labelHeadXData);
            this.Controls.Add(this.labelHeadDelay);
            this.Controls.Add(this.labelUpperEye);
            this.Controls.Add(this.numericUpDownPAMUpperEyeThresholdData);
            this.Controls.Add(this.textboxDummyUpperEyeThresholdData);
            this.Controls.Add(this.numericUpDownPAMUpperEyeThresholdXData);
            this.Controls.Add(this.textboxDummyUpperEyeThresholdXData);
            this.Controls.Add(this.numericUpDownPAMUpperEyeClockDelaymUI);
            this.Controls.Add(this.labelMiddleEye);
            this.Controls.Add(this.numericUpDownPAMMiddleEyeThresholdData);
            this.Controls.Add(this.textboxDummyMiddleEyeThresholdData);
            this.Controls.Add(this.numericUpDownPAMMiddleEyeThresholdXData);
            this.Controls.Add(this.textboxDummyMiddleEyeThresholdXData);
            this.Controls.Add(this.numericUpDownPAMMiddleEyeClockDelaymUI);
            this.Controls.Add(this.labelLowerEye);
            this.Controls.Add(this.numericUpDownPAMLowerEyeThresholdData);
            this.Controls.Add(this.textboxDummyLowerEyeThresholdData);
            this.Controls.Add(this.numericUpDownPAMLowerEyeThresholdXData);
            this.Controls.Add(this.textboxDummyLowerEyeThresholdXData);
            this.Controls.Add(this.numericUpDownPAMLowerEyeClockDelaymUI);
            this.Controls.Add(this.checkBoxTestSequenceOnOff);
            this.Controls.Add(this.buttonPAMManualSettingClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_PAMManualSetting";
            this.ShowInTaskbar = false;
            this.Text = "PAM Manual Setting";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMUpperEyeThresholdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMUpperEyeThresholdXData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMUpperEyeClockDelaymUI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMMiddleEyeThresholdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMMiddleEyeThresholdXData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMMiddleEyeClockDelaymUI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMLowerEyeThresholdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMLowerEyeThresholdXData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPAMLowerEyeClockDelaymUI)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelCond;
        public System.Windows.Forms.ComboBox comboBoxPAMCurrentAmplifiersCond;
        public System.Windows.Forms.ComboBox comboBoxPAMCurrentAmplifiersData;
        private System.Windows.Forms.Label labelHeadData;
        private System.Windows.Forms.Label labelHeadXData;
        private System.Windows.Forms.Label labelHeadDelay;
        private System.Windows.Forms.Label labelUpperEye;
        public System.Windows.Forms.NumericUpDown numericUpDownPAMUpperEyeThresholdData;
        public System.Windows.Forms.TextBox textboxDummyUpperEyeThresholdData;
        public System.Windows.Forms.NumericUpDown numericUpDownPAMUpperEyeThresholdXData;
        public System.Windows.Forms.TextBox textboxDummyUpperEyeThresholdXData;
        public System.Windows.Forms.NumericUpDown numericUpDownPAMUpperEyeClockDelaymUI;
        private System.Windows.Forms.Label labelMiddleEye;
        public System.Windows.Forms.NumericUpDown numericUpDownPAMMiddleEyeThresholdData;
        public System.Windows.Forms.TextBox textboxDummyMiddleEyeThresholdData;
        public System.Windows.Forms.NumericUpDown numericUpDownPAMMiddleEyeThresholdXData;
        public System.Windows.Forms.TextBox textboxDummyMiddleEyeThresholdXData;
        public System.Windows.Forms.NumericUpDown numericUpDownPAMMiddleEyeClockDelaymUI;
        private System.Windows.Forms.Label labelLowerEye;
        public System.Windows.Forms.NumericUpDown numericUpDownPAMLowerEyeThresholdData;
        public System.Windows.Forms.TextBox textboxDummyLowerEyeThresholdData;
        public System.Windows.Forms.NumericUpDown numericUpDownPAMLowerEyeThresholdXData;
        public System.Windows.Forms.TextBox textboxDummyLowerEyeThresholdXData;
        public System.Windows.Forms.NumericUpDown numericUpDownPAMLowerEyeClockDelaymUI;
        public System.Windows.Forms.CheckBox checkBoxTestSequenceOnOff;
        public System.Windows.Forms.Button buttonPAMManualSettingClose;
    }
}

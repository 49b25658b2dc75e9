namespace ElleVan.View
{
    partial class Form_SetSJStep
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
            this.labelSJStepHigh = new System.Windows.Forms.Label();
            this.numericUpDownCylatroSJStepHigh = new System.Windows.Forms.NumericUpDown();
            this.labelSJStepMid = new System.Windows.Forms.Label();
            this.numericUpDownCylatroSJStepMid = new System.Windows.Forms.NumericUpDown();
            this.labelSJStepLow = new System.Windows.Forms.Label();
            this.numericUpDownCylatroSJStepLow = new System.Windows.Forms.NumericUpDown();
            this.labelSJStepVlow = new System.Windows.Forms.Label();
            this.numericUpDownCylatroSJStepVlow = new System.Windows.Forms.NumericUpDown();
            this.labelSJWaitingTimer = new System.Windows.Forms.Label();
            this.numericUpDownCylatroSJWaitingTimer = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSJDecrease = new System.Windows.Forms.CheckBox();
            this.checkBoxSJIncrease = new System.Windows.Forms.CheckBox();
            this.buttonSetSJClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJStepHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJStepMid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJStepLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJStepVlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJWaitingTimer)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSJStepHigh
            // 
            this.labelSJStepHigh.AutoSize = true;
            this.labelSJStepHigh.Location = new System.Drawing.Point(12, 15);
            this.labelSJStepHigh.Name = "labelSJStepHigh";
            this.labelSJStepHigh.Text = "SJ Step, high frequency";
            // 
            // numericUpDownCylatroSJStepHigh
            // 
            this.numericUpDownCylatroSJStepHigh.Location = new System.Drawing.Point(170, 12);
            this.numericUpDownCylatroSJStepHigh.Name = "numericUpDownCylatroSJStepHigh";
            this.numericUpDownCylatroSJStepHigh.Size = new System.Drawing.Size(80, 20);
            // 
            // labelSJStepMid
            // 
            this.labelSJStepMid.AutoSize = true;
            this.labelSJStepMid.Location = new System.Drawing.Point(12, 41);
            this.labelSJStepMid.Name = "labelSJStepMid";
            this.labelSJStepMid.Text = "SJ Step, middle frequency";
            // 
            // numericUpDownCylatroSJStepMid
            // 
            this.numericUpDownCylatroSJStepMid.Location = new System.Drawing.Point(170, 38);
            this.numericUpDownCylatroSJStepMid.Name = "numericUpDownCylatroSJStepMid";
            this.numericUpDownCylatroSJStepMid.Size = new System.Drawing.Size(80, 20);
            // 
            // labelSJStepLow
            // 
            this.labelSJStepLow.AutoSize = true;
            this.labelSJStepLow.Location = new System.Drawing.Point(12, 67);
            this.labelSJStepLow.Name = "labelSJStepLow";
            this.labelSJStepLow.Text = "SJ Step, low frequency";
            // 
            // numericUpDownCylatroSJStepLow
            // 
            this.numericUpDownCylatroSJStepLow.Location = new System.Drawing.Point(170, 64);
            this.numericUpDownCylatroSJStepLow.Name = "numericUpDownCylatroSJStepLow";
            this.numericUpDownCylatroSJStepLow.Size = new System.Drawing.Size(80, 20);
            // 
            // labelSJStepVlow
            // 
            this.labelSJStepVlow.AutoSize = true;
            this.labelSJStepVlow.Location = new System.Drawing.Point(12, 93);
            this.labelSJStepVlow.Name = "labelSJStepVlow";
            this.labelSJStepVlow.Text = "SJ Step, very low frequency";
            // 
            // numericUpDownCylatroSJStepVlow
            // 
            this.numericUpDownCylatroSJStepVlow.Location = new System.Drawing.Point(170, 90);
            this.numericUpDownCylatroSJStepVlow.Name = "numericUpDownCylatroSJStepVlow";
            this.numericUpDownCylatroSJStepVlow.Size = new System.Drawing.Size(80, 20);
            // 
            // labelSJWaitingTimer
            // 
            this.labelSJWaitingTimer.AutoSize = true;
            this.labelSJWaitingTimer.Location = new System.Drawing.Point(12, 119);
            this.labelSJWaitingTimer.Name = "labelSJWaitingTimer";
            this.labelSJWaitingTimer.Text = "Waiting Time [s]";
            // 
            // numericUpDownCylatroSJWaitingTimer
            // 
            this.numericUpDownCylatroSJWaitingTimer.DecimalPlaces = 1;
            this.numericUpDownCylatroSJWaitingTimer.Location = new System.Drawing.Point(170, 116);
            this.numericUpDownCylatroSJWaitingTimer.Name = "numericUpDownCylatroSJWaitingTimer";
            this.numericUpDownCylatroSJWaitingTimer.Size = new System.Drawing.Size(80, 20);
            // 
            // checkBoxSJDecrease
            // 
            this.checkBoxSJDecrease.AutoSize = true;
            this.checkBoxSJDecrease.Location = new System.Drawing.Point(15, 146);
            this.checkBoxSJDecrease.Name = "checkBoxSJDecrease";
            this.checkBoxSJDecrease.Text = "Decrease SJ to zero";
            this.checkBoxSJDecrease.UseVisualStyleBackColor = true;
            // 
            // checkBoxSJIncrease
            // 
            this.checkBoxSJIncrease.AutoSize = true;
            this.checkBoxSJIncrease.Location = new System.Drawing.Point(15, 170);
            this.checkBoxSJIncrease.Name = "checkBoxSJIncrease";
            this.checkBoxSJIncrease.Text = "Increase SJ from the first value";
            this.checkBoxSJIncrease.UseVisualStyleBackColor = true;
            // 
            // buttonSetSJClose
            // 
            this.buttonSetSJClose.Location = new System.Drawing.Point(170, 200);
            this.buttonSetSJClose.Name = "buttonSetSJClose";
            this.buttonSetSJClose.Size = new System.Drawing.Size(80, 28);
            this.buttonSetSJClose.Text = "Close";
            this.buttonSetSJClose.UseVisualStyleBackColor = true;
            // 
            // Form_SetSJStep
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(264, 240);
            this.Controls.Add(this.labelSJStepHigh);
            this.Controls.Add(this.numericUpDownCylatroSJStepHigh);
            this.Controls.Add(this.labelSJStepMid);
            this.Controls.Add(this.numericUpDownCylatroSJStepMid);
            this.Controls.Add(this.labelSJStepLow);
            this.Controls.Add(this.numericUpDownCylatroSJStepLow);
            this.Controls.Add(this.labelSJStepVlow);
            this.Controls.Add(this.numericUpDownCylatroSJStepVlow);
            this.Controls.Add(this.labelSJWaitingTimer);
            this.Controls.Add(this.numericUpDownCylatroSJWaitingTimer);
            this.Controls.Add(this.checkBoxSJDecrease);
            this.Controls.Add(this.checkBoxSJIncrease);
            this.Controls.Add(this.buttonSetSJClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SetSJStep";
            this.ShowInTaskbar = false;
            this.Text = "SJ Step Settings";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJStepHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJStepMid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJStepLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJStepVlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSJWaitingTimer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelSJStepHigh;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroSJStepHigh;
        private System.Windows.Forms.Label labelSJStepMid;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroSJStepMid;
        private System.Windows.Forms.Label labelSJStepLow;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroSJStepLow;
        private System.Windows.Forms.Label labelSJStepVlow;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroSJStepVlow;
        private System.Windows.Forms.Label labelSJWaitingTimer;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroSJWaitingTimer;
        public System.Windows.Forms.CheckBox checkBoxSJDecrease;
        public System.Windows.Forms.CheckBox checkBoxSJIncrease;
        public System.Windows.Forms.Button buttonSetSJClose;
    }
}

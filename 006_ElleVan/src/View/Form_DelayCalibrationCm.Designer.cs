namespace ElleVan.View
{
    partial class Form_DelayCalibrationCm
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
            this.pictureBoxConnect = new System.Windows.Forms.PictureBox();
            this.richTextBox_Instruction = new System.Windows.Forms.RichTextBox();
            this.labelCalibrationStatus = new System.Windows.Forms.Label();
            this.textBoxCalibrationStatus = new System.Windows.Forms.TextBox();
            this.progressBarDcal = new System.Windows.Forms.ProgressBar();
            this.buttonStopCalibration = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnect)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxConnect
            // 
            this.pictureBoxConnect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxConnect.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxConnect.Name = "pictureBoxConnect";
            this.pictureBoxConnect.Size = new System.Drawing.Size(600, 450);
            this.pictureBoxConnect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxConnect.TabStop = false;
            // 
            // richTextBox_Instruction
            // 
            this.richTextBox_Instruction.Location = new System.Drawing.Point(624, 12);
            this.richTextBox_Instruction.Name = "richTextBox_Instruction";
            this.richTextBox_Instruction.ReadOnly = true;
            this.richTextBox_Instruction.Size = new System.Drawing.Size(300, 450);
            this.richTextBox_Instruction.Text = "";
            // 
            // labelCalibrationStatus
            // 
            this.labelCalibrationStatus.AutoSize = true;
            this.labelCalibrationStatus.Location = new System.Drawing.Point(12, 481);
            this.labelCalibrationStatus.Name = "labelCalibrationStatus";
            this.labelCalibrationStatus.Text = "Status";
            // 
            // textBoxCalibrationStatus
            // 
            this.textBoxCalibrationStatus.Location = new System.Drawing.Point(60, 478);
            this.textBoxCalibrationStatus.Name = "textBoxCalibrationStatus";
            this.textBoxCalibrationStatus.ReadOnly = true;
            this.textBoxCalibrationStatus.Size = new System.Drawing.Size(300, 20);
            // 
            // progressBarDcal
            // 
            this.progressBarDcal.Location = new System.Drawing.Point(372, 476);
            this.progressBarDcal.Name = "progressBarDcal";
            this.progressBarDcal.Size = new System.Drawing.Size(390, 24);
            // 
            // buttonStopCalibration
            // 
            this.buttonStopCalibration.Location = new System.Drawing.Point(774, 474);
            this.buttonStopCalibration.Name = "buttonStopCalibration";
            this.buttonStopCalibration.Size = new System.Drawing.Size(150, 28);
            this.buttonStopCalibration.Text = "Stop Calibration";
            this.buttonStopCalibration.UseVisualStyleBackColor = true;
            // 
            // Form_DelayCalibrationCm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(936, 514);
            this.Controls.Add(this.pictureBoxConnect);
            this.Controls.Add(this.richTextBox_Instruction);
            this.Controls.Add(this.labelCalibrationStatus);
            this.Controls.Add(this.textBoxCalibrationStatus);
            this.Controls.Add(this.progressBarDcal);
            this.Controls.Add(this.buttonStopCalibration);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_DelayCalibrationCm";
            this.ShowInTaskbar = false;
            this.Text = "ED Delay Calibration";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.PictureBox pictureBoxConnect;
        public System.Windows.Forms.RichTextBox richTextBox_Instruction;
        private System.Windows.Forms.Label labelCalibrationStatus;
        public System.Windows.Forms.TextBox textBoxCalibrationStatus;
        public System.Windows.Forms.ProgressBar progressBarDcal;
        public System.Windows.Forms.Button buttonStopCalibration;
    }
}

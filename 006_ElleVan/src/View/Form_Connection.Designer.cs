namespace ElleVan.View
{
    partial class Form_Connection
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
            this.buttonConnectionDetail = new System.Windows.Forms.Button();
            this.buttonConnectionClose = new System.Windows.Forms.Button();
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
            // buttonConnectionDetail
            // 
            this.buttonConnectionDetail.Location = new System.Drawing.Point(624, 474);
            this.buttonConnectionDetail.Name = "buttonConnectionDetail";
            this.buttonConnectionDetail.Size = new System.Drawing.Size(90, 28);
            this.buttonConnectionDetail.Text = "Detail...";
            this.buttonConnectionDetail.UseVisualStyleBackColor = true;
            // 
            // buttonConnectionClose
            // 
            this.buttonConnectionClose.Location = new System.Drawing.Point(834, 474);
            this.buttonConnectionClose.Name = "buttonConnectionClose";
            this.buttonConnectionClose.Size = new System.Drawing.Size(90, 28);
            this.buttonConnectionClose.Text = "Close";
            this.buttonConnectionClose.UseVisualStyleBackColor = true;
            // 
            // Form_Connection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(936, 514);
            this.Controls.Add(this.pictureBoxConnect);
            this.Controls.Add(this.richTextBox_Instruction);
            this.Controls.Add(this.buttonConnectionDetail);
            this.Controls.Add(this.buttonConnectionClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Connection";
            this.ShowInTaskbar = false;
            this.Text = "Connection";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnect)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.PictureBox pictureBoxConnect;
        public System.Windows.Forms.RichTextBox richTextBox_Instruction;
        public System.Windows.Forms.Button buttonConnectionDetail;
        public System.Windows.Forms.Button buttonConnectionClose;
    }
}

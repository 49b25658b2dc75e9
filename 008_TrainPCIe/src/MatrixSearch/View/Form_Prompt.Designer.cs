using System.Windows.Forms;

namespace TrainPCIe.MatrixSearch.View
{
    partial class Form_Prompt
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
            this.labelMessage = new Label();
            this.buttonOK = new Button();
            this.buttonAbort = new Button();
            this.SuspendLayout();
            this.labelMessage.Location = new System.Drawing.Point(8, 8);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(360, 60);
            this.labelMessage.Text = "";
            this.Controls.Add(this.labelMessage);
            this.buttonOK.Location = new System.Drawing.Point(120, 76);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.Text = "OK";
            this.Controls.Add(this.buttonOK);
            this.buttonAbort.Location = new System.Drawing.Point(208, 76);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(80, 24);
            this.buttonAbort.Text = "Abort";
            this.Controls.Add(this.buttonAbort);
            this.ClientSize = new System.Drawing.Size(376, 108);
            this.Name = "Form_Prompt";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label labelMessage;
        public Button buttonOK;
        public Button buttonAbort;
    }
}

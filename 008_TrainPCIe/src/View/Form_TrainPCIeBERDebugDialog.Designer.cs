using System.Windows.Forms;

namespace TrainPCIe.View
{
    partial class Form_TrainPCIeBERDebugDialog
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
            this.ClientSize = new System.Drawing.Size(8, 8);
            this.Name = "Form_TrainPCIeBERDebugDialog";
            this.Text = "BER Debug";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}

using System.Windows.Forms;

namespace TrainPCIe.View
{
    partial class Form_TrainPCIeCoefficientMatrix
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
            this.Name = "Form_TrainPCIeCoefficientMatrix";
            this.Text = "Coefficient Matrix";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}

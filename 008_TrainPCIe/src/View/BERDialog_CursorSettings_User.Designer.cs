using System.Windows.Forms;

namespace TrainPCIe.View
{
    partial class BERDialog_CursorSettings_User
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
            this.numericUpDownPs = new NumericUpDown();
            this.numericUpDownDe = new NumericUpDown();
            this.textBoxEmphasisOverRangeMessage = new TextBox();
            this.SuspendLayout();
            this.numericUpDownPs.Location = new System.Drawing.Point(8, 8);
            this.numericUpDownPs.Name = "numericUpDownPs";
            this.numericUpDownPs.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownPs);
            this.numericUpDownDe.Location = new System.Drawing.Point(8, 34);
            this.numericUpDownDe.Name = "numericUpDownDe";
            this.numericUpDownDe.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownDe);
            this.textBoxEmphasisOverRangeMessage.Location = new System.Drawing.Point(8, 60);
            this.textBoxEmphasisOverRangeMessage.Name = "textBoxEmphasisOverRangeMessage";
            this.textBoxEmphasisOverRangeMessage.Size = new System.Drawing.Size(250, 20);
            this.textBoxEmphasisOverRangeMessage.ReadOnly = true;
            this.textBoxEmphasisOverRangeMessage.Visible = false;
            this.Controls.Add(this.textBoxEmphasisOverRangeMessage);
            this.Size = new System.Drawing.Size(266, 88);
            this.Name = "BERDialog_CursorSettings_User";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public NumericUpDown numericUpDownPs;
        public NumericUpDown numericUpDownDe;
        public TextBox textBoxEmphasisOverRangeMessage;
    }
}

using System.Windows.Forms;

namespace TrainPCIe.View
{
    partial class BERDialog_CursorSettings_Preset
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
            this.comboBoxPreset = new ComboBox();
            this.SuspendLayout();
            this.comboBoxPreset.Location = new System.Drawing.Point(8, 8);
            this.comboBoxPreset.Name = "comboBoxPreset";
            this.comboBoxPreset.Size = new System.Drawing.Size(120, 21);
            this.comboBoxPreset.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Controls.Add(this.comboBoxPreset);
            this.Size = new System.Drawing.Size(136, 37);
            this.Name = "BERDialog_CursorSettings_Preset";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ComboBox comboBoxPreset;
    }
}

namespace AdjustPAM.View.SubControls
{
    partial class Equipment_UseNoiseGenerator
    {
        private System.ComponentModel.IContainer components = null;
        private bool _isdisposed;

        protected override void Dispose(bool disposing)
        {
            if (!_isdisposed)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
                _isdisposed = true;
            }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.checkBoxUseNoiseGenerator = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxUseNoiseGenerator
            // 
            this.checkBoxUseNoiseGenerator.Location = new System.Drawing.Point(3, 2);
            this.checkBoxUseNoiseGenerator.Name = "checkBoxUseNoiseGenerator";
            this.checkBoxUseNoiseGenerator.Size = new System.Drawing.Size(164, 29);
            this.checkBoxUseNoiseGenerator.TabIndex = 0;
            this.checkBoxUseNoiseGenerator.Text = "Use Noise Generator";
            this.checkBoxUseNoiseGenerator.UseVisualStyleBackColor = true;
            // 
            // Equipment_UseNoiseGenerator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.checkBoxUseNoiseGenerator);
            this.Font = new System.Drawing.Font("Calibri", 12F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Equipment_UseNoiseGenerator";
            this.Size = new System.Drawing.Size(174, 30);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxUseNoiseGenerator;
    }
}

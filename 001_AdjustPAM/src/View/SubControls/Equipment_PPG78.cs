using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    /// <summary>
    /// Row of the equipment group box: the PPG pair for linear inputs 7 and 8.
    /// </summary>
    public class Equipment_PPG78 : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public Equipment_PPG78()
        {
            InitializeComponent();
        }

        public ComboBox ComboBoxPPG78 { get { return comboBox; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(3, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(160, 20);
            this.label.Text = "Input7&&8";
            // 
            // comboBox
            // 
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Location = new System.Drawing.Point(3, 20);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(330, 20);
            this.comboBox.TabIndex = 0;
            // 
            // Equipment_PPG78
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label);
            this.Controls.Add(this.comboBox);
            this.Name = "Equipment_PPG78";
            this.Size = new System.Drawing.Size(340, 44);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label;
        private System.Windows.Forms.ComboBox comboBox;
    }
}

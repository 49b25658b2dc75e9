using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    /// <summary>
    /// One row of the equipment group box: a caption over a drop-down list of modules. The
    /// Equipment_* rows differ only in name and caption.
    /// </summary>
    public class EquipmentSelectRow : UserControl
    {
        protected ComboBox comboBox;
        private Label label;

        public EquipmentSelectRow(string name, string caption)
        {
            this.label = new Label();
            this.comboBox = new ComboBox();
            this.SuspendLayout();
            this.label.Location = new System.Drawing.Point(3, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(160, 20);
            this.label.Text = caption;
            this.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox.Location = new System.Drawing.Point(3, 20);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(330, 20);
            this.comboBox.TabIndex = 0;
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.label);
            this.Controls.Add(this.comboBox);
            this.Name = name;
            this.Size = new System.Drawing.Size(340, 44);
            this.ResumeLayout(false);
        }
    }
}

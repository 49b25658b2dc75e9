using System.Windows.Forms;

namespace TrainPCIe.View
{
    partial class Form_TrainPCIeDumpDebugRAM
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
            this.comboBoxModule = new ComboBox();
            this.comboBoxTrigger = new ComboBox();
            this.buttonStartStop = new Button();
            this.buttonUpdate = new Button();
            this.textBox = new TextBox();
            this.richTextBox = new RichTextBox();
            this.SuspendLayout();
            this.comboBoxModule.Location = new System.Drawing.Point(8, 8);
            this.comboBoxModule.Name = "comboBoxModule";
            this.comboBoxModule.Size = new System.Drawing.Size(120, 21);
            this.Controls.Add(this.comboBoxModule);
            this.comboBoxTrigger.Location = new System.Drawing.Point(138, 8);
            this.comboBoxTrigger.Name = "comboBoxTrigger";
            this.comboBoxTrigger.Size = new System.Drawing.Size(120, 21);
            this.Controls.Add(this.comboBoxTrigger);
            this.buttonStartStop.Location = new System.Drawing.Point(268, 8);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new System.Drawing.Size(120, 24);
            this.buttonStartStop.Text = "StartStop";
            this.Controls.Add(this.buttonStartStop);
            this.buttonUpdate.Location = new System.Drawing.Point(398, 8);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(120, 24);
            this.buttonUpdate.Text = "Update";
            this.Controls.Add(this.buttonUpdate);
            this.textBox.Location = new System.Drawing.Point(528, 8);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.textBox);
            this.richTextBox.Location = new System.Drawing.Point(658, 8);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(520, 300);
            this.richTextBox.ReadOnly = true;
            this.Controls.Add(this.richTextBox);
            this.ClientSize = new System.Drawing.Size(1186, 316);
            this.Name = "Form_TrainPCIeDumpDebugRAM";
            this.Text = "Dump Debug RAM";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ComboBox comboBoxModule;
        public ComboBox comboBoxTrigger;
        public Button buttonStartStop;
        public Button buttonUpdate;
        public TextBox textBox;
        public RichTextBox richTextBox;
    }
}

/*
 * Validates a CPU ID typed by the user and writes a license transfer file aimed at that machine.
 * The transfer button runs its checks in a fixed order and stops at the first failure with an
 * error box. Some license must be transferable, the box must not be empty, the text must decode to
 * a 16-bit value, and that value must differ from this PC's own CRC. Only after all checks pass is
 * the user asked where to save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Framework.View
{
    public class Form_LicenseTransfer : Form
    {
        private IContainer components;
        private TextBox textBoxCpuId;
        private Label labelCpuId;
        private Button buttonClose;
        private Button buttonTransfer;
        private RichTextBox richTextBox1;
        private Label label1;

        public Form_LicenseTransfer() { this.InitializeComponent(); }

        private void buttonClose_Click(object sender, EventArgs e) { this.Close(); }

        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            if (!Models.AreThereTransferableLicenses())
            {
                MessageBox.Show(
                    this, "There is no transferable license.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand
                );
                return;
            }

            var cpuID_ = this.textBoxCpuId.Text;
            if (cpuID_ == "")
            {
                MessageBox.Show(this, "Input CPU ID.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Decoding yields a ushort, which the next check compares directly with GetCpuCRC's
            // result.
            ushort cpuID;
            if (!Models.DecodeCpuId(cpuID_, out cpuID))
            {
                MessageBox.Show(
                    this, "Input CPU ID invalid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand
                );
                return;
            }

            // Rejects a value matching this PC, so the target must be a different machine from the
            // one running the program.
            if (cpuID == Models.GetCpuCRC())
            {
                MessageBox.Show(
                    this, "Can't set CPU ID of this PC.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Hand
                );
                return;
            }

            var dialog = new SaveFileDialog()
            {
                FileName = "",
                Filter = "License File(*.lic)|*.lic|All Files(*.*)|*.*",
                FilterIndex = 1,
                Title = "Save License file",
                RestoreDirectory = false,
                OverwritePrompt = true,
                CheckPathExists = true
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // On failure the form stays open so the user can try again; on success it closes
                // itself.
                if (!Models.TransferLicenseInstaller(dialog.FileName, cpuID))
                {
                    MessageBox.Show("File creation failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                this.Close();
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Form_LicenseTransfer));
            this.textBoxCpuId = new TextBox();
            this.labelCpuId = new Label();
            this.buttonClose = new Button();
            this.buttonTransfer = new Button();
            this.richTextBox1 = new RichTextBox();
            this.label1 = new Label();
            this.SuspendLayout();

            this.textBoxCpuId.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxCpuId.Location = new Point(75, 133);
            this.textBoxCpuId.Name = "textBoxCpuId";
            this.textBoxCpuId.Size = new Size(529, 27);
            this.textBoxCpuId.TabIndex = 11;
            this.textBoxCpuId.TabStop = false;

            this.labelCpuId.AutoSize = true;
            this.labelCpuId.Location = new Point(11, 136);
            this.labelCpuId.Name = "labelCpuId";
            this.labelCpuId.Size = new Size(58, 19);
            this.labelCpuId.TabIndex = 10;
            this.labelCpuId.Text = "CPU ID:";

            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.BackColor = SystemColors.Control;
            this.buttonClose.Location = new Point(522, 173);
            this.buttonClose.Margin = new Padding(3, 4, 3, 4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(80, 30);
            this.buttonClose.TabIndex = 13;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);

            this.buttonTransfer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonTransfer.BackColor = SystemColors.Control;
            this.buttonTransfer.Location = new Point(15, 175);
            this.buttonTransfer.Margin = new Padding(3, 4, 3, 4);
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.Size = new Size(133, 30);
            this.buttonTransfer.TabIndex = 14;
            this.buttonTransfer.Text = "Transfer License";
            this.buttonTransfer.UseVisualStyleBackColor = true;
            this.buttonTransfer.Click += new EventHandler(this.buttonTransfer_Click);

            this.richTextBox1.BackColor = SystemColors.Control;
            this.richTextBox1.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.richTextBox1.Location = new Point(19, 36);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new Size(584, 84);
            this.richTextBox1.TabIndex = 15;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");

            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(238, 19);
            this.label1.TabIndex = 16;
            this.label1.Text = "Outline of License Transfer Method";

            this.AutoScaleDimensions = new SizeF(8F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(614, 212);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.buttonTransfer);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textBoxCpuId);
            this.Controls.Add(this.labelCpuId);
            this.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(600, 250);
            this.Name = "Form_LicenseTransfer";
            this.Text = "Transfer License";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

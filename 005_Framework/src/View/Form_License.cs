/*
 * Shows the installed licenses and this PC's CPU ID, and starts license activation and license
 * transfer. The constructor fills the license list and the CPU ID box from Models. Both are read
 * again after the activation or transfer dialog closes, so the view reflects any change those
 * steps made. Activation reads a chosen .lic file and shows the returned text in a
 * Form_LicenseResult. Transfer hands off to Form_LicenseTransfer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Framework.View
{
    public class Form_License : Form
    {
        private IContainer components;
        private Button buttonOk;
        private Button buttonActivate;
        private ListView listViewLicense;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderType;
        private ColumnHeader columnHeaderState;
        private Button buttonClipBoard;
        private TextBox textBoxCpuId;
        private Label labelCpuId;
        private Button buttonTransfer;

        public Form_License()
        {
            this.InitializeComponent();
            this.UpdateLicense();

            // When no CPU ID comes back, the box keeps its current text.
            var cpuID = Models.GetCpuId();
            if (cpuID != null)
                this.textBoxCpuId.Text = cpuID;
        }

        /// <summary>
        /// Clears the list and rebuilds it, so calling this again never duplicates rows. Each
        /// license's ToArray supplies one row: its first value becomes the item text under Name,
        /// and the rest become sub-items under Type and State.
        /// </summary>
        private void UpdateLicense()
        {
            var licenses = Models.GetLicenseList();
            this.listViewLicense.Items.Clear();
            foreach (var license in licenses)
                this.listViewLicense.Items.Add(new ListViewItem(license.ToArray()));
        }

        private void buttonOk_Click(object sender, EventArgs e) { this.Close(); }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog()
            {
                FileName = null,
                Filter = "License File(*.lic)|*.lic|All Files(*.*)|*.*",
                FilterIndex = 1,
                Title = "Load License file",
                RestoreDirectory = false,
                CheckFileExists = true,
                CheckPathExists = true
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var result = Models.ReadLicenseInstaller(dialog.FileName);

                // The list is refreshed before the result dialog opens, so it already shows the
                // outcome while the user reads the result.
                this.UpdateLicense();

                using (var resultForm = new Form_LicenseResult() { richTextBoxResult = { Text = result } })
                    resultForm.ShowDialog(this);
            }

        }

        private void buttonClipBoard_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.textBoxCpuId.Text);
        }

        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            using (var transferForm = new Form_LicenseTransfer())
                transferForm.ShowDialog(this);

            // The list and the CPU ID are read again however the transfer dialog was closed.
            this.UpdateLicense();

            var cpuID = Models.GetCpuId();
            if (cpuID != null)
                this.textBoxCpuId.Text = cpuID;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Form_License));
            this.buttonOk = new Button();
            this.buttonActivate = new Button();
            this.listViewLicense = new ListView();
            this.columnHeaderName = new ColumnHeader();
            this.columnHeaderType = new ColumnHeader();
            this.columnHeaderState = new ColumnHeader();
            this.buttonClipBoard = new Button();
            this.textBoxCpuId = new TextBox();
            this.labelCpuId = new Label();
            this.buttonTransfer = new Button();
            this.SuspendLayout();

            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.BackColor = SystemColors.Control;
            this.buttonOk.Location = new Point(538, 412);
            this.buttonOk.Margin = new Padding(3, 4, 3, 4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(80, 30);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);

            this.buttonActivate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonActivate.BackColor = SystemColors.Control;
            this.buttonActivate.Location = new Point(9, 412);
            this.buttonActivate.Margin = new Padding(3, 4, 3, 4);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new Size(148, 30);
            this.buttonActivate.TabIndex = 3;
            this.buttonActivate.Text = "Activate License";
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += new EventHandler(this.buttonActivate_Click);

            this.listViewLicense.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewLicense.Columns.AddRange(new ColumnHeader[] { this.columnHeaderName, this.columnHeaderType, this.columnHeaderState });
            this.listViewLicense.Location = new Point(9, 9);
            this.listViewLicense.Margin = new Padding(3, 4, 3, 4);
            this.listViewLicense.Name = "listViewLicense";
            this.listViewLicense.Size = new Size(609, 274);
            this.listViewLicense.TabIndex = 10;
            this.listViewLicense.TabStop = false;
            this.listViewLicense.UseCompatibleStateImageBehavior = false;
            this.listViewLicense.View = System.Windows.Forms.View.Details;

            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 240;
            this.columnHeaderType.Text = "Type";
            this.columnHeaderType.Width = 180;
            this.columnHeaderState.Text = "State";
            this.columnHeaderState.Width = 152;

            this.buttonClipBoard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClipBoard.BackColor = SystemColors.Control;
            this.buttonClipBoard.Location = new Point(475, 341);
            this.buttonClipBoard.Margin = new Padding(3, 4, 3, 4);
            this.buttonClipBoard.Name = "buttonClipBoard";
            this.buttonClipBoard.Size = new Size(143, 30);
            this.buttonClipBoard.TabIndex = 4;
            this.buttonClipBoard.Text = "Copy to Clipboard";
            this.buttonClipBoard.UseVisualStyleBackColor = true;
            this.buttonClipBoard.Click += new EventHandler(this.buttonClipBoard_Click);

            this.textBoxCpuId.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxCpuId.Location = new Point(69, 307);
            this.textBoxCpuId.Name = "textBoxCpuId";
            this.textBoxCpuId.ReadOnly = true;
            this.textBoxCpuId.Size = new Size(549, 27);
            this.textBoxCpuId.TabIndex = 9;
            this.textBoxCpuId.TabStop = false;

            this.labelCpuId.AutoSize = true;
            this.labelCpuId.Location = new Point(5, 310);
            this.labelCpuId.Name = "labelCpuId";
            this.labelCpuId.Size = new Size(58, 19);
            this.labelCpuId.TabIndex = 8;
            this.labelCpuId.Text = "CPU ID:";

            this.buttonTransfer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonTransfer.BackColor = SystemColors.Control;
            this.buttonTransfer.Location = new Point(9, 374);
            this.buttonTransfer.Margin = new Padding(3, 4, 3, 4);
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.Size = new Size(148, 30);
            this.buttonTransfer.TabIndex = 2;
            this.buttonTransfer.Text = "Transfer License";
            this.buttonTransfer.UseVisualStyleBackColor = true;
            this.buttonTransfer.Click += new EventHandler(this.buttonTransfer_Click);

            this.AutoScaleDimensions = new SizeF(8F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 455);
            this.Controls.Add(this.buttonTransfer);
            this.Controls.Add(this.textBoxCpuId);
            this.Controls.Add(this.labelCpuId);
            this.Controls.Add(this.buttonClipBoard);
            this.Controls.Add(this.listViewLicense);
            this.Controls.Add(this.buttonActivate);
            this.Controls.Add(this.buttonOk);
            this.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 370);
            this.Name = "Form_License";
            this.Text = "License";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

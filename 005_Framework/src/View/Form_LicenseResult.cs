/*
 * A modal dialog that shows a block of activation output. The caller sets richTextBoxResult's text
 * before calling ShowDialog, which is why that field is public.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Framework.View
{
    public class Form_LicenseResult : Form
    {
        private IContainer components;
        private Label labelTitle;
        /// <summary>
        /// Read-only with a forced vertical scroll bar; only the caller fills it.
        /// </summary>
        public RichTextBox richTextBoxResult;
        private Button buttonOk;

        public Form_LicenseResult() { this.InitializeComponent(); }

        private void buttonOk_Click(object sender, EventArgs e) { this.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Form_LicenseResult));
            this.labelTitle = new Label();
            this.richTextBoxResult = new RichTextBox();
            this.buttonOk = new Button();
            this.SuspendLayout();

            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new Point(12, 11);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(227, 19);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Activation result displayed below.";

            this.richTextBoxResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richTextBoxResult.Location = new Point(16, 46);
            this.richTextBoxResult.Name = "richTextBoxResult";
            this.richTextBoxResult.ReadOnly = true;
            this.richTextBoxResult.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            this.richTextBoxResult.Size = new Size(545, 258);
            this.richTextBoxResult.TabIndex = 2;
            this.richTextBoxResult.TabStop = false;
            this.richTextBoxResult.Text = "";

            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.BackColor = SystemColors.Control;
            this.buttonOk.Location = new Point(481, 341);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(80, 30);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);

            this.AutoScaleDimensions = new SizeF(8F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(573, 383);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.richTextBoxResult);
            this.Controls.Add(this.labelTitle);
            this.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 421);
            this.Name = "Form_LicenseResult";
            this.Text = "Activation Result";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

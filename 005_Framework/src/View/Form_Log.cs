/*
 * Shows log text with search, copy, save and clear actions. A close started by the user is
 * cancelled, so the same instance stays alive to be shown again; closes for other reasons go
 * through. ShowUpdateButton switches the form to a mode where an Update button replaces Copy and
 * Save and pulls the text from Models.Log on demand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Framework.View
{
    public class Form_Log : Form
    {
        private IContainer components;
        /// <summary>
        /// Public so code outside the form can fill it; inside this form, only the Update button
        /// writes to it.
        /// </summary>
        public TextBox textBoxLog;

        private Button buttonLogSave;

        private Button buttonLogClear;

        private TextBox textBoxSearchText;
        private Button buttonSearchPrev;
        private Button buttonSearchNext;
        private Label labelSearch;
        private Button buttonCopyLog;
        private Button buttonUpdateLog;

        public Form_Log() { this.InitializeComponent(); }

        /// <summary>
        /// The Update button sits over the Copy and Save positions and starts hidden, so this swap
        /// keeps the buttons from overlapping.
        /// </summary>
        public void ShowUpdateButton()
        {
            this.buttonUpdateLog.Show();
            this.buttonCopyLog.Hide();
            this.buttonLogSave.Hide();
        }

        private void buttonLogSave_Click(object sender, EventArgs e)
        {
            var fileName = this.getLogFileName();
            // getLogFileName returns String.Empty when the dialog is cancelled, and the save then
            // ends with nothing written.
            if (fileName == String.Empty)
                return;

            var body = this.textBoxLog.Text;

            try
            {
                // Writes the box's text as Shift_JIS and replaces any existing file. An exception
                // while opening or writing only shows an error box.
                var sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
                sw.Write(body);
                sw.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("Write error.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttonLogClear_Click(object sender, EventArgs e)
        {
            // Clears the shared log in Models; this handler does not change textBoxLog itself.
            Models.Log.LogClear();
        }

        private String getLogFileName()
        {
            String fileName = String.Empty;

            var sfdg = new SaveFileDialog();
            sfdg.FileName = "ElleVan.log";
            sfdg.InitialDirectory = Models.ExePath(null);
            sfdg.Filter = "Log File(*.log)|*.log|All Files(*.*)|*.*";
            sfdg.FilterIndex = 1;
            sfdg.Title = "Set file name";
            sfdg.RestoreDirectory = true;

            if (sfdg.ShowDialog() == DialogResult.OK)
            {
                fileName = sfdg.FileName;
            }

            return fileName;
        }

        private void Form_Log_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }

        private void buttonCopyLog_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.textBoxLog.Text);
        }

        private void buttonSearchPrev_Click(object sender, EventArgs e)
        {
            var searchText = this.textBoxSearchText.Text;
            var selectStart = this.textBoxLog.SelectionStart;

            if (searchText != "")
            {
                this.textBoxLog.Select();
                // Searches backward, ignoring case, from the start of the current selection. A
                // match must end at or before that point, so a hit selected at index 10 with
                // length 3 is not found again and the one before it is.
                var index = this.textBoxLog.Text.LastIndexOf(searchText, selectStart, StringComparison.InvariantCultureIgnoreCase);
                if (index >= 0)
                {
                    this.textBoxLog.Select(index, searchText.Length);
                    this.textBoxLog.ScrollToCaret();
                }
            }
        }

        private void buttonSearchNext_Click(object sender, EventArgs e)
        {
            var searchText = this.textBoxSearchText.Text;
            var selectStart = this.textBoxLog.SelectionStart;

            if (searchText != "")
            {
                this.textBoxLog.Select();
                // Starts just past the current selection. With a hit selected at 10 with length 3,
                // the search begins at 13, so the same hit is skipped. If nothing matches, the
                // selection stays as it was.
                var index = this.textBoxLog.Text.IndexOf(searchText, selectStart + this.textBoxLog.SelectionLength, StringComparison.InvariantCultureIgnoreCase);
                if (index >= 0)
                {
                    this.textBoxLog.Select(index, searchText.Length);
                    this.textBoxLog.ScrollToCaret();
                }
            }
        }

        private void buttonUpdateLog_Click(object sender, EventArgs e)
        {
            // Replaces the whole text with the latest lines, then moves the caret to the end and
            // scrolls there so the newest entries are visible.
            this.textBoxLog.Lines = Models.Log.LogTexts;
            this.textBoxLog.SelectionStart = this.textBoxLog.Text.Length;
            this.textBoxLog.ScrollToCaret();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Form_Log));
            this.textBoxLog = new TextBox();
            this.buttonLogSave = new Button();
            this.buttonLogClear = new Button();
            this.textBoxSearchText = new TextBox();
            this.buttonSearchPrev = new Button();
            this.buttonSearchNext = new Button();
            this.labelSearch = new Label();
            this.buttonCopyLog = new Button();
            this.buttonUpdateLog = new Button();
            this.SuspendLayout();

            this.textBoxLog.Location = new Point(13, 12);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = ScrollBars.Vertical;
            this.textBoxLog.Size = new Size(610, 328);
            this.textBoxLog.TabIndex = 0;

            this.buttonLogSave.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonLogSave.Location = new Point(442, 346);
            this.buttonLogSave.Name = "buttonLogSave";
            this.buttonLogSave.Size = new Size(75, 34);
            this.buttonLogSave.TabIndex = 6;
            this.buttonLogSave.Text = "Save";
            this.buttonLogSave.UseVisualStyleBackColor = true;
            this.buttonLogSave.Click += new EventHandler(this.buttonLogSave_Click);

            this.buttonLogClear.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonLogClear.Location = new Point(548, 346);
            this.buttonLogClear.Name = "buttonLogClear";
            this.buttonLogClear.Size = new Size(75, 34);
            this.buttonLogClear.TabIndex = 7;
            this.buttonLogClear.Text = "Clear";
            this.buttonLogClear.UseVisualStyleBackColor = true;
            this.buttonLogClear.Click += new EventHandler(this.buttonLogClear_Click);

            this.textBoxSearchText.Location = new Point(80, 352);
            this.textBoxSearchText.Name = "textBoxSearchText";
            this.textBoxSearchText.Size = new Size(184, 19);
            this.textBoxSearchText.TabIndex = 2;

            this.buttonSearchPrev.Location = new Point(272, 350);
            this.buttonSearchPrev.Name = "buttonSearchPrev";
            this.buttonSearchPrev.Size = new Size(32, 23);
            this.buttonSearchPrev.TabIndex = 3;
            this.buttonSearchPrev.Text = "<<";
            this.buttonSearchPrev.UseVisualStyleBackColor = true;
            this.buttonSearchPrev.Click += new EventHandler(this.buttonSearchPrev_Click);

            this.buttonSearchNext.Location = new Point(304, 350);
            this.buttonSearchNext.Name = "buttonSearchNext";
            this.buttonSearchNext.Size = new Size(32, 23);
            this.buttonSearchNext.TabIndex = 4;
            this.buttonSearchNext.Text = ">>";
            this.buttonSearchNext.UseVisualStyleBackColor = true;
            this.buttonSearchNext.Click += new EventHandler(this.buttonSearchNext_Click);

            this.labelSearch.Location = new Point(16, 351);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new Size(56, 21);
            this.labelSearch.TabIndex = 1;
            this.labelSearch.Text = "Search :";
            this.labelSearch.TextAlign = ContentAlignment.MiddleCenter;

            this.buttonCopyLog.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonCopyLog.Location = new Point(360, 346);
            this.buttonCopyLog.Name = "buttonCopyLog";
            this.buttonCopyLog.Size = new Size(75, 34);
            this.buttonCopyLog.TabIndex = 5;
            this.buttonCopyLog.Text = "Copy";
            this.buttonCopyLog.UseVisualStyleBackColor = true;
            this.buttonCopyLog.Click += new EventHandler(this.buttonCopyLog_Click);

            this.buttonUpdateLog.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonUpdateLog.Location = new Point(404, 346);
            this.buttonUpdateLog.Name = "buttonUpdateLog";
            this.buttonUpdateLog.Size = new Size(75, 34);
            this.buttonUpdateLog.TabIndex = 8;
            this.buttonUpdateLog.Text = "Update";
            this.buttonUpdateLog.UseVisualStyleBackColor = true;
            this.buttonUpdateLog.Visible = false;
            this.buttonUpdateLog.Click += new EventHandler(this.buttonUpdateLog_Click);

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(635, 392);
            this.Controls.Add(this.buttonCopyLog);
            this.Controls.Add(this.labelSearch);
            this.Controls.Add(this.buttonSearchNext);
            this.Controls.Add(this.buttonSearchPrev);
            this.Controls.Add(this.textBoxSearchText);
            this.Controls.Add(this.buttonLogClear);
            this.Controls.Add(this.buttonLogSave);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.buttonUpdateLog);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Log";
            this.Text = "Log";
            this.FormClosing += new FormClosingEventHandler(this.Form_Log_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

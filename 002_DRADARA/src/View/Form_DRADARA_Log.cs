/*
 * Shows the application log in a single-column list view and lets the user copy, save, clear and
 * search it. Copy and save read the text straight from the list view items and join it with
 * nothing added between items. Clearing is delegated to Model_DRADARA_Log, and hiding to
 * Cont_DRADARA_Log. A close started by the user is cancelled and turned into a hide request, so
 * the form is not closed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DRADARA.Model;
using DRADARA.Controller;
using System.Text;

namespace DRADARA.View
{
    public partial class Form_DRADARA_Log : Form
    {
        public Form_DRADARA_Log()
        {
            InitializeComponent();
        }

        //--- for trigger ---//
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+C is caught at form level, so it copies the selected log lines whichever child
            // control has focus.
            bool control = ((keyData & Keys.Control) == Keys.Control);
            // Shift is masked out along with Control, so Ctrl+Shift+C also matches; Alt is not
            // masked, so Ctrl+Alt+C falls through to base.
            Keys key = keyData & ~(Keys.Control | Keys.Shift);
            string selectText;

            switch (key)
            {
                case Keys.C:
                    if (control)
                    {
                        if (listViewLog.SelectedItems.Count > 0)
                        {
                            selectText = string.Empty;
                            foreach (ListViewItem obj in listViewLog.SelectedItems)
                            {
                                selectText += obj.Text;
                            }
                            Clipboard.SetText(selectText);
                        }
                        // Returns true whenever Control is held, even with nothing selected, so
                        // the key is consumed and not passed on.
                        return true;
                    }
                    break;
            }

            // 標準の処理を使いたい場合は、base.ProcessCmdKey()をコールする。
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void buttonLogSave_Click(object sender, EventArgs e)
        {
            string FilePath = getLogFileName();
            // getLogFileName returns an empty string when the dialog is cancelled.
            if (string.IsNullOrEmpty(FilePath)) { return; }     // キャンセル時は何もしない

            // リストビューのログ文字列をテキストファイルに記録
            string texts = "";
            foreach (ListViewItem li in listViewLog.Items)
            {
                texts += li.Text;
            }
            try
            {
                // Overwrites any existing file (append is false) and encodes in Shift_JIS; an
                // empty list still produces an empty file.
                var sw = new StreamWriter(FilePath, false, Encoding.GetEncoding("shift_jis"));
                sw.Write(texts);
                sw.Close();
            }
            catch (Exception)
            {
                // A failure while opening or writing the file is reported to the user and logged
                // rather than propagated.
                MessageBox.Show("Write error.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Framework.Models.Log.WriteLine("DRADARA.Form_DRADARA_Log#buttonLogSave_Click", "Error occured in export process.");
            }
        }

        private void buttonLogClear_Click(object sender, EventArgs e)
        {
            // Only the model is cleared here; this method does not touch the list view.
            Model_DRADARA_Log.LogClear();
        }

        private string getLogFileName()
        {
            // Stays empty unless the user confirms with OK, which the caller treats as a cancel.
            string ret = string.Empty;
            var save_dialog = new SaveFileDialog();
            {
                save_dialog.FileName = "DRADARA.log";
                save_dialog.InitialDirectory = Framework.Models.ExePath();
                save_dialog.Filter = "Log File(*.log)|*.log|All Files(*.*)|*.*";
                save_dialog.FilterIndex = 1;
                save_dialog.Title = "Set file name";
                // Restores the process current directory after the dialog closes, so browsing
                // folders does not shift relative paths.
                save_dialog.RestoreDirectory = true;
                if (save_dialog.ShowDialog() == DialogResult.OK)
                {
                    ret = save_dialog.FileName;
                }
            }
            return ret;
        }

        private void Form_Log_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as application exit, proceed; HideLogView is called in
            // both cases.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            Cont_DRADARA_Log.HideLogView();
        }

        private void buttonCopyLog_Click(object sender, EventArgs e)
        {
            string texts = "";
            foreach (ListViewItem li in listViewLog.Items)
            {
                texts += li.Text;
            }
            // Clipboard.SetText throws on an empty string, so nothing is copied when the list or
            // its texts are empty.
            if (!string.IsNullOrEmpty(texts))
            {
                Clipboard.SetText(texts);
            }
        }

        private void buttonSearchPrev_Click(object sender, EventArgs e)
        {
            string sec_str = textBoxSearchText.Text;
            int selectedIndex;

            // The search starts from the first selected item, or from index 0 when nothing is
            // selected.
            if (listViewLog.SelectedIndices.Count > 0)
            {
                selectedIndex = listViewLog.SelectedIndices[0];
            }
            else
            {
                selectedIndex = 0;
            }

            if (!string.IsNullOrEmpty(sec_str))
            {
                if (listViewLog.Items.Count > 0)
                {
                    // Focuses the list view so that the new selection is drawn highlighted.
                    listViewLog.Select();
                    // Scans backwards without wrapping: with item 5 selected it checks 4 down to 0
                    // and stops at the first case-insensitive match. With nothing selected the
                    // start is -1, so nothing is scanned.
                    for (int i = selectedIndex - 1; i >= 0; i--)
                    {
                        var curItem = listViewLog.Items[i];
                        string str = curItem.Text;

                        var valCnt = str.IndexOf(sec_str, 0, StringComparison.InvariantCultureIgnoreCase);
                        if (valCnt >= 0)
                        {
                            // Only the start item is deselected, so any other selected items stay
                            // selected.
                            listViewLog.Items[selectedIndex].Selected = false;
                            listViewLog.Items[curItem.Index].Selected = true;
                            listViewLog.EnsureVisible(curItem.Index);
                            return;
                        }
                    }
                }
            }
        }

        private void buttonSearchNext_Click(object sender, EventArgs e)
        {
            string sec_str = textBoxSearchText.Text;
            int selectedIndex;

            if (listViewLog.SelectedIndices.Count > 0)
            {
                selectedIndex = listViewLog.SelectedIndices[0];
            }
            else
            {
                selectedIndex = 0;
            }

            if (!string.IsNullOrEmpty(sec_str))
            {
                if (listViewLog.Items.Count > 0)
                {
                    listViewLog.Select();
                    // Scans forward without wrapping: with item 5 selected in a list of 8 it
                    // checks only 6 and 7; no match leaves the selection unchanged.
                    for (int i = selectedIndex + 1; i <= listViewLog.Items.Count - 1; ++i)
                    {
                        var curItem = listViewLog.Items[i];
                        string str = curItem.Text;

                        var valCnt = str.IndexOf(sec_str, 0, StringComparison.InvariantCultureIgnoreCase);
                        if (valCnt >= 0)
                        {
                            // As in the backward search, only the start item is deselected before
                            // the match is selected.
                            listViewLog.Items[selectedIndex].Selected = false;
                            listViewLog.Items[curItem.Index].Selected = true;
                            listViewLog.EnsureVisible(curItem.Index);
                            return;
                        }
                    }
                }
            }
        }
    }
}

/*
 * Drives the LTSSM log dialog. A button on the shared PCIe user control starts a fetch in
 * Model_TrainPCIeLog and opens the log form modally. The form's Stop, Close, title-bar X and
 * Export CSV actions call back into this controller. Results come in through UpdateLogListView and
 * UpdateLogButton, which move onto the main view's UI thread before touching any control. The Stop
 * button's Enabled flag serves as the running state: StartLtssmLog sets it, and
 * UpdateLogListViewPrivate or StopLtssmLog clears it.
 */
namespace TrainPCIe.Controller
{
    using System;
    using System.Windows.Forms;

    using Framework;

    using TrainPCIe.Model;
    using TrainPCIe.View;

    using Conts = Framework.Conts;
    using Models = Framework.Models;
    using System.Text.RegularExpressions;

    class Cont_TrainPCIeLog : ContBase
    {
        /// <summary>
        /// Shared PCIe user control; this controller uses only its LTSSM log button.
        /// </summary>
        private TrainPCIe.View.UserControlTrainPCIe m_UCtrlPCIe;
        /// <summary>
        /// Log form shown modally; its list view and progress bar are bound to parameter keys, and
        /// its buttons route to this controller.
        /// </summary>
        private TrainPCIe.View.Form_TrainPCIeLog m_FormPCIeLog;

        #region "コンストラクタ"

        public Cont_TrainPCIeLog(string key) :
            base(key, new Model_TrainPCIeLog(key))
        {

            // Both views are looked up by name and cast, so a view registered under either name
            // with another type throws InvalidCastException during construction.
            this.m_UCtrlPCIe = (TrainPCIe.View.UserControlTrainPCIe)Framework.Conts.GetUserControl("UserControlTrainPCIe");
            this.m_FormPCIeLog = (TrainPCIe.View.Form_TrainPCIeLog)Framework.Conts.GetView("Form_TrainPCIeLog");

            // UpdateLogListViewPrivate later refreshes the list view through this key, so the key
            // and the table name passed to SaveCsvParamList must stay the same.
            this.AssignControlToParamKey("LtssmLogTable", this.m_FormPCIeLog.listViewLog);
            this.AssignControlToParamKey("progressBarLtssmLog", this.m_FormPCIeLog.progressBarLtssmLog);

            this.m_UCtrlPCIe.buttonLtssmLog.Click += new EventHandler(buttonLtssmLog_Click);
            this.m_FormPCIeLog.buttonStop.Click += new EventHandler(buttonLtssmLogStop_Click);
            this.m_FormPCIeLog.buttonClose.Click += new EventHandler(buttonLtssmLogClose_Click);
            this.m_FormPCIeLog.buttonExportCsv.Click += new EventHandler(buttonExportCsv_Click);
            // FormClosed is raised on every close, including the title-bar X, so _Close also runs
            // when the Close button is not used.
            this.m_FormPCIeLog.FormClosed += new FormClosedEventHandler(_CloseX_Click);
        }
        #endregion
        #region "public メソッド"

        #region "UIコントロールのらグ解"

        private void buttonLtssmLog_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the form closes, so the fetch and the button setup in
            // StartLtssmLog must happen before it.
            this.StartLtssmLog();
            this.m_FormPCIeLog.progressBarLtssmLog.Show();
            this.m_FormPCIeLog.ShowDialog(Conts.GetMainView());
        }

        private void buttonLtssmLogStop_Click(object sender, EventArgs e)
        {
            this.StopLtssmLog();
        }

        /// <summary>
        /// Shared cleanup for both close paths and ExitLtssmLog: calls FinishThread on the model,
        /// then empties the list so the next opening starts blank.
        /// </summary>
        private void _Close()
        {
            Model_TrainPCIeLog model = (Model_TrainPCIeLog)this.m_Model;

            model.FinishThread();

            this.m_FormPCIeLog.listViewLog.Items.Clear();
        }

        private void buttonLtssmLogClose_Click(object sender, EventArgs e)
        {
            this.m_FormPCIeLog.Close();

            this._Close();
        }

        private void _CloseX_Click(object sender, FormClosedEventArgs e)
        {
            this._Close();
        }

        private void buttonExportCsv_Click(object sender, EventArgs e)
        {
            this.OpenDialog();
        }

        private void OpenDialog()
        {
            // The suggested name is LtssmLog_, a 14-digit local timestamp, _V, and the version
            // with every non-digit removed; a version of 1.2.3 gives the suffix _V123.
            string version = Models.GetVersion();
            string reportmode = Models.GetParamString("Report", "dispReportKey").ToString();

            using (SaveFileDialog ofd = new SaveFileDialog())
            {

                ofd.FileName = "LtssmLog_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") +
                        "_V" + Regex.Replace(version, @"[^\d]", "");
                ofd.Filter = "CSV File(*.csv)|*.csv";
                ofd.FilterIndex = 1;
                ofd.Title = "Export CSV file";
                ofd.RestoreDirectory = true;
                ofd.OverwritePrompt = true;
                ofd.CheckPathExists = true;

                // Cancelling the dialog writes nothing, and the error box appears only when
                // StoreLtssmLog returns false.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    if (this.StoreLtssmLog(ofd.FileName) == false)
                    {
                        Conts.ShowMessageBox("Failed to save file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one CSV line of 16 double-quoted column titles, separated by commas, with no
        /// trailing comma or line break; StoreLtssmLog appends it as the last header line.
        /// </summary>
        private string _GetTableHeader()
        {
            string info =
                "\"Time[ns]\"," +
                "\"Delta Time[ns]\"," +
                "\"State\"," +
                "\"Speed[GT/s]\"," +
                "\"Detect Preset\"," +
                "\"Error Count\"," +
                "\"Use Preset\"," +
                "\"Preset\"," +
                "\"Pre-cursor(C-1)\"," +
                "\"Cursor(C0)\"," +
                "\"Post-cursor(C+1)\"," +
                "\"FS\"," +
                "\"LF\"," +
                "\"Precoding Request\"," +
                "\"Precoding Data\"," +
                "\"HEX Dump\"";
            return info;
        }

        delegate void UpdateLogListViewDelegate();

        /// <summary>
        /// Safe to call from any thread: when the caller is not on the main view's thread, Invoke
        /// runs the update there and waits for it to finish.
        /// </summary>
        public void UpdateLogListView()
        {
            if (Conts.GetMainView().InvokeRequired)
            {
                Conts.GetMainView().Invoke(new UpdateLogListViewDelegate(this.UpdateLogListViewPrivate));
            }
            else
            {
                this.UpdateLogListViewPrivate();
            }
        }
        delegate void UpdateLogListButtonDelegate();

        /// <summary>
        /// Puts the form into its finished state: the list is refreshed from LtssmLogTable and
        /// scrolled to the last row, Export and Close are enabled, Stop is disabled and the
        /// progress bar is hidden.
        /// </summary>
        private void UpdateLogListViewPrivate()
        {
            Model_TrainPCIeLog model = (Model_TrainPCIeLog)this.m_Model;

            this.UpdateListView("LtssmLogTable");

            // The count check keeps EnsureVisible from receiving index -1 when the list is empty.
            if (this.m_FormPCIeLog.listViewLog.Items.Count > 0)
            {
                this.m_FormPCIeLog.listViewLog.EnsureVisible(this.m_FormPCIeLog.listViewLog.Items.Count - 1);
            }
            this.m_FormPCIeLog.buttonExportCsv.Enabled = true;
            this.m_FormPCIeLog.progressBarLtssmLog.Hide();

            this.m_FormPCIeLog.buttonStop.Enabled = false;
            this.m_FormPCIeLog.buttonClose.Enabled = true;
        }

        /// <summary>
        /// Uses the same thread marshalling as UpdateLogListView; it only disables the Close
        /// button.
        /// </summary>
        public void UpdateLogButton()
        {
            if (Conts.GetMainView().InvokeRequired)
            {
                Conts.GetMainView().Invoke(new UpdateLogListButtonDelegate(this.UpdateLogButtonPrivate));
            }
            else
            {
                this.UpdateLogButtonPrivate();
            }
        }

        private void UpdateLogButtonPrivate()
        {
            this.m_FormPCIeLog.buttonClose.Enabled = false;
        }
        #endregion

        #region "取得実行"

        /// <summary>
        /// LTSSMログ取得開始
        /// </summary>
        /// <returns></returns>
        public bool StartLtssmLog()
        {
            Model_TrainPCIeLog model = (Model_TrainPCIeLog)this.m_Model;

            // FinishThread is the same call _Close makes, so each start begins from the state a
            // close leaves before GetLtssmLogFromSQA runs.
            model.FinishThread();

            model.GetLtssmLogFromSQA();

            this.m_FormPCIeLog.StartPosition = FormStartPosition.CenterParent;

            this.m_FormPCIeLog.buttonExportCsv.Enabled = false;
            this.m_FormPCIeLog.buttonStop.Enabled = true;

            return true;
        }

        /// <summary>
        /// LTSSMログ取得終了
        /// </summary>
        /// <returns></returns>
        public bool StopLtssmLog()
        {
            // A disabled Stop button means no fetch is marked as running, so the call returns
            // false without touching the model.
            if (this.m_FormPCIeLog.buttonStop.Enabled == false)
            {
                return false;
            }

            Model_TrainPCIeLog model = (Model_TrainPCIeLog)this.m_Model;


            model.StopGettingLog();

            this.m_FormPCIeLog.buttonExportCsv.Enabled = true;
            this.m_FormPCIeLog.buttonStop.Enabled = false;


            return true;
        }

        /// <summary>
        /// LTSSMログ終了
        /// </summary>
        /// <returns></returns>
        public bool ExitLtssmLog()
        {
            // Runs the close cleanup without closing the form itself.
            this._Close();
            return true;
        }
        #endregion

        #region "ストアド処理"

        /// <summary>
        /// LTSSMLogの保存
        /// </summary>
        /// <returns></returns>
        public bool StoreLtssmLog(string fname)
        {
            // Appends .csv unless the name already ends with it; the check is case-sensitive, so
            // report.CSV becomes report.CSV.csv.
            if (fname.EndsWith(".csv"))
            {
            }
            else
            {
                fname = fname + ".csv";
            }

            // The header text has three lines: the configured Version value with that word
            // relabelled, the module manager's version, and the column titles from
            // _GetTableHeader.
            string appsettingsInfo = Models.GetAppConfigValue("Version").Replace("Version", "MX183000A Version:");

            appsettingsInfo += "\r\n";
            appsettingsInfo += "MX190000A Version: " + Framework.Models.ModuleManager.MX190000AVersion;

            appsettingsInfo += "\r\n";

            appsettingsInfo += this._GetTableHeader();

            // The save result is passed straight through, and OpenDialog shows the error box when
            // it is false.
            bool res = Models.SaveCsvParamList(fname,
                                    "TrainPCIeLog", "LtssmLogTable", appsettingsInfo);
            return res;
        }
        #endregion
        #endregion
    }
}

/*
 * Runs the LTSSM log dialog. Its two list views and progress bar are bound to model parameters.
 * Opening the dialog starts reading the log through the model, and closing it or pressing Stop
 * ends the reading. Export writes the table matching the model's x1/x2 mode to CSV, headed by
 * version lines and a row of column keys.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using TrainUSB.Model;
using TrainUSB.View.Dialog;

namespace TrainUSB.Controller
{
    internal class ContTrainUsbLtssmLog : ContTrainUsbBase
    {
        public ContTrainUsbLtssmLog(string key) : base(key, new ModelTrainUsbLtssmLog(key))
        {
            // The dialog must exist when this controller is built. Load and FormClosing are wired
            // here, so reading starts and stops with the dialog's lifetime.
            var dialog = Conts.GetView("LtssmLogDialog") as LtssmLogDialog;

            AssignControlToParamKey("LtssmLogTable_x1", dialog.listViewLog_x1);
            AssignControlToParamKey("LtssmLogTable_x2", dialog.listViewLog_x2);
            AssignControlToParamKey("LtssmLogProgress", dialog.progressBarLtssmLog);

            dialog.buttonExportCsv.Click += ltssmLogDialog_buttonExportCsv_Click;
            dialog.buttonStop.Click += ltssmLogDialog_buttonStop_Click;
            dialog.buttonClose.Click += ltssmLogDialog_buttonClose_Click;
            dialog.Load += ltssmLogDialog_Load;
            dialog.FormClosing += ltssmLogDialog_FormClosing;
        }

        private void ltssmLogDialog_Load(object sender, EventArgs e)
        {
            StartLtssmLogReading();
        }

        private void ltssmLogDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopLtssmLogReading();
        }

        private void ltssmLogDialog_buttonExportCsv_Click(object sender, EventArgs e)
        {
            string version = Models.GetVersion();

            using (var d = new SaveFileDialog())
            {
                // The name is LtssmLog_ plus a yyyyMMddHHmmss timestamp, then _V and the version
                // with every non-digit stripped, so version 1.2.3 gives _V123.
                d.FileName = "LtssmLog_"
                    + DateTime.Now.ToString("yyyyMMddHHmmss")
                    + "_V"
                    + Regex.Replace(version, @"[^\d]", ""); // '.'を取り除く
                d.Filter = "CSV File(*.csv)|*.csv";
                d.FilterIndex = 1;
                d.Title = "Export CSV file";
                d.RestoreDirectory = true;
                d.OverwritePrompt = true;
                d.CheckPathExists = true;

                if (d.ShowDialog() == DialogResult.OK)
                {
                    string file = d.FileName;

                    // EndsWith here is case-sensitive, so a name ending in .CSV also gets .csv
                    // appended.
                    if (!file.EndsWith(".csv"))
                    {
                        file += ".csv";
                    }

                    // save
                    if (!SaveLtssmLog(file))
                    {
                        Conts.ShowMessageBox("Failed to save file.", "Error", MessageBoxButtons.OK,
                            MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }

        private void ltssmLogDialog_buttonStop_Click(object sender, EventArgs e)
        {
            // stop
            StopLtssmLogReading();
        }

        private void ltssmLogDialog_buttonClose_Click(object sender, EventArgs e)
        {
            // close
            var d = Conts.GetView("LtssmLogDialog") as LtssmLogDialog;
            // Closing raises FormClosing, which stops the reading.
            d.Close();
        }

        /// <summary>
        /// May be called from the reading thread, in which case it runs on the UI thread through
        /// the main view (RequestInvoke: dropped after Exit and while the plug-in stops), as the
        /// dialog may have no window (a remote read).
        /// While reading, only Stop is enabled and the progress bar is shown.
        /// </summary>
        public void UpdateLtssmLogReadingState(bool isReading)
        {
            RequestInvoke(delegate
            {
                var d = Conts.GetView("LtssmLogDialog") as LtssmLogDialog;

                d.buttonExportCsv.Enabled = !isReading;
                d.buttonStop.Enabled = isReading;
                d.buttonClose.Enabled = !isReading;
                d.progressBarLtssmLog.Visible = isReading;
            });
        }

        public bool StartLtssmLogReading()
        {
            // トレーニング中
            // Port2の切り替え設定を見て、ログパターン取り出し位置を調整する
            bool isX2Mode = ((ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config")).isX2Mode();
            // The x2/x1 choice comes from the Config model and is written to the Equipment model
            // before the log model starts. True is returned without checking the start.
            UpdateAndSyncParameter("USBLinkTraining_Equipment", "PCI_SIPPGED_FPGA_ADDR_PCI_USB_LOG_TRG_DEBUG2", isX2Mode ? "1" : "0");

            var model = m_Model as ModelTrainUsbLtssmLog;
            model.StartLtssmLogReading();
            return true;
        }

        /// <summary>
        /// Returns true in all cases; it is also called on every FormClosing, whether or not
        /// reading was running.
        /// </summary>
        public bool StopLtssmLogReading()
        {
            var model = m_Model as ModelTrainUsbLtssmLog;
            model.StopLtssmLogReading();
            return true;
        }

        public bool SaveLtssmLog(string fileName)
        {
            var model = m_Model as ModelTrainUsbLtssmLog;
            // Here the table is chosen from the log model's own isX2Mode, not from the Config
            // model used when starting.
            string table = model.isX2Mode() ? "LtssmLogTable_x2" : "LtssmLogTable_x1";

            // ソフトウェアバージョン等付与
            const string lf = "\r\n";
            const char comma = ',';
            const string verSA = "MX183000A Version:";
            const string verM = "MX190000A Version: ";
            // The header is built as text: the app version with its "Version" word replaced by the
            // first label, a CRLF, the module version line, a CRLF, and then the table's parameter
            // keys joined by commas as the column row.
            string appVersion = Models.GetAppConfigValue("Version").Replace("Version", verSA);
            appVersion += lf;
            appVersion += verM + Models.ModuleManager.MX190000AVersion;
            appVersion += lf;

            ParamList pl = model.GetParamList(table);
            var pNames = new System.Collections.Generic.List<string>();
            for (int i = 0; i < pl.GetElmCount(); i++) pNames.Add(pl.GetElmKey(i));
            appVersion += string.Join(comma.ToString(), pNames);
            // The header goes to SaveCsvParamList with the table name, and its result is passed
            // straight back.
            bool result = Models.SaveCsvParamList(fileName, "USBLinkTraining_LTSSMLog", table, appVersion);
            return result;
        }
    }
}

/*
 * Drives the report area of the main form: it builds HTML or CSV reports through Model_Report,
 * previews the result or an error page in the embedded browser, and saves the preview through a
 * file dialog. Enabling follows two model checks: report data exists (make buttons and comment
 * box) and preview data exists (save button). Loading settings clears preview data, and a new
 * connection clears report data. When the save button becomes disabled with no preview left, the
 * browser returns to the nodata template.
 */
using Framework;
using ElleVan.Model;
using ElleVan.View;
using System;
using System.IO;
using System.Windows.Forms;

namespace ElleVan.Controller
{
    public class Cont_Report : ContBase
    {
        private const string SAVE_TITLE = "Set file name ";

        private FormMain m_FormMain;

        public Cont_Report(string key)
        : base(key, new Model_Report(key))
        {
            m_FormMain = (FormMain)Conts.GetMainView();
            AssignControlToParamKey("Comments", m_FormMain.textBoxComment);

            m_FormMain.buttonMakeHTML.Click += MakeHtmlClick;
            m_FormMain.buttonMakeCSV.Click += MakeCsvClick;
            m_FormMain.buttonReportSave.Click += SaveClick;
            // The browser starts on the nodata template until a report is made.
            m_FormMain.webBrowserHTML.Url = new Uri(Models.ExePath("Template\\nodata.html"));

            // Each control is paired with a model predicate; UpdateReportButtonEnable_Private
            // applies the same pairs directly.
            SetStateCtrl(m_FormMain.buttonMakeHTML, () => { return ((Model_Report)m_Model).IsExistReportData(); });
            SetStateCtrl(m_FormMain.buttonMakeCSV, () => { return ((Model_Report)m_Model).IsExistReportData(); });

            SetStateCtrl(m_FormMain.buttonReportSave, () => { return ((Model_Report)m_Model).IsExistPreviewData(); });
            SetStateCtrl(m_FormMain.textBoxComment, () => { return ((Model_Report)m_Model).IsExistReportData(); });
            SetStateCtrl(m_FormMain.labelComment, () => { return ((Model_Report)m_Model).IsExistReportData(); });
            // Watches the save button so that losing the preview also resets the browser page.
            m_FormMain.buttonReportSave.EnabledChanged += buttonReportSave_EnabledChanged;
        }

        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            ((Model_Report)m_Model).ClearPreviewData();
        }

        public override void UpdateConnect(bool connect)
        {
            // Only a new connection clears report data; a disconnect keeps it.
            if (connect)
            {
                ((Model_Report)m_Model).ClearReportData();
            }
        }

        private void MakeHtmlClick(object sender, EventArgs e)
        {
            MakeReport("HTML");
        }

        private void MakeCsvClick(object sender, EventArgs e)
        {
            MakeReport("CSV");
        }
        /// <summary>
        /// レポートの作成
        /// </summary>
        public void MakeReport(string reportkey)
        {
            Model_Report mdl_report = (Model_Report)m_Model;
            string FilePath = mdl_report.CreateReport(reportkey);
            // An empty path means creation failed. For example, a failed "CSV" build loads
            // Template/MakeCSVError.htm; any key other than "HTML" gets the CSV error page.
            if (FilePath != "")
            {
                // Save is enabled only on success; on failure the button keeps its current state.
                m_FormMain.buttonReportSave.Enabled = true; 
            }
            else
            {
                FilePath = Models.ExePath("Template/");
                FilePath += reportkey == "HTML" ? "MakeHTMLError.htm" : "MakeCSVError.htm";
            }
            m_FormMain.webBrowserHTML.Url = new Uri(FilePath);
        }
        /// <summary>
        /// レポートの保存
        /// </summary>
        private void SaveClick(object sender, EventArgs e)
        {
            OpenDialog();
        }

        /// <summary>
        ///  ダイアログを開く
        /// </summary>
        private void OpenDialog()
        {
            // The file type comes from the dispReportKey parameter, not from the key last passed
            // to MakeReport; any value other than "HTML" uses the CSV filter.
            string SaveReportKey = Models.GetParamString("Report", "dispReportKey").ToString();
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                // ファイル名関連の初期化
                sfd.FileName = "";

                // ダイアログの初期位置を指定
                sfd.InitialDirectory = Models.GetReportFilePath();

                //拡張子
                if (SaveReportKey == "HTML")
                {
                    sfd.Filter = "HTML File(*.html;*.htm)|*.html;*.htm";
                }
                else
                {
                    sfd.Filter = "CSV File(*.csv)|*.csv";
                }

                // タイトルを設定する
                sfd.Title = SAVE_TITLE;

                //ダイアログを表示する
                try
                {
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // The folder of the chosen file is stored before saving, so it is kept
                        // even if SaveReport then throws.
                        var path = Path.GetDirectoryName(sfd.FileName);
                        Models.SetReportFilePath(path);

                        // レポートを保存する
                        ((Model_Report)m_Model).SaveReport(sfd.FileName, SaveReportKey);
                    }
                }
                catch
                {
                    // Any exception from the dialog, the path handling or SaveReport ends here
                    // with one generic message, and the exception detail is dropped.
                    Conts.ShowMessageBox("Saving file failed." , "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                }
            }
        }

        private void buttonReportSave_EnabledChanged(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Both conditions are needed, so disabling the button while a preview still exists
            // leaves the page as it is.
            if (btn.Enabled ==false && ((Model_Report)m_Model).IsExistPreviewData() == false)
            {
                m_FormMain.webBrowserHTML.Url = new Uri(Models.ExePath("Template\\nodata.html"));
            }
        }

        public void UpdateReportButtonEnable()
        {
            // Goes through RequestInvoke, not direct control access; the private method re-reads
            // the model checks for the same five controls.
            RequestInvoke(this.UpdateReportButtonEnable_Private);
        }
        private void UpdateReportButtonEnable_Private()
        {
            m_FormMain.buttonMakeHTML.Enabled = ((Model_Report)m_Model).IsExistReportData();
            m_FormMain.buttonMakeCSV.Enabled = ((Model_Report)m_Model).IsExistReportData();
            m_FormMain.buttonReportSave.Enabled = ((Model_Report)m_Model).IsExistPreviewData();
            m_FormMain.textBoxComment.Enabled = ((Model_Report)m_Model).IsExistReportData();
            m_FormMain.labelComment.Enabled = ((Model_Report)m_Model).IsExistReportData();
        }

        public void ClearReportView()
        {
            // Also routed through RequestInvoke before the browser URL is reset to the nodata
            // template.
            RequestInvoke(_clearReportView);
        }
        private void _clearReportView()
        {
            m_FormMain.webBrowserHTML.Url = new Uri(Models.ExePath("Template\\nodata.html"));
        }

        public void CreateReportGraph(string fullfilename)
        {
            // Needs a controller registered under "SetSQA" that is a Cont_SetSqa, or the cast
            // throws.
            Cont_SetSqa seq = (Cont_SetSqa)Conts.GetCont("SetSQA");
            //現在のグラフの状態をレポートに記録
            V_ZGRAPH vg = (V_ZGRAPH)seq.getCurrentZedGraphSetting();
            // vg stays in m_Zgraphs only while the two graph updates and the image save run. After
            // that it is removed and the CYLATRO table view is redrawn.
            m_Zgraphs.Add(vg);

            //CYLATROListのグラフおよびその下のグラフの状態を記録
            UpdateZedGraph("CylatroTable");
            // Both updates run while vg is still in m_Zgraphs, before the image is taken from vg's
            // graph control.
            UpdateZedGraph("CylatroResultData");

            //画像ファイルとして出力
            vg.m_GraphCont.GetImage().Save(fullfilename);
            //表示要素を消す
            m_Zgraphs.Remove(vg);

            seq.UpdateCYLATROTableView();
        }
    }
}

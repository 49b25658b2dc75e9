/*
 * Keeps a snapshot of the last run and writes it out as a report. The "SetStartTime" transaction
 * stamps the start time. "SaveMeasurementDataForReport" stamps the end time and copies the
 * conditions, the SetSQA CylatroTable rows and the overall judge into the fields. CreateReport
 * writes an HTML or CSV preview into a temp folder and remembers its path, and SaveReport writes
 * the same content to a chosen file. New data or a clear drops the preview and asks the Report
 * controller to refresh its buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Framework;
using Framework.Param;
using Framework.Transaction;
using ElleVan.Controller;

namespace ElleVan.Model
{
    /// <summary>
    /// Report of the last jitter tolerance run: the states save the measured data here
    /// ("SetStartTime", "SaveMeasurementDataForReport"), and the Report tab makes an HTML or CSV
    /// preview of it and saves it.
    /// </summary>
    public class Model_Report : ModelBase
    {
        /// <summary>
        /// Used for both StartTime and EndTime; the text is stored as-is and printed verbatim in
        /// the report header.
        /// </summary>
        private const string TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

        // Conditions shown at the top of a report: label, model, parameter.
        private static readonly string[][] CONDITIONS =
        {
            new[] { "Bit Rate", "SetSQA", "PpgOpeBitrate" },
            new[] { "Unit", "SetSQA", "CylatroMeasUnit" },
            new[] { "Test Pattern", "SetSQA", "Ppg_SelectTestPattern" },
            new[] { "Mask", "SetSQA", "MaskTitle" },
            new[] { "Detection Unit", "SetSQA", "CylatroDetectionUnit" },
            new[] { "Threshold", "SetSQA", "CylatroThresholdBer" },
        };

        // Columns of the CYLATRO table (Param_CylatroTable.ElemPointListType order).
        private static readonly string[] TABLE_COLUMNS =
        {
            "Freq", "Mask", "UpperLimit", "LowerLimit", "MeasUI", "Judge", "Item",
            "EstimateUI", "EstimateR2", "EstimateJudge", "Flow", "CheckBox",
        };

        private List<string[]> m_Conditions;
        private List<string> m_TableColumns;
        /// <summary>
        /// A non-null m_TableRows is the has-data flag. SaveMeasurementData sets the three lists
        /// together and ClearReportData nulls them together, so the writers may assume all three
        /// are set.
        /// </summary>
        private List<List<string>> m_TableRows;
        private string m_Judge;
        /// <summary>
        /// Path of the current preview file; null means there is none.
        /// </summary>
        private string m_PreviewPath;

        public Model_Report(string key)
            : base(false, ModelBase.SyncType.None, key)
        {
            Add(new ParamString("Comments", ""));
            Add(new ParamString("dispReportKey", ""));
            Add(new ParamString("StartTime", ""));
            Add(new ParamString("EndTime", ""));

            AddTransaction(new TransactionLogic(this, "SetStartTime")
            {
                Logic = () => GetParamString("StartTime").SetText(DateTime.Now.ToString(TIME_FORMAT))
            });
            AddTransaction(new TransactionLogic(this, "SaveMeasurementDataForReport")
            {
                Logic = SaveMeasurementData
            });
        }

        public bool IsExistReportData()
        {
            // Only the rows are tested, because the other lists are always set and cleared with
            // them.
            return m_TableRows != null;
        }

        public bool IsExistPreviewData()
        {
            return m_PreviewPath != null;
        }

        public void ClearReportData()
        {
            m_Conditions = null;
            m_TableColumns = null;
            m_TableRows = null;
            ClearPreviewData();
            UpdateReportView();
        }

        public void ClearPreviewData()
        {
            m_PreviewPath = null;
            // Emptying dispReportKey along with the path marks that no preview format is shown.
            GetParamString("dispReportKey").SetText("");
        }

        /// <summary>
        /// Makes the preview of the saved data ("HTML" or "CSV") and returns its path, or "" when
        /// there is no data or the file can not be written.
        /// </summary>
        public string CreateReport(string reportKey)
        {
            // Reset first, so a call with no data or a failed write never leaves an older preview
            // marked as current.
            m_PreviewPath = null;
            if (!IsExistReportData())
            {
                return "";
            }
            try
            {
                string dir = Path.Combine(Path.GetTempPath(), "ElleVanReport");
                Directory.CreateDirectory(dir);
                string path;
                // Any key other than "HTML" takes the CSV branch.
                if (reportKey == "HTML")
                {
                    path = Path.Combine(dir, "report.html");
                    WriteHtml(path);
                }
                else
                {
                    // The CSV is written, read back, HTML-encoded and wrapped in a pre block, so
                    // the preview is always an HTML page. For a CSV key the returned path is
                    // report_csv.html, not the .csv file.
                    string csv = Path.Combine(dir, "report.csv");
                    WriteCsv(csv);
                    path = Path.Combine(dir, "report_csv.html");
                    File.WriteAllText(path, "<html><body><pre>" + WebUtility.HtmlEncode(File.ReadAllText(csv)) + "</pre></body></html>", Encoding.UTF8);
                }
                // Reached only after every file was written, so a failed write leaves
                // dispReportKey unchanged and m_PreviewPath null.
                GetParamString("dispReportKey").SetText(reportKey);
                m_PreviewPath = path;
                return path;
            }
            catch (Exception e)
            {
                // Errors are logged and turned into "" rather than thrown, unlike SaveReport.
                Models.Log.WriteLine("Report", "Making the report failed: " + e.Message);
                return "";
            }
        }

        /// <summary>
        /// Writes the report ("HTML" or "CSV") to fileName. Throws when it can not be written.
        /// </summary>
        public void SaveReport(string fileName, string reportKey)
        {
            if (!IsExistReportData())
            {
                // Unlike CreateReport, errors reach the caller. The no-data case throws here, and
                // write errors come from the file calls.
                throw new InvalidOperationException("No report data.");
            }
            if (reportKey == "HTML")
            {
                WriteHtml(fileName);
            }
            else
            {
                WriteCsv(fileName);
            }
        }

        private void SaveMeasurementData()
        {
            GetParamString("EndTime").SetText(DateTime.Now.ToString(TIME_FORMAT));

            m_Conditions = new List<string[]>();
            foreach (string[] c in CONDITIONS)
            {
                // ReadParam yields "" when the model or parameter cannot be read, so a missing
                // condition becomes an empty cell instead of stopping the save.
                m_Conditions.Add(new[] { c[0], ReadParam(c[1], c[2]) });
            }

            ParamList table = Models.GetParamList("SetSQA", "CylatroTable");
            m_TableColumns = new List<string>(TABLE_COLUMNS);
            m_TableRows = new List<List<string>>();
            foreach (List<string> row in table.GetListRows())
            {
                // Each row is copied into a new list, so the saved rows are separate from the
                // lists GetListRows returned.
                m_TableRows.Add(new List<string>(row));
            }
            m_Judge = ReadParam("StateCylatro", "CylatroMeasAllJudge");
            // A preview built from the previous data no longer matches, so it is dropped.
            ClearPreviewData();
            UpdateReportView();
        }

        private static string ReadParam(string model, string key)
        {
            try
            {
                ParamBase p = Models.GetModel(model).GetParam(key);
                ParamEnum e = p as ParamEnum;
                // Enum parameters print their item text; all others print ToString().
                return e != null ? e.GetItemText() : p.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        private List<string[]> HeaderLines()
        {
            var lines = new List<string[]>();
            lines.Add(new[] { "Start Time", GetParamString("StartTime").ToString() });
            lines.Add(new[] { "End Time", GetParamString("EndTime").ToString() });
            // The header has ten lines in a fixed order: start, end, the six conditions, judge,
            // comments. CSV and HTML both use this order.
            lines.AddRange(m_Conditions);
            lines.Add(new[] { "Judge", m_Judge });
            lines.Add(new[] { "Comments", GetParamString("Comments").ToString() });
            return lines;
        }

        private void WriteCsv(string path)
        {
            var sb = new StringBuilder();
            foreach (string[] line in HeaderLines())
            {
                sb.AppendLine(CsvField(line[0]) + "," + CsvField(line[1]));
            }
            // The blank line separates the two-column header block from the table.
            sb.AppendLine();
            sb.AppendLine(string.Join(",", m_TableColumns.ConvertAll(CsvField)));
            foreach (List<string> row in m_TableRows)
            {
                sb.AppendLine(string.Join(",", row.ConvertAll(CsvField)));
            }
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        private static string CsvField(string s)
        {
            s = s ?? "";
            // A field is quoted only if it contains a comma, a quote or a newline, and inner
            // quotes are doubled. For example, 1,000 becomes "1,000", and a"b becomes "a""b". Null
            // becomes an empty field.
            return (s.IndexOfAny(new[] { ',', '"', '\n' }) < 0) ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        private void WriteHtml(string path)
        {
            // For …\report.html this gives …\report_graph.png in the same folder, so the img tag
            // can use the bare file name.
            string image = Path.ChangeExtension(path, null) + "_graph.png";
            bool hasImage = false;
            try
            {
                ((Cont_Report)Conts.GetCont("Report")).CreateReportGraph(image);
                // Set only if the graph call did not throw. A failed graph is logged and the
                // report is still written, without the image.
                hasImage = true;
            }
            catch (Exception e)
            {
                Models.Log.WriteLine("Report", "Graph image failed: " + e.Message);
            }

            var sb = new StringBuilder();
            sb.AppendLine("<html><head><meta charset=\"utf-8\"><title>Jitter Tolerance Report</title></head><body>");
            sb.AppendLine("<h2>Jitter Tolerance Report</h2><table border=\"1\">");
            foreach (string[] line in HeaderLines())
            {
                sb.AppendLine("<tr><th>" + WebUtility.HtmlEncode(line[0]) + "</th><td>" + WebUtility.HtmlEncode(line[1]) + "</td></tr>");
            }
            sb.AppendLine("</table>");
            if (hasImage)
            {
                sb.AppendLine("<p><img src=\"" + WebUtility.HtmlEncode(Path.GetFileName(image)) + "\"></p>");
            }
            sb.Append("<table border=\"1\"><tr>");
            foreach (string col in m_TableColumns)
            {
                sb.Append("<th>" + WebUtility.HtmlEncode(col) + "</th>");
            }
            sb.AppendLine("</tr>");
            foreach (List<string> row in m_TableRows)
            {
                sb.Append("<tr>");
                foreach (string cell in row)
                {
                    sb.Append("<td>" + WebUtility.HtmlEncode(cell) + "</td>");
                }
                sb.AppendLine("</tr>");
            }
            sb.AppendLine("</table></body></html>");
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        private static void UpdateReportView()
        {
            // A null result, or one that is not a Cont_Report, skips the refresh instead of
            // throwing.
            Cont_Report cont = Conts.GetCont("Report") as Cont_Report;
            if (cont != null)
            {
                cont.UpdateReportButtonEnable();
            }
        }
    }
}

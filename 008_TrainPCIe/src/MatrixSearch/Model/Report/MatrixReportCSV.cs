/*
 * Writes the matrix-search report as a CSV file in two parts. The first part is the main template
 * filled with run-wide keywords and with PPG and ED condition rows that are built and filled ahead
 * of time as fragments. The second part follows it: either one section per value from
 * EnumStartingPresets, or a single user section when link training is bypassed. Each section is a
 * header template filled with its own keywords, followed by a matrix table of PS, DE, Boost, EC
 * and BER lines written through the nested SimpleCSVWriter. All filling goes through
 * CSVTemplateReader, which pastes fragments as they are and doubles the quotes in keyword values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Framework;
using Framework.Param;
using TrainPCIe.MatrixSearch.Model.Param;

namespace TrainPCIe.MatrixSearch.Model.Report
{
    internal class MatrixReportCSV
        : MatrixReport
    {
        protected override void Write(string filename)
        {
            // The whole report goes through one StreamWriter: the filled main template is written
            // first, then writeWholeResult appends its sections, so the template text always comes
            // before any matrix table.
            using (TextWriter writer = new StreamWriter(filename))
            {
                TemplateReader reader = new CSVTemplateReader();
                // The fragments are filled before they are registered, because TemplateReader
                // pastes a fragment as it is and does not look for placeholders inside it.
                reader.AddFragment("PARAM_PPG_CONDITION", writeWholeResult_PPGCondition());
                reader.AddFragment("PARAM_ED_CONDITION", writeWholeResult_EDCondition());
                reader.SetKeywords(GetReplacements());
                using (TextReader template = OpenTemplate("CSV_MatrixSearch.txt"))
                {
                    reader.Replace(template, writer);
                }
                writeWholeResult(writer);
            }
        }

        /// <summary>
        /// The section template is read once and refilled for each section by a fresh reader, so no
        /// keywords carry over from one preset to the next.
        /// </summary>
        private void writeWholeResult(TextWriter output)
        {
            string template;
            using (TextReader reader = OpenTemplate("CSV_MatrixSearch_Pn.txt"))
            {
                template = reader.ReadToEnd();
            }

            // When the BypassLinkTraining enum reads "1", only the user section is written, and
            // the early return skips the preset loop.
            if (Models.GetParamEnum(ModelId.MatrixSearchParameters, "BypassLinkTraining").ToString() == "1")
            {
                TemplateReader replacer = new CSVTemplateReader();
                replacer.SetKeywords(GetReplacementsUser());
                output.Write(replacer.Replace(template));
                writeMatrixResult(MatrixModel.GetMatrixUserParam(), output);
                return;
            }
            foreach (int i in EnumStartingPresets())
            {
                TemplateReader replacer = new CSVTemplateReader();
                replacer.SetKeywords(GetReplacementsPreset(i));
                output.Write(replacer.Replace(template));

                MatrixTableParam param = MatrixModel.GetMatrixPresetParam(i);
                writeMatrixResult(param, output);
            }

        }

        /// <summary>
        /// The rows form a fragment that starts and ends inside a quoted field: the first row has
        /// no opening quote and the last row has no closing quote.
        /// </summary>
        private string writeWholeResult_PPGCondition()
        {
            string ParamC0 = "";
            string ppg_item = "";
            // The cursor block depends on the SetSQA EmphasisType item text: "Coefficient" gives
            // ten rows, C-3 to C6, and any other text gives nine pre-cursor and post-cursor rows
            // in dB.
            if (Models.GetParamEnum("SetSQA", "EmphasisType").GetItemText() == "Coefficient")
                ParamC0 = "\"C-3\",\"@{PARAM_C_3}\"\r\n" +
                            "\"C-2\",\"@{PARAM_C_2}\"\r\n" +
                            "\"C-1\",\"@{PARAM_C_1}\"\r\n" +
                            "\"C0\",\"@{PARAM_C0}\"\r\n" +
                            "\"C1\",\"@{PARAM_C1}\"\r\n" +
                            "\"C2\",\"@{PARAM_C2}\"\r\n" +
                            "\"C3\",\"@{PARAM_C3}\"\r\n" +
                            "\"C4\",\"@{PARAM_C4}\"\r\n" +
                            "\"C5\",\"@{PARAM_C5}\"\r\n" +
                            "\"C6\",\"@{PARAM_C6}\"\r\n";
            else
                ParamC0 = "\"Pre Cursor3[dB]\",\"@{PARAM_PRE_CURSOR3}\"\r\n" +
                            "\"Pre Cursor2[dB]\",\"@{PARAM_PRE_CURSOR2}\"\r\n" +
                            "\"Pre Cursor1[dB]\",\"@{PARAM_PRE_CURSOR1}\"\r\n" +
                            "\"Post Cursor1[dB]\",\"@{PARAM_POST_CURSOR1}\"\r\n" +
                            "\"Post Cursor2[dB]\",\"@{PARAM_POST_CURSOR2}\"\r\n" +
                            "\"Post Cursor3[dB]\",\"@{PARAM_POST_CURSOR3}\"\r\n" +
                            "\"Post Cursor4[dB]\",\"@{PARAM_POST_CURSOR4}\"\r\n" +
                            "\"Post Cursor5[dB]\",\"@{PARAM_POST_CURSOR5}\"\r\n" +
                            "\"Post Cursor6[dB]\",\"@{PARAM_POST_CURSOR6}\"\r\n";

            // Each row is a quoted name followed by a quoted @{...} value; filling doubles any
            // quote inside a value, so every row stays at two fields.
            ppg_item =
                "Amplitude[Vpp]\",\"@{PARAM_OUTPUT_DATAAMPLITUDE}\"\r\n" +
                "\"AC\",\"@{PARAM_DATAAC_ONOFF}\"\r\n" +
                "\"Offset[V]\",\"@{PARAM_DATAOFFSET}\"\r\n" +
                "\"Emphais Manual Setting\",\"@{PARAM_EMPHASIS_ONOFF}\"\r\n" +
                "\"Standard/Preset\",\"@{PARAM_EMPHASIS_STANDARD}-@{PARAM_EMPHASIS_TYPE}-@{PARAM_EMPHASIS_PRESET}\"\r\n" +
                ParamC0 +
                "\"Channel Emulator\",\"@{PARAM_CHANNELEMULATOR}\"\r\n" +
                "\"File Name\",\"@{PARAM_CHANNELEMULATOR_FILENAME}\"\r\n" +
                "\"Response\",\"@{PARAM_CHANNELEMULATOR_RESPONSE}\"\r\n" +
                "\"ISI\",\"@{PARAM_ISI_ONOFF}\"\r\n" +
                "\"Standard/Channel\",\"@{PARAM_ISI_STANDARD}-@{PARAM_ISI_CHANNEL}\"\r\n" +
                "\"Board Type\",\"@{PARAM_ISI_BORDTYPE}\"\r\n" +
                "\"NF Insertion Loss[dB]\",\"@{PARAM_ISI_NF}\"\r\n" +
                "\"1/2 NF Insertion Loss[dB]\",\"@{PARAM_ISI_HALF_NF}";

            string result;
            using (TextWriter writer = new StringWriter())
            {
                // The same rows, filled from the same replacements, are written once per starting
                // preset, each copy after the first closing the last field of the one before and
                // opening its own first field; if the enumeration is empty the fragment is empty.
                string separator = "";
                foreach (int i in EnumStartingPresets())
                {
                    TemplateReader replacer = new CSVTemplateReader();
                    replacer.SetKeywords(GetReplacementsPPGCondition());
                    writer.Write(separator + replacer.Replace(ppg_item));
                    separator = "\"\r\n\"";
                }

                result = writer.ToString();
            }
            return result;
        }

        /// <summary>
        /// Builds the ED condition fragment the same way as the PPG one. Its seven rows are open at
        /// the front and at the back, they are repeated per value from EnumStartingPresets with the
        /// same quote-closing separator, and the fragment is empty when there are no values.
        /// </summary>
        private string writeWholeResult_EDCondition()
        {
            string ed_item = "";
            ed_item = 
                "Input Condition\",\"@{PARAM_INPUTCONDITION}\"\r\n" +
                "\"Data Threshold[V]\",\"@{PARAM_DATA_THRESHOLD}\"\r\n" +
                "\"Xdata Threshold[V]\",\"@{PARAM_XDATA_THRESHOLD}\"\r\n" +
                "\"CTLE\",\"@{PARAM_CTLE}\"\r\n" +
                "\"Value[dB]\",\"@{PARAM_CTLEAMPLITUDE}\"\r\n" +
                "\"Clock Selection\",\"@{PARAM_INPUTCLOCKSECTION}\"\r\n" +
                "\"LBW\",\"@{PARAM_LBW}";

            string result;
            using (TextWriter writer = new StringWriter())
            {
                string separator = "";
                foreach (int i in EnumStartingPresets())
                {
                    TemplateReader replacer = new CSVTemplateReader();
                    replacer.SetKeywords(GetReplacementsEDCondition());
                    writer.Write(separator + replacer.Replace(ed_item));
                    separator = "\"\r\n\"";
                }

                result = writer.ToString();
            }
            return result;
        }

        /// <summary>
        /// Writes one matrix table. Row one holds two blanks, "C+1" and the column indices 0..w-1.
        /// Row two holds C-1, C-1 / FS and C+1 / FS, then the C+1 value for each column to three
        /// decimals. Each matrix row y then gets five lines: y, its C-1 value and "PS[dB]" with PS
        /// values, then the DE, Boost, EC and BER lines.
        /// </summary>
        private void writeMatrixResult(MatrixTableParam param, TextWriter output)
        {
            int w = param.GetWidth();
            int h = param.GetHeight();

            MatrixCalc calc = new MatrixCalc(param.GetFS());
            SimpleCSVWriter csv = new SimpleCSVWriter(output);
            // With QuoteAlways set, even blank fields come out quoted, so the first row begins
            // "","","C+1".
            csv.QuoteAlways = true;

            csv.AddField("");
            csv.AddField("");
            csv.AddField("C+1");

            for (int x = 0; x < w; x++)
            {
                csv.AddField(x.ToString());
            }
            csv.NewLine();

            csv.AddField("C-1");
            csv.AddField("C-1 / FS");
            csv.AddField("C+1 / FS");

            for (int x = 0; x < w; x++)
            {
                csv.AddField(calc.GetCPlus1(x).ToString("0.000"));
            }
            csv.NewLine();
            for (int y = 0; y < h; y++)
            {
                csv.AddField(y.ToString());
                csv.AddField(calc.GetCMinus1(y).ToString("0.000"));
                csv.AddField("PS[dB]");
                // Each value loop stops at the first invalid cell instead of skipping it: if cells
                // 0 and 1 are valid and cell 2 is not, the line holds two values even when cell 3
                // is valid.
                for (int x = 0; x < w && calc.IsValidCell(x, y); ++x)
                {
                    csv.AddField(calc.GetPS(x, y).ToString("0.0"));
                }
                csv.NewLine();
                // The DE, Boost, EC and BER lines start with two blank fields so that their values
                // line up under the same columns as the PS values.
                csv.AddFields("", "", "DE[dB]");
                for (int x = 0; x < w && calc.IsValidCell(x, y); ++x)
                {
                    csv.AddField(calc.GetDE(x, y).ToString("0.0"));
                }
                csv.NewLine();
                csv.AddFields("", "", "Boost[dB]");
                for (int x = 0; x < w && calc.IsValidCell(x, y); ++x)
                {
                    csv.AddField(calc.GetBoost(x, y).ToString("0.0"));
                }
                csv.NewLine();
                csv.AddFields("", "", "EC");
                for (int x = 0; x < w && calc.IsValidCell(x, y); ++x)
                {
                    csv.AddField(param.GetCellResult(x, y).ECText);
                }
                csv.NewLine();
                csv.AddFields("", "", "BER");
                for (int x = 0; x < w && calc.IsValidCell(x, y); ++x)
                {
                    csv.AddField(param.GetCellResult(x, y).BERText);
                }
                csv.NewLine();
            }
        }

        /// <summary>
        /// Writes comma-separated fields to a TextWriter, tracking whether the next field starts a
        /// line so that a comma goes before every field except the first on each line.
        /// </summary>
        private class SimpleCSVWriter
        {
            private readonly TextWriter m_Output;
            private bool m_IsBol;

            public SimpleCSVWriter(TextWriter output)
            {
                m_Output = output;
                m_IsBol = true;
            }

            public bool QuoteAlways { get; set; }

            public void AddField(string text)
            {
                if (!m_IsBol)
                {
                    m_Output.Write(',');
                }
                m_IsBol = false;
                m_Output.Write(QuoteIfNeeded(text, QuoteAlways));
            }

            public void AddFields(IEnumerable<string> fields)
            {
                foreach (string field in fields)
                {
                    AddField(field);
                }
            }

            /// <summary>
            /// The array becomes a List so the call binds to the IEnumerable overload; passing the
            /// string[] itself would select this params overload again and recurse without end.
            /// </summary>
            public void AddFields(params string[] fields)
            {
                AddFields(fields.ToList());
            }

            public void NewLine()
            {
                m_Output.WriteLine();
                m_IsBol = true;
            }

            /// <summary>
            /// Quotes a field when asked to, or when it holds a comma or a quote, and doubles the
            /// inner quotes: a"b becomes "a""b". A line break alone does not trigger quoting.
            /// </summary>
            public static string QuoteIfNeeded(string text, bool quote_always)
            {
                if (quote_always || needsQuote(text))
                {
                    return '"' + text.Replace("\"", "\"\"") + '"';
                }

                return text;
            }

            private static bool needsQuote(string text)
            {
                return text.Contains(',') || text.Contains('"');
            }
        }
    }
}

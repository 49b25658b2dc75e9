/*
 * Writes the matrix-search report as an HTML page. The main template is filled with run-wide
 * keywords and three fragments (the PPG condition rows, the ED condition rows and the matrix
 * sections), then a stylesheet and an image are copied next to the report. While the matrix
 * sections are built, each result matrix is rendered through the results controller and saved as a
 * PNG in an IMG folder beside the report, and the page links to each image by relative path. Every
 * section also carries a colour legend built from MatrixControlStyle.LegendItems. ImageFilePath
 * derives every image name and path from the report's file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Framework;
using Framework.Param;
using TrainPCIe.MatrixSearch.Controller;
using TrainPCIe.MatrixSearch.Model.Param;
using TrainPCIe.MatrixSearch.View;

namespace TrainPCIe.MatrixSearch.Model.Report
{
    internal class MatrixReportHTML
        : MatrixReport
    {
        /// <summary>
        /// All fragments are built before the output file is opened, so the matrix images are
        /// already on disk when the page that links to them is written.
        /// </summary>
        protected override void Write(string filename)
        {
            ImageFilePath iamge_path = new ImageFilePath(filename);
            string output_dirr = Path.GetDirectoryName(filename);

            TemplateReader replacer = new HTMLTemplateReader();
            replacer.SetKeywords(GetReplacements());
            // A key set both as a keyword and as a fragment resolves to the fragment, because
            // TemplateReader checks its fragments first.
            replacer.AddFragment("PARAM_PPG_CONDITION", makeWholeResult_PPGConditon());
            replacer.AddFragment("PARAM_ED_CONDITION", makeWholeResult_EDConditon());
            replacer.AddFragment("MATRIX_RESULT", makeWholeResult(iamge_path));
            using (TextReader reader = OpenTemplate("HTML_MatrixSearch.html"))
            using (TextWriter writer = new StreamWriter(filename))
            {
                replacer.Replace(reader, writer);
            }
            // The attachments are copied into the report's directory after the page is written;
            // their names are fixed and do not depend on the report name.
            CopyAttachmentFile("matrix.css", output_dirr, true);
            CopyAttachmentFile("Rendalor.png", output_dirr, false);
        }

        /// <summary>
        /// Every section reuses the HTML_MatrixSearch_Pn.html text, which is read once. Each
        /// section gets its own replacer carrying that section's keywords, image path and legend,
        /// and all sections are joined into the MATRIX_RESULT fragment.
        /// </summary>
        private string makeWholeResult(ImageFilePath image_path)
        {
            string template;
            using (TextReader reader = OpenTemplate("HTML_MatrixSearch_Pn.html"))
            {
                template = reader.ReadToEnd();
            }

            string result;
            using (TextWriter writer = new StringWriter())
            {
                // When BypassLinkTraining reads "1", one user section replaces all preset
                // sections, and its image takes the _User name instead of a preset number.
                if (Models.GetParamEnum(ModelId.MatrixSearchParameters, "BypassLinkTraining").ToString() == "1")
                {
                    TemplateReader replacer = makeReplacerUser(image_path);
                    writer.Write(replacer.Replace(template));
                }
                else
                {
                    foreach (int i in EnumStartingPresets())
                    {
                        TemplateReader replacer = makeReplacerPreset(i, image_path);
                        writer.Write(replacer.Replace(template));
                    }
                }
                result = writer.ToString();
            }
            return result;
        }

        private string makeWholeResult_PPGConditon()
        {
            string ParamC0 = "";
            string ppg_item = "";
            // The cursor rows are added only when checkSiPpgModule returns true; otherwise ParamC0
            // stays empty and the table goes straight from Standard/Preset to Channel Emulator.
            if (Models.ModuleManager.checkSiPpgModule())
            {
                if (Models.GetParamEnum("SetSQA", "EmphasisType").GetItemText() == "Coefficient")
                    ParamC0 = "<TR><TD CLASS=\"ParamSubName\">C-3</TD><TD CLASS=\"ParamValue\">@{PARAM_C_3}</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">C-2</TD><TD CLASS=\"ParamValue\">@{PARAM_C_2}</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">C-1</TD><TD CLASS=\"ParamValue\">@{PARAM_C_1}</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">C0</TD><TD CLASS=\"ParamValue\">@{PARAM_C0}</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">C1</TD><TD CLASS=\"ParamValue\">@{PARAM_C1}</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">C2</TD><TD CLASS=\"ParamValue\">@{PARAM_C2}</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">C3</TD><TD CLASS=\"ParamValue\">@{PARAM_C3}</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">C4</TD><TD CLASS=\"ParamValue\">@{PARAM_C4}</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">C5</TD><TD CLASS=\"ParamValue\">@{PARAM_C5}</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">C6</TD><TD CLASS=\"ParamValue\">@{PARAM_C6}</TD></TR>\r\n";
                else
                    ParamC0 = "<TR><TD CLASS=\"ParamSubName\">Pre Cursor3</TD><TD CLASS=\"ParamValue\">@{PARAM_PRE_CURSOR3} dB</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">Pre Cursor2</TD><TD CLASS=\"ParamValue\">@{PARAM_PRE_CURSOR2} dB</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">Pre Cursor1</TD><TD CLASS=\"ParamValue\">@{PARAM_PRE_CURSOR1} dB</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">Post Cursor1</TD><TD CLASS=\"ParamValue\">@{PARAM_POST_CURSOR1} dB</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">Post Cursor2</TD><TD CLASS=\"ParamValue\">@{PARAM_POST_CURSOR2} dB</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">Post Cursor3</TD><TD CLASS=\"ParamValue\">@{PARAM_POST_CURSOR3} dB</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">Post Cursor4</TD><TD CLASS=\"ParamValue\">@{PARAM_POST_CURSOR4} dB</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">Post Cursor5</TD><TD CLASS=\"ParamValue\">@{PARAM_POST_CURSOR5} dB</TD></TR>\r\n" +
                              "<TR><TD CLASS=\"ParamSubName\">Post Cursor6</TD><TD CLASS=\"ParamValue\">@{PARAM_POST_CURSOR6} dB</TD></TR>\r\n";
            }

            // Unlike the CSV rows, each row here is a complete table row, so copies can be joined
            // with no separator.
            ppg_item =
            "<TR><TD CLASS=\"ParamName\">Amplitude</TD><TD CLASS=\"ParamValue\">@{PARAM_OUTPUT_DATAAMPLITUDE} Vpp</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamName\">AC</TD><TD CLASS=\"ParamValue\">@{PARAM_DATAAC_ONOFF}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamName\">Offset</TD><TD CLASS=\"ParamValue\">@{PARAM_DATAOFFSET} V</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamName\">Emphais Manual Setting</TD><TD CLASS=\"ParamValue\">@{PARAM_EMPHASIS_ONOFF}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamName\">Standard/Preset</TD><TD CLASS=\"ParamValue\">@{PARAM_EMPHASIS_STANDARD}- @{PARAM_EMPHASIS_TYPE}-@{PARAM_EMPHASIS_PRESET}</TD></TR>\r\n" +
            ParamC0 +
            "<TR><TD CLASS=\"ParamName\">Channel Emulator</TD><TD CLASS=\"ParamValue\">@{PARAM_CHANNELEMULATOR}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">File Name</TD><TD CLASS=\"ParamValue\">@{PARAM_CHANNELEMULATOR_FILENAME}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">Response</TD><TD CLASS=\"ParamValue\">@{PARAM_CHANNELEMULATOR_RESPONSE}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamName\">ISI</TD><TD CLASS=\"ParamValue\">@{PARAM_ISI_ONOFF}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">Standard/Channel</TD><TD CLASS=\"ParamValue\">@{PARAM_ISI_STANDARD} - @{PARAM_ISI_CHANNEL}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">Board Type</TD><TD CLASS=\"ParamValue\">@{PARAM_ISI_BORDTYPE}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">NF Insertion Loss  </TD><TD CLASS=\"ParamValue\">@{PARAM_ISI_NF}dB</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">1/2 NF Insertion Loss </TD><TD CLASS=\"ParamValue\">@{PARAM_ISI_HALF_NF}dB</TD></TR>\r\n";

            string result;
            using (TextWriter writer = new StringWriter())
            {
                // One filled copy of the rows is appended per value from EnumStartingPresets, each
                // by a fresh replacer; when there are no values, the fragment is empty.
                foreach (int i in EnumStartingPresets())
                {
                    TemplateReader replacer = new HTMLTemplateReader();
                    replacer.SetKeywords(GetReplacementsPPGCondition());
                    writer.Write(replacer.Replace(ppg_item));
                }

                result = writer.ToString();
            }
            return result;
        }

        /// <summary>
        /// Follows the same scheme as the PPG fragment, with seven fixed ED rows whose values the
        /// replacer escapes for HTML.
        /// </summary>
        private string makeWholeResult_EDConditon()
        {
            string ed_item = "";
            ed_item =
            "<TR><TD CLASS=\"ParamName\">Input Condition</TD><TD CLASS=\"ParamValue\">@{PARAM_INPUTCONDITION}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">Data Threshold</TD><TD CLASS=\"ParamValue\">@{PARAM_DATA_THRESHOLD} V</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">Xdata Threshold</TD><TD CLASS=\"ParamValue\">@{PARAM_XDATA_THRESHOLD} V</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamName\">CTLE</TD><TD CLASS=\"ParamValue\">@{PARAM_CTLE}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">Value</TD><TD CLASS=\"ParamValue\">@{PARAM_CTLEAMPLITUDE} dB</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamName\">Clock Selection</TD><TD CLASS=\"ParamValue\">@{PARAM_INPUTCLOCKSECTION}</TD></TR>\r\n" +
            "<TR><TD CLASS=\"ParamSubName\">LBW</TD><TD CLASS=\"ParamValue\">@{PARAM_LBW}</TD></TR>\r\n";
            string result;
            using (TextWriter writer = new StringWriter())
            {
                foreach (int i in EnumStartingPresets())
                {
                    TemplateReader replacer = new HTMLTemplateReader();
                    replacer.SetKeywords(GetReplacementsEDCondition());
                    writer.Write(replacer.Replace(ed_item));
                }

                result = writer.ToString();
            }
            return result;
        }

        /// <summary>
        /// Builds the replacer for one preset section and, as a side effect, renders and saves that
        /// preset's matrix image. For a report at C:\out\rep.html and preset 3, the image is saved
        /// to C:\out\IMG\rep_P3.png and MATRIX_IMAGE_PATH becomes IMG\rep_P3.png.
        /// </summary>
        private TemplateReader makeReplacerPreset(int preset, ImageFilePath image_path)
        {

            TemplateReader replacer = new HTMLTemplateReader();
            replacer.SetKeywords(GetReplacementsPreset(preset));

            // 画像
            string image_file = image_path.makeImageFilename(preset);

            MatrixTableParam model = Models.GetParam(ModelId.MatrixSearchResults, ParameterId.MeasuredMatrix(preset)) as MatrixTableParam;
            Cont_MatrixSearchResults cont = (Cont_MatrixSearchResults)Conts.GetCont(ModelId.MatrixSearchResults);

            Image image = cont.MakeMatrixImage(model);
            saveMatrixImage(image, image_path.AbsolutePath(image_file));
            // AddKeyword writes into the dictionary passed to SetKeywords, because TemplateReader
            // keeps that dictionary itself rather than a copy.
            replacer.AddKeyword("MATRIX_IMAGE_PATH", image_path.RelativePath(image_file));
            // The legend is rebuilt for every section, so each section carries its own copy.
            replacer.AddFragment("MATRIX_LEGEND", makeMatrixLegend());

            return replacer;
        }

        /// <summary>
        /// Works like makeReplacerPreset but for the MeasuredMatrix_User result, saving the image
        /// under the _User name, for example IMG\rep_User.png.
        /// </summary>
        private TemplateReader makeReplacerUser(ImageFilePath image_path)
        {

            TemplateReader replacer = new HTMLTemplateReader();
            replacer.SetKeywords(GetReplacementsUser());

            // 画像
            string image_file = image_path.makeImageFilenameUser();

            MatrixTableParam model = Models.GetParam(ModelId.MatrixSearchResults, "MeasuredMatrix_User") as MatrixTableParam;
            Cont_MatrixSearchResults cont = (Cont_MatrixSearchResults)Conts.GetCont(ModelId.MatrixSearchResults);

            Image image = cont.MakeMatrixImage(model);
            saveMatrixImage(image, image_path.AbsolutePath(image_file));
            replacer.AddKeyword("MATRIX_IMAGE_PATH", image_path.RelativePath(image_file));
            replacer.AddFragment("MATRIX_LEGEND", makeMatrixLegend());

            return replacer;
        }
        private void saveMatrixImage(Image image, string path)
        {
            // The IMG folder is created first because Image.Save does not create missing
            // directories; CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            image.Save(path, ImageFormat.Png);
        }

        /// <summary>
        /// Lays the legend cells out over two rows. cells_per_row is the item count halved and
        /// rounded up: 5 items give 3, so the row break comes before item 3 and the rows hold 3 and
        /// 2 cells. The fragment only writes "&lt;/TR&gt;" and "&lt;TR&gt;" between rows and does
        /// not open or close a row itself. With no items the loop never runs, so a row width of
        /// zero is never used as a divisor.
        /// </summary>
        private string makeMatrixLegend()
        {
            string template;
            using (TextReader reader = OpenTemplate("HTML_MatrixSearch_LegendItem.html"))
            {
                template = reader.ReadToEnd();
            }

            using (TextWriter writer = new StringWriter())
            {
                List<MatrixControlStyle.LegendItem> items = MatrixControlStyle.LegendItems;
                int cells_per_row = (items.Count + 2 - 1) / 2;

                // One replacer serves all items: AddKeyword overwrites COLOR and NAME on each
                // pass, and the item text is HTML-escaped because it is a keyword value.
                TemplateReader replacer = new HTMLTemplateReader();
                for (int i = 0; i < items.Count; i++)
                {
                    if (i > 0 && i % cells_per_row == 0)
                    {
                        writer.WriteLine("</TR>");
                        writer.WriteLine("<TR>");
                    }

                    MatrixControlStyle.LegendItem item = items[i];
                    replacer.AddKeyword("COLOR", ColorTranslator.ToHtml(item.Color));
                    replacer.AddKeyword("NAME", item.Text);

                    writer.Write(replacer.Replace(template));
                }

                return writer.ToString();
            }
        }

        /// <summary>
        /// Derives image names from the report file: its directory is the base for absolute paths,
        /// and its name without extension is the prefix of every image file.
        /// </summary>
        private class ImageFilePath
        {
            public const string ImageDirectory = "IMG";
            public const string ImageNameFormat = "{0}_P{1}.png";
            public const string ImageNameFormatUser = "{0}_User.png";

            private readonly string m_OutputDirectory;
            private readonly string m_BaseName;

            public ImageFilePath(string report_path)
            {
                m_OutputDirectory = Path.GetDirectoryName(report_path);
                m_BaseName = Path.GetFileNameWithoutExtension(report_path);
            }

            /// <summary>
            /// Both paths are built through RelativePath, so the saved file and the link in the
            /// page always point to the same IMG entry.
            /// </summary>
            public string AbsolutePath(string imageFilename)
            {
                return Path.Combine(m_OutputDirectory, RelativePath(imageFilename));
            }

            public string RelativePath(string imageFilename)
            {
                return Path.Combine(ImageDirectory, imageFilename);
            }

            public string makeImageFilename(int preset)
            {
                return string.Format(ImageNameFormat, m_BaseName, preset);
            }

            public string makeImageFilenameUser()
            {
                return string.Format(ImageNameFormatUser, m_BaseName);
            }
        }
    }
}

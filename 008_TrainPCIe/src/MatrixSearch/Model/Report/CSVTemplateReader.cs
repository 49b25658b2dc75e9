/*
 * Fills report templates for CSV output; every keyword value has each double quote doubled before
 * it is placed into the text, so it can sit inside a quoted CSV field.
 */
using System;
using System.Collections.Generic;

namespace TrainPCIe.MatrixSearch.Model.Report
{
    internal class CSVTemplateReader
        : TemplateReader
    {
        private static CharReplacer m_Replacer
            = new CharReplacer
            (
                new KeyValuePair<char, string>('"', "\"\"")
            );

        protected override string Escape(string text)
        {
            return m_Replacer.Replace(text);
        }
    }
}

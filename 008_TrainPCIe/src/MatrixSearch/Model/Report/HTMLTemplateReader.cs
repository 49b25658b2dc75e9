/*
 * Fills report templates for HTML output, turning '&', '<' and '>' in keyword values into entities
 * so the values show as text rather than as markup.
 */
using System;
using System.Collections.Generic;

namespace TrainPCIe.MatrixSearch.Model.Report
{
    internal class HTMLTemplateReader
        : TemplateReader
    {
        private static CharReplacer m_Replacer
            = new CharReplacer
            (
                new KeyValuePair<char, string>('&', "&amp;"),
                new KeyValuePair<char, string>('<', "&lt;"),
                new KeyValuePair<char, string>('>', "&gt;")
            );

        protected override string Escape(string text)
        {
            return m_Replacer.Replace(text);
        }
    }
}

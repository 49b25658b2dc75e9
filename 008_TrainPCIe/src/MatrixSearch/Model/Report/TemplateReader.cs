/*
 * Fills placeholders of the form @{key} in template text, where the key is letters, digits and
 * underscores. Fragments are pasted as they are, keyword values go through the subclass's Escape,
 * and any other key becomes "(ERROR key)".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace TrainPCIe.MatrixSearch.Model.Report
{
    internal abstract class TemplateReader
    {
        private Dictionary<string, string> m_Keywords = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_Fragments = new Dictionary<string, string>();
        private readonly Regex m_KeywordRegex = new Regex(@"@{(\w*)}");

        protected abstract string Escape(string text);

        protected virtual string MissingText(string key)
        {
            return string.Format("(ERROR {0})", key);
        }

        /// <summary>
        /// The dictionary is kept by reference, not copied, so later AddKeyword calls also change
        /// the caller's dictionary; this call also discards any keywords added earlier.
        /// </summary>
        public void SetKeywords(Dictionary<string, string> keywords)
        {
            m_Keywords = keywords;
        }

        public void AddKeyword(string key, string text)
        {
            m_Keywords[key] = text;
        }

        public void AddFragment(string key, string fragent)
        {
            m_Fragments[key] = fragent;
        }

        public void Replace(TextReader input, TextWriter output)
        {
            output.Write(Replace(input.ReadToEnd()));
        }

        /// <summary>
        /// Regex.Replace does not rescan inserted text, so placeholders inside a fragment or a
        /// keyword value stay literal; a fragment must therefore be filled before it is added.
        /// </summary>
        public string Replace(string input)
        {
            return m_KeywordRegex.Replace(input, replaceMatch);
        }

        private string replaceMatch(Match match)
        {
            return GetReplacement(match.Groups[1].Value);
        }

        private string GetReplacement(string key)
        {
            if (m_Fragments.ContainsKey(key))
            {
                return m_Fragments[key];
            }

            if (m_Keywords.ContainsKey(key))
            {
                return Escape(m_Keywords[key]);
            }

            return MissingText(key);
        }
    }
}

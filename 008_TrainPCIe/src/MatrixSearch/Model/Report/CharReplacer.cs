/*
 * Maps single characters to replacement strings and rewrites text one character at a time; the
 * template readers use it to escape keyword values.
 */
using System.Collections.Generic;
using System.Text;

namespace TrainPCIe.MatrixSearch.Model.Report
{
    internal class CharReplacer
    {
        private readonly Dictionary<char, string> m_Replacements = new Dictionary<char, string>();

        public CharReplacer() { }

        /// <summary>
        /// Built through Dictionary.Add, so a character listed twice throws here, while the Add
        /// method below overwrites an existing mapping instead.
        /// </summary>
        public CharReplacer(params KeyValuePair<char, string>[] pairs)
        {
            foreach (KeyValuePair<char, string> pair in pairs)
            {
                m_Replacements.Add(pair.Key, pair.Value);
            }
        }

        public void Add(char from, string to)
        {
            m_Replacements[from] = to;
        }

        /// <summary>
        /// Each character is looked up once and the replacement is never rescanned, so the '&amp;'
        /// inside "&amp;amp;" is not replaced again.
        /// </summary>
        public string Replace(string text)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char x in text)
            {
                if (m_Replacements.ContainsKey(x))
                {
                    builder.Append(m_Replacements[x]);
                }
                else
                {
                    builder.Append(x);
                }
            }
            return builder.ToString();
        }
    }
}

/*
 * Turns parameter contents into short display text: numbers with a fixed count of decimals, list
 * selections as value plus item name, strings in quotes and byte arrays as truncated hex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace Framework.SqaAccess
{
    public static class ValueFormatter
    {
        static public string FormatNumber(Parameter.NumericInfo info)
        {
            return FormatNumber(info.Precision, info.Value);
        }

        /// <summary>
        /// Format "F" plus the precision, e.g. precision 3 and 1.5 give "1.500"; the current
        /// culture chooses the decimal separator.
        /// </summary>
        static public string FormatNumber(int precision, decimal value)
        {
            string format = string.Format("F{0}", precision);
            return value.ToString(format);
        }

        static public string ListText(Parameter.ListInfo info)
        {
            return ListText(info.Items, info.SelectedValue);
        }

        /// <summary>
        /// Returns the name of the first item whose Value matches, or null when none does.
        /// </summary>
        static public string ListText(IEnumerable<Parameter.ListItem> items, int selected_value)
        {
            return items
                .Where(item => item.Value == selected_value)
                .Select(item => item.Name)
                .FirstOrDefault();
        }

        /// <summary>
        /// Checks Numeric, List, String and Binary in that order and formats the first one set.
        /// Null contents, or none set, give an empty string. A list reads e.g. "3 (Name)".
        /// </summary>
        static public string FormatParameterBrief(Parameter.Contents contents)
        {
            if (contents != null)
            {
                if (contents.Numeric != null)
                {
                    return FormatNumber(contents.Numeric);
                }
                else if (contents.List != null)
                {
                    return string.Format("{0} ({1})", contents.List.SelectedValue, ListText(contents.List));
                }
                else if (contents.String != null)
                {
                    return '"' + contents.String.Value + '"';
                }
                else if (contents.Binary != null)
                {
                    return FormatBinaryDataBrief(contents.Binary.Data);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Data must not be null. With the defaults, 10 bytes 00..09 give "{00 01 02 03 04 05 06
        /// 07...}[10]"; exactly 8 bytes show in full with no count, and an empty array gives "{}".
        /// </summary>
        static public string FormatBinaryDataBrief(byte[] data, string separator = " ", int max_bytes = 8)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('{');
            for (int n_byte = 0; n_byte < data.Length; n_byte++)
            {
                if (n_byte >= max_bytes)
                {
                    sb.Append("...");
                    break;
                }
                if (n_byte > 0)
                {
                    sb.Append(separator);
                }
                sb.Append(data[n_byte].ToString("X2"));
            }
            sb.Append('}');
            if (data.Length > max_bytes)
            {
                sb.Append(string.Format("[{0}]", data.Length));
            }
            return sb.ToString();
        }
    }
}

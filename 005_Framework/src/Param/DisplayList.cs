/*
 * Holds table data for display: m_Elm defines the columns in order and m_Records holds one row
 * each. Each row's m_Items is indexed by the same column index. getColumnIndex turns a column key
 * into that index, getItem reads a cell, and getFormatedItem adds thousands grouping for columns
 * flagged for it.
 */
using System;
using System.Drawing;

namespace Framework.Param
{
    public class DisplayList
    {
        public class DisplayElement
        {
            public string m_ColumnKey;
            public bool m_ThousandsSeparator;

            public DisplayElement(string columnkey)
            {
                m_ColumnKey = columnkey;
                m_ThousandsSeparator = false;
            }
            public DisplayElement(string columnkey, bool thousandsSeparator)
            {
                m_ColumnKey = columnkey;
                m_ThousandsSeparator = thousandsSeparator;
            }
        }

        public class DisplayRecord
        {
            /// <summary>
            /// The constructor sets this to -1, meaning the record is not linked to a master list
            /// entry.
            /// </summary>
            public int m_MasterIndex;     // Index of MasterList
            public bool m_Checked;
            public Color ForeColor;
            public Color BackColor;
            public Color BackColorStripe;
            public string[] m_Items;  // item[]は、Framework.Propertiesで定義した表示項目の数と一致している必要がある。

            public DisplayRecord()
            {
                m_MasterIndex = -1;
                m_Checked = false;
                ForeColor = Color.Empty;
                BackColor = Color.Empty;
                BackColorStripe = Color.Empty;
                m_Items = null;
            }
            /// <summary>
            /// Replaces the record's items with the given array rather than appending to it.
            /// </summary>
            public void AddItem(params string[] items)
            {
                m_Items = items;
            }
        }

        public DisplayElement[] m_Elm;
        public DisplayRecord[] m_Records;
        public string m_MasterListKey;
        public int m_AutoScrollIndex;

        public DisplayList()
        {
            m_Elm = null;
            m_Records = null;
            m_MasterListKey = String.Empty;
            m_AutoScrollIndex = -1;
        }

        /// <summary>
        /// Returns the first column whose key matches exactly, so duplicate keys resolve to the
        /// lower index.
        /// </summary>
        public int getColumnIndex(string columnKey)  // returns -1 when invalid.
        {
            if (m_Elm == null)
            {
                return -1;
            }
            for (int i = 0; i < m_Elm.Length; i++)
            {
                if (m_Elm[i].m_ColumnKey == columnKey)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns String.Empty when the column or record array is null, or when the index is past
        /// its end.
        /// </summary>
        public string getItem(int columnIndex, int recordIndex)  // returns empty when invalid.
        {
            if (m_Elm == null || m_Elm.Length <= columnIndex)
            {
                return String.Empty;
            }
            if (m_Records == null || m_Records.Length <= recordIndex)
            {
                return String.Empty;
            }
            return m_Records[recordIndex].m_Items[columnIndex];
        }

        public string getFormatedItem(int columnIndex, int recordIndex)
        {
            string itemVal = getItem(columnIndex, recordIndex);
            // This early return also keeps m_Elm[columnIndex] below from being read when getItem
            // rejected the column index.
            if (itemVal == String.Empty)
            {
                return itemVal;
            }
            double dblVal;
            if (m_Elm[columnIndex].m_ThousandsSeparator)
            {
                // Parsing and formatting use the current culture, and text that does not parse is
                // returned unchanged. Under en-US, "1234567" becomes "1,234,567", and "1234.6"
                // rounds to "1,235" because the format has no decimals.
                if (Double.TryParse(itemVal, out dblVal))
                {
                    return dblVal.ToString("#,0");
                }
            }
            return itemVal;
        }
    }
}

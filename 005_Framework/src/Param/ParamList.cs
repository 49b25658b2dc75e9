using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Framework.Param
{
  // 表形式(列ごとに文字列で保持)
  public class ParamList : ParamBase
  {
    public enum ElmType { ULONG, DOUBLE, STRING, BOOL };

    /// <summary>
    /// One column: its rule and its cells (one string per row).
    /// </summary>
    public class Elm
    {
      public string m_Key;
      public ElmType m_Type;
      public bool m_Duplicate;      // false: two rows may not hold the same value here
      public bool m_Sort;           // rows are kept in ascending order of this column
      public double m_MaxValue;
      public double m_MinValue;
      public string m_Default;
      public int m_Decimals;
      public double m_Step;
      public int m_Length;          // longest text of a STRING column
      public bool m_ThousandsSeparator;   // shown with thousands separators
      public List<string> m_Items = new List<string>();
    }

    public delegate DisplayList DisplayListMaker(ParamList pl, int startIndex, int endIndex);

    protected List<Elm> m_ListElm = new List<Elm>();
    protected DisplayListMaker m_CurrentDisplayListMaker;
    private int m_MaxElmNum;
    private bool m_SortDescending;
    private bool m_Zebra;
    private List<List<string>> m_DefaultList;

    public ParamList(string key)
      : this(key, int.MaxValue)
    {
    }

    public ParamList(string key, int maxElmNum)
      : base(PType.LIST, key)
    {
      m_MaxElmNum = maxElmNum;
      m_CurrentDisplayListMaker = DefaultDisplayListMakeFunc;
    }

    public virtual Network.NetworkItem Network { get { return null; } }

    #region Columns
    private Elm AddElement(string key, ElmType type, bool duplicate, string def)
    {
      Elm e = new Elm { m_Key = key, m_Type = type, m_Duplicate = duplicate, m_Default = def };
      lock (m_Lock)
      {
        // Rows that already exist get the default in the new column.
        int rows = GetItemsSize();
        for (int i = 0; i < rows; i++) e.m_Items.Add(def);
        m_ListElm.Add(e);
      }
      return e;
    }
    public void AddElementULong(string key, bool duplicate, double max, double min, double def, double step, bool sort)
    {
      Elm e = AddElement(key, ElmType.ULONG, duplicate, def.ToString(CultureInfo.InvariantCulture));
      e.m_MaxValue = max; e.m_MinValue = min; e.m_Step = step; e.m_Sort = sort;
    }
    public void AddElementDouble(string key, bool duplicate, double max, double min, double def, int decimals, double step, bool sort)
    {
      Elm e = AddElement(key, ElmType.DOUBLE, duplicate, def.ToString("F" + decimals, CultureInfo.InvariantCulture));
      e.m_MaxValue = max; e.m_MinValue = min; e.m_Decimals = decimals; e.m_Step = step; e.m_Sort = sort;
    }
    public void AddElementString(string key, bool duplicate, string def, int length)
    {
      AddElement(key, ElmType.STRING, duplicate, def).m_Length = length;
    }
    public void AddElementBool(string key, bool duplicate, bool def)
    {
      AddElement(key, ElmType.BOOL, duplicate, def.ToString());
    }
    public void SetMaxElmNum(int num) { m_MaxElmNum = num; }
    /// <summary>
    /// Every other row is shown on a stripe colour.
    /// </summary>
    public void SetZebra() { m_Zebra = true; }
    public int GetMaxElmNum() { return m_MaxElmNum; }
    public int GetElmCount() { lock (m_Lock) { return m_ListElm.Count; } }
    public string GetElmKey(int elmNo) { lock (m_Lock) { return m_ListElm[elmNo].m_Key; } }
    /// <summary>
    /// -1 for an unknown column key.
    /// </summary>
    public int GetElmNo(string key)
    {
      lock (m_Lock)
      {
        return m_ListElm.FindIndex(e => e.m_Key == key);
      }
    }
    public double GetMax(int elmNo) { lock (m_Lock) { return m_ListElm[elmNo].m_MaxValue; } }
    public double GetMin(int elmNo) { lock (m_Lock) { return m_ListElm[elmNo].m_MinValue; } }
    public double GetStep(int elmNo) { lock (m_Lock) { return m_ListElm[elmNo].m_Step; } }
    public int GetDecimals(int elmNo) { lock (m_Lock) { return m_ListElm[elmNo].m_Decimals; } }
    public double GetDefault(int elmNo)
    {
      double d;
      lock (m_Lock)
      {
        return double.TryParse(m_ListElm[elmNo].m_Default, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
      }
    }
    public void SetMax(int elmNo, double v) { lock (m_Lock) { m_ListElm[elmNo].m_MaxValue = v; } CallResetControl(); }
    public void SetMin(int elmNo, double v) { lock (m_Lock) { m_ListElm[elmNo].m_MinValue = v; } CallResetControl(); }
    public void SetStep(int elmNo, double v) { lock (m_Lock) { m_ListElm[elmNo].m_Step = v; } CallResetControl(); }
    #endregion

    #region Rows
    public int GetItemsSize()
    {
      lock (m_Lock)
      {
        return (m_ListElm.Count == 0) ? 0 : m_ListElm[0].m_Items.Count;
      }
    }
    public string GetItem(int elmNo, int index) { lock (m_Lock) { return m_ListElm[elmNo].m_Items[index]; } }
    public string GetItem(string elmKey, int index) { return GetItem(GetElmNo(elmKey), index); }
    public void SetItem(int elmNo, int index, string value)
    {
      lock (m_Lock) { m_ListElm[elmNo].m_Items[index] = value; }
      Changed();
    }
    public void SetItem(string elmKey, int index, string value) { SetItem(GetElmNo(elmKey), index, value); }

    /// <summary>
    /// The cells of a row; a row past the end gives the column defaults.
    /// </summary>
    public List<string> GetListItem(int index)
    {
      lock (m_Lock)
      {
        return m_ListElm.Select(e => (index >= 0 && index < e.m_Items.Count) ? e.m_Items[index] : e.m_Default).ToList();
      }
    }
    /// <summary>
    /// A copy of the cells by column: [column][row].
    /// </summary>
    public List<List<string>> GetListItems()
    {
      lock (m_Lock)
      {
        return m_ListElm.Select(e => new List<string>(e.m_Items)).ToList();
      }
    }

    /// <summary>
    /// A copy of the cells by row: [row][column].
    /// </summary>
    public List<List<string>> GetListRows()
    {
      lock (m_Lock)
      {
        int rows = GetItemsSize();
        List<List<string>> ret = new List<List<string>>(rows);
        for (int i = 0; i < rows; i++) ret.Add(GetListItem(i));
        return ret;
      }
    }

    /// <summary>
    /// Appends one row as given, without rules; missing cells get the column default.
    /// </summary>
    public void AddItem(params object[] items)
    {
      lock (m_Lock)
      {
        for (int i = 0; i < m_ListElm.Count; i++)
        {
          m_ListElm[i].m_Items.Add((i < items.Length && items[i] != null)
            ? Convert.ToString(items[i], CultureInfo.InvariantCulture) : m_ListElm[i].m_Default);
        }
      }
      Changed();
    }

    /// <summary>
    /// Adds a row entered by the user: it must pass CheckItems, is rounded, must not repeat a
    /// value in a column that forbids duplicates, and goes to its sorted place. False if refused.
    /// </summary>
    public bool AddListItem(List<string> items)
    {
      if (items == null) return false;
      // The rules may read other parameters of the model, so a list that is filled before it
      // joins its model takes its rows unchecked.
      if (m_Model != null)
      {
        if (CheckItems(items) != string.Empty) return false;
        items = RoundListItems(items);
      }
      lock (m_Lock)
      {
        int rows = GetItemsSize();
        if (rows >= m_MaxElmNum || FindSameRow(items) >= 0) return false;
        int pos = rows;
        for (int r = 0; r < rows; r++)
        {
          if (CompareRow(items, r) < 0) { pos = r; break; }
        }
        for (int i = 0; i < m_ListElm.Count; i++)
        {
          m_ListElm[i].m_Items.Insert(pos, i < items.Count ? items[i] : m_ListElm[i].m_Default);
        }
      }
      Changed();
      return true;
    }

    /// <summary>
    /// Replaces the row that holds the same unique value as items; adds it when there is none.
    /// </summary>
    public bool UpdateItems(List<string> items)
    {
      int row;
      lock (m_Lock)
      {
        row = FindSameRow(items);
        if (row >= 0)
        {
          for (int i = 0; i < m_ListElm.Count && i < items.Count; i++) m_ListElm[i].m_Items[row] = items[i];
        }
      }
      if (row < 0) return AddListItem(items);
      Changed();
      return true;
    }

    private int FindSameRow(List<string> items)
    {
      int rows = GetItemsSize();
      for (int i = 0; i < m_ListElm.Count && i < items.Count; i++)
      {
        if (m_ListElm[i].m_Duplicate) continue;
        for (int r = 0; r < rows; r++)
        {
          if (SameValue(m_ListElm[i], m_ListElm[i].m_Items[r], items[i])) return r;
        }
      }
      return -1;
    }

    private static bool SameValue(Elm e, string a, string b)
    {
      double x, y;
      if (e.m_Type != ElmType.STRING && e.m_Type != ElmType.BOOL
        && double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out x)
        && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
      {
        return x == y;
      }
      return a == b;
    }

    private int CompareRow(List<string> items, int row)
    {
      for (int i = 0; i < m_ListElm.Count && i < items.Count; i++)
      {
        if (!m_ListElm[i].m_Sort) continue;
        double x, y;
        double.TryParse(items[i], NumberStyles.Float, CultureInfo.InvariantCulture, out x);
        double.TryParse(m_ListElm[i].m_Items[row], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
        if (x != y) return m_SortDescending ? y.CompareTo(x) : x.CompareTo(y);
      }
      return 0;
    }

    /// <summary>
    /// Rows are kept in order of this column; -1 names no column.
    /// </summary>
    public void Sortable(int elmNo) { lock (m_Lock) { if (elmNo >= 0) m_ListElm[elmNo].m_Sort = true; } }
    public void SortDescendingOrder(bool descending) { lock (m_Lock) { m_SortDescending = descending; } }

    /// <summary>
    /// Puts the rows in the order of the sort columns again (after the order changed).
    /// </summary>
    public void SortItems()
    {
      SortRows();
      Changed();
    }

    private void SortRows()
    {
      lock (m_Lock)
      {
        List<List<string>> rows = GetListRows();
        foreach (Elm e in m_ListElm) e.m_Items.Clear();
        foreach (List<string> row in rows)
        {
          int pos = GetItemsSize();
          for (int r = 0; r < GetItemsSize(); r++)
          {
            if (CompareRow(row, r) < 0) { pos = r; break; }
          }
          for (int i = 0; i < m_ListElm.Count; i++) m_ListElm[i].m_Items.Insert(pos, row[i]);
        }
      }
    }

    /// <summary>
    /// The rows SetDefault puts back (instead of an empty list).
    /// </summary>
    public void SetDefaultList(List<List<string>> rows)
    {
      m_DefaultList = rows.Select(r => new List<string>(r)).ToList();
    }

    public virtual void RemoveItem(int index)
    {
      lock (m_Lock)
      {
        foreach (Elm e in m_ListElm) e.m_Items.RemoveAt(index);
      }
      Changed();
    }

    public virtual void RemoveAllItems()
    {
      lock (m_Lock)
      {
        foreach (Elm e in m_ListElm) e.m_Items.Clear();
      }
      Changed();
    }

    /// <summary>
    /// A list change redraws its list view and tells dependent parameters, with the row count as
    /// the text.
    /// </summary>
    protected void Changed()
    {
      if (m_Clone || m_Model == null) return;
      if (m_Cont == null) m_Cont = Conts.GetCont(m_Model.GetModelName());
      if (m_Cont != null) m_Cont.UpdateListView(m_Key);
      Models.NortifyTextChanged(m_Model.GetModelName(), m_Key, GetItemsSize().ToString());
      if (d_PC != null) d_PC(this);
    }
    #endregion

    #region Rules
    protected double RoundTo(double val, double max, double min, int decimals, double step)
    {
      return ParamNum.RoundTo(val, max, min, decimals, step);
    }

    public virtual double RoundTo(int elmNo, double val)
    {
      lock (m_Lock)
      {
        Elm e = m_ListElm[elmNo];
        return RoundTo(val, e.m_MaxValue, e.m_MinValue, e.m_Type == ElmType.ULONG ? 0 : e.m_Decimals, e.m_Step);
      }
    }

    public virtual List<string> RoundListItems(List<string> items)
    {
      List<string> ret = new List<string>(items.Count);
      for (int i = 0; i < items.Count; i++)
      {
        double v;
        ElmType t = (i < m_ListElm.Count) ? m_ListElm[i].m_Type : ElmType.STRING;
        if ((t == ElmType.ULONG || t == ElmType.DOUBLE)
          && double.TryParse(items[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
        {
          ret.Add(RoundTo(i, v).ToString("F" + (t == ElmType.ULONG ? 0 : m_ListElm[i].m_Decimals), CultureInfo.InvariantCulture));
        }
        else
        {
          ret.Add(items[i]);
        }
      }
      return ret;
    }

    protected virtual bool IsCheckedConditionItems(List<string> items)
    {
      return true;
    }

    /// <summary>
    /// string.Empty when txt fits column elmNo, else the reason.
    /// </summary>
    public string CheckItem(int elmNo, string txt)
    {
      Elm e;
      lock (m_Lock) { e = m_ListElm[elmNo]; }
      double v;
      bool b;
      switch (e.m_Type)
      {
        case ElmType.BOOL:
          return bool.TryParse(txt, out b) ? string.Empty : e.m_Key + " should be True or False.";
        case ElmType.STRING:
          return (txt != null && txt.Length <= e.m_Length) ? string.Empty : e.m_Key + " is too long.";
        default:
          if (!double.TryParse(txt, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            return e.m_Key + " should be a number.";
          if (v > e.m_MaxValue || v < e.m_MinValue)
            return e.m_Key + " should be in range " + e.m_MinValue + " to " + e.m_MaxValue + ".";
          return string.Empty;
      }
    }

    public virtual string CheckItems(List<string> items)
    {
      if (!IsCheckedConditionItems(items)) return string.Empty;
      for (int i = 0; i < items.Count && i < GetElmCount(); i++)
      {
        string msg = CheckItem(i, items[i]);
        if (msg != string.Empty) return msg;
      }
      return string.Empty;
    }

    public override string Check() { return ""; }
    /// <summary>
    /// Back to the default rows (none unless SetDefaultList gave some), without notices.
    /// </summary>
    public override void SetValueAsDefault()
    {
      lock (m_Lock)
      {
        foreach (Elm e in m_ListElm) e.m_Items.Clear();
        if (m_DefaultList == null) return;
        foreach (List<string> row in m_DefaultList)
        {
          for (int i = 0; i < m_ListElm.Count; i++) m_ListElm[i].m_Items.Add(i < row.Count ? row[i] : m_ListElm[i].m_Default);
        }
        SortRows();
      }
    }
    public override void SetDefault()
    {
      if (m_IgnoreInitialize) return;
      RemoveAllItems();
      if (m_DefaultList == null) return;
      foreach (List<string> row in m_DefaultList) AddItem(row.ToArray());
      SortItems();
    }
    public override string ToString() { return GetItemsSize().ToString(); }
    public override string SetText(string a) { return ""; }
    #endregion

    #region Display
    public void SetDisplayListMaker(DisplayListMaker maker)
    {
      m_CurrentDisplayListMaker = maker;
      Changed();
    }

    public virtual DisplayList GetDisplayList()
    {
      return m_CurrentDisplayListMaker(this, 0, GetItemsSize() - 1);
    }

    /// <summary>
    /// Every column, rows startIndex..endIndex (inclusive) as stored.
    /// </summary>
    protected DisplayList DefaultDisplayListMakeFunc(ParamList pl, int startIndex, int endIndex)
    {
      lock (pl.m_Lock)
      {
        DisplayList dl = new DisplayList();
        dl.m_Elm = pl.m_ListElm.Select(e => new DisplayList.DisplayElement(e.m_Key)).ToArray();
        List<DisplayList.DisplayRecord> recs = new List<DisplayList.DisplayRecord>();
        for (int i = Math.Max(startIndex, 0); i <= endIndex && i < pl.GetItemsSize(); i++)
        {
          DisplayList.DisplayRecord r = new DisplayList.DisplayRecord();
          r.m_MasterIndex = i;
          if (pl.m_Zebra) r.BackColorStripe = System.Drawing.Color.WhiteSmoke;
          List<string> row = pl.GetListItem(i);
          for (int c = 0; c < row.Count; c++)
          {
            long n;
            if (pl.m_ListElm[c].m_ThousandsSeparator && long.TryParse(row[c], NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
            {
              row[c] = n.ToString("#,0", CultureInfo.InvariantCulture);
            }
          }
          r.AddItem(row.ToArray());
          recs.Add(r);
        }
        dl.m_Records = recs.ToArray();
        dl.m_MasterListKey = pl.m_Key;
        return dl;
      }
    }
    #endregion

    #region Copy_XML_CSV
    internal override void Copy(ParamBase src)
    {
      ParamList p = (ParamList)src;
      lock (m_Lock)
      {
        m_ListElm = p.m_ListElm.Select(e => CloneElm(e)).ToList();
        m_MaxElmNum = p.m_MaxElmNum;
        m_CurrentDisplayListMaker = p.m_CurrentDisplayListMaker;
      }
      base.Copy(src);
      Changed();
    }

    internal override ParamBase DeepClone()
    {
      lock (m_Lock)
      {
        ParamList o = (ParamList)base.DeepClone();
        o.m_ListElm = m_ListElm.Select(e => CloneElm(e)).ToList();
        return o;
      }
    }

    private static Elm CloneElm(Elm e)
    {
      return new Elm
      {
        m_Key = e.m_Key, m_Type = e.m_Type, m_Duplicate = e.m_Duplicate, m_Sort = e.m_Sort,
        m_MaxValue = e.m_MaxValue, m_MinValue = e.m_MinValue, m_Default = e.m_Default,
        m_Decimals = e.m_Decimals, m_Step = e.m_Step, m_Length = e.m_Length,
        m_Items = new List<string>(e.m_Items)
      };
    }

    /// <summary>
    /// &lt;Key&gt;&lt;Row&gt;&lt;Column&gt;text&lt;/Column&gt;...&lt;/Row&gt;...&lt;/Key&gt;
    /// </summary>
    internal override XmlElement EncodeXml(XmlDocument xml)
    {
      XmlElement pe = xml.CreateElement(m_Key);
      lock (m_Lock)
      {
        for (int r = 0; r < GetItemsSize(); r++)
        {
          XmlElement row = xml.CreateElement("Row");
          foreach (Elm e in m_ListElm)
          {
            XmlElement c = xml.CreateElement(e.m_Key);
            c.InnerText = e.m_Items[r];
            row.AppendChild(c);
          }
          pe.AppendChild(row);
        }
      }
      return pe;
    }

    internal override bool DecodeXml(XmlElement elem)
    {
      if (m_IgnoreDecode) return false;
      lock (m_Lock)
      {
        foreach (Elm e in m_ListElm) e.m_Items.Clear();
        foreach (XmlNode row in elem.ChildNodes)
        {
          if (row.Name != "Row") continue;
          foreach (Elm e in m_ListElm)
          {
            XmlNode c = row[e.m_Key];
            e.m_Items.Add(c != null ? c.InnerText : e.m_Default);
          }
        }
      }
      Changed();
      return true;
    }

    internal override string EncodeCsv()
    {
      string ret = ToCsv(m_Key) + "\r\n";
      lock (m_Lock)
      {
        ret += string.Join(",", m_ListElm.Select(e => ToCsv(e.m_Key))) + "\r\n";
        for (int r = 0; r < GetItemsSize(); r++)
        {
          ret += string.Join(",", m_ListElm.Select(e => ToCsv(e.m_Items[r]))) + "\r\n";
        }
      }
      return ret;
    }
    #endregion
  }
}

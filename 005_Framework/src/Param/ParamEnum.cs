/*
 * Holds an enumerated parameter whose value is an item index kept as text, with one or more item
 * lists of which only the list at m_ListIndex is used for lookups, edits and SCPI formatting.
 * Selection goes through SetText, which parses the index, falls back to 0 when the active list has
 * no item with that index, and assigns m_Text. That setter stores the value, runs the
 * dependent-change callbacks unless the instance is a clone or the model is initializing,
 * refreshes the view and notifies the models. XML and CSV encoding write the index or the item
 * text, and XML decoding restores the list index before the value. Shared state is guarded by
 * m_Lock, and changes to the lists or to the active list reset the control.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using Framework;
namespace Framework.Param
{
    /// <summary>
    /// Items are added to whichever list is active at call time, so SetIndexOfMultiEnum must come
    /// before the AddItem calls meant for a given list.
    /// </summary>
    public class ParamEnum : ParamBase
    {
#region IMember Variables
        /// <summary>
        /// Default item index applied by SetDefault and SetValueAsDefault.
        /// </summary>
        private int m_Defval;
        /// <summary>
        /// Currently selected item index; after a successful SetText, m_Text holds the same number
        /// as a string.
        /// </summary>
        private int m_Index;
        /// <summary>
        /// Index held before the last SetText, or a value given explicitly through SetText(a, undo)
        /// or SetItemIndexUndo.
        /// </summary>
        private int m_IndexUndo;
        /// <summary>
        /// When true, XML stores and reads the item text instead of the index.
        /// </summary>
        private bool m_SaveAsString;
        /// <summary>
        /// When true, the view is given the item text instead of the index string.
        /// </summary>
        private bool m_DisplayEnumItem;
        private bool m_UpdateEnumItems;

        /// <summary>
        /// List index that SetDefault switches to before it applies m_Defval.
        /// </summary>
        private int m_DefMultival;
        /// <summary>
        /// One item list per multi-enum slot; every constructor starts with one empty list, so
        /// index 0 is valid for a new instance.
        /// </summary>
        private List<List<ITEM>> m_Items;

        /// <summary>
        /// Selects the active list in m_Items for every item lookup and edit.
        /// </summary>
        private int m_ListIndex;
#endregion

#region IConstructors
        /// <summary>
        /// Starts with default index 0 and a single empty list.
        /// </summary>
        public ParamEnum(string key)
            :base(PType.ENUM, key)
        {
            m_Defval = 0;
            m_IndexUndo = 0;
            m_Items = new List<List<ITEM>>();
            m_Items.Add(new List<ITEM>());
            m_ListIndex = 0;
            m_DisplayEnumItem = false;
            m_UpdateEnumItems = false;
        }

        // The chain forms keep the enum type, so items can follow.
        public new ParamEnum SetIgnoreInitialize(bool ignore)
        {
            base.SetIgnoreInitialize(ignore);
            return this;
        }

        public new ParamEnum SetSelfDependentParamChanged(SelfDependentParamChanged sdpc)
        {
            base.SetSelfDependentParamChanged(sdpc);
            return this;
        }

        public new ParamEnum SetDependentParamChanged(DependentParamChanged dpc)
        {
            base.SetDependentParamChanged(dpc);
            return this;
        }

        public ParamEnum(string key, ulong defval)
            : this(key, (int)defval)
        {
        }

        /// <summary>
        /// Selects by item text, or by index text when no item has that text.
        /// </summary>
        public override void SetSelect(string value)
        {
            // Example: with items "Low" and "High", "high" matches case-insensitively and selects
            // "1"; "1" matches no item text and is passed on as index text.
            SetText(GetItemIndexFromItemText(value) ?? value);
        }

        public ParamEnum(string key, int defval)
            :base(PType.ENUM, key)
        {
            m_Defval = defval;
            m_IndexUndo = defval;
            m_Items = new List<List<ITEM>>();
            m_Items.Add(new List<ITEM>());
            m_ListIndex = 0;
            m_DisplayEnumItem = false;
            m_UpdateEnumItems = false;
        }

        /// <summary>
        /// Same as the int form, except that enumstring sets whether the view shows item text.
        /// </summary>
        public ParamEnum(string key, int defval, bool enumstring)
            :base(PType.ENUM, key)
        {
            m_Defval = defval;
            m_IndexUndo = defval;
            m_Items = new List<List<ITEM>>();
            m_Items.Add(new List<ITEM>());
            m_ListIndex = 0;
            m_DisplayEnumItem = enumstring;
            m_UpdateEnumItems = false;
            m_DefMultival = 0;
        }

        public ParamEnum SetNumberOfMultiEnum(int num)
        {
            return SetNumberOfMultiEnum(num, 0);
        }

        /// <summary>
        /// Pads the set of lists with empty ones up to num but never removes any here, so a num
        /// below the current count throws; the default list index is stored before that check runs.
        /// </summary>
        public ParamEnum SetNumberOfMultiEnum(int num, int defmultival)
        {
            m_DefMultival = defmultival;
            if (m_Items.Count > num)
            {
                throw new IndexOutOfRangeException("Specified number is less than Number of Multi-Enum.");
            }

            while (m_Items.Count < num)
            {
                m_Items.Add(new List<ITEM>());
            }
            return this;
        }

        public int GetNumberOfMultiEnum()
        {
            return m_Items.Count; 
        }

        /// <summary>
        /// Switches the active list; the control is reset only when the index actually changes.
        /// </summary>
        public ParamEnum SetIndexOfMultiEnum(int idx)
        {
            if (idx >= m_Items.Count)
            {
                throw new IndexOutOfRangeException("Specified element number is out of range.");
            }
            if (idx != m_ListIndex)
            {
                m_ListIndex = idx;
                CallResetControlForce();
            }
            return this;
        }

        /// <summary>
        /// Only stores the list index that SetDefault will use; the active list stays as it is.
        /// </summary>
        public void SetIndexOfMultiEnumDefault(int defmultival)
        {
            m_DefMultival = defmultival;
        }
        public int GetIndexOfMultiEnum()
        {
            return m_ListIndex;            
        }
#endregion

#region IProperties
        /// <summary>
        /// Every value change flows through this property; the getter reads the backing field under
        /// the lock.
        /// </summary>
        protected override string m_Text
        {
            get {
                lock (m_Lock)
                {
                    return this._m_Text;
                }
            }
            set {
                string old;
                lock (m_Lock) {
                    old = this._m_Text;
                }
                // An unchanged value skips storing, callbacks and the view refresh, and
                // re-notifies the models only when m_ForcedSend is set.
                if( old != value ) {
                    // A value the condition check rejects is not stored, but the view refresh and
                    // notification below still run with the unchanged text.
                    if (d_CheckCondition(value) ) {
                        lock (m_Lock)
                        {
                            m_PrevText = old;
                            this._m_Text = value;
                            TextStored();
                        }
                        if (m_Clone) return;	//if cloned, do not send to equipment even when changed.
                        if (m_Model.IsInitializing() ) return;	//In case of initializing, do not send.
                        if (d_SDPC != null) {
                            // m_Clone is raised while the callbacks run, so values they assign
                            // return right after storing instead of re-entering the callbacks.
                            m_Clone = true;
                            d_SDPC(this, value);
                            m_Clone = false;
                        }
                        if (d_PC != null) {
                            m_Clone = true;
                            try { d_PC(this); } finally { m_Clone = false; }
                        }
                        // A fixed message takes precedence over one built from the new text.
                        string msg = null;
                        if (m_Message != null) {
                            msg = m_Message;
                        } else if (m_FuncMessage != null) {
                            msg = m_FuncMessage(this._m_Text);
                        }
                        if (msg != null) {
                            Framework.Conts.ShowMessage(msg);
                        }
                    }
                    // The controller is looked up by model name once and then cached.
                    if (m_Cont == null) {
                        string modelname = m_Model.GetModelName();
                        m_Cont = Conts.GetCont(modelname);
                    }
                    if (m_Cont != null) {
                        if (m_DisplayEnumItem)
                        {
                            // Shows the text of the item at the selected position rather than the
                            // index string.
                            m_Cont.UpdateView(m_Key, GetItemText(m_Text.ToString()));
                        }
                        else
                        {
                            m_Cont.UpdateView(m_Key, this._m_Text);
                        }
                    }
                    // Model notification is skipped while m_InCopy is set.
                    if (m_InCopy == false) {
                        Models.NortifyTextChanged(m_Model.GetModelName(), m_Key, this._m_Text);
                    }
                } else {
                    if( m_ForcedSend ) {
                        Models.NortifyTextChanged(m_Model.GetModelName(), m_Key, this._m_Text);
                    }
                }
            }
        }

#endregion

#region IConcrete Method
        /// <summary>
        /// Copies the base state and this type's fields from src, which must be a ParamEnum or the
        /// cast throws, and gives each slot a fresh list holding the source's items.
        /// </summary>
        internal override void Copy(ParamBase src) {
            bool resetControl = false;

            base.Copy(src);
            lock (m_Lock) {
                ParamEnum p = (ParamEnum)src;
                this.m_Defval = p.m_Defval;
                this.m_Index = p.m_Index;
                this.m_IndexUndo = p.m_IndexUndo;
                this.m_SaveAsString = p.m_SaveAsString;
                this.m_DisplayEnumItem = p.m_DisplayEnumItem;
                this.m_UpdateEnumItems = p.m_UpdateEnumItems;
                if (this.m_ListIndex != p.m_ListIndex)
                {
                    this.m_ListIndex = p.m_ListIndex;
                    resetControl = true;
                }
                // Drops surplus lists before the loop so indexes past the source's count are never
                // touched. When this instance has fewer lists than the source, empty lists are
                // added so the loop below stays in range.
                if (this.m_Items.Count > p.m_Items.Count) {
                        this.m_Items.RemoveRange(p.m_Items.Count, this.m_Items.Count - p.m_Items.Count);
                        resetControl = true;
                    }
                while (this.m_Items.Count < p.m_Items.Count) {
                    this.m_Items.Add(new List<ITEM>());
                    resetControl = true;
                }
                // List.Contains compares ITEM objects by reference, because ITEM overrides no
                // Equals; any difference in count or membership triggers a control reset.
                for (int i = 0; i < p.m_Items.Count; i++) {
                    if (this.m_Items[i].Count != p.m_Items[i].Count) {
                        resetControl = true;
                    } else {
                        foreach (ITEM item in p.m_Items[i]) {
                            if (!this.m_Items[i].Contains(item)) {
                                resetControl = true;
                                break;
                            }
                        }
                    }
                        // A new list is built so that later edits to the source's lists do not
                        // show up here.
                        this.m_Items[i] = new List<ITEM>( p.m_Items[i] );
                }
            }
            // The reset runs after the lock has been released.
            if (resetControl) {
                CallResetControl();
            }
        }

        /// <summary>
        /// MemberwiseClone shares the outer and inner lists with this instance, so both levels are
        /// rebuilt; the ITEM objects are shared, and their fields are set only in their
        /// constructor.
        /// </summary>
        internal override ParamBase DeepClone() {
            ParamEnum p = (ParamEnum)this.MemberwiseClone();
            lock (m_Lock) {
                p.m_Items = new List<List<ITEM>>();
                for (int i = 0; i < this.m_Items.Count; i++) {
                    List<ITEM> newlist = new List<ITEM>();
                    for (int j = 0; j < this.m_Items[i].Count; j++) {
                        newlist.Add(this.m_Items[i][j]);
                    }
                    p.m_Items.Add(newlist);
                }
            }
            // Marking the copy as a clone makes accepted value changes on it return right after
            // storing, with no callbacks, view refresh or notification.
            p.m_Clone = true;
            return p;
        }
        public void SetSaveAsString(bool b)
        {
            m_SaveAsString = b;
        }

        /// <summary>
        /// Builds one command from the prefix, a space and the SCPI argument of the item whose
        /// ItemIndex equals the selected index in the active list, passing the argument through gq
        /// when gq is set.
        /// </summary>
        public override List<string> GetScpiCommandList()
        {
            List<string> cmdlist = new List<string>();
            lock (m_Lock)
            {
                    string arg = m_Items[m_ListIndex].Find(i => i.ItemIndex == m_Index).ScpiArg;
                    cmdlist.Add( (gq == null)? m_ScpiCommand + " " + arg : m_ScpiCommand + " " + gq(arg) );
            }
            return cmdlist;
        }

        /// <summary>
        /// Returns the SCPI argument of the item whose ItemIndex equals the selected index,
        /// searched in the active list.
        /// </summary>
        public string GetScpiArg()
        {
            lock (m_Lock)
            {
                string arg = m_Items[m_ListIndex].Find(i => i.ItemIndex == m_Index).ScpiArg;
                return arg;
            }
        }

        public override string GetScpiCommand()
        {
            lock (m_Lock)
            {
                string arg = m_Items[m_ListIndex].Find(i => i.ItemIndex == m_Index).ScpiArg;
                return (gq == null)? m_ScpiCommand + " " + arg : m_ScpiCommand + " " + gq(arg);
            }
            
        }
        /// <summary>
        /// Sets the index and the text directly without SetText's lookup, so, unlike SetDefault,
        /// the default is not checked against the active list and the list is not switched.
        /// </summary>
        public override void SetValueAsDefault()
        {
            this.m_Index = this.m_Defval;
            this.m_Text = m_Index.ToString();
        }
        /// <summary>
        /// The new item's ItemIndex is the list's current count, so indexes run 0, 1, 2 in the
        /// order items are added; with two items, AddItem("X") adds index 2 with SCPI argument "2".
        /// </summary>
        public ParamEnum AddItem(string txt)
        {
            lock (m_Lock)
            {
                int num = m_Items[m_ListIndex].Count;
                m_Items[m_ListIndex].Add(new ITEM(num, txt, num.ToString(), true));
            }
            return this;
        }
        /// <summary>
        /// Numbers the item the same way as the one-argument form, but with an explicit SCPI
        /// argument.
        /// </summary>
        public ParamEnum AddItem(string txt, string scpiarg)
        {
            lock (m_Lock)
            {
                int num = m_Items[m_ListIndex].Count;
                m_Items[m_ListIndex].Add(new ITEM(num, txt, scpiarg, true));
            }
            return this;
        }
        public void RemoveItem()
        {
            lock (m_Lock)
            {
                int num = m_Items[m_ListIndex].Count;
                m_Items[m_ListIndex].RemoveAt(num - 1);
            }
        }
        /// <summary>
        /// Removes by list position, not by ItemIndex; the items that follow keep their ItemIndex,
        /// so positions and indexes no longer line up afterwards.
        /// </summary>
        public void RemoveItem(int i)
        {
            lock (m_Lock)
            {
                m_Items[m_ListIndex].RemoveAt(i);
            }
        }
        public void ClearItem()
        {
            lock (m_Lock)
            {
                m_Items[m_ListIndex].Clear();
            }
        }

        /// <summary>
        /// Returns the active list itself rather than a copy, so callers that change it do so
        /// outside the lock.
        /// </summary>
        public List<ITEM> GetItems()
        {
            lock (m_Lock)
            {
                return m_Items[m_ListIndex];
            }
        }

        public string GetItemText()
        {
            lock (m_Lock)
            {
                string itemname = m_Items[m_ListIndex].Find(i => i.ItemIndex == m_Index).ItemText;
                return itemname;
            }            
        }

        /// <summary>
        /// Looks up by list position in the active list, which equals ItemIndex for lists built
        /// only with AddItem; index text that fails to parse yields "0".
        /// </summary>
        public string GetItemText(string index)
        {
            int iindex = 0;
            try
            {
                iindex = int.Parse(index);
            }
            catch
            {
                return "0";
            }
            lock (m_Lock)
            {
                string itemname = m_Items[m_ListIndex][iindex].ItemText;
                return itemname;
            }
        }

        /// <summary>
        /// Maps a SCPI argument to its index string by an exact, case-sensitive match on ScpiArg,
        /// and returns null when nothing matches.
        /// </summary>
        public string GetEnumItemFromText(string txt)
        {
            int num;
            lock (m_Lock)
            {
                num = m_Items[m_ListIndex].Count();
            }

            // The lock is taken for each item and the count is refreshed on every pass, instead of
            // holding the lock for the whole scan.
            for (int i = 0; i < num; i++)
            {
                ITEM item;
                lock (m_Lock)
                {
                    item = m_Items[m_ListIndex][i];
                    num = m_Items[m_ListIndex].Count();
                }
                if (item.ScpiArg == txt)
                {
                    return item.ItemIndex.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Maps item text to its index string by comparing upper-cased forms, so case is ignored;
        /// the first match wins, and null means no match.
        /// </summary>
        public string GetItemIndexFromItemText(string txt)
        {
            int num;
            lock (m_Lock)
            {
                num = m_Items[m_ListIndex].Count();
            }

            for (int i = 0; i < num; i++)
            {
                ITEM item;
                lock (m_Lock)
                {
                    item = m_Items[m_ListIndex][i];
                    num = m_Items[m_ListIndex].Count();
                }

                if (item.ItemText.ToUpper() == txt.ToUpper())
                {
                    return item.ItemIndex.ToString();
                }
            }
            return null;
        }
        /// <summary>
        /// Reports success as an empty string, which SetText returns as its own result.
        /// </summary>
        public override string Check() {
            return "";
        }

        public string GetItemIndex()
        {
            return m_Index.ToString();
        }

        public string GetItemIndexUndo()
        {
            return m_IndexUndo.ToString();
        }
        public void SetItemIndexUndo(int index)
        {
            m_IndexUndo = index;
        }


        /// <summary>
        /// Sets the value through SetText, then overwrites the undo index that SetText recorded
        /// with the given one; undo text that is not an integer makes int.Parse throw.
        /// </summary>
        public string SetText(string a, string undo)
        {

            string ret = SetText(a);
            m_IndexUndo = int.Parse(undo);
            return ret;
        }

        public bool IsItemVisible(int index)
        {
            return m_Items[m_ListIndex][index].IsVisible;
        }

        /// <summary>
        /// ITEM has no setters, so visibility changes by swapping in a new item with the same
        /// index, text and SCPI argument; an unchanged visibility returns before the lock and the
        /// reset.
        /// </summary>
        public void SetItemVisible(int index, bool visible)
        {
            if (m_Items[m_ListIndex][index].IsVisible == visible)
            {
                return;
            }

            ITEM it;
            lock (m_Lock)
            {
                ITEM old = m_Items[m_ListIndex][index];
                it = new ITEM(old.ItemIndex, old.ItemText, old.ScpiArg, visible);

                m_Items[m_ListIndex][index] = it;
            }

            CallResetControl();
        }




        /// <summary>
        /// The current index becomes the undo index before the argument is parsed.
        /// </summary>
        public override string SetText(string a)
        {

            try
            {
                m_IndexUndo = this.m_Index;
                m_Index = int.Parse(a);
            }
            catch
            {
                // On a non-numeric argument, m_Index keeps its value, m_Text is not touched, and
                // this message is returned.
                return "Numeric value should be set";
            }

            ITEM it;
            lock (m_Lock)
            {
                it = m_Items[m_ListIndex].Find(i => i.ItemIndex == m_Index);
            }
            // An index missing from the active list falls back to 0; with items 0 to 2,
            // SetText("5") leaves index 0 and text "0".
            if (it != null)
            {
                m_Text = a;
            }
            else
            {
                m_Index = 0;
                m_Text = "0";
            }
            return Check();
        }
        public override string ToString()
        {
            return m_Text;
        }
        /// <summary>
        /// Writes the key element with a Value child and a ListIndex child; Value holds the index,
        /// or the item text when m_SaveAsString is set, and is empty if no item matches.
        /// </summary>
        internal override System.Xml.XmlElement EncodeXml(XmlDocument xml) {
            XmlElement elem = xml.CreateElement( m_Key );
            XmlElement val = xml.CreateElement( "Value" );
            XmlNode node;
            node = xml.CreateNode( XmlNodeType.Text, "", "");

            if( m_SaveAsString ) {
                ITEM i = m_Items[m_ListIndex].Find(item => item.ItemIndex.ToString() == m_Text);
                node.Value = i != null ? i.ItemText : "";
            } else {
                node.Value = m_Text;
            }
            val.AppendChild(node);
            elem.AppendChild(val);

            val = xml.CreateElement("ListIndex");
            node = xml.CreateNode(XmlNodeType.Text, "", "");
            node.Value = this.m_ListIndex.ToString();
            val.AppendChild(node);
            elem.AppendChild(val);

            return elem;
        }
        /// <summary>
        /// Returns false, leaving the value untouched, when decoding is ignored or the element has
        /// no children.
        /// </summary>
        internal override bool DecodeXml( XmlElement elem ) {
            if (m_IgnoreDecode) return false;
            if (elem.HasChildNodes == false) {
                //empty entry
                return false;
            }
            XmlElement str = (XmlElement)elem.FirstChild;
            // The first pass reads ListIndex, defaulting to 0, so that the Value pass resolves
            // against the saved list whatever order the children are in.
            m_ListIndex = 0;
            while( str != null ) {
                if( str.Name == "ListIndex" ) {
                    m_ListIndex = int.Parse(str.InnerText);
                }
                str = (XmlElement) str.NextSibling;
            }
                str = (XmlElement)elem.FirstChild;
                while( str != null ) {
                if (str.Name == "Value")
                {
                    if (m_SaveAsString)
                    {
                        ITEM i = m_Items[m_ListIndex].Find(item => item.ItemText == str.InnerText);
                        // Item text with no match becomes an empty string, which SetText rejects
                        // as non-numeric, so the index stays unchanged.
                        string val = (i != null) ? i.ItemIndex.ToString() : "";
                        SetText(val);
                    }
                    else
                    {
                        SetText(str.InnerText);
                    }
                }
                str = (XmlElement)str.NextSibling;
            }
            // The control is reset even when the list index did not change.
            CallResetControlForce();
            return true;
        }

        /// <summary>
        /// Writes the key and the selected item's text, or an empty field when no item's index
        /// matches the current text.
        /// </summary>
        internal override string EncodeCsv() {
            ITEM i;
            lock (m_Lock)
            {
                i = m_Items[m_ListIndex].Find(item => item.ItemIndex.ToString() == m_Text);
            }
            string str = (i != null) ? i.ItemText : "";
            return ToCsv(this.m_Key) + "," + ToCsv(str);
        }

        /// <summary>
        /// Returns at once when initialization is to be ignored for this parameter.
        /// </summary>
        public override void SetDefault() {
            if (m_IgnoreInitialize) return;
            Models.Log.WriteLine("ParamEnum#SetDefault()", "Initialize: " + GetParamKey());
            // The list is switched before the value is set, so the default index is looked up in
            // the default list.
            this.SetIndexOfMultiEnum(m_DefMultival);
            SetText(m_Defval.ToString());
        }
        /// <summary>
        /// Changes only the stored default; the current selection stays as it is.
        /// </summary>
        public void SetDefault(int def)
        {
            lock (m_Lock)
            {
                m_Defval = def;
            }
        }

        public bool getDisplayEnumItem()
        {
            return this.m_DisplayEnumItem;
        }

        public void setUpdateEnumItems(bool b)
        {
            lock (m_Lock)
            {
                this.m_UpdateEnumItems = b;
            }
        }

        public bool getUpdateEnumItems()
        {
            lock (m_Lock)
            {
                return m_UpdateEnumItems;
            }
        }
#endregion

#region IInternal Class
        /// <summary>
        /// Describes one choice; its fields are set only in the constructor, which always sets
        /// ScpiQueryArg to null.
        /// </summary>
        public class ITEM
        {
            // Index of the PAM4 item of a measurement-type list (NRZ, PAM4); compares with an
            // ITEM through its index.
            public const int PAM = 1;

            private int m_ItemIndex;
            private string m_ItemText;
            private string m_ScpiArg;
            private string m_ScpiQueryArg;
            private bool m_IsVisible;
            public int ItemIndex
            {
                get { return m_ItemIndex; }
            }
            public string ItemText
            {
                get { return m_ItemText; }
            }
            public string ScpiArg
            {
                get { return m_ScpiArg; }
            }
            public string ScpiQueryArg
            {
                get { return m_ScpiQueryArg; }
            }
            public bool IsVisible
            {
                get { return m_IsVisible; }
            }
            public ITEM(int index, string txt, string scpiarg, bool visible)
            {
                m_ItemIndex = index;
                m_ItemText = txt;
                m_ScpiArg = scpiarg;
                m_ScpiQueryArg = null;
                m_IsVisible = visible;
            }
            /// <summary>
            /// A null item converts to -1, so an ITEM from a Find that matched nothing compares as
            /// -1 instead of throwing.
            /// </summary>
            public static implicit operator int(ITEM item)
            {
                if (item == null)
                {
                    return -1;
                }
                return item.m_ItemIndex;
            }
            /// <summary>
            /// String conversion of an item shows its text.
            /// </summary>
            public override string ToString()
            {
                return m_ItemText;
            }
        }
#endregion
    }
}

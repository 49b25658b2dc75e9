/*
 * Binds Windows Forms controls (text boxes, combo boxes, numeric spinners, check boxes, progress
 * bars, labels, list views, ZedGraph charts and measurement buttons) to parameter keys of one
 * model, copying model values into the controls and user edits back into the model. A derived
 * class registers its controls through the Assign and Set methods, and Init then loads the model
 * defaults and fills each control according to its parameter type. The public Update entry points
 * take the Conts.RequestInvokation gate, marshal onto the main view's thread with Invoke, and
 * release the gate in a finally block. Each then runs a private worker, which detaches the
 * control's change handler while it writes so the value does not echo back into the model. User
 * events reach the model through UpdateModel or the list's ParamList. Measurement state changes
 * arrive through UpdateState, which sets button texts and Enabled flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Framework
{
    /********************************/
    /* Definition 'ContBase'        */
    /********************************/
    public abstract class ContBase
    {
        /// <summary>
        /// Name returned by GetContname; control lookups never use it, because each registered
        /// control carries its own parameter key.
        /// </summary>
        private String m_Key;                               /* Parameter key name of this model     */
        /// <summary>
        /// The model that every lookup, default and edit in this class goes through; assigned once
        /// in the constructor and never replaced.
        /// </summary>
        protected ModelBase m_Model;                        /* Framework Model                      */
        protected List<V_COMBO> m_ComboBoxes;                    /* View element for the parameter       */
        protected List<V_TEXT> m_TextBoxes;                      /* View element for the parameter       */
        protected List<V_NUMUPDOWN> m_NumUpDowns;                /* View element for the parameter       */
        protected List<V_CHECK> m_CheckBoxes;                    /* View element for the parameter       */
        /// <summary>
        /// Each entry also carries the list's editor controls, its add, delete and clear buttons
        /// and its check box column settings, so the list handlers find everything through one
        /// record.
        /// </summary>
        protected List<V_LIST> m_ListViews;                      /* View element for the parameter list  */
        protected List<V_ZGRAPH> m_Zgraphs;                      /* View element for the zed graph       */     
        protected List<V_PROGRESS> m_Progress;                   /* View element for the parameter       */
        protected List<V_LABEL> m_Labels;                        /* View element for the parameter       */
        /// <summary>
        /// Walked in full by both _UpdateState and measureButton_Click; registration order decides
        /// which entry a click matches first.
        /// </summary>
        protected List<V_MEASURE> m_Measures;                    /* View element for the measure buttons */
        /// <summary>
        /// Controls that _UpdateState enables only while the measurement state is idle, further
        /// narrowed by each entry's optional special state delegate.
        /// </summary>
        private List<V_STATECTRL> m_StateCtrls;                 /* View element for the other controls  */
        /// <summary>
        /// Controls that _UpdateState enables only when idle and when the link state is undefined
        /// or unlinked, again narrowed by the optional special state delegate.
        /// </summary>
        private List<V_STATECTRL> m_LinkCtrls;                  /* View element for the other controls  */
        /// <summary>
        /// Optional; while it is null, validation messages from text and list editors are computed
        /// but never shown as tooltips.
        /// </summary>
        protected System.Windows.Forms.ToolTip m_ToolTip;

        /// <summary>
        /// Pairs a parameter key with a combo box whose items are ParamEnum.ITEM objects;
        /// selectedIndexChanged finds the entry by comparing control references.
        /// </summary>
        protected class V_COMBO {
            public String m_Key;                            /* Parameter key name of this model     */
            public System.Windows.Forms.ComboBox m_ComboBox;
            public V_COMBO(String key, System.Windows.Forms.ComboBox combo)
            {
                this.m_Key = key;
                this.m_ComboBox = combo;
            }
        }

        protected class V_TEXT {
            public String m_Key;                            /* Parameter key name of this model     */
            public System.Windows.Forms.TextBox m_TextBox;
            public V_TEXT(String key, System.Windows.Forms.TextBox text)
            {
                this.m_Key = key;
                this.m_TextBox = text;
            }
        }

        /// <summary>
        /// Spinner binding with a debounce timer, so a burst of value changes produces a single
        /// model write through ContBase.numUpDownValueChanged(numupdown, key).
        /// </summary>
        protected class V_NUMUPDOWN {
            public String m_Key;                            /* Parameter key name of this model     */
            public System.Windows.Forms.NumericUpDown m_NumUpDown;
            private System.Windows.Forms.Timer m_Timer;
            private ContBase m_Cont;
            public V_NUMUPDOWN(String key, System.Windows.Forms.NumericUpDown numupdown, ContBase cont)
            {
                this.m_Key = key;
                this.m_NumUpDown = numupdown;
                // A Windows Forms timer raises Tick on the UI thread, so the commit runs on the
                // same thread as the control; it starts disabled until the first value change.
                this.m_Timer = new System.Windows.Forms.Timer();
                this.m_Timer.Enabled = false;
                this.m_Timer.Tick += new System.EventHandler(this._Timer);
                this.m_Cont = cont;
            }
            public void StartTimer()
            {
                // Stopping before starting restarts the countdown. For example, changes at 0, 60
                // and 120 ms give one commit at about 220 ms rather than three.
                this.m_Timer.Stop();
                this.m_Timer.Interval = 100;
                this.m_Timer.Start();
            }
            private void _Timer(object sender, EventArgs e)
            {
                // Stopped first so the timer acts as a one-shot; the next commit happens only
                // after another value change restarts it.
                this.m_Timer.Stop();
                this.m_Cont.numUpDownValueChanged(this.m_NumUpDown, this.m_Key);
            }
        }

        protected class V_CHECK {
            public String m_Key;                            /* Parameter key name of this model     */
            public System.Windows.Forms.CheckBox m_CheckBox;
            public V_CHECK(String key, System.Windows.Forms.CheckBox check)
            {
                this.m_Key = key;
                this.m_CheckBox = check;
            }
        }

        /// <summary>
        /// An editor control bound to one column (m_ElmNo) of a list parameter. Each constructor
        /// sets exactly one of the three control fields and leaves the others null, and the add
        /// button and InitListViews use that to tell which kind of editor the entry is.
        /// </summary>
        protected class V_LIST_ELM {
            public int m_ElmNo;
            public System.Windows.Forms.TextBox m_TextBox;
            public System.Windows.Forms.ComboBox m_ComboBox;
            public System.Windows.Forms.NumericUpDown m_NumUpDown;

            public V_LIST_ELM(int elmNo, System.Windows.Forms.TextBox textBox)
            {
                this.m_ElmNo = elmNo;
                this.m_TextBox = textBox;
                this.m_ComboBox = null;
                this.m_NumUpDown = null;
            }

            public V_LIST_ELM(int elmNo, System.Windows.Forms.ComboBox comboBox)
            {
                this.m_ElmNo = elmNo;
                this.m_TextBox = null;
                this.m_ComboBox = comboBox;
                this.m_NumUpDown = null;
            }

            public V_LIST_ELM(int elmNo, System.Windows.Forms.NumericUpDown numUpDown)
            {
                this.m_ElmNo = elmNo;
                this.m_TextBox = null;
                this.m_ComboBox = null;
                this.m_NumUpDown = numUpDown;
            }
        }

        protected class V_LIST_CHECKBOX {
            public int m_CheckBoxElmNo;
            public bool m_EnableCheckBox;
            public System.Windows.Forms.Button m_CheckAllButton;
            public System.Windows.Forms.Button m_UncheckAllButton;

            public V_LIST_CHECKBOX()
            {
                // The value -1 means the list has no check box column: listView_ItemChecked
                // returns at once, and UpdateListViewPrivate leaves row Checked states alone.
                this.m_CheckBoxElmNo = -1;
                // When EnableCheckBoxControlToListElement sets this to false, listView_ItemChecked
                // reverts a user's check change instead of writing it to the model.
                this.m_EnableCheckBox = true;
                this.m_CheckAllButton = null;
                this.m_UncheckAllButton = null;
            }
        }

        
        /// <summary>
        /// A list view bound to a list parameter key. The add, delete and clear buttons may each be
        /// null, and m_EditFunction, if set, runs after each change those buttons make to the
        /// model.
        /// </summary>
        protected class V_LIST {
            public String m_Key;                          /* Parameter key name of this model     */
            public System.Windows.Forms.ListView m_ListView;
            public System.Windows.Forms.Button m_AddButton;
            public System.Windows.Forms.Button m_DelButton;
            public System.Windows.Forms.Button m_AllButton;
            public ListViewEditFunctionDelegate m_EditFunction;
            public List<V_LIST_ELM> m_Elm;
            public V_LIST_CHECKBOX m_V_CheckBox;

            public V_LIST(String key, System.Windows.Forms.ListView listview,
                          System.Windows.Forms.Button addButton,
                          System.Windows.Forms.Button delButton,
                          System.Windows.Forms.Button allButton,
                          ListViewEditFunctionDelegate editFunction
            )
            {
                this.m_Key = key;
                this.m_ListView = listview;
                this.m_AddButton = addButton;
                this.m_DelButton = delButton;
                this.m_AllButton = allButton;
                this.m_EditFunction = editFunction;
                this.m_Elm = new List<V_LIST_ELM>();
                this.m_V_CheckBox = new V_LIST_CHECKBOX();
            }
        }

        protected class V_PROGRESS {
            public String m_Key;                            /* Parameter key name of this model     */
            public System.Windows.Forms.ProgressBar m_Progress;
            public V_PROGRESS(String key, System.Windows.Forms.ProgressBar prog)
            {
                this.m_Key = key;
                this.m_Progress = prog;
            }
        }

        protected class V_LABEL {
            public String m_Key;                            /* Parameter key name of this model     */
            public System.Windows.Forms.Label m_Label;
            public V_LABEL(String key, System.Windows.Forms.Label label)
            {
                this.m_Key = key;
                this.m_Label = label;
            }
        }

        protected class V_ZGRAPH {
            /// <summary>
            /// Settings for one chart control, applied by InitZedGraph. The scale limits are also
            /// used by UpdateZedGraphPrivate to clamp every plotted point.
            /// </summary>
            public ZedGraph.ZedGraphControl m_GraphCont;
            public List<V_ZGRAPH_PARAM> m_ZgraphParams;
            public double m_XScaleMax, m_XScaleMin;
            public double m_YScaleMax, m_YScaleMin;
            public ZedGraph.AxisType m_XAxisType, m_YAxisType;
            public System.Drawing.Color m_XAxisMajorGridColor, m_YAxisMajorGridColor;
            public System.Drawing.Color m_XAxisMinorGridColor, m_YAxisMinorGridColor;
            public double m_XAxisMajorGridDash, m_YAxisMajorGridDash;
            public double m_XAxisMinorGridDash, m_YAxisMinorGridDash;
            public String m_GraphTitle;
            public String m_XAxisTitle;
            public String m_YAxisTitle;

            public V_ZGRAPH(ZedGraph.ZedGraphControl zgraph)
            {
                this.m_GraphCont = zgraph;
                this.m_ZgraphParams = new List<V_ZGRAPH_PARAM>();
                // With the default range of 0 to 0, every point is clamped to (0, 0), so
                // SetGraphScale has to be called before data is plotted meaningfully.
                this.m_XScaleMax = this.m_XScaleMin = 0.0;
                this.m_YScaleMax = this.m_YScaleMin = 0.0;
                this.m_XAxisType = ZedGraph.AxisType.Linear;
                this.m_YAxisType = ZedGraph.AxisType.Linear;
                this.m_XAxisMajorGridColor = System.Drawing.Color.Gray;
                this.m_YAxisMajorGridColor = System.Drawing.Color.Gray;
                this.m_XAxisMinorGridColor = System.Drawing.Color.LightGray;
                this.m_YAxisMinorGridColor = System.Drawing.Color.LightGray;
                this.m_XAxisMajorGridDash = 0.0;
                this.m_YAxisMajorGridDash = 0.0;
                this.m_XAxisMinorGridDash = 0.0;
                this.m_YAxisMinorGridDash = 0.0;
                this.m_GraphTitle  = "";
                this.m_XAxisTitle  = "";
                this.m_YAxisTitle  = "";
            }
        }

        /// <summary>
        /// Binds a chart to one list parameter key; each item is a curve built from two columns of
        /// that parameter's records.
        /// </summary>
        protected class V_ZGRAPH_PARAM {
            public String m_ParamKey;
            public List<V_ZGRAPH_ITEM> m_ZgraphItems;

            public V_ZGRAPH_PARAM(String paramkey)
            {
                this.m_ParamKey = paramkey;
                this.m_ZgraphItems = new List<V_ZGRAPH_ITEM>();
            }
        }

        /// <summary>
        /// A row filter for a curve: returning false for a record index leaves that record out of
        /// the point list.
        /// </summary>
        protected delegate bool PointPairUpdateCondition(D_GraphData graphData, int recordIndex);

        protected class V_ZGRAPH_ITEM {
            public String m_ItemName;
            /// <summary>
            /// Column indexes into D_GraphData that give the x and y values for each record.
            /// </summary>
            public int m_Xindex;
            public int m_Yindex;
            public PointPairUpdateCondition m_Condition;
            public ZedGraph.PointPairList m_PointPairList;
            public ZedGraph.CurveItem m_CurveItem;

            public V_ZGRAPH_ITEM(String itemname, int xIndex, int yIndex, PointPairUpdateCondition condition, ZedGraph.PointPairList pointPairList)
            {
                this.m_ItemName = itemname;
                this.m_Xindex = xIndex;
                this.m_Yindex = yIndex;
                this.m_Condition = condition;
                this.m_PointPairList = pointPairList;
                // Null until SetGraphLegend creates the curve; ReaddGraphLegend throws and
                // SetGraphLegendVisible does nothing while it stays null.
                this.m_CurveItem = null;
            }
        }


        /// <summary>
        /// Record data laid out column-major: m_Items[column][record], as GetData's argument order
        /// shows.
        /// </summary>
        protected class D_GraphData {
            public List<List<String>> m_Items;
            public int m_Count;
            public D_GraphData(List<List<String>> items)
            {
                this.m_Items = items;
                // The record count is taken from the first column, so every column is expected to
                // have at least that many entries. For example, three columns of five strings give
                // m_Count 5, while a null or empty outer list gives 0 and the graph loops run zero
                // times.
                if ((items != null) && (items.Count > 0)) {
                    this.m_Count = items[0].Count;
                }
                else {
                    this.m_Count = 0;
                }
            }
            public String GetData(int columnIndex, int recordIndex)
            {
                return this.m_Items[columnIndex][recordIndex];
            }
        }

        /// <summary>
        /// An extra enable condition supplied by the derived class; where it is set, its result is
        /// ANDed into the state-driven Enabled value.
        /// </summary>
        public delegate bool SpecialStateDelegate();

        protected class V_MEASURE {
            /// <summary>
            /// Measurement type string; Meas.GetMeasEnable(m_MType) and the comparison with the
            /// type passed to _UpdateState both use it.
            /// </summary>
            public String m_MType;
            public System.Windows.Forms.Button m_StartButton;
            public String m_StartLabel;
            public System.Windows.Forms.Button m_StopButton;
            public String m_StopLabel;
            public System.Windows.Forms.Button m_UnlinkButton;
            public String m_UnlinkLabel;
            public SpecialStateDelegate m_SpecialState;

            /* constructor for run measurements */
            public V_MEASURE(String mtype, System.Windows.Forms.Button startButton, String startLabel, System.Windows.Forms.Button stopButton, String stopLabel, System.Windows.Forms.Button unlinkButton, String unlinkLabel, SpecialStateDelegate specialstate)
            {
                this.m_MType       = mtype;
                this.m_StartButton = startButton;
                this.m_StartLabel  = startLabel;
                // Passing the start button again as the stop button collapses the stop button to
                // null, so the start button alone toggles between its start and stop labels.
                this.m_StopButton  = startButton == stopButton ? null : stopButton;
                this.m_StopLabel   = stopLabel;
                // The same collapse applies to the unlink button, so a single button can also take
                // on the unlink role through its label.
                this.m_UnlinkButton  = startButton == unlinkButton ? null : unlinkButton;
                this.m_UnlinkLabel = unlinkLabel;
                this.m_SpecialState = specialstate;

                // A null unlink label removes the unlink button altogether; _UpdateState then
                // takes its branches for layouts without unlink handling.
                if (this.m_UnlinkLabel == null) {
                    this.m_UnlinkButton = null;
                }
            }

            /* constructor for run visualizer */
            public V_MEASURE(String mtype, System.Windows.Forms.Button startButton, String startLabel, String stopLabel, String unlinkLabel, SpecialStateDelegate specialstate)
            {
                this.m_MType       = mtype;
                this.m_StartButton = startButton;
                this.m_StartLabel  = startLabel;
                // The visualizer variant never has separate stop or unlink buttons; every state is
                // shown through the start button's text and Enabled flag.
                this.m_StopButton  = null;
                this.m_StopLabel   = stopLabel;
                this.m_UnlinkButton  = null;
                this.m_UnlinkLabel = unlinkLabel;
                this.m_SpecialState = specialstate;

                if (this.m_UnlinkLabel == null) {
                    this.m_UnlinkButton = null;
                }
            }
        }

        private class V_STATECTRL {
            /// <summary>
            /// A control whose Enabled flag follows the measurement state, held in m_StateCtrls or
            /// m_LinkCtrls.
            /// </summary>
            public System.Windows.Forms.Control m_Ctrl;
            public SpecialStateDelegate m_SpecialState;
            public V_STATECTRL(System.Windows.Forms.Control ctrl, SpecialStateDelegate specialstate)
            {
                this.m_Ctrl = ctrl;
                this.m_SpecialState = specialstate;
            }
        }

        /* constructor */
        public ContBase(String key, ModelBase model)
        {
            // Every registration list starts empty; the derived class fills them through the
            // Assign and Set methods before Init runs.
            this.m_Key = key;
            this.m_Model = model;
            this.m_ComboBoxes = new List<V_COMBO>();
            this.m_TextBoxes = new List<V_TEXT>();
            this.m_NumUpDowns = new List<V_NUMUPDOWN>();
            this.m_CheckBoxes = new List<V_CHECK>();
            this.m_ListViews = new List<V_LIST>();
            this.m_Zgraphs = new List<V_ZGRAPH>();
            this.m_Progress = new List<V_PROGRESS>();
            this.m_Labels = new List<V_LABEL>();
            this.m_Measures = new List<V_MEASURE>();
            this.m_StateCtrls = new List<V_STATECTRL>();
            this.m_LinkCtrls = new List<V_STATECTRL>();
            this.m_ToolTip = null;
        }

        /* getter list */
        public String GetContname()
        {
            return this.m_Key;
        }

        //----------------------------------------
        //  SetDefaultSettings for Editor
        //----------------------------------------
        protected void SetDefaultSettings()
        {
            // Resets the model and then refreshes every bound control. Value, enable and colour
            // updates marshal to the UI thread themselves, but the list and graph refresh runs on
            // the calling thread.
            this.m_Model.SetDefaultSettings();
            this.UpdateViewPrivate();
        }

        //----------------------------------------
        //  SetDefaultSettings for Editor
        //----------------------------------------
        protected void SetDefaultSettingsWithDependency()
        {
            // Passes the model's own method as a delegate to Models.Edit, which performs the
            // reset, and then refreshes the view the same way.
            Models.Edit(this.m_Model.SetDefaultSettingsWithDependency);
            this.UpdateViewPrivate();
        }

        /* Set default Settings */
        protected void SetDefaultSettings(ContBase cont, ModelBase model)
        {
            // Applies the reset to another controller and model pair, refreshing that controller's
            // controls instead of this one's.
            model.SetDefaultSettings();
            cont.UpdateViewPrivate();
        }

        /* Set Tool Tip object */
        protected void SetToolTip(System.Windows.Forms.ToolTip tt)
        {
            this.m_ToolTip = tt;
        }
        /* Set View Controls for ComboBox */
        protected void AssignControlToParamKey(String key, System.Windows.Forms.ComboBox combo)
        {
            this.m_ComboBoxes.Add(new V_COMBO(key, combo));
            // A combo registered twice gets two handlers and writes the model twice on each
            // selection change.
            combo.SelectedIndexChanged += new System.EventHandler(this.selectedIndexChanged);
        }

        
        /* Set View Controls for CheckBox */
        protected void AssignControlToParamKey(String key, System.Windows.Forms.CheckBox check)
        {
            this.m_CheckBoxes.Add(new V_CHECK(key, check));
            check.CheckedChanged += new System.EventHandler(this.checkedChanged);
        }


        /* Set View Controls for ListView */
        protected void AssignControlToParamKey(String key, System.Windows.Forms.ListView listview)
        {
            // Registers a list view with no add, delete or clear buttons and no edit callback.
            AssignControlToParamKey(key, listview, null, null, null, null);
        }

        protected void AssignControlToParamKey(String key, System.Windows.Forms.ListView listview, System.Windows.Forms.Button addButton, System.Windows.Forms.Button delButton, System.Windows.Forms.Button allButton, ListViewEditFunctionDelegate editFunction)
        {
            // Each click handler later finds its list by the button reference, so a button shared
            // between lists acts only on the first list registered with it.
            if (addButton != null) {
                addButton.Click += new System.EventHandler(this.listViewAddButton_Click);
            }
            if (delButton != null) {
                delButton.Click += new System.EventHandler(this.listViewDelButton_Click);
            }
            if (allButton != null) {
                allButton.Click += new System.EventHandler(this.listViewAllButton_Click);
            }
            this.m_ListViews.Add(new V_LIST(key, listview, addButton, delButton, allButton, editFunction));
        }


        /* Set View Controls for textbox to update list item */
        protected void AssignControlToListElement(String key, System.Windows.Forms.TextBox textBox, int elmNo)
        {
            // The list view must already be registered under this key through
            // AssignControlToParamKey; otherwise KeyNotFoundException is thrown. The list view
            // therefore has to be registered before its editors.
            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_Key == key;
                }
            );
            if (list == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a Parameter key in ListView(" + key + ")");
            }

            // The text editor is only validated as it changes; its text is read into the model
            // when the add button is clicked.
            textBox.TextChanged += new System.EventHandler(this.listViewTextChanged);
            list.m_Elm.Add(new V_LIST_ELM(elmNo, textBox));
        }


        /* Set View Controls for combobox to update list item */
        protected void AssignControlToListElement(String key, System.Windows.Forms.ComboBox comboBox, int elmNo)
        { 
            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_Key == key;
                }
            );
            if (list == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a Parameter key in ListView(" + key + ")");
            }

            comboBox.SelectedIndexChanged += new System.EventHandler(this.listViewSelectedIndexChanged);
            // The combo's current text is what listViewAddButton_Click takes for this column.
            list.m_Elm.Add(new V_LIST_ELM(elmNo, comboBox));
        }


        /* Set View Controls for number up down to update list item */
        protected void AssignControlToListElement(String key, System.Windows.Forms.NumericUpDown numUpDown, int elmNo)
        { 
            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_Key == key;
                }
            );
            if (list == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a Parameter key in ListView(" + key + ")");
            }

            // No ValueChanged handler is attached here; InitListViews attaches
            // listViewNumUpDownValueChanged when it sets the spinner's range and default.
            Conts.NumberEditor.Attach(numUpDown);

            list.m_Elm.Add(new V_LIST_ELM(elmNo, numUpDown));
        }


        /* Set View Controls for check box to update list item.
           This must be a list member in selected number. */
        protected void AssignCheckBoxControlToListElement(String key, int elmNo, System.Windows.Forms.Button checkall, System.Windows.Forms.Button uncheckall)
        {
            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_Key == key;
                }
            );
            if (list == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a Parameter key in ListView(" + key + ")");
            }

            // The element number names the list column that holds each record's checked state as
            // text; the ItemChecked handler attached here keeps that column in step with the row
            // check boxes.
            list.m_V_CheckBox.m_CheckBoxElmNo = elmNo;
            list.m_ListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_ItemChecked);

            if (checkall != null) {
                // The button is stored on the list so buttonCheckAll_Click can find which list it
                // belongs to.
                list.m_V_CheckBox.m_CheckAllButton = checkall;
                checkall.Click += new System.EventHandler(this.buttonCheckAll_Click);
            }

            if (uncheckall != null) {
                list.m_V_CheckBox.m_UncheckAllButton = uncheckall;
                uncheckall.Click += new System.EventHandler(this.buttonUncheckAll_Click);
            }
        }


        /* Enable or Disable check box Control to update list item */
        protected void EnableCheckBoxControlToListElement(String key, bool enable)
        {
            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_Key == key;
                }
            );
            if (list == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a Parameter key in ListView(" + key + ")");
            }

            // Only changes later user check edits; the checked states already shown are left as
            // they are.
            list.m_V_CheckBox.m_EnableCheckBox = enable;
        }


        /* Set View Controls for ZedGraph */
        protected void AssignZedGraphControl(ZedGraph.ZedGraphControl zedGraphCont, String paramkey)
        {
            // One V_ZGRAPH is kept per chart control, so several parameter keys can feed one
            // chart. A key added twice gives duplicate entries, and later lookups find only the
            // first.
            V_ZGRAPH zgraph = this.m_Zgraphs.Find(
                delegate(V_ZGRAPH g)
                {
                    return g.m_GraphCont == zedGraphCont;
                }
            );
            if (zgraph == null) {
                zgraph = new V_ZGRAPH(zedGraphCont);
                this.m_Zgraphs.Add(zgraph);
            }
            zgraph.m_ZgraphParams.Add(new V_ZGRAPH_PARAM(paramkey));            
        }


        /* Set Graph Scale */
        protected void SetGraphScale(ZedGraph.ZedGraphControl zedGraphCont, double xscalemax, double xscalemin, double yscalemax, double yscalemin, ZedGraph.AxisType xaxistype, ZedGraph.AxisType yaxistype)
        {
            // The chart must have been registered with AssignZedGraphControl, or
            // KeyNotFoundException is thrown. The stored values reach the pane when InitZedGraph
            // runs and clamp points in UpdateZedGraphPrivate.
            V_ZGRAPH zgraph = this.m_Zgraphs.Find(
                delegate(V_ZGRAPH g) {
                    return g.m_GraphCont == zedGraphCont;
                }
            );
            if (zgraph == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + zedGraphCont + ")");
            }
            zgraph.m_XScaleMax = xscalemax;
            zgraph.m_XScaleMin = xscalemin;
            zgraph.m_YScaleMax = yscalemax;
            zgraph.m_YScaleMin = yscalemin;
            zgraph.m_XAxisType = xaxistype;
            zgraph.m_YAxisType = yaxistype;
        }

        /* Set Graph Strings */
        protected void SetGraphTitle(ZedGraph.ZedGraphControl zedGraphCont, String gtitle, String xtitle, String ytitle)
        {
            // Stores the titles only; like the scale, they are applied to the pane by
            // InitZedGraph.
            V_ZGRAPH zgraph = this.m_Zgraphs.Find(
               delegate(V_ZGRAPH g) {
                    return g.m_GraphCont == zedGraphCont;
                }
            );
            if (zgraph == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + zedGraphCont + ")");
            }
            zgraph.m_GraphTitle = gtitle;
            zgraph.m_XAxisTitle = xtitle;
            zgraph.m_YAxisTitle = ytitle;
        }

        /* Set GEM300 data to draw graph */
        protected ZedGraph.PointPairList SetGraphData(ZedGraph.ZedGraphControl zedGraphCont,
                String paramkey, int xIndex, int yIndex, String itemname, PointPairUpdateCondition condition = null)
        {
            // Both the chart and the parameter key must already be registered with
            // AssignZedGraphControl, or KeyNotFoundException is thrown.
            V_ZGRAPH zgraph = this.m_Zgraphs.Find(
               delegate(V_ZGRAPH g) {
                    return g.m_GraphCont == zedGraphCont;
               }
            );
            if (zgraph == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + zedGraphCont + ")");
            }

            V_ZGRAPH_PARAM zparam = zgraph.m_ZgraphParams.Find(
                delegate(V_ZGRAPH_PARAM zp)
                {
                    return zp.m_ParamKey == paramkey;
                }
            );
            if (zparam == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + paramkey + ")");
            }

            // Each item gets its own point list. The caller and the curve made later by
            // SetGraphLegend share this list object, which UpdateZedGraphPrivate clears and
            // refills on every update, so the drawn curve follows without being recreated.
            ZedGraph.PointPairList pointPairList = new ZedGraph.PointPairList();
            V_ZGRAPH_ITEM asswrap_zitem = new V_ZGRAPH_ITEM(itemname, xIndex, yIndex, condition, pointPairList);

            zparam.m_ZgraphItems.Add(asswrap_zitem);

            return pointPairList;
        }


        /* Set Graph Legend */
        protected ZedGraph.LineItem SetGraphLegend(ZedGraph.ZedGraphControl zedGraphCont, String itemname, String legendname, System.Drawing.Color datacolor, ZedGraph.SymbolType type, double linewidth)
        {
            V_ZGRAPH zgraph = this.m_Zgraphs.Find(
               delegate(V_ZGRAPH g) {
                    return g.m_GraphCont == zedGraphCont;
                }
            );
            if (zgraph == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + zedGraphCont + ")");
            }

            // Searches every parameter of the chart and uses the first item with this name, adding
            // a LineItem with the given label, colour, symbol and line width, and remembering it
            // on the item for later re-adding or hiding.
            foreach (V_ZGRAPH_PARAM zparam in zgraph.m_ZgraphParams) {
                foreach (V_ZGRAPH_ITEM zitem in zparam.m_ZgraphItems) {
                    if (zitem.m_ItemName == itemname) {
                        ZedGraph.LineItem curve = zgraph.m_GraphCont.GraphPane.AddCurve(legendname, zitem.m_PointPairList, datacolor, type);
                        curve.Line.Width = (float)linewidth;
                        zitem.m_CurveItem = curve;
                        return curve;
                    }
                }
            }

            // Reached when no item of this chart has the name, for example when SetGraphData was
            // never called with it.
            throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + itemname + ")");
        }

        protected void ClearGraphLegend(ZedGraph.ZedGraphControl zedGraphCont)
        {
            V_ZGRAPH zgraph = this.m_Zgraphs.Find(
                delegate(V_ZGRAPH g) {
                    return g.m_GraphCont == zedGraphCont;
                }
            );
            if (zgraph == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + zedGraphCont + ")");
            }

            // Removes every curve from the pane, but each item keeps its m_CurveItem, so
            // ReaddGraphLegend can restore curves one at a time.
            zgraph.m_GraphCont.GraphPane.CurveList.Clear();
        }

        protected void ReaddGraphLegend(ZedGraph.ZedGraphControl zedGraphCont, String itemname)
        {
            V_ZGRAPH zgraph = this.m_Zgraphs.Find(
                delegate(V_ZGRAPH g) {
                    return g.m_GraphCont == zedGraphCont;
                }
            );
            if (zgraph == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + zedGraphCont + ")");
            }

            foreach (V_ZGRAPH_PARAM zparam in zgraph.m_ZgraphParams) {
                foreach (V_ZGRAPH_ITEM zitem in zparam.m_ZgraphItems) {
                    // Uses the first item with this name. Re-added curves are appended to the
                    // curve list, so the drawing order follows the order of the ReaddGraphLegend
                    // calls.
                    if (zitem.m_ItemName == itemname) {
                        if (zitem.m_CurveItem == null) {
                            throw new System.Collections.Generic.KeyNotFoundException("No such a CurveItem Control.(" + itemname + ")");
                        }
                        zgraph.m_GraphCont.GraphPane.CurveList.Add(zitem.m_CurveItem);
                        return;
                    }
                }
            }
            throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + itemname + ")");
        }

        protected void SetGraphLegendVisible(ZedGraph.ZedGraphControl zedGraphCont, String itemname, bool isVisible)
        {
            V_ZGRAPH zgraph = this.m_Zgraphs.Find(
                delegate(V_ZGRAPH g) {
                    return g.m_GraphCont == zedGraphCont;
                }
            );
            if (zgraph == null) {
                throw new System.Collections.Generic.KeyNotFoundException("No such a ZedGraph Control.(" + zedGraphCont + ")");
            }

            // Only the first parameter that holds an item with this name is checked. A missing
            // curve, or a name that is not found, is ignored without error.
            foreach (V_ZGRAPH_PARAM zparam in zgraph.m_ZgraphParams) {
                V_ZGRAPH_ITEM zitem = zparam.m_ZgraphItems.Find(
                    delegate(V_ZGRAPH_ITEM zi) {
                        return zi.m_ItemName == itemname;
                    }
                );
                if (zitem != null) {
                    ZedGraph.CurveItem curveItem = zitem.m_CurveItem;
                    if (curveItem != null) {
                        curveItem.IsVisible = isVisible;
                        // Invalidate asks the control to repaint so the change in visibility
                        // shows.
                        zgraph.m_GraphCont.Invalidate();
                    }
                    return;
                }
            }
        }

        /* Set View Controls for TextBox */
        protected void AssignControlToParamKey(String key, System.Windows.Forms.TextBox text)
        {
            this.m_TextBoxes.Add(new V_TEXT(key, text));
            // Every edit is written to the model at once through textChanged; there is no debounce
            // as there is for spinners.
            text.TextChanged += new System.EventHandler(this.textChanged);
        }

        /* Set View Controls for NumUpDown */
        protected void AssignControlToParamKey(String key, System.Windows.Forms.NumericUpDown numupdown)
        {
            // The ValueChanged handler only restarts this entry's debounce timer; the model write
            // happens on the timer's tick.
            this.m_NumUpDowns.Add(new V_NUMUPDOWN(key, numupdown, this));
            numupdown.ValueChanged += new EventHandler(numUpDownValueChanged);
            Conts.NumberEditor.Attach(numupdown);
        }

        /* Set View Controls for ProgressBar */
        protected void AssignControlToParamKey(String key, System.Windows.Forms.ProgressBar prog)
        {
            // Progress bars and labels are display-only: no handler is attached, so they are only
            // ever written from the model.
            this.m_Progress.Add(new V_PROGRESS(key, prog));
        }

        /* Set View Controls for Label */
        protected void AssignControlToParamKey(String key, System.Windows.Forms.Label label)
        {
            this.m_Labels.Add(new V_LABEL(key, label));
        }

        /* Set View Controls to Measurement */
        protected void AssignControlToMeasure(String mtype, System.Windows.Forms.Button startButton, String startLabel, System.Windows.Forms.Button stopButton, String stopLabel, SpecialStateDelegate specialstate = null)
        {
            // Both the stop and unlink fields start out null here. The start button's Enabled
            // comes from Meas.GetMeasEnable, and the stop button stays disabled until _UpdateState
            // reports a running state. A stop button equal to the start button is collapsed, so
            // only the start button is wired.
            V_MEASURE measure = new V_MEASURE(mtype, startButton, startLabel, stopButton, stopLabel, null, null, specialstate);
            this.m_Measures.Add(measure);
            bool enable = Meas.GetMeasEnable(mtype);

            measure.m_StartButton.Text = startLabel;
            measure.m_StartButton.Enabled = enable;
            measure.m_StartButton.Click += new System.EventHandler(this.measureButton_Click);
            if (measure.m_StopButton != null) {
                measure.m_StopButton.Text = stopLabel;
                measure.m_StopButton.Enabled = false;
                measure.m_StopButton.Click += new System.EventHandler(this.measureButton_Click);
            }
        }

        protected void AssignControlToMeasure(String mtype, System.Windows.Forms.Button startButton, String startLabel, System.Windows.Forms.Button stopButton, String stopLabel, System.Windows.Forms.Button unlinkButton, String unlinkLabel, SpecialStateDelegate specialstate = null)
        {
            // Like the overload above, with an unlink button that stays disabled until
            // _UpdateState finds the idle, linked state. A null unlink label drops the unlink
            // button entirely.
            V_MEASURE measure = new V_MEASURE(mtype, startButton, startLabel, stopButton, stopLabel, unlinkButton, unlinkLabel, specialstate);
            this.m_Measures.Add(measure);
            bool enable = Meas.GetMeasEnable(mtype);

            measure.m_StartButton.Text = startLabel;
            measure.m_StartButton.Enabled = enable;
            measure.m_StartButton.Click += new System.EventHandler(this.measureButton_Click);
            if (measure.m_StopButton != null) {
                measure.m_StopButton.Text = stopLabel;
                measure.m_StopButton.Enabled = false;
                measure.m_StopButton.Click += new System.EventHandler(this.measureButton_Click);
            }
            if (measure.m_UnlinkButton != null) {
                measure.m_UnlinkButton.Text = unlinkLabel;
                measure.m_UnlinkButton.Enabled = false;
                measure.m_UnlinkButton.Click += new System.EventHandler(this.measureButton_Click);
            }
        }

        /* Set View Controls to Measurement for Visualizer */
        protected void AssignControlToMeasure(String mtype, System.Windows.Forms.Button startButton, String startLabel, String stopLabel, SpecialStateDelegate specialstate = null)
        {
            // The start button's Enabled flag is not set here; it keeps its designer value until
            // the first _UpdateState call.
            V_MEASURE measure = new V_MEASURE(mtype, startButton, startLabel, stopLabel, null, specialstate);
            this.m_Measures.Add(measure);

            measure.m_StartButton.Text = startLabel;
            measure.m_StartButton.Click += new System.EventHandler(this.measureButton_Click);
        }

        protected void AssignControlToMeasure(String mtype, System.Windows.Forms.Button startButton, String startLabel, String stopLabel, String unlinkLable, SpecialStateDelegate specialstate = null)
        {
            V_MEASURE measure = new V_MEASURE(mtype, startButton, startLabel, stopLabel, unlinkLable, specialstate);
            this.m_Measures.Add(measure);

            measure.m_StartButton.Text = startLabel;
            measure.m_StartButton.Click += new System.EventHandler(this.measureButton_Click);
        }

        /* Set View Controls to Measurement */
        protected void SetStateCtrl(System.Windows.Forms.Control ctrl, SpecialStateDelegate specialstate = null)
        {
            // A null special state means the control simply follows idle or busy.
            this.m_StateCtrls.Add(new V_STATECTRL(ctrl, specialstate));
        }

        protected void SetLinkCtrl(System.Windows.Forms.Control ctrl, SpecialStateDelegate specialstate = null)
        {
            this.m_LinkCtrls.Add(new V_STATECTRL(ctrl, specialstate));
        }

        /*************************************/
        /* Inernal functions of Base Class   */
        /*************************************/

        /* initialize the data of model */
        internal void Init()
        {
            /* initialize  model */
            this.m_Model.SetValueAsDefault();

            // The order matters: the model takes its defaults first, each parameter's controls are
            // then filled (which also loads the graph point lists), and only after that does
            // InitZedGraph apply the titles, scales and grids and repaint.
            for (int i = 0; i < this.m_Model.Size(); i++)
            {
                this.InitializeViewPrivate(this.m_Model.GetParamKey(i));
            }

            this.InitZedGraph();
        }

        /* initialize user interface */
        private void InitializeViewPrivate(String key)
        {
            // Dispatches on the parameter's type; a key with no registered control of the matching
            // kind is passed over quietly by each helper.
            Framework.Param.ParamBase param = this.m_Model.GetParam(key);

            /* textbox */
            if (param.GetParamType() == Framework.Param.ParamBase.PType.STRING)
            {
                // Text boxes and labels get the text directly; UpdateView then writes the same
                // text again, which also runs UpdateViewCustom for derived classes, and applies
                // the enable flag.
                this.InitTextBoxes(key, param.ToString());
                this.InitLabels(key, param.ToString());
                this.UpdateView(key, param.ToString());
                this.UpdateView(key, param.GetEnable());
            }

            /* combo box */
            if (param.GetParamType() == Framework.Param.ParamBase.PType.ENUM)
            {
                Framework.Param.ParamEnum pem = (Framework.Param.ParamEnum)param;

                // An enum shown as item text (for example in a text box) has no combo to fill;
                // otherwise the combo is rebuilt from the visible items and then selected through
                // the index string.
                if (pem.getDisplayEnumItem() == false) {
                    this.InitComboBoxes(key, pem.GetItems());
                    this.UpdateView(key, pem.ToString());
                } else {
                    this.UpdateView(key, pem.GetItemText());
                }

                this.UpdateView(key, param.GetEnable());
            }

            if (param.GetParamType() == Framework.Param.ParamBase.PType.NUMBER)
            {
                Framework.Param.ParamNum pn = (Framework.Param.ParamNum)param;

                double max, min, def, step;
                int dec;

                max = pn.GetMax();
                min = pn.GetMin();
                def = pn.GetDefault();
                step = pn.GetStep();
                dec = pn.GetDecimals();

                /* Use NumericUpDown, if it exists it */
                if (!this.InitNumUpDown(key, def, max, min, dec, step)) {
                    this.InitCheckBoxes(key, def == 0 ? false : true);
                }

                this.UpdateView(key, param.ToString());
                this.UpdateView(key, param.GetEnable());
            }


            /* list view */
            if (param.GetParamType() == Framework.Param.ParamBase.PType.LIST)
            {
                // Configures the list's spinner editors, builds the rows and fills any chart bound
                // to the key, in that order.
                this.InitListViews(key);
                this.UpdateListViewPrivate(key);
                this.UpdateZedGraphPrivate(key);
            }
        }

        /* initialize text boxes by GEM parameter key name */
        private bool InitTextBoxes(String key, String def)
        {
            // Sets every text box registered under the key, not just the first; the return value
            // reports whether any matched.
            bool isFounded = false;
            for (int i = 0; i < this.m_TextBoxes.Count(); i++)
            {
                if (key == this.m_TextBoxes[i].m_Key)
                {
                    this.m_TextBoxes[i].m_TextBox.Text = def;
                    isFounded = true;
                }
            }
            return isFounded;
        }

        /* initialize labels by GEM parameter key name */
        private bool InitLabels(String key, String def)
        {
            bool isFounded = false;
            for (int i = 0; i < this.m_Labels.Count(); i++)
            {
                if (key == this.m_Labels[i].m_Key)
                {
                    this.m_Labels[i].m_Label.Text = def;
                    isFounded = true;
                }
            }
            return isFounded;
        }


        /* check textbox key by GEM parameter key name */
        private bool CheckTextBoxes(String key)
        {
            // Tells UpdateViewPrivate() whether an enum parameter is shown as text rather than
            // through a combo.
            for (int i = 0; i < this.m_TextBoxes.Count(); i++)
            {
                if (key == this.m_TextBoxes[i].m_Key)
                {
                    return true;
                }
            }

            return false;
        }


        /* initialize view controls of combo box by GEM parameter key name */
        protected bool InitComboBoxes(String key, List<Framework.Param.ParamEnum.ITEM> items)
        {
            // Rebuilds every combo registered under the key, leaving out items whose IsVisible is
            // false. The ITEM objects themselves are added, so UpdateViewPrivate and
            // selectedIndexChanged can cast the items back.
            bool isFounded = false;
            for (int i = 0; i < this.m_ComboBoxes.Count; i++)
            {
                if (key == this.m_ComboBoxes[i].m_Key)
                {
                    this.m_ComboBoxes[i].m_ComboBox.Items.Clear();

                    for (int j = 0; j < items.Count; j++)
                    {
                        Framework.Param.ParamEnum.ITEM singleItem = items[j];
                        if (singleItem.IsVisible == true) {
                            this.m_ComboBoxes[i].m_ComboBox.Items.Add(singleItem);
                        }
                    }
                    isFounded = true;
                }
            }
            return isFounded;
        }


        /* initialize view controls of number up down by GEM parameter key name */
        private bool InitNumUpDown(String key, double def, double max, double min, int dec, double step)
        {
            bool isFounded = false;
            for (int i = 0; i < this.m_NumUpDowns.Count; i++)
            {
                if (key == this.m_NumUpDowns[i].m_Key)
                {
                    // The handler is detached while the range and default are set, so
                    // initialisation does not start a debounced model write. The default must lie
                    // between min and max, or setting Value throws.
                    this.m_NumUpDowns[i].m_NumUpDown.ValueChanged -= new System.EventHandler(this.numUpDownValueChanged);
                    this.m_NumUpDowns[i].m_NumUpDown.DecimalPlaces = dec;
                    this.m_NumUpDowns[i].m_NumUpDown.Increment = (decimal)step;
                    this.m_NumUpDowns[i].m_NumUpDown.Maximum = (decimal)max;
                    this.m_NumUpDowns[i].m_NumUpDown.Minimum = (decimal)min;
                    this.m_NumUpDowns[i].m_NumUpDown.Value = (decimal)def;
                    this.m_NumUpDowns[i].m_NumUpDown.ValueChanged += new System.EventHandler(this.numUpDownValueChanged);
                    isFounded = true;
                }
            }

            return isFounded;
        }


        /* initilaize view controls of check box by GEM parameter key name */
        private bool InitCheckBoxes(String key, bool def)
        {
            // Unlike the other Init helpers, this one returns at the first check box with the key,
            // so a second check box under the same key is left unchanged.
            for (int i = 0; i < this.m_CheckBoxes.Count; i++)
            {
                if (key == this.m_CheckBoxes[i].m_Key)
                {
                    this.m_CheckBoxes[i].m_CheckBox.Checked = def;
                    return true;
                }
            }

            return false;
        }


        /* initialize view controls of list view by GEM parameter key name */
        private bool InitListViews(String key)
        {
            // Returns false when the key has no registered list view, which InitializeViewPrivate
            // ignores.
            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_Key == key;
                }
            );
            if (list == null) {
                return false;
            }
            if (list.m_Elm == null) {
                return false;
            }

            for (int i = 0; i < list.m_Elm.Count; i++)
            {
                V_LIST_ELM elm = list.m_Elm[i];
                // Only spinner editors need setup here; text and combo editors were wired when
                // they were registered. Each spinner takes its decimals, step, range and default
                // from the model's settings for its column.
                if ((elm.m_TextBox == null) && (elm.m_ComboBox == null) && (elm.m_NumUpDown != null))
                {
                    double max, min, def, step;
                    int dec;

                    max  = this.m_Model.GetListMax(key, elm.m_ElmNo);
                    min  = this.m_Model.GetListMin(key, elm.m_ElmNo);
                    def  = this.m_Model.GetListDefault(key, elm.m_ElmNo);
                    dec  = this.m_Model.GetListDecimals(key, elm.m_ElmNo);
                    step = this.m_Model.GetListStep(key, elm.m_ElmNo);

                    elm.m_NumUpDown.DecimalPlaces = dec;
                    elm.m_NumUpDown.Increment = (decimal)step;
                    elm.m_NumUpDown.Maximum = (decimal)max;
                    elm.m_NumUpDown.Minimum = (decimal)min;
                    elm.m_NumUpDown.Value = (decimal)def;
                    // The handler is attached after the default is set, so loading the default
                    // does not trigger validation.
                    elm.m_NumUpDown.ValueChanged += new System.EventHandler(this.listViewNumUpDownValueChanged);
                }
            }

            // Selecting a row copies its stored values into the list's spinner editors through
            // listView_ItemSelectionChanged.
            list.m_ListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);

            return true;
        }


        /* update user interface for list view */
        private bool UpdateListViewPrivate(String key)
        {
            // Brings the list view into line with the parameter's display list while reusing
            // existing rows; it returns false if the key, the list parameter or its display data
            // is missing.
            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_Key == key;
                }
            );
            if (list == null) {
                return false;
            }

            Framework.Param.ParamList asswrap_paramlist = this.m_Model.GetParamList(list.m_Key);
            if (asswrap_paramlist == null) {
                return false;
            }

            Framework.Param.DisplayList displist = asswrap_paramlist.GetDisplayList();
            if ((displist == null) || (displist.m_Records == null) || (displist.m_Elm == null)) {
                return false;
            }

            /* remove tail item of list view */
            for (int i = list.m_ListView.Items.Count - 1; i >= displist.m_Records.Length; i--) {
                list.m_ListView.Items.RemoveAt(i);
            }


            /* localize items */
            for (int i = 0; i < displist.m_Records.Length; i++)
            {
                System.Windows.Forms.ListViewItem item;
                Framework.Param.DisplayList.DisplayRecord record = displist.m_Records[i];

                if (i < list.m_ListView.Items.Count) {
                    item = list.m_ListView.Items[i];
                    for (int j = 0; j < item.SubItems.Count; j++)
                    {
                        // Subitems beyond the display column count are left untouched.
                        if (j >= displist.m_Elm.Length)
                        {
                            break;
                        }
                        String str = displist.getFormatedItem(j, i);
                        // Only changed text is written, so an unchanged row causes no redraw.
                        if (item.SubItems[j].Text != str)
                        {
                            item.SubItems[j].Text = str;
                        }
                    }

                    for (int j = item.SubItems.Count - 1; j < displist.m_Elm.Length; j++)
                    {
                        String str = displist.getFormatedItem(item.SubItems.Count - 1, i);
                        item.SubItems.Add(str);
                    }
                }
                else {
                    // A new row gets one formatted string per display column;
                    // record.m_Items.Length is used only as the initial capacity.
                    List<String> copy_of_items = new List<string>(record.m_Items.Length);
                    for (int j = 0; j < displist.m_Elm.Length; j++)
                    {
                        copy_of_items.Add(displist.getFormatedItem(j, i));
                    }
                    item = new System.Windows.Forms.ListViewItem(copy_of_items.ToArray());
                    list.m_ListView.Items.Add(item);
                }

                if (item.ForeColor != record.ForeColor)
                {
                    item.ForeColor = record.ForeColor;
                }

                System.Drawing.Color backColor;
                // With no stripe colour every row uses BackColor; otherwise odd rows use the
                // stripe. For example, rows 0, 1 and 2 get BackColor, BackColorStripe and
                // BackColor.
                if (record.BackColorStripe == System.Drawing.Color.Empty)
                {
                    backColor = record.BackColor;
                }
                else if ((i % 2) != 0)
                {
                    backColor = record.BackColorStripe;
                }
                else
                {
                    backColor = record.BackColor;
                }

                if (item.BackColor != backColor)
                {
                    item.BackColor = backColor;
                }

                if (i == displist.m_AutoScrollIndex)
                {
                    // Scrolls the list so the display list's chosen row is visible.
                    item.EnsureVisible();
                }

                if (list.m_ListView.CheckBoxes == true)
                {
                    // On lists with check boxes, the Tag holds the record's master index, or null
                    // for rows without one. The check, select, delete and check-all handlers act
                    // only on rows whose Tag is an int.
                    if (record.m_MasterIndex >= 0) {
                        item.Tag = record.m_MasterIndex;
                    } else {
                        item.Tag = null;
                    }

                    if ((list.m_V_CheckBox.m_CheckBoxElmNo >= 0) && (item.Checked != record.m_Checked))
                    {
                        // Only written when a check box column is assigned and the state differs.
                        // The write raises ItemChecked, which compares it with the stored value.
                        item.Checked = record.m_Checked;
                    }
                }
            }

            return true;
        }


        /* initialize user interface for zed graph */
        private bool InitZedGraph()
        {
            // Applies each chart's stored titles, axis ranges and types, and grid colours and dash
            // settings, turning all major and minor grids on. AxisChange recomputes the axis
            // layout, and Invalidate repaints. The method always returns true.
            foreach (V_ZGRAPH zgraph in this.m_Zgraphs)
            {
                ZedGraph.GraphPane gp = zgraph.m_GraphCont.GraphPane;
                gp.Title.Text = zgraph.m_GraphTitle;
                gp.XAxis.Title.Text = zgraph.m_XAxisTitle;
                gp.YAxis.Title.Text = zgraph.m_YAxisTitle;
                gp.XAxis.Scale.Min = zgraph.m_XScaleMin;
                gp.XAxis.Scale.Max = zgraph.m_XScaleMax;
                gp.YAxis.Scale.Min = zgraph.m_YScaleMin;
                gp.YAxis.Scale.Max = zgraph.m_YScaleMax;
                gp.XAxis.Type = zgraph.m_XAxisType;
                gp.YAxis.Type = zgraph.m_YAxisType;
                gp.XAxis.MajorGrid.IsVisible = true;
                gp.YAxis.MajorGrid.IsVisible = true;
                gp.XAxis.MinorGrid.IsVisible = true;
                gp.YAxis.MinorGrid.IsVisible = true;
                gp.XAxis.MajorGrid.DashOff = (float)(zgraph.m_XAxisMajorGridDash);
                gp.YAxis.MajorGrid.DashOff = (float)(zgraph.m_YAxisMajorGridDash);
                gp.XAxis.MinorGrid.DashOff = (float)(zgraph.m_XAxisMinorGridDash);
                gp.YAxis.MinorGrid.DashOff = (float)(zgraph.m_YAxisMinorGridDash);
                gp.XAxis.MajorGrid.Color = zgraph.m_XAxisMajorGridColor;
                gp.YAxis.MajorGrid.Color = zgraph.m_YAxisMajorGridColor;
                gp.XAxis.MinorGrid.Color = zgraph.m_XAxisMinorGridColor;
                gp.YAxis.MinorGrid.Color = zgraph.m_YAxisMinorGridColor;
                gp.AxisChange();
                zgraph.m_GraphCont.Invalidate();
            }

            return true;
        }


        /* update user interface for zed graph */
        private bool UpdateZedGraphPrivate(String paramkey)
        {
            // The list items are fetched lazily, once, and shared by every chart bound to the same
            // key.
            D_GraphData graphData = null;
            foreach (V_ZGRAPH zgraph in this.m_Zgraphs)
            {
                V_ZGRAPH_PARAM zparam = zgraph.m_ZgraphParams.Find(
                    delegate(V_ZGRAPH_PARAM zp) {
                        return zp.m_ParamKey == paramkey;
                    }
                );
                if (zparam != null)
                {
                    if (graphData == null)
                    {
                        graphData = new D_GraphData(this.m_Model.GetListItems(paramkey));
                    }

                    foreach (V_ZGRAPH_ITEM zitem in zparam.m_ZgraphItems)
                    {
                        ZedGraph.PointPairList ppl = zitem.m_PointPairList;
                        // Cleared and rebuilt each time, so the curve always shows exactly the
                        // current records.
                        ppl.Clear();

                        for (int i = 0; i < graphData.m_Count; i++)
                        {
                            // A record is skipped only when a condition is set and it returns
                            // false; with no condition every record is a candidate.
                            if ((zitem.m_Condition != null) && (zitem.m_Condition(graphData, i) == false))
                            {
                                continue;
                            }

                            double x, y;
                            // Both cells must parse as double using the current culture; a record
                            // in which either cell fails is left out without error.
                            if (double.TryParse(graphData.GetData(zitem.m_Xindex, i), out x) &&
                                double.TryParse(graphData.GetData(zitem.m_Yindex, i), out y))
                            {
                                // Values are clamped into the chart's scale. For example, with an
                                // x range of 0 to 100, x = 150 is plotted at 100 and x = -5 at 0.
                                if (x < zgraph.m_XScaleMin) x = zgraph.m_XScaleMin;
                                if (x > zgraph.m_XScaleMax) x = zgraph.m_XScaleMax;
                                if (y < zgraph.m_YScaleMin) y = zgraph.m_YScaleMin;
                                if (y > zgraph.m_YScaleMax) y = zgraph.m_YScaleMax;
                                ppl.Add(x, y);
                            }
                        }
                    }

                    zgraph.m_GraphCont.Invalidate();
                }
            }

            // True when at least one chart is bound to the key, even if it had no records.
            return graphData != null;
        }


        /* invoke delegate */
        protected delegate void RequestInvokeDelegate();

        /// <summary>
        /// Runs a delegate on the main view's thread. When the gate is refused nothing runs. From
        /// another thread, Invoke blocks until the UI thread has run the delegate, and it is
        /// skipped while the plug-in is stopping. The gate is released in finally even if the
        /// delegate throws.
        /// </summary>
        protected void RequestInvoke(RequestInvokeDelegate requestDelegate)
        {
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        Conts.GetMainView().Invoke(requestDelegate);
                    }
                }
                else
                {
                    requestDelegate();
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }


        /* update user interface */
        public void UpdateView(String key, String txt)
        {
            // Thread-safe entry point for text values; it follows the same gate and marshalling
            // pattern as RequestInvoke before running the private worker.
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        Conts.GetMainView().Invoke(new UpdateViewTxtDelegate(this.UpdateViewPrivate), new Object[] {key, txt});
                    }
                }
                else
                {
                    this.UpdateViewPrivate(key, txt);
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }
        private delegate void UpdateViewTxtDelegate(String key, String txt);
        /// <summary>
        /// Runs the derived-class hook first, then updates controls of the first kind that has one
        /// under the key, in the order text box, combo, spinner, check box, progress bar, label.
        /// Later kinds are skipped, so a key bound to both a text box and a label updates only the
        /// text box.
        /// </summary>
        public void UpdateViewPrivate(String key, String txt)
        {
            /* update extension user interface */
            this.UpdateViewCustom(key, txt);
            
            /* update base user interface */
            bool isFounded = false;

            /* TextBox */
            for (int i = 0; i < this.m_TextBoxes.Count; i++)
            {
                if (key == this.m_TextBoxes[i].m_Key)
                {
                    // Detaching around the write keeps this programmatic change from running
                    // textChanged and writing the same text back into the model.
                    this.m_TextBoxes[i].m_TextBox.TextChanged -= new System.EventHandler(this.textChanged);

                    /* update text field */
                    this.m_TextBoxes[i].m_TextBox.Text = txt;

                    this.m_TextBoxes[i].m_TextBox.TextChanged += new System.EventHandler(this.textChanged);
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }

            /* Combo Box */
            for (int i = 0; i < this.m_ComboBoxes.Count; i++)
            {
                if (key == this.m_ComboBoxes[i].m_Key)
                {
                    this.m_ComboBoxes[i].m_ComboBox.SelectedIndexChanged -= new System.EventHandler(this.selectedIndexChanged);
                    // For combos the text must be an integer item index, or int.Parse throws
                    // FormatException.
                    int id = int.Parse(txt);
                    foreach (object no in this.m_ComboBoxes[i].m_ComboBox.Items)
                    {
                        Framework.Param.ParamEnum.ITEM em = (Framework.Param.ParamEnum.ITEM)no;
                        // Only visible items are in the combo, so an index that matches none of
                        // them leaves the selection as it was.
                        if (id == em.ItemIndex)
                        {
                            this.m_ComboBoxes[i].m_ComboBox.SelectedItem = em;
                        }
                    }
                    this.m_ComboBoxes[i].m_ComboBox.SelectedIndexChanged += new System.EventHandler(this.selectedIndexChanged);
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }


            /* Num Up Down */
            for (int i = 0; i < this.m_NumUpDowns.Count; i++)
            {
                if (key == this.m_NumUpDowns[i].m_Key)
                {
                    this.m_NumUpDowns[i].m_NumUpDown.ValueChanged -= new System.EventHandler(this.numUpDownValueChanged);
                    // The number must parse and lie within the spinner's Minimum and Maximum, or
                    // setting Value throws.
                    this.m_NumUpDowns[i].m_NumUpDown.Value = (decimal)double.Parse(txt);
                    this.m_NumUpDowns[i].m_NumUpDown.ValueChanged += new System.EventHandler(this.numUpDownValueChanged);
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }

            /* Check Box */
            for (int i = 0; i < this.m_CheckBoxes.Count; i++)
            {
                if (key == this.m_CheckBoxes[i].m_Key)
                {
                    this.m_CheckBoxes[i].m_CheckBox.CheckedChanged -= new System.EventHandler(this.checkedChanged);
                    // The text must be an integer; any nonzero value checks the box, for example
                    // "1" checks it and "0" clears it.
                    this.m_CheckBoxes[i].m_CheckBox.Checked = (int.Parse(txt) == 0 ? false : true);
                    this.m_CheckBoxes[i].m_CheckBox.CheckedChanged += new System.EventHandler(this.checkedChanged);
                    isFounded = true;
                }
            }
            
            if (isFounded == true)
            {
                return;
            }

            /* Progress */
            for (int i = 0; i < this.m_Progress.Count; i++)
            {
                if (key == this.m_Progress[i].m_Key)
                {
                    // The text must be an integer within the bar's range, or setting Value throws.
                    this.m_Progress[i].m_Progress.Value = int.Parse(txt);
                    isFounded = true;
                }
            }


            if (isFounded == true)
            {
                return;
            }

            /* Label */
            for (int i = 0; i < this.m_Labels.Count; i++)
            {
                if (key == this.m_Labels[i].m_Key)
                {
                    this.m_Labels[i].m_Label.Text = txt;
                    isFounded = true;
                }
            }
        }
        /// <summary>
        /// Hook for derived classes; it runs for every key before the base controls are updated,
        /// whether or not a base control matches.
        /// </summary>
        protected virtual void UpdateViewCustom(String key, String text)
        {
            // do nothing
        }


        /* update user interface */
        public void UpdateView(String key, bool enbl)
        {
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        Conts.GetMainView().Invoke(new UpdateViewEnableDelegate(this.UpdateViewPrivate), new Object[] { key, enbl });
                    }
                }
                else
                {
                    this.UpdateViewPrivate(key, enbl);
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }
        private delegate void UpdateViewEnableDelegate(String key, bool enbl);
        /// <summary>
        /// Same order and first-kind-wins rule as the text overload, applied to each control's
        /// Enabled flag.
        /// </summary>
        public void UpdateViewPrivate(String key, bool enbl)
        {
            /* update extension user interface */
            this.UpdateViewCustom(key, enbl);

            /* update base user interface */
            bool isFounded = false;

            /* TextBox */
            for (int i = 0; i < this.m_TextBoxes.Count; i++)
            {
                if (key == this.m_TextBoxes[i].m_Key)
                {
                    this.m_TextBoxes[i].m_TextBox.Enabled = enbl;
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }

            /* Combo Box */
            for (int i = 0; i < this.m_ComboBoxes.Count; i++)
            {
                if (key == this.m_ComboBoxes[i].m_Key)
                {
                    this.m_ComboBoxes[i].m_ComboBox.Enabled = enbl;
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }


            /* Num Up Down */
            for (int i = 0; i < this.m_NumUpDowns.Count; i++)
            {
                if (key == this.m_NumUpDowns[i].m_Key)
                {
                    this.m_NumUpDowns[i].m_NumUpDown.Enabled = enbl;
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }


            /* Check Box */
            for (int i = 0; i < this.m_CheckBoxes.Count; i++)
            {
                if (key == this.m_CheckBoxes[i].m_Key)
                {
                    this.m_CheckBoxes[i].m_CheckBox.Enabled = enbl;
                    isFounded = true;
                }
            }
            
            if (isFounded == true)
            {
                return;
            }

            /* Progress */
            for (int i = 0; i < this.m_Progress.Count; i++)
            {
                if (key == this.m_Progress[i].m_Key)
                {
                    this.m_Progress[i].m_Progress.Enabled = enbl;
                    isFounded = true;
                }
            }


            if (isFounded == true)
            {
                return;
            }

            /* Label */
            for (int i = 0; i < this.m_Labels.Count; i++)
            {
                if (key == this.m_Labels[i].m_Key)
                {
                    this.m_Labels[i].m_Label.Enabled = enbl;
                    isFounded = true;
                }
            }
        }
        /// <summary>
        /// Runs before the base Enabled updates, for every key.
        /// </summary>
        protected virtual void UpdateViewCustom(String key, bool enbl)
        {
            // do nothing
        }


        /* update user interface */
        public void UpdateView(String key, System.Drawing.Color color)
        {
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        Conts.GetMainView().Invoke(new UpdateViewColorDelegate(this.UpdateViewPrivate), new Object[] { key, color });
                    }
                }
                else
                {
                    this.UpdateViewPrivate(key, color);
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }
        private delegate void UpdateViewColorDelegate(String key, System.Drawing.Color color);
        /// <summary>
        /// Same order and first-kind-wins rule, applied to BackColor; this variant has no
        /// derived-class hook.
        /// </summary>
        public void UpdateViewPrivate(String key, System.Drawing.Color color)
        {
            /* update base user interface */
            bool isFounded = false;

            /* TextBox */
            for (int i = 0; i < this.m_TextBoxes.Count; i++)
            {
                if (key == this.m_TextBoxes[i].m_Key)
                {
                    this.m_TextBoxes[i].m_TextBox.BackColor = color;
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }

            /* Combo Box */
            for (int i = 0; i < this.m_ComboBoxes.Count; i++)
            {
                if (key == this.m_ComboBoxes[i].m_Key)
                {
                    this.m_ComboBoxes[i].m_ComboBox.BackColor = color;
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }


            /* Num Up Down */
            for (int i = 0; i < this.m_NumUpDowns.Count; i++)
            {
                if (key == this.m_NumUpDowns[i].m_Key)
                {
                    this.m_NumUpDowns[i].m_NumUpDown.BackColor = color;
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }


            /* Check Box */
            for (int i = 0; i < this.m_CheckBoxes.Count; i++)
            {
                if (key == this.m_CheckBoxes[i].m_Key)
                {
                    this.m_CheckBoxes[i].m_CheckBox.BackColor = color;
                    isFounded = true;
                }
            }

            if (isFounded == true)
            {
                return;
            }

            /* Progress */
            for (int i = 0; i < this.m_Progress.Count; i++)
            {
                if (key == this.m_Progress[i].m_Key)
                {
                    this.m_Progress[i].m_Progress.BackColor = color;
                    isFounded = true;
                }
            }


            if (isFounded == true)
            {
                return;
            }

            /* Label */
            for (int i = 0; i < this.m_Labels.Count; i++)
            {
                if (key == this.m_Labels[i].m_Key)
                {
                    this.m_Labels[i].m_Label.BackColor = color;
                    isFounded = true;
                }
            }
        }


        internal void UpdateNumUpDown_Max(String key, double max)
        {
            for (int i = 0; i < this.m_NumUpDowns.Count; i++)
            {
                if (key == this.m_NumUpDowns[i].m_Key)
                {
                    // The handler stays attached, so if lowering Maximum pulls Value down,
                    // ValueChanged fires and the debounce timer writes the clamped value into the
                    // model.
                    this.m_NumUpDowns[i].m_NumUpDown.Maximum = (decimal)max;
                }
            }
        }

        internal void UpdateNumUpDown_Min(String key, double min)
        {
            for (int i = 0; i < this.m_NumUpDowns.Count; i++)
            {
                if (key == this.m_NumUpDowns[i].m_Key)
                {
                    // As with Maximum, raising Minimum above the current Value moves Value and
                    // leads to a debounced model write.
                    this.m_NumUpDowns[i].m_NumUpDown.Minimum = (decimal)min;
                }
            }
        }

        internal void UpdateNumUpDown_Decimals(String key, int decimals)
        {
            for (int i = 0; i < this.m_NumUpDowns.Count; i++)
            {
                if (key == this.m_NumUpDowns[i].m_Key)
                {
                    // Changes only the displayed precision; the stored value is rounded to it on
                    // the next debounced commit.
                    this.m_NumUpDowns[i].m_NumUpDown.DecimalPlaces = decimals;
                }
            }
        }

        internal void UpdateNumUpDown_Step(String key, double step)
        {
            for (int i = 0; i < this.m_NumUpDowns.Count; i++)
            {
                if (key == this.m_NumUpDowns[i].m_Key)
                {
                    this.m_NumUpDowns[i].m_NumUpDown.Increment = (decimal)step;
                }
            }
        }


        /// <summary>
        /// Resets every spinner editor of the list to its column default. Each change raises
        /// listViewNumUpDownValueChanged, which rounds and validates the value, and a default
        /// outside the spinner's range throws.
        /// </summary>
        internal void InitNumUpDownForParamList(String key)
        {
            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_Key == key;
                }
            );
            if (list == null) {
                return;
            }
            if (list.m_Elm == null) {
                return;
            }

            for (int i = 0; i < list.m_Elm.Count; i++)
            {
                V_LIST_ELM elm = list.m_Elm[i];
                if (elm.m_NumUpDown != null)
                {
                    double def = this.m_Model.GetListDefault(key, elm.m_ElmNo);
                    elm.m_NumUpDown.Value = (decimal)def;
                }
            }
        }


        /* delegation to other thread */
        private delegate void InitializeViewDelegate(String key);
        /// <summary>
        /// Public re-initialisation of one key; it repeats InitializeViewPrivate under the usual
        /// gate and marshalling.
        /// </summary>
        public void InitializeView(String key)
        {
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        Conts.GetMainView().Invoke(new InitializeViewDelegate(this.InitializeViewPrivate), new Object[] { key });
                    }
                }
                else
                {
                    this.InitializeViewPrivate(key);
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }


        /* delegation to other thread */
        private delegate void UpdateViewDelegate();
        public void UpdateView()
        {
            // No gate is taken here; each value update inside UpdateViewPrivate() takes it itself,
            // and the list branch takes it explicitly.
            if (Conts.GetMainView().InvokeRequired == true)
            {
                if (Models.GetStoppingPlugIn() == false)
                {
                    Conts.GetMainView().Invoke(new UpdateViewDelegate(this.UpdateViewPrivate));
                }
            }
            else
            {
                this.UpdateViewPrivate();
            }
        }

        private void UpdateViewPrivate()
        {
            // Refreshes every parameter of the model from its current value.
            for (int i = 0; i < this.m_Model.Size(); i++)
            {
                // Enums shown as text (display flag set, or a text box bound) receive the item
                // text instead of the index string.
                if ((this.m_Model.GetParamType(i) == Framework.Param.ParamBase.PType.ENUM) &&
                    ((((Framework.Param.ParamEnum)this.m_Model.GetParam(i)).getDisplayEnumItem() == true) || (this.CheckTextBoxes(this.m_Model.GetParamKey(i)) == true)))
                {
                    this.UpdateView(this.m_Model.GetParamKey(i), this.m_Model.GetEnumText(i));
                    continue;
                }

                if (this.m_Model.GetParamType(i) == Framework.Param.ParamBase.PType.LIST)
                {
                    // If the gate is refused here, the whole refresh stops, and parameters after
                    // this one are not updated.
                    if (Conts.RequestInvokation() == false)
                    {
                        return;
                    }
                    try
                    {
                        // Called before the list view and graph are refreshed from the model's
                        // list data.
                        Models.GetParamList(this.m_Model.GetModelName(), this.m_Model.GetParamKey(i));
                        this.UpdateListViewPrivate(this.m_Model.GetParamKey(i));
                        this.UpdateZedGraphPrivate(this.m_Model.GetParamKey(i));
                    }
                    finally
                    {
                        Conts.ReleaseInvokation();
                    }
                }
                else
                {
                    this.UpdateView(this.m_Model.GetParamKey(i), this.m_Model.ToString(i));
                }
            }
        }


        /* update model */
        internal String UpdateModel(String key, String str)
        {
            // The editing flag is set for the duration of SetText and cleared in finally, even
            // when SetText throws.
            Models.m_Editing = true;
            try {
                // Returns SetText's message; the handlers treat an empty string as an accepted
                // value.
                return this.m_Model.SetText(key, str);
            } 
            catch (Remotes.RemoteElementException){
                // A remote element error asks for the plug-in to stop and yields "", which the
                // handlers then treat as accepted; any other exception propagates to the caller.
                Models.RequestStopPlugIn();
            }
            finally { Models.m_Editing = false; }
            return "";
        }


        /* update user interface for list view */
        public delegate void ListViewEditFunctionDelegate();
        private delegate bool UpdateListViewDelegate(String key);
        /// <summary>
        /// Thread-safe refresh of one list view, with the same gate and marshalling pattern.
        /// </summary>
        public void UpdateListView(String key)
        {
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        Conts.GetMainView().Invoke(new UpdateListViewDelegate(this.UpdateListViewPrivate), new Object[] { key });
                    }
                }
                else
                {
                    this.UpdateListViewPrivate(key);
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }


        /* update zedgraph */
        public void UpdateZedGraph(String key)
        {
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        // Reuses UpdateListViewDelegate because UpdateZedGraphPrivate has the same
                        // string-to-bool signature.
                        Conts.GetMainView().Invoke(new UpdateListViewDelegate(this.UpdateZedGraphPrivate), new Object[] { key });
                    }
                }
                else
                {
                    this.UpdateZedGraphPrivate(key);
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }


        /* update user interface of measure state */
        private delegate void UpdateStateDelegate(String mtype, Meas.State state, Meas.LState lstate, Meas.JState jstate, Meas.BState bstate);
        /// <summary>
        /// Thread-safe entry point for measurement state changes; the button and control work is
        /// done in _UpdateState on the UI thread.
        /// </summary>
        internal void UpdateState(String mtype, Meas.State state, Meas.LState lstate, Meas.JState jstate, Meas.BState bstate)
        {
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        Conts.GetMainView().Invoke(new UpdateStateDelegate(this._UpdateState), new Object[] { mtype, state, lstate, jstate, bstate });
                    }
                }
                else
                {
                    this._UpdateState(mtype, state, lstate, jstate, bstate);
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }


        /* update user interface of measure state */
        private void _UpdateState(String mtype, Meas.State state, Meas.LState lstate, Meas.JState jstate, Meas.BState bstate)
        {
            // Sets every registered measurement button from the new state, then the state and link
            // controls, then calls the derived-class hook. The measurement whose type matches
            // mtype is shown as active, and all others are locked while it is busy.
            bool enable;

            foreach (V_MEASURE measure in this.m_Measures)
            {
                /* update measure state */
                enable = Meas.GetMeasEnable(measure.m_MType);
                if (measure.m_SpecialState != null)
                {
                    enable &= measure.m_SpecialState();
                }
                
                // When the start button is disabled, pending window messages are pumped and the
                // button repainted so its disabled look shows at once; the cursor is saved and
                // restored because DoEvents can change it. Once the plug-in is stopped nothing is
                // pumped: its deferred close would wait here for this very update to end.
                if (measure.m_StartButton.Enabled == false && Models.GetSelectedPlugIn() >= 0)
                {
                    var position = System.Windows.Forms.Cursor.Current;
                    System.Windows.Forms.Application.DoEvents();
                    System.Windows.Forms.Cursor.Current = position;

                    measure.m_StartButton.Refresh();
                }
                if (measure.m_MType == mtype)
                {
                    switch (state)
                    {
                        case Meas.State.S_Initializing:
                        case Meas.State.S_Starting:
                        case Meas.State.S_Stopping:
                        // Because default shares this branch, every state other than S_Idle is
                        // handled as busy.
                        default:
                            // Without unlink handling, a single button turns into the stop button,
                            // while a separate stop button takes over with start disabled.
                            if (measure.m_UnlinkLabel == null)
                            {
                                if (measure.m_StopButton == null)
                                {
                                    measure.m_StartButton.Text = measure.m_StopLabel;
                                    measure.m_StartButton.Enabled = enable;
                                }
                                else {
                                    measure.m_StartButton.Enabled = false;
                                    measure.m_StopButton.Enabled = enable;
                                }
                            }
                            else
                            {
                                // The four layouts, selected by which optional buttons exist, are
                                // start only, start and stop, start and unlink, and all three.
                                // While busy, unlink is always disabled and stop (or the toggling
                                // start) follows the enable value.
                                if ((measure.m_StopButton == null) && (measure.m_UnlinkButton == null))
                                {
                                    measure.m_StartButton.Text = measure.m_StopLabel;
                                    measure.m_StartButton.Enabled = enable;
                                }
                                else if ((measure.m_StopButton != null) && (measure.m_UnlinkButton == null))
                                {
                                    measure.m_StartButton.Text = measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = false;
                                    measure.m_StopButton.Enabled = enable;
                                }
                                else if ((measure.m_StopButton == null) && (measure.m_UnlinkButton != null))
                                {
                                    measure.m_StartButton.Text = measure.m_StopLabel;
                                    measure.m_StartButton.Enabled = enable;
                                    measure.m_UnlinkButton.Enabled = false;
                                }
                                else
                                {
                                    measure.m_StartButton.Enabled = false;
                                    measure.m_StopButton.Enabled = enable;
                                    measure.m_UnlinkButton.Enabled = false;
                                }
                            }
                            break;

                        case Meas.State.S_Idle:
                            // When idle, the start button shows its start label again and any stop
                            // button is disabled.
                            if (measure.m_UnlinkLabel == null)
                            {
                                if (measure.m_StopButton == null)
                                {
                                    measure.m_StartButton.Text = measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = enable;
                                }
                                else
                                {
                                    measure.m_StartButton.Enabled = enable;
                                    measure.m_StopButton.Enabled = false;
                                }
                            }
                            else
                            {
                                if ((measure.m_StopButton == null) && (measure.m_UnlinkButton == null))
                                {
                                    // When linked, the single button shows the unlink label, and
                                    // measureButton_Click then unlinks instead of starting.
                                    measure.m_StartButton.Text = (lstate == Meas.LState.L_Linked) ? measure.m_UnlinkLabel : measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = enable;
                                }
                                else if ((measure.m_StopButton != null) && (measure.m_UnlinkButton == null))
                                {
                                    measure.m_StartButton.Text = (lstate == Meas.LState.L_Linked) ? measure.m_UnlinkLabel : measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = enable;
                                    measure.m_StopButton.Enabled = false;
                                }
                                else if ((measure.m_StopButton == null) && (measure.m_UnlinkButton != null))
                                {
                                    measure.m_StartButton.Text = measure.m_StartLabel;
                                    // With a separate unlink button, exactly one of start and
                                    // unlink can be enabled. For example, linked with enable true
                                    // gives start disabled and unlink enabled, while unlinked
                                    // gives the reverse.
                                    measure.m_StartButton.Enabled = (lstate != Meas.LState.L_Linked) ? enable : false;
                                    measure.m_UnlinkButton.Enabled = (lstate == Meas.LState.L_Linked) ? enable : false;
                                }
                                else 
                                {
                                    measure.m_StartButton.Enabled = (lstate != Meas.LState.L_Linked) ? enable : false;
                                    measure.m_StopButton.Enabled = false;
                                    measure.m_UnlinkButton.Enabled = (lstate == Meas.LState.L_Linked) ? enable : false;
                                }
                            }
                            break;
                    }
                }
                else 
                {
                    // Another type's measurement is running, so every button of this entry is
                    // disabled while its label is kept or reset.
                    switch (state)
                    {
                        case Meas.State.S_Initializing:
                        case Meas.State.S_Starting:
                        case Meas.State.S_Stopping:
                        default:
                            if (measure.m_UnlinkLabel == null)
                            {
                                if (measure.m_StopButton == null)
                                {
                                    // The start label is restored in case this button was last
                                    // showing its stop label.
                                    measure.m_StartButton.Text = measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = false;
                                }
                                else
                                {
                                    measure.m_StartButton.Enabled = false;
                                    measure.m_StopButton.Enabled = false;
                                }
                            }
                            else
                            {
                                if ((measure.m_StopButton == null) && (measure.m_UnlinkButton == null))
                                {
                                    measure.m_StartButton.Text = (lstate == Meas.LState.L_Linked) ? measure.m_UnlinkLabel : measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = false;
                                }
                                else if ((measure.m_StopButton != null) && (measure.m_UnlinkButton == null))
                                {
                                    measure.m_StartButton.Text = (lstate == Meas.LState.L_Linked) ? measure.m_UnlinkLabel : measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = false;
                                    measure.m_StopButton.Enabled = false;
                                }
                                else if ((measure.m_StopButton == null) && (measure.m_UnlinkButton != null))
                                {
                                    measure.m_StartButton.Text = measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = false;
                                    measure.m_UnlinkButton.Enabled = false;
                                }
                                else
                                {
                                    measure.m_StartButton.Enabled = false;
                                    measure.m_StopButton.Enabled = false;
                                    measure.m_UnlinkButton.Enabled = false;
                                }
                            }
                            break;

                        // The idle handling is the same as for the matching type.
                        case Meas.State.S_Idle:
                            if (measure.m_UnlinkLabel == null)
                            {
                                if (measure.m_StopButton == null)
                                {
                                    measure.m_StartButton.Text = measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = enable;
                                }
                                else
                                {
                                    measure.m_StartButton.Enabled = enable;
                                    measure.m_StopButton.Enabled = false;
                                }
                            }
                            else
                            {
                                if ((measure.m_StopButton == null) && (measure.m_UnlinkButton == null))
                                {
                                    measure.m_StartButton.Text = (lstate == Meas.LState.L_Linked) ? measure.m_UnlinkLabel : measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = enable;
                                }
                                else if ((measure.m_StopButton != null) && (measure.m_UnlinkButton == null))
                                {
                                    measure.m_StartButton.Text = (lstate == Meas.LState.L_Linked) ? measure.m_UnlinkLabel : measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = enable;
                                    measure.m_StopButton.Enabled = false;
                                }
                                else if ((measure.m_StopButton == null) && (measure.m_UnlinkButton != null))
                                {
                                    measure.m_StartButton.Text = measure.m_StartLabel;
                                    measure.m_StartButton.Enabled = (lstate != Meas.LState.L_Linked) ? enable : false;
                                    measure.m_UnlinkButton.Enabled = (lstate == Meas.LState.L_Linked) ? enable : false;
                                }
                                else
                                {
                                    measure.m_StartButton.Enabled = (lstate != Meas.LState.L_Linked) ? enable : false;
                                    measure.m_StopButton.Enabled = false;
                                    measure.m_UnlinkButton.Enabled = (lstate == Meas.LState.L_Linked) ? enable : false;
                                }
                            }
                            break;
                    }
                }
            }

            /* update contorl state */
            bool isIdle = (state == Meas.State.S_Idle);
            // Link controls are allowed only when no link is established, meaning the link state
            // is undefined or unlinked.
            bool isLinkOk = ((lstate == Meas.LState.L_Undefined) || (lstate == Meas.LState.L_Unlinked));

            /* check jtolk state */
            if (Meas.GetJtolkState() == Meas.JState.J_CustomProcessing)
            {
                // While Meas.GetJtolkState() reports J_CustomProcessing, the state and link
                // controls keep their current Enabled values and OnMeasureStateUpdated is not
                // called.
                return;
            }

            foreach (V_STATECTRL stateCtrl in this.m_StateCtrls)
            {
                if (stateCtrl.m_SpecialState != null)
                {
                    // The special state is consulted only when idle; every state control is
                    // disabled while busy.
                    stateCtrl.m_Ctrl.Enabled = isIdle ? stateCtrl.m_SpecialState() : false;
                }
                else
                {
                    stateCtrl.m_Ctrl.Enabled = isIdle;
                }
            }

            foreach (V_STATECTRL linkCtrl in this.m_LinkCtrls)
            {
                if (isIdle == true)
                {
                    // Enabled only when idle and the link check passes; for example, idle but
                    // linked disables it even if its special state returns true.
                    linkCtrl.m_Ctrl.Enabled = linkCtrl.m_SpecialState != null ? (isLinkOk && linkCtrl.m_SpecialState()) : isLinkOk;
                }
                else
                {
                    linkCtrl.m_Ctrl.Enabled = false;
                }
            }
            
            this.OnMeasureStateUpdated(mtype, state, lstate, jstate, bstate);
        }
        /// <summary>
        /// Hook run after the buttons and controls are updated, except in the J_CustomProcessing
        /// case.
        /// </summary>
        protected virtual void OnMeasureStateUpdated(String mtype, Meas.State state, Meas.LState lstate, Meas.JState jstate, Meas.BState bstate)
        {
        }

        public virtual void UpdateConnect(bool connect)
        {
        }


        /* after load setting file */
        public enum UPDATE_ALLPARAMS_EVENT { NONE, INITIALIZE, FILE_LOAD, REMOTE_SETTING, LOAD = FILE_LOAD, AFTER_LOAD_SAVEFILE = FILE_LOAD, Normal = INITIALIZE, False_False = NONE };
        /// <summary>
        /// The enum's aliases share values (NONE 0, INITIALIZE 1, FILE_LOAD 2, REMOTE_SETTING 3,
        /// with LOAD and AFTER_LOAD_SAVEFILE equal to 2, Normal to 1 and False_False to 0), so a
        /// receiver cannot tell an alias from its base name. The event is passed to
        /// AfterLoadSettingFile on the UI thread under the usual gate.
        /// </summary>
        internal void UpdateAllParams(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        Conts.GetMainView().Invoke(new UpdateAllParamsDelegate(this.AfterLoadSettingFile), new Object[] {upEvent});
                    }
                }
                else
                {
                    this.AfterLoadSettingFile(upEvent);
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }
        /// <summary>
        /// Base implementation does nothing; derived classes refresh their controls here.
        /// </summary>
        public virtual void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {  
        }
        
        /* before load setting file */
        protected delegate void UpdateAllParamsDelegate(UPDATE_ALLPARAMS_EVENT upEvent);
        /// <summary>
        /// Runs BeforeLoadSettingFileImpl on the UI thread under the same gate and marshalling
        /// pattern.
        /// </summary>
        public void BeforeLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            if (Conts.RequestInvokation() == false)
            {
                return;
            }
            try
            {
                if (Conts.GetMainView().InvokeRequired == true)
                {
                    if (Models.GetStoppingPlugIn() == false)
                    {
                        Conts.GetMainView().Invoke(new UpdateAllParamsDelegate(this.BeforeLoadSettingFileImpl), new Object[] {upEvent});
                    }
                }
                else
                {
                    this.BeforeLoadSettingFileImpl(upEvent);
                }
            }
            finally
            {
                Conts.ReleaseInvokation();
            }
        }
        protected virtual void BeforeLoadSettingFileImpl(UPDATE_ALLPARAMS_EVENT upEvent)
        {
        }

        
        protected void measButton_EnabledChanged(Object sender, EventArgs e)
        {
            System.Windows.Forms.Button button = (System.Windows.Forms.Button)sender;
            bool enable = button.Enabled;
        }


        protected void oneshotButton_EnabledChanged(Object sender, EventArgs e)
        {
            System.Windows.Forms.Button button = (System.Windows.Forms.Button)sender;
        }
       

        /* called by user interactions */
        private void textChanged(Object sender, EventArgs e)
        {
            // Writes the text box's new text into the model under its key. On acceptance, the
            // background is reset, taking the model's colour for STRING parameters and Color.Empty
            // otherwise. The tooltip shows the message, which is empty when the text was accepted.
            System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox)sender;

            for (int i = 0; i < this.m_TextBoxes.Count; i++)
            {
                if (this.m_TextBoxes[i].m_TextBox == textBox)
                {
                    String msg = this.UpdateModel(this.m_TextBoxes[i].m_Key, textBox.Text);

                    // A rejected value leaves the background as it was; only the tooltip carries
                    // the message.
                    if (msg == "")
                    {
                        System.Drawing.Color col = System.Drawing.Color.Empty;
                        if (this.m_Model.GetParam(this.m_TextBoxes[i].m_Key).GetParamType() == Framework.Param.ParamBase.PType.STRING)
                        {
                            col = m_Model.GetBackgroundColor(this.m_TextBoxes[i].m_Key);
                        }
                        textBox.BackColor = col;
                    }

                    if (this.m_ToolTip != null) {
                        this.m_ToolTip.SetToolTip(textBox, msg);
                    }
                }
            }
        }


        /* called by user interactions */
        private void selectedIndexChanged(Object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox comboBox = (System.Windows.Forms.ComboBox)sender;

            for (int i = 0; i < this.m_ComboBoxes.Count; i++)
            {
                if (this.m_ComboBoxes[i].m_ComboBox == comboBox)
                {
                    // The selected ITEM's index is written with format F0, so an ItemIndex of 3 is
                    // sent as "3".
                    int val = ((Framework.Param.ParamEnum.ITEM)comboBox.SelectedItem).ItemIndex;
                    this.UpdateModel(this.m_ComboBoxes[i].m_Key, val.ToString("F0"));
                }
            }
        }


        /* called by user interactions */
        private void numUpDownValueChanged(Object sender, EventArgs e)
        {
            // Only restarts the debounce timer of each matching entry; the model is written when
            // the timer fires.
            System.Windows.Forms.NumericUpDown num = (System.Windows.Forms.NumericUpDown)sender;

            foreach (V_NUMUPDOWN nud in this.m_NumUpDowns)
            {
                if (nud.m_NumUpDown == num)
                {
                    nud.StartTimer();
                }
            }
        }
        internal void numUpDownValueChanged(System.Windows.Forms.NumericUpDown numupdown, String key)
        {
            Framework.Param.ParamNum pn = this.m_Model.GetParamNum(key);
            // Rounds the spinner value using the parameter's RoundTo. Setting Value raises
            // ValueChanged only when the rounded value differs, which restarts the timer once
            // more, and that next commit then finds nothing to change.
            numupdown.Value = (decimal)pn.RoundTo((double)numupdown.Value);
            // Formats with the spinner's decimal places, so 1.5 with two decimal places is sent as
            // "1.50".
            this.UpdateModel(key, numupdown.Value.ToString("F" + numupdown.DecimalPlaces));
        }


        /* called by user interactions */
        private void checkedChanged(Object sender, EventArgs e)
        {
            System.Windows.Forms.CheckBox checkBox = (System.Windows.Forms.CheckBox)sender;
            
            for (int i = 0; i < this.m_CheckBoxes.Count; i++)
            {
                if (this.m_CheckBoxes[i].m_CheckBox == checkBox)
                {
                    // A checked box is written as "1" and a cleared box as "0".
                    this.UpdateModel(this.m_CheckBoxes[i].m_Key, !checkBox.Checked ? "0" : "1");
                }
            }
        }


        /* called by user interactions */
        private void listViewTextChanged(Object sender, EventArgs e)
        {
            // Only validates the editor's text against its column; the model is changed when the
            // add button is clicked. A failed check turns the box red and puts the message in the
            // tooltip.
            System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox)sender;

            for (int i = 0; i < this.m_ListViews.Count; i++)
            {
                V_LIST list = this.m_ListViews[i];
                for (int j = 0; j < list.m_Elm.Count; j++)
                {
                    V_LIST_ELM elm = this.m_ListViews[i].m_Elm[j];
                    if (elm.m_TextBox == textBox)
                    {
                        String msg = this.CheckListItem(list.m_Key, elm.m_ElmNo, textBox.Text);
                        if (msg == "")
                        {
                            textBox.BackColor = System.Drawing.Color.Empty;
                        }
                        else {
                            textBox.BackColor = System.Drawing.Color.Red;
                        }

                        if (this.m_ToolTip != null) {
                            this.m_ToolTip.SetToolTip(textBox, msg);
                        }
                    }
                }
            }
        }


        /* called by user interactions */
        private void listViewSelectedIndexChanged(Object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox comboBox = (System.Windows.Forms.ComboBox)sender;
        }


        /* called by user interactions */
        private void listView_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            // Keeps the list's check box column in step with user check changes; rows without an
            // int Tag, and lists without a check box column, are ignored.
            System.Windows.Forms.ListView listview = (System.Windows.Forms.ListView)sender;

            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_ListView == listview;
                }
            );
            if (list == null) {
                return;
            }

            int checkBoxElmNo = list.m_V_CheckBox.m_CheckBoxElmNo;
            if (checkBoxElmNo < 0) {
                return;
            }

            if ((e.Item.Tag is int) == false) {
                return;
            }
            int masterIndex = (int)e.Item.Tag;

            Framework.Param.ParamList asswrap_paramlist = this.m_Model.GetParamList(list.m_Key);
            // bool.ToString gives "True" or "False", and this text is compared with, and written
            // into, the stored column value.
            String chkStr = e.Item.Checked.ToString();
            String itemStr = asswrap_paramlist.GetItem(checkBoxElmNo, masterIndex);
            
            if (chkStr != itemStr)
            {
                // When editing is allowed, the value is written and every row with the same master
                // index gets the same check, each of which raises this handler again; when it is
                // not allowed, the check is reverted.
                if (list.m_V_CheckBox.m_EnableCheckBox == true)
                {
                    asswrap_paramlist.SetItem(checkBoxElmNo, masterIndex, chkStr);

                    foreach (System.Windows.Forms.ListViewItem item in listview.Items)
                    {
                        if ((item.Tag is int) && ((int)item.Tag == masterIndex)) {
                            item.Checked = e.Item.Checked;
                        }
                    }
                }
                else {
                    /* undo */
                    e.Item.Checked = !e.Item.Checked;
                }
            }
        }
        

        /* called by user interactions */
        private void listViewNumUpDownValueChanged(Object sender, EventArgs e)
        {
            // Finds the list and column of the changed spinner, rounds its value to the column's
            // settings and validates it, marking a failure with a red background and the tooltip
            // message.
            System.Windows.Forms.NumericUpDown numUpDown = (System.Windows.Forms.NumericUpDown)sender;

            for (int i = 0; i < this.m_ListViews.Count; i++)
            {
                V_LIST list = this.m_ListViews[i];
                if (list.m_Elm != null)
                {
                    for (int j = 0; j < list.m_Elm.Count; j++)
                    {
                        V_LIST_ELM elm = this.m_ListViews[i].m_Elm[j];
                        if (elm.m_NumUpDown == numUpDown)
                        {
                            Framework.Param.ParamList asswrap_paramlist = this.m_Model.GetParamList(list.m_Key);
                            // Setting Value to the rounded number raises ValueChanged again only
                            // when it changed, and that second pass finds the value already
                            // rounded.
                            numUpDown.Value = (decimal)asswrap_paramlist.RoundTo(elm.m_ElmNo, (double)numUpDown.Value);

                            String msg = this.CheckListItem(list.m_Key, elm.m_ElmNo, numUpDown.Value.ToString("F" + numUpDown.DecimalPlaces));
                            if (msg == "")
                            {
                                numUpDown.BackColor = System.Drawing.Color.Empty;
                            }
                            else {
                                numUpDown.BackColor = System.Drawing.Color.Red;
                            }

                            if (this.m_ToolTip != null) {
                                this.m_ToolTip.SetToolTip(numUpDown, msg);
                            }
                        }
                    }
                }
            }
        }


        /* called by user interactions */
        private void listView_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
        {
            // Deselection events are ignored; only a newly selected row with an int Tag is loaded.
            if (e.IsSelected == false)
            {
                return;
            }

            System.Windows.Forms.ListView listView = (System.Windows.Forms.ListView)sender;

            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_ListView == listView;
                }
            );
            if (list == null) {
                return;
            }
            if (list.m_Elm == null) {
                return;
            }

            Framework.Param.ParamList paramlist = this.m_Model.GetParamList(list.m_Key);
            if (paramlist == null) {
                return;
            }

            if ((e.Item.Tag is int) == false) {
                return;
            }
            int masterIndex = (int)e.Item.Tag;

            for (int i = 0; i < list.m_Elm.Count; i++)
            {
                // This is the same element as list.m_Elm[i], reached through the list's position
                // in m_ListViews.
                V_LIST_ELM elm = this.m_ListViews[this.m_ListViews.IndexOf(list)].m_Elm[i];
                if ((elm.m_NumUpDown != null) && (elm.m_NumUpDown.Enabled == true))
                {
                    String str = paramlist.GetItem(elm.m_ElmNo, masterIndex);
                    // The stored text must parse as decimal, or decimal.Parse throws.
                    decimal val = decimal.Parse(str);

                    // The first stored value that fails its column check stops the loop, so it and
                    // the editors after it keep their previous values.
                    if (paramlist.CheckItem(elm.m_ElmNo, val.ToString()) != String.Empty)
                    {
                        break;
                    }

                    // Setting Value raises listViewNumUpDownValueChanged, which rounds and
                    // validates the loaded value.
                    elm.m_NumUpDown.Value = val;
                }
            }
        }


        /* called by user interactions */
        private void buttonCheckAll_Click(object sender, System.EventArgs e)
        {
            // Checks every row that has an int Tag; each change raises listView_ItemChecked, which
            // writes the value or reverts it according to the enable flag.
            System.Windows.Forms.Button checkall = (System.Windows.Forms.Button)sender;

            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_V_CheckBox.m_CheckAllButton == checkall;
                }
            );
            if (list == null) {
                return;
            }

            foreach (System.Windows.Forms.ListViewItem item in list.m_ListView.Items)
            {
                if (item.Tag is int) {
                    item.Checked = true;
                }
            }
        }
        
        
        /* called by user interactions */
        private void buttonUncheckAll_Click(object sender, System.EventArgs e)
        {
            // Clears every row that has an int Tag, with the same per-row ItemChecked handling as
            // check-all.
            System.Windows.Forms.Button uncheckall = (System.Windows.Forms.Button)sender;

            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_V_CheckBox.m_UncheckAllButton == uncheckall;
                }
            );
            if (list == null) {
                return;
            }

            foreach (System.Windows.Forms.ListViewItem item in list.m_ListView.Items)
            {
                if (item.Tag is int) {
                    item.Checked = false;
                }
            }
        }


        /* called by user interactions */
        private String CheckListItem(String key, int elmNo, String txt)
        {
            // Returns the list parameter's validation message for one column value; the callers
            // treat an empty string as valid.
            Framework.Param.ParamList asswrap_paramlist = this.m_Model.GetParamList(key);

            return asswrap_paramlist.CheckItem(elmNo, txt);
        }


        /* called by user interactions */
        private void listViewAddButton_Click(object sender, System.EventArgs e)
        {
            // Builds a new record from the editor controls in registration order, validates it as
            // a whole, and adds it to the model only if it passes.
            System.Windows.Forms.Button addButton = (System.Windows.Forms.Button)sender;

            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_AddButton == addButton;
                }
            );
            if (list == null) {
                return;
            }
            if (list.m_Elm == null) {
                return;
            }

            // The value order follows the order in which the editors were registered, not their
            // element numbers.
            List<String> valueList = new List<string>();
            for (int i = 0; i < list.m_Elm.Count; i++) {
                V_LIST_ELM eitem = list.m_Elm[i];
                if (eitem.m_TextBox != null) {
                    valueList.Add(eitem.m_TextBox.Text);
                }
                else if (eitem.m_ComboBox != null) {
                    valueList.Add(eitem.m_ComboBox.Text);
                }
                else if (eitem.m_NumUpDown != null) {
                    // Uses decimal.ToString() with the current culture and the value's own scale,
                    // so 2.50 is sent as "2.50" rather than being formatted to the spinner's
                    // decimal places.
                    valueList.Add(eitem.m_NumUpDown.Value.ToString());
                }
                else {
                    // An editor entry without any control aborts the add without a message.
                    return;
                }
            }
            
            Framework.Param.ParamList asswrap_paramlist = this.m_Model.GetParamList(list.m_Key);
            String msg = asswrap_paramlist.CheckItems(valueList);
            // A validation message is shown as a warning box, and nothing is added.
            if (msg != String.Empty) {
                System.Windows.Forms.MessageBox.Show(msg, "warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            this.m_Model.AddListItem(list.m_Key, valueList);
            // The edit callback runs only after a successful add.
            if (list.m_EditFunction != null) {
                list.m_EditFunction();
            }
        }


        /* called by user interactions */
        private void listViewDelButton_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Button delButton = (System.Windows.Forms.Button)sender;

            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_DelButton == delButton;
                }
            );
            if (list == null) {
                return;
            }

            // Collects the distinct master indexes of the checked rows with an int Tag; rows that
            // share an index count once.
            List<int> itemlist = new List<int>();
            foreach (System.Windows.Forms.ListViewItem item in list.m_ListView.CheckedItems)
            {
                if (item.Tag is int) {
                    int masterIndex = (int)item.Tag;
                    if (itemlist.FindIndex(i => (i == masterIndex)) < 0) {
                        itemlist.Add(masterIndex);
                    }
                }
            }

            if (itemlist.Count == 0)
            {
                Conts.ShowMessageBox("No items are selected.", "warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                return;
            }

            System.Windows.Forms.DialogResult result;
            // The default button is the second one, Cancel, so pressing Enter does not delete
            // anything.
            result = Conts.ShowMessageBox("OK to remove selected items?", "warning", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2, null);
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            
            /* remove item from tail */
            itemlist.Reverse();
            // Indexes are removed in the reverse of the order collected. When that order ascends,
            // removing from the tail keeps the remaining indexes valid: for [1, 3], removing 3
            // first leaves index 1 unchanged, while removing 1 first would shift record 3 to 2.
            itemlist.ForEach(idx => {
                this.m_Model.RemoveListItem(list.m_Key, idx);
            });

            if (list.m_EditFunction != null) {
                list.m_EditFunction();
            }
        }


        /* called by user interactions */
        private void listViewAllButton_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult result;
            // The confirmation is asked before the list is even looked up, and Cancel is the
            // default button.
            result = Conts.ShowMessageBox("OK to clear table?", "warning", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2, null);
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            System.Windows.Forms.Button allButton = (System.Windows.Forms.Button)sender;

            V_LIST list = this.m_ListViews.Find(
                delegate(V_LIST l) {
                    return l.m_AllButton == allButton;
                }
            );
            if (list == null) {
                return;
            }

            // Removes every record of the list parameter, then runs the edit callback if one is
            // set.
            this.m_Model.ClearListItems(list.m_Key);
            if (list.m_EditFunction != null) {
                list.m_EditFunction();
            }
        }
        

        /* called by user interactions */
        private void measureButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Button clickButton = (System.Windows.Forms.Button)sender;

            // Every measurement button is disabled at once, and single-purpose start buttons show
            // "---", until the next _UpdateState call sets their real state.
            foreach (V_MEASURE measure in this.m_Measures)
            {
                /* update measure state */
                if (measure.m_StopButton == null && measure.m_UnlinkButton == null)
                {
                    measure.m_StartButton.Text = "---";
                    measure.m_StartButton.Enabled = false;
                }
                else if (measure.m_StopButton != null && measure.m_UnlinkButton == null)
                {
                    measure.m_StartButton.Text = "---";
                    measure.m_StartButton.Enabled = false;
                    measure.m_StopButton.Enabled = false;
                }
                else if (measure.m_StopButton == null && measure.m_UnlinkButton != null)
                {
                    measure.m_StartButton.Text = "---";
                    measure.m_StartButton.Enabled = false;
                    measure.m_UnlinkButton.Enabled = false;
                }
                else
                {
                    measure.m_StartButton.Enabled = false;
                    measure.m_StopButton.Enabled = false;
                    measure.m_UnlinkButton.Enabled = false;
                }
            }

            // Dispatches on the first measurement that owns the clicked button, checking its stop
            // and unlink buttons before its start button.
            foreach (V_MEASURE measure in this.m_Measures)
            {
                /* update measure state */
                if ((measure.m_StopButton != null) && (measure.m_StopButton == clickButton))
                {
                    this.StopMeasure();
                    break;
                }
                
                if ((measure.m_UnlinkButton != null) && (measure.m_UnlinkButton == clickButton))
                {
                    this.Unlink(measure.m_MType);
                    break;
                }

                if (measure.m_StartButton == clickButton)
                {
                    Meas.State st = Meas.GetCurrentState();

                    /* check measure button type */
                    if ((measure.m_StopButton == null) || (measure.m_UnlinkButton == null))
                    {
                        if ((Meas.GetLinkState() == Meas.LState.L_Linked) && (st == Meas.State.S_Idle) && (measure.m_UnlinkLabel != null))
                        {
                            this.Unlink(measure.m_MType);
                            break;
                        }
                        this.StartStopMeasure(measure.m_MType);
                    }
                    else {
                        // With separate stop and unlink buttons, the start button only ever
                        // starts.
                        this.StartMeasure(measure.m_MType);
                    }
                    break;
                }
            }
        }

        private bool StartMeasure(String mtype)
        {
            Meas.Start(mtype);
            return true;
        }


        private bool StopMeasure()
        {
            Meas.Stop();
            return true;
        }


        private bool Unlink(String mtype)
        {
            Meas.Unlink(mtype);
            return true;
        }

        private bool StartStopMeasure(String mtype)
        {
            // Chooses start or stop from the current global measurement state: idle starts the
            // given type, and any other state stops.
            if (Meas.GetCurrentState() == Meas.State.S_Idle)
            {
                return this.StartMeasure(mtype);
            }
            else {
                return this.StopMeasure();
            }
        }


        protected void UpdateAndSyncParameter(String modelName, String paramName, String value)
        {
            // Looks up the named model and parameter, sets the text, and then calls
            // SendScpiCommand for the parameter with 30000u as the second argument.
            ModelBase model = Models.GetModel(modelName);
            Framework.Param.ParamBase param = model.GetParam(paramName);

            param.SetText(value);
            model.SendScpiCommand(paramName, 30000u);
        }
    }
}

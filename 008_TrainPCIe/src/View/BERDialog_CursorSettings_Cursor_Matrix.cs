/*
 * Turns a grid of designer-built labels into a selectable cursor matrix. The constructor gathers
 * the row and column header labels, their coefficient labels and the 42 white cursor cells into
 * arrays. It then highlights cell 0, wires the click and mouse-wheel handlers, and assigns FS so
 * that every header and cell text is computed. Clicking a cell or turning the wheel goes through
 * SelectedCursor, which recolors cells and raises SelectedCursorChanged. The FS setter reads the
 * arrays, so it can only run after they are built. Gray cells are in none of the arrays, and this
 * code never changes their color or text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TrainPCIe.Model;

namespace TrainPCIe.View
{
    /// <summary>
    /// A cursor matrix.  It is basically a label grid.  Exposes the selected cursor.
    /// </summary>
    public partial class BERDialog_CursorSettings_Cursor_Matrix : UserControl
    {
        private Label[] m_CMinus1LabelList;
        private Label[] m_CPlus1LabelList;
        private Label[] m_CMinus1CoeffLabelList;
        private Label[] m_CPlus1CoeffLabelList;
        /// <summary>
        /// Holds only the selectable cells, row by row: 9 in the first row and one fewer in each
        /// row below, 42 in all. A position in this array is the cursor number used by
        /// SelectedCursor and by the event.
        /// </summary>
        private Label[] m_CursorLabelList;

        public BERDialog_CursorSettings_Cursor_Matrix()
        {
            InitializeComponent();

            m_CMinus1LabelList = new Label[] {
                labelCMinus1Index0,
                labelCMinus1Index1,
                labelCMinus1Index2,
                labelCMinus1Index3,
                labelCMinus1Index4,
                labelCMinus1Index5,
                labelCMinus1Index6 };

            m_CPlus1LabelList = new Label[] {
                labelCPlus1Index0,
                labelCPlus1Index1,
                labelCPlus1Index2,
                labelCPlus1Index3,
                labelCPlus1Index4,
                labelCPlus1Index5,
                labelCPlus1Index6,
                labelCPlus1Index7,
                labelCPlus1Index8, };

            m_CMinus1CoeffLabelList = new Label[] {
                labelCMinus1Coefficient0,
                labelCMinus1Coefficient1,
                labelCMinus1Coefficient2,
                labelCMinus1Coefficient3,
                labelCMinus1Coefficient4,
                labelCMinus1Coefficient5,
                labelCMinus1Coefficient6 };

            m_CPlus1CoeffLabelList = new Label[] {
                labelCPlus1Coefficient0,
                labelCPlus1Coefficient1,
                labelCPlus1Coefficient2,
                labelCPlus1Coefficient3,
                labelCPlus1Coefficient4,
                labelCPlus1Coefficient5,
                labelCPlus1Coefficient6,
                labelCPlus1Coefficient7,
                labelCPlus1Coefficient8 };

            m_CursorLabelList = new Label[] { 
                labelCursor00,
                labelCursor01,
                labelCursor02,
                labelCursor03,
                labelCursor04,
                labelCursor05,
                labelCursor06,
                labelCursor07,
                labelCursor08,

                labelCursor10,
                labelCursor11,
                labelCursor12,
                labelCursor13,
                labelCursor14,
                labelCursor15,
                labelCursor16,
                labelCursor17,

                labelCursor20,
                labelCursor21,
                labelCursor22,
                labelCursor23,
                labelCursor24,
                labelCursor25,
                labelCursor26,

                labelCursor30,
                labelCursor31,
                labelCursor32,
                labelCursor33,
                labelCursor34,
                labelCursor35,

                labelCursor40,
                labelCursor41,
                labelCursor42,
                labelCursor43,
                labelCursor44,

                labelCursor50,
                labelCursor51,
                labelCursor52,
                labelCursor53,

                labelCursor60,
                labelCursor61,
                labelCursor62,       
            };

            // mark first cursor label as selected
            m_CursorLabelList[0].BackColor = System.Drawing.Color.Blue;
            // _SelectedCursor already starts at 0, and the setter returns early for an equal
            // value, so the initial highlight has to be painted here directly.
            m_CursorLabelList[0].ForeColor = System.Drawing.Color.White;

            // Attach focus event to receive mouse wheel events
            foreach(Control ctrl in Controls)
            {
                Label label = ctrl as Label;
                if (label != null)
                {
                    // Every label, the cursor cells included, moves focus to this control on
                    // click, so later wheel events reach the control rather than the label.
                    label.Click += new EventHandler(label_Click);
                }
            }
            foreach (Label label in m_CursorLabelList)
            {
                // Cursor cells are in Controls too, so a click on one runs two handlers: the focus
                // handler first, then selection.
                label.Click += new EventHandler(cursorLabel_Click);
            }

            // hook up mouse wheel event
            this.MouseWheel += new MouseEventHandler(BERDialog_CursorSettings_Cursor_Matrix_MouseWheel);

            // default FS and LF
            FS = 24;
            // The line above runs the FS setter even though _FS is already 24, which replaces the
            // designer placeholder texts with computed ones. LF is only stored.
            LF = 12;
        }

        private void label_Click(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void cursorLabel_Click(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                // A sender outside the cursor list gives -1 here and leaves the selection as it
                // is.
                int index = Array.IndexOf(m_CursorLabelList, label);
                if (index >= 0)
                {
                    this.SelectedCursor = index;
                }
            }
        }

        private void BERDialog_CursorSettings_Cursor_Matrix_MouseWheel(object sender, MouseEventArgs e)
        {
            int selectedCursor = this.SelectedCursor;
            // Scrolling down (negative Delta) moves to the next cell; any other Delta moves back
            // one. The two checks below wrap around, so from 0 the selection goes back to 41, and
            // from 41 it goes forward to 0.
            selectedCursor += e.Delta < 0 ? 1 : -1;
            if (selectedCursor < 0) selectedCursor = m_CursorLabelList.Length - 1;
            if (selectedCursor >= m_CursorLabelList.Length) selectedCursor = 0;
            this.SelectedCursor = selectedCursor;
        }

        /// <summary>
        /// Number is the position in m_CursorLabelList, not a row and column.
        /// </summary>
        public class SelectedCursorChangedEventArgs
        {
            public SelectedCursorChangedEventArgs(int number)
            {
                this.Number = number;
            }

            public int Number
            {
                get;
                private set;
            }
        }

        public delegate void SelectedCursorChangedEventHandler(object sender, SelectedCursorChangedEventArgs e);
        public event SelectedCursorChangedEventHandler SelectedCursorChanged;

        private int _SelectedCursor = 0;
        public int SelectedCursor
        {
            get
            {
                return _SelectedCursor;
            }
            set
            {
                // Any index outside 0..41 throws. Setting the current value again recolors nothing
                // and raises no event.
                if (value < 0 || value >= m_CursorLabelList.Length) throw new ArgumentOutOfRangeException();
                if (value == _SelectedCursor) return;

                // mark previous selected label as normal
                m_CursorLabelList[_SelectedCursor].BackColor = Color.White;
                m_CursorLabelList[_SelectedCursor].ForeColor = Color.Black;

                // The old cell must be reset before _SelectedCursor moves, because both recolor
                // steps index through this one field.
                this._SelectedCursor = value;

                // mark new selected label
                m_CursorLabelList[_SelectedCursor].BackColor = Color.Blue;
                m_CursorLabelList[_SelectedCursor].ForeColor = Color.White;

                // raise an event if necessary
                if (SelectedCursorChanged != null)
                {
                    // Handlers run after the recoloring, so reading SelectedCursor inside them
                    // already returns the new index.
                    SelectedCursorChanged(this, new SelectedCursorChangedEventArgs(this._SelectedCursor));
                }
            }
        }

        private int _FS = 24;
        public int FS
        {
            get
            {
                return _FS;
            }
            set
            {
                // There is no equality or range check, so each assignment rebuilds every text. An
                // FS of 0 does not throw: double division gives NaN for index 0 and Infinity for
                // the others.
                _FS = value;

                // cMinus1
                for (int cMinus1 = 0; cMinus1 < m_CMinus1LabelList.Length; cMinus1++)
                {
                    // With FS 24, the row headers read "0/24" through "6/24".
                    m_CMinus1LabelList[cMinus1].Text = string.Format("{0}/{1}", cMinus1, _FS);
                }

                // cMinus1 coefficient
                for (int cMinus1 = 0; cMinus1 < m_CMinus1CoeffLabelList.Length; cMinus1 ++)
                {
                    // Each coefficient is the index divided by FS at four decimals; for example, 6
                    // / 24 = 0.25 is shown as "0.2500".
                    m_CMinus1CoeffLabelList[cMinus1].Text = string.Format("{0:0.0000}",(double)cMinus1 / (double)_FS);
                }

                // cPlus1
                for (int cPlus1 = 0; cPlus1 < m_CPlus1LabelList.Length; cPlus1++)
                {
                    m_CPlus1LabelList[cPlus1].Text = string.Format("{0}/{1}", cPlus1, _FS);
                }

                // cPlus1 coefficient
                for (int cPlus1 = 0; cPlus1 < m_CPlus1CoeffLabelList.Length; cPlus1++)
                {
                    m_CPlus1CoeffLabelList[cPlus1].Text = string.Format("{0:0.0000}", (double)cPlus1 / (double)_FS);
                }

                // cursor
                for (int cursorIndex = 0; cursorIndex < m_CursorLabelList.Length; cursorIndex ++ )
                {
                    // The model maps the list position to a pair of C-1 and C+1 steps. Each step
                    // is scaled by FS the same way the header coefficients are.
                    var index = Model_PPGCursorOutput.GetCursorIndex(cursorIndex);
                    double cMinus1 = (double)index.CMinus1 / (double)this._FS;
                    double cPlus1 = (double)index.CPlus1 / (double)this._FS;
                    double ps = Model_PPGCursorOutput.CalculatePS(cMinus1, cPlus1);
                    double de = Model_PPGCursorOutput.CalculateDE(cMinus1, cPlus1);
                    double boost = Model_PPGCursorOutput.CalculateBoost(cMinus1, cPlus1);
                    // Each cell shows only ps and de, at one decimal each.
                    m_CursorLabelList[cursorIndex].Text = string.Format("{0:0.0}, {1:0.0}", ps, de);
                }

            }
        }

        private int _LF = 12;
        public int LF
        {
            get
            {
                return _LF;
            }
            set
            {
                // Changing LF alters no text in the matrix.
                _LF = value;
            }
        }
    }
}

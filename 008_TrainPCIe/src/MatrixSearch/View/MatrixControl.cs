/*
 * Draws an abstract grid of cells with a row of column headers and a column of row headers, and
 * keeps a single selected cell that the user moves by mouse or keyboard. Callers set the grid
 * size, fill headers and cells with MakeCell and SetCellResult, and each change repaints only the
 * affected rectangle. Subclasses supply the geometry (header sizes, cell size, first visible
 * indices) through CalculateLayout and the abstract properties, and supply the drawing of each
 * piece. doPaint turns a clip rectangle into a range of column and row indices, then draws the
 * headers, the cells and the selected cell last. The same painting path renders to the screen and,
 * through MakeImage, to a bitmap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TrainPCIe.MatrixSearch.View
{
    [DefaultEvent("CellSelected")]
    public abstract class MatrixControl : Control
    {
        /// <summary>
        /// Text for one header slot; MatrixChanged creates these empty when the header lists grow.
        /// </summary>
        public class HeaderInfo
        {
            public string HeaderText { get; set; }
            public string ValueText { get; set; }
        }

        /// <summary>
        /// Caller-supplied description of one cell; MakeCell replaces it in place and keeps the
        /// cell's result.
        /// </summary>
        public class CellInfo
        {
            public string PS { get; set; }
            public string DE { get; set; }
            public string Boost { get; set; }
        }

        /// <summary>
        /// A new result shows as state NA with OMIT in both text fields until SetCellResult
        /// replaces it.
        /// </summary>
        public class CellResult
        {
            public const string OMIT = "-";
            public CellResult()
            {
                this.State = CellState.NA;
                this.BER = OMIT;
                this.EC = OMIT;
            }
            public CellState State { get; set; }

            public string BER { get; set; }
            public string EC { get; set; }
        }

        public enum CellState
        {
            NA,
            LinkFail,
            NG,
            OK,
        }

        /// <summary>
        /// Pairs the caller's description with its current result. A new cell starts with a default
        /// CellResult, so drawing code always has a result to colour.
        /// </summary>
        protected class Cell
        {
            public Cell(CellInfo info)
            {
                this.Info = info;
                this.Result = new CellResult();
            }
            public CellInfo Info { get; set; }
            public CellResult Result { get; set; }
        }

        /// <summary>
        /// Used as the control's BackColor, so grid positions with no cell show this colour, and
        /// colorFromResult returns it for a null result.
        /// </summary>
        public static Color InvalidCellColor = Color.DarkGray;

        public const int DefaultColumnCount = 10;
        public const int DefaultRowCount = 8;

        private int m_ColumnCount = DefaultColumnCount;
        /// <summary>
        /// The selection starts at (0,0) even if no cell exists there yet. The base constructor
        /// calls MatrixChanged, which calls the abstract CalculateLayout. That runs after derived
        /// field initializers but before the derived constructor body.
        /// </summary>
        public MatrixControl()
        {
            this.BackColor = InvalidCellColor;
            this.ForeColor = SystemColors.ControlText;

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.Selectable, true);

            m_SelectedColumn = 0;
            m_SelectedRow = 0;

            MatrixChanged();
        }

        protected void RecalcLayout()
        {
            this.CalculateLayout();
            Invalidate();
        }

        protected abstract void CalculateLayout();

        [DefaultValue(DefaultColumnCount)]
        public int ColumnCount
        {
            get
            {
                return m_ColumnCount;
            }
            set
            {
                // Zero or negative sizes are rejected. Setting the current value again does
                // nothing, so it does not clear the cells.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                if (value != m_ColumnCount)
                {
                    m_ColumnCount = value;
                    MatrixChanged();
                }
            }
        }

        private int m_RowCount = DefaultRowCount;
        [DefaultValue(DefaultRowCount)]
        public int RowCount
        {
            get
            {
                return m_RowCount;
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                if (value != m_RowCount)
                {
                    m_RowCount = value;
                    MatrixChanged();
                }
            }
        }

        /// <summary>
        /// Resizes the header lists to the current counts while keeping their existing entries. If
        /// either dimension changed, it drops every cell, because cell keys are positions that may
        /// no longer be valid. It always recomputes the layout and repaints.
        /// </summary>
        public void MatrixChanged()
        {
            bool cells_dirty = false;

            if (m_ColumnHeaders.Count != this.ColumnCount)
            {
                resizeList<HeaderInfo>(m_ColumnHeaders, this.ColumnCount);
                cells_dirty = true;
            }
            if (m_RowHeaders.Count != this.RowCount)
            {
                resizeList<HeaderInfo>(m_RowHeaders, this.RowCount);
                cells_dirty = true;
            }

            if (cells_dirty)
            {
                m_Cells.Clear();
            }

            RecalcLayout();
        }

        /// <summary>
        /// Trims from the end or pads with new default items until the list has exactly new_size
        /// entries. For example, a 10-item list resized to 8 loses items 8 and 9.
        /// </summary>
        private static void resizeList<T>(List<T> list, int new_size)
            where T : new()
        {
            while (list.Count > new_size)
            {
                list.RemoveAt(list.Count - 1);
            }
            while (list.Count < new_size)
            {
                list.Add(new T());
            }
        }

        private List<HeaderInfo> m_ColumnHeaders = new List<HeaderInfo>();
        /// <summary>
        /// The column index is not range-checked here; the list indexer throws for indices outside
        /// 0..ColumnCount-1. Row -1 makes InvalidateCell target the header strip.
        /// </summary>
        public void SetColumnHeader(int column, HeaderInfo header)
        {
            if (header == null)
                throw new ArgumentNullException("header");
            m_ColumnHeaders[column] = header;
            InvalidateCell(column, -1);
        }

        private List<HeaderInfo> m_RowHeaders = new List<HeaderInfo>();
        public void SetRowHeader(int row, HeaderInfo header)
        {
            if (header == null)
                throw new ArgumentNullException("header");
            m_RowHeaders[row] = header;
            InvalidateCell(-1, row);
        }

        protected HeaderInfo getColumnHeader(int column)
        {
            return m_ColumnHeaders[column];
        }

        protected HeaderInfo getRowHeader(int row)
        {
            return m_RowHeaders[row];
        }

        /// <summary>
        /// Sparse storage keyed by (column, row). Positions never passed to MakeCell have no entry,
        /// and they count as nonexistent for selection, navigation and hit testing.
        /// </summary>
        private Dictionary<Point, Cell> m_Cells = new Dictionary<Point, Cell>();
        public void MakeCell(int column, int row, CellInfo info)
        {
            if (column < 0 || column >= this.ColumnCount)
                throw new ArgumentOutOfRangeException("column");
            if (row < 0 || row >= this.RowCount)
                throw new ArgumentOutOfRangeException("row");
            if (info == null)
                throw new ArgumentNullException("info");

            Point key = new Point(column, row);
            // Keeps the existing Result when the cell is redefined, so a result set earlier
            // survives a change of description.
            if (m_Cells.ContainsKey(key))
            {
                m_Cells[key].Info = info;
            }
            else
            {
                m_Cells[key] = new Cell(info);
            }

            InvalidateCell(column, row);
        }
        /// <summary>
        /// Returns null rather than throwing for positions without a cell, including negative or
        /// out-of-range indices.
        /// </summary>
        protected Cell getCell(int column, int row)
        {
            Point key = new Point(column, row);

            Cell result;
            if (!m_Cells.TryGetValue(key, out result))
            {
                return null;
            }

            return result;
        }
        public bool CellExists(int column, int row)
        {
            return getCell(column, row) != null;
        }

        /// <summary>
        /// Requires a cell already made with MakeCell at this position; otherwise it throws before
        /// storing anything.
        /// </summary>
        public void SetCellResult(int column, int row, CellResult result)
        {
            Cell cell = getCell(column, row);
            if (cell == null)
                throw new ArgumentNullException("cell");
            cell.Result = result;
            InvalidateCell(column, row);
        }

        private Color m_HeaderBackColor = SystemColors.Control;
        [DefaultValue(typeof(Color), "Control")]
        [Category("Appearance")]
        public Color HeaderBackColor
        {
            get
            {
                return m_HeaderBackColor;
            }
            set
            {
                if (value != m_HeaderBackColor)
                {
                    m_HeaderBackColor = value;
                    Invalidate();
                }
            }
        }

        private Color m_CellBorderColor = SystemColors.ControlText;
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlText")]
        public Color CellBorderColor
        {
            get
            {
                return m_CellBorderColor;
            }
            set
            {
                if (value != m_CellBorderColor)
                {
                    m_CellBorderColor = value;
                    Invalidate();
                }
            }
        }

        private Color m_SelectedCellColor = Color.LightCyan;
        [Category("Appearance")]
        public Color SelectedCellColor
        {
            get
            {
                return m_SelectedCellColor;
            }
            set
            {
                if (value != m_SelectedCellColor)
                {
                    m_SelectedCellColor = value;
                    Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Weight given to SelectedCellColor when colorFromResult blends it into a selected cell's
        /// result colour.
        /// </summary>
        private double m_SelectedCellColorOpacity = 0.5;
        [Category("Appearance")]
        [DefaultValue(typeof(Double), "0.5")]
        public double SelectedCellColorOpacity
        {
            get
            {
                return m_SelectedCellColorOpacity;
            }
            set
            {
                if (value != m_SelectedCellColorOpacity)
                {
                    m_SelectedCellColorOpacity = value;
                    Invalidate();
                }
            }
        }

        private Color m_SelectedCellBorderColor = SystemColors.Highlight;
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Highlight")]
        public Color SelectedCellBorderColor
        {
            get
            {
                return m_SelectedCellBorderColor;
            }
            set
            {
                if (value != m_SelectedCellBorderColor)
                {
                    m_SelectedCellBorderColor = value;
                    Invalidate();
                }
            }
        }

        [Browsable(false)]
        public abstract int ColumnHeaderHeight { get; }

        [Browsable(false)]
        public abstract int RowHeaderWidth { get; }
        [Browsable(false)]
        public Size CellSize
        {
            get
            {
                return new Size(CellWidth, CellHeight);
            }
        }
        [Browsable(false)]
        public abstract int CellWidth { get; }
        [Browsable(false)]
        public abstract int CellHeight { get; }

        /// <summary>
        /// Pixel position of the top-left corner of the cell area, just past the row headers and
        /// below the column headers.
        /// </summary>
        [Browsable(false)]
        public Point CellsOrigin
        {
            get { return new Point(RowHeaderWidth, ColumnHeaderHeight); }
        }

        /// <summary>
        /// First row index shown at the cells origin. A scrolling subclass returns its scroll
        /// offset here, and the painting and hit-testing maths subtract it.
        /// </summary>
        [Browsable(false)]
        protected abstract int TopCellIndex { get; }

        [Browsable(false)]
        protected abstract int LeftCellIndex { get; }

        private int m_SelectedColumn;
        [Browsable(false)]
        public int SelectedColumn
        {
            get
            {
                return m_SelectedColumn;
            }
        }
        private int m_SelectedRow;
        [Browsable(false)]
        public int SelectedRow
        {
            get
            {
                return m_SelectedRow;
            }
        }
        /// <summary>
        /// Does nothing and returns false when no cell exists at the target. On success it repaints
        /// both the old and new selection rectangles so the old highlight is erased. It does not
        /// raise CellSelected; only the mouse and keyboard handlers do.
        /// </summary>
        [Browsable(false)]
        public bool SelectCell(int column, int row, bool ensure_visible = true)
        {
            if (CellExists(column, row))
            {
                InvalidateCell(m_SelectedColumn, m_SelectedRow);
                m_SelectedColumn = column;
                m_SelectedRow = row;
                InvalidateCell(m_SelectedColumn, m_SelectedRow);
                if (ensure_visible)
                {
                    EnsureSelectedCellVisible();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Raised only after a selection change caused by a mouse click or a key press.
        /// </summary>
        [Category("Action")]
        public event EventHandler CellSelected;

        /// <summary>
        /// Moves along exactly one axis; a call with both amounts zero, or both nonzero, returns
        /// false. It steps one cell at a time and stops before the first position with no cell.
        /// Example: from (2,3) with x_amount -10, it visits (1,3) and (0,3), finds no cell at
        /// (-1,3), and selects (0,3). An oversized amount therefore means "go to the edge".
        /// </summary>
        public bool MoveSelection(int x_amount, int y_amount, bool ensure_visible = true)
        {
            if ((x_amount == 0) == (y_amount == 0))
            {
                return false; // same-or-both-zero is no change
            }

            int dir_x = Math.Sign(x_amount);
            int dir_y = Math.Sign(y_amount);
            int amount = Math.Max(Math.Abs(x_amount), Math.Abs(y_amount));

            int column = this.SelectedColumn;
            int row = this.SelectedRow;

            bool moved = false;
            for (int i = 0; i < amount; ++i)
            {
                if (CellExists(column + dir_x, row + dir_y))
                {
                    column += dir_x;
                    row += dir_y;
                    moved = true;
                }
                else
                {
                    break;
                }
            }
            if (moved)
            {
                SelectCell(column, row, ensure_visible);
            }
            return moved;
        }

        /// <summary>
        /// Cell and header sizes in subclasses depend on the client size, so every resize
        /// recomputes the layout.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.RecalcLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            doPaint(e.Graphics, e.ClipRectangle, MakePaintContext());
        }

        /// <summary>
        /// Converts the clip to index ranges relative to the first visible cell, clamped to the
        /// visible start and to the last index. Example: CellsOrigin.X 30, CellWidth 20, start
        /// column 0, clip from 0 to 75: divFloor(-30,20) is -2, clamped to 0; divFloor(45,20) is 2,
        /// so columns 0 to 2 are drawn. A clip ending exactly on a cell boundary adds one extra
        /// column, which only costs an extra draw.
        /// </summary>
        private Rectangle doPaint(Graphics g, Rectangle clip, DrawContext context)
        {
            // Headers are drawn only when the clip reaches the header band at the top or the left
            // edge.
            bool draw_column_headers = clip.Top < ColumnHeaderHeight && clip.Bottom > 0;
            bool draw_row_headers = clip.Left < RowHeaderWidth && clip.Right > 0;

            int visible_start_column;
            int visible_start_row;
            {
                Point p = context.TopLeftIndex;
                visible_start_column = p.X;
                visible_start_row = p.Y;
            }

            int clip_first_column = Math.Max(divFloor(clip.Left - CellsOrigin.X, CellWidth) + visible_start_column, visible_start_column);
            int clip_last_column = Math.Min(divFloor(clip.Right - CellsOrigin.X, CellWidth) + visible_start_column, this.ColumnCount - 1);
            int clip_first_row = Math.Max(divFloor(clip.Top - CellsOrigin.Y, CellHeight) + visible_start_row, visible_start_row);
            int clip_last_row = Math.Min(divFloor(clip.Bottom - CellsOrigin.Y, CellHeight) + visible_start_row, this.RowCount - 1);

            if (draw_column_headers && draw_row_headers)
            {
                this.DrawCornerCell(g, getDrawingCellRect(-1, -1, context));
            }
            if (draw_column_headers)
            {
                for (int i = clip_first_column; i <= clip_last_column; ++i)
                {
                    this.DrawColumnHeader(g, i, getDrawingCellRect(i, -1, context));
                }
            }
            if (draw_row_headers)
            {
                for (int i = clip_first_row; i <= clip_last_row; ++i)
                {
                    this.DrawRowHeader(g, i, getDrawingCellRect(-1, i, context));
                }
            }

            // Cells may overdraw the headers.
            Region region = g.Clip.Clone();
            // The header strips are removed from the clip after the headers are drawn. Cells, and
            // the selected cell drawn later, then cannot paint over headers when they sit partly
            // outside the cell area.
            region.Exclude(new Rectangle(0, 0, RowHeaderWidth, ClientSize.Height));
            region.Exclude(new Rectangle(0, 0, ClientSize.Width, ColumnHeaderHeight));
            g.Clip = region;

            for (int i = clip_first_row; i <= clip_last_row; ++i)
            {
                for (int j = clip_first_column; j <= clip_last_column; ++j)
                {
                    this.DrawCell(g, j, i, getDrawingCellRect(j, i, context), context.DrawSelection);
                }
            }

            // Selected cell is always drawn, to ensure no overlap with adjacent ones.
            if (context.DrawSelection)
            {
                // The selected cell is drawn even when it lies outside the clip ranges. The clip
                // region still limits where pixels land. DrawCell is called even if no cell exists
                // at the selection.
                int sel_column = SelectedColumn;
                int sel_row = SelectedRow;
                this.DrawCell(g, sel_column, sel_row, getDrawingCellRect(sel_column, sel_row, context), context.DrawSelection);
            }

            // Returns the clip rectangle it was given, unchanged.
            return clip;
        }

        /// <summary>
        /// Snapshot of the scroll position and whether to highlight the selection. Screen painting
        /// uses the live indices and MakeImage uses (0,0).
        /// </summary>
        protected class DrawContext
        {
            public Point TopLeftIndex { get; set; }
            public bool DrawSelection { get; set; }
        }
        protected DrawContext MakePaintContext()
        {
            DrawContext result = new DrawContext();

            result.TopLeftIndex = new Point(LeftCellIndex, TopCellIndex);
            result.DrawSelection = true;

            return result;
        }

        protected abstract void DrawCornerCell(Graphics g, Rectangle rc);
        protected abstract void DrawColumnHeader(Graphics g, int column, Rectangle rc);
        protected abstract void DrawRowHeader(Graphics g, int row, Rectangle rc);
        protected abstract void DrawCell(Graphics g, int column, int row, Rectangle rc, bool draw_selection);

        /// <summary>
        /// Clicks on headers or empty positions give (-1,-1) or a missing cell, so SelectCell
        /// returns false and no event is raised; focus is still taken.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (CanFocus)
            {
                Focus();
            }
            Point p = this.CellAt(e.X, e.Y);
            if (SelectCell(p.X, p.Y))
            {
                notifyCellSelected();
            }
        }

        protected void notifyCellSelected()
        {
            if (this.CellSelected != null)
            {
                this.CellSelected(this, new EventArgs());
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            bool changed = false;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    {
                        // With Ctrl the amount equals the full column count, which MoveSelection
                        // caps at the last existing cell, so the selection jumps to the row's
                        // edge.
                        int count = e.Control ? ColumnCount : 1;
                        changed = MoveSelection(-count, 0);
                    }
                    break;
                case Keys.Right:
                    {
                        int count = e.Control ? ColumnCount : 1;
                        changed = MoveSelection(count, 0);
                    }
                    break;
                case Keys.Up:
                    {
                        int count = e.Control ? RowCount : 1;
                        changed = MoveSelection(0, -count);
                    }
                    break;
                case Keys.Down:
                    {
                        int count = e.Control ? RowCount : 1;
                        changed = MoveSelection(0, count);
                    }
                    break;
                case Keys.Home:
                    // Ctrl+Home goes straight to (0,0) and succeeds only if a cell exists there.
                    // Plain Home slides left as far as the existing cells allow.
                    if (e.Control)
                    {
                        changed = SelectCell(0,0);
                    }
                    else
                    {
                        changed = MoveSelection(-ColumnCount, 0);
                    }
                    break;
                case Keys.End:
                    // With Ctrl held, End changes nothing.
                    if (!e.Control)
                    {
                        changed = MoveSelection(ColumnCount, 0);
                    }
                    break;
                case Keys.PageUp:
                    {
                        int amount = getPageHeight();
                        changed = MoveSelection(0, -amount);
                    }
                    break;
                case Keys.PageDown:
                    {
                        int amount = getPageHeight();
                        changed = MoveSelection(0, amount);
                    }
                    break;
            }
            if (changed)
            {
                notifyCellSelected();
            }
        }

        /// <summary>
        /// Number of whole rows that fit below the column headers. Example: client height 200,
        /// origin Y 40, cell height 16 gives 160 / 16 = 10.
        /// </summary>
        private int getPageHeight()
        {
            return (ClientSize.Height - CellsOrigin.Y) / CellHeight;
        }

        /// <summary>
        /// Marks the arrow keys as input keys so they reach OnKeyDown for this control instead of
        /// being used to move focus between controls.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        /// <summary>
        /// An index below zero selects the header band for that axis, so (-1,-1) is the corner,
        /// (i,-1) is column header i and (-1,i) is row header i. Cells are placed relative to the
        /// context's first visible index. A cell before that index gets zero width or height while
        /// its x or y still falls left of or above the origin.
        /// </summary>
        protected Rectangle getDrawingCellRect(int column, int row, DrawContext context)
        {
            int x;
            int width;
            if (column < 0)
            {
                x = 0;
                width = RowHeaderWidth;
            }
            else
            {
                int visible_start_column;
                {
                    Point p = context.TopLeftIndex;
                    visible_start_column = p.X;
                }

                x = CellsOrigin.X + (column - visible_start_column) * CellWidth;
                width = (column < visible_start_column) ? 0 : CellWidth;
            }

            int y;
            int height;
            if (row < 0)
            {
                y = 0;
                height = ColumnHeaderHeight;
            }
            else
            {
                int visible_start_row;
                {
                    Point p = context.TopLeftIndex;
                    visible_start_row = p.Y;
                }

                y = CellsOrigin.Y + (row - visible_start_row) * CellHeight;
                height = (row < visible_start_row) ? 0 : CellHeight;
            }

            return new Rectangle(x, y, width, height);
        }
        public void InvalidateCell(int column, int row)
        {
            // Uses the live scroll position. The rectangle grows by one pixel right and down
            // because Graphics.DrawRectangle draws the right and bottom border lines one pixel
            // past the rectangle's width and height.
            Rectangle rect = getDrawingCellRect(column, row, MakePaintContext());
            if (!rect.IsEmpty)
            {
                Invalidate(Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right + 1, rect.Bottom + 1));
            }
        }

        /// <summary>
        /// Returns (-1,-1) for points over the headers or over grid positions with no cell, so
        /// callers can pass the result straight to SelectCell.
        /// </summary>
        public Point CellAt(int x, int y)
        {
            if (x >= CellsOrigin.X && y >= CellsOrigin.Y)
            {
                int column = divFloor(x - CellsOrigin.X, CellWidth) + LeftCellIndex;
                int row = divFloor(y - CellsOrigin.Y, CellHeight) + TopCellIndex;
                if (CellExists(column, row))
                {
                    return new Point(column, row);
                }
            }
            return new Point(-1, -1);
        }
        /// <summary>
        /// Rounds toward negative infinity, unlike integer division. For example, -1 / 20 gives -1
        /// here, not 0, so pixels left of or above the cells origin map to index -1 rather than 0.
        /// </summary>
        private static int divFloor(int numerator, int denominator)
        {
            return (int)Math.Floor(numerator / (double)denominator);
        }

        /// <summary>
        /// The base colour comes from MatrixControlStyle.GetColor. A selected cell blends it with
        /// SelectedCellColor using SelectedCellColorOpacity.
        /// </summary>
        protected Color colorFromResult(CellResult result, bool selected)
        {
            if (result == null)
            {
                return MatrixControl.InvalidCellColor;
            }

            Color color = MatrixControlStyle.GetColor(result);
            if (selected)
            {
                color = MatrixControlStyle.MergeColor(color, this.SelectedCellColor, this.SelectedCellColorOpacity);
            }

            return color;
        }

        protected void fillHeaderBackground(Graphics g, Rectangle rc)
        {
            using (Brush brush = new SolidBrush(this.HeaderBackColor))
            {
                g.FillRectangle(brush, rc);
            }
        }
        protected void drawCellBorder(Graphics g, Rectangle rc, bool selected = false)
        {
            Color color = selected ? SelectedCellBorderColor : CellBorderColor;
            using (Pen pen = new Pen(color))
            {
                g.DrawRectangle(pen, rc);
            }
        }
        /// <summary>
        /// Draws on one line using the control's Font and ForeColor. The ContentAlignment is split
        /// into horizontal and vertical StringAlignment values.
        /// </summary>
        protected void drawText(Graphics g, Rectangle rc, string text, ContentAlignment alignment)
        {
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                StringFormat format = new StringFormat();
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Alignment = extractHAlignment(alignment);
                format.LineAlignment = extractVAlignment(alignment);
                g.DrawString(text, this.Font, brush, rc, format);
            }
        }
        /// <summary>
        /// Maps the left, centre and right columns of ContentAlignment to Near, Center and Far. Any
        /// value that is not one of the nine named members throws.
        /// </summary>
        private static StringAlignment extractHAlignment(ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    return StringAlignment.Near;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return StringAlignment.Center;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    throw new ArgumentOutOfRangeException("alignment");
            }

        }
        private static StringAlignment extractVAlignment(ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    return StringAlignment.Near;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    return StringAlignment.Center;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    throw new ArgumentOutOfRangeException("alignment");
            }
        }

        public void EnsureSelectedCellVisible()
        {
            this.EnsureCellVisible(this.SelectedColumn, this.SelectedRow);
        }
        /// <summary>
        /// The base grid does no scrolling, so it has nothing to bring into view. Subclasses with a
        /// scroll offset override this, and SelectCell calls it when ensure_visible is set.
        /// </summary>
        public virtual void EnsureCellVisible(int column, int row)
        {
            // nothing
        }

        /// <summary>
        /// Renders the whole matrix from index (0,0) whatever the current scroll, with the
        /// selection highlight off unless requested. The extra pixel on each axis holds the right
        /// and bottom border line. The caller owns and must dispose the returned bitmap.
        /// </summary>
        public Image MakeImage(bool draw_selection = false)
        {
            int width = RowHeaderWidth + CellWidth * ColumnCount + 1;
            int height = ColumnHeaderHeight + CellHeight * RowCount + 1;
            Bitmap image = new Bitmap(width, height);

            using(Graphics g = Graphics.FromImage(image))
            {
                Rectangle clip = new Rectangle(0, 0, width, height);
                DrawContext context = new DrawContext();
                context.TopLeftIndex = new Point(0, 0);
                context.DrawSelection = draw_selection;
                doPaint(g, clip, context);
            }

            return image;
        }
    }
}

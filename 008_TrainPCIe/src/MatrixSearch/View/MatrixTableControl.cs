/*
 * Paints a scrollable grid of result cells with column headers, row headers and a corner cell, all
 * sized from one unit width and unit height. Each data cell is three units wide and three high:
 * one row holds PS, DE and Boost, and the two rows below hold EC and BER. The scroll bars belong
 * to the host and are assigned through properties. Their values give the first visible column and
 * row, and CalculateLayout resizes their ranges. Scroll events, the mouse wheel and
 * EnsureCellVisible only change scroll values and invalidate, so the next paint reads the new
 * offsets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace TrainPCIe.MatrixSearch.View {
  /// <summary>
  /// Matrix control which displays items in a tabular format.
  /// </summary>
  public class MatrixTableControl : MatrixControl {
    public const int DefaultHeaderWidth = 200;
    public const int DefaultUnitWidth = 40;
    public const int DefaultUnitHeight = 20;

    /// <summary>
    /// With the default unit of 40 pixels a cell is 120 wide; with the default unit height of 20 it
    /// is 60 high.
    /// </summary>
    private const int CELL_COLUMNS = 3;
    private const int CELL_ROWS = 3;

    /// <summary>
    /// The host owns these bars; this control only subscribes to their Scroll events and sets their
    /// ranges.
    /// </summary>
    private ScrollBar m_HScroll;
    private ScrollBar m_VScroll;

    private Color m_InnerBorderColor = SystemColors.ControlDark;
    private int m_HeaderWidth = DefaultHeaderWidth;
    private int m_UnitWidth = DefaultUnitWidth;
    private int m_UnitHeight = DefaultUnitHeight;

    public MatrixTableControl() {
    }

    /// <summary>
    /// The table the results are assigned to: this control.
    /// </summary>
    public MatrixTableControl Table {
      get { return this; }
    }

    #region Attributes

    [Category("Appearance")]
    public Color InnerBorderColor {
      get { return m_InnerBorderColor; }
      // Repaints only when the colour actually changes.
      set {
        if (value != m_InnerBorderColor) {
          m_InnerBorderColor = value;
          Invalidate();
        }
      }
    }

    [DefaultValue(DefaultHeaderWidth)]
    public int HeaderWidth {
      get { return m_HeaderWidth; }
      // The header width moves where the cells start and changes how many fit on a page, so the
      // layout is recalculated.
      set {
        if (value != m_HeaderWidth) {
          m_HeaderWidth = value;
          RecalcLayout();
        }
      }
    }

    [DefaultValue(DefaultUnitWidth)]
    public int UnitWidth {
      get { return m_UnitWidth; }
      set {
        if (value != m_UnitWidth) {
          m_UnitWidth = value;
          RecalcLayout();
        }
      }
    }

    [DefaultValue(DefaultUnitHeight)]
    public int UnitHeight {
      get { return m_UnitHeight; }
      set {
        if (value != m_UnitHeight) {
          m_UnitHeight = value;
          RecalcLayout();
        }
      }
    }

    /// <summary>
    /// Gets or sets the horizontal scroll bar.
    /// </summary>
    [DefaultValue(null)]
    public ScrollBar HorizontalScrollBar {
      get { return m_HScroll; }
      // The old bar is unhooked first; otherwise its scrolling would keep repainting this control
      // after it was replaced.
      set {
        if (value != m_HScroll) {
          if (m_HScroll != null) {
            m_HScroll.Scroll -= onHScroll;
          }
          m_HScroll = value;
          if (m_HScroll != null) {
            m_HScroll.Scroll += new ScrollEventHandler(onHScroll);
          }
          updateScrollBars();
        }
      }
    }

    /// <summary>
    /// Gets or sets the vertical scroll bar.
    /// </summary>
    [DefaultValue(null)]
    public ScrollBar VerticalScrollBar {
      get { return m_VScroll; }
      set {
        if (value != m_VScroll) {
          if (m_VScroll != null) {
            m_VScroll.Scroll -= onVScroll;
          }
          m_VScroll = value;
          if (m_VScroll != null) {
            m_VScroll.Scroll += new ScrollEventHandler(onVScroll);
          }
          updateScrollBars();
        }
      }
    }

    /// <summary>
    /// Gets the header height.
    /// </summary>
    public override int ColumnHeaderHeight {
      // Two units high: one row for the header text and one for the value text.
      get { return UnitHeight * 2; }
    }

    /// <summary>
    /// Gets the header width.
    /// </summary>
    public override int RowHeaderWidth {
      get { return m_HeaderWidth; }
    }

    /// <summary>
    /// Gets the width of cells.
    /// </summary>
    public override int CellWidth {
      get { return UnitWidth * CELL_COLUMNS; }
    }

    /// <summary>
    /// Gets the height of cells.
    /// </summary>
    public override int CellHeight {
      get { return UnitHeight * CELL_ROWS; }
    }

    #endregion

    #region Drawing

    #region Helpers

    /// <summary>
    /// Splits a rectangle into an equal grid using integer math, multiplying before dividing. For a
    /// 120-wide rectangle split into 3 columns, column 1 starts 40 pixels in and is 40 wide.
    /// </summary>
    class Sections {
      Rectangle m_Rect;
      int m_Columns;
      int m_Rows;

      public Sections(Rectangle rc, int columns, int rows) {
        m_Rect = rc;
        m_Columns = columns;
        m_Rows = rows;
      }

      /// <summary>
      /// Rounding is downward, so with a width of 100 and 3 columns each part is 33 wide and one
      /// pixel at the edge stays uncovered.
      /// </summary>
      public Rectangle Rect(int column, int row, int column_span = 1, int row_span = 1) {
        return new Rectangle(
          m_Rect.Left + m_Rect.Width * column / m_Columns,
          m_Rect.Top + m_Rect.Height * row / m_Rows,
          m_Rect.Width * column_span / m_Columns,
          m_Rect.Height * row_span / m_Rows
        );
      }
    };

    /// <summary>
    /// Each label gets its own outline, so neighbouring labels draw the inner grid lines between
    /// them.
    /// </summary>
    private void drawLabel(Graphics g, Rectangle rc, string text, ContentAlignment alignment) {
      drawText(g, rc, text, alignment);
      using (var pen = new Pen(InnerBorderColor)) {
        g.DrawRectangle(pen, rc);
      }
    }
    #endregion // Helpers

    protected override void DrawCornerCell(Graphics g, Rectangle rc) {
      fillHeaderBackground(g, rc);

      Rectangle rc2 = rc;
      // The text is inset 2 pixels on each side so it does not touch the border, which is still
      // drawn on the full rectangle.
      rc2.Inflate(-2, -2);

      drawText(g, rc2, "C+1 / FS", ContentAlignment.TopRight);
      drawText(g, rc2, "C-1 / FS", ContentAlignment.BottomLeft);
      drawCellBorder(g, rc, false);
    }

    protected override void DrawColumnHeader(Graphics g, int column, Rectangle rc) {
      var header = getColumnHeader(column);

      fillHeaderBackground(g, rc);

      // One column and two rows, matching the two-unit ColumnHeaderHeight.
      Sections sect = new Sections(rc, 1, 2);
      ContentAlignment alignment = ContentAlignment.MiddleCenter;

      drawLabel(g, sect.Rect(0, 0, 1, 1), header.HeaderText, alignment);
      drawLabel(g, sect.Rect(0, 1, 1, 1), header.ValueText, alignment);
      drawCellBorder(g, rc, false);
    }

    protected override void DrawRowHeader(Graphics g, int row, Rectangle rc) {
      var header = getRowHeader(row);

      fillHeaderBackground(g, rc);

      // Nine columns by three rows. The header and value texts each take 2/9 of the width and all
      // three rows. The remaining 5/9 holds one label per row, lining up with the three unit rows
      // of each data cell. At the default width of 200 the value starts at 44 and the labels start
      // at 88 and are 111 wide.
      Sections sect = new Sections(rc, 9, 3);
      ContentAlignment alignment = ContentAlignment.MiddleRight;

      drawLabel(g, sect.Rect(0, 0, 2, 3), header.HeaderText, alignment);
      drawLabel(g, sect.Rect(2, 0, 2, 3), header.ValueText, alignment);

      ContentAlignment alignment2 = ContentAlignment.MiddleRight;

      drawLabel(g, sect.Rect(4, 0, 5, 1), "PS/DE/Boost", alignment2);
      drawLabel(g, sect.Rect(4, 1, 5, 1), "EC", alignment2);
      drawLabel(g, sect.Rect(4, 2, 5, 1), "BER", alignment2);
      drawCellBorder(g, rc, false);
    }

    protected override void DrawCell(Graphics g, int column, int row, Rectangle rc, bool draw_selection) {
      var cell = getCell(column, row);
      // A cell with no data gets no fill or border at all.
      if (cell != null) {
        // The selection colour is used only when the caller asks for it and this is the selected
        // cell.
        bool is_selected = draw_selection && column == SelectedColumn && row == SelectedRow;
        Color back_color = colorFromResult(cell.Result, is_selected);

        using (Brush brush = new SolidBrush(back_color)) {
          g.FillRectangle(brush, rc);
        }

        // PS | DE | Boost
        // EC
        // BER
        Sections sect = new Sections(rc, 3, 3);
        ContentAlignment alignment = ContentAlignment.MiddleRight;

        drawLabel(g, sect.Rect(0, 0, 1, 1), cell.Info.PS, alignment);
        drawLabel(g, sect.Rect(1, 0, 1, 1), cell.Info.DE, alignment);
        drawLabel(g, sect.Rect(2, 0, 1, 1), cell.Info.Boost, alignment);

        drawLabel(g, sect.Rect(0, 1, 3, 1), cell.Result.EC, alignment);
        drawLabel(g, sect.Rect(0, 2, 3, 1), cell.Result.BER, alignment);

        drawCellBorder(g, rc, is_selected);
      }
    }

    #endregion

    #region Scrolling

    protected override void CalculateLayout() {
      updateScrollBars();
    }

    private void updateScrollBars() {
      // In the designer the scroll bars are left as they are.
      if (DesignMode) {
        return;
      }

      Size sz = ClientSize;
      // An empty client size has no room to measure a page in, so the ranges are left unchanged.
      if (sz.IsEmpty) {
        return;
      }

      // The page is the number of whole cells that fit beside the header. A client width of 800, a
      // header of 200 and a cell width of 120 give 600 / 120 = 5 columns.
      setScrollRange(m_HScroll, ColumnCount, (ClientSize.Width - RowHeaderWidth) / CellWidth);
      setScrollRange(m_VScroll, RowCount, (ClientSize.Height - ColumnHeaderHeight) / CellHeight);
    }

    private void setScrollRange(ScrollBar scroll, int total_size, int page_size) {
      if (scroll != null) {
        // The bar is shown and enabled only when not every column or row fits.
        scroll.Visible = scroll.Enabled = total_size > page_size;
        scroll.Minimum = 0;
        scroll.Maximum = total_size - 1;
        scroll.SmallChange = 1;
        // A client smaller than the header gives a negative page, which is clamped to 0.
        scroll.LargeChange = Math.Max(page_size, 0);
      }
    }

    /// <summary>
    /// Only a repaint is needed because LeftCellIndex reads the bar's value directly.
    /// </summary>
    private void onHScroll(object sender, ScrollEventArgs e) {
      Invalidate();
    }

    private void onVScroll(object sender, ScrollEventArgs e) {
      Invalidate();
    }

    protected override int TopCellIndex {
      get {
        if (DesignMode) {
          return 0;
        }
        // A disabled bar means everything fits, so any value it still holds from a larger layout
        // is ignored.
        if (m_VScroll == null || !m_VScroll.Enabled) {
          return 0;
        }
        return m_VScroll.Value;
      }
    }

    protected override int LeftCellIndex {
      get {
        if (DesignMode) {
          return 0;
        }
        if (m_HScroll == null || !m_HScroll.Enabled) {
          return 0;
        }
        return m_HScroll.Value;
      }
    }

    public override void EnsureCellVisible(int column, int row) {
      if (!CellExists(column, row)) {
        return;
      }

      // The cell's pixel rectangle at the current scroll offsets.
      Rectangle rc_cell = new Rectangle(
        CellsOrigin.X + (column - LeftCellIndex) * CellWidth,
        CellsOrigin.Y + (row - TopCellIndex) * CellHeight,
        CellWidth,
        CellHeight
      );

      // Partly visible cells count as outside this area, so they are scrolled fully into view.
      Rectangle rc_visible = Rectangle.FromLTRB(
        CellsOrigin.X,
        CellsOrigin.Y,
        ClientRectangle.Right,
        ClientRectangle.Bottom
      );

      int left_index = LeftCellIndex;
      if (rc_cell.Left < rc_visible.Left) {
        // Scrolls by whole cells, just enough. If the cell sticks out 50 pixels past the right
        // edge with a cell width of 120, divCeil(50, 120) = 1 and the view moves one column.
        left_index -= divCeil(rc_visible.Left - rc_cell.Left, CellWidth);
      } else if (rc_cell.Right > rc_visible.Right) {
        left_index += divCeil(rc_cell.Right - rc_visible.Right, CellWidth);
      }

      int top_index = TopCellIndex;
      if (rc_cell.Top < rc_visible.Top) {
        top_index -= divCeil(rc_visible.Top - rc_cell.Top, CellHeight);
      } else if (rc_cell.Bottom > rc_visible.Bottom) {
        top_index += divCeil(rc_cell.Bottom - rc_visible.Bottom, CellHeight);
      }

      // Each axis is clamped separately, and a missing bar leaves that axis unchanged.
      trySetScrollPosition(m_HScroll, left_index);
      trySetScrollPosition(m_VScroll, top_index);

    }

    private static int divCeil(int numerator, int denominator) {
      // Callers pass only positive numerators, so rounding up always means at least one whole
      // cell.
      return (int)Math.Ceiling((double)numerator / denominator);
    }

    protected override void OnMouseWheel(MouseEventArgs e) {
      // Delta comes in multiples of MouseWheelScrollDelta. One notch with 3 scroll lines gives 3
      // rows, and a positive delta (wheel pushed away) moves toward the top.
      int delta = e.Delta * SystemInformation.MouseWheelScrollLines / SystemInformation.MouseWheelScrollDelta;
      trySetScrollPosition(m_VScroll, TopCellIndex - delta);
    }

    private bool trySetScrollPosition(ScrollBar scroll, int value) {
      if (scroll != null) {
        // The value is clamped to the bar's range, so out-of-range requests from the wheel or
        // EnsureCellVisible stop at the ends.
        value = Math.Min(Math.Max(value, scroll.Minimum), scroll.Maximum);
        if (value != scroll.Value) {
          scroll.Value = value;
          // Setting Value in code does not raise Scroll, so the repaint has to be requested here.
          Invalidate();
          return true;
        }
      }

      return false;
    }
    #endregion
  }
}

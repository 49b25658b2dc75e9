/*
 * Fits the whole matrix into the client area as a small overview. It never scrolls, so the first
 * visible indices are always 0. CalculateLayout divides the client size by the count plus one,
 * keeping one slot for the headers, and enforces a minimum cell size. It can force square cells.
 * Each existing cell is filled with its result colour, and header numbers appear only when the
 * widest one fits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TrainPCIe.MatrixSearch.View
{
    public class MatrixMinimapControl : MatrixControl
    {
        public MatrixMinimapControl()
        {
            // Gives the cells the minimum size until the first layout with a non-empty client size
            // replaces it.
            m_CellSize = m_MinimumCellSize;
        }

        private Size m_MinimumCellSize = new Size(4, 4);
        [DefaultValue(typeof(Size), "4,4")]
        public Size MinimumCellSize
        {
            get
            {
                return m_MinimumCellSize;
            }
            set
            {
                if (value != m_MinimumCellSize)
                {
                    m_MinimumCellSize = value;
                    RecalcLayout();
                }
            }
        }

        private bool m_Isometric = true;
        [DefaultValue(true)]
        public bool Isometric
        {
            get
            {
                return m_Isometric;
            }
            set
            {
                if (value != m_Isometric)
                {
                    m_Isometric = value;
                    RecalcLayout();
                }
            }
        }

        /// <summary>
        /// An empty client size keeps the previous layout. Example: client 220x180 with 10 columns
        /// and 8 rows gives 220/11 = 20 and 180/9 = 20. Each is raised to the minimum if smaller,
        /// and isometric mode takes the smaller of the two for both. Isometric headers are one cell
        /// wide and tall. Otherwise the headers absorb the leftover space minus one border pixel,
        /// for example 220 - 20*10 - 1 = 19.
        /// </summary>
        protected override void CalculateLayout()
        {
            Size size = ClientSize;
            if (size.IsEmpty)
            {
                return;
            }

            int cell_width = Math.Max(ColumnCount > 0 ? ClientSize.Width / (ColumnCount + 1) : 0, MinimumCellSize.Width);
            int cell_height = Math.Max(RowCount > 0 ? ClientSize.Height / (RowCount + 1) : 0, MinimumCellSize.Height);

            if (Isometric)
            {
                cell_width = cell_height = Math.Min(cell_width, cell_height);
            }

            m_CellSize.Width = cell_width;
            m_CellSize.Height = cell_height;

            if (Isometric)
            {
                m_RowHeaderWidth = cell_width;
                m_ColumnHeaderHeight = cell_height;
            }
            else
            {
                m_RowHeaderWidth = Math.Max(ClientSize.Width - m_CellSize.Width * ColumnCount - 1, MinimumCellSize.Width);
                m_ColumnHeaderHeight = Math.Max(ClientSize.Height - m_CellSize.Height * RowCount - 1, MinimumCellSize.Height);
            }
        }

        private int m_RowHeaderWidth;
        public override int RowHeaderWidth
        {
            get { return m_RowHeaderWidth; }
        }
        private int m_ColumnHeaderHeight;
        public override int ColumnHeaderHeight
        {
            get { return m_ColumnHeaderHeight; }
        }
        public override int CellWidth
        {
            get { return m_CellSize.Width; }
        }
        public override int CellHeight
        {
            get { return m_CellSize.Height; }
        }

        private Size m_CellSize;

        protected override int TopCellIndex
        {
            get { return 0; }
        }
        protected override int LeftCellIndex
        {
            get { return 0; }
        }

        protected override void DrawCornerCell(Graphics g, Rectangle rc)
        {
            fillHeaderBackground(g, rc);
            drawCellBorder(g, rc);
        }
        protected override void DrawColumnHeader(Graphics g, int column, Rectangle rc)
        {
            drawHeaderNumber(g, rc, column);
        }
        protected override void DrawRowHeader(Graphics g, int row, Rectangle rc)
        {
            drawHeaderNumber(g, rc, row);
        }
        private void drawHeaderNumber(Graphics g, Rectangle rc, int number)
        {
            fillHeaderBackground(g, rc);
            
            // Fit is tested with the largest count rather than this header's own number. All
            // headers of the same width therefore show or hide their numbers together.
            string widest_number = Math.Max(this.ColumnCount, this.RowCount).ToString();
            if (g.MeasureString(widest_number, Font).Width <= rc.Width)
            {
                drawText(g, rc, number.ToString(), ContentAlignment.MiddleCenter);
            }

            drawCellBorder(g, rc);
        }

        /// <summary>
        /// Positions with no cell draw nothing, leaving the control background visible. The
        /// selected highlight appears only when the paint context asks for it.
        /// </summary>
        protected override void DrawCell(Graphics g, int column, int row, Rectangle rc, bool draw_selection)
        {
            Cell cell = getCell(column, row);
            if (cell != null)
            {
                bool selected = draw_selection && (column == this.SelectedColumn && row == this.SelectedRow);
                Color color = colorFromResult(cell.Result, selected);
                using (Brush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, rc);
                }
                drawCellBorder(g, rc, selected);
            }
        }
    }
}

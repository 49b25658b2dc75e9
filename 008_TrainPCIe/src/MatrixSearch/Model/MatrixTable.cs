/*
 * Keeps a grid of per-cell BER results sized and shaped by a MatrixCalc for a given FS value. Only
 * positions the calculator marks valid get a Cell object; other slots stay null, and that is how
 * invalid positions are recognised.
 */
using System;

namespace TrainPCIe.MatrixSearch.Model
{
    class MatrixTable
    {
        MatrixCalc m_Calc;
        Cell[,] m_Cells;

        public MatrixTable(int fs = Model_MatrixSearchParameters.FSDefault)
        {
            m_Calc = new MatrixCalc(fs);
            Rebuild();
        }

        public int FS
        {
            get { return Calc.FS; }
            set
            {
                // Changing FS rebuilds the grid, so all stored results are dropped.
                Calc.FS = value;
                Rebuild();
            }
        }

        public MatrixCalc Calc
        {
            get { return m_Calc; }
        }

        public int Width
        {
            get { return Calc.Width; }
        }

        public int Height
        {
            get { return Calc.Height; }
        }

        public void Rebuild()
        {
            m_Cells = new Cell[Width, Height];
            for (int x = 0; x < Width; x++) {
                for (int y = 0; y < Height; y++) {
                    if (Calc.IsValidCell(x, y)) {
                        m_Cells[x, y] = new Cell();
                    }
                }
            }
        }

        public Cell GetCell(int x, int y)
        {
            // Invalid positions return null instead of throwing.
            return m_Calc.IsValidCell(x, y) ? m_Cells[x, y] : null;
        }

        public void SetCell(int x, int y, Cell cell)
        {
            // An invalid position holds null and is rejected before the new cell is checked;
            // coordinates outside the array throw from the indexing itself.
            if (m_Cells[x, y] == null) {
                throw new ArgumentException("Invalid cell is specified.");
            }

            if (cell == null) {
                throw new ArgumentNullException("cell");
            }

            m_Cells[x, y] = cell;
        }

        public void ClearResults()
        {
            // Results are reset in place, keeping the same Cell objects and the grid shape.
            foreach (Cell cell in m_Cells) {
                if (cell == null) {
                    continue;
                }

                cell.Reset();
            }
        }

        public class Cell
        {
            public const string OMIT = "-";

            public Cell()
            {
                Reset();
            }

            public void Reset()
            {
                // An EC of -1 marks a cell with no count, which ECText shows as "-".
                EC = -1;
                BERState = BERState.NA;
                BER = null;
            }

            public long EC { get; set; }
            public BERState BERState { get; set; }
            public BERValue BER { get; set; }

            public string ECText
            {
                get
                {
                    return formatCount(EC);
                }
            }

            private static string formatCount(long value)
            {
                if (value < 0) {
                    return OMIT;
                }

                // Counts below one million use group separators, e.g. 12345 as "12,345" in an
                // English culture; larger ones use scientific form, e.g. 1234567 as "1.235E+06".
                string format = (value < 1000000) ? "N0" : "0.000E+00";
                return value.ToString(format);
            }

            public string BERText
            {
                get
                {
                    if (BERState == BERState.NA) {
                        return OMIT;
                    }
                    if (BERState == BERState.LinkFailed) {
                        return "Link Failed";
                    }
                    if (BERState == BERState.ClockLoss) {
                        return "Clock Loss";
                    }
                    if (BERState == BERState.SyncLoss) {
                        return "Sync Loss";
                    }
                    if (BERState == BERState.Success) {
                        if (BER == null) {
                            return OMIT;
                        }

                        return BER.ToString();
                    }

                    // Reached only for a BERState value not handled above.
                    throw new InvalidOperationException();
                }
            }
        }
    }
}

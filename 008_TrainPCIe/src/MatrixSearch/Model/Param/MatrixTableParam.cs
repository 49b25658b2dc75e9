/*
 * Wraps a MatrixTable of BER cell results as a string parameter, so it can live in a model and
 * take part in its change handling. Cell and FS writes and cell reads go through m_Lock. After
 * each change, the controller found for the owning model is asked to redraw the whole table or one
 * cell. The parameter text is then set to a short summary. The controller is looked up by model
 * name and cached once found.
 */
using Framework;
using Framework.Param;
using TrainPCIe.MatrixSearch.Controller;

namespace TrainPCIe.MatrixSearch.Model.Param
{
    /**
     * @brief BERマトリクステーブル用パラメータクラス.
     */
    class MatrixTableParam : ParamString
    {
        private MatrixTable m_Table;    //!< 実体

        /**
         * @brief コンストラクタ.
         * @param key パラメータのキー.重複禁止.
         */
        public MatrixTableParam(string key, string reportHeader)
            : base(key, "")
        {
            // The table starts at FS 24, the bottom and default of the MeasuringFS range.
            m_Table = new MatrixTable(24);
            ReportHeader = reportHeader;
            CellsTotal = 0;
        }

        public string ReportHeader
        {
            get;
            private set;
        }

        public int CellsTotal
        {
            get;
            set;
        }

        public void SetFS(int fs)
        {
            // The FS is set under the lock, and notification happens after the lock is released.
            lock (m_Lock)
            {
                m_Table.FS = fs;
            }
            tableChanged();
        }

        public int GetFS()
        {
            return m_Table.FS;
        }

        public int GetWidth()
        {
            return m_Table.Width;
        }

        public int GetHeight()
        { 
            return m_Table.Height;
        }

        private void tableChanged()
        {
            // Asks the controller to redraw this table by key, then sets the text to, for example,
            // FS=32.
            MatrixSearchCont cont = getCont();
            if (cont != null)
            {
                cont.UpdateMatrix(m_Key);
            }
            m_Text = string.Format("FS={0}", m_Table.FS);
        }

        /**
         * @brief 測定結果をクリアする.
         */
        public void ClearResult()
        {
            // Cells and the cell total are cleared together under the lock. The controller is
            // notified afterwards, and the text is emptied.
            lock (m_Lock)
            {
                m_Table.ClearResults();
                CellsTotal = 0;
            }

            MatrixSearchCont cont = getCont();
            if (cont != null)
            {
                cont.UpdateMatrix(m_Key);
            }
            m_Text = string.Empty;
        }

        /**
         * @brief パラメータの初期化.
         */
        public override void SetDefault()
        {
            // Initialization clears the results rather than restoring a text default, unless the
            // parameter is marked to skip initialize.
            if (!m_IgnoreInitialize)
            {
                Models.Log.WriteLine("ParamString#SetDefault()", "Initialize: " + GetParamKey());
                ClearResult();
            }
        }

        /**
         * @brief セルの情報を設定する.
         * @param x インデックス
         * @param y インデックス
         * @param state セルの状態
         * @param ber BER値
         * @param error_count エラーカウント数
         */
        public void SetCellResult(int x, int y, BERState state, BERValue ber = null, long error_count = -1)
        {
            // An omitted BER is stored as null, and an omitted error count as -1.
            MatrixTable.Cell cell = new MatrixTable.Cell()
                {
                    BERState = state,
                    BER = ber,
                    EC = error_count
                };
            SetCellResult(x, y, cell);
        }

        public void SetCellResult(int x, int y, MatrixTable.Cell cell)
        {
            lock (m_Lock)
            {
                m_Table.SetCell(x, y, cell);
            }
            cellChanged(x, y);
        }

        public bool HasResult(int x, int y)
        {
            bool result;
            lock (m_Lock)
            {
                MatrixTable.Cell cell = m_Table.GetCell(x, y);
                // A cell counts as a result only if it exists and its state is neither None nor
                // LinkFailed.
                result = ((cell != null) && (cell.BERState != BERState.None) && (cell.BERState != BERState.LinkFailed));
            }
            return result;
        }

        private void cellChanged(int x, int y)
        {
            MatrixSearchCont cont = getCont();
            if (cont != null)
            {
                cont.UpdateMatrixCell(m_Key, x, y);
            }
            // The text becomes the changed coordinates, for example (3,7).
            m_Text = string.Format("({0},{1})", x, y);
        }

        public MatrixTable.Cell GetCellResult(int x, int y)
        {
            MatrixTable.Cell result;
            lock (m_Lock)
            {
                result = m_Table.GetCell(x, y);
            }
            return result;
        }

        private MatrixSearchCont getCont()
        {
            // Lookup runs only while nothing is cached, so a null from Conts is retried on the
            // next call. A controller of another type also yields null.
            if (m_Cont == null)
            {
                string modelname = m_Model.GetModelName();
                m_Cont = Conts.GetCont(modelname);
            }
            return (m_Cont as MatrixSearchCont);
        }
    }
}

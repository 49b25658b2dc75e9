/*
 * Keeps a list of matrix controls, each tied to a parameter key, and redraws them from the
 * MatrixTableParam stored under that key. AssignMatrix binds or rebinds a control and draws it at
 * once. UpdateMatrix redraws every control for a key, rebuilding headers and cell layout from the
 * table's FS. UpdateMatrixCell refreshes one cell's result, and both update calls run
 * synchronously on the main view's thread. Model BER states are mapped to the view's cell states
 * for display.
 */
using System.Collections.Generic;
using System.Linq;

namespace TrainPCIe.MatrixSearch.Controller {
    /// <summary>
    /// マトリックス
    /// </summary>
    internal class MatrixSearchCont : Framework.ContBase {
        /// <summary>
        /// マトリックスViewリスト
        /// </summary>
        private List<V_MATRIX> m_Matrices = new List<V_MATRIX>();

        public MatrixSearchCont(string key, Framework.ModelBase model)
            : base(key, model) {
        }

        /// <summary>
        /// Several controls may share one key, and every control with that key is redrawn together
        /// by the update calls.
        /// </summary>
        public void AssignMatrix(string key, View.MatrixControl control) {
            // A control already in the list is moved to the new key instead of being added a
            // second time.
            var vMatrix = m_Matrices.FirstOrDefault(i => i.Control == control);
            if(vMatrix != null)
                vMatrix.Key = key;
            else
                m_Matrices.Add(new V_MATRIX(key, control));

            UpdateMatrixFromParameter(control, getTableParam(key));
        }

        private Model.Param.MatrixTableParam getTableParam(string key) {
            var param = m_Model.GetParam(key) as Model.Param.MatrixTableParam;
            // A missing key and a parameter of another type both end here with an exception.
            if(param == null)
                throw new System.Exception(string.Format("{0} is not a MatrixTable parameter.", key));
            return param;
        }

        public void UpdateMatrix(string key) {
            if(Framework.Conts.GetMainView().InvokeRequired) {
                // Invoke blocks until the redraw has finished on the UI thread.
                Framework.Conts.GetMainView().Invoke(new UpdateMatrixMethod(_UpdateMatrix), key);
            } else {
                _UpdateMatrix(key);
            }
        }

        private void _UpdateMatrix(string key) {
            var targetMatrices = m_Matrices.Where(i => i.Key == key);
            foreach(var i in targetMatrices) {
                UpdateMatrixFromParameter(i.Control, getTableParam(key));
            }
        }

        public void UpdateMatrixCell(string key, int column, int row) {
            if(Framework.Conts.GetMainView().InvokeRequired) {
                Framework.Conts.GetMainView().Invoke(new UpdateMatrixCellMethod(_UpdateMatrixCell), key, column, row);
            } else {
                _UpdateMatrixCell(key, column, row);
            }
        }

        private void _UpdateMatrixCell(string key, int column, int row) {
            var targetMatrices = m_Matrices.Where(i => i.Key == key);
            foreach(var i in targetMatrices) {
                updateCell(i.Control, column, row, getTableParam(key));
            }
        }

        /// <summary>
        /// The layout is rebuilt from FS first, and the stored results are then applied over it.
        /// </summary>
        protected void UpdateMatrixFromParameter(View.MatrixControl control, Model.Param.MatrixTableParam param) {
            if(control != null) {
                updateMatixStructure(control, param.GetFS());
                updateAllCells(control, param);
            }
        }

        /// <summary>
        /// Header Structure of CMinus1, CPlus1の列挙
        /// </summary>
        public const string HEADER_LABEL_FORMAT = "{0}/{1}";
        /// <summary>
        /// Header values print with three decimals, e.g. 0.08333 shows as "0.083"; cell dB values
        /// use one, e.g. -3.52 shows as "-3.5".
        /// </summary>
        public const string HEADER_VALUE_FORMAT = "0.000";
        public const string CELL_DB_VALUE_FORMAT = "0.0";

        private void updateMatixStructure(View.MatrixControl control, int fs) {
            var calc = new MatrixCalc(fs);

            if(control != null) {
                control.ColumnCount = calc.Width;
                control.RowCount = calc.Height;

                // Row headers label the index over FS, e.g. row 3 with FS 24 reads "3/24", and
                // show the C-1 value; columns do the same with calc.FS and C+1.
                for(int i = 0; i < calc.Height; ++i) {
                    var header = new View.MatrixControl.HeaderInfo {
                        HeaderText = string.Format(HEADER_LABEL_FORMAT, i, fs),
                        ValueText = calc.GetCMinus1(i).ToString(HEADER_VALUE_FORMAT)
                    };
                    control.SetRowHeader(i, header);
                }
                for(int i = 0; i < calc.Width; ++i) {
                    var header = new View.MatrixControl.HeaderInfo {
                        HeaderText = string.Format(HEADER_LABEL_FORMAT, i, calc.FS),
                        ValueText = calc.GetCPlus1(i).ToString(HEADER_VALUE_FORMAT)
                    };
                    control.SetColumnHeader(i, header);
                }

                for(int y = 0; y < calc.Height; y++) {
                    for(int x = 0; x < calc.Width; x++) {
                        // Only cells that MatrixCalc reports as valid are created; other positions
                        // are left without a cell.
                        if(calc.IsValidCell(x, y)) {
                            var cell = new View.MatrixControl.CellInfo {
                                PS = calc.GetPS(x, y).ToString(CELL_DB_VALUE_FORMAT),
                                DE = calc.GetDE(x, y).ToString(CELL_DB_VALUE_FORMAT),
                                Boost = calc.GetBoost(x, y).ToString(CELL_DB_VALUE_FORMAT),
                            };
                            control.MakeCell(x, y, cell);
                        }
                    }
                }
            }
        }

        private void updateCell(View.MatrixControl control, int column, int row, Model.Param.MatrixTableParam param) {
            if(control != null) {
                updateCell(control, column, row, param.GetCellResult(column, row));
            }
        }

        private void updateCell(View.MatrixControl control, int column, int row, Model.MatrixTable.Cell cell) {
            // A cell with no result yet (null) leaves the control's cell untouched.
            if(cell != null) {
                var ui = new View.MatrixControl.CellResult {
                    State = convertBERState(cell.BERState),
                    EC = cell.ECText,
                    BER = cell.BERText,
                };
                control.SetCellResult(column, row, ui);
            }
        }

        private void updateAllCells(View.MatrixControl control, Model.Param.MatrixTableParam param) {
            // The loop bounds come from the parameter's own width and height, not from MatrixCalc.
            for(int y = 0; y < param.GetHeight(); ++y) {
                for(int x = 0; x < param.GetWidth(); ++x) {
                    updateCell(control, x, y, param.GetCellResult(x, y));
                }
            }
        }

        private static View.MatrixControl.CellState convertBERState(Model.BERState state) {
            // SyncLoss and ClockLoss both show as NG; any state not listed throws
            // ArgumentOutOfRangeException.
            switch(state) {
                case Model.BERState.NA:
                    return View.MatrixControl.CellState.NA;
                case Model.BERState.LinkFailed:
                    return View.MatrixControl.CellState.LinkFail;
                case Model.BERState.SyncLoss:
                case Model.BERState.ClockLoss:
                    return View.MatrixControl.CellState.NG;
                case Model.BERState.Success:
                    return View.MatrixControl.CellState.OK;
                default:
                    throw new System.ArgumentOutOfRangeException("state");
            }
        }

        /// <summary>
        /// マトリックスViewクラス
        /// </summary>
        private class V_MATRIX {
            public V_MATRIX(string key, View.MatrixControl control) {
                Key = key;
                Control = control;
            }
            /// <summary>
            /// Key is settable so AssignMatrix can move an existing control to another key.
            /// </summary>
            public string Key { get; set; }
            public View.MatrixControl Control { get; set; }
        }

        private delegate void UpdateMatrixMethod(string key);

        private delegate void UpdateMatrixCellMethod(string key, int column, int row);
    }
}

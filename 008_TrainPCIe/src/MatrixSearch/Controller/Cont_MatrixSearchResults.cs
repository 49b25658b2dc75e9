/*
 * Binds the matrix search result parameters to the search form's controls and keeps the selected
 * matrix cell in step between the table, the map, the two index text boxes and the model. The
 * constructor binds parameter keys to labels, combo boxes and the progress bar, picks which
 * measured matrix (a preset one or the user one) the table and map show, and hooks the events. A
 * click in either matrix control writes its column and row to the ZoomCPlus1Index and
 * ZoomCMinus1Index keys, which the constructor binds to textSelectedX and textSelectedY. A text
 * change there reselects that cell in both controls. Log and enable calls that arrive off the UI
 * thread are marshalled onto the main view's thread with Control.Invoke before any control is
 * touched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Framework;
using TrainPCIe.MatrixSearch.Model.Param;
using TrainPCIe.MatrixSearch.View;

namespace TrainPCIe.MatrixSearch.Controller {

    //
    // テスト結果データのコントローラ
    //
    internal class Cont_MatrixSearchResults : MatrixSearchCont {

        //
        // コンストラクタ
        //
        public Cont_MatrixSearchResults( string key ) : base( key, new Model.Model_MatrixSearchResults( key ) ) {

            // GUIを取得
            m_FormMatrixSearch = (View.Form_MatrixSearch) Conts.GetView( "Form_MatrixSearch" );

            // GUIとパラメータキーの関連付け
            AssignControlToParamKey( ParameterId.DisplayPpgStartingPreset, m_FormMatrixSearch.comboBoxDisplayPreset );
            AssignControlToParamKey( ParameterId.DisplayUser, m_FormMatrixSearch.comboBoxDisplayUser );
            AssignControlToParamKey( ParameterId.Progress, m_FormMatrixSearch.progressBarMeasuringProgress );
            AssignControlToParamKey( ParameterId.TimeElapsed, m_FormMatrixSearch.labelTimeElapsed );
            AssignControlToParamKey( ParameterId.TimeRemaining, m_FormMatrixSearch.labelTimeRemaining );
            AssignControlToParamKey( ParameterId.ZoomCPlus1Text, m_FormMatrixSearch.labelZoomCPlus1 );
            AssignControlToParamKey( ParameterId.ZoomCMinus1Text, m_FormMatrixSearch.labelZoomCMinus1 );
            AssignControlToParamKey( ParameterId.ZoomBER, m_FormMatrixSearch.labelZoomBER );
            AssignControlToParamKey( ParameterId.ZoomEC, m_FormMatrixSearch.labelZoomEC );
            AssignControlToParamKey( ParameterId.ZoomPS, m_FormMatrixSearch.labelZoomPS );
            AssignControlToParamKey( ParameterId.ZoomDE, m_FormMatrixSearch.labelZoomDE );
            AssignControlToParamKey( ParameterId.ZoomBoost, m_FormMatrixSearch.labelZoomBoost );

            // The checkbox gets two handlers: the first switches which display combo box is
            // visible, and the second rebinds the matrices to the matching result. WinForms runs
            // them in subscription order.
            m_FormMatrixSearch.checkBoxBypassLinkTraining.CheckedChanged += new EventHandler( checkBoxBypassLinkTraining_CheckedChanged );
            m_FormMatrixSearch.checkBoxBypassLinkTraining.CheckedChanged += new EventHandler( displayIndexChanged );
            m_FormMatrixSearch.comboBoxDisplayPreset.SelectedIndexChanged += new EventHandler( displayIndexChanged );

            // Run once here so that the combo box visibility and the bound matrix match the
            // checkbox's starting state before any event fires.
            setComboBoxDisplayVisible();
            assignMatrixTables();

            // The selected cell's column and row travel as these two keys. The text boxes bound
            // here hold them, and their TextChanged handlers push the values back to both matrix
            // controls.
            AssignControlToParamKey( ParameterId.ZoomCPlus1Index, m_FormMatrixSearch.textSelectedX );
            AssignControlToParamKey( ParameterId.ZoomCMinus1Index, m_FormMatrixSearch.textSelectedY );
            m_FormMatrixSearch.textSelectedX.TextChanged += new EventHandler( selectedCellChanged );
            m_FormMatrixSearch.textSelectedY.TextChanged += new EventHandler( selectedCellChanged );
            // Table and map share one handler, and the sender tells which control's selection is
            // read.
            m_FormMatrixSearch.matrixTable.CellSelected += new EventHandler( matrixCellSelected );
            m_FormMatrixSearch.matrixMap.CellSelected += new EventHandler( matrixCellSelected );
            m_FormMatrixSearch.buttonMoveUpZoomPos.Click += new EventHandler( buttonMoveUpZoomPos_Click );
            m_FormMatrixSearch.buttonMoveLeftZoomPos.Click += new EventHandler( buttonMoveLeftZoomPos_Click );
            m_FormMatrixSearch.buttonMoveRightZoomPos.Click += new EventHandler( buttonMoveRightZoomPos_Click );
            m_FormMatrixSearch.buttonMoveDownZoomPos.Click += new EventHandler( buttonMoveDownZoomPos_Click );
        }

        //
        // BypassLinkTrainingの選択状態が変わった時のイベントハンドラ
        //
        private void checkBoxBypassLinkTraining_CheckedChanged( object sender, EventArgs e ) {
            setComboBoxDisplayVisible();
        }

        //
        // 表示切り替え項目の変更時のイベントハンドラ
        //
        private void displayIndexChanged( object sender, EventArgs e ) {
            assignMatrixTables();
        }

        //
        // テーブルと結果パラメータの関連付けを行う
        //
        private void assignMatrixTables() {

            // With link training bypassed, the user matrix is shown. Otherwise the preset chosen
            // in comboBoxDisplayPreset picks MeasuredMatrix(idx); for example, index 3 binds
            // MeasuredMatrix(3) to both the table and the map.
            if ( m_FormMatrixSearch.checkBoxBypassLinkTraining.Checked ) {

                AssignMatrix( "MeasuredMatrix_User", m_FormMatrixSearch.matrixTable.Table );
                AssignMatrix( "MeasuredMatrix_User", m_FormMatrixSearch.matrixMap );

            } else {

                int idx = m_FormMatrixSearch.comboBoxDisplayPreset.SelectedIndex;
                // SelectedIndex is -1 when nothing is chosen, so this falls back to preset 0 and a
                // matrix is still bound.
                if ( idx < 0 ) {
                    idx = 0;
                }

                AssignMatrix( ParameterId.MeasuredMatrix( idx ), m_FormMatrixSearch.matrixTable.Table );
                AssignMatrix( ParameterId.MeasuredMatrix( idx ), m_FormMatrixSearch.matrixMap );

            }
        }

        //
        // BypassLinkTrainingの選択状態に応じて、表示先選択のプルダウンメニューを表示・非表示する
        //
        private void setComboBoxDisplayVisible() {
            // Exactly one of the two display combo boxes is shown: the user one when bypassing
            // link training, the preset one otherwise.
            if ( m_FormMatrixSearch.checkBoxBypassLinkTraining.Checked ) {
                m_FormMatrixSearch.comboBoxDisplayPreset.Hide();
                m_FormMatrixSearch.comboBoxDisplayUser.Show();
            } else {
                m_FormMatrixSearch.comboBoxDisplayPreset.Show();
                m_FormMatrixSearch.comboBoxDisplayUser.Hide();
            }
        }

        //
        // セル選択時のイベントハンドラ
        //
        private void matrixCellSelected( object sender, EventArgs e ) {
            sendSelectedCellToModel( sender as MatrixControl );
        }

        //
        // テーブルで選択しているセルをモデルへ送る
        //
        private void sendSelectedCellToModel( MatrixControl matrix ) {

            // The column becomes ZoomCPlus1Index and the row becomes ZoomCMinus1Index, the same
            // axis order selectedCellChanged uses when it calls SelectCell(x, y).
            int selectedX = matrix.SelectedColumn;
            int selectedY = matrix.SelectedRow;

            m_Model.GetParamNum( ParameterId.ZoomCPlus1Index ).SetValue( selectedX );
            m_Model.GetParamNum( ParameterId.ZoomCMinus1Index ).SetValue( selectedY );
        }

        //
        // 選択状態が変わった時のイベントハンドラ
        //
        private void selectedCellChanged( object sender, EventArgs e ) {

            // The indices are read back from the bound text boxes. The table selects by (x, y),
            // and the map gets an extra true argument, the same call form tryMoveSelection uses on
            // the table's inner control.
            int x = int.Parse( m_FormMatrixSearch.textSelectedX.Text );
            int y = int.Parse( m_FormMatrixSearch.textSelectedY.Text );

            m_FormMatrixSearch.matrixTable.SelectCell( x, y );
            m_FormMatrixSearch.matrixMap.SelectCell( x, y, true );
        }

        //
        // セル選択位置の移動
        //
        private void tryMoveSelection( int dx, int dy ) {

            // The step starts from the table's current selection. For example, column 3, row 2 and
            // the Up button (0, -1) try cell (3, 1). The model is updated only when SelectCell
            // returns true; otherwise nothing is sent.
            MatrixControl matrix = m_FormMatrixSearch.matrixTable.Table;
            int x = matrix.SelectedColumn + dx;
            int y = matrix.SelectedRow + dy;
            if ( matrix.SelectCell( x, y, true ) ) {
                sendSelectedCellToModel( matrix );
            }
        }

        //
        // 矢印ボタンによるセル選択位置の移動
        //
        private void buttonMoveUpZoomPos_Click( object sender, EventArgs e ) { tryMoveSelection( 0, -1 ); }
        /// <summary>
        /// Up and down change the row, and left and right change the column, one step each.
        /// </summary>
        private void buttonMoveLeftZoomPos_Click( object sender, EventArgs e ) { tryMoveSelection( -1, 0 ); }
        private void buttonMoveRightZoomPos_Click( object sender, EventArgs e ) { tryMoveSelection( 1, 0 ); }
        private void buttonMoveDownZoomPos_Click( object sender, EventArgs e ) { tryMoveSelection( 0, 1 ); }

        //
        // ログの消去
        //
        public void ClearLog() {

            // Control.Invoke runs _ClearLog on the main view's UI thread and blocks until it
            // returns. When the caller is already on that thread, the method is called directly.
            MethodInvoker invoker_ClearLog = new MethodInvoker( _ClearLog );

            Control owner_view = Conts.GetMainView();
            if ( owner_view.InvokeRequired ) {
                owner_view.Invoke( invoker_ClearLog );
            } else {
                invoker_ClearLog();
            }
        }

        //
        // ログの消去
        //
        private void _ClearLog() {
            m_FormMatrixSearch.textBoxOperationLogs.Clear();
        }

        //
        // ログの追加
        //
        public void AddLog( string message ) {

            // Same marshalling as ClearLog. The message is the single element of the argument
            // array, matching AddLogMethod's one string parameter.
            AddLogMethod invoker_AddLog = new AddLogMethod( _AddLog );
            Control owner_view = Conts.GetMainView();
            if ( owner_view.InvokeRequired ) {
                owner_view.Invoke( invoker_AddLog, new object[] { message } );
            } else {
                invoker_AddLog( message );
            }
        }

        //
        // ログの追加
        //
        private void _AddLog( string message ) {

            TextBox text_box = m_FormMatrixSearch.textBoxOperationLogs;
            // The line break goes in front of every message except the first, so the box never
            // starts with an empty line. For example, adding "A" then "B" gives "A\r\nB".
            if ( text_box.TextLength > 0 ) {
                text_box.AppendText( "\r\n" );
            }
            text_box.AppendText( message );
        }

        //
        // セル選択を可能にするか設定
        //
        public void EnableCellSelection( bool enabled ) {

            // Marshalled like AddLog, with the bool carried in the argument array.
            EnableCellSelectionMethod invoker_EnableCellSelection = new EnableCellSelectionMethod( _EnableCellSelection );
            Control owner_view = Conts.GetMainView();
            if ( owner_view.InvokeRequired ) {
                owner_view.Invoke( invoker_EnableCellSelection, new object[] { enabled } );
            } else {
                invoker_EnableCellSelection( enabled );
            }
        }

        //
        // セル選択を可能にするか設定
        //
        private void _EnableCellSelection( bool enabled ) {
            // Locks or unlocks both matrix controls, the four arrow buttons and the preset combo
            // box together. comboBoxDisplayUser and the bypass checkbox are left as they are.
            m_FormMatrixSearch.matrixTable.Enabled = enabled;
            m_FormMatrixSearch.matrixMap.Enabled = enabled;
            m_FormMatrixSearch.buttonMoveLeftZoomPos.Enabled = enabled;
            m_FormMatrixSearch.buttonMoveRightZoomPos.Enabled = enabled;
            m_FormMatrixSearch.buttonMoveUpZoomPos.Enabled = enabled;
            m_FormMatrixSearch.buttonMoveDownZoomPos.Enabled = enabled;
            m_FormMatrixSearch.comboBoxDisplayPreset.Enabled = enabled;
        }

        //
        // レポート作成用：テーブルから画像ファイルを作る
        //
        public Image MakeMatrixImage( MatrixTableParam result_param ) {

            // The parameter is drawn into a separate MatrixTableControl sized like the on-screen
            // table rather than into the visible table. The using block disposes that control
            // after MakeImage returns.
            MatrixTableControl table = m_FormMatrixSearch.matrixTable.Table;
            using ( MatrixTableControl create_table = new MatrixTableControl() { HeaderWidth = table.HeaderWidth, UnitWidth = table.UnitWidth, UnitHeight = table.UnitHeight } ) {

                UpdateMatrixFromParameter( create_table, result_param );
                return create_table.MakeImage( false );
            }
        }

        //
        // 各種GUI部品
        //
        private Form_MatrixSearch m_FormMatrixSearch;

        //
        // デリゲート関数宣言
        //
        private delegate void AddLogMethod( string message );
        /// <summary>
        /// Typed delegates for Control.Invoke calls that pass one argument; the parameterless call
        /// uses MethodInvoker.
        /// </summary>
        private delegate void EnableCellSelectionMethod( bool enabled );
    }
}

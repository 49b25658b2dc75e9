/*
 * Idle state of the matrix search measurement: it decides whether and how a new run may start, and
 * it handles a stop request. Start resets link training, asks how to treat the previous result,
 * writes the choice to MeasStartMode, and moves to the Baking state with a waiting timer. Stop
 * ends a measurement only when Running is not "0". Unlink and timer events do nothing here.
 */
using System.Windows.Forms;
using Framework;
using TrainPCIe.MatrixSearch.Model;
using TrainPCIe.MatrixSearch.Model.Param;

namespace TrainPCIe.MatrixSearch.Measure {

    //
    // 計測待ちステート
    //
    internal class StateIdle : StateBase {

        /// <summary>
        /// Outcome of the start confirmation. Cancel keeps the state Idle, and the other two decide
        /// whether MeasStartMode becomes "0" or "1".
        /// </summary>
        private enum StartJudge {
            Cancel,
            StartNewMeasurement,
            ContinueLastMeasurement,
        }

        //
        // コンストラクタ
        //
        public StateIdle() : base( Meas.State.Idle ) { }

        //
        // 計測開始
        //
        public override void Start() {

            // リンクトレーニング状態のリセット
            PerformUnlink();

            // PerformUnlink has already run even if the user cancels here. On cancel, measurement
            // is enabled again and the state does not change.
            if ( !confirmStart() ) {
                Framework.Meas.SetMeasEnable( GetMeasType(), true );
                return;
            }

            Framework.Meas.SetCurrentState( Framework.Meas.State.Baking );
            Framework.Meas.StartWaitingTimer( 1 );
        }

        //
        // 開始要求への確認前処理
        //
        private bool confirmStart() {

            StartJudge judge;
            // Under remote control no dialog is shown and a new measurement always starts, so
            // judge can never be Cancel on this path.
            if ( Framework.ScpiPackBase.IsRemote() ) {
                judge = StartJudge.StartNewMeasurement;
            } else {
                string lastResult = Models.GetParamEnum( ModelId.MatrixSearchResults, ParameterId.LastMeasureState ).ToString();
                judge = StartJudge.StartNewMeasurement;
                // A LastMeasureState of "1" only asks whether to clear the previous result. A
                // value of "2" offers to continue from where the run stopped. Any other value
                // starts a new measurement without asking.
                switch ( lastResult ) {
                    case "1" :
                        judge = confirmClearResult();
                        break;
                    case "2" :
                        judge = confirmContinueFromLastPosition();
                        break;
                    default :
                        break;
                }

                if ( judge == StartJudge.Cancel ) {
                    return false;
                }
            }

            // A new measurement writes "0", and continuing writes "1".
            string param = ( judge == StartJudge.StartNewMeasurement ) ? "0" : "1";
            Models.GetParamEnum( ModelId.MatrixSearchResults, ParameterId.MeasStartMode ).SetText( param );

            return true;
        }

        //
        // キャンセル判定
        //
        private static bool isPositiveAnswer( DialogResult result ) {
            // Only Cancel and No count as refusal; OK, Yes and any other result count as consent.
            switch ( result ) {
                case DialogResult.Cancel :
                case DialogResult.No :
                    return false;
                default :
                    return true;
            }
        }
        //
        // 結果消去判定
        //
        private StartJudge confirmClearResult() {

            DialogResult result = Framework.Conts.ShowMessageBox( "Clear the previous result?", "Matrix Scan", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null );
            if ( !isPositiveAnswer( result ) ) {
                return StartJudge.Cancel;
            }

            return StartJudge.StartNewMeasurement;
        }

        //
        // 停止位置からの継続判定
        //
        private StartJudge confirmContinueFromLastPosition() {

            string msg;
            MessageBoxButtons bbTriple;

            // The FS values are compared as text. If the FS of the stopped run differs from the
            // current user FS, continuing is not offered, and only OK (start over) or Cancel
            // remain.
            if ( Models.GetParam( ModelId.MatrixSearchResults, ParameterId.MeasuringFS ).ToString() != Models.GetParam( ModelId.MatrixSearchParameters, ParameterId.UserFS ).ToString() ) {
                msg = "FS has been changed since last measurement.\nClear the prevous result and start over?";
                bbTriple = MessageBoxButtons.OKCancel;
            } else {
                msg = "Continue last measurement?\n\nChoose \"Yes\" to continue last measurement,\n\"No\" to clear the previous result and start over,\n\"Cancel\" to cancel.";
                bbTriple = MessageBoxButtons.YesNoCancel;
            }

            DialogResult result = Framework.Conts.ShowMessageBox( msg, "Matrix Scan", bbTriple, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null );
            // With Yes/No/Cancel, Yes continues and No starts over. Any other result, including
            // closing the dialog, cancels.
            if ( bbTriple == MessageBoxButtons.YesNoCancel ) {
                switch ( result ) {
                    case DialogResult.Yes : return StartJudge.ContinueLastMeasurement;
                    case DialogResult.No : return StartJudge.StartNewMeasurement;
                    default : return StartJudge.Cancel;
                }
            } else {
                if ( !isPositiveAnswer( result ) ) {
                    return StartJudge.Cancel;
                }
                return StartJudge.StartNewMeasurement;
            }
        }

        //
        // 計測停止
        //
        public override void Stop() {

            // Stop only acts while Running is not "0", so a stop request when nothing is running
            // changes nothing.
            if ( Models.GetParam( ModelId.MatrixSearchResults, ParameterId.Running ).ToString() != "0" ) {
                StopMeas();
            }
        }

        /// <summary>
        /// In Idle, the unlink, timer and custom events are accepted and ignored.
        /// </summary>
        public override void Unlink() { }
        public override void WaitingTimer() { }
        public override void SettlingTimer() { }
        public override void GaitingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }
        public override void CustomEvent() { }
    }
}

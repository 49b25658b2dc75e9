/*
 * Shared helpers for the matrix search measurement states. They back up and restore instrument and
 * model settings around a measurement, reset link training, lock the parameter UI and clear
 * results. BackupSettings copies model values and the preset-4 cursor values into the results
 * model's Backup keys before overriding the settings. RestoreSettings writes those keys back, and
 * StopMeas calls it first when a measurement ends. Parameter values move as text, such as "0" and
 * "1" flags.
 */
using Framework;
using Framework.Param;
using TrainPCIe.MatrixSearch.Controller;
using TrainPCIe.MatrixSearch.Model;
using TrainPCIe.MatrixSearch.Model.Param;

namespace TrainPCIe.MatrixSearch.Measure {

    //
    // 計測時ステートの基底クラス
    //
    internal abstract class StateBase : Framework.StateBase {

        //
        // コンストラクタ
        //
        public StateBase( Framework.Meas.State state ) : base( state, "Meas_MatrixSearch" ) { }

        //
        // 測定終了処理
        //
        protected virtual void StopMeas() {

            // Settings are restored before anything else. Only afterwards are the controls
            // unlocked, Running set to "0", the timers stopped and the state returned to Idle,
            // ahead of the base abort.
            RestoreSettings();

            EnableSettings( true );
            EnableCellSelection( true );

            Models.GetParamEnum( ModelId.MatrixSearchResults, ParameterId.Running ).SetText( "0" );
            Meas.StopTimers();
            Meas.SetCurrentState( Meas.State.Idle );

            base.Abort();
        }

        //
        // バックアップとして測定設定を退避する
        //
        protected void BackupSettings() {

            ParamBase temp;
            // Each value is copied as text into its Backup key in the results model, so that
            // RestoreSettings can write it back later.
            temp = Models.GetParam( ModelId.TrainPCIe, "LoopbackPresetEnable" );
            Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupLoopbackPresetEnable ).SetText( temp.ToString() );
            temp = Models.GetParam( ModelId.TrainPCIe, "LoopbackPreset" );
            Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupLoopbackPreset ).SetText( temp.ToString() );
            temp = Models.GetParam( ModelId.TrainPCIePPGCursorOutput, "SetupMethod" );
            Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupSetupMethod ).SetText( temp.ToString() );
            temp = Models.GetParam( ModelId.TrainPCIe, "LinkNumber" );
            Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupLinkNumber ).SetText( temp.ToString() );
            temp = Models.GetParam( ModelId.TrainPCIe, "LaneNumber" );
            Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupLaneNumber ).SetText( temp.ToString() );

            // Loopback Presetの有効化
            Models.GetParamEnum( ModelId.TrainPCIe, "LoopbackPresetEnable" ).SetText( "1" );
            // Cursor Setup Methodの変更
            Models.GetParamEnum( ModelId.TrainPCIePPGCursorOutput, "SetupMethod" ).SetText( "2" );

            // Loopback PresetにCUSTOMを設定する。
            Send( ":SOURce:EMPHasis:PRESet 4", Framework.Param.ParamBase.ModType.SOURCE_PPG_MODULE_1, 30000 );
            // CUSTOM時の現値を退避する
            string backup;
            // The cursor values are read while preset 4 is selected, and the preset is then set
            // back to 0. The stored pair therefore belongs to preset 4.
            backup = Query( ":SOURce:EMPHasis:POST:CURSor1?", Framework.Param.ParamBase.ModType.SOURCE_PPG_MODULE_1, 30000 );
            Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupPostCursor1 ).SetText( backup );
            backup = Query( ":SOURce:EMPHasis:PRE:CURSor1?", Framework.Param.ParamBase.ModType.SOURCE_PPG_MODULE_1, 30000 );
            Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupPreCursor1 ).SetText( backup );
            Send( ":SOURce:EMPHasis:PRESet 0", Framework.Param.ParamBase.ModType.SOURCE_PPG_MODULE_1, 30000 );
        }
        
        //
        // バックアップから測定設定を復元する
        //
        protected void RestoreSettings() {

            // Loopback Presetを有効にして、PPG Cursor Setupを変更
            Models.GetParamEnum( ModelId.TrainPCIe, "LoopbackPresetEnable" ).SetText( "1" );
            Models.GetParamEnum( ModelId.TrainPCIePPGCursorOutput, "SetupMethod" ).SetText( "2" );

            // 退避しておいたCUSTOM情報を復帰させる
            Send( ":SOURce:EMPHasis:PRESet 4", Framework.Param.ParamBase.ModType.SOURCE_PPG_MODULE_1, 30000 );
            // This mirrors BackupSettings: the stored cursor values are written while preset 4 is
            // selected, then preset 0 is selected again.
            string backup;
            backup = Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupPostCursor1 ).ToString();
            Send( ":SOURce:EMPHasis:POST:CURSor1 " + backup, Framework.Param.ParamBase.ModType.SOURCE_PPG_MODULE_1, 30000 );
            backup = Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupPreCursor1 ).ToString();
            Send( ":SOURce:EMPHasis:PRE:CURSor1 " + backup, Framework.Param.ParamBase.ModType.SOURCE_PPG_MODULE_1, 30000 );
            Send( ":SOURce:EMPHasis:PRESet 0", Framework.Param.ParamBase.ModType.SOURCE_PPG_MODULE_1, 30000 );

            // The model values are put back only after the instrument writes above, which ran with
            // LoopbackPresetEnable and SetupMethod forced to "1" and "2".
            backup = Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupLoopbackPresetEnable ).ToString();
            Models.GetParam( ModelId.TrainPCIe, "LoopbackPresetEnable" ).SetText( backup );
            backup = Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupLoopbackPreset ).ToString();
            Models.GetParam( ModelId.TrainPCIe, "LoopbackPreset" ).SetText( backup );
            backup = Models.GetParam( ModelId.MatrixSearchResults, ParameterId.BackupSetupMethod ).ToString();
            Models.GetParam( ModelId.TrainPCIePPGCursorOutput, "SetupMethod" ).SetText( backup );

            Send( ":SENS:MEAS:EAL:UNIT TIME;:SENSe:MEASure:EALarm:MODE SINGle;:SENSe:MEASure:EALarm:PERiod 0,0,0,1", Framework.Param.ParamBase.ModType.SOURCE_PPG_MODULE_13, 30000 );
        }

        //
        // リンクトレーニングをバイパスしない時にリンクのトレーニング状態をリセットする
        //
        protected void PerformUnlink() {

            // Nothing is reset when link training is bypassed ("1") or when the link is not
            // currently On. Otherwise the training sequence is stopped, its result cleared and the
            // link marked Off.
            string bypropm = Models.GetParamEnum( ModelId.MatrixSearchParameters, "BypassLinkTraining" ).ToString();
            if ( bypropm == "1" ) {
                return;
            }

            Meas.LState curState = Meas.GetLinkState();
            if ( curState != Meas.LState.On ) {
                return;
            }

            Models.GetParamEnum( "TrainPCIeConfig", "SequenceStart" ).SetText( "0" );
            ClearLinkTrainingResult();
            Meas.SetLinkState( Meas.LState.Off );
        }

        //
        // リンクトレーニング結果の消去
        //
        protected void ClearLinkTrainingResult() {
            ( (TrainPCIe.Controller.Cont_TrainPCIe) Framework.Conts.GetCont( ModelId.TrainPCIe ) ).ClearResult();
        }

        //
        // 設定可否の設定
        //
        public static void EnableSettings( bool enabled ) {

            // Loopback options and the starting-preset switches unlock only when enabled is true
            // and bypass is "0". For example, enabled true with bypass "1" unlocks the times,
            // direction, full scan and FS/LF settings but keeps those others locked.
            string bypass = Models.GetParamEnum( ModelId.MatrixSearchParameters, "BypassLinkTraining" ).ToString();
            enableParameter( ParameterId.BerMeasureTime, enabled );
            enableParameter( ParameterId.RelaxTime, enabled );
            enableParameter( ParameterId.LoopbackThrough, enabled && bypass == "0" );
            enableParameter( ParameterId.LoopbackMethodGen5, enabled && bypass == "0" );
            enableParameter( "BypassLinkTraining", enabled );
            enableParameter( ParameterId.SearchDirection, enabled );
            enableParameter( ParameterId.FullScan, enabled );

            // Eleven starting presets, indices 0 to 10, the same count ClearResult walks.
            for ( int idx = 0; idx < 11; idx++ ) {
                enableParameter( ParameterId.PpgStartingPresetEnabled( idx ), enabled && bypass == "0" );
            }

            enableParameter( ParameterId.UserFS, enabled );
            enableParameter( ParameterId.UserLF, enabled );
        }

        //
        // 単一パラメータの設定可否を設定
        //
        private static void enableParameter( string name, bool enabled ) {
            Models.GetParam( ModelId.MatrixSearchParameters, name ).SetEnable( enabled );
        }

        //
        // 結果テーブルの座標の選択を可能にするか設定
        //
        protected void EnableCellSelection( bool enabled ) {
            ( (Cont_MatrixSearchResults) Framework.Conts.GetCont( ModelId.MatrixSearchResults ) ).EnableCellSelection( enabled );
        }

        //
        // 結果のクリア
        //
        protected void ClearResult( bool all_presets ) {
            
            // When all_presets is true, every preset matrix is cleared; when it is false, only
            // presets enabled as starting presets are cleared. The user matrix is cleared in both
            // cases.
            for ( int index = 0; index < 11; index++ ) {
                if ( all_presets || StateUtil.IsStartingPresetEnabled( index ) ) {
                    StateUtil.MatrixModel.GetMatrixPresetParam( index ).ClearResult();
                }
            }

            StateUtil.MatrixModel.GetMatrixUserParam().ClearResult();
        }
    }
}

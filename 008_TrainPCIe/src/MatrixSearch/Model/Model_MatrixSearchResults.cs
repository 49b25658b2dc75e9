/*
 * Builds the parameter set behind the matrix search results screen. It holds eleven preset result
 * tables plus a user table, zoom selectors and their readouts, progress and timing fields, and
 * saved measurement state. Derived values are kept current through dependent-change callbacks. A
 * MeasuringFS change updates every table's FS, the zoom index ranges and the index header texts. A
 * change of zoom index, displayed preset or displayed table recomputes the zoom readouts from the
 * current zoom position. The callbacks read other values through Models by
 * ModelId.MatrixSearchResults, so they rely on this model being reachable under that id.
 */
using System;
using Framework;
using Framework.Param;
using TrainPCIe.MatrixSearch.Model.Param;

namespace TrainPCIe.MatrixSearch.Model
{
    /**
     * @brief MatrixSearchResult画面で使用するモデル.
     */
    class Model_MatrixSearchResults : ModelBase
    {
        /// <summary>
        /// Number of PPG presets. Preset tables, display items and the per-preset string entries
        /// are all created for indices 0 through 10.
        /// </summary>
        public const int PpgPresetCount = 11;

        /**
         * @brief コンストラクタ.
         * @param key モデルを互いに区別するためのキー.同じ画面を複数開いた場合に使用する.
         */
        public Model_MatrixSearchResults(string key) : base(false, SyncType.CYLATRO, key)
        {
            for (int i = 0; i < PpgPresetCount; ++i)
            { 
                // Each preset table is keyed by ParameterId.MeasuredMatrix(i), which is the same
                // key GetMatrixPresetParam looks up, and takes P0 to P10 as its report header.
                MatrixTableParam ppg_result = new MatrixTableParam(ParameterId.MeasuredMatrix(i), string.Format("P{0}", i));
                // Reacts only to a MeasuringFS change from this model, parsing the new text as the
                // FS and pushing it into the table. Returning false tells the caller the change
                // did not concern this parameter. int.Parse throws if the text is not an integer.
                ppg_result.SetDependentParamChanged((pb, model_name, param_name, new_text) =>
                    {
                        if ((model_name == ModelId.MatrixSearchResults) && (param_name == ParameterId.MeasuringFS))
                        {
                            int new_fs = int.Parse(new_text);
                            (pb as MatrixTableParam).SetFS(new_fs);
                            return true;
                        }
                        return false;
                    });
                Add(ppg_result);
            }

            // The user table follows the preset tables with the same FS callback but a fixed key,
            // matching the lookup in GetMatrixUserParam.
            MatrixTableParam user_result = new MatrixTableParam("MeasuredMatrix_User", "User");
            user_result.SetDependentParamChanged((pb, model_name, param_name, new_text) =>
            {
                if ((model_name == ModelId.MatrixSearchResults) && (param_name == ParameterId.MeasuringFS))
                {
                    int new_fs = int.Parse(new_text);
                    (pb as MatrixTableParam).SetFS(new_fs);
                    return true;
                }
                return false;
            });
            Add(user_result);

            // Selects which preset table the zoom view shows, with item i named Preset i and
            // texted Pi. updateZoomText and GetMatrixCurrentDisplayParam both parse this
            // parameter's text as an integer preset number.
            ParamEnum disp_ppg_num = new ParamEnum(ParameterId.DisplayPpgStartingPreset, 0);
            for (int i = 0; i < PpgPresetCount; ++i)
            {
                string item_name = string.Format("Preset {0}", i);
                string item_text = string.Format("P{0}", i);
                disp_ppg_num.AddItem(item_name, item_text);
            }
            Add(disp_ppg_num);

            // Holds a single User item and is disabled, so it cannot be changed from the screen.
            ParamEnum disp_user_num = new ParamEnum(ParameterId.DisplayUser, 0);
            disp_user_num.AddItem("User");
            disp_user_num.SetEnable(false);
            Add(disp_user_num);

            // Zoom x index. Its range starts at the FS 64 maximum and is narrowed to the current
            // FS by the callback whenever MeasuringFS changes.
            ParamLong zoom_c_plus1 = new ParamLong(ParameterId.ZoomCPlus1Index, 0, CPlus1Max, 0);
            zoom_c_plus1.SetDependentParamChanged(modifyRangeDependingOnFS(fs => CalcCPlus1Max(fs)));
            Add(zoom_c_plus1);

            ParamLong zoom_c_minus1 = new ParamLong(ParameterId.ZoomCMinus1Index, 0, CMinus1Max, 0);
            zoom_c_minus1.SetDependentParamChanged(modifyRangeDependingOnFS(fs => CalcCMinus1Max(fs)));
            Add(zoom_c_minus1);

            // Initial header text, shown until an index or FS change arrives, in the same index/FS
            // form the callbacks produce. It matches index 0 and the MeasuringFS default of 24.
            string dummy = string.Format("{0}/{1}", 0, 24);
            ParamString zoom_c_plus1_text = new ParamString(ParameterId.ZoomCPlus1Text, dummy);
            // Rewritten when either the x index or MeasuringFS changes. For example, index 5 with
            // FS 32 gives 5/32. The c-1 header below works the same way with its own index.
            zoom_c_plus1_text.SetDependentParamChanged(updateIndexText(ParameterId.ZoomCPlus1Index, (index, fs) => string.Format("{0}/{1}", index, fs)));
            Add(zoom_c_plus1_text);
            ParamString zoom_c_minus1_text = new ParamString(ParameterId.ZoomCMinus1Text, dummy);
            zoom_c_minus1_text.SetDependentParamChanged(updateIndexText(ParameterId.ZoomCMinus1Index, (index, fs) => string.Format("{0}/{1}", index, fs)));
            Add(zoom_c_minus1_text);

            // Zoom readouts fall back to ------ when there is no stored cell, or when the zoom
            // position is not a valid cell for the table's FS.
            ParamString zoom_ber = new ParamString(ParameterId.ZoomBER, "------");
            zoom_ber.SetDependentParamChanged(updateZoomText((matrix, x, y) =>
                {
                    // Reads the BER text stored at the zoom position. A null cell yields the
                    // placeholder instead.
                    MatrixTable.Cell cell = matrix.GetCellResult(x, y);
                    if (cell != null)
                    {
                        return cell.BERText;
                    }
                    return "------";
                }));
            Add(zoom_ber);
            ParamString zoom_ec = new ParamString(ParameterId.ZoomEC, "------");
            zoom_ec.SetDependentParamChanged(updateZoomText((matrix, x, y) =>
            {
                // Same lookup as the BER readout, but reads the error-count text.
                MatrixTable.Cell cell = matrix.GetCellResult(x, y);
                if (cell != null)
                {
                    return cell.ECText;
                }
                return "------";
            }));
            Add(zoom_ec);
            ParamString zoom_ps = new ParamString(ParameterId.ZoomPS, "------");
            zoom_ps.SetDependentParamChanged(updateZoomText((matrix, x, y) =>
            {
                // PS, DE and Boost are computed by MatrixCalc from the table's FS and the zoom
                // position, not from stored cell results. They therefore appear even for
                // unmeasured cells, formatted to one decimal place.
                MatrixCalc calc = new MatrixCalc(matrix.GetFS());
                if (calc.IsValidCell(x, y) == false)
                {
                    return "------";
                }
                return calc.GetPS(x, y).ToString("0.0");
            }));
            Add(zoom_ps);
            ParamString zoom_de = new ParamString(ParameterId.ZoomDE, "------");
            zoom_de.SetDependentParamChanged(updateZoomText((matrix, x, y) =>
            {
                MatrixCalc calc = new MatrixCalc(matrix.GetFS());
                if (calc.IsValidCell(x, y) == false)
                {
                    return "------";
                }
                return calc.GetDE(x, y).ToString("0.0");
            }));
            Add(zoom_de);
            ParamString zoom_boost = new ParamString(ParameterId.ZoomBoost, "------");
            zoom_boost.SetDependentParamChanged(updateZoomText((matrix, x, y) =>
            {
                MatrixCalc calc = new MatrixCalc(matrix.GetFS());
                if (calc.IsValidCell(x, y) == false)
                {
                    return "------";
                }
                return calc.GetBoost(x, y).ToString("0.0");
            }));
            Add(zoom_boost);

            // Elapsed and remaining time and progress have no dependency callbacks. Progress is a
            // percentage bounded 0 to 100.
            ParamString time_elapsed = new ParamString(ParameterId.TimeElapsed, "--");
            Add(time_elapsed);
            ParamString time_remaining = new ParamString(ParameterId.TimeRemaining, "--");
            Add(time_remaining);

            ParamNum progress = new ParamNum(ParameterId.Progress, 0.0, 100.0, 0);
            Add(progress);

            // FS of the current measurement, ranging 24 to 64 with a default of 24. Its changes
            // drive the table, range and header callbacks above. It skips initialize and decode,
            // so it keeps its value through those passes.
            ParamLong measuring_fs = new ParamLong(ParameterId.MeasuringFS, 24, 64, 24);
            measuring_fs.SetIgnoreDecode(true);
            measuring_fs.SetIgnoreInitialize(true);
            Add(measuring_fs);

            // First preset of the measurement, limited to a valid preset index from 0 to 10.
            ParamLong measuring_ppg_start = new ParamLong(ParameterId.MeasuringPpgStartingPreset, 0, Model_MatrixSearchResults.PpgPresetCount - 1, 0);
            measuring_ppg_start.SetIgnoreDecode(true);
            measuring_ppg_start.SetIgnoreInitialize(true);
            Add(measuring_ppg_start);

            // Measuring indices use the FS 64 maxima, the widest range, rather than following the
            // current FS like the zoom indices do.
            ParamLong measuring_cminus1 = new ParamLong(ParameterId.MeasuringCMinus1Index, 0, CMinus1Max, 0);
            measuring_cminus1.SetIgnoreDecode(true);
            measuring_cminus1.SetIgnoreInitialize(true);
            Add(measuring_cminus1);
            ParamLong measuring_cplus1 = new ParamLong(ParameterId.MeasuringCPlus1Index, 0, CPlus1Max, 0);
            measuring_cplus1.SetIgnoreDecode(true);
            measuring_cplus1.SetIgnoreInitialize(true);
            Add(measuring_cplus1);

            // Running has three states. Unlike most neighbouring state fields, it still takes part
            // in initialize and decode.
            ParamEnum running = new ParamEnum(ParameterId.Running, 0);
            running.AddItem("Stop");
            running.AddItem("Start");
            running.AddItem("Waiting");
            Add(running);
            // LastMeasureState skips decode only, so it still goes through initialization.
            ParamEnum laststate = new ParamEnum(ParameterId.LastMeasureState, 0);
            laststate.SetIgnoreDecode(true);
            laststate.AddItem("None");
            laststate.AddItem("Completed");
            laststate.AddItem("Stopped");
            Add(laststate);
            ParamEnum meas_start_mode = new ParamEnum(ParameterId.MeasStartMode, 0);
            meas_start_mode.SetIgnoreInitialize(true);
            meas_start_mode.SetIgnoreDecode(true);
            meas_start_mode.AddItem("Reset");
            meas_start_mode.AddItem("Continue");
            Add(meas_start_mode);

            // Saved selection and measurement start cell are bounded like the zoom indices: x by
            // the c+1 maximum and y by the c-1 maximum, both at FS 64.
            ParamLong saved_sel_x = new ParamLong(ParameterId.SavedSelectedX, 0, CPlus1Max, 0);
            saved_sel_x.SetIgnoreInitialize(true);
            saved_sel_x.SetIgnoreDecode(true);
            Add(saved_sel_x);
            ParamLong saved_sel_y = new ParamLong(ParameterId.SavedSelectedY, 0, CMinus1Max, 0);
            saved_sel_y.SetIgnoreInitialize(true);
            saved_sel_y.SetIgnoreDecode(true);
            Add(saved_sel_y);
            ParamLong measuring_x = new ParamLong(ParameterId.MeasStartCellX, 0, CPlus1Max, 0);
            measuring_x.SetIgnoreInitialize(true);
            measuring_x.SetIgnoreDecode(true);
            Add(measuring_x);
            ParamLong measuring_y = new ParamLong(ParameterId.MeasStartCellY, 0, CMinus1Max, 0);
            measuring_y.SetIgnoreInitialize(true);
            measuring_y.SetIgnoreDecode(true);
            Add(measuring_y);
            // Times, counts and remaining durations accept any non-negative long value.
            ParamLong meas_start_time = new ParamLong(ParameterId.MeasureStartTime, 0, Int64.MaxValue, 0);
            meas_start_time.SetIgnoreInitialize(true);
            meas_start_time.SetIgnoreDecode(true);
            Add(meas_start_time);
            ParamLong meas_end_time = new ParamLong(ParameterId.MeasureEndTime, 0, Int64.MaxValue, 0);
            meas_end_time.SetIgnoreInitialize(true);
            meas_end_time.SetIgnoreDecode(true);
            Add(meas_end_time);
            ParamLong cells_measured = new ParamLong(ParameterId.CellsMeasured, 0, Int64.MaxValue, 0);
            cells_measured.SetIgnoreInitialize(true);
            cells_measured.SetIgnoreDecode(true);
            Add(cells_measured);
            ParamLong relax_time_remain = new ParamLong(ParameterId.RelaxTimeRemain, 0, Int64.MaxValue, 0);
            relax_time_remain.SetIgnoreInitialize(true);
            relax_time_remain.SetIgnoreDecode(true);
            Add(relax_time_remain);
            ParamLong ber_time_remain = new ParamLong(ParameterId.BerMeasTimeRemain, 0, Int64.MaxValue, 0);
            ber_time_remain.SetIgnoreInitialize(true);
            ber_time_remain.SetIgnoreDecode(true);
            Add(ber_time_remain);
            // Scan phase of the current cell: Idle, Relax or BER, in item order 0 to 2.
            ParamEnum cell_scan_state = new ParamEnum(ParameterId.CellScanState, 0);
            cell_scan_state.SetIgnoreInitialize(true);
            cell_scan_state.SetIgnoreDecode(true);
            cell_scan_state.AddItem("Idle");
            cell_scan_state.AddItem("Relax");
            cell_scan_state.AddItem("BER");
            Add(cell_scan_state);

            // measure()の開始時に、使用したPPGプリセットを控えておく配列
            for (int i = 0; i < Model_MatrixSearchResults.PpgPresetCount; ++i)
            {
                // One entry per preset plus a user entry, all defaulting to --. The two groups
                // that follow use the same layout.
                ParamString param = new ParamString(ParameterId.UsePreset(i), "--");
                Add(param);
            }
            ParamString use_preset_user = new ParamString("UsePreset_User", "--");
            Add(use_preset_user);

            // BestPPG/PPG_FinalTableの表示用
            for (int i = 0; i < Model_MatrixSearchResults.PpgPresetCount; ++i)
            {
                ParamString param = new ParamString(ParameterId.PpgFinalPreset(i), "--");
                Add(param);
            }
            ParamString ppg_final_preset_user = new ParamString("PpgFinalPreset_User", "--");
            Add(ppg_final_preset_user);
            // c0±カーソルの値を保持しておく
            for (int i = 0; i < Model_MatrixSearchResults.PpgPresetCount; ++i)
            {
                ParamString param = new ParamString(ParameterId.PpgFinalCursor(i), "--");
                Add(param);
            }
            ParamString ppg_final_cursor_user = new ParamString("PpgFinalCursor_User", "--");
            Add(ppg_final_cursor_user);

            // Backup values default to empty and skip initialize and decode, so they persist
            // across the model's reset and decode passes.
            ParamString backup_pre_cursor1 = new ParamString(ParameterId.BackupPostCursor1, "");
            backup_pre_cursor1.SetIgnoreInitialize(true);
            backup_pre_cursor1.SetIgnoreDecode(true);
            Add(backup_pre_cursor1);
            ParamString backup_post_cursor1 = new ParamString(ParameterId.BackupPreCursor1, "");
            backup_post_cursor1.SetIgnoreInitialize(true);
            backup_post_cursor1.SetIgnoreDecode(true);
            Add(backup_post_cursor1);
            ParamString backup_loopback_preset_enable = new ParamString(ParameterId.BackupLoopbackPresetEnable, "");
            backup_loopback_preset_enable.SetIgnoreInitialize(true);
            backup_loopback_preset_enable.SetIgnoreDecode(true);
            Add(backup_loopback_preset_enable);
            ParamString backup_loopback_preset = new ParamString(ParameterId.BackupLoopbackPreset, "");
            backup_loopback_preset.SetIgnoreInitialize(true);
            backup_loopback_preset.SetIgnoreDecode(true);
            Add(backup_loopback_preset);
            ParamString backup_setup_method = new ParamString(ParameterId.BackupSetupMethod, "");
            backup_setup_method.SetIgnoreInitialize(true);
            backup_setup_method.SetIgnoreDecode(true);
            Add(backup_setup_method);

            // 学習結果に使用するLink#、LANE#を保持しておく
            // Scan/BackupScanからの結果データとOtherのパラメータが常に来るとは限らないので、
            // 初期化値を持たせておく。
            ParamString backup_link_number = new ParamString(ParameterId.BackupLinkNumber, "1");
            Add(backup_link_number);
            // Unlike the other backups, the link and lane numbers take part in initialize and
            // decode.
            ParamString backup_lane_number = new ParamString(ParameterId.BackupLaneNumber, "0");
            Add(backup_lane_number);
        }

        /// <summary>
        /// Builds a callback that, on a MeasuringFS change, sets the parameter's maximum to
        /// getMax(fs) and clamps the value down to it. For example, a value of 40 with a new
        /// maximum of 23 becomes 23. The value is never raised. pb is cast to ParamLong, the type
        /// of the zoom index parameters this callback is attached to.
        /// </summary>
        private ParamBase.DependentParamChanged modifyRangeDependingOnFS(Func<int, int> getMax)
        {
            return ((ParamBase pb, string model_name, string param_name, string new_text) =>
            {
                if ((model_name == ModelId.MatrixSearchResults) && (param_name == ParameterId.MeasuringFS))
                {
                    int fs = int.Parse(new_text);
                    int max = getMax(fs);

                    ParamLong param = pb as ParamLong;
                    param.SetMax(max);
                    if (param.GetValue() > max)
                    {
                        param.SetValue(max);
                    }
                    return true;
                }
                return false;
            });
        }

        /// <summary>
        /// Builds a header callback with two triggers. A change of the index parameter carries the
        /// index in the new text, and FS is read from the model. A MeasuringFS change carries the
        /// FS, and the index is read from the model. Only the changed value arrives, so the other
        /// side is always fetched through Models.
        /// </summary>
        private ParamBase.DependentParamChanged updateIndexText(string index_parameter_name, Func<int, int, string> makeHeaderText)
        {
            return ((ParamBase pb, string model_name, string param_name, string new_text) =>
            {
                if (model_name == ModelId.MatrixSearchResults)
                {
                    if (param_name == index_parameter_name)
                    {
                        int index = int.Parse(new_text);
                        int fs = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasuringFS).GetValue();
                        pb.SetText(makeHeaderText(index, fs));
                        return true;
                    }
                    else if (param_name == ParameterId.MeasuringFS)
                    {
                        int index = (int)Models.GetParamNum(ModelId.MatrixSearchResults, index_parameter_name).GetValue();
                        int fs = int.Parse(new_text);
                        pb.SetText(makeHeaderText(index, fs));
                        return true;
                    }
                }
                return false;
            });
        }

        /// <summary>
        /// Builds a zoom readout callback. A display-preset change takes that preset's table
        /// straight from the new text. Otherwise the table comes from GetMatrixCurrentDisplayParam.
        /// A zoom index change takes the new index from the text and the other index from the
        /// model. A change keyed by the displayed table itself rereads the current position.
        /// Anything else returns false.
        /// </summary>
        private ParamBase.DependentParamChanged updateZoomText(Func<MatrixTableParam, int, int, string> getTextAt)
        {
            return ((ParamBase pb, string model_name, string param_name, string new_text) =>
            {
                if (model_name == ModelId.MatrixSearchResults)
                {
                    if (param_name == ParameterId.DisplayPpgStartingPreset)
                    {
                        int prest_number = int.Parse(new_text);
                        MatrixTableParam matrix = GetMatrixPresetParam(prest_number);
                        pb.SetText(getTextAt(matrix, getCurrentZoomX(), getCurrentZoomY()));
                        return true;
                    }
                    else
                    {
                        // Resolved before the name checks, so every other parameter change on this
                        // model reads BypassLinkTraining and the display selector.
                        MatrixTableParam matrix = GetMatrixCurrentDisplayParam();
                        if (param_name == ParameterId.ZoomCPlus1Index)
                        {
                            pb.SetText(getTextAt(matrix, int.Parse(new_text), getCurrentZoomY()));
                            return true;
                        }
                        else if (param_name == ParameterId.ZoomCMinus1Index)
                        {
                            pb.SetText(getTextAt(matrix, getCurrentZoomX(), int.Parse(new_text)));
                            return true;
                        }
                        else if (param_name == matrix.GetParamKey())
                        {
                            pb.SetText(getTextAt(matrix, getCurrentZoomX(), getCurrentZoomY()));
                            return true;
                        }
                    }
                }
                return false;
            });
        }

        /// <summary>
        /// The as cast gives null if the key holds something other than a MatrixTableParam.
        /// </summary>
        public MatrixTableParam GetMatrixPresetParam(int preset_number)
        {
            return (GetParam(ParameterId.MeasuredMatrix(preset_number)) as MatrixTableParam);
        }

        public MatrixTableParam GetMatrixUserParam()
        {
            return (GetParam("MeasuredMatrix_User") as MatrixTableParam);
        }

        /// <summary>
        /// 現在zoomで表示すべきmatrixを取得する.
        /// </summary>
        private MatrixTableParam GetMatrixCurrentDisplayParam()
        {
            // If BypassLinkTraining's text is 1, the user table is shown. Otherwise the preset
            // selected by DisplayPpgStartingPreset is shown, parsed as an integer.
            string bypass_link_training = Models.GetParamEnum(
                ModelId.MatrixSearchParameters, "BypassLinkTraining").ToString();
            if (bypass_link_training == "1")
            {
                return GetMatrixUserParam();
            }
            int prest_number = int.Parse(Models.GetParamEnum(
                ModelId.MatrixSearchResults, ParameterId.DisplayPpgStartingPreset).ToString());
            return GetMatrixPresetParam(prest_number);
        }

        /// <summary>
        /// Zoom x is the c+1 index and zoom y the c-1 index. Both are read through Models by model
        /// id, and the value is truncated to int.
        /// </summary>
        private int getCurrentZoomX()
        {
            return (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.ZoomCPlus1Index).GetValue();
        }

        private int getCurrentZoomY()
        {
            return (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.ZoomCMinus1Index).GetValue();
        }

        /// <summary>
        /// Maxima at FS 64, the top of the MeasuringFS range. They serve as initial upper bounds
        /// before any FS change narrows them.
        /// </summary>
        private static int CPlus1Max
        { 
            get
            {
                return CalcCPlus1Max(64);
            }
        }

        /// <summary>
        /// Largest valid c+1 index for a given FS: the count MatrixCalc reports minus one, since
        /// indices start at 0.
        /// </summary>
        private static int CalcCPlus1Max(int fs)
        {
            MatrixCalc calc = new MatrixCalc(fs);
            return calc.CPlus1Count-1;
        }

        private static int CMinus1Max
        {
            get
            {
                return CalcCMinus1Max(64);
            }
        }

        /// <summary>
        /// Same as CalcCPlus1Max, but for the c-1 axis.
        /// </summary>
        private static int CalcCMinus1Max(int fs)
        {
            MatrixCalc calc = new MatrixCalc(fs);
            return calc.CMinus1Count-1;
        }
    }
}

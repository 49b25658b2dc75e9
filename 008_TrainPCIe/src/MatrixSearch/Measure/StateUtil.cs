/*
 * Shared helpers for the matrix search states that read and write model parameters by id. They
 * resolve which matrix is being measured: the user matrix under link-training bypass, otherwise
 * the one for the current starting preset. They also read and set starting-preset state, pick the
 * start cell, build scanners from the measuring FS and search direction, and format progress and
 * time values for display.
 */
using System;
using Framework;
using TrainPCIe.MatrixSearch.Model;
using TrainPCIe.MatrixSearch.Model.Param;
using TrainPCIe.MatrixSearch.Controller;

namespace TrainPCIe.MatrixSearch.Measure
{
    static class StateUtil
    {
        /// <summary>
        /// Constant TimeSpan format: 3725 s is shown as "01:02:05", and 90000 s as "1.01:00:00".
        /// </summary>
        public const string TimespanFormat = @"c";
        public const string MessageCaption = "Matrix Scan";
        public static Cont_MatrixSearchResults MatrixCont
        {
            get
            {
                // The as cast yields null if the registered controller is of another type; the
                // same holds for MatrixModel.
                return Conts.GetCont(ModelId.MatrixSearchResults) as Cont_MatrixSearchResults;
            }
        }

        public static Model_MatrixSearchResults MatrixModel
        {
            get
            {
                return Models.GetModel(ModelId.MatrixSearchResults) as Model_MatrixSearchResults;
            }
        }

        public static MatrixTableParam GetMeasuringMatrixParam()
        {
            if (Models.GetParamEnum(ModelId.MatrixSearchParameters, "BypassLinkTraining").ToString() == "1")
            {
                return MatrixModel.GetMatrixUserParam();
            }

            // Relies on MeasuringPpgStartingPreset having been set, which StateSet's
            // initStartingPosition does when bypass is off.
            int starting_preset = GetMeasuringStartingPreset();
            return MatrixModel.GetMatrixPresetParam(starting_preset);
        }

        public static int GetMeasuringStartingPreset()
        {
            return (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasuringPpgStartingPreset).GetValue();
        }

        public static void SetMeasuringStartingPreset(int starting_preset, bool sync_display)
        {
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasuringPpgStartingPreset).SetValue(starting_preset);
            // sync_display also writes the preset to the display parameter; only
            // MeasuringPpgStartingPreset drives which matrix is measured.
            if (sync_display)
            {
                Models.GetParam(ModelId.MatrixSearchResults, ParameterId.DisplayPpgStartingPreset).SetText(starting_preset.ToString());
            }
        }

        public static bool IsStartingPresetEnabled(int starting_preset)
        {
            // Any text other than "0" counts as enabled.
            return Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.PpgStartingPresetEnabled(starting_preset)).ToString() != "0";
        }

        public static void SetStartingPresetEnabled(int starting_preset, bool enabled)
        {
            Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.PpgStartingPresetEnabled(starting_preset)).SetText(enabled ? "1" : "0");
        }

        public static void GetStartingCell(out int start_x, out int start_y)
        {
            string full_scan = Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.FullScan).ToString();
            // FullScan "0" starts from the saved selection; any other value starts from 0,0.
            if (full_scan == "0")
            {
                start_x = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.SavedSelectedX).GetValue();
                start_y = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.SavedSelectedY).GetValue();
            }
            else
            {
                start_x = 0;
                start_y = 0;
            }
        }

        public static int GetCurrentFS()
        {
            return (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasuringFS).GetValue();
        }

        public static MatrixCalc GetMatrixCalc()
        {
            // Uses MeasuringFS, fixed at run start, rather than the live UserFS, so every scanner
            // in a run uses the same FS.
            return new MatrixCalc(GetCurrentFS());
        }

        public static MatrixScanner GetMatrixScanner(int start_x, int start_y)
        {
            // The direction enum's text is parsed as an integer and cast to MatrixScanDirection;
            // int.Parse throws on non-numeric text.
            int direction = int.Parse(Models.GetParamEnum(ModelId.MatrixSearchParameters, ParameterId.SearchDirection).ToString());
            return GetMatrixScanner((MatrixScanDirection)direction, start_x, start_y);
        }

        public static MatrixScanner GetMatrixScanner(MatrixScanDirection direction, int start_x, int start_y)
        {
            return new MatrixScanner(GetMatrixCalc(), direction, start_x, start_y);
        }

        public static void SetProgress(int progress)
        {
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.Progress).SetValue(progress);
        }

        public static void SetElapsedTime(long seconds)
        {
            // Both time setters format whole seconds with TimespanFormat before storing them as
            // text.
            var result = TimeSpan.FromSeconds(seconds).ToString(TimespanFormat);
            Models.GetParam(ModelId.MatrixSearchResults, ParameterId.TimeElapsed).SetText(result);
        }

        public static void SetRemainingTime(long seconds)
        {
            var result = TimeSpan.FromSeconds(seconds).ToString(TimespanFormat);
            Models.GetParam(ModelId.MatrixSearchResults, ParameterId.TimeRemaining).SetText(result);
        }
    }
}

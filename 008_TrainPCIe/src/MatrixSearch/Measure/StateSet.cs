/*
 * Prepares a matrix measurement run and hands it to the Measure state. A single WaitingTimer call
 * backs up and locks the settings, records the report conditions, and fixes the FS, the start cell
 * and the starting preset. It also clears old results on a fresh start, counts the cells to
 * measure and resets the progress and timing parameters. It then switches the current state to
 * Measure and starts the waiting and progress timers. Everything StateMeasure reads, such as
 * MeasuringFS, MeasStartCellX/Y, the measuring preset and each preset's CellsTotal, is written
 * here first, and later steps read parameters that earlier steps wrote.
 */
using System;
using System.Windows.Forms;
using Framework;
using Param = Framework.Param;
using TrainPCIe.MatrixSearch.Model.Param;

namespace TrainPCIe.MatrixSearch.Measure
{
    class StateSet : StateBase
    {

        public StateSet() :
            base(Meas.State.Set)
        {
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
            // Stopping in this state only stops the measurement; no end time or log entry is
            // written, unlike StateMeasure's abort path.
            StopMeas();
        }

        public override void Unlink()
        {
        }

        public override void WaitingTimer()
        {
            BackupSettings();
            EnableSettings(false);
            StateUtil.MatrixCont.ClearLog();

            StoreReportConditions();

            // UserFS is copied to MeasuringFS, which StateUtil.GetMatrixCalc uses for every
            // scanner during the run. int.Parse throws if the text is not an integer.
            string fs = Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.UserFS).ToString();
            Models.GetParam(ModelId.MatrixSearchResults, ParameterId.MeasuringFS).SetText(fs);
            fixCellSelection(int.Parse(fs));

            // MeasStartMode "0" means a fresh start: results are cleared and the first enabled
            // preset is taken. Any other value resumes, skipping presets whose cells are all
            // measured.
            string measStartMode = Models.GetParam(ModelId.MatrixSearchResults, ParameterId.MeasStartMode).ToString();
            bool reset = (measStartMode == "0");
            initStartingPosition(reset);

            if (reset)
            {
                // Runs after initStartingPosition and before calculateTotalCells, so on a fresh
                // start the cell counts are taken after clearing.
                ClearResult(false);
            }

            calculateTotalCells();
            fixLoopbackCondition();

            // The start time is stored as DateTime ticks in text; StateMeasure's updateElapsedTime
            // subtracts it from the current ticks.
            long start_time = DateTime.Now.Ticks;
            Models.GetParam(ModelId.MatrixSearchResults, ParameterId.MeasureStartTime).SetText(start_time.ToString());
            StateUtil.SetElapsedTime(0);
            StateUtil.SetRemainingTime(estimateRemainingTime());
            StateUtil.SetProgress(0);
            Models.GetParam(ModelId.MatrixSearchResults, ParameterId.CellScanState).SetText("0");
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.RelaxTimeRemain).SetValue(0);
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.BerMeasTimeRemain).SetValue(0);

            // Running "1" and LastMeasureState "0" mark the run as active and not yet completed;
            // FinishMeasure sets LastMeasureState to "1" only on completion.
            Models.GetParamEnum(ModelId.MatrixSearchResults, ParameterId.Running).SetText("1");
            Models.GetParamEnum(ModelId.MatrixSearchResults, ParameterId.LastMeasureState).SetText("0");

            // Hands over to Measure. The waiting timer runs its preset setup, and the fifth timer
            // armed with 1000 drives its progress updates.
            Meas.SetCurrentState(Meas.State.Measure);
            Meas.StartWaitingTimer(1);
            Meas.StartFifthTimer(1000);
        }

        protected void StoreReportConditions()
        {
            // This try to reproduce the effects of triggering "Show Report" prior to measurement.
            // It may be needed for the "Screenshot" report for the later validation of the report
            // even if that report was not selected in the current report option.

            Models.GetModel("SetSQA").ExecuteTransaction("QuerySystemConditionParameter");
            Models.GetModel("SetSQA").ExecuteTransaction("QueryNoiseConditionParameter");
            Models.GetModel("SetSQA").ExecuteTransaction("QueryPPGConditionParameter");
            Models.GetModel("SetSQA").ExecuteTransaction("QueryEDConditionParameter");
        }

        void fixCellSelection(int fs)
        {
            // Resets the selected zoom cell to 0,0 when it is not a valid cell for the given FS,
            // so a start cell taken from the saved selection lies inside the matrix.
            MatrixCalc matrix = new MatrixCalc(fs);
            Param.ParamNum zoomCPlus1Index = Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.ZoomCPlus1Index);
            Param.ParamNum zoomCMinus1Index = Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.ZoomCMinus1Index);

            int zoomCPlus1 = (int)zoomCPlus1Index.GetValue();
            int zoomCMinus1 = (int)zoomCMinus1Index.GetValue();
            if (!matrix.IsValidCell(zoomCPlus1, zoomCMinus1))
            {
                zoomCPlus1Index.SetValue(0);
                zoomCMinus1Index.SetValue(0);
            }
        }

        void fixLoopbackCondition()
        {
            // With link-training bypass the loopback settings are copied from TrainPCIe into the
            // search parameters, the reverse of the copy in StateMeasure.WaitingTimer. Without
            // bypass, OperationBitrate "0" forces LoopbackThrough to "0", which the message calls
            // "Configuration", and informs the user unless running remotely.
            if (Models.GetParamEnum(ModelId.MatrixSearchParameters, "BypassLinkTraining").ToString() == "1")
            {
                string loopbackGen5 = Models.GetParamEnum(ModelId.TrainPCIe, "LoopbackMethodGen5").ToString();
                Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.LoopbackMethodGen5).SetText(loopbackGen5);

                string loopbackThru = Models.GetParamEnum(ModelId.TrainPCIe, "LoopbackThrough").ToString();
                Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.LoopbackThrough).SetText(loopbackThru);
                return;
            }

            string bitRate = Models.GetParam(ModelId.TrainPCIe, "OperationBitrate").ToString();
            if (bitRate == "0")
            {
                Param.ParamBase loopbackThru = Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.LoopbackThrough);
                if (loopbackThru.ToString() != "0")
                {
                    if (!ScpiPackBase.IsRemote())
                    {
                        Conts.ShowMessageBox("Loopback Through is set to \"Configuration\" when \"PCIe 1.0/1.1\" selected at Specification.", StateUtil.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }

                    loopbackThru.SetText("0");
                }
            }
        }

        void initStartingPosition(bool reset)
        {
            // Saves the zoom selection as the saved start, derives the start cell from it (or 0,0
            // on a full scan) and chooses the first starting preset. With bypass every preset is
            // turned off and the preset index is left unchanged. If none of presets 0 to 10 is
            // enabled, preset 7 is enabled first.
            int zoomCPlus1 = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.ZoomCPlus1Index).GetValue();
            int zoomCMinus1 = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.ZoomCMinus1Index).GetValue();
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.SavedSelectedX).SetValue(zoomCPlus1);
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.SavedSelectedY).SetValue(zoomCMinus1);

            // From here zoomCPlus1 and zoomCMinus1 hold the start cell, which countCells uses
            // below.
            StateUtil.GetStartingCell(out zoomCPlus1, out zoomCMinus1);
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellX).SetValue(zoomCPlus1);
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellY).SetValue(zoomCMinus1);

            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasuringCPlus1Index).SetValue(zoomCPlus1);
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasuringCMinus1Index).SetValue(zoomCMinus1);

            if (Models.GetParamEnum(ModelId.MatrixSearchParameters, "BypassLinkTraining").ToString() == "1")
            {
                Models.GetModel(ModelId.MatrixSearchParameters).ExecuteTransaction(TransactionId.AllPresetOff);
                return;
            }

            bool all_presets_disabled = true;
            for (int i = 0; i < 11; ++i)
            {
                if (StateUtil.IsStartingPresetEnabled(i))
                {
                    all_presets_disabled = false;
                    break;
                }
            }

            if (all_presets_disabled)
            {
                StateUtil.SetStartingPresetEnabled(7, true);
            }

            int first_enabled = -1;
            int last_enabled = -1;
            // A fresh start takes the first enabled preset; a resume skips enabled presets with no
            // unmeasured cells from the start cell. last_enabled follows every enabled preset
            // passed, so if all are skipped the last enabled one is used: with presets 3 and 5
            // enabled and both fully measured, preset 5 is chosen. When preset 0 is found,
            // last_enabled is also 0, so the check below leaves it unchanged.
            for (int i = 0; i < 11; ++i)
            {
                if (StateUtil.IsStartingPresetEnabled(i))
                {
                    last_enabled = i;

                    if (!reset)
                    {
                        MatrixTableParam param = StateUtil.MatrixModel.GetMatrixPresetParam(i);
                        int num_cells = countCells(param, zoomCPlus1, zoomCMinus1);
                        if (num_cells == 0)
                        {
                            continue;
                        }
                    }

                    first_enabled = i;
                    break;
                }
            }

            if (first_enabled <= 0)
            {
                first_enabled = last_enabled;
            }

            StateUtil.SetMeasuringStartingPreset(first_enabled, true);
        }

        private void calculateTotalCells()
        {
            // The measuring matrix counts its unmeasured cells from MeasStartCell. Presets before
            // it get 0, and later presets get their own count if enabled, otherwise 0. If the
            // measuring matrix's key matches no preset key, every preset gets 0. The sums in
            // estimateRemainingTime and in StateMeasure's remaining-time update rely on these
            // zeros.
            MatrixTableParam param = StateUtil.GetMeasuringMatrixParam();

            int start_x = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellX).GetValue();
            int start_y = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellY).GetValue();

            param.CellsTotal = countCells(param, start_x, start_y);

            StateUtil.GetStartingCell(out start_x, out start_y);
            bool found_measuring = false;
            for (int i = 0; i < 11; ++i)
            {
                MatrixTableParam other = StateUtil.MatrixModel.GetMatrixPresetParam(i);
                if (found_measuring)
                {
                    if (StateUtil.IsStartingPresetEnabled(i))
                    {
                        other.CellsTotal = countCells(other, start_x, start_y);
                    }
                    else
                    {
                        other.CellsTotal = 0;
                    }
                }
                else
                {
                    if (param.GetParamKey() == other.GetParamKey())
                    {
                        found_measuring = true;
                    }
                    else
                    {
                        other.CellsTotal = 0;
                    }
                }
            }
        }

        private int countCells(MatrixTableParam param, int start_x, int start_y)
        {
            // Counts the cells the scanner visits from the given start that have no result yet;
            // the do-while means the start cell is always checked.
            MatrixScanner matrix = StateUtil.GetMatrixScanner(start_x, start_y);
            int count = 0;
            do
            {
                if (!param.HasResult(matrix.X, matrix.Y))
                {
                    ++count;
                }
            }
            while (matrix.Next());

            return count;
        }

        private long estimateRemainingTime()
        {
            // Initial estimate in seconds: cells * (relax time + BER time + 1.5), truncated. For
            // example, 10 cells with relax 3 and test 5 give 95. Summing every preset works
            // because calculateTotalCells zeroes the presets that will not be measured.
            int count = 0;
            MatrixTableParam param = StateUtil.GetMeasuringMatrixParam();
            if (param.GetParamKey() == "MeasuredMatrix_User")
            {
                count = param.CellsTotal;
            }
            else
            {
                for (int i = 0; i < 11; ++i)
                {
                    count += StateUtil.MatrixModel.GetMatrixPresetParam(i).CellsTotal;
                }
            }

            int relax_time = (int)Models.GetParamNum(ModelId.MatrixSearchParameters, ParameterId.RelaxTime).GetValue();
            int test_time = (int)Models.GetParamNum(ModelId.MatrixSearchParameters, ParameterId.BerMeasureTime).GetValue();
            long estimated = (long)(count * (relax_time + test_time + 1.5));
            return estimated;
        }

        public override void SettlingTimer()
        {
        }

        public override void GaitingTimer()
        {
        }

        public override void FourthTimer()
        {
        }

        public override void FifthTimer()
        {
        }

        public override void CustomEvent()
        {
        }

    }
}

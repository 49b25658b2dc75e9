/*
 * Runs one measurement pass for each enabled PPG starting preset. For each preset it configures
 * the link, optionally asks for a DUT power reset, hands off to link training, and on success
 * scans the matrix cells while a repeating timer updates elapsed and remaining time. Framework
 * timer callbacks drive the sequence: WaitingTimer sets up a preset, CustomEvent reacts to the
 * link state, the scan callback schedules FourthTimer, and FourthTimer either loops back to
 * WaitingTimer for the next preset or ends the run. State is shared through model parameters such
 * as the measuring starting preset, the start cell and the per-cell scan counters, which StateSet
 * sets up before switching to this state. A link failure marks untested cells as LinkFailed, then
 * either skips to the next preset or marks every remaining preset failed and aborts, depending on
 * the loopback-through setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Framework;
using Param = Framework.Param;
using TrainPCIe.MatrixSearch.Measure.SUB;
using TrainPCIe.MatrixSearch.Model;
using TrainPCIe.MatrixSearch.Model.Param;

namespace TrainPCIe.MatrixSearch.Measure
{
    /// <summary>
    /// Measure-phase state. It is re-entered through WaitingTimer once for each starting preset,
    /// which is why WaitingTimer resets the per-preset counters every time.
    /// </summary>
    class StateMeasure : StateBase
    {
        public StateMeasure()
            : base(Meas.State.Measure)
        {
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
            // Stopping from outside counts as an abort: the run ends with completed = false, so
            // LastMeasureState is not set to "1".
            FinishMeasure(false);
        }

        public override void Unlink()
        {
        }

        public override void WaitingTimer()
        {
            // Cell selection stays locked while a preset is prepared and link-trained; CustomEvent
            // unlocks it again before the scan or the failure handling.
            EnableCellSelection(false);
            // Force screen update first
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.CellsMeasured).SetValue(0);
            Models.GetParamEnum(ModelId.MatrixSearchResults, ParameterId.CellScanState).SetText("0");
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.RelaxTimeRemain).SetValue(0);
            Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.BerMeasTimeRemain).SetValue(0);

            // The TrainPCIe link settings are rewritten for this preset only when
            // BypassLinkTraining is "0"; with bypass the existing TrainPCIe setup is left as it
            // is.
            if (Models.GetParamEnum(ModelId.MatrixSearchParameters, "BypassLinkTraining").ToString() == "0")
            {
                int starting_preset = StateUtil.GetMeasuringStartingPreset();
                StateUtil.MatrixCont.AddLog(string.Format("[P{0}] Setting System...", starting_preset));

                // Picks the starting-preset parameter of the generation that matches the PPG bit
                // rate: "0" to "2" write the Gen3 one, "3" the Gen4 one, "4" the Gen5 one. For
                // example, preset 5 at rate "3" sets StartingPresetRxLeqGen4 to "5". Any other
                // value throws NotSupportedException, which is not caught here.
                switch (Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString())
                {
                    case "0":
                    case "1":
                    case "2":
                        Models.GetParam("TrainPCIeSettingLinkGen3", "StartingPresetRxLeqGen3").SetText(starting_preset.ToString());
                        break;

                    case "3":
                        Models.GetParam("TrainPCIeSettingLinkGen4", "StartingPresetRxLeqGen4").SetText(starting_preset.ToString());
                        break;

                    case "4":
                        Models.GetParam("TrainPCIeSettingLinkGen5", "StartingPresetRxLeqGen5").SetText(starting_preset.ToString());
                        break;

                    default:
                        throw new NotSupportedException();
                }

                TrainPCIe.Controller.Cont_TrainPCIe ctrl = (TrainPCIe.Controller.Cont_TrainPCIe)Conts.GetCont(ModelId.TrainPCIe);
                // Runs after the starting preset has been written, so it sees this preset's value.
                ctrl.buttonTestApplyTab(0);

                // Link and lane numbers are restored from the values kept in the results model, so
                // each preset trains with the same link and lane.
                Models.GetParam(ModelId.TrainPCIe, "LinkNumber").SetText(Models.GetParam(ModelId.MatrixSearchResults, ParameterId.BackupLinkNumber).ToString());
                Models.GetParam(ModelId.TrainPCIe, "LaneNumber").SetText(Models.GetParam(ModelId.MatrixSearchResults, ParameterId.BackupLaneNumber).ToString());

                // Rate "4" copies the Gen5 loopback method. Every other rate copies the
                // loopback-through choice instead, which OnLinkFailure later reads as well.
                if (Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString() == "4")
                {
                    string loopbackGen5 = Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.LoopbackMethodGen5).ToString();
                    Models.GetParamEnum(ModelId.TrainPCIe, "LoopbackMethodGen5").SetText(loopbackGen5);
                }
                else
                {
                    string loopbackThrough = Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.LoopbackThrough).ToString();
                    Models.GetParamEnum(ModelId.TrainPCIe, "LoopbackThrough").SetText(loopbackThrough);
                }
            }     

            // When a reset prompt is needed, the flow waits on the user's answer; otherwise it
            // goes straight on to AfterDutReset.
            if (needPromptToResetDut())
            {
                // Running is "2" while the prompt is shown. AfterDutReset sets it back to "1", and
                // a declined prompt ends the run as aborted.
                Models.GetParamEnum(ModelId.MatrixSearchResults, ParameterId.Running).SetText("2");

                Controller.Cont_MatrixSearchParameters ctrl = (Controller.Cont_MatrixSearchParameters)Conts.GetCont(ModelId.MatrixSearchParameters);
                bool result = ctrl.ShowPromptMessage(StateUtil.MessageCaption, "Please power reset DUT to start Link training.", null);
                if (result)
                {
                    this.AfterDutReset();
                }
                else
                {
                    this.AbortPreset();
                }
            }
            else
            {
                this.AfterDutReset();
            }
        }

        /// <summary>
        /// Decides whether the user must power-reset the DUT by hand. It never asks with
        /// link-training bypass, always asks when EnableUSB6501 is "0", and otherwise asks only
        /// when TrainPCIe's PromptResetDUT is "0". The checks run in that order, so bypass
        /// overrides both other settings.
        /// </summary>
        bool needPromptToResetDut()
        {
            if (Models.GetParamEnum(ModelId.MatrixSearchParameters, "BypassLinkTraining").ToString() == "1")
            {
                return false;
            }

            if (Models.GetParam("SetUSB6501", "EnableUSB6501").ToString() == "0")
            {
                return true;
            }

            if (Models.GetParam(ModelId.TrainPCIe, "PromptResetDUT").ToString() == "0")
            {
                return true;
            }

            return false;
        }

        public void AfterDutReset()
        {
            // With bypass it goes straight to CustomEvent. Otherwise it stops the running timers,
            // switches to LinkTraining and starts the TrainPCIe measurement; CustomEvent is where
            // the resulting link state is checked.
            Models.GetParamEnum(ModelId.MatrixSearchResults, ParameterId.Running).SetText("1");

            if (Models.GetParamEnum(ModelId.MatrixSearchParameters, "BypassLinkTraining").ToString() == "1")
            {
                CustomEvent();
            }
            else
            {
                StateUtil.MatrixCont.AddLog("Link Training...");
                Meas.StopTimers();
                Meas.SetCurrentState(Meas.State.LinkTraining);
                Meas.Start("Meas_TrainPCIe");
            }
        }

        public void AbortPreset()
        {
            // Reached when the user declines the DUT reset prompt, and ends the run as aborted.
            FinishMeasure(false);
        }

        /// <summary>
        /// Reacts to the outcome of link training. Failure goes to OnLinkFailure. Success stores
        /// the training result, programs the error-alarm gating, starts the cell scan and rearms
        /// the progress timer. In bypass mode AfterDutReset calls it directly, so the link state it
        /// reads is whatever Meas reports at that moment.
        /// </summary>
        public override void CustomEvent()
        {
            // Passes through LinkTraining and ends in Measure, so the current state is Measure for
            // both the scan and the failure handling, whichever path led here.
            Meas.SetCurrentState(Meas.State.LinkTraining);
            Meas.SetCurrentState(Meas.State.Measure);

            EnableCellSelection(true);

            if (Meas.GetLinkState() != Meas.LState.LinkTraining_Success)
            {
                OnLinkFailure();
            }
            else
            {
                SaveLinkTrainingResult();
                setEdGating();
                StartScan();
                // Rearms the progress tick with 1000, which matches the default one-second step
                // that updateRemaingTime subtracts.
                Meas.StartFifthTimer(1000);
            }
        }

        /// <summary>
        /// Sends two SCPI commands. The first sets the error-alarm unit to time and the mode to
        /// single; the second sets the alarm period to the BerMeasureTime parameter in seconds.
        /// </summary>
        private void setEdGating()
        {            
            Send(":SENS:MEAS:EAL:UNIT TIME;:SENSe:MEASure:EALarm:MODE SINGle", Param.ParamBase.ModType.NOTHING, (uint)(30000));

            long eg_sec = (long)Models.GetParamNum(ModelId.MatrixSearchParameters, ParameterId.BerMeasureTime).GetValue();
            Send(":SENSe:MEASure:EALarm:PERiod " + makeTimeArgument(eg_sec), Param.ParamBase.ModType.NOTHING, (uint)(30000));
        }

        private static string makeTimeArgument(long seconds)
        {
            // Formats the value as days, hours, minutes and seconds without zero padding. For
            // example, 3725 s becomes "0,1,2,5" and 90061 s becomes "1,1,1,1".
            return TimeSpan.FromSeconds(seconds).ToString("d\\,h\\,m\\,s");
        }

        private void StartScan()
        {
            // The sequence reports back through CheckScanStatus. The callback is assigned before
            // Start, so early status reports reach it.
            MatrixSequence seq = new MatrixSequence(this);
            seq.Callback = CheckScanStatus;
            SetSubSequence(seq);
            seq.Start();
        }

        private void CheckScanStatus(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            // Only COMPLETED and TERMINATED end the pass; every other status is ignored. Finishing
            // is deferred to FourthTimer through a timer armed with 1, instead of running inside
            // the sequence callback.
            switch (status)
            {
                case SubSequenceBase.RunStatus.COMPLETED:
                case SubSequenceBase.RunStatus.TERMINATED:
                    Meas.StartFourthTimer(1);
                    break;
            }
        }

        public override void FourthTimer()
        {
            FinishScan();
        }

        /// <summary>
        /// Either ends the run as completed when no later preset has cells left, or prepares the
        /// next preset and reruns WaitingTimer for it. By the time the else branch runs,
        /// GotoNextStartingPreset has already switched the measuring preset.
        /// </summary>
        private void FinishScan()
        {
            if (!GotoNextStartingPreset())
            {
                FinishMeasure(true);
            }
            else
            {
                // The start cell is taken again from the saved selection, or 0,0 on a full scan,
                // so every preset scans from the same starting cell.
                int start_x, start_y;
                StateUtil.GetStartingCell(out start_x, out start_y);
                Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellX).SetValue(start_x);
                Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellY).SetValue(start_y);

                // The backed-up TrainPCIe settings are restored before unlinking, so the next
                // preset's link training starts from the same settings.
                string loopbackPresetEnable = Models.GetParam(ModelId.MatrixSearchResults, ParameterId.BackupLoopbackPresetEnable).ToString();
                Models.GetParam(ModelId.TrainPCIe, "LoopbackPresetEnable").SetText(loopbackPresetEnable);

                string setupMethod = Models.GetParam(ModelId.MatrixSearchResults, ParameterId.BackupSetupMethod).ToString();
                Models.GetParam("TrainPCIePPGCursorOutput", "SetupMethod").SetText(setupMethod);

                PerformUnlink();

                // The state is still Measure here, so this re-enters the preset setup in
                // WaitingTimer for the new preset.
                Meas.StartWaitingTimer(1);
            }
        }

        bool GotoNextStartingPreset()
        {
            // Returns false when no later preset qualifies. Otherwise it switches both the
            // measuring and the displayed starting preset to that preset and returns true.
            int starting_preset = FindNextStartingPreset(StateUtil.GetMeasuringStartingPreset());
            if (starting_preset < 0)
            {
                return false;
            }
            else
            {
                StateUtil.SetMeasuringStartingPreset(starting_preset, true);
                return true;
            }
        }

        int FindNextStartingPreset(int current)
        {
            int preset = current;
            // Searches presets strictly after current, up to 10, for one that is enabled and still
            // has cells, and returns -1 if none is found. For example, with current 7 it checks 8,
            // 9 and 10 in that order. An enabled preset whose CellsTotal is 0 is skipped.
            while (++preset <= 10)
            {
                if (StateUtil.IsStartingPresetEnabled(preset))
                {
                    int num_cells = StateUtil.MatrixModel.GetMatrixPresetParam(preset).CellsTotal;
                    if (num_cells > 0)
                    {
                        return preset;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Common end of every run. Only a completed run sets LastMeasureState to "1". The end time
        /// is stored as DateTime ticks in text, and progress goes to 100 on completion or 0 on
        /// abort. The remaining time is cleared only on completion, so the last estimate stays
        /// visible after an abort.
        /// </summary>
        private void FinishMeasure(bool completed)
        {
            if (completed)
            {
                Models.GetParamEnum(ModelId.MatrixSearchResults, ParameterId.LastMeasureState).SetText("1");
            }

            long end_time = DateTime.Now.Ticks;
            Models.GetParam(ModelId.MatrixSearchResults, ParameterId.MeasureEndTime).SetText(end_time.ToString());

            StateUtil.MatrixCont.AddLog(completed ? "Measurement Completed." : "Measurement Aborted.");
            StateUtil.SetProgress(completed ? 100 : 0);
            if (completed)
            {
                StateUtil.SetRemainingTime(0);
            }

            this.StopMeas();
        }

        /// <summary>
        /// Copies the use-preset value, the DUT's returned Tx preset and the three received cursors
        /// into the results model. The cursors are joined in pre, main, post order, e.g. 1, 40 and
        /// 5 give "1,40,5". They go into the _User parameters when the user matrix is being
        /// measured, otherwise into the parameters of the current starting preset.
        /// </summary>
        private void SaveLinkTrainingResult()
        {
            // Link Training Result
            string linkTrainingResult_UsePreset = Models.GetParamEnum("TrainPCIeResultLinkCommonRoot", "RxUsePreset").GetItemText();
            string linkTrainingResult_DUTReturnTxPresetLeqPh2_3 = Models.GetParamEnum("TrainPCIeResultLinkGen3_4", "DUTReturnTxPresetLeqPh2_3").GetItemText();
            var linkTrainingResult_FinalCursor = new List<string>
            {
                Models.GetParam("TrainPCIeResultLinkCommonRoot", "ReceivePreCursor").ToString(),
                Models.GetParam("TrainPCIeResultLinkCommonRoot", "ReceiveCursor").ToString(),
                Models.GetParam("TrainPCIeResultLinkCommonRoot", "ReceivePostCursor").ToString(),
            };

            if (StateUtil.GetMeasuringMatrixParam().GetParamKey() == "MeasuredMatrix_User")
            {
                Models.GetParam(ModelId.MatrixSearchResults, "UsePreset_User").SetText(linkTrainingResult_UsePreset);
                Models.GetParam(ModelId.MatrixSearchResults, "PpgFinalPreset_User").SetText(linkTrainingResult_DUTReturnTxPresetLeqPh2_3);
                Models.GetParam(ModelId.MatrixSearchResults, "PpgFinalCursor_User").SetText(string.Join(",", linkTrainingResult_FinalCursor));
            }
            else
            {
                int starting_preset = StateUtil.GetMeasuringStartingPreset();
                Models.GetParam(ModelId.MatrixSearchResults, ParameterId.UsePreset(starting_preset)).SetText(linkTrainingResult_UsePreset);
                Models.GetParam(ModelId.MatrixSearchResults, ParameterId.PpgFinalPreset(starting_preset)).SetText(linkTrainingResult_DUTReturnTxPresetLeqPh2_3);
                Models.GetParam(ModelId.MatrixSearchResults, ParameterId.PpgFinalCursor(starting_preset)).SetText(string.Join(",", linkTrainingResult_FinalCursor));
            }
        }

        /// <summary>
        /// Logs the failure with the matrix's report header, unlinks, and marks the current
        /// matrix's untested cells as LinkFailed. LoopbackThrough "0" then marks all remaining
        /// presets failed and aborts; any other value tries the next preset.
        /// </summary>
        private void OnLinkFailure()
        {
            MatrixTableParam param = StateUtil.GetMeasuringMatrixParam();
            StateUtil.MatrixCont.AddLog(string.Format("Link Training Failed ({0}).", param.ReportHeader));

            PerformUnlink();

            SetLinkFailureResult(param);

            string loopbackThru = Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.LoopbackThrough).ToString();
            if (loopbackThru == "0")
            {
                OnLinkConfig();
            }
            else
            {
                OnLinkRecovery();
            }
        }

        /// <summary>
        /// Walks the scan order from the stored start cell and marks each cell without a result as
        /// LinkFailed; cells that already hold a result keep it. The do-while checks the start cell
        /// even when the scanner yields no further cell.
        /// </summary>
        private void SetLinkFailureResult(MatrixTableParam param)
        {
            int start_x = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellX).GetValue();
            int start_y = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasStartCellY).GetValue();
            MatrixScanner matrix = StateUtil.GetMatrixScanner(start_x, start_y);
            do
            {
                if (!param.HasResult(matrix.X, matrix.Y))
                {
                    param.SetCellResult(matrix.X, matrix.Y, new MatrixTable.Cell
                    {
                        BERState = BERState.LinkFailed,
                    });
                }
            }
            while (matrix.Next());
        }

        private void OnLinkRecovery()
        {
            // Moves on to the next preset and restarts WaitingTimer. With no preset left it falls
            // back to OnLinkConfig, which then finds nothing more to mark and ends the run as
            // aborted.
            if (GotoNextStartingPreset())
            {
                Meas.StartWaitingTimer(1);
            }
            else
            {
                OnLinkConfig();
            }
        }

        private void OnLinkConfig()
        {
            // Mark all the rest untested presets as Link Failure without running measurement.

            int starting_preset = StateUtil.GetMeasuringStartingPreset();
            // Each pass advances starting_preset to the next enabled preset that has cells left
            // and marks its cells failed from the current MeasStartCell. The loop stops when
            // FindNextStartingPreset returns -1, and the measuring preset itself is not changed.
            while ((starting_preset = FindNextStartingPreset(starting_preset)) >= 0)
            {
                MatrixTableParam param = StateUtil.MatrixModel.GetMatrixPresetParam(starting_preset);
                SetLinkFailureResult(param);
            }

            // Under remote control no message box is shown, so a remote run is not held up by a
            // dialog.
            if (!ScpiPackBase.IsRemote())
            {
                Conts.ShowMessageBox("Link Training Failed", StateUtil.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            FinishMeasure(false);
        }

        public override void FifthTimer()
        {
            // Self-rearming progress tick: each call updates the displays and schedules the next
            // call with 1000.
            updateProgressTimers();
            Meas.StartFifthTimer(1000);
        }

        private void updateProgressTimers()
        {
            updateElapsedTime();
            updateRemaingTime();
        }

        private void updateElapsedTime()
        {
            // MeasureStartTime holds DateTime ticks written by StateSet. The difference from now
            // is converted to whole seconds, and fractions are truncated.
            long start = (long)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.MeasureStartTime).GetValue();
            long now = DateTime.Now.Ticks;
            TimeSpan elapsed = TimeSpan.FromTicks(now - start);

            StateUtil.SetElapsedTime((long)elapsed.TotalSeconds);
        }

        /// <summary>
        /// Counts down the current cell's relax or BER time and re-estimates the total remaining
        /// time. CellScanState "1" decrements the relax counter and "2" decrements the BER counter,
        /// both clamped at 0; any other state leaves them unchanged.
        /// </summary>
        private void updateRemaingTime(int seconds_elapsed_since_last_update = 1)
        {
            int relax_remain = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.RelaxTimeRemain).GetValue();
            int ber_remain = (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.BerMeasTimeRemain).GetValue();

            string state = Models.GetParamEnum(ModelId.MatrixSearchResults, ParameterId.CellScanState).ToString();
            switch (state)
            {
                case "1":
                    relax_remain = Math.Max(relax_remain - seconds_elapsed_since_last_update, 0);
                    Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.RelaxTimeRemain).SetValue(relax_remain);
                    break;

                case "2":
                    ber_remain = Math.Max(ber_remain - seconds_elapsed_since_last_update, 0);
                    Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.BerMeasTimeRemain).SetValue(ber_remain);
                    break;
            }

            // Estimate remaining time

            MatrixTableParam param = StateUtil.GetMeasuringMatrixParam();
            int num_cells = 0;
            // For the user matrix only its own total counts. Otherwise the totals of the measuring
            // preset and of every preset after it in index order are summed, and presets before it
            // are skipped.
            if (param.GetParamKey() == "MeasuredMatrix_User")
            {
                num_cells = param.CellsTotal;
            }
            else
            {
                bool found_measuring = false;
                for (int i = 0; i < 11; ++i)
                {
                    MatrixTableParam other = StateUtil.MatrixModel.GetMatrixPresetParam(i);
                    if (param.GetParamKey() == other.GetParamKey())
                    {
                        found_measuring = true;
                    }

                    if (found_measuring)
                    {
                        num_cells += other.CellsTotal;
                    }
                }
            }

            // CellsMeasured is zeroed in WaitingTimer at each preset, so this subtracts only the
            // current preset's progress.
            num_cells -= (int)Models.GetParamNum(ModelId.MatrixSearchResults, ParameterId.CellsMeasured).GetValue();

            int relax_time = (int)Models.GetParamNum(ModelId.MatrixSearchParameters, ParameterId.RelaxTime).GetValue();
            int test_time = (int)Models.GetParamNum(ModelId.MatrixSearchParameters, ParameterId.BerMeasureTime).GetValue();
            // Each remaining cell is charged relax time + BER time + 1.5 s, plus whatever is left
            // of the current cell. For example, 4 cells with relax 2 and test 10 give 4 * 13.5 =
            // 54, and with relax_remain 3 the total is 57. The cast truncates, so 3 cells give 40,
            // not 40.5.
            long estimated_remaining = (long)(num_cells * (relax_time + test_time + 1.5)) + relax_remain + ber_remain;

            StateUtil.SetRemainingTime(estimated_remaining);
        }

        public override void SettlingTimer()
        {
        }

        public override void GaitingTimer()
        {
        }
    }
}

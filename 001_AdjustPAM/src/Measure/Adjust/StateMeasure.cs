/*
 * Runs the PAM auto search as a timer-driven state machine over m_SubAdjustSequenceType. It
 * launches one sub-sequence per step and logs the run to XML. Start arms the waiting timer, and
 * WaitingTimer starts the sub-sequence for the current step. That sub-sequence's callback arms the
 * settling timer on DONE, where doChangeNextSequence picks the next step from the AdjustPAM_G0376A
 * settings, or the fifth timer on FAIL. FINISH ends through FourthTimer, which reports success and
 * aborts, while failures and unknown steps go through FifthTimer, which restores the initial Vrefs
 * and skew and reports the failed step; both ends run EndProcessing, which stops the instrument
 * search, restores ED measurement settings, writes the log and resets the step to
 * INITIAL_SEQUENCE.
 */
using System;
using System.Xml;
using System.IO;
using System.Threading;

using Framework;
using Framework.Param;
using System.Diagnostics;

namespace AdjustPAM.Measure.Adjust
{
    /// <summary>
    /// Each step is launched from WaitingTimer, which is armed by Start, by the settling timer
    /// after a step completes, or directly by a callback that picks the next step itself.
    /// </summary>
    public class StateMeasure : StateAdjustBase
    {
        /// <summary>
        /// Base name of the XML log files; terminateLog appends "_" plus an index and ".xml",
        /// giving PAMAutoSearchLog_0.xml for the first free slot.
        /// </summary>
        protected const string LogFileName = "PAMAutoSearchLog";
        /// <summary>
        /// Number of log file names tried, indexes 0 to 255; when all 256 files already exist,
        /// terminateLog saves nothing.
        /// </summary>
        private const int MAX_FILE_COUNT = 256;
        private bool isDFFSearchON;
        /// <summary>
        /// XML log of one run, created by initializeLog and saved by terminateLog; it is also
        /// handed to the sub-sequences through setXmlDocument.
        /// </summary>
        private XmlDocument document = null;
        /// <summary>
        /// Root PamAutoSearch element; StartCondition, SubSequence and endCondition are appended to
        /// it in that order.
        /// </summary>
        private XmlElement xmlRoot = null;
        /// <summary>
        /// SubSequence element passed to the sub-sequences through setXmlNode; in the saved file it
        /// sits between StartCondition and endCondition.
        /// </summary>
        private XmlElement SubSequenceLog = null;
        /// <summary>
        /// Times the run from initializeLog to terminateLog, where the elapsed span is written as
        /// ElapsedTime; it is created only when logging is on.
        /// </summary>
        private Stopwatch sw;
        private String m_dffsearch;
        /// <summary>
        /// Controls whether FinishMeasurement shows its own failure dialog. Start sets it true. The
        /// temporal CTLE and DFF, CTLE, PPG delay and center search callbacks overwrite it with the
        /// negation of the sub-sequence's m_FailedDialogDisplayed, and the other callbacks leave it
        /// as it was.
        /// </summary>
        private bool isDisplayFailDialog = true;

        public StateMeasure()
            : base(Framework.Meas.State.MEAS, "Meas_PAMAutoSearch")
        {
        }

        public override void Start()
        {
            // Reset for each run so that a flag left false by an earlier run does not hide this
            // run's failure dialog. The first step is whatever m_SubAdjustSequenceType holds,
            // which EndProcessing leaves at INITIAL_SEQUENCE after a finished or failed run.
            isDisplayFailDialog = true;
            UpdateMeasStatus("Setting system...");
            Meas.StartWaitingTimer(1);
        }

        public override void Stop()
        {
            // Stopping restores the live Vrefs and global skew from the Initial* values before the
            // base stop, so an interrupted search does not leave partial results applied.
            SetInitialSetting();
            base.Stop();
        }

        public override void FinishMeasurement()
        {
            // The dialog appears only for local operation, when IsRemote is false, and when the
            // last flag-setting callback found no dialog already displayed by its sub-sequence.
            if (!ScpiPackBase.IsRemote() && isDisplayFailDialog)
            {
                // The message is built before EndProcessing, because EndProcessing resets
                // m_SubAdjustSequenceType to INITIAL_SEQUENCE; at this point it still names the
                // step that failed, for example CTLE_SEARCH.
                string message = "PAM Auto Search failed in following state." + Environment.NewLine
                    + m_SubAdjustSequenceType.ToString();

                Conts.ShowMessageBox(message, "Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
            }

            // The same clean-up runs on the success path in FourthTimer; on the FifthTimer path
            // the step is never FINISH here.
            EndProcessing();

            base.FinishMeasurement();
        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        public override void WaitingTimer()
        {
            // A NULL step has no action and raises NotSupportedException instead of falling into
            // the default failure branch.
            if (m_SubAdjustSequenceType == SubAdjustSequenceType.NULL)
            {
                throw new NotSupportedException();
            }

            switch (m_SubAdjustSequenceType)
            {
                case SubAdjustSequenceType.INITIAL_SEQUENCE:
                    // First step: open the XML log, then arm the settling timer directly without
                    // running a sub-sequence, so that doChangeNextSequence picks the first real
                    // step from the CTLE and DFF auto search settings.
                    initializeLog();

                    ParamEnum isDFFSearchON_param = Models.GetParamEnum("AdjustPAM_G0376A", "DFFAutoSearch");
                    isDFFSearchON = isDFFSearchON_param.ToString() == "1";

                    Meas.StartSettlingTimer(1);
                    break;

                case SubAdjustSequenceType.TEMP_CTLE_AND_DELAY_SERACH:
                    // Each later case shows the step on the loopback monitor and starts its
                    // sub-sequence; the sub-sequence's callback, not this method, arms the next
                    // timer.
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", "Temporal CTLE and DFF Search", System.Drawing.Color.White);
                    CallTemporalCTLEandDFFSearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.MSB);
                    break;

                // PPG_DELAY_SEARCH and PPG_DELAY_SEARCH_2ND run the same search with the same
                // callback; they differ only in the step doChangeNextSequence chooses afterwards.
                case SubAdjustSequenceType.PPG_DELAY_SEARCH:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum PPG Delay", System.Drawing.Color.White);
                    CallPpgDelaySearchSequence();
                    break;

                case SubAdjustSequenceType.CTLE_SEARCH:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum CTLE", System.Drawing.Color.White);
                    CallCTLESearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.MSB);
                    break;

                case SubAdjustSequenceType.PPG_DELAY_SEARCH_2ND:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum PPG Delay", System.Drawing.Color.White);
                    CallPpgDelaySearchSequence();
                    break;

                case SubAdjustSequenceType.MSB_CENTER_SEARCH:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Coarsely Searching MSB Vref", System.Drawing.Color.White);
                    CallCenterSearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.MSB);
                    break;

                case SubAdjustSequenceType.LSB_COARSE_TRACKING:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Coarsely Searching LSB Vref", System.Drawing.Color.White);
                    CallLsbCoarseTrackingSearchSequence();
                    break;

                case SubAdjustSequenceType.LSB_COARSE:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Coarsely Searching LSB Vref", System.Drawing.Color.White);
                    CallLsbCoarseSearchSequence();
                    break;

                // LSB_COARSE_2ND is entered only from the failure branch of
                // CallbackLsbCoarseSearchSequence, after the sync loss bounds were moved, and it
                // uses a callback whose failure ends the run.
                case SubAdjustSequenceType.LSB_COARSE_2ND:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Coarsely Searching LSB Vref", System.Drawing.Color.White);
                    CallLsbCoarseSearch2ndSequence();
                    break;

                // The optimum steps differ only in the bit and eye they pass: Upper, LsbTracking
                // and Lower use the LSB, and Middle uses the MSB.
                case SubAdjustSequenceType.UPPER_OPTINUM:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum Upper Vref", System.Drawing.Color.White);
                    CallOptinumSearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.LSB, Measure.SubAdjust.SubAdjustBase.EyeSelect.Upper);
                    break;

                case SubAdjustSequenceType.LSB_OPTINUM:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum Upper & Lower Vref", System.Drawing.Color.White);
                    CallOptinumSearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.LSB, Measure.SubAdjust.SubAdjustBase.EyeSelect.LsbTracking);
                    break;

                case SubAdjustSequenceType.LOWER_OPTINUM:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum Lower Vref", System.Drawing.Color.White);
                    CallOptinumSearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.LSB, Measure.SubAdjust.SubAdjustBase.EyeSelect.Lower);
                    break;

                case SubAdjustSequenceType.MIDDLE_OPTINUM:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum Middle Vref", System.Drawing.Color.White);
                    CallOptinumSearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.MSB, Measure.SubAdjust.SubAdjustBase.EyeSelect.Middle);
                    break;

                case SubAdjustSequenceType.ED_AUTO_SEARCH:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum ED Delay & Threshold", System.Drawing.Color.White);
                    CallEdAutoSearchSequence();
                    break;

                case SubAdjustSequenceType.ED_AUTO_ADJUST:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum ED Delay & Threshold", System.Drawing.Color.White);
                    CallEdAutoAdjustSequence();
                    break;

                // The four ED delay steps are reached only after ED_AUTO_SEARCH fails, since
                // CallbackAutoSearchSequence is the only place that sets MSB_ED_ADJUST_FINE.
                case SubAdjustSequenceType.MSB_ED_ADJUST_FINE:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum ED Delay", System.Drawing.Color.White);
                    CallEdAdjustFineSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.MSB, Measure.SubAdjust.SubAdjustBase.EyeSelect.Middle);
                    break;

                case SubAdjustSequenceType.MSB_ED_ADJUST:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum ED Delay", System.Drawing.Color.White);
                    CallEdAdjustSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.MSB, Measure.SubAdjust.SubAdjustBase.EyeSelect.Middle);
                    break;

                case SubAdjustSequenceType.LSB_ED_ADJUST_FINE:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum ED Delay", System.Drawing.Color.White);
                    CallEdAdjustFineSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.LSB, Measure.SubAdjust.SubAdjustBase.EyeSelect.LsbBoth);
                    break;

                case SubAdjustSequenceType.LSB_ED_ADJUST:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Searching Optimum ED Delay", System.Drawing.Color.White);
                    CallEdAdjustSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit.LSB, Measure.SubAdjust.SubAdjustBase.EyeSelect.LsbBoth);
                    break;

                case SubAdjustSequenceType.FINISH:
                    UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Idle", System.Drawing.Color.White);
                    // FINISH arms FourthTimer instead of the settling timer, so
                    // doChangeNextSequence is never called with FINISH.
                    Meas.StartFourthTimer(1);
                    break;
                default:
                    // Any step without a case above takes the failure path through FifthTimer.
                    Meas.StartFifthTimer(1);
                    break;
            }
        }



        public override void SettlingTimer()
        {
            // Advances the step, then arms WaitingTimer to run it. Callbacks that set the next
            // step themselves arm WaitingTimer directly and skip this method, so the step they
            // chose is not advanced again.
            doChangeNextSequence();

            Meas.StartWaitingTimer(10);

        }

        public override void GaitingTimer()
        {

        }

        public override void FourthTimer()
        {
            // Success end: EndProcessing runs first, so terminateLog still sees FINISH. Unlike the
            // failure path, SetInitialSetting is not called, so the searched Vrefs and skew stay
            // applied.
            EndProcessing();
            if (!ScpiPackBase.IsRemote())
            {
                string message = "PAM Auto Search succeeded.";

                Conts.ShowMessageBox(message, "Information",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
            }

            // The current state is cleared and the timers are stopped before Abort, so no timer
            // armed earlier fires into this measure after the run ends.
            Framework.Meas.SetCurrentState(Framework.Meas.State.NULL);
            Framework.Meas.StopTimers();
            Abort();
        }


        public override void FifthTimer()
        {
            // Failure end: restore the initial Vrefs and skew first, so that FinishMeasurement's
            // EndProcessing logs the restored values as the end condition.
            SetInitialSetting();
            FinishMeasurement();
        }


        private void CallTemporalCTLEandDFFSearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit sb)
        {
            // The eye is Middle whatever bit is passed; the only call passes the MSB.
            AdjustPAM.Measure.SubAdjust.SubAdjustBase.EyeSelect es = Measure.SubAdjust.SubAdjustBase.EyeSelect.Middle;

            Measure.SubAdjust.temporalCTLEandDFFSearchSequence temporalCTLESearchSequence = new Measure.SubAdjust.temporalCTLEandDFFSearchSequence(sb, es, this);
            temporalCTLESearchSequence.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbacktemporalCTLEandDFFSearchSequence);
            // The shared log document and SubSequence node are passed before Start is called.
            // initializeLog creates them only when logging is on, and on a first run without
            // logging they are still null.
            temporalCTLESearchSequence.setXmlDocument(document);
            temporalCTLESearchSequence.setXmlNode(SubSequenceLog);
            SetSubSequence(temporalCTLESearchSequence);
            temporalCTLESearchSequence.Start();
        }

        private void CallCenterSearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit sb)
        {
            Measure.SubAdjust.SubAdjustBase.EyeSelect es;

            // Picks Middle for the MSB and LsbBoth for any other bit; WaitingTimer calls this only
            // with the MSB.
            if (sb == Measure.SubAdjust.SubAdjustBase.SignificantBit.MSB)
            {
                es = Measure.SubAdjust.SubAdjustBase.EyeSelect.Middle;
            }
            else
            {
                es = Measure.SubAdjust.SubAdjustBase.EyeSelect.LsbBoth;
            }

            Measure.SubAdjust.CenterSearchSequence centerSearchSequence = new Measure.SubAdjust.CenterSearchSequence(sb, es, this);
            centerSearchSequence.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackCenterSearchSequence);
            centerSearchSequence.setXmlDocument(document);
            centerSearchSequence.setXmlNode(SubSequenceLog);
            SetSubSequence(centerSearchSequence);
            centerSearchSequence.Start();
        }

        private void CallCTLESearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit sb)
        {
            Measure.SubAdjust.SubAdjustBase.EyeSelect es;

            // Same bit-to-eye choice as CallCenterSearchSequence; WaitingTimer also calls this
            // only with the MSB.
            if (sb == Measure.SubAdjust.SubAdjustBase.SignificantBit.MSB)
            {
                es = Measure.SubAdjust.SubAdjustBase.EyeSelect.Middle;
            }
            else
            {
                es = Measure.SubAdjust.SubAdjustBase.EyeSelect.LsbBoth;
            }

            Measure.SubAdjust.CTLESearchSequence CTLESearchSequence = new Measure.SubAdjust.CTLESearchSequence(sb, es, this);
            CTLESearchSequence.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackCTLESearchSequence);
            CTLESearchSequence.setXmlDocument(document);
            CTLESearchSequence.setXmlNode(SubSequenceLog);
            SetSubSequence(CTLESearchSequence);
            CTLESearchSequence.Start();
        }


        private void CallPpgDelaySearchSequence()
        {
            Measure.SubAdjust.PpgDelaySearch PpgDelaySearch = new Measure.SubAdjust.PpgDelaySearch(this);
            PpgDelaySearch.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackPpgDelaySearchSequence);
            PpgDelaySearch.setXmlDocument(document);
            PpgDelaySearch.setXmlNode(SubSequenceLog);
            SetSubSequence(PpgDelaySearch);
            PpgDelaySearch.Start();
        }


        private void CallOptinumSearchSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit sb, Measure.SubAdjust.SubAdjustBase.EyeSelect es)
        {
            // The bit and eye come straight from WaitingTimer. One callback serves all four
            // optimum steps, because doChangeNextSequence chooses the next step from the current
            // one.
            Measure.SubAdjust.OptinumVrefSearch optinumSearchSequence = new Measure.SubAdjust.OptinumVrefSearch(sb, es, this);
            optinumSearchSequence.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackOptinumSearchSequence);
            optinumSearchSequence.setXmlDocument(document);
            optinumSearchSequence.setXmlNode(SubSequenceLog);
            SetSubSequence(optinumSearchSequence);
            optinumSearchSequence.Start();
        }

        private void CallLsbCoarseTrackingSearchSequence()
        {
            Measure.SubAdjust.LSBCoarseTrackingSearch lsbCoarseTrackingSearch = new Measure.SubAdjust.LSBCoarseTrackingSearch(this);
            lsbCoarseTrackingSearch.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackLsbCoarseTrackingSearchSequence);
            lsbCoarseTrackingSearch.setXmlDocument(document);
            lsbCoarseTrackingSearch.setXmlNode(SubSequenceLog);
            SetSubSequence(lsbCoarseTrackingSearch);
            lsbCoarseTrackingSearch.Start();
        }

        private void CallLsbCoarseSearchSequence()
        {
            Measure.SubAdjust.LSBCoarseSearch lsbCoarseSearch = new Measure.SubAdjust.LSBCoarseSearch(this);
            lsbCoarseSearch.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackLsbCoarseSearchSequence);
            lsbCoarseSearch.setXmlDocument(document);
            lsbCoarseSearch.setXmlNode(SubSequenceLog);
            SetSubSequence(lsbCoarseSearch);
            lsbCoarseSearch.Start();
        }

        private void CallLsbCoarseSearch2ndSequence()
        {
            // Same LSBCoarseSearch as the first attempt but with
            // CallbackLsbCoarseSearchSequence2nd, whose failure ends the run, so the coarse search
            // is retried at most once per run.
            Measure.SubAdjust.LSBCoarseSearch lsbCoarseSearch = new Measure.SubAdjust.LSBCoarseSearch(this);
            lsbCoarseSearch.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackLsbCoarseSearchSequence2nd);
            lsbCoarseSearch.setXmlDocument(document);
            lsbCoarseSearch.setXmlNode(SubSequenceLog);
            SetSubSequence(lsbCoarseSearch);
            lsbCoarseSearch.Start();
        }

        private void CallEdAutoSearchSequence()
        {
            // This one sub-sequence comes from ElleVan rather than Measure.SubAdjust. It is set to
            // error-detector mode on the MSB interface.
            ElleVan.Measure.SUB.AutoSearchSequence edAutoSearch = new ElleVan.Measure.SUB.AutoSearchSequence(this);
            edAutoSearch.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackAutoSearchSequence);
            edAutoSearch.setXmlDocument(document);
            edAutoSearch.setXmlNode(SubSequenceLog);
            edAutoSearch.Mode = ElleVan.Measure.SUB.AutoSearchSequence.ASMode.mode_ed;
            edAutoSearch.If = ElleVan.Measure.SUB.AutoSearchSequence.ASIF.id_msb;
            SetSubSequence(edAutoSearch);
            edAutoSearch.Start();
        }

        private void CallEdAutoAdjustSequence()
        {
            // Unlike the other steps, this sub-sequence is given no log document or node.
            Measure.SubAdjust.AutoAdjustSequence edAutoAdjust = new Measure.SubAdjust.AutoAdjustSequence(this);
            edAutoAdjust.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackAutoAdjustSequence);
            SetSubSequence(edAutoAdjust);
            edAutoAdjust.Start();
        }


        private void CallEdAdjustSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit sb, Measure.SubAdjust.SubAdjustBase.EyeSelect es)
        {
            Measure.SubAdjust.EdDelaySearch edDelaySearch = new Measure.SubAdjust.EdDelaySearch(sb, es, this);
            edDelaySearch.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackEdAdjustSequence);
            edDelaySearch.setXmlDocument(document);
            edDelaySearch.setXmlNode(SubSequenceLog);
            SetSubSequence(edDelaySearch);
            edDelaySearch.Start();
        }

        private void CallEdAdjustFineSequence(Measure.SubAdjust.SubAdjustBase.SignificantBit sb, Measure.SubAdjust.SubAdjustBase.EyeSelect es)
        {
            Measure.SubAdjust.EdDelaySearchFine edAdjustFine = new Measure.SubAdjust.EdDelaySearchFine(sb, es, this);
            edAdjustFine.Callback = new SubSequenceBase.CallbackForStatusChanged(CallbackEdAdjustFineSequence);
            edAdjustFine.setXmlDocument(document);
            edAdjustFine.setXmlNode(SubSequenceLog);
            SetSubSequence(edAdjustFine);
            edAdjustFine.Start();
        }

        private void CallbackPAMPatternSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("Pattern Setting Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbacktemporalCTLEandDFFSearchSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            // Read before the status check, so it is also updated on DONE; a later step whose
            // callback does not touch the flag keeps this value for FinishMeasurement.
            isDisplayFailDialog = !subsequence.m_FailedDialogDisplayed;

            // FAIL goes to FifthTimer and the failure path, and DONE goes to the settling timer to
            // advance; any other status arms no timer.
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("Temporal CTLE and DFF Search Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackCTLESearchSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            isDisplayFailDialog = !subsequence.m_FailedDialogDisplayed;

            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("CTLE Search Failed.");

                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackPpgDelaySearchSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            isDisplayFailDialog = !subsequence.m_FailedDialogDisplayed;

            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("PPG Delay Search Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackCenterSearchSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            isDisplayFailDialog = !subsequence.m_FailedDialogDisplayed;

            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("Center Search Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackOptinumSearchSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            // No isDisplayFailDialog update here; FinishMeasurement uses the value left by the
            // last search callback that set it.
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("Optinum Search Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackLsbCoarseTrackingSearchSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("LSB Coarse Search Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackLsbCoarseSearchSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            // A failure of the first LSB coarse search is retried instead of ending the run: the
            // step is set to LSB_COARSE_2ND and WaitingTimer is armed directly, skipping
            // doChangeNextSequence.
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                m_SubAdjustSequenceType = SubAdjustSequenceType.LSB_COARSE_2ND;

                // Moves the top middle sync loss bound up and the bottom one down by 0.01 before
                // the retry; for example, a top of 0.05 and a bottom of -0.05 become 0.06 and
                // -0.06.
                double TopSyncLossMiddle = Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossMiddle").GetValue();
                double BottomSyncLossMiddle = Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossMiddle").GetValue();
                Models.GetParamNum("AdjustPAM_SearchResult", "TopSyncLossMiddle").SetValue(TopSyncLossMiddle + 0.01);
                Models.GetParamNum("AdjustPAM_SearchResult", "BottomSyncLossMiddle").SetValue(BottomSyncLossMiddle - 0.01);

                Meas.StartWaitingTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackLsbCoarseSearchSequence2nd(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("LSB Coarse Search Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackAutoSearchSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            // An ED auto search failure switches to the ED delay search chain at
            // MSB_ED_ADJUST_FINE, and WaitingTimer is armed directly so doChangeNextSequence does
            // not move past that step.
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                m_SubAdjustSequenceType = SubAdjustSequenceType.MSB_ED_ADJUST_FINE;
                Meas.StartWaitingTimer(1);

            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackAutoAdjustSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("ED Auto Adjust Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackEdAdjustSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("ED Delay Search Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void CallbackEdAdjustFineSequence(Framework.SubSequenceBase subsequence, Framework.SubSequenceBase.RunStatus status)
        {
            if (status == SubSequenceBase.RunStatus.FAIL)
            {
                this.UpdateMeasStatus("ED Delay Fine Search Failed.");
                Meas.StartFifthTimer(1);
            }
            else if (status == SubSequenceBase.RunStatus.DONE)
            {
                Meas.StartSettlingTimer(1);
            }
        }

        private void doChangeNextSequence()
        {

            ParamEnum param;
            // The CTLE and DFF auto search settings are read as item index strings on every call,
            // even for steps that do not use them; the later settings are compared through
            // ToString instead.
            param = Models.GetParamEnum("AdjustPAM_G0376A", "CTLEAutoSearch");
            string ctleSearch = param.GetItemIndex();

            param = Models.GetParamEnum("AdjustPAM_G0376A", "DFFAutoSearch");
            string dffSearch = param.GetItemIndex();

            switch (m_SubAdjustSequenceType)
            {
                case SubAdjustSequenceType.INITIAL_SEQUENCE:
                    // MiddleRefVolt is set to -0.01 before any search step runs.
                    Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").SetValue(-0.01);
                    m_dffsearch = dffSearch;
                    // Picks the first step. CTLE and DFF both on gives TEMP_CTLE_AND_DELAY_SERACH,
                    // DFF only gives PPG_DELAY_SEARCH, CTLE only gives CTLE_SEARCH and neither
                    // gives MSB_CENTER_SEARCH. An index other than "0" or "1" matches no branch
                    // and leaves the step at INITIAL_SEQUENCE, so the next WaitingTimer repeats
                    // the initial step.
                    if (ctleSearch == "0" && dffSearch == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.PPG_DELAY_SEARCH;
                    }
                    else if (ctleSearch == "1" && dffSearch == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.TEMP_CTLE_AND_DELAY_SERACH;
                    }
                    else if (ctleSearch == "0" && dffSearch == "0")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.MSB_CENTER_SEARCH;
                    }
                    else if (ctleSearch == "1" && dffSearch == "0")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.CTLE_SEARCH;
                    }
                    break;

                case SubAdjustSequenceType.TEMP_CTLE_AND_DELAY_SERACH:
                    m_SubAdjustSequenceType = SubAdjustSequenceType.PPG_DELAY_SEARCH;
                    break;

                // With both searches on, the order is TEMP_CTLE_AND_DELAY_SERACH,
                // PPG_DELAY_SEARCH, CTLE_SEARCH, PPG_DELAY_SEARCH_2ND, then MSB_CENTER_SEARCH.
                // With only one search on, the single CTLE or PPG step leads straight to
                // MSB_CENTER_SEARCH.
                case SubAdjustSequenceType.PPG_DELAY_SEARCH:
                    if (ctleSearch == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.CTLE_SEARCH;
                    }
                    else
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.MSB_CENTER_SEARCH;
                    }
                    break;

                case SubAdjustSequenceType.CTLE_SEARCH:
                    if (dffSearch == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.PPG_DELAY_SEARCH_2ND;
                    }
                    else
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.MSB_CENTER_SEARCH;
                    }
                    break;

                case SubAdjustSequenceType.PPG_DELAY_SEARCH_2ND:
                    m_SubAdjustSequenceType = SubAdjustSequenceType.MSB_CENTER_SEARCH;
                    break;

                case SubAdjustSequenceType.MSB_CENTER_SEARCH:
                    ParamEnum param2 = Models.GetParamEnum("AdjustPAM_G0376A", "VrefTracking");
                    // A VrefTracking value of "0" takes the LSB_COARSE path through the Upper,
                    // Lower and Middle optimum steps. Any other value takes the tracking path
                    // through LSB_OPTINUM and Middle.
                    if (param2.ToString() == "0")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.LSB_COARSE;
                    }
                    else
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.LSB_COARSE_TRACKING;
                    }
                    break;

                case SubAdjustSequenceType.LSB_COARSE_TRACKING:
                    ParamEnum param4 = Models.GetParamEnum("AdjustPAM_G0376A", "ShortTimeSearch");
                    // A ShortTimeSearch value of "1" ends the run after the coarse search and
                    // skips the optimum and ED steps; initializeLog records this choice as
                    // SearchMode Coarse.
                    if (param4.ToString() == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.FINISH;
                    }
                    else
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.LSB_OPTINUM;
                    }
                    break;

                case SubAdjustSequenceType.LSB_COARSE:
                    ParamEnum param5 = Models.GetParamEnum("AdjustPAM_G0376A", "ShortTimeSearch");
                    if (param5.ToString() == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.FINISH;
                    }
                    else
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.UPPER_OPTINUM;
                    }
                    break;

                case SubAdjustSequenceType.LSB_COARSE_2ND:
                    ParamEnum param6 = Models.GetParamEnum("AdjustPAM_G0376A", "ShortTimeSearch");
                    if (param6.ToString() == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.FINISH;
                    }
                    else
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.UPPER_OPTINUM;
                    }
                    break;

                case SubAdjustSequenceType.LSB_OPTINUM:
                    m_SubAdjustSequenceType = SubAdjustSequenceType.MIDDLE_OPTINUM;
                    break;

                case SubAdjustSequenceType.UPPER_OPTINUM:
                    m_SubAdjustSequenceType = SubAdjustSequenceType.LOWER_OPTINUM;
                    break;

                case SubAdjustSequenceType.LOWER_OPTINUM:
                    m_SubAdjustSequenceType = SubAdjustSequenceType.MIDDLE_OPTINUM;
                    break;

                case SubAdjustSequenceType.MIDDLE_OPTINUM:
                    ParamEnum DFF = Models.GetParamEnum("AdjustPAM_G0376A", "DFF");
                    // A DFF value of "1" chooses ED_AUTO_ADJUST and anything else ED_AUTO_SEARCH;
                    // both lead to FINISH when they complete.
                    if (DFF.ToString() == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.ED_AUTO_ADJUST;
                    }
                    else
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.ED_AUTO_SEARCH;
                    }
                    break;

                case SubAdjustSequenceType.ED_AUTO_SEARCH:
                case SubAdjustSequenceType.ED_AUTO_ADJUST:
                    m_SubAdjustSequenceType = SubAdjustSequenceType.FINISH;
                    break;

                case SubAdjustSequenceType.MSB_ED_ADJUST_FINE:
                    ParamEnum param8 = Models.GetParamEnum("AdjustPAM_SearchResult", "FindErrorFreeInEdDelaySearch");
                    // A value of "1" inserts the full MSB delay search before the LSB fine step.
                    // The flag is then reset to "0", so the next fine step's check does not see
                    // this step's value.
                    if (param8.ToString() == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.MSB_ED_ADJUST;
                    }
                    else
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.LSB_ED_ADJUST_FINE;
                    }
                    param8.SetText("0");
                    break;

                case SubAdjustSequenceType.MSB_ED_ADJUST:
                    m_SubAdjustSequenceType = SubAdjustSequenceType.LSB_ED_ADJUST_FINE;
                    break;

                case SubAdjustSequenceType.LSB_ED_ADJUST_FINE:
                    ParamEnum param9 = Models.GetParamEnum("AdjustPAM_SearchResult", "FindErrorFreeInEdDelaySearch");
                    // Same check for the LSB: without a "1", the run finishes right after the fine
                    // step, and the flag is reset again.
                    if (param9.ToString() == "1")
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.LSB_ED_ADJUST;
                    }
                    else
                    {
                        m_SubAdjustSequenceType = SubAdjustSequenceType.FINISH;
                    }
                    param9.SetText("0");
                    break;

                case SubAdjustSequenceType.LSB_ED_ADJUST:
                    m_SubAdjustSequenceType = SubAdjustSequenceType.FINISH;
                    break;
            }
        }


        private Measure.SUB.PAMPatternSequence CreatePAMPatternSequence()
        {
            return Measure.PATTERN.StateSet.CreatePAMPatternSequence(this,
                            new SubSequenceBase.CallbackForStatusChanged(CallbackPAMPatternSequence));
        }


        private void EndProcessing()
        {
            // The stop command is sent only when the status query reports "1", to the module that
            // was queried.
            if (this.Query(":SENSe:MEASure:AADJust32:STAT?", ParamBase.ModType.DCA, 30000) == "1")
            {
                Send(":SENSe:MEASure:AADJust32:STOP", ParamBase.ModType.DCA, 30000);
            }

            // Waits 1000 ms after the stop check before the ED settings are restored.
            Thread.Sleep(1000);

            // Restores the ED alarm mode and calculation from the strings held in
            // AdjustPAM_SearchResult, then restarts the measurement on the DIF module.
            Send(":SENSe:MEASure:EALarm:MODE " + Models.GetParamString("AdjustPAM_SearchResult", "EdMeasurementMode").ToString(), ParamBase.ModType.DIF, 30000);
            Send(":DISPlay:RESult:EALarm:CALCuration " + Models.GetParamString("AdjustPAM_SearchResult", "EdMeasurementCalc").ToString(), ParamBase.ModType.DIF, 30000);
            Send(":SENS:MEAS:STAR", ParamBase.ModType.DIF, 30000);

            this.UpdateLoopbackMonitor("AdjustPAM", "PAMAutoSearchState", " Idle", System.Drawing.Color.White);

            RecallEnable();

            AdjustPAM.Controller.ContAdjustPAM cont = (Controller.ContAdjustPAM)Conts.GetCont("AdjustPAM");
            cont.SetEnableforPamAutoSearch(true);

            terminateLog();

            // Reset after the log has recorded how far the search came, so that the next run
            // begins from the initial step.
            m_SubAdjustSequenceType = SubAdjustSequenceType.INITIAL_SEQUENCE;
        }

        private void SetInitialSetting()
        {
            // Copies each Initial* value from AdjustPAM_SearchResult back into the live Lower,
            // Upper and Middle RefVolt and GlobalSkew; the CTLE gain and ED delays are not
            // touched.
            Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").
                SetValue(Models.GetParamNum("AdjustPAM_SearchResult", "InitialLowerVref").GetValue());
            Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").
                SetValue(Models.GetParamNum("AdjustPAM_SearchResult", "InitialUpperVref").GetValue());
            Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").
                SetValue(Models.GetParamNum("AdjustPAM_SearchResult", "InitialMiddleVref").GetValue());
            Models.GetParamNum("AdjustPAM_Skew", "GlobalSkew").
                SetValue(Models.GetParamNum("AdjustPAM_SearchResult", "InitialGlobalSkew").GetValue());
        }

        private void initializeLog()
        {
            // When logging is off, document, xmlRoot, SubSequenceLog and sw are not assigned and
            // keep their previous values.
            if (Models.Log.IsLoggingOn())
            {
                document = new XmlDocument();

                // Create Stop watch
                sw = new Stopwatch();
                sw.Start();

                // Write xml declaration.
                XmlDeclaration xmldecl = document.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlRoot = document.CreateElement("PamAutoSearch");

                document.AppendChild(xmldecl);
                document.AppendChild(xmlRoot);

                XmlElement start = document.CreateElement("StartCondition");
                xmlRoot.AppendChild(start);

                XmlElement elem = document.CreateElement("StartTime");
                // DateTime.Now.ToString uses the current culture's format, so the start time text
                // differs between machine settings.
                elem.InnerText = DateTime.Now.ToString();
                start.AppendChild(elem);

                ParamEnum ctle_param = Models.GetParamEnum("AdjustPAM_G0376A", "CTLEAutoSearch");
                bool isCTLEAutoSearchON = ctle_param.ToString() == "1";

                XmlElement ctleEnable = document.CreateElement("CTLEAutoSaerchEnable");
                ctleEnable.InnerText = isCTLEAutoSearchON ? "Enable" : "Disable";
                start.AppendChild(ctleEnable);

                ParamEnum dff_param = Models.GetParamEnum("AdjustPAM_G0376A", "DFFAutoSearch");
                bool isDFFAutoSearchON = dff_param.ToString() == "1";

                XmlElement DFFEnable = document.CreateElement("DFFAutoSaerchEnable");
                DFFEnable.InnerText = isDFFAutoSearchON ? "Enable" : "Disable";
                start.AppendChild(DFFEnable);

                ParamEnum stype_param = Models.GetParamEnum("AdjustPAM_G0376A", "ShortTimeSearch");
                // A ShortTimeSearch value of "1" is logged as Coarse and anything else as Fine,
                // matching the branch doChangeNextSequence takes after the coarse LSB steps.
                bool isCoarse = stype_param.ToString() == "1";

                XmlElement searchMode = document.CreateElement("SearchMode");
                searchMode.InnerText = isCoarse ? "Coarse" : "Fine";
                start.AppendChild(searchMode);

                ParamNum onofLOFF = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle", "TotalAmplitude");
                XmlElement oonoff = document.CreateElement("TotalAmplitude");
                oonoff.InnerText = onofLOFF.GetValue().ToString();
                start.AppendChild(oonoff);

                XmlElement bitrate = document.CreateElement("Bitrate");
                bitrate.InnerText = Models.GetParamNum("SetSQA", "PpgOpeBitrate").GetValue().ToString();
                start.AppendChild(bitrate);

                XmlElement pattern = document.CreateElement("Pattern");
                // Pattern, input mode and DFF are logged as item text, while the decisions in
                // doChangeNextSequence compare indexes or ToString values.
                pattern.InnerText = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect").GetItemText();
                start.AppendChild(pattern);

                XmlElement inCond = document.CreateElement("InputCondition");
                inCond.InnerText = Models.GetParamEnum("AdjustPAM_G0376A", "Mode").GetItemText();
                start.AppendChild(inCond);

                XmlElement dff = document.CreateElement("DFF");
                dff.InnerText = Models.GetParamEnum("AdjustPAM_G0376A", "DFF").GetItemText();
                start.AppendChild(dff);

                XmlElement gain = document.CreateElement("CTLEGain");
                gain.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").GetValue().ToString();
                start.AppendChild(gain);

                // The start DataDelay and Vrefs come from the Initial* values kept before the
                // search zeroed the Vrefs. The end condition reads the live values instead.
                XmlElement skew = document.CreateElement("DataDelay");
                skew.InnerText = Models.GetParamNum("AdjustPAM_SearchResult", "InitialGlobalSkew").GetValue().ToString();
                start.AppendChild(skew);

                XmlElement uv = document.CreateElement("UpperRefVolt");
                uv.InnerText = Models.GetParamNum("AdjustPAM_SearchResult", "InitialUpperVref").GetValue().ToString();
                start.AppendChild(uv);

                XmlElement mv = document.CreateElement("MiddleRefVolt");
                mv.InnerText = Models.GetParamNum("AdjustPAM_SearchResult", "InitialMiddleVref").GetValue().ToString();
                start.AppendChild(mv);

                XmlElement lv = document.CreateElement("LowerRefVolt");
                lv.InnerText = Models.GetParamNum("AdjustPAM_SearchResult", "InitialLowerVref").GetValue().ToString();
                start.AppendChild(lv);

                XmlElement edMsbDelay = document.CreateElement("EDMSBDelay");
                // The ED delays are queried live from the TDE_B and TDE_C modules; a reply that is
                // not an integer is logged as 0 through GetTargetEdDelay.
                edMsbDelay.InnerText = GetTargetEdDelay(ParamBase.ModType.TDE_B).ToString();
                start.AppendChild(edMsbDelay);

                XmlElement edLsbDelay = document.CreateElement("EDLSBDelay");
                edLsbDelay.InnerText = GetTargetEdDelay(ParamBase.ModType.TDE_C).ToString();
                start.AppendChild(edLsbDelay);

                // Appended after StartCondition and before terminateLog adds endCondition, so
                // entries placed under it follow the start values in the file.
                SubSequenceLog = document.CreateElement("SubSequence");
                xmlRoot.AppendChild(SubSequenceLog);
            }
        }

        private void terminateLog()
        {
            // Runs only when logging is on at the end of the run; it adds endCondition after the
            // SubSequence element and saves the document.
            if (Models.Log.IsLoggingOn())
            {
                sw.Stop();

                XmlElement end = document.CreateElement("endCondition");
                xmlRoot.AppendChild(end);

                XmlElement elapsedTime = document.CreateElement("ElapsedTime");
                elapsedTime.InnerText = sw.Elapsed.ToString();
                end.AppendChild(elapsedTime);

                XmlElement isEnd = document.CreateElement("SearchFinish");
                // Finished only on the FourthTimer path, where the step is FINISH; the failure
                // paths write NotFinished.
                isEnd.InnerText = m_SubAdjustSequenceType == SubAdjustSequenceType.FINISH ? "Finished" : "NotFinished";
                end.AppendChild(isEnd);

                XmlElement gain = document.CreateElement("CTLEGain");
                gain.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain").GetValue().ToString();
                end.AppendChild(gain);

                XmlElement skew = document.CreateElement("DataDelay");
                // The end values are read live, unlike the Initial* start values; on the
                // FifthTimer path SetInitialSetting has already run, so the restored Vrefs and
                // skew are what gets recorded.
                skew.InnerText = Models.GetParamNum("AdjustPAM_Skew", "GlobalSkew").GetValue().ToString();
                end.AppendChild(skew);

                XmlElement uv = document.CreateElement("UpperRefVolt");
                uv.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").GetValue().ToString();
                end.AppendChild(uv);

                XmlElement mv = document.CreateElement("MiddleRefVolt");
                mv.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").GetValue().ToString();
                end.AppendChild(mv);

                XmlElement lv = document.CreateElement("LowerRefVolt");
                lv.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").GetValue().ToString();
                end.AppendChild(lv);

                XmlElement edMsbDelay = document.CreateElement("EDMSBDelay");
                edMsbDelay.InnerText = GetTargetEdDelay(ParamBase.ModType.TDE_B).ToString();
                end.AppendChild(edMsbDelay);

                XmlElement edLsbDelay = document.CreateElement("EDLSBDelay");
                edLsbDelay.InnerText = GetTargetEdDelay(ParamBase.ModType.TDE_C).ToString();
                end.AppendChild(edLsbDelay);

                string filePath = "";
                // Relative file names resolve against the process's current directory. The first
                // index without a file is used; for example, with _0 and _1 present the log goes
                // to PAMAutoSearchLog_2.xml, and existing files are not overwritten.
                for (int i = 0; i < MAX_FILE_COUNT; i++)
                {
                    filePath = LogFileName + "_" + i + ".xml";
                    if (!File.Exists(filePath))
                    {
                        document.Save(filePath);
                        break;
                    }
                }
            }
        }

        private int GetTargetEdDelay(ParamBase.ModType mt)
        {
            int delay;
            // Queries the input clock delay in UI. int.TryParse leaves delay at 0 when the reply
            // is not an integer: "12" gives 12, while "12.5" or an empty reply gives 0.
            int.TryParse(Query(":INPut:CLOCk:DELay? UI", mt, 30000), out delay);

            return delay;
        }
    }
}

/*
 * Prepares one CYLATRO set point through chained timer and sub-sequence callbacks. Start reads the
 * retry limit and arms WaitingTimer. WaitingTimer either loads the PAM pattern through
 * PAMPatternSequence or, in APAM mode with an equipment setup selected, goes straight to
 * JudgeAutoSearchManualSetting, which picks AutoSearchSequence or CallAlarmCheckFunction.
 * CallAlarmCheckFunction applies threshold and delay and starts a BER run that GaitingTimer polls
 * and classifies, retrying lost clock or sync up to the configured count. Success ends in
 * FinishSetSequence, which copies the current threshold and phase positions into the last-position
 * parameters that the next pattern load compares against, then arms FourthTimer; each reported
 * failure arms FifthTimer.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using Framework.ModuleElements;
using ElleVan.Model;
using ElleVan.Measure.SUB;
using State = Framework.Meas.State;

namespace ElleVan.Measure.CYLATRO
{
    /// <summary>
    /// Set state of the CYLATRO measurement. It prepares one point by loading the PAM pattern, running
    /// auto search when it is on, setting threshold and delay, and then running a BER run that
    /// checks for clock or sync loss. It ends on FourthTimer on success and on FifthTimer on any
    /// failure.
    /// </summary>
    public class StateSet : StateCylatroBase
    {
        #region Constructors

        /// <summary>
        /// Both retry fields start at zero, and the limit stays zero until CallAlarmCheckFunction
        /// raises it, so a BER result seen before that point is never retried.
        /// </summary>
        public StateSet() : base(State.Set)
        {
            this.m_AlarmCheckRetryMax = 0;
            this.m_AlarmCheckRetryCount = 0;
        }

        #endregion Constructors

        #region Public Methods

        public override void Start()
        {
            // Clearing the active limit here means a set step that never reaches
            // CallAlarmCheckFunction carries no retry budget over from a previous run.
            this.m_AlarmCheckRetryMax = 0;

            // When the key is missing the call returns null and ALARMCHECK_RETRY_MAX keeps its
            // previous value, which is 0 on a fresh instance; a non-numeric value makes int.Parse
            // throw FormatException out of Start.
            string retry = Models.GetAppConfigValue("Alarm Check Retry");
            if (retry != null)
            {
                ALARMCHECK_RETRY_MAX = int.Parse(retry);
            }

            // Resetting the count gives each set step a fresh retry budget.
            this.m_AlarmCheckRetryCount = 0;

            // The rest of the step runs from WaitingTimer 1 ms later, not inside Start.
            Meas.StartWaitingTimer(1); //Call the WaitingTimer method
        }

        public override void Stop()
        {
            Meas.SetCurrentState(State.Measure);
            Meas.Stop();
        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        public override void WaitingTimer()
        {
            // The three parameters are compared by their display text, so the match depends on
            // those exact item strings.
            bool isPam4 = Models.GetParamEnum("SetSQA", "ModulationType").GetItemText().Equals("PAM4");
            bool isErrorRate = Models.GetParamEnum("SetSQA", "CylatroDetectionUnit").GetItemText().Equals("Error Rate");
            bool isSymbol = Models.GetParamEnum("SetSQA", "CylatroJudgeTarget").GetItemText().Equals("Symbol");

            // PAM4SymbolSyncMode is forced to "0" and synced only when the point is PAM4, measured
            // as error rate and judged per symbol; this happens before any pattern or search work.
            if (isPam4 && isErrorRate && isSymbol)
            {
                this.UpdateAndSyncParameter("SetSQA", "PAM4SymbolSyncMode", "0");
            }

            // In APAM mode with an equipment setup other than "None", the pattern load is skipped
            // entirely, and the return keeps CallPAMPatternSequence from also running.
            if(Models.GetCurrentScpiMode() == "APAM") //Pam/Pam Mode
            {
                string selectEqSetup = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
                if (selectEqSetup != "None")
                {
                    JudgeAutoSearchManualSetting();
                    return;
                }
            }

            // From here the flow continues asynchronously: JudgeAutoSearchManualSetting runs from
            // CallbackPAMPatternSequence once the pattern load completes.
            CallPAMPatternSequence();
        }

        public override void SettlingTimer()
        {
            // empty
        }

        /// <summary>
        /// Polls the BER run started by doBERMeasurement and, once it ends, decides between a
        /// retry, a failure and the finish.
        /// </summary>
        public override void GaitingTimer()
        {
            ParamBase.ModType edModType = GetEdModType();

            // The execution flag is read through the lane-specific parameter name and turned into
            // a string; "0" means the run has finished, and any other value means it is still
            // running.
            string measValue = this.SendQueryGetIntValue("RsltMeasBer",
                                                         GetMultiLaneParam(ParameterId.MultiLane.EdMeasurementExecFlg, edModType),
                                                         ParamBase.ModType.NULL).ToString();

            string clockLossModeIntervalFlag = null;
            string syncLossModeIntervalFlag = null;
            if (measValue != "0") // measurement continue
            {
                // Call the GaitingTimer method after wait 500 msec
                Meas.StartGaitingTimer(MEAS_INTERVAL);
            }
            else
            {
                // Both flags are read only after the run has ended, so they describe the finished
                // run.
                QueryClockSyncLossInterval(ref clockLossModeIntervalFlag,
                                           ref syncLossModeIntervalFlag,
                                           edModType);

                BERResult berResult;
                // Clock loss is checked first, so a run that reports both losses counts as
                // CLOCK_LOSS; any flag value other than "0" counts as a loss.
                if (clockLossModeIntervalFlag != "0")
                {
                    berResult = BERResult.CLOCK_LOSS; //Clock Loss
                }
                else if (syncLossModeIntervalFlag != "0")
                {
                    berResult = BERResult.SYNC_LOSS; //Sync Loss
                }
                else
                {
                    berResult = BERResult.ERROR_FREE; //Error Free
                }

                // A loss reruns the measurement while the count is below the limit. Example with a
                // limit of 2: the first loss sets the count to 1 and reruns, the second sets it to
                // 2 and reruns, and the third finds 2 not below 2 and is reported, so at most
                // three runs occur. An error-free result is never retried.
                if (berResult != BERResult.ERROR_FREE && m_AlarmCheckRetryCount < m_AlarmCheckRetryMax)     // Condition for Alarm Check retry
                {
                    m_AlarmCheckRetryCount++;
                    this.doBERMeasurement();
                }
                else
                {
                    CallbackAlarmCheckFunction(berResult);
                }
            }
        }

        /// <summary>
        /// Switches to Measure and re-arms the same timer after 1 ms, so the next FourthTimer tick
        /// fires with Measure as the current state.
        /// </summary>
        public override void FourthTimer()
        {
            Meas.SetCurrentState(State.Measure);
            Meas.StartFourthTimer(CALL_TIMER_INTERVAL);
        }

        /// <summary>
        /// Same hand-over as FourthTimer, but on the failure timer.
        /// </summary>
        public override void FifthTimer()
        {
            Meas.SetCurrentState(State.Measure);
            Meas.StartFifthTimer(CALL_TIMER_INTERVAL);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Starts a BER run on the ED module or the selected lane and schedules the first poll; it
        /// is called from CallAlarmCheckFunction and again for each retry.
        /// </summary>
        private void doBERMeasurement()
        {
            // Remote command of the instrument, Start measurement
            this.Send(":SENSe:MEASure:STARt", GetEdModType());

            // Call the GaitingTimer method after wait 500 msec
            Meas.StartGaitingTimer(MEAS_INTERVAL);
        }

        /// <summary>
        /// Builds and starts the pattern-load sub-sequence, choosing which modules get a pattern
        /// from the current and last threshold positions.
        /// </summary>
        private void CallPAMPatternSequence()
        {
            PAMPatternSequence pamPatternSequence;

            pamPatternSequence = new PAMPatternSequence(this);
            pamPatternSequence.Callback = this.CallbackPAMPatternSequence;

            ParamEnum CurrentThresholdPositionParamEnum = (ParamEnum)Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition");
            ParamEnum LastThresholdPositionParamEnum    = (ParamEnum)Models.GetParamEnum("StateCylatro", "LastThresholdPosition");

            // The PPG pattern is loaded only for a non-zero current position while the last
            // position is still "0". For example, current "2" and last "0" gives PAM4, while
            // current "3" and last "2" gives NONE.
            if (CurrentThresholdPositionParamEnum.ToString() == "0"
             || LastThresholdPositionParamEnum.ToString() != "0")
            {
                pamPatternSequence.PPGPAMSelect = PAMPatternSequence.PPG_PAMType.NONE;
            }
            else
            {
                pamPatternSequence.PPGPAMSelect = PAMPatternSequence.PPG_PAMType.PAM4;
            }

            // The ED pattern is reloaded only when the position is non-zero and differs from the
            // last successful point. Positions "2", "3" and "4" select the upper, middle and lower
            // level, and "1" or any other value selects none.
            if (CurrentThresholdPositionParamEnum.ToString() == "0" ||
                CurrentThresholdPositionParamEnum.ToString() == LastThresholdPositionParamEnum.ToString())
            {
                pamPatternSequence.EDPAMSelect = PAMPatternSequence.ED_PAMType.NONE;
            }
            else
            {
                switch (CurrentThresholdPositionParamEnum.ToString())
                {
                    case "0": //NONE
                    case "1": //END
                        pamPatternSequence.EDPAMSelect = PAMPatternSequence.ED_PAMType.NONE;
                        break;

                    case "2":
                        pamPatternSequence.EDPAMSelect = PAMPatternSequence.ED_PAMType.PAM4_UPPER;
                        break;

                    case "3":
                        pamPatternSequence.EDPAMSelect = PAMPatternSequence.ED_PAMType.PAM4_MIDDLE;
                        break;

                    case "4":
                        pamPatternSequence.EDPAMSelect = PAMPatternSequence.ED_PAMType.PAM4_LOWER;
                        break;

                    default:
                        pamPatternSequence.EDPAMSelect = PAMPatternSequence.ED_PAMType.NONE;
                        break;
                }
            }
            
            // When the PPG connect key is a ConnectKeyPAM4Module, the PPG load is turned off
            // whatever was chosen above; these overrides run last, so they take precedence.
            ConnectKeyPAM4Module connectKeyPAM4Module = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG) as ConnectKeyPAM4Module;
            if (connectKeyPAM4Module != null)
            {
                pamPatternSequence.PPGPAMSelect = PAMPatternSequence.PPG_PAMType.NONE;
            }

            // Same override for the ED side.
            ConnectKeyPAM4Module connectKeyPAM4ModuleForED = Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED) as ConnectKeyPAM4Module;
            if (connectKeyPAM4ModuleForED != null)
            {
                pamPatternSequence.EDPAMSelect = PAMPatternSequence.ED_PAMType.NONE;
            }

            // The pattern name comes from the APAM adjust parameters in APAM mode and from the
            // PAMSet parameters otherwise.
            if (Models.GetCurrentScpiMode() == "APAM") //Pam/Pam Mode
            {
                pamPatternSequence.PAMPatternName = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect").GetItemText();
            }
            else
            {
                pamPatternSequence.PAMPatternName = Models.GetParamEnum("PAMSet", "PAMPatternSelect").GetItemText();
            }
            // SetSubSequence is called before Start, the same order used for the auto-search
            // sequence.
            this.SetSubSequence(pamPatternSequence);

            pamPatternSequence.Start();
        }

        /// <summary>
        /// Configures AutoSearchSequence from three parameters; any value outside the handled cases
        /// throws NotSupportedException instead of arming FifthTimer.
        /// </summary>
        private void CallAutoSearchSequence()
        {
            // Handling of Auto Search Setting

            AutoSearchSequence autoSearchSequence;
            autoSearchSequence = new AutoSearchSequence(this);
            autoSearchSequence.Callback = this.CallbackAutoSearchSequence;

            autoSearchSequence.StartType = AutoSearchSequence.ASStartType.NORMAL_START;

            // Value "0" (off) does not reach here, because JudgeAutoSearchManualSetting handles
            // it; "1" to "4" map to fine, coarse, PAM fine and PAM coarse.
            switch (Models.GetParamEnum("SetSQA", "CylatroAutoSearchOnOff").ToString())
            {
                case "1":
                    autoSearchSequence.Mode = AutoSearchSequence.ASMode.FINE;
                    break;
                case "2":
                    autoSearchSequence.Mode = AutoSearchSequence.ASMode.COARSE;
                    break;
                case "3":
                    autoSearchSequence.Mode = AutoSearchSequence.ASMode.PAM_Fine;
                    break;
                case "4":
                    autoSearchSequence.Mode = AutoSearchSequence.ASMode.PAM_Coarse;
                    break;
                default:
                    throw new NotSupportedException("StateSet CylatroAutoSearchOnOff Fail.");
            }

            // The last phase position picks the search direction: "0" searches threshold and
            // phase, and "1" searches threshold only.
            switch (Models.GetParamEnum("StateCylatro", "LastPhasePosition").ToString())
            {
                case "0":
                    autoSearchSequence.DirectionSelect = AutoSearchSequence.ASDirection.Threshold_Phase;
                    break;
                case "1":
                    autoSearchSequence.DirectionSelect = AutoSearchSequence.ASDirection.Threshold;
                    break;
                default:
                    throw new NotSupportedException("StateSet LastPhasePosition Fail.");
            }

            // Same position-to-level mapping as the pattern load, except that an unknown value
            // throws here.
            switch (Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition").ToString())
            {
                case "0":
                case "1":
                    autoSearchSequence.PAMSelect = AutoSearchSequence.ASPAMType.NONE;
                    break;
                case "2":
                    autoSearchSequence.PAMSelect = AutoSearchSequence.ASPAMType.PAM4_UPPER;
                    break;
                case "3":
                    autoSearchSequence.PAMSelect = AutoSearchSequence.ASPAMType.PAM4_MIDDLE;
                    break;
                case "4":
                    autoSearchSequence.PAMSelect = AutoSearchSequence.ASPAMType.PAM4_LOWER;
                    break;
                default:
                    throw new NotSupportedException("StateSet CurrentThresholdPosition Fail.");
            }

            this.SetSubSequence(autoSearchSequence);

            autoSearchSequence.Start();

            // The status text is posted after Start returns; completion or failure arrives later
            // through CallbackAutoSearchSequence.
            UpdateMeasStatus("Auto Search Started.");
        }

        /// <summary>
        /// Applies threshold and delay for the current level, then starts the BER run that serves
        /// as the alarm check.
        /// </summary>
        private void CallAlarmCheckFunction()
        {
            Model_PAMSet_VthDelay pamVthDelayModel = (Model_PAMSet_VthDelay)Models.GetModel("PAMSet_VthDelay");
            // The retry budget becomes active here, just before the first BER run of the point.
            this.m_AlarmCheckRetryMax = ALARMCHECK_RETRY_MAX;

            bool isSucceeded;

            // Positions "0", "1" and unknown values need no setting and count as success; "2" to
            // "4" apply the upper, middle or lower level.
            switch (Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition").ToString())
            {
                case "0": //NONE
                case "1": //END
                    isSucceeded = true; break;

                case "2":
                    isSucceeded = pamVthDelayModel.SetPAMVthDelay(Model_PAMSet_VthDelay.ED_PAMType.UPPER); break;

                case "3":
                    isSucceeded = pamVthDelayModel.SetPAMVthDelay(Model_PAMSet_VthDelay.ED_PAMType.MIDDLE); break;

                case "4":
                    isSucceeded = pamVthDelayModel.SetPAMVthDelay(Model_PAMSet_VthDelay.ED_PAMType.LOWER); break;

                default:
                    isSucceeded = true; break;
            }

            if (!isSucceeded)
            {
                UpdateMeasStatus("Threshold and Delay, Setting Failed.");
                Meas.StartFifthTimer(CALL_TIMER_INTERVAL);     // Call the FifthTimer method after wait 1 msec
            }
            else
            {
                // Blocks the calling thread for 2 seconds between applying the level and
                // reconfiguring gating.
                Thread.Sleep(2000);

                //设置功能 > 多通道设置 > EdGatingUnit 设置为Time
                this.UpdateAndSyncParameter("SetSQA", GetMultiLaneParam(ParameterId.MultiLane.EdGatingUnit), "0");

                //设置功能 > 多通道设置 > EdGatingCycleTime
                this.UpdateAndSyncParameter("SetSQA", GetMultiLaneParam(ParameterId.MultiLane.EdGatingCycleTime), "0,0,0,1");
               
                // Gating unit and cycle time are written before the run starts; the outcome
                // arrives through GaitingTimer polling.
                doBERMeasurement();
            }
        }

        /// <summary>
        /// Only Error and Completed are acted on; any other status leaves the state waiting.
        /// </summary>
        private void CallbackPAMPatternSequence(SubSequenceBase subsequence, SubSequenceBase.RunStatus status)
        {
            if (status == SubSequenceBase.RunStatus.Error)
            {
                UpdateMeasStatus("PAM Pattern Setting Failed.");
                Meas.StartFifthTimer(CALL_TIMER_INTERVAL);
            }
            else if (status == SubSequenceBase.RunStatus.Completed)
            {
                this.JudgeAutoSearchManualSetting();
            }
        }

        /// <summary>
        /// When auto search is off ("0"), the flow goes straight to the threshold check; when it is
        /// on, a TestSequenceCompleted value of "1" also skips the search.
        /// </summary>
        private void JudgeAutoSearchManualSetting()
        {
            if (Models.GetParamEnum("SetSQA", "CylatroAutoSearchOnOff").ToString() == "0")
            {
                CallAlarmCheckFunction();
            }
            else
            {
                if (Models.GetParamEnum("StateCylatro", "TestSequenceCompleted").ToString() == "1") // Repeat
                {
                    CallAlarmCheckFunction();
                }
                else
                {
                    CallAutoSearchSequence();
                }
            }
        }

        /// <summary>
        /// The Enabled check comes before the status check, so a disabled sequence fails the point
        /// whatever status it reports.
        /// </summary>
        private void CallbackAutoSearchSequence(SubSequenceBase subsequence, SubSequenceBase.RunStatus status)
        {
            AutoSearchSequence autoSearchSequence = subsequence as AutoSearchSequence;

            if (autoSearchSequence != null && !autoSearchSequence.Enabled)
            {
                UpdateMeasStatus("Auto Search Disabled.");
                Meas.StartFifthTimer(CALL_TIMER_INTERVAL);
                return;
            }

            if (status == SubSequenceBase.RunStatus.Error)
            {
                UpdateMeasStatus("Auto Search Failed.");
                Meas.StartFifthTimer(CALL_TIMER_INTERVAL);
            }
            else if (status == SubSequenceBase.RunStatus.Completed)
            {
                UpdateMeasStatus("Auto Search Completed.");

                string modulationType = Models.GetParamEnum("SetSQA", "ModulationType").GetItemText();

                // After a search, PAM4 still runs the threshold setting and BER check, while other
                // modulations finish without a BER run.
                if (modulationType == "PAM4")
                {
                    CallAlarmCheckFunction();
                }
                else
                {
                    FinishSetSequence();
                }
            }
        }

        /// <summary>
        /// Turns the classified BER result into the end of the step: ERROR_FREE falls to the
        /// default and finishes, and either loss posts a status and arms FifthTimer.
        /// </summary>
        private void CallbackAlarmCheckFunction(BERResult berResult)
        {
            switch (berResult)
            {
                case BERResult.CLOCK_LOSS:
                    UpdateMeasStatus("Clock Loss occurred.");
                    Meas.StartFifthTimer(CALL_TIMER_INTERVAL);
                    break;

                case BERResult.SYNC_LOSS:
                    UpdateMeasStatus("Sync Loss occurred.");
                    Meas.StartFifthTimer(CALL_TIMER_INTERVAL);
                    break;

                default:
                    FinishSetSequence();
                    break;
            }
        }

        /// <summary>
        /// Reads the threshold and delay back for the current level, records the current positions
        /// as the last ones, and arms FourthTimer.
        /// </summary>
        private void FinishSetSequence()
        {
            Model_PAMSet_VthDelay pamVthDelayModel = (Model_PAMSet_VthDelay)Models.GetModel("PAMSet_VthDelay");

            bool isSucceeded;

            switch (Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition").ToString())
            {
                case "0": //NONE
                case "1": //END
                    isSucceeded = true;
                    break;

                case "2":
                    isSucceeded = pamVthDelayModel.GetPAMVthDelay(Model_PAMSet_VthDelay.ED_PAMType.UPPER);
                    break;

                case "3":
                    isSucceeded = pamVthDelayModel.GetPAMVthDelay(Model_PAMSet_VthDelay.ED_PAMType.MIDDLE);
                    break;

                case "4":
                    isSucceeded = pamVthDelayModel.GetPAMVthDelay(Model_PAMSet_VthDelay.ED_PAMType.LOWER);
                    break;

                default:
                    isSucceeded = true;
                    break;
            }

            string modulationType = Models.GetParamEnum("SetSQA", "ModulationType").GetItemText();

            // For PAM4 the switch result above is replaced by reading all three levels.
            if (modulationType == "PAM4")
            {
                isSucceeded = pamVthDelayModel.GetPAMVthDelay(Model_PAMSet_VthDelay.ED_PAMType.UPPER);
                // Each line keeps the earlier result only if its own read succeeds, so one failed
                // read makes the whole result false, and all three reads run regardless. Example:
                // upper true, middle false and lower true gives false.
                isSucceeded = pamVthDelayModel.GetPAMVthDelay(Model_PAMSet_VthDelay.ED_PAMType.MIDDLE) ? isSucceeded : false;
                isSucceeded = pamVthDelayModel.GetPAMVthDelay(Model_PAMSet_VthDelay.ED_PAMType.LOWER) ? isSucceeded : false;
            }

            if (!isSucceeded)
            {
                UpdateMeasStatus("Threshold and Delay, Setting Failed.");
                Meas.StartFifthTimer(CALL_TIMER_INTERVAL);
                return;
            }

            ParamEnum currentThresholdPositionParamEnum = (ParamEnum)Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition");
            ParamEnum lastThresholdPositionParamEnum    = (ParamEnum)Models.GetParamEnum("StateCylatro", "LastThresholdPosition");

            ParamEnum currentPhasePositionParamEnum     = (ParamEnum)Models.GetParamEnum("StateCylatro", "CurrentPhasePosition");
            ParamEnum lastPhasePositionParamEnum        = (ParamEnum)Models.GetParamEnum("StateCylatro", "LastPhasePosition");

            // The next CallPAMPatternSequence compares its current position against these values
            // to decide which patterns to reload; on a failure return above, the old values stay.
            lastThresholdPositionParamEnum.SetText(currentThresholdPositionParamEnum.ToString());
            lastPhasePositionParamEnum.SetText(currentPhasePositionParamEnum.ToString());

            // Call the FourthTimer method after wait 1 msec
            Meas.StartFourthTimer(CALL_TIMER_INTERVAL);
        }

        /// <summary>
        /// With X2Mode off the result is ED; with it on, SelectLane "0" gives ED_I1, "1" gives
        /// ED_I2, and any other lane value leaves ED.
        /// </summary>
        private ParamBase.ModType GetEdModType()
        {
            ParamBase.ModType modType = ParamBase.ModType.ED;

            if (Models.GetParamEnum("Measure", "X2Mode").ToString() != "0")
            {
                if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "0")
                {
                    modType = ParamBase.ModType.ED_I1;
                }
                else if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "1")
                {
                    modType = ParamBase.ModType.ED_I2;
                }
            }

            return modType;
        }

        /// <summary>
        /// Same lane selection as GetEdModType, for the PPG module.
        /// </summary>
        private ParamBase.ModType GetPpgModType()
        {
            ParamBase.ModType modType = ParamBase.ModType.PPG;

            if (Models.GetParamEnum("Measure", "X2Mode").ToString() != "0")
            {
                if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "0")
                {
                    modType = ParamBase.ModType.PPG_I1;
                }
                else if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "1")
                {
                    modType = ParamBase.ModType.PPG_I2;
                }
            }

            return modType;
        }

        /// <summary>
        /// Picks the lane-specific parameter name from a module type: I1 types use NameI1, I2 types
        /// use NameI2, and anything else uses NameEdPpg.
        /// </summary>
        private string GetMultiLaneParam(MultiLaneParam multiLaneParam, ParamBase.ModType modType)
        {
            string paramName;

            if (modType == ParamBase.ModType.ED_I1 || modType == ParamBase.ModType.PPG_I1)
            {
                paramName = multiLaneParam.NameI1;
            }
            else if (modType == ParamBase.ModType.ED_I2 || modType == ParamBase.ModType.PPG_I2)
            {
                paramName = multiLaneParam.NameI2;
            }
            else
            {
                paramName = multiLaneParam.NameEdPpg;
            }

            return paramName;
        }

        /// <summary>
        /// Same choice as the overload above, but read straight from X2Mode and SelectLane, falling
        /// back to NameEdPpg.
        /// </summary>
        private string GetMultiLaneParam(MultiLaneParam multiLaneParam)
        {
            string paramName = multiLaneParam.NameEdPpg;

            if (Models.GetParamEnum("Measure", "X2Mode").ToString() != "0")
            {
                if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "0")
                {
                    paramName = multiLaneParam.NameI1;
                }
                else if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "1")
                {
                    paramName = multiLaneParam.NameI2;
                }
            }

            return paramName;
        }

        #endregion Private Methods

        #region Private Enumerations

        /// <summary>
        /// Outcome of one finished BER run, as classified in GaitingTimer.
        /// </summary>
        private enum BERResult
        {
            ERROR_FREE,
            SYNC_LOSS,
            CLOCK_LOSS,
        }

        #endregion Private Enumerations

        #region Private Fields

        /// <summary>
        /// Delay of 1 ms used to hand control to the next timer callback.
        /// </summary>
        private const UInt32 CALL_TIMER_INTERVAL = 1;
        /// <summary>
        /// Poll period in ms for a running BER measurement.
        /// </summary>
        private const UInt32 MEAS_INTERVAL = 500;
        /// <summary>
        /// Configured retry count, read in Start; it is copied into m_AlarmCheckRetryMax only when
        /// the threshold check starts.
        /// </summary>
        private int ALARMCHECK_RETRY_MAX;

        /// <summary>
        /// Retry limit in force for the current point; zero disables retries.
        /// </summary>
        private int m_AlarmCheckRetryMax;
        /// <summary>
        /// Number of BER reruns done for the current point.
        /// </summary>
        private int m_AlarmCheckRetryCount;

        #endregion Private Fields
    }
}

/*
 * Runs the BER measurement step of PCIe link training as a chain of timer callbacks driving the ED
 * module. WaitingTimer waits out pattern loading, puts the ED into single-shot, time-based gating
 * and stops it. SettlingTimer writes the gating period and restarts the ED. GaitingTimer and
 * FourthTimer hold off while SQA adjustment is active, and FifthTimer polls the counters, updates
 * the BER display and progress bar, then either loops back to GaitingTimer or ends the run. Every
 * ending (Stop, normal finish, loss, connection failure) re-enables parameters, stops the ED and
 * timers, sets BER state STOP and current state RUN, and calls base.Abort. Each ED access picks
 * between direct module access and SCPI commands.
 */
using Framework;
using Param = Framework.Param;
using System;
using System.Collections.Generic;

namespace TrainPCIe.Measure.BerMeas
{
  class StateMeasure : StateTrainBase
  {
    // === ---------------------------------------------
    // === Constant Declaration
    // === ---------------------------------------------
    private const double m_CountE12 = 1e12; // = 1000000000000

    // === ---------------------------------------------
    // === Variable Declaration
    // === ---------------------------------------------
    /// <summary>measurement elapsed time</summary>
    private int m_Time;
    /// <summary> link speed </summary>
    private int m_LinkSpeed;
    /// <summary> sas running state before start error measurement </summary>
    private string m_SqaState;

    /// <summary>
    /// Registers this state under Meas.State.MEASUREMENT. m_SqaState starts empty, so if the
    /// monitor already shows the loading text on the first WaitingTimer pass, the empty string is
    /// what gets restored once loading ends.
    /// </summary>
    public StateMeasure() : base(Meas.State.MEASUREMENT, "Meas_BerMeas")
    {
      this.m_Time = 0;
      this.m_LinkSpeed = 0;
      this.m_SqaState = "";
    }
    /// <summary>
    /// state start processing
    /// </summary>
    public override void Start()
    {

    }

    /// <summary>
    /// stop state progress
    /// </summary>
    public override void Stop()
    {
      Controller.Cont_TrainPCIeResultBerMeas mCont = (Controller.Cont_TrainPCIeResultBerMeas)Framework.Conts.GetCont(Param.HeaderTitles.TrainPCIeBerMeas);
      Model.Model_TrainPCIeResultBerMeas mModel = (Model.Model_TrainPCIeResultBerMeas)Framework.Models.GetModel(Param.HeaderTitles.TrainPCIeBerMeas);

      // ED Measurement - STOP
      this.EdMeasStop();

      // Enabled/ Disabled for Parameter
      this.SetEnableDisableForBerMeasParameter(true);
      // A user stop resets the judge to a neutral "---" on white and the progress bar to 0, where
      // the finish procedures write a verdict and 100.
      this.UpdateLoopbackMonitor(Param.HeaderTitles.TrainPCIeBerMeas, "BerMeasurementJudge", "---", System.Drawing.Color.White);
      this.UpdateProgressBar(0);
      // m_Time holds the progress percentage computed in FifthTimer, not seconds, so it is cleared
      // together with the bar.
      m_Time = 0;
      ((Controller.Cont_TrainPCIe)Framework.Conts.GetCont(Param.ParamGroupMenu.TrainPCIe)).SetEnableforAddErrorButtons(false);

      // Repeating Off
      m_Repeating = false;

      // Uses the same sequence as the finish procedures: BER state STOP, current state RUN, timer
      // release, then base.Abort. Keeping the order matches what the other endings leave behind.
      Meas.SetBerMeasState(Meas.BState.STOP);
      Meas.SetCurrentState(Meas.State.RUN);

      // Timer Block Release
      Meas.StopTimers();

      // Next State Going ON
      // directly calling the state Preparation
      base.Abort();

    }

    /// <summary>
    /// Call function WaitingTimer
    /// </summary>
    public override void WaitingTimer()
    {
      string NowSas;

      // ------------------------------------------------------------
      // === SAS Stop/ Parameter Enable/ Pattern Loading
      // ------------------------------------------------------------
      // --- Disable for Parameter
      this.SetEnableDisableForBerMeasParameter(false);

      // --- Remember the current Sqa state to change to the previous Sqa state after Loading Pattern
      NowSas = Models.GetParamString("StateCylatro", "LoopbackMonitor").ToString();
      // While loading, this method re-enters every 400. Skipping the placeholder text keeps the
      // saved monitor state from being overwritten by " Pattern Loading..." on those repeated
      // passes.
      if (NowSas != " Pattern Loading...")
      {
        m_SqaState = NowSas;
      }

      // --- Pattern Loading
      if (this.GetPatternLoadingState())
      {
        // Nothing is sent to the ED until loading is over. The method reschedules itself and
        // returns, showing the placeholder meanwhile.
        this.UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Pattern Loading...");
        Meas.StartWaitingTimer(400);
        return;
      }
      // --- change the Sqa state
      this.UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", m_SqaState);

      // ------------------------------------------------------------
      // === Execute ED Measurement
      // ------------------------------------------------------------
      // ED Measurement - START
      this.StartBerMeasure();


      // --- Link Speed to be tested
      m_LinkSpeed = int.Parse( Models.GetParamEnum(Param.ParamGroupMenu.TrainPCIe, "OperationBitratePpg").ToString());

      // --- Timer Mode
      if ( Framework.SqaAccess.MP1900AConts.DirectModuleAccessEnabled( Param.ParamBase.ModType.ED))
      {
        // With direct access, the gating cycle and unit are written as integer parameters through
        // the module client; otherwise SCPI commands select single-shot, time-unit alarm gating.
        Framework.SqaAccess.USC edUsc = Framework.SqaAccess.ModuleUscProvider.UscFromModuleType( Param.ParamBase.ModType.ED);
        Framework.SqaAccess.MP1900AConts.Instance.Client.SetIntValue( edUsc, "MEASUREMENT_GATING_CYCLE", 1L, 0);
        Framework.SqaAccess.MP1900AConts.Instance.Client.SetIntValue( edUsc, "MEASUREMENT_GATING_UNIT", 0L, 0);
      }
      else
      {
        this.Send(":SENS:MEAS:EAL:MODE SING", Param.ParamBase.ModType.ED, 30000);
        this.Send(":SENS:MEAS:EAL:UNIT TIME", Param.ParamBase.ModType.ED, 30000);
      }
      // ED Measurement - STOP
      this.EdMeasStop();
      // The ED is left stopped here so that SettlingTimer writes the gating period between this
      // stop and its own EdMeasStart.
      Meas.StartSettlingTimer(10);
    }


    /// <summary>
    /// Call function SettlingTimer
    /// </summary>
    public override void SettlingTimer()
    {
      // sec is treated as the selected measurement time in seconds. It sets the gating period here
      // and is also the 100% reference for the progress bar in FifthTimer.
      int sec = this.GetCurrentBerMeasKey();
      // --- Set MEASurement:EALarm:PERiod
      try
      {
        // Splits sec into "days,hours,minutes,seconds" for the SCPI period. For example, sec =
        // 90061 gives days (90061 - 3661) / 86400 = 1, hours (3661 - 61) / 3600 = 1, minutes (61 -
        // 1) / 60 = 1 and seconds 1, so the result is "1,1,1,1". Days are taken from sec modulo
        // 8640000, so the day field stays below 100.
        string time = (((((sec % 8640000) - (sec % 86400))) / 86400).ToString() +
                       "," +
                       (((sec % 86400) - (sec % 3600)) / 3600).ToString() +
                       "," +
                       (((sec % 3600) - (sec % 60)) / 60).ToString() +
                       "," +
                       (sec % 60).ToString());

        // The direct path writes sec as one integer instead of the split string. The string is
        // built on both paths but only the SCPI branch uses it.
        if ( Framework.SqaAccess.MP1900AConts.DirectModuleAccessEnabled( Param.ParamBase.ModType.ED))
        {
          Framework.SqaAccess.USC edUsc = Framework.SqaAccess.ModuleUscProvider.UscFromModuleType( Param.ParamBase.ModType.ED);
          Framework.SqaAccess.MP1900AConts.Instance.Client.SetIntValue( edUsc, "MEASUREMENT_GATING_CYCLETIME", (long)sec, 0);
          Framework.SqaAccess.MP1900AConts.Instance.Client.GetParameterContents( edUsc, "MEASUREMENT_GATING_CYCLETIME", 0);
        }
        else
        {
          this.Send(":SENS:MEAS:EAL:UNIT TIME" +
                    ";" +
                    ":SENS:MEAS:EAL:PER " +
                    time, 
                    Param.ParamBase.ModType.ED, 
                    30000);
        }
      }
      catch
      {
        // Any exception while setting the period ends the run as "noresult" before the ED is
        // restarted or Add Error is enabled. The return keeps the gating timer from being armed.
        this._FailedToConnectFinish();
        return;
      }
      // --- Setting the Add Error Button as Enable
      ((Controller.Cont_TrainPCIe)Framework.Conts.GetCont(Param.ParamGroupMenu.TrainPCIe)).SetEnableforAddErrorButtons(true);
      // --- ED Measurement Resume ( Start after stop )
      this.EdMeasStart();
      // Polling begins 200 after the restart. FifthTimer re-arms this timer for every further
      // round, so GaitingTimer, FourthTimer and FifthTimer form the monitoring loop.
      Meas.StartGaitingTimer(200);
    }


    /// <summary>
    /// Call function GaitingTimer
    /// </summary>
    public override void GaitingTimer()
    {
      // === BER Monitoring
      if ( (( Framework.Param.ParamEnum)Models.GetParamEnum( Param.ParamGroupMenu.TrainPCIeBerMeas, Param.TrainPCIe.BERMonitorMode)).ToString() == "1")
      {
        // === BER Monitoring Mode - start BER Monitoring mode
        if ( Models.GetAdjustMode() == false)
        {
          // Enters adjust mode only if it is not already on. The monitor flag is then written back
          // to "0" so that later loop rounds do not trigger it again.
          Models.SetAdjustMode( true);
          Framework.Conts.ShowAdujustingSQA();
        }
        ( ( Framework.Param.ParamBase)Models.GetParamEnum( Param.ParamGroupMenu.TrainPCIeBerMeas, Param.TrainPCIe.BERMonitorMode)).SetText( "0");
      }

      // Chains to FourthTimer on every round, whether or not monitoring was requested.
      Meas.StartFourthTimer(10);
    }


    /// <summary>
    /// Call function FourthTimer
    /// </summary>
    public override void FourthTimer()
    {
      // Holds the polling loop, re-checking every 200 until adjust mode is turned off, before the
      // view is refreshed and results are polled.
      if (Models.GetAdjustMode() == true)
      {
        Meas.StartFourthTimer(200);
        return;
      }

      var mCont = Framework.Conts.GetCont(Param.HeaderTitles.TrainPCIeBerMeas);

      // Refreshes the BER measurement view before the counters are read in FifthTimer.
      mCont.UpdateView();

      Meas.StartFifthTimer(20);
    }

    /// <summary>
    /// Call function FifthTimer
    /// </summary>
    public override void FifthTimer()
    {
      // --- Get the measurement result
      double syncLoss = 0;
      double clockLoss = 0;
      double ECCurrent = 0;
      double BERTXCurrent = 0;
      double ECTotal = 0;
      double BERTXTotal = 0;
      // Refreshes the common BER result parameters first. The switch then queries the
      // link-speed-specific result models for the speed captured in WaitingTimer.
      this.GetMeasResultforBER();
      // --- Get the measurement result per link speed
      switch (m_LinkSpeed)
      {
        // GEN1 and GEN2 share one result model.
        case (int)Param.LinkSpeed.TCOMP_LINK_GEN1:
        case (int)Param.LinkSpeed.TCOMP_LINK_GEN2:
          Models.GetModel(Param.HeaderTitles.TrainPCIeResultLinkGen1_2).SendScpiQueryCommands();
          break;
        case (int)Param.LinkSpeed.TCOMP_LINK_GEN3:
          Models.GetModel(Param.HeaderTitles.TrainPCIeResultLinkSkpGen3_4).SendScpiQueryCommands();
          break;
        // GEN4 and GEN5 send the same two queries. Any other speed value sends no extra query.
        case (int)Param.LinkSpeed.TCOMP_LINK_GEN4:
          Models.GetModel(Param.HeaderTitles.TrainPCIeResultLinkSkpGen4).SendScpiQueryCommands();
          Models.GetModel(Param.HeaderTitles.TrainPCIeResultLinkSkpGen3_4).SendScpiQueryCommands();
          break;
        case (int)Param.LinkSpeed.TCOMP_LINK_GEN5:
          Models.GetModel(Param.HeaderTitles.TrainPCIeResultLinkSkpGen4).SendScpiQueryCommands();
          Models.GetModel(Param.HeaderTitles.TrainPCIeResultLinkSkpGen3_4).SendScpiQueryCommands();
          break;
        default:
          break;
      }

      // --- Read the current and total counters
      Param.ParamString CurrentBert = Models.GetParamString("TrainPCIeBerMeas", "CurrentBits");
      // These parameters hold instrument responses as text, converted to numbers below.
      Param.ParamString CurrentEC = Models.GetParamString("TrainPCIeBerMeas", "CurrentEC");
      Param.ParamString BerMeasEC = Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementEc");
      Param.ParamString BerMeasBert = Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBits");
      Param.ParamString BerMeasSyncLoss = Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementSyncLoss");
      Param.ParamString BerMeasClockLoss = Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementClockLoss");
      try
      {
        // Conversions run in order inside an empty catch. If one throws, that value and every
        // later one stay 0, so with clockLoss 0 the loop carries on as a normal running round.
        syncLoss = this.ConvertResponseFormat(BerMeasSyncLoss.ToString());
        clockLoss = this.ConvertResponseFormat(BerMeasClockLoss.ToString());

        // --- Receiver Signal Evaluation
        ECCurrent = this.ConvertResponseFormat(CurrentEC.ToString());
        BERTXCurrent = this.ConvertResponseFormat(CurrentBert.ToString());

        ECTotal = this.ConvertResponseFormat(BerMeasEC.ToString());
        BERTXTotal = this.ConvertResponseFormat(BerMeasBert.ToString());

      }
      catch
      {
      }

      // for Progress bar
      // --- Calculate the progressbar value
      var currentMeasTime = 0;
      var elapsed_time = 0;
      // Progress is elapsed * 100 / measurement time, clamped to 1..99 while running. For example,
      // 45 s of 180 s gives 25, 0 s gives 1, and 200 s gives 99. Only the finish procedures show
      // 100.
      int resultMeasTime = GetCurrentBerMeasKey();
      elapsed_time = GetMeasElapsedTimeFromED();
      m_Time = (elapsed_time * 100) / resultMeasTime;
      currentMeasTime = (m_Time >= 1) ? m_Time : 1;
      if (currentMeasTime < 100)
      {
        this.UpdateProgressBar(currentMeasTime);
      }
      else
      {
        this.UpdateProgressBar(99);
      }

      int curbert = 0;
      // curbert is the ED alarm state: the numeric contents of ED_STATE_BER_FLG with direct
      // access, otherwise the EALarm state query. It stays 0 if the direct read returns null,
      // which leads to the finish branch.
      if ( Framework.SqaAccess.MP1900AConts.DirectModuleAccessEnabled( Param.ParamBase.ModType.ED))
      {
        Framework.SqaAccess.USC edUsc = Framework.SqaAccess.ModuleUscProvider.UscFromModuleType( Param.ParamBase.ModType.ED);
        Framework.SqaAccess.Parameter.ReceivedInfo rcvFlag = Framework.SqaAccess.MP1900AConts.Instance.Client.GetParameterContents( edUsc, "ED_STATE_BER_FLG", 0);
        if ( rcvFlag != null)
        {
          curbert = (int)rcvFlag.Contents.Numeric.Value;
        }
      }
      else
      {
        curbert = Int32.Parse(this.Query(":SENSe:MEASure:EALarm:STATe?", Param.ParamBase.ModType.ED, 30000));
      }
      // if the measurement is still running and the clock loss count is within the limit
      if ((curbert == 1) && (clockLoss <= 2))
      {
        // The BER text fields are computed here only on the SCPI path. With direct access, this
        // branch only does the loss monitoring below.
        if (Framework.SqaAccess.MP1900AConts.DirectModuleAccessEnabled( Param.ParamBase.ModType.ED) == false)
        {
          #region Update SQA Measurement Results
          // Total BER is errors / bits. With zero errors it shows 0 with the bit count's exponent
          // as a bound, and with no bits it shows the "-------" placeholder.
          if (BERTXTotal != 0)
          {
            if (ECTotal == 0)
            {
              // Formats the bit count and drops the first seven characters to keep the exponent
              // digits. For example, 1.2345E12 gives "1.2345E12", leaving "12", so the display
              // reads "0.0000E-12".
              string sBerTxTotal = BERTXTotal.ToString("0.0000E00").Remove(0, 7);
              ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBer")).SetText("0.0000E-" + sBerTxTotal);
            }
            else
            {
              ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBer")).SetText((ECTotal / BERTXTotal).ToString("0.0000E-00"));
            }
          }
          else
          {
            ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBer")).SetText("-------");
          }

          // Current BER follows the same rules as the total. Once bits are being counted, both
          // checker flags are cleared, and the loss blocks below can set them again in the same
          // round.
          if (BERTXCurrent != 0)
          {
            if (ECCurrent == 0)
            {
              string SBERTXCurrent = BERTXCurrent.ToString("0.0000E00").Remove(0, 7);
              ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentBer")).SetText("0.0000E-" + SBERTXCurrent);
            }
            else
            {
              ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentBer")).SetText((ECCurrent / BERTXCurrent).ToString("0.0000E-00"));
            }
            ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "SyncCheckerOnOff")).SetText("0");
            ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "ClockLossCheckerOnOff")).SetText("0");
          }
          else
          {
            ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentBer")).SetText("-------");
          }
          #endregion
        }

        #region Monitoring for Sync Loss
        //---- Expect Sync Loss and Clock Loss does not occur at the same time.
        if (syncLoss > 0)
        {
          ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentBer")).SetText("-------");
          ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "SyncCheckerOnOff")).SetText("1");
        }
        #endregion

        #region Monitoring for Clock Loss
        //---- Expect Sync Loss and Clock Loss does not occur at the same time.
        if (clockLoss > 0)
        {
          ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentBer")).SetText("-------");
          ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "ClockLossCheckerOnOff")).SetText("1");
        }
        #endregion

        // --- timer setting
        Meas.StartGaitingTimer(10);
        // Keeps polling. Each new round repeats the monitor-mode check, the adjust-mode wait and
        // this poll.
        return;
      }
      // --- Loss is detected
      else if ((curbert == 1) && (clockLoss > 2))
      {
        if (clockLoss > 1)
        {
          ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "ClockLossCheckerOnOff")).SetText("1");
          // _LossFinish chooses its own "Clock Loss" or "Sync Loss" label from the clock loss
          // count text and blanks all result fields.
          this._LossFinish();
        }
        else
        {
          ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "SyncCheckerOnOff")).SetText("1");
          this._LossFinish();
        }

        // reset variables
        m_Time = 0;

        // With the measurement cycle set to "1", a new run is scheduled after the ending. The Stop
        // path does not do this.
        if (((Param.ParamEnum)Models.GetParamEnum(Param.ParamGroupMenu.TrainPCIe, Param.TrainPCIe.MeasurementCycle)).ToString() == "1")
        {
          Meas.SetBerMeasState(Meas.BState.GON);
          Meas.SetCurrentState(Meas.State.MEASUREMENT);

          // The new run starts at WaitingTimer after the ending has already stopped the ED and
          // timers and called base.Abort, so it begins from a stopped ED.
          Meas.StartWaitingTimer(1000);
        }

      }
      // pass fail decision & State going ON (Measurement -> Meas Finish)
      else
      {
        // This branch is reached when the ED alarm state is no longer 1. While a plug-in is
        // stopping, the gating timer is re-armed with 1000 and the poll repeats instead of
        // finishing.
        if (Models.GetStoppingPlugIn() == true)
        {
          // === sleep & waiting for FW
          Meas.StartGaitingTimer(1000);
          return;
        }
        this._FinishBerMeasurement();

        m_Time = 0;

        if (((Param.ParamEnum)Models.GetParamEnum(Param.ParamGroupMenu.TrainPCIe, Param.TrainPCIe.MeasurementCycle)).ToString() == "1")
        {
          Meas.SetBerMeasState(Meas.BState.GON);
          Meas.SetCurrentState(Meas.State.MEASUREMENT);

          Meas.StartWaitingTimer(1000);
        }
      }
    }

    /// <summary>
    /// Procedure for Finish BER Measurement
    /// </summary>
    private void _FinishBerMeasurement()
    {
      // ------------------------------------------------------------
      // === Procedure for Finish BER Measurement
      // ------------------------------------------------------------
      // --- Get the measurement result
      this.GetMeasResultforBER();

      // --- Get the measurement result for display
      Param.ParamString CurrentBER = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "CurrentBer");
      Param.ParamString CurrentBERT = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "CurrentBits"); ;
      Param.ParamString CurrentEC = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "CurrentEC"); ;
      Param.ParamString TotalBER = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "BerMeasurementBer"); ;
      Param.ParamString TotalEC = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "BerMeasurementEc"); ;
      Param.ParamString TotalBERT = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "BerMeasurementBits"); ;
      Param.ParamString syncLoss = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "BerMeasurementSyncLoss");
      Param.ParamString clockLoss = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "BerMeasurementClockLoss");

      // Rewrites the bit count text "10.0000E11" as the equivalent "1.0000E12".
      if (TotalBERT.ToString() == "10.0000E11")
      {
        TotalBERT.SetText("1.0000E12");
      }
      // A failed TryParse sets its out value to 0. Placeholder text such as "-------" therefore
      // counts as no loss and zero errors in the verdict below.
      uint Loss = 0;
      uint clLoss = 0;
      double dTotalEC = 0;
      double dTotalBERT = 0;
      if (uint.TryParse(syncLoss.ToString(), out Loss) != true)
      {
      }
      if (uint.TryParse(clockLoss.ToString(), out clLoss) != true)
      {
      }
      if (double.TryParse(TotalEC.ToString(), out dTotalEC) != true)
      {
      }
      if (double.TryParse(TotalBERT.ToString(), out dTotalBERT) != true)
      {
      }
      // The value of SyncChecker is compared with ClockLossChecker.
      // When ClockLoss is occurred by LINK UP.
      if (clLoss > 0)
      {
        ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "ClockLossCheckerOnOff")).SetText("1");
      }
      else
      {
        ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "ClockLossCheckerOnOff")).SetText("0");
      }
      // The sync flag is raised only without clock loss, so at most one of the two checker flags
      // ends up "1".
      if ((clLoss == 0) && (Loss > 0))
      {
        ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "SyncCheckerOnOff")).SetText("1");
      }
      else
      {
        ((Framework.Param.ParamBase)Models.GetParamEnum("TrainPCIeBerMeas", "SyncCheckerOnOff")).SetText("0");
      }
      // Clock Loss
      if (clLoss > 0)
      {
        // The verdict is chosen in priority order: clock loss, then sync loss, then error count
        // over threshold, then good. For example, clLoss 1 with Loss 5 reports Clock Loss only.
        this.UpdateLoopbackMonitor(Param.HeaderTitles.TrainPCIeBerMeas,
                                   "BerMeasurementJudge",
                                   Framework.StateBase.BERResultPassFail.bad.ToString() + " - Clock Loss",
                                   System.Drawing.Color.Red);
      }
      // Sync Loss
      else if ((clLoss == 0) && (Loss > 0))
      {
        this.UpdateLoopbackMonitor(Param.HeaderTitles.TrainPCIeBerMeas,
                                   "BerMeasurementJudge",
                                   Framework.StateBase.BERResultPassFail.bad.ToString() + " - Sync Loss",
                                   System.Drawing.Color.Red);
      }
      else if (dTotalEC > Models.GetParamNum("TrainPCIe", "ErrorCountThreshold").GetValue())
      {
        // The comparison is strictly greater. With a threshold of 10, a total error count of 10 is
        // good and 11 is bad.
        this.UpdateLoopbackMonitor(Param.HeaderTitles.TrainPCIeBerMeas,
                                   "BerMeasurementJudge",
                                   Framework.StateBase.BERResultPassFail.bad.ToString(),
                                   System.Drawing.Color.Red);
      }
      else
      {
        this.UpdateLoopbackMonitor(Param.HeaderTitles.TrainPCIeBerMeas,
                                   "BerMeasurementJudge",
                                   Framework.StateBase.BERResultPassFail.good.ToString(),
                                   System.Drawing.Color.LightGreen);
      }
      // Completion is the only point where the bar reaches 100 on a normal finish. The polling
      // loop caps it at 99.
      this.UpdateProgressBar(100);

      // --- Enable/ Disable setting for View
      this.SetEnableDisableForBerMeasParameter(true);
      // --- ED Measurement - STOP
      this.EdMeasStop();

      // --- Timer Free
      Meas.StopTimers();

      Meas.SetBerMeasState(Meas.BState.STOP);
      Meas.SetCurrentState(Meas.State.RUN);

      // Here the repeat measurement time is reapplied only on the SCPI path. The loss and
      // connection-failure endings apply it in both modes.
      if (Framework.SqaAccess.MP1900AConts.DirectModuleAccessEnabled( Param.ParamBase.ModType.ED) == false)
      {
        this.SetMeasurementTimeToRepeat(Param.ParamBase.ModType.ED);
      }
      // --- Setting the Add Error Button as "Disable"
      ((Controller.Cont_TrainPCIe)Framework.Conts.GetCont(Param.ParamGroupMenu.TrainPCIe)).SetEnableforAddErrorButtons(false);

      // Next State Going ON
      // directly calling the state Preparation
      base.Abort();
    }

    /// <summary>
    /// Procedure for Failed to connect
    /// </summary>
    private void _FailedToConnectFinish()
    {
      // A communication failure yields "noresult" rather than pass or fail, and every result field
      // is blanked below.
      this.UpdateLoopbackMonitor(Param.HeaderTitles.TrainPCIeBerMeas,
                                 "BerMeasurementJudge",
                                 Framework.StateBase.BERResultPassFail.noresult.ToString(),
                                 System.Drawing.Color.Red);

      // --- Notify the view of the connection failure
      Controller.Cont_TrainPCIeResultBerMeas mCont = (Controller.Cont_TrainPCIeResultBerMeas)Framework.Conts.GetCont(Param.HeaderTitles.TrainPCIeBerMeas);

      // Lets the result controller react to the lost connection before the fields are reset.
      mCont.ConnectionFailException();
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBer")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementEc")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBits")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentBer")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentEC")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentBits")).SetText("-------");
      this.UpdateProgressBar(100);

      // --- Setting the Add Error Button as "Disable"
      ((Controller.Cont_TrainPCIe)Framework.Conts.GetCont(Param.ParamGroupMenu.TrainPCIe)).SetEnableforAddErrorButtons(false);
      // --- Parameter Enable
      // --- Enable/ Disable setting for View
      this.SetEnableDisableForBerMeasParameter(true);
      // Unlike the normal finish, this is called regardless of the access mode.
      this.SetMeasurementTimeToRepeat(Param.ParamBase.ModType.ED);

      // --- ED Measurement - STOP
      this.EdMeasStop();

      // --- State Transition
      Meas.SetBerMeasState(Meas.BState.STOP);
      Meas.SetCurrentState(Meas.State.RUN);

      // --- Timer Stop
      Meas.StopTimers();

      // --- Next State Going ON
      // --- directly calling the state Preparation
      base.Abort();
    }

    /// <summary>
    /// Procedure for sync or clock loss occured
    /// </summary>
    private void _LossFinish()
    {
      // ------------------------------------------------------------
      // === Procedure for Finish BER Measurement
      // ------------------------------------------------------------
      // --- Get the measurement result for display
      Param.ParamString syncLoss = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "BerMeasurementSyncLoss");
      // Only the clock loss count decides the label here. A count above 0 means Clock Loss;
      // anything else is reported as Sync Loss.
      Param.ParamString clockLoss = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "BerMeasurementClockLoss");

      // Judgement
      // Expect only either Sync Loss or Clock Loss occurr at any time.
      if (Int32.Parse(clockLoss.ToString()) > 0)
      {
        this.UpdateLoopbackMonitor(Param.HeaderTitles.TrainPCIeBerMeas,
                                     "BerMeasurementJudge",
                                     Framework.StateBase.BERResultPassFail.bad.ToString() + " - Clock Loss",
                                     System.Drawing.Color.Red);
      }
      else
      {
        this.UpdateLoopbackMonitor(Param.HeaderTitles.TrainPCIeBerMeas,
                                     "BerMeasurementJudge",
                                     Framework.StateBase.BERResultPassFail.bad.ToString() + " - Sync Loss",
                                     System.Drawing.Color.Red);
      }

      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBer")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementEc")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "BerMeasurementBits")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentBer")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentEC")).SetText("-------");
      ((Param.ParamString)Models.GetParamString("TrainPCIeBerMeas", "CurrentBits")).SetText("-------");
      // All results are blanked on a loss, so no BER from the interrupted run stays on screen.
      this.UpdateProgressBar(100);

      // --- Setting the Add Error Button as "Disable"
      ((Controller.Cont_TrainPCIe)Framework.Conts.GetCont(Param.ParamGroupMenu.TrainPCIe)).SetEnableforAddErrorButtons(false);
      // --- Parameter Enable
      // --- Enable/ Disable setting for View
      this.SetEnableDisableForBerMeasParameter(true);
      this.SetMeasurementTimeToRepeat(Param.ParamBase.ModType.ED);

      // --- ED Measurement - STOP
      this.EdMeasStop();

      // --- State Transition
      Meas.SetBerMeasState(Meas.BState.STOP);
      Meas.SetCurrentState(Meas.State.RUN);

      // --- Timer Stop
      Meas.StopTimers();

      // --- Next State Going ON
      // --- directly calling the state Preparation
      base.Abort();
    }

    /// <summary>
    /// Enabled/ Disabled for Parameter
    /// </summary>
    /// <param name="enable">enable or disable for parameter</param>
    private void SetEnableDisableForBerMeasParameter(bool enable)
    {
      // while the link is up, only the BER measurement pattern parameters are switched
      if (Meas.GetLinkState() == Meas.LState.LINKUP)
      {
        // --- Enable / Disable for each parameter
        SetEnableDisableForBERMeasPattern(enable);
        // While the link is up, only the BER pattern parameters are switched; the full parameter
        // set is left alone.
        return;
      }

      // Without a link, the whole parameter set is enabled or disabled.
      if (enable)
      {
        SetEnable();
      }
      else
      {
        SetDisable();
      }
    }

    /// <summary>
    /// converting format to measure
    /// </summary>
    /// <param name="form">string to calculate</param>
    /// <returns>Converted number</returns>
    private double ConvertResponseFormat(string form)
    {
      // This first parse only checks whether the text is a plain number. A FormatException moves
      // to the fallback handling.
      try
      {
        double pd = Double.Parse(form); ;
      }
      catch (FormatException)
      {
        // Both dash placeholders mean "no value" and convert to 0, so blank fields behave as zero
        // counts for callers.
        if ((form == "-------") || (form == "-----"))
          return 0;

        string sValue = form.Substring(0, 6);
        string sProgress = form.Substring(7);

        return (Math.Pow(Double.Parse(sValue), Double.Parse(sProgress)));
      }
      // Plain numeric text is parsed again and returned as is.
      return Double.Parse(form);
    }

    /// <summary>
    /// getting Measurement Elapsed Time(sec) From ED
    /// </summary>
    /// <returns>Measurement Elapsed Time [sec]</returns>
    private int GetMeasElapsedTimeFromED()
    {
      try
      {
        if ( Framework.SqaAccess.MP1900AConts.DirectModuleAccessEnabled( Param.ParamBase.ModType.ED))
        {
          Framework.Models.GetModel( Param.HeaderTitles.TrainPCIeBerMeas).SendScpiQueryCommand( "BerMeasElapsedTime", 30000);
          // With direct access, the queried elapsed value is divided by ten before being returned
          // as seconds.
          return int.Parse( Models.GetParamString( Param.ParamGroupMenu.TrainPCIeBerMeas, "BerMeasElapsedTime").ToString()) / 10;
        }
        else
        {
          Framework.Models.GetModel( Param.HeaderTitles.TrainPCIeBerMeas).SendScpiQueryCommand( "BerMeasElapsedTime", 30000);
          Framework.Param.ParamString mParam = Models.GetParamString(Param.ParamGroupMenu.TrainPCIeBerMeas, "BerMeasElapsedTime");

          // The SCPI response uses the same "days,hours,minutes,seconds" layout as the period
          // written in SettlingTimer. For example, "0,1,2,3" gives 3600 + 120 + 3 = 3723 s.
          string[] spiltTime = mParam.ToString().Split(',');

          int convToSec = (int.Parse(spiltTime[0]) * 60 * 60 * 24);
          convToSec += (int.Parse(spiltTime[1]) * 60 * 60);
          convToSec += (int.Parse(spiltTime[2]) * 60);
          convToSec += (int.Parse(spiltTime[3]));

          return convToSec;
        }
      }
      catch (FormatException)
      {
        // Unparseable text yields 0 elapsed seconds, which FifthTimer then shows as 1% progress.
        return 0;
      }
    }
  }
}

namespace TrainUSB.Measure.DelayAutoSearch
{
  /// <summary>
  /// Measurement the state class.
  /// </summary>
  class MeasureState : DelayAutoSearchStateBase
  {
    /// <summary>
    /// Initializes a new instance of the Measure.DelayAutoSearch.MeasureState class.
    /// </summary>
    public MeasureState() : base(Framework.Meas.State.Measure) { }

    #region Method
    /// <summary>
    /// Executes the measurement for the waiting timer timeout of overriding StateBase class.
    /// </summary>
    public override void WaitingTimer()
    {
      // Default settings
      Send(":SENS:PATT:SYNC:ASYN ON", Framework.Param.ParamBase.ModType.Ed);
      Send(":SENS:PATT:SYNC:THR E_2", Framework.Param.ParamBase.ModType.Ed);
      // Both error detectors get the same sync settings. Only the Ed2 slot is selected for the
      // search below.
      Send(":SENS:PATT:SYNC:ASYN ON", Framework.Param.ParamBase.ModType.Ed2);
      Send(":SENS:PATT:SYNC:THR E_2", Framework.Param.ParamBase.ModType.Ed2);
      // FinishMeasurement sets this function back to OFF on every ending: completion, failure and
      // Stop.
      SendSystemCommand(":SYSTem:CFUNction ASE32");
      // With the Ed2 module in slot 3, for example, this gives "SLOT3,2".
      string slot
        = string.Format("SLOT{0},2",
          GetSlotNumber(Framework.Param.ParamBase.ModType.Ed2));
      SendSystemCommand(":SENSe:MEASure:ASEarch:SELSlot " + slot + ",ON");
      SendSystemCommand(":SENSe:MEASure:ASEarch:SMODe FINE");
      SendSystemCommand(":SENSe:MEASure:ASEarch:MODE PHASe");

      SendSystemCommand(":SENSe:MEASure:ASEarch:STARt");
      // The search runs on the instrument, and GaitingTimer polls its state once a second until it
      // ends.
      Framework.Meas.StartGaitingTimer(1000);
    }

    /// <summary>
    /// Executes the measurement for the gaiting timer timeout of overriding StateBase class.
    /// </summary>
    public override void GaitingTimer()
    {
      string response
        = SendSystemQuery(":SENSe:MEASure:ASEarch:STATe?");
      // The raw reply is stored as the response state before it is interpreted.
      SetResponseState(response);
      // "0" means completed and "-1" means failed. Any other reply keeps polling. Both endings
      // still read back the input delay in FourthTimer.
      switch (response)
      {
        case "0":
          SetProgressMessage("Delay Search Completed");
          Framework.Meas.StartFourthTimer(1);
          break;
        case "-1":
          SetProgressMessage("Delay Search Failed");
          Framework.Meas.StartFourthTimer(1);
          break;
        default:
          Framework.Meas.StartGaitingTimer(1000);
          break;
      }
    }

    /// <summary>
    /// Executes the measurement for the fourth timer timeout of overriding StateBase class.
    /// </summary>
    public override void FourthTimer()
    {
      SyncEdInputDelay();

      FinishMeasurement();
    }

    /// <summary>
    /// A data input delay is synchronized.
    /// </summary>
    private void SyncEdInputDelay()
    {
      // Specification "0" or "2" selects Gen1, and "1" or "3" selects Gen2. Only the Lane1 input
      // clock delay is read back from the unit.
      var spec
        = Framework.Models.GetParam(
          Model.ModelId.Config, "Usb31Specification").ToString();
      string parameter;
      switch (Model.ModelTrainUsbBase.SelectedGeneration(spec))
      {
        case Model.ModelTrainUsbBase.GenerationNumber.Gen1:
          parameter = "Gen1_EDInputClockDelay_Lane1";
          break;
        case Model.ModelTrainUsbBase.GenerationNumber.Gen2:
          parameter = "Gen2_EDInputClockDelay_Lane1";
          break;
        default:
          throw new System.InvalidOperationException("Unknown specification.");
      }
      Framework.Models.GetModel(Model.ModelId.Config)
        .SendScpiQueryCommand(parameter);
    }

    /// <summary>
    /// Stops the current measurement of overriding StateBase class.
    /// </summary>
    public override void Stop()
    {
      // Timers are stopped before the search is stopped, so no pending poll runs afterwards. The
      // finish then waits one second in FifthTimer.
      Framework.Meas.StopTimers();
      SendSystemCommand(":SENSe:MEASure:ASEarch:STOP");
      Framework.Meas.StartFifthTimer(1000);
    }

    /// <summary>
    /// Executes the measurement for the fifth timer timeout of overriding StateBase class.
    /// </summary>
    public override void FifthTimer()
    {
      SetProgressMessage("Outputting Test Pattern");
      // A stopped search reports response state "0", the same value as a completed one.
      SetResponseState("0");
      FinishMeasurement();
    }

    /// <summary>
    /// Completes the delay auto search.
    /// </summary>
    private void FinishMeasurement()
    {
      // Every ending passes through here, so the state is Idle afterwards.
      SendSystemCommand(":SYSTem:CFUNction OFF");
      Framework.Meas.SetCurrentState(Framework.Meas.State.Idle);
      Framework.Meas.StopTimers();
      Abort();
    }
    #endregion Method
  }
}

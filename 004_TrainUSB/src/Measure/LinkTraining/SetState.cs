namespace TrainUSB.Measure.LinkTraining
{
  /// <summary>
  /// Settings state class.
  /// </summary>
  internal class SetState : LinkTrainingStateBase
  {
    /// <summary>
    /// Initializes a new instance of the Measure.LinkTraining.SetState class.
    /// </summary>
    public SetState()
      : base(Framework.Meas.State.WaitingPatternLoading)
    { }

    public override void Stop()
    {
      StopLinkTraining();
    }

    /// <summary>
    /// Executes the measurement for the waiting timer timeout of overriding StateBase class.
    /// </summary>
    public override void WaitingTimer()
    {
      // This polls every 200 ms while the pattern is still loading. It then moves to Measure,
      // whose waiting timer starts the LTSSM.
      if (GetPatternLoadingState()) {
        Framework.Meas.StartWaitingTimer(200);
        return;
      }
      //データの読込が終わった後、Measurementステートに移行する
      Framework.Meas.SetCurrentState(Framework.Meas.State.Measure);
      Framework.Meas.StartWaitingTimer(1);
    }
  }
}

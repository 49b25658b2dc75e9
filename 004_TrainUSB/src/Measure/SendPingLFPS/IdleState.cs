namespace TrainUSB.Measure.SendPingLFPS
{
  /// <summary>
  /// Idle state class.
  /// </summary>
  internal class IdleState : SendPingLFPSStateBase
  {
    /// <summary>
    /// Initializes a new instance of the Measure.SendPingLFPS.IdleState class.
    /// </summary>
    public IdleState() : base(Framework.Meas.State.Idle) { }

    /// <summary>
    /// Executes the startup processing during the LinkTrainingState. 
    /// </summary>
    public override void Start()
    {
      // Start goes straight to Measure. Its waiting timer fires after 10 ms and starts the LTSSM
      // with ping mode on.
      Framework.Meas.SetCurrentState(Framework.Meas.State.Measure);
      Framework.Meas.StartWaitingTimer(10);
    }

    public override void Stop()
    {
    }
  }
}

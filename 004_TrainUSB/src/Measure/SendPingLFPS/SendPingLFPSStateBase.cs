namespace TrainUSB.Measure.SendPingLFPS
{
  /// <summary>
  /// Send Ping LFPS state base class.
  /// </summary>
  internal class SendPingLFPSStateBase : StateBase
  {
    /// <summary>
    /// Initializes a new instance of the Measure.SendPingLFPS.SendPingLFPSStateBase class.
    /// </summary>
    /// <param name="state">The state.</param>
    public SendPingLFPSStateBase(Framework.Meas.State state)
      : base(state, Measure.MeasureId.SendPingLFPS)
    { }
  }
}

namespace TrainUSB.Measure
{
  /// <summary>
  /// Each state base passes one of these names to StateBase, which ties its states to one
  /// measurement.
  /// </summary>
  internal class MeasureId
  {
    /// <summary>
    /// The specific name of the normal measurement: LinkTraining.
    /// </summary>
    public const string LinkTraining = "Meas_TrainUSB";
    /// <summary>
    /// The specific name of the LFPS measurement: SendPingLFPS.
    /// </summary>
    public const string SendPingLFPS = "Meas_SendPingLFPS";

    /// <summary>
    /// The specific name of the BER test: BerMeasure.
    /// </summary>
    public const string BerMeasure = "Meas_BerMeasure";
    /// <summary>
    /// The specific name of the delay auto search test: DelayAutoSearch.
    /// </summary>
    public const string DelayAutoSearch = "Meas_DelayAutoSearch";
  }
}

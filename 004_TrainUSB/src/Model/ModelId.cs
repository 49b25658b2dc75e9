namespace TrainUSB.Model
{
  /// <summary>
  /// Model name that identifies that the model.
  /// </summary>
  internal class ModelId
  {
    /// <value>The unique prefix.</value>
    private const string PREFIX = "USBLinkTraining_";

    /// <value>The main model name: TrainUSB.</value>
    public const string Main = "TrainUSB";

    /// <value>The equipment model name: USBLinkTraining_Equipment.</value>
    public const string Equipment = PREFIX + "Equipment";

    /// <value>The configuration model name: USBLinkTraining_Config.</value>
    public const string Config = PREFIX + "Config";

    /// <value>The option model name: USBLinkTraining_Option.</value>
    public const string Option = PREFIX + "Option";

    /// <value>The timeout settings model name: USBLinkTraining_TimeoutSettings.</value>
    public const string TimeoutSettings = PREFIX + "TimeoutSettings";

    /// <value>The common portion of the result model name: USBLinkTraining_Result.</value>
    public const string Result = PREFIX + "Result";

    /// <value>The result model name of Gen1: USBLinkTraining_Gen1Result.</value>
    public const string Gen1Result = PREFIX + "Gen1Result";

    /// <value>The result model name of Gen2: USBLinkTraining_Gen2Result.</value>
    public const string Gen2Result = PREFIX + "Gen2Result";

    /// <value>The BER measurement settings model name: USBLinkTraining_BerConfig.</value>
    public const string BerConfig = PREFIX + "BerConfig";

    /// <value>The result model name of BER measurement: USBLinkTraining_BerResult.</value>
    public const string BerResult = PREFIX + "BerResult";

    /// <value>The LTSSM log model name: USBLinkTraining_LTSSMLog.</value>
    public const string LTSSMLog = PREFIX + "LTSSMLog";

    /// <value>The LTSSM configuration model name: USBLinkTraining_LTSSMConfig.</value>
    public const string LTSSMConfig = PREFIX + "LTSSMConfig";
  }
}

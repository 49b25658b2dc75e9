namespace TrainUSB.Measure.SendPingLFPS
{
  /// <summary>
  /// Measurement the state class.
  /// </summary>
  internal class MeasureState : SendPingLFPSStateBase
  {
    /// <summary>
    /// Initializes a new instance of the Measure.SendPingLFPS.MeasureState class.
    /// </summary>
    public MeasureState()
      : base(Framework.Meas.State.Measure)
    { }

    /// <summary>
    /// Executes the measurement for the waiting timer timeout of overriding StateBase class.
    /// </summary>
    public override void WaitingTimer()
    {
      // Link_fail_ping(Ping送信条件パラメータ)を1(USB充分な)に設定
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "s_ping_mode_en", "1");

      // LTSSMLogの結果をクリア
      Framework.Models.GetModel(Model.ModelId.LTSSMLog).SetDefaultSettings();

      // LTSSMを実行
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "s_ltssm_start", "1");

      // This continues in SettlingTimer after 1 ms.
      Framework.Meas.StartSettlingTimer(1);
    }

    /// <summary>
    /// Executes the measurement for the settling timer timeout of overriding StateBase class.
    /// </summary>
    public override void SettlingTimer()
    {
      // SS側 Ping送信許可パラメータを0:不許可、1:許可の順に2回連続で設定
      string[] v = { "0", "1" };
      // Writing 0 then 1 makes the ping enable flag change from 0 to 1 even if it was already 1.
      foreach (string str in v) {
        UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
          "s_send_ping_en", str);
      }

      //終了処理タイマー開始
      Framework.Meas.StartGaitingTimer(1); // せめて、ポーリングまでに、LTSSM ステートを戻したい。後続処理で十分間に合う。
    }

    /// <summary>
    /// Executes the measurement for the gaiting timer timeout of overriding StateBase class.
    /// </summary>
    public override void GaitingTimer()
    {
      //Link_fail_ping(Ping送信条件パラメータ)を0(USB充分な場合のみ送信)に戻す
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "s_ping_mode_en", "0");
      //LTSSMを停止
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "s_ltssm_start", "0");
      // Ping mode and the LTSSM are reset before going Idle. No timer is restarted, so the
      // measurement ends here.
      Framework.Meas.SetCurrentState(Framework.Meas.State.Idle);

      // The link is reported unlocked after every ping, since the LTSSM was stopped above.
      Framework.Meas.SetLinkState(Framework.Meas.LState.BerUnlockedStop);
    }

    public override void Stop()
    {
    }

    /// <summary>
    /// Executes the startup processing during the SendPingLFPSStateMeasure.
    /// </summary>
    public override void Start()
    {
      Framework.Meas.SetLinkState(Framework.Meas.LState.Training);
    }
  }
}

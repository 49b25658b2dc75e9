using Framework.Param;
using System.Drawing;

namespace TrainUSB.Measure.LinkTraining
{
  /// <summary>
  /// Measurement the state class.
  /// </summary>
  internal class MeasureState : LinkTrainingStateBase
  {
    /// <summary>
    /// Initializes a new instance of the Measure.LinkTraining.MeasureState class.
    /// </summary>
    public MeasureState()
      : base(Framework.Meas.State.Measure)
    { }

    /// <summary>
    /// Executes the startup processing during the measurement.
    /// </summary>
    public override void Start()
    {
    }

    /// <summary>
    /// Stopping from this state stops the LTSSM and reports the link unlocked.
    /// </summary>
    public override void Stop()
    {
      StopLinkTraining();
    }

    /// <summary>
    /// Executes the measurement for the waiting timer timeout of overriding StateBase class.
    /// </summary>
    public override void WaitingTimer()
    {
      //LTSSMを実行
      var modelOption = Framework.Models.GetModel(Model.ModelId.Option);
      modelOption.SyncWithUnit();

      // Writing 0 before 1 makes the start flag change from 0 to 1 even if it was left at 1.
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "s_ltssm_start", "0");
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "s_ltssm_start", "1");

      UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Preparing to switch internal clock", Color.Yellow);

      Framework.Meas.StartSettlingTimer(1);
    }

    /// <summary>
    /// Executes the measurement for the settling timer timeout of overriding StateBase class.
    /// </summary>
    public override void SettlingTimer()
    {
      if (GetLfpsSettingState()) {
        // This polls every 100 ms until GetLfpsSettingState returns false.
        Framework.Meas.StartSettlingTimer(100); //(EPSP USB 20.3.1.1)Host入力待機状態 から SigTest 入力継続 : 100ms
        return;
      }

      UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Waiting for DUT connection", Color.White);

      // LTSSM監視タイマー開始
      Framework.Meas.StartGaitingTimer(100);
    }

    /// <summary>
    /// Executes the measurement for the gaiting timer timeout of overriding StateBase class.
    /// </summary>
    public override void GaitingTimer()
    {
      //LTSSMの結果を取得
      UpdateLtssmResults();
      var modelResult = Framework.Models.GetModel(Model.ModelId.Result);
      var ltssmEnd = ((ParamEnum)modelResult.GetParamEnum("LtssmSequenceState")).ToString();
      // "0" marks the end of the LTSSM sequence. Until then the state is polled every 100 ms.
      bool isLtssmAbort = ltssmEnd == "0"; // true:中断, false:完了

      if (!isLtssmAbort) {
        //DETECT_ACTIVE以外ならトレーニング開始を表示する
        var stateText = ((ParamString)modelResult.GetParamString("LtssmStateText")).ToString();
        // "Training Started" is shown only once the state has left DETECT_ACTIVE.
        if (stateText != "DETECT_ACTIVE") {
          UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Training Started", Color.White);
        }
        Framework.Meas.StartGaitingTimer(100);
        return;
      }

      Framework.Meas.StartFourthTimer(1);
    }

    public override void FourthTimer()
    {
      var modelResult = Framework.Models.GetModel(Model.ModelId.Result);
      var stateText = ((ParamString)modelResult.GetParamString("LtssmStateText")).ToString();
      // Only LOOPBACK_ACTIVE at the end of the sequence counts as success. Any other final state
      // fails the training.
      bool isLtssmSuccess = stateText == "LOOPBACK_ACTIVE"; // true:成功, false:失敗
      if (isLtssmSuccess)
      {
        //LTSSM成功
        FinishMeasurement();
        // Trained is set after FinishMeasurement, and Unlink acts only in this link state.
        Framework.Meas.SetLinkState(Framework.Meas.LState.Trained);
        UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Outputting Test Pattern", Color.White);

        // ClockRecoverySettingをRecovery LockedModeに戻す
        UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
          "ControlA02ClkPhaseSet_Lane0", "0");

        return;
      }

      //LTSSM失敗
      StopLtssm();
      FinishMeasurement();
      UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Failed To Link Training", Color.Red);
      Framework.Meas.SetLinkState(Framework.Meas.LState.BerUnlockedStop);
    }
  }
}

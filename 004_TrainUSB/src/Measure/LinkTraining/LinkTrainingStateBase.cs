/*
 * Shared base for the link-training states, tying each of them to the LinkTraining measurement ID.
 * It provides the teardown pieces the states combine: stopping the LTSSM, finishing the
 * measurement, and clearing or refreshing result models. Unlink also undoes a trained link.
 */
using System.Drawing;

namespace TrainUSB.Measure.LinkTraining
{
  internal abstract class LinkTrainingStateBase : StateBase
  {
    public LinkTrainingStateBase(Framework.Meas.State state)
      : base(state, Measure.MeasureId.LinkTraining)
    { }

    public override void Unlink()
    {
      // Unlink does nothing unless the link is currently Trained.
      if (Framework.Meas.GetLinkState() != Framework.Meas.LState.Trained) {
        return;
      }

      //LTSSMを停止
      StopLtssm();

      //ClockRecoverySettingをReset前と同じに戻す
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "ControlA02ClkPhaseSet_Lane0", "1");
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "ControlA02ClkPhaseSet_Lane1", "0");
      //LinkTrainingTestの結果をのクリア
      ClearLtssmResults();
      //BER測定の結果をクリア
      Framework.Models.GetModel(Model.ModelId.BerResult).SetDefaultSettings();

      // Link status changes only after the LTSSM is stopped and the results are cleared.
      Framework.Meas.SetLinkState(Framework.Meas.LState.BerUnlockedStop);
    }

    protected void ClearLtssmResults()
    {
      // The common result model and both generation result models are reset, whatever the current
      // generation.
      Framework.Models.GetModel(Model.ModelId.Result).SetDefaultSettings();
      Framework.Models.GetModel(Model.ModelId.Gen1Result).SetDefaultSettings();
      Framework.Models.GetModel(Model.ModelId.Gen2Result).SetDefaultSettings();
    }

    protected void UpdateLtssmResults()
    {
      // The common result is always queried. Then only one generation's result is queried, chosen
      // from Usb31Generation, and CurrentGenerationNumber throws for values other than "0" and
      // "1".
      Framework.Models.GetModel(Model.ModelId.Result).SendScpiQueryCommands();
      var config = (Model.ModelTrainUsbConfig)Framework.Models.GetModel(Model.ModelId.Config);
      switch (config.CurrentGenerationNumber)
      {
        case Model.ModelTrainUsbBase.GenerationNumber.Gen1:
          Framework.Models.GetModel(Model.ModelId.Gen1Result).SendScpiQueryCommands();
          break;
        case Model.ModelTrainUsbBase.GenerationNumber.Gen2:
        default:
          Framework.Models.GetModel(Model.ModelId.Gen2Result).SendScpiQueryCommands();
          break;
      }
    }

    /// <summary>
    /// Stop the LTSSM.
    /// </summary>
    protected void StopLtssm()
    {
      // LTSSM Configuration
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig, 
        "s_ltssm_retry", "0");
      // s_ltssm_retry is zeroed before s_ltssm_start.
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig, 
        "s_ltssm_start", "0");

      UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", " Electrical Idle", Color.White);
    }

    /// <summary>
    /// Completes the link training.
    /// </summary>
    protected void StopLinkTraining()
    {
      // The LTSSM stops first, then timers and state, and the link status is set last.
      StopLtssm();
      FinishMeasurement();
      Framework.Meas.SetLinkState(Framework.Meas.LState.BerUnlockedStop);
    }

    /// <summary>
    /// Completes the link training.
    /// </summary>
    protected void FinishMeasurement()
    {
      // FinishMeasurement leaves the link status alone, so callers set it themselves, as
      // MeasureState does with Trained after a success.
      Framework.Meas.StopTimers();
      Framework.Meas.SetCurrentState(Framework.Meas.State.Idle);
      Abort();
    }

    /// <summary>
    /// Gets the state of the DUT setting LFPS.
    /// </summary>
    /// <returns>
    /// true: The LFPS setting is completed,
    /// false: The LFPS does not completed.
    /// </returns>
    public bool GetLfpsSettingState()
    {
      // 入力待機パラメータが無効のとき、待たずに先に進む
      var patternInputStandbyEnable = Framework.Models.GetParamEnum(Model.ModelId.Config, "USBNotWaitLFPS").ToString();
      // When USBNotWaitLFPS is "1", this returns false at once and no query is sent.
      if (patternInputStandbyEnable == "1") {
        return false;
      }

      var lfpsRxReady = SendQueryGetIntValue(Model.ModelId.LTSSMConfig,
        "EdLfpsRxReady", Framework.Param.ParamBase.ModType.Total);
      if (lfpsRxReady == 0) {
        // Returns true only when EdLfpsRxReady reads 0, and MeasureState.SettlingTimer re-polls
        // every 100 ms while it stays true.
        return true;
      }
      return false;
    }
  }
}

/*
 * Prepares and starts a link-training run from idle. Start moves to the WaitingPatternLoading
 * state and marks the link as Training, then clears previous results and logs, turns on system
 * data output, forces the input clock selection, sets the clock-phase controls for both lanes and
 * writes preset emphasis taps to the PPG. PPG2 also gets taps, but only in x2 mode. Start's last
 * step arms the waiting timer, and the next steps run from that timeout.
 */
using Framework.Param;

namespace TrainUSB.Measure.LinkTraining
{
  /// <summary>
  /// Idle state class.
  /// </summary>
  internal class IdleState : LinkTrainingStateBase
  {
    public IdleState()
      : base(Framework.Meas.State.Idle)
    { }

    /// <summary>
    /// Execute the startup processing during the LinkTrainingState. 
    /// </summary>
    public override void Start()
    {
      // State and link status change before any instrument traffic, so the timer armed at the end
      // fires in WaitingPatternLoading, the state SetState is built for.
      Framework.Meas.SetCurrentState(Framework.Meas.State.WaitingPatternLoading);
      Framework.Meas.SetLinkState(Framework.Meas.LState.Training);

      ClearLtssmResults();

      //LTSSMLogの結果をクリア
      Framework.Models.GetModel(Model.ModelId.LTSSMLog).SetDefaultSettings();

      //当ウインドウのSystemDataOutputボタンを押下した時の動作と同じになるようにする
      var ModelMeasure = Framework.Models.GetModel("Measure");
      ModelMeasure.SendScpiCommand("SystemDataOutputONOFF");

      //InputClockSelectionが「Data1 Input」以外だったら「Data1 Input」を設定する
      Framework.Models.GetModel("SetSQA").SendScpiQueryCommand("InputClockSelection");
      // The query on the line above refreshes the value from the unit before it is compared.
      var inputClockType = (ParamEnum)Framework.Models.GetParamEnum("SetSQA", "InputClockSelection");
      if (inputClockType.ToString() != "2") {
        inputClockType.SetText("2");
      }

      //ClockRecoveryを有効にしておく
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "ControlA02ClkPhaseSet_Lane0", "1");
      // Lane0 is set to "1" and Lane1 to "0". MeasureState sets Lane0 back to "0" after a
      // successful training, and Unlink repeats this pair.
      UpdateAndSyncParameter(Model.ModelId.LTSSMConfig,
        "ControlA02ClkPhaseSet_Lane1", "0");

      //プリセット1.5dB用のエンファシス処理
      SetEmphasisForPreset15(Framework.Param.ParamBase.ModType.Ppg);
      var config = (Model.ModelTrainUsbConfig)Framework.Models.GetModel(Model.ModelId.Config);
      // isX2Mode is true only when Usb31Specification is "2" or "3".
      if (config.isX2Mode()) {
        SetEmphasisForPreset15(Framework.Param.ParamBase.ModType.Ppg2);
      }

      // A 1 ms wait hands control to the waiting-timer handler rather than doing the rest inline.
      Framework.Meas.StartWaitingTimer(1);
    }

    /// <summary>
    /// Stop the current measurement. 
    /// </summary>
    public override void Stop()
    {
    }

    /// <summary>
    /// Sets the Emphasis for the preset 1.5dB.
    /// </summary>
    /// <param name="ppgModType">The PPG mod type.</param>
    private void SetEmphasisForPreset15(Framework.Param.ParamBase.ModType ppgModType)
    {
      double oo;
      if (ppgModType == Framework.Param.ParamBase.ModType.Ppg) {
        // Ppg reads the Lane0 amplitude, and any other mod type reads the Lane1 amplitude.
        oo = SendQueryGetDoubleValue(Model.ModelId.LTSSMConfig,
          Model.TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataAmplitude_Lane0,
          Framework.Param.ParamBase.ModType.Total);
      }
      else {
        oo = SendQueryGetDoubleValue(Model.ModelId.LTSSMConfig,
          Model.TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataAmplitude_Lane1,
          Framework.Param.ParamBase.ModType.Total);
      }

      // The queried amplitude is scaled by 1000 and picks a band. The bands are checked from the
      // top down, and the defaults apply at 600 or more.
      double emphasisDacValue = 1000 * oo;// 「Overshoot」パラメータ設定時、使用する変数。
      double tapValue3dbfsDacValue = 3.5; // 「TAP3」パラメータ設定時、使用する変数。
      double tapValue5dbfsDacValue = -6.0; // 「TAP5」パラメータ設定時、使用する変数。
      double tapValue6dbfsDacValue = -8.8; // 「TAP6」パラメータ設定時、使用する変数。
      if (emphasisDacValue >= 600.0) {
        ; // no augument.
      }
      else if ((550.0 <= emphasisDacValue) && (emphasisDacValue < 600.0)) {
        tapValue6dbfsDacValue = -7.9;
      }
      else if ((500.0 <= emphasisDacValue) && (emphasisDacValue < 550.0)) {
        tapValue6dbfsDacValue = -7.0;
      }
      else if ((450.0 <= emphasisDacValue) && (emphasisDacValue < 500.0)) {
        tapValue6dbfsDacValue = -6.0;
      }
      else if ((400.0 <= emphasisDacValue) && (emphasisDacValue < 450.0)) {
        tapValue6dbfsDacValue = -4.8;
      }
      else if ((300.0 <= emphasisDacValue) && (emphasisDacValue < 400.0)) {
        // Example: oo = 0.35 gives 350, which lands here, so TAP3 = 3.5, TAP5 = -6.0 and TAP6 =
        // -1.9.
        tapValue6dbfsDacValue = -1.9;
      }
      else if ((200.0 <= emphasisDacValue) && (emphasisDacValue < 300.0)) {
        tapValue3dbfsDacValue = 0.0;
        tapValue5dbfsDacValue = -6.0;
        tapValue6dbfsDacValue = 0.0;
      }
      else if ((150.0 <= emphasisDacValue) && (emphasisDacValue < 200.0)) {
        tapValue3dbfsDacValue = 0.0;
        tapValue5dbfsDacValue = -3.5;
        tapValue6dbfsDacValue = 0.0;
      }
      else {
        // Values below 150, and NaN (every comparison above is false for it), end here with all
        // three taps set to 0.0.
        tapValue3dbfsDacValue = 0.0;
        tapValue5dbfsDacValue = 0.0;
        tapValue6dbfsDacValue = 0.0;
      }

      //### DAC
      Send(string.Format(":EMPH:DAC:TSW {0},TAP3,{1}",
        "P15", tapValue3dbfsDacValue.ToString("0.0")), ppgModType);
      // Each tap goes to the same P15 entry, formatted with one decimal, so -4.8 is sent as
      // "-4.8".
      Send(string.Format(":EMPH:DAC:TSW {0},TAP5,{1}",
        "P15", tapValue5dbfsDacValue.ToString("0.0")), ppgModType);
      Send(string.Format(":EMPH:DAC:TSW {0},TAP6,{1}",
        "P15", tapValue6dbfsDacValue.ToString("0.0")), ppgModType);
    }
  }
}

/*
 * Defines the BER test settings model, saved to XML and synced by polling in exclusive mode. It
 * holds the test-lane choice, the Lane1 BER switch, and per-lane error thresholds, cycle mode,
 * per-generation measurement times and Auto/Manual mode. The lane choice and the Lane1 switch
 * follow Config's Usb31Specification: "0" or "1" forces them to their first item and disables
 * them, and any other value enables them. The base class's isLane1BerEnabledCondition reads
 * Lane1BerEnabled from this model.
 */
using Framework;
using Framework.Param;
using System;
using System.Windows.Forms;

namespace TrainUSB.Model
{
  internal class ModelTrainUsbBerConfig : ModelTrainUsbBase
  {
    public ModelTrainUsbBerConfig(string key)
      : base(true, Framework.ModelBase.SyncType.PollingAndExclusive, key)
    {
      #region BER test lane
      ParamEnum mLane = new ParamEnum("BerMeasurementLane", 0); // 0: Lane 0
      mLane.AddItem("Lane 0");
      mLane.AddItem("Lane 1");
      mLane.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) => {
        // Returns true only for changes to Config.Usb31Specification, and false for every other
        // parameter.
        if (modelName == Model.ModelId.Config && paramName == "Usb31Specification") {
          // Gen1 or Gen2
          if (newText == "0" || newText == "1") {
            // The value is reset to Lane 0 before the control is disabled, so a disabled control
            // never holds Lane 1. These are the two values ModelTrainUsbBase.isX2Mode treats as
            // not x2.
            param.SetText("0");
            param.SetEnable(false);
          }
          else {
            param.SetEnable(true);
          }
          return true;
        }
        return false;
      });
      Add(mLane);
      #endregion BER test lane

      #region Lane1 BER test usage
      ParamEnum mLane1BerEnabled = new ParamEnum("Lane1BerEnabled", 0);
      mLane1BerEnabled.AddItem("Off");
      mLane1BerEnabled.AddItem("On");
      // The warning appears only when the user turns this On locally: not under remote control,
      // dependencies not disabled, and no model sync with the unit in progress.
      mLane1BerEnabled.SetSelfDependentParamChanged((ParamBase pb, string t) => {
        if (t == "1"
            && !ScpiPackBase.IsRemote()
            && !Models.GetDisableDependency()
            && !Models.IsSynchronizingModelWithUnit()) {
          DialogResult res = Conts.ShowMessageBox(
        "Clock is recovered from [Data1 Input].\nBER measurement of Lane1 is possible only when the DUT signal is synchronized with Lane0 and Lane1.",
        "warning",
        MessageBoxButtons.OKCancel,
        MessageBoxIcon.Exclamation,
        MessageBoxDefaultButton.Button2);
          // Cancel is the default button, and choosing it sets the value back to "0" (Off).
          if (res == DialogResult.Cancel) {
            pb.SetText("0");
          }
        }
      });
      mLane1BerEnabled.SetDependentParamChanged((ParamBase param, string modelName, string paramName, string newText) => {
        if (modelName == Model.ModelId.Config && paramName == "Usb31Specification") {
          // Gen1 or Gen2
          if (newText == "0" || newText == "1") {
            // Same rule as the lane choice: specifications "0" and "1" force Off and disable the
            // control.
            param.SetText("0");
            param.SetEnable(false);
          }
          else {
            param.SetEnable(true);
          }
          return true;
        }
        return false;
      });
      Add(mLane1BerEnabled);
      #endregion Lane1 BER test usage

      #region Error Count Threshold
      // Both lanes take identical arguments, so they behave alike.
      ParamULong mErrorCountThreshold_Lane0 = new ParamULong(
      "ErrorCountThreshold_Lane0", 1, 1000, 0, 1);
      Add(mErrorCountThreshold_Lane0);

      ParamULong mErrorCountThreshold_Lane1 = new ParamULong(
      "ErrorCountThreshold_Lane1", 1, 1000, 0, 1);
      Add(mErrorCountThreshold_Lane1);
      #endregion Error Count Threshold

      #region MeasurementCycle
      var measurementCycle_Lane0 = new ParamEnum("MeasurementCycle_Lane0", 0);
      measurementCycle_Lane0.AddItem("Single");
      measurementCycle_Lane0.AddItem("Repeat");
      Add(measurementCycle_Lane0);

      var measurementCycle_Lane1 = new ParamEnum("MeasurementCycle_Lane1", 0);
      measurementCycle_Lane1.AddItem("Single");
      measurementCycle_Lane1.AddItem("Repeat");
      Add(measurementCycle_Lane1);
      #endregion MeasurementCycle

      #region Measurement time
      // The Gen1 times use 6 as the first numeric argument and the Gen2 times use 3. The other
      // arguments match.
      var time_Gen1_Lane0 = new ParamULong("Gen1_BerMeasurementTime_Lane0",
        6, 1000, 1, 1);
      Add(time_Gen1_Lane0);

      var time_Gen1_Lane1 = new ParamULong("Gen1_BerMeasurementTime_Lane1",
        6, 1000, 1, 1);
      Add(time_Gen1_Lane1);

      var time_Gen2_Lane0 = new ParamULong("Gen2_BerMeasurementTime_Lane0",
        3, 1000, 1, 1);
      Add(time_Gen2_Lane0);

      var time_Gen2_Lane1 = new ParamULong("Gen2_BerMeasurementTime_Lane1",
        3, 1000, 1, 1);
      Add(time_Gen2_Lane1);
      #endregion Measurement time

      #region 自動/手動の設定
      // Each lane has its own Auto/Manual mode, starting at index 0.
      var berMonitorMode_Lane0 = new ParamEnum("BERMonitorMode_Lane0", 0);
      berMonitorMode_Lane0.AddItem("Auto");
      berMonitorMode_Lane0.AddItem("Manual");
      Add(berMonitorMode_Lane0);

      var berMonitorMode_Lane1 = new ParamEnum("BERMonitorMode_Lane1", 0);
      berMonitorMode_Lane1.AddItem("Auto");
      berMonitorMode_Lane1.AddItem("Manual");
      Add(berMonitorMode_Lane1);
      #endregion 自動/手動の設定
    }

  }
}

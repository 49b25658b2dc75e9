using System;
using Framework.Param;
using Framework.ModuleElements;

namespace TrainUSB.Model
{
  /// <summary>
  /// Provides functions common to User Interface of indication or setting.
  /// </summary>
  internal class ModelTrainUsbBase : Framework.ModelBase
  {
    /// <summary>
    /// True if it is x1 mode.
    /// </summary>
    protected readonly Framework.Param.ParamBase.ScpiCommandConditionChecker isX1ModeCondition;
    /// <summary>
    /// True if it is x2 mode.
    /// </summary>
    protected readonly Framework.Param.ParamBase.ScpiCommandConditionChecker isX2ModeCondition;

    /// <summary>
    /// This adapter matches the condition checker signature and ignores both arguments.
    /// </summary>
    protected bool isX2Mode(ParamBase pb, ModuleElement selectModuleElement)
    {
      return isX2Mode();
    }

    /// <summary>
    /// The checker that is True if it is Gen1 mode.
    /// </summary>
    protected readonly Framework.Param.ParamBase.ScpiCommandConditionChecker isGen1Condition;
    /// <summary>
    /// The checker that is True if it is Gen2 mode.
    /// </summary>
    protected readonly Framework.Param.ParamBase.ScpiCommandConditionChecker isGen2Condition;

    /// <summary>
    /// The checker that is True if BER monitoring Lane1 is enabled.
    /// </summary>
    protected readonly Framework.Param.ParamBase.ScpiCommandConditionChecker isLane1BerEnabledCondition;

    /// <summary>
    /// 整数から firmware 向けパラメータ文字列への変換
    /// </summary>
    protected readonly System.Func<uint, string> ToStringFirmParam = (uint value) => { return ((int)value).ToString(); };

    /// <summary>
    /// 小数を含み10倍して整数扱いしている数値から firmware 向けパラメータ文字列への変換
    /// </summary>
    protected readonly System.Func<uint, string> ToStringFirmParam_double = (uint value) => { return ((double)value / 10).ToString("F1"); };
    /// <summary>
    /// _appからの文字列を uint に変換する
    /// </summary>
    protected readonly System.Func<string, uint> ToUIntAppParam = (string value) => { return uint.Parse(value); };
    /// <summary>
    /// 小数を含む文字列を10倍整数扱いして uint に変換する
    /// </summary>
    protected readonly System.Func<string, uint> ToUIntAppParam_double = (string value) => { return (uint)(double.Parse(value) * 10); };

    public ModelTrainUsbBase(bool xmlSave, Framework.ModelBase.SyncType syncType, string key)
      : base(xmlSave, syncType, key)
    {
      if (isX1ModeCondition == null) {
        // The checkers read the config on every call, so they follow later changes to
        // Usb31Specification and Lane1BerEnabled.
        isX1ModeCondition = delegate (Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement selectModuleElement) {
          return !isX2Mode();
        };
      }

      if (isX2ModeCondition == null) {
        isX2ModeCondition = delegate (Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement selectModuleElement) {
          return isX2Mode();
        };
      }

      if (isGen1Condition == null) {
        isGen1Condition = delegate (Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement selectModuleElement) {
          return SelectedGenerationNumber() == GenerationNumber.Gen1;
        };
      }

      if (isGen2Condition == null) {
        isGen2Condition = delegate (Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement selectModuleElement) {
          return SelectedGenerationNumber() == GenerationNumber.Gen2;
        };
      }

      if(isLane1BerEnabledCondition == null) {
        isLane1BerEnabledCondition = delegate (Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement selectModuleElement) {
          // "1" is the On item of Lane1BerEnabled in the BER config model.
          var berLane1Enabled = Framework.Models.GetParam(Model.ModelId.BerConfig, "Lane1BerEnabled").ToString();
          return berLane1Enabled == "1";
        };
      }


    }

    /// <summary>
    /// 指定されたUSB 3.1モードがx2モードならTrueを返す
    /// </summary>
    /// <param name="usb31SpecificationValue"></param>
    /// <returns></returns>
    public static bool isX2Mode(string usb31SpecificationValue)
    {
      // "0" and "1" are x1. Together with SelectedGeneration the four values map as 0: Gen1 x1, 1:
      // Gen2 x1, 2: Gen1 x2, 3: Gen2 x2.
      return usb31SpecificationValue == "2" || usb31SpecificationValue == "3";
    }

    /// <summary>
    /// 現在の設定がx2モードならTrueを返す
    /// </summary>
    /// <returns></returns>
    public bool isX2Mode()
    {
      var usb31SpecificationValue = Framework.Models.GetParamEnum(Model.ModelId.Config,
        "Usb31Specification").ToString();
      return isX2Mode(usb31SpecificationValue);
    }

    /// <summary>
    /// The selected generation number.
    /// </summary>
    public enum GenerationNumber
    {
      Gen1,
      Gen2
    };

    /// <summary>
    /// Gets the selected generation number.
    /// </summary>
    public GenerationNumber CurrentGenerationNumber
    {
      get {
        // This reads Usb31Generation, a setting separate from the Usb31Specification used by
        // SelectedGenerationNumber. "0" is Gen1, "1" is Gen2, and any other value throws
        // NotSupportedException.
        var paramGate = Framework.Models.GetParamEnum(Model.ModelId.Config, "Usb31Generation");
        var usb31Generation = paramGate.ToString();
        switch (usb31Generation) {
          case "0":
            return GenerationNumber.Gen1;
          case "1":
            return GenerationNumber.Gen2;
          default:
            throw new System.NotSupportedException();
        }
      }
    }

    /// <summary>
    /// Gets the generation number based on the specified specification.
    /// </summary>
    public static GenerationNumber SelectedGeneration(string specification)
    {
      // Any value outside "0" to "3" throws ArgumentOutOfRangeException, so callers only ever get
      // Gen1 or Gen2.
      switch (specification) {
        case "0":
        case "2":
          return GenerationNumber.Gen1;
        case "1":
        case "3":
          return GenerationNumber.Gen2;
        default:
          throw new System.ArgumentOutOfRangeException("specification");
      }
    }

    /// <summary>
    /// 選択中のUSB 3.1仕様から世代を返す.
    /// </summary>
    /// <returns>The selected generation number.</returns>
    public GenerationNumber SelectedGenerationNumber()
    {
      var spec = Framework.Models.GetParamEnum(Model.ModelId.Config, "Usb31Specification").ToString();
      return SelectedGeneration(spec);
    }
  }
}

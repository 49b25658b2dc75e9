/*
 * Builds the Gen1 training-result model. It handles five firmware items: Tx and Rx skip counts,
 * symbol and CRD error counts, and symbol lock. For each item it adds a lane 0 entry, then a lane
 * 1 entry. Each item's FirmId supplies the ItemCode for one DirectModuleAccess_XItem query that
 * both lane entries share, and the RemoteComannd that becomes their FIRMWARE SCPI command format.
 * Only lane 1 entries carry isX2ModeCondition as a query condition. Counters are ParamString
 * fields that start as "-------" on the Control background, and symbol lock is a ParamEnum.
 */
using System.Windows.Forms;
using System.Drawing;

using Framework.Param;
using static Framework.ModelBase;
using Framework.SqaAccess;

namespace TrainUSB.Model {
  #region UserDefined
  class ModelTrainUsbGen1Result : ModelTrainUsbBase {
    #region Constructor
    /// <summary>
    /// Passes false, SyncType.Group and the caller's key to ModelTrainUsbBase. Every parameter in
    /// this model is registered here through this.Add, in the order the blocks appear.
    /// </summary>
    public ModelTrainUsbGen1Result(string key) : base(false, SyncType.Group, key) {

      FirmId txSkpCntItem = TrainUSBParameter.Gen1Result.TxSkpCntGen1;
      // One query object serves each firmware item. It is built from the ItemCode alone, with null
      // and ToStringFirmParam as the remaining arguments. The lane 0 and lane 1 entries reuse it
      // and differ only by the ModType passed beside it.
      var txSkpCntQuery = new DirectModuleAccess_XItem(txSkpCntItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen1Result.TxSkpCntGen1_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        // In every entry, the ModType given to the SCPI command format equals the one given to
        // SetDirectModuleQuery. Keep the two in step when copying a block.
        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.Lane_0, txSkpCntItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.Lane_0, txSkpCntQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen1Result.TxSkpCntGen1_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.Lane_1, txSkpCntItem.RemoteComannd);
        // Lane 1 entries are the only ones given the base class's isX2ModeCondition; lane 0
        // entries set no query condition.
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.Lane_1, txSkpCntQuery);

        this.Add(param);
      }

      FirmId rxSkpCntItem = TrainUSBParameter.Gen1Result.RxSkpCntGen1;
      var rxSkpCntQuery = new DirectModuleAccess_XItem(rxSkpCntItem.ItemCode, null, ToStringFirmParam);

      {
        // The receive skip count addresses RxLane_0/RxLane_1, where the transmit count above used
        // Lane_0/Lane_1.
        ParamString param = new ParamString(TrainUSBParameter.Gen1Result.RxSkpCntGen1_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, rxSkpCntItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, rxSkpCntQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen1Result.RxSkpCntGen1_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, rxSkpCntItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, rxSkpCntQuery);

        this.Add(param);
      }

      // The symbol and CRD error counters are addressed as receive lanes too, with the same lane 1
      // condition.
      FirmId errCntSymbolItem = TrainUSBParameter.Gen1Result.ErrCntSymbol;
      var errCntSymbolQuery = new DirectModuleAccess_XItem(errCntSymbolItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen1Result.ErrCntSymbol_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, errCntSymbolItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, errCntSymbolQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen1Result.ErrCntSymbol_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, errCntSymbolItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, errCntSymbolQuery);

        this.Add(param);
      }

      FirmId errCntCrdItem = TrainUSBParameter.Gen1Result.ErrCntCRD;
      var errCntCrdQuery = new DirectModuleAccess_XItem(errCntCrdItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen1Result.ErrCntCRD_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, errCntCrdItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, errCntCrdQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen1Result.ErrCntCRD_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, errCntCrdItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, errCntCrdQuery);

        this.Add(param);
      }

      // Symbol lock is the only item here shown as an enumeration instead of a free string.
      FirmId symbolLockItem = TrainUSBParameter.Gen1Result.SymbolLock;
      var symbolLockQuery = new DirectModuleAccess_XItem(symbolLockItem.ItemCode, null, ToStringFirmParam);

      {
        // The 2 passed here is the zero-based position of the "-------" entry added third. That is
        // the same placeholder text the string counters start with. Unlike the counters, no
        // background color is set.
        ParamEnum param = new ParamEnum(TrainUSBParameter.Gen1Result.SymbolLock_Lane0, 2, true);
        // The display names map to firmware codes 0 and 1, and the placeholder maps to code 2.
        param.AddItem("Unlocked", "0");
        param.AddItem("Locked", "1");
        param.AddItem("-------", "2");

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, symbolLockItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, symbolLockQuery);

        this.Add(param);
      }

      {
        ParamEnum param = new ParamEnum(TrainUSBParameter.Gen1Result.SymbolLock_Lane1, 2, true);
        param.AddItem("Unlocked", "0");
        param.AddItem("Locked", "1");
        param.AddItem("-------", "2");

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, symbolLockItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, symbolLockQuery);

        this.Add(param);
      }
    }
    #endregion
  }
  #endregion
}

/*
 * Builds the Gen2 training-result model. Each item is a lane 0 and lane 1 pair: Tx and Rx skip
 * counts, Tx and Rx DC balance counts, parity and sync header error counts, block lock, and Tx and
 * Rx SYNC OS counters. For each FirmId, one DirectModuleAccess_XItem built from its ItemCode is
 * shared by the pair, and its RemoteComannd becomes their FIRMWARE SCPI command format. Transmit
 * items address Lane_0/Lane_1, while receive and error items address RxLane_0/RxLane_1. Only lane
 * 1 entries carry isX2ModeCondition. Counters are ParamString fields starting at "-------" on the
 * Control background; block lock is a ParamEnum.
 */
using System.Windows.Forms;
using System.Drawing;

using Framework.Param;
using static Framework.ModelBase;
using Framework.SqaAccess;

namespace TrainUSB.Model {
  #region UserDefined
  class ModelTrainUsbGen2Result : ModelTrainUsbBase {
    #region Constructor
    /// <summary>
    /// Uses the same base arguments as the Gen1 model: false, SyncType.Group and the caller's key.
    /// All entries are added here, each lane 0 entry before its lane 1 partner.
    /// </summary>
    public ModelTrainUsbGen2Result(string key) : base(false, SyncType.Group, key) {

      FirmId txSkpCntItem = TrainUSBParameter.Gen2Result.TxSkpCntGen2;
      // One query per firmware item, created once and handed to both lanes. The lane is picked by
      // the ModType given with SetDirectModuleQuery, not by separate query objects.
      var txSkpCntQuery = new DirectModuleAccess_XItem(txSkpCntItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.TxSkpCntGen2_Lane0, "-------");
        // Counter fields start at the "-------" placeholder and get the Control background, as
        // every ParamString in this model does.
        param.SetBackgroundColor(SystemColors.Control);

        // The ModType passed for the command format is the same one passed for the direct query
        // further down. Changing one without the other would point the command and the query at
        // different lanes.
        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.Lane_0, txSkpCntItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.Lane_0, txSkpCntQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.TxSkpCntGen2_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.Lane_1, txSkpCntItem.RemoteComannd);
        // The lane 1 entry alone gets isX2ModeCondition from the base class, so its SCPI query is
        // conditional; lane 0 has none.
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.Lane_1, txSkpCntQuery);

        this.Add(param);
      }

      // The DC balance count is a transmit item, so it uses Lane_0/Lane_1 like the skip count
      // above.
      FirmId txDcbalanceItem = TrainUSBParameter.Gen2Result.TxDcbalanceCnt;
      var txDcbalanceQuery = new DirectModuleAccess_XItem(txDcbalanceItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.TxDcbalanceCnt_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.Lane_0, txDcbalanceItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.Lane_0, txDcbalanceQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.TxDcbalanceCnt_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.Lane_1, txDcbalanceItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.Lane_1, txDcbalanceQuery);

        this.Add(param);
      }

      // The receive-side skip count switches to RxLane_0/RxLane_1 for both the command format and
      // the query.
      FirmId rxSkpCntItem = TrainUSBParameter.Gen2Result.RxSkpCntGen2;
      var rxSkpCntQuery = new DirectModuleAccess_XItem(rxSkpCntItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.RxSkpCntGen2_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, rxSkpCntItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, rxSkpCntQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.RxSkpCntGen2_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, rxSkpCntItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, rxSkpCntQuery);

        this.Add(param);
      }

      // The receive DC balance count mirrors the transmit one but addresses the Rx lanes.
      FirmId rxDcbalanceItem = TrainUSBParameter.Gen2Result.RxDcbalanceCnt;
      var rxDcbalanceQuery = new DirectModuleAccess_XItem(rxDcbalanceItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.RxDcbalanceCnt_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, rxDcbalanceItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, rxDcbalanceQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.RxDcbalanceCnt_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, rxDcbalanceItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, rxDcbalanceQuery);

        this.Add(param);
      }

      // Parity and sync header error counters are receive-side, so they use the RxLane ModTypes,
      // each with the lane 1 condition.
      FirmId errCntParityItem = TrainUSBParameter.Gen2Result.ErrCntParity;
      var errCntParityQuery = new DirectModuleAccess_XItem(errCntParityItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.ErrCntParity_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, errCntParityItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, errCntParityQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.ErrCntParity_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, errCntParityItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, errCntParityQuery);

        this.Add(param);
      }

      FirmId errCntSyncHeaderItem = TrainUSBParameter.Gen2Result.ErrCntSyncHeader;
      var errCntSyncHeaderQuery = new DirectModuleAccess_XItem(errCntSyncHeaderItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.ErrCntSyncHeader_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, errCntSyncHeaderItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, errCntSyncHeaderQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.ErrCntSyncHeader_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, errCntSyncHeaderItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, errCntSyncHeaderQuery);

        this.Add(param);
      }

      // Block lock is the only enumeration in this model; every other item is a string counter.
      FirmId blockLockItem = TrainUSBParameter.Gen2Result.BlockLock;
      var blockLockQuery = new DirectModuleAccess_XItem(blockLockItem.ItemCode, null, ToStringFirmParam);

      {
        // The 3 passed here is the zero-based position of the "-------" entry, which is added
        // fourth after the three states. As with the Gen1 symbol lock, no background color is set
        // on the enumeration.
        ParamEnum param = new ParamEnum(TrainUSBParameter.Gen2Result.BlockLock_Lane0, 3, true);
        // Codes 0, 1 and 2 map to Unaligned, Aligned and Locked.
        param.AddItem("Unaligned", "0");
        param.AddItem("Aligned", "1");
        param.AddItem("Locked", "2");
        // Unlike the Gen1 symbol lock, this placeholder is added with no firmware value string.
        param.AddItem("-------");
        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, blockLockItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, blockLockQuery);

        this.Add(param);
      }

      {
        ParamEnum param = new ParamEnum(TrainUSBParameter.Gen2Result.BlockLock_Lane1, 3, true);
        param.AddItem("Unaligned", "0");
        param.AddItem("Aligned", "1");
        param.AddItem("Locked", "2");
        param.AddItem("-------");
        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, blockLockItem.RemoteComannd);
        // As in every other pair, only the lane 1 block lock entry carries isX2ModeCondition.
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, blockLockQuery);

        this.Add(param);
      }

      // The transmit SYNC OS counter is a Tx item and so addresses Lane_0/Lane_1.
      FirmId txSyncOsItem = TrainUSBParameter.Gen2Result.TxSYNCOSCounter;
      var txSyncOsQuery = new DirectModuleAccess_XItem(txSyncOsItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.TxSYNCOSCounter_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        // Lane 0 keeps the unconditional query, matching the other lane 0 entries.
        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.Lane_0, txSyncOsItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.Lane_0, txSyncOsQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.TxSYNCOSCounter_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.Lane_1, txSyncOsItem.RemoteComannd);
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.Lane_1, txSyncOsQuery);

        this.Add(param);
      }

      // The receive SYNC OS counter closes the model and uses RxLane_0/RxLane_1 with its own
      // shared query.
      FirmId rxSyncOsItem = TrainUSBParameter.Gen2Result.RxSYNCOSCounter;
      var rxSyncOsQuery = new DirectModuleAccess_XItem(rxSyncOsItem.ItemCode, null, ToStringFirmParam);

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.RxSYNCOSCounter_Lane0, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_0, rxSyncOsItem.RemoteComannd);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_0, rxSyncOsQuery);

        this.Add(param);
      }

      {
        ParamString param = new ParamString(TrainUSBParameter.Gen2Result.RxSYNCOSCounter_Lane1, "-------");
        param.SetBackgroundColor(SystemColors.Control);

        param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.FIRMWARE, ParamBase.ModType.RxLane_1, rxSyncOsItem.RemoteComannd);
        // This is the last entry added, and it follows the lane 1 pattern: an RxLane_1 command
        // format, the x2 condition, then the shared query.
        param.SetScpiQueryCommandCondition(this.isX2ModeCondition);

        param.SetDirectModuleQuery(ParamBase.ModType.RxLane_1, rxSyncOsQuery);

        this.Add(param);
      }
    }
    #endregion
  }
  #endregion
}

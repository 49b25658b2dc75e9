/*
 * Defines a model that holds two PCIe link results read back from the module: the link-up speed
 * and the current receive-side LTSSM state, each as an enumerated parameter. The constructor
 * builds both parameters in the same order. It adds the display items with their SCPI arguments,
 * sets the direct SCPI set command format for the ANT_TRAIN_PCIE module, and registers the
 * parameter with the model. It then attaches a direct module query whose converter turns the raw
 * unsigned value read from the module into a string. The two converters differ: the speed passes
 * the raw number through as text, while the LTSSM state maps a state code to the index of the
 * matching item.
 */
using Framework;
using Framework.Param;
using Framework.SqaAccess;
using System.Windows.Forms;

namespace TrainPCIe.Model
{
    class Model_TrainPCIeResultLinkCommon : ModelBase
    {
        public Model_TrainPCIeResultLinkCommon(string key)
            : base(true, ModelBase.SyncType.NONE, key)
        {
            // LinkupSpeedSettings
            ParamEnum param_LinkupSpeed = new ParamEnum(TrainPCIeParameter.LinkCommon.LinkupSpeed.Name, 5, true);
            param_LinkupSpeed.AddItem("2.5 Gbps", "REV1");
            param_LinkupSpeed.AddItem("5.0 Gbps", "REV2");
            param_LinkupSpeed.AddItem("8.0 Gbps", "REV3");
            param_LinkupSpeed.AddItem("16.0 Gbps", "REV4");
            param_LinkupSpeed.AddItem("32.0 Gbps", "REV5");
            param_LinkupSpeed.AddItem("-------", "5");
            param_LinkupSpeed.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.ANT_TRAIN_PCIE, TrainPCIeParameter.LinkCommon.LinkupSpeed.RemoteComannd);
            this.Add(param_LinkupSpeed);
            // This converter does no lookup. The raw value is cast to int and written in decimal,
            // so a reading of 3 becomes "3" without any check against the item list.
            param_LinkupSpeed.SetDirectModuleQuery(ParamBase.ModType.ANT_TRAIN_PCIE, new DirectModuleAccess_XItem(TrainPCIeParameter.LinkCommon.LinkupSpeed.CorbaKey, null, (uint value) => ((int)value).ToString()) { StripDataIF = true });

            // LtssmStateRxResult
            {
                // Each item pairs a state name with its module code as a decimal string. The codes
                // are sparse and grouped by state family, so an item's position and its code
                // differ. This is why the query converter below has to search by argument instead
                // of using the code directly.
                ParamEnum param_LtssmStateRxResult = new ParamEnum(TrainPCIeParameter.LinkCommon.CurrentLtssmStateRx.Name, 0, true);
                // The placeholder is added at position zero without an argument. It is the entry
                // the converter falls back to, returning "0" for any code it cannot match.
                param_LtssmStateRxResult.AddItem("-------");     // 0
                param_LtssmStateRxResult.AddItem("Detect.Quiet", "1");     // STATUS_DETECT = 1,
                param_LtssmStateRxResult.AddItem("Detect.Active", "2");     // STATUS_DETECT = 2,
                param_LtssmStateRxResult.AddItem("Polling.Active_TS1", "17");    // STATUS_POLLING_ACTIVE_TS = 17,
                param_LtssmStateRxResult.AddItem("Polling.Active_EQTS1", "18");    // STATUS_POLLING_ACTIVE_EQTS = 18,  add
                param_LtssmStateRxResult.AddItem("Polling.Compliance.Pattern(CP)", "19");    // STATUS_POLLING_COMPLIANCE_PATTERN_CP = 19,
                param_LtssmStateRxResult.AddItem("Polling.Compliance.Change", "20");    // STATUS_POLLING_COMPLIANCE_CHANGE = 20,
                param_LtssmStateRxResult.AddItem("Polling.Compliance.Exit", "21");    // STATUS_POLLING_COMPLIANCE_EXIT = 21,
                param_LtssmStateRxResult.AddItem("Polling.Configuration", "22");    // STATUS_POLLING_CONFIGURATION = 22,
                param_LtssmStateRxResult.AddItem("Polling.Compliance.Pattern(MCP)", "27");    // STATUS_POLLING_COMPLIANCE_PATTERN_MCP = 27,
                param_LtssmStateRxResult.AddItem("Configuration.Linkwidth.Start", "33");    // STATUS_CONFIGURATION_LINKWIDTH_START = 33, 
                param_LtssmStateRxResult.AddItem("Configuration.Linkwidth.Accept", "34");    // STATUS_CONFIGURATION_LINKWIDTH_ACCEPT = 34,
                param_LtssmStateRxResult.AddItem("Configuration.Lanenum.Wait", "35");    // STATUS_CONFIGURATION_LINKNUM_WAIT = 35,
                param_LtssmStateRxResult.AddItem("Configuration.Lanenum.Accept", "36");    // STATUS_CONFIGURATION_LINKNUM_ACCEPT = 36,
                param_LtssmStateRxResult.AddItem("Configuration.Complete", "37");    // STATUS_CONFIGURATION_COMPLETE = 37,
                param_LtssmStateRxResult.AddItem("Configuration.Idle", "38");    // STATUS_CONFIGURATION_IDLE = 38,
                param_LtssmStateRxResult.AddItem("Configuration.Lanenum.Wait.Modified_TS", "44");    // STATUS_CONFIGURATION_LANENUM_WAIT_MODIFIED_TS = 44,
                param_LtssmStateRxResult.AddItem("Configuration.Lanenum.Accept.Modified_TS", "45");    // STATUS_CONFIGURATION_LANENUM_ACCEPT_MODIFIED_TS = 45,
                param_LtssmStateRxResult.AddItem("Configuration.Complete.Modified_TS", "46");    // STATUS_CONFIGURATION_COMPLETE_MODIFIED_TS = 46,
                param_LtssmStateRxResult.AddItem("Recovery.Rcvr.Lock", "49");    // STATUS_RECOVERY_RCVR_LOCK = 49,
                param_LtssmStateRxResult.AddItem("Recovery.Speed", "50");    // STATUS_RECOVERY_SPEED = 50,
                param_LtssmStateRxResult.AddItem("Recovery.Rcvr.Cfg.TS2", "51");    // STATUS_RECOVERY_RCVR_CFG_TS2 = 51,
                param_LtssmStateRxResult.AddItem("Recovery.Rcvr.Cfg.EQTS2", "52");    // STATUS_RECOVERY_RCVR_CFG_EQTS2 = 52,
                param_LtssmStateRxResult.AddItem("Recovery.Idle", "53");    // STATUS_RECOVERY_IDLE = 53,
                param_LtssmStateRxResult.AddItem("Recovery.Equalization.Phase0", "56");    // STATUS_RECOVERY_EQUALIZATION_PHASE0 = 56,
                param_LtssmStateRxResult.AddItem("Recovery.Equalization.Phase1", "57");    // STATUS_RECOVERY_EQUALIZATION_PHASE1 = 57,
                param_LtssmStateRxResult.AddItem("Recovery.Equalization.Phase2", "58");    // STATUS_RECOVERY_EQUALIZATION_PHASE2 = 58,
                param_LtssmStateRxResult.AddItem("Recovery.Equalization.Phase3", "59");    // STATUS_RECOVERY_EQUALIZATION_PHASE3 = 59,
                param_LtssmStateRxResult.AddItem("L0", "65");    // STATUS_L0 = 65,
                param_LtssmStateRxResult.AddItem("Disabled.TS1", "81");    // STATUS_DISABLED_TS1 = 81,
                param_LtssmStateRxResult.AddItem("Disabled.Electrical.Idle", "82");    // STATUS_DISABLED_ELECTRICAL_IDLE = 82,
                param_LtssmStateRxResult.AddItem("Disabled.Done", "83");    // STATUS_DISABLED_DONE = 83,
                param_LtssmStateRxResult.AddItem("Loopback.Entry.Lead.TS1", "97");    // STATUS_LOOPBACK_ENTRY_LEAD_TS1 = 97,
                param_LtssmStateRxResult.AddItem("Loopback.Entry.Lead.EQTS1", "98");    // STATUS_LOOPBACK_ENTRY_LEAD_EQTS1 = 98,
                param_LtssmStateRxResult.AddItem("Loopback.Entry.Lead.Change", "99");    // STATUS_LOOPBACK_ENTRY_LEAD_CHANGE = 99,
                param_LtssmStateRxResult.AddItem("Loopback.Active.Lead", "100");    // STATUS_LOOPBACK_ACTIVE_LEAD = 100,
                param_LtssmStateRxResult.AddItem("Loopback.Exit.Lead", "101");    // STATUS_LOOPBACK_EXIT_LEAD = 101,
                param_LtssmStateRxResult.AddItem("Loopback.Entry.Follower", "105");    // STATUS_LOOPBACK_ENTRY_FOLLOWER = 105,
                param_LtssmStateRxResult.AddItem("Loopback.Active.Follower", "106");    // STATUS_LOOPBACK_ACTIVE_FOLLOWER = 106,
                param_LtssmStateRxResult.AddItem("Loopback.Exit.Follower", "107");    // STATUS_LOOPBACK_EXIT_FOLLOWER = 107,
                // 113 is the highest code listed, so any larger code read from the module also
                // falls back to "0".
                param_LtssmStateRxResult.AddItem("HotReset", "113");    // Hot Reset
                param_LtssmStateRxResult.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.ANT_TRAIN_PCIE, TrainPCIeParameter.LinkCommon.CurrentLtssmStateRx.RemoteComannd);
                this.Add(param_LtssmStateRxResult);
                // The converter writes the code in decimal and compares it with each item's
                // ScpiArg as plain strings, so arguments must be written without leading zeros or
                // padding. The first match's ItemIndex is returned. For example, 65 finds L0, the
                // twenty-ninth item added, while an unlisted code such as 3 finds nothing and
                // yields "0". The lambda captures the parameter, so every query searches the item
                // list as it stands at that moment.
                var e = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkCommon.CurrentLtssmStateRx.CorbaKey, null
                    , (uint number) => param_LtssmStateRxResult.GetItems().Find(item => item.ScpiArg == number.ToString())?.ItemIndex.ToString() ?? "0");
                // The query uses the same module type as the set command format above, so both
                // target the ANT_TRAIN_PCIE module.
                param_LtssmStateRxResult.SetDirectModuleQuery(ParamBase.ModType.ANT_TRAIN_PCIE, e);
            }
        }
    }
}

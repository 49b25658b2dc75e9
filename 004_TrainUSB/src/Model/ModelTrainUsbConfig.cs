/*
 * Builds and maintains the parameter set for a USB link-training configuration model. The
 * constructor creates each parameter with its item list, SCPI command format, per-module direct
 * accessor, send and query conditions and dependency handlers. The handler methods then keep the
 * parameters consistent. Usb31Specification (index 0 Gen1x1, 1 Gen2x1, 2 Gen1x2, 3 Gen2x2) drives
 * most of them: generation, lane setup, sync select, CDR counts, deskew, CTLE enable states, clock
 * delays and lane-1 patterns all follow it through DependentParamChanged callbacks, which mostly
 * return true when they changed their parameter. Changing a pattern file pauses BER measurement,
 * polls the instrument until its pattern-loading bit clears, and for CP0 also loads an RD- file
 * into a second area. SyncWithUnit and SyncWithAdjustedUnit extend the base sync with ordered
 * resets, sends and queries.
 */
using System;
using System.Linq;
using System.Windows.Forms;
namespace TrainUSB.Model
{
    /// <summary>
    /// Configuration model for USB link training, built on ModelTrainUsbBase. It reads other
    /// models, such as "Measure", "SetSQA", "USBLinkTraining_LTSSMConfig" and
    /// "USBLinkTraining_Option", through Framework.Models, and reaches the ContTrainUsbConfig
    /// controller registered as "USBLinkTraining_Config". Several static handlers test for that
    /// literal model name instead of calling GetModelName, so the key given to the constructor has
    /// to be "USBLinkTraining_Config" for those handlers to respond.
    /// </summary>
    internal class ModelTrainUsbConfig : ModelTrainUsbBase
    {
        /// <summary>
        /// Option numbers checked on the ED module element (IsOption) or through
        /// ModuleManager.checkSiEdModuleOption. Either 11 or 21 allows the lane-0 CTLE commands and
        /// enables the CTLE controls, but only 21 lets the lane-1 CTLE selection and value be sent
        /// or queried.
        /// </summary>
        private const ushort SiEdOption011 = 11;
        private const ushort SiEdOption021 = 21;
        /// <summary>
        /// Option 20 on the ModType.MP1800A module element gates the
        /// :MCOMbination:OPERation:SETTing command that
        /// Usb31SpecificationParameter_SelfDependentParamChanged sends when the lane count changes.
        /// </summary>
        private const ushort Mp1800aOption020 = 20;

        /// <summary>
        /// Passes true and SyncType.UnitAndAdjustedUnit to the base along with the key, so both
        /// sync overrides at the end of the class run. Every parameter below is created,
        /// configured, then registered with this.Add. Handlers are bound as method groups, so the
        /// instance ones read this model's other parameters through GetParamEnum and GetParamNum
        /// when they fire.
        /// </summary>
        public ModelTrainUsbConfig(string key)
            : base(true, Framework.ModelBase.SyncType.UnitAndAdjustedUnit, key)
        {
            // Bitrate is recomputed from Usb31Generation by
            // BitrateParameter_DependentParamChanged. It is only sent when the PPG is combined
            // with an external synthesizer (BitrateCondition). BitrateMessage supplies the prompt
            // text used otherwise.
            Framework.Param.ParamDouble bitrate = new Framework.Param.ParamDouble("Bitrate", 5d, double.MaxValue, 0d, 0, 1d);
            bitrate.SetDependentParamChanged(BitrateParameter_DependentParamChanged);
            bitrate.SetScpiSetCommandCondition(BitrateCondition);
            bitrate.SetMessage(BitrateMessage);
            this.Add(bitrate);

            // BitrateStandard's item indexes 0, 1 and 2 match the index that
            // BitrateStandardParameter_DependentParamChanged writes from Usb31Generation. Its SCPI
            // arguments keep their double quotes, and sending is limited by
            // BitrateStandardCondition to combination conditions "2" and "3".
            Framework.Param.ParamEnum bitrateStandard = new Framework.Param.ParamEnum("BitrateStandard", 0);
            bitrateStandard.AddItem("USB3", "\"USB3\"");
            bitrateStandard.AddItem("USB3_1", "\"USB3_1\"");
            bitrateStandard.AddItem("Variable", "\"Variable\"");
            bitrateStandard.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, ":NoCondCheck:OUTP:DATA:STAN");
            bitrateStandard.SetScpiSetCommandCondition(BitrateStandardCondition);
            bitrateStandard.SetDependentParamChanged(BitrateStandardParameter_DependentParamChanged);
            this.Add(bitrateStandard);

            // Numeric parameter whose value is never used. It exists to carry a dependency hook:
            // when BitrateStandard changes, its handler runs WaitForSscGlitchFreeStabled, so the
            // SSC cycle follows every bitrate-standard change.
            Framework.Param.ParamNum waitForSscGlitchFreeStable = new Framework.Param.ParamNum("waitForSscGlitchFreeStable", 0d, 0d, 0d, 0, 1d);
            waitForSscGlitchFreeStable.SetDependentParamChanged(waitForSscGlitchFreeStableParameter_DependentParamChanged);
            this.Add(waitForSscGlitchFreeStable);

            // EmphasisStandard copies the Usb31Generation index, so index 0 sends USB3 and index 1
            // sends USB3_1. The MP1900A PPGs use the EMP_STANDARD accessor with
            // emphasisStandardDecoder and emphasisStandardEncoder to convert between index text
            // and module value.
            Framework.Param.ParamEnum emphasisStandard = new Framework.Param.ParamEnum("EmphasisStandard", 0);
            emphasisStandard.AddItem("USB3.1 Gen1", "USB3");
            emphasisStandard.AddItem("USB3.1 Gen2", "USB3_1");
            emphasisStandard.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, ":SOUR:EMPH:STAN");
            emphasisStandard.SetDependentParamChanged(EmphasisStandardParamete_DependentParamChanged);
            // One accessor instance is shared by both PPG module types, so both lanes read and
            // write EMP_STANDARD with the same conversion.
            Framework.SqaAccess.DirectModuleAccess_Int emphasisStandardAccess = new Framework.SqaAccess.DirectModuleAccess_Int("EMP_STANDARD", emphasisStandardDecoder, emphasisStandardEncoder);
            emphasisStandard.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, emphasisStandardAccess);
            emphasisStandard.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, emphasisStandardAccess);
            this.Add(emphasisStandard);

            // EmphasisPreset has a single item, and emphasisPresetParameter_DependentParamChanged
            // puts it back to index 0 whenever EmphasisStandard changes, so a standard change
            // always re-selects Preset0.
            Framework.Param.ParamEnum emphasisPreset = new Framework.Param.ParamEnum("EmphasisPreset", 0);
            emphasisPreset.AddItem("Preset0", "0");
            emphasisPreset.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, ":SOUR:EMPH:PRES");
            emphasisPreset.SetDependentParamChanged(emphasisPresetParameter_DependentParamChanged);
            Framework.SqaAccess.DirectModuleAccess_Int emphasisPresetAccess = new Framework.SqaAccess.DirectModuleAccess_Int("EMP_PRESET", null, null);
            emphasisPreset.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, emphasisPresetAccess);
            emphasisPreset.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, emphasisPresetAccess);
            this.Add(emphasisPreset);

            // InputClock uses the same generation-to-value mapping as Bitrate ("0" gives 5, "1"
            // gives 10, anything else 1). It is sent only to the MP1900A target as :INP:CLOC:CRFR.
            Framework.Param.ParamDouble inputClock = new Framework.Param.ParamDouble("InputClock", 5d, double.MaxValue, 0d, 0, 1d);
            inputClock.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":INP:CLOC:CRFR");
            inputClock.SetDependentParamChanged(InputClockParameter_DependentParamChanged);
            this.Add(inputClock);

            #region CTLE
            // SetCTLE only gets an item list here: no send format, accessor or handler. The
            // per-lane parameters that follow do the actual CTLE work.
            Framework.Param.ParamEnum setCtle = new Framework.Param.ParamEnum("SetCTLE", 0);
            setCtle.AddItem("OFF", "OFF");
            setCtle.AddItem("OFF", "OFF");
            setCtle.AddItem("PCI_EX3", "PCI_EX3");
            setCtle.AddItem("PCI_EX4", "PCI_EX4");
            this.Add(setCtle);

            // The ApplicationId from TrainUSBParameter.CTLE supplies both the CorbaKey for direct
            // access and the RemoteComannd text for SCPI. Lane 0 and lane 1 share one accessor and
            // differ only in their module type, ED1 or ED2.
            ApplicationId setCtleId = TrainUSBParameter.CTLE.SetCTLE;
            Framework.SqaAccess.DirectModuleAccess_Int setCtleAccess = new Framework.SqaAccess.DirectModuleAccess_Int(setCtleId.CorbaKey, null, null);

            // Lane-0 CTLE switch, sent to ED1 only when that module has option 11 or 21. Its
            // enable state is recalculated when SetCTLESyncMode changes. Its text is copied to
            // lane 1 while sync mode is ON.
            Framework.Param.ParamEnum setCtleLane0 = new Framework.Param.ParamEnum(TrainUSBParameter.CTLE.SetCTLE_Lane0, 0);
            setCtleLane0.AddItem("OFF", "0");
            setCtleLane0.AddItem("ON", "1");
            setCtleLane0.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED1, setCtleId.RemoteComannd);
            setCtleLane0.SetScpiSetCommandCondition(SetCTLE0CommandCondition);
            setCtleLane0.SetDirectModuleSet(Framework.Param.ParamBase.ModType.MP1900A_ED1, setCtleAccess);
            setCtleLane0.SetDependentParamChanged(SetCTLEParameter_DependentParamChanged);
            this.Add(setCtleLane0);

            // Lane-1 CTLE switch, sent to ED2 only with option 21.
            // SetCTLE1Parameter_DependentParamChanged enables it only in x2 mode with sync mode
            // OFF, and mirrors lane 0 while sync mode is ON.
            Framework.Param.ParamEnum setCtleLane1 = new Framework.Param.ParamEnum(TrainUSBParameter.CTLE.SetCTLE_Lane1, 0);
            setCtleLane1.AddItem("OFF", "0");
            setCtleLane1.AddItem("ON", "1");
            setCtleLane1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED2, setCtleId.RemoteComannd);
            setCtleLane1.SetScpiSetCommandCondition(SetCTLE1CommandCondition);
            setCtleLane1.SetDirectModuleSet(Framework.Param.ParamBase.ModType.MP1900A_ED2, setCtleAccess);
            setCtleLane1.SetDependentParamChanged(SetCTLE1Parameter_DependentParamChanged);
            this.Add(setCtleLane1);

            ApplicationId setCtleValueId = TrainUSBParameter.CTLE.SetCTLEValue;
            // Real-valued direct accessor shared by both CTLE value lanes. It is used for both set
            // and query, which lets SyncWithAdjustedUnit read the values back from the EDs.
            Framework.SqaAccess.DirectModuleAccess_Real setCtleValueAccess = new Framework.SqaAccess.DirectModuleAccess_Real(setCtleValueId.CorbaKey, 1, null, null);

            // Lane-0 CTLE value. Both set and query go to ED1 only when option 11 or 21 is
            // present, and it is enabled only while the lane-0 CTLE switch is ON ("1").
            Framework.Param.ParamDouble setCtleValueLane0 = new Framework.Param.ParamDouble(TrainUSBParameter.CTLE.SetCTLEValue_Lane0, 0d, 0d, -12d, 1, 0.1);
            setCtleValueLane0.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED1, setCtleValueId.RemoteComannd);
            setCtleValueLane0.SetScpiSetCommandCondition(SetCTLEValue0CommandCondition);
            setCtleValueLane0.SetScpiQueryCommandCondition(SetCTLEValue0QueryCondition);
            setCtleValueLane0.SetDirectModuleSet(Framework.Param.ParamBase.ModType.MP1900A_ED1, setCtleValueAccess);
            setCtleValueLane0.SetDirectModuleQuery(Framework.Param.ParamBase.ModType.MP1900A_ED1, setCtleValueAccess);
            setCtleValueLane0.SetDependentParamChanged(SetCTLEValue0Parameter_DependentParamChanged);
            this.Add(setCtleValueLane0);

            // Lane-1 CTLE value, set and queried on ED2 only with option 21. Its handler copies
            // the lane-0 value into it while lane-1 CTLE and sync mode are both ON.
            Framework.Param.ParamDouble setCtleValueLane1 = new Framework.Param.ParamDouble(TrainUSBParameter.CTLE.SetCTLEValue_Lane1, 0d, 0d, -12d, 1, 0.1);
            setCtleValueLane1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED2, setCtleValueId.RemoteComannd);
            setCtleValueLane1.SetScpiSetCommandCondition(SetCTLEValue1CommandCondition);
            setCtleValueLane1.SetScpiQueryCommandCondition(SetCTLEValue1QueryCondition);
            setCtleValueLane1.SetDirectModuleSet(Framework.Param.ParamBase.ModType.MP1900A_ED2, setCtleValueAccess);
            setCtleValueLane1.SetDirectModuleQuery(Framework.Param.ParamBase.ModType.MP1900A_ED2, setCtleValueAccess);
            setCtleValueLane1.SetDependentParamChanged(SetCTLEValue1Parameter_DependentParamChanged);
            this.Add(setCtleValueLane1);

            // SetCTLESyncMode has no send format. It only steers the lane-1 CTLE parameters: "1"
            // makes lane 1 mirror lane 0 and disables lane 1's own controls. It is itself enabled
            // only with option 11 or 21 in x2 mode.
            Framework.Param.ParamEnum setCtleSyncMode = new Framework.Param.ParamEnum("SetCTLESyncMode", 0);
            setCtleSyncMode.AddItem("OFF", "0");
            setCtleSyncMode.AddItem("ON", "1");
            setCtleSyncMode.SetDependentParamChanged(SetCTLESyncMode_DependentParamChanged);
            this.Add(setCtleSyncMode);
            #endregion

            // Default index 1 selects ON, so ED-with-PPG XPSW sync is on unless changed. It is
            // sent only to the MP1800A target.
            Framework.Param.ParamEnum edSyncWithPpgXpsw = new Framework.Param.ParamEnum("EdSyncWithPpgXpsw", 1);
            edSyncWithPpgXpsw.AddItem("OFF", "OFF");
            edSyncWithPpgXpsw.AddItem("ON", "ON");
            edSyncWithPpgXpsw.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, ":SYST:SYNC:XPSW:PCIE");
            this.Add(edSyncWithPpgXpsw);

            // BlockReset uses one PCI_BLCK_RST accessor instance for all four MP1900A PPG and ED
            // module types. Its SCPI format is registered for both MP1800A and MP1900A through the
            // duplicate-mod-type call.
            Framework.Param.ParamEnum blockReset = new Framework.Param.ParamEnum("BlockReset", 0);
            blockReset.AddItem("Disable", "0");
            blockReset.AddItem("Enable", "1");
            blockReset.SetScpiSetCommandFormatDuplicateModType(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, Framework.Param.ParamBase.ModType.MP1900A, ":SYST:BLOC:RES");
            Framework.SqaAccess.DirectModuleAccess_Int blockResetAccess = new Framework.SqaAccess.DirectModuleAccess_Int("PCI_BLCK_RST", null, null);
            blockReset.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, blockResetAccess);
            blockReset.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, blockResetAccess);
            blockReset.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, blockResetAccess);
            blockReset.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, blockResetAccess);
            this.Add(blockReset);

            // Default index 1 selects "USB" (argument "1"), which is written to PCI_SYST_SEL_COMP
            // on all four PPG and ED module types.
            Framework.Param.ParamEnum pcieUsb = new Framework.Param.ParamEnum("s_pcie_usb", 1);
            pcieUsb.AddItem("PCIe", "0");
            pcieUsb.AddItem("USB", "1");
            pcieUsb.SetScpiSetCommandFormatDuplicateModType(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, Framework.Param.ParamBase.ModType.MP1900A, ":LTR:SYST:SEL:COMP");
            Framework.SqaAccess.DirectModuleAccess_Int pcieUsbAccess = new Framework.SqaAccess.DirectModuleAccess_Int("PCI_SYST_SEL_COMP", null, null);
            pcieUsb.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, pcieUsbAccess);
            pcieUsb.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, pcieUsbAccess);
            pcieUsb.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, pcieUsbAccess);
            pcieUsb.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, pcieUsbAccess);
            this.Add(pcieUsb);

            // Lane 0 defaults to index 1 (Master Channel) and lane 1 to index 0 (Slave Channel).
            // Lane 0 is accessed by named key on PPG1/ED1, while lane 1 goes to PPG2/ED2 through a
            // numeric XItem accessor.
            Framework.Param.ParamEnum masterLtssmLane0 = new Framework.Param.ParamEnum("s_master_ltssm_lane0", 1);
            masterLtssmLane0.AddItem("Slave Channel", "0");
            masterLtssmLane0.AddItem("Master Channel", "1");
            masterLtssmLane0.SetScpiSetCommandFormatDuplicateModType(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, Framework.Param.ParamBase.ModType.MP1900A, ":SYST:LTSS:MAST");
            Framework.SqaAccess.DirectModuleAccess_Int masterLtssmLane0Access = new Framework.SqaAccess.DirectModuleAccess_Int("PCI_LNK_MASTER_LTSSM", null, null);
            masterLtssmLane0.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, masterLtssmLane0Access);
            masterLtssmLane0.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, masterLtssmLane0Access);
            this.Add(masterLtssmLane0);

            Framework.Param.ParamEnum masterLtssmLane1 = new Framework.Param.ParamEnum("s_master_ltssm_lane1", 0);
            masterLtssmLane1.AddItem("Slave Channel", "0");
            masterLtssmLane1.AddItem("Master Channel", "1");
            masterLtssmLane1.SetScpiSetCommandFormatDuplicateModType(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, Framework.Param.ParamBase.ModType.MP1900A, ":SYST:LTSS:MAST");
            Framework.SqaAccess.DirectModuleAccess_XItem masterLtssmLane1Access = new Framework.SqaAccess.DirectModuleAccess_XItem(11601, null, null);
            masterLtssmLane1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, masterLtssmLane1Access);
            masterLtssmLane1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, masterLtssmLane1Access);
            this.Add(masterLtssmLane1);

            // Usb31Specification has no send format; it only fans out changes. Its self-dependency
            // switches Measure.X2Mode, and most handlers in this class test its index: 0 and 1 are
            // single lane, 2 and 3 dual lane; 0 and 2 are Gen1, 1 and 3 are Gen2.
            Framework.Param.ParamEnum usb31Specification = new Framework.Param.ParamEnum("Usb31Specification", 0);
            usb31Specification.AddItem("Gen1x1 (5.0 GT/s x1)", "G1X1");
            usb31Specification.AddItem("Gen2x1 (10.0 GT/s x1)", "G2X1");
            usb31Specification.AddItem("Gen1x2 (5.0 GT/s x2)", "G1X2");
            usb31Specification.AddItem("Gen2x2 (10.0 GT/s x2)", "G2X2");
            usb31Specification.SetSelfDependentParamChanged(Usb31SpecificationParameter_SelfDependentParamChanged);
            this.Add(usb31Specification);

            // Excluded from initialization and from sync. Its only role is to carry
            // LtssmAuxoutTrgSpeedParameter_DependentParamChanged, which hides the "Switching..."
            // progress message raised when Usb31Specification changes.
            Framework.Param.ParamNum usb31SpecificationChanged = new Framework.Param.ParamNum("Usb31SpecificationChanged", 0d, 0d, 0d, 0, 1d);
            usb31SpecificationChanged.SetIgnoreInitialize(true);
            usb31SpecificationChanged.SetSyncEnabled(false);
            usb31SpecificationChanged.SetDependentParamChanged(LtssmAuxoutTrgSpeedParameter_DependentParamChanged);
            this.Add(usb31SpecificationChanged);

            // Usb31Generation follows Usb31Specification (0 and 2 give "0", 1 and 3 give "1"). In
            // turn it drives Bitrate, BitrateStandard, EmphasisStandard, InputClock and the
            // PatternFie_Data parameters.
            Framework.Param.ParamEnum usb31Generation = new Framework.Param.ParamEnum("Usb31Generation", 0);
            usb31Generation.AddItem("Gen1 (5.0 GT/s)", "REV1");
            usb31Generation.AddItem("Gen2 (10.0 GT/s)", "REV2");
            usb31Generation.SetScpiSetCommandFormatDuplicateModType(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, Framework.Param.ParamBase.ModType.MP1900A, ":LTR:LINK:TARG:DRAT");
            Framework.SqaAccess.DirectModuleAccess_Int usb31GenerationAccess = new Framework.SqaAccess.DirectModuleAccess_Int("PCI_LNK_TRGT_DRATE", null, null);
            usb31Generation.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, usb31GenerationAccess);
            usb31Generation.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, usb31GenerationAccess);
            usb31Generation.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, usb31GenerationAccess);
            usb31Generation.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, usb31GenerationAccess);
            usb31Generation.SetDependentParamChanged(Usb31GenerationParameter_DependentParamChanged);
            this.Add(usb31Generation);

            // LaneConfig items carry no separate SCPI argument. The value follows
            // Usb31Specification: index 0 for x1 and 1 for x2. Lane-0 modules (PPG1, ED1) and
            // lane-1 modules (PPG2, ED2) each get their own XItem accessor.
            Framework.Param.ParamEnum laneConfig = new Framework.Param.ParamEnum("LaneConfig", 0);
            laneConfig.AddItem("Single Lane");
            laneConfig.AddItem("Dual Lane");
            laneConfig.SetDependentParamChanged(LaneConfigParameter_DependentParamChanged);
            laneConfig.SetScpiSetCommandFormatDuplicateModType(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, Framework.Param.ParamBase.ModType.MP1900A, ":s_lane_cfg");
            Framework.SqaAccess.DirectModuleAccess_XItem laneConfigLane0Access = new Framework.SqaAccess.DirectModuleAccess_XItem(7499, null, null);
            Framework.SqaAccess.DirectModuleAccess_XItem laneConfigLane1Access = new Framework.SqaAccess.DirectModuleAccess_XItem(11595, null, null);
            laneConfig.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, laneConfigLane0Access);
            laneConfig.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, laneConfigLane1Access);
            laneConfig.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, laneConfigLane0Access);
            laneConfig.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, laneConfigLane1Access);
            this.Add(laneConfig);

            // UsbSyncSel is set to SYNC (index 1) for Gen1 specifications and CP9 (index 0) for
            // Gen2. Lane-0 and lane-1 modules each get their own XItem accessor.
            Framework.Param.ParamEnum usbSyncSel = new Framework.Param.ParamEnum("UsbSyncSel", 0);
            usbSyncSel.AddItem("CP9");
            usbSyncSel.AddItem("SYNC");
            usbSyncSel.SetDependentParamChanged(UsbSyncSelParameter_DependentParamChanged);
            usbSyncSel.SetScpiSetCommandFormatDuplicateModType(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, Framework.Param.ParamBase.ModType.MP1900A, ":s_usb_sync_sel");
            Framework.SqaAccess.DirectModuleAccess_XItem usbSyncSelLane0Access = new Framework.SqaAccess.DirectModuleAccess_XItem(7500, null, null);
            Framework.SqaAccess.DirectModuleAccess_XItem usbSyncSelLane1Access = new Framework.SqaAccess.DirectModuleAccess_XItem(11596, null, null);
            usbSyncSel.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, usbSyncSelLane0Access);
            usbSyncSel.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, usbSyncSelLane1Access);
            usbSyncSel.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, usbSyncSelLane0Access);
            usbSyncSel.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, usbSyncSelLane1Access);
            this.Add(usbSyncSel);

            #region EdInputClockDelay
            // Stored Gen1 delay. The WithQueryArg form pairs the command with the query argument
            // "G5P0G". It is force-sent, skipped by decode and initialization, and when it
            // changes, Gen1_EDInputClockDelay_Lane0 copies it (if Gen1 is selected) and takes it
            // as its default.
            Framework.Param.ParamNum edInputClockDelayLtrGen1 = new Framework.Param.ParamNum("EdInputClockDelayLtr_Gen1", 0d, 1000d, -1000d, 0, 1d);
            edInputClockDelayLtrGen1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.WithQueryArg, Framework.Param.ParamBase.ModType.MP1900A, ":INP:CLOC:DEL:LTR");
            edInputClockDelayLtrGen1.SetScpiQueryCommandArg("G5P0G");
            edInputClockDelayLtrGen1.SetForcedSend(true);
            edInputClockDelayLtrGen1.SetIgnoreDecode(true);
            edInputClockDelayLtrGen1.SetIgnoreInitialize(true);
            this.Add(edInputClockDelayLtrGen1);

            // Gen2 counterpart of the stored delay, queried with "G10P0G".
            // Gen2_EDInputClockDelay_Lane0 copies and adopts it the same way.
            Framework.Param.ParamNum edInputClockDelayLtrGen2 = new Framework.Param.ParamNum("EdInputClockDelayLtr_Gen2", 0d, 1000d, -1000d, 0, 1d);
            edInputClockDelayLtrGen2.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.WithQueryArg, Framework.Param.ParamBase.ModType.MP1900A, ":INP:CLOC:DEL:LTR");
            edInputClockDelayLtrGen2.SetScpiQueryCommandArg("G10P0G");
            edInputClockDelayLtrGen2.SetForcedSend(true);
            edInputClockDelayLtrGen2.SetIgnoreDecode(true);
            edInputClockDelayLtrGen2.SetIgnoreInitialize(true);
            this.Add(edInputClockDelayLtrGen2);

            // Gen1 lane-0 delay. It is sent to ED1 only while the current generation is Gen1, with
            // its value formatted as "UI,<integer>", and loaded from EdInputClockDelayLtr_Gen1
            // when a Gen1 specification is selected.
            Framework.Param.ParamNum gen1DelayLane0 = new Framework.Param.ParamNum("Gen1_EDInputClockDelay_Lane0", 0d, 1000d, -1000d, 0, 2d);
            gen1DelayLane0.SetDependentParamChanged(Gen1_EDInputClockDelay_Lane0Parameter_DependentParamChanged);
            gen1DelayLane0.SetScpiSetCommandCondition(Gen1_EDInputClockDelay_Lane0Condition);
            gen1DelayLane0.SetScpiSetCommandArgFormat(Gen1_EDInputClockDelay_SetScpiArgFormat);
            gen1DelayLane0.SetScpiQueryCommandArg("UI");
            gen1DelayLane0.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED1, ":INP:CLOC:DEL");
            gen1DelayLane0.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, new Framework.SqaAccess.DirectModuleAccess_Int("INPUT_CLOCK_CLOCKPHASE_UI", null, null));
            this.Add(gen1DelayLane0);

            // Gen1 lane-1 delay for ED2. It is sent only for Gen1 in x2 mode, enabled according to
            // x2 mode, and re-applied with its own current value when a Gen1 specification is
            // selected.
            Framework.Param.ParamNum gen1DelayLane1 = new Framework.Param.ParamNum("Gen1_EDInputClockDelay_Lane1", 0d, 1000d, -1000d, 0, 2d);
            gen1DelayLane1.SetDependentParamChanged(Gen1_EDInputClockDelay_Lane1Parameter_DependentParamChanged);
            gen1DelayLane1.SetScpiSetCommandCondition(Gen1_EDInputClockDelay_Lane1Condition);
            gen1DelayLane1.SetScpiSetCommandArgFormat(Gen1_EDInputClockDelayLane1_SetScpiArgFormat);
            gen1DelayLane1.SetScpiQueryCommandArg("UI");
            gen1DelayLane1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED2, ":INP:CLOC:DEL");
            gen1DelayLane1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, new Framework.SqaAccess.DirectModuleAccess_Int("INPUT_CLOCK_CLOCKPHASE_UI", null, null));
            this.Add(gen1DelayLane1);

            // Gen2 lane-0 delay for ED1. It mirrors the Gen1 lane-0 setup but is keyed to Gen2 and
            // to EdInputClockDelayLtr_Gen2.
            Framework.Param.ParamNum gen2DelayLane0 = new Framework.Param.ParamNum("Gen2_EDInputClockDelay_Lane0", 0d, 1000d, -1000d, 0, 2d);
            gen2DelayLane0.SetDependentParamChanged(Gen2_EDInputClockDelay_Lane0Parameter_DependentParamChanged);
            gen2DelayLane0.SetScpiSetCommandCondition(Gen2_EDInputClockDelay_Lane0Condition);
            gen2DelayLane0.SetScpiSetCommandArgFormat(Gen2_EDInputClockDelayLane0_SetScpiArgFormat);
            gen2DelayLane0.SetScpiQueryCommandArg("UI");
            gen2DelayLane0.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED1, ":INP:CLOC:DEL");
            gen2DelayLane0.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, new Framework.SqaAccess.DirectModuleAccess_Int("INPUT_CLOCK_CLOCKPHASE_UI", null, null));
            this.Add(gen2DelayLane0);

            // Gen2 lane-1 delay for ED2. It is sent only for Gen2 in x2 mode and handled like the
            // Gen1 lane-1 delay.
            Framework.Param.ParamNum gen2DelayLane1 = new Framework.Param.ParamNum("Gen2_EDInputClockDelay_Lane1", 0d, 1000d, -1000d, 0, 2d);
            gen2DelayLane1.SetDependentParamChanged(Gen2_EDInputClockDelay_Lane1Parameter_DependentParamChanged);
            gen2DelayLane1.SetScpiSetCommandCondition(Gen2_EDInputClockDelay_Lane1Condition);
            gen2DelayLane1.SetScpiSetCommandArgFormat(Gen2_EDInputClockDelayLane1_SetScpiArgFormat);
            gen2DelayLane1.SetScpiQueryCommandArg("UI");
            gen2DelayLane1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED2, ":INP:CLOC:DEL");
            gen2DelayLane1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, new Framework.SqaAccess.DirectModuleAccess_Int("INPUT_CLOCK_CLOCKPHASE_UI", null, null));
            this.Add(gen2DelayLane1);

            // Creates one clock-phase-unit parameter per lane: lane 0 gets the "_Lane0" key on
            // ED1, lane 1 the "_Lane1" key on ED2. Each gets a new accessor instance rather than a
            // shared one.
            for (int lane = 0; lane < 2; lane++)
            {
                string paramKey = "EdInputClockPhaseUnit" + (lane == 0 ? "_Lane0" : "_Lane1");
                Framework.Param.ParamBase.ModType modType = lane == 0 ? Framework.Param.ParamBase.ModType.MP1900A_ED1 : Framework.Param.ParamBase.ModType.MP1900A_ED2;
                Framework.Param.ParamNum phaseUnit = new Framework.Param.ParamNum(paramKey, 0d, 1d, 0d, 0, 1d);
                phaseUnit.SetDirectModuleAccess(modType, new Framework.SqaAccess.DirectModuleAccess_Int("INPUT_CLOCK_CLOCKPHASEUNIT", null, null));
                phaseUnit.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, modType, ":INP:CLOC:DEL");
                this.Add(phaseUnit);
            }

            // Same two-lane pattern for the relative-delay parameters, which are sent with
            // :INP:CLOC:REL.
            for (int lane = 0; lane < 2; lane++)
            {
                string paramKey = "EdInputClockRelative" + (lane == 0 ? "_Lane0" : "_Lane1");
                Framework.Param.ParamBase.ModType modType = lane == 0 ? Framework.Param.ParamBase.ModType.MP1900A_ED1 : Framework.Param.ParamBase.ModType.MP1900A_ED2;
                Framework.Param.ParamNum relative = new Framework.Param.ParamNum(paramKey, 0d, 1d, 0d, 0, 1d);
                relative.SetDirectModuleAccess(modType, new Framework.SqaAccess.DirectModuleAccess_Int("INPUT_CLOCK_RELATIVE", null, null));
                relative.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, modType, ":INP:CLOC:REL");
                this.Add(relative);
            }
            #endregion

            // DisplayBerMonitor is skipped by decode and has no send format or accessor, so it
            // only holds a UI choice inside this model.
            Framework.Param.ParamEnum displayBerMonitor = new Framework.Param.ParamEnum("DisplayBerMonitor", 0);
            displayBerMonitor.AddItem("OFF");
            displayBerMonitor.AddItem("ON");
            displayBerMonitor.SetIgnoreDecode(true);
            this.Add(displayBerMonitor);

            // Index 0 is Compliance (sent "COMP"), and the item labelled USER is sent as "PRBS".
            // Several conditions in this class test this parameter for "0" to decide whether
            // compliance pattern files apply. Lane 0 is accessed through PPG1.
            Framework.Param.ParamEnum loopbackTestPattern = new Framework.Param.ParamEnum("LoopbackTestPattern", 0);
            loopbackTestPattern.AddItem("Compliance", "COMP");
            loopbackTestPattern.AddItem("USER", "PRBS");
            loopbackTestPattern.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, ":LTR:TRAN:LPBK:ACT:PATT");
            loopbackTestPattern.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, new Framework.SqaAccess.DirectModuleAccess_Int("PCI_TRANS_LPBKACTV_PTN", null, null));
            this.Add(loopbackTestPattern);

            // Lane-1 loopback pattern on PPG2. The delegate built by Lane1ParameterDelegateMaker
            // forces Compliance ("0") for both x1 specifications. For x2 it passes null settings,
            // so LoopbackTestPatternParameter_DependentParamChanged copies the lane-0 choice
            // instead.
            Framework.Param.ParamEnum loopbackTestPatternLane1 = new Framework.Param.ParamEnum("LoopbackTestPattern_Lane1", 0);
            loopbackTestPatternLane1.AddItem("Compliance", "COMP");
            loopbackTestPatternLane1.AddItem("USER", "PRBS");
            loopbackTestPatternLane1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, ":LTR:TRAN:LPBK:ACT:PATT");
            loopbackTestPatternLane1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, new Framework.SqaAccess.DirectModuleAccess_Int("PCI_TRANS_LPBKACTV_PTN", null, null));
            loopbackTestPatternLane1.SetDependentParamChanged(Lane1ParameterDelegateMaker.Make("0", "0", null, null, LoopbackTestPatternParameter_DependentParamChanged));
            this.Add(loopbackTestPatternLane1);

            // Item index 1 is an empty, hidden placeholder, so the visible indexes 0 and 2–7 line
            // up with the first eight items of PatternFie_Data1 and PatternFie_Data2. The direct
            // accessor shifts values by one through compliancePatternGen1Decoder and
            // compliancePatternGen1Encoder.
            Framework.Param.ParamEnum compliancePatternGen1 = new Framework.Param.ParamEnum("CompliancePatternGen1", 0);
            compliancePatternGen1.AddItem("CP0 D0.0", "0");
            compliancePatternGen1.AddItem("", "");
            compliancePatternGen1.AddItem("CP1 D10.2", "1");
            compliancePatternGen1.AddItem("CP2 D24.3", "2");
            compliancePatternGen1.AddItem("CP3 K28.5", "3");
            compliancePatternGen1.AddItem("CP4 LFPS", "4");
            compliancePatternGen1.AddItem("CP5 K28.7", "5");
            compliancePatternGen1.AddItem("CP6 K28.7", "6");
            compliancePatternGen1.SetItemVisible(1, false);
            compliancePatternGen1.SetSelfDependentParamChanged(CompliancePatternGen1_SelfDependentParamChanged);
            compliancePatternGen1.SetScpiSetCommandFormatDuplicateModType(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1800A, Framework.Param.ParamBase.ModType.MP1900A, ":LTR:TRAN:LPBK:CPS");
            Framework.SqaAccess.DirectModuleAccess_Int compliancePatternGen1Access = new Framework.SqaAccess.DirectModuleAccess_Int("PCI_TRAN_LPBK_CPSEL", compliancePatternGen1Decoder, compliancePatternGen1Encoder);
            compliancePatternGen1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, compliancePatternGen1Access);
            compliancePatternGen1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, compliancePatternGen1Access);
            compliancePatternGen1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG1, compliancePatternGen1Access);
            compliancePatternGen1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_PPG2, compliancePatternGen1Access);
            this.Add(compliancePatternGen1);

            // Single CP9 item. PatternFie handlers add the CompliancePatternGen1 item count (8) to
            // its index, so index 0 selects pattern index 8, the CP9 file.
            Framework.Param.ParamEnum compliancePatternGen2 = new Framework.Param.ParamEnum("CompliancePatternGen2", 0);
            compliancePatternGen2.AddItem("CP9", "0");
            this.Add(compliancePatternGen2);

            // Items have no separate SCPI argument, so index text "0" or "1" is sent to the
            // MP1900A target and written to PCI_LNK_LTSSM_START_SEL.
            Framework.Param.ParamEnum usbNotWaitLfps = new Framework.Param.ParamEnum("USBNotWaitLFPS", 0);
            usbNotWaitLfps.AddItem("0");
            usbNotWaitLfps.AddItem("1");
            usbNotWaitLfps.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":LTR:SEQ:STAR:SEL");
            usbNotWaitLfps.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A, new Framework.SqaAccess.DirectModuleAccess_Int("PCI_LNK_LTSSM_START_SEL", null, null));
            this.Add(usbNotWaitLfps);

            // Numeric parameter whose value is never used. Its handler reacts to the four
            // PatternFie parameters: it waits for loading to finish and re-enables BER measurement
            // and LTSSM logging once the final file in the chain is loaded.
            Framework.Param.ParamNum waitForPatternLoading = new Framework.Param.ParamNum("waitForPatternLoading", 0d, 0d, 0d, 0, 1d);
            waitForPatternLoading.SetDependentParamChanged(waitForPatternLoadingParameter_DependentParamChanged);
            this.Add(waitForPatternLoading);

            #region PatternFile
            // Lane-0 pattern file for ED1. Each item's SCPI argument is the quoted file path plus
            // ", BIN", appended to the two-command string. Items with an empty argument (the
            // placeholder, CP4, CP6) are never sent because of PatternFie_Data1Condition.
            // EdPatternFileChanging pauses measurement when the value changes.
            Framework.Param.ParamEnum patternFileData1 = new Framework.Param.ParamEnum("PatternFie_Data1", 0);
            patternFileData1.AddItem("CP0 D0.0", "'Pattern Files\\USB\\CP0_RD+', BIN");
            patternFileData1.AddItem("", "");
            patternFileData1.AddItem("CP1 D10.2", "'Pattern Files\\USB\\CP1', BIN");
            patternFileData1.AddItem("CP2 D24.3", "'Pattern Files\\USB\\CP2', BIN");
            patternFileData1.AddItem("CP3 K28.5", "'Pattern Files\\USB\\CP3', BIN");
            patternFileData1.AddItem("CP4 LFPS", "");
            patternFileData1.AddItem("CP5 K28.7", "'Pattern Files\\USB\\CP5', BIN");
            patternFileData1.AddItem("CP6 K28.7", "");
            patternFileData1.AddItem("CP9", "'Pattern Files\\USB\\CP9', BIN");
            patternFileData1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED1, ":SENS:PATT:TYPE DATA; :SYST:MMEM:PATT:REC");
            patternFileData1.SetSelfDependentParamChanged(EdPatternFileChanging);
            patternFileData1.SetDependentParamChanged(PatternFie_Data1Parameter_DependentParamChanged);
            patternFileData1.SetScpiSetCommandCondition(PatternFie_Data1Condition);
            this.Add(patternFileData1);

            // Lane-1 pattern file for ED2, with the same item indexes as lane 0. Only the CP0 and
            // CP9 entries point to separate _Lane1 files.
            Framework.Param.ParamEnum patternFileData2 = new Framework.Param.ParamEnum("PatternFie_Data2", 0);
            patternFileData2.AddItem("CP0 D0.0", "'Pattern Files\\USB\\CP0_RD+_Lane1', BIN");
            patternFileData2.AddItem("", "");
            patternFileData2.AddItem("CP1 D10.2", "'Pattern Files\\USB\\CP1', BIN");
            patternFileData2.AddItem("CP2 D24.3", "'Pattern Files\\USB\\CP2', BIN");
            patternFileData2.AddItem("CP3 K28.5", "'Pattern Files\\USB\\CP3', BIN");
            patternFileData2.AddItem("CP4 LFPS", "");
            patternFileData2.AddItem("CP5 K28.7", "'Pattern Files\\USB\\CP5', BIN");
            patternFileData2.AddItem("CP6 K28.7", "");
            patternFileData2.AddItem("CP9", "'Pattern Files\\USB\\CP9_Lane1', BIN");
            patternFileData2.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A_ED2, ":SENS:PATT:TYPE DATA; :SYST:MMEM:PATT:REC");
            patternFileData2.SetSelfDependentParamChanged(EdPatternFileChanging);
            patternFileData2.SetDependentParamChanged(PatternFie_Data2Parameter_DependentParamChanged);
            patternFileData2.SetScpiSetCommandCondition(PatternFie_Data2Condition);
            this.Add(patternFileData2);

            // Second-area file for lane 0, with no send format. Index 1 names the CP0 RD- file. It
            // is set to 1 after LoadArea2Pattern_Data1 has loaded that file directly, and to 0
            // otherwise.
            Framework.Param.ParamEnum patternFileArea2Data1 = new Framework.Param.ParamEnum("PatternFie_Area2_Data1", 0);
            patternFileArea2Data1.AddItem("", "");
            patternFileArea2Data1.AddItem("CP0 D0.0 RD-", "'Pattern Files\\USB\\CP0_RD-', BIN");
            patternFileArea2Data1.SetDependentParamChanged(PatternFie_Area2_Data1Parameter_DependentParamChanged);
            this.Add(patternFileArea2Data1);

            // Lane-1 counterpart of the second-area file, driven from PatternFie_Data2 and loaded
            // by LoadArea2Pattern_Data2.
            Framework.Param.ParamEnum patternFileArea2Data2 = new Framework.Param.ParamEnum("PatternFie_Area2_Data2", 0);
            patternFileArea2Data2.AddItem("", "");
            patternFileArea2Data2.AddItem("CP0 D0.0 RD-", "'Pattern Files\\USB\\CP0_RD-_Lane1', BIN");
            patternFileArea2Data2.SetDependentParamChanged(PatternFie_Area2_Data2Parameter_DependentParamChanged);
            this.Add(patternFileArea2Data2);
            #endregion

            // Set to "0" when PatternFie_Data1 selects CP0 (index 0 or 1) and to "1" otherwise. It
            // is written to ED1 through an XItem accessor.
            Framework.Param.ParamEnum psycPtn2DisableData1 = new Framework.Param.ParamEnum("s_psyc_ptn2_disable_Data1", 0);
            psycPtn2DisableData1.AddItem("0");
            psycPtn2DisableData1.AddItem("1");
            psycPtn2DisableData1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":s_psyc_ptn2_disable");
            psycPtn2DisableData1.SetDependentParamChanged(s_psyc_ptn2_disable_Data1Parameter_DependentParamChanged);
            psycPtn2DisableData1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, new Framework.SqaAccess.DirectModuleAccess_XItem(7968, null, null));
            this.Add(psycPtn2DisableData1);

            // Same rule as the Data1 parameter but driven by PatternFie_Data2 and written to ED2.
            Framework.Param.ParamEnum psycPtn2DisableData2 = new Framework.Param.ParamEnum("s_psyc_ptn2_disable_Data2", 0);
            psycPtn2DisableData2.AddItem("0");
            psycPtn2DisableData2.AddItem("1");
            psycPtn2DisableData2.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":s_psyc_ptn2_disable");
            psycPtn2DisableData2.SetDependentParamChanged(s_psyc_ptn2_disable_Data2Parameter_DependentParamChanged);
            psycPtn2DisableData2.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, new Framework.SqaAccess.DirectModuleAccess_XItem(12064, null, null));
            this.Add(psycPtn2DisableData2);

            // Channel 1 defaults to index 0 (deskew enabled) and has no handler, so it stays there
            // unless changed directly.
            Framework.Param.ParamEnum deskewOffModeCh1 = new Framework.Param.ParamEnum("DeskewOffModeCh1", 0);
            deskewOffModeCh1.AddItem("DeskewEnabled", "0");
            deskewOffModeCh1.AddItem("DeskewDisabled", "1");
            deskewOffModeCh1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":DeskewOffModeCh1");
            deskewOffModeCh1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, new Framework.SqaAccess.DirectModuleAccess_XItem(7647, null, null));
            this.Add(deskewOffModeCh1);

            // Channel 2 defaults to index 1 (deskew disabled). Its handler keeps deskew disabled
            // for x1 specifications and enables it for x2 ones.
            Framework.Param.ParamEnum deskewOffModeCh2 = new Framework.Param.ParamEnum("DeskewOffModeCh2", 1);
            deskewOffModeCh2.AddItem("DeskewEnabled", "0");
            deskewOffModeCh2.AddItem("DeskewDisabled", "1");
            deskewOffModeCh2.SetDependentParamChanged(DeskewOffModeCh2Parameter_DependentParamChanged);
            deskewOffModeCh2.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":DeskewOffModeCh2");
            deskewOffModeCh2.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, new Framework.SqaAccess.DirectModuleAccess_XItem(11743, null, null));
            this.Add(deskewOffModeCh2);

            // CdrCommandNumUsb defaults to 112, and its handler switches between 112 for x1 and
            // 168 for x2 specifications.
            Framework.Param.ParamULong cdrCommandNumUsb = new Framework.Param.ParamULong("CdrCommandNumUsb", 112, 511, 0, 1);
            cdrCommandNumUsb.SetDependentParamChanged(CdrCommandNumUsbParameter_DependentParamChanged);
            cdrCommandNumUsb.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":CdrCommandNumUsb");
            cdrCommandNumUsb.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A, new Framework.SqaAccess.DirectModuleAccess_XItem(3552, null, null));
            this.Add(cdrCommandNumUsb);

            // CdrCommandNumLfps defaults to 224 and switches to 322 for x2 specifications.
            Framework.Param.ParamULong cdrCommandNumLfps = new Framework.Param.ParamULong("CdrCommandNumLfps", 224, 511, 0, 1);
            cdrCommandNumLfps.SetDependentParamChanged(CdrCommandNumLfpsParameter_DependentParamChanged);
            cdrCommandNumLfps.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":CdrCommandNumLfps");
            cdrCommandNumLfps.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A, new Framework.SqaAccess.DirectModuleAccess_XItem(3553, null, null));
            this.Add(cdrCommandNumLfps);

            // Both threshold parameters are sent under the ":s_sos_soft_decision" header. Data1
            // keeps its default of 1, while Data2 becomes 1 for x2 and 0 for x1 specifications.
            Framework.Param.ParamULong invshThresholdData1 = new Framework.Param.ParamULong("s_invsh_threshold_Data1", 1, 15, 0, 1);
            invshThresholdData1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":s_sos_soft_decision");
            invshThresholdData1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, new Framework.SqaAccess.DirectModuleAccess_XItem(7898, null, null));
            this.Add(invshThresholdData1);

            Framework.Param.ParamULong invshThresholdData2 = new Framework.Param.ParamULong("s_invsh_threshold_Data2", 0, 15, 0, 1);
            invshThresholdData2.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":s_sos_soft_decision");
            invshThresholdData2.SetDependentParamChanged(s_invsh_threshold_Data2Parameter_DependentParamChanged);
            invshThresholdData2.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, new Framework.SqaAccess.DirectModuleAccess_XItem(11994, null, null));
            this.Add(invshThresholdData2);

            // Soft decision defaults ON for Data1 and OFF for Data2. Only Data2 has a handler,
            // turning it ON for x2 and OFF for x1 specifications.
            Framework.Param.ParamEnum sosSoftDecisionData1 = new Framework.Param.ParamEnum("s_sos_soft_decision_Data1", 1);
            sosSoftDecisionData1.AddItem("OFF", "0");
            sosSoftDecisionData1.AddItem("ON", "1");
            sosSoftDecisionData1.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":s_sos_soft_decision");
            sosSoftDecisionData1.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED1, new Framework.SqaAccess.DirectModuleAccess_XItem(7899, null, null));
            this.Add(sosSoftDecisionData1);

            Framework.Param.ParamEnum sosSoftDecisionData2 = new Framework.Param.ParamEnum("s_sos_soft_decision_Data2", 0);
            sosSoftDecisionData2.AddItem("OFF", "0");
            sosSoftDecisionData2.AddItem("ON", "1");
            sosSoftDecisionData2.SetScpiSetCommandFormat(Framework.Param.ParamBase.ScpiCmdType.Normal, Framework.Param.ParamBase.ModType.MP1900A, ":s_sos_soft_decision");
            sosSoftDecisionData2.SetDependentParamChanged(s_sos_soft_decision_Data2Parameter_DependentParamChanged);
            sosSoftDecisionData2.SetDirectModuleAccess(Framework.Param.ParamBase.ModType.MP1900A_ED2, new Framework.SqaAccess.DirectModuleAccess_XItem(11995, null, null));
            this.Add(sosSoftDecisionData2);
        }

#region Step
        /// <summary>
        /// Bitrate is sent only when the PPG is combined with an external synthesizer (combination
        /// condition "2" or "3").
        /// </summary>
        private bool BitrateCondition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement moduleElement)
        {
            return IsPpgCombinedWithSynthe();
        }
        /// <summary>
        /// Maps the generation index to GT/s text: "0" gives "5", "1" gives "10", and any other
        /// text gives "1". For example, selecting Gen2 sets Bitrate to 10. It only reacts to
        /// Usb31Generation in this same model.
        /// </summary>
        private bool BitrateParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramName, string newText)
        {
            if (modelName == GetModelName() && paramName == "Usb31Generation")
            {
                (param as Framework.Param.ParamDouble).SetText(newText == "0" ? "5" : (newText == "1" ? "10" : "1"));
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns null, meaning no prompt, when the PPG is synthesizer-combined, models are
        /// initializing, or dependencies are disabled. Otherwise it builds four newline-separated
        /// lines asking the user to feed an external clock. newText must parse as an integer, so a
        /// fractional rate would make int.Parse throw.
        /// </summary>
        private string BitrateMessage(string newText)
        {
            if (IsPpgCombinedWithSynthe() || Framework.Models.IsInitializing() || Framework.Models.GetDisableDependency())
            {
                return null;
            }

            string clockGHz;
            // With PpgClockOutputSel "0" the required clock is half the bitrate: "10" gives "5.0"
            // GHz and "5" gives "2.5". Any other selection uses the bitrate itself, so "10" gives
            // "10.0".
            if (Framework.Models.GetParamEnum("Measure", "PpgClockOutputSel").ToString() == "0")
            {
                clockGHz = (int.Parse(newText) / 2d).ToString("0.0");
            }
            else
            {
                clockGHz = int.Parse(newText).ToString("0.0");
            }
            // Combination condition "0" names the PPG connector; every other value names the
            // external-unit connector.
            string connector = Framework.Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "0" ? "PPG Ext Clock" : "MU181500B Ext Clock";
            return string.Format("{0}\n{1}\n{2}\n{3}\n",
                "Set clock as follows when changing specification: ",
                string.Format("1. Input {0} GHz clock to {1} Input Connector.", clockGHz, connector),
                "2. Click [OK] button in this dialog after inputting clock.",
                "If [OK] button in this dialog clicked before inputting clock, repeat steps 1 and 2 over.");
        }
        /// <summary>
        /// Same test as IsPpgCombinedWithSynthe, repeated here because a static method cannot call
        /// that instance method.
        /// </summary>
        private static bool BitrateStandardCondition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement moduleElement)
        {
            return (Framework.Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "2")
                || (Framework.Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "3");
        }
        /// <summary>
        /// Copies the Usb31Generation index straight into the enum ("0" to USB3, "1" to USB3_1),
        /// and any other text selects Variable. The model name is a literal because this static
        /// handler has no GetModelName.
        /// </summary>
        private static bool BitrateStandardParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramName, string newText)
        {
            if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Generation")
            {
                (param as Framework.Param.ParamEnum).SetText( newText == "0" ? "0" : (newText == "1" ? "1" : "2"));   // USB3 = 0, USB3_1 = 1, Variable = 2
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the SSC cycle and reports a change on every BitrateStandard change in this model,
        /// whether or not anything was sent.
        /// </summary>
        private bool waitForSscGlitchFreeStableParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramName, string newText)
        {
            if (modelName == GetModelName() && paramName == "BitrateStandard")
            {
                WaitForSscGlitchFreeStabled();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Acts only for combination condition "3". If the synthesizer reports SSC enabled ("1"),
        /// it turns SSC off, waits 50 ms, turns it back on, then polls the MP1800A
        /// bitrate-stability flag. With SSC off, or any other combination, nothing is sent. It
        /// returns true in every case, even after a timeout.
        /// </summary>
        public bool WaitForSscGlitchFreeStabled()
        {
            bool ret = true;
            bool isExternalClockCombined = Framework.Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "3";
            if (isExternalClockCombined == true)
            {
                // SSC ON/OFF is required if 454 is combined with external unit. (Signaling bitrate accuracy is not stable without SSC ON/OFF cycle)
                string sscResponse = this.Query(":SOURce:JITTer:SSC:ENABle?", Framework.Param.ParamBase.ModType.MU181500B, 1000);
                if (sscResponse == "1")
                {
                    this.Send(":SOURce:JITTer:SSC:ENABle OFF", Framework.Param.ParamBase.ModType.MU181500B, 30000);
                    System.Threading.Thread.Sleep(50);
                    this.Send(":SOURce:JITTer:SSC:ENABle ON", Framework.Param.ParamBase.ModType.MU181500B, 30000);
                    // confirm whether clock output is stable
                    bool isClockOutputStable = false;
                    const int TimoutSec = 5;// for USB-SERIAL setup, we confirmed that it takes 2 seconds to get stable.
                    // TimoutSec * 5 gives 25 polls at 200 ms each, about 5 seconds. The first
                    // nonzero reply ends the wait. A reply that is not an unsigned integer makes
                    // UInt32.Parse throw out of the loop.
                    for (int i = 0; i < TimoutSec * 5; i++)
                    {
                        System.Threading.Thread.Sleep(200);	//200ms
                        string readbackStr = this.Query(":OUTP:DATA:BITR:STAB?", Framework.Param.ParamBase.ModType.MP1800A, 1000);
                        uint readbackVal = UInt32.Parse(readbackStr);
                        if (readbackVal != 0)
                        {
                            // stable now and transit to next sequence.
                            isClockOutputStable = true;
                            break;
                        }
                    }
                    // On timeout only a warning is logged under the MP1800A connect unit, and the
                    // method still returns true, so callers cannot tell a timeout from success.
                    if (isClockOutputStable == false)
                    {
                        // timeout. but continuing sequence thinking it is an error after writing a log
                        string Mu181500bAddress = Framework.Models.ModuleManager.GetConnectKey(Framework.Param.ParamBase.ModType.MP1800A).ConnectUnit;
                        Framework.Models.Log.WriteLine(Mu181500bAddress, "WARNING: Clock is unstable.");
                    }
                }
            }
            return ret;
        }
        #endregion

        #region EmphasisStandard
        /// <summary>
        /// Copies the Usb31Generation index text unchanged, so Gen1 selects USB3 and Gen2 selects
        /// USB3_1.
        /// </summary>
        private bool EmphasisStandardParamete_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramName, string newText)
        {
            if (modelName == GetModelName() && paramName == "Usb31Generation")
            {
                (param as Framework.Param.ParamEnum).SetText(newText);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds 3 to the index text, so "0" becomes 3 and "1" becomes 4. Text that is not an
        /// integer makes int.Parse throw.
        /// </summary>
        private static long emphasisStandardDecoder(string MX183000AValue)
        {
            return int.Parse(MX183000AValue) + 3;
        }
        /// <summary>
        /// Inverse of the decoder for the two valid values: 4 gives "1", and every other value, 3
        /// included, gives "0".
        /// </summary>
        private static string emphasisStandardEncoder(long MX190000AValue)
        {
            return MX190000AValue == 4 ? "1" : "0";
        }

        /// <summary>
        /// Any EmphasisStandard change in this model puts the preset back to index 0, and the
        /// handler reports a change even when the preset was already 0.
        /// </summary>
        private bool emphasisPresetParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramName, string newText)
        {
            if (modelName == GetModelName() && paramName == "EmphasisStandard")
            {
                (param as Framework.Param.ParamEnum).SetText("0");
                return true;
            }
            return false;
        }
        #endregion

        #region Step
        /// <summary>
        /// Same mapping as the Bitrate handler: "0" gives 5, "1" gives 10, any other text gives 1.
        /// </summary>
        private bool InputClockParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramName, string newText)
        {
            if (modelName == GetModelName() && paramName == "Usb31Generation")
            {
                (param as Framework.Param.ParamDouble).SetText(newText == "0" ? "5" : (newText == "1" ? "10" : "1"));
                return true;
            }
            return false;
        }
        #endregion

        #region CTLE
        /// <summary>
        /// Lane-0 CTLE selection is sent only to an ED element reporting option 11 or 21.
        /// </summary>
        private static bool SetCTLE0CommandCondition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement module)
        {
            return module.IsOption(SiEdOption011) || module.IsOption(SiEdOption021);
        }

        /// <summary>
        /// Lane-1 CTLE selection needs option 21. An ED with only option 11 never receives it.
        /// </summary>
        private static bool SetCTLE1CommandCondition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement module)
        {
            return module.IsOption(SiEdOption021);
        }

        /// <summary>
        /// Recomputed only when SetCTLESyncMode changes. Enable depends solely on an option 11 or
        /// 21 SI ED being present, and the handler reports a change only when the enable state
        /// actually flips.
        /// </summary>
        private bool SetCTLEParameter_DependentParamChanged(Framework.Param.ParamBase pb, string model, string paramKey, string newText)
        {
            if (model == GetModelName() && paramKey == TrainUSBParameter.CTLE.SetCTLESyncMode)
            {
                bool targetEnable = Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption011) || Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption021);
                if (pb.GetEnable() != targetEnable)
                {
                    pb.SetEnable(targetEnable);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reacts to Usb31Specification, lane-0 CTLE or sync mode. Enable needs the option, x2 mode
        /// and sync mode OFF. While sync is ON ("1") the lane-0 text is copied in, so the disabled
        /// lane 1 tracks lane 0. It returns true if either step changed something.
        /// </summary>
        private bool SetCTLE1Parameter_DependentParamChanged(Framework.Param.ParamBase pb, string model, string paramKey, string newText)
        {
            if (model == GetModelName())
            {
                bool isUpdated = false;
                if (paramKey == "Usb31Specification" || paramKey == TrainUSBParameter.CTLE.SetCTLE_Lane0 || paramKey == TrainUSBParameter.CTLE.SetCTLESyncMode)
                {
                    bool targetEnable = (Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption011) || Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption021))
                        && this.isX2Mode()
                        && GetParamEnum(TrainUSBParameter.CTLE.SetCTLESyncMode).ToString() == "0";
                    if (pb.GetEnable() != targetEnable)
                    {
                        pb.SetEnable(targetEnable);
                        isUpdated = true;
                    }

                    if (GetParamEnum(TrainUSBParameter.CTLE.SetCTLESyncMode).ToString() == "1")
                    {
                        string lane0Text = GetParamEnum(TrainUSBParameter.CTLE.SetCTLE_Lane0).ToString();
                        if (pb.ToString() != lane0Text)
                        {
                            pb.SetText(lane0Text);
                            isUpdated = true;
                        }
                    }
                }
                return isUpdated;
            }
            return false;
        }
        #endregion

        #region

        /// <summary>
        /// Lane-0 CTLE value is sent only to an ED with option 11 or 21, the same gate as the
        /// lane-0 selection.
        /// </summary>
        private static bool SetCTLEValue0CommandCondition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement moduleElement)
        {
            return moduleElement.IsOption(SiEdOption011) || moduleElement.IsOption(SiEdOption021);
        }

        /// <summary>
        /// Queries use the same option gate, so SyncWithAdjustedUnit only reads lane 0's value back
        /// from an ED carrying option 11 or 21.
        /// </summary>
        private static bool SetCTLEValue0QueryCondition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement moduleElement)
        {
            return moduleElement.IsOption(SiEdOption011) || moduleElement.IsOption(SiEdOption021);
        }

        /// <summary>
        /// Enabled only when the option is present and lane-0 CTLE is ON. Turning lane 0 OFF
        /// therefore disables its value field on the next lane-0 or sync-mode change.
        /// </summary>
        private bool SetCTLEValue0Parameter_DependentParamChanged(Framework.Param.ParamBase pb, string model, string paramKey, string newText)
        {
            if (model == GetModelName() && (paramKey == TrainUSBParameter.CTLE.SetCTLE_Lane0 || paramKey == TrainUSBParameter.CTLE.SetCTLESyncMode))
            {
                bool targetEnable = (Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption011) || Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption021))
                    && GetParamEnum(TrainUSBParameter.CTLE.SetCTLE_Lane0).ToString() == "1";
                if (pb.GetEnable() != targetEnable)
                {
                    pb.SetEnable(targetEnable);
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region SetCTLEValue1

        /// <summary>
        /// Lane-1 value set is gated on option 21, like the lane-1 selection.
        /// </summary>
        private static bool SetCTLEValue1CommandCondition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement moduleElement)
        {
            return moduleElement.IsOption(SiEdOption021);
        }

        /// <summary>
        /// Lane-1 value query also needs option 21.
        /// </summary>
        private static bool SetCTLEValue1QueryCondition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement moduleElement)
        {
            return moduleElement.IsOption(SiEdOption021);
        }

        /// <summary>
        /// Reacts to the specification, lane-1 CTLE, the lane-0 value and sync mode. Enable needs
        /// the option, lane-1 CTLE ON, x2 mode and sync OFF. With lane-1 CTLE ON and sync ON, the
        /// lane-0 numeric value is copied in. For example, lane 0 at -3.5 sets lane 1 to -3.5 while
        /// its field stays disabled.
        /// </summary>
        private bool SetCTLEValue1Parameter_DependentParamChanged(Framework.Param.ParamBase pb, string model, string paramKey, string newText)
        {
            if (model == GetModelName())
            {
                bool isUpdated = false;
                if (paramKey == "Usb31Specification" || paramKey == TrainUSBParameter.CTLE.SetCTLE_Lane1 || paramKey == TrainUSBParameter.CTLE.SetCTLEValue_Lane0 || paramKey == TrainUSBParameter.CTLE.SetCTLESyncMode)
                {
                    bool targetEnable = (Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption011) || Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption021))
                        && GetParamEnum(TrainUSBParameter.CTLE.SetCTLE_Lane1).ToString() == "1"
                        && this.isX2Mode()
                        && GetParamEnum(TrainUSBParameter.CTLE.SetCTLESyncMode).ToString() == "0";
                    if (pb.GetEnable() != targetEnable)
                    {
                        pb.SetEnable(targetEnable);
                        isUpdated = true;
                    }

                    if (GetParamEnum(TrainUSBParameter.CTLE.SetCTLE_Lane1).ToString() == "1"
                        && GetParamEnum(TrainUSBParameter.CTLE.SetCTLESyncMode).ToString() == "1")
                    {
                        // The as-cast to ParamNum works because this handler is attached only to
                        // the ParamDouble lane-1 value, which the code treats as a ParamNum.
                        Framework.Param.ParamNum param = pb as Framework.Param.ParamNum;
                        double newValue = GetParamNum(TrainUSBParameter.CTLE.SetCTLEValue_Lane0).GetValue();
                        if (param.GetValue() != newValue)
                        {
                            param.SetValue(newValue);
                            isUpdated = true;
                        }
                    }
                }
                return isUpdated;
            }
            return false;
        }
        #endregion

        #region SetCTLESyncMode
        /// <summary>
        /// Sync mode is enabled only when an option 11 or 21 SI ED exists and the model is in x2
        /// mode, checked on each Usb31Specification change.
        /// </summary>
        private bool SetCTLESyncMode_DependentParamChanged(Framework.Param.ParamBase pb, string model, string paramKey, string newText)
        {
            if (model == GetModelName() && paramKey == "Usb31Specification")
            {

                bool targetEnable = (Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption011) || Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption021))
                && this.isX2Mode();
                if (pb.GetEnable() != targetEnable)
                {
                    pb.SetEnable(targetEnable);
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Usb31Specification
        /// <summary>
        /// Runs when Usb31Specification itself changes. For local, user-driven changes it shows
        /// "Switching..." with a wait cursor, unless another progress message is already up. It
        /// then sets Measure.X2Mode to "0" for specifications 0 and 1 or "1" for 2 and 3, and sends
        /// the matching combination setting when option 20 exists.
        /// </summary>
        private void Usb31SpecificationParameter_SelfDependentParamChanged(Framework.Param.ParamBase param, string newValue)
        {
            //Value 0: USB3.1 tx Gen1 x1 lane
            //Value 1: USB3.1 tx Gen2 x1 lane
            //Value 2: USB3.1 tx Gen1 x2 lane
            //Value 3: USB3.1 tx Gen2 x2 lane


            if (!Framework.ScpiPackBase.IsRemote())
            {
                if (!Framework.Models.GetDisableDependency()
                    && !Framework.Models.IsInitializing()
                    && string.IsNullOrEmpty(Framework.Conts.CurrentProgressMessage()))
                {
                    Framework.Conts.ShowProgressMessage("Switching...", null);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                }
            }

            Framework.Param.ParamEnum paramX2Mode = Framework.Models.GetParamEnum("Measure", "X2Mode");
            // If Measure has no X2Mode parameter, neither X2Mode nor the combination command is
            // touched. Specification text outside "0"–"3" also changes nothing here.
            if (paramX2Mode != null)
            {
                if (newValue == "0" || newValue == "1")
                {
                    // 1st receiver
                    paramX2Mode.SetText("0");
                    Framework.ModuleElements.ModuleElement me1 = Framework.Models.ModuleManager.GetModuleElement(Framework.Param.ParamBase.ModType.MP1800A);
                    if (me1.IsOption(Mp1800aOption020) == true)
                    {
                        // skip execution if O20 is not installed.
                        this.Send(":MCOMbination:OPERation:SETTing 0", Framework.Param.ParamBase.ModType.MP1800A, 30000);
                    }
                }
                else if (newValue == "2" || newValue == "3")
                {
                    // 2nd receiver
                    paramX2Mode.SetText("1");
                    Framework.ModuleElements.ModuleElement me1 = Framework.Models.ModuleManager.GetModuleElement(Framework.Param.ParamBase.ModType.MP1800A);
                    if (me1.IsOption(Mp1800aOption020) == true)
                    {
                        // skip execution if O20 is not installed.
                        this.Send(":MCOMbination:OPERation:SETTing 1", Framework.Param.ParamBase.ModType.MP1800A, 30000);
                    }
                }
            }
        }
        #endregion

        #region LtssmAuxoutTrgSpeed
        /// <summary>
        /// Hides the progress message only if it is exactly "Switching...", so another message
        /// shown meanwhile is left alone. It always returns false, so the carrier parameter is
        /// never reported as changed.
        /// </summary>
        private static bool LtssmAuxoutTrgSpeedParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramKey, string newText)
        {
            if (modelName == "USBLinkTraining_Option" && paramKey == "LtssmAuxoutTrgSpeed")
            {
                if (Framework.Conts.CurrentProgressMessage() == "Switching...")
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    Framework.Conts.HideProgressMessage();
                }
            }
            return false;
        }
        #endregion

        #region Usb31Generation
        /// <summary>
        /// Gen1 specifications ("0", "2") select generation index 0 and Gen2 ones ("1", "3") index
        /// 1. Any other text leaves the value alone but still returns true.
        /// </summary>
        private static bool Usb31GenerationParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramKey, string newText)
        {
            if (modelName == "USBLinkTraining_Config" && paramKey == "Usb31Specification")
            {
                if (newText == "0" || newText == "2") // Gen1
                {
                    param.SetText("0");
                }
                else if (newText == "1" || newText == "3") // Gen2
                {
                    param.SetText("1");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region LaneConfig
        /// <summary>
        /// Sets single lane (0) for x1 and dual lane (1) for x2 specifications. Unknown text leaves
        /// the value but still reports a change.
        /// </summary>
        private static bool LaneConfigParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramKey, string newText)
        {
            if (modelName == "USBLinkTraining_Config" && paramKey == "Usb31Specification")
            {
                if (newText == "0" || newText == "1")
                {
                    // Gen1x1, Gen2x1
                    param.SetText("0");
                }
                else if (newText == "2" || newText == "3")
                {
                    // Gen1x2, Gen2x2
                    param.SetText("1");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region UsbSyncSel
        /// <summary>
        /// Gen1 selects SYNC (index 1) and Gen2 selects CP9 (index 0), so the sync choice is the
        /// opposite of the generation index.
        /// </summary>
        private static bool UsbSyncSelParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramKey, string newText)
        {
            if (modelName == "USBLinkTraining_Config" && paramKey == "Usb31Specification")
            {
                if (newText == "0" || newText == "2") // Gen1
                {
                    param.SetText("1");
                }
                else if (newText == "1" || newText == "3") // Gen2
                {
                    param.SetText("0");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Gen1_EDInputClockDelay_Lane0

        /// <summary>
        /// The cast to int truncates toward zero, so 12.7 is sent as "UI,12" and -3.9 as "UI,-3".
        /// </summary>
        private static string Gen1_EDInputClockDelay_SetScpiArgFormat(double x)
        {
            return "UI," + ((int)x).ToString();
        }

        /// <summary>
        /// Loads the stored Gen1 delay when a Gen1 specification is selected. When
        /// EdInputClockDelayLtr_Gen1 changes, it copies the new text only under Gen1, but in every
        /// case makes that value the default of the parameter as found in the model registry and of
        /// param itself. double.Parse throws on non-numeric text.
        /// </summary>
        private bool Gen1_EDInputClockDelay_Lane0Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramKey, string newText)
        {
            if (modelName != "USBLinkTraining_Config")
            {
                return false;
            }

            string val = "";
            if (paramKey == "Usb31Specification")
            {
                //  Value 0: USB3.1 tx Gen1 x1 lane
                //  Value 1: USB3.1 tx Gen2 x1 lane
                //  Value 2: USB3.1 tx Gen1 x2 lane
                //  Value 3: USB3.1 tx Gen2 x2 lane
                ModelTrainUsbBase.GenerationNumber gen = ModelTrainUsbBase.SelectedGeneration(newText);
                if (gen == ModelTrainUsbBase.GenerationNumber.Gen1)
                {
                    val = Framework.Models.GetParamNum("USBLinkTraining_Config", "EdInputClockDelayLtr_Gen1").ToString();
                }
            }
            else if (paramKey == "EdInputClockDelayLtr_Gen1")
            {
                if (SelectedGenerationNumber() == GenerationNumber.Gen1)
                {
                    val = newText;
                }
                double value = double.Parse(newText);
                Framework.Models.GetParamNum(param.GetModel().GetModelName(), param.GetParamKey()).SetDefault(value);
                (param as Framework.Param.ParamNum).SetDefault(value);
            }
            // Clearing the text without dependencies and then setting val makes SetText see a
            // change even when val equals the current value, so the delay is re-sent after every
            // generation switch.
            if (val != "")
            {
                param.SetTextWithoutDependency(string.Empty);   // SetDependency回り込み抑止.
                param.SetText(val); 
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sent only while the base's CurrentGenerationNumber is Gen1, so Gen1 and Gen2 delays,
        /// which share one ED command, never overwrite each other.
        /// </summary>
        private bool Gen1_EDInputClockDelay_Lane0Condition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement module)
        {
            return (this.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1);
        }
        #endregion

        #region Gen1_EDInputClockDelay_Lane1
        /// <summary>
        /// Same truncating format as lane 0: 4.0 becomes "UI,4".
        /// </summary>
        private static string Gen1_EDInputClockDelayLane1_SetScpiArgFormat(double x)
        {
            return "UI," + ((int)x).ToString();
        }

        /// <summary>
        /// Enable follows x2 mode. It is computed from the new specification text on a
        /// specification change, and from the model's current state on a sync-mode change. Under a
        /// Gen1 specification the current value is re-applied so the command goes out again. Unlike
        /// lane 0, it never copies the stored LTR delay.
        /// </summary>
        private bool Gen1_EDInputClockDelay_Lane1Parameter_DependentParamChanged(Framework.Param.ParamBase pb, string modelName, string paramKey, string newText)
        {
            if (modelName != "USBLinkTraining_Config")
            {
                return false;
            }

            bool isUpdated = false;
            if (paramKey == "Usb31Specification")
            {
                pb.SetEnable(ModelTrainUsbBase.isX2Mode(newText));
                isUpdated = true;
            }
            else if (paramKey == TrainUSBParameter.CTLE.SetCTLESyncMode)
            {
                pb.SetEnable(this.isX2Mode());
                isUpdated = true;
            }

            if (paramKey == "Usb31Specification"
                && ModelTrainUsbBase.SelectedGeneration(newText) == ModelTrainUsbBase.GenerationNumber.Gen1)
            {
                // set scpi commands only by resetting the same value;
                string newVal = pb.ToString();
                pb.SetTextWithoutDependency(string.Empty);
                pb.SetText(newVal);
                isUpdated = true;
            }
            return isUpdated;
        }

        /// <summary>
        /// Needs both Gen1 and x2 mode, so a single-lane setup never sends a lane-1 delay.
        /// </summary>
        private bool Gen1_EDInputClockDelay_Lane1Condition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement module)
        {
            return (this.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen1) && this.isX2Mode();
        }
        #endregion

        #region Gen2_EDInputClockDelay_Lane0
        /// <summary>
        /// Truncating "UI,&lt;integer&gt;" format for the Gen2 lane-0 delay.
        /// </summary>
        private static string Gen2_EDInputClockDelayLane0_SetScpiArgFormat(double x)
        {
            return "UI," + ((int)x).ToString();
        }

        /// <summary>
        /// Gen2 mirror of the Gen1 lane-0 handler. It loads EdInputClockDelayLtr_Gen2 when a Gen2
        /// specification is selected, and on changes to that stored delay copies it (under Gen2)
        /// and adopts it as the default.
        /// </summary>
        private bool Gen2_EDInputClockDelay_Lane0Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramKey, string newText)
        {
            if (modelName != "USBLinkTraining_Config")
            {
                return false;
            }

            string val = "";
            if (paramKey == "Usb31Specification")
            {
                ModelTrainUsbBase.GenerationNumber gen = ModelTrainUsbBase.SelectedGeneration(newText);
                if (gen == ModelTrainUsbBase.GenerationNumber.Gen2)
                {
                    val = Framework.Models.GetParamNum("USBLinkTraining_Config", "EdInputClockDelayLtr_Gen2").ToString();
                }
            }
            else if (paramKey == "EdInputClockDelayLtr_Gen2")
            {
                if (SelectedGenerationNumber() == GenerationNumber.Gen2)
                {
                    val = newText;
                }
                double value = double.Parse(newText);
                Framework.Models.GetParamNum(param.GetModel().GetModelName(), param.GetParamKey()).SetDefault(value);
                (param as Framework.Param.ParamNum).SetDefault(value);
            }
            // The same clear-then-set sequence as the Gen1 handler, so an unchanged value is still
            // sent after switching to Gen2.
            if (val != "")
            {
                param.SetTextWithoutDependency(string.Empty);   // SetDependency回り込み抑止.
                param.SetText(val);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gen2 lane-0 delay is sent only while the current generation is Gen2.
        /// </summary>
        private bool Gen2_EDInputClockDelay_Lane0Condition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement module)
        {
            return (this.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen2);
        }
        #endregion

        #region Gen2_EDInputClockDelay_Lane1
        /// <summary>
        /// Truncating "UI,&lt;integer&gt;" format for the Gen2 lane-1 delay.
        /// </summary>
        private static string Gen2_EDInputClockDelayLane1_SetScpiArgFormat(double x)
        {
            return "UI," + ((int)x).ToString();
        }

        /// <summary>
        /// Gen2 counterpart of the Gen1 lane-1 handler. Enable follows x2 mode, and its own value
        /// is re-applied when a Gen2 specification is selected.
        /// </summary>
        private bool Gen2_EDInputClockDelay_Lane1Parameter_DependentParamChanged(Framework.Param.ParamBase pb, string modelName, string paramKey, string newText)
        {
            if (modelName != "USBLinkTraining_Config")
            {
                return false;
            }

            bool isUpdated = false;
            if (paramKey == "Usb31Specification")
            {
                pb.SetEnable(ModelTrainUsbBase.isX2Mode(newText));
                isUpdated = true;
            }
            else if (paramKey == TrainUSBParameter.CTLE.SetCTLESyncMode)
            {
                pb.SetEnable(this.isX2Mode());
                isUpdated = true;
            }

            if (paramKey == "Usb31Specification"
                && ModelTrainUsbBase.SelectedGeneration(newText) == ModelTrainUsbBase.GenerationNumber.Gen2)
            {
                // set scpi commands not by setting value but by resetting the same value;
                string newVal = pb.ToString();
                pb.SetTextWithoutDependency(string.Empty);
                pb.SetText(newVal);
                isUpdated = true;
            }
            return isUpdated;
        }

        /// <summary>
        /// Needs Gen2 and x2 mode together.
        /// </summary>
        private bool Gen2_EDInputClockDelay_Lane1Condition(Framework.Param.ParamBase pb, Framework.ModuleElements.ModuleElement module)
        {
            return (this.CurrentGenerationNumber == ModelTrainUsbBase.GenerationNumber.Gen2) && this.isX2Mode();
        }
        #endregion

        #region LoopbackTestPattern

        /// <summary>
        /// Called only when Lane1ParameterDelegateMaker has no fixed setting, which in practice
        /// means the x2 specifications. It then copies the lane-0 loopback pattern. It also copies
        /// later lane-0 changes while in x2 mode, so both lanes keep the same pattern.
        /// </summary>
        private bool LoopbackTestPatternParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string parameterName, string newValue)
        {
            if (modelName == "USBLinkTraining_Config" && parameterName == "Usb31Specification")
            {
                if (newValue == "2" || newValue == "3")
                {
                    param.SetText(Framework.Models.GetParam("USBLinkTraining_Config", "LoopbackTestPattern").ToString());
                    return true;
                }
            }
            else if (modelName == "USBLinkTraining_Config" && parameterName == "LoopbackTestPattern" && this.isX2Mode())
            {
                param.SetText(newValue);
                return true;
            }
            return false;
        }

        #endregion

        #region CompliancePatternGen1

        /// <summary>
        /// Selecting the hidden placeholder (index 1) snaps the choice back to index 0, CP0.
        /// </summary>
        private static void CompliancePatternGen1_SelfDependentParamChanged(Framework.Param.ParamBase param, string newText)
        {
            // item 1 is hidden
            if (newText == "1")
            {
                param.SetText("0");
            }
        }

        /// <summary>
        /// Subtracts one and clamps at zero: "3" gives 2, "1" gives 0 and "0" gives 0. Non-numeric
        /// text makes int.Parse throw.
        /// </summary>
        private static long compliancePatternGen1Decoder(string val)
        {
            return Math.Max(0, int.Parse(val) - 1);
        }

        /// <summary>
        /// Adds one: 2 gives "3" and 0 gives "1". If "1" is applied, the self-dependency handler
        /// turns it into index 0.
        /// </summary>
        private static string compliancePatternGen1Encoder(long val)
        {
            return (val + 1).ToString();
        }

        #endregion

        #region waitForPatternLoadingComplete
        /// <summary>
        /// isArea2PatternUsed is read from PatternFie_Data1 before any branch, and is true for CP0
        /// (index 0 or 1). After each pattern change the handler waits for loading when the link is
        /// running. BER measurement and LTSSM logging come back only after the last file: Data2
        /// when there is no second area, Area2_Data2 when there is.
        /// </summary>
        private bool waitForPatternLoadingParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramName, string newText)
        {
            bool isArea2PatternUsed = GetParamEnum("PatternFie_Data1").ToString() == "0" || GetParamEnum("PatternFie_Data1").ToString() == "1";
            if (paramName == "PatternFie_Data1")
            {
                EdPatternFileChanged(param, newText);
            }
            if (paramName == "PatternFie_Data2")
            {
                EdPatternFileChanged(param, newText);
                if (!isArea2PatternUsed)
                {
                    Framework.Meas.SetMeasEnable("Meas_BerMeasure", true);
                    TrainUSB.Controller.ContTrainUsbConfig contUSBLinkTraining_Config = Framework.Conts.GetCont("USBLinkTraining_Config") as TrainUSB.Controller.ContTrainUsbConfig;
                    contUSBLinkTraining_Config.SetLtssmLogEnabled(true);
                }
            }
            if (paramName == "PatternFie_Area2_Data1")
            {
                EdPatternFileChanged(param, newText);
            }
            if (paramName == "PatternFie_Area2_Data2")
            {
                EdPatternFileChanged(param, newText);
                if (isArea2PatternUsed)
                {
                    Framework.Meas.SetMeasEnable("Meas_BerMeasure", true);
                    TrainUSB.Controller.ContTrainUsbConfig contUSBLinkTraining_Config = Framework.Conts.GetCont("USBLinkTraining_Config") as TrainUSB.Controller.ContTrainUsbConfig;
                    contUSBLinkTraining_Config.SetLtssmLogEnabled(true);
                }
            }
            // Always returns false, because the carrier parameter's own value never changes.
            return false;
        }

        /// <summary>
        /// Self-dependency of both PatternFie_Data parameters. BER measurement is disabled only if
        /// the link is running, but the controller's LTSSM log is disabled every time.
        /// waitForPatternLoadingParameter_DependentParamChanged re-enables both later.
        /// </summary>
        private void EdPatternFileChanging(Framework.Param.ParamBase param, string text)
        {
            // confirm measurement status
            if (Framework.Meas.GetLinkState() == Framework.Meas.LState.RUN)
            {
                Framework.Meas.SetMeasEnable("Meas_BerMeasure", false);
            }
            // stop ber on USBLinkTraining_Config.
            TrainUSB.Controller.ContTrainUsbConfig contUSBLinkTraining_Config = Framework.Conts.GetCont("USBLinkTraining_Config") as TrainUSB.Controller.ContTrainUsbConfig;
            contUSBLinkTraining_Config.SetLtssmLogEnabled(false);
        }
        #endregion

        /// <summary>
        /// Waits for pattern loading only while the link state is RUN. When stopped it returns at
        /// once, and the param and text arguments are not used.
        /// </summary>
        private void EdPatternFileChanged(Framework.Param.ParamBase param, string text)
        {
            // confirm measurement status
            if (Framework.Meas.GetLinkState() == Framework.Meas.LState.RUN)
            {
                this.waitForPatternLoadingComplete();
            }
        }

        #region IsPpgCombinedWithSynthe
        /// <summary>
        /// Instance form of the combination test. BitrateCondition and BitrateMessage use it, and
        /// it reads Measure.Ppg_CombinationCondition twice.
        /// </summary>
        private bool IsPpgCombinedWithSynthe()
        {
            //  "2":Combined with MU181500B Ext Clock Synthe
            //  "3":Combined with 3rd-party Ext Clock Synthe

            return (Framework.Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "2")
                || (Framework.Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() == "3");
        }
        #endregion
        #region waitPatternLoaded
        /// <summary>
        /// Sleeps 200 ms, then reads the operation condition register, at least once, until bit 11
        /// (0x800) is clear. It returns true only if more than one read was needed, meaning loading
        /// was seen in progress. Replies 2048, 2048, 0 give three reads and true; a first reply of
        /// 0 gives false. It returns only after the bit reads clear.
        /// </summary>
        private bool waitForPatternLoadingComplete()
        {
            int retryCount = 0;
            uint val1;

            //  MP1800A Series Signal Quality Analyzer Operation Manual
            // :STATus:OPERation:CONDition?
            // bits			meaning						val1 value
            // B11			LOADing pattern			0:Pattern load complete  2048=2^11
            do
            {
                System.Threading.Thread.Sleep(200);

                string strRes = this.Query(":STATus:OPERation:CONDition?", Framework.Param.ParamBase.ModType.MP1900A, 1000);
                val1 = UInt32.Parse(strRes);

                retryCount++;
            } while ((val1 & 0x800) != 0x0);

            return retryCount > 1;
        }

        #endregion
        #region SyncWithUnit
        /// <summary>
        /// After the base sync, this resets the SetSQA CYLATRO auto search and re-applies the CTLE sync
        /// mode. For Compliance with CP0, it then waits out pattern loading before reloading the
        /// area-2 RD- files.
        /// </summary>
        public override void SyncWithUnit()
        {
            // The base sync runs first, so the resets below act on values already synchronized
            // from the unit.
            base.SyncWithUnit();

            // CylatroAutoSearchOnOff in SetSQA is disabled, cleared without dependencies, then set
            // to "0". Setting it from empty makes its dependents run even if it was already "0".
            Framework.Param.ParamEnum input_trigger_selAddress0 = Framework.Models.GetParamEnum("SetSQA", "CylatroAutoSearchOnOff");
            input_trigger_selAddress0.SetEnable(false);
            input_trigger_selAddress0.SetTextWithoutDependency("");
            input_trigger_selAddress0.SetText("0");
            {

                // Recomputes sync-mode enable from the SI ED options and x2 mode, then re-applies
                // the current value by clearing and setting it again. That makes the lane-1 CTLE,
                // CTLE value and lane-1 delay handlers re-evaluate after sync.
                Framework.Param.ParamEnum param = GetParamEnum(TrainUSBParameter.CTLE.SetCTLESyncMode);
                bool SiEdOpt11OK = Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption011);
                bool SiEdOpt21OK = Framework.Models.ModuleManager.checkSiEdModuleOption(SiEdOption021);
                bool targetEnable = (SiEdOpt11OK || SiEdOpt21OK) && isX2Mode();

                string onLine = param.ToString();
                param.SetEnable(targetEnable);
                param.SetTextWithoutDependency("");
                param.SetText(onLine);

            }

            // Only for a Compliance loopback with CP0 on lane 0 (index 0 or 1). The loop calls
            // waitForPatternLoadingComplete up to 20 times and stops after two calls that saw
            // loading in progress. After that the RD- area-2 file is loaded for lane 0, and also
            // for lane 1 in x2 mode.
            if (GetParamEnum("LoopbackTestPattern").ToString() == "0")
            {
                if (GetParamEnum("PatternFie_Data1").ToString() == "0" || GetParamEnum("PatternFie_Data1").ToString() == "1")
                {
                    for (int loadedPatternCount = 0, retryCount = 0; retryCount < 20 && loadedPatternCount < 2; retryCount++)
                    {
                        if (waitForPatternLoadingComplete() == true)
                        {
                            loadedPatternCount++;
                        }
                    }

                    // USBLinkTraining_Config.Pattern01_01_02
                    LoadArea2Pattern_Data1();
                    if (isX2Mode())
                    {
                        // USBLinkTraining_Config.Pattern01_01_02_Lane1
                        LoadArea2Pattern_Data2();
                    }
                }
            }
        }

        public override void SyncWithAdjustedUnit()
        {
            // The base adjusted-unit sync runs before the explicit CTLE sends and queries.
            base.SyncWithAdjustedUnit();

            // CTLE selections are sent before their values are queried back, and each send or
            // query still passes its option condition. Lane-1 items therefore reach the ED only
            // when option 21 is present.
            this.SendScpiCommand(TrainUSBParameter.CTLE.SetCTLE_Lane0, 30000);
            this.SendScpiCommand(TrainUSBParameter.CTLE.SetCTLE_Lane1, 30000);
            this.SendScpiQueryCommand(TrainUSBParameter.CTLE.SetCTLEValue_Lane0, 30000);
            this.SendScpiQueryCommand(TrainUSBParameter.CTLE.SetCTLEValue_Lane1, 30000);

            //  Setting of "DAC_G" was needed for equalization search works normally.
            this.Send(":BASE:CAL:PATT:OMOD GOD", Framework.Param.ParamBase.ModType.MP1800A, 30000);
            // Dac must be set before A01 as "A01Dac_LTC2600_DAC_G" is based on Main Synthesizer Clock(Not on ED CLock)

            Framework.Models.GetModel("USBLinkTraining_LTSSMConfig").SendScpiCommand("A01Dac_LTC2600_DAC_G", 30000);
        }

        /// <summary>
        /// When we just click the button, pattern doesn't seem to be downloaded. maybe timing issue. 
        /// therefore we need to wait send MP-command after loading pattern
        /// </summary>
        private void LoadArea2Pattern_Data1()
        {

            // Waits for any earlier load to finish before raising the area flag, then sends the
            // CP0 RD- file straight to ED1 and waits again before lowering it. The flag lines
            // before and after the send must stay paired.
            this.waitForPatternLoadingComplete();

            (Framework.Models.GetParamNum("USBLinkTraining_LTSSMConfig", "G_PATTERN_LOAD_AREA_Data1") as Framework.Param.ParamNum).SetText("1");

            this.Send(":SENS:PATT:TYPE DATA; :SYST:MMEM:PATT:REC 'Pattern Files\\USB\\CP0_RD-', BIN", Framework.Param.ParamBase.ModType.MP1900A_ED1, 30000);

            this.waitForPatternLoadingComplete();

            (Framework.Models.GetParamNum("USBLinkTraining_LTSSMConfig", "G_PATTERN_LOAD_AREA_Data1") as Framework.Param.ParamNum).SetText("0");

        }

        private void LoadArea2Pattern_Data2()
        {
            // Lane-1 version: same wait, flag and send order, but with the Data2 flag, the _Lane1
            // RD- file and ED2.
            this.waitForPatternLoadingComplete();

            (Framework.Models.GetParamNum("USBLinkTraining_LTSSMConfig", "G_PATTERN_LOAD_AREA_Data2") as Framework.Param.ParamNum).SetText("1");

            this.Send(":SENS:PATT:TYPE DATA; :SYST:MMEM:PATT:REC 'Pattern Files\\USB\\CP0_RD-_Lane1', BIN", Framework.Param.ParamBase.ModType.MP1900A_ED2, 30000);

            this.waitForPatternLoadingComplete();

            (Framework.Models.GetParamNum("USBLinkTraining_LTSSMConfig", "G_PATTERN_LOAD_AREA_Data2") as Framework.Param.ParamNum).SetText("0");
        }

        #endregion

        #region PatternFie_Data1
        /// <summary>
        /// Sent only for a Compliance loopback and only for items with a non-empty SCPI argument.
        /// The hidden placeholder, CP4 and CP6 therefore never produce a file-load command.
        /// </summary>
        private bool PatternFie_Data1Condition(Framework.Param.ParamBase param, Framework.ModuleElements.ModuleElement moduleElement)
        {
            return GetParamEnum("LoopbackTestPattern").ToString() == "0" && (param as Framework.Param.ParamEnum).GetScpiArg() != "";
        }

        /// <summary>
        /// Maps compliance choices to file indexes. Under Gen1 the CompliancePatternGen1 index is
        /// used as is, so CP3 (4) gives file index 4. Under Gen2 the CompliancePatternGen2 index is
        /// offset by the eight Gen1 items, so CP9 (0) gives 8. A LoopbackTestPattern change returns
        /// true for Compliance without changing the text.
        /// </summary>
        private bool PatternFie_Data1Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramName, string newText)
        {
            if (modelName == GetModelName())
            {
                if (paramName == "Usb31Generation")
                {
                    int indexDone;
                    if (newText == "0")
                    {
                        indexDone = int.Parse(GetParamEnum("CompliancePatternGen1").GetItemIndex());
                    }
                    else
                    {
                        indexDone = int.Parse(GetParamEnum("CompliancePatternGen2").GetItemIndex()) + GetParamEnum("CompliancePatternGen1").GetItems().Count;
                    }
                    (param as Framework.Param.ParamEnum).SetText(indexDone.ToString());
                    return true;
                }
                else if (paramName == "LoopbackTestPattern")
                {
                    return (newText == "0" ? true : false);
                }
                else if (paramName == "CompliancePatternGen1")
                {
                    // A Gen1 compliance change is applied only while the generation is Gen1, so
                    // changing the inactive generation's pattern leaves the file untouched.
                    if (GetParamEnum("Usb31Generation").ToString() == "0")
                    {
                        (param as Framework.Param.ParamEnum).SetText(newText);
                        return true;
                    }
                }
                else if (paramName == "CompliancePatternGen2")
                {
                    if (GetParamEnum("Usb31Generation").ToString() == "1")
                    {
                        // Gen2 choices add the Gen1 item count: index 0 plus 8 gives file index 8,
                        // the CP9 entry.
                        int indexDone = int.Parse(newText) + GetParamEnum("CompliancePatternGen1").GetItems().Count;
                        (param as Framework.Param.ParamEnum).SetText(indexDone.ToString());
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region PatternFie_Data2
        /// <summary>
        /// Same send rule as lane 0, applied to the lane-1 file list.
        /// </summary>
        private bool PatternFie_Data2Condition(Framework.Param.ParamBase param, Framework.ModuleElements.ModuleElement moduleElement)
        {
            return GetParamEnum("LoopbackTestPattern").ToString() == "0" && (param as Framework.Param.ParamEnum).GetScpiArg() != "";
        }

        /// <summary>
        /// Same index mapping as PatternFie_Data1Parameter_DependentParamChanged, applied to the
        /// lane-1 file.
        /// </summary>
        private bool PatternFie_Data2Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramName, string newText)
        {
            if (modelName == GetModelName())
            {
                if (paramName == "Usb31Generation")
                {
                    int indexDone;
                    if (newText == "0")
                    {
                        indexDone = int.Parse(GetParamEnum("CompliancePatternGen1").GetItemIndex());
                    }
                    else
                    {
                        indexDone = int.Parse(GetParamEnum("CompliancePatternGen2").GetItemIndex()) + GetParamEnum("CompliancePatternGen1").GetItems().Count;
                    }
                    (param as Framework.Param.ParamEnum).SetText(indexDone.ToString());
                    return true;
                }
                else if (paramName == "LoopbackTestPattern")
                {
                    return (newText == "0" ? true : false);
                }
                else if (paramName == "CompliancePatternGen1")
                {
                    if (GetParamEnum("Usb31Generation").ToString() == "0")
                    {
                        (param as Framework.Param.ParamEnum).SetText(newText);
                        return true;
                    }
                }
                else if (paramName == "CompliancePatternGen2")
                {
                    if (GetParamEnum("Usb31Generation").ToString() == "1")
                    {
                        int indexDone = int.Parse(newText) + GetParamEnum("CompliancePatternGen1").GetItems().Count;
                        (param as Framework.Param.ParamEnum).SetText(indexDone.ToString());
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region PatternFie_Area2_Data1
        /// <summary>
        /// On a PatternFie_Data1 change to CP0 (index 0 or 1), the RD- file is loaded directly
        /// first, which blocks until loading completes, and then index 1 is recorded. Any other
        /// pattern sets the empty index 0.
        /// </summary>
        private bool PatternFie_Area2_Data1Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string parameterName, string newValue)
        {
            if (modelName == "USBLinkTraining_Config" && parameterName == "PatternFie_Data1")
            {
                if (newValue == "0" || newValue == "1")
                {
                    LoadArea2Pattern_Data1();
                    param.SetText("1");
                }
                else
                {
                    param.SetText("0");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region PatternFie_Area2_Data2
        /// <summary>
        /// Lane-1 counterpart: CP0 on PatternFie_Data2 loads the lane-1 RD- file and then selects
        /// index 1; anything else selects 0.
        /// </summary>
        private bool PatternFie_Area2_Data2Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string parameterName, string newValue)
        {
            if (modelName == "USBLinkTraining_Config" && parameterName == "PatternFie_Data2")
            {
                if (newValue == "0" || newValue == "1")
                {
                    LoadArea2Pattern_Data2();
                    param.SetText("1");
                }
                else
                {
                    param.SetText("0");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region s_psyc_ptn2_disable_Data1
        /// <summary>
        /// CP0 on lane 0 (index 0 or 1) gives "0"; every other pattern index gives "1".
        /// </summary>
        private static bool s_psyc_ptn2_disable_Data1Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string parameterName, string newValue)
        {
            if (modelName == "USBLinkTraining_Config" && parameterName == "PatternFie_Data1")
            {
                param.SetText((newValue == "0" || newValue == "1") ? "0" : "1");    // 0:On, 1:Off
                return true;
            }
            return false;
        }

        #endregion

        #region s_psyc_ptn2_disable_Data2
        /// <summary>
        /// Lane-1 version of the same rule, driven by PatternFie_Data2.
        /// </summary>
        private static bool s_psyc_ptn2_disable_Data2Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string parameterName, string newValue)
        {
            if (modelName == "USBLinkTraining_Config" && parameterName == "PatternFie_Data2")
            {
                param.SetText((newValue == "0" || newValue == "1") ? "0" : "1");    // 0:On, 1:Off
                return true;
            }
            return false;
        }

        #endregion

        #region DeskewOffModeCh2
        /// <summary>
        /// Deskew is disabled ("1") for Gen1x1 and Gen2x1. Every other specification text, not only
        /// 2 and 3, selects "0".
        /// </summary>
        private static bool DeskewOffModeCh2Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramKey, string newText)
        {
            if (modelName == "USBLinkTraining_Config" && paramKey == "Usb31Specification")
            {
                if (newText == "0" || newText == "1")
                {
                    // Gen1x1, Gen2x1
                    param.SetText("1");
                }
                else
                {
                    // Gen1x2, Gen2x2
                    param.SetText("0");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region CdrCommandNumUsb
        /// <summary>
        /// x1 specifications set 112 and every other text sets 168, so unknown values fall into the
        /// x2 branch.
        /// </summary>
        private static bool CdrCommandNumUsbParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramKey, string newText)
        {
            if (modelName == "USBLinkTraining_Config" && paramKey == "Usb31Specification")
            {
                if (newText == "0" || newText == "1")
                {
                    // Gen1x1, Gen2x1
                    param.SetText("112");
                }
                else
                {
                    // Gen1x2, Gen2x2
                    param.SetText("168");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region CdrCommandNumLfps
        /// <summary>
        /// x1 specifications set 224 and every other text sets 322.
        /// </summary>
        private static bool CdrCommandNumLfpsParameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string paramKey, string newText)
        {
            if (modelName == "USBLinkTraining_Config" && paramKey == "Usb31Specification")
            {
                if (newText == "0" || newText == "1")
                {
                    // Gen1x1, Gen2x1
                    param.SetText("224");
                }
                else
                {
                    // Gen1x2, Gen2x2
                    param.SetText("322");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region s_invsh_threshold_Data2
        /// <summary>
        /// Only "2" and "3" select "1". Any other text, unknown values included, selects "0", the
        /// x1 setting.
        /// </summary>
        private static bool s_invsh_threshold_Data2Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string parameterName, string newValue)
        {
            if (modelName == "USBLinkTraining_Config" && parameterName == "Usb31Specification")
            {
                if (newValue == "2" || newValue == "3")
                {
                    // Gen1x2, Gen2x2
                    param.SetText("1");
                }
                else
                {
                    // Gen1x1, Gen2x1
                    param.SetText("0");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region s_sos_soft_decision_Data2
        /// <summary>
        /// Same split as the threshold handler: soft decision ON for x2 and OFF otherwise.
        /// </summary>
        private static bool s_sos_soft_decision_Data2Parameter_DependentParamChanged(Framework.Param.ParamBase param, string modelName, string parameterName, string newValue)
        {
            if (modelName == "USBLinkTraining_Config" && parameterName == "Usb31Specification")
            {
                if (newValue == "2" || newValue == "3")
                {
                    // Gen1x2, Gen2x2
                    param.SetText("1");
                }
                else
                {
                    // Gen1x1, Gen2x1
                    param.SetText("0");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Lane1ParameterDelegateMaker
        /// <summary>
        /// Builds a DependentParamChanged delegate that maps each Usb31Specification index to a
        /// fixed text, or to null to skip, and can fall back to another handler. Make binds a new
        /// instance's method, so each parameter gets its own settings.
        /// </summary>
        private class Lane1ParameterDelegateMaker
        {
            private string m_Gen1x1Setting;
            private string m_Gen2x1Setting;
            private string m_Gen1x2Setting;
            private string m_Gen2x2Setting;
            /// <summary>
            /// Optional handler tried whenever the fixed mapping did not set anything, including
            /// for changes of parameters other than Usb31Specification.
            /// </summary>
            private Framework.Param.ParamBase.DependentParamChanged m_AdditionalDependency;

            private Lane1ParameterDelegateMaker(string gen1x1Setting, string gen2x1Setting, string gen1x2Setting, string gen2x2Setting, Framework.Param.ParamBase.DependentParamChanged additionalDependency = null)
            {
                m_Gen1x1Setting = gen1x1Setting;
                m_Gen2x1Setting = gen2x1Setting;
                m_Gen1x2Setting = gen1x2Setting;
                m_Gen2x2Setting = gen2x2Setting;
                m_AdditionalDependency = additionalDependency;
            }

            /// <summary>
            /// For a specification change, picks the setting for "0"–"3", and any other text uses
            /// the Gen1x1 setting. A non-null setting is applied and wins. With null, or for any
            /// other parameter, the result comes from the additional handler, or false without one.
            /// For LoopbackTestPattern_Lane1, "1" sets "0" while "2" goes to the additional
            /// handler.
            /// </summary>
            private bool OnDependentParamChanged(Framework.Param.ParamBase param, string modelName, string parameterName, string newValue)
            {
                if (modelName == "USBLinkTraining_Config" && parameterName == "Usb31Specification")
                {
                    string setting = newValue == "0" ? m_Gen1x1Setting
                        : newValue == "1" ? m_Gen2x1Setting
                        : newValue == "2" ? m_Gen1x2Setting
                        : newValue == "3" ? m_Gen2x2Setting
                        : m_Gen1x1Setting;
                    if (setting != null)
                    {
                        param.SetText(setting);
                        return true;
                    }
                }
                // The && short-circuit means a missing additional handler yields false without a
                // call.
                return m_AdditionalDependency != null && m_AdditionalDependency(param, modelName, parameterName, newValue);
            }

            /// <summary>
            /// Returns the bound OnDependentParamChanged of a new maker. The private constructor
            /// leaves this as the only way to create one.
            /// </summary>
            public static Framework.Param.ParamBase.DependentParamChanged Make(string gen1x1Setting, string gen2x1Setting, string gen1x2Setting, string gen2x2Setting, Framework.Param.ParamBase.DependentParamChanged additionalDependency = null)
            {
                Lane1ParameterDelegateMaker maker = new Lane1ParameterDelegateMaker(gen1x1Setting, gen2x1Setting, gen1x2Setting, gen2x2Setting, additionalDependency);
                return maker.OnDependentParamChanged;
            }
        }
        #endregion
    } // ModelTrainUsbConfig  end    
}

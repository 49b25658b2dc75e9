/*
 * Builds the equipment-setup parameters for USB training and reports the extra equipment in use.
 * The constructor creates each parameter, gives it a SCPI set command aimed at a module type and a
 * direct-access key, and adds it. Noise-generator switches are sent only while UsbConnectionType
 * reads "1". White noise also needs option 1 on the noise module. Two static callbacks tie
 * UsbConnectionType to other models: its changes rewrite NoiseModuleUseable, and Measure's
 * SQAConnectState decides whether it can be edited. SetupUseableModule resets the Useable flags
 * and installs the search and connect transactions, and GetAdditionalEquipmentsConf joins the
 * settings into one comma-separated line.
 */
using System;
using System.Linq;
using Framework;
using Framework.Param;
using Framework.SqaAccess;
using static Framework.ModelBase;
using System.Diagnostics;
using Framework.ModuleElements;
using ElleVan.Model.Transaction;

namespace TrainUSB.Model
{
    /// <summary>
    /// Every parameter is created and added inside the constructor. The base gets false and
    /// SyncType.NONE, where ModelTrainUsb passes true.
    /// </summary>
    class ModelTrainUsbEquipmentSetup : ModelTrainUsbBase
    {

        //===================================
        //パラメータのコールバック
        //===================================
        private static ParamBase.SelfDependentParamChanged __modeltransmit_callback_parameter_changed__ = (param, newtext) =>
        {
            // Runs when UsbConnectionType's own text changes and maps it onto NoiseModuleUseable
            // in ElleVan_EquipmentSetup: "0" gives "0", "1" gives "2", and any other text gives
            // "1".
            Models.GetParamEnum("ElleVan_EquipmentSetup", "NoiseModuleUseable").SetText((newtext == "0") ? "0" : (newtext == "1") ? "2" : "1");
        };

        /// <summary>
        /// Dependency hook for UsbConnectionType. It compares the second and third arguments with a
        /// model key and a param key, and never reads the last argument.
        /// </summary>
        private static ParamBase.DependentParamChanged __modeltransmit_callback_dependent_param_changed__ = (pb, m, k, t) =>
        {
            // Only the Measure/SQAConnectState pair is handled, returning true; every other change
            // returns false and leaves the param untouched.
            if(m == "Measure" && k == "SQAConnectState")
            {
                // Enables the param only while SQAConnectState's string form is "0", and disables
                // it for any other value.
                pb.SetEnable((Models.GetParam("Measure", "SQAConnectState").ToString() == "0"));
                return true;
            }
            return false;
        };


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key"></param>
        public ModelTrainUsbEquipmentSetup(string key)
            : base(false, SyncType.NONE, key)
        {
            ParamEnum usbConnectionType;
            ParamEnum noiseGeneratorExternalInputSetup;
            ParamEnum noiseGeneratorExternalInput;
            DirectModuleAccess_Int noiseEx2;
            ParamEnum noiseGeneratorCommonModeNoise;
            DirectModuleAccess_Int noiseEx3;
            ParamEnum noiseGeneratorDifferentialModeNoise;
            DirectModuleAccess_Int noiseEx4;
            ParamEnum noiseGeneratorWhiteNoise;
            DirectModuleAccess_Int noiseEx5;
            DirectModuleAccess_XItem deskewEx2;
            DirectModuleAccess_XItem deskewEx3;
            DirectModuleAccess_XItem deskewEx4;
            DirectModuleAccess_XItem deskewEx5;
            ParamEnum cdrperiodicalAdjustmentScp;
            DirectModuleAccess_XItem cdrperiodicaladjustmentex1;
            DirectModuleAccess_XItem cdrperiodicaladjustmentex2;
            ParamEnum normalSpeedAdjustment;
            DirectModuleAccess_XItem normalspeedadjustmentex1;
            DirectModuleAccess_XItem normalspeedadjustmentex2;
            ParamULong cdrCommandNumUsb;
            DirectModuleAccess_XItem cdrCommandNumUsbEx;
            ParamULong cdrCommandNumLfps;
            DirectModuleAccess_XItem cdrCommandNumLfpsEx;
            ParamEnum edSkpOsFilter_Lane0;
            DirectModuleAccess_Int edCmn_PATTERN_SKP_FILTERING;

            // Gate for the noise-generator SCPI set commands: they are sent only while this
            // model's UsbConnectionType reads "1".
            ParamBase.ScpiCommandConditionChecker __modeltransmit_callback_scpi_command_condition__ = (pb, moduleElement) =>
            {
                return GetParamEnum("UsbConnectionType").ToString() == "1";
            };

            ParamBase.ScpiCommandConditionChecker __modeltransmit_callback_scpi_command_condition2__ = (pb, moduleElement) =>
            {
                // Adds a second test to the first gate: the noise module's OptionNumbers must
                // contain 1, so a module without option 1 gets no white-noise command.
                return GetParamEnum("UsbConnectionType").ToString() == "1" && moduleElement.OptionNumbers.Contains<ushort>((ushort)1);
            };

            //===================================
            //Model
            //===================================

            //コネクト設定
            usbConnectionType = new ParamEnum("UsbConnectionType");
            // The string form of this param is compared with "1" by the gates above and by
            // GetAdditionalEquipmentsConf, which also shows the selected item's text.
            usbConnectionType.AddItem("Pick Off Tee", "PICK");
            usbConnectionType.AddItem("Noise Module", "NOIS");
            // The self-dependent callback pushes each change into NoiseModuleUseable, and the
            // dependent one ties editability to Measure.SQAConnectState.
            usbConnectionType.SetSelfDependentParamChanged(__modeltransmit_callback_parameter_changed__);
            usbConnectionType.SetDependentParamChanged(__modeltransmit_callback_dependent_param_changed__);
            usbConnectionType.SetIgnoreInitialize(true);
            usbConnectionType.SetIgnoreDecode(true);
            Add(usbConnectionType);

            // Created with 1 where the other switches pass 0, and with explicit "0"/"1" item
            // values. It drives the same ":SOUR:EXT:ENAB" command and the same "External Input
            // Data1 Switch" key as NoiseGeneratorExternalInput below.
            noiseGeneratorExternalInputSetup = new ParamEnum("NoiseGeneratorExternalInputSetup", 1);
            noiseGeneratorExternalInputSetup.AddItem("OFF", "0");
            noiseGeneratorExternalInputSetup.AddItem("ON", "1");
            noiseGeneratorExternalInputSetup.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.NOISE, ":SOUR:EXT:ENAB");
            noiseGeneratorExternalInputSetup.SetScpiSetCommandCondition(__modeltransmit_callback_scpi_command_condition__);
            noiseGeneratorExternalInputSetup.SetIgnoreInitialize(true);
            noiseGeneratorExternalInputSetup.SetIgnoreDecode(true);
            var noiseExternalInputSwitch = new DirectModuleAccess_Int("External Input Data1 Switch");
            noiseGeneratorExternalInputSetup.SetDirectModuleAccess(ParamBase.ModType.NOISE, noiseExternalInputSwitch);
            Add(noiseGeneratorExternalInputSetup);

            noiseGeneratorExternalInput = new ParamEnum("NoiseGeneratorExternalInput", 0);
            noiseGeneratorExternalInput.AddItem("OFF");
            noiseGeneratorExternalInput.AddItem("ON");
            // Each noise switch sends its set command to the NOISE module, and only while the
            // first gate holds.
            noiseGeneratorExternalInput.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.NOISE, ":SOUR:EXT:ENAB");
            noiseGeneratorExternalInput.SetScpiSetCommandCondition(__modeltransmit_callback_scpi_command_condition__);
            noiseGeneratorExternalInput.SetIgnoreInitialize(true);
            noiseGeneratorExternalInput.SetIgnoreDecode(true);
            noiseEx2 = new DirectModuleAccess_Int("External Input Data1 Switch");
            noiseGeneratorExternalInput.SetDirectModuleAccess(ParamBase.ModType.NOISE, noiseEx2);
            Add(noiseGeneratorExternalInput);

            noiseGeneratorCommonModeNoise = new ParamEnum("NoiseGeneratorCommonModeNoise", 0);
            noiseGeneratorCommonModeNoise.AddItem("OFF");
            noiseGeneratorCommonModeNoise.AddItem("ON");
            noiseGeneratorCommonModeNoise.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.NOISE, ":SOUR:CMN:ENAB");
            noiseGeneratorCommonModeNoise.SetScpiSetCommandCondition(__modeltransmit_callback_scpi_command_condition__);
            noiseGeneratorCommonModeNoise.SetIgnoreInitialize(true);
            noiseGeneratorCommonModeNoise.SetIgnoreDecode(true);
            noiseEx3 = new DirectModuleAccess_Int("Common Mode Noise Data1 Switch");
            noiseGeneratorCommonModeNoise.SetDirectModuleAccess(ParamBase.ModType.NOISE, noiseEx3);
            Add(noiseGeneratorCommonModeNoise);

            noiseGeneratorDifferentialModeNoise = new ParamEnum("NoiseGeneratorDifferentialModeNoise", 0);
            noiseGeneratorDifferentialModeNoise.AddItem("OFF");
            noiseGeneratorDifferentialModeNoise.AddItem("ON");
            noiseGeneratorDifferentialModeNoise.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.NOISE, ":SOUR:DMN:ENAB");
            noiseGeneratorDifferentialModeNoise.SetScpiSetCommandCondition(__modeltransmit_callback_scpi_command_condition__);
            noiseGeneratorDifferentialModeNoise.SetIgnoreInitialize(true);
            noiseGeneratorDifferentialModeNoise.SetIgnoreDecode(true);
            noiseEx4 = new DirectModuleAccess_Int("Differential Mode Noise Data1 Switch");
            noiseGeneratorDifferentialModeNoise.SetDirectModuleAccess(ParamBase.ModType.NOISE, noiseEx4);
            Add(noiseGeneratorDifferentialModeNoise);

            noiseGeneratorWhiteNoise = new ParamEnum("NoiseGeneratorWhiteNoise", 0);
            noiseGeneratorWhiteNoise.AddItem("OFF");
            noiseGeneratorWhiteNoise.AddItem("ON");
            noiseGeneratorWhiteNoise.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.NOISE, ":SOUR:WHN:ENAB");
            // White noise uses the stricter gate for both set and query, so a query is also
            // skipped when the noise module lacks option 1.
            noiseGeneratorWhiteNoise.SetScpiSetCommandCondition(__modeltransmit_callback_scpi_command_condition2__);
            noiseGeneratorWhiteNoise.SetScpiQueryCommandCondition(__modeltransmit_callback_scpi_command_condition2__);
            noiseGeneratorWhiteNoise.SetIgnoreInitialize(true);
            noiseGeneratorWhiteNoise.SetIgnoreDecode(true);
            noiseEx5 = new DirectModuleAccess_Int("White Noise Data1 Switch");
            noiseGeneratorWhiteNoise.SetDirectModuleAccess(ParamBase.ModType.NOISE, noiseEx5);
            Add(noiseGeneratorWhiteNoise);

            //Debug
            var deskewRepeatRepMode = TrainUSBParameter.DeskewSettings.DeskewRepeatRepMode;
            // Each debug deskew param takes its name, SCPI command and module key from
            // TrainUSBParameter.DeskewSettings, so it stays in step with its entry there. All five
            // target the ED module.
            var edCmn_CPU_DBG_GTH_RESET_REP_MODE = new ParamULong(deskewRepeatRepMode.Name, 0x0, 0x1);
            edCmn_CPU_DBG_GTH_RESET_REP_MODE.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, deskewRepeatRepMode.RemoteComannd);
            Add(edCmn_CPU_DBG_GTH_RESET_REP_MODE);
            // Wraps the entry's CorbaKey with the base's ToUIntAppParam and ToStringFirmParam
            // converters and sets StripDataIF. Every deskew accessor here is built the same way.
            var deskewRepeatRepModeEx = new DirectModuleAccess_XItem(deskewRepeatRepMode.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            deskewRepeatRepModeEx.StripDataIF = true;
            edCmn_CPU_DBG_GTH_RESET_REP_MODE.SetDirectModuleAccess(ParamBase.ModType.ED, deskewRepeatRepModeEx);

            var deskewWaitDbgGthResetWait = TrainUSBParameter.DeskewSettings.DeskewWaitDbgGthResetWait;
            // Built with 0x0 and 0x1ffff (131071). The power-off wait passes the same pair.
            var edCmn_CPU_DBG_GTH_RESET_WAIT = new ParamULong(deskewWaitDbgGthResetWait.Name, 0x0, 0x1ffff);
            edCmn_CPU_DBG_GTH_RESET_WAIT.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, deskewWaitDbgGthResetWait.RemoteComannd);
            Add(edCmn_CPU_DBG_GTH_RESET_WAIT);
            deskewEx2 = new DirectModuleAccess_XItem(deskewWaitDbgGthResetWait.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            deskewEx2.StripDataIF = true;
            edCmn_CPU_DBG_GTH_RESET_WAIT.SetDirectModuleAccess(ParamBase.ModType.ED, deskewEx2);

            var deskewWaitDbgHicClkInTime = TrainUSBParameter.DeskewSettings.DeskewWaitDbgHicClkInTime;
            var edCmn_CPU_DBG_HIC_CLK_IN_TIME = new ParamULong(deskewWaitDbgHicClkInTime.Name, 0x0, 0xf);
            edCmn_CPU_DBG_HIC_CLK_IN_TIME.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, deskewWaitDbgHicClkInTime.RemoteComannd);
            Add(edCmn_CPU_DBG_HIC_CLK_IN_TIME);
            deskewEx3 = new DirectModuleAccess_XItem(deskewWaitDbgHicClkInTime.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            deskewEx3.StripDataIF = true;
            edCmn_CPU_DBG_HIC_CLK_IN_TIME.SetDirectModuleAccess(ParamBase.ModType.ED, deskewEx3);

            var deskewWaitDbgDskwStartWait = TrainUSBParameter.DeskewSettings.DeskewWaitDbgDskwStartWait;
            // Only this deskew param passes 0x100 (256) as its first number; the other four pass
            // 0x0.
            var edCmn_CPU_DBG_DSKW_START_WAIT = new ParamULong(deskewWaitDbgDskwStartWait.Name, 0x100, 0x1ffff);
            edCmn_CPU_DBG_DSKW_START_WAIT.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, deskewWaitDbgDskwStartWait.RemoteComannd);
            Add(edCmn_CPU_DBG_DSKW_START_WAIT);
            deskewEx4 = new DirectModuleAccess_XItem(deskewWaitDbgDskwStartWait.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            deskewEx4.StripDataIF = true;
            edCmn_CPU_DBG_DSKW_START_WAIT.SetDirectModuleAccess(ParamBase.ModType.ED, deskewEx4);

            var deskewWaitDbgDskwPowOffWait = TrainUSBParameter.DeskewSettings.DeskewWaitDbgDskwPowOffWait;
            var edCmn_CPU_DBG_DSKW_POW_OFF_WAIT = new ParamULong(deskewWaitDbgDskwPowOffWait.Name, 0x0, 0x1ffff);
            edCmn_CPU_DBG_DSKW_POW_OFF_WAIT.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, deskewWaitDbgDskwPowOffWait.RemoteComannd);
            Add(edCmn_CPU_DBG_DSKW_POW_OFF_WAIT);
            deskewEx5 = new DirectModuleAccess_XItem(deskewWaitDbgDskwPowOffWait.CorbaKey, ToUIntAppParam, ToStringFirmParam);
            deskewEx5.StripDataIF = true;
            edCmn_CPU_DBG_DSKW_POW_OFF_WAIT.SetDirectModuleAccess(ParamBase.ModType.ED, deskewEx5);

            //CDR
            cdrperiodicalAdjustmentScp = new ParamEnum("G_PCI_PPG_VREG_PCI_CTLE_PCIE_ON");
            cdrperiodicalAdjustmentScp.AddItem("OFF", "0");
            cdrperiodicalAdjustmentScp.AddItem("ON", "1");
            // The SCPI side is a raw XCMD with a fixed hex address. The direct-access side below
            // registers separate numeric keys for ED1 and ED2.
            cdrperiodicalAdjustmentScp.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, "XCMD:0x00000D89");
            Add(cdrperiodicalAdjustmentScp);
            // The ushort casts select the numeric-key constructor instead of the
            // CorbaKey-plus-converter form used by the deskew accessors.
            cdrperiodicaladjustmentex1 = new DirectModuleAccess_XItem((ushort)7561);
            cdrperiodicaladjustmentex2 = new DirectModuleAccess_XItem((ushort)11657);
            // One param gets two accessors: ED1 and ED2 are registered separately, each with its
            // own key.
            cdrperiodicalAdjustmentScp.SetDirectModuleAccess(ParamBase.ModType.ED1, cdrperiodicaladjustmentex1);
            cdrperiodicalAdjustmentScp.SetDirectModuleAccess(ParamBase.ModType.ED2, cdrperiodicaladjustmentex2);

            // Same pattern as the CDR periodical adjustment: an XCMD set command plus separate ED1
            // and ED2 keys.
            normalSpeedAdjustment = new ParamEnum("PCI_SIPPGED_FPGA_ADDR_PCI_USB_LOG_TRG_DEBUG2");
            normalSpeedAdjustment.AddItem("OFF", "0");
            normalSpeedAdjustment.AddItem("ON", "1");
            normalSpeedAdjustment.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, "XCMD:0x00000EDC");
            Add(normalSpeedAdjustment);
            normalspeedadjustmentex1 = new DirectModuleAccess_XItem((ushort)7900);
            normalspeedadjustmentex2 = new DirectModuleAccess_XItem((ushort)11996);
            normalSpeedAdjustment.SetDirectModuleAccess(ParamBase.ModType.ED1, normalspeedadjustmentex1);
            normalSpeedAdjustment.SetDirectModuleAccess(ParamBase.ModType.ED2, normalspeedadjustmentex2);

            // Built with 112 and 0x1ff (511). The LFPS counterpart below passes 224 with the same
            // 0x1ff, and its key is the next number, 3553.
            cdrCommandNumUsb = new ParamULong("CdrCommandNumUsb", 112, 0x1ff);
            cdrCommandNumUsb.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, ":CdrCommandNumUsb");
            cdrCommandNumUsbEx = new DirectModuleAccess_XItem((ushort)3552);
            // Unlike the two enum params above, this accessor is registered once, for ED, not per
            // ED1/ED2.
            cdrCommandNumUsb.SetDirectModuleAccess(ParamBase.ModType.ED, cdrCommandNumUsbEx);
            Add(cdrCommandNumUsb);

            cdrCommandNumLfps = new ParamULong("CdrCommandNumLfps", 224, 0x1ff);
            cdrCommandNumLfps.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, ":CdrCommandNumLfps");
            cdrCommandNumLfpsEx = new DirectModuleAccess_XItem((ushort)3553);
            cdrCommandNumLfps.SetDirectModuleAccess(ParamBase.ModType.ED, cdrCommandNumLfpsEx);
            Add(cdrCommandNumLfps);

            //Sequence編集
            edSkpOsFilter_Lane0 = new ParamEnum("EdSkpOsFilter_Lane0");
            edSkpOsFilter_Lane0.AddItem("OFF", "0");
            edSkpOsFilter_Lane0.AddItem("ON", "1");
            edSkpOsFilter_Lane0.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.USESHORT, ParamBase.ModType.ED, ":SENS:PATT:SEQ:SKP:FILT");
            // The condition receives the target module element, so the command is skipped for any
            // module on which CheckSIModule is false. ConnectTransaction_TrainUSB sends this param
            // right after connecting.
            edSkpOsFilter_Lane0.SetScpiSetCommandCondition((pb, moduleElement) => { return moduleElement.CheckSIModule(); });
            // The exception filter returns true for any non-null exception and false for null.
            edSkpOsFilter_Lane0.SetScpiCommandExceptionFilter((pb, e) => { return e != null; });
            edCmn_PATTERN_SKP_FILTERING = new DirectModuleAccess_Int("PATTERN_SKP_FILTERING");
            // Direct access is registered for ED1 only, while the SCPI set command targets ED.
            edSkpOsFilter_Lane0.SetDirectModuleAccess(ParamBase.ModType.ED1, edCmn_PATTERN_SKP_FILTERING);
            Add(edSkpOsFilter_Lane0);

            //===================================
            //Model 終わり
            //===================================
        }

        ///<summary>
        /// 使用可能モジュールを使用可能ペインに反映する。
        /// </summary>
        public void SetupUseableModule()
        {
            Models.GetParam("ElleVan_EquipmentSetup", "JitterModuleUseable").SetText("1"); //グルーピング更新用 1:移動しない
            Models.GetParam("ElleVan_EquipmentSetup", "PPGModuleUseable").SetText("2"); //グルーピング更新用 2:移動しない
            Models.GetParam("ElleVan_EquipmentSetup", "EDModuleUseable").SetText("2"); //グルーピング更新用 2:移動しない
            // Resets NoiseModuleUseable to "0". Afterwards the UsbConnectionType callback
            // overwrites it on each change of connection type.
            Models.GetParam("ElleVan_EquipmentSetup", "NoiseModuleUseable").SetText("0");

            //SearchTransaction Setting
            SearchTransactionInterface search = (SearchTransactionInterface)new TrainUSB.Model.Transaction.SearchTransaction_TrainUSB();
            //ConnectTransaction Setting
            ConnectTransactionInterface connect = (ConnectTransactionInterface)new TrainUSB.Model.Transaction.ConnectTransaction_TrainUSB();
            // Installs this application's search and connect transactions on the ElleVan equipment
            // setup. Each call creates fresh instances, so the connect transaction's stored PPG
            // combination setting starts again at "0".
            ElleVan.Model.Model_ElleVan_EquipmentSetup.SetSearchConnectTransaction(search, connect);
        }

        /// <summary>
        /// Builds one comma-separated line in three parts. First comes the connection-type item
        /// text. Then come the noise module details, when the type reads "1". Last comes the
        /// checked license's description, when licensed and non-null. With type "0" and no license,
        /// the result is just the item text.
        /// </summary>
        public override string GetAdditionalEquipmentsConf()
        {
            string ret = "";

            ParamEnum param = GetParamEnum("UsbConnectionType");
            ret = param.GetItemText();

            if (param.ToString() == "1")
            {
                // The comma is appended before the module lookup, so with no NOISE module the
                // result ends in a bare trailing comma.
                ret = ret + ",";
                ModuleElement moduleElement = Models.ModuleManager.GetModuleElement(ParamBase.ModType.NOISE);
                if (moduleElement != null)
                {
                    ret = ret + moduleElement.ModuleName;
                    if (moduleElement.OptionNumbers != null)
                    {
                        // Options follow a dash, joined by commas: a module named N with options 1
                        // and 2 gives "N-1,2". With null options only the name is added.
                        ret = ret + "-" + string.Join<ushort>(",", moduleElement.OptionNumbers);
                    }
                }
            }

            if (Models.IsLicensed("L_USB_TR_GEN32_X2"))
            {
                string licenseDescription = Models.GetLicenseDescription("L_USB_TR_GEN32_X2");
                // A licensed feature with a null description adds nothing, not even the separating
                // comma.
                if (licenseDescription != null)
                {
                    ret = ret + ",";
                    ret = ret + licenseDescription;
                }
            }

            return ret;
        }
    }
}

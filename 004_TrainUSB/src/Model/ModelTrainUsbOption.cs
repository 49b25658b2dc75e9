/*
 * Defines the option parameters of a USB link-training model and how each one reaches the
 * instrument and reacts to its peers. The constructor registers each parameter with its items or
 * numeric limits. Where given, it also sets the SCPI set command and module type, a direct
 * register access with value converters, and a handler that receives the model name, parameter key
 * and new text of another parameter that changed. Lane-1 copies of the SKP and preset parameters
 * follow their lane-0 twins while Independent is "0" and become editable otherwise, through two
 * nested delegate-maker classes. ResetSettings, SyncWithUnit and SyncWithAdjustedUnit then restore
 * defaults, re-run a dependency chain after a read-back, and resend a few commands.
 */
using System.Collections.Generic;
using Framework.Param;
using Framework.SqaAccess;
using Framework;
using System.Windows.Forms;

namespace TrainUSB.Model
{
    /// <summary>
    /// Holds the option parameters as an ordered collection inherited from ModelTrainUsbBase;
    /// ResetSettings walks them by index in the order the constructor adds them.
    /// </summary>
    class ModelTrainUsbOption : ModelTrainUsbBase
    {
        /// <summary>
        /// The key is also handed to every lane-1 delegate maker as the lane-0 model name, so each
        /// lane-1 copy listens for its twin in the model with this key.
        /// </summary>
        public ModelTrainUsbOption(string key) : base(true, ModelBase.SyncType.USB_FX3, key)
        {
            // Independent switches lane 1 between following lane 0 and being set on its own; the
            // lane-1 handlers below treat text "0" as follow and any other text as independent.
            this.Add(new ParamEnum("Independent", 0).AddItem("Off", "0").AddItem("On", "1").SetDependentParamChanged(
                delegate(ParamBase param, string modelName, string paramName, string newValue)
                {
                    // Only the config model's Usb31Specification drives this parameter; every
                    // other change falls through to return false.
                    if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                    {
                        // Specification values 0 and 1 force Independent to "0" (Off) and lock it;
                        // values 2 and 3 unlock it but keep whatever setting it already has.
                        if (newValue == "0" || newValue == "1")
                        {
                            param.SetText("0");
                            param.SetEnable( false );
                        }
                        else if (newValue == "2" || newValue == "3")
                        {
                            param.SetEnable(true);
                        }
                        // Any other specification value leaves text and enable state untouched but
                        // is still reported as handled.
                        return true;
                    }
                    return false;

                }));

            // Lane-0 SKP insertion, where item "Enable" is text "0"; the Gen1 and Gen2 SKP
            // parameters below are editable only while this text is "0". Its register write goes
            // to channel 0 only.
            this.Add(new ParamEnum("SkpInsert", 0).AddItem("Enable", "0").AddItem("Disable", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:OFF").
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LNK_SKP_OFF")));

            // Lane-1 twin written to channel 1's register of the same name; its handler copies
            // SkpInsert while Independent is "0" and unlocks it otherwise. The lane-1 PPG SKP
            // handlers in turn watch this parameter.
            this.Add(new ParamEnum("SkpInsert_Lane1", 0).AddItem("Enable", "0").AddItem("Disable", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:OFF").
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LNK_SKP_OFF")).
                SetDependentParamChanged(Lane1ParameterDelegateMaker.Make(key, "SkpInsert")));

            // SKP filtering is sent to the USBFX3 module type, while the insertion parameters
            // above go to USB3V2; lane 0 writes the register on USBFX3 channel 0.
            this.Add(new ParamEnum("SkpFilter", 1).AddItem("Disable", "0").AddItem("Enable", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USBFX3, ":LTR:LINK:SKP:REM").
                SetDirectModuleAccess(ParamBase.ModType.USBFX3_CH0, new DirectModuleAccess_Int("PCI_LNK_INDATA_SEL")));

            // Lane-1 filter follows SkpFilter while Independent is "0". An extra delegate claims
            // Usb31Specification changes as handled, and the SCPI set is further gated by
            // isX2ModeCondition for the selected module element.
            this.Add(new ParamEnum("SkpFilter_Lane1", 1).AddItem("Disable", "0").AddItem("Enable", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USBFX3, ":LTR:LINK:SKP:REM").
                SetDirectModuleAccess(ParamBase.ModType.USBFX3_CH1, new DirectModuleAccess_Int("PCI_LNK_INDATA_SEL")).
                SetDependentParamChanged(Lane1ParameterDelegateMaker.Make(key, "SkpFilter", delegate(ParamBase param, string modelName, string parameterName, string newValue)
                {
                    // Reached only when the lane-1 maker did not handle the event; it reports true
                    // for specification 2 or 3 and leaves the parameter untouched.
                    if( modelName == "USBLinkTraining_Config" && parameterName == "Usb31Specification" )
                    {
                        if (newValue == "2" || newValue == "3")
                        {
                            return true;
                        }
                    }
                    return false;
                })).
                SetScpiSetCommandCondition(delegate(ParamBase pb, Framework.ModuleElements.ModuleElement selectModuleElement)
                {
                    return isX2ModeCondition(pb, selectModuleElement);
                }));

            // Gen1 SKP interval is kept in the model at twice what the instrument takes. The SCPI
            // argument and register write halve it with integer division and a register read
            // doubles it, so 354 goes out as 177 and 177 reads back as 354; an odd 355 also goes
            // out as 177 and returns as 354.
            this.Add(new ParamULong("Gen1_SkpInterval", 354, 708, 76, 2).
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:INTV:GEN1_2").
                SetScpiSetCommandArgFormat((x) => (((int)x) / 2).ToString()).
                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                {
                    if (m == "USBLinkTraining_Option" && k == "SkpInsert") // Ignore enable/disable itself
                    {
                        // SkpInsert text "0" is Enable, so the interval is editable only while
                        // SKPs are inserted; the length and double parameters below use the same
                        // rule.
                        if( t == "0" )
                        {
                            pb.SetEnable( true );
                        }
                        else
                        {
                            pb.SetEnable( false );
                        }
                        return true;
                    }
                    return false;
                }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LINK_SKP_INTV_GEN1_2", 
                     (string value) =>  (int.Parse(value)/2),
                     (long value) => (value*2).ToString())));

            // Lane-1 interval with the same halving on channel 1; the PPG SKP maker makes it
            // follow Gen1_SkpInterval while Independent is "0" and locks it whenever
            // SkpInsert_Lane1 is not "0".
            this.Add(new ParamULong("Gen1_SkpInterval_Lane1", 354, 708, 76, 2).
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:INTV:GEN1_2").
                SetScpiSetCommandArgFormat((x) => (((int)x) / 2).ToString()).
                SetDependentParamChanged(Lane1PpgSkpParameterDelegateMaker.Make(key, "Gen1_SkpInterval")).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LINK_SKP_INTV_GEN1_2",
                     (string value) => (int.Parse(value) / 2),
                     (long value) => (value * 2).ToString())));

            // The enum text is the item index, so the register write doubles it and a read halves
            // it: choosing "4" (index 1) writes 2, and reading 4 gives index 2, item "6". The
            // doubled indices equal the item SCPI arguments 0, 2 and 4.
            this.Add(new ParamEnum("Gen1_SkpLength", 0).AddItem("2", "0").AddItem("4", "2").AddItem("6", "4").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:LENG:GEN1_2").
                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                {
                    if (m == "USBLinkTraining_Option" && k == "SkpInsert") // Ignore enable/disable itself
                    {
                        if (t == "0")
                        {
                            pb.SetEnable(true);
                        }
                        else
                        {
                            pb.SetEnable(false);
                        }
                        return true;
                    }
                    return false;
                }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LINK_SKP_LENG_GEN1_2",
                     (string value) => (int.Parse(value) * 2),
                     (long value) => (value / 2).ToString())));

            // Lane-1 length with the same index doubling on channel 1, following Gen1_SkpLength
            // through the PPG SKP maker.
            this.Add(new ParamEnum("Gen1_SkpLength_Lane1", 0).AddItem("2", "0").AddItem("4", "2").AddItem("6", "4").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:LENG:GEN1_2").
                SetDependentParamChanged(Lane1PpgSkpParameterDelegateMaker.Make(key, "Gen1_SkpLength")).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LINK_SKP_LENG_GEN1_2",
                     (string value) => (int.Parse(value) * 2),
                     (long value) => (value / 2).ToString())));

            // Doubled-SKP flag for Gen1/2; no converters are given, and it is locked whenever
            // SkpInsert is not "0".
            this.Add(new ParamEnum("Gen1_SkpDouble", 0).AddItem("OFF", "0").AddItem("ON", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:SKP:DOUB:GEN1_2").
               SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                {
                    if (m == "USBLinkTraining_Option" && k == "SkpInsert") // Ignore enable/disable itself
                    {
                        if (t == "0")
                        {
                            pb.SetEnable(true);
                        }
                        else
                        {
                            pb.SetEnable(false);
                        }
                        return true;
                    }
                    return false;
                }).
               SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LNK_SKP_DOUBLE_GEN1")));

            // Lane-1 double flag on channel 1, following Gen1_SkpDouble while Independent is "0".
            this.Add(new ParamEnum("Gen1_SkpDouble_Lane1", 0).AddItem("OFF", "0").AddItem("ON", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:SKP:DOUB:GEN1_2").
                SetDependentParamChanged(Lane1PpgSkpParameterDelegateMaker.Make(key, "Gen1_SkpDouble")).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LNK_SKP_DOUBLE_GEN1")));

            // Gen2 interval has no converters, unlike the Gen1 interval, and uses the GEN3_4
            // command and register names.
            this.Add(new ParamULong("Gen2_SkpInterval", 40, 80, 20, 1).
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:INTV:GEN3_4").
                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                {
                    if (m == "USBLinkTraining_Option" && k == "SkpInsert") // Ignore enable/disable itself
                    {
                        if (t == "0")
                        {
                            pb.SetEnable(true);
                        }
                        else
                        {
                            pb.SetEnable(false);
                        }
                        return true;
                    }
                    return false;
                }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LINK_SKP_INTV_GEN3_4")));

            // Lane-1 Gen2 interval on channel 1, following Gen2_SkpInterval through the PPG SKP
            // maker.
            this.Add(new ParamULong("Gen2_SkpInterval_Lane1", 40, 80, 20, 1).
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:INTV:GEN3_4").
                SetDependentParamChanged(Lane1PpgSkpParameterDelegateMaker.Make(key, "Gen2_SkpInterval")).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LINK_SKP_INTV_GEN3_4")));

            // Gen2 SKP length offers nine sizes from 8 to 40 symbols in steps of 4, with item
            // index 0 to 8 equal to each SCPI argument.
            this.Add(new ParamEnum("Gen2_SkpLength", 3).AddItem("8 Symbols", "0").AddItem("12 Symbols", "1").AddItem("16 Symbols", "2").AddItem("20 Symbols", "3").
                AddItem("24 Symbols", "4").AddItem("28 Symbols", "5").AddItem("32 Symbols", "6").AddItem("36 Symbols", "7").AddItem("40 Symbols", "8").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:LENG:GEN3_4").
                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                {
                    if (m == "USBLinkTraining_Option" && k == "SkpInsert") // Ignore enable/disable itself
                    {
                        if (t == "0")
                        {
                            pb.SetEnable(true);
                        }
                        else
                        {
                            pb.SetEnable(false);
                        }
                        return true;
                    }
                    return false;
                }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LINK_SKP_LENG_GEN3_4")));

            // Lane-1 Gen2 length on channel 1 with the same nine items, following Gen2_SkpLength.
            this.Add(new ParamEnum("Gen2_SkpLength_Lane1", 3).AddItem("8 Symbols", "0").AddItem("12 Symbols", "1").AddItem("16 Symbols", "2").AddItem("20 Symbols", "3").
                AddItem("24 Symbols", "4").AddItem("28 Symbols", "5").AddItem("32 Symbols", "6").AddItem("36 Symbols", "7").AddItem("40 Symbols", "8").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:SKP:LENG:GEN3_4").
                SetDependentParamChanged(Lane1PpgSkpParameterDelegateMaker.Make(key, "Gen2_SkpLength")).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LINK_SKP_LENG_GEN3_4")));

            // Gen2 doubled-SKP flag on channel 0, again locked while SkpInsert is not "0".
            this.Add(new ParamEnum("Gen2_SkpDouble", 0).AddItem("OFF", "0").AddItem("ON", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:SKP:DOUB:GEN3_4").
                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                {
                    if (m == "USBLinkTraining_Option" && k == "SkpInsert") // Ignore enable/disable itself
                    {
                        if (t == "0")
                        {
                            pb.SetEnable(true);
                        }
                        else
                        {
                            pb.SetEnable(false);
                        }
                        return true;
                    }
                    return false;
                }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LNK_SKP_DOUBLE_GEN3")));

            // Lane-1 Gen2 double flag on channel 1, following Gen2_SkpDouble.
            this.Add(new ParamEnum("Gen2_SkpDouble_Lane1", 0).AddItem("OFF", "0").AddItem("ON", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:SKP:DOUB:GEN3_4").
                SetDependentParamChanged(Lane1PpgSkpParameterDelegateMaker.Make(key, "Gen2_SkpDouble")).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LNK_SKP_DOUBLE_GEN3")));

            // Enables the LTSSM USB delay; LtssmUSBDelayValue below is editable only while this
            // text is "1".
            this.Add(new ParamEnum("LtssmUSBDelayEnable", 0).AddItem("Disable", "0").AddItem("Enable", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USBFX3, ":LTR:POLF:DEL:ENAB").
                SetDirectModuleAccess(ParamBase.ModType.USBFX3, new DirectModuleAccess_Int("FNC_HYDE_LTSSM_USB_DELAY_ENABLE")));

            // Delay value is kept 12 above what the instrument takes: the SCPI argument and
            // register write subtract 12, and the query reply and register read add 12 back, so 20
            // is sent as 8 and 8 reads back as 20. Both FX3 channels get the same register
            // conversion.
            this.Add(new ParamULong("LtssmUSBDelayValue", 1, 250, 1, 1).
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USBFX3, ":LTR:POLF:DEL").
                SetScpiSetCommandArgFormat((x) => (x - 12).ToString( "0" )).
                SetScpiQueryCommandArgFormat((x) => (double.Parse(x)+12).ToString("0" )).
                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                {
                    if (m == "USBLinkTraining_Option" && k == "LtssmUSBDelayEnable") 
                    {
                        // Opposite sense from the SKP parameters: here "1" means enabled.
                        if (t == "1")
                        {
                            pb.SetEnable(true);
                        }
                        else
                        {
                            pb.SetEnable(false);
                        }
                        return true;
                    }
                    return false;
                }).
                SetDirectModuleAccess(ParamBase.ModType.USBFX3_CH0, new DirectModuleAccess_Int("FNC_HYDE_LTSSM_USB_DELAY_VALUE",
                    (string text) => int.Parse(text) - 12,
                    (long value) => (value + 12).ToString("0")))
                    .SetDirectModuleAccess(ParamBase.ModType.USBFX3_CH1, new DirectModuleAccess_Int("FNC_HYDE_LTSSM_USB_DELAY_VALUE",
                    (string text) => int.Parse(text) - 12,
                    (long value) => (value + 12).ToString("0"))));

            // One command format is registered for both module types, and each type writes the
            // register of the same name.
            this.Add(new ParamEnum("s_equph23_preset_chg_sel", 1).AddItem("Receive Preset value", "0").AddItem("Send Preset value", "1").
                SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ParamBase.ModType.USBFX3, ":LTR:LINK:LTSS:TRIG:PRES").
                SetDirectModuleAccess(ParamBase.ModType.USBFX3, new DirectModuleAccess_Int("PCI_LTSSM_AUXOUT_TRG_PRESET")).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2, new DirectModuleAccess_Int("PCI_LTSSM_AUXOUT_TRG_PRESET"))
                );

            // The text is an index into this list, and each item's SCPI argument is the state
            // number written to the hardware; the numbers jump between groups, so index and number
            // differ.
            this.Add(new ParamEnum("LtssmAuxoutTrgState", 1).AddItem("DETECT_QUITE", "1").AddItem("DETECT_ACTIVE", "2").AddItem("DETECT_RESET", "3").AddItem("POLLING_LFPS", "17").
                AddItem("POLLING_LFPS_SCD1", "18").AddItem("POLLING_LFPS_SCD2", "19").AddItem("POLLING_LFPS_PLUS", "20").AddItem("POLLING_LFPS_ENDSCD", "21").
                AddItem("POLLING_PORT_MATCH", "22").AddItem("POLLING_PORT_CONFIG_READY", "23").AddItem("POLLING_PORT_ENDLBPM", "24").AddItem("POLLING_PORT_CONFIG_CHANGE", "25").
                AddItem("POLLING_RXEQ", "26").AddItem("POLLING_ACTIVE", "27").AddItem("POLLING_CONFIGURATION", "28").AddItem("POLLING_IDLE", "29").AddItem("POLLING_LFPS_END", "30").
                AddItem("COMPLIANCE_MODE", "33").AddItem("PING_LFPS", "49").AddItem("L0", "65").AddItem("ESS_DISABLED", "81").
                AddItem("LOOPBACK_ACTIVE_BRST", "97").AddItem("LOOPBACK_ACTIVE_BDAT", "98").AddItem("LOOPBACK_ACTIVE_BREC", "99").AddItem("LOOPBACK_ACTIVE", "100").
                AddItem("LOOPBACK_EXIT", "101").AddItem("HOT_RESET_ACTVE_ASSERT", "113").AddItem("HOT_RESET_ACTVE_DEASSERT", "114").AddItem("HOT_RESET_EXIT", "115").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:LTSS:TRIG:STAT").
                SetDependentParamChanged(delegate(ParamBase param, string modelName, string paramName, string newText)         
                {
                    // Unlike the other handlers this compares with its own model name; any trigger
                    // selection other than index 0 (OFF) enables the state.
                    if( modelName == this.GetModelName() && paramName == "LtssmAuxoutTrgSel" )
                    {
                        param.SetEnable( newText != "0");
                        return true;
                    }
                    return false;
                }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LTSSM_AUXOUT_TRG_STATE",
                            (string value) => {
                                // Write conversion maps index to state number through the item
                                // list, e.g. text "3" picks POLLING_LFPS and writes 17.
                                ParamEnum pe = this.GetParamEnum("LtssmAuxoutTrgState");
                                List<ParamEnum.ITEM> items = pe.GetItems();     
                                return int.Parse( items[int.Parse(value)].ScpiArg );
                            },
                            (long value) => {
                                ParamEnum pe =this.GetParamEnum( "LtssmAuxoutTrgState");
                                List<ParamEnum.ITEM> items = pe.GetItems();
                                // Read conversion finds the item whose argument equals the
                                // register value, so 17 gives "3"; a value matching no item gives
                                // "-1" from FindIndex.
                                int index = items.FindIndex(item => item.ScpiArg == value.ToString() );
                                return index.ToString();
                            }))
                    .SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LTSSM_AUXOUT_TRG_STATE",
                            (string value) => {
                                // Channel 1 repeats the channel-0 conversions, fetching the item
                                // list from the model on each call.
                                ParamEnum pe = this.GetParamEnum("LtssmAuxoutTrgState");
                                List<ParamEnum.ITEM> items = pe.GetItems();
                                return int.Parse(items[int.Parse(value)].ScpiArg);
                            },
                            (long value) => {
                                ParamEnum pe = this.GetParamEnum("LtssmAuxoutTrgState");
                                List<ParamEnum.ITEM> items = pe.GetItems();
                                int index = items.FindIndex(item => item.ScpiArg == value.ToString());
                                return index.ToString();
                            }))
                );

            // PPG sync source; its command format carries a NoCondCheck prefix and no register
            // access is set, and SyncWithAdjustedUnit resends it.
            this.Add(new ParamEnum("ppgOutputSyncSource", 1).AddItem("1/N Clock", "CLOC64").AddItem("Pattern Sync", "PATT").AddItem("OFF", "OFF").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":NoCondCheck:OUTP:SYNC:SOUR"));

            // ED sync source on the FX3 side has four choices, one more than the PPG list, and
            // also no register access.
            this.Add(new ParamEnum("edOutputSyncSource", 1).AddItem("1/N Clock", "CLOC64").AddItem("Pattern Sync", "PATT").
                AddItem("Sync Gain", "SGA").AddItem("Error Output", "ERR").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USBFX3, ":OUTP:SYNC:SOUR"));

            // Index 0 (OFF) is written as register mode 1 and index 1 (LTSSM) as mode 4; on read,
            // 1 maps back to "0" and any other value to "1".
            this.Add(new ParamEnum("LtssmAuxoutTrgSel", 0).AddItem("OFF", "1").AddItem("LTSSM", "4").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:LTSS:TRIG:SEL").
                SetDirectModuleAccess(ParamBase.ModType.USB3V2, new DirectModuleAccess_Int("PCI_LTSSM_AUXOUT_MODE",
                    (string text) => text == "0" ? 1 : 4,
                    (long value) => value == 1 ? "0" : "1")));

            // Starts disabled and its handler never enables it; the text mirrors Usb31Generation,
            // so generation index 0 selects 5.0 G and 1 selects 10.0 G.
            this.Add(new ParamEnum("LtssmAuxoutTrgSpeed", 0).AddItem("5.0 G", "0").AddItem("10.0 G", "1").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:LINK:LTSS:TRIG:SPE").
                                SetEnable(false).
                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
        {
                    if (m == "USBLinkTraining_Config" && k == "Usb31Generation")
                    {
                        pb.SetText(t);
                        return true;
                    }
                    return false;
                }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LTSSM_AUXOUT_TRG_LINK_SPEED")).
                                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LTSSM_AUXOUT_TRG_LINK_SPEED")
                    ));

            // Default TX preset with two item sets: set 1 offers P0 and P1, set 0 offers only P0.
            // Generation "0" selects set 0, and any other generation selects set 1 and keeps the
            // current choice.
            this.Add(new ParamEnum("s_tx_default_preset", 0).
                SetNumberOfMultiEnum(2, 0).SetIndexOfMultiEnum(1).AddItem("P0", "P0").AddItem("P1", "P1").
                            SetIndexOfMultiEnum(0).AddItem("P0", "P0").
                            SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:DEF:TPR").
                            SetDependentParamChanged(delegate(ParamBase param, string modelName, string paramName, string newText)
                            {
                                if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Generation")
                                {
                                    // Text is set to "0" before switching, since index 0 is the
                                    // only item in set 0.
                                    if (newText == "0")
                                    {
                                        param.SetText("0");
                                        ((ParamEnum)param).SetIndexOfMultiEnum(0);
                                    }
                                    else
                                    {
                                        ((ParamEnum)param).SetIndexOfMultiEnum(1);
                                    }
                                    return true;
                                }
                                return false;
                            }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LNK_TX_DEFAULT_PRESET")));

            // Lane-1 preset has no maker; this handler recomputes from Independent, the lane-0
            // preset and the generation whenever any of the three changes.
            this.Add(new ParamEnum("s_tx_default_preset_Lane1", 0).
                SetNumberOfMultiEnum(2, 0).SetIndexOfMultiEnum(1).AddItem("P0", "P0").AddItem("P1", "P1").
                            SetIndexOfMultiEnum(0).AddItem("P0", "P0").
                            SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":LTR:DEF:TPR").
                            SetDependentParamChanged(delegate(ParamBase param, string modelName, string paramName, string newText)
                            {
                                if (modelName == "USBLinkTraining_Option" && paramName == "Independent" ||
                                    modelName == "USBLinkTraining_Option" && paramName == "s_tx_default_preset" ||
                                     modelName == "USBLinkTraining_Config" && paramName == "Usb31Generation")
                                {
                                    // Each value comes from the event when that parameter is the
                                    // one that changed and is otherwise read from the models.
                                    string independent = modelName == "USBLinkTraining_Option" && paramName == "Independent" ? newText : Models.GetParam("USBLinkTraining_Option", "Independent").ToString();
                                    string presetVal = modelName == "USBLinkTraining_Option" && paramName == "s_tx_default_preset" ? newText : Models.GetParam("USBLinkTraining_Option", "s_tx_default_preset").ToString();
                                    string genVal = modelName == "USBLinkTraining_Config" && paramName == "Usb31Generation" ? newText : Models.GetParam("USBLinkTraining_Config", "Usb31Generation").ToString();

                                    // Editable only when Independent is "1"; at "0" it copies the
                                    // lane-0 preset. The generation rule runs last and can
                                    // override the copy: Independent "0", preset "1" and
                                    // generation "1" give a locked P1 in set 1, while generation
                                    // "0" gives "0" in set 0.
                                    param.SetEnable(independent == "1");
                                    if (independent == "0")
                                    {
                                        param.SetText(presetVal);
                                    }

                                    if (genVal == "0")
                                    {
                                        param.SetText("0");
                                        ((ParamEnum)param).SetIndexOfMultiEnum(0);
                                    }
                                    else
                                    {
                                        ((ParamEnum)param).SetIndexOfMultiEnum(1);
                                    }
                                    return true;
                                }
                                return false;
                            }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LNK_TX_DEFAULT_PRESET")));

            // Device/host type gets no explicit default, and its handler returns false for every
            // change; both module types address the same X item with no converters.
            this.Add(new ParamEnum("s_fp_type").
                    SetDependentParamChanged(delegate(ParamBase param, string modelName, string paramName, string newText)
                    {
                        return false;
                    }).
                AddItem("Device").
                AddItem("Host").
                SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ParamBase.ModType.USBFX3, ":s_fp_type").
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_XItem(0xD4D, null, null)).
                SetDirectModuleAccess(ParamBase.ModType.USBFX3_CH0, new DirectModuleAccess_XItem(0xD4D, null, null))
                );

            // Config state follows the same X-item pattern as s_fp_type, with no dependency
            // handler.
            this.Add(new ParamEnum("s_fp_cfg").
                AddItem("Config done/Reserved").
                AddItem("RT config").
                SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ParamBase.ModType.USBFX3, ":s_fp_cfg").
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_XItem(0xD4E, null, null)).
                SetDirectModuleAccess(ParamBase.ModType.USBFX3_CH0, new DirectModuleAccess_XItem(0xD4E, null, null))
                );

                // Duty-cycle register codes do not follow item order: index 0 (40%) writes 1,
                // index 1 (50%) writes 0, and anything else writes 2. Reads map 1 to "0", 0 to "1"
                // and any other code to "2".
                this.Add(new ParamEnum("s_duty_cycle", 1).AddItem("40%", "40").AddItem("50%", "50").AddItem("60%", "60").
                SetScpiSetCommandFormat(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ":s_duty_cycle").
                    SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                    {
                        if (m == "USBLinkTraining_Option" && k == "LfpsRxTestMode") // Ignore enable/disable itself
                        {
                            // With LFPS Rx test mode off the duty cycle is held at index 1 (50%)
                            // and locked.
                            if (t == "0")
                            {
                                pb.SetText("1");
                                pb.SetEnable(false);
                            }
                            else
                            {
                                pb.SetEnable(true);
                            }
                            return true;
                        }
                        return false;
                    }).
                SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0,
                new DirectModuleAccess_XItem(0xD4F,
                                appValue =>
                                    {
                                        return appValue == "0" ? 1u : appValue == "1" ? 0u : 2u;
                                    }, 
                                fpgaValue =>
                                    {
                                        switch (fpgaValue) {
                                            case 1:
                                                return "0";
                                            case 0:
                                                return "1";
                                            default:
                                                return "2";
                                        }
                                    })));

            // Turning test mode on locally, outside remote control, with dependencies active and
            // no unit sync running shows an OK/Cancel warning whose default button is Cancel.
            this.Add(new ParamEnum("LfpsRxTestMode", 0).AddItem("OFF", "0").AddItem("ON", "1").SetSelfDependentParamChanged(delegate( ParamBase pb,string t ) {

                if (t == "1" && !ScpiPackBase.IsRemote() && !Models.GetDisableDependency() &&
                    !Models.IsSynchronizingModelWithUnit())
                {
                    DialogResult res = Conts.ShowMessageBox(
                        "When this setting is enabled, LFPS Rx Test mode is enabled and a special connection is required.\r\nIf not sure, select Cancel here.",
                        "warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2);

                    // Cancel sets the text back to "0"; that value fails the "1" check above, so
                    // no second warning follows.
                    if (res == DialogResult.Cancel)
                    {
                        pb.SetText("0");
                    }
                }
            }));

            // With test mode off the selection is forced to index 0 (Default) and locked; the tune
            // values below are editable only when it is not index 0.
            this.Add(new ParamEnum("LfpsVdiffppSelect", 0).AddItem("Default", "DEFA").AddItem("1000mVpp", "10").AddItem("1200mVpp", "12").
                                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                                {
                                    if (m == "USBLinkTraining_Option" && k == "LfpsRxTestMode") // Ignore enable/disable itself
                                    {
                                        if (t == "0")
                                        {
                                            pb.SetText("0");
                                            pb.SetEnable(false); // Default Only
                                        }
                                        else
                                        {
                                            pb.SetEnable(true);
                                        }
                                        return true;
                                    }
                                    return false;
                                }));
            // Tune offset for 1000 mV; like the 1200 mV one it is enabled for any non-default
            // selection, not only its own level.
            this.Add(new ParamLong("LfpsVdiffppTune1000mV", 0, 300, -300, 1).
                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                {
                    if (m == "USBLinkTraining_Option" && k == "LfpsVdiffppSelect") // Ignore enable/disable itself
                    {
                        pb.SetEnable( t != "0" );
                        return true;
                    }
                    return false;
                }));

            this.Add(new ParamLong("LfpsVdiffppTune1200mV", 0, 300, -300, 1).
                SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
                {
                    if (m == "USBLinkTraining_Option" && k == "LfpsVdiffppSelect") // Ignore enable/disable itself
                    {
                        pb.SetEnable(t != "0");
                        return true;
                    }
                    return false;
                }));

            // One register name is used on all four channels of both module types, and one command
            // serves both types.
            this.Add(
                new ParamEnum("LoopbackRepeater", 0).AddItem("Pass Through", "0").AddItem("Local Loopback", "1").
                        SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.COND_CHECK, ParamBase.ModType.USB3V2, ParamBase.ModType.USBFX3, ":LTR:LINK:LPBK:REP").
                        SetDirectModuleAccess(ParamBase.ModType.USBFX3_CH0, new DirectModuleAccess_Int("PCI_LINK_LPBK_REP")).
                        SetDirectModuleAccess(ParamBase.ModType.USBFX3_CH1, new DirectModuleAccess_Int("PCI_LINK_LPBK_REP")).
                        SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH0, new DirectModuleAccess_Int("PCI_LINK_LPBK_REP")).
                        SetDirectModuleAccess(ParamBase.ModType.USB3V2_CH1, new DirectModuleAccess_Int("PCI_LINK_LPBK_REP")));
        }

        /// <summary>
        /// After an adjusted unit, only these three sync and trigger parameters are resent as SCPI,
        /// each with the argument 30000.
        /// </summary>
        public override void SyncWithAdjustedUnit()
        {
            SendScpiCommand("ppgOutputSyncSource", 30000);
            SendScpiCommand("edOutputSyncSource", 30000);
            SendScpiCommand("LtssmAuxoutTrgSel", 30000);
        }

        /// <summary>
        /// Restores every parameter by index except two whose reset value depends on state: the TX
        /// preset is set to "0", and the trigger speed follows the config generation, "0" for Gen1
        /// and "1" otherwise. The lane-1 preset gets its ordinary default.
        /// </summary>
        public void ResetSettings()
        {
            int paramSize = this.Size();
            for (int i = 0; i < paramSize; i++)
            {
                ParamBase param = this.GetParam(i);
                if (param.GetParamKey() == "s_tx_default_preset")
                {
                    param.SetText("0");
                }
                else if (param.GetParamKey() == "LtssmAuxoutTrgSpeed")
                {
                    if (Models.GetParamEnum("USBLinkTraining_Config", "Usb31Generation").ToString() == "0") // Gen1
                    { 
                        param.SetText("0");
                    } else {                            // Gen2
                        param.SetText("1");
                    }
                }
                else
                {
                    param.SetDefault();
                }
            }
        }

        /// <summary>
        /// After the base read-back, test mode is re-applied so its dependents (duty cycle, Vdiffpp
        /// selection) pick up the value from the unit.
        /// </summary>
        public override void SyncWithUnit()
        {
            base.SyncWithUnit();

            // The previous sync flag is saved and restored afterwards so an enclosing sync keeps
            // its state; while it is true the test-mode handler skips its warning dialog.
            bool isSync = Models.IsSynchronizingModelWithUnit();
            Models.SetSynchronizingModelWithUnitState(true);

            ParamEnum pe = GetParamEnum("LfpsRxTestMode");
            string retVal = pe.ToString();
            // Setting the read value straight back would match the current text; clearing first
            // means the following SetText starts from a different value.
            pe.SetTextWithoutDependency(string.Empty);  // Dependency Issue! - to trigger onChanged
            pe.SetText(retVal);

            Models.SetSynchronizingModelWithUnitState(isSync);
        }
        #region Lane1PpgSkpParameterDelegateMaker
        /// <summary>
        /// Builds dependency handlers for lane-1 PPG SKP parameters. Each Make call creates one
        /// instance holding the lane-0 model and parameter names and an optional extra handler, and
        /// returns a delegate bound to that instance.
        /// </summary>
        class Lane1PpgSkpParameterDelegateMaker
        {
           private  string m_Lane0ModelName;
           private string m_Lane0ParamName;
           private ParamBase.DependentParamChanged m_AdditionalDependency;
           private Lane1PpgSkpParameterDelegateMaker(string lane0ModelName, string lane0ParamName,
               ParamBase.DependentParamChanged additionalDependency = null)
           {
               this.m_Lane0ModelName = lane0ModelName;
               this.m_Lane0ParamName = lane0ParamName;
               this.m_AdditionalDependency = additionalDependency;
           }

           /// <summary>
           /// Checks Independent, then the lane-0 twin, then SkpInsert_Lane1, then the extra
           /// handler. Independent "0" locks the parameter and copies the lane-0 value; non-zero
           /// unlocks it only when SkpInsert_Lane1 is "0", otherwise that event falls through to
           /// the extra handler.
           /// </summary>
           private bool OnDependentParamChanged(ParamBase param, string modelName, string parameterName, string newValue)
           {
                                if (modelName == "USBLinkTraining_Option" && parameterName == "Independent")
                                {
                                    if (newValue != "0") // ON
                                    {
                                            if (Models.GetParam("USBLinkTraining_Option", "SkpInsert_Lane1").ToString() == "0")
                                            {
                                                param.SetEnable(true);
                                                return true;
                                            }
                                    }
                                    else
                                    {
                                        param.SetEnable(false);
                                        param.SetText(Models.GetParam(this.m_Lane0ModelName, this.m_Lane0ParamName).ToString());
                                        return true;
                                    }
                                }
                                else if (modelName == this.m_Lane0ModelName && parameterName == this.m_Lane0ParamName)
                                {
                                    // Lane-0 changes are copied only while Independent is "0";
                                    // otherwise they fall through.
                                    if (Models.GetParam("USBLinkTraining_Option", "Independent").ToString() == "0")
                                    {
                                        param.SetText(newValue);
                                        return true;
                                    }
                                }
                else if (modelName == "USBLinkTraining_Option" && parameterName == "SkpInsert_Lane1")
                {
                    // SkpInsert_Lane1 "0" unlocks only when Independent is not "0"; any other
                    // value locks regardless of Independent.
                    if (newValue == "0")
                    {
                        if (Models.GetParam("USBLinkTraining_Option", "Independent").ToString() != "0")
                        {
                            param.SetEnable(true);
                            return true;
                        }
                    }
                    else
                    {
                        param.SetEnable(false);
                        return true;
                    }
                }
                // Events not handled above reach the extra handler when one was given; every use
                // of this maker in this file passes none.
                if (m_AdditionalDependency != null)
               {
                                    return m_AdditionalDependency(param, modelName, parameterName, newValue);
                               }
                                return false;
            }

            /// <summary>
            /// Each call yields a separate instance, so every lane-1 parameter keeps its own lane-0
            /// names.
            /// </summary>
            public static ParamBase.DependentParamChanged Make(string lane0ModelName, string lane0ParamName, 
               ParamBase.DependentParamChanged additionalDependency = null)
           {
               Lane1PpgSkpParameterDelegateMaker thisObject = new Lane1PpgSkpParameterDelegateMaker(lane0ModelName, lane0ParamName, additionalDependency);
               return new ParamBase.DependentParamChanged(thisObject.OnDependentParamChanged);
           }
        }
        #endregion

        #region Lane1ParameterDelegateMaker
        /// <summary>
        /// Same pattern without the SkpInsert_Lane1 gate, used by SkpInsert_Lane1 itself and by
        /// SkpFilter_Lane1.
        /// </summary>
        class Lane1ParameterDelegateMaker
        {
            private string m_Lane0ModelName;
            private string m_Lane0ParamName;
            private ParamBase.DependentParamChanged m_AdditionalDependency;

            private Lane1ParameterDelegateMaker(string lane0ModelName, string lane0ParamName,
                ParamBase.DependentParamChanged additionalDependency = null)
            {
                this.m_Lane0ModelName = lane0ModelName;
                this.m_Lane0ParamName = lane0ParamName;
                this.m_AdditionalDependency = additionalDependency;
            }

            /// <summary>
            /// Independent non-zero unlocks unconditionally; "0" locks and copies the lane-0 value,
            /// and later lane-0 changes are copied while Independent stays "0". Anything else goes
            /// to the extra handler, which SkpFilter_Lane1 uses for specification changes.
            /// </summary>
            private bool OnDependentParamChanged(ParamBase param, string modelName, string parameterName, string newValue)
            {
                                if (modelName == "USBLinkTraining_Option" && parameterName == "Independent")
                                {
                                    if (newValue != "0") // ON
                                    {
                                        param.SetEnable(true);
                                    }
                                    else
                                    {
                                        param.SetEnable(false);
                                        param.SetText(Models.GetParam(this.m_Lane0ModelName, this.m_Lane0ParamName).ToString());
                                    }
                                    return true;
                                }
                                if (modelName == this.m_Lane0ModelName && parameterName == this.m_Lane0ParamName &&
                                    Models.GetParam("USBLinkTraining_Option", "Independent").ToString() == "0")
                                {
                                    param.SetText(newValue);
                                    return true;
                                }
                                if (m_AdditionalDependency != null)
                {
                                    return m_AdditionalDependency(param, modelName, parameterName, newValue);
                                }
                                return false;
                            }

            public static ParamBase.DependentParamChanged Make( string lane0ModelName, string lane0ParamName,
                ParamBase.DependentParamChanged additionalDependency = null)
            {
                Lane1ParameterDelegateMaker thisObject = new Lane1ParameterDelegateMaker(lane0ModelName, lane0ParamName, additionalDependency );
                return new ParamBase.DependentParamChanged(thisObject.OnDependentParamChanged);
            }

        }
        #endregion
    }
}

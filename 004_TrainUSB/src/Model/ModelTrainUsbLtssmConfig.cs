/*
 * Builds the parameter table for the USB link-training configuration model. The constructor
 * creates each setting as a ParamEnum, ParamLong, ParamULong, ParamNum, ParamDouble or
 * ParamString, attaches the remote command it is written with and the direct module access key or
 * item for each module type, and adds it to the model. Lane-0 settings are bound to the U3M or
 * AgentU3M module types and lane-1 settings to their U3M2 counterparts, which are often gated by
 * module option checks. Several parameters register dependent-change handlers, so a change in this
 * model, in Measure or in USBLinkTraining_Option rewrites their value through the private handlers
 * at the end. CopyOutputSettingLane0toLane1 is a separate public step: it refreshes lane values by
 * query, copies lane-0 output settings onto lane 1, re-sends the emphasis settings of another
 * model and re-reads the de-emphasis cursors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using Framework.SqaAccess;
using Param = Framework.Param;

namespace TrainUSB.Model
{
    /// <summary>
    /// ModelLtssmConfig Class.
    /// </summary>
    internal class ModelTrainUsbLtssmConfig : ModelTrainUsbBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">The model key.</param>
        public ModelTrainUsbLtssmConfig(string key)
            : base(false, SyncType.Default, key)
        {
            // Gate shared by the PPG emphasis on/off switch and all nine de-emphasis cursor
            // parameters below. It passes only when the module element reports option 11 or option
            // 21, and it ignores its ParamBase argument. Changing these option numbers changes, in
            // one place, which hardware receives all ten of those commands.
            ParamBase.ScpiCommandConditionChecker conditionCheck = delegate(ParamBase pb, ModuleElement moduleElement) { return moduleElement.IsOption((ushort)11) || moduleElement.IsOption((ushort)21); };
            // Gate for the lane-1 PPG output parameters (level guard, data interface, amplitude
            // and jitter input): it passes only when the module reports option 20. The ED lane-1
            // parameters further down build their own identical inline delegate instead of reusing
            // this one, so editing this check does not reach them.
            ParamBase.ScpiCommandConditionChecker jitter_level_condition = delegate(ParamBase pb, ModuleElement moduleElement) { return moduleElement.IsOption((ushort)20); };

            {
                // Two-state switch whose labels OFF and ON carry the values "0" and "1", with
                // initial index 0. It has no direct module access and is reached only through its
                // remote command, which it shares with s_ltssm_start further down.
                ParamEnum usbSequenceStart = new ParamEnum("UsbSequenceStart", 0);
                usbSequenceStart.AddItem("OFF", "0");
                usbSequenceStart.AddItem("ON", "1");
                // Registers the same application command for both Module1 and Module2, so one
                // parameter drives the setting on either module type.
                usbSequenceStart.SetScpiSetCommandFormatDuplicateModType(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, Param.ParamBase.ModType.Module2, ":LTR:LINK:TRY");
                this.Add(usbSequenceStart);
            }

            {
                // Limited to 0 or 1 with a step of 1 and starting at 1. Its remote command and its
                // named module key are both bound only to Module2, so Module1 never receives this
                // setting.
                ParamULong ltssmLogEnabled = new ParamULong("LtssmLogEnabled", 1, 1, 0, 1);
                ltssmLogEnabled.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":LTR:STAT:LOGE");
                // Setup dut Link Training and Status State Machine (LTSSM)
                DirectModuleAccess_Int dma_PCI_LNK_LOG_ENABLE = new DirectModuleAccess_Int("PCI_LNK_LOG_ENABLE");
                // The module key is bound per module type; binding it to Module2 alone means a
                // direct write on any other module type finds no access entry for this parameter.
                ltssmLogEnabled.SetDirectModuleAccess(ParamBase.ModType.Module2, dma_PCI_LNK_LOG_ENABLE);
                this.Add(ltssmLogEnabled);
            }

            {
                // Sequence select uses two kinds of module access at once: numbered XItems on the
                // U3M pair and the named key PCI_SEQ_SEL on the AgentU3M pair. All four bindings
                // have to stay in step when items or values change.
                ParamEnum ltssmSeqSelect = new ParamEnum("s_ltssm_seq_sel", 0);
                ltssmSeqSelect.AddItem("OFF", "0");
                ltssmSeqSelect.AddItem("ON", "1");
                ltssmSeqSelect.SetScpiSetCommandFormatDuplicateModType(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, Param.ParamBase.ModType.Module2, ":LTR:SEQ:SEL");

                // Each U3M module type gets its own XItem number, 7415 for the first and 11511 for
                // the second, so the two are not interchangeable.
                DirectModuleAccess_XItem ltssmSeqSelDma_Dut1 = new DirectModuleAccess_XItem((ushort)7415);
                ltssmSeqSelect.SetDirectModuleAccess(ParamBase.ModType.U3MModule, ltssmSeqSelDma_Dut1);

                DirectModuleAccess_XItem ltssmSeqSelDma_Dut2 = new DirectModuleAccess_XItem((ushort)11511);
                ltssmSeqSelect.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, ltssmSeqSelDma_Dut2);     //Twin Module only

                // Setup dut Link Training and Status State Machine (LTSSM)
                DirectModuleAccess_Int dma_PCI_SEQ_SEL = new DirectModuleAccess_Int("PCI_SEQ_SEL");
                // One DirectModuleAccess_Int instance serves both agent module types; the module
                // type passed with each call selects where it is written.
                ltssmSeqSelect.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_SEQ_SEL);
                ltssmSeqSelect.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_SEQ_SEL);
                this.Add(ltssmSeqSelect);
            }

            {
                // Ping mode enable, from 0 to 1 with a step of 1. The remote command is bound to
                // Module2 and the module key only to AgentU3MModule, so there is no lane-1 agent
                // binding for this setting.
                ParamLong pingModeEn = new ParamLong("s_ping_mode_en", 0, 1, 0, 1);
                pingModeEn.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":USB:LTSS:PING:ENAB");

                DirectModuleAccess_Int dma_USB_PING_MODE_ENABLE = new DirectModuleAccess_Int("USB_PING_MODE_ENABLE");
                pingModeEn.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_USB_PING_MODE_ENABLE);
                this.Add(pingModeEn);
            }

            {
                // Same shape as the ping mode switch above: Module2 for the command,
                // AgentU3MModule only for the named key.
                ParamLong sendPingEn = new ParamLong("s_send_ping_en", 0, 1, 0, 1);
                sendPingEn.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":USB:LTSS:SEND:PING:ENAB");

                DirectModuleAccess_Int dma_USB_SEND_PING_ENABLE = new DirectModuleAccess_Int("USB_SEND_PING_ENABLE");
                sendPingEn.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_USB_SEND_PING_ENABLE);
                this.Add(sendPingEn);
            }

            {
                // Link retry count, from 0 to 15 in steps of 1 and starting at 0. A single
                // PCI_LNK_TRYCNT access object is shared by all four U3M and agent module types.
                ParamLong ltssmRetry = new ParamLong("s_ltssm_retry", 0, 15, 0, 1);
                ltssmRetry.SetScpiSetCommandFormatDuplicateModType(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, Param.ParamBase.ModType.Module2, ":LTR:LINK:TRYC");

                DirectModuleAccess_Int dma_PCI_LNK_TRYCNT = new DirectModuleAccess_Int("PCI_LNK_TRYCNT");
                ltssmRetry.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_LNK_TRYCNT);
                ltssmRetry.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_LNK_TRYCNT);                    //Twin Module
                ltssmRetry.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_PCI_LNK_TRYCNT);
                ltssmRetry.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_PCI_LNK_TRYCNT);                         //Twin Module
                this.Add(ltssmRetry);
            }

            {
                // Link try trigger from 0 to 1. It writes the same ":LTR:LINK:TRY" command as
                // UsbSequenceStart, so both parameters end up setting one remote value.
                ParamLong ltssmStart = new ParamLong("s_ltssm_start", 0, 1, 0, 1);
                ltssmStart.SetScpiSetCommandFormatDuplicateModType(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, Param.ParamBase.ModType.Module2, ":LTR:LINK:TRY");

                // Bound to the generic Module1 and Module2 types rather than to specific U3M or
                // agent types, so every module of either kind uses the PCI_LNK_TRY key.
                DirectModuleAccess_Int dma_PCI_LNK_TRY = new DirectModuleAccess_Int("PCI_LNK_TRY");
                ltssmStart.SetDirectModuleAccess(ParamBase.ModType.Module2, dma_PCI_LNK_TRY);
                ltssmStart.SetDirectModuleAccess(ParamBase.ModType.Module1, dma_PCI_LNK_TRY);
                this.Add(ltssmStart);
            }

            // std-v:lpbkthr [off|on],
            {
                // The item values here are command words (OFF, REC, CONF) rather than digits, and
                // initial index 2 selects Configuration. Any item added must use a word the
                // ":LTR:STAT:LPBK:THRU" command accepts.
                ParamEnum loopbackThrough = new ParamEnum("LoopbackThrough", 2);
                loopbackThrough.AddItem("OFF", "OFF");
                loopbackThrough.AddItem("Recovery", "REC");
                loopbackThrough.AddItem("Configuration", "CONF");
                loopbackThrough.SetScpiSetCommandFormatDuplicateModType(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, Param.ParamBase.ModType.Module2, ":LTR:STAT:LPBK:THRU");

                DirectModuleAccess_Int dma_PCI_LNK_LPBK_THROUGH = new DirectModuleAccess_Int("PCI_LNK_LPBK_THROUGH");
                loopbackThrough.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_LNK_LPBK_THROUGH);
                loopbackThrough.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_LNK_LPBK_THROUGH);                                                    //Twin Module
                loopbackThrough.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_PCI_LNK_LPBK_THROUGH);
                loopbackThrough.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_PCI_LNK_LPBK_THROUGH);                                                         //Twin Module
                this.Add(loopbackThrough);
            }

            // std-v:disScr,
            {
                // The labels De-asserted and Asserted map to "0" and "1". The parameter is bound
                // to all four U3M and agent module types through the one PCI_LNK_SCRMBL_G1_2 key.
                ParamEnum disableScramble = new ParamEnum("s_disable_scramble", 0);
                disableScramble.AddItem("De-asserted", "0");
                disableScramble.AddItem("Asserted", "1");
                disableScramble.SetScpiSetCommandFormatDuplicateModType(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, Param.ParamBase.ModType.Module2, ":LTR:LINK:SCR:GEN1_2");

                DirectModuleAccess_Int dma_PCI_LNK_SCRMBL_G1_2 = new DirectModuleAccess_Int("PCI_LNK_SCRMBL_G1_2");
                disableScramble.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_LNK_SCRMBL_G1_2);
                disableScramble.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_LNK_SCRMBL_G1_2);                                                    //Twin Module
                disableScramble.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_PCI_LNK_SCRMBL_G1_2);
                disableScramble.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_PCI_LNK_SCRMBL_G1_2);                                                         //Twin Module
                this.Add(disableScramble);
            }

            {
                // USB31
                ParamEnum bypassBurst = new ParamEnum("s_bypass_brst", 0);
                // These labels are reversed relative to the other two-state parameters here: "On"
                // writes "0" and "Off" writes "1", matching the bypass sense of the parameter
                // name.
                bypassBurst.AddItem("On", "0");
                bypassBurst.AddItem("Off", "1");
                bypassBurst.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":USB:LTSS:BRST:ENAB");

                // Only the two agent module types receive the burst key; the remote command itself
                // is bound to Module2.
                DirectModuleAccess_Int dma_USB_BRST_ENABLE = new DirectModuleAccess_Int("USB_BRST_ENABLE");
                bypassBurst.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_USB_BRST_ENABLE);
                bypassBurst.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_USB_BRST_ENABLE);                    //Twin Module
                this.Add(bypassBurst);
            }

            {
                // Dut LTSSM Log Setting
                ParamString capturingLogTrigger = new ParamString("CapturingLogTrigger", "00000000");
                // Holds the log trigger as hexadecimal text, starting at "00000000". It has no
                // command or module access of its own; its value reaches the hardware only through
                // CapturingLogTriggerDec, which listens for changes to it.
                this.Add(capturingLogTrigger);

                // Decimal counterpart of the hexadecimal trigger, ranging from uint.MinValue to
                // uint.MaxValue with 0 digits and a step of 1. Eight hex digits therefore fit
                // exactly: "FFFFFFFF" converts to 4294967295, the upper bound.
                ParamNum capturingLogTriggerDec = new ParamNum("CapturingLogTriggerDec", (double)uint.MinValue, (double)uint.MaxValue, (double)uint.MinValue, 0, 1);
                capturingLogTriggerDec.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":LTR:STAT:LOGT");
                // CapturingLogTriggerDecChanged rewrites this value whenever CapturingLogTrigger
                // in the same model changes, so users edit the hex form and this parameter carries
                // the number to Module2.
                capturingLogTriggerDec.SetDependentParamChanged(CapturingLogTriggerDecChanged);
                DirectModuleAccess_Int dma_PCI_LNK_LOG_TRIGGER = new DirectModuleAccess_Int("PCI_LNK_LOG_TRIGGER");
                capturingLogTriggerDec.SetDirectModuleAccess(ParamBase.ModType.Module2, dma_PCI_LNK_LOG_TRIGGER);
                this.Add(capturingLogTriggerDec);
            }
            {
                // Log data select, from 0x00 to 0x0F in steps of 1 and starting at 0x04. It is
                // bound only to Module2, both for the command and for the PCI_LNK_LOG_DATA_SEL
                // key.
                ParamULong capturingLogDataSel = new ParamULong("CapturingLogDataSel", 0x04, 0x0F, 0x00, 0x01);
                capturingLogDataSel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":LTR:STAT:LOGD");
                DirectModuleAccess_Int dma_PCI_LNK_LOG_DATA_SEL = new DirectModuleAccess_Int("PCI_LNK_LOG_DATA_SEL");
                capturingLogDataSel.SetDirectModuleAccess(ParamBase.ModType.Module2, dma_PCI_LNK_LOG_DATA_SEL);
                this.Add(capturingLogDataSel);
            }

            // ();RAMS[RAMInheritSetting] in AppProc_LTSSM.cpp
            {
                // DAC code parameter ranging from 0x0000 to 0xFFFF. It has no module access and is
                // written only through the ":BASE:CAL:RAMS" command on Module1, with the arguments
                // built below.
                ParamULong A01Dac_LTC2600_DAC_G = new ParamULong("A01Dac_LTC2600_DAC_G", 0x0000, 0xFFFF, 0x0000, 0x01);
                A01Dac_LTC2600_DAC_G.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ":BASE:CAL:RAMS");
                // Builds the set argument by truncating the value to ulong and printing exactly
                // four upper-case hex digits, so the value 0xA185 is sent as "A01Dac,G,A185". The
                // range cap of 0xFFFF keeps the result at four digits.
                A01Dac_LTC2600_DAC_G.SetScpiSetCommandArgFormat(delegate(double x) { return "A01Dac,G," + ((ulong)x).ToString("X4"); });
                // The query argument ignores the value and always names the same register,
                // "A01Dac,G".
                A01Dac_LTC2600_DAC_G.SetScpiQueryCommandArgFormat(delegate(double x) { return "A01Dac,G"; });
                // LTC2600DAC_RecieveSqaEvent derives this code from the LFPS voltage options in
                // USBLinkTraining_Option; the handler casts its parameter to ParamULong, so it
                // must stay attached to a ParamULong.
                A01Dac_LTC2600_DAC_G.SetDependentParamChanged(LTC2600DAC_RecieveSqaEvent);

                this.Add(A01Dac_LTC2600_DAC_G);
            }

            {
                // The ApplicationId supplies the parameter name, the module key (CorbaKey) and the
                // remote command (RemoteComannd) from one definition, so those three cannot drift
                // apart for this parameter.
                ApplicationId ppgEmphOnOff = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgEmphasisOnOff;
                DirectModuleAccess_Int dma_ppgEmphOnOff = new DirectModuleAccess_Int(ppgEmphOnOff.CorbaKey);
                ParamEnum PpgEmphasisOnOff = new ParamEnum(ppgEmphOnOff.Name, 1);
                PpgEmphasisOnOff.AddItem("OFF", "0");
                PpgEmphasisOnOff.AddItem("ON", "1");
                // The on/off items write "0" and "1" and the initial index is 1 (ON). Only the set
                // command is gated by the option 11 or 21 check; this parameter sets no query
                // condition.
                PpgEmphasisOnOff.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgEmphOnOff.RemoteComannd);
                PpgEmphasisOnOff.SetScpiSetCommandCondition(conditionCheck);
                PpgEmphasisOnOff.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgEmphOnOff);
                PpgEmphasisOnOff.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgEmphOnOff);
                this.Add(PpgEmphasisOnOff);
            }
            {
                // De-emphasis pre-cursor 3. Its module access reads and writes real values with
                // one decimal, and the formatter prints the decimal with "F1", so 12m becomes
                // "12.0". The null slot leaves the other conversion at its default.
                ApplicationId ppgDeemphasisLevel = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPreCursor3;
                DirectModuleAccess_Real dma_ppgDeemphasisLevel = new DirectModuleAccess_Real(ppgDeemphasisLevel.CorbaKey, 1,
                                                                                            null,
                                                                                            delegate(decimal val) { return val.ToString("F1"); }
                                                                                            );
                // Pre-cursors range from 0.0 to 20.0 with one digit and a step of 0.1, starting at
                // 0.0; the post-cursors further down mirror this as -20.0 to 0.0.
                ParamDouble PpgDeemphasisLevel = new ParamDouble(ppgDeemphasisLevel.Name, 0.0, 20.0, 0.0, 1, 0.1);
                PpgDeemphasisLevel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgDeemphasisLevel.RemoteComannd);
                PpgDeemphasisLevel.SetScpiSetCommandCondition(conditionCheck);
                // Unlike the on/off switch, the cursor parameters gate queries as well as sets, so
                // a module without option 11 or 21 is neither written nor read for these values.
                PpgDeemphasisLevel.SetScpiQueryCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgDeemphasisLevel);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgDeemphasisLevel);
                this.Add(PpgDeemphasisLevel);
            }
            {
                // Pre-cursor 2 repeats the pre-cursor 3 block with its own ApplicationId; only the
                // identifier differs, so edits to range, format or gating must be made in every
                // copy.
                ApplicationId ppgDeemphasisLevel = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPreCursor2;
                DirectModuleAccess_Real dma_ppgDeemphasisLevel = new DirectModuleAccess_Real(ppgDeemphasisLevel.CorbaKey, 1,
                                                                                            null,
                                                                                            delegate(decimal val) { return val.ToString("F1"); }
                                                                                                    );

                ParamDouble PpgDeemphasisLevel = new ParamDouble(ppgDeemphasisLevel.Name, 0.0, 20.0, 0.0, 1, 0.1);
                PpgDeemphasisLevel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgDeemphasisLevel.RemoteComannd);
                PpgDeemphasisLevel.SetScpiSetCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetScpiQueryCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgDeemphasisLevel);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgDeemphasisLevel);
                this.Add(PpgDeemphasisLevel);
            }

            {
                // Pre-cursor 1, the last of the three identical pre-cursor blocks.
                ApplicationId ppgDeemphasisLevel = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPreCursor1;
                DirectModuleAccess_Real dma_ppgDeemphasisLevel = new DirectModuleAccess_Real(ppgDeemphasisLevel.CorbaKey, 1,
                                                                                            null,
                                                                                            delegate(decimal val) { return val.ToString("F1"); }
                                                                                                    );

                ParamDouble PpgDeemphasisLevel = new ParamDouble(ppgDeemphasisLevel.Name, 0.0, 20.0, 0.0, 1, 0.1);
                PpgDeemphasisLevel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgDeemphasisLevel.RemoteComannd);
                PpgDeemphasisLevel.SetScpiSetCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetScpiQueryCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgDeemphasisLevel);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgDeemphasisLevel);
                this.Add(PpgDeemphasisLevel);
            }

            {
                // Post-cursor 1. Post-cursor blocks differ from the pre-cursor ones only in their
                // range, which runs from -20.0 up to 0.0 and starts at 0.0.
                ApplicationId ppgDeemphasisLevel = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor1;
                DirectModuleAccess_Real dma_ppgDeemphasisLevel = new DirectModuleAccess_Real(ppgDeemphasisLevel.CorbaKey, 1,
                                                                                            null,
                                                                                            delegate(decimal val) { return val.ToString("F1"); }
                                                                                                    );

                // The upper bound of 0.0 means that a positive de-emphasis value can never be set
                // for any post-cursor.
                ParamDouble PpgDeemphasisLevel = new ParamDouble(ppgDeemphasisLevel.Name, 0.0, 0.0, -20.0, 1, 0.1);
                PpgDeemphasisLevel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgDeemphasisLevel.RemoteComannd);
                PpgDeemphasisLevel.SetScpiSetCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetScpiQueryCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgDeemphasisLevel);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgDeemphasisLevel);
                this.Add(PpgDeemphasisLevel);
            }

            {
                // Post-cursor 2, identical to post-cursor 1 apart from its ApplicationId.
                ApplicationId ppgDeemphasisLevel = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor2;
                DirectModuleAccess_Real dma_ppgDeemphasisLevel = new DirectModuleAccess_Real(ppgDeemphasisLevel.CorbaKey, 1,
                                                                                            null,
                                                                                            delegate(decimal val) { return val.ToString("F1"); }
                                                                                                    );

                ParamDouble PpgDeemphasisLevel = new ParamDouble(ppgDeemphasisLevel.Name, 0.0, 0.0, -20.0, 1, 0.1);
                PpgDeemphasisLevel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgDeemphasisLevel.RemoteComannd);
                PpgDeemphasisLevel.SetScpiSetCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetScpiQueryCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgDeemphasisLevel);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgDeemphasisLevel);
                this.Add(PpgDeemphasisLevel);
            }

            {
                // Post-cursor 3, same negative range and the same option gating as the other
                // post-cursors.
                ApplicationId ppgDeemphasisLevel = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor3;
                DirectModuleAccess_Real dma_ppgDeemphasisLevel = new DirectModuleAccess_Real(ppgDeemphasisLevel.CorbaKey, 1,
                                                                                            null,
                                                                                            delegate(decimal val) { return val.ToString("F1"); }
                                                                                                    );

                ParamDouble PpgDeemphasisLevel = new ParamDouble(ppgDeemphasisLevel.Name, 0.0, 0.0, -20.0, 1, 0.1);
                PpgDeemphasisLevel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgDeemphasisLevel.RemoteComannd);
                PpgDeemphasisLevel.SetScpiSetCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetScpiQueryCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgDeemphasisLevel);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgDeemphasisLevel);
                this.Add(PpgDeemphasisLevel);
            }

            {
                // Post-cursor 4, same block again.
                ApplicationId ppgDeemphasisLevel = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor4;
                DirectModuleAccess_Real dma_ppgDeemphasisLevel = new DirectModuleAccess_Real(ppgDeemphasisLevel.CorbaKey, 1,
                                                                                            null,
                                                                                            delegate(decimal val) { return val.ToString("F1"); }
                                                                                                    );

                ParamDouble PpgDeemphasisLevel = new ParamDouble(ppgDeemphasisLevel.Name, 0.0, 0.0, -20.0, 1, 0.1);
                PpgDeemphasisLevel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgDeemphasisLevel.RemoteComannd);
                PpgDeemphasisLevel.SetScpiSetCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetScpiQueryCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgDeemphasisLevel);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgDeemphasisLevel);
                this.Add(PpgDeemphasisLevel);
            }

            {
                // Post-cursor 5, same block again.
                ApplicationId ppgDeemphasisLevel = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor5;
                DirectModuleAccess_Real dma_ppgDeemphasisLevel = new DirectModuleAccess_Real(ppgDeemphasisLevel.CorbaKey, 1,
                                                                                            null,
                                                                                            delegate(decimal val) { return val.ToString("F1"); }
                                                                                                    );

                ParamDouble PpgDeemphasisLevel = new ParamDouble(ppgDeemphasisLevel.Name, 0.0, 0.0, -20.0, 1, 0.1);
                PpgDeemphasisLevel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgDeemphasisLevel.RemoteComannd);
                PpgDeemphasisLevel.SetScpiSetCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetScpiQueryCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgDeemphasisLevel);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgDeemphasisLevel);
                this.Add(PpgDeemphasisLevel);
            }

            {
                // Post-cursor 6, the last of the nine cursor parameters that
                // CopyOutputSettingLane0toLane1 blanks and re-queries.
                ApplicationId ppgDeemphasisLevel = TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor6;
                DirectModuleAccess_Real dma_ppgDeemphasisLevel = new DirectModuleAccess_Real(ppgDeemphasisLevel.CorbaKey, 1,
                                                                                            null,
                                                                                            delegate(decimal val) { return val.ToString("F1"); }
                                                                                                    );

                ParamDouble PpgDeemphasisLevel = new ParamDouble(ppgDeemphasisLevel.Name, 0.0, 0.0, -20.0, 1, 0.1);
                PpgDeemphasisLevel.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ppgDeemphasisLevel.RemoteComannd);
                PpgDeemphasisLevel.SetScpiSetCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetScpiQueryCommandCondition(conditionCheck);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgDeemphasisLevel);
                PpgDeemphasisLevel.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgDeemphasisLevel);
                this.Add(PpgDeemphasisLevel);
            }

            // ":EMPH:PRES:SWIT:ENAB" CUSTOM for Standard v0.29
            {
                // Preset switch mode with two items, AUTO(FPGA) writing "0" and MANUAL(SOFT)
                // writing "1", starting at AUTO. The command goes to Module1, while the
                // PCI_VEE_SWITCH_ENABLE key is bound to both U3M module types.
                ParamEnum PpgVeeWitchEnable = new ParamEnum("VeeSwitchEnable", 0);
                PpgVeeWitchEnable.AddItem("AUTO(FPGA)", "0");
                PpgVeeWitchEnable.AddItem("MANUAL(SOFT)", "1");
                PpgVeeWitchEnable.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ":EMPH:PRES:SWIT:ENAB");
                DirectModuleAccess_Int dma_PCI_VEE_SWITCH_ENABLE = new DirectModuleAccess_Int("PCI_VEE_SWITCH_ENABLE");
                PpgVeeWitchEnable.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_PCI_VEE_SWITCH_ENABLE);
                PpgVeeWitchEnable.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_PCI_VEE_SWITCH_ENABLE);                                                //Twin Module
                this.Add(PpgVeeWitchEnable);
            }

#region mii_lta_mii_v0.32_20120323
            // ":LEQ:TAP:CTRL:ENAB"
            {
                // Dut TAP Control Clock Loss Setting
                ParamEnum tapClkLossEnabled = new ParamEnum("s_dbg_tap_ctrl_clkloss_en", 0);
                // Disabled and Enabled map to "0" and "1"; both the ":LEQ:TAP:CTRL:ENAB" command
                // and the module key are bound to Module1 only.
                tapClkLossEnabled.AddItem("Disabled", "0");
                tapClkLossEnabled.AddItem("Enabled", "1");
                tapClkLossEnabled.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ":LEQ:TAP:CTRL:ENAB");
                DirectModuleAccess_Int dma_PCI_TAP_CTRL_CLOCKLOSS_ENABLE = new DirectModuleAccess_Int("PCI_TAP_CTRL_CLOCKLOSS_ENABLE");
                tapClkLossEnabled.SetDirectModuleAccess(ParamBase.ModType.Module1, dma_PCI_TAP_CTRL_CLOCKLOSS_ENABLE);
                this.Add(tapClkLossEnabled);
            }
#endregion

            {
                // Initial index 1 leaves the filter enabled. The remote command goes to Module2,
                // while the PCI_LNK_INDATA_SEL key goes to the two agent module types.
                ParamEnum skpFilter = new ParamEnum("SkpFilter", 1);
                skpFilter.AddItem("Disable", "0");
                skpFilter.AddItem("Enable", "1");
                skpFilter.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":LTR:LINK:SKP:REM");

                DirectModuleAccess_Int dma_PCI_LNK_INDATA_SEL = new DirectModuleAccess_Int("PCI_LNK_INDATA_SEL");
                skpFilter.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_LNK_INDATA_SEL);
                skpFilter.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_LNK_INDATA_SEL);                         //Twin Module
                this.Add(skpFilter);
            }

            {
                // Aux output source with initial index 1 (PATT) and no module access. The first
                // item value, "NCL,64", contains a comma and is passed as one value.
                ParamEnum auxOutputSelSet = new ParamEnum("AuxOutputSelSet", 1);
                auxOutputSelSet.AddItem("NCL,64", "NCL,64");
                auxOutputSelSet.AddItem("PATT", "PATT");
                auxOutputSelSet.AddItem("OFF", "OFF");
                // ":NoCondCheck:" is prefixed directly to the command text for this and the other
                // Module1 PPG output commands that follow, so it becomes part of the registered
                // format string.
                auxOutputSelSet.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ":NoCondCheck:" + "OUTP:SYNC:SOUR");
                this.Add(auxOutputSelSet);
            }

            {
                ParamEnum ppgOffsetAc = new ParamEnum("PpgOffsetAc", 1);
                ppgOffsetAc.AddItem("OFF", "0");
                ppgOffsetAc.AddItem("ON", "1");
                // The AC offset switch is written by the prefixed command on Module1 and by the
                // OUT_DATA_AC_ONOFF key on both U3M module types.
                ppgOffsetAc.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ":NoCondCheck:" + "OUTP:DATA:AOFF");
                DirectModuleAccess_Int dma_OUT_DATA_AC_ONOFF = new DirectModuleAccess_Int("OUT_DATA_AC_ONOFF");
                ppgOffsetAc.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_OUT_DATA_AC_ONOFF);
                ppgOffsetAc.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_OUT_DATA_AC_ONOFF);               //Twin Module
                this.Add(ppgOffsetAc);
            }

            {
                // The gating source has only a remote command: ON and OFF are sent as words, and
                // the initial index 0 selects ON.
                ParamEnum ppgGatingOutput = new ParamEnum("ppgGatingOutput", 0);
                ppgGatingOutput.AddItem("ON", "ON");
                ppgGatingOutput.AddItem("OFF", "OFF");
                ppgGatingOutput.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ":NoCondCheck:" + "OUTP:SYNC:GAT:SOUR");
                this.Add(ppgGatingOutput);
            }

            {
                // Created without an initial index, and its items are added without separate value
                // text, unlike the other enums here. Item order matters to anything that reads the
                // selection by position.
                ParamEnum PpgTestPattern = new ParamEnum("PpgTestPattern");
                PpgTestPattern.AddItem("PRBS");
                PpgTestPattern.AddItem("ZeroSubstitution");
                PpgTestPattern.AddItem("Data");
                PpgTestPattern.AddItem("Mixed");
                PpgTestPattern.AddItem("PAM4");
                PpgTestPattern.AddItem("Sequence");
                PpgTestPattern.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ":NoCondCheck:" + "SOUR:PATT:TYPE");
                DirectModuleAccess_Int dma_PTN_PATTERN = new DirectModuleAccess_Int("PTN_PATTERN");
                PpgTestPattern.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_PTN_PATTERN);
                PpgTestPattern.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_PTN_PATTERN);                //Twin Module
                this.Add(PpgTestPattern);
            }

            {
                // Allowed PRBS lengths, kept in order. The list position is what the module
                // stores, so reordering or inserting entries changes how existing module values
                // are read.
                List<string> lengthList = new List<string>() { "7", "9", "10", "11", "13", "15", "20", "23", "31" };
                // Text parameter starting at "15" rather than an enum, so the list below carries
                // the only mapping between the length text and the module value.
                ParamString PpgPatternLengthPRBS = new ParamString("PpgPatternLengthPRBS", "15");
                PpgPatternLengthPRBS.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module1, ":SOURce:PATTern:PRBS:LENGth");
                // Converts between length text and list position: "15" is written as 5, and a
                // stored 5 reads back as "15". Text not in the list gives -1, and a stored value
                // outside 0 to 8 makes the list indexer throw ArgumentOutOfRangeException.
                DirectModuleAccess_Int dma_PTN_PRBS_LEN = new DirectModuleAccess_Int("PTN_PRBS_LEN", text => lengthList.IndexOf(text), value => lengthList[(int)value]);
                PpgPatternLengthPRBS.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_PTN_PRBS_LEN);
                PpgPatternLengthPRBS.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_PTN_PRBS_LEN);                       //Twin Module
                this.Add(PpgPatternLengthPRBS);
            }

            // Level guard identifier and access object shared by both lane parameters below, which
            // differ only in module type and gating.
            ApplicationId ppgLevelGuard = TrainUSBParameter.LTSSMConfig_PPGOutput.PpgLevelGuard;
            DirectModuleAccess_Int ppgLevelGuardDma = new DirectModuleAccess_Int(ppgLevelGuard.CorbaKey);

            {
                // Lane 0 has initial index 0 (OFF) and is bound, for both the command and module
                // access, to U3MModule only.
                ParamEnum PpgLevelGuard_Lane0 = new ParamEnum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgLevelGuard_Lane0, 0);
                PpgLevelGuard_Lane0.AddItem("OFF", "0");
                PpgLevelGuard_Lane0.AddItem("ON", "1");
                PpgLevelGuard_Lane0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.U3MModule, ppgLevelGuard.RemoteComannd);
                PpgLevelGuard_Lane0.SetDirectModuleAccess(ParamBase.ModType.U3MModule, ppgLevelGuardDma);
                this.Add(PpgLevelGuard_Lane0);
            }

            {
                // CopyOutputSettingLane0toLane1 reads this lane-1 value and copies lane-0 output
                // settings only while it is "0".
                ParamEnum PpgLevelGuard_Lane1 = new ParamEnum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgLevelGuard_Lane1, 0);
                PpgLevelGuard_Lane1.AddItem("OFF", "0");
                PpgLevelGuard_Lane1.AddItem("ON", "1");
                PpgLevelGuard_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.U3M2Module, ppgLevelGuard.RemoteComannd);
                PpgLevelGuard_Lane1.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, ppgLevelGuardDma);               //Twin Module
                // Lane 1 is gated for both set and query by the option 20 check, so without that
                // option the level guard on the second module is neither written nor read.
                PpgLevelGuard_Lane1.SetScpiSetCommandCondition(jitter_level_condition);
                PpgLevelGuard_Lane1.SetScpiQueryCommandCondition(jitter_level_condition);
                PpgLevelGuard_Lane1.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, ppgLevelGuardDma);
                this.Add(PpgLevelGuard_Lane1);
            }

            {
                // Data interface identifier and key shared by both lanes; each lane reaches its
                // own module through the module type it is bound to.
                ApplicationId ppgOutputDataDefInterface = TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataDefInterface;
                DirectModuleAccess_Int dma_ppgOutputDataDefInterface = new DirectModuleAccess_Int(ppgOutputDataDefInterface.CorbaKey);

                {
                    // Lane-0 interface choices, starting at Variable. Apart from Variable (VAR)
                    // and LVPECL (LVP), the item values match the labels.
                    ParamEnum PpgOutputDataDefInterface_Lane0 = new ParamEnum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataDefInterface_Lane0, 0);
                    PpgOutputDataDefInterface_Lane0.AddItem("Variable", "VAR");
                    PpgOutputDataDefInterface_Lane0.AddItem("PCML", "PCML");
                    PpgOutputDataDefInterface_Lane0.AddItem("NCML", "NCML");
                    PpgOutputDataDefInterface_Lane0.AddItem("SCFL", "SCFL");
                    PpgOutputDataDefInterface_Lane0.AddItem("NECL", "NECL");
                    PpgOutputDataDefInterface_Lane0.AddItem("LVPECL", "LVP");
                    PpgOutputDataDefInterface_Lane0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.U3MModule, ppgOutputDataDefInterface.RemoteComannd);
                    // Prefixes the argument with "DATA,", so choosing PCML sends "DATA,PCML" with
                    // the interface command.
                    PpgOutputDataDefInterface_Lane0.SetScpiSetCommandArgFormat(delegate(string x) { return "DATA," + x.ToString(); });
                    PpgOutputDataDefInterface_Lane0.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgOutputDataDefInterface);
                    this.Add(PpgOutputDataDefInterface_Lane0);
                }

                {
                    // Lane 1 repeats the lane-0 item list; the two lists must stay in the same
                    // order, because CopyOutputSettingLane0toLane1 copies lane 0's text into this
                    // parameter.
                    ParamEnum PpgOutputDataDefInterface_Lane1 = new ParamEnum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataDefInterface_Lane1, 0);
                    PpgOutputDataDefInterface_Lane1.AddItem("Variable", "VAR");
                    PpgOutputDataDefInterface_Lane1.AddItem("PCML", "PCML");
                    PpgOutputDataDefInterface_Lane1.AddItem("NCML", "NCML");
                    PpgOutputDataDefInterface_Lane1.AddItem("SCFL", "SCFL");
                    PpgOutputDataDefInterface_Lane1.AddItem("NECL", "NECL");
                    PpgOutputDataDefInterface_Lane1.AddItem("LVPECL", "LVP");
                    PpgOutputDataDefInterface_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.U3M2Module, ppgOutputDataDefInterface.RemoteComannd);
                    PpgOutputDataDefInterface_Lane1.SetScpiSetCommandArgFormat(delegate(string x) { return "DATA," + x.ToString(); });
                    PpgOutputDataDefInterface_Lane1.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgOutputDataDefInterface);            //Twin Module
                    // As with the level guard, lane 1 is gated on option 20 for both set and
                    // query.
                    PpgOutputDataDefInterface_Lane1.SetScpiSetCommandCondition(jitter_level_condition);
                    PpgOutputDataDefInterface_Lane1.SetScpiQueryCommandCondition(jitter_level_condition);
                    PpgOutputDataDefInterface_Lane1.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgOutputDataDefInterface);
                    this.Add(PpgOutputDataDefInterface_Lane1);
                }
            }

            {
                // Amplitude access reads and writes real values with three decimals, and the
                // formatter prints with "F3", so 0.8m becomes "0.800".
                ApplicationId ppgOutputDataAmplitude = TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataAmplitude;
                DirectModuleAccess_Real dma_ppgOutputDataAmplitude = new DirectModuleAccess_Real(ppgOutputDataAmplitude.CorbaKey, 3,
                                                                                                 null,
                                                                                                 delegate(decimal val) { return val.ToString("F3"); });

                {
                    // Lane-0 amplitude ranges from 50.0 / 1000 (0.05) up to 1.0 in steps of 2.0 /
                    // 1000, with three digits, and starts at the maximum of 1.0.
                    ParamDouble PpgOutputDataAmplitude_Lane0 = new ParamDouble(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataAmplitude_Lane0, 1.0, 1.0, 50.0 / 1000, 3, 2.0 / 1000);
                    PpgOutputDataAmplitude_Lane0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.U3MModule, ppgOutputDataAmplitude.RemoteComannd);
                    // The argument is "DATA," followed by double.ToString(), so 0.8 is sent as
                    // "DATA,0.8".
                    PpgOutputDataAmplitude_Lane0.SetScpiSetCommandArgFormat(delegate(double x) { return "DATA," + x.ToString(); });
                    PpgOutputDataAmplitude_Lane0.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_ppgOutputDataAmplitude);
                    this.Add(PpgOutputDataAmplitude_Lane0);
                }

                {
                    // Lane 1 uses the same range and format as lane 0, so the amplitude copied
                    // from lane 0 in CopyOutputSettingLane0toLane1 always fits.
                    ParamDouble PpgOutputDataAmplitude_Lane1 = new ParamDouble(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataAmplitude_Lane1, 1.0, 1.0, 50.0 / 1000, 3, 2.0 / 1000);
                    PpgOutputDataAmplitude_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.U3M2Module, ppgOutputDataAmplitude.RemoteComannd);
                    PpgOutputDataAmplitude_Lane1.SetScpiSetCommandArgFormat(delegate(double x) { return "DATA," + x.ToString(); });
                    // Lane-1 amplitude is gated on option 20 for set as well as query.
                    PpgOutputDataAmplitude_Lane1.SetScpiSetCommandCondition(jitter_level_condition);                    //Dmod::UsbLinkTraining::CpsJitter
                    PpgOutputDataAmplitude_Lane1.SetScpiQueryCommandCondition(jitter_level_condition);
                    PpgOutputDataAmplitude_Lane1.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_ppgOutputDataAmplitude);                   //Twin Module
                    this.Add(PpgOutputDataAmplitude_Lane1);
                }
            }

            {
                ApplicationId ppgOutputJitterInput = TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputJitterInput;
                DirectModuleAccess_Int dma_ppgOutputJitterInput = new DirectModuleAccess_Int(ppgOutputJitterInput.CorbaKey);

                {
                    // Only lane 1 has a jitter input parameter, starting at index 1 (ON). Its set
                    // command is gated on option 20, but no query condition is set.
                    ParamEnum PpgOutputJitterInput_Lane1 = new ParamEnum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputJitterInput_Lane1, 1);
                    PpgOutputJitterInput_Lane1.AddItem("OFF", "0");
                    PpgOutputJitterInput_Lane1.AddItem("ON", "1");
                    PpgOutputJitterInput_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.U3M2Module, ppgOutputJitterInput.RemoteComannd);   //Twin Module
                    PpgOutputJitterInput_Lane1.SetScpiSetCommandCondition(jitter_level_condition);              //Dmod::UsbLinkTraining::CpsJitter
                    // Registered through SetDirectModuleSet, like the ED input lanes below, rather
                    // than SetDirectModuleAccess.
                    PpgOutputJitterInput_Lane1.SetDirectModuleSet(ParamBase.ModType.U3M2Module, dma_ppgOutputJitterInput);
                    this.Add(PpgOutputJitterInput_Lane1);
                }
            }

            {
                // Four ED sync modes map to the values "0" to "3", starting at Disable-Auto. The
                // command and the PCI_INHIBIT_MANUAL_ENABLE key both go to Module2 only.
                ParamEnum EdSyncWithPpg = new ParamEnum("EdSyncWithPpg", 0);
                EdSyncWithPpg.AddItem("Disable-Auto", "0");
                EdSyncWithPpg.AddItem("Disable-Manual", "1");
                EdSyncWithPpg.AddItem("Enable-Auto", "2");
                EdSyncWithPpg.AddItem("Enable-Manual", "3");
                EdSyncWithPpg.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SENS:INH:MAN:ENAB");
                DirectModuleAccess_Int dma_PCI_INHIBIT_MANUAL_ENABLE = new DirectModuleAccess_Int("PCI_INHIBIT_MANUAL_ENABLE");
                EdSyncWithPpg.SetDirectModuleAccess(ParamBase.ModType.Module2, dma_PCI_INHIBIT_MANUAL_ENABLE);
                this.Add(EdSyncWithPpg);
            }

            {
                // ED input interface identifier and access object shared by both lane parameters
                // that follow.
                ApplicationId edInputInterface = TrainUSBParameter.LTSSMConfig_EDInput.EdInputInterface;
                DirectModuleAccess_Int dma_edInputInterface = new DirectModuleAccess_Int(edInputInterface.CorbaKey);
                {
                    // Lane 0 starts at index 1, which selects DIF50, and both the command and the
                    // module set are bound to AgentU3MModule.
                    ParamEnum EdInputInterface_Lane0 = new ParamEnum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputInterface_Lane0, 1);
                    EdInputInterface_Lane0.AddItem("SING", "SING");
                    EdInputInterface_Lane0.AddItem("DIF50", "DIF50");
                    EdInputInterface_Lane0.AddItem("DIF100", "DIF100");
                    EdInputInterface_Lane0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3MModule, edInputInterface.RemoteComannd); //Dmod::UsbLinkTraining::EdInputA
                    EdInputInterface_Lane0.SetDirectModuleSet(ParamBase.ModType.AgentU3MModule, dma_edInputInterface);

                    this.Add(EdInputInterface_Lane0);
                }
                {
                    ParamEnum EdInputInterface_Lane1 = new ParamEnum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputInterface_Lane1, 1);
                    EdInputInterface_Lane1.AddItem("SING", "SING");
                    EdInputInterface_Lane1.AddItem("DIF50", "DIF50");
                    EdInputInterface_Lane1.AddItem("DIF100", "DIF100");
                    EdInputInterface_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3M2Module, edInputInterface.RemoteComannd); //Dmod::UsbLinkTraining::EdInputA
                    // This inline option 20 check duplicates jitter_level_condition and gates only
                    // the lane-1 set command. The same holds for every ED lane-1 parameter below.
                    EdInputInterface_Lane1.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement) { return moduleElement.IsOption((ushort)20); });  //Twin Module
                    EdInputInterface_Lane1.SetDirectModuleSet(ParamBase.ModType.AgentU3M2Module, dma_edInputInterface);                                //Twin Module

                    this.Add(EdInputInterface_Lane1);
                }
            }

            {
                ApplicationId edInputDifferential = TrainUSBParameter.LTSSMConfig_EDInput.EdInputDifferential;
                DirectModuleAccess_Int dma_edInputDifferential = new DirectModuleAccess_Int(edInputDifferential.CorbaKey);
                {
                    // Differential mode choices IND, TRAC and ALT are sent as written, starting at
                    // IND, and lane 0 is bound to the first agent module.
                    ParamEnum EdInputDifferential_Lane0 = new ParamEnum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputDifferential_Lane0, 0);
                    EdInputDifferential_Lane0.AddItem("IND", "IND");
                    EdInputDifferential_Lane0.AddItem("TRAC", "TRAC");
                    EdInputDifferential_Lane0.AddItem("ALT", "ALT");
                    EdInputDifferential_Lane0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3MModule, edInputDifferential.RemoteComannd); //Dmod::UsbLinkTraining::EdDiffPol
                    EdInputDifferential_Lane0.SetDirectModuleSet(ParamBase.ModType.AgentU3MModule, dma_edInputDifferential);

                    this.Add(EdInputDifferential_Lane0);
                }
                {
                    // Lane 1 mirrors lane 0 on AgentU3M2Module and adds the option 20 set gate.
                    ParamEnum EdInputDifferential_Lane1 = new ParamEnum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputDifferential_Lane1, 0);
                    EdInputDifferential_Lane1.AddItem("IND", "IND");
                    EdInputDifferential_Lane1.AddItem("TRAC", "TRAC");
                    EdInputDifferential_Lane1.AddItem("ALT", "ALT");
                    EdInputDifferential_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3M2Module, edInputDifferential.RemoteComannd); //Dmod::UsbLinkTraining::EdDiffPol
                    EdInputDifferential_Lane1.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement) { return moduleElement.IsOption((ushort)20); });  //Twin Module
                    EdInputDifferential_Lane1.SetDirectModuleSet(ParamBase.ModType.AgentU3M2Module, dma_edInputDifferential);

                    this.Add(EdInputDifferential_Lane1);
                }
            }

            {
                ApplicationId edInputThresholdData = TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdData;
                // Threshold access with three decimals and no custom formatter, unlike the PPG
                // real-valued accesses above.
                DirectModuleAccess_Real dma_edInputThresholdData = new DirectModuleAccess_Real(edInputThresholdData.CorbaKey, 3);
                {
                    // Data threshold ranges from -3.50 to 3.3 with three digits and a step of
                    // 0.001, starting at 0.0; both lanes use the same limits.
                    ParamNum EdInputThresholdData_Lane0 = new ParamNum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdData_Lane0, 0.0, 3.3, -3.50, 3, 0.001);
                    EdInputThresholdData_Lane0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3MModule, edInputThresholdData.RemoteComannd);    //Dmod::UsbLinkTraining::EdEyeThreshA
                    // The argument is "DATA," plus the number, so 0.25 is sent as "DATA,0.25".
                    EdInputThresholdData_Lane0.SetScpiSetCommandArgFormat(delegate(double x) { return "DATA," + x.ToString(); });
                    EdInputThresholdData_Lane0.SetDirectModuleSet(ParamBase.ModType.AgentU3MModule, dma_edInputThresholdData);
                    this.Add(EdInputThresholdData_Lane0);
                }

                {
                    // Lane-1 data threshold: same range and argument format, bound to
                    // AgentU3M2Module and gated on option 20 for sets only.
                    ParamNum EdInputThresholdData_Lane1 = new ParamNum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdData_Lane1, 0.0, 3.3, -3.50, 3, 0.001);
                    EdInputThresholdData_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3M2Module, edInputThresholdData.RemoteComannd);    //Dmod::UsbLinkTraining::EdEyeThreshA
                    EdInputThresholdData_Lane1.SetScpiSetCommandArgFormat(delegate(double x) { return "DATA," + x.ToString(); });
                    EdInputThresholdData_Lane1.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement) { return moduleElement.IsOption((ushort)20); });  //Twin Module
                    EdInputThresholdData_Lane1.SetDirectModuleSet(ParamBase.ModType.AgentU3M2Module, dma_edInputThresholdData);
                    this.Add(EdInputThresholdData_Lane1);
                }
            }

            {
                ApplicationId edInputThresholdXData = TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdXData;
                // The X-data threshold has its own identifier and access object but otherwise the
                // same shape as the data threshold.
                DirectModuleAccess_Real dma_edInputThresholdXData = new DirectModuleAccess_Real(edInputThresholdXData.CorbaKey, 3);

                {
                    ParamNum EdInputThresholdXData_Lane0 = new ParamNum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdXData_Lane0, 0.0, 3.3, -3.50, 3, 0.001);
                    EdInputThresholdXData_Lane0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3MModule, edInputThresholdXData.RemoteComannd);  //Dmod::UsbLinkTraining::EdEyeThreshB
                    // The only difference from the data threshold argument is the "XDAT," prefix,
                    // so 0.25 is sent as "XDAT,0.25" on the X-data command.
                    EdInputThresholdXData_Lane0.SetScpiSetCommandArgFormat(delegate(double x) { return "XDAT," + x.ToString(); });
                    EdInputThresholdXData_Lane0.SetDirectModuleSet(ParamBase.ModType.AgentU3MModule, dma_edInputThresholdXData);
                    this.Add(EdInputThresholdXData_Lane0);
                }

                {
                    // Lane-1 X-data threshold, bound to the second agent module and gated by the
                    // inline option 20 check.
                    ParamNum EdInputThresholdXData_Lane1 = new ParamNum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputThresholdXData_Lane1, 0.0, 3.3, -3.50, 3, 0.001);
                    EdInputThresholdXData_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3M2Module, edInputThresholdXData.RemoteComannd);  //Dmod::UsbLinkTraining::EdEyeThreshB
                    EdInputThresholdXData_Lane1.SetScpiSetCommandArgFormat(delegate(double x) { return "XDAT," + x.ToString(); });
                    EdInputThresholdXData_Lane1.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement) { return moduleElement.IsOption((ushort)20); });  //Twin Module
                    EdInputThresholdXData_Lane1.SetDirectModuleSet(ParamBase.ModType.AgentU3M2Module, dma_edInputThresholdXData);
                    this.Add(EdInputThresholdXData_Lane1);
                }
            }

            {
                ApplicationId edTerminationCondition = TrainUSBParameter.LTSSMConfig_EDInput.EdInputTerminationCond;
                DirectModuleAccess_Int dma_edTerminationCondition = new DirectModuleAccess_Int(edTerminationCondition.CorbaKey);
                {
                    // Termination choices GND and VAR are sent as written, with GND selected
                    // first; lane 0 is bound to the first agent module.
                    ParamEnum EdInputTerminationCond_Lane0 = new ParamEnum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputTerminationCond_Lane0, 0);
                    EdInputTerminationCond_Lane0.AddItem("GND", "GND");
                    EdInputTerminationCond_Lane0.AddItem("VAR", "VAR");
                    EdInputTerminationCond_Lane0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3MModule, edTerminationCondition.RemoteComannd);  //Dmod::UsbLinkTraining::EdTermA
                    EdInputTerminationCond_Lane0.SetDirectModuleSet(ParamBase.ModType.AgentU3MModule, dma_edTerminationCondition);

                    this.Add(EdInputTerminationCond_Lane0);
                }
                {
                    // Lane-1 termination, the same items with the option 20 set gate.
                    ParamEnum EdInputTerminationCond_Lane1 = new ParamEnum(TrainUSBParameter.LTSSMConfig_EDInput.EdInputTerminationCond_Lane1, 0);
                    EdInputTerminationCond_Lane1.AddItem("GND", "GND");
                    EdInputTerminationCond_Lane1.AddItem("VAR", "VAR");
                    EdInputTerminationCond_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3M2Module, edTerminationCondition.RemoteComannd);  //Dmod::UsbLinkTraining::EdTermA
                    EdInputTerminationCond_Lane1.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement) { return moduleElement.IsOption((ushort)20); });  //Twin Module
                    EdInputTerminationCond_Lane1.SetDirectModuleSet(ParamBase.ModType.AgentU3M2Module, dma_edTerminationCondition);

                    this.Add(EdInputTerminationCond_Lane1);
                }
            }

            {
                ApplicationId edClockJitterInput = TrainUSBParameter.LTSSMConfig_EDInput.EdClockJitterInput;
                DirectModuleAccess_Int dma_edClockJitterInput = new DirectModuleAccess_Int(edClockJitterInput.CorbaKey);
                {
                    // Only lane 1 has an ED clock jitter input. It starts at index 1 (ON) and,
                    // unlike the PPG jitter input, sends the words OFF and ON rather than digits.
                    ParamEnum EdClockJitterInput_Lane1 = new ParamEnum(TrainUSBParameter.LTSSMConfig_EDInput.EdClockJitterInput_Lane1, 1);
                    EdClockJitterInput_Lane1.AddItem("OFF", "OFF");
                    EdClockJitterInput_Lane1.AddItem("ON", "ON");
                    EdClockJitterInput_Lane1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.AgentU3M2Module, edClockJitterInput.RemoteComannd);    //Twin Module
                    EdClockJitterInput_Lane1.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement) { return moduleElement.IsOption((ushort)20); });  //Twin Module
                    EdClockJitterInput_Lane1.SetDirectModuleSet(ParamBase.ModType.AgentU3M2Module, dma_edClockJitterInput);
                    this.Add(EdClockJitterInput_Lane1);
                }
            }

            {
                // The first of four Normal/Extended access selectors (GTH, VCO, CDR, speed) that
                // share one shape: initial index 1 (Extended), a Module2 command, and one PCI key
                // bound to both agent module types.
                ParamEnum controlGTH = new ParamEnum("ControlGTHAccess", 1);
                controlGTH.AddItem("Normal", "0");
                controlGTH.AddItem("Extended", "1");
                controlGTH.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SYST:GTH:ACC");
                {
                    DirectModuleAccess_Int dma_PCI_GTH_PCIE_SEL = new DirectModuleAccess_Int("PCI_GTH_PCIE_SEL");
                    controlGTH.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_GTH_PCIE_SEL);
                    controlGTH.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_GTH_PCIE_SEL);                            //Twin Module
                    this.Add(controlGTH);
                }
            }

            {
                // VCO access selector, built the same way as the GTH selector.
                ParamEnum controlVCO = new ParamEnum("ControlVCOAccess", 1);
                controlVCO.AddItem("Normal", "0");
                controlVCO.AddItem("Extended", "1");
                controlVCO.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SYST:VCO:ACC");
                {
                    DirectModuleAccess_Int dma_PCI_VCO_PCIE_SEL = new DirectModuleAccess_Int("PCI_VCO_PCIE_SEL");
                    controlVCO.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_VCO_PCIE_SEL);
                    controlVCO.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_VCO_PCIE_SEL);                          //Twin Module
                    this.Add(controlVCO);
                }
            }

            {
                // CDR access selector, built the same way again.
                ParamEnum controlCDR = new ParamEnum("ControlCDRAccess", 1);
                controlCDR.AddItem("Normal", "0");
                controlCDR.AddItem("Extended", "1");
                controlCDR.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SYST:CDR:ACC");
                {
                    DirectModuleAccess_Int dma_PCI_CDR_PCIE_SEL = new DirectModuleAccess_Int("PCI_CDR_PCIE_SEL");
                    controlCDR.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_CDR_PCIE_SEL);
                    controlCDR.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_CDR_PCIE_SEL);                          //Twin Module
                    this.Add(controlCDR);
                }
            }

            {
                // Speed access selector, the last of the four Normal/Extended selectors.
                ParamEnum controlSPeed = new ParamEnum("ControlSpeedAccess", 1);
                controlSPeed.AddItem("Normal", "0");
                controlSPeed.AddItem("Extended", "1");
                controlSPeed.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SYST:SPE:ACC");
                {
                    DirectModuleAccess_Int dma_PCI_SPEED_ACCESS = new DirectModuleAccess_Int("PCI_SPEED_ACCESS");
                    controlSPeed.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_SPEED_ACCESS);
                    controlSPeed.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_SPEED_ACCESS);                        //Twin Module
                    this.Add(controlSPeed);
                }
            }

            {
                // The first of three clock source selectors where ED writes "0" and PCIe Logic
                // writes "1", starting at PCIe Logic, each sent to Module2 and bound to both agent
                // module types.
                ParamEnum control132ClkAuto = new ParamEnum("Control132ClkAuto", 1);
                control132ClkAuto.AddItem("ED", "0");
                control132ClkAuto.AddItem("PCIe Logic", "1");
                control132ClkAuto.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SYST:CLOC:AUT");
                {
                    DirectModuleAccess_Int dma_PCI_1_32CLK_AUTOCTRL = new DirectModuleAccess_Int("PCI_1_32CLK_AUTOCTRL");
                    control132ClkAuto.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_1_32CLK_AUTOCTRL);
                    control132ClkAuto.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_1_32CLK_AUTOCTRL);             //Twin Module
                    this.Add(control132ClkAuto);
                }
            }

            {
                // IQ filter clock selector, the same shape as the auto clock selector.
                ParamEnum control132ClkIqFilter = new ParamEnum("Control132ClkIqfilter", 1);
                control132ClkIqFilter.AddItem("ED", "0");
                control132ClkIqFilter.AddItem("PCIe Logic", "1");
                control132ClkIqFilter.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SYST:CLOC:IQF");
                {
                    DirectModuleAccess_Int dma_PCI_1_32CLK_IQFILTER = new DirectModuleAccess_Int("PCI_1_32CLK_IQFILTER");
                    control132ClkIqFilter.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_1_32CLK_IQFILTER);
                    control132ClkIqFilter.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_1_32CLK_IQFILTER);        //Twin Module
                    this.Add(control132ClkIqFilter);
                }
            }

            {
                // Module set clock selector, the last selector built this way; the phase selector
                // below is split per lane instead.
                ParamEnum controlA02ClkModSet = new ParamEnum("ControlA02ClkModSet", 1);
                controlA02ClkModSet.AddItem("ED", "0");
                controlA02ClkModSet.AddItem("PCIe Logic", "1");
                controlA02ClkModSet.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SYST:CLOC:MSET");
                {
                    DirectModuleAccess_Int dma_PCI_A02CLK_MOD_SET_SEL = new DirectModuleAccess_Int("PCI_A02CLK_MOD_SET_SEL");
                    controlA02ClkModSet.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PCI_A02CLK_MOD_SET_SEL);
                    controlA02ClkModSet.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PCI_A02CLK_MOD_SET_SEL);       //Twin Module
                    this.Add(controlA02ClkModSet);
                }
            }

            // Builds one phase selector per lane. Lane 0 gets AgentU3MModule and the name
            // "ControlA02ClkPhaseSet_Lane0", and lane 1 gets AgentU3M2Module and
            // "ControlA02ClkPhaseSet_Lane1". Raising the count above 2 would still map every
            // further lane to AgentU3M2Module.
            for (int lane = 0; lane < 2; lane++)
            {
                ParamBase.ModType laneModType = (lane == 0) ? ParamBase.ModType.AgentU3MModule : ParamBase.ModType.AgentU3M2Module;
                string laneParamName = "ControlA02ClkPhaseSet_Lane" + lane.ToString();
                ParamEnum controlA02ClkPhaseSetLane = new ParamEnum(laneParamName, 1);
                controlA02ClkPhaseSetLane.AddItem("ED", "0");
                controlA02ClkPhaseSetLane.AddItem("PCIe Logic", "1");
                // The command and the module access both use the lane's module type, so each
                // lane's ":SYST:CLOC:PSET" reaches only its own agent module.
                controlA02ClkPhaseSetLane.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, laneModType, ":SYST:CLOC:PSET");
                // A fresh access object is created on each pass, although both lanes use the same
                // PCI_A02CLK_DELAY_PHASE_SEL key.
                DirectModuleAccess_Int dma_PCI_A02CLK_DELAY_PHASE_SEL = new DirectModuleAccess_Int("PCI_A02CLK_DELAY_PHASE_SEL");
                controlA02ClkPhaseSetLane.SetDirectModuleAccess(laneModType, dma_PCI_A02CLK_DELAY_PHASE_SEL);
                this.Add(controlA02ClkPhaseSetLane);
            }

            {
                // ED pattern types mirror the PPG list in their first five entries, but the last
                // entry is "HSSB Data" where the PPG has "Sequence", so positions 0 to 4 are the
                // only ones that line up between the two.
                ParamEnum edTestPattern = new ParamEnum("EdTestPattern");
                edTestPattern.AddItem("PRBS");
                edTestPattern.AddItem("ZeroSubstitution");
                edTestPattern.AddItem("Data");
                edTestPattern.AddItem("Mixed");
                edTestPattern.AddItem("PAM4");
                edTestPattern.AddItem("HSSB Data");
                edTestPattern.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SENS:PATT:TYPE");
                {
                    DirectModuleAccess_Int dma_PATTERN_TESTPATTERN = new DirectModuleAccess_Int("PATTERN_TESTPATTERN");
                    edTestPattern.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PATTERN_TESTPATTERN);
                    edTestPattern.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PATTERN_TESTPATTERN);         //Twin Module
                    this.Add(edTestPattern);
                }
            }

            {
                // The same length list as the PPG side, declared again in this block; the ED and
                // PPG mappings stay equal only while both lists are kept identical.
                List<string> lengthList = new List<string>() { "7", "9", "10", "11", "13", "15", "20", "23", "31" };
                ParamString edPatternLengthPrbs = new ParamString("EdPatternLengthPRBS", "15");
                edPatternLengthPrbs.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":SENSe:PATTern:PRBS:LENGth");
                {
                    // Same text-to-position mapping as the PPG length: "23" is stored as 7, and 7
                    // reads back as "23".
                    DirectModuleAccess_Int dma_PATTERN_PRBS_LENGTH = new DirectModuleAccess_Int("PATTERN_PRBS_LENGTH", text => lengthList.IndexOf(text), value => lengthList[(int)value]);
                    edPatternLengthPrbs.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_PATTERN_PRBS_LENGTH);
                    edPatternLengthPrbs.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_PATTERN_PRBS_LENGTH);                //Twin Module
                    this.Add(edPatternLengthPrbs);
                }
            }
            {
                // LFPS receive ready flag from 0 to 1, reached through XItem 3218 on Module2 and
                // through the ":LTR:LINK:LFPS:STAT" command.
                ParamULong edLfpsRxReady = new ParamULong("EdLfpsRxReady", 0, 1, 0, 1);
                edLfpsRxReady.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":LTR:LINK:LFPS:STAT");

                DirectModuleAccess_XItem dma_LfpsRxRecvReady = new DirectModuleAccess_XItem((ushort)3218);
                edLfpsRxReady.SetDirectModuleAccess(ParamBase.ModType.Module2, dma_LfpsRxRecvReady);
                this.Add(edLfpsRxReady);
            }

            {
                // The first of a pair: the Data1 variant is bound to AgentU3MModule through XItem
                // 7968, and the Data2 variant below to AgentU3M2Module through 12064. Both items
                // write "0" or "1" and share one command string.
                ParamEnum sPysc2Disable0 = new ParamEnum("s_psyc_ptn2_disable_Data1", 0);
                sPysc2Disable0.AddItem("0");
                sPysc2Disable0.AddItem("1");
                sPysc2Disable0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":s_psyc_ptn2_disable");
                {
                    DirectModuleAccess_XItem dma_psycPtn2Disable = new DirectModuleAccess_XItem((ushort)7968);
                    sPysc2Disable0.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_psycPtn2Disable);
                    this.Add(sPysc2Disable0);
                }
            }

            {
                // Second-lane counterpart; it differs only in its name, XItem number and module
                // type.
                ParamEnum sPysc2Disable1 = new ParamEnum("s_psyc_ptn2_disable_Data2", 0);
                sPysc2Disable1.AddItem("0");
                sPysc2Disable1.AddItem("1");
                sPysc2Disable1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":s_psyc_ptn2_disable");
                {
                    DirectModuleAccess_XItem dma_psycPtn2Disable = new DirectModuleAccess_XItem((ushort)12064);
                    sPysc2Disable1.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_psycPtn2Disable);
                    this.Add(sPysc2Disable1);
                }
            }

            {

                // Pattern load area for Data1, from 0.0 to 1.0 in whole steps with 0 digits,
                // reached through XItem 7676 on AgentU3MModule.
                ParamNum gPatternLoadDataArea0 = new ParamNum("G_PATTERN_LOAD_AREA_Data1", 0.0, 1.0, 0.0, 0, 1.0);
                gPatternLoadDataArea0.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":G_PATTERN_LOAD_AREA");
                {
                    DirectModuleAccess_XItem dma_gPatternLoadArea = new DirectModuleAccess_XItem((ushort)7676);
                    gPatternLoadDataArea0.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_gPatternLoadArea);
                    this.Add(gPatternLoadDataArea0);
                }
            }

            {
                // Data2 counterpart on AgentU3M2Module through XItem 11772; it shares the
                // ":G_PATTERN_LOAD_AREA" command with Data1.
                ParamNum gPatternLoadDataArea1 = new ParamNum("G_PATTERN_LOAD_AREA_Data2", 0.0, 1.0, 0.0, 0, 1.0);
                gPatternLoadDataArea1.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Application, Param.ParamBase.ModType.Module2, ":G_PATTERN_LOAD_AREA");
                {
                    DirectModuleAccess_XItem dma_gPatternLoadArea = new DirectModuleAccess_XItem((ushort)11772);
                    gPatternLoadDataArea1.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_gPatternLoadArea);
                    this.Add(gPatternLoadDataArea1);
                }
            }

            {
                // Aux jitter source with items EXT and INT, starting at index 1 (INT). It is bound
                // only to Agent502CModule, for both the command and the AUX_SW module key.
                ParamEnum jitterChange = new ParamEnum("JitterAuxSelection", 1);
                jitterChange.AddItem("EXT(with SSC)", "EXT");
                jitterChange.AddItem("INT(without SSC)", "INT");
                jitterChange.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Application, ParamBase.ModType.Agent502CModule, ":OUTP:AUX:SEL");

                string swIntext = "AUX_SW";

                // The first conversion turns the string "0" into 1 and any other string into 0.
                System.Func<string, long> ValuetoIndexfunc = mx183000Aparam =>
                    mx183000Aparam == "0" ? 1 : 0;

                // The second conversion turns 0 into "1" and any other number into "0", so a round
                // trip through both conversions returns "0" and "1" unchanged.
                System.Func<long, string> IndextoValuefunc = mx190000Aparam =>
                    mx190000Aparam == 0 ? "1" : "0";

                DirectModuleAccess_Int jitterDirectModuleAccess = new DirectModuleAccess_Int(swIntext, ValuetoIndexfunc, IndextoValuefunc);

                // Set Method Setting
                jitterChange.SetDirectModuleAccess(ParamBase.ModType.Agent502CModule, jitterDirectModuleAccess);
                this.Add(jitterChange);
            }

            //Measure::PpgClockOutputType
            {
                // PPG output bitrate band with nine items whose values equal their labels,
                // starting at LOW. The two handlers below set it by the texts "4", "6" or "0".
                ParamEnum outputBitrate = new ParamEnum("PpgOutputBitrateSel", 0);
                outputBitrate.AddItem("LOW", "LOW");
                outputBitrate.AddItem("MIDD", "MIDD");
                outputBitrate.AddItem("MIDD1", "MIDD1");
                outputBitrate.AddItem("MIDD2", "MIDD2");
                outputBitrate.AddItem("HALF", "HALF");
                outputBitrate.AddItem("HALF1", "HALF1");
                outputBitrate.AddItem("HALF2", "HALF2");
                outputBitrate.AddItem("HIGH", "HIGH");
                outputBitrate.AddItem("HIGH1", "HIGH1");
                // Registered with a wait value of 1000, excluded from initialization and with
                // synchronization disabled, so it is driven by the handler below rather than by
                // model-wide initialization or sync.
                outputBitrate.SetScpiWait(1000);
                outputBitrate.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Application, ParamBase.ModType.Module1, ":NoCondCheck:" + "SYST:OUTP:BITR");
                outputBitrate.SetIgnoreInitialize(true);
                outputBitrate.SetSyncEnabled(false);

                {
                    // The set command is sent only while Measure's Ppg_CombinationCondition reads
                    // "0" or "1"; any other combination blocks the write, whatever this value is.
                    outputBitrate.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement)
                    {
                        string combination = Framework.Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString();
                        return combination == "0" || combination == "1";
                    });
                    outputBitrate.SetDependentParamChanged(
                        delegate(ParamBase pb, string modelName, string paramKey, string paramValue)
                        {
                            // A change of Measure's PpgClockOutputSel picks the text directly: "0"
                            // gives "4" and any other value gives "0". Returning true reports that
                            // this parameter handled the change.
                            if (modelName == "Measure" && paramKey == "PpgClockOutputSel")
                            {
                                if (paramValue == "0")
                                    pb.SetText("4");
                                else
                                    pb.SetText("0");
                                return true;
                            }
                            // When this model's Usb31Generation changes, the value is recomputed
                            // from Measure's current settings rather than from the generation
                            // value itself.
                            if (modelName == GetModelName() && paramKey == "Usb31Generation")
                            {
                                string combination = Framework.Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString();
                                string clockOutputSel = Framework.Models.GetParamEnum("Measure", "PpgClockOutputSel").ToString();
                                // With clock output "0", combination "0" gives "4" and combination
                                // "1" gives "6". Any other combination leaves the text unchanged
                                // but still returns true, while a clock output other than "0"
                                // always gives "0".
                                if (clockOutputSel == "0")
                                {
                                    if (combination == "0")
                                        pb.SetText("4");
                                    else if (combination == "1")
                                        pb.SetText("6");
                                }
                                else
                                {
                                    pb.SetText("0");
                                }
                                return true;
                            }
                            // Changes from any other model or key are not handled and leave the
                            // value as it is.
                            return false;
                        }
                    );
                }

                // The band is written to Module1 through MSC_CLOCK_IN_BAND, in addition to the
                // prefixed ":SYST:OUTP:BITR" command.
                DirectModuleAccess_Int dma_MSC_CLOCK_IN_BAND = new DirectModuleAccess_Int("MSC_CLOCK_IN_BAND");

                {
                    outputBitrate.SetDirectModuleAccess(ParamBase.ModType.Module1, dma_MSC_CLOCK_IN_BAND);
                    this.Add(outputBitrate);
                }
            }

            {
                // Subrate clock for clock output "1": Gen1 writes "50" and Gen2 writes "100",
                // starting at index 2. Because only two items exist, the starting index lies past
                // the item list.
                ParamEnum subrateClock = new ParamEnum("JitterSubrateClock", 2);
                subrateClock.AddItem("Gen1 (5.0 GT/s)", "50");
                subrateClock.AddItem("Gen2 (10.0 GT/s)", "100");
                subrateClock.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Application, ParamBase.ModType.Agent502CModule, ":OUTP:AUX:SUBR");

                {
                    // Each evaluation queries Measure's PpgClockOutputSel afresh before reading
                    // it, and it requires an Agent502CModule element to be present. The command
                    // goes out only when that module exists and the output reads "1".
                    subrateClock.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement)
                    {
                        Framework.ModelBase measureModel = Framework.Models.GetModel("Measure");
                        measureModel.SendScpiQueryCommand("PpgClockOutputSel");
                        string clockOutputSel = measureModel.GetParamEnum("PpgClockOutputSel").ToString();
                        return Framework.Models.ModuleManager.GetModuleElement(ParamBase.ModType.Agent502CModule) != null && clockOutputSel == "1";
                    });
                    subrateClock.SetDependentParamChanged(
                        delegate(ParamBase pb, string modelName, string paramKey, string paramValue)
                        {
                            Param.ParamEnum pe = (Param.ParamEnum)pb;
                            // Copies Usb31Generation's value text into this enum unchanged, so the
                            // generation parameter's values must match these item entries for the
                            // copy to select one.
                            if (modelName == GetModelName() && paramKey == "Usb31Generation")
                            {
                                pe.SetText(paramValue);
                                return true;
                            }
                            return false;
                        }
                    );
                }
                // Both subrate parameters write the SUBREFCLK_N key on Agent502CModule; which one
                // reaches the hardware is decided by their opposite clock output conditions.
                DirectModuleAccess_Int dma_SUBREFCLK_N = new DirectModuleAccess_Int("SUBREFCLK_N");
                {
                    subrateClock.SetDirectModuleAccess(ParamBase.ModType.Agent502CModule, dma_SUBREFCLK_N);
                    this.Add(subrateClock);
                }
            }

            {
                // Half-rate variant for clock output "0": the same labels, but Gen1 writes "25"
                // and Gen2 writes "50". It sends the same ":OUTP:AUX:SUBR" command as the
                // full-rate variant.
                ParamEnum subrateClock = new ParamEnum("JitterSubrateClockHalf", 2);
                subrateClock.AddItem("Gen1 (5.0 GT/s)", "25");
                subrateClock.AddItem("Gen2 (10.0 GT/s)", "50");
                subrateClock.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Application, ParamBase.ModType.Agent502CModule, ":OUTP:AUX:SUBR");

                {
                    // Identical to the full-rate condition except that it requires
                    // PpgClockOutputSel to read "0", so for any one reading only one of the two
                    // subrate parameters passes.
                    subrateClock.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement)
                    {
                        Framework.ModelBase measureModel = Framework.Models.GetModel("Measure");
                        measureModel.SendScpiQueryCommand("PpgClockOutputSel");
                        string clockOutputSel = measureModel.GetParamEnum("PpgClockOutputSel").ToString();
                        return Framework.Models.ModuleManager.GetModuleElement(ParamBase.ModType.Agent502CModule) != null && clockOutputSel == "0";
                    });
                    subrateClock.SetDependentParamChanged(
                        delegate(ParamBase pb, string modelName, string paramKey, string paramValue)
                        {
                            Param.ParamEnum pe = (Param.ParamEnum)pb;
                            // The same Usb31Generation copy as the full-rate variant, applied to
                            // this parameter's own item list.
                            if (modelName == GetModelName() && paramKey == "Usb31Generation")
                            {
                                pe.SetText(paramValue);
                                return true;
                            }
                            return false;
                        }
                    );
                }
                DirectModuleAccess_Int dma_SUBREFCLK_N = new DirectModuleAccess_Int("SUBREFCLK_N");
                {
                    subrateClock.SetDirectModuleAccess(ParamBase.ModType.Agent502CModule, dma_SUBREFCLK_N);
                    this.Add(subrateClock);
                }
            }

            {
                // Block reset from 0 to 1, sent to both Module1 and Module2 and bound through
                // PCI_BLCK_RST to all four U3M and agent module types.
                ParamLong epBlockReset = new ParamLong("EpBlockReset", 0, 1, 0, 1);
                epBlockReset.SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Application, ParamBase.ModType.Module1, ParamBase.ModType.Module2, ":SYST:BLOC:RES");
                DirectModuleAccess_Int dma_blockReset = new DirectModuleAccess_Int("PCI_BLCK_RST");
                epBlockReset.SetDirectModuleAccess(ParamBase.ModType.U3MModule, dma_blockReset);
                epBlockReset.SetDirectModuleAccess(ParamBase.ModType.U3M2Module, dma_blockReset);                   //Twin Module
                epBlockReset.SetDirectModuleAccess(ParamBase.ModType.AgentU3MModule, dma_blockReset);
                epBlockReset.SetDirectModuleAccess(ParamBase.ModType.AgentU3M2Module, dma_blockReset);              //Twin Module
                this.Add(epBlockReset);
            }

            {
                // Display-only LTSSM aux trigger. The identifier supplies its name, key and
                // command, and the command is registered as Local rather than Application, unlike
                // every other parameter in the constructor.
                ApplicationId ltssmAuxOutputTriggerDisplay = TrainUSBParameter.LTSSMConfig_PPGOutput.LtssmAuxOutputTriggerDisplay;
                DirectModuleAccess_Int ltssmAuxOutputTriggerDma = new DirectModuleAccess_Int(ltssmAuxOutputTriggerDisplay.CorbaKey);
                ltssmAuxOutputTriggerDma.StripDataIF = true; // for display check box directsetall continually 
                ParamEnum ltssmAuxOutputTrigger = new ParamEnum(ltssmAuxOutputTriggerDisplay.Name, 0);
                ltssmAuxOutputTrigger.AddItem("OFF", "0");
                ltssmAuxOutputTrigger.AddItem("ON", "1");

                ltssmAuxOutputTrigger.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Local, Param.ParamBase.ModType.Module1, ltssmAuxOutputTriggerDisplay.RemoteComannd);
                // Written to Module1 through SetDirectModuleSet, and the value text follows
                // Measure's SQAConnectState through UpdatePropertyOnlyScreen.
                ltssmAuxOutputTrigger.SetDirectModuleSet(ParamBase.ModType.Module1, ltssmAuxOutputTriggerDma);
                ltssmAuxOutputTrigger.SetDependentParamChanged(UpdatePropertyOnlyScreen);
                this.Add(ltssmAuxOutputTrigger);
            }

            {
                // Dut LTSSM Control Setting
                ApplicationId linkSkpCustomDisplay = TrainUSBParameter.LTSSMConfig_EDInput.LinkSkpCustomDisplay;
                // Display-only SKP custom switch with OFF and ON as "0" and "1". Its Local command
                // is bound to Module2, and its module set goes to both agent module types.
                DirectModuleAccess_Int linkSkpCustomDma = new DirectModuleAccess_Int(linkSkpCustomDisplay.CorbaKey);
                ParamEnum linkSkpCustom = new ParamEnum(linkSkpCustomDisplay.Name, 0);
                linkSkpCustom.AddItem("OFF", "0");
                linkSkpCustom.AddItem("ON", "1");
                linkSkpCustom.SetScpiSetCommandFormat(Param.ParamBase.ScpiCmdType.Local, Param.ParamBase.ModType.Module2, linkSkpCustomDisplay.RemoteComannd);
                linkSkpCustom.SetDirectModuleSet(ParamBase.ModType.AgentU3MModule, linkSkpCustomDma);
                linkSkpCustom.SetDirectModuleSet(ParamBase.ModType.AgentU3M2Module, linkSkpCustomDma);
                // Shares UpdatePropertyOnlyScreen with the aux trigger, so both display parameters
                // take their text straight from Measure's SQAConnectState.
                linkSkpCustom.SetDependentParamChanged(UpdatePropertyOnlyScreen);
                this.Add(linkSkpCustom);
            }
        }

        /// <summary>
        /// Copy the output setting of Lane#0 to Lane#1
        /// </summary>
        public void CopyOutputSettingLane0toLane1()
        {
            //Get the current Lane#1 status.
            SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgLevelGuard_Lane1);
            //Lane parameters are not synchronized except in the time visualization mode.
            //In time visualization mode, single lane is in use and the Lane#1 does not become effective.
            if (GetParamEnum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgLevelGuard_Lane1).ToString() == "0")
            {
                // Both interface values are refreshed by query before the copy, so lane 1 receives
                // lane 0's current module value rather than a cached one.
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataDefInterface_Lane0);
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataDefInterface_Lane1);

                String value = GetParamEnum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataDefInterface_Lane0).ToString();
                //Ignore the syncronization to the dependent param's Model/Module/Parameter.
                GetParamEnum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataDefInterface_Lane1).SetText(value);

                // The amplitude is copied with SetValue as a number, while the interface above is
                // copied as text. Lane 1's range matches lane 0's, so any lane-0 amplitude is
                // accepted.
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataAmplitude_Lane0);
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataAmplitude_Lane1);

                double value2 = GetParamNum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataAmplitude_Lane0).GetValue();
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGOutput.PpgOutputDataAmplitude_Lane1).SetValue(value2);
            }

            //Initialize the preset control and the calculation of the pre-cursor and post-cursor.
            {
                // This step runs whether or not the lanes were copied. It looks up the
                // USBLinkTraining_Config model and re-sends its EmphasisStandard and then
                // EmphasisPreset, in that order.
                Framework.ModelBase ltssmConfigBase = Framework.Models.GetModel("USBLinkTraining_Config");
                ltssmConfigBase.SendScpiCommand("EmphasisStandard");
                ltssmConfigBase.SendScpiCommand("EmphasisPreset");
            }

            //Update the de-emphasis values for all lanes.
            {
                //Display blank values because the order of core processing is different from the actual update order.
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPreCursor3.Name).SetTextWithoutDependency(String.Empty);
                // Pre-cursor 2 and pre-cursor 1 are blanked the same way as pre-cursor 3, without
                // triggering dependents.
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPreCursor2.Name).SetTextWithoutDependency(String.Empty);
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPreCursor1.Name).SetTextWithoutDependency(String.Empty);

                // The six post-cursors are blanked as well, so every cursor shows empty until its
                // query below refills it.
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor1.Name).SetTextWithoutDependency(String.Empty);
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor2.Name).SetTextWithoutDependency(String.Empty);
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor3.Name).SetTextWithoutDependency(String.Empty);
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor4.Name).SetTextWithoutDependency(String.Empty);
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor5.Name).SetTextWithoutDependency(String.Empty);
                GetParamNum(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor6.Name).SetTextWithoutDependency(String.Empty);

                // Re-reads all nine cursors from the module in the same pre-then-post order. The
                // blanking above must come first, or the stale values would stay visible until
                // each query returns.
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPreCursor3.Name);
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPreCursor2.Name);
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPreCursor1.Name);

                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor1.Name);
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor2.Name);
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor3.Name);
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor4.Name);
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor5.Name);
                SendScpiQueryCommand(TrainUSBParameter.LTSSMConfig_PPGEmphasis.PpgDeemphasisPostCursor6.Name);
            }
        }

        /// <summary>
        /// Converts the hexadecimal log trigger text into its decimal value.
        /// </summary>
        private bool CapturingLogTriggerDecChanged(ParamBase pb, string model, string key, string value)
        {
            // Handles only changes to CapturingLogTrigger in this same model. Every lower-case "x"
            // is removed, then the text is parsed as hex: "0x1F" becomes "01F", which gives 31 and
            // is stored as the text "31".
            if (model == GetModelName() && key == "CapturingLogTrigger")
            {
                long decValue = 0;
                // An upper-case "X" is not removed, so "0X1F" fails to parse. Any text that is not
                // valid hex makes the method return false and leaves the decimal value as it was.
                if (long.TryParse(value.Replace("x", string.Empty), System.Globalization.NumberStyles.HexNumber, null, out decValue))
                {
                    pb.SetText(decValue.ToString());
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Updates the LTC2600 DAC setting from the LFPS differential voltage options.
        /// </summary>
        private static bool LTC2600DAC_RecieveSqaEvent(ParamBase pb, string model, string key, string value)
        {
            // Reacts only to the USBLinkTraining_Option model. Selecting "0" gives the fixed code
            // 0xCF00, and the two tune keys add their parsed value to 0xA000 or 0xA180. For
            // example, Tune1200mV "5" while the select is "2" gives 0xA185.
            if (model == "USBLinkTraining_Option")
            {
                long dacValue;
                if (key == "LfpsVdiffppSelect" && value == "0")
                {
                    dacValue = 0xCF00;
                }
                else if (key == "LfpsVdiffppTune1000mV" && Framework.Models.GetParamEnum("USBLinkTraining_Option", "LfpsVdiffppSelect").ToString() == "1")
                {
                    // long.Parse throws FormatException on text that is not an integer, so the
                    // tune value must arrive as plain decimal digits.
                    dacValue = 0xA000 + long.Parse(value);
                }
                else if (key == "LfpsVdiffppTune1200mV" && Framework.Models.GetParamEnum("USBLinkTraining_Option", "LfpsVdiffppSelect").ToString() == "2")
                {
                    dacValue = 0xA180 + long.Parse(value);
                }
                else
                {
                    return false;
                }

                // Assumes the parameter is a ParamULong, as the DAC code parameter is. Writing
                // only when the code differs avoids re-sending an unchanged value, and in that
                // case the method returns false.
                ParamULong dac = (ParamULong)pb;
                if (dac.GetValue() != dacValue)
                {
                    dac.SetValue((double)dacValue);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the SQA connection state for display-only parameters.
        /// </summary>
        private static bool UpdatePropertyOnlyScreen(ParamBase pb, string model, string key, string value)
        {
            // Copies the text of Measure's SQAConnectState into the parameter unchanged and
            // reports it as handled; any other model or key is ignored with false.
            if (model == "Measure" && key == "SQAConnectState")
            {
                pb.SetText(value);
                return true;
            }
            return false;
        }
    }
}

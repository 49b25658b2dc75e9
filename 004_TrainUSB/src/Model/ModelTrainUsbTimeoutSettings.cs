/*
 * Builds the timeout-settings model for the USB training application as a set of numeric
 * parameters. Each parameter gets a remote command and a direct register or item access for the
 * CTLE and MONITOR module types, and is then passed to Add. The first group takes names, item
 * codes and remote commands from TrainUSBParameter.TimeoutSetting. In that group the active and
 * configuration conditions come in Gen1/Gen2 pairs that react to the Usb31Specification parameter
 * of USBLinkTraining_Config. The second group uses raw command strings and register names, is
 * created with SetEnable(false), and stores tenths offset from a base in sign-magnitude form
 * through ToFpgaValue and ToAppValue. Two of these move their range and base with isX2Mode, which
 * both their change handlers and SyncWithUnit keep in step.
 */
using Framework;
using Framework.Param;
using Framework.SqaAccess;
using System;
using System.Windows.Forms;

using static Framework.Param.ParamBase;
using static Framework.Param.ParamNum;

namespace TrainUSB.Model
{
    /// <summary>
    /// The model's base is built with true, SyncType.XitemSet and the caller's key. All of its
    /// state lives in the parameters registered by Add in the constructor, and SyncWithUnit later
    /// looks two of them up again by name.
    /// </summary>
    internal class ModelTrainUsbTimeoutSettings : ModelTrainUsbBase
    {
        #region Constructors (1)

        /// <summary>
        /// Each block follows the same order: fetch the FirmId, create one access object from its
        /// ItemCode, create the parameter, attach the command format and the access for CTLE and
        /// MONITOR, then Add. Because one access object is created per setting and attached to both
        /// module types, CTLE and MONITOR share that single instance.
        /// </summary>
        public ModelTrainUsbTimeoutSettings(string key) : base(true, SyncType.XitemSet, key)
        {
            // param is reassigned at the head of every block. Each later use of param.ItemCode and
            // param.RemoteComannd in a block refers to the entry fetched there, so a block that
            // skipped the reassignment would reuse the previous setting's item and command.
            FirmId param = TrainUSBParameter.TimeoutSetting.LtssmCondLfpsTx;
            var x_LtssmCondLfpsTx               = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondLfpsTx_parm            = new ParamLong(param.Name, 16, 255, 16, 1);
            // The command format is registered for ModType.All, while the direct access below is
            // attached only for CTLE and MONITOR.
            LtssmCondLfpsTx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondLfpsTx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondLfpsTx);
            LtssmCondLfpsTx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondLfpsTx);
            Add(LtssmCondLfpsTx_parm);


            // Same pattern as the block above with another FirmId; only the numeric arguments to
            // ParamLong change from block to block in this group.
            param = TrainUSBParameter.TimeoutSetting.LtssmCondLfpsTx2;
            var x_LtssmCondLfpsTx2              = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondLfpsTx2_parm           = new ParamLong(param.Name, 4, 255, 4, 1);
            LtssmCondLfpsTx2_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondLfpsTx2_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondLfpsTx2);
            LtssmCondLfpsTx2_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondLfpsTx2);
            Add(LtssmCondLfpsTx2_parm);


            param = TrainUSBParameter.TimeoutSetting.LtssmCondLfpsRx;
            var x_LtssmCondLfpsRx               = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondLfpsRx_parm            = new ParamLong(param.Name, 2, 255, 2, 1);
            LtssmCondLfpsRx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondLfpsRx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondLfpsRx);
            LtssmCondLfpsRx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondLfpsRx);
            Add(LtssmCondLfpsRx_parm);


            param = TrainUSBParameter.TimeoutSetting.LtssmCondRxeqTxG1;
            var x_LtssmCondRxeqTxG1             = new DirectModuleAccess_XItem(param.ItemCode);
            // The two RxeqTx entries use far larger numbers than the neighbouring entries, with
            // 1048575 as the second argument in both. G1 and G2 differ only in the first and
            // fourth arguments, 65536 against 524288.
            var LtssmCondRxeqTxG1_parm          = new ParamLong(param.Name, 65536, 1048575, 65536, 1);
            LtssmCondRxeqTxG1_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondRxeqTxG1_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondRxeqTxG1);
            LtssmCondRxeqTxG1_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondRxeqTxG1);
            Add(LtssmCondRxeqTxG1_parm);


            param = TrainUSBParameter.TimeoutSetting.LtssmCondRxeqTxG2;
            var x_LtssmCondRxeqTxG2             = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondRxeqTxG2_parm          = new ParamLong(param.Name, 524288, 1048575, 524288, 1);
            LtssmCondRxeqTxG2_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondRxeqTxG2_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondRxeqTxG2);
            LtssmCondRxeqTxG2_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondRxeqTxG2);
            Add(LtssmCondRxeqTxG2_parm);


            param = TrainUSBParameter.TimeoutSetting.LtssmCondScd1Tx;
            var x_LtssmCondScd1Tx               = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondScd1Tx_parm            = new ParamLong(param.Name, 2, 255, 2, 1);
            LtssmCondScd1Tx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondScd1Tx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondScd1Tx);
            LtssmCondScd1Tx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondScd1Tx);
            Add(LtssmCondScd1Tx_parm);

            param = TrainUSBParameter.TimeoutSetting.LtssmCondScd1Rx;
            var x_LtssmCondScd1Rx               = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondScd1Rx_parm            = new ParamLong(param.Name, 1, 255, 1, 1);
            LtssmCondScd1Rx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondScd1Rx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondScd1Rx);
            LtssmCondScd1Rx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondScd1Rx);
            Add(LtssmCondScd1Rx_parm);


            param = TrainUSBParameter.TimeoutSetting.LtssmCondScd2Tx;
            var x_LtssmCondScd2Tx               = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondScd2Tx_parm            = new ParamLong(param.Name, 2, 255, 2, 1);
            LtssmCondScd2Tx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondScd2Tx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondScd2Tx);
            LtssmCondScd2Tx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondScd2Tx);
            Add(LtssmCondScd2Tx_parm);

            param = TrainUSBParameter.TimeoutSetting.LtssmCondScd2Rx;
            var x_LtssmCondScd2Rx               = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondScd2Rx_parm            = new ParamLong(param.Name, 1, 255, 1, 1);
            LtssmCondScd2Rx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondScd2Rx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondScd2Rx);
            LtssmCondScd2Rx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondScd2Rx);
            Add(LtssmCondScd2Rx_parm);

            param = TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPmatchTx;
            var x_LtssmCondLbpmPmatchTx         = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondLbpmPmatchTx_parm      = new ParamLong(param.Name, 4, 255, 4, 1);
            LtssmCondLbpmPmatchTx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondLbpmPmatchTx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondLbpmPmatchTx);
            LtssmCondLbpmPmatchTx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondLbpmPmatchTx);
            Add(LtssmCondLbpmPmatchTx_parm);

            param = TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPmatchRx;
            var x_LtssmCondLbpmPmatchRx         = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondLbpmPmatchRx_parm      = new ParamLong(param.Name, 2, 255, 2, 1);
            LtssmCondLbpmPmatchRx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondLbpmPmatchRx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondLbpmPmatchRx);
            LtssmCondLbpmPmatchRx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondLbpmPmatchRx);
            Add(LtssmCondLbpmPmatchRx_parm);


            param = TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPcfgTx;
            var x_LtssmCondLbpmPcfgTx           = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondLbpmPcfgTx_parm        = new ParamLong(param.Name, 4, 255, 4, 1);
            LtssmCondLbpmPcfgTx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondLbpmPcfgTx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondLbpmPcfgTx);
            LtssmCondLbpmPcfgTx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondLbpmPcfgTx);
            Add(LtssmCondLbpmPcfgTx_parm);

            param = TrainUSBParameter.TimeoutSetting.LtssmCondLbpmPcfgRx;
            var x_LtssmCondLbpmPcfgRx           = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondLbpmPcfgRx_parm        = new ParamLong(param.Name, 2, 255, 2, 1);
            LtssmCondLbpmPcfgRx_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondLbpmPcfgRx_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondLbpmPcfgRx);
            LtssmCondLbpmPcfgRx_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondLbpmPcfgRx);
            Add(LtssmCondLbpmPcfgRx_parm);

            // From here on, each FirmId backs two parameters, one per generation. Both share the
            // item code, the remote command and the same XItem instance. They take their names
            // from separate _Gen1 and _Gen2 entries, so the model holds two independent values for
            // one unit setting.
            param = TrainUSBParameter.TimeoutSetting.LtssmCondActvTx;
            var x_LtssmCondActvTx               = new DirectModuleAccess_XItem(param.ItemCode);
            
            // Gen1 variant. It is paired below with isGen1Condition as its send condition and with
            // a handler that acts only when the new specification maps to Gen1.
            var LtssmCondActvTx_Gen1_parm       = new ParamLong(TrainUSBParameter.TimeoutSetting.LtssmCondActvTx_Gen1, 0, 65535, 0, 1);

            // Runs when another parameter changes, and handles only
            // USBLinkTraining_Config.Usb31Specification. The new value is mapped through
            // SelectedGeneration; if the result is Gen1, this parameter's command is sent again
            // with 30000 as the second argument to SendScpiCommand. Every path returns false,
            // including after a send, and unlike the polling handlers further down, this handler
            // never changes the parameter's own range or value.
            LtssmCondActvTx_Gen1_parm.SetDependentParamChanged(
                 (pb, modelName, paramName, newValue) =>
                {
                    if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                    {
                        var generation = SelectedGeneration(newValue);
                        if (generation == GenerationNumber.Gen1)
                        {
                            // The key comes from pb.GetParamKey() rather than a captured name, so
                            // the command sent belongs to whichever parameter the handler was
                            // called with.
                            SendScpiCommand(pb.GetParamKey(), 30000);
                            return false;
                        }
                    }
                    return false;
                }
                );
            LtssmCondActvTx_Gen1_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            // The Gen1 and Gen2 twins share the command format, item and access object. The
            // condition passed here is the setup step that differs between them.
            LtssmCondActvTx_Gen1_parm.SetScpiSetCommandCondition(isGen1Condition);
            LtssmCondActvTx_Gen1_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondActvTx);
            LtssmCondActvTx_Gen1_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondActvTx);
            Add(LtssmCondActvTx_Gen1_parm);

            // Gen2 twin of the block above: same numeric arguments (0 and 65535), isGen2Condition,
            // and a handler that re-sends only when SelectedGeneration returns Gen2. If the
            // mapping yields neither Gen1 nor Gen2, neither twin re-sends anything.
            var LtssmCondActvTx_Gen2_parm       = new ParamLong(TrainUSBParameter.TimeoutSetting.LtssmCondActvTx_Gen2, 0, 65535, 0, 1);
            LtssmCondActvTx_Gen2_parm.SetDependentParamChanged(
                 (pb, modelName, paramName, newValue) =>
                {
                    if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                    {
                        var generation = SelectedGeneration(newValue);
                        if (generation == GenerationNumber.Gen2)
                        {
                            SendScpiCommand(pb.GetParamKey(), 30000);
                            return false;
                        }
                    }
                    return false;
                }
                );
            LtssmCondActvTx_Gen2_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondActvTx_Gen2_parm.SetScpiSetCommandCondition(isGen2Condition);
            LtssmCondActvTx_Gen2_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondActvTx);
            LtssmCondActvTx_Gen2_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondActvTx);
            Add(LtssmCondActvTx_Gen2_parm);

            // ActvRx pair. It has the same structure as ActvTx but uses 8 instead of 0 as the
            // first and fourth argument.
            param = TrainUSBParameter.TimeoutSetting.LtssmCondActvRx;
            var x_LtssmCondActvRx               = new DirectModuleAccess_XItem(param.ItemCode);

            var LtssmCondActvRx_Gen1_parm       = new ParamLong(TrainUSBParameter.TimeoutSetting.LtssmCondActvRx_Gen1, 8, 65535, 8, 1);
            LtssmCondActvRx_Gen1_parm.SetDependentParamChanged(
                (pb, modelName, paramName, newValue) =>
               {
                   if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                   {
                       var generation = SelectedGeneration(newValue);
                       if (generation == GenerationNumber.Gen1)
                       {
                           SendScpiCommand(pb.GetParamKey(), 30000);
                           return false;
                       }
                   }
                   return false;
               }
               );
            LtssmCondActvRx_Gen1_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondActvRx_Gen1_parm.SetScpiSetCommandCondition(isGen1Condition);
            LtssmCondActvRx_Gen1_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondActvRx);
            LtssmCondActvRx_Gen1_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondActvRx);
            Add(LtssmCondActvRx_Gen1_parm);

            var LtssmCondActvRx_Gen2_parm       = new ParamLong(TrainUSBParameter.TimeoutSetting.LtssmCondActvRx_Gen2, 8, 65535, 8, 1);
            LtssmCondActvRx_Gen2_parm.SetDependentParamChanged(
                 (pb, modelName, paramName, newValue) =>
                {
                    if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                    {
                        var generation = SelectedGeneration(newValue);
                        if (generation == GenerationNumber.Gen2)
                        {
                            SendScpiCommand(pb.GetParamKey(), 30000);
                            return false;
                        }
                    }
                    return false;
                }
                );
            LtssmCondActvRx_Gen2_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondActvRx_Gen2_parm.SetScpiSetCommandCondition(isGen2Condition);
            LtssmCondActvRx_Gen2_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondActvRx);
            LtssmCondActvRx_Gen2_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondActvRx);
            Add(LtssmCondActvRx_Gen2_parm);


            // CfgTx pair, with 16 in place of 8. The handlers are copies of the ones above and
            // differ only in the generation they test.
            param = TrainUSBParameter.TimeoutSetting.LtssmCondCfgTx;
            var x_LtssmCondCfgTx                = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondCfgTx_Gen1_parm        = new ParamLong(TrainUSBParameter.TimeoutSetting.LtssmCondCfgTx_Gen1, 16, 65535, 16, 1);
            LtssmCondCfgTx_Gen1_parm.SetDependentParamChanged(
                 (pb, modelName, paramName, newValue) =>
                {
                    if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                    {
                        var generation = SelectedGeneration(newValue);
                        if (generation == GenerationNumber.Gen1)
                        {
                            SendScpiCommand(pb.GetParamKey(), 30000);
                            return false;
                        }
                    }
                    return false;
                }
                );
            LtssmCondCfgTx_Gen1_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondCfgTx_Gen1_parm.SetScpiSetCommandCondition(isGen1Condition);
            LtssmCondCfgTx_Gen1_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondCfgTx);
            LtssmCondCfgTx_Gen1_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondCfgTx);
            Add(LtssmCondCfgTx_Gen1_parm);

            var LtssmCondCfgTx_Gen2_parm        = new ParamLong(TrainUSBParameter.TimeoutSetting.LtssmCondCfgTx_Gen2, 16, 65535, 16, 1);
            LtssmCondCfgTx_Gen2_parm.SetDependentParamChanged(
                 (pb, modelName, paramName, newValue) =>
                {
                    if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                    {
                        var generation = SelectedGeneration(newValue);
                        if (generation == GenerationNumber.Gen2)
                        {
                            SendScpiCommand(pb.GetParamKey(), 30000);
                            return false;
                        }
                    }
                    return false;
                }
                );
            LtssmCondCfgTx_Gen2_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondCfgTx_Gen2_parm.SetScpiSetCommandCondition(isGen2Condition);
            LtssmCondCfgTx_Gen2_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondCfgTx);
            LtssmCondCfgTx_Gen2_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondCfgTx);
            Add(LtssmCondCfgTx_Gen2_parm);

            // CfgRx pair, again with 8. This is the last block driven by TimeoutSetting entries
            // before the raw-command parameters begin.
            param = TrainUSBParameter.TimeoutSetting.LtssmCondCfgRx;
            var x_LtssmCondCfgRx                = new DirectModuleAccess_XItem(param.ItemCode);
            var LtssmCondCfgRx_Gen1_parm        = new ParamLong(TrainUSBParameter.TimeoutSetting.LtssmCondCfgRx_Gen1, 8, 65535, 8, 1);
            LtssmCondCfgRx_Gen1_parm.SetDependentParamChanged(
                (pb, modelName, paramName, newValue) =>
               {
                   if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                   {
                       var generation = SelectedGeneration(newValue);
                       if (generation == GenerationNumber.Gen1)
                       {
                           SendScpiCommand(pb.GetParamKey(), 30000);
                           return false;
                       }
                   }
                   return false;
               }
               );
            LtssmCondCfgRx_Gen1_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondCfgRx_Gen1_parm.SetScpiSetCommandCondition(isGen1Condition);
            LtssmCondCfgRx_Gen1_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondCfgRx);
            LtssmCondCfgRx_Gen1_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondCfgRx);
            Add(LtssmCondCfgRx_Gen1_parm);

            var LtssmCondCfgRx_Gen2_parm        = new ParamLong(TrainUSBParameter.TimeoutSetting.LtssmCondCfgRx_Gen2, 8, 65535, 8, 1);
            LtssmCondCfgRx_Gen2_parm.SetDependentParamChanged(
                 (pb, modelName, paramName, newValue) =>
                {
                    if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                    {
                        var generation = SelectedGeneration(newValue);
                        if (generation == GenerationNumber.Gen2)
                        {
                            SendScpiCommand(pb.GetParamKey(), 30000);
                            return false;
                        }
                    }
                    return false;
                }
                );
            LtssmCondCfgRx_Gen2_parm.SetScpiSetCommandFormat(ScpiCmdType.SCPI, ModType.All, param.RemoteComannd);
            LtssmCondCfgRx_Gen2_parm.SetScpiSetCommandCondition(isGen2Condition);
            LtssmCondCfgRx_Gen2_parm.SetDirectModuleAccess(ModType.CTLE, x_LtssmCondCfgRx);
            LtssmCondCfgRx_Gen2_parm.SetDirectModuleAccess(ModType.MONITOR, x_LtssmCondCfgRx);
            Add(LtssmCondCfgRx_Gen2_parm);

            // From here on, parameters use literal command strings and register names and are each
            // created with SetEnable(false). This one is a ParamLong whose first argument is
            // written as 180*2, which is 360, the same base that the converters below subtract and
            // add back.
            var Timeout_PollingLFPS_parm = new ParamLong("Timeout_PollingLFPS", 180*2, 540, 180, 1);
            Timeout_PollingLFPS_parm.SetScpiSetCommandFormat(ScpiCmdType.Raw, ModType.All, ":USB:LTSS:TIM:PILF");
            // The set and query converters mirror each other around 360. A value of 400 goes out
            // as "40", and a reply of "40" comes back as "400.0". Values below 360 produce
            // negative arguments: 300 goes out as "-60".
            Timeout_PollingLFPS_parm.SetScpiSetCommandArgFormat(x => (x - 360).ToString("0"));
            Timeout_PollingLFPS_parm.SetScpiQueryCommandArgFormat(x => (double.Parse(x) + 360).ToString("0.0"));
            Timeout_PollingLFPS_parm.SetEnable(false);

            // The register form is sign-magnitude with the sign in bit 8 (256). Tracing 300: 300 −
            // 360 = −60, stored as 60 | 256 = 316. Reading 316 finds bit 8 set, clears it to 60,
            // negates to −60 and adds 360, giving "300.0". Because of int.Parse, the text must be
            // a whole number here.
            var x_Timeout_PollingLFPS = new DirectModuleAccess_Int("USB_TOUT_TOL_POLL_LFPS",
                (text) => ToFpgaValue(int.Parse(text) - 360, 8),
                (value) => (ToAppValue(value, 8) + 360).ToString("0.0"));
            Timeout_PollingLFPS_parm.SetDirectModuleAccess(ModType.CTLE, x_Timeout_PollingLFPS);
            Timeout_PollingLFPS_parm.SetDirectModuleAccess(ModType.MONITOR, x_Timeout_PollingLFPS);
            Add(Timeout_PollingLFPS_parm);


            // The arguments 12, 18 and 6 are the same numbers the specification handlers below use
            // for their first range, and 12 is also the base that both converters subtract.
            var Timeout_PollingLBPM_parm = new ParamDouble("Timeout_PollingLBPM", 12, 18, 6, 1, 0.1);
            Timeout_PollingLBPM_parm.SetScpiSetCommandFormat(ScpiCmdType.Raw, ModType.All, ":USB:LTSSm:TIMeout:LBPM");
            // The remote argument carries tenths away from 12: 13.5 is sent as "15", and a reply
            // of "-5" reads back as "11.5".
            Timeout_PollingLBPM_parm.SetScpiSetCommandArgFormat(x => ((x - 12) * 10).ToString("0"));
            Timeout_PollingLBPM_parm.SetScpiQueryCommandArgFormat(x => ((double.Parse(x) / 10) + 12).ToString("0.0"));
            Timeout_PollingLBPM_parm.SetEnable(false);

            // The register holds tenths away from 12, with the sign in bit 6 (64). Example: 11.5
            // gives -5, stored as 5 | 64 = 69; reading 69 gives -0.5 + 12 = 11.5. The tenths
            // are rounded to the nearest integer before the cast.
            var x_Timeout_PollingLBPM = new DirectModuleAccess_Int("USB_TOUT_TOL_POLL_LBPM",
                (text) => ToFpgaValue((long)Math.Round((double.Parse(text) - 12) * 10), 6),
                (value) => ((ToAppValue(value, 6) / 10d) + 12).ToString("F1"));
            Timeout_PollingLBPM_parm.SetDirectModuleAccess(ModType.CTLE, x_Timeout_PollingLBPM);
            Timeout_PollingLBPM_parm.SetDirectModuleAccess(ModType.MONITOR, x_Timeout_PollingLBPM);
            Add(Timeout_PollingLBPM_parm);

            // Starts with the same numbers as LBPM, but its range and base later move with the USB
            // specification and with isX2Mode: either 6 to 18 around 12, or 12 to 36 around 24.
            var Timeout_PollingActive_parm = new ParamDouble("Timeout_PollingActive", 12, 36, 6, 1, 0.1);
            Timeout_PollingActive_parm.SetScpiSetCommandFormat(ScpiCmdType.Raw, ModType.All, ":USB:LTSSm:TIMeout:POLLing:ACTive");
            // The remote argument uses a fixed base of 12 here, so a value of 24 goes out as
            // "120". The register converter below is the path that reads isX2Mode.
            Timeout_PollingActive_parm.SetScpiSetCommandArgFormat(x => ((x - 12) * 10).ToString("0"));
            Timeout_PollingActive_parm.SetScpiQueryCommandArgFormat(x => ((double.Parse(x) / 10) + 12).ToString("0.0"));
            Timeout_PollingActive_parm.SetEnable(false);
            // Handles only Usb31Specification changes and compares the raw string rather than
            // using SelectedGeneration. "0" and "1" select 6 to 18 with 12 as value and default;
            // "2" and "3" select 12 to 36 with 24. Any other string leaves the parameter
            // untouched, yet the handler still returns true for that parameter name, while every
            // other change returns false.
            Timeout_PollingActive_parm.SetDependentParamChanged(
                (pb, modelName, paramName, newValue) =>
                {
                    if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                    {
                        // The setters below act on pb cast with as, that is, on the parameter
                        // passed to the handler, not on a captured local.
                        var value = pb as ParamDouble;
                        if (newValue == "0" || newValue == "1")
                        {
                            value.SetMin(6);
                            value.SetMax(18);
                            value.SetValue(12);
                            value.SetDefault(12);
                        }
                        else if (newValue == "2" || newValue == "3")
                        {
                            value.SetMin(12);
                            value.SetMax(36);
                            value.SetValue(24);
                            value.SetDefault(24);
                        }
                        return true;
                    }
                    return false;
                });

            // Sign bit 6 (64), with a base read from isX2Mode on every conversion rather than
            // fixed at construction. In X2 mode, 25.5 is stored as 15 and 22 as 20 | 64 = 84;
            // outside it, 11.5 is stored as 5 | 64 = 69. A value written in one mode and read
            // after the mode changes comes back shifted by 12: 15 written in X2 mode reads as 13.5
            // outside it.
            var x1_Timeout_PollingActive = new DirectModuleAccess_Int("USB_TOUT_TOL_POLL_ACTV",
                (text) => ToFpgaValue((long)Math.Round((double.Parse(text) - (isX2Mode() ? 24 : 12))  * 10), 6),
                (value) => ((ToAppValue(value, 6) / 10d) + (isX2Mode() ? 24 : 12)).ToString("F1"));
            Timeout_PollingActive_parm.SetDirectModuleAccess(ModType.CTLE, x1_Timeout_PollingActive);
            Timeout_PollingActive_parm.SetDirectModuleAccess(ModType.MONITOR, x1_Timeout_PollingActive);
            Add(Timeout_PollingActive_parm);

            // Set up exactly like Timeout_PollingActive, under its own command and register name.
            // It has the same numbers, the same fixed base of 12 on the remote argument, the same
            // specification handler and the same mode-dependent register conversion.
            var Timeout_PollingConfiguration_parm = new ParamDouble("Timeout_PollingConfiguration", 12, 36, 6, 1, 0.1);
            Timeout_PollingConfiguration_parm.SetScpiSetCommandFormat(ScpiCmdType.Raw, ModType.All, ":USB:LTSSm:TIMeout:POLLing:CFG");
            Timeout_PollingConfiguration_parm.SetScpiSetCommandArgFormat(x => ((x - 12) * 10).ToString("0"));
            Timeout_PollingConfiguration_parm.SetScpiQueryCommandArgFormat(x => ((double.Parse(x) / 10) + 12).ToString("0.0"));
            Timeout_PollingConfiguration_parm.SetEnable(false);
            Timeout_PollingConfiguration_parm.SetDependentParamChanged(
                (pb, modelName, paramName, newValue) =>
                {
                    if (modelName == "USBLinkTraining_Config" && paramName == "Usb31Specification")
                    {
                        var value = pb as ParamDouble;
                        if (newValue == "0" || newValue == "1")
                        {
                            value.SetMin(6);
                            value.SetMax(18);
                            value.SetValue(12);
                            value.SetDefault(12);
                        }
                        else if (newValue == "2" || newValue == "3")
                        {
                            value.SetMin(12);
                            value.SetMax(36);
                            value.SetValue(24);
                            value.SetDefault(24);
                        }
                        return true;
                    }
                    return false;
                });
            var x1_Timeout_PollingConfiguration = new DirectModuleAccess_Int("USB_TOUT_TOL_POLL_CFG",
               (text) => ToFpgaValue((long)Math.Round((double.Parse(text) - (isX2Mode() ? 24 : 12)) * 10), 6),
               (value) => ((ToAppValue(value, 6) / 10d) + (isX2Mode() ? 24 : 12)).ToString("F1"));
            Timeout_PollingConfiguration_parm.SetDirectModuleAccess(ModType.CTLE, x1_Timeout_PollingConfiguration);
            Timeout_PollingConfiguration_parm.SetDirectModuleAccess(ModType.MONITOR, x1_Timeout_PollingConfiguration);
            Add(Timeout_PollingConfiguration_parm);

            // Idle and LoopbackExit share one shape: arguments 2, 3 and 1, a base of 2 on both the
            // remote and register paths, and the sign in bit 4 (16). Tracing 1.5: (1.5 − 2) × 10 =
            // −5, stored as 5 | 16 = 21. Reading 21 clears bit 4, negates 5 to −5, and gives −0.5
            // + 2 = 1.5.
            var Timeout_PollingIdle_parm = new ParamDouble("Timeout_PollingIdle", 2, 3, 1, 1, 0.1);
            Timeout_PollingIdle_parm.SetScpiSetCommandFormat(ScpiCmdType.Raw, ModType.All, ":USB:LTSSm:TIMeout:POLLing:IDLE");
            Timeout_PollingIdle_parm.SetScpiSetCommandArgFormat(x => ((x - 2) * 10).ToString("0"));
            Timeout_PollingIdle_parm.SetScpiQueryCommandArgFormat(x => ((double.Parse(x) / 10) + 2).ToString("0.0"));
            Timeout_PollingIdle_parm.SetEnable(false);

            var x_Timeout_PollingIdle = new DirectModuleAccess_Int("USB_TOUT_TOL_POLL_IDLE",
                (text) => ToFpgaValue((long)Math.Round((double.Parse(text) - 2) * 10), 4),
                (value) => ((ToAppValue(value, 4) / 10d) + 2).ToString("F1"));
            Timeout_PollingIdle_parm.SetDirectModuleAccess(ModType.CTLE, x_Timeout_PollingIdle);
            Timeout_PollingIdle_parm.SetDirectModuleAccess(ModType.MONITOR, x_Timeout_PollingIdle);
            Add(Timeout_PollingIdle_parm);


            // Same encoding as Timeout_PollingIdle, with base 2 and sign bit 4, under the
            // LooPBacK:EXIT command and its own register name.
            var Timeout_LoopbackExit_parm = new ParamDouble("Timeout_LoopbackExit", 2, 3, 1, 1, 0.1);
            Timeout_LoopbackExit_parm.SetScpiSetCommandFormat(ScpiCmdType.Raw, ModType.All, ":USB:LTSSm:TIMeout:LooPBacK:EXIT");
            Timeout_LoopbackExit_parm.SetScpiSetCommandArgFormat(x => ((x - 2) * 10).ToString("0"));
            Timeout_LoopbackExit_parm.SetScpiQueryCommandArgFormat(x => ((double.Parse(x) / 10) + 2).ToString("0.0"));
            Timeout_LoopbackExit_parm.SetEnable(false);

            var x_Timeout_LoopbackExit = new DirectModuleAccess_Int("USB_TOUT_TOL_POLL_EXIT",
                (text) => ToFpgaValue((long)Math.Round((double.Parse(text) - 2) * 10), 4),
                (value) => ((ToAppValue(value, 4) / 10d) + 2).ToString("F1"));
            Timeout_LoopbackExit_parm.SetDirectModuleAccess(ModType.CTLE, x_Timeout_LoopbackExit);
            Timeout_LoopbackExit_parm.SetDirectModuleAccess(ModType.MONITOR, x_Timeout_LoopbackExit);
            Add(Timeout_LoopbackExit_parm);
        }

        #endregion Constructors

        #region Methods (3)

        // Public Methods (1) 

        public override void SyncWithUnit()
        {
            // The base sync runs first, so the range setters below act on whatever state the base
            // sync has left in these two parameters.
            base.SyncWithUnit();

            // Both lookups depend on the literal names given in the constructor; the strings here
            // must match them exactly.
            var Timeout_PollingActive_parm = GetParamNum("Timeout_PollingActive");
            var Timeout_PollingConfiguration_parm = GetParamNum("Timeout_PollingConfiguration");

            // Applies the same ranges as the Usb31Specification handlers but chooses them by
            // isX2Mode instead of the specification string. Outside X2 mode the range is 6 to 18
            // with default 12; in X2 mode it is 12 to 36 with default 24. isX2Mode is also what
            // the register converters read, so after this call the range and the converters' base
            // agree. Each group ends with the argumentless SetDefault(), called only after the new
            // default has been stored.
            if (!isX2Mode())
            {
                Timeout_PollingActive_parm.SetMin(6);
                Timeout_PollingActive_parm.SetMax(18);
                Timeout_PollingActive_parm.SetDefault(12);
                Timeout_PollingActive_parm.SetDefault();

                Timeout_PollingConfiguration_parm.SetMin(6);
                Timeout_PollingConfiguration_parm.SetMax(18);
                Timeout_PollingConfiguration_parm.SetDefault(12);
                Timeout_PollingConfiguration_parm.SetDefault();
            }
            else
            {
                Timeout_PollingActive_parm.SetMin(12);
                Timeout_PollingActive_parm.SetMax(36);
                Timeout_PollingActive_parm.SetDefault(24);
                Timeout_PollingActive_parm.SetDefault();

                Timeout_PollingConfiguration_parm.SetMin(12);
                Timeout_PollingConfiguration_parm.SetMax(36);
                Timeout_PollingConfiguration_parm.SetDefault(24);
                Timeout_PollingConfiguration_parm.SetDefault();
            }

            
        }

        #endregion Methods

        /// <summary>
        /// Encodes a signed value in sign-magnitude form: the magnitude sits in the low bits and
        /// the sign in bit signDigit. With signDigit 6, −5 becomes 5 | 64 = 69, while 5 and 0 pass
        /// through unchanged. A magnitude of 2^signDigit or more, positive or negative, sets or
        /// overlaps the sign bit, and ToAppValue then reads back a different number. The shift is
        /// done on an int, so signDigit must stay below 31; the callers here use 4, 6 and 8.
        /// </summary>
        private long ToFpgaValue(long appValue, int signDigit)
        {
            long fpgaValue;
            if (appValue < 0)
            {
                fpgaValue = Math.Abs(appValue) | (1 << signDigit);
            }
            else
            {
                fpgaValue = appValue;
            }
            return fpgaValue;
        }

        /// <summary>
        /// Inverse of ToFpgaValue. If bit signDigit is set, it is cleared and the remainder is
        /// negated; otherwise the value is returned as is. Reading 84 with signDigit 6 gives 84
        /// &amp; ~64 = 20, then −20. A register holding only the sign bit (64) reads as 0. Bits
        /// above the sign bit stay part of the magnitude, because the int mask sign-extends when
        /// combined with the long.
        /// </summary>
        private long ToAppValue(long fpgaValue, int signDigit)
        {
            long appValue;
            if ((fpgaValue & (1 << signDigit)) != 0)
            {
                appValue = (fpgaValue & ~(1 << signDigit)) * -1;
            }
            else
            {
                appValue = fpgaValue;
            }
            return appValue;
        }
    }
}

using Framework;
using Framework.Param;

namespace TrainPCIe.Model
{
    /// <summary>
    /// Instrument housekeeping of the PCIe link training ("TrainPCIeConfig"): the PPG and ED
    /// settings the connect and disconnect write, the link sequence start, the ED clock phase and
    /// CTLE read back from the unit, and the main control's view switches. Synced only through
    /// SelfSyncWithUnit, from the "TrainPCIe" model's sync.
    /// </summary>
    class Model_TrainPCIeConfig : ModelBase
    {
        public Model_TrainPCIeConfig(string key)
            : base(false, SyncType.Off, key)
        {
            const ParamBase.ModType PPG = ParamBase.ModType.PPG;
            const ParamBase.ModType ERR = ParamBase.ModType.ERR;

            // View switches
            Add(Enum("BerMonitor", 0, null, PPG, "OFF", "0", "ON", "1"));
            Add(Enum("ResultMore", 0, null, PPG, "OFF", "0", "ON", "1"));
            Add(Enum("SelectSscModule", 0, null, PPG, "Synthesizer", "0", "Jitter Module", "1"));
            Add(Enum("SscPpgSet", 0, null, PPG, "OFF", "0", "ON", "1"));
            Add(Enum("CpPatternManual", 0, null, PPG, "Auto", "0", "Manual", "1"));
            // Changes with each PPG bitrate change, after it: the "TrainPCIe" model then ends the
            // bitrate setting's progress message.
            Add(Enum("OperationBitratePpgDependentLoop7", 0, null, PPG, "OFF", "0", "ON", "1").SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m != "TrainPCIe" || k != "OperationBitratePpg") return false;
                pb.SetText(pb.ToString() == "0" ? "1" : "0");
                return true;
            }));
            Add(Enum("OutputPrclockSelect", 0, null, PPG, "OFF", "0", "ON", "1"));

            // PPG
            Add(Enum("EmphasisOutputONOFF", 1, ":SOUR:EMPH:ENAB", PPG, "OFF", "0", "ON", "1"));
            Add(Enum("VeeSwitchEnable", 0, ":EMPH:PRES:SWIT:ENAB", PPG, "AUTO(FPGA)", "0", "MANUAL(SOFT)", "1"));
            Add(Enum("s_dbg_tap_ctrl_clkloss_en", 0, ":LEQ:TAP:CTRL:ENAB", PPG, "Disabled", "0", "Enabled", "1"));
            Add(Enum("PpgOffsetAc", 1, ":NoCondCheck:OUTP:DATA:AOFF", PPG, "OFF", "0", "ON", "1"));
            Add(Enum("AuxOutputSelSet", 1, ":NoCondCheck:OUTP:SYNC:SOUR", PPG, "NCL,64", "NCL,64", "PATT", "PATT", "OFF", "OFF"));
            Add(Enum("JitterAuxSelection", 1, ":OUTP:AUX:SEL", PPG, "EXT(with SSC)", "EXT", "INT(without SSC)", "INT"));

            // PPG and ED
            Add(Enum("BlockReset", 0, ":SYST:BLOC:RES", PPG, "Disable", "0", "Enable", "1").SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Normal, PPG, ERR, ":SYST:BLOC:RES"));
            Add(Enum("SequenceStart", 0, ":LTR:LINK:TRY", PPG, "Stop", "0", "Start", "1").SetScpiSetCommandFormatDuplicateModType(ParamBase.ScpiCmdType.Normal, PPG, ERR, ":LTR:LINK:TRY"));

            // ED
            Add(Enum("EdSyncWithPpg", 0, ":SENS:INH:MAN:ENAB", ERR, "Disable-Auto", "0", "Disable-Manual", "1", "Enable-Auto", "2", "Enable-Manual", "3"));
            Add(Enum("EdSyncWithPpgXpsw", 1, ":SYST:SYNC:XPSW:PCIE", ERR, "OFF", "OFF", "ON", "ON"));
            Add(Enum("EdInputInterface", 1, ":INP:DATA:INT", ERR, "SING", "SING", "DIF50", "DIF50", "DIF100", "DIF100"));
            Add(Enum("EdInputDifferential", 0, ":INP:DATA:DIFF", ERR, "IND", "IND", "TRAC", "TRAC", "ALT", "ALT"));
            Add(new ParamDouble("EdInputThresholdData", 0, 3.3, -3.5, 3, 0.001).SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Normal, ERR, ":INP:DATA:THR"));
            Add(Enum("ControlGTHAccess", 1, ":SYST:GTH:ACC", ERR, "Normal", "0", "Extended", "1"));
            Add(Enum("ControlVCOAccess", 1, ":SYST:VCO:ACC", ERR, "Normal", "0", "Extended", "1"));
            Add(Enum("ControlCDRAccess", 1, ":SYST:CDR:ACC", ERR, "Normal", "0", "Extended", "1"));
            Add(Enum("ControlSpeedAccess", 1, ":SYST:SPE:ACC", ERR, "Normal", "0", "Extended", "1"));
            Add(Enum("Control132ClkAuto", 1, ":SYST:CLOC:AUT", ERR, "ED", "0", "PCIe Logic", "1"));
            Add(Enum("Control132ClkIqfilter", 1, ":SYST:CLOC:IQF", ERR, "ED", "0", "PCIe Logic", "1"));
            Add(Enum("ControlA02ClkModSet", 1, ":SYST:CLOC:MSET", ERR, "ED", "0", "PCIe Logic", "1"));
            Add(Enum("ControlA02ClkPhaseSet", 1, ":SYST:CLOC:PSET", ERR, "ED", "0", "PCIe Logic", "1"));
            Add(new ParamDouble("EdInputClockPhasemUI", 0, 1000, -1000, 0, 1).SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Normal, ERR, ":INP:CLOC:DEL"));
            Add(new ParamDouble("SetCTLEValue", 1, 1, -12, 1, 0.1).SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Normal, ERR, ":INP:DATA:EQU:AMPL"));

            // ED clock delay of each generation, kept for the "TrainPCIe" model
            for (int gen = 1; gen <= 5; gen++)
            {
                Add(new ParamDouble("EdInputClockDelayLtrPCIe" + gen, 0, 1000, -1000, 0, 1));
            }
        }

        /// <summary>
        /// An enumeration from text/argument pairs; sent with cmd to mod when cmd is given.
        /// </summary>
        private static ParamEnum Enum(string key, int defval, string cmd, ParamBase.ModType mod, params string[] items)
        {
            ParamEnum param = new ParamEnum(key, defval);
            for (int i = 0; i < items.Length; i += 2)
            {
                param.AddItem(items[i], items[i + 1]);
            }
            if (cmd != null)
            {
                param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Normal, mod, cmd);
            }
            return param;
        }

        /// <summary>
        /// Waits until the PPG has finished its pending settings, so the SSC of a loaded setting
        /// has settled before anything else is sent.
        /// </summary>
        public void WaitForSscGlitchFreeStabled()
        {
            Query("*OPC?", ParamBase.ModType.PPG, 30000);
        }

        /// <summary>
        /// Sends this model's settings to the unit, called from the "TrainPCIe" model's sync.
        /// </summary>
        public void SelfSyncWithUnit()
        {
            base.SyncWithUnit();
        }
    }
}

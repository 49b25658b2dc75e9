/*
 * Defines the settings model for a USB link-training sequencer. Each setting is created as an
 * enum, integer or double parameter and registered with Add. Most carry a SCPI set command, and
 * some add a condition that decides whether the command is sent, a formatter that turns the shown
 * value into a device code, or a handler that recomputes the setting when another named setting
 * changes. Cross-model values come from Models, chiefly Ppg_CombinationCondition and
 * PpgClockOutputSel in the "Measure" model. These choose which bitrate command actually reaches an
 * instrument. After construction, TransmitTestPattern and StopTransmit start and stop the sequence
 * and keep the _Transmitting flag in step, ErrorAddition requests an error by generation, and
 * SyncWithUnit re-applies the PPG bitrate after the base sync.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Framework;
using Framework.Param;
using Framework.ModuleElements;

using SeqUSB.Measure;

namespace SeqUSB.Model
{
    class Model_SeqUSB : ModelBase
    {
        /// <summary>
        /// Passed as the second constructor argument of UsbSelectPciUsb, so that parameter starts
        /// on the USB entry, whose SCPI value is "1".
        /// </summary>
        private const int def_PciUsb = 1;  //0:PCI 1:USB(Default)

        /// <summary>
        /// Set to true only as the last step of TransmitTestPattern and set to false in
        /// StopTransmit; GetTransmitTestState returns it. If TransmitTestPattern throws before its
        /// last line, the flag keeps its earlier value.
        /// </summary>
        private bool _Transmitting;

        /// <summary>
        /// Builds every parameter in a fixed order and registers each with Add. Dependency handlers
        /// look up other parameters by model and key at run time, not at build time, so declaration
        /// order does not limit which parameters a handler can read.
        /// </summary>
        public Model_SeqUSB(string key)
            : base(true, SyncType.Ignore, key)
        {

            //Stressed Eye
            ParamEnum UsbBitrateStandard = new ParamEnum("UsbBitrateStandard");
            // The value carries its own single quotes, so the option sent after :OUTP:DATA:STAN is
            // a quoted string rather than a bare word.
            UsbBitrateStandard.AddItem("Variable", "'Variable'");
            // This uses the same standard-select path that UsbOperationBitratePpg also writes
            // inline in its own command.
            UsbBitrateStandard.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                ":OUTP:DATA:STAN");
            
            // The command is sent only when Ppg_CombinationCondition reads "2" or "3". Any other
            // value, including "0" and "1", suppresses it; for those values the output rate goes
            // out through UsbPpgOutputBitrateSel instead.
            UsbBitrateStandard.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement)
            {
                // Both sides call GetParamEnum(...).ToString() again, so each test reads the
                // current value rather than a cached one.
                if ((Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() != "2") &&
                    (Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() != "3"))
                {
                    return false;
                }
                return true;
            });

            Add(UsbBitrateStandard);

            //USB Select
            ParamEnum UsbSelectPciUsb = new ParamEnum("UsbSelectPciUsb", def_PciUsb);  // 0:PCI 1:USB(Default)
            // The SCPI values "0" and "1" match the PCI/USB codes in the comment above, so the
            // device receives the same number the comment lists.
            UsbSelectPciUsb.AddItem("PCIe", "0");
            UsbSelectPciUsb.AddItem("USB", "1");
            UsbSelectPciUsb.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
            ":LTR:SYST:SEL:COMP");
            Add(UsbSelectPciUsb);

            //USB Operation Bitrate
            ParamEnum UsbOperationBitratePpg = new ParamEnum("UsbOperationBitratePpg");
            // Position 0 is Gen1 and position 1 is Gen2. The message handler and
            // UsbOperationBitrate rely on this order, because they work with the position and not
            // the "5.0"/"10.0" values.
            UsbOperationBitratePpg.AddItem("Gen1(5.0 GT/s)", "5.0");
            UsbOperationBitratePpg.AddItem("Gen2(10.0 GT/s)", "10.0");
            // The format joins two commands with a semicolon, so every bitrate write first sets
            // the data standard to Variable in the same message and only then sets the bitrate.
            UsbOperationBitratePpg.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
            ":OUTPut:DATA:STANdard \"Variable\";"
            + ":OUTP:DATA:BITR");
            // This parameter is excluded from the framework's sync; SyncWithUnit below sets it
            // again by hand after the base sync has run.
            UsbOperationBitratePpg.SetSyncEnabled(false);
            // The condition is the same as for UsbBitrateStandard: sent only for combination "2"
            // or "3". UsbPpgOutputBitrateSel uses the opposite condition, so for any combination
            // value at most one of the two bitrate paths sends a command.
            UsbOperationBitratePpg.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement)
            {
                if ((Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() != "2") &&
                    (Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() != "3"))
                {
                    return false;
                }
                return true;
            });
            // Builds the confirmation text shown when the bitrate changes. Returning null means no
            // message. That happens while the models are initializing, while dependencies are
            // disabled, and for any combination other than "0" or "1".
            UsbOperationBitratePpg.SetMessage(delegate(string txt)
            {
                if (Models.IsInitializing())
                {
                    return null;
                }
                if (Models.GetDisableDependency())
                {
                    return null;
                }

                // txt is parsed as an integer and compared against 0 and 1, the positions of Gen1
                // and Gen2. A non-numeric txt would make int.Parse throw inside the handler.
                int idx = int.Parse(txt);
                string combination = Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString();
                string clockSel = Models.GetParamEnum("Measure", "PpgClockOutputSel").ToString();

                // Only combinations "0" and "1" need the user to change an external clock by hand,
                // so only they get instructions. Every other combination falls through to null.
                if (combination == "0" || combination == "1")
                {
                    string message = "Set clock as follows when changing specification:\n1. Input ";
                    // clk stays empty when idx is neither 0 nor 1, so the message then names no
                    // clock frequency but still shows the other lines.
                    string clk = "";
                    string distination = "";
                    string msg1 = "2. Click [OK] button in this dialog after inputting clock.\n";
                    string msg2 = "If [OK] button in this dialog clicked before inputting clock, repeat steps 1 and 2 over.\n";

                    // With clock select "0" the requested clock is half the bitrate (2.5 GHz for
                    // Gen1, 5.0 GHz for Gen2). With any other clock select value it equals the
                    // bitrate (5.0 and 10.0 GHz).
                    if (clockSel == "0")
                    {
                        switch (idx)
                        {
                            case 0: clk = "2.5 GHz clock "; break;
                            case 1: clk = "5.0 GHz clock "; break;
                        }
                    }
                    else
                    {
                        switch (idx)
                        {
                            case 0: clk = "5.0 GHz clock "; break;
                            case 1: clk = "10.0 GHz clock "; break;
                        }
                    }

                    // The destination line depends only on the combination: "0" points at the PPG
                    // external clock input, "1" at the other unit's external clock input.
                    if (combination == "0")
                    {
                        distination = "to PPG Ext Clock Input Connector.\n";
                    }
                    else if (combination == "1")
                    {
                        distination = "to MU181500B Ext Clock Input Connector.\n";
                    }
                    // Example: clock select "0", idx 1 and combination "0" give "Set clock as
                    // follows when changing specification:\n1. Input 5.0 GHz clock to PPG Ext
                    // Clock Input Connector.\n" followed by the two [OK] lines.
                    return message + clk + distination + msg1 + msg2;
                }
                else
                {
                    return null;
                }
            });
            // Runs when this parameter itself changes. Stored CYLATRO state is dropped through the
            // static ClearCYLATRO, which does nothing if no such state is registered.
            UsbOperationBitratePpg.SetSelfDependentParamChanged(delegate(ParamBase param, string newValue)
            {
                ClearCYLATRO();
                return;
            });

            Add(UsbOperationBitratePpg);

            //Operation Bitrate
            ParamEnum UsbOperationBitrate = new ParamEnum("UsbOperationBitrate");
            // The device values REV1 and REV2 differ from the PPG list's "5.0"/"10.0", but the
            // positions match: Gen1 is first and Gen2 second in both lists.
            UsbOperationBitrate.AddItem("Gen1(5.0 GT/s)", "REV1");
            UsbOperationBitrate.AddItem("Gen2(10.0 GT/s)", "REV2");
            UsbOperationBitrate.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
            ":LTR:LINK:TARG:DRAT");
            // Reacts to a change of UsbPpgOutputBitrateSel, not to UsbOperationBitratePpg
            // directly. It copies UsbOperationBitratePpg's text, so the link target rate follows
            // the PPG rate. The copy works positionally because both lists order Gen1 then Gen2.
            UsbOperationBitrate.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                if (m == "SeqUSB" && k == "UsbPpgOutputBitrateSel")
                {
                    Framework.Param.ParamEnum bitrate = GetParamEnum("UsbOperationBitratePpg");
                    pb.SetText(bitrate.ToString());
                    return true;
                }
                // Returning false for any other key tells the caller this handler did not act on
                // that change.
                return false;
            });
            Add(UsbOperationBitrate);

            //PPG Output Bitrate
            ParamEnum UsbPpgOutputBitrateSel = new ParamEnum("UsbPpgOutputBitrateSel");
            // Order matters: the dependency handler below picks entries by the position strings
            // "0", "4" and "6", which are LOW, HALF and HALF2 in this list.
            UsbPpgOutputBitrateSel.AddItem("LOW", "LOW");
            UsbPpgOutputBitrateSel.AddItem("MIDD", "MIDD");
            UsbPpgOutputBitrateSel.AddItem("MIDD1", "MIDD1");            
            UsbPpgOutputBitrateSel.AddItem("MIDD2", "MIDD2");  
            UsbPpgOutputBitrateSel.AddItem("HALF", "HALF");            
            UsbPpgOutputBitrateSel.AddItem("HALF1", "HALF1");            
            UsbPpgOutputBitrateSel.AddItem("HALF2", "HALF2");             
            UsbPpgOutputBitrateSel.AddItem("HIGH", "HIGH");      
            UsbPpgOutputBitrateSel.AddItem("HIGH1", "HIGH1");
            // This parameter is the only one in the model given a SCPI wait value, 1000.
            UsbPpgOutputBitrateSel.SetScpiWait(1000);

            UsbPpgOutputBitrateSel.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                ":SYST:OUTP:BITR");
            // Kept out of the framework sync like UsbOperationBitratePpg, because its value is
            // derived from the PPG bitrate and the clock settings.
            UsbPpgOutputBitrateSel.SetSyncEnabled(false);

            // Sent only for combination "0" or "1", the exact opposite of the
            // UsbOperationBitratePpg condition. In those setups the bitrate choice goes out as
            // this output-rate selection instead.
            UsbPpgOutputBitrateSel.SetScpiSetCommandCondition(delegate(ParamBase pb, ModuleElement moduleElement)
            {
                string combination = Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString();
                if ((combination == "0") || (combination == "1"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });

            // When UsbOperationBitratePpg changes, the output selection is derived from the clock
            // select and the combination, not from which generation was picked. Clock "0" with
            // combination "0" gives "4" (HALF). Clock "0" with combination "1" gives "6" (HALF2).
            // Clock "1" gives "0" (LOW) for any combination.
            UsbPpgOutputBitrateSel.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                if (m == "SeqUSB" && k == "UsbOperationBitratePpg")
                {
                    string combination = Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString();
                    string clockSel = Models.GetParamEnum("Measure", "PpgClockOutputSel").ToString();

                    if (clockSel == "0")
                    {
                        if (combination == "0")
                        {
                            pb.SetText("4");
                            return true;
                        }
                        else if (combination == "1")
                        {
                            pb.SetText("6");
                            return true;
                        }
                    }
                    else if (clockSel == "1")
                    {
                        pb.SetText("0");
                        return true;
                    }
                    // Reached for clock "0" with a combination other than "0" or "1", or for a
                    // clock value other than "0" or "1". The change is reported as handled even
                    // though the value is left unchanged.
                    return true;
                }
                return false;
            });

            Add(UsbPpgOutputBitrateSel);

            //Link Command
            //Loopback Repeater
            ParamEnum UsbLoopbackRepeater = new ParamEnum("UsbLoopbackRepeater");
            // The SCPI values "0" and "1" are written to :LTR:LINK:LPBK:REP as shown; De-asserted
            // is the first entry.
            UsbLoopbackRepeater.AddItem("De-asserted", "0");
            UsbLoopbackRepeater.AddItem("Asserted", "1");
            UsbLoopbackRepeater.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                            ":LTR:LINK:LPBK:REP");
            Add(UsbLoopbackRepeater);

            //Loopback thru
            ParamEnum UsbLoopbackThrough = new ParamEnum("UsbLoopbackThrough");
            // Unlike most lists here, Asserted comes first and maps to CONF, while De-asserted
            // maps to REC.
            UsbLoopbackThrough.AddItem("Asserted", "CONF");
            UsbLoopbackThrough.AddItem("De-asserted", "REC");
            UsbLoopbackThrough.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:STAT:LPBK:THRU");
            // Disabled at construction; StoreEnableParams at the end of the constructor runs after
            // this call.
            UsbLoopbackThrough.SetEnable(false);
            Add(UsbLoopbackThrough);


            //Disable Scrambling
            ParamEnum UsbDisableScrambling = new ParamEnum("UsbDisableScrambling");   //0: Enable, 1: Disable
            UsbDisableScrambling.AddItem("De-asserted", "0");   //Enable  
            UsbDisableScrambling.AddItem("Asserted", "1");      //Disable
            UsbDisableScrambling.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                            ":LTR:LINK:SCR:GEN1_2");
            Add(UsbDisableScrambling);

            //Compliance Pattern 8b/10b
            ParamEnum UsbCompliancePtnSel8b10b = new ParamEnum("UsbCompliancePtnSel8b10b");
            // Each entry's SCPI value is its position "0" to "6", so inserting an entry in the
            // middle would shift the codes of all entries after it.
            UsbCompliancePtnSel8b10b.AddItem("CP0 D0.0", "0");
            UsbCompliancePtnSel8b10b.AddItem("CP1 D10.2", "1");
            UsbCompliancePtnSel8b10b.AddItem("CP2 D24.3", "2");
            UsbCompliancePtnSel8b10b.AddItem("CP3 K28.5", "3");
            UsbCompliancePtnSel8b10b.AddItem("CP4 LFPS", "4");          //LFPSのバースト
            UsbCompliancePtnSel8b10b.AddItem("CP5 K28.7", "5");
            UsbCompliancePtnSel8b10b.AddItem("CP6 K28.7", "6");
            UsbCompliancePtnSel8b10b.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:LPBK:CPS");
            Add(UsbCompliancePtnSel8b10b);

            //Compliance Pattern 128b/132b
            ParamEnum UsbCompliancePtnSel128b132b = new ParamEnum("UsbCompliancePtnSel128b132b");
            // This list has only one entry and no SCPI set format, so this model never sends a
            // command for it.
            UsbCompliancePtnSel128b132b.AddItem("CP9", "0");            //CP9
            Add(UsbCompliancePtnSel128b132b);

            //LFPS Period [ns]
            ParamULong UsbLfpsPeriod = new ParamULong("UsbLfpsPeriod", 20, 100, 20, 20);
            // UsbLfpsPeriod has no SCPI format of its own; it reaches the device only through the
            // values derived from it below.
            UsbLfpsPeriod.SetEnable(false);
            Add(UsbLfpsPeriod);

            //LFPS Duty [%]
            ParamULong UsbLfpsDuty = new ParamULong("UsbLfpsDuty", 50, 60, 40, 5);
            UsbLfpsDuty.SetEnable(false);
            Add(UsbLfpsDuty);

            //LFPS One Period [ns]
            ParamULong UsbLfpsOnePeriod = new ParamULong("UsbLfpsOnePeriod", 10, 71, 8, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            // The one-period time is written to the LOG1 timing register; UsbLfpsZeroPeriod writes
            // the matching LOG0 register.
            UsbLfpsOnePeriod.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:LFPS:TPER:LOG1");
            // The device value is offset by 8: a shown value of 10 is sent as "2", and 8 is sent
            // as "0".
            UsbLfpsOnePeriod.SetScpiSetCommandArgFormat(delegate(double x)
            {
                return (x - 8).ToString();
            });

            // Keeps the logic-one time equal to period × duty / 100, with integer division.
            // Example: period 20 and duty 50 give 1000 / 100 = 10; period 100 and duty 40 give 40.
            // Whichever of the two inputs changed arrives as t, and the other is read from the
            // model.
            UsbLfpsOnePeriod.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                ParamULong param = (ParamULong)pb;
                if (m == "SeqUSB" && k == "UsbLfpsPeriod")
                {
                    ParamULong LfpsDuty = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsDuty");
                    // t is the new period text parsed with int.Parse, and the stored duty is cast
                    // to int before multiplying.
                    param.SetText(((int.Parse(t) * (int)LfpsDuty.GetValue()) / 100).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsDuty")
                {
                    ParamULong LfpsPeriod = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPeriod");
                    // Same formula with the roles swapped: the stored period times the new duty t.
                    param.SetText((((int)LfpsPeriod.GetValue() * int.Parse(t)) / 100).ToString());
                    return true;
                }
                return false;
            });
            #endregion
            UsbLfpsOnePeriod.SetEnable(false);
            Add(UsbLfpsOnePeriod);

            //LFPS Zero Period [ns]
            ParamULong UsbLfpsZeroPeriod = new ParamULong("UsbLfpsZeroPeriod", 10, 71, 8, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsZeroPeriod.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:LFPS:TPER:LOG0");
            UsbLfpsZeroPeriod.SetScpiSetCommandArgFormat(delegate(double x)
            {
                return (x - 8).ToString();
            });

            // The zero time is the period minus the one time and reacts only to UsbLfpsOnePeriod.
            // Example: period 20 and one time 12 (duty 60) give 8. A period or duty change reaches
            // this value only after UsbLfpsOnePeriod has been recomputed.
            UsbLfpsZeroPeriod.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                ParamULong param = (ParamULong)pb;
                if (m == "SeqUSB" && k == "UsbLfpsOnePeriod")
                {
                    ParamULong LfpsPeriod = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPeriod");
                    // No lower bound is applied here, so the result depends on UsbLfpsOnePeriod
                    // never exceeding UsbLfpsPeriod.
                    param.SetText(((int)LfpsPeriod.GetValue() - int.Parse(t)).ToString());
                    return true;
                }
                return false;
            });
            #endregion
            UsbLfpsZeroPeriod.SetEnable(false);
            Add(UsbLfpsZeroPeriod);

            //LFPS Polling.LFPS Burst Time
            ParamULong UsbLfpsPollingBurst = new ParamULong("UsbLfpsPollingBurst", 50, 128, 1, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsPollingBurst.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:POLF:TBUR");
            // The burst count is sent minus 1: 50 goes out as "49", and 1 as "0".
            UsbLfpsPollingBurst.SetScpiSetCommandArgFormat(delegate(double x)
            {
                return (x - 1).ToString();
            });

            // Returns true for a UsbLfpsPeriod change without calling SetText, so the burst count
            // itself is left as it is.
            UsbLfpsPollingBurst.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                if (m == "SeqUSB" && k == "UsbLfpsPeriod")
                {
                    return true;
                }
                return false;
            });
            #endregion
            UsbLfpsPollingBurst.SetEnable(false);
            Add(UsbLfpsPollingBurst);

            //LFPS Polling.LFPS Burst Time [us] Reference Value
            ParamDouble UsbLfpsPollingBurst_us = new ParamDouble("UsbLfpsPollingBurst_us", 1, 1024, 0, 3, 0.001);
            //LFPS Burst = (UsbLfpsPeriod * UsbLfpsPollingBurst) / 1000
            UsbLfpsPollingBurst_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                // The microsecond reference is period in ns × 0.001 × burst count. Example: 20 ns
                // × 0.001 × 50 = 1.0 µs. Unlike the Ping, PWM and LBPS references, it recomputes
                // only when the burst count changes, not when the period does.
                if (m == "SeqUSB" && k == "UsbLfpsPollingBurst")
                {
                    ParamULong LfpsPeriod = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPeriod");
                    pb.SetText((LfpsPeriod.GetValue() * 0.001 * double.Parse(t)).ToString());
                    return true;
                }
                return false;
            });
            UsbLfpsPollingBurst_us.SetEnable(false);
            Add(UsbLfpsPollingBurst_us);

            //LFPS Polling.LFPS Repeat Time
            ParamULong UsbLfpsPollingRepeat = new ParamULong("UsbLfpsPollingRepeat", 10, 32, 1, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsPollingRepeat.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:POLF:TREP");
            UsbLfpsPollingRepeat.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // The repeat count is sent minus 1: 10 goes out as "9".
                return (x - 1).ToString();
            });
            #endregion
            UsbLfpsPollingRepeat.SetEnable(false);
            Add(UsbLfpsPollingRepeat);

            //LFPS Polling.LFPS Repeat Time [us] Reference Value
            ParamDouble UsbLfpsPollingRepeat_us = new ParamDouble("UsbLfpsPollingRepeat_us", 10, 1024, 0, 3, 0.001);
            //LFPS Repeat = UsbLfpsPollingBurst_us * UsbLfpsPollingRepeat
            UsbLfpsPollingRepeat_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                // Repeat time in µs is the burst time in µs times the repeat count, e.g. 1.0 × 10
                // = 10. It reacts both to the count and to a change of UsbLfpsPollingBurst_us.
                if (m == "SeqUSB" && k == "UsbLfpsPollingRepeat")
                {
                    ParamDouble LfpsPollingBurst_us = (ParamDouble)Models.GetParamNum("SeqUSB", "UsbLfpsPollingBurst_us");
                    pb.SetText((LfpsPollingBurst_us.GetValue() * double.Parse(t)).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsPollingBurst_us")
                {
                    ParamULong LfpsPollingRepeat = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPollingRepeat");
                    // The stored repeat count is multiplied by the new burst time t, so either
                    // input changing gives the same product.
                    pb.SetText((LfpsPollingRepeat.GetValue() * double.Parse(t)).ToString());
                    return true;
                }
                return false;
            });
            UsbLfpsPollingRepeat_us.SetEnable(false);
            Add(UsbLfpsPollingRepeat_us);

            //LFPS Sequence.Logic One.Repeat [n]
            ParamULong UsbLfpsScdLogicOne = new ParamULong("UsbLfpsScdLogicOne", 12, 32, 1, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsScdLogicOne.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:POLF:SCD1:TREP");
            UsbLfpsScdLogicOne.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // Sent minus 1: 12 goes out as "11".
                return (x - 1).ToString();
            });
            #endregion
            UsbLfpsScdLogicOne.SetEnable(false);
            Add(UsbLfpsScdLogicOne);

            //LFPS Sequence.Logic Zero.Repeat [n]
            ParamULong UsbLfpsScdLogicZero = new ParamULong("UsbLfpsScdLogicZero", 7, 32, 1, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsScdLogicZero.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:POLF:SCD0:TREP");
            UsbLfpsScdLogicZero.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // Sent minus 1: 7 goes out as "6".
                return (x - 1).ToString();
            });
            #endregion
            UsbLfpsScdLogicZero.SetEnable(false);
            Add(UsbLfpsScdLogicZero);

            //LFPS Sequence.Logic One.Repeat [us] Reference Value
            ParamDouble UsbLfpsScdLogicOne_us = new ParamDouble("UsbLfpsScdLogicOne_us", 12, 1024, 0, 3, 0.001);
            //Logic One Time = UsbLfpsPollingBurst_us * UsbLfpsScdLogicOne
            UsbLfpsScdLogicOne_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                // Logic-one time is the burst time in µs times the logic-one repeat count, e.g.
                // 1.0 × 12 = 12. It recomputes when either input changes.
                if (m == "SeqUSB" && k == "UsbLfpsScdLogicOne")
                {
                    ParamDouble LfpsPollingBurst_us = (ParamDouble)Models.GetParamNum("SeqUSB", "UsbLfpsPollingBurst_us");
                    pb.SetText((LfpsPollingBurst_us.GetValue() * double.Parse(t)).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsPollingBurst_us")
                {
                    ParamULong LfpsScdLogicOne = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsScdLogicOne");
                    pb.SetText((LfpsScdLogicOne.GetValue() * double.Parse(t)).ToString());
                    return true;
                }
                return false;
            });
            UsbLfpsScdLogicOne_us.SetEnable(false);
            Add(UsbLfpsScdLogicOne_us);

            //LFPS Sequence.Logic Zero.Repeat [us] Reference Value
            ParamDouble UsbLfpsScdLogicZero_us = new ParamDouble("UsbLfpsScdLogicZero_us", 7, 1024, 0, 3, 0.001);
            //Logic Zero Time = UsbLfpsPollingBurst_us * UsbLfpsScdLogicZero
            UsbLfpsScdLogicZero_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                // Logic-zero time is the burst time in µs times the logic-zero repeat count, e.g.
                // 1.0 × 7 = 7.
                if (m == "SeqUSB" && k == "UsbLfpsScdLogicZero")
                {
                    ParamDouble LfpsPollingBurst_us = (ParamDouble)Models.GetParamNum("SeqUSB", "UsbLfpsPollingBurst_us");
                    pb.SetText((LfpsPollingBurst_us.GetValue() * double.Parse(t)).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsPollingBurst_us")
                {
                    ParamULong LfpsScdLogicZero = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsScdLogicZero");
                    pb.SetText((LfpsScdLogicZero.GetValue() * double.Parse(t)).ToString());
                    return true;
                }
                return false;
            });
            UsbLfpsScdLogicZero_us.SetEnable(false);
            Add(UsbLfpsScdLogicZero_us);

            //LFPS Sequence.SCD1.Repeat Time [us] Reference Value
            ParamDouble UsbLfpsScd1Repeat_us = new ParamDouble("UsbLfpsScd1Repeat_us", 33, 1024, 0, 3, 0.001);
            //LFPS Repeat = UsbLfpsScdLogicOne_us + UsbLfpsScdLogicZero_us * 3
            UsbLfpsScd1Repeat_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                // SCD1 time is one logic-one time plus three logic-zero times, e.g. 12 + 7 × 3 =
                // 33. The branch taken decides which term comes from t and which from the stored
                // value.
                if (m == "SeqUSB" && k == "UsbLfpsScdLogicOne_us")
                {
                    ParamDouble LfpsScdLogicZero_us = (ParamDouble)Models.GetParamNum("SeqUSB", "UsbLfpsScdLogicZero_us");
                    pb.SetText(((LfpsScdLogicZero_us.GetValue() * 3) + double.Parse(t)).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsScdLogicZero_us")
                {
                    ParamDouble LfpsScdLogicOne_us = (ParamDouble)Models.GetParamNum("SeqUSB", "UsbLfpsScdLogicOne_us");
                    pb.SetText((LfpsScdLogicOne_us.GetValue() + (double.Parse(t) * 3)).ToString());
                    return true;
                }
                return false;
            });
            UsbLfpsScd1Repeat_us.SetEnable(false);
            Add(UsbLfpsScd1Repeat_us);

            //LFPS Sequence.SCD2.Repeat Time [us] Reference Value
            ParamDouble UsbLfpsScd2Repeat_us = new ParamDouble("UsbLfpsScd2Repeat_us", 43, 1024, 0, 3, 0.001);
            //LFPS Repeat = UsbLfpsScdLogicOne_us * 3 + UsbLfpsScdLogicZero_us
            UsbLfpsScd2Repeat_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                // SCD2 weights the other way: three logic-one times plus one logic-zero time, e.g.
                // 12 × 3 + 7 = 43. The two branches mirror those of UsbLfpsScd1Repeat_us.
                if (m == "SeqUSB" && k == "UsbLfpsScdLogicOne_us")
                {
                    ParamDouble LfpsScdLogicZero_us = (ParamDouble)Models.GetParamNum("SeqUSB", "UsbLfpsScdLogicZero_us");
                    pb.SetText((LfpsScdLogicZero_us.GetValue() + (double.Parse(t) * 3)).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsScdLogicZero_us")
                {
                    ParamDouble LfpsScdLogicOne_us = (ParamDouble)Models.GetParamNum("SeqUSB", "UsbLfpsScdLogicOne_us");
                    pb.SetText(((LfpsScdLogicOne_us.GetValue() * 3) + double.Parse(t)).ToString());
                    return true;
                }
                return false;
            });
            UsbLfpsScd2Repeat_us.SetEnable(false);
            Add(UsbLfpsScd2Repeat_us);

            //LFPS Warm Reset.LFPS Burst Time
            ParamULong UsbLfpsWarmResetBurst_ms = new ParamULong("UsbLfpsWarmResetBurst_ms", 100, 120, 80, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsWarmResetBurst_ms.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:TRES:TBUR");
            UsbLfpsWarmResetBurst_ms.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // Sent minus 64: 100 goes out as "36", and 80 as "16".
                return (x - 64).ToString();
            });
            #endregion
            UsbLfpsWarmResetBurst_ms.SetEnable(false);
            Add(UsbLfpsWarmResetBurst_ms);

            //LFPS Ping.Burst Time
            ParamULong UsbLfpsPingBurst = new ParamULong("UsbLfpsPingBurst", 2, 16, 1, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsPingBurst.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:PILF:TBUR");
            UsbLfpsPingBurst.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // Sent minus 1: 2 goes out as "1".
                return (x - 1).ToString();
            });
            #endregion
            UsbLfpsPingBurst.SetEnable(false);
            Add(UsbLfpsPingBurst);

            // LFPS Ping.LFPS Burst Time [us] Reference Value
            ParamDouble UsbLfpsPingBurst_us = new ParamDouble("UsbLfpsPingBurst_us", 0.04, 1024, 0, 3, 0.001);
            //LFPS Burst = (UsbLfpsPeriod_ns * UsbLfpsPingBurst) / 1000
            UsbLfpsPingBurst_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                // Ping burst time is period in ns × 0.001 × ping burst count, e.g. 20 × 0.001 × 2
                // = 0.04 µs. Unlike UsbLfpsPollingBurst_us, it also recomputes when the period
                // changes.
                if (m == "SeqUSB" && k == "UsbLfpsPingBurst")
                {
                    ParamULong LfpsPeriod = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPeriod");
                    pb.SetText(((LfpsPeriod.GetValue() * 0.001) * double.Parse(t)).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsPeriod")
                {
                    ParamULong LfpsPingBurst = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPingBurst");
                    pb.SetText((LfpsPingBurst.GetValue() * (double.Parse(t) * 0.001)).ToString());
                    return true;
                }
                return false;
            });
            UsbLfpsPingBurst_us.SetEnable(false);
            Add(UsbLfpsPingBurst_us);

            //LFPS Ping.LFPS Repeat Time
            ParamULong UsbLfpsPingRepeat = new ParamULong("UsbLfpsPingRepeat_ms", 200, 255, 128, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsPingRepeat.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:PILF:TREP");
            UsbLfpsPingRepeat.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // Sent minus 128: 200 goes out as "72", and 255 as "127".
                return (x - 128).ToString();
            });
            #endregion
            UsbLfpsPingRepeat.SetEnable(false);
            Add(UsbLfpsPingRepeat);

            //LFPS Loopback Exit.LFPS Burst Time
            ParamULong UsbLfpsLoopbackExitBurst_us = new ParamULong("UsbLfpsLoopbackExitBurst_us", 80, 2111, 64, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsLoopbackExitBurst_us.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:LPBK:EXIT:TBUR");
            UsbLfpsLoopbackExitBurst_us.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // Sent minus 64: 80 goes out as "16".
                return (x - 64).ToString();
            });
            #endregion
            UsbLfpsLoopbackExitBurst_us.SetEnable(false);
            Add(UsbLfpsLoopbackExitBurst_us);

            //LFPS Low Power.PWM
            ParamULong UsbLfpsPwm = new ParamULong("UsbLfpsPwm", 110, 128, 1, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsPwm.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:LBPM:TPWM");
            UsbLfpsPwm.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // Sent minus 1: 110 goes out as "109".
                return (x - 1).ToString();
            });
            #endregion
            UsbLfpsPwm.SetEnable(false);
            Add(UsbLfpsPwm);

            //LFPS Low Power.PWM Time [us] Reference Value
            ParamDouble UsbLfpsPwm_us = new ParamDouble("UsbLfpsPwm_us", 2.2, 1024, 0, 3, 0.001);
            //PWM Time = (UsbLfpsPeriod * UsbLfpsPwm) / 1000
            UsbLfpsPwm_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                // PWM time is PWM count × period in ns × 0.001, e.g. 110 × 20 × 0.001 = 2.2 µs. It
                // recomputes when either the period or the count changes.
                if (m == "SeqUSB" && k == "UsbLfpsPeriod")
                {
                    ParamULong LfpsPwm = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPwm");
                    pb.SetText((LfpsPwm.GetValue() * (double.Parse(t) * 0.001)).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsPwm")
                {
                    ParamULong LfpsPeriod = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPeriod");
                    pb.SetText((LfpsPeriod.GetValue() * 0.001 * double.Parse(t)).ToString());
                    return true;
                }
                return false;
            });

            UsbLfpsPwm_us.SetEnable(false);
            Add(UsbLfpsPwm_us);

            //LFPS Low Power.LBPS1 Burst Time
            ParamULong UsbLfpsLbpsOneBurst = new ParamULong("UsbLfpsLbpsOneBurst", 75, 128, 1, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsLbpsOneBurst.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:LBPM:TLFPS1");
            UsbLfpsLbpsOneBurst.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // Sent minus 1: 75 goes out as "74".
                return (x - 1).ToString();
            });
            #endregion
            UsbLfpsLbpsOneBurst.SetEnable(false);
            Add(UsbLfpsLbpsOneBurst);

            //LFPS Low Power.LBPS1 Burst Time [us] Reference Value
            ParamDouble UsbLfpsLbpsOneBurst_us = new ParamDouble("UsbLfpsLbpsOneBurst_us", 1.5, 1024, 0, 3, 0.001);
            //LBPS1 Time = (UsbLfpsPeriod * UsbLfpsLbpsOneBurst) / 1000
            UsbLfpsLbpsOneBurst_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                if (m == "SeqUSB" && k == "UsbLfpsPeriod")
                {

                    // LBPS1 time is the burst count × period in ns × 0.001, e.g. 75 × 20 × 0.001 =
                    // 1.5 µs.
                    ParamULong LfpsLbpsOneBurst = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsLbpsOneBurst");
                    pb.SetText((LfpsLbpsOneBurst.GetValue() * ( double.Parse(t) * 0.001)).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsLbpsOneBurst")
                {
                    ParamULong LfpsPeriod = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPeriod");
                    pb.SetText((LfpsPeriod.GetValue() * 0.001 * double.Parse(t)).ToString());
                    return true;
                }
                return false;
            });
            UsbLfpsLbpsOneBurst_us.SetEnable(false);
            Add(UsbLfpsLbpsOneBurst_us);

            //LFPS Low Power.LBPS0 Burst Time
            ParamULong UsbLfpsLbpsZeroBurst = new ParamULong("UsbLfpsLbpsZeroBurst", 35, 128, 1, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            UsbLfpsLbpsZeroBurst.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:LBPM:TLFPS0");
            UsbLfpsLbpsZeroBurst.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // Sent minus 1: 35 goes out as "34".
                return (x - 1).ToString();
            });
            #endregion
            UsbLfpsLbpsZeroBurst.SetEnable(false);
            Add(UsbLfpsLbpsZeroBurst);

            //LFPS Low Power.LBPS0 Burst Time [us] Reference Value
            ParamDouble UsbLfpsLbpsZeroBurst_us = new ParamDouble("UsbLfpsLbpsZeroBurst_us", 0.7, 1024, 0, 3, 0.001);
            //LBPS0 Time = (UsbLfpsPeriod * UsbLfpsLbpsZeroBurst) / 1000
            UsbLfpsLbpsZeroBurst_us.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                if (m == "SeqUSB" && k == "UsbLfpsPeriod")
                {
                    // LBPS0 time uses the same formula with its own count, e.g. 35 × 20 × 0.001 =
                    // 0.7 µs.
                    ParamULong LfpsLbpsZeroBurst = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsLbpsZeroBurst");
                    pb.SetText((LfpsLbpsZeroBurst.GetValue() * (double.Parse(t) * 0.001)).ToString());
                    return true;
                }
                else if (m == "SeqUSB" && k == "UsbLfpsLbpsZeroBurst")
                {
                    ParamULong LfpsPeriod = (ParamULong)Models.GetParamNum("SeqUSB", "UsbLfpsPeriod");
                    pb.SetText((LfpsPeriod.GetValue() * 0.001 * double.Parse(t)).ToString());
                    return true;
                }
                return false;
            });
            UsbLfpsLbpsZeroBurst_us.SetEnable(false);
            Add(UsbLfpsLbpsZeroBurst_us);

            //LFPS Low Power. 2Bit/7Bit Byte 74
            ParamULong UsbLfpsLbpm = new ParamULong("UsbLfpsLbpm", 0, 15, 0, 1);
            #region Model Ver.05 - USBG116,USBG117 対応

            // No argument formatter is set, so no offset is subtracted, unlike the LFPS timings
            // above.
            UsbLfpsLbpm.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:LBPM:BIT74");
            #endregion
            UsbLfpsLbpm.SetEnable(false);
            Add(UsbLfpsLbpm);

            //SKPOS Insert
            ParamEnum UsbSkpInsert = new ParamEnum("UsbSkpInsert", 0);     //0: Enable, 1: Disable
            // The command is an OFF switch, so the shown "Enable" sends 0 (insertion not turned
            // off) and "Disable" sends 1.
            UsbSkpInsert.AddItem("Enable", "0"); //Enable
            UsbSkpInsert.AddItem("Disable", "1");   //Disable
            UsbSkpInsert.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:LINK:SKP:OFF");
            Add(UsbSkpInsert);

            //SKPOS G2 Length
            ParamEnum UsbSkpLengthG2 = new ParamEnum("UsbSkpLengthG2", 2);     //Default:16 Symbols
            // The SCPI values are positions 0 to 8, and the symbol count rises by 4 per step, from
            // 8 to 40.
            UsbSkpLengthG2.AddItem("8 Symbols", "0");
            UsbSkpLengthG2.AddItem("12 Symbols", "1");
            UsbSkpLengthG2.AddItem("16 Symbols", "2");
            UsbSkpLengthG2.AddItem("20 Symbols", "3");
            UsbSkpLengthG2.AddItem("24 Symbols", "4");
            UsbSkpLengthG2.AddItem("28 Symbols", "5");
            UsbSkpLengthG2.AddItem("32 Symbols", "6");
            UsbSkpLengthG2.AddItem("36 Symbols", "7");
            UsbSkpLengthG2.AddItem("40 Symbols", "8");
            UsbSkpLengthG2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:LINK:SKP:LENG:GEN3_4");
            Add(UsbSkpLengthG2);

            //SKPOS G2 Interval
            ParamULong UsbSkpIntervalG2 = new ParamULong("UsbSkpIntervalG2", 40, 80, 20, 1);     //Default:40
            // No formatter is set, so the interval is sent without the halving that
            // UsbSkpIntervalG1 applies.
            UsbSkpIntervalG2.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:LINK:SKP:INTV:GEN3_4");
            Add(UsbSkpIntervalG2);

            //SKPOS G1 Length
            ParamEnum UsbSkpLengthG1 = new ParamEnum("UsbSkpLengthG1", 1);     //Default:4
            // The values are not the item positions: the entry shown as "4" sends "2", and "6"
            // sends "4".
            UsbSkpLengthG1.AddItem("2", "0");
            UsbSkpLengthG1.AddItem("4", "2");
            UsbSkpLengthG1.AddItem("6", "4");
            UsbSkpLengthG1.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:LINK:SKP:LENG:GEN1_2");
            Add(UsbSkpLengthG1);

            //SKPOS G1 Interval
            ParamULong UsbSkpIntervalG1 = new ParamULong("UsbSkpIntervalG1", 354, 708, 176, 2);     //Default:354
            UsbSkpIntervalG1.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:LINK:SKP:INTV:GEN1_2");
            UsbSkpIntervalG1.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // The interval is sent as half its value after truncating to int: 354 goes out as
                // "177", and an odd 355 would also give "177".
                int y = ((int)x / 2);
                return y.ToString();
            });
            Add(UsbSkpIntervalG1);

            //Loopback Test Pattern
            ParamEnum UsbLoopbackTestPtn = new ParamEnum("UsbLoopbackTestPtn");
            UsbLoopbackTestPtn.AddItem("Compliance", "COMP");
            // The entry shown as "USER" sends PRBS to the pattern command.
            UsbLoopbackTestPtn.AddItem("USER", "PRBS");
            UsbLoopbackTestPtn.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:TRAN:LPBK:ACT:PATT");
            Add(UsbLoopbackTestPtn);

            //Sequence Select
            ParamEnum UsbSequenceSel = new ParamEnum("UsbSequenceSel", 1);
            UsbSequenceSel.AddItem("OFF", "0");
            UsbSequenceSel.AddItem("ON", "1");
            UsbSequenceSel.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:SEQ:SEL");
            Add(UsbSequenceSel);

            // This count has no SCPI format in this model; it is only reset by the handler below.
            ParamNum UsbSeqCnt = new ParamNum("UsbSeqCnt", 1.0, 10.0, 1.0, 0, 1.0); //sequence settings
            UsbSeqCnt.SetDependentParamChanged(delegate(ParamBase pb, string m, string k, string t)
            {
                // Both branches set "1", so any change of UsbSequenceStartSel in SeqUSBConfig,
                // nonstop or not, puts the count back to 1.
                if (m == "SeqUSBConfig" && k == "UsbSequenceStartSel")
                {
                    if (t == "0") //nonstop
                        pb.SetText("1"); //see the page in sequence setting
                    else
                        pb.SetText("1");


                    return true;
                }

                return false;
            });
            Add(UsbSeqCnt);

            //Sequence Start State 
            ParamEnum UsbSequenceState = new ParamEnum("UsbSequenceState", 0);
            UsbSequenceState.AddItem("OFF", "0");
            UsbSequenceState.AddItem("ON", "1");

            // This is the only parameter here registered with ScpiCmdType.Try instead of Option.
            UsbSequenceState.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Try, ParamBase.ModType.All,
                                                                                ":LTR:SEQ:TRY");
            Add(UsbSequenceState);

            // This list has a single entry, so the only value it can send to :LTR:LINK:TRYC is
            // "0".
            ParamEnum UsbLinkTryCnt = new ParamEnum("UsbLinkTryCnt", 0);
            UsbLinkTryCnt.AddItem("Repeat", "0");
            UsbLinkTryCnt.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:LINK:TRYC");
            Add(UsbLinkTryCnt);

            //Sequence Speical Setting.Loop Counter
            ParamULong UsbSeqLoopCnt = new ParamULong("UsbSeqLoopCnt", 0, 4294967295, 0, 1);
            UsbSeqLoopCnt.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:SEQ:LOOP");
            UsbSeqLoopCnt.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // The count is sent as an 8-digit uppercase hex literal with a #H prefix: 255 goes
                // out as "#H000000FF".
                return "#H" + ((int)x).ToString("X8");
            });
            Add(UsbSeqLoopCnt);

            //Descriptor
            ParamULong UsbSeqReset = new ParamULong("UsbSeqReset", 63, 128, 0, 1);
            UsbSeqReset.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Option, ParamBase.ModType.All,
                                                                                ":LTR:SEQ:DES");
            UsbSeqReset.SetScpiSetCommandArgFormat(delegate(double x)
            {
                // The argument packs four fields: the value in decimal, a fixed "#H00", a fixed
                // "0", and the value again as 5-digit hex. For 63 this gives "63,#H00,0,#H0003F".
                return x.ToString() + ",#H00,0,#H" + ((int)x).ToString("X5");
            });
            Add(UsbSeqReset);

            //Conditions setting for BER measurement-Gen1
            ParamULong BerMeasurementTimeGen1 = new ParamULong("BerMeasurementTimeGen1", 6, 1000, 1, 1);
            Add(BerMeasurementTimeGen1);

            //Conditions setting for BER measurement-Gen2
            ParamULong BerMeasurementTimeGen2 = new ParamULong("BerMeasurementTimeGen2", 3, 1000, 1, 1);
            Add(BerMeasurementTimeGen2);

            //Conditions setting for BER measurement
            ParamULong BerMeasurementTimeOutGen1 = new ParamULong("BerMeasurementTimeOutGen1", 50, 1000, 1, 1);
            Add(BerMeasurementTimeOutGen1);

            //Conditions setting for BER measurement
            ParamULong BerMeasurementTimeOutGen2 = new ParamULong("BerMeasurementTimeOutGen2", 50, 1000, 1, 1);
            Add(BerMeasurementTimeOutGen2);

            //Conditions setting for BER measurement
            ParamULong ErrorCountThreshold = new ParamULong("ErrorCountThreshold", 1, 1000, 0, 1);
            Add(ErrorCountThreshold);

            //setting for PCIE NW connection
            ParamLong IPAddress1 = new ParamLong("IPAddress1", 192, 255, 0, 1);
            Add(IPAddress1);

            //setting for PCIE NW connection
            ParamLong IPAddress2 = new ParamLong("IPAddress2", 168, 255, 0, 1);
            Add(IPAddress2);

            //setting for PCIE NW connection
            ParamLong IPAddress3 = new ParamLong("IPAddress3", 0, 255, 0, 1);
            Add(IPAddress3);

            //setting for PCIE NW connection
            ParamLong IPAddress4 = new ParamLong("IPAddress4", 10, 255, 0, 1);
            Add(IPAddress4);

            // Created with display text only; no SCPI format is attached.
            ParamEnum MeasurementCycle = new ParamEnum("MeasurementCycle");
            MeasurementCycle.AddItem("Single");
            MeasurementCycle.AddItem("Repeat");
            Add(MeasurementCycle);

            ParamEnum USBNotWaitLFPS = new ParamEnum("USBNotWaitLFPS");
            USBNotWaitLFPS.AddItem("0");
            USBNotWaitLFPS.AddItem("1");
            Add(USBNotWaitLFPS);

            // Called last, after every Add and SetEnable(false) above, so whatever it records
            // includes the disabled parameters.
            StoreEnableParams();
        }

        //--------------------------------------------------
        public bool GetTransmitTestState()
        {
            // Reports only the flag kept by TransmitTestPattern and StopTransmit; the device is
            // not queried.
            return _Transmitting;
        }
        //--------------------------------------------------
        public void StopTransmit()
        {
            // Start select 1 is sent before the UI state is reset, the reverse of
            // TransmitTestPattern, which sends 0 before starting.
            Send(":LTR:SEQuence:STARt:SELect 1", ParamBase.ModType.Main);
            // The result is used without a null check, so the SeqUSBConfig model must define
            // UsbSequenceStart.
            ParamEnum _UsbSequenceStart = Models.GetParamEnum("SeqUSBConfig", "UsbSequenceStart");
            // Resets the start setting in the SeqUSBConfig model to "0", so the UI no longer shows
            // the sequence as started.
            _UsbSequenceStart.SetText("0");
            _Transmitting = false;
        }
        //--------------------------------------------------
        public void TransmitTestPattern()
        {
            // Unlike ClearCYLATRO there is no null check here, so the Meas_SeqUSB operation state must
            // be registered before calling this.
            StateSeqBase _state =
                (StateSeqBase)Meas.Get(Meas.State.Operation, "Meas_SeqUSB");
            // The order matters: all generation parameters are sent first, then the FPGA port is
            // set, then start select 0 is sent, and only then does the sequence start. The flag is
            // set last, so it stays false if any earlier step throws.
            _state.SendAllParameterForGenX();

            _state.SetFpgaPort();

            Send(":LTR:SEQuence:STARt:SELect 0", ParamBase.ModType.Main);

            _state.StartSequcence();

            _Transmitting = true;
        }
        //--------------------------------------------------
        public void ErrorAddition()
        {
            // GetItemIndex returning "0" means Gen1, which uses error select 2. Any other index,
            // so far only Gen2, uses select 0.
            if (Models.GetParamEnum("SeqUSB", "UsbOperationBitrate").GetItemIndex() == "0")  // Gen1
            {
                Send(":LTR:TRANsmit:ERRor:SELect 2", ParamBase.ModType.Main);
            }
            else      // Gen2
            {
                Send(":LTR:TRANsmit:ERRor:SELect 0", ParamBase.ModType.Main);
            }
            // Both request values go in one message, 0 and then 1, so every call drives the
            // request from 0 to 1.
            Send(":LTR:TRANsmit:ERRor:REQuest 0; :LTR:TRANsmit:ERRor:REQuest 1", ParamBase.ModType.Main);
        }

        //--------------------------------
        //application側変な値になることがある
        public override void SyncWithUnit()
        {
            // The base sync runs first, so the PPG bitrate set below is applied on top of the
            // synced state rather than overwritten by it.
            base.SyncWithUnit();

            ParamEnum param = GetParamEnum("UsbOperationBitratePpg");
            string tx = param.ToString();

            // Clearing the value without dependencies and then setting the saved text back means
            // SetText sees a change from a different value. Its dependent updates and messages
            // therefore run even when tx equals the value already held.
            param.SetTextWithoutDependency("");
            param.SetText(tx);
        }

        public static void ClearCYLATRO()
        {
            // Does nothing when no CYLATRO measure state is registered, so a bitrate change is allowed
            // without one.
            ElleVan.Measure.CYLATRO.StateMeasure state = Meas.Get(Meas.State.Measure, "Meas_CYLATRO") as ElleVan.Measure.CYLATRO.StateMeasure;
            if (state == null)
            {
                return;
            }
            // Passes the call on to the registered measure state's own ClearCYLATRO.
            state.ClearCYLATRO();
        }

    }
}

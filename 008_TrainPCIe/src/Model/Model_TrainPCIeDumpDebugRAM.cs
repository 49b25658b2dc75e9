/*
 * Builds the parameters that start, stop and display a debug RAM capture on a PPG module and an ED
 * module, and renders the captured bytes as a hex dump. Turning StartStop on clears the manual and
 * trigger capture flags of both modules, then raises one pair chosen by the TriggerType selection,
 * and CaptureValid records whether a capture was armed. TriggerType lists "Manual" plus sixteen
 * names read from DebugRAM.ini beside the executable; picking an entry stops any capture and, for
 * a trigger entry, writes its trigger number to both modules. Update checks CaptureValid and the
 * selected module's completion flag, then queries eight 1024-byte RAM windows through DumpDebugRAM
 * accessors and joins them into DumpString.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Framework;
using Framework.Param;
using Framework.SqaAccess;

// <summary>
// Debug RAMの記憶データを表示します
// </summary>
namespace TrainPCIe.Model
{
    class Model_TrainPCIeDumpDebugRAM : Framework.ModelBase
    {
        /// <summary>
        /// INI file looked up in the application's startup folder; it supplies the display names of
        /// the sixteen trigger conditions.
        /// </summary>
        private static readonly string    CONFIG_FILENAME = "DebugRAM.ini";
        /// <summary>
        /// Section of that INI whose keys "0" to "15" hold the trigger names.
        /// </summary>
        private static readonly string    SECTION_TRIGGER_CONDITION = "TriggerCondition";

        /// <summary>
        /// Win32 INI reader: copies a key's value into the buffer, or the given default when the
        /// file, section or key is missing, truncating to fit nSize characters including the
        /// terminator.
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// Registers every parameter in one pass; the handlers below look up other parameters by
        /// name when they run, so they depend on all the Add calls here having completed.
        /// </summary>
        public Model_TrainPCIeDumpDebugRAM(string key) : base(false, ModelBase.SyncType.Closed, key)
        {
            // Converters shared by the capture flag and trigger number accessors; UInt32.Parse
            // throws on text that is not a plain unsigned decimal, such as "-1" or an empty
            // string.
            Func<UInt32, String> ulongToStr = (value) => { return value.ToString(); };
            Func<String, uint> strToUlong = (value) => { return UInt32.Parse(value); };

            // On/off switch for a capture; its handler is the only code in this class that raises
            // the capture flags, and Start and Stop reach it by writing its text.
            ParamEnum             debugRamEnable = new ParamEnum(TrainPCIeParameter.DebugRAM.StartStop.Name, 0);
            debugRamEnable.AddItem("0");    // 0 : off
            debugRamEnable.AddItem("1");    // 1 : on
            debugRamEnable.SetSelfDependentParamChanged((ParamBase param, string newValue) =>
            {
                ParamULong ppgManual = (ParamULong)GetParam(TrainPCIeParameter.PpgDebugRAM.ManualCapture.Name);
                ParamULong ppgTrigger = (ParamULong)GetParam(TrainPCIeParameter.PpgDebugRAM.TriggerCapture.Name);
                ParamULong edManual   = (ParamULong)GetParam(TrainPCIeParameter.EdDebugRAM.ManualCapture.Name);
                ParamULong edTrigger  = (ParamULong)GetParam(TrainPCIeParameter.EdDebugRAM.TriggerCapture.Name);

                // All four flags are cleared first, so turning capture on never leaves both the
                // manual and the trigger pair raised, and turning it off clears whichever pair was
                // set.
                ppgManual.SetValue(0);
                ppgTrigger.SetValue(0);
                edManual.SetValue(0);
                edTrigger.SetValue(0);

                // Checks the switch's own text rather than newValue; "1" arms a capture.
                if (param.ToString() == "1")
                {
                    ParamEnum selectedTriggerType = GetParamEnum(TrainPCIeParameter.DebugRAM.TriggerType.Name);
                    // Index "0" is the "Manual" entry; any other index arms both modules' trigger
                    // capture instead, using the trigger number written earlier by the TriggerType
                    // handler.
                    if (selectedTriggerType.GetItemIndex() == "0")
                    {
                        ppgManual.SetValue(1);
                        edManual.SetValue(1);
                    }
                    else
                    {
                        ppgTrigger.SetValue(1);
                        edTrigger.SetValue(1);
                    }
                    // CaptureValid tells Update whether a capture was armed; with "0" Update shows
                    // "Capture is not started." without querying the modules.
                    GetParamEnum(TrainPCIeParameter.DebugRAM.CaptureValid.Name).SetText("1");
                }
                else
                {
                    GetParamEnum(TrainPCIeParameter.DebugRAM.CaptureValid.Name).SetText("0");
                }
                return;
            });
            Add(debugRamEnable);

            // Built from the executable's folder rather than the working directory, so the INI
            // must sit next to the program.
            String configIniPath = Path.Combine(System.Windows.Forms.Application.StartupPath, CONFIG_FILENAME);
            ParamEnum triggerType = new ParamEnum(TrainPCIeParameter.DebugRAM.TriggerType.Name, 0);
            triggerType.AddItem("Manual");  // 0-index interpret value of ModuleCmd as "Manual", another index as trigger-number
            // One buffer is reused for all sixteen reads; each call overwrites it and ToString
            // copies the text out first. Its capacity of 100 limits each name to 99 characters.
            StringBuilder rs = new StringBuilder(100);
            int i;
            // Sixteen trigger entries follow "Manual", so enum index i+1 holds INI key i; for
            // example index 3 shows key "2", and the handler below turns index 3 back into trigger
            // number 2.
            for (i = 0; i < 16; i++)
            {
                // Keys are unpadded ("0" to "15") while the fallback names use two digits, so a
                // missing key "7" shows as "Trigger_SelNo.07".
                GetPrivateProfileString(
                    SECTION_TRIGGER_CONDITION,
                    i.ToString(),
                    string.Format("Trigger_SelNo.{0:00}", i),
                    rs,
                    (uint)rs.Capacity,
                    configIniPath);
                triggerType.AddItem(rs.ToString());
            }
            triggerType.SetSelfDependentParamChanged((ParamBase param, string newValue) =>
            {
                // Changing the trigger disarms any capture: Stop writes "0" to StartStop, whose
                // handler clears all capture flags and CaptureValid, so Start must run again to
                // capture with the new trigger.
                Stop();
                // newValue is parsed as a number, so it carries the selected index; index "0"
                // (Manual) has no trigger number and leaves the modules' trigger setting as it
                // was.
                if (newValue != "0")
                {
                    ParamULong ppgTriggerType = (ParamULong)GetParam(TrainPCIeParameter.PpgDebugRAM.TriggerType.Name);
                    ParamULong edTriggerType  = (ParamULong)GetParam(TrainPCIeParameter.EdDebugRAM.TriggerType.Name);

                    // Subtracting one undoes the "Manual" offset: index 1 gives 0 and index 16
                    // gives 15, the top value of the TriggerType parameters registered below. Both
                    // modules receive the same number.
                    UInt32 value = UInt32.Parse(newValue) - 1;
                    ppgTriggerType.SetValue(value);
                    edTriggerType.SetValue(value);
                }
                return;
            });
            Add(triggerType);

            ParamEnum         dispModule  = new ParamEnum(TrainPCIeParameter.DebugRAM.DisplayModule.Name);
            dispModule.AddItem("ED");
            dispModule.AddItem("PPG");
            // Switching between ED and PPG re-renders the dump at once from the newly selected
            // module.
            dispModule.SetSelfDependentParamChanged((ParamBase param, string newValue) => { Update(); return; });
            Add(dispModule);

            // Holds either the rendered dump or a status message; only Update writes it.
            ParamString dumpString = new ParamString(TrainPCIeParameter.DebugRAM.DumpString.Name,"");
            Add(dumpString);

            // Written only by the StartStop handler; Update reads its item text to decide whether
            // to query the modules at all.
            ParamEnum captureValid = new ParamEnum(TrainPCIeParameter.DebugRAM.CaptureValid.Name);
            captureValid.AddItem("0");    // 0 : off
            captureValid.AddItem("1");    // 1 : on
            Add(captureValid);

            //-----   PPG debug -----
            FirmId ppgStartF = TrainPCIeParameter.PpgDebugRAM.ManualCapture;
            // Manual capture flag of the PPG module, sent as a SCPI write and also bound to a
            // direct module accessor that uses the shared string/UInt32 converters; the StartStop
            // handler sets it to 1 or 0.
            ParamULong startF = new ParamULong(ppgStartF.Name, (ulong)0, (ulong)1, (ulong)0, (ulong)1);
            startF.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_WRITE, ParamBase.ModType.PPG_TYPE2, ppgStartF.RemoteComannd);
            var ppgStartFAccessor = new DirectModuleAccess_XItem(ppgStartF.CorbaKey, strToUlong, ulongToStr);
            startF.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppgStartFAccessor);
            Add(startF);

            // ED counterpart of the manual flag, bound to the ED module type instead of PPG_TYPE2.
            FirmId edStartF = TrainPCIeParameter.EdDebugRAM.ManualCapture;
            ParamULong regScpiEdF = new ParamULong(edStartF.Name, (ulong)0, (ulong)1, (ulong)0, (ulong)1);
            regScpiEdF.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_WRITE, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, edStartF.RemoteComannd);
            var edStartFAccessor = new DirectModuleAccess_XItem(edStartF.CorbaKey, strToUlong, ulongToStr);
            regScpiEdF.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, edStartFAccessor);
            Add(regScpiEdF);

            // The trigger capture flags for PPG and ED follow the same pattern; the StartStop
            // handler raises this pair instead of the manual pair when a trigger entry is
            // selected.
            FirmId ppgStartT = TrainPCIeParameter.PpgDebugRAM.TriggerCapture;
            ParamULong startT = new ParamULong(ppgStartT.Name, (ulong)0, (ulong)1, (ulong)0, (ulong)1);
            startT.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_WRITE, ParamBase.ModType.PPG_TYPE2, ppgStartT.RemoteComannd);
            var ppgStartTAccessor = new DirectModuleAccess_XItem(ppgStartT.CorbaKey, strToUlong, ulongToStr);
            startT.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppgStartTAccessor);
            Add(startT);

            FirmId edStartT = TrainPCIeParameter.EdDebugRAM.TriggerCapture;
            ParamULong regScpiEdT = new ParamULong(edStartT.Name, (ulong)0, (ulong)1, (ulong)0, (ulong)1);
            regScpiEdT.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_WRITE, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, edStartT.RemoteComannd);
            var edStartTAccessor = new DirectModuleAccess_XItem(edStartT.CorbaKey, strToUlong, ulongToStr);
            regScpiEdT.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, edStartTAccessor);
            Add(regScpiEdT);

            // Completion flags are registered as reads; Update queries the selected module's flag
            // and shows no data while it is 0.
            FirmId ppgCapture = TrainPCIeParameter.PpgDebugRAM.CaptureCompleted;
            ParamULong captureend = new ParamULong(ppgCapture.Name, (ulong)0, (ulong)1, (ulong)0, (ulong)1);
            captureend.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.PPG_TYPE2, ppgCapture.RemoteComannd);
            var ppgCaptureEndAccessor = new DirectModuleAccess_XItem(ppgCapture.CorbaKey, strToUlong, ulongToStr);
            captureend.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppgCaptureEndAccessor);
            Add(captureend);

            FirmId edCapture = TrainPCIeParameter.EdDebugRAM.CaptureCompleted;
            ParamULong captureendEd = new ParamULong(edCapture.Name, (ulong)0, (ulong)1, (ulong)0, (ulong)1);
            captureendEd.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, edCapture.RemoteComannd);
            var edCaptureEndAccessor = new DirectModuleAccess_XItem(edCapture.CorbaKey, strToUlong, ulongToStr);
            captureendEd.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, edCaptureEndAccessor);
            Add(captureendEd);

            // Trigger number registers for each module; the 15 where the flags use 1 matches the
            // highest value the TriggerType handler can write. StripDataIF is set only on these
            // two accessors.
            FirmId triggerType00 = TrainPCIeParameter.PpgDebugRAM.TriggerType;
            ParamULong triggerType0 = new ParamULong(triggerType00.Name, (ulong)0, (ulong)15, (ulong)0, (ulong)1);
            triggerType0.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_WRITE, ParamBase.ModType.PPG_TYPE2, triggerType00.RemoteComannd);
            var triggerTypeAccessor0 = new DirectModuleAccess_XItem(triggerType00.CorbaKey, strToUlong, ulongToStr);
            triggerTypeAccessor0.StripDataIF = true;
            triggerType0.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, triggerTypeAccessor0);
            Add(triggerType0);

            FirmId triggerTypeED = TrainPCIeParameter.EdDebugRAM.TriggerType;
            ParamULong triggerTypeED0 = new ParamULong(triggerTypeED.Name, (ulong)0, (ulong)15, (ulong)0, (ulong)1);
            triggerTypeED0.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_WRITE, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, triggerTypeED.RemoteComannd);
            var triggerTypeAccessorED = new DirectModuleAccess_XItem(triggerTypeED.CorbaKey, strToUlong, ulongToStr);
            triggerTypeAccessorED.StripDataIF = true;
            triggerTypeED0.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, triggerTypeAccessorED);
            Add(triggerTypeED0);


            //----ram ppg00----
            FirmId ram00Ppg = TrainPCIeParameter.PpgDebugRAM.RAM0;
            // Eight PPG windows of 1024 bytes start at 0x7605_0000 and step by 0x400, equal to
            // their length, so together they cover 8192 contiguous bytes ending at 0x7605_1FFF.
            // Each window has its own DumpDebugRAM, whose address and length form the request its
            // accessor sends.
            ParamString ram00 = new ParamString(ram00Ppg.Name, "00000000");
            ram00.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.PPG_TYPE2, ram00Ppg.RemoteComannd);
            var dumpram00 = new DumpDebugRAM(0x7605_0000, 1024);
            var ppg0RAMAccessor = dumpram00.makeAccessor(ram00Ppg.CorbaKey);
            ram00.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppg0RAMAccessor);
            Add(ram00);

            //----ram ppg01----
            FirmId ram01Ppg = TrainPCIeParameter.PpgDebugRAM.RAM1;
            ParamString ram01 = new ParamString(ram01Ppg.Name, "11111111");
            ram01.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.PPG_TYPE2, ram01Ppg.RemoteComannd);
            // Window n starts at 0x7605_0000 + n × 0x400; here n = 1 gives 0x7605_0400.
            var dumpram01 = new DumpDebugRAM(0x7605_0400, 1024);
            var ppg1RAMAccessor = dumpram01.makeAccessor(ram01Ppg.CorbaKey);
            ram01.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppg1RAMAccessor);
            Add(ram01);

            //----ram ppg02----
            FirmId ram02Ppg = TrainPCIeParameter.PpgDebugRAM.RAM2;
            ParamString ram02 = new ParamString(ram02Ppg.Name, "22222222");
            ram02.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.PPG_TYPE2, ram02Ppg.RemoteComannd);
            var dumpram02 = new DumpDebugRAM(0x7605_0800, 1024);
            var ppg2RAMAccessor = dumpram02.makeAccessor(ram02Ppg.CorbaKey);
            ram02.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppg2RAMAccessor);
            Add(ram02);

            //----ram ppg03----
            FirmId ram03Ppg = TrainPCIeParameter.PpgDebugRAM.RAM3;
            ParamString ram03 = new ParamString(ram03Ppg.Name, "33333333");
            ram03.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.PPG_TYPE2, ram03Ppg.RemoteComannd);
            var dumpram03 = new DumpDebugRAM(0x7605_0C00, 1024);
            var ppg3RAMAccessor = dumpram03.makeAccessor(ram03Ppg.CorbaKey);
            ram03.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppg3RAMAccessor);
            Add(ram03);

            //----ram ppg04----
            FirmId ram04Ppg = TrainPCIeParameter.PpgDebugRAM.RAM4;
            ParamString ram04 = new ParamString(ram04Ppg.Name, "44444444");
            ram04.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.PPG_TYPE2, ram04Ppg.RemoteComannd);
            var dumpram04 = new DumpDebugRAM(0x7605_1000, 1024);
            var ppg4RAMAccessor = dumpram04.makeAccessor(ram04Ppg.CorbaKey);
            ram04.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppg4RAMAccessor);
            Add(ram04);

            //----ram ppg05----
            FirmId ram05Ppg = TrainPCIeParameter.PpgDebugRAM.RAM5;
            ParamString ram05 = new ParamString(ram05Ppg.Name, "55555555");
            ram05.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.PPG_TYPE2, ram05Ppg.RemoteComannd);
            var dumpram05 = new DumpDebugRAM(0x7605_1400, 1024);
            var ppg5RAMAccessor = dumpram05.makeAccessor(ram05Ppg.CorbaKey);
            ram05.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppg5RAMAccessor);
            Add(ram05);

            //----ram ppg06----
            FirmId ram06Ppg = TrainPCIeParameter.PpgDebugRAM.RAM6;
            ParamString ram06 = new ParamString(ram06Ppg.Name, "66666666");
            ram06.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.PPG_TYPE2, ram06Ppg.RemoteComannd);
            var dumpram06 = new DumpDebugRAM(0x7605_1800, 1024);
            var ppg6RAMAccessor = dumpram06.makeAccessor(ram06Ppg.CorbaKey);
            ram06.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppg6RAMAccessor);
            Add(ram06);

            //----ram ppg07----
            FirmId ram07Ppg = TrainPCIeParameter.PpgDebugRAM.RAM7;
            ParamString ram07 = new ParamString(ram07Ppg.Name, "77777777");
            ram07.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.PPG_TYPE2, ram07Ppg.RemoteComannd);
            var dumpram07 = new DumpDebugRAM(0x7605_1C00, 1024);
            var ppg7RAMAccessor = dumpram07.makeAccessor(ram07Ppg.CorbaKey);
            ram07.SetDirectModuleAccess(ParamBase.ModType.PPG_TYPE2, ppg7RAMAccessor);
            Add(ram07);

            //----ram Ed00----
            FirmId ram00ED = TrainPCIeParameter.EdDebugRAM.RAM0;
            // The ED windows repeat the PPG addresses exactly; they differ only in the module type
            // they are registered under, so the same offsets are read from the ED module.
            ParamString regScpied00 = new ParamString(ram00ED.Name, "00000000");
            regScpied00.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, ram00ED.RemoteComannd);
            var dumpram00E = new DumpDebugRAM(0x7605_0000, 1024);
            var eD0RAMAccessor = dumpram00E.makeAccessor(ram00ED.CorbaKey);
            regScpied00.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, eD0RAMAccessor);
            Add(regScpied00);

            //----ram Ed01----
            FirmId ram01ED = TrainPCIeParameter.EdDebugRAM.RAM1;
            ParamString regScpied01 = new ParamString(ram01ED.Name, "11111111");
            regScpied01.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, ram01ED.RemoteComannd);
            var dumpram01E = new DumpDebugRAM(0x7605_0400, 1024);
            var eD01RAMAccessor = dumpram01E.makeAccessor(ram01ED.CorbaKey);
            regScpied01.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, eD01RAMAccessor);
            Add(regScpied01);

            //----ram Ed02----
            FirmId ram02ED = TrainPCIeParameter.EdDebugRAM.RAM2;
            ParamString regScpied02 = new ParamString(ram02ED.Name, "22222222");
            regScpied02.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, ram02ED.RemoteComannd);
            var dumpram02E = new DumpDebugRAM(0x7605_0800, 1024);
            var eD02RAMAccessor = dumpram02E.makeAccessor(ram02ED.CorbaKey);
            regScpied02.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, eD02RAMAccessor);
            Add(regScpied02);

            //----ram Ed03----
            FirmId ram03ED = TrainPCIeParameter.EdDebugRAM.RAM3;
            ParamString regScpied03 = new ParamString(ram03ED.Name, "33333333");
            regScpied03.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, ram03ED.RemoteComannd);
            var dumpram03E = new DumpDebugRAM(0x7605_0C00, 1024);
            var eD03RAMAccessor = dumpram03E.makeAccessor(ram03ED.CorbaKey);
            regScpied03.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, eD03RAMAccessor);
            Add(regScpied03);

            //----ram Ed04----
            FirmId ram04ED = TrainPCIeParameter.EdDebugRAM.RAM4;
            ParamString regScpied04 = new ParamString(ram04ED.Name, "44444444");
            regScpied04.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, ram04ED.RemoteComannd);
            var dumpram04E = new DumpDebugRAM(0x7605_1000, 1024);
            var eD04RAMAccessor = dumpram04E.makeAccessor(ram04ED.CorbaKey);
            regScpied04.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, eD04RAMAccessor);
            Add(regScpied04);

            //----ram Ed05----
            FirmId ram05ED = TrainPCIeParameter.EdDebugRAM.RAM5;
            ParamString regScpied05 = new ParamString(ram05ED.Name, "55555555");
            regScpied05.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, ram05ED.RemoteComannd);
            var dumpram05E = new DumpDebugRAM(0x7605_1400, 1024);
            var eD05RAMAccessor = dumpram05E.makeAccessor(ram05ED.CorbaKey);
            regScpied05.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, eD05RAMAccessor);
            Add(regScpied05);

            //----ram Ed06----
            FirmId ram06ED = TrainPCIeParameter.EdDebugRAM.RAM6;
            ParamString regScpied06 = new ParamString(ram06ED.Name, "66666666");
            regScpied06.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, ram06ED.RemoteComannd);
            var dumpram06E = new DumpDebugRAM(0x7605_1800, 1024);
            var eD06RAMAccessor = dumpram06E.makeAccessor(ram06ED.CorbaKey);
            regScpied06.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, eD06RAMAccessor);
            Add(regScpied06);

            //----ram Ed07----
            FirmId ram07ED = TrainPCIeParameter.EdDebugRAM.RAM7;
            ParamString regScpied07 = new ParamString(ram07ED.Name, "77777777");
            regScpied07.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SCPI_READ, ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, ram07ED.RemoteComannd);
            var dumpram07E = new DumpDebugRAM(0x7605_1C00, 1024);
            var eD07RAMAccessor = dumpram07E.makeAccessor(ram07ED.CorbaKey);
            regScpied07.SetDirectModuleAccess(ParamBase.ModType.MODTYPE_TRAIN_ED_TR00, eD07RAMAccessor);
            Add(regScpied07);
        }

        /// <summary>
        /// DebugRAM Start
        /// </summary>
        public void Start()
        {
            // Writing "0" before "1" makes the "1" a change even when capture is already on, so
            // the StartStop handler clears the flags and raises the selected pair afresh,
            // re-arming the capture.
            ParamEnum debugRAMEnable = GetParamEnum(TrainPCIeParameter.DebugRAM.StartStop.Name);
            debugRAMEnable.SetText("0");
            debugRAMEnable.SetText("1");
            return;
        }
        /// <summary>
        /// DebugRAM Stop
        /// </summary>
        public void Stop()
        {
            ParamEnum debugRAMEnable = GetParamEnum(TrainPCIeParameter.DebugRAM.StartStop.Name);
            // Takes the StartStop handler's off branch: all four capture flags go to 0 and
            // CaptureValid to "0".
            debugRAMEnable.SetText("0");
            return;
        }
        /// <summary>
        /// 選択中モジュールのDebug RAMを読み出し、16進文字で一行16Byteの文字列に変換して表示する。
        /// 4Byte毎にタブで区切る。
        /// </summary>
        public void Update()
        {
            ParamULong captureFlag = null;
            List<ParamString> ram = new List<ParamString>();
            // Index "0" of DisplayModule is "ED", so ED is read for that index and every other
            // index reads PPG.
            if (GetParamEnum(TrainPCIeParameter.DebugRAM.DisplayModule.Name).GetItemIndex() == "0")
            {
                captureFlag = (ParamULong)GetParam(TrainPCIeParameter.EdDebugRAM.CaptureCompleted.Name);
                ram.Add(GetParamString(TrainPCIeParameter.EdDebugRAM.RAM0.Name));
                ram.Add(GetParamString(TrainPCIeParameter.EdDebugRAM.RAM1.Name));
                ram.Add(GetParamString(TrainPCIeParameter.EdDebugRAM.RAM2.Name));
                ram.Add(GetParamString(TrainPCIeParameter.EdDebugRAM.RAM3.Name));
                ram.Add(GetParamString(TrainPCIeParameter.EdDebugRAM.RAM4.Name));
                ram.Add(GetParamString(TrainPCIeParameter.EdDebugRAM.RAM5.Name));
                ram.Add(GetParamString(TrainPCIeParameter.EdDebugRAM.RAM6.Name));
                ram.Add(GetParamString(TrainPCIeParameter.EdDebugRAM.RAM7.Name));
            }
            else
            {
                captureFlag = (ParamULong)GetParam(TrainPCIeParameter.PpgDebugRAM.CaptureCompleted.Name);
                ram.Add(GetParamString(TrainPCIeParameter.PpgDebugRAM.RAM0.Name));
                ram.Add(GetParamString(TrainPCIeParameter.PpgDebugRAM.RAM1.Name));
                ram.Add(GetParamString(TrainPCIeParameter.PpgDebugRAM.RAM2.Name));
                ram.Add(GetParamString(TrainPCIeParameter.PpgDebugRAM.RAM3.Name));
                ram.Add(GetParamString(TrainPCIeParameter.PpgDebugRAM.RAM4.Name));
                ram.Add(GetParamString(TrainPCIeParameter.PpgDebugRAM.RAM5.Name));
                ram.Add(GetParamString(TrainPCIeParameter.PpgDebugRAM.RAM6.Name));
                ram.Add(GetParamString(TrainPCIeParameter.PpgDebugRAM.RAM7.Name));
            }

            // The RAM list is gathered before this check, but no module is queried until
            // CaptureValid is "1".
            if (GetParamEnum(TrainPCIeParameter.DebugRAM.CaptureValid.Name).GetItemText() == "0")
            {
                GetParamString(TrainPCIeParameter.DebugRAM.DumpString.Name).SetText("Capture is not started.");
                return;
            }

            // The completion flag is queried from the module first so that GetValue reflects the
            // current capture state.
            SendScpiQueryCommand(captureFlag.GetParamKey(), 30000);
            if (captureFlag.GetValue() == 0)
            {
                GetParamString(TrainPCIeParameter.DebugRAM.DumpString.Name).SetText("Capture is not completed.");
                return;
            }

            // Offset printed at the start of each row; it keeps counting across all eight windows,
            // so the dump shows one continuous range from 0000 instead of restarting per window.
            // With eight 1024-byte windows the last row is labelled 1FF0.
            UInt32  docAddress = 0;
            StringBuilder sbuilder  = new StringBuilder(16384);

            foreach (ParamString RamParam in ram)
            {
                // Each window is queried in turn, and its bytes are then taken from the XDataEx
                // accessor registered under the parameter's module type, which is the one
                // makeAccessor created.
                SendScpiQueryCommand(RamParam.GetParamKey(), 30000);

                DirectModuleAccess_XDataEx directModule = (DirectModuleAccess_XDataEx)(RamParam.GetDirectModuleQuery()[RamParam.GetModuleType()]);
                Byte[] debugRamValue = directModule.Result;
                // Every 16 bytes start a row with the 4-digit hex offset, a colon and a tab; bytes
                // print as two hex digits, with a tab after every fourth byte and CRLF after the
                // sixteenth, so bytes 16 to 31 form "0010:" and four tab-separated 8-digit groups.
                // Because i restarts for each window while docAddress does not, rows stay aligned
                // only when each window's length is a multiple of 16; an empty Result adds
                // nothing.
                for (int i = 0; i < debugRamValue.Length; i++)
                {
                    if (i % 16 == 0)
                    {
                        sbuilder.Append(docAddress.ToString("X4"));
                        sbuilder.Append(":" + "\t");
                        docAddress = docAddress + 16;
                    }
                    sbuilder.Append(debugRamValue[i].ToString("X2"));
                    // The else makes the sixteenth byte end the row with CRLF instead of also
                    // adding a tab.
                    if (i % 16 == 15)
                    {
                        sbuilder.Append("\r\n");
                    }else if (i % 4 == 3)
                    {
                        sbuilder.Append("\t");
                    }
                }
            }
            GetParamString(TrainPCIeParameter.DebugRAM.DumpString.Name).SetText(sbuilder.ToString());
            
            return;
        }



        /// <summary>
        /// Describes one debug RAM window and creates the accessor that reads it; the address and
        /// length are fixed at construction and encoded into the request bytes.
        /// </summary>
        private class DumpDebugRAM
        {
            private UInt32 address_;
            /// <summary>
            /// UInt16 caps one window at 65535 bytes; every window registered here uses 1024.
            /// </summary>
            private UInt16 length_;
            public DumpDebugRAM(UInt32 address, UInt16 length)
            {
                address_ = address;
                length_ = length;
            }

            /// <summary>
            /// The request is six bytes: the address, then the length, each most significant byte
            /// first. For 0x7605_0400 and 1024 it yields 76 05 04 00 04 00.
            /// </summary>
            private Byte[] makeParam()
            {
                Byte[] address = BitConverter.GetBytes(address_);
                Byte[] length = BitConverter.GetBytes(length_);

                // BitConverter follows host byte order, so on a little-endian host both arrays are
                // reversed to reach big-endian order; on a big-endian host they are already in
                // that order.
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(address);
                    Array.Reverse(length);
                }

                var param = address.Concat(length).ToArray();

                return param;
            }

            /// <summary>
            /// Turns the raw bytes into one unbroken run of uppercase hex digits, two per byte, so
            /// {0x0A, 0xFF} becomes "0AFF" and an empty array gives "". Update builds its dump from
            /// the accessor's Result bytes rather than from this string.
            /// </summary>
            private String parseDebugRam(Byte[] debugRam)
            {
                StringBuilder sbuilder = new StringBuilder(2048);

                for (int i = 0; i < debugRam.Length; i++)
                {
                    sbuilder.Append(debugRam[i].ToString("X2"));
                }

                return sbuilder.ToString();
            }

            /// <summary>
            /// Both overloads give the accessor this window's request builder and hex formatter as
            /// delegates bound to this instance, tying each accessor to one address and length;
            /// this overload takes an existing code provider, as the constructor does with
            /// CorbaKey.
            /// </summary>
            public DirectModuleAccess_XDataEx makeAccessor(IModuleItemCodeProvider code_provider)
            {
                return new DirectModuleAccess_XDataEx(
                    code_provider,
                    this.makeParam,
                    this.parseDebugRam
                );
            }

            /// <summary>
            /// Variant for a bare numeric item code, wrapped in a ModuleItemCode before building
            /// the same accessor.
            /// </summary>
            public DirectModuleAccess_XDataEx makeAccessor(UInt16 code)
            {
                return new DirectModuleAccess_XDataEx(
                    new ModuleItemCode(code),
                    this.makeParam,
                    this.parseDebugRam
                );
            }
        }
    }
}

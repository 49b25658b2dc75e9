/*
 * Runs a timer-driven delay calibration of the error detector over a list of bit rates, writes the
 * measured delays back to the instrument and records the outcome in an XML state file. Start
 * chooses the Gen4 or Gen5 rate, standard and status lists and asks the user to begin. _Start then
 * saves the current PPG, ED, jitter and noise settings and forces a fixed calibration setup. Each
 * rate passes through WaitingTimer, SettlingTimer, GaitingTimer, FourthTimer and FifthTimer, which
 * set the rate, run an auto search, poll it and store one delay; the count of stored delays is the
 * shared cursor that picks the next rate, the SSC handling and the progress step. Stop calls
 * FinishMeasurement, which reports by m_DcalState, restores saved settings for most outcomes,
 * saves the state file and disconnects.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

using System.Xml.Linq;

namespace ElleVan.Measure.DelayCalCm
{
    /// <summary>
    /// State object for Measure_DelayCalibrationCm. The framework calls Start, Stop and the timer
    /// overrides, and each timer method arms the next timer, which is how the calibration steps are
    /// chained.
    /// </summary>
    internal class StateMeasure : Framework.StateBase
    {
        /// <summary>
        /// Placeholder returned by the version and serial helpers when a reply yields no usable
        /// value, so the XML attribute still gets visible text.
        /// </summary>
        private const string OMIT = "---";
        
        /// <summary>
        /// Outcome of a run. FinishMeasurement reads it to choose the message, whether saved
        /// settings are restored, whether the state file is written and whether the disconnect
        /// transaction runs.
        /// </summary>
        enum DcalState { CANCEL, ABORT, AS_SETTING_CONFLICT, FAILED, FINISHED };
        /// <summary>
        /// Progress-bar percentages. FifthTimer picks a step from the index of the rate just
        /// measured, and FinishMeasurement always posts 100.
        /// </summary>
        enum DcalProgress { INIT = 0, START = 10, GEN1_END = 20, GEN2_END = 32, GEN3_END = 44, USB3_GEN2_END = 56, GEN4_END = 72, GEN5_WITH_SSC_END = 92, FINISH = 100 };
        /// <summary>
        /// Ordinals match positions in the rate lists, which lets FifthTimer compare them with
        /// result count minus one; PCI_EX4 is 4 and PCI_EX5 is 5.
        /// </summary>
        enum DcalStandard { PCI_EX1, PCI_EX2, PCI_EX3, USB3_1, PCI_EX4, PCI_EX5 };

        /// <summary>
        /// The active status, rate and standard lists (this field, m_DelayCalList and
        /// m_DelayCalListPPG) are assigned in Start from the Gen4 or Gen5 variants and stay null
        /// until Start runs.
        /// </summary>
        private List<string> m_CalibartionStatus;
        private List<string> m_CalibartionStatus_PCIe4;
        private List<string> m_CalibartionStatus_PCIe5;
        private List<double> m_DelayCalList;
        private List<double> m_DelayCalList_PCIe4;
        private List<double> m_DelayCalList_PCIe5;
        private List<string> m_DelayCalListPPG;
        private List<string> m_DelayCalListPPG_PCIe4;
        private List<string> m_DelayCalListPPG_PCIe5;
        /// <summary>
        /// One list of measured delays per lane, sized by NUM_LANE. A lane's Count is the index of
        /// the next rate to calibrate and drives WaitingTimer, ctrlSSC, setAutoSearch and the
        /// progress switch.
        /// </summary>
        private List<int>[] m_DelayCalResultList;
        private DcalState m_DcalState;
        /// <summary>
        /// Remaining in-progress polls allowed in FourthTimer. _Start sets it to 180 for each run,
        /// and the run fails once it drops below zero.
        /// </summary>
        private int m_iBrakeloop;
        /// <summary>
        /// Instrument replies captured in _Start and sent back verbatim in FinishMeasurement. They
        /// stay empty when the matching module is absent or the capture step did not run.
        /// </summary>
        private string m_Sj1Backup;
        private string m_Sj2Backup;
        private string m_BujBackup;
        private string m_SscBackup;
        private string m_RjBackup;
        private string m_ExtBackup;
        private string m_PPGAmpBackup;
        private string m_PPGBitrateSpecBackup;
        private string m_PPGBitrateBackup;
        private string m_EDCDRSpecBackup;
        private string m_EDCDRRateBackup;

        /// <summary>
        /// Noise enable states, saved only when a noise module is connected. The white-noise state
        /// is saved only when that module reports option 1.
        /// </summary>
        private string m_CMNoiseBackup;
        private string m_DMNoiseBackup;
        private string m_ExtNoiseBackup;
        private string m_WhiteNoiseBackup;
        
        private string m_EmphasisBackup;

        /// <summary>
        /// ED data-interface key for the current lane, set by _SwitchLane. setAutoSearch,
        /// CheckAutoSearchEnable and getEDModuleSerialNumber read its slot, unit and interface from
        /// it.
        /// </summary>
        private Framework.ModuleElements.ConnectKeyDataIFModule m_EdDataIFKey = null;
        /// <summary>
        /// Connect keys looked up in Start. _Start and FinishMeasurement test the jitter and noise
        /// keys, so Start assigns them before either of those runs.
        /// </summary>
        private Framework.ModuleElements.ConnectKey m_JitterKey = null;
        private Framework.ModuleElements.ConnectKey m_SynthKey = null;
        private Framework.ModuleElements.ConnectKey m_NoiseKey = null;


        /// <summary>
        /// True when the Measure parameter JitterOption02Condition is "1". SSC is then driven
        /// through the DATA_A :OUTPut:RCLock commands; otherwise it goes through the jitter module.
        /// </summary>
        private bool m_SSCOption;
        private string m_SSCOnOffBackup;
        private string m_SSCppmBackup;
        /// <summary>
        /// Set by ctrlSSC_backup and cleared by ctrlSSC and ctrlSSC_restore, so a saved SSC state
        /// is written back at most once per rate.
        /// </summary>
        private bool m_SSCBackedUp = false;
        /// <summary>
        /// Offsets into the status list: start is 1, end is start plus rate count minus 1, success
        /// is start plus rate count. With the five Gen4 rates that gives 1, 5 and 6, and with the
        /// six Gen5 rates 1, 6 and 7.
        /// </summary>
        private int m_CalStartIndex;
        private int m_CalEndIndex;
        private int m_CalEndSuccess;

        /// <summary>
        /// Module types for the current lane's ED and PPG data interfaces. Pattern, amplitude,
        /// emphasis and several setup commands use these, while the rate and standard commands go
        /// to DATA_A and EDATA_A directly.
        /// </summary>
        private Framework.Param.ParamBase.ModType m_DataIfED;
        private Framework.Param.ParamBase.ModType m_DataIfPPG;
        private int m_Lane;
        

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StateMeasure():base(Framework.Meas.State.Measure_DelayCalibrationCm, "Meas_DelayCalibrationCm")
        {
            // Each lane gets its own result list, so each lane's count acts as its own progress
            // cursor.
            this.m_DelayCalResultList = new List<int>[(int)ElleVan.Model.ModelDataIfCm.DataIfLane.NUM_LANE];
            this.m_DelayCalResultList[(int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A] = new List<int>();
            this.m_DelayCalResultList[(int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_B] = new List<int>();

            //Delay Calibration Standard List of PCIe Gen4
            this.m_DelayCalList_PCIe4 = new List<double>
            {
                2.5, // PCI_EX1
                5,   // PCI_EX2
                8,   // PCI_EX3
                10,  // USB3_1/PCIe4.0
                16,  // PCI_EX4
            };
            //Delay Calibration Standard List of PCIe Gen5
            this.m_DelayCalList_PCIe5 = new List<double>
            {
                2.5, // PCI_EX1
                5,   // PCI_EX2
                8,   // PCI_EX3
                10,  // USB3_1/PCIe4.0
                16,  // PCI_EX4
                32,  // PCI_EX5
            };

            //Delay Calibration Standard List of PCIe Gen4
            this.m_DelayCalListPPG_PCIe4 = new List<string>
            {
                "PCI_EX1", // PCI_EX1
                "PCI_EX2", // PCI_EX2
                "PCI_EX3", // PCI_EX3
                "USB3_1",  // USB3_1/PCIe4.0
                "PCI_EX4", // PCI_EX4
            };
            //Delay Calibration Standard List of PCIe Gen5
            this.m_DelayCalListPPG_PCIe5 = new List<string>
            {
                "PCI_EX1", // PCI_EX1
                "PCI_EX2", // PCI_EX2
                "PCI_EX3", // PCI_EX3
                "USB3_1",  // USB3_1/PCIe4.0
                "PCI_EX4", // PCI_EX4
                "PCI_EX5", // PCI_EX5
            };
            //calibration message of PCIe Gen4
            this.m_CalibartionStatus_PCIe4 = new List<string>
            {
                "Calibration Started",     // START
                "Calibrating... (1/5)",    // PCI_EX1
                "Calibrating... (2/5)",    // PCI_EX2
                "Calibrating... (3/5)",    // PCI_EX3
                "Calibrating... (4/5)",    // USB3_1/PCIe4.0
                "Calibrating... (5/5)",    // PCI_EX4
                "Calibration Finished",    // FINISH
                "Calibration Failed",      // FAIL
                "Calibration Aborted",     // ABORT
            };
            //calibration message of PCIe Gen5
            this.m_CalibartionStatus_PCIe5 = new List<string>
            {
                "Calibration Started",     // START
                "Calibrating... (1/6)",    // PCI_EX1
                "Calibrating... (2/6)",    // PCI_EX2
                "Calibrating... (3/6)",    // PCI_EX3
                "Calibrating... (4/6)",    // USB3_1/PCIe4.0
                "Calibrating... (5/6)",    // PCI_EX4
                "Calibrating... (6/6)",    // PCI_EX5
                "Calibration Finished",    // FINISH
                "Calibration Failed",      // FAIL
                "Calibration Aborted",     // ABORT
            };

            //start at "START"
            this.m_CalStartIndex = 1;

            // These defaults fit the six-rate Gen5 sizing. Start recomputes both from the chosen
            // list before anything reads them.
            this.m_CalEndIndex = 6; 

            this.m_CalEndSuccess = 7; 

            // ABORT is the default, so a Stop that arrives without a more specific outcome is
            // reported as an abort and still restores saved settings.
            this.m_DcalState = DcalState.ABORT;

            this.m_iBrakeloop = 0;

            // Backups start empty and are filled only by the matching query in _Start.
            this.m_Sj1Backup = "";
            this.m_Sj2Backup = "";
            this.m_BujBackup = "";
            this.m_SscBackup = "";
            this.m_RjBackup = "";
            this.m_ExtBackup = "";
            this.m_PPGAmpBackup = "";
            this.m_PPGBitrateSpecBackup = "";
            this.m_PPGBitrateBackup = "";
            this.m_EDCDRSpecBackup = "";
            this.m_EDCDRRateBackup = "";
            this.m_EmphasisBackup = "";
            this.m_EdDataIFKey = null;
            this.m_JitterKey = null;
            this.m_SynthKey = null;
            this.m_NoiseKey = null;

            this.m_SSCOnOffBackup = "";
            this.m_SSCppmBackup = "";
            m_SSCBackedUp = false;

            // SwitchLane
            this.m_DataIfED = Framework.Param.ParamBase.ModType.EDATA_A;
            this.m_DataIfPPG = Framework.Param.ParamBase.ModType.DATA_A;
            this.m_Lane = (int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A;
        }

        /// <summary>
        /// Maps a lane to its ED and PPG data-interface types and refreshes m_EdDataIFKey. LANE_A
        /// selects the A modules and any other value selects the B modules. The cast throws if the
        /// ED connect key is not a ConnectKeyDataIFModule.
        /// </summary>
        private void _SwitchLane(int lane)
        {
            m_Lane = lane;
            if (lane == (int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A)
            {
                m_DataIfED = Framework.Param.ParamBase.ModType.EDATA_A;
                m_DataIfPPG = Framework.Param.ParamBase.ModType.DATA_A;
            }
            else
            {
                m_DataIfED = Framework.Param.ParamBase.ModType.EDATA_B;
                m_DataIfPPG = Framework.Param.ParamBase.ModType.DATA_B;

            }
            m_EdDataIFKey = (Framework.ModuleElements.ConnectKeyDataIFModule)Framework.Models.ModuleManager.GetConnectKey(m_DataIfED);
        }

        /// <summary>
        /// Prepares one lane and arms the first WaitingTimer. The steps run in this order: clear
        /// the lane's results, reset the poll budget, show the form, ask the user, switch lane,
        /// check auto search, then save and override the instrument settings. Each early exit sets
        /// m_DcalState before calling Stop, because FinishMeasurement acts on that state.
        /// </summary>
        private void _Start(int lane)
        {
            m_DelayCalResultList[lane].Clear();

            // These are set before any early return, so FourthTimer starts every run with the full
            // budget. The state stays ABORT unless a later step chooses another outcome.
            m_iBrakeloop = 180;
            this.m_DcalState = DcalState.ABORT;

            ElleVan.Controller.ContMeasure cont = (ElleVan.Controller.ContMeasure)Framework.Conts.GetCont("Measure");
            cont.setLaneForDelayCalibration(lane);
            cont.showDelayCalibrationForm(true);

            //update form display value
            updateProgress((int)DcalProgress.INIT);
            // Index 0 holds the same start text in both status lists.
            updateCalibrationStatus(m_CalibartionStatus[0]);


            System.Windows.Forms.DialogResult dr = Framework.Conts.ShowMessageBox("Set-up the equipment as shown in the diagram.\nClick the [OK] button after completing setup to perform calibration.\nCalibration takes 4 minutes to complete.",
                                                                                   "ED Delay calibration",
                                                                                   System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                                                   System.Windows.Forms.MessageBoxIcon.Asterisk,
                                                                                   System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                                                   Framework.Conts.GetView("Form_DelayCalibrationCm"));

            if (dr == System.Windows.Forms.DialogResult.Cancel)
            {
                this.m_DcalState = DcalState.CANCEL;
                Stop();
                cont.showDelayCalibrationForm(false);
                return;
            }

            // This must run before CheckAutoSearchEnable, which sends pattern commands through
            // m_DataIfPPG and m_DataIfED and reads m_EdDataIFKey.
            _SwitchLane(lane);

            if (!CheckAutoSearchEnable())
            {
                this.m_DcalState = DcalState.AS_SETTING_CONFLICT;
                Stop();
                cont.showDelayCalibrationForm(false);
                return;
            }

            // Lane-B は PSync A は 再コールで設定が不要なので Lane-A のときのみ
            if (m_Lane == (int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A)
            {
                //CDR Mode determination (Internal/External)
                try
                {
                    Framework.Models.GetParamEnum(
                        "SetSQA",
                        "InputClockSelection"
                        ).SetText("2");

                }
                catch (Framework.Remotes.ScpiCommandException) //(Normal when Opt-022 is not installed)
                {
                    Framework.Conts.ShowMessageBox("Equipment calibration failed.\nUse the MU195040A(SI ED) with Opt-22 installed.",
                                                   "ED Delay calibration",
                                                   System.Windows.Forms.MessageBoxButtons.OK,
                                                   System.Windows.Forms.MessageBoxIcon.None,
                                                   System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                    null);
                    m_DcalState = DcalState.CANCEL;
                }
                // Stop with CANCEL leaves the instrument settings untouched and skips both the
                // state file and the disconnect in FinishMeasurement.
                if (m_DcalState == DcalState.CANCEL)
                {
                    Stop();
                    return;
                }
            }

            // The bitrate standard, the bitrate and the ED clock-recovery settings are read from
            // the A modules whatever the lane. Emphasis and amplitude come from the current lane's
            // PPG. FinishMeasurement writes each value back to the same target.
            m_PPGBitrateSpecBackup = Query(":OUTP:DATA:STAN?", Framework.Param.ParamBase.ModType.DATA_A, Framework.Conts.COMMAND_TIMEOUT);
            m_PPGBitrateBackup = Query(":OUTP:DATA:BITR?", Framework.Param.ParamBase.ModType.DATA_A, Framework.Conts.COMMAND_TIMEOUT);
            m_EDCDRSpecBackup = Query(":INP:CLOC:REC?", Framework.Param.ParamBase.ModType.EDATA_A, Framework.Conts.COMMAND_TIMEOUT);
            m_EDCDRRateBackup = Query(":INP:CLOC:CRFR?", Framework.Param.ParamBase.ModType.EDATA_A, Framework.Conts.COMMAND_TIMEOUT);
            m_EmphasisBackup = Query(":SOUR:EMPH:ENAB?", m_DataIfPPG, Framework.Conts.COMMAND_TIMEOUT);
            m_PPGAmpBackup = Query(":OUTP:DATA:AMPL? DATA", m_DataIfPPG, Framework.Conts.COMMAND_TIMEOUT);

            // Fixed calibration signal: amplitude DATA,0.6, emphasis off, and PRBS length 23 on
            // both the PPG and the ED of the lane.
            Send(":OUTP:DATA:AMPL DATA,0.6", m_DataIfPPG);
            Send(":SOUR:EMPH:ENAB OFF", m_DataIfPPG);
            Send(":SOURce:PATTern:TYPE PRBS", m_DataIfPPG);
            Send(":SENSe:PATTern:TYPE PRBS", m_DataIfED);
            Send(":SOURce:PATTern:PRBS:LENGth 23", m_DataIfPPG);
            Send(":SENSe:PATTern:PRBS:LENGth 23", m_DataIfED);

            // Lane-B は PSync A は 再コールで設定が不要なので Lane-A のときのみ
            if (m_Lane == (int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A)
            {
                // Each jitter source is read before it is disabled, so FinishMeasurement can send
                // the reply back unchanged.
                if (m_JitterKey.ToString() != "None")
                {
                    m_Sj1Backup = Query(":SOURce:JITTer:SJ:ENABle?", Framework.Param.ParamBase.ModType.JIT, Framework.Conts.COMMAND_TIMEOUT);
                    m_BujBackup = Query(":SOURce:JITTer:BUJ:ENABle?", Framework.Param.ParamBase.ModType.JIT, Framework.Conts.COMMAND_TIMEOUT);
                    m_SscBackup = Query(":SOURce:JITTer:SSC:ENABle?", Framework.Param.ParamBase.ModType.JIT, Framework.Conts.COMMAND_TIMEOUT);
                    m_RjBackup = Query(":SOURce:JITTer:RJ:ENABle?", Framework.Param.ParamBase.ModType.JIT, Framework.Conts.COMMAND_TIMEOUT);
                    m_ExtBackup = Query(":SOURce:JITTer:EXTJ:ENABle?", Framework.Param.ParamBase.ModType.JIT, Framework.Conts.COMMAND_TIMEOUT);
                    Send(":SOURce:JITTer:SJ:ENABle 0", Framework.Param.ParamBase.ModType.JIT);
                    Send(":SOURce:JITTer:BUJ:ENABle 0", Framework.Param.ParamBase.ModType.JIT);
                    Send(":SOURce:JITTer:SSC:ENABle 0", Framework.Param.ParamBase.ModType.JIT);
                    Send(":SOURce:JITTer:RJ:ENABle 0", Framework.Param.ParamBase.ModType.JIT);
                    Send(":SOURce:JITTer:EXTJ:ENABle 0", Framework.Param.ParamBase.ModType.JIT);

                    // SJ2 is optional here. If the module rejects it, m_Sj2Backup stays empty and
                    // the run continues.
                    try
                    {
                        m_Sj2Backup = Query(":SOURce:JITTer:SJ2:ENABle?", Framework.Param.ParamBase.ModType.JIT, Framework.Conts.COMMAND_TIMEOUT);
                        Send(":SOURce:JITTer:SJ2:ENABle 0", Framework.Param.ParamBase.ModType.JIT);
                    }
                    catch (Framework.Remotes.ScpiCommandException)
                    { }
                }

                if (m_NoiseKey != Framework.ModuleElements.ConnectKey.NONE)
                {
                    m_CMNoiseBackup = Query(":SOURce:CMNoise:ENABle?", Framework.Param.ParamBase.ModType.NOISE, Framework.Conts.COMMAND_TIMEOUT);
                    Send(":SOURce:CMNoise:ENABle 0", Framework.Param.ParamBase.ModType.NOISE);
                    m_DMNoiseBackup = Query(":SOURce:DMNoise:ENABle?", Framework.Param.ParamBase.ModType.NOISE, Framework.Conts.COMMAND_TIMEOUT);
                    Send(":SOURce:DMNoise:ENABle 0", Framework.Param.ParamBase.ModType.NOISE);
                    m_ExtNoiseBackup = Query(":SOURce:EXTernal:ENABle?", Framework.Param.ParamBase.ModType.NOISE, Framework.Conts.COMMAND_TIMEOUT);
                    Send(":SOURce:EXTernal:ENABle 0", Framework.Param.ParamBase.ModType.NOISE);

                    // White noise is touched only when the noise module reports option 1, the same
                    // test FinishMeasurement uses before restoring it.
                    if (Framework.Models.ModuleManager.GetModuleElement(m_NoiseKey).IsOption(1))
                    {
                        m_WhiteNoiseBackup = Query(":SOURce:WHNoise:ENABle?", Framework.Param.ParamBase.ModType.NOISE, Framework.Conts.COMMAND_TIMEOUT);
                        Send(":SOURce:WHNoise:ENABle 0", Framework.Param.ParamBase.ModType.NOISE);
                    }

                }

                // A failed clock selection ends as FAILED, which triggers the full restore in
                // FinishMeasurement.
                if (!(setClockSelection()))
                {
                    m_DcalState = DcalState.FAILED;
                    Stop();
                    return;
                }
            }
            // Any ScpiCommandException skips the rest of this block without failing the run.
            try
            {
                Send(":SYST:GTH:ACC 0", m_DataIfED);
                Send(":SYST:VCO:ACC 0", m_DataIfED);
                Send(":SYST:CDR:ACC 0", m_DataIfED);
                Send(":SYST:SPE:ACC 0", m_DataIfED);
                Send(":SYST:CLOC:AUT 0", m_DataIfED);
                Send(":SYST:CLOC:IQF 0", m_DataIfED);
                Send(":SYST:CLOC:MSET 0", m_DataIfED);
                Send(":SYST:CLOC:PSET 0", m_DataIfED);
                Send(":SYST:BLOC:RES 0", m_DataIfPPG);
                Send(":SYST:BLOC:RES 0", m_DataIfED);

                Send(":EMPH:PRES:SWIT:ENAB 1", m_DataIfPPG);
                Send(":LEQ:TAP:CTRL:ENAB 1", m_DataIfPPG);

                Send(":SENS:INH:MAN:ENAB 0", m_DataIfED);
                Send(":SYST:SYNC:XPSW:PCIE ON", m_DataIfPPG);
                Send(":LTR:LINK:SKP:REM 0", m_DataIfED);
            }
            catch (Framework.Remotes.ScpiCommandException) { }

            // Status index m_CalStartIndex is the "(1/n)" calibrating text in both lists.
            updateProgress((int)DcalProgress.START); //10%
            updateCalibrationStatus(m_CalibartionStatus[this.m_CalStartIndex]);

            // Arms the first rate cycle. WaitingTimer then runs with the lane's result count at
            // zero, which selects the first rate.
            Framework.Meas.StartWaitingTimer(1);
        }


        /// <summary>
        /// STARTボタン(動作開始)処理
        /// </summary>
        public override void Start()
        {
            // Gen5 needs the L_PCIE_TR_GEN5 license, a PPG with option 1 or a PAM4 module, and an
            // ED with option 1; otherwise the five-rate Gen4 lists are used. FinishMeasurement
            // repeats this test before it writes the sixth result.
            Framework.ModuleElements.ModuleElement mePPG = Framework.Models.ModuleManager.GetModuleElement(Framework.Param.ParamBase.ModType.PPG);
            Framework.ModuleElements.ModuleElement meED = Framework.Models.ModuleManager.GetModuleElement(Framework.Param.ParamBase.ModType.CED);

            if (!Framework.Models.IsLicensed("L_PCIE_TR_GEN5")
                 || (!(mePPG.IsOption(1) || mePPG.CheckPAM4PPGModule()) || !(meED.IsOption(1))))
            { //PCIe Gen4
                m_DelayCalList = m_DelayCalList_PCIe4;
                m_DelayCalListPPG = m_DelayCalListPPG_PCIe4;
                m_CalibartionStatus = m_CalibartionStatus_PCIe4;
                m_CalEndIndex = this.m_CalStartIndex + m_DelayCalList_PCIe4.Count - 1;
                m_CalEndSuccess = this.m_CalStartIndex + m_DelayCalList_PCIe4.Count;
            }
            else
            { //PCIe Gen5
                m_DelayCalList = m_DelayCalList_PCIe5;
                m_DelayCalListPPG = m_DelayCalListPPG_PCIe5;
                m_CalibartionStatus = m_CalibartionStatus_PCIe5;
                m_CalEndIndex = this.m_CalStartIndex + m_DelayCalList_PCIe5.Count - 1;
                m_CalEndSuccess = this.m_CalStartIndex + m_DelayCalList_PCIe5.Count;
            }

            // The keys are read here, before _Start or Stop can test m_JitterKey and m_NoiseKey.
            m_SynthKey = Framework.Models.ModuleManager.GetConnectKey(Framework.Param.ParamBase.ModType.SYN);
            m_JitterKey = Framework.Models.ModuleManager.GetConnectKey(Framework.Param.ParamBase.ModType.JIT);
            m_NoiseKey = Framework.Models.ModuleManager.GetConnectKey(Framework.Param.ParamBase.ModType.NOISE);
            // Sends :SYST:CFUN OFF to the ASE module. A rejection is ignored, as at every other
            // place this command is sent.
            try
            {
                Send(":SYST:CFUN OFF", Framework.Param.ParamBase.ModType.ASE);
            }
            catch (Framework.Remotes.ScpiCommandException)
            { }

            // The reply is split on commas, and its first field, which FinishMeasurement writes as
            // the year, is compared with "1970" and "0".
            string querytext = Query(":INPut:CLOCk:DELay:CTIMe?", Framework.Param.ParamBase.ModType.EDATA_A, Framework.Conts.COMMAND_TIMEOUT);
            string[] timetext = querytext.Split(new Char[] { ',' });
            System.Windows.Forms.DialogResult dr;
            if (timetext[0] == "1970" || timetext[0] == "0")
            {
                dr = Framework.Conts.ShowMessageBox("ED Delay calibration required to use Link Training mode. Calibrate?",
                                                    "ED Delay calibration",
                                                    System.Windows.Forms.MessageBoxButtons.YesNo,
                                                    System.Windows.Forms.MessageBoxIcon.None,
                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                    null);
            }
            else
            {
                dr = Framework.Conts.ShowMessageBox("ED Delay calibration required to use Link Training mode. Calibrate?",
                                                    "ED Delay calibration",
                                                    System.Windows.Forms.MessageBoxButtons.YesNo,
                                                    System.Windows.Forms.MessageBoxIcon.None,
                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                    null);
            }

            // No ends as CANCEL, so Stop only closes out the run, without restoring settings,
            // saving the file or disconnecting.
            if (dr == System.Windows.Forms.DialogResult.No)
            {
                this.m_DcalState = DcalState.CANCEL;
                Stop();
            }
            else
            {
                // Only LANE_A is calibrated from here, and FinishMeasurement writes only lane A
                // results.
                _Start((int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A);
            }


            //SSC setup
            m_SSCOnOffBackup = "";
            // These SSC fields are reset and m_SSCOption is chosen after _Start returns. ctrlSSC
            // reads them later from WaitingTimer.
            m_SSCppmBackup = "";
            m_SSCBackedUp = false;
            if (Framework.Models.GetParamEnum("Measure", "JitterOption02Condition").ToString() == "1")
            {
                this.m_SSCOption = true;
            }
            else
            {
                this.m_SSCOption = false;
            }
            
        }

        /// <summary>
        /// STOPボタン(動作停止)処理
        /// </summary>
        public override void Stop()
        {
            //Stop the periodic execution timer
            Framework.Meas.StopTimers();
            // Timers are stopped before cleanup. FinishMeasurement then reports and restores, and
            // the framework state returns to READY.
            base.Abort();
            FinishMeasurement();
            Framework.Meas.SetCurrentState(Framework.Meas.State.READY);
        }

        /// <summary>
        /// 現Wait状態時の指定時間経過時処理
        /// </summary>
        /// <remarks>
        /// サブクラスはオーバーライドし、処理を追加できます。
        /// </remarks>
        public override void WaitingTimer()
        {

            // First step of each rate cycle. Emphasis preset taps 3 to 6 are switched on DATA_A on
            // every cycle.
            Send(":EMPH:PRES:SWIT:TAP3 1", Framework.Param.ParamBase.ModType.DATA_A);
            Send(":EMPH:PRES:SWIT:TAP4 1", Framework.Param.ParamBase.ModType.DATA_A);
            Send(":EMPH:PRES:SWIT:TAP5 1", Framework.Param.ParamBase.ModType.DATA_A);
            Send(":EMPH:PRES:SWIT:TAP6 1", Framework.Param.ParamBase.ModType.DATA_A);

            //The dcal_standard list is different between lane
            string dcal_t = m_DelayCalList[m_DelayCalResultList[m_Lane].Count].ToString(CultureInfo.InvariantCulture);
            // The result count indexes the next rate; for example, after two results count 2
            // selects 8 and "PCI_EX3". The rate is formatted with the invariant culture, so 2.5
            // stays "2.5" on a system that uses a comma as the decimal mark.
            string dcal_std = m_DelayCalListPPG[m_DelayCalResultList[m_Lane].Count];

            // Only the rate that formats as "5" uses DEL2; every other rate uses AUTO.
            Send((":MUX:DEL:CAL:DEL " + ((dcal_t == "5") ? "DEL2" : "AUTO")), Framework.Param.ParamBase.ModType.EDATA_A);

            // Sets the PPG standard and, when the SSC combination is active, waits for the clock
            // to settle before the ED clock recovery is retuned.
            SendPPGBitrateStandard(dcal_std, Framework.Param.ParamBase.ModType.DATA_A);

            // Two commands in one string: the ED clock recovery is set to "Variable" and then its
            // rate is set to the same value as the PPG.
            Send((":INP:CLOC:REC \"Variable\";:INP:CLOC:CRFR " + dcal_t), Framework.Param.ParamBase.ModType.EDATA_A);
            // The reply from the ASE error query is read and discarded.
            Query(":Syst:err?", Framework.Param.ParamBase.ModType.ASE, Framework.Conts.COMMAND_TIMEOUT);


            // Per-rate SSC adjustment. It may back up the current SSC setting for FifthTimer to
            // restore.
            ctrlSSC();

            // The catch takes any exception, so a failure of this command never stops the cycle.
            try
            {
                Send(":OUTP:PRCL:SEL OFF", Framework.Param.ParamBase.ModType.DATA_A);
            }
            catch
            { }

            // Hands over to SettlingTimer with a value of 10000.
            Framework.Meas.StartSettlingTimer(10000);

        }

        /// <summary>
        /// 現Settling状態時の指定時間経過時処理
        /// </summary>
        /// <remarks>
        /// サブクラスはオーバーライドし、処理を追加できます。
        /// </remarks>
        public override void SettlingTimer()
        {
            // The ED equalizer is turned off first, and any error from it is ignored.
            try
            {
                Send(":INP:DATA:EQU:AMPL 0", m_DataIfED);
                Send(":INP:DATA:EQU:SET OFF", m_DataIfED);
            }
            catch { }

            //Force synchronism , timeout  115sec
            setAutoSearch();
            // Starts the search that setAutoSearch just configured. GaitingTimer and FourthTimer
            // then poll it.
            Send(":SENS:MEAS:ASE:STAR", Framework.Param.ParamBase.ModType.ASE);
                         
                Framework.Meas.StartGaitingTimer(1000);
        }

        /// <summary>
        /// 現Gating状態時の指定時間経過時処理
        /// </summary>
        /// <remarks>
        /// サブクラスはオーバーライドし、処理を追加できます。
        /// </remarks>
        public override void GaitingTimer()
        {
            // GaitingTimer only arms FourthTimer with 1000, so each status poll in FourthTimer is
            // preceded by this extra step.
            Framework.Meas.StartFourthTimer(1000);
        }
        /// <summary>
        /// 現Fourth状態時の指定時間経過時処理
        /// </summary>
        /// <remarks>
        /// サブクラスはオーバーライドし、処理を追加できます。
        /// </remarks>
        public override void FourthTimer()
        {
            // Status 0 moves on to reading the delay, -1 ends as FAILED, and any other value
            // counts as still running and spends one poll from m_iBrakeloop. Starting from 180,
            // the 181st running reply fails the run. A non-numeric reply makes long.Parse throw.
            string status = Query(":SENS:MEAS:ASE:STAT?", Framework.Param.ParamBase.ModType.ASE, Framework.Conts.COMMAND_TIMEOUT);
            if (long.Parse(status) == 0)
            {
                Framework.Meas.StartFifthTimer(1);
            }
            else if (long.Parse(status) == -1)
            {
                this.m_DcalState = DcalState.FAILED;
                Stop();
            }
            else
            {
                m_iBrakeloop--;
                if (m_iBrakeloop < 0)
                {
                    this.m_DcalState = DcalState.FAILED;
                    Stop();
                    return;
                }

                // The loop goes back through GaitingTimer rather than polling again directly.
                Framework.Meas.StartGaitingTimer(1);
            }

        }

        /// <summary>
        /// 現Fifth状態時の指定時間経過時処理
        /// </summary>
        /// <remarks>
        /// サブクラスはオーバーライドし、処理を追加できます。
        /// </remarks>
        public override void FifthTimer()
        {
            // ret keeps 0 only until the query result replaces it. Any failure in the query or the
            // parse ends the run as FAILED.
            int ret = 0;

            try
            {
                Send(":SYST:CFUN OFF", Framework.Param.ParamBase.ModType.ASE);
            }
            catch (Framework.Remotes.ScpiCommandException)
            { }

            try
            {
                ret = int.Parse(Query(":INPut:CLOCk:DELay? UI", m_DataIfED, Framework.Conts.COMMAND_TIMEOUT));

                // Readings beyond ±550 are moved by 1000 toward zero, so 700 becomes -300 and -800
                // becomes 200, while 550 is kept as is.
                if (Math.Abs(ret) > 550)
                {
                    if (ret < 0)
                        ret += 1000;
                    else
                        ret -= 1000;
                }
            }
            catch
            {
                this.m_DcalState = DcalState.FAILED;
                Stop();
                return;
            }

            // Adding the result advances the cursor that WaitingTimer, ctrlSSC and setAutoSearch
            // read.
            m_DelayCalResultList[m_Lane].Add(ret);

            // Writes back the SSC settings changed for this rate, before the next rate starts or
            // the final restore runs.
            if (m_SSCBackedUp)
            {
                ctrlSSC_restore();
            }

            // The run is complete when the count reaches the list size, which is 5 for Gen4 and 6
            // for Gen5.
            if (m_DelayCalResultList[m_Lane].Count >= m_DelayCalList.Count)
            {
                this.m_DcalState = DcalState.FINISHED;
                Stop();
            }
            else
            {
                //update form display value
                switch (m_DelayCalResultList[m_Lane].Count - 1)
                {
                    // The index of the rate just measured picks the step. For example, after the
                    // first result, count minus 1 is 0, which gives 20% and status index 2, the
                    // "(2/n)" text for the next rate.
                    case (int)DcalStandard.PCI_EX1: //Gen1 complete
                        updateProgress((int)DcalProgress.GEN1_END);
                        updateCalibrationStatus(m_CalibartionStatus[this.m_CalStartIndex + 1]);
                        break;
                    case (int)DcalStandard.PCI_EX2: //Gen2 complete
                        updateProgress((int)DcalProgress.GEN2_END);
                        updateCalibrationStatus(m_CalibartionStatus[this.m_CalStartIndex + 2]);
                        break;
                    case (int)DcalStandard.PCI_EX3: //Gen3 complete
                        updateProgress((int)DcalProgress.GEN3_END);
                        updateCalibrationStatus(m_CalibartionStatus[this.m_CalStartIndex + 3]);
                        break;
                    case (int)DcalStandard.USB3_1: //USB3-Gen2 complete
                        updateProgress((int)DcalProgress.USB3_GEN2_END);
                        updateCalibrationStatus(m_CalibartionStatus[this.m_CalStartIndex + 4]);
                        break;
                    case (int)DcalStandard.PCI_EX4: //Gen4 complete
                        updateProgress((int)DcalProgress.GEN4_END);
                        updateCalibrationStatus(m_CalibartionStatus[this.m_CalStartIndex + 5]);
                        break;
                    case (int)DcalStandard.PCI_EX5: //Gen5 complete
                        updateProgress((int)DcalProgress.GEN5_WITH_SSC_END);
                        updateCalibrationStatus(m_CalibartionStatus[this.m_CalStartIndex + 6]);
                        break;
                    default:
                        break;
                }
                // Starts the cycle for the next rate.
                Framework.Meas.StartWaitingTimer(1);
            }
        }

        public void FinishMeasurement()
        {
            // complete is true only for FINISHED, and it is the value SaveDelayCalibrationState
            // records.
            bool complete = false;
            updateProgress(100); //measuring over 100%
            ElleVan.Controller.ContMeasure cont = (ElleVan.Controller.ContMeasure)Framework.Conts.GetCont("Measure");
            System.Windows.Forms.Form view = Framework.Conts.GetView("Form_DelayCalibrationCm");
            if (m_DcalState == DcalState.FAILED)
            {
                complete = false;
                updateCalibrationStatus(m_CalibartionStatus[this.m_CalEndIndex]);
                cont.showMessage(view,
                                 "Equipment calibration failed. Check that the equipment is connected correctly.",
                                 "ED Delay calibration",
                                 System.Windows.Forms.MessageBoxButtons.OK);
            }
            else if (m_DcalState == DcalState.AS_SETTING_CONFLICT)
            {
                complete = false;
                updateCalibrationStatus(m_CalibartionStatus[this.m_CalEndIndex]);
                cont.showMessage(view,
                                 "Auto Search failed. Check that the equipment is connected correctly.",
                                 "ED Delay calibration",
                                 System.Windows.Forms.MessageBoxButtons.OK);
            }
            else if (m_DcalState == DcalState.ABORT)
            {
                complete = false;
                updateCalibrationStatus(m_CalibartionStatus[this.m_CalEndSuccess]);
                cont.showMessage(view,
                                 "Calibration aborted.",
                                 "ED Delay calibration",
                                 System.Windows.Forms.MessageBoxButtons.OK);
            }
            else if (m_DcalState == DcalState.FINISHED)
            {// Apply the calibration result
                Framework.ModuleElements.ModuleElement mePPG = Framework.Models.ModuleManager.GetModuleElement(Framework.Param.ParamBase.ModType.PPG);
                Framework.ModuleElements.ModuleElement meED = Framework.Models.ModuleManager.GetModuleElement(Framework.Param.ParamBase.ModType.CED);


                // Lane A results go to five LTR slots in list order, index 0 to G2P5G through
                // index 4 to G16P0G, matching the rates 2.5, 5, 8, 10 and 16.
                Send(":INPut:CLOCk:DELay:LTR G2P5G," + m_DelayCalResultList[(int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A][0], Framework.Param.ParamBase.ModType.EDATA_A);
                Send(":INPut:CLOCk:DELay:LTR G5P0G," + m_DelayCalResultList[(int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A][1], Framework.Param.ParamBase.ModType.EDATA_A);
                Send(":INPut:CLOCk:DELay:LTR G8P0G," + m_DelayCalResultList[(int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A][2], Framework.Param.ParamBase.ModType.EDATA_A);
                Send(":INPut:CLOCk:DELay:LTR G10P0G," + m_DelayCalResultList[(int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A][3], Framework.Param.ParamBase.ModType.EDATA_A);
                Send(":INPut:CLOCk:DELay:LTR G16P0G," + m_DelayCalResultList[(int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A][4], Framework.Param.ParamBase.ModType.EDATA_A);

                // Same Gen5 test as Start, so index 5 is written only under the conditions that
                // made Start measure six rates.
                if (Framework.Models.IsLicensed("L_PCIE_TR_GEN5"))
                {
                    if (mePPG.IsOption(1) || mePPG.CheckPAM4PPGModule())
                    {
                        if (meED.IsOption(1))
                        {
                            Send(":INPut:CLOCk:DELay:LTR G32P0G," + m_DelayCalResultList[(int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A][5], Framework.Param.ParamBase.ModType.EDATA_A);
                        }
                    }
                }

                DateTime dt = System.DateTime.Now;

                // The timestamp is written as comma-separated year, month, day, hour, minute and
                // second. Start reads the first field of this value back through CTIMe?.
                String tmpS1 = dt.ToString("yyyy,MM,dd,HH,mm,ss", new System.Globalization.CultureInfo("ja-JP"));

                Send(":INPut:CLOCk:DELay:CTIMe " + tmpS1, Framework.Param.ParamBase.ModType.EDATA_A);

                updateCalibrationStatus(m_CalibartionStatus[this.m_CalEndIndex]);
                complete = true;
                cont.showMessage(view,
                     "Calibration was completed normally.",
                     "ED Delay calibration",
                     System.Windows.Forms.MessageBoxButtons.OK);
            }

            // Does nothing unless a per-rate SSC backup is still pending.
            ctrlSSC_restore();

            // when the days are finished,   return the SCPI setting
            if ((m_DcalState == DcalState.FAILED) ||
                (m_DcalState == DcalState.FINISHED) ||
                (m_DcalState == DcalState.ABORT))
            {
                // Settings are restored for FAILED, FINISHED and ABORT; CANCEL and
                // AS_SETTING_CONFLICT leave the instrument as it is.
                try
                {
                    Send(":SYST:CFUN OFF", Framework.Param.ParamBase.ModType.ASE);
                }
                catch (Framework.Remotes.ScpiCommandException)
                { }

                // Jitter restore uses the same condition as the backup in _Start.
                if (m_JitterKey.ToString() != "None")
                {
                    Send(":SOURce:JITTer:SJ:ENABle " + m_Sj1Backup, Framework.Param.ParamBase.ModType.JIT);
                    Send(":SOURce:JITTer:BUJ:ENABle " + m_BujBackup, Framework.Param.ParamBase.ModType.JIT);
                    Send(":SOURce:JITTer:SSC:ENABle " + m_SscBackup, Framework.Param.ParamBase.ModType.JIT);
                    Send(":SOURce:JITTer:RJ:ENABle " + m_RjBackup, Framework.Param.ParamBase.ModType.JIT);
                    Send(":SOURce:JITTer:EXTJ:ENABle " + m_ExtBackup, Framework.Param.ParamBase.ModType.JIT);
                }

                    // Restore order: PPG standard, then ED clock recovery, then the saved bitrate
                    // under "Variable", then amplitude and emphasis on the lane PPG after the SSC
                    // wait.
                    SendPPGBitrateStandard(m_PPGBitrateSpecBackup, Framework.Param.ParamBase.ModType.DATA_A);

                    Send(":INP:CLOC:REC \"" + m_EDCDRSpecBackup + "\"", Framework.Param.ParamBase.ModType.EDATA_A);
                    
                    try
                    {
                        Send(":OUTPut:DATA:STANdard \"Variable\";:OUTP:DATA:BITR " + m_PPGBitrateBackup, Framework.Param.ParamBase.ModType.DATA_A);

                        WaitForSscGlitchFreeStabled();

                        Send(":OUTP:DATA:AMPL DATA," + m_PPGAmpBackup, m_DataIfPPG);
                        Send(":SOUR:EMPH:ENAB " + m_EmphasisBackup, m_DataIfPPG);
                    }
                    catch (Framework.Remotes.ScpiCommandException) { }
                    try
                    {
                        Send(":INP:CLOC:CRFR " + m_EDCDRRateBackup, Framework.Param.ParamBase.ModType.EDATA_A);
                    }
                    catch (Framework.Remotes.ScpiCommandException) { }

                if (m_JitterKey.ToString() != "None")
                {
                    try
                    {
                        Send(":SOURce:JITTer:SJ2:ENABle " + m_Sj2Backup, Framework.Param.ParamBase.ModType.JIT);
                    }
                    catch (Framework.Remotes.ScpiCommandException) { }
                }

                if (m_NoiseKey != Framework.ModuleElements.ConnectKey.NONE)
                {
                    Send(":SOURce:CMNoise:ENABle " + m_CMNoiseBackup, Framework.Param.ParamBase.ModType.NOISE);
                    Send(":SOURce:DMNoise:ENABle " + m_DMNoiseBackup, Framework.Param.ParamBase.ModType.NOISE);
                    Send(":SOURce:EXTernal:ENABle " + m_ExtNoiseBackup, Framework.Param.ParamBase.ModType.NOISE);

                    if (Framework.Models.ModuleManager.GetModuleElement(m_NoiseKey).IsOption(1))
                    {
                        Send(":SOURce:WHNoise:ENABle " + m_WhiteNoiseBackup, Framework.Param.ParamBase.ModType.NOISE);
                    }

                }

                // The delay mode returns to AUTO, and block reset is enabled on DATA_A and
                // EDATA_A.
                Send(":MUX:DEL:CAL:DEL " + "AUTO", Framework.Param.ParamBase.ModType.EDATA_A);
                Send(":SYST:BLOC:RES 1", Framework.Param.ParamBase.ModType.DATA_A);
                Send(":SYST:BLOC:RES 1", Framework.Param.ParamBase.ModType.EDATA_A);


                cont.showDelayCalibrationForm(false);
            }
            // Lane fields are reset to A before saving, so getEDModuleSerialNumber reads the lane
            // A key.
            _SwitchLane((int)ElleVan.Model.ModelDataIfCm.DataIfLane.LANE_A);


            // FINISHED saves Complete, FAILED and AS_SETTING_CONFLICT save Incomplete, and ABORT
            // and CANCEL write no file.
            if ((m_DcalState == DcalState.FINISHED) || (m_DcalState == DcalState.FAILED) || (m_DcalState == DcalState.AS_SETTING_CONFLICT))
            {
                SaveDelayCalibrationState(complete);
            }

            {
                // Every outcome except CANCEL ends with the disconnect transaction, after which
                // the user must connect again.
                if (m_DcalState != DcalState.CANCEL)
                {
                    cont.showMessage(view,
                        "This application and the MX190000A were disconnected because calibration finished. Click the connect button again to use MX183000A.",
                        "ED Delay calibration",
                        System.Windows.Forms.MessageBoxButtons.OK);
                    Framework.Models.GetModel("Measure").ExecuteTransaction("DisconnectFunction");
                }
            }

        }

        /// <summary>
        /// Chooses SSC handling by the number of results so far, which is the index of the rate
        /// about to be set. Counts 0, 1 and 3 leave SSC unchanged. Counts 2, 4 and 6 back up SSC
        /// and switch it off. Count 5 backs it up and sets a deviation of 3000. m_SSCOption chooses
        /// between the PPG clock commands and the jitter module.
        /// </summary>
        public void ctrlSSC()
        {
            // Cleared first, so a rate that needs no change leaves nothing for FifthTimer to
            // restore.
            m_SSCBackedUp = false;
            if ((m_DelayCalResultList[m_Lane].Count == 0) || (m_DelayCalResultList[m_Lane].Count == 1))
            {
                return;
            }
            else if (m_DelayCalResultList[m_Lane].Count == 3)
            {
                return;
            }
            else if ((m_DelayCalResultList[m_Lane].Count == 2) || (m_DelayCalResultList[m_Lane].Count == 4) || (m_DelayCalResultList[m_Lane].Count == 6)) // ESG: set the SSC OFF
            {
                ctrlSSC_backup();
                if (m_SSCOption)
                {
                    Send(":OUTPut:RCLock:SSC:SET OFF", Framework.Param.ParamBase.ModType.DATA_A);
                }
                else
                {
                    Send(":SOURce:JITTer:SSC:ENABle OFF", Framework.Param.ParamBase.ModType.JIT);
                }
                
            }
            else if (m_DelayCalResultList[m_Lane].Count == 5) // PSync: set the SSC 3000ppm
            {
                ctrlSSC_backup();
                if (m_SSCOption)
                {
                    Send(":OUTPut:RCLock:SSC:SET ON", Framework.Param.ParamBase.ModType.DATA_A);
                    Send(":OUTPut:RCLock:SSC:DEViation 3000", Framework.Param.ParamBase.ModType.DATA_A);
                }
                else
                {
                    Send(":SOURce:JITTer:SSC:ENABle ON", Framework.Param.ParamBase.ModType.JIT);
                    Send(":SOURce:JITTer:SSC:DEViation 3000", Framework.Param.ParamBase.ModType.JIT);
                }
            }
            
        }

        void ctrlSSC_backup()
        {
            // Saves the SSC on/off state and deviation from the path chosen by m_SSCOption, with a
            // timeout of 1000, and then marks the backup valid. If a query throws, m_SSCBackedUp
            // stays false.
            if (m_SSCOption)
            {
                string returnval = "";

                returnval = Query(":OUTPut:DATA:BITRate?", Framework.Param.ParamBase.ModType.DATA_A, 1000);
                returnval = Query(":OUTPut:RCLock:SSC:SET?", Framework.Param.ParamBase.ModType.DATA_A, 1000);
                this.m_SSCOnOffBackup = returnval;
                returnval = "";
                returnval = Query(":OUTPut:RCLock:SSC:DEViation?", Framework.Param.ParamBase.ModType.DATA_A, 1000);
                this.m_SSCppmBackup = returnval;
            }
            else
            {
                string returnval = "";
                returnval = Query(":SOURce:JITTer:SSC:ENABle?", Framework.Param.ParamBase.ModType.JIT, 1000);
                this.m_SSCOnOffBackup = returnval;
                returnval = "";
                returnval = Query(":SOURce:JITTer:SSC:DEViation?", Framework.Param.ParamBase.ModType.JIT, 1000);
                this.m_SSCppmBackup = returnval;
            }
            m_SSCBackedUp = true;
        }

        public void ctrlSSC_restore()
        {
            // Returns early unless a backup exists and both saved strings are non-empty.
            if (!m_SSCBackedUp)
            {
                return;
            }
            if (m_SSCOnOffBackup == "")
            {
                return;
            }
            if (m_SSCppmBackup == "")
            {
                return;
            }

            // Restore turns SSC on, writes the saved deviation, then writes the saved on/off
            // value, so the deviation is applied while SSC is on. A rejection of any single
            // command is ignored.
            if (m_SSCOption)
            {
                try
                {
                    Send(":OUTPut:RCLock:SSC:SET ON", Framework.Param.ParamBase.ModType.DATA_A);
                }
                catch (Framework.Remotes.ScpiCommandException)
                { }
                try
                {
                    Send(":OUTPut:RCLock:SSC:DEViation " + m_SSCppmBackup, Framework.Param.ParamBase.ModType.DATA_A);
                }
                catch (Framework.Remotes.ScpiCommandException)
                { }
                try
                {
                    Send(":OUTPut:RCLock:SSC:SET " + m_SSCOnOffBackup, Framework.Param.ParamBase.ModType.DATA_A);
                }
                catch (Framework.Remotes.ScpiCommandException)
                { }
            }
            else
            {
                try
                {
                    Send(":SOURce:JITTer:SSC:ENABle ON", Framework.Param.ParamBase.ModType.JIT);
                }
                catch (Framework.Remotes.ScpiCommandException)
                { }
                try
                {
                    Send(":SOURce:JITTer:SSC:DEViation " + m_SSCppmBackup, Framework.Param.ParamBase.ModType.JIT);
                }
                catch (Framework.Remotes.ScpiCommandException)
                { }
                try
                {
                    Send(":SOURce:JITTer:SSC:ENABle " + m_SSCOnOffBackup, Framework.Param.ParamBase.ModType.JIT);
                }
                catch (Framework.Remotes.ScpiCommandException)
                { }
            }
            // Clearing the flag makes a second call do nothing, such as the one in
            // FinishMeasurement after FifthTimer.
            m_SSCBackedUp = false;
        }


        public void setAutoSearch()
        {
            // Selects ASE32, then the search mode: FINE when the count is 5 or m_CalStartIndex+5
            // (6), and COARSE otherwise. Count 5 is the position of the 32 rate in the Gen5 list.
            Send(":SYST:CFUN ASE32", Framework.Param.ParamBase.ModType.ASE);

            if (m_DelayCalResultList[m_Lane].Count == 5 || m_DelayCalResultList[m_Lane].Count == (this.m_CalStartIndex + 5))
            {//PSync
                Send(":SENS:MEAS:ASE:SMOD FINE", Framework.Param.ParamBase.ModType.ASE);
            }
            else
            {//ESG
                Send(":SENS:MEAS:ASE:SMOD COAR", Framework.Param.ParamBase.ModType.ASE);
            }
            Send(":SENS:MEAS:ASE:MODE PTHR", Framework.Param.ParamBase.ModType.ASE);

            // The placeholders are reordered, so the command reads SLOT<slot>,<data
            // interface>,ON,<unit>.
            string command = string.Format(":SENS:MEAS:ASE:SELSlot SLOT{1},{2},ON,{0}", m_EdDataIFKey.UnitNo, m_EdDataIFKey.SlotNo, m_EdDataIFKey.DataIF.ToString());
            Send(command, Framework.Param.ParamBase.ModType.ASE);
        }


        public bool CheckAutoSearchEnable()
        {
            // Returns false straight away when the ED connect key is not a data-interface key.
            Framework.ModuleElements.ConnectKey ckeyED = Framework.Models.ModuleManager.GetConnectKey(Framework.Param.ParamBase.ModType.CED);
            Framework.ModuleElements.ConnectKeyDataIFModule ckeyED_DataIf = ckeyED as Framework.ModuleElements.ConnectKeyDataIFModule;
            if (ckeyED_DataIf == null)
            {
                return false;
            }

            Send(":SOURce:PATTern:TYPE PRBS", m_DataIfPPG);
            Send(":SENSe:PATTern:TYPE PRBS", m_DataIfED);
            Send(":SOURce:PATTern:PRBS:LENGth 23", m_DataIfPPG);
            Send(":SENSe:PATTern:PRBS:LENGth 23", m_DataIfED);

            // Asynchronous sync is enabled on the ED before the slot is queried.
            Send(":SENS:PATT:SYNC:ASYN ON", m_DataIfED);

            Send(":SYST:CFUN ASE32", Framework.Param.ParamBase.ModType.ASE);

            // Here the order is slot, then unit. A ParameterErrorException leaves retdata empty,
            // which then fails the check below.
            string command1 = string.Format(":SENSe:MEASure:ASEarch:SLOT? SLOT{0},{1}", ckeyED_DataIf.SlotNo, ckeyED_DataIf.UnitNo);
            string retdata = "";
            try
            {
                retdata = Query(command1, Framework.Param.ParamBase.ModType.ASE, 1000);
            }
            catch (Framework.Remotes.ParameterErrorException)
            { }

            // Deselects data interface 1 of the slot, and also interface 2 when the SI ED module
            // has option 20.
            string command2 = string.Format(":SENS:MEAS:ASE:SELSlot SLOT{0},1,OFF", m_EdDataIFKey.SlotNo);
            Send(command2, Framework.Param.ParamBase.ModType.ASE);

            if (Framework.Models.ModuleManager.checkSiEdModuleOption(20))
            {
                command2 = string.Format(":SENS:MEAS:ASE:SELSlot SLOT{0},2,OFF", m_EdDataIFKey.SlotNo);
                Send(command2, Framework.Param.ParamBase.ModType.ASE);
            }

            try
            {
                Send(":SYST:CFUN OFF", Framework.Param.ParamBase.ModType.ASE);
            }
            catch (Framework.Remotes.ScpiCommandException)
            { }

            // check if ASearch Enable module that selectied on Jtol Application
            if (retdata.IndexOf(ckeyED_DataIf.DataIF.ToString()) < 0)
            {
                // Substring match: the check passes when the interface name appears anywhere in
                // the slot reply.
                return false;
            }
            return true;
        }

        public bool setClockSelection()
        {
            // DATA_A is set to EXT first. With a jitter module, the jitter module goes to EXT and
            // then INT1, and DATA_A goes to INT2. If those commands fail, DATA_A falls back to
            // INT1 and the method returns false. Without a jitter module, DATA_A goes to INT1.
            // Exceptions from the EXT commands are not caught here.
            Send(":SYST:INP:CSEL EXT", Framework.Param.ParamBase.ModType.DATA_A);

            if (m_JitterKey.ToString() != "None")
            {
                Send(":SYST:INP:CSEL EXT", Framework.Param.ParamBase.ModType.JIT);
                try
                {
                    Send(":SYST:INP:CSEL INT1", Framework.Param.ParamBase.ModType.JIT);
                    Send(":SYST:INP:CSEL INT2", Framework.Param.ParamBase.ModType.DATA_A);
                }
                catch (Framework.Remotes.ScpiCommandException)
                {
                    Send(":SYST:INP:CSEL INT1", Framework.Param.ParamBase.ModType.DATA_A);
                    return false;
                }
            }
            else
            {
                try
                {
                    Send(":SYST:INP:CSEL INT1", Framework.Param.ParamBase.ModType.DATA_A);
                }
                catch (Framework.Remotes.ScpiCommandException)
                {
                    return false;
                }
            }
            return true;
        }

        public void updateProgress(int num)
        {
            // Writes the percentage to the Measure model parameter progressDcal.
            ElleVan.Model.ModelMeasure model = (ElleVan.Model.ModelMeasure)Framework.Models.GetModel("Measure");
            model.GetParamNum("progressDcal").SetValue(num);
        }

        public void updateCalibrationStatus(String str)
        {
            ElleVan.Model.ModelMeasure model = (ElleVan.Model.ModelMeasure)Framework.Models.GetModel("Measure");
            // Adds one leading space to every status text.
            model.GetParamString("CalibrationStatus").SetText(" " + str);
        }

        /// <summary>
        /// [UNLINKボタン]動作処理
        /// </summary>
        /// <exception cref="System.NotSupportedException">サポートされない処理。</exception>
        /// <remarks>
        /// UnlinkButton はサポートされないので、このメジャーでは使用不可
        /// </remarks>
        public override void Unlink()
        {
            throw new System.NotSupportedException("Unlink is not supported on this measure.");
        }

        /// <summary>
        /// そのほかのイベント。
        /// </summary>
        public override void CustomEvent()
        {
        }

        private String getAppVersion()
        {
            // Prefers a four-part dotted number found anywhere in the version text, then a
            // three-part one, else OMIT; for "v2.3.4 beta" it returns "2.3.4".
            string apver = Framework.Models.GetVersion();

            //Application version "1.0.0.6" or "1.0.0" 
            System.Text.RegularExpressions.Match mev = System.Text.RegularExpressions.Regex.Match(apver, @"\d+\.\d+\.\d+\.\d+");
            if (mev.Success)
            {// version with Build Number e.g. "1.0.0.6"
                return mev.Value;
            }
            else
            {
                mev = System.Text.RegularExpressions.Regex.Match(apver, @"\d+\.\d+\.\d+");
                if (mev.Success)
                {// version without Build Number e.g. "1.0.0"
                    return mev.Value;
                }
            }
            return OMIT;
        }

        private String getMP1900AVersion()
        {
            Framework.Param.ParamBase.ModType modType = Framework.Param.ParamBase.ModType.CED;
            Framework.ModuleElements.ConnectKey ckeyMP1900A = Framework.Models.ModuleManager.GetConnectKey(modType);
            // Queries the unit of the CED connect key. Field index 2 of the comma-separated reply
            // is returned, or OMIT when there are fewer than three fields or the query raised
            // ParameterErrorException.
            string command = string.Format(":SYST:UNIT? {0}", ckeyMP1900A.UnitNo);
            string retdata = "";
            try
            {
                retdata = Query(command, modType, 1000);
            }
            catch (Framework.Remotes.ParameterErrorException)
            { }

            String[] values = retdata.Split(new Char[] { ',' });
            if (2 < values.Length)
            {// Serial Number
                return values[2];
            }
            return OMIT;
        }

        private String getEDModuleSerialNumber()
        {
            Framework.Param.ParamBase.ModType modType = Framework.Param.ParamBase.ModType.CED;
            // Queries the module in the current ED slot. Field index 1 is returned only when the
            // reply has at least three fields; otherwise OMIT.
            string command = string.Format(":SYST:MOD? {0}", m_EdDataIFKey.SlotNo);
            string retdata = "";
            try
            {
                retdata = Query(command, modType, 1000);
            }
            catch (Framework.Remotes.ParameterErrorException)
            { }

            String[] values = retdata.Split(new Char[] { ',' });
            if (2 < values.Length)
            {// Serial Number
                return values[1];
            }
            return OMIT;
        }

        protected string GetDelayCalibrationFileName()
        {
            // The name embeds the current SCPI mode, so each mode keeps its own state file under
            // the path that ExePath resolves.
            string srcfile = string.Format("___{0}_DelayCalibration.xml", Framework.Models.GetCurrentScpiMode());
            string filePath = Framework.Models.ExePath(srcfile);
            return filePath;
        }

        public void SaveDelayCalibrationState(bool delaycal_state)
        {
            // Builds a root DelayCalibration element, fills it and overwrites the file. Any
            // exception, from building or from saving, is swallowed.
            XDocument doc = new XDocument();
            System.Xml.Linq.XElement connect_top = new XElement("DelayCalibration");

            try
            {
                _SaveDelayCalibrationSetting(connect_top, delaycal_state);
                doc.Add(connect_top);
                doc.Save(GetDelayCalibrationFileName());
            }
            catch (Exception) { }
        }

        protected virtual void _SaveDelayCalibrationSetting(XElement connect_top, bool delaycal_state)
        {
            // Adds one child element each for the state, the Gen5 license, two versions, the
            // jitter, PPG and ED connections and the ED serial, in that order. It also copies the
            // three connect strings into Measure parameters.
            string complete_flag = "";
            if (delaycal_state)
            {
                complete_flag = "Complete";
            }
            else
            {
                complete_flag = "Incomplete";
            }

            //Gen5 license state
            string pcie_gen5_state = "";
            if (Framework.Models.IsLicensed("L_PCIE_TR_GEN5"))
            {
                pcie_gen5_state = "Enable";
            }
            else
            {
                pcie_gen5_state = "Disable";
            }


            // MX190000Aバージョン情報
            // MX183000Aバージョン情報
            string mp1900a_version = getMP1900AVersion();
            string mp1800a_version = getAppVersion();

            // EDモジュールシリアルナンバー
            string ed_serial = getEDModuleSerialNumber();

            // 実行環境の接続情報
            string jitter_connect = Framework.Models.ModuleManager.GetConnectKeyFromIndex(Framework.Param.ParamBase.ModType.JIT,
                int.Parse(Framework.Models.GetParamEnum("Measure", "SQASelectJitter").GetItemIndex())).ToString();
            // Each connect string comes from the index selected in a Measure enum parameter.
            // int.Parse throws on a non-numeric index, and SaveDelayCalibrationState swallows that
            // exception.
            string ppg_connect = Framework.Models.ModuleManager.GetConnectKeyFromIndex(Framework.Param.ParamBase.ModType.PPG,
                int.Parse(Framework.Models.GetParamEnum("Measure", "SQASelectPPG").GetItemIndex())).ToString();
            string ed_connect = Framework.Models.ModuleManager.GetConnectKeyFromIndex(Framework.Param.ParamBase.ModType.CED,
                int.Parse(Framework.Models.GetParamEnum("Measure", "SQASelectED").GetItemIndex())).ToString();
            //実行環境の接続情報に変更
            Framework.Models.GetParamString("Measure", "JitterConnectKeyText").SetText(jitter_connect);
            Framework.Models.GetParamString("Measure", "PPGConnectKeyText").SetText(ppg_connect);
            Framework.Models.GetParamString("Measure", "EDConnectKeyText").SetText(ed_connect);

            // DelayCalibration状態設定
            XElement _DelayCalibrationStatus = new XElement("DelayCalibration",
                                                            new XAttribute("State", complete_flag));
            connect_top.Add(_DelayCalibrationStatus);

            // PCIe Gen5認証状態
            XElement _PcieGen5LicenseStatus = new XElement("PCIeGen5License",
                                                            new XAttribute("State", pcie_gen5_state));
            connect_top.Add(_PcieGen5LicenseStatus);

            // バージョン
            // MX190000A
            XElement _MP1900AVersion = new XElement("MX190000A",
                                                    new XAttribute("Version", mp1900a_version));
            connect_top.Add(_MP1900AVersion);
            // MX183000A
            XElement _MP1800AVersion = new XElement("MX183000A",
                                                    new XAttribute("Version", mp1800a_version));
            connect_top.Add(_MP1800AVersion);

            // ジッタ付加ユニット
            XElement _Jitter = new XElement("Jitter",
                                                    new XAttribute("ConnectInfo", jitter_connect));
            connect_top.Add(_Jitter);
            // PPGユニット
            XElement _PPG = new XElement("PPG",
                                                    new XAttribute("ConnectInfo", ppg_connect));
            connect_top.Add(_PPG);
            // ED
            XElement _Connect_ED = new XElement("ED",
                                                    new XAttribute("ConnectInfo", ed_connect));
            connect_top.Add(_Connect_ED);
            // ED Module
            XElement _ED_Module = new XElement("ED_Module",
                                                    new XAttribute("SerialNumber", ed_serial));
            connect_top.Add(_ED_Module);
        }

        /// <summary>
        /// PPG Bitrate Standardの設定を送信
        /// </summary>
        /// <param name="standard">規格名</param>
        /// <param name="module">PPGモジュール</param>
        private void SendPPGBitrateStandard(string standard, Framework.Param.ParamBase.ModType module)
        {
            //bitrate設定
            Send(":OUTP:DATA:STAN \"" + standard + "\"", module);

            // Every standard change is followed by the SSC stabilisation wait.
            WaitForSscGlitchFreeStabled();
        }

        /// <summary>
        /// SSC Glitch Free待機
        /// </summary>
        /// <returns>true: 待機完了 false: タイムアウト</returns>
        public bool WaitForSscGlitchFreeStabled()
        {
            // Returns true on every path; an unstable clock is only written to the log.
            bool retVal = true;
            UInt32 stabled;

            // Only the combination value "3" enables the SSC cycling below.
            bool sscCombination = (Framework.Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString() ==
                "3");

            if (sscCombination)
            {
                //SSC ONならSSC OFF→ONを実施する
                string ssc = Query(":SOURce:JITTer:SSC:ENABle?", Framework.Param.ParamBase.ModType.JIT, 1000);
                // An SSC that is on is switched off, held off for 50 ms and switched on again. PPG
                // bitrate stability is then polled until a non-zero reply.
                if (ssc == "1")
                {
                    Send(":SOURce:JITTer:SSC:ENABle OFF", Framework.Param.ParamBase.ModType.JIT);
                    Thread.Sleep(50);
                    Send(":SOURce:JITTer:SSC:ENABle ON", Framework.Param.ParamBase.ModType.JIT);

                    //クロック安定待機
                    bool sscGlitchFreed = false;
                    for (int i = 0; i < 25; ++i)
                    {
                        Thread.Sleep(200); //待ち時間200msec×25回=5sec
                        string retStr = Query(":OUTP:DATA:BITR:STAB?", Framework.Param.ParamBase.ModType.PPG, 1000);
                        // UInt32.Parse throws on a non-numeric reply, and the exception propagates
                        // to the caller.
                        stabled = UInt32.Parse(retStr);
                        if (stabled != 0)
                        {
                            sscGlitchFreed = true;
                            break;
                        }
                    }

                    if (!sscGlitchFreed)
                    {
                        Framework.Models.Log.WriteLine(Framework.Models.ModuleManager.GetConnectKey(Framework.Param.ParamBase.ModType.PPG).ConnectUnit, "WARNING: Clock is unstable.");
                    }
                }
            }

            return retVal;
        }
    }
}

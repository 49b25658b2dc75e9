/*
 * Declares the Windows Forms controls of a user control: buttons, check boxes, combo boxes,
 * numeric inputs, text boxes, panels, progress bar, picture boxes and three nested controls of one
 * shared type. The field names point at link training, LTSSM logging, bit error rate measurement
 * and equalization results. Most fields are public, so any code holding this control can reach
 * them directly, while a few labels and panels stay private. The constructor's only step is
 * InitializeComponent, and Dispose releases the component container when one exists.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TrainPCIe.View
{
    public partial class UserControlTrainPCIe : UserControl
    {
        /// <summary>
        /// Private container, read only by Dispose here; it has no initializer, so it stays null
        /// until something assigns it, which is why Dispose checks it before use.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Because these fields are public rather than private, renaming, retyping or removing one
        /// changes what outside code can see of this class.
        /// </summary>
        public Button buttonBerMeasStart;
        public CheckBox checkBoxBerMonitor;
        public ComboBox comboBoxUserTestTxPtnPrbs;
        public ComboBox comboBoxComplianceTestPtnSel;
        /// <summary>
        /// Private labels such as this one, unlike the public ones below, can be reached only from
        /// inside this class.
        /// </summary>
        private Label label3;
        private Label label1;
        public ComboBox comboBoxOperationBitrate;
        public ComboBox comboBoxLoopbackTestPtn;
        public Button buttonStart;
        public Button buttonOption;
        public CheckBox checkBoxLtssmLog;
        public Button buttonLtssmLog;
        private Label label4;
        public NumericUpDown numericUpDownLTSSMTrigger;
        public NumericUpDown numericUpDownLTSSMDataSel;
        private Label label5;
        public Label label107;
        /// <summary>
        /// Gen4 equalization readouts: a request box and phase 1, 2, 3 and overall success boxes.
        /// Gen3 has the same five at the textBoxLeq...Gen3 fields, while Gen5 has only the four
        /// success boxes, with no request box.
        /// </summary>
        public TextBox textBoxLeqRequestGen4;
        public TextBox textBoxLeqSuccessPh1Gen4;
        public TextBox textBoxLeqSuccessPh2Gen4;
        public TextBox textBoxLeqSuccessPh3Gen4;
        public TextBox textBoxLeqSuccessAllGen4;
        /// <summary>
        /// Together with panel8b10b, groups counters by line encoding: sync header, parity and
        /// Gen3_4 skip counts under the 128b/130b panel, and symbol, CRD and Gen1_2 skip counts
        /// under the 8b/10b panel.
        /// </summary>
        public Panel panel128b130b;
        public Label label101;
        public Label label102;
        public Label label103;
        public Label label99;
        public Label label53;
        public TextBox textBoxErrCntSyncHeader;
        public Label label56;
        public TextBox textBoxErrCntParity;
        public TextBox textBoxTxSkpCntGen3_4;
        public TextBox textBoxRxSkpCntGen3_4;
        public TextBox textBoxRxDcbalanceCnt;
        public TextBox textBoxBlockLock;
        public TextBox textBoxTxDcbalanceCnt;
        public Label label28;
        public Panel panel8b10b;
        public Label label57;
        public TextBox textBoxErrCntCRD;
        public Label label52;
        public TextBox textBoxErrCntSymbol;
        public Label label40;
        public Label label51;
        public Label label50;
        public TextBox textBoxTxSkpCntGen1_2;
        public TextBox textBoxRxSkpCntGen1_2;
        public Label label23;
        public TextBox textBoxSymbolLock;
        public TextBox textBoxLinkupSpeed;
        public TextBox textBoxLinkupTryState;
        public TextBox textBoxLinkupState;
        public Label label37;
        public Label label30;
        public Label label29;
        public Label label19;
        public Label label84;
        public Label label98;
        public Label label104;
        public Label label105;
        public Label label106;
        public TextBox textBoxLeqRequestGen3;
        public TextBox textBoxLeqSuccessPh1Gen3;
        public TextBox textBoxLeqSuccessPh2Gen3;
        public TextBox textBoxLeqSuccessPh3Gen3;
        public TextBox textBoxLeqSuccessAllGen3;
        public Label label7;
        public Button buttonTimeoutSetting;
        public ComboBox comboBoxSequenceState;
        /// <summary>
        /// BER measurement area, built from the private panels panel2, panel3 and panel4 and their
        /// labels, plus public inputs and readouts such as the measurement cycle, error count
        /// threshold, judge, bits, error count and BER text boxes.
        /// </summary>
        public Panel panelBerMeasurement;
        private Panel panel4;
        /// <summary>
        /// One measurement time input exists per generation, Gen1 through Gen5, but they are
        /// declared out of order: Gen2 follows shortly, Gen4 and Gen3 sit further down, and Gen5
        /// comes later still.
        /// </summary>
        public NumericUpDown numericUpDownBerMeasTimeGen1;
        private Label label54;
        private Label label11;
        public ComboBox comboBoxMeasurementCycle;
        public NumericUpDown numericUpDownBerMeasTimeGen2;
        /// <summary>
        /// Unlike every other field, this name starts with a capital letter; keep that spelling
        /// exactly as written when referring to it.
        /// </summary>
        public ProgressBar ProgressBerMeasurement;
        private Label label48;
        private Panel panel3;
        public NumericUpDown numericUpDownErrorCountThreshold;
        private Label label12;
        private Label label46;
        public TextBox textBoxBerMeasurementJudge;
        private Panel panel2;
        public CheckBox checkBoxBERMonitorMode;
        private Label label13;
        public TextBox textBoxCurrentBER;
        public TextBox textBoxBerMeasurementBits;
        private Label label49;
        public PictureBox pictureBoxSyncChecker;
        public TextBox textBoxBerMeasurementEc;
        public TextBox textBoxBerMeasurementBer;
        private Label label20;
        private Label label45;
        private Label label14;
        private Label label62;
        public Label labelRevision;
        public TextBox textBoxCurrntLtssmStateRx;
        public Label label15;
        public Label label21;
        /// <summary>
        /// Phase 0 root success boxes come one per generation: Gen4 here, Gen3 two fields later and
        /// Gen5 further down.
        /// </summary>
        public TextBox textBoxLeqSuccessPh0Gen4Root;
        public Label label32;
        public TextBox textBoxLeqSuccessPh0Gen3Root;
        public Label label33;
        public TextBox textBoxReceiveLfRoot;
        public Label labelReceiveRequestEqualizationRoot;
        public Label label38;
        public TextBox textBoxReceiveFsRoot;
        public TextBox textBoxReceiveLinkNumberRoot;
        public TextBox textBoxReceiveLaneNumberRoot;
        public TextBox textBoxReceiveRequestEqualizationRoot;
        public Panel panel5;
        public Label label35;
        public ComboBox comboBoxLinkLaneLinkLtssmUpstream;
        public NumericUpDown numericUpDownBerMeasTimeGen4;
        public NumericUpDown numericUpDownBerMeasTimeGen3;
        public TextBox textBoxSyncLossCount;
        public Panel panel1;
        public Label label9;
        public Label label10;
        public Label label16;
        public Label label25;
        public Label label76;
        /// <summary>
        /// Gen4 margin readouts come in Tx/Rx pairs, one pair each for receiver number, payload,
        /// usage model, type and control skip count, plus two Rx-only counters, CRC and parity.
        /// </summary>
        public TextBox textBoxRxMarginCrcCntGen4;
        public Label label77;
        public TextBox textBoxRxMarginParityCntGen4;
        public TextBox textBoxTxControlSkpCntGen4;
        public TextBox textBoxRxControlSkpCntGen4;
        public TextBox textBoxTxMarginReceiverNumberGen4;
        public TextBox textBoxRxMarginReceiverNumberGen4;
        public TextBox textBoxTxMarginPayloadGen4;
        public TextBox textBoxRxMarginPayloadGen4;
        public TextBox textBoxTxMarginUsageModelGen4;
        public TextBox textBoxRxMarginUsageModelGen4;
        public TextBox textBoxTxMarginTypeGen4;
        public TextBox textBoxRxMarginTypeGen4;
        public Label label82;
        public Label label81;
        public Label label80;
        public Label label79;
        public Label label78;
        /// <summary>
        /// Two result page panels share one check box whose name mentions more results; nothing
        /// declared here ties the box to either panel.
        /// </summary>
        public Panel panelResultPage2;
        public CheckBox checkBoxResultMore;
        public Panel panelResultPage1;
        public TextBox textBoxDUTReturnTxPresetLeqPh2_3;
        public TextBox textBoxLTSSMTrigger;
        public PictureBox pictureBoxClockLossChecker;
        public TextBox textBoxClockLossCount;
        private Label label6;
        public Button buttonAddError;
        public Panel panelPresetGen3;
        public Label label18;
        public Label label58;
        public Label label64;
        public CheckBox checkBoxTestSetting;
        public TextBox textBoxTestSetting;
        public Button buttonTestReset;
        public Panel panelTestSetting;
        /// <summary>
        /// The two fields carrying a _shortcut suffix, this combo box and
        /// numericUpDownCTLEValue_shortcut, break the usual type-prefix naming pattern.
        /// </summary>
        public ComboBox LoopbackPreset_shortcut;
        public Label label246;
        public Label label2;
        private Label label55;
        public ComboBox comboBoxLoopbackThrough;
        public Label label72;
        public NumericUpDown numericUpDownCTLEValue_shortcut;
        public Label label111;
        /// <summary>
        /// Paired by name with textBoxTestSetting, and both are public text boxes.
        /// </summary>
        public TextBox textBoxTestSetting_Mirror;
        public Button buttonTestApply;
        public Label label41;
        public Label label39;
        public Label label34;
        public TextBox textBoxReceivePostCursor;
        public TextBox textBoxReceiveCursor;
        public TextBox textBoxReceivePreCursor;
        public Label label115;
        public TextBox textBoxRxUsePreset;
        public Label label113;
        public Panel panelReceiveRequestEqualizationRoot;
        public NumericUpDown numericUpDownBerMeasTimeGen5;
        public Label label116;
        public TextBox textBoxLeqSuccessPh0Gen5Root;
        public Label label8;
        public TextBox textBoxLeqSuccessPh1Gen5;
        public TextBox textBoxLeqSuccessPh2Gen5;
        public TextBox textBoxLeqSuccessPh3Gen5;
        public TextBox textBoxLeqSuccessAllGen5;
        public Panel panelLinkEqGen3;
        public TextBox textBoxTxEIEOSCounter;
        public TextBox textBoxRxEIEOSCounter;
        public Label label17;
        public Label label22;
        public Label label42;
        public TextBox textBoxRxPrecodingData;
        public Label label36;
        public TextBox textBoxRxPrecodingRequest;
        public Label label27;
        public Label label26;
        public Label label24;
        public TextBox textBoxRxEnhancedLinkBehaviorControl;
        public Label label43;
        public TextBox textBoxRxMtsReceived;
        public Label label66;
        public Label label60;
        public Label label59;
        public TextBox textBoxRxMtsUsage;
        public TextBox textBoxRxMtsParity;
        public Label label69;
        public Label label67;
        public TextBox textBoxRxMtsVenderId;
        public TextBox textBoxRxMtsInf2;
        public TextBox textBoxRxMtsInf1;
        public ComboBox comboBoxLoopbackMethodGen5;
        public Label label71;
        public TextBox textBoxReceiveTxPresetGen4Root;
        public TextBox textBoxReceiveTxPresetGen3Root;
        public Button buttonMatrixSearch;
        public TextBox textBoxRxEnhancedLinkBehaviorControlConfig;
        public Label label70;
        public Button buttonDataDump;
        /// <summary>
        /// Three fields of one nested control type, named by generation but declared in the order
        /// Gen3, Gen5, Gen4.
        /// </summary>
        public UserControlLEQTestGenx userControlLEQTestGen3;
        public UserControlLEQTestGenx userControlLEQTestGen5;
        public UserControlLEQTestGenx userControlLEQTestGen4;

        /// <summary>
        /// Construction does nothing beyond InitializeComponent, so every control field stays null
        /// until that call assigns it.
        /// </summary>
        public UserControlTrainPCIe()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container only on an explicit dispose, not from a finalizer, and skips
            // it when no container was ever assigned.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always runs, even when components is null, so that the base UserControl releases its
            // own window handle and child controls.
            base.Dispose(disposing);
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using static TrainUSB.View.Layout;

namespace TrainUSB.View
{
    partial class UserControlTrainUsb
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // A sync or clock loss lamp: black until the BER result controller colours it.
        private static PictureBox Lamp()
        {
            return new PictureBox() { BackColor = Color.Black, BorderStyle = BorderStyle.FixedSingle };
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Size = new Size(1000, 560);
            this.Name = "UserControlTrainUsb";

            #region "Link Training"
            GroupBox link = Put(new GroupBox(), this, 4, 4, 326, 300, "Link Training");
            this.comboBoxUsb31Gen = Row(link, "USB Specification", new ComboBox(), 8, 22, 120, 186);
            this.comboBoxTestPattern = Row(link, "Test Pattern", new ComboBox(), 8, 50, 120, 186);
            this.comboBoxCompliancePatternGen1 = Row(link, "Compliance Pattern", new ComboBox(), 8, 78, 120, 186);
            this.comboBoxCompliancePatternGen2 = Put(new ComboBox(), link, 132, 78, 186, 23);
            this.comboBoxCompliancePatternGen2.Visible = false;
            this.checkBoxUSBWaitLFPS = Put(new CheckBox(), link, 12, 106, 300, 23, "Do not wait for LFPS");
            this.buttonStartLinkTraining = Put(new Button(), link, 8, 138, 100, 28);
            this.buttonSendPingLfps = Put(new Button(), link, 112, 138, 100, 28);
            this.buttonDelayAutoSearch = Put(new Button(), link, 216, 138, 100, 28);
            this.buttonShowOptionDialog = Put(new Button(), link, 8, 172, 100, 28, "Option...");
            this.buttonShowTimeoutSettingsDialog = Put(new Button(), link, 112, 172, 100, 28, "Timeout...");
            this.buttonShowLtssmLogDialog = Put(new Button(), link, 216, 172, 100, 28, "LTSSM Log...");
            this.textBoxLtssmState = Row(link, "LTSSM State", new TextBox(), 8, 212, 120, 186);
            this.textBoxLinkupSpeed = Row(link, "Link-up Speed", new TextBox(), 8, 240, 120, 186);
            #endregion

            #region "Lane Settings"
            GroupBox lane = Put(new GroupBox(), this, 4, 310, 326, 160, "Lane Settings");
            Lanes(lane, "", new Label() { Text = "Lane 0" }, new Label() { Text = "Lane 1" }, 16);
            this.numericUpDownGen1Delay_Lane0 = new NumericUpDown();
            this.numericUpDownGen1Delay_Lane1 = new NumericUpDown();
            Lanes(lane, "ED Input Clock Delay", this.numericUpDownGen1Delay_Lane0, this.numericUpDownGen1Delay_Lane1, 40);
            this.numericUpDownGen2Delay_Lane0 = Put(new NumericUpDown(), lane, 142, 40, 86, 23);
            this.numericUpDownGen2Delay_Lane1 = Put(new NumericUpDown(), lane, 232, 40, 86, 23);
            this.numericUpDownGen2Delay_Lane0.Visible = false;
            this.numericUpDownGen2Delay_Lane1.Visible = false;
            this.comboBoxCTLESelect_Lane0 = new ComboBox();
            this.comboBoxCTLESelect_Lane1 = new ComboBox();
            Lanes(lane, "CTLE", this.comboBoxCTLESelect_Lane0, this.comboBoxCTLESelect_Lane1, 68);
            this.numericUpDownCTLEValue_Lane0 = new NumericUpDown();
            this.numericUpDownCTLEValue_Lane1 = new NumericUpDown();
            Lanes(lane, "CTLE Value", this.numericUpDownCTLEValue_Lane0, this.numericUpDownCTLEValue_Lane1, 96);
            this.checkBoxCTLESyncMode = Put(new CheckBox(), lane, 12, 126, 300, 23, "CTLE of both lanes in sync");
            #endregion

            #region "Link Results"
            this.panelGen1Result = Put(new Panel(), this, 336, 4, 326, 300);
            this.panelGen1Result.BorderStyle = BorderStyle.FixedSingle;
            Lanes(this.panelGen1Result, "Gen1 Result", new Label() { Text = "Lane 0" }, new Label() { Text = "Lane 1" }, 8);
            this.textBoxGen1TxSkpCount_Lane0 = new TextBox();
            this.textBoxGen1TxSkpCount_Lane1 = new TextBox();
            Lanes(this.panelGen1Result, "Tx SKP Count", this.textBoxGen1TxSkpCount_Lane0, this.textBoxGen1TxSkpCount_Lane1, 34);
            this.textBoxGen1RxSkpCount_Lane0 = new TextBox();
            this.textBoxGen1RxSkpCount_Lane1 = new TextBox();
            Lanes(this.panelGen1Result, "Rx SKP Count", this.textBoxGen1RxSkpCount_Lane0, this.textBoxGen1RxSkpCount_Lane1, 60);
            this.textBoxErrCntSymbol_Lane0 = new TextBox();
            this.textBoxErrCntSymbol_Lane1 = new TextBox();
            Lanes(this.panelGen1Result, "Symbol Error Count", this.textBoxErrCntSymbol_Lane0, this.textBoxErrCntSymbol_Lane1, 86);
            this.textBoxErrCntCRD_Lane0 = new TextBox();
            this.textBoxErrCntCRD_Lane1 = new TextBox();
            Lanes(this.panelGen1Result, "CRD Error Count", this.textBoxErrCntCRD_Lane0, this.textBoxErrCntCRD_Lane1, 112);
            this.textBoxSymbolLock_Lane0 = new TextBox();
            this.textBoxSymbolLock_Lane1 = new TextBox();
            Lanes(this.panelGen1Result, "Symbol Lock", this.textBoxSymbolLock_Lane0, this.textBoxSymbolLock_Lane1, 138);

            this.panelGen2Result = Put(new Panel(), this, 336, 4, 326, 300);
            this.panelGen2Result.BorderStyle = BorderStyle.FixedSingle;
            this.panelGen2Result.Visible = false;
            Lanes(this.panelGen2Result, "Gen2 Result", new Label() { Text = "Lane 0" }, new Label() { Text = "Lane 1" }, 8);
            this.textBoxGen2TxSkpCount_Lane0 = new TextBox();
            this.textBoxGen2TxSkpCount_Lane1 = new TextBox();
            Lanes(this.panelGen2Result, "Tx SKP Count", this.textBoxGen2TxSkpCount_Lane0, this.textBoxGen2TxSkpCount_Lane1, 34);
            this.textBoxTxDcbalanceCnt_Lane0 = new TextBox();
            this.textBoxTxDcbalanceCnt_Lane1 = new TextBox();
            Lanes(this.panelGen2Result, "Tx DC Balance Count", this.textBoxTxDcbalanceCnt_Lane0, this.textBoxTxDcbalanceCnt_Lane1, 60);
            this.textBoxGen2RxSkpCount_Lane0 = new TextBox();
            this.textBoxGen2RxSkpCount_Lane1 = new TextBox();
            Lanes(this.panelGen2Result, "Rx SKP Count", this.textBoxGen2RxSkpCount_Lane0, this.textBoxGen2RxSkpCount_Lane1, 86);
            this.textBoxRxDcbalanceCnt_Lane0 = new TextBox();
            this.textBoxRxDcbalanceCnt_Lane1 = new TextBox();
            Lanes(this.panelGen2Result, "Rx DC Balance Count", this.textBoxRxDcbalanceCnt_Lane0, this.textBoxRxDcbalanceCnt_Lane1, 112);
            this.textBoxErrCntParity_Lane0 = new TextBox();
            this.textBoxErrCntParity_Lane1 = new TextBox();
            Lanes(this.panelGen2Result, "Parity Error Count", this.textBoxErrCntParity_Lane0, this.textBoxErrCntParity_Lane1, 138);
            this.textBoxErrCntSyncHeader_Lane0 = new TextBox();
            this.textBoxErrCntSyncHeader_Lane1 = new TextBox();
            Lanes(this.panelGen2Result, "Sync Header Errors", this.textBoxErrCntSyncHeader_Lane0, this.textBoxErrCntSyncHeader_Lane1, 164);
            this.textBoxBlockLock_Lane0 = new TextBox();
            this.textBoxBlockLock_Lane1 = new TextBox();
            Lanes(this.panelGen2Result, "Block Lock", this.textBoxBlockLock_Lane0, this.textBoxBlockLock_Lane1, 190);
            this.textBoxTxSYNCOSCounter_Lane0 = new TextBox();
            this.textBoxTxSYNCOSCounter_Lane1 = new TextBox();
            Lanes(this.panelGen2Result, "Tx SYNC OS Count", this.textBoxTxSYNCOSCounter_Lane0, this.textBoxTxSYNCOSCounter_Lane1, 216);
            this.textBoxRxSYNCOSCounter_Lane0 = new TextBox();
            this.textBoxRxSYNCOSCounter_Lane1 = new TextBox();
            Lanes(this.panelGen2Result, "Rx SYNC OS Count", this.textBoxRxSYNCOSCounter_Lane0, this.textBoxRxSYNCOSCounter_Lane1, 242);
            #endregion

            #region "BER Settings"
            GroupBox berSet = Put(new GroupBox(), this, 336, 310, 326, 220, "BER Settings");
            this.labelBerSettingLane1Header = Put(new Label(), berSet, 12, 22, 60, 18, "Lane 1");
            this.checkBoxLane1BerEnabled = Put(new CheckBox(), berSet, 142, 20, 170, 23, "Measure lane 1 too");
            this.numericUpDownBerEcThreshold = Row(berSet, "Error Count Threshold", new NumericUpDown(), 8, 50, 130, 100);
            this.comboBoxBerCycle = Row(berSet, "Measurement Cycle", new ComboBox(), 8, 78, 130, 100);
            this.numericUpDownBerGatingTimeGen1 = Row(berSet, "Gating Time [s]", new NumericUpDown(), 8, 106, 130, 100);
            this.numericUpDownBerGatingTimeGen2 = Put(new NumericUpDown(), berSet, 142, 106, 100, 23);
            this.numericUpDownBerGatingTimeGen2.Visible = false;
            this.checkBoxBerSwitchManualTest = Put(new CheckBox(), berSet, 12, 136, 300, 23, "Manual test (operate the instrument)");
            this.buttonStartBerMeasurement = Put(new Button(), berSet, 8, 172, 120, 28);
            this.ProgressBerMeasurement = Put(new ProgressBar(), berSet, 136, 176, 180, 20);
            #endregion

            #region "BER Results"
            GroupBox berRes = Put(new GroupBox(), this, 668, 4, 326, 300, "BER Results");
            Lanes(berRes, "", new Label() { Text = "Lane 0" }, new Label() { Text = "Lane 1" }, 16);
            this.textBoxBerPassFail_Lane0 = new TextBox();
            this.textBoxBerPassFail_Lane1 = new TextBox();
            Lanes(berRes, "Pass / Fail", this.textBoxBerPassFail_Lane0, this.textBoxBerPassFail_Lane1, 40);
            this.textBoxBerTotalBer_Lane0 = new TextBox();
            this.textBoxBerTotalBer_Lane1 = new TextBox();
            Lanes(berRes, "BER", this.textBoxBerTotalBer_Lane0, this.textBoxBerTotalBer_Lane1, 66);
            this.textBoxBerTotalEc_Lane0 = new TextBox();
            this.textBoxBerTotalEc_Lane1 = new TextBox();
            Lanes(berRes, "Error Count", this.textBoxBerTotalEc_Lane0, this.textBoxBerTotalEc_Lane1, 92);
            this.textBoxBerTotalBits_Lane0 = new TextBox();
            this.textBoxBerTotalBits_Lane1 = new TextBox();
            Lanes(berRes, "Total Bits", this.textBoxBerTotalBits_Lane0, this.textBoxBerTotalBits_Lane1, 118);
            this.textBoxBerCurrentBer_Lane0 = new TextBox();
            this.textBoxBerCurrentBer_Lane1 = new TextBox();
            Lanes(berRes, "Current BER", this.textBoxBerCurrentBer_Lane0, this.textBoxBerCurrentBer_Lane1, 144);
            this.pictureBoxBerSyncLoss_Lane0 = Lamp();
            this.pictureBoxBerSyncLoss_Lane1 = Lamp();
            Lanes(berRes, "Sync Loss", this.pictureBoxBerSyncLoss_Lane0, this.pictureBoxBerSyncLoss_Lane1, 172);
            this.pictureBoxBerClockLoss_Lane0 = Lamp();
            this.pictureBoxBerClockLoss_Lane1 = Lamp();
            Lanes(berRes, "Clock Loss", this.pictureBoxBerClockLoss_Lane0, this.pictureBoxBerClockLoss_Lane1, 200);
            this.buttonBerErrorAddition_Lane0 = new Button() { Text = "+ Error", Enabled = false };
            this.buttonBerErrorAddition_Lane1 = new Button() { Text = "+ Error", Enabled = false };
            Lanes(berRes, "Error Addition", this.buttonBerErrorAddition_Lane0, this.buttonBerErrorAddition_Lane1, 232);
            #endregion

            this.ResumeLayout(false);
        }

        // Link Training
        public ComboBox comboBoxUsb31Gen;
        public ComboBox comboBoxTestPattern;
        public ComboBox comboBoxCompliancePatternGen1;
        public ComboBox comboBoxCompliancePatternGen2;
        public CheckBox checkBoxUSBWaitLFPS;
        public Button buttonStartLinkTraining;
        public Button buttonSendPingLfps;
        public Button buttonDelayAutoSearch;
        public Button buttonShowOptionDialog;
        public Button buttonShowTimeoutSettingsDialog;
        public Button buttonShowLtssmLogDialog;
        public TextBox textBoxLtssmState;
        public TextBox textBoxLinkupSpeed;

        // Lane Settings
        public NumericUpDown numericUpDownGen1Delay_Lane0;
        public NumericUpDown numericUpDownGen1Delay_Lane1;
        public NumericUpDown numericUpDownGen2Delay_Lane0;
        public NumericUpDown numericUpDownGen2Delay_Lane1;
        public ComboBox comboBoxCTLESelect_Lane0;
        public ComboBox comboBoxCTLESelect_Lane1;
        public NumericUpDown numericUpDownCTLEValue_Lane0;
        public NumericUpDown numericUpDownCTLEValue_Lane1;
        public CheckBox checkBoxCTLESyncMode;

        // Link Results
        public Panel panelGen1Result;
        public TextBox textBoxGen1TxSkpCount_Lane0;
        public TextBox textBoxGen1TxSkpCount_Lane1;
        public TextBox textBoxGen1RxSkpCount_Lane0;
        public TextBox textBoxGen1RxSkpCount_Lane1;
        public TextBox textBoxErrCntSymbol_Lane0;
        public TextBox textBoxErrCntSymbol_Lane1;
        public TextBox textBoxErrCntCRD_Lane0;
        public TextBox textBoxErrCntCRD_Lane1;
        public TextBox textBoxSymbolLock_Lane0;
        public TextBox textBoxSymbolLock_Lane1;
        public Panel panelGen2Result;
        public TextBox textBoxGen2TxSkpCount_Lane0;
        public TextBox textBoxGen2TxSkpCount_Lane1;
        public TextBox textBoxTxDcbalanceCnt_Lane0;
        public TextBox textBoxTxDcbalanceCnt_Lane1;
        public TextBox textBoxGen2RxSkpCount_Lane0;
        public TextBox textBoxGen2RxSkpCount_Lane1;
        public TextBox textBoxRxDcbalanceCnt_Lane0;
        public TextBox textBoxRxDcbalanceCnt_Lane1;
        public TextBox textBoxErrCntParity_Lane0;
        public TextBox textBoxErrCntParity_Lane1;
        public TextBox textBoxErrCntSyncHeader_Lane0;
        public TextBox textBoxErrCntSyncHeader_Lane1;
        public TextBox textBoxBlockLock_Lane0;
        public TextBox textBoxBlockLock_Lane1;
        public TextBox textBoxTxSYNCOSCounter_Lane0;
        public TextBox textBoxTxSYNCOSCounter_Lane1;
        public TextBox textBoxRxSYNCOSCounter_Lane0;
        public TextBox textBoxRxSYNCOSCounter_Lane1;

        // BER Settings
        public Label labelBerSettingLane1Header;
        public CheckBox checkBoxLane1BerEnabled;
        public NumericUpDown numericUpDownBerEcThreshold;
        public ComboBox comboBoxBerCycle;
        public NumericUpDown numericUpDownBerGatingTimeGen1;
        public NumericUpDown numericUpDownBerGatingTimeGen2;
        public CheckBox checkBoxBerSwitchManualTest;
        public Button buttonStartBerMeasurement;
        public ProgressBar ProgressBerMeasurement;

        // BER Results
        public TextBox textBoxBerPassFail_Lane0;
        public TextBox textBoxBerPassFail_Lane1;
        public TextBox textBoxBerTotalBer_Lane0;
        public TextBox textBoxBerTotalBer_Lane1;
        public TextBox textBoxBerTotalEc_Lane0;
        public TextBox textBoxBerTotalEc_Lane1;
        public TextBox textBoxBerTotalBits_Lane0;
        public TextBox textBoxBerTotalBits_Lane1;
        public TextBox textBoxBerCurrentBer_Lane0;
        public TextBox textBoxBerCurrentBer_Lane1;
        public PictureBox pictureBoxBerSyncLoss_Lane0;
        public PictureBox pictureBoxBerSyncLoss_Lane1;
        public PictureBox pictureBoxBerClockLoss_Lane0;
        public PictureBox pictureBoxBerClockLoss_Lane1;
        public Button buttonBerErrorAddition_Lane0;
        public Button buttonBerErrorAddition_Lane1;
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace ElleVan.View
{
    partial class FormMain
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

        // Places a control on its parent; the layout is a fixed grid.
        private static T Put<T>(T control, Control parent, int x, int y, int width, int height, string text = null) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            if (text != null)
            {
                control.Text = text;
            }
            parent.Controls.Add(control);
            return control;
        }

        private static ComboBox PutCombo(ComboBox combo, Control parent, int x, int y, int width)
        {
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            return Put(combo, parent, x, y, width, 23);
        }

        // A caption label that no code refers to.
        private static void Caption(Control parent, string text, int x, int y, int width = 120)
        {
            Put(new Label(), parent, x, y + 3, width, 18, text);
        }

        // A caption and its control on one row.
        private static void Row(Control parent, string text, Control control, int x, int y, int captionWidth, int width)
        {
            Caption(parent, text, x, y, captionWidth);
            if (control is ComboBox)
            {
                PutCombo((ComboBox)control, parent, x + captionWidth + 4, y, width);
            }
            else
            {
                Put(control, parent, x + captionWidth + 4, y, width, 23);
            }
        }

        private static ToolStripMenuItem MenuItem(ToolStripMenuItem item, string text, bool visible = true)
        {
            item.Text = text;
            item.Visible = visible;
            return item;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            #region "Menu"
            this.menuStripMain = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem("File");
            this.loadToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.initToolStripMenuItem = new ToolStripMenuItem();
            this.loadMX183000AOnlyToolStripMenuItem = new ToolStripMenuItem();
            this.loadWholeSystemToolStripMenuItem = new ToolStripMenuItem();
            this.saveMX183000AOnlyToolStripMenuItem = new ToolStripMenuItem();
            this.saveWholeSystemToolStripMenuItem = new ToolStripMenuItem();
            this.initializeMX183000AOnlyToolStripMenuItem = new ToolStripMenuItem();
            this.initializeWholeSystemToolStripMenuItem = new ToolStripMenuItem();
            this.remoteToolStripMenuItem = new ToolStripMenuItem();
            this.versionToolStripMenuItem = new ToolStripMenuItem();
            this.manualToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            // The load/save/initialize pairs for this application and the whole system are used
            // by the DUT error counts plug-in instead of the single items; all start hidden, and
            // those a plug-in binds show (Conts).
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                MenuItem(this.loadToolStripMenuItem, "Load Settings...", false),
                MenuItem(this.saveToolStripMenuItem, "Save Settings...", false),
                MenuItem(this.initToolStripMenuItem, "Initialize Settings", false),
                MenuItem(this.loadMX183000AOnlyToolStripMenuItem, "Load Settings (Application)...", false),
                MenuItem(this.loadWholeSystemToolStripMenuItem, "Load Settings (Whole System)...", false),
                MenuItem(this.saveMX183000AOnlyToolStripMenuItem, "Save Settings (Application)...", false),
                MenuItem(this.saveWholeSystemToolStripMenuItem, "Save Settings (Whole System)...", false),
                MenuItem(this.initializeMX183000AOnlyToolStripMenuItem, "Initialize Settings (Application)", false),
                MenuItem(this.initializeWholeSystemToolStripMenuItem, "Initialize Settings (Whole System)", false),
                new ToolStripSeparator(),
                MenuItem(this.remoteToolStripMenuItem, "Remote..."),
                MenuItem(this.versionToolStripMenuItem, "Version..."),
                MenuItem(this.manualToolStripMenuItem, "Manual..."),
                new ToolStripSeparator(),
                MenuItem(this.exitToolStripMenuItem, "Exit")});
            this.menuStripMain.Items.Add(this.fileToolStripMenuItem);
            this.menuStripMain.Name = "menuStripMain";
            #endregion

            #region "Form"
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1024, 660);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FormMain";
            this.Controls.Add(this.menuStripMain);

            this.buttonSendSingleCommand = Put(new Button(), this, 600, 28, 200, 26, "Synchronized setting is ON");
            this.buttonAdjustingSQA = Put(new Button(), this, 816, 28, 200, 26, "Operate MP1900A");
            this.buttonAdjustingSQA.Visible = false;

            this.tabControl1 = Put(new TabControl(), this, 4, 58, 1016, 598);
            this.tabPageConnections = new TabPage("Connections");
            this.tabPageSignalSetup = new TabPage("Signal Setup");
            this.tabPageSequence = new TabPage("Sequence");
            this.tabPageRunTest = new TabPage("Run Test");
            this.tabPageGraph = new TabPage("Graph");
            this.tabPageReport = new TabPage("Report");
            this.tabPageUserControl = new TabPage("User Control");
            this.tabControl1.TabPages.AddRange(new TabPage[] {
                this.tabPageConnections, this.tabPageSignalSetup, this.tabPageSequence, this.tabPageRunTest,
                this.tabPageGraph, this.tabPageReport, this.tabPageUserControl });
            #endregion

            #region "Connections"
            TabPage page = this.tabPageConnections;
            // Search units; after a search this group gives way to the equipment group.
            this.groupBoxMP1800A = Put(new GroupBox(), page, 8, 8, 380, 130, "Search Units");
            this.checkBoxSQASearchEnable1 = Put(new CheckBox(), this.groupBoxMP1800A, 10, 24, 70, 24, "Unit 1");
            this.checkBoxSQASearchEnable2 = Put(new CheckBox(), this.groupBoxMP1800A, 10, 56, 70, 24, "Unit 2");
            this.checkBoxSQASearchEnable3 = Put(new CheckBox(), this.groupBoxMP1800A, 10, 88, 70, 24, "Unit 3");
            this.comboBoxSQASelectUnit1 = PutCombo(new ComboBox(), this.groupBoxMP1800A, 85, 24, 150);
            this.comboBoxSQASelectUnit2 = PutCombo(new ComboBox(), this.groupBoxMP1800A, 85, 56, 150);
            this.comboBoxSQASelectUnit3 = PutCombo(new ComboBox(), this.groupBoxMP1800A, 85, 88, 150);
            this.comboBoxSQASelectProtocol1 = PutCombo(new ComboBox(), this.groupBoxMP1800A, 240, 24, 130);
            this.comboBoxSQASelectProtocol2 = PutCombo(new ComboBox(), this.groupBoxMP1800A, 240, 56, 130);
            this.comboBoxSQASelectProtocol3 = PutCombo(new ComboBox(), this.groupBoxMP1800A, 240, 88, 130);

            // Module selection: each label stands above its combo box; plug-ins move them.
            this.groupBoxEquipment = Put(new GroupBox(), page, 8, 8, 380, 340, "Equipment");
            this.groupBoxEquipment.Visible = false;
            GroupBox eq = this.groupBoxEquipment;
            this.labelSQASelectJitter = Put(new Label(), eq, 10, 20, 360, 18, "Jitter");
            this.comboBoxSQASelectJitter = PutCombo(new ComboBox(), eq, 10, 38, 360);
            this.labelSQASelectPPG = Put(new Label(), eq, 10, 68, 360, 18, "PPG");
            this.comboBoxSQASelectPPG = PutCombo(new ComboBox(), eq, 10, 86, 360);
            this.labelSQASelectED = Put(new Label(), eq, 10, 116, 30, 18, "ED");
            this.comboBoxSQASelectED = PutCombo(new ComboBox(), eq, 10, 134, 360);
            this.labelSQASelectNoise = Put(new Label(), eq, 10, 164, 360, 18, "Noise");
            this.comboBoxSQASelectNoise = PutCombo(new ComboBox(), eq, 10, 182, 360);
            this.labelSQASelectNoise.Visible = false;
            this.comboBoxSQASelectNoise.Visible = false;
            this.labelSQASelectEmphasis = Put(new Label(), eq, 10, 224, 360, 18, "Emphasis");
            this.comboBoxSQASelectEmphasis = PutCombo(new ComboBox(), eq, 10, 242, 360);
            this.comboBoxSQASelectSynthe = PutCombo(new ComboBox(), eq, 10, 272, 360);
            this.comboBoxSQASelectSynthe.Visible = false;
            this.labelNoitceModule = Put(new Label(), eq, 10, 300, 360, 36);
            this.labelNoitceModule.Visible = false;

            this.labelDutSystemElement = Put(new Label(), page, 400, 8, 160, 18, "DUT");
            this.comboBoxEquipmentOtherSelect = PutCombo(new ComboBox(), page, 400, 26, 160);
            this.labelNumberOfG0375A = Put(new Label(), page, 400, 60, 160, 18, "Number of Decoders");
            this.comboBoxNumberOfG0375A = PutCombo(new ComboBox(), page, 400, 78, 160);
            this.labelBitRate = Put(new Label(), page, 400, 112, 160, 18, "Bit Rate");
            this.textBoxBitrate = Put(new TextBox(), page, 400, 130, 100, 23);
            this.labelBitRateUnit = Put(new Label(), page, 505, 133, 55, 18, "Gbit/s");
            this.labelCDR = Put(new Label(), page, 400, 162, 160, 18, "Input Clock");
            this.comboBoxCDR = PutCombo(new ComboBox(), page, 400, 180, 160);
            this.buttonDelayCalibration = Put(new Button(), eq, 10, 300, 160, 30, "Calibration...");
            this.textBoxLoopbackMonitor = Put(new TextBox(), page, 400, 252, 160, 23);
            this.textBoxLoopbackMonitor.ReadOnly = true;
            this.checkBoxSQARestore = Put(new CheckBox(), page, 400, 290, 165, 24, "Restore Settings");
            this.checkBoxCombination = Put(new CheckBox(), page, 400, 318, 165, 24, "Combination");

            this.pictureBoxConnection = Put(new PictureBox(), page, 570, 8, 420, 390);
            this.pictureBoxConnection.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxConnection.SizeMode = PictureBoxSizeMode.Zoom;

            this.buttonSearchStart = Put(new Button(), page, 416, 415, 135, 33, "Search Start");
            this.buttonConnect = Put(new Button(), page, 601, 415, 135, 33, "Connect");
            this.buttonConnect.Enabled = false;
            this.buttonConnection = Put(new Button(), page, 786, 415, 135, 33, "Connection...");
            #endregion

            #region "Signal Setup"
            page = this.tabPageSignalSetup;
            this.buttonRJ = Put(new Button(), page, 8, 8, 90, 40, "RJ");
            this.buttonBUJ = Put(new Button(), page, 104, 8, 90, 40, "BUJ");
            this.buttonSJ1 = Put(new Button(), page, 200, 8, 90, 40, "SJ1");
            this.buttonSJ2 = Put(new Button(), page, 296, 8, 90, 40, "SJ2");
            this.buttonSSC = Put(new Button(), page, 392, 8, 90, 40, "SSC");
            this.buttonAll = Put(new Button(), page, 488, 8, 90, 40, "All");
            this.buttonBERMonitor = Put(new Button(), page, 584, 8, 100, 40, "BER Monitor");
            // Clicking the data output closes every group.
            this.pictureBoxDataOut = Put(new PictureBox(), page, 690, 8, 40, 40);
            this.pictureBoxDataOut.BorderStyle = BorderStyle.FixedSingle;

            // The jitter groups share one place (8, 59); the buttons above open one at a time.
            this.groupBoxRJ = Put(new GroupBox(), page, 8, 59, 380, 100, "RJ");
            Row(this.groupBoxRJ, "Filter", this.comboBoxRjFilter = new ComboBox(), 8, 24, 90, 200);
            this.panelRjAmpUser = Put(new Panel(), this.groupBoxRJ, 8, 56, 360, 30);
            Caption(this.panelRjAmpUser, "Amplitude [UI]", 0, 3, 90);
            this.numericUpDownRjAmplitude = Put(new NumericUpDown(), this.panelRjAmpUser, 91, 3, 90, 23);
            this.textBoxRjAmplPsRms = Put(new TextBox(), this.panelRjAmpUser, 190, 3, 80, 23);
            this.textBoxRjAmplPsRms.ReadOnly = true;
            Caption(this.panelRjAmpUser, "ps rms", 275, 3, 60);
            this.panelRjAmpPcie = Put(new Panel(), this.groupBoxRJ, 8, 56, 360, 30);
            this.panelRjAmpPcie.Visible = false;

            this.groupBoxBUJ = Put(new GroupBox(), page, 8, 59, 380, 140, "BUJ");
            Row(this.groupBoxBUJ, "PRBS", this.comboBoxBujPrbs = new ComboBox(), 8, 24, 110, 110);
            Row(this.groupBoxBUJ, "LPF", this.comboBoxBujLpf = new ComboBox(), 8, 52, 110, 110);
            Row(this.groupBoxBUJ, "Bit Rate", this.numericUpDownBujBitrate = new NumericUpDown(), 8, 80, 110, 110);
            Row(this.groupBoxBUJ, "Amplitude [UI]", this.numericUpDownBujAmplitude = new NumericUpDown(), 8, 108, 110, 110);
            this.textBoxBujAmplPsPp = Put(new TextBox(), this.groupBoxBUJ, 240, 108, 70, 23);
            this.textBoxBujAmplPsPp.ReadOnly = true;
            Caption(this.groupBoxBUJ, "ps p-p", 315, 108, 55);

            this.groupBoxSJ1 = Put(new GroupBox(), page, 8, 59, 380, 90, "SJ1");
            Row(this.groupBoxSJ1, "Frequency", this.numericUpDownSjFrequency1 = new NumericUpDown(), 8, 24, 110, 110);
            Row(this.groupBoxSJ1, "Amplitude [UI]", this.numericUpDownSjAmplitude1 = new NumericUpDown(), 8, 52, 110, 110);
            this.textBoxSjAmplPsPp1 = Put(new TextBox(), this.groupBoxSJ1, 240, 52, 70, 23);
            this.textBoxSjAmplPsPp1.ReadOnly = true;
            Caption(this.groupBoxSJ1, "ps p-p", 315, 52, 55);

            this.groupBoxSJ2 = Put(new GroupBox(), page, 8, 59, 380, 90, "SJ2");
            Row(this.groupBoxSJ2, "Frequency", this.numericUpDownSjFrequency2 = new NumericUpDown(), 8, 24, 110, 110);
            Row(this.groupBoxSJ2, "Amplitude [UI]", this.numericUpDownSjAmplitude2 = new NumericUpDown(), 8, 52, 110, 110);
            this.textBoxSjAmplPsPp2 = Put(new TextBox(), this.groupBoxSJ2, 240, 52, 70, 23);
            this.textBoxSjAmplPsPp2.ReadOnly = true;
            Caption(this.groupBoxSJ2, "ps p-p", 315, 52, 55);

            this.groupBoxSSC = Put(new GroupBox(), page, 8, 59, 380, 140, "SSC");
            Row(this.groupBoxSSC, "State", this.comboBoxSscStateOnOff = new ComboBox(), 8, 24, 110, 110);
            Row(this.groupBoxSSC, "Type", this.comboBoxSscType = new ComboBox(), 8, 52, 110, 110);
            Row(this.groupBoxSSC, "Deviation", this.numericUpDownSscDeviation = new NumericUpDown(), 8, 80, 110, 110);
            Row(this.groupBoxSSC, "Frequency", this.numericUpDownSscFrequency = new NumericUpDown(), 8, 108, 110, 110);

            this.groupBoxSummary = Put(new GroupBox(), page, 8, 59, 380, 260, "All");
            Row(this.groupBoxSummary, "RJ Amplitude", this.numericUpDownRjAmplitudeMrr = new NumericUpDown(), 8, 24, 130, 110);
            Row(this.groupBoxSummary, "SJ1 Frequency", this.numericUpDownSjFrequency1Mrr = new NumericUpDown(), 8, 52, 130, 110);
            Row(this.groupBoxSummary, "SJ1 Amplitude", this.numericUpDownSjAmplitude1Mrr = new NumericUpDown(), 8, 80, 130, 110);
            Row(this.groupBoxSummary, "SJ2 Frequency", this.numericUpDownSjFrequency2Mrr = new NumericUpDown(), 8, 108, 130, 110);
            Row(this.groupBoxSummary, "SJ2 Amplitude", this.numericUpDownSjAmplitude2Mrr = new NumericUpDown(), 8, 136, 130, 110);
            Row(this.groupBoxSummary, "BUJ Amplitude", this.numericUpDownBujAmplitudeMrr = new NumericUpDown(), 8, 164, 130, 110);
            Row(this.groupBoxSummary, "SSC Deviation", this.numericUpDownSscDeviationMrr = new NumericUpDown(), 8, 192, 130, 110);
            Row(this.groupBoxSummary, "SSC Frequency", this.numericUpDownSscFrequencyMrr = new NumericUpDown(), 8, 220, 130, 110);

            this.groupBoxBERMonitor = Put(new GroupBox(), page, 394, 59, 300, 200, "BER Monitor");
            Row(this.groupBoxBERMonitor, "Input", this.comboBoxMeasBerInput = new ComboBox(), 8, 24, 100, 170);
            Row(this.groupBoxBERMonitor, "Input (Diff.)", this.comboBoxMeasBerInputDiff = new ComboBox(), 8, 52, 100, 170);
            Row(this.groupBoxBERMonitor, "Threshold", this.numericUpDownMeasBerVthSngl = new NumericUpDown(), 8, 80, 100, 170);
            Row(this.groupBoxBERMonitor, "Bit Error Rate", this.textBoxMeasBerBitErrRate = new TextBox(), 8, 108, 100, 170);
            Row(this.groupBoxBERMonitor, "Clock Loss", this.textBoxMeasBerStatusCL = new TextBox(), 8, 136, 100, 170);
            Row(this.groupBoxBERMonitor, "Sync Loss", this.textBoxMeasBerStatusSL = new TextBox(), 8, 164, 100, 170);
            this.textBoxMeasBerBitErrRate.ReadOnly = true;
            this.textBoxMeasBerStatusCL.ReadOnly = true;
            this.textBoxMeasBerStatusSL.ReadOnly = true;
            foreach (GroupBox group in new GroupBox[] { this.groupBoxRJ, this.groupBoxBUJ, this.groupBoxSJ1, this.groupBoxSJ2, this.groupBoxSSC, this.groupBoxSummary, this.groupBoxBERMonitor })
            {
                group.Visible = false;
            }

            // Data output, emphasis and error addition.
            Row(page, "Preset", this.comboBoxPresetRfSetting = new ComboBox(), 700, 59, 130, 150);
            Row(page, "Amplitude", this.numericUpDownDataAmplitude = new NumericUpDown(), 700, 87, 130, 150);
            Row(page, "Offset", this.numericUpDownDataOffset = new NumericUpDown(), 700, 115, 130, 150);
            Row(page, "Pre-shoot", this.numericUpDownPreshoot = new NumericUpDown(), 700, 143, 130, 150);
            Row(page, "De-emphasis", this.numericUpDownDeemphasis = new NumericUpDown(), 700, 171, 130, 150);
            Row(page, "Tx Logic", this.comboBoxTxLogic = new ComboBox(), 700, 199, 130, 150);
            Row(page, "External Jitter", this.comboBoxExtJitter = new ComboBox(), 700, 227, 130, 150);
            Row(page, "Bit Rate", this.numericUpDownPpgOpeBitrateMonitor = new NumericUpDown(), 700, 255, 130, 150);
            Row(page, "Error Addition", this.comboBoxErrAdd = new ComboBox(), 700, 291, 130, 150);
            Row(page, "Variation", this.comboBoxErrAddVariation = new ComboBox(), 700, 319, 130, 150);
            // The rate and the single-error button share one place; the variation picks which.
            this.comboBoxErrAddRate = PutCombo(new ComboBox(), page, 834, 347, 150);
            this.buttonSingleErrAdd = Put(new Button(), page, 834, 347, 150, 26, "Single Error Add");
            this.buttonSingleErrAdd.Visible = false;
            #endregion

            #region "Run Test"
            page = this.tabPageRunTest;
            this.buttonRunTest = Put(new Button(), page, 8, 8, 120, 40, "Run Test");
            this.buttonSetCylatro = Put(new Button(), page, 136, 8, 120, 40, "Settings...");
            this.progressBarMeasCylatro = Put(new ProgressBar(), page, 264, 8, 440, 18);
            this.textBoxMeasStatus = Put(new TextBox(), page, 264, 28, 440, 23);
            this.textBoxMeasStatus.ReadOnly = true;
            this.labelSelectLane = Put(new Label(), page, 716, 14, 40, 18, "Lane");
            this.comboBoxSelectLane = PutCombo(new ComboBox(), page, 760, 10, 100);
            this.labelSelectLane.Visible = false;
            this.comboBoxSelectLane.Visible = false;

            // The columns follow the normal display list; the PAM layouts insert the position or
            // the judge-target column.
            this.listViewCylatroTable = Put(new ListView(), page, 8, 56, 700, 505);
            this.listViewCylatroTable.View = System.Windows.Forms.View.Details;
            this.listViewCylatroTable.CheckBoxes = true;
            this.listViewCylatroTable.FullRowSelect = true;
            this.listViewCylatroTable.GridLines = true;
            this.listViewCylatroTable.HideSelection = false;
            this.columnHeaderMeasUI = new ColumnHeader();
            this.columnHeaderEstimateUI = new ColumnHeader();
            this.columnHeaderPosition = new ColumnHeader();
            this.columnHeaderJudgeTarget = new ColumnHeader();
            this.listViewCylatroTable.Columns.Add("No.", 45);
            this.listViewCylatroTable.Columns.Add("Freq [Hz]", 90, HorizontalAlignment.Right);
            this.listViewCylatroTable.Columns.Add("Mask", 60, HorizontalAlignment.Right);
            this.listViewCylatroTable.Columns.Add("Upper Limit", 70, HorizontalAlignment.Right);
            this.listViewCylatroTable.Columns.Add("Lower Limit", 70, HorizontalAlignment.Right);
            this.listViewCylatroTable.Columns.Add(this.columnHeaderMeasUI);
            this.listViewCylatroTable.Columns.Add("Judge", 50);
            this.listViewCylatroTable.Columns.Add(this.columnHeaderEstimateUI);
            this.listViewCylatroTable.Columns.Add("R2", 50, HorizontalAlignment.Right);
            this.listViewCylatroTable.Columns.Add("Est. Judge", 65);
            this.listViewCylatroTable.Columns.Add("Flow", 50);
            this.columnHeaderMeasUI.Text = "Meas [UI]";
            this.columnHeaderMeasUI.Width = 70;
            this.columnHeaderMeasUI.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderEstimateUI.Text = "Estimate [UI]";
            this.columnHeaderEstimateUI.Width = 80;
            this.columnHeaderEstimateUI.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderPosition.Text = "Position";
            this.columnHeaderPosition.Width = 70;
            this.columnHeaderJudgeTarget.Text = "Judge Target";
            this.columnHeaderJudgeTarget.Width = 80;

            Row(page, "Frequency [Hz]", this.numericUpDownCylatroTableFreq = new NumericUpDown(), 716, 56, 110, 150);
            Row(page, "Mask [UI]", this.numericUpDownCylatroMaskMonitor = new NumericUpDown(), 716, 84, 110, 150);
            Row(page, "Upper Limit [UI]", this.numericUpDownCylatroMaxLimitMonitor = new NumericUpDown(), 716, 112, 110, 150);
            Row(page, "Lower Limit [UI]", this.numericUpDownCylatroMinLimitMonitor = new NumericUpDown(), 716, 140, 110, 150);
            this.numericUpDownCylatroTableFreq.Maximum = 300000000;
            this.numericUpDownCylatroMaskMonitor.DecimalPlaces = 3;
            this.numericUpDownCylatroMaxLimitMonitor.DecimalPlaces = 3;
            this.numericUpDownCylatroMinLimitMonitor.DecimalPlaces = 3;
            this.buttonCylatroTableAdd = Put(new Button(), page, 716, 172, 86, 28, "Add");
            this.buttonCylatroTableDelete = Put(new Button(), page, 808, 172, 86, 28, "Delete");
            this.buttonCylatroTableAllClear = Put(new Button(), page, 900, 172, 86, 28, "All Clear");
            this.buttonCylatroTableCheckAll = Put(new Button(), page, 716, 204, 86, 28, "Check All");
            this.buttonCylatroTableUncheckAll = Put(new Button(), page, 808, 204, 86, 28, "Uncheck All");
            this.buttonCylatroTableDetail = Put(new Button(), page, 900, 204, 86, 28, "Detail...");
            Row(page, "Mask Title", this.textBoxMaskTitle = new TextBox(), 716, 244, 110, 150);
            this.textBoxMaskTitle.ReadOnly = true;
            this.buttonCylatroTableOpen = Put(new Button(), page, 716, 272, 86, 28, "Open...");
            this.buttonCylatroTableSave = Put(new Button(), page, 808, 272, 86, 28, "Save...");
            Row(page, "Upper Ratio", this.numericUpDownCylatroUpperRatio = new NumericUpDown(), 716, 312, 110, 150);
            Row(page, "Lower Ratio", this.numericUpDownCylatroLowerRatio = new NumericUpDown(), 716, 340, 110, 150);
            this.buttonCylatroRatioEnter = Put(new Button(), page, 830, 368, 150, 28, "Enter");
            Row(page, "Sort", this.comboBoxCylatroTableSort = new ComboBox(), 716, 408, 110, 150);
            #endregion

            #region "Graph"
            page = this.tabPageGraph;
            // Test-lane label on the left; in X2 mode the controller moves the estimate controls
            // 325 px to the right of it.
            this.labelGraphTestLane = Put(new Label(), page, 17, 8, 300, 18, "Test Lane: Lane 0");
            this.labelGraphTestLane.Visible = false;
            this.checkBoxCylatroHighlightErrorDisplay = Put(new CheckBox(), page, 17, 5, 80, 24, "Estimate");
            this.pictureBoxCylatroHighlightErrorRate = Put(new PictureBox(), page, 99, 15, 10, 10);
            this.pictureBoxCylatroHighlightErrorRate.BackColor = Color.Goldenrod;
            this.panelCylatroHighErrRate = Put(new Panel(), page, 112, 0, 200, 30);
            this.numericUpDownCylatroHighlightErrorBase = Put(new NumericUpDown(), this.panelCylatroHighErrRate, 4, 4, 55, 23);
            Caption(this.panelCylatroHighErrRate, "E", 62, 4, 14);
            this.numericUpDownCylatroHighlightErrorRate = Put(new NumericUpDown(), this.panelCylatroHighErrRate, 78, 4, 55, 23);
            this.checkBoxCylatroPAMGraphUpperDisplay = Put(new CheckBox(), page, 660, 5, 80, 24, "Upper");
            this.checkBoxCylatroPAMGraphMiddleDisplay = Put(new CheckBox(), page, 740, 5, 80, 24, "Middle");
            this.checkBoxCylatroPAMGraphLowerDisplay = Put(new CheckBox(), page, 820, 5, 80, 24, "Lower");
            this.checkBoxCylatroPAMGraphTotalDisplay = Put(new CheckBox(), page, 900, 5, 80, 24, "Total");
            foreach (CheckBox check in new CheckBox[] { this.checkBoxCylatroPAMGraphUpperDisplay, this.checkBoxCylatroPAMGraphMiddleDisplay, this.checkBoxCylatroPAMGraphLowerDisplay, this.checkBoxCylatroPAMGraphTotalDisplay })
            {
                check.Visible = false;
            }
            this.zedGraphControlCylatroGraph = Put(new ZedGraph.ZedGraphControl(), page, 4, 34, 996, 530);
            this.zedGraphControlCylatroGraph.Name = "zedGraphControlCylatroGraph";
            #endregion

            #region "Report"
            page = this.tabPageReport;
            this.buttonMakeHTML = Put(new Button(), page, 8, 8, 120, 32, "Make HTML");
            this.buttonMakeCSV = Put(new Button(), page, 136, 8, 120, 32, "Make CSV");
            this.buttonReportSave = Put(new Button(), page, 264, 8, 120, 32, "Save...");
            this.labelComment = Put(new Label(), page, 400, 15, 60, 18, "Comment");
            this.textBoxComment = Put(new TextBox(), page, 460, 12, 530, 23);
            this.webBrowserHTML = Put(new WebBrowser(), page, 8, 48, 984, 515);
            #endregion

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStripMenuItem fileToolStripMenuItem;

        public MenuStrip menuStripMain;
        public ToolStripMenuItem loadToolStripMenuItem;
        public ToolStripMenuItem saveToolStripMenuItem;
        public ToolStripMenuItem initToolStripMenuItem;
        public ToolStripMenuItem loadMX183000AOnlyToolStripMenuItem;
        public ToolStripMenuItem loadWholeSystemToolStripMenuItem;
        public ToolStripMenuItem saveMX183000AOnlyToolStripMenuItem;
        public ToolStripMenuItem saveWholeSystemToolStripMenuItem;
        public ToolStripMenuItem initializeMX183000AOnlyToolStripMenuItem;
        public ToolStripMenuItem initializeWholeSystemToolStripMenuItem;
        public ToolStripMenuItem remoteToolStripMenuItem;
        public ToolStripMenuItem versionToolStripMenuItem;
        public ToolStripMenuItem manualToolStripMenuItem;
        public ToolStripMenuItem exitToolStripMenuItem;

        public Button buttonSendSingleCommand;
        public Button buttonAdjustingSQA;
        public TabControl tabControl1;
        public TabPage tabPageConnections;
        public TabPage tabPageSignalSetup;
        public TabPage tabPageSequence;
        public TabPage tabPageRunTest;
        public TabPage tabPageGraph;
        public TabPage tabPageReport;
        public TabPage tabPageUserControl;

        // Connections
        public GroupBox groupBoxMP1800A;
        public CheckBox checkBoxSQASearchEnable1;
        public CheckBox checkBoxSQASearchEnable2;
        public CheckBox checkBoxSQASearchEnable3;
        public ComboBox comboBoxSQASelectUnit1;
        public ComboBox comboBoxSQASelectUnit2;
        public ComboBox comboBoxSQASelectUnit3;
        public ComboBox comboBoxSQASelectProtocol1;
        public ComboBox comboBoxSQASelectProtocol2;
        public ComboBox comboBoxSQASelectProtocol3;
        public GroupBox groupBoxEquipment;
        public Label labelSQASelectJitter;
        public ComboBox comboBoxSQASelectJitter;
        public Label labelSQASelectPPG;
        public ComboBox comboBoxSQASelectPPG;
        public Label labelSQASelectED;
        public ComboBox comboBoxSQASelectED;
        public Label labelSQASelectNoise;
        public ComboBox comboBoxSQASelectNoise;
        public Label labelSQASelectEmphasis;
        public ComboBox comboBoxSQASelectEmphasis;
        public ComboBox comboBoxSQASelectSynthe;
        public Label labelNoitceModule;
        public Label labelDutSystemElement;
        public ComboBox comboBoxEquipmentOtherSelect;
        public Label labelNumberOfG0375A;
        public ComboBox comboBoxNumberOfG0375A;
        public Label labelBitRate;
        public TextBox textBoxBitrate;
        public Label labelBitRateUnit;
        public Label labelCDR;
        public ComboBox comboBoxCDR;
        public Button buttonDelayCalibration;
        public TextBox textBoxLoopbackMonitor;
        public CheckBox checkBoxSQARestore;
        public CheckBox checkBoxCombination;
        public PictureBox pictureBoxConnection;
        public Button buttonSearchStart;
        public Button buttonConnect;
        public Button buttonConnection;

        // Signal Setup
        public Button buttonRJ;
        public Button buttonBUJ;
        public Button buttonSJ1;
        public Button buttonSJ2;
        public Button buttonSSC;
        public Button buttonAll;
        public Button buttonBERMonitor;
        public PictureBox pictureBoxDataOut;
        public GroupBox groupBoxRJ;
        public ComboBox comboBoxRjFilter;
        public Panel panelRjAmpUser;
        public Panel panelRjAmpPcie;
        public NumericUpDown numericUpDownRjAmplitude;
        public TextBox textBoxRjAmplPsRms;
        public GroupBox groupBoxBUJ;
        public ComboBox comboBoxBujPrbs;
        public ComboBox comboBoxBujLpf;
        public NumericUpDown numericUpDownBujBitrate;
        public NumericUpDown numericUpDownBujAmplitude;
        public TextBox textBoxBujAmplPsPp;
        public GroupBox groupBoxSJ1;
        public NumericUpDown numericUpDownSjFrequency1;
        public NumericUpDown numericUpDownSjAmplitude1;
        public TextBox textBoxSjAmplPsPp1;
        public GroupBox groupBoxSJ2;
        public NumericUpDown numericUpDownSjFrequency2;
        public NumericUpDown numericUpDownSjAmplitude2;
        public TextBox textBoxSjAmplPsPp2;
        public GroupBox groupBoxSSC;
        public ComboBox comboBoxSscStateOnOff;
        public ComboBox comboBoxSscType;
        public NumericUpDown numericUpDownSscDeviation;
        public NumericUpDown numericUpDownSscFrequency;
        public GroupBox groupBoxSummary;
        public NumericUpDown numericUpDownRjAmplitudeMrr;
        public NumericUpDown numericUpDownSjFrequency1Mrr;
        public NumericUpDown numericUpDownSjAmplitude1Mrr;
        public NumericUpDown numericUpDownSjFrequency2Mrr;
        public NumericUpDown numericUpDownSjAmplitude2Mrr;
        public NumericUpDown numericUpDownBujAmplitudeMrr;
        public NumericUpDown numericUpDownSscDeviationMrr;
        public NumericUpDown numericUpDownSscFrequencyMrr;
        public GroupBox groupBoxBERMonitor;
        public ComboBox comboBoxMeasBerInput;
        public ComboBox comboBoxMeasBerInputDiff;
        public NumericUpDown numericUpDownMeasBerVthSngl;
        public TextBox textBoxMeasBerBitErrRate;
        public TextBox textBoxMeasBerStatusCL;
        public TextBox textBoxMeasBerStatusSL;
        public ComboBox comboBoxPresetRfSetting;
        public NumericUpDown numericUpDownDataAmplitude;
        public NumericUpDown numericUpDownDataOffset;
        public NumericUpDown numericUpDownPreshoot;
        public NumericUpDown numericUpDownDeemphasis;
        public ComboBox comboBoxTxLogic;
        public ComboBox comboBoxExtJitter;
        public NumericUpDown numericUpDownPpgOpeBitrateMonitor;
        public ComboBox comboBoxErrAdd;
        public ComboBox comboBoxErrAddVariation;
        public ComboBox comboBoxErrAddRate;
        public Button buttonSingleErrAdd;

        // Run Test
        public Button buttonRunTest;
        public Button buttonSetCylatro;
        public ProgressBar progressBarMeasCylatro;
        public TextBox textBoxMeasStatus;
        public Label labelSelectLane;
        public ComboBox comboBoxSelectLane;
        public ListView listViewCylatroTable;
        public ColumnHeader columnHeaderMeasUI;
        public ColumnHeader columnHeaderEstimateUI;
        public ColumnHeader columnHeaderPosition;
        public ColumnHeader columnHeaderJudgeTarget;
        public NumericUpDown numericUpDownCylatroTableFreq;
        public NumericUpDown numericUpDownCylatroMaskMonitor;
        public NumericUpDown numericUpDownCylatroMaxLimitMonitor;
        public NumericUpDown numericUpDownCylatroMinLimitMonitor;
        public Button buttonCylatroTableAdd;
        public Button buttonCylatroTableDelete;
        public Button buttonCylatroTableAllClear;
        public Button buttonCylatroTableCheckAll;
        public Button buttonCylatroTableUncheckAll;
        public Button buttonCylatroTableDetail;
        public TextBox textBoxMaskTitle;
        public Button buttonCylatroTableOpen;
        public Button buttonCylatroTableSave;
        public NumericUpDown numericUpDownCylatroUpperRatio;
        public NumericUpDown numericUpDownCylatroLowerRatio;
        public Button buttonCylatroRatioEnter;
        public ComboBox comboBoxCylatroTableSort;

        // Graph
        public Label labelGraphTestLane;
        public CheckBox checkBoxCylatroHighlightErrorDisplay;
        public PictureBox pictureBoxCylatroHighlightErrorRate;
        public Panel panelCylatroHighErrRate;
        public NumericUpDown numericUpDownCylatroHighlightErrorBase;
        public NumericUpDown numericUpDownCylatroHighlightErrorRate;
        public CheckBox checkBoxCylatroPAMGraphUpperDisplay;
        public CheckBox checkBoxCylatroPAMGraphMiddleDisplay;
        public CheckBox checkBoxCylatroPAMGraphLowerDisplay;
        public CheckBox checkBoxCylatroPAMGraphTotalDisplay;
        public ZedGraph.ZedGraphControl zedGraphControlCylatroGraph;

        // Report
        public Button buttonMakeHTML;
        public Button buttonMakeCSV;
        public Button buttonReportSave;
        public Label labelComment;
        public TextBox textBoxComment;
        public WebBrowser webBrowserHTML;
    }
}

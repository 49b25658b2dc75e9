/*
 * Builds a wide Windows Forms panel with a transmitter section, a receiver section (CTLE gain,
 * auto-search, pattern, DFF and mode settings), a bottom bar with view mode and a read-only baud
 * rate, and three more transmitter sections. Most child controls are public fields, and the four
 * transmitter sub-controls are exposed through read-only properties. Their contents are therefore
 * read and set from outside, and the control itself does nothing beyond building and disposing its
 * children.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AdjustPAM.View.SubControls;
using AdjustPAM.View.SubControls.PPG2;
using AdjustPAM.View.SubControls.PPG3;
using AdjustPAM.View.SubControls.PPG4;

namespace AdjustPAM.View
{
    public class UserControlAdjustPAM : UserControl
    {
        /// <summary>
        /// Stays null because InitializeComponent never assigns it, so Dispose reaches the child
        /// controls only through base.Dispose.
        /// </summary>
        private IContainer components;
        private Label labelViewMode;
        public Panel panelTx;
        public Panel panelRx;
        public Panel panelCommon;
        public ComboBox comboBoxViewMode;
        private Panel panelView;
        public G0376ACommandPanel G0376ACommandPanel;
        public G0376AControl g0376AControl;
        public Panel panelClteGain;
        public Label labelXDataGain;
        public Label labelDataGain;
        public CheckBox checkBoxCtleGainTracking;
        public Label labelClteGainNegUnit;
        public NumericUpDown numericUpDownClteGainNeg;
        public Label labelClteGainUnit;
        public NumericUpDown numericUpDownClteGain;
        public Label labelClte;
        private Panel panelG0376AParams;
        public Button buttonPAMAutoSearchStart;
        public CheckBox checkBox_CTLE_AutoSearch;
        public CheckBox checkBoxShowG0375ControlPanel;
        public CheckBox checkBoxVrefTracking;
        public ComboBox comboBoxDFF;
        public Label labelDFF;
        public ComboBox comboBoxMode;
        public Label labelInputCondition;
        public ComboBox comboBoxRxPattern;
        public Label labelPattern;
        private TxContorol txContorol;
        public Button buttonShowResult;
        public TextBox textBoxBitrate;
        public Label labelBaudrateUnit;
        public Label labelBaudrate;
        public TextBox textBoxPAMAutoSearchState;
        public TextBox textBoxG0376ASN;
        public ComboBox comboBoxShortTimeSearch;
        public CheckBox checkBoxDFFAutoSearch;
        private Panel panel2;
        private Panel panel1;
        private TxControlPPG2 txControlPPG2;
        public ComboBox comboBoxGUIChangerRight;
        public ComboBox comboBoxGUIChangerLeft;
        public Panel panelRightGui;
        public Panel panelLeftGui;
        public Panel panelTx2;
        public Panel panelTx3;
        private TxControlPPG3 txControlPPG3;
        private TxControlPPG4 txControlPPG4;
        public Panel panelTx4;
        public Label labelPairPpg;
        public ComboBox comboBoxPairPpg;
        /// <summary>
        /// Added to panelTx before txContorol, so it sits above it in z-order and covers the middle
        /// of the transmitter area once made visible; it starts hidden.
        /// </summary>
        public Label labelDisControlPPG;
        /// <summary>
        /// Same arrangement inside panelRx: it sits above the receiver controls added after it and
        /// starts hidden.
        /// </summary>
        public Label labelDisControlED;

        public UserControlAdjustPAM()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These give read-only access to the private transmitter controls, so callers can use
        /// their members but cannot replace them.
        /// </summary>
        public TxContorol TxControl { get { return this.txContorol; } }
        public TxControlPPG2 TxControlPPG2 { get { return this.txControlPPG2; } }
        public TxControlPPG3 TxControlPPG3 { get { return this.txControlPPG3; } }
        public TxControlPPG4 TxControlPPG4 { get { return this.txControlPPG4; } }

        private void textBoxBitrate_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void labelBaudrateUnit_Click(object sender, System.EventArgs e)
        {

        }

        private void labelDFF_Click(object sender, System.EventArgs e)
        {

        }

        private void comboBoxDFF_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends layout on every container before adding children and resumes it afterwards, so
        /// positions apply in one pass. The 372-pixel-wide sections tile left to right at 0, 374,
        /// 748, 1124 and 1502, ending at 1874 within the 1932-pixel width, and the common bar sits
        /// below them at y 419.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTx = new Panel();
            this.labelDisControlPPG = new Label();
            this.txContorol = new TxContorol();
            this.panelRx = new Panel();
            this.labelDisControlED = new Label();
            this.labelPairPpg = new Label();
            this.comboBoxPairPpg = new ComboBox();
            this.checkBoxVrefTracking = new CheckBox();
            this.labelPattern = new Label();
            this.comboBoxRxPattern = new ComboBox();
            this.textBoxG0376ASN = new TextBox();
            this.g0376AControl = new G0376AControl();
            this.labelDFF = new Label();
            this.labelBaudrate = new Label();
            this.G0376ACommandPanel = new G0376ACommandPanel();
            this.panelClteGain = new Panel();
            this.panel2 = new Panel();
            this.buttonPAMAutoSearchStart = new Button();
            this.checkBoxDFFAutoSearch = new CheckBox();
            this.comboBoxShortTimeSearch = new ComboBox();
            this.textBoxPAMAutoSearchState = new TextBox();
            this.checkBox_CTLE_AutoSearch = new CheckBox();
            this.panel1 = new Panel();
            this.labelClteGainNegUnit = new Label();
            this.numericUpDownClteGainNeg = new NumericUpDown();
            this.numericUpDownClteGain = new NumericUpDown();
            this.labelXDataGain = new Label();
            this.labelDataGain = new Label();
            this.checkBoxCtleGainTracking = new CheckBox();
            this.labelClteGainUnit = new Label();
            this.labelClte = new Label();
            this.buttonShowResult = new Button();
            this.panelG0376AParams = new Panel();
            this.checkBoxShowG0375ControlPanel = new CheckBox();
            this.comboBoxDFF = new ComboBox();
            this.labelInputCondition = new Label();
            this.comboBoxMode = new ComboBox();
            this.comboBoxGUIChangerRight = new ComboBox();
            this.textBoxBitrate = new TextBox();
            this.labelBaudrateUnit = new Label();
            this.panelCommon = new Panel();
            this.panelView = new Panel();
            this.labelViewMode = new Label();
            this.comboBoxViewMode = new ComboBox();
            this.panelRightGui = new Panel();
            this.panelLeftGui = new Panel();
            this.comboBoxGUIChangerLeft = new ComboBox();
            this.panelTx2 = new Panel();
            this.txControlPPG2 = new TxControlPPG2();
            this.panelTx3 = new Panel();
            this.txControlPPG3 = new TxControlPPG3();
            this.panelTx4 = new Panel();
            this.txControlPPG4 = new TxControlPPG4();
            this.panelTx.SuspendLayout();
            this.panelRx.SuspendLayout();
            this.panelClteGain.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownClteGainNeg)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownClteGain)).BeginInit();
            this.panelG0376AParams.SuspendLayout();
            this.panelCommon.SuspendLayout();
            this.panelView.SuspendLayout();
            this.panelRightGui.SuspendLayout();
            this.panelLeftGui.SuspendLayout();
            this.panelTx2.SuspendLayout();
            this.panelTx3.SuspendLayout();
            this.panelTx4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTx
            // 
            this.panelTx.Controls.Add(this.labelDisControlPPG);
            this.panelTx.Controls.Add(this.txContorol);
            this.panelTx.Location = new Point(0, 0);
            this.panelTx.Name = "panelTx";
            this.panelTx.Size = new Size(372, 419);
            this.panelTx.TabIndex = 485;
            // 
            // labelDisControlPPG
            // 
            this.labelDisControlPPG.BackColor = Color.Orange;
            this.labelDisControlPPG.Location = new Point(16, 180);
            this.labelDisControlPPG.Name = "labelDisControlPPG";
            this.labelDisControlPPG.Padding = new Padding(0, 5, 0, 5);
            this.labelDisControlPPG.Size = new Size(341, 92);
            this.labelDisControlPPG.TabIndex = 1;
            this.labelDisControlPPG.Text = "Note:\r\nThe \"PLUGIN_NAME\" does not set parameters to the MU196020A. Configure the MU196020A settings from MX190000A.";
            this.labelDisControlPPG.TextAlign = ContentAlignment.MiddleLeft;
            this.labelDisControlPPG.Visible = false;
            // 
            // txContorol
            // 
            this.txContorol.BorderStyle = BorderStyle.Fixed3D;
            this.txContorol.Location = new Point(0, 0);
            this.txContorol.Name = "txContorol";
            this.txContorol.Size = new Size(372, 419);
            this.txContorol.TabIndex = 0;
            // 
            // panelRx
            // 
            this.panelRx.BorderStyle = BorderStyle.Fixed3D;
            this.panelRx.Controls.Add(this.labelDisControlED);
            this.panelRx.Controls.Add(this.labelPairPpg);
            this.panelRx.Controls.Add(this.comboBoxPairPpg);
            this.panelRx.Controls.Add(this.checkBoxVrefTracking);
            this.panelRx.Controls.Add(this.labelPattern);
            this.panelRx.Controls.Add(this.comboBoxRxPattern);
            this.panelRx.Controls.Add(this.textBoxG0376ASN);
            this.panelRx.Controls.Add(this.g0376AControl);
            this.panelRx.Controls.Add(this.labelDFF);
            this.panelRx.Controls.Add(this.labelBaudrate);
            this.panelRx.Controls.Add(this.G0376ACommandPanel);
            this.panelRx.Controls.Add(this.panelClteGain);
            this.panelRx.Controls.Add(this.panelG0376AParams);
            this.panelRx.Controls.Add(this.comboBoxDFF);
            this.panelRx.Controls.Add(this.labelInputCondition);
            this.panelRx.Controls.Add(this.comboBoxMode);
            this.panelRx.Location = new Point(374, 0);
            this.panelRx.Name = "panelRx";
            this.panelRx.Size = new Size(372, 419);
            this.panelRx.TabIndex = 486;
            // 
            // labelDisControlED
            // 
            this.labelDisControlED.BackColor = Color.Orange;
            this.labelDisControlED.Location = new Point(10, 178);
            this.labelDisControlED.Name = "labelDisControlED";
            this.labelDisControlED.Padding = new Padding(0, 5, 0, 5);
            this.labelDisControlED.Size = new Size(341, 92);
            this.labelDisControlED.TabIndex = 2;
            this.labelDisControlED.Text = "Note:\r\nThe \"PLUGIN_NAME\" does not set parameters to the MU196040A/B. Configure the MU196040A/B settings from MX190000A.";
            this.labelDisControlED.TextAlign = ContentAlignment.MiddleLeft;
            this.labelDisControlED.Visible = false;
            // 
            // labelPairPpg
            // 
            this.labelPairPpg.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelPairPpg.Location = new Point(0, 366);
            this.labelPairPpg.Name = "labelPairPpg";
            this.labelPairPpg.Size = new Size(67, 23);
            this.labelPairPpg.TabIndex = 493;
            this.labelPairPpg.Text = "Pair PPG";
            this.labelPairPpg.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBoxPairPpg
            // 
            this.comboBoxPairPpg.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPairPpg.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPairPpg.Location = new Point(68, 363);
            this.comboBoxPairPpg.Name = "comboBoxPairPpg";
            this.comboBoxPairPpg.Size = new Size(39, 23);
            this.comboBoxPairPpg.TabIndex = 494;
            // 
            // checkBoxVrefTracking
            // 
            this.checkBoxVrefTracking.AutoSize = true;
            this.checkBoxVrefTracking.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxVrefTracking.Location = new Point(150, 307);
            this.checkBoxVrefTracking.Name = "checkBoxVrefTracking";
            this.checkBoxVrefTracking.Size = new Size(201, 23);
            this.checkBoxVrefTracking.TabIndex = 19;
            this.checkBoxVrefTracking.Text = "Upper/Lower Vref Tracking";
            this.checkBoxVrefTracking.UseVisualStyleBackColor = true;
            // 
            // labelPattern
            // 
            this.labelPattern.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelPattern.Location = new Point(-1, 389);
            this.labelPattern.Name = "labelPattern";
            this.labelPattern.Size = new Size(63, 24);
            this.labelPattern.TabIndex = 8;
            this.labelPattern.Text = "Pattern";
            this.labelPattern.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBoxRxPattern
            // 
            this.comboBoxRxPattern.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRxPattern.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxRxPattern.Location = new Point(68, 389);
            this.comboBoxRxPattern.Name = "comboBoxRxPattern";
            this.comboBoxRxPattern.Size = new Size(289, 23);
            this.comboBoxRxPattern.TabIndex = 2;
            // 
            // textBoxG0376ASN
            // 
            this.textBoxG0376ASN.BackColor = Color.White;
            this.textBoxG0376ASN.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxG0376ASN.Location = new Point(8, 330);
            this.textBoxG0376ASN.Name = "textBoxG0376ASN";
            this.textBoxG0376ASN.ReadOnly = true;
            this.textBoxG0376ASN.Size = new Size(135, 22);
            this.textBoxG0376ASN.TabIndex = 492;
            this.textBoxG0376ASN.TabStop = false;
            // 
            // g0376AControl
            // 
            this.g0376AControl.BackgroundImage = AdjustPAM.Properties.Resources.rx;
            this.g0376AControl.BackgroundImageLayout = ImageLayout.None;
            this.g0376AControl.Font = new Font("Calibri", 12F);
            this.g0376AControl.Location = new Point(7, 151);
            this.g0376AControl.Name = "g0376AControl";
            this.g0376AControl.Size = new Size(345, 176);
            this.g0376AControl.TabIndex = 11;
            // 
            // labelDFF
            // 
            this.labelDFF.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelDFF.Location = new Point(153, 361);
            this.labelDFF.Name = "labelDFF";
            this.labelDFF.Size = new Size(42, 23);
            this.labelDFF.TabIndex = 22;
            this.labelDFF.Text = "DFF";
            this.labelDFF.TextAlign = ContentAlignment.MiddleLeft;
            this.labelDFF.Click += new System.EventHandler(this.labelDFF_Click);
            // 
            // labelBaudrate
            // 
            this.labelBaudrate.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelBaudrate.Location = new Point(377, 31);
            this.labelBaudrate.Name = "labelBaudrate";
            this.labelBaudrate.Size = new Size(79, 24);
            this.labelBaudrate.TabIndex = 5;
            this.labelBaudrate.Text = "Baudrate";
            this.labelBaudrate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // G0376ACommandPanel
            // 
            this.G0376ACommandPanel.BackColor = Color.DarkBlue;
            this.G0376ACommandPanel.ForeColor = Color.White;
            this.G0376ACommandPanel.Location = new Point(366, 388);
            this.G0376ACommandPanel.Name = "G0376ACommandPanel";
            this.G0376ACommandPanel.Size = new Size(160, 240);
            this.G0376ACommandPanel.TabIndex = 12;
            this.G0376ACommandPanel.Visible = false;
            // 
            // panelClteGain
            // 
            this.panelClteGain.Controls.Add(this.panel2);
            this.panelClteGain.Controls.Add(this.panel1);
            this.panelClteGain.Controls.Add(this.buttonShowResult);
            this.panelClteGain.Location = new Point(0, 0);
            this.panelClteGain.Name = "panelClteGain";
            this.panelClteGain.Size = new Size(370, 150);
            this.panelClteGain.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.buttonPAMAutoSearchStart);
            this.panel2.Controls.Add(this.checkBoxDFFAutoSearch);
            this.panel2.Controls.Add(this.comboBoxShortTimeSearch);
            this.panel2.Controls.Add(this.textBoxPAMAutoSearchState);
            this.panel2.Controls.Add(this.checkBox_CTLE_AutoSearch);
            this.panel2.Location = new Point(7, 67);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(359, 83);
            this.panel2.TabIndex = 496;
            // 
            // buttonPAMAutoSearchStart
            // 
            this.buttonPAMAutoSearchStart.BackColor = SystemColors.Control;
            this.buttonPAMAutoSearchStart.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonPAMAutoSearchStart.ForeColor = Color.Black;
            this.buttonPAMAutoSearchStart.Location = new Point(143, 25);
            this.buttonPAMAutoSearchStart.Margin = new Padding(4);
            this.buttonPAMAutoSearchStart.Name = "buttonPAMAutoSearchStart";
            this.buttonPAMAutoSearchStart.Size = new Size(209, 28);
            this.buttonPAMAutoSearchStart.TabIndex = 484;
            this.buttonPAMAutoSearchStart.Text = "Start PAM Auto Search";
            this.buttonPAMAutoSearchStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxDFFAutoSearch
            // 
            this.checkBoxDFFAutoSearch.Font = new Font("Calibri", 12F);
            this.checkBoxDFFAutoSearch.Location = new Point(2, 49);
            this.checkBoxDFFAutoSearch.Name = "checkBoxDFFAutoSearch";
            this.checkBoxDFFAutoSearch.Size = new Size(146, 30);
            this.checkBoxDFFAutoSearch.TabIndex = 493;
            this.checkBoxDFFAutoSearch.Text = "DFF Auto Search";
            this.checkBoxDFFAutoSearch.UseVisualStyleBackColor = true;
            // 
            // comboBoxShortTimeSearch
            // 
            this.comboBoxShortTimeSearch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxShortTimeSearch.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxShortTimeSearch.Location = new Point(3, 2);
            this.comboBoxShortTimeSearch.Name = "comboBoxShortTimeSearch";
            this.comboBoxShortTimeSearch.Size = new Size(134, 23);
            this.comboBoxShortTimeSearch.TabIndex = 492;
            // 
            // textBoxPAMAutoSearchState
            // 
            this.textBoxPAMAutoSearchState.BackColor = Color.White;
            this.textBoxPAMAutoSearchState.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPAMAutoSearchState.Location = new Point(143, 2);
            this.textBoxPAMAutoSearchState.Name = "textBoxPAMAutoSearchState";
            this.textBoxPAMAutoSearchState.ReadOnly = true;
            this.textBoxPAMAutoSearchState.Size = new Size(209, 22);
            this.textBoxPAMAutoSearchState.TabIndex = 490;
            this.textBoxPAMAutoSearchState.TabStop = false;
            // 
            // checkBox_CTLE_AutoSearch
            // 
            this.checkBox_CTLE_AutoSearch.Font = new Font("Calibri", 12F);
            this.checkBox_CTLE_AutoSearch.Location = new Point(2, 27);
            this.checkBox_CTLE_AutoSearch.Name = "checkBox_CTLE_AutoSearch";
            this.checkBox_CTLE_AutoSearch.Size = new Size(146, 30);
            this.checkBox_CTLE_AutoSearch.TabIndex = 25;
            this.checkBox_CTLE_AutoSearch.Text = "CTLE Auto Search";
            this.checkBox_CTLE_AutoSearch.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.labelClteGainNegUnit);
            this.panel1.Controls.Add(this.numericUpDownClteGainNeg);
            this.panel1.Controls.Add(this.numericUpDownClteGain);
            this.panel1.Controls.Add(this.labelXDataGain);
            this.panel1.Controls.Add(this.labelDataGain);
            this.panel1.Controls.Add(this.checkBoxCtleGainTracking);
            this.panel1.Controls.Add(this.labelClteGainUnit);
            this.panel1.Controls.Add(this.labelClte);
            this.panel1.Location = new Point(106, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(260, 62);
            this.panel1.TabIndex = 495;
            // 
            // labelClteGainNegUnit
            // 
            this.labelClteGainNegUnit.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelClteGainNegUnit.Location = new Point(214, 28);
            this.labelClteGainNegUnit.Name = "labelClteGainNegUnit";
            this.labelClteGainNegUnit.Size = new Size(29, 27);
            this.labelClteGainNegUnit.TabIndex = 8;
            this.labelClteGainNegUnit.Text = "dB";
            this.labelClteGainNegUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDownClteGainNeg
            // 
            this.numericUpDownClteGainNeg.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownClteGainNeg.Location = new Point(153, 30);
            this.numericUpDownClteGainNeg.Name = "numericUpDownClteGainNeg";
            this.numericUpDownClteGainNeg.Size = new Size(55, 27);
            this.numericUpDownClteGainNeg.TabIndex = 6;
            this.numericUpDownClteGainNeg.TextAlign = HorizontalAlignment.Right;
            // 
            // numericUpDownClteGain
            // 
            this.numericUpDownClteGain.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownClteGain.Location = new Point(153, 3);
            this.numericUpDownClteGain.Name = "numericUpDownClteGain";
            this.numericUpDownClteGain.Size = new Size(55, 27);
            this.numericUpDownClteGain.TabIndex = 1;
            this.numericUpDownClteGain.TextAlign = HorizontalAlignment.Right;
            // 
            // labelXDataGain
            // 
            this.labelXDataGain.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelXDataGain.Location = new Point(108, 30);
            this.labelXDataGain.Name = "labelXDataGain";
            this.labelXDataGain.Size = new Size(49, 27);
            this.labelXDataGain.TabIndex = 17;
            this.labelXDataGain.Text = "XData";
            this.labelXDataGain.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelDataGain
            // 
            this.labelDataGain.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelDataGain.Location = new Point(108, 3);
            this.labelDataGain.Name = "labelDataGain";
            this.labelDataGain.Size = new Size(49, 27);
            this.labelDataGain.TabIndex = 16;
            this.labelDataGain.Text = "Data";
            this.labelDataGain.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // checkBoxCtleGainTracking
            // 
            this.checkBoxCtleGainTracking.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxCtleGainTracking.Location = new Point(11, 31);
            this.checkBoxCtleGainTracking.Name = "checkBoxCtleGainTracking";
            this.checkBoxCtleGainTracking.Size = new Size(88, 23);
            this.checkBoxCtleGainTracking.TabIndex = 15;
            this.checkBoxCtleGainTracking.Text = "Tracking";
            this.checkBoxCtleGainTracking.UseVisualStyleBackColor = true;
            // 
            // labelClteGainUnit
            // 
            this.labelClteGainUnit.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelClteGainUnit.Location = new Point(214, 1);
            this.labelClteGainUnit.Name = "labelClteGainUnit";
            this.labelClteGainUnit.Size = new Size(29, 27);
            this.labelClteGainUnit.TabIndex = 5;
            this.labelClteGainUnit.Text = "dB";
            this.labelClteGainUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelClte
            // 
            this.labelClte.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelClte.Location = new Point(6, 3);
            this.labelClte.Name = "labelClte";
            this.labelClte.Size = new Size(77, 27);
            this.labelClte.TabIndex = 3;
            this.labelClte.Text = "CTLE Gain";
            this.labelClte.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonShowResult
            // 
            this.buttonShowResult.BackColor = SystemColors.Control;
            this.buttonShowResult.Font = new Font("Calibri", 10F);
            this.buttonShowResult.ForeColor = Color.Black;
            this.buttonShowResult.Location = new Point(7, 37);
            this.buttonShowResult.Margin = new Padding(4);
            this.buttonShowResult.Name = "buttonShowResult";
            this.buttonShowResult.Size = new Size(89, 24);
            this.buttonShowResult.TabIndex = 489;
            this.buttonShowResult.Text = "BER Result";
            this.buttonShowResult.UseVisualStyleBackColor = true;
            // 
            // panelG0376AParams
            // 
            this.panelG0376AParams.Controls.Add(this.checkBoxShowG0375ControlPanel);
            this.panelG0376AParams.Location = new Point(4, 210);
            this.panelG0376AParams.Name = "panelG0376AParams";
            this.panelG0376AParams.Size = new Size(370, 94);
            this.panelG0376AParams.TabIndex = 9;
            // 
            // checkBoxShowG0375ControlPanel
            // 
            this.checkBoxShowG0375ControlPanel.Font = new Font("Calibri", 12F);
            this.checkBoxShowG0375ControlPanel.Location = new Point(253, 37);
            this.checkBoxShowG0375ControlPanel.Name = "checkBoxShowG0375ControlPanel";
            this.checkBoxShowG0375ControlPanel.Size = new Size(115, 23);
            this.checkBoxShowG0375ControlPanel.TabIndex = 24;
            this.checkBoxShowG0375ControlPanel.Text = "Show Detail";
            this.checkBoxShowG0375ControlPanel.UseVisualStyleBackColor = true;
            // 
            // comboBoxDFF
            // 
            this.comboBoxDFF.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDFF.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDFF.Location = new Point(261, 361);
            this.comboBoxDFF.Name = "comboBoxDFF";
            this.comboBoxDFF.Size = new Size(96, 23);
            this.comboBoxDFF.TabIndex = 23;
            this.comboBoxDFF.SelectedIndexChanged += new System.EventHandler(this.comboBoxDFF_SelectedIndexChanged);
            // 
            // labelInputCondition
            // 
            this.labelInputCondition.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelInputCondition.Location = new Point(153, 333);
            this.labelInputCondition.Name = "labelInputCondition";
            this.labelInputCondition.Size = new Size(108, 23);
            this.labelInputCondition.TabIndex = 20;
            this.labelInputCondition.Text = "Input Condition";
            this.labelInputCondition.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMode.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxMode.Location = new Point(261, 333);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new Size(96, 23);
            this.comboBoxMode.TabIndex = 21;
            // 
            // comboBoxGUIChangerRight
            // 
            this.comboBoxGUIChangerRight.BackColor = Color.LightGreen;
            this.comboBoxGUIChangerRight.DisplayMember = "PAM4";
            this.comboBoxGUIChangerRight.Location = new Point(3, 3);
            this.comboBoxGUIChangerRight.Name = "comboBoxGUIChangerRight";
            this.comboBoxGUIChangerRight.Size = new Size(54, 27);
            this.comboBoxGUIChangerRight.TabIndex = 497;
            // 
            // textBoxBitrate
            // 
            this.textBoxBitrate.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBitrate.Location = new Point(226, 5);
            this.textBoxBitrate.Margin = new Padding(4);
            this.textBoxBitrate.Name = "textBoxBitrate";
            this.textBoxBitrate.ReadOnly = true;
            this.textBoxBitrate.Size = new Size(79, 22);
            this.textBoxBitrate.TabIndex = 488;
            this.textBoxBitrate.TabStop = false;
            this.textBoxBitrate.TextAlign = HorizontalAlignment.Right;
            this.textBoxBitrate.TextChanged += new System.EventHandler(this.textBoxBitrate_TextChanged);
            // 
            // labelBaudrateUnit
            // 
            this.labelBaudrateUnit.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelBaudrateUnit.Location = new Point(307, 3);
            this.labelBaudrateUnit.Name = "labelBaudrateUnit";
            this.labelBaudrateUnit.Size = new Size(59, 24);
            this.labelBaudrateUnit.TabIndex = 487;
            this.labelBaudrateUnit.Text = "Gbaud";
            this.labelBaudrateUnit.TextAlign = ContentAlignment.MiddleLeft;
            this.labelBaudrateUnit.Click += new System.EventHandler(this.labelBaudrateUnit_Click);
            // 
            // panelCommon
            // 
            this.panelCommon.Controls.Add(this.panelView);
            this.panelCommon.Controls.Add(this.textBoxBitrate);
            this.panelCommon.Controls.Add(this.labelBaudrateUnit);
            this.panelCommon.Location = new Point(0, 419);
            this.panelCommon.Name = "panelCommon";
            this.panelCommon.Size = new Size(742, 36);
            this.panelCommon.TabIndex = 487;
            // 
            // panelView
            // 
            this.panelView.Controls.Add(this.labelViewMode);
            this.panelView.Controls.Add(this.comboBoxViewMode);
            this.panelView.Location = new Point(1, 3);
            this.panelView.Name = "panelView";
            this.panelView.Size = new Size(218, 30);
            this.panelView.TabIndex = 6;
            // 
            // labelViewMode
            // 
            this.labelViewMode.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelViewMode.Location = new Point(3, 2);
            this.labelViewMode.Name = "labelViewMode";
            this.labelViewMode.Size = new Size(48, 24);
            this.labelViewMode.TabIndex = 1;
            this.labelViewMode.Text = "View";
            this.labelViewMode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBoxViewMode
            // 
            this.comboBoxViewMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxViewMode.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxViewMode.FormattingEnabled = true;
            this.comboBoxViewMode.Location = new Point(66, 3);
            this.comboBoxViewMode.Name = "comboBoxViewMode";
            this.comboBoxViewMode.Size = new Size(147, 23);
            this.comboBoxViewMode.TabIndex = 2;
            // 
            // panelRightGui
            // 
            this.panelRightGui.Controls.Add(this.comboBoxGUIChangerRight);
            this.panelRightGui.Location = new Point(382, 3);
            this.panelRightGui.Name = "panelRightGui";
            this.panelRightGui.Size = new Size(61, 33);
            this.panelRightGui.TabIndex = 498;
            // 
            // panelLeftGui
            // 
            this.panelLeftGui.Controls.Add(this.comboBoxGUIChangerLeft);
            this.panelLeftGui.Location = new Point(8, 3);
            this.panelLeftGui.Name = "panelLeftGui";
            this.panelLeftGui.Size = new Size(61, 33);
            this.panelLeftGui.TabIndex = 499;
            // 
            // comboBoxGUIChangerLeft
            // 
            this.comboBoxGUIChangerLeft.BackColor = Color.LightGreen;
            this.comboBoxGUIChangerLeft.DisplayMember = "PAM4";
            this.comboBoxGUIChangerLeft.Location = new Point(3, 3);
            this.comboBoxGUIChangerLeft.Name = "comboBoxGUIChangerLeft";
            this.comboBoxGUIChangerLeft.Size = new Size(54, 27);
            this.comboBoxGUIChangerLeft.TabIndex = 497;
            // 
            // panelTx2
            // 
            this.panelTx2.Controls.Add(this.txControlPPG2);
            this.panelTx2.Location = new Point(748, 0);
            this.panelTx2.Name = "panelTx2";
            this.panelTx2.Size = new Size(372, 419);
            this.panelTx2.TabIndex = 486;
            // 
            // txControlPPG2
            // 
            this.txControlPPG2.BorderStyle = BorderStyle.Fixed3D;
            this.txControlPPG2.Location = new Point(0, 0);
            this.txControlPPG2.Name = "txControlPPG2";
            this.txControlPPG2.Size = new Size(372, 419);
            this.txControlPPG2.TabIndex = 489;
            // 
            // panelTx3
            // 
            this.panelTx3.Controls.Add(this.txControlPPG3);
            this.panelTx3.Location = new Point(1124, 0);
            this.panelTx3.Name = "panelTx3";
            this.panelTx3.Size = new Size(372, 419);
            this.panelTx3.TabIndex = 500;
            // 
            // txControlPPG3
            // 
            this.txControlPPG3.BorderStyle = BorderStyle.Fixed3D;
            this.txControlPPG3.Location = new Point(0, 0);
            this.txControlPPG3.Name = "txControlPPG3";
            this.txControlPPG3.Size = new Size(372, 419);
            this.txControlPPG3.TabIndex = 0;
            // 
            // panelTx4
            // 
            this.panelTx4.Controls.Add(this.txControlPPG4);
            this.panelTx4.Location = new Point(1502, 0);
            this.panelTx4.Name = "panelTx4";
            this.panelTx4.Size = new Size(372, 419);
            this.panelTx4.TabIndex = 501;
            // 
            // txControlPPG4
            // 
            this.txControlPPG4.BorderStyle = BorderStyle.Fixed3D;
            this.txControlPPG4.Location = new Point(0, 0);
            this.txControlPPG4.Name = "txControlPPG4";
            this.txControlPPG4.Size = new Size(372, 419);
            this.txControlPPG4.TabIndex = 0;
            // 
            // UserControlAdjustPAM
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.panelTx4);
            this.Controls.Add(this.panelTx3);
            this.Controls.Add(this.panelTx2);
            this.Controls.Add(this.panelLeftGui);
            this.Controls.Add(this.panelRightGui);
            this.Controls.Add(this.panelTx);
            this.Controls.Add(this.panelCommon);
            this.Controls.Add(this.panelRx);
            this.Font = new Font("Calibri", 12F);
            this.Name = "UserControlAdjustPAM";
            this.Size = new Size(1932, 458);
            this.panelTx.ResumeLayout(false);
            this.panelRx.ResumeLayout(false);
            this.panelRx.PerformLayout();
            this.panelClteGain.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.numericUpDownClteGainNeg)).EndInit();
            ((ISupportInitialize)(this.numericUpDownClteGain)).EndInit();
            this.panelG0376AParams.ResumeLayout(false);
            this.panelCommon.ResumeLayout(false);
            this.panelCommon.PerformLayout();
            this.panelView.ResumeLayout(false);
            this.panelRightGui.ResumeLayout(false);
            this.panelLeftGui.ResumeLayout(false);
            this.panelTx2.ResumeLayout(false);
            this.panelTx3.ResumeLayout(false);
            this.panelTx4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

//-----------------------------------------------------------------------------
/// <summary>
/// PPGソフト TrainPCIe パーソナル設定.
/// </summary>
//-----------------------------------------------------------------------------
namespace TrainPCIe.View {
    /// <summary>
    /// PPGソフト TrainPCIe パーソナル設定フォーム.
    /// </summary>
    /// <remarks>
    /// 作成日　：　2017/9/1<br>
    /// 更新日　：　2022/5/6<br>
    /// </remarks>
    public partial class Form_TrainPCIeOption : Form {
        /// <summary>テストレーンを指定するコンボボックス</summary>
        public ComboBox comboBoxLinkLaneNumberSelX1X4;
        public Label label39;
        /// <summary>オプションウィンドウの表示リビジョンを切り替えるコンボボックス</summary>
        public ComboBox comboBoxSwitchRevForOptionWindow;
        public Label labelLEQRepeatRev4;
        public CheckBox checkBoxSeqAutoSearch;
        public Label labelLEQRepeatRev3;
        /// <summary>「Close」ボタン</summary>
        public Button buttonClose;
        
        /// <summary>システムに必要なデザイン変数</summary>
        private System.ComponentModel.IContainer components = null;
        
        #region Windows フォーム デザイナで生成されたコード
        
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_TrainPCIeOption));
            this.labelLEQRepeatRev4 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.comboBoxLinkLaneNumberSelX1X4 = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.comboBoxSwitchRevForOptionWindow = new System.Windows.Forms.ComboBox();
            this.checkBoxSeqAutoSearch = new System.Windows.Forms.CheckBox();
            this.labelLEQRepeatRev3 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label57 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.comboBoxLtssmAuxoutTrgSel = new System.Windows.Forms.ComboBox();
            this.comboBoxLtssmAuxoutTrgPreset = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.comboBoxLtssmAuxoutTrgSpeed = new System.Windows.Forms.ComboBox();
            this.comboBoxLtssmAuxoutTrgState = new System.Windows.Forms.ComboBox();
            this.label50 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label106 = new System.Windows.Forms.Label();
            this.AmplitudeFromNoiseModule_label = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.numericUpDownCTLEValueGen5 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCTLEValueGen4 = new System.Windows.Forms.NumericUpDown();
            this.comboBoxBitErrorCountSelect = new System.Windows.Forms.ComboBox();
            this.numericUpDownBitErrorCount = new System.Windows.Forms.NumericUpDown();
            this.labelBitErrorCount = new System.Windows.Forms.Label();
            this.comboBoxSetCTLE = new System.Windows.Forms.ComboBox();
            this.comboBoxRxPrecoding = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.comboBoxSetCTLEAuto = new System.Windows.Forms.ComboBox();
            this.numericUpDownCTLEValueGen3 = new System.Windows.Forms.NumericUpDown();
            this.label54 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.comboBoxTxPrecoding = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBoxLoopbackPresetNumber = new System.Windows.Forms.ComboBox();
            this.comboBoxTxDefaultPresetForGen1 = new System.Windows.Forms.ComboBox();
            this.comboBoxLoopbackType = new System.Windows.Forms.ComboBox();
            this.comboBoxLoopbackPresetEnable = new System.Windows.Forms.ComboBox();
            this.AmplitudeFromNoiseModule_textBox = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.comboBoxSelectSscModule = new System.Windows.Forms.ComboBox();
            this.comboBoxSynthSscDeviation = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.numericUpDownJitterSscDeviation = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBoxSelectSscOnOff = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboBoxSkpRemove = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBoxSkp128b130b = new System.Windows.Forms.GroupBox();
            this.comboBoxSkpDoubleG3_4 = new System.Windows.Forms.ComboBox();
            this.numericUpDownSkpIntervalG3_4 = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSkpLengthG3_4 = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBoxSkp8b10b = new System.Windows.Forms.GroupBox();
            this.comboBoxSkpDoubleG1_2 = new System.Windows.Forms.ComboBox();
            this.numericUpDownSkpIntervalG1_2 = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSkpLengthG1_2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxSkpInsert = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxSrisOnOff = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ucLinkEQGen5 = new TrainPCIe.View.OptionLinkEQGenX();
            this.ucLinkEQGen4 = new TrainPCIe.View.OptionLinkEQGenX();
            this.ucLinkEQGen3 = new TrainPCIe.View.OptionLinkEQGenX();
            this.comboBoxLoopbackMethodGen5 = new System.Windows.Forms.ComboBox();
            this.pictureBoxPCIeTxEqCoefficientMatrix = new System.Windows.Forms.PictureBox();
            this.comboBoxLoopbackMethod = new System.Windows.Forms.ComboBox();
            this.groupBoxGen2Preset = new System.Windows.Forms.GroupBox();
            this.comboBoxDeemphasisForGen2 = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.buttonCoefficientMatrix = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.comboBoxExitFromDetectActive = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.labelCBBController = new System.Windows.Forms.Label();
            this.pictureBoxCBBController = new System.Windows.Forms.PictureBox();
            this.pictureBoxCBBControllerCompTrig = new System.Windows.Forms.PictureBox();
            this.labelCBBControllerCompTrig = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBoxTransmitMCPInLoopback = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.comboBoxSpeedChange = new System.Windows.Forms.ComboBox();
            this.groupBoxDebug = new System.Windows.Forms.GroupBox();
            this.comboBoxRetry = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBoxLtssmLog = new System.Windows.Forms.ComboBox();
            this.comboBoxElectricalIdle1ms = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.comboBoxPrecodingOnOff = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxResetDUT = new System.Windows.Forms.GroupBox();
            this.labelAutoResetWaitTime = new System.Windows.Forms.Label();
            this.comboBoxResetDUT = new System.Windows.Forms.ComboBox();
            this.labelResetDut = new System.Windows.Forms.Label();
            this.labelAutoResetWaitTimeUnit = new System.Windows.Forms.Label();
            this.labelCompTrigger = new System.Windows.Forms.Label();
            this.numericUpDownAutoResetWaitTime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCompTrigger = new System.Windows.Forms.NumericUpDown();
            this.labelPowerCycled = new System.Windows.Forms.Label();
            this.numericUpDownPowerCycled = new System.Windows.Forms.NumericUpDown();
            this.labelPowerReset = new System.Windows.Forms.Label();
            this.numericUpDownPowerReset = new System.Windows.Forms.NumericUpDown();
            this.buttonCompTrigger = new System.Windows.Forms.Button();
            this.buttonPowerCycle = new System.Windows.Forms.Button();
            this.buttonPowerReset = new System.Windows.Forms.Button();
            this.labelSpeedChange = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.comboBoxDisableScrambling = new System.Windows.Forms.ComboBox();
            this.panelInsertDelaySymbol = new System.Windows.Forms.Panel();
            this.label72 = new System.Windows.Forms.Label();
            this.comboBoxInsertDelaySymbolCPtn = new System.Windows.Forms.ComboBox();
            this.comboBoxTimeoutSelAtLpbk = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.comboBoxSendExtendedSyncPatterns = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboBoxEieosFor16G = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.comboBoxResetEieosInterval = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labels_dut_compliance = new System.Windows.Forms.Label();
            this.comboBoxs_dut_compliance = new System.Windows.Forms.ComboBox();
            this.textBoxFullSwing = new System.Windows.Forms.TextBox();
            this.textBoxLowFrequency = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDownFtsNumber = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownLowFrequency = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFullSwing = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLaneNumber = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLinkNumber = new System.Windows.Forms.NumericUpDown();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comboBoxLoopbackEntryTsPtn = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxPollingActiveTsPtn = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tabControlOption = new System.Windows.Forms.TabControl();
            this.label102 = new System.Windows.Forms.Label();
            this.comboBoxLoopbackPreset = new System.Windows.Forms.ComboBox();
            this.tabPage5.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCTLEValueGen5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCTLEValueGen4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBitErrorCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCTLEValueGen3)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownJitterSscDeviation)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBoxSkp128b130b.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkpIntervalG3_4)).BeginInit();
            this.groupBoxSkp8b10b.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkpIntervalG1_2)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPCIeTxEqCoefficientMatrix)).BeginInit();
            this.groupBoxGen2Preset.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCBBController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCBBControllerCompTrig)).BeginInit();
            this.groupBoxDebug.SuspendLayout();
            this.groupBoxResetDUT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoResetWaitTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCompTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerCycled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerReset)).BeginInit();
            this.panelInsertDelaySymbol.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFtsNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFullSwing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLaneNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLinkNumber)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.tabControlOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLEQRepeatRev4
            // 
            this.labelLEQRepeatRev4.AutoSize = true;
            this.labelLEQRepeatRev4.Location = new System.Drawing.Point(990, 571);
            this.labelLEQRepeatRev4.Name = "labelLEQRepeatRev4";
            this.labelLEQRepeatRev4.Size = new System.Drawing.Size(127, 19);
            this.labelLEQRepeatRev4.TabIndex = 476;
            this.labelLEQRepeatRev4.Text = "Phase3 (Endpoint)";
            this.labelLEQRepeatRev4.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.Location = new System.Drawing.Point(711, 566);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(83, 31);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // comboBoxLinkLaneNumberSelX1X4
            // 
            this.comboBoxLinkLaneNumberSelX1X4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLinkLaneNumberSelX1X4.Enabled = false;
            this.comboBoxLinkLaneNumberSelX1X4.Location = new System.Drawing.Point(867, 563);
            this.comboBoxLinkLaneNumberSelX1X4.Name = "comboBoxLinkLaneNumberSelX1X4";
            this.comboBoxLinkLaneNumberSelX1X4.Size = new System.Drawing.Size(92, 27);
            this.comboBoxLinkLaneNumberSelX1X4.TabIndex = 459;
            this.comboBoxLinkLaneNumberSelX1X4.Visible = false;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Enabled = false;
            this.label39.Location = new System.Drawing.Point(790, 569);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(71, 19);
            this.label39.TabIndex = 462;
            this.label39.Text = "Test Lane";
            this.label39.Visible = false;
            // 
            // comboBoxSwitchRevForOptionWindow
            // 
            this.comboBoxSwitchRevForOptionWindow.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxSwitchRevForOptionWindow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSwitchRevForOptionWindow.FormattingEnabled = true;
            this.comboBoxSwitchRevForOptionWindow.Location = new System.Drawing.Point(648, 5);
            this.comboBoxSwitchRevForOptionWindow.Name = "comboBoxSwitchRevForOptionWindow";
            this.comboBoxSwitchRevForOptionWindow.Size = new System.Drawing.Size(161, 27);
            this.comboBoxSwitchRevForOptionWindow.TabIndex = 10;
            // 
            // checkBoxSeqAutoSearch
            // 
            this.checkBoxSeqAutoSearch.AutoSize = true;
            this.checkBoxSeqAutoSearch.Enabled = false;
            this.checkBoxSeqAutoSearch.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSeqAutoSearch.Location = new System.Drawing.Point(994, 657);
            this.checkBoxSeqAutoSearch.Name = "checkBoxSeqAutoSearch";
            this.checkBoxSeqAutoSearch.Size = new System.Drawing.Size(90, 18);
            this.checkBoxSeqAutoSearch.TabIndex = 488;
            this.checkBoxSeqAutoSearch.TabStop = false;
            this.checkBoxSeqAutoSearch.Text = "Auto Search";
            this.checkBoxSeqAutoSearch.UseVisualStyleBackColor = true;
            this.checkBoxSeqAutoSearch.Visible = false;
            // 
            // labelLEQRepeatRev3
            // 
            this.labelLEQRepeatRev3.AutoSize = true;
            this.labelLEQRepeatRev3.Location = new System.Drawing.Point(990, 611);
            this.labelLEQRepeatRev3.Name = "labelLEQRepeatRev3";
            this.labelLEQRepeatRev3.Size = new System.Drawing.Size(127, 19);
            this.labelLEQRepeatRev3.TabIndex = 471;
            this.labelLEQRepeatRev3.Text = "Phase3 (Endpoint)";
            this.labelLEQRepeatRev3.Visible = false;
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.Controls.Add(this.label57);
            this.tabPage5.Controls.Add(this.label83);
            this.tabPage5.Controls.Add(this.comboBoxLtssmAuxoutTrgSel);
            this.tabPage5.Controls.Add(this.comboBoxLtssmAuxoutTrgPreset);
            this.tabPage5.Controls.Add(this.label49);
            this.tabPage5.Controls.Add(this.label51);
            this.tabPage5.Controls.Add(this.comboBoxLtssmAuxoutTrgSpeed);
            this.tabPage5.Controls.Add(this.comboBoxLtssmAuxoutTrgState);
            this.tabPage5.Controls.Add(this.label50);
            this.tabPage5.Location = new System.Drawing.Point(4, 28);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(1275, 525);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "Trigger";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(7, 7);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(161, 19);
            this.label57.TabIndex = 541;
            this.label57.Text = "PPG Aux Output Trigger";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label83.Location = new System.Drawing.Point(7, 152);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(103, 19);
            this.label83.TabIndex = 546;
            this.label83.Text = "Change Preset";
            // 
            // comboBoxLtssmAuxoutTrgSel
            // 
            this.comboBoxLtssmAuxoutTrgSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLtssmAuxoutTrgSel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxLtssmAuxoutTrgSel.Location = new System.Drawing.Point(80, 36);
            this.comboBoxLtssmAuxoutTrgSel.Name = "comboBoxLtssmAuxoutTrgSel";
            this.comboBoxLtssmAuxoutTrgSel.Size = new System.Drawing.Size(137, 27);
            this.comboBoxLtssmAuxoutTrgSel.TabIndex = 1;
            // 
            // comboBoxLtssmAuxoutTrgPreset
            // 
            this.comboBoxLtssmAuxoutTrgPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLtssmAuxoutTrgPreset.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxLtssmAuxoutTrgPreset.Location = new System.Drawing.Point(116, 149);
            this.comboBoxLtssmAuxoutTrgPreset.Name = "comboBoxLtssmAuxoutTrgPreset";
            this.comboBoxLtssmAuxoutTrgPreset.Size = new System.Drawing.Size(320, 27);
            this.comboBoxLtssmAuxoutTrgPreset.TabIndex = 4;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(32, 78);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(78, 19);
            this.label49.TabIndex = 537;
            this.label49.Text = "Link Speed";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(20, 39);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(54, 19);
            this.label51.TabIndex = 535;
            this.label51.Text = "Trigger";
            // 
            // comboBoxLtssmAuxoutTrgSpeed
            // 
            this.comboBoxLtssmAuxoutTrgSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLtssmAuxoutTrgSpeed.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxLtssmAuxoutTrgSpeed.Location = new System.Drawing.Point(116, 75);
            this.comboBoxLtssmAuxoutTrgSpeed.Name = "comboBoxLtssmAuxoutTrgSpeed";
            this.comboBoxLtssmAuxoutTrgSpeed.Size = new System.Drawing.Size(136, 27);
            this.comboBoxLtssmAuxoutTrgSpeed.TabIndex = 2;
            // 
            // comboBoxLtssmAuxoutTrgState
            // 
            this.comboBoxLtssmAuxoutTrgState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLtssmAuxoutTrgState.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxLtssmAuxoutTrgState.Location = new System.Drawing.Point(116, 116);
            this.comboBoxLtssmAuxoutTrgState.Name = "comboBoxLtssmAuxoutTrgState";
            this.comboBoxLtssmAuxoutTrgState.Size = new System.Drawing.Size(320, 27);
            this.comboBoxLtssmAuxoutTrgState.TabIndex = 3;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(68, 119);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(42, 19);
            this.label50.TabIndex = 536;
            this.label50.Text = "State";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.label106);
            this.tabPage4.Controls.Add(this.AmplitudeFromNoiseModule_label);
            this.tabPage4.Controls.Add(this.groupBox16);
            this.tabPage4.Controls.Add(this.groupBox9);
            this.tabPage4.Controls.Add(this.AmplitudeFromNoiseModule_textBox);
            this.tabPage4.Location = new System.Drawing.Point(4, 28);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1275, 525);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "PPG/ED";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label106.Location = new System.Drawing.Point(23, 234);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(204, 19);
            this.label106.TabIndex = 542;
            this.label106.Text = "Noise Module Data Amplitude";
            this.label106.Visible = false;
            // 
            // AmplitudeFromNoiseModule_label
            // 
            this.AmplitudeFromNoiseModule_label.AutoSize = true;
            this.AmplitudeFromNoiseModule_label.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AmplitudeFromNoiseModule_label.Location = new System.Drawing.Point(106, 253);
            this.AmplitudeFromNoiseModule_label.Name = "AmplitudeFromNoiseModule_label";
            this.AmplitudeFromNoiseModule_label.Size = new System.Drawing.Size(121, 19);
            this.AmplitudeFromNoiseModule_label.TabIndex = 541;
            this.AmplitudeFromNoiseModule_label.Text = "Differential (Vpp)";
            this.AmplitudeFromNoiseModule_label.Visible = false;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.numericUpDownCTLEValueGen5);
            this.groupBox16.Controls.Add(this.numericUpDownCTLEValueGen4);
            this.groupBox16.Controls.Add(this.comboBoxBitErrorCountSelect);
            this.groupBox16.Controls.Add(this.numericUpDownBitErrorCount);
            this.groupBox16.Controls.Add(this.labelBitErrorCount);
            this.groupBox16.Controls.Add(this.comboBoxSetCTLE);
            this.groupBox16.Controls.Add(this.comboBoxRxPrecoding);
            this.groupBox16.Controls.Add(this.label34);
            this.groupBox16.Controls.Add(this.comboBoxSetCTLEAuto);
            this.groupBox16.Controls.Add(this.numericUpDownCTLEValueGen3);
            this.groupBox16.Controls.Add(this.label54);
            this.groupBox16.Location = new System.Drawing.Point(352, 11);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(321, 213);
            this.groupBox16.TabIndex = 2;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "ED";
            // 
            // numericUpDownCTLEValueGen5
            // 
            this.numericUpDownCTLEValueGen5.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownCTLEValueGen5.Location = new System.Drawing.Point(257, 39);
            this.numericUpDownCTLEValueGen5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownCTLEValueGen5.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownCTLEValueGen5.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownCTLEValueGen5.Name = "numericUpDownCTLEValueGen5";
            this.numericUpDownCTLEValueGen5.Size = new System.Drawing.Size(69, 27);
            this.numericUpDownCTLEValueGen5.TabIndex = 12;
            this.numericUpDownCTLEValueGen5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericUpDownCTLEValueGen4
            // 
            this.numericUpDownCTLEValueGen4.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownCTLEValueGen4.Location = new System.Drawing.Point(251, 33);
            this.numericUpDownCTLEValueGen4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownCTLEValueGen4.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownCTLEValueGen4.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownCTLEValueGen4.Name = "numericUpDownCTLEValueGen4";
            this.numericUpDownCTLEValueGen4.Size = new System.Drawing.Size(69, 27);
            this.numericUpDownCTLEValueGen4.TabIndex = 11;
            this.numericUpDownCTLEValueGen4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboBoxBitErrorCountSelect
            // 
            this.comboBoxBitErrorCountSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBitErrorCountSelect.Location = new System.Drawing.Point(126, 61);
            this.comboBoxBitErrorCountSelect.Name = "comboBoxBitErrorCountSelect";
            this.comboBoxBitErrorCountSelect.Size = new System.Drawing.Size(112, 27);
            this.comboBoxBitErrorCountSelect.TabIndex = 13;
            // 
            // numericUpDownBitErrorCount
            // 
            this.numericUpDownBitErrorCount.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownBitErrorCount.Location = new System.Drawing.Point(245, 62);
            this.numericUpDownBitErrorCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownBitErrorCount.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownBitErrorCount.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownBitErrorCount.Name = "numericUpDownBitErrorCount";
            this.numericUpDownBitErrorCount.Size = new System.Drawing.Size(69, 27);
            this.numericUpDownBitErrorCount.TabIndex = 14;
            this.numericUpDownBitErrorCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelBitErrorCount
            // 
            this.labelBitErrorCount.AutoSize = true;
            this.labelBitErrorCount.Location = new System.Drawing.Point(13, 64);
            this.labelBitErrorCount.Name = "labelBitErrorCount";
            this.labelBitErrorCount.Size = new System.Drawing.Size(104, 19);
            this.labelBitErrorCount.TabIndex = 499;
            this.labelBitErrorCount.Text = "Bit Error Count";
            // 
            // comboBoxSetCTLE
            // 
            this.comboBoxSetCTLE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSetCTLE.Location = new System.Drawing.Point(126, 26);
            this.comboBoxSetCTLE.Name = "comboBoxSetCTLE";
            this.comboBoxSetCTLE.Size = new System.Drawing.Size(112, 27);
            this.comboBoxSetCTLE.TabIndex = 8;
            // 
            // comboBoxRxPrecoding
            // 
            this.comboBoxRxPrecoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRxPrecoding.Location = new System.Drawing.Point(126, 176);
            this.comboBoxRxPrecoding.Name = "comboBoxRxPrecoding";
            this.comboBoxRxPrecoding.Size = new System.Drawing.Size(90, 27);
            this.comboBoxRxPrecoding.TabIndex = 15;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(16, 176);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(93, 19);
            this.label34.TabIndex = 495;
            this.label34.Text = "Rx Precoding";
            // 
            // comboBoxSetCTLEAuto
            // 
            this.comboBoxSetCTLEAuto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSetCTLEAuto.Enabled = false;
            this.comboBoxSetCTLEAuto.Location = new System.Drawing.Point(134, 28);
            this.comboBoxSetCTLEAuto.Name = "comboBoxSetCTLEAuto";
            this.comboBoxSetCTLEAuto.Size = new System.Drawing.Size(112, 27);
            this.comboBoxSetCTLEAuto.TabIndex = 9;
            this.comboBoxSetCTLEAuto.Visible = false;
            // 
            // numericUpDownCTLEValueGen3
            // 
            this.numericUpDownCTLEValueGen3.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownCTLEValueGen3.Location = new System.Drawing.Point(245, 27);
            this.numericUpDownCTLEValueGen3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownCTLEValueGen3.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownCTLEValueGen3.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownCTLEValueGen3.Name = "numericUpDownCTLEValueGen3";
            this.numericUpDownCTLEValueGen3.Size = new System.Drawing.Size(69, 27);
            this.numericUpDownCTLEValueGen3.TabIndex = 10;
            this.numericUpDownCTLEValueGen3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(13, 29);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(106, 19);
            this.label54.TabIndex = 490;
            this.label54.Text = "CTLE Gain [dB]";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label44);
            this.groupBox9.Controls.Add(this.label42);
            this.groupBox9.Controls.Add(this.comboBoxTxPrecoding);
            this.groupBox9.Controls.Add(this.label21);
            this.groupBox9.Controls.Add(this.comboBoxLoopbackPresetNumber);
            this.groupBox9.Controls.Add(this.comboBoxTxDefaultPresetForGen1);
            this.groupBox9.Controls.Add(this.comboBoxLoopbackType);
            this.groupBox9.Controls.Add(this.comboBoxLoopbackPresetEnable);
            this.groupBox9.Location = new System.Drawing.Point(11, 11);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(321, 213);
            this.groupBox9.TabIndex = 1;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "PPG";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Location = new System.Drawing.Point(0, 64);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(151, 38);
            this.label44.TabIndex = 481;
            this.label44.Text = "Tx Equalization for \r\nLoopback.Active State";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Location = new System.Drawing.Point(0, 30);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(186, 19);
            this.label42.TabIndex = 480;
            this.label42.Text = "Tx Equalization for 2.5 GT/s";
            // 
            // comboBoxTxPrecoding
            // 
            this.comboBoxTxPrecoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTxPrecoding.Location = new System.Drawing.Point(189, 176);
            this.comboBoxTxPrecoding.Name = "comboBoxTxPrecoding";
            this.comboBoxTxPrecoding.Size = new System.Drawing.Size(90, 27);
            this.comboBoxTxPrecoding.TabIndex = 7;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(8, 176);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(91, 19);
            this.label21.TabIndex = 478;
            this.label21.Text = "Tx Precoding";
            // 
            // comboBoxLoopbackPresetNumber
            // 
            this.comboBoxLoopbackPresetNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoopbackPresetNumber.Location = new System.Drawing.Point(189, 133);
            this.comboBoxLoopbackPresetNumber.Name = "comboBoxLoopbackPresetNumber";
            this.comboBoxLoopbackPresetNumber.Size = new System.Drawing.Size(117, 27);
            this.comboBoxLoopbackPresetNumber.TabIndex = 6;
            // 
            // comboBoxTxDefaultPresetForGen1
            // 
            this.comboBoxTxDefaultPresetForGen1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTxDefaultPresetForGen1.Location = new System.Drawing.Point(189, 27);
            this.comboBoxTxDefaultPresetForGen1.Name = "comboBoxTxDefaultPresetForGen1";
            this.comboBoxTxDefaultPresetForGen1.Size = new System.Drawing.Size(117, 27);
            this.comboBoxTxDefaultPresetForGen1.TabIndex = 3;
            // 
            // comboBoxLoopbackType
            // 
            this.comboBoxLoopbackType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoopbackType.Location = new System.Drawing.Point(189, 100);
            this.comboBoxLoopbackType.Name = "comboBoxLoopbackType";
            this.comboBoxLoopbackType.Size = new System.Drawing.Size(117, 27);
            this.comboBoxLoopbackType.TabIndex = 5;
            // 
            // comboBoxLoopbackPresetEnable
            // 
            this.comboBoxLoopbackPresetEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoopbackPresetEnable.Location = new System.Drawing.Point(189, 67);
            this.comboBoxLoopbackPresetEnable.Name = "comboBoxLoopbackPresetEnable";
            this.comboBoxLoopbackPresetEnable.Size = new System.Drawing.Size(117, 27);
            this.comboBoxLoopbackPresetEnable.TabIndex = 4;
            // 
            // AmplitudeFromNoiseModule_textBox
            // 
            this.AmplitudeFromNoiseModule_textBox.BackColor = System.Drawing.SystemColors.Control;
            this.AmplitudeFromNoiseModule_textBox.Font = new System.Drawing.Font("Calibri", 12F);
            this.AmplitudeFromNoiseModule_textBox.Location = new System.Drawing.Point(234, 240);
            this.AmplitudeFromNoiseModule_textBox.Name = "AmplitudeFromNoiseModule_textBox";
            this.AmplitudeFromNoiseModule_textBox.ReadOnly = true;
            this.AmplitudeFromNoiseModule_textBox.Size = new System.Drawing.Size(87, 27);
            this.AmplitudeFromNoiseModule_textBox.TabIndex = 540;
            this.AmplitudeFromNoiseModule_textBox.TabStop = false;
            this.AmplitudeFromNoiseModule_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AmplitudeFromNoiseModule_textBox.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.comboBoxSelectSscModule);
            this.tabPage2.Controls.Add(this.comboBoxSynthSscDeviation);
            this.tabPage2.Controls.Add(this.label19);
            this.tabPage2.Controls.Add(this.numericUpDownJitterSscDeviation);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.comboBoxSelectSscOnOff);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.comboBoxSrisOnOff);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1275, 525);
            this.tabPage2.TabIndex = 6;
            this.tabPage2.Text = "SKP";
            // 
            // comboBoxSelectSscModule
            // 
            this.comboBoxSelectSscModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectSscModule.Location = new System.Drawing.Point(341, 16);
            this.comboBoxSelectSscModule.Name = "comboBoxSelectSscModule";
            this.comboBoxSelectSscModule.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSelectSscModule.TabIndex = 3;
            // 
            // comboBoxSynthSscDeviation
            // 
            this.comboBoxSynthSscDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSynthSscDeviation.Location = new System.Drawing.Point(349, 58);
            this.comboBoxSynthSscDeviation.Name = "comboBoxSynthSscDeviation";
            this.comboBoxSynthSscDeviation.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSynthSscDeviation.TabIndex = 4;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(447, 52);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(37, 19);
            this.label19.TabIndex = 566;
            this.label19.Text = "ppm";
            // 
            // numericUpDownJitterSscDeviation
            // 
            this.numericUpDownJitterSscDeviation.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownJitterSscDeviation.Location = new System.Drawing.Point(341, 50);
            this.numericUpDownJitterSscDeviation.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownJitterSscDeviation.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownJitterSscDeviation.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownJitterSscDeviation.Name = "numericUpDownJitterSscDeviation";
            this.numericUpDownJitterSscDeviation.Size = new System.Drawing.Size(99, 27);
            this.numericUpDownJitterSscDeviation.TabIndex = 4;
            this.numericUpDownJitterSscDeviation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(263, 52);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 19);
            this.label16.TabIndex = 565;
            this.label16.Text = "Deviation";
            // 
            // comboBoxSelectSscOnOff
            // 
            this.comboBoxSelectSscOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectSscOnOff.Location = new System.Drawing.Point(158, 49);
            this.comboBoxSelectSscOnOff.Name = "comboBoxSelectSscOnOff";
            this.comboBoxSelectSscOnOff.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSelectSscOnOff.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(25, 52);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 19);
            this.label14.TabIndex = 557;
            this.label14.Text = "SSC";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.groupBox6);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Location = new System.Drawing.Point(9, 78);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(344, 287);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "SKP";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.comboBoxSkpRemove);
            this.groupBox6.Controls.Add(this.label55);
            this.groupBox6.Location = new System.Drawing.Point(10, 215);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(314, 58);
            this.groupBox6.TabIndex = 14;
            this.groupBox6.TabStop = false;
            // 
            // comboBoxSkpRemove
            // 
            this.comboBoxSkpRemove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSkpRemove.Location = new System.Drawing.Point(71, 21);
            this.comboBoxSkpRemove.Name = "comboBoxSkpRemove";
            this.comboBoxSkpRemove.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSkpRemove.TabIndex = 15;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(4, 25);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(62, 19);
            this.label55.TabIndex = 405;
            this.label55.Text = "Filtering";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label45);
            this.groupBox5.Controls.Add(this.groupBoxSkp128b130b);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.groupBoxSkp8b10b);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.comboBoxSkpInsert);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Location = new System.Drawing.Point(10, 15);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(314, 194);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(8, 158);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(28, 19);
            this.label45.TabIndex = 404;
            this.label45.Text = "x 2";
            // 
            // groupBoxSkp128b130b
            // 
            this.groupBoxSkp128b130b.Controls.Add(this.comboBoxSkpDoubleG3_4);
            this.groupBoxSkp128b130b.Controls.Add(this.numericUpDownSkpIntervalG3_4);
            this.groupBoxSkp128b130b.Controls.Add(this.comboBoxSkpLengthG3_4);
            this.groupBoxSkp128b130b.Location = new System.Drawing.Point(182, 56);
            this.groupBoxSkp128b130b.Name = "groupBoxSkp128b130b";
            this.groupBoxSkp128b130b.Size = new System.Drawing.Size(114, 132);
            this.groupBoxSkp128b130b.TabIndex = 10;
            this.groupBoxSkp128b130b.TabStop = false;
            this.groupBoxSkp128b130b.Text = "128b/130b";
            // 
            // comboBoxSkpDoubleG3_4
            // 
            this.comboBoxSkpDoubleG3_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSkpDoubleG3_4.Location = new System.Drawing.Point(6, 96);
            this.comboBoxSkpDoubleG3_4.Name = "comboBoxSkpDoubleG3_4";
            this.comboBoxSkpDoubleG3_4.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSkpDoubleG3_4.TabIndex = 13;
            // 
            // numericUpDownSkpIntervalG3_4
            // 
            this.numericUpDownSkpIntervalG3_4.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownSkpIntervalG3_4.Location = new System.Drawing.Point(6, 61);
            this.numericUpDownSkpIntervalG3_4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownSkpIntervalG3_4.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownSkpIntervalG3_4.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownSkpIntervalG3_4.Name = "numericUpDownSkpIntervalG3_4";
            this.numericUpDownSkpIntervalG3_4.Size = new System.Drawing.Size(99, 27);
            this.numericUpDownSkpIntervalG3_4.TabIndex = 12;
            this.numericUpDownSkpIntervalG3_4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboBoxSkpLengthG3_4
            // 
            this.comboBoxSkpLengthG3_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSkpLengthG3_4.Location = new System.Drawing.Point(6, 25);
            this.comboBoxSkpLengthG3_4.Name = "comboBoxSkpLengthG3_4";
            this.comboBoxSkpLengthG3_4.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSkpLengthG3_4.TabIndex = 11;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 70);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 19);
            this.label12.TabIndex = 403;
            this.label12.Text = "Symbol";
            // 
            // groupBoxSkp8b10b
            // 
            this.groupBoxSkp8b10b.Controls.Add(this.comboBoxSkpDoubleG1_2);
            this.groupBoxSkp8b10b.Controls.Add(this.numericUpDownSkpIntervalG1_2);
            this.groupBoxSkp8b10b.Controls.Add(this.comboBoxSkpLengthG1_2);
            this.groupBoxSkp8b10b.Location = new System.Drawing.Point(65, 56);
            this.groupBoxSkp8b10b.Name = "groupBoxSkp8b10b";
            this.groupBoxSkp8b10b.Size = new System.Drawing.Size(114, 132);
            this.groupBoxSkp8b10b.TabIndex = 6;
            this.groupBoxSkp8b10b.TabStop = false;
            this.groupBoxSkp8b10b.Text = "8b/10b";
            // 
            // comboBoxSkpDoubleG1_2
            // 
            this.comboBoxSkpDoubleG1_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSkpDoubleG1_2.Location = new System.Drawing.Point(6, 96);
            this.comboBoxSkpDoubleG1_2.Name = "comboBoxSkpDoubleG1_2";
            this.comboBoxSkpDoubleG1_2.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSkpDoubleG1_2.TabIndex = 9;
            // 
            // numericUpDownSkpIntervalG1_2
            // 
            this.numericUpDownSkpIntervalG1_2.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownSkpIntervalG1_2.Location = new System.Drawing.Point(6, 61);
            this.numericUpDownSkpIntervalG1_2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownSkpIntervalG1_2.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownSkpIntervalG1_2.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownSkpIntervalG1_2.Name = "numericUpDownSkpIntervalG1_2";
            this.numericUpDownSkpIntervalG1_2.Size = new System.Drawing.Size(99, 27);
            this.numericUpDownSkpIntervalG1_2.TabIndex = 8;
            this.numericUpDownSkpIntervalG1_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboBoxSkpLengthG1_2
            // 
            this.comboBoxSkpLengthG1_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSkpLengthG1_2.Location = new System.Drawing.Point(6, 25);
            this.comboBoxSkpLengthG1_2.Name = "comboBoxSkpLengthG1_2";
            this.comboBoxSkpLengthG1_2.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSkpLengthG1_2.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 122);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 19);
            this.label6.TabIndex = 398;
            this.label6.Text = "Interval";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 19);
            this.label4.TabIndex = 397;
            this.label4.Text = "Length";
            // 
            // comboBoxSkpInsert
            // 
            this.comboBoxSkpInsert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSkpInsert.Location = new System.Drawing.Point(71, 20);
            this.comboBoxSkpInsert.Name = "comboBoxSkpInsert";
            this.comboBoxSkpInsert.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSkpInsert.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 19);
            this.label5.TabIndex = 362;
            this.label5.Text = "Insertion";
            // 
            // comboBoxSrisOnOff
            // 
            this.comboBoxSrisOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSrisOnOff.Location = new System.Drawing.Point(158, 16);
            this.comboBoxSrisOnOff.Name = "comboBoxSrisOnOff";
            this.comboBoxSrisOnOff.Size = new System.Drawing.Size(99, 27);
            this.comboBoxSrisOnOff.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 19);
            this.label1.TabIndex = 554;
            this.label1.Text = "Clock Architecture";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.ucLinkEQGen5);
            this.tabPage3.Controls.Add(this.ucLinkEQGen4);
            this.tabPage3.Controls.Add(this.ucLinkEQGen3);
            this.tabPage3.Controls.Add(this.comboBoxLoopbackMethodGen5);
            this.tabPage3.Controls.Add(this.pictureBoxPCIeTxEqCoefficientMatrix);
            this.tabPage3.Controls.Add(this.comboBoxLoopbackMethod);
            this.tabPage3.Controls.Add(this.groupBoxGen2Preset);
            this.tabPage3.Controls.Add(this.label35);
            this.tabPage3.Controls.Add(this.comboBoxSwitchRevForOptionWindow);
            this.tabPage3.Location = new System.Drawing.Point(4, 28);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1275, 525);
            this.tabPage3.TabIndex = 5;
            this.tabPage3.Text = "Link EQ";
            // 
            // ucLinkEQGen5
            // 
            this.ucLinkEQGen5.Font = new System.Drawing.Font("Calibri", 12F);
            this.ucLinkEQGen5.Location = new System.Drawing.Point(892, 76);
            this.ucLinkEQGen5.Margin = new System.Windows.Forms.Padding(0);
            this.ucLinkEQGen5.Name = "ucLinkEQGen5";
            this.ucLinkEQGen5.Size = new System.Drawing.Size(645, 520);
            this.ucLinkEQGen5.TabIndex = 5;
            // 
            // ucLinkEQGen4
            // 
            this.ucLinkEQGen4.Font = new System.Drawing.Font("Calibri", 12F);
            this.ucLinkEQGen4.Location = new System.Drawing.Point(974, 17);
            this.ucLinkEQGen4.Margin = new System.Windows.Forms.Padding(0);
            this.ucLinkEQGen4.Name = "ucLinkEQGen4";
            this.ucLinkEQGen4.Size = new System.Drawing.Size(645, 520);
            this.ucLinkEQGen4.TabIndex = 4;
            // 
            // ucLinkEQGen3
            // 
            this.ucLinkEQGen3.Font = new System.Drawing.Font("Calibri", 12F);
            this.ucLinkEQGen3.Location = new System.Drawing.Point(0, 0);
            this.ucLinkEQGen3.Margin = new System.Windows.Forms.Padding(0);
            this.ucLinkEQGen3.Name = "ucLinkEQGen3";
            this.ucLinkEQGen3.Size = new System.Drawing.Size(645, 520);
            this.ucLinkEQGen3.TabIndex = 3;
            // 
            // comboBoxLoopbackMethodGen5
            // 
            this.comboBoxLoopbackMethodGen5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoopbackMethodGen5.Font = new System.Drawing.Font("Calibri", 9F);
            this.comboBoxLoopbackMethodGen5.FormattingEnabled = true;
            this.comboBoxLoopbackMethodGen5.Location = new System.Drawing.Point(654, 78);
            this.comboBoxLoopbackMethodGen5.Name = "comboBoxLoopbackMethodGen5";
            this.comboBoxLoopbackMethodGen5.Size = new System.Drawing.Size(161, 22);
            this.comboBoxLoopbackMethodGen5.TabIndex = 13;
            // 
            // pictureBoxPCIeTxEqCoefficientMatrix
            // 
            this.pictureBoxPCIeTxEqCoefficientMatrix.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPCIeTxEqCoefficientMatrix.Image")));
            this.pictureBoxPCIeTxEqCoefficientMatrix.ImageLocation = "";
            this.pictureBoxPCIeTxEqCoefficientMatrix.Location = new System.Drawing.Point(651, 136);
            this.pictureBoxPCIeTxEqCoefficientMatrix.Name = "pictureBoxPCIeTxEqCoefficientMatrix";
            this.pictureBoxPCIeTxEqCoefficientMatrix.Size = new System.Drawing.Size(158, 274);
            this.pictureBoxPCIeTxEqCoefficientMatrix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPCIeTxEqCoefficientMatrix.TabIndex = 555;
            this.pictureBoxPCIeTxEqCoefficientMatrix.TabStop = false;
            // 
            // comboBoxLoopbackMethod
            // 
            this.comboBoxLoopbackMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoopbackMethod.Font = new System.Drawing.Font("Calibri", 9F);
            this.comboBoxLoopbackMethod.FormattingEnabled = true;
            this.comboBoxLoopbackMethod.Location = new System.Drawing.Point(648, 72);
            this.comboBoxLoopbackMethod.Name = "comboBoxLoopbackMethod";
            this.comboBoxLoopbackMethod.Size = new System.Drawing.Size(161, 22);
            this.comboBoxLoopbackMethod.TabIndex = 12;
            // 
            // groupBoxGen2Preset
            // 
            this.groupBoxGen2Preset.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxGen2Preset.Controls.Add(this.comboBoxDeemphasisForGen2);
            this.groupBoxGen2Preset.Controls.Add(this.label40);
            this.groupBoxGen2Preset.Location = new System.Drawing.Point(742, 232);
            this.groupBoxGen2Preset.Name = "groupBoxGen2Preset";
            this.groupBoxGen2Preset.Size = new System.Drawing.Size(214, 61);
            this.groupBoxGen2Preset.TabIndex = 2;
            this.groupBoxGen2Preset.TabStop = false;
            this.groupBoxGen2Preset.Text = "PCIe 2.0 Preset";
            // 
            // comboBoxDeemphasisForGen2
            // 
            this.comboBoxDeemphasisForGen2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeemphasisForGen2.Location = new System.Drawing.Point(111, 25);
            this.comboBoxDeemphasisForGen2.Name = "comboBoxDeemphasisForGen2";
            this.comboBoxDeemphasisForGen2.Size = new System.Drawing.Size(92, 27);
            this.comboBoxDeemphasisForGen2.TabIndex = 1;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(11, 28);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(94, 19);
            this.label40.TabIndex = 0;
            this.label40.Text = "De-emphasis";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(651, 50);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(124, 19);
            this.label35.TabIndex = 11;
            this.label35.Text = "Loopback Method";
            // 
            // buttonCoefficientMatrix
            // 
            this.buttonCoefficientMatrix.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCoefficientMatrix.ForeColor = System.Drawing.Color.Black;
            this.buttonCoefficientMatrix.Location = new System.Drawing.Point(602, 634);
            this.buttonCoefficientMatrix.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonCoefficientMatrix.Name = "buttonCoefficientMatrix";
            this.buttonCoefficientMatrix.Size = new System.Drawing.Size(123, 58);
            this.buttonCoefficientMatrix.TabIndex = 554;
            this.buttonCoefficientMatrix.Text = "Coefficient Matrix";
            this.buttonCoefficientMatrix.UseVisualStyleBackColor = true;
            this.buttonCoefficientMatrix.Visible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.labelCBBController);
            this.tabPage1.Controls.Add(this.pictureBoxCBBController);
            this.tabPage1.Controls.Add(this.comboBoxExitFromDetectActive);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.pictureBoxCBBControllerCompTrig);
            this.tabPage1.Controls.Add(this.labelCBBControllerCompTrig);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.comboBoxTransmitMCPInLoopback);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.comboBoxSpeedChange);
            this.tabPage1.Controls.Add(this.groupBoxDebug);
            this.tabPage1.Controls.Add(this.comboBoxElectricalIdle1ms);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.comboBoxPrecodingOnOff);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.groupBoxResetDUT);
            this.tabPage1.Controls.Add(this.labelSpeedChange);
            this.tabPage1.Controls.Add(this.label53);
            this.tabPage1.Controls.Add(this.comboBoxDisableScrambling);
            this.tabPage1.Controls.Add(this.panelInsertDelaySymbol);
            this.tabPage1.Controls.Add(this.comboBoxTimeoutSelAtLpbk);
            this.tabPage1.Controls.Add(this.label47);
            this.tabPage1.Controls.Add(this.comboBoxSendExtendedSyncPatterns);
            this.tabPage1.Controls.Add(this.label41);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1275, 525);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "State Machine";
            // 
            // comboBoxExitFromDetectActive
            // 
            this.comboBoxExitFromDetectActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExitFromDetectActive.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxExitFromDetectActive.Items.AddRange(new object[] {
            "immediately after starting Link Training"});
            this.comboBoxExitFromDetectActive.Location = new System.Drawing.Point(467, 290);
            this.comboBoxExitFromDetectActive.Name = "comboBoxExitFromDetectActive";
            this.comboBoxExitFromDetectActive.Size = new System.Drawing.Size(283, 27);
            this.comboBoxExitFromDetectActive.TabIndex = 33;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(463, 268);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(158, 19);
            this.label7.TabIndex = 573;
            this.label7.Text = "Exit from Detect.Active";
            // 
            // labelCBBController
            // 
            this.labelCBBController.AutoSize = true;
            this.labelCBBController.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelCBBController.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCBBController.Location = new System.Drawing.Point(711, 236);
            this.labelCBBController.Name = "labelCBBController";
            this.labelCBBController.Size = new System.Drawing.Size(178, 21);
            this.labelCBBController.TabIndex = 570;
            this.labelCBBController.Text = "Control Flow for Link Start";
            this.labelCBBController.Visible = false;
            // 
            // pictureBoxCBBController
            // 
            this.pictureBoxCBBController.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxCBBController.Image = global::TrainPCIe.Properties.Resources.CBBController;
            this.pictureBoxCBBController.InitialImage = global::TrainPCIe.Properties.Resources.CBBController;
            this.pictureBoxCBBController.Location = new System.Drawing.Point(706, 254);
            this.pictureBoxCBBController.Name = "pictureBoxCBBController";
            this.pictureBoxCBBController.Size = new System.Drawing.Size(720, 171);
            this.pictureBoxCBBController.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxCBBController.TabIndex = 557;
            this.pictureBoxCBBController.TabStop = false;
            // 
            // pictureBoxCBBControllerCompTrig
            // 
            this.pictureBoxCBBControllerCompTrig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxCBBControllerCompTrig.Image = global::TrainPCIe.Properties.Resources.CBBController_CompTrigger;
            this.pictureBoxCBBControllerCompTrig.InitialImage = global::TrainPCIe.Properties.Resources.CBBController;
            this.pictureBoxCBBControllerCompTrig.Location = new System.Drawing.Point(733, 68);
            this.pictureBoxCBBControllerCompTrig.Name = "pictureBoxCBBControllerCompTrig";
            this.pictureBoxCBBControllerCompTrig.Size = new System.Drawing.Size(368, 230);
            this.pictureBoxCBBControllerCompTrig.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxCBBControllerCompTrig.TabIndex = 569;
            this.pictureBoxCBBControllerCompTrig.TabStop = false;
            // 
            // labelCBBControllerCompTrig
            // 
            this.labelCBBControllerCompTrig.AutoSize = true;
            this.labelCBBControllerCompTrig.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelCBBControllerCompTrig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCBBControllerCompTrig.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCBBControllerCompTrig.Location = new System.Drawing.Point(733, 6);
            this.labelCBBControllerCompTrig.Name = "labelCBBControllerCompTrig";
            this.labelCBBControllerCompTrig.Size = new System.Drawing.Size(654, 59);
            this.labelCBBControllerCompTrig.TabIndex = 571;
            this.labelCBBControllerCompTrig.Text = resources.GetString("labelCBBControllerCompTrig.Text");
            this.labelCBBControllerCompTrig.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(233, 70);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(62, 19);
            this.label17.TabIndex = 568;
            this.label17.Text = "Request";
            // 
            // comboBoxTransmitMCPInLoopback
            // 
            this.comboBoxTransmitMCPInLoopback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransmitMCPInLoopback.Location = new System.Drawing.Point(357, 95);
            this.comboBoxTransmitMCPInLoopback.Name = "comboBoxTransmitMCPInLoopback";
            this.comboBoxTransmitMCPInLoopback.Size = new System.Drawing.Size(100, 27);
            this.comboBoxTransmitMCPInLoopback.TabIndex = 16;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(233, 92);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(119, 38);
            this.label29.TabIndex = 566;
            this.label29.Text = "Transmit MCP in \r\nLoopback";
            // 
            // comboBoxSpeedChange
            // 
            this.comboBoxSpeedChange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeedChange.Location = new System.Drawing.Point(359, 237);
            this.comboBoxSpeedChange.Name = "comboBoxSpeedChange";
            this.comboBoxSpeedChange.Size = new System.Drawing.Size(98, 27);
            this.comboBoxSpeedChange.TabIndex = 18;
            // 
            // groupBoxDebug
            // 
            this.groupBoxDebug.Controls.Add(this.comboBoxRetry);
            this.groupBoxDebug.Controls.Add(this.label18);
            this.groupBoxDebug.Controls.Add(this.label23);
            this.groupBoxDebug.Controls.Add(this.comboBoxLtssmLog);
            this.groupBoxDebug.Location = new System.Drawing.Point(463, 322);
            this.groupBoxDebug.Name = "groupBoxDebug";
            this.groupBoxDebug.Size = new System.Drawing.Size(230, 99);
            this.groupBoxDebug.TabIndex = 34;
            this.groupBoxDebug.TabStop = false;
            this.groupBoxDebug.Text = "Debug";
            // 
            // comboBoxRetry
            // 
            this.comboBoxRetry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRetry.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxRetry.Location = new System.Drawing.Point(143, 26);
            this.comboBoxRetry.Name = "comboBoxRetry";
            this.comboBoxRetry.Size = new System.Drawing.Size(81, 27);
            this.comboBoxRetry.TabIndex = 35;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(8, 30);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(129, 19);
            this.label18.TabIndex = 558;
            this.label18.Text = "Retry Recvoery EQ";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(8, 66);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(81, 19);
            this.label23.TabIndex = 560;
            this.label23.Text = "LTSSM Log ";
            // 
            // comboBoxLtssmLog
            // 
            this.comboBoxLtssmLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLtssmLog.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxLtssmLog.Location = new System.Drawing.Point(143, 62);
            this.comboBoxLtssmLog.Name = "comboBoxLtssmLog";
            this.comboBoxLtssmLog.Size = new System.Drawing.Size(81, 27);
            this.comboBoxLtssmLog.TabIndex = 36;
            // 
            // comboBoxElectricalIdle1ms
            // 
            this.comboBoxElectricalIdle1ms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElectricalIdle1ms.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxElectricalIdle1ms.Location = new System.Drawing.Point(359, 197);
            this.comboBoxElectricalIdle1ms.Name = "comboBoxElectricalIdle1ms";
            this.comboBoxElectricalIdle1ms.Size = new System.Drawing.Size(98, 27);
            this.comboBoxElectricalIdle1ms.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(229, 197);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(131, 38);
            this.label27.TabIndex = 564;
            this.label27.Text = "PPG Electrical Idle \r\nTime";
            // 
            // comboBoxPrecodingOnOff
            // 
            this.comboBoxPrecodingOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrecodingOnOff.Location = new System.Drawing.Point(357, 60);
            this.comboBoxPrecodingOnOff.Name = "comboBoxPrecodingOnOff";
            this.comboBoxPrecodingOnOff.Size = new System.Drawing.Size(100, 27);
            this.comboBoxPrecodingOnOff.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(232, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 19);
            this.label2.TabIndex = 551;
            this.label2.Text = "32G Precoding";
            // 
            // groupBoxResetDUT
            // 
            this.groupBoxResetDUT.Controls.Add(this.labelAutoResetWaitTime);
            this.groupBoxResetDUT.Controls.Add(this.comboBoxResetDUT);
            this.groupBoxResetDUT.Controls.Add(this.labelResetDut);
            this.groupBoxResetDUT.Controls.Add(this.labelAutoResetWaitTimeUnit);
            this.groupBoxResetDUT.Controls.Add(this.labelCompTrigger);
            this.groupBoxResetDUT.Controls.Add(this.numericUpDownAutoResetWaitTime);
            this.groupBoxResetDUT.Controls.Add(this.numericUpDownCompTrigger);
            this.groupBoxResetDUT.Controls.Add(this.labelPowerCycled);
            this.groupBoxResetDUT.Controls.Add(this.numericUpDownPowerCycled);
            this.groupBoxResetDUT.Controls.Add(this.labelPowerReset);
            this.groupBoxResetDUT.Controls.Add(this.numericUpDownPowerReset);
            this.groupBoxResetDUT.Controls.Add(this.buttonCompTrigger);
            this.groupBoxResetDUT.Controls.Add(this.buttonPowerCycle);
            this.groupBoxResetDUT.Controls.Add(this.buttonPowerReset);
            this.groupBoxResetDUT.Location = new System.Drawing.Point(463, 6);
            this.groupBoxResetDUT.Name = "groupBoxResetDUT";
            this.groupBoxResetDUT.Size = new System.Drawing.Size(233, 259);
            this.groupBoxResetDUT.TabIndex = 23;
            this.groupBoxResetDUT.TabStop = false;
            this.groupBoxResetDUT.Text = "CBB Controller";
            // 
            // labelAutoResetWaitTime
            // 
            this.labelAutoResetWaitTime.AutoSize = true;
            this.labelAutoResetWaitTime.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAutoResetWaitTime.Location = new System.Drawing.Point(39, 218);
            this.labelAutoResetWaitTime.Name = "labelAutoResetWaitTime";
            this.labelAutoResetWaitTime.Size = new System.Drawing.Size(95, 19);
            this.labelAutoResetWaitTime.TabIndex = 31;
            this.labelAutoResetWaitTime.Text = "Waiting Time";
            // 
            // comboBoxResetDUT
            // 
            this.comboBoxResetDUT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResetDUT.Font = new System.Drawing.Font("Calibri", 12F);
            this.comboBoxResetDUT.Location = new System.Drawing.Point(21, 46);
            this.comboBoxResetDUT.Name = "comboBoxResetDUT";
            this.comboBoxResetDUT.Size = new System.Drawing.Size(149, 27);
            this.comboBoxResetDUT.TabIndex = 24;
            // 
            // labelResetDut
            // 
            this.labelResetDut.AutoSize = true;
            this.labelResetDut.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResetDut.Location = new System.Drawing.Point(14, 27);
            this.labelResetDut.Name = "labelResetDut";
            this.labelResetDut.Size = new System.Drawing.Size(66, 14);
            this.labelResetDut.TabIndex = 554;
            this.labelResetDut.Text = "Auto Reset";
            // 
            // labelAutoResetWaitTimeUnit
            // 
            this.labelAutoResetWaitTimeUnit.AutoSize = true;
            this.labelAutoResetWaitTimeUnit.Location = new System.Drawing.Point(211, 216);
            this.labelAutoResetWaitTimeUnit.Name = "labelAutoResetWaitTimeUnit";
            this.labelAutoResetWaitTimeUnit.Size = new System.Drawing.Size(16, 19);
            this.labelAutoResetWaitTimeUnit.TabIndex = 463;
            this.labelAutoResetWaitTimeUnit.Text = "s";
            // 
            // labelCompTrigger
            // 
            this.labelCompTrigger.AutoSize = true;
            this.labelCompTrigger.Location = new System.Drawing.Point(211, 173);
            this.labelCompTrigger.Name = "labelCompTrigger";
            this.labelCompTrigger.Size = new System.Drawing.Size(16, 19);
            this.labelCompTrigger.TabIndex = 463;
            this.labelCompTrigger.Text = "s";
            // 
            // numericUpDownAutoResetWaitTime
            // 
            this.numericUpDownAutoResetWaitTime.DecimalPlaces = 1;
            this.numericUpDownAutoResetWaitTime.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownAutoResetWaitTime.Location = new System.Drawing.Point(159, 214);
            this.numericUpDownAutoResetWaitTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownAutoResetWaitTime.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.numericUpDownAutoResetWaitTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownAutoResetWaitTime.Name = "numericUpDownAutoResetWaitTime";
            this.numericUpDownAutoResetWaitTime.Size = new System.Drawing.Size(51, 27);
            this.numericUpDownAutoResetWaitTime.TabIndex = 32;
            this.numericUpDownAutoResetWaitTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownAutoResetWaitTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // numericUpDownCompTrigger
            // 
            this.numericUpDownCompTrigger.DecimalPlaces = 1;
            this.numericUpDownCompTrigger.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownCompTrigger.Location = new System.Drawing.Point(159, 171);
            this.numericUpDownCompTrigger.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownCompTrigger.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.numericUpDownCompTrigger.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownCompTrigger.Name = "numericUpDownCompTrigger";
            this.numericUpDownCompTrigger.Size = new System.Drawing.Size(51, 27);
            this.numericUpDownCompTrigger.TabIndex = 30;
            this.numericUpDownCompTrigger.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownCompTrigger.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // labelPowerCycled
            // 
            this.labelPowerCycled.AutoSize = true;
            this.labelPowerCycled.Location = new System.Drawing.Point(211, 133);
            this.labelPowerCycled.Name = "labelPowerCycled";
            this.labelPowerCycled.Size = new System.Drawing.Size(16, 19);
            this.labelPowerCycled.TabIndex = 461;
            this.labelPowerCycled.Text = "s";
            // 
            // numericUpDownPowerCycled
            // 
            this.numericUpDownPowerCycled.DecimalPlaces = 1;
            this.numericUpDownPowerCycled.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownPowerCycled.Location = new System.Drawing.Point(159, 130);
            this.numericUpDownPowerCycled.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownPowerCycled.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.numericUpDownPowerCycled.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownPowerCycled.Name = "numericUpDownPowerCycled";
            this.numericUpDownPowerCycled.Size = new System.Drawing.Size(51, 27);
            this.numericUpDownPowerCycled.TabIndex = 28;
            this.numericUpDownPowerCycled.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownPowerCycled.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // labelPowerReset
            // 
            this.labelPowerReset.AutoSize = true;
            this.labelPowerReset.Location = new System.Drawing.Point(211, 91);
            this.labelPowerReset.Name = "labelPowerReset";
            this.labelPowerReset.Size = new System.Drawing.Size(16, 19);
            this.labelPowerReset.TabIndex = 459;
            this.labelPowerReset.Text = "s";
            // 
            // numericUpDownPowerReset
            // 
            this.numericUpDownPowerReset.DecimalPlaces = 1;
            this.numericUpDownPowerReset.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownPowerReset.Location = new System.Drawing.Point(159, 89);
            this.numericUpDownPowerReset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownPowerReset.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.numericUpDownPowerReset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownPowerReset.Name = "numericUpDownPowerReset";
            this.numericUpDownPowerReset.Size = new System.Drawing.Size(51, 27);
            this.numericUpDownPowerReset.TabIndex = 26;
            this.numericUpDownPowerReset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownPowerReset.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // buttonCompTrigger
            // 
            this.buttonCompTrigger.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCompTrigger.ForeColor = System.Drawing.Color.Black;
            this.buttonCompTrigger.Location = new System.Drawing.Point(21, 170);
            this.buttonCompTrigger.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonCompTrigger.Name = "buttonCompTrigger";
            this.buttonCompTrigger.Size = new System.Drawing.Size(130, 31);
            this.buttonCompTrigger.TabIndex = 29;
            this.buttonCompTrigger.Text = "Comp Trigger";
            this.buttonCompTrigger.UseVisualStyleBackColor = true;
            // 
            // buttonPowerCycle
            // 
            this.buttonPowerCycle.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPowerCycle.ForeColor = System.Drawing.Color.Black;
            this.buttonPowerCycle.Location = new System.Drawing.Point(21, 129);
            this.buttonPowerCycle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonPowerCycle.Name = "buttonPowerCycle";
            this.buttonPowerCycle.Size = new System.Drawing.Size(130, 31);
            this.buttonPowerCycle.TabIndex = 27;
            this.buttonPowerCycle.Text = "Power Cycle";
            this.buttonPowerCycle.UseVisualStyleBackColor = true;
            // 
            // buttonPowerReset
            // 
            this.buttonPowerReset.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPowerReset.ForeColor = System.Drawing.Color.Black;
            this.buttonPowerReset.Location = new System.Drawing.Point(21, 88);
            this.buttonPowerReset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonPowerReset.Name = "buttonPowerReset";
            this.buttonPowerReset.Size = new System.Drawing.Size(130, 31);
            this.buttonPowerReset.TabIndex = 25;
            this.buttonPowerReset.Text = "Power Reset";
            this.buttonPowerReset.UseVisualStyleBackColor = true;
            // 
            // labelSpeedChange
            // 
            this.labelSpeedChange.AutoSize = true;
            this.labelSpeedChange.Location = new System.Drawing.Point(230, 241);
            this.labelSpeedChange.Name = "labelSpeedChange";
            this.labelSpeedChange.Size = new System.Drawing.Size(101, 19);
            this.labelSpeedChange.TabIndex = 548;
            this.labelSpeedChange.Text = "Speed Change";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(233, 364);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(80, 38);
            this.label53.TabIndex = 395;
            this.label53.Text = "Disable \r\nScrambling";
            // 
            // comboBoxDisableScrambling
            // 
            this.comboBoxDisableScrambling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDisableScrambling.Location = new System.Drawing.Point(321, 372);
            this.comboBoxDisableScrambling.Name = "comboBoxDisableScrambling";
            this.comboBoxDisableScrambling.Size = new System.Drawing.Size(136, 27);
            this.comboBoxDisableScrambling.TabIndex = 22;
            // 
            // panelInsertDelaySymbol
            // 
            this.panelInsertDelaySymbol.Controls.Add(this.label72);
            this.panelInsertDelaySymbol.Controls.Add(this.comboBoxInsertDelaySymbolCPtn);
            this.panelInsertDelaySymbol.Location = new System.Drawing.Point(230, 267);
            this.panelInsertDelaySymbol.Name = "panelInsertDelaySymbol";
            this.panelInsertDelaySymbol.Size = new System.Drawing.Size(229, 49);
            this.panelInsertDelaySymbol.TabIndex = 19;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label72.Location = new System.Drawing.Point(3, 5);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(96, 38);
            this.label72.TabIndex = 435;
            this.label72.Text = "Insert \r\nDelay Symbol";
            // 
            // comboBoxInsertDelaySymbolCPtn
            // 
            this.comboBoxInsertDelaySymbolCPtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInsertDelaySymbolCPtn.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxInsertDelaySymbolCPtn.Location = new System.Drawing.Point(116, 10);
            this.comboBoxInsertDelaySymbolCPtn.Name = "comboBoxInsertDelaySymbolCPtn";
            this.comboBoxInsertDelaySymbolCPtn.Size = new System.Drawing.Size(111, 27);
            this.comboBoxInsertDelaySymbolCPtn.TabIndex = 20;
            // 
            // comboBoxTimeoutSelAtLpbk
            // 
            this.comboBoxTimeoutSelAtLpbk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeoutSelAtLpbk.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxTimeoutSelAtLpbk.Location = new System.Drawing.Point(311, 17);
            this.comboBoxTimeoutSelAtLpbk.Name = "comboBoxTimeoutSelAtLpbk";
            this.comboBoxTimeoutSelAtLpbk.Size = new System.Drawing.Size(146, 27);
            this.comboBoxTimeoutSelAtLpbk.TabIndex = 14;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(232, 21);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(83, 19);
            this.label47.TabIndex = 546;
            this.label47.Text = "Timeout to ";
            // 
            // comboBoxSendExtendedSyncPatterns
            // 
            this.comboBoxSendExtendedSyncPatterns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSendExtendedSyncPatterns.Location = new System.Drawing.Point(346, 327);
            this.comboBoxSendExtendedSyncPatterns.Name = "comboBoxSendExtendedSyncPatterns";
            this.comboBoxSendExtendedSyncPatterns.Size = new System.Drawing.Size(111, 27);
            this.comboBoxSendExtendedSyncPatterns.TabIndex = 21;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(233, 322);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(106, 38);
            this.label41.TabIndex = 488;
            this.label41.Text = "Extended Sync \r\nPatterns";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBoxEieosFor16G);
            this.groupBox3.Controls.Add(this.label46);
            this.groupBox3.Controls.Add(this.label48);
            this.groupBox3.Controls.Add(this.comboBoxResetEieosInterval);
            this.groupBox3.Location = new System.Drawing.Point(9, 230);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(215, 91);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "EIEOS";
            // 
            // comboBoxEieosFor16G
            // 
            this.comboBoxEieosFor16G.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEieosFor16G.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEieosFor16G.Location = new System.Drawing.Point(91, 49);
            this.comboBoxEieosFor16G.Name = "comboBoxEieosFor16G";
            this.comboBoxEieosFor16G.Size = new System.Drawing.Size(118, 22);
            this.comboBoxEieosFor16G.TabIndex = 10;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(5, 51);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(88, 19);
            this.label46.TabIndex = 472;
            this.label46.Text = "16 G Format";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(5, 21);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(99, 19);
            this.label48.TabIndex = 371;
            this.label48.Text = "Reset Interval";
            // 
            // comboBoxResetEieosInterval
            // 
            this.comboBoxResetEieosInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResetEieosInterval.Location = new System.Drawing.Point(118, 17);
            this.comboBoxResetEieosInterval.Name = "comboBoxResetEieosInterval";
            this.comboBoxResetEieosInterval.Size = new System.Drawing.Size(91, 27);
            this.comboBoxResetEieosInterval.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labels_dut_compliance);
            this.groupBox1.Controls.Add(this.comboBoxs_dut_compliance);
            this.groupBox1.Controls.Add(this.textBoxFullSwing);
            this.groupBox1.Controls.Add(this.textBoxLowFrequency);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.numericUpDownFtsNumber);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.numericUpDownLowFrequency);
            this.groupBox1.Controls.Add(this.numericUpDownFullSwing);
            this.groupBox1.Controls.Add(this.numericUpDownLaneNumber);
            this.groupBox1.Controls.Add(this.numericUpDownLinkNumber);
            this.groupBox1.Location = new System.Drawing.Point(9, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(215, 218);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "TS Parameter";
            // 
            // labels_dut_compliance
            // 
            this.labels_dut_compliance.AutoSize = true;
            this.labels_dut_compliance.Location = new System.Drawing.Point(2, 168);
            this.labels_dut_compliance.Name = "labels_dut_compliance";
            this.labels_dut_compliance.Size = new System.Drawing.Size(85, 38);
            this.labels_dut_compliance.TabIndex = 571;
            this.labels_dut_compliance.Text = "Compliance\r\nReceive Bit";
            // 
            // comboBoxs_dut_compliance
            // 
            this.comboBoxs_dut_compliance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxs_dut_compliance.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxs_dut_compliance.Location = new System.Drawing.Point(94, 174);
            this.comboBoxs_dut_compliance.Name = "comboBoxs_dut_compliance";
            this.comboBoxs_dut_compliance.Size = new System.Drawing.Size(115, 27);
            this.comboBoxs_dut_compliance.TabIndex = 7;
            // 
            // textBoxFullSwing
            // 
            this.textBoxFullSwing.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFullSwing.Location = new System.Drawing.Point(112, 108);
            this.textBoxFullSwing.Name = "textBoxFullSwing";
            this.textBoxFullSwing.ReadOnly = true;
            this.textBoxFullSwing.Size = new System.Drawing.Size(97, 27);
            this.textBoxFullSwing.TabIndex = 5;
            this.textBoxFullSwing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxLowFrequency
            // 
            this.textBoxLowFrequency.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLowFrequency.Location = new System.Drawing.Point(112, 138);
            this.textBoxLowFrequency.Name = "textBoxLowFrequency";
            this.textBoxLowFrequency.ReadOnly = true;
            this.textBoxLowFrequency.Size = new System.Drawing.Size(97, 27);
            this.textBoxLowFrequency.TabIndex = 6;
            this.textBoxLowFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 52);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 19);
            this.label11.TabIndex = 367;
            this.label11.Text = "Link Number";
            // 
            // numericUpDownFtsNumber
            // 
            this.numericUpDownFtsNumber.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownFtsNumber.Location = new System.Drawing.Point(112, 18);
            this.numericUpDownFtsNumber.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownFtsNumber.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownFtsNumber.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownFtsNumber.Name = "numericUpDownFtsNumber";
            this.numericUpDownFtsNumber.Size = new System.Drawing.Size(97, 27);
            this.numericUpDownFtsNumber.TabIndex = 2;
            this.numericUpDownFtsNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(74, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 19);
            this.label3.TabIndex = 391;
            this.label3.Text = "FTS";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 82);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(95, 19);
            this.label10.TabIndex = 366;
            this.label10.Text = "Lane Number";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(2, 142);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(105, 19);
            this.label9.TabIndex = 365;
            this.label9.Text = "Low Frequency";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(33, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 19);
            this.label8.TabIndex = 364;
            this.label8.Text = "Full Swing";
            // 
            // numericUpDownLowFrequency
            // 
            this.numericUpDownLowFrequency.Enabled = false;
            this.numericUpDownLowFrequency.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownLowFrequency.Location = new System.Drawing.Point(112, 138);
            this.numericUpDownLowFrequency.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownLowFrequency.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownLowFrequency.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownLowFrequency.Name = "numericUpDownLowFrequency";
            this.numericUpDownLowFrequency.Size = new System.Drawing.Size(87, 27);
            this.numericUpDownLowFrequency.TabIndex = 5;
            this.numericUpDownLowFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownLowFrequency.Visible = false;
            // 
            // numericUpDownFullSwing
            // 
            this.numericUpDownFullSwing.Enabled = false;
            this.numericUpDownFullSwing.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownFullSwing.Location = new System.Drawing.Point(112, 108);
            this.numericUpDownFullSwing.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownFullSwing.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownFullSwing.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownFullSwing.Name = "numericUpDownFullSwing";
            this.numericUpDownFullSwing.Size = new System.Drawing.Size(87, 27);
            this.numericUpDownFullSwing.TabIndex = 4;
            this.numericUpDownFullSwing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownFullSwing.Visible = false;
            // 
            // numericUpDownLaneNumber
            // 
            this.numericUpDownLaneNumber.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownLaneNumber.Location = new System.Drawing.Point(112, 78);
            this.numericUpDownLaneNumber.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownLaneNumber.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownLaneNumber.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownLaneNumber.Name = "numericUpDownLaneNumber";
            this.numericUpDownLaneNumber.Size = new System.Drawing.Size(97, 27);
            this.numericUpDownLaneNumber.TabIndex = 4;
            this.numericUpDownLaneNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericUpDownLinkNumber
            // 
            this.numericUpDownLinkNumber.Font = new System.Drawing.Font("Calibri", 12F);
            this.numericUpDownLinkNumber.Location = new System.Drawing.Point(112, 48);
            this.numericUpDownLinkNumber.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numericUpDownLinkNumber.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownLinkNumber.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.numericUpDownLinkNumber.Name = "numericUpDownLinkNumber";
            this.numericUpDownLinkNumber.Size = new System.Drawing.Size(97, 27);
            this.numericUpDownLinkNumber.TabIndex = 3;
            this.numericUpDownLinkNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.comboBoxLoopbackEntryTsPtn);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.comboBoxPollingActiveTsPtn);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Location = new System.Drawing.Point(12, 322);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(215, 87);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Send TS";
            // 
            // comboBoxLoopbackEntryTsPtn
            // 
            this.comboBoxLoopbackEntryTsPtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoopbackEntryTsPtn.Location = new System.Drawing.Point(112, 52);
            this.comboBoxLoopbackEntryTsPtn.Name = "comboBoxLoopbackEntryTsPtn";
            this.comboBoxLoopbackEntryTsPtn.Size = new System.Drawing.Size(97, 27);
            this.comboBoxLoopbackEntryTsPtn.TabIndex = 13;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 55);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 19);
            this.label13.TabIndex = 369;
            this.label13.Text = "Loopback.Entry";
            // 
            // comboBoxPollingActiveTsPtn
            // 
            this.comboBoxPollingActiveTsPtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPollingActiveTsPtn.Location = new System.Drawing.Point(112, 22);
            this.comboBoxPollingActiveTsPtn.Name = "comboBoxPollingActiveTsPtn";
            this.comboBoxPollingActiveTsPtn.Size = new System.Drawing.Size(97, 27);
            this.comboBoxPollingActiveTsPtn.TabIndex = 12;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(97, 19);
            this.label15.TabIndex = 371;
            this.label15.Text = "Polling.Active";
            // 
            // tabControlOption
            // 
            this.tabControlOption.Controls.Add(this.tabPage1);
            this.tabControlOption.Controls.Add(this.tabPage2);
            this.tabControlOption.Controls.Add(this.tabPage3);
            this.tabControlOption.Controls.Add(this.tabPage4);
            this.tabControlOption.Controls.Add(this.tabPage5);
            this.tabControlOption.Location = new System.Drawing.Point(-1, 6);
            this.tabControlOption.Name = "tabControlOption";
            this.tabControlOption.SelectedIndex = 0;
            this.tabControlOption.Size = new System.Drawing.Size(1283, 557);
            this.tabControlOption.TabIndex = 540;
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(418, -3);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(462, 19);
            this.label102.TabIndex = 541;
            this.label102.Text = "Tab size is set to 705 x 457 in Cont_TrainPCIe _initSizeAndLocations().";
            this.label102.Visible = false;
            // 
            // comboBoxLoopbackPreset
            // 
            this.comboBoxLoopbackPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoopbackPreset.Location = new System.Drawing.Point(43, 603);
            this.comboBoxLoopbackPreset.Name = "comboBoxLoopbackPreset";
            this.comboBoxLoopbackPreset.Size = new System.Drawing.Size(160, 27);
            this.comboBoxLoopbackPreset.TabIndex = 474;
            // 
            // Form_TrainPCIeOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1320, 742);
            this.Controls.Add(this.label102);
            this.Controls.Add(this.comboBoxLoopbackPreset);
            this.Controls.Add(this.buttonCoefficientMatrix);
            this.Controls.Add(this.tabControlOption);
            this.Controls.Add(this.checkBoxSeqAutoSearch);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.comboBoxLinkLaneNumberSelX1X4);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelLEQRepeatRev3);
            this.Controls.Add(this.labelLEQRepeatRev4);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_TrainPCIeOption";
            this.Text = "Option";
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCTLEValueGen5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCTLEValueGen4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBitErrorCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCTLEValueGen3)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownJitterSscDeviation)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBoxSkp128b130b.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkpIntervalG3_4)).EndInit();
            this.groupBoxSkp8b10b.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkpIntervalG1_2)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPCIeTxEqCoefficientMatrix)).EndInit();
            this.groupBoxGen2Preset.ResumeLayout(false);
            this.groupBoxGen2Preset.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCBBController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCBBControllerCompTrig)).EndInit();
            this.groupBoxDebug.ResumeLayout(false);
            this.groupBoxDebug.PerformLayout();
            this.groupBoxResetDUT.ResumeLayout(false);
            this.groupBoxResetDUT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoResetWaitTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCompTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerCycled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerReset)).EndInit();
            this.panelInsertDelaySymbol.ResumeLayout(false);
            this.panelInsertDelaySymbol.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFtsNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFullSwing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLaneNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLinkNumber)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControlOption.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private TabPage tabPage5;
        private Label label83;
        public ComboBox comboBoxLtssmAuxoutTrgSel;
        public ComboBox comboBoxLtssmAuxoutTrgPreset;
        private Label label51;
        public ComboBox comboBoxLtssmAuxoutTrgState;
        private Label label50;
        public ComboBox comboBoxLtssmAuxoutTrgSpeed;
        private Label label49;
        private TabPage tabPage4;
        public Label label54;
        public NumericUpDown numericUpDownCTLEValueGen3;
        public GroupBox groupBox9;
        public ComboBox comboBoxTxDefaultPresetForGen1;
        private TabPage tabPage2;
        private TabPage tabPage1;
        public Label label53;
        public ComboBox comboBoxDisableScrambling;
        public Panel panelInsertDelaySymbol;
        private Label label72;
        public ComboBox comboBoxInsertDelaySymbolCPtn;
        public ComboBox comboBoxTimeoutSelAtLpbk;
        private Label label47;
        public ComboBox comboBoxSendExtendedSyncPatterns;
        public Label label41;
        private GroupBox groupBox3;
        public ComboBox comboBoxEieosFor16G;
        public Label label46;
        public Label label48;
        public ComboBox comboBoxResetEieosInterval;
        private GroupBox groupBox1;
        public Label label11;
        public NumericUpDown numericUpDownFtsNumber;
        public Label label3;
        public Label label10;
        public Label label9;
        public Label label8;
        public NumericUpDown numericUpDownLowFrequency;
        public NumericUpDown numericUpDownFullSwing;
        public NumericUpDown numericUpDownLaneNumber;
        public NumericUpDown numericUpDownLinkNumber;
        private GroupBox groupBox4;
        public ComboBox comboBoxLoopbackEntryTsPtn;
        public Label label13;
        public ComboBox comboBoxPollingActiveTsPtn;
        public Label label15;
        public GroupBox groupBox16;
        private GroupBox groupBox2;
        public ComboBox comboBoxSkpRemove;
        public Label label55;
        public Label label45;
        public GroupBox groupBoxSkp128b130b;
        public ComboBox comboBoxSkpDoubleG3_4;
        public NumericUpDown numericUpDownSkpIntervalG3_4;
        public ComboBox comboBoxSkpLengthG3_4;
        public Label label12;
        public GroupBox groupBoxSkp8b10b;
        public ComboBox comboBoxSkpDoubleG1_2;
        public NumericUpDown numericUpDownSkpIntervalG1_2;
        public ComboBox comboBoxSkpLengthG1_2;
        public Label label6;
        public Label label4;
        public ComboBox comboBoxSkpInsert;
        public Label label5;
        public ComboBox comboBoxSrisOnOff;
        public Label label1;
        public Label label57;
        public GroupBox groupBoxGen2Preset;
        public ComboBox comboBoxDeemphasisForGen2;
        public Label label40;
        public Label AmplitudeFromNoiseModule_label;
        public TextBox AmplitudeFromNoiseModule_textBox;
        public Button buttonCoefficientMatrix;
        public Label label102;
        public TabPage tabPage3;
        public TabControl tabControlOption;
        public Label label106;
        public PictureBox pictureBoxPCIeTxEqCoefficientMatrix;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private Label labelSpeedChange;
        public ComboBox comboBoxSpeedChange;
        public Button buttonCompTrigger;
        public Button buttonPowerCycle;
        public Button buttonPowerReset;
        public Label labelCompTrigger;
        public NumericUpDown numericUpDownCompTrigger;
        public Label labelPowerCycled;
        public NumericUpDown numericUpDownPowerCycled;
        public Label labelPowerReset;
        public NumericUpDown numericUpDownPowerReset;
        public GroupBox groupBoxResetDUT;
        public Label labelAutoResetWaitTime;
        public ComboBox comboBoxResetDUT;
        public Label labelResetDut;
        public Label labelAutoResetWaitTimeUnit;
        public NumericUpDown numericUpDownAutoResetWaitTime;
        public ComboBox comboBoxSetCTLEAuto;
        public ComboBox comboBoxLoopbackPresetNumber;
        public ComboBox comboBoxLoopbackType;
        public ComboBox comboBoxLoopbackPreset;
        public ComboBox comboBoxLoopbackPresetEnable;
        public ComboBox comboBoxPrecodingOnOff;
        private Label label2;
        public ComboBox comboBoxSelectSscOnOff;
        public Label label14;
        public ComboBox comboBoxElectricalIdle1ms;
        private Label label27;
        public GroupBox groupBoxDebug;
        public ComboBox comboBoxRetry;
        private Label label18;
        private Label label23;
        public ComboBox comboBoxLtssmLog;
        public ComboBox comboBoxTransmitMCPInLoopback;
        private Label label29;
        public TextBox textBoxFullSwing;
        public TextBox textBoxLowFrequency;
        public ComboBox comboBoxRxPrecoding;
        public Label label34;
        public ComboBox comboBoxTxPrecoding;
        public Label label21;
        public ComboBox comboBoxLoopbackMethod;
        public Label label35;
        public ComboBox comboBoxLoopbackMethodGen5;
        public PictureBox pictureBoxCBBController;
        public ComboBox comboBoxSetCTLE;
        public Label label44;
        public Label label42;
        private Label label17;
        public PictureBox pictureBoxCBBControllerCompTrig;
        public Label labelCBBController;
        public Label labelCBBControllerCompTrig;
        public Label labels_dut_compliance;
        public ComboBox comboBoxs_dut_compliance;
        public System.Windows.Forms.ComboBox comboBoxBitErrorCountSelect;
        public System.Windows.Forms.NumericUpDown numericUpDownBitErrorCount;
        public System.Windows.Forms.Label labelBitErrorCount;
        /// <summary>リンクEQ設定のユーザーコントロール</summary>
        public OptionLinkEQGenX ucLinkEQGen5;
        /// <summary>リンクEQ設定のユーザーコントロール</summary>
        public OptionLinkEQGenX ucLinkEQGen4;
        /// <summary>リンクEQ設定のユーザーコントロール</summary>
        public OptionLinkEQGenX ucLinkEQGen3;
        public ComboBox comboBoxExitFromDetectActive;
        private Label label7;
        public NumericUpDown numericUpDownCTLEValueGen5;
        public NumericUpDown numericUpDownCTLEValueGen4;
        public ComboBox comboBoxSelectSscModule;
        public ComboBox comboBoxSynthSscDeviation;
        public Label label19;
        public NumericUpDown numericUpDownJitterSscDeviation;
        public Label label16;
    }
}

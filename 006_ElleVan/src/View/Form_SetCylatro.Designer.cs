namespace ElleVan.View
{
    partial class Form_SetCylatro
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxDetection = new System.Windows.Forms.GroupBox();
            this.panelMeasType = new System.Windows.Forms.Panel();
            this.labelMeasType = new System.Windows.Forms.Label();
            this.comboBoxCylatroMeasTypeSelect = new System.Windows.Forms.ComboBox();
            this.labelUnit = new System.Windows.Forms.Label();
            this.comboBoxCylatroDetectionUnit = new System.Windows.Forms.ComboBox();
            this.comboBoxCylatroJudgeTarget = new System.Windows.Forms.ComboBox();
            this.panelPAMPattern = new System.Windows.Forms.Panel();
            this.labelPAMPattern = new System.Windows.Forms.Label();
            this.comboBoxPAMPatternSelect = new System.Windows.Forms.ComboBox();
            this.buttonPAMManualSettingOpen = new System.Windows.Forms.Button();
            this.groupBoxThreshold = new System.Windows.Forms.GroupBox();
            this.panelCylatroErrThr = new System.Windows.Forms.Panel();
            this.labelThresholdBer = new System.Windows.Forms.Label();
            this.comboBoxCylatroThresholdBer = new System.Windows.Forms.ComboBox();
            this.panelCylatroErrCnt = new System.Windows.Forms.Panel();
            this.labelErrorCount = new System.Windows.Forms.Label();
            this.numericUpDownCylatroErrorCount = new System.Windows.Forms.NumericUpDown();
            this.panelCylatroHighErrRate = new System.Windows.Forms.Panel();
            this.labelHighlight = new System.Windows.Forms.Label();
            this.numericUpDownCylatroHighlightErrorBase = new System.Windows.Forms.NumericUpDown();
            this.labelHighlightExp = new System.Windows.Forms.Label();
            this.numericUpDownCylatroHighlightErrorRate = new System.Windows.Forms.NumericUpDown();
            this.groupBoxSearchType = new System.Windows.Forms.GroupBox();
            this.comboBoxCylatroDirectionSearch = new System.Windows.Forms.ComboBox();
            this.comboBoxCylatroDirectionSearchForEstimate = new System.Windows.Forms.ComboBox();
            this.buttonSJStep = new System.Windows.Forms.Button();
            this.labelAutoSearch = new System.Windows.Forms.Label();
            this.comboBoxCylatroAutoSearchOnOff = new System.Windows.Forms.ComboBox();
            this.labelCylatroStep = new System.Windows.Forms.Label();
            this.labelCylatroRatio = new System.Windows.Forms.Label();
            this.panelCylatroFrequencyBandGuide = new System.Windows.Forms.Panel();
            this.labelBandHigh = new System.Windows.Forms.Label();
            this.labelBandMid = new System.Windows.Forms.Label();
            this.labelBandLow = new System.Windows.Forms.Label();
            this.labelBandVlow = new System.Windows.Forms.Label();
            this.panelCylatroLinStep = new System.Windows.Forms.Panel();
            this.numericUpDownCylatroLinStepHigh = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCylatroLinStepMid = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCylatroLinStepLow = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCylatroLinStepVlow = new System.Windows.Forms.NumericUpDown();
            this.panelCylatroLogStep = new System.Windows.Forms.Panel();
            this.numericUpDownCylatroLogStepHigh = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCylatroLogStepMid = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCylatroLogStepLow = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCylatroLogStepVlow = new System.Windows.Forms.NumericUpDown();
            this.panelCylatroStepResolution = new System.Windows.Forms.Panel();
            this.panelCylatroBinStep = new System.Windows.Forms.Panel();
            this.groupBoxTimer = new System.Windows.Forms.GroupBox();
            this.labelWaitingTimer = new System.Windows.Forms.Label();
            this.numericUpDownCylatroWaitingTimer = new System.Windows.Forms.NumericUpDown();
            this.labelSettlingTimer = new System.Windows.Forms.Label();
            this.numericUpDownCylatroSettlingTimer = new System.Windows.Forms.NumericUpDown();
            this.lableGatingTimer = new System.Windows.Forms.Label();
            this.numericUpDownCylatroGaitingTimer = new System.Windows.Forms.NumericUpDown();
            this.groupBoxConfidenceLevel = new System.Windows.Forms.GroupBox();
            this.labelTargetBer = new System.Windows.Forms.Label();
            this.comboBoxTargetBer = new System.Windows.Forms.ComboBox();
            this.labelNumOfErrors = new System.Windows.Forms.Label();
            this.numericUpDownNumOfErrors = new System.Windows.Forms.NumericUpDown();
            this.labelConfidenceLevel = new System.Windows.Forms.Label();
            this.textBoxConfidenceLevelViewer = new System.Windows.Forms.TextBox();
            this.buttonSetCylatroClose = new System.Windows.Forms.Button();
            this.groupBoxDetection.SuspendLayout();
            this.panelMeasType.SuspendLayout();
            this.panelPAMPattern.SuspendLayout();
            this.groupBoxThreshold.SuspendLayout();
            this.panelCylatroErrThr.SuspendLayout();
            this.panelCylatroErrCnt.SuspendLayout();
            this.panelCylatroHighErrRate.SuspendLayout();
            this.groupBoxSearchType.SuspendLayout();
            this.panelCylatroFrequencyBandGuide.SuspendLayout();
            this.panelCylatroLinStep.SuspendLayout();
            this.panelCylatroLogStep.SuspendLayout();
            this.groupBoxTimer.SuspendLayout();
            this.groupBoxConfidenceLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroErrorCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroHighlightErrorBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroHighlightErrorRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLinStepHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLinStepMid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLinStepLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLinStepVlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLogStepHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLogStepMid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLogStepLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLogStepVlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroWaitingTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSettlingTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroGaitingTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumOfErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxDetection
            // 
            this.groupBoxDetection.Controls.Add(this.panelMeasType);
            this.groupBoxDetection.Controls.Add(this.labelUnit);
            this.groupBoxDetection.Controls.Add(this.comboBoxCylatroDetectionUnit);
            this.groupBoxDetection.Controls.Add(this.comboBoxCylatroJudgeTarget);
            this.groupBoxDetection.Controls.Add(this.panelPAMPattern);
            this.groupBoxDetection.Controls.Add(this.buttonPAMManualSettingOpen);
            this.groupBoxDetection.Location = new System.Drawing.Point(8, 6);
            this.groupBoxDetection.Name = "groupBoxDetection";
            this.groupBoxDetection.Size = new System.Drawing.Size(354, 86);
            this.groupBoxDetection.Text = "Detection";
            // 
            // panelMeasType
            // 
            this.panelMeasType.Controls.Add(this.labelMeasType);
            this.panelMeasType.Controls.Add(this.comboBoxCylatroMeasTypeSelect);
            this.panelMeasType.Location = new System.Drawing.Point(3, 16);
            this.panelMeasType.Name = "panelMeasType";
            this.panelMeasType.Size = new System.Drawing.Size(172, 30);
            // 
            // labelMeasType
            // 
            this.labelMeasType.AutoSize = true;
            this.labelMeasType.Location = new System.Drawing.Point(6, 7);
            this.labelMeasType.Name = "labelMeasType";
            this.labelMeasType.Text = "Type";
            // 
            // comboBoxCylatroMeasTypeSelect
            // 
            this.comboBoxCylatroMeasTypeSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCylatroMeasTypeSelect.Location = new System.Drawing.Point(47, 4);
            this.comboBoxCylatroMeasTypeSelect.Name = "comboBoxCylatroMeasTypeSelect";
            this.comboBoxCylatroMeasTypeSelect.Size = new System.Drawing.Size(120, 21);
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(181, 23);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Text = "Unit";
            // 
            // comboBoxCylatroDetectionUnit
            // 
            this.comboBoxCylatroDetectionUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCylatroDetectionUnit.Location = new System.Drawing.Point(232, 20);
            this.comboBoxCylatroDetectionUnit.Name = "comboBoxCylatroDetectionUnit";
            this.comboBoxCylatroDetectionUnit.Size = new System.Drawing.Size(109, 21);
            // 
            // comboBoxCylatroJudgeTarget
            // 
            this.comboBoxCylatroJudgeTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCylatroJudgeTarget.Location = new System.Drawing.Point(232, 20);
            this.comboBoxCylatroJudgeTarget.Name = "comboBoxCylatroJudgeTarget";
            this.comboBoxCylatroJudgeTarget.Size = new System.Drawing.Size(109, 21);
            this.comboBoxCylatroJudgeTarget.Visible = false;
            // 
            // panelPAMPattern
            // 
            this.panelPAMPattern.Controls.Add(this.labelPAMPattern);
            this.panelPAMPattern.Controls.Add(this.comboBoxPAMPatternSelect);
            this.panelPAMPattern.Location = new System.Drawing.Point(3, 48);
            this.panelPAMPattern.Name = "panelPAMPattern";
            this.panelPAMPattern.Size = new System.Drawing.Size(220, 30);
            this.panelPAMPattern.Visible = false;
            // 
            // labelPAMPattern
            // 
            this.labelPAMPattern.AutoSize = true;
            this.labelPAMPattern.Location = new System.Drawing.Point(6, 7);
            this.labelPAMPattern.Name = "labelPAMPattern";
            this.labelPAMPattern.Text = "Pattern";
            // 
            // comboBoxPAMPatternSelect
            // 
            this.comboBoxPAMPatternSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPAMPatternSelect.Location = new System.Drawing.Point(60, 4);
            this.comboBoxPAMPatternSelect.Name = "comboBoxPAMPatternSelect";
            this.comboBoxPAMPatternSelect.Size = new System.Drawing.Size(150, 21);
            // 
            // buttonPAMManualSettingOpen
            // 
            this.buttonPAMManualSettingOpen.Location = new System.Drawing.Point(232, 50);
            this.buttonPAMManualSettingOpen.Name = "buttonPAMManualSettingOpen";
            this.buttonPAMManualSettingOpen.Size = new System.Drawing.Size(109, 25);
            this.buttonPAMManualSettingOpen.Text = "Manual Setting...";
            this.buttonPAMManualSettingOpen.UseVisualStyleBackColor = true;
            this.buttonPAMManualSettingOpen.Visible = false;
            // 
            // groupBoxThreshold
            // 
            this.groupBoxThreshold.Controls.Add(this.panelCylatroErrThr);
            this.groupBoxThreshold.Controls.Add(this.panelCylatroErrCnt);
            this.groupBoxThreshold.Controls.Add(this.panelCylatroHighErrRate);
            this.groupBoxThreshold.Location = new System.Drawing.Point(8, 96);
            this.groupBoxThreshold.Name = "groupBoxThreshold";
            this.groupBoxThreshold.Size = new System.Drawing.Size(354, 56);
            this.groupBoxThreshold.Text = "Threshold";
            // 
            // panelCylatroErrThr
            // 
            this.panelCylatroErrThr.Controls.Add(this.labelThresholdBer);
            this.panelCylatroErrThr.Controls.Add(this.comboBoxCylatroThresholdBer);
            this.panelCylatroErrThr.Location = new System.Drawing.Point(3, 18);
            this.panelCylatroErrThr.Name = "panelCylatroErrThr";
            this.panelCylatroErrThr.Size = new System.Drawing.Size(160, 30);
            // 
            // labelThresholdBer
            // 
            this.labelThresholdBer.AutoSize = true;
            this.labelThresholdBer.Location = new System.Drawing.Point(6, 7);
            this.labelThresholdBer.Name = "labelThresholdBer";
            this.labelThresholdBer.Text = "BER";
            // 
            // comboBoxCylatroThresholdBer
            // 
            this.comboBoxCylatroThresholdBer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCylatroThresholdBer.Location = new System.Drawing.Point(47, 4);
            this.comboBoxCylatroThresholdBer.Name = "comboBoxCylatroThresholdBer";
            this.comboBoxCylatroThresholdBer.Size = new System.Drawing.Size(105, 21);
            // 
            // panelCylatroErrCnt
            // 
            this.panelCylatroErrCnt.Controls.Add(this.labelErrorCount);
            this.panelCylatroErrCnt.Controls.Add(this.numericUpDownCylatroErrorCount);
            this.panelCylatroErrCnt.Location = new System.Drawing.Point(3, 18);
            this.panelCylatroErrCnt.Name = "panelCylatroErrCnt";
            this.panelCylatroErrCnt.Size = new System.Drawing.Size(160, 30);
            this.panelCylatroErrCnt.Visible = false;
            // 
            // labelErrorCount
            // 
            this.labelErrorCount.AutoSize = true;
            this.labelErrorCount.Location = new System.Drawing.Point(6, 7);
            this.labelErrorCount.Name = "labelErrorCount";
            this.labelErrorCount.Text = "Errors";
            // 
            // numericUpDownCylatroErrorCount
            // 
            this.numericUpDownCylatroErrorCount.Location = new System.Drawing.Point(57, 4);
            this.numericUpDownCylatroErrorCount.Name = "numericUpDownCylatroErrorCount";
            this.numericUpDownCylatroErrorCount.Size = new System.Drawing.Size(95, 20);
            // 
            // panelCylatroHighErrRate
            // 
            this.panelCylatroHighErrRate.Controls.Add(this.labelHighlight);
            this.panelCylatroHighErrRate.Controls.Add(this.numericUpDownCylatroHighlightErrorBase);
            this.panelCylatroHighErrRate.Controls.Add(this.labelHighlightExp);
            this.panelCylatroHighErrRate.Controls.Add(this.numericUpDownCylatroHighlightErrorRate);
            this.panelCylatroHighErrRate.Location = new System.Drawing.Point(168, 18);
            this.panelCylatroHighErrRate.Name = "panelCylatroHighErrRate";
            this.panelCylatroHighErrRate.Size = new System.Drawing.Size(182, 30);
            // 
            // labelHighlight
            // 
            this.labelHighlight.AutoSize = true;
            this.labelHighlight.Location = new System.Drawing.Point(3, 7);
            this.labelHighlight.Name = "labelHighlight";
            this.labelHighlight.Text = "Highlight";
            // 
            // numericUpDownCylatroHighlightErrorBase
            // 
            this.numericUpDownCylatroHighlightErrorBase.DecimalPlaces = 1;
            this.numericUpDownCylatroHighlightErrorBase.Location = new System.Drawing.Point(58, 4);
            this.numericUpDownCylatroHighlightErrorBase.Name = "numericUpDownCylatroHighlightErrorBase";
            this.numericUpDownCylatroHighlightErrorBase.Size = new System.Drawing.Size(50, 20);
            // 
            // labelHighlightExp
            // 
            this.labelHighlightExp.AutoSize = true;
            this.labelHighlightExp.Location = new System.Drawing.Point(110, 7);
            this.labelHighlightExp.Name = "labelHighlightExp";
            this.labelHighlightExp.Text = "E-";
            // 
            // numericUpDownCylatroHighlightErrorRate
            // 
            this.numericUpDownCylatroHighlightErrorRate.Location = new System.Drawing.Point(130, 4);
            this.numericUpDownCylatroHighlightErrorRate.Name = "numericUpDownCylatroHighlightErrorRate";
            this.numericUpDownCylatroHighlightErrorRate.Size = new System.Drawing.Size(45, 20);
            // 
            // groupBoxSearchType
            // 
            this.groupBoxSearchType.Controls.Add(this.comboBoxCylatroDirectionSearch);
            this.groupBoxSearchType.Controls.Add(this.comboBoxCylatroDirectionSearchForEstimate);
            this.groupBoxSearchType.Controls.Add(this.buttonSJStep);
            this.groupBoxSearchType.Controls.Add(this.labelAutoSearch);
            this.groupBoxSearchType.Controls.Add(this.comboBoxCylatroAutoSearchOnOff);
            this.groupBoxSearchType.Controls.Add(this.labelCylatroStep);
            this.groupBoxSearchType.Controls.Add(this.labelCylatroRatio);
            this.groupBoxSearchType.Controls.Add(this.panelCylatroFrequencyBandGuide);
            this.groupBoxSearchType.Controls.Add(this.panelCylatroLinStep);
            this.groupBoxSearchType.Controls.Add(this.panelCylatroLogStep);
            this.groupBoxSearchType.Controls.Add(this.panelCylatroStepResolution);
            this.groupBoxSearchType.Controls.Add(this.panelCylatroBinStep);
            this.groupBoxSearchType.Location = new System.Drawing.Point(8, 156);
            this.groupBoxSearchType.Name = "groupBoxSearchType";
            this.groupBoxSearchType.Size = new System.Drawing.Size(354, 196);
            this.groupBoxSearchType.Text = "Search Type";
            // 
            // comboBoxCylatroDirectionSearch
            // 
            this.comboBoxCylatroDirectionSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCylatroDirectionSearch.Location = new System.Drawing.Point(9, 20);
            this.comboBoxCylatroDirectionSearch.Name = "comboBoxCylatroDirectionSearch";
            this.comboBoxCylatroDirectionSearch.Size = new System.Drawing.Size(150, 21);
            // 
            // comboBoxCylatroDirectionSearchForEstimate
            // 
            this.comboBoxCylatroDirectionSearchForEstimate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCylatroDirectionSearchForEstimate.Location = new System.Drawing.Point(9, 20);
            this.comboBoxCylatroDirectionSearchForEstimate.Name = "comboBoxCylatroDirectionSearchForEstimate";
            this.comboBoxCylatroDirectionSearchForEstimate.Size = new System.Drawing.Size(150, 21);
            this.comboBoxCylatroDirectionSearchForEstimate.Visible = false;
            // 
            // buttonSJStep
            // 
            this.buttonSJStep.Location = new System.Drawing.Point(252, 18);
            this.buttonSJStep.Name = "buttonSJStep";
            this.buttonSJStep.Size = new System.Drawing.Size(90, 25);
            this.buttonSJStep.Text = "SJ Step...";
            this.buttonSJStep.UseVisualStyleBackColor = true;
            // 
            // labelAutoSearch
            // 
            this.labelAutoSearch.AutoSize = true;
            this.labelAutoSearch.Location = new System.Drawing.Point(9, 52);
            this.labelAutoSearch.Name = "labelAutoSearch";
            this.labelAutoSearch.Text = "Auto Search";
            // 
            // comboBoxCylatroAutoSearchOnOff
            // 
            this.comboBoxCylatroAutoSearchOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCylatroAutoSearchOnOff.Location = new System.Drawing.Point(80, 49);
            this.comboBoxCylatroAutoSearchOnOff.Name = "comboBoxCylatroAutoSearchOnOff";
            this.comboBoxCylatroAutoSearchOnOff.Size = new System.Drawing.Size(60, 21);
            // 
            // labelCylatroStep
            // 
            this.labelCylatroStep.AutoSize = true;
            this.labelCylatroStep.Location = new System.Drawing.Point(152, 52);
            this.labelCylatroStep.Name = "labelCylatroStep";
            this.labelCylatroStep.Text = "Step";
            // 
            // labelCylatroRatio
            // 
            this.labelCylatroRatio.AutoSize = true;
            this.labelCylatroRatio.Location = new System.Drawing.Point(152, 52);
            this.labelCylatroRatio.Name = "labelCylatroRatio";
            this.labelCylatroRatio.Text = "Ratio";
            this.labelCylatroRatio.Visible = false;
            // 
            // panelCylatroFrequencyBandGuide
            // 
            this.panelCylatroFrequencyBandGuide.Controls.Add(this.labelBandHigh);
            this.panelCylatroFrequencyBandGuide.Controls.Add(this.labelBandMid);
            this.panelCylatroFrequencyBandGuide.Controls.Add(this.labelBandLow);
            this.panelCylatroFrequencyBandGuide.Controls.Add(this.labelBandVlow);
            this.panelCylatroFrequencyBandGuide.Location = new System.Drawing.Point(6, 77);
            this.panelCylatroFrequencyBandGuide.Name = "panelCylatroFrequencyBandGuide";
            this.panelCylatroFrequencyBandGuide.Size = new System.Drawing.Size(140, 110);
            // 
            // labelBandHigh
            // 
            this.labelBandHigh.AutoSize = true;
            this.labelBandHigh.Location = new System.Drawing.Point(3, 6);
            this.labelBandHigh.Name = "labelBandHigh";
            this.labelBandHigh.Text = "High frequency";
            // 
            // labelBandMid
            // 
            this.labelBandMid.AutoSize = true;
            this.labelBandMid.Location = new System.Drawing.Point(3, 32);
            this.labelBandMid.Name = "labelBandMid";
            this.labelBandMid.Text = "Middle frequency";
            // 
            // labelBandLow
            // 
            this.labelBandLow.AutoSize = true;
            this.labelBandLow.Location = new System.Drawing.Point(3, 58);
            this.labelBandLow.Name = "labelBandLow";
            this.labelBandLow.Text = "Low frequency";
            // 
            // labelBandVlow
            // 
            this.labelBandVlow.AutoSize = true;
            this.labelBandVlow.Location = new System.Drawing.Point(3, 84);
            this.labelBandVlow.Name = "labelBandVlow";
            this.labelBandVlow.Text = "Very low frequency";
            // 
            // panelCylatroLinStep
            // 
            this.panelCylatroLinStep.Controls.Add(this.numericUpDownCylatroLinStepHigh);
            this.panelCylatroLinStep.Controls.Add(this.numericUpDownCylatroLinStepMid);
            this.panelCylatroLinStep.Controls.Add(this.numericUpDownCylatroLinStepLow);
            this.panelCylatroLinStep.Controls.Add(this.numericUpDownCylatroLinStepVlow);
            this.panelCylatroLinStep.Location = new System.Drawing.Point(149, 77);
            this.panelCylatroLinStep.Name = "panelCylatroLinStep";
            this.panelCylatroLinStep.Size = new System.Drawing.Size(100, 110);
            // 
            // numericUpDownCylatroLinStepHigh
            // 
            this.numericUpDownCylatroLinStepHigh.Location = new System.Drawing.Point(3, 3);
            this.numericUpDownCylatroLinStepHigh.Name = "numericUpDownCylatroLinStepHigh";
            this.numericUpDownCylatroLinStepHigh.Size = new System.Drawing.Size(90, 20);
            // 
            // numericUpDownCylatroLinStepMid
            // 
            this.numericUpDownCylatroLinStepMid.Location = new System.Drawing.Point(3, 29);
            this.numericUpDownCylatroLinStepMid.Name = "numericUpDownCylatroLinStepMid";
            this.numericUpDownCylatroLinStepMid.Size = new System.Drawing.Size(90, 20);
            // 
            // numericUpDownCylatroLinStepLow
            // 
            this.numericUpDownCylatroLinStepLow.Location = new System.Drawing.Point(3, 55);
            this.numericUpDownCylatroLinStepLow.Name = "numericUpDownCylatroLinStepLow";
            this.numericUpDownCylatroLinStepLow.Size = new System.Drawing.Size(90, 20);
            // 
            // numericUpDownCylatroLinStepVlow
            // 
            this.numericUpDownCylatroLinStepVlow.Location = new System.Drawing.Point(3, 81);
            this.numericUpDownCylatroLinStepVlow.Name = "numericUpDownCylatroLinStepVlow";
            this.numericUpDownCylatroLinStepVlow.Size = new System.Drawing.Size(90, 20);
            // 
            // panelCylatroLogStep
            // 
            this.panelCylatroLogStep.Controls.Add(this.numericUpDownCylatroLogStepHigh);
            this.panelCylatroLogStep.Controls.Add(this.numericUpDownCylatroLogStepMid);
            this.panelCylatroLogStep.Controls.Add(this.numericUpDownCylatroLogStepLow);
            this.panelCylatroLogStep.Controls.Add(this.numericUpDownCylatroLogStepVlow);
            this.panelCylatroLogStep.Location = new System.Drawing.Point(149, 77);
            this.panelCylatroLogStep.Name = "panelCylatroLogStep";
            this.panelCylatroLogStep.Size = new System.Drawing.Size(100, 110);
            this.panelCylatroLogStep.Visible = false;
            // 
            // numericUpDownCylatroLogStepHigh
            // 
            this.numericUpDownCylatroLogStepHigh.Location = new System.Drawing.Point(3, 3);
            this.numericUpDownCylatroLogStepHigh.Name = "numericUpDownCylatroLogStepHigh";
            this.numericUpDownCylatroLogStepHigh.Size = new System.Drawing.Size(90, 20);
            // 
            // numericUpDownCylatroLogStepMid
            // 
            this.numericUpDownCylatroLogStepMid.Location = new System.Drawing.Point(3, 29);
            this.numericUpDownCylatroLogStepMid.Name = "numericUpDownCylatroLogStepMid";
            this.numericUpDownCylatroLogStepMid.Size = new System.Drawing.Size(90, 20);
            // 
            // numericUpDownCylatroLogStepLow
            // 
            this.numericUpDownCylatroLogStepLow.Location = new System.Drawing.Point(3, 55);
            this.numericUpDownCylatroLogStepLow.Name = "numericUpDownCylatroLogStepLow";
            this.numericUpDownCylatroLogStepLow.Size = new System.Drawing.Size(90, 20);
            // 
            // numericUpDownCylatroLogStepVlow
            // 
            this.numericUpDownCylatroLogStepVlow.Location = new System.Drawing.Point(3, 81);
            this.numericUpDownCylatroLogStepVlow.Name = "numericUpDownCylatroLogStepVlow";
            this.numericUpDownCylatroLogStepVlow.Size = new System.Drawing.Size(90, 20);
            // 
            // panelCylatroStepResolution
            // 
            this.panelCylatroStepResolution.Location = new System.Drawing.Point(255, 77);
            this.panelCylatroStepResolution.Name = "panelCylatroStepResolution";
            this.panelCylatroStepResolution.Size = new System.Drawing.Size(90, 50);
            this.panelCylatroStepResolution.Visible = false;
            // 
            // panelCylatroBinStep
            // 
            this.panelCylatroBinStep.Location = new System.Drawing.Point(255, 133);
            this.panelCylatroBinStep.Name = "panelCylatroBinStep";
            this.panelCylatroBinStep.Size = new System.Drawing.Size(90, 50);
            this.panelCylatroBinStep.Visible = false;
            // 
            // groupBoxTimer
            // 
            this.groupBoxTimer.Controls.Add(this.labelWaitingTimer);
            this.groupBoxTimer.Controls.Add(this.numericUpDownCylatroWaitingTimer);
            this.groupBoxTimer.Controls.Add(this.labelSettlingTimer);
            this.groupBoxTimer.Controls.Add(this.numericUpDownCylatroSettlingTimer);
            this.groupBoxTimer.Controls.Add(this.lableGatingTimer);
            this.groupBoxTimer.Controls.Add(this.numericUpDownCylatroGaitingTimer);
            this.groupBoxTimer.Location = new System.Drawing.Point(8, 356);
            this.groupBoxTimer.Name = "groupBoxTimer";
            this.groupBoxTimer.Size = new System.Drawing.Size(354, 90);
            this.groupBoxTimer.Text = "Timer";
            // 
            // labelWaitingTimer
            // 
            this.labelWaitingTimer.AutoSize = true;
            this.labelWaitingTimer.Location = new System.Drawing.Point(9, 21);
            this.labelWaitingTimer.Name = "labelWaitingTimer";
            this.labelWaitingTimer.Text = "Waiting Time [s]";
            // 
            // numericUpDownCylatroWaitingTimer
            // 
            this.numericUpDownCylatroWaitingTimer.Location = new System.Drawing.Point(152, 18);
            this.numericUpDownCylatroWaitingTimer.Name = "numericUpDownCylatroWaitingTimer";
            this.numericUpDownCylatroWaitingTimer.Size = new System.Drawing.Size(90, 20);
            // 
            // labelSettlingTimer
            // 
            this.labelSettlingTimer.AutoSize = true;
            this.labelSettlingTimer.Location = new System.Drawing.Point(9, 43);
            this.labelSettlingTimer.Name = "labelSettlingTimer";
            this.labelSettlingTimer.Text = "Settling Time [s]";
            // 
            // numericUpDownCylatroSettlingTimer
            // 
            this.numericUpDownCylatroSettlingTimer.Location = new System.Drawing.Point(152, 40);
            this.numericUpDownCylatroSettlingTimer.Name = "numericUpDownCylatroSettlingTimer";
            this.numericUpDownCylatroSettlingTimer.Size = new System.Drawing.Size(90, 20);
            // 
            // lableGatingTimer
            // 
            this.lableGatingTimer.AutoSize = true;
            this.lableGatingTimer.Location = new System.Drawing.Point(9, 65);
            this.lableGatingTimer.Name = "lableGatingTimer";
            this.lableGatingTimer.Text = "Gating Time [s]";
            // 
            // numericUpDownCylatroGaitingTimer
            // 
            this.numericUpDownCylatroGaitingTimer.Location = new System.Drawing.Point(152, 62);
            this.numericUpDownCylatroGaitingTimer.Name = "numericUpDownCylatroGaitingTimer";
            this.numericUpDownCylatroGaitingTimer.Size = new System.Drawing.Size(90, 20);
            // 
            // groupBoxConfidenceLevel
            // 
            this.groupBoxConfidenceLevel.Controls.Add(this.labelTargetBer);
            this.groupBoxConfidenceLevel.Controls.Add(this.comboBoxTargetBer);
            this.groupBoxConfidenceLevel.Controls.Add(this.labelNumOfErrors);
            this.groupBoxConfidenceLevel.Controls.Add(this.numericUpDownNumOfErrors);
            this.groupBoxConfidenceLevel.Controls.Add(this.labelConfidenceLevel);
            this.groupBoxConfidenceLevel.Controls.Add(this.textBoxConfidenceLevelViewer);
            this.groupBoxConfidenceLevel.Location = new System.Drawing.Point(8, 450);
            this.groupBoxConfidenceLevel.Name = "groupBoxConfidenceLevel";
            this.groupBoxConfidenceLevel.Size = new System.Drawing.Size(354, 100);
            this.groupBoxConfidenceLevel.Text = "Confidence Level";
            this.groupBoxConfidenceLevel.Visible = false;
            // 
            // labelTargetBer
            // 
            this.labelTargetBer.AutoSize = true;
            this.labelTargetBer.Location = new System.Drawing.Point(9, 23);
            this.labelTargetBer.Name = "labelTargetBer";
            this.labelTargetBer.Text = "Target BER";
            // 
            // comboBoxTargetBer
            // 
            this.comboBoxTargetBer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTargetBer.Location = new System.Drawing.Point(152, 20);
            this.comboBoxTargetBer.Name = "comboBoxTargetBer";
            this.comboBoxTargetBer.Size = new System.Drawing.Size(90, 21);
            // 
            // labelNumOfErrors
            // 
            this.labelNumOfErrors.AutoSize = true;
            this.labelNumOfErrors.Location = new System.Drawing.Point(9, 49);
            this.labelNumOfErrors.Name = "labelNumOfErrors";
            this.labelNumOfErrors.Text = "Number of Errors";
            // 
            // numericUpDownNumOfErrors
            // 
            this.numericUpDownNumOfErrors.Location = new System.Drawing.Point(152, 46);
            this.numericUpDownNumOfErrors.Name = "numericUpDownNumOfErrors";
            this.numericUpDownNumOfErrors.Size = new System.Drawing.Size(90, 20);
            // 
            // labelConfidenceLevel
            // 
            this.labelConfidenceLevel.AutoSize = true;
            this.labelConfidenceLevel.Location = new System.Drawing.Point(9, 75);
            this.labelConfidenceLevel.Name = "labelConfidenceLevel";
            this.labelConfidenceLevel.Text = "Confidence Level [%]";
            // 
            // textBoxConfidenceLevelViewer
            // 
            this.textBoxConfidenceLevelViewer.Location = new System.Drawing.Point(152, 72);
            this.textBoxConfidenceLevelViewer.Name = "textBoxConfidenceLevelViewer";
            this.textBoxConfidenceLevelViewer.ReadOnly = true;
            this.textBoxConfidenceLevelViewer.Size = new System.Drawing.Size(90, 20);
            // 
            // buttonSetCylatroClose
            // 
            this.buttonSetCylatroClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetCylatroClose.Location = new System.Drawing.Point(272, 456);
            this.buttonSetCylatroClose.Name = "buttonSetCylatroClose";
            this.buttonSetCylatroClose.Size = new System.Drawing.Size(90, 28);
            this.buttonSetCylatroClose.Text = "Close";
            this.buttonSetCylatroClose.UseVisualStyleBackColor = true;
            // 
            // Form_SetCylatro
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(370, 494);
            this.Controls.Add(this.groupBoxDetection);
            this.Controls.Add(this.groupBoxThreshold);
            this.Controls.Add(this.groupBoxSearchType);
            this.Controls.Add(this.groupBoxTimer);
            this.Controls.Add(this.groupBoxConfidenceLevel);
            this.Controls.Add(this.buttonSetCylatroClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SetCylatro";
            this.ShowInTaskbar = false;
            this.Text = "Jitter Tolerance Settings";
            this.groupBoxDetection.ResumeLayout(false);
            this.groupBoxDetection.PerformLayout();
            this.panelMeasType.ResumeLayout(false);
            this.panelMeasType.PerformLayout();
            this.panelPAMPattern.ResumeLayout(false);
            this.panelPAMPattern.PerformLayout();
            this.groupBoxThreshold.ResumeLayout(false);
            this.panelCylatroErrThr.ResumeLayout(false);
            this.panelCylatroErrThr.PerformLayout();
            this.panelCylatroErrCnt.ResumeLayout(false);
            this.panelCylatroErrCnt.PerformLayout();
            this.panelCylatroHighErrRate.ResumeLayout(false);
            this.panelCylatroHighErrRate.PerformLayout();
            this.groupBoxSearchType.ResumeLayout(false);
            this.groupBoxSearchType.PerformLayout();
            this.panelCylatroFrequencyBandGuide.ResumeLayout(false);
            this.panelCylatroFrequencyBandGuide.PerformLayout();
            this.panelCylatroLinStep.ResumeLayout(false);
            this.panelCylatroLogStep.ResumeLayout(false);
            this.groupBoxTimer.ResumeLayout(false);
            this.groupBoxTimer.PerformLayout();
            this.groupBoxConfidenceLevel.ResumeLayout(false);
            this.groupBoxConfidenceLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroErrorCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroHighlightErrorBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroHighlightErrorRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLinStepHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLinStepMid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLinStepLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLinStepVlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLogStepHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLogStepMid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLogStepLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroLogStepVlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroWaitingTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroSettlingTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCylatroGaitingTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumOfErrors)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDetection;
        public System.Windows.Forms.Panel panelMeasType;
        public System.Windows.Forms.Label labelMeasType;
        public System.Windows.Forms.ComboBox comboBoxCylatroMeasTypeSelect;
        public System.Windows.Forms.Label labelUnit;
        public System.Windows.Forms.ComboBox comboBoxCylatroDetectionUnit;
        public System.Windows.Forms.ComboBox comboBoxCylatroJudgeTarget;
        public System.Windows.Forms.Panel panelPAMPattern;
        private System.Windows.Forms.Label labelPAMPattern;
        public System.Windows.Forms.ComboBox comboBoxPAMPatternSelect;
        public System.Windows.Forms.Button buttonPAMManualSettingOpen;
        private System.Windows.Forms.GroupBox groupBoxThreshold;
        public System.Windows.Forms.Panel panelCylatroErrThr;
        private System.Windows.Forms.Label labelThresholdBer;
        public System.Windows.Forms.ComboBox comboBoxCylatroThresholdBer;
        public System.Windows.Forms.Panel panelCylatroErrCnt;
        private System.Windows.Forms.Label labelErrorCount;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroErrorCount;
        public System.Windows.Forms.Panel panelCylatroHighErrRate;
        private System.Windows.Forms.Label labelHighlight;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroHighlightErrorBase;
        private System.Windows.Forms.Label labelHighlightExp;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroHighlightErrorRate;
        public System.Windows.Forms.GroupBox groupBoxSearchType;
        public System.Windows.Forms.ComboBox comboBoxCylatroDirectionSearch;
        public System.Windows.Forms.ComboBox comboBoxCylatroDirectionSearchForEstimate;
        public System.Windows.Forms.Button buttonSJStep;
        private System.Windows.Forms.Label labelAutoSearch;
        public System.Windows.Forms.ComboBox comboBoxCylatroAutoSearchOnOff;
        public System.Windows.Forms.Label labelCylatroStep;
        public System.Windows.Forms.Label labelCylatroRatio;
        public System.Windows.Forms.Panel panelCylatroFrequencyBandGuide;
        private System.Windows.Forms.Label labelBandHigh;
        private System.Windows.Forms.Label labelBandMid;
        private System.Windows.Forms.Label labelBandLow;
        private System.Windows.Forms.Label labelBandVlow;
        public System.Windows.Forms.Panel panelCylatroLinStep;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroLinStepHigh;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroLinStepMid;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroLinStepLow;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroLinStepVlow;
        public System.Windows.Forms.Panel panelCylatroLogStep;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroLogStepHigh;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroLogStepMid;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroLogStepLow;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroLogStepVlow;
        public System.Windows.Forms.Panel panelCylatroStepResolution;
        public System.Windows.Forms.Panel panelCylatroBinStep;
        private System.Windows.Forms.GroupBox groupBoxTimer;
        private System.Windows.Forms.Label labelWaitingTimer;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroWaitingTimer;
        private System.Windows.Forms.Label labelSettlingTimer;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroSettlingTimer;
        public System.Windows.Forms.Label lableGatingTimer;
        public System.Windows.Forms.NumericUpDown numericUpDownCylatroGaitingTimer;
        public System.Windows.Forms.GroupBox groupBoxConfidenceLevel;
        private System.Windows.Forms.Label labelTargetBer;
        public System.Windows.Forms.ComboBox comboBoxTargetBer;
        private System.Windows.Forms.Label labelNumOfErrors;
        public System.Windows.Forms.NumericUpDown numericUpDownNumOfErrors;
        private System.Windows.Forms.Label labelConfidenceLevel;
        public System.Windows.Forms.TextBox textBoxConfidenceLevelViewer;
        public System.Windows.Forms.Button buttonSetCylatroClose;
    }
}

namespace AdjustPAM.View.SubControls
{
    partial class TxContorol
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxPAM4EnlargeEye = new System.Windows.Forms.ComboBox();
            this.checkBoxOutputSW = new System.Windows.Forms.CheckBox();
            this.labelOutput = new System.Windows.Forms.Label();
            this.comboBoxOutputType = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelEmphasis = new System.Windows.Forms.Panel();
            this.buttonEmphasisAdjustNonLinearEye = new System.Windows.Forms.Button();
            this.buttonEmphasisAdjustMiddleEye = new System.Windows.Forms.Button();
            this.buttonEmphasisAdjustUpperLowerEye = new System.Windows.Forms.Button();
            this.checkBoxEmphasisTracking = new System.Windows.Forms.CheckBox();
            this.labelEmphasisSetting = new System.Windows.Forms.Label();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelSkewUnit = new System.Windows.Forms.Label();
            this.numericUpDownSkew = new System.Windows.Forms.NumericUpDown();
            this.labelSkew = new System.Windows.Forms.Label();
            this.checkBoxSkewAdjustment = new System.Windows.Forms.CheckBox();
            this.panelPattern = new System.Windows.Forms.Panel();
            this.comboBoxTxPattern = new System.Windows.Forms.ComboBox();
            this.labelPattern = new System.Windows.Forms.Label();
            this.checkBoxPatternTracking = new System.Windows.Forms.CheckBox();
            this.skewAdjustmentControl = new AdjustPAM.View.SubControls.SkewAdjustControl();
            this.txPAM4Lower = new AdjustPAM.View.SubControls.TxPAM4Lower();
            this.txPAM4Middle = new AdjustPAM.View.SubControls.TxPAM4Middle();
            this.txPAM4Upper = new AdjustPAM.View.SubControls.TxPAM4Upper();
            this.txNRZ = new AdjustPAM.View.SubControls.TxNRZ();
            this.panel1.SuspendLayout();
            this.panelEmphasis.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkew)).BeginInit();
            this.panelPattern.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxPAM4EnlargeEye
            // 
            this.comboBoxPAM4EnlargeEye.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPAM4EnlargeEye.Location = new System.Drawing.Point(178, 3);
            this.comboBoxPAM4EnlargeEye.Name = "comboBoxPAM4EnlargeEye";
            this.comboBoxPAM4EnlargeEye.Size = new System.Drawing.Size(182, 27);
            this.comboBoxPAM4EnlargeEye.TabIndex = 8;
            // 
            // checkBoxOutputSW
            // 
            this.checkBoxOutputSW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxOutputSW.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxOutputSW.Location = new System.Drawing.Point(92, 90);
            this.checkBoxOutputSW.Name = "checkBoxOutputSW";
            this.checkBoxOutputSW.Size = new System.Drawing.Size(99, 30);
            this.checkBoxOutputSW.TabIndex = 9;
            this.checkBoxOutputSW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxOutputSW.UseVisualStyleBackColor = true;
            // 
            // labelOutput
            // 
            this.labelOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOutput.Location = new System.Drawing.Point(10, 91);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(80, 29);
            this.labelOutput.TabIndex = 10;
            this.labelOutput.Text = "Output";
            this.labelOutput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelOutput.Click += new System.EventHandler(this.labelOutput_Click);
            // 
            // comboBoxOutputType
            // 
            this.comboBoxOutputType.DisplayMember = "PAM4";
            this.comboBoxOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputType.Location = new System.Drawing.Point(94, 3);
            this.comboBoxOutputType.Name = "comboBoxOutputType";
            this.comboBoxOutputType.Size = new System.Drawing.Size(80, 27);
            this.comboBoxOutputType.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelEmphasis);
            this.panel1.Controls.Add(this.comboBoxOutputType);
            this.panel1.Controls.Add(this.comboBoxPAM4EnlargeEye);
            this.panel1.Font = new System.Drawing.Font("Calibri", 12F);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(372, 94);
            this.panel1.TabIndex = 15;
            // 
            // panelEmphasis
            // 
            this.panelEmphasis.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEmphasis.Controls.Add(this.buttonEmphasisAdjustNonLinearEye);
            this.panelEmphasis.Controls.Add(this.buttonEmphasisAdjustMiddleEye);
            this.panelEmphasis.Controls.Add(this.buttonEmphasisAdjustUpperLowerEye);
            this.panelEmphasis.Controls.Add(this.checkBoxEmphasisTracking);
            this.panelEmphasis.Controls.Add(this.labelEmphasisSetting);
            this.panelEmphasis.Location = new System.Drawing.Point(7, 34);
            this.panelEmphasis.Name = "panelEmphasis";
            this.panelEmphasis.Size = new System.Drawing.Size(353, 55);
            this.panelEmphasis.TabIndex = 18;
            // 
            // buttonEmphasisAdjustNonLinearEye
            // 
            this.buttonEmphasisAdjustNonLinearEye.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEmphasisAdjustNonLinearEye.Location = new System.Drawing.Point(197, 19);
            this.buttonEmphasisAdjustNonLinearEye.Name = "buttonEmphasisAdjustNonLinearEye";
            this.buttonEmphasisAdjustNonLinearEye.Size = new System.Drawing.Size(113, 28);
            this.buttonEmphasisAdjustNonLinearEye.TabIndex = 11;
            this.buttonEmphasisAdjustNonLinearEye.Text = "Non Linear Upper";
            this.buttonEmphasisAdjustNonLinearEye.UseVisualStyleBackColor = true;
            // 
            // buttonEmphasisAdjustMiddleEye
            // 
            this.buttonEmphasisAdjustMiddleEye.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEmphasisAdjustMiddleEye.Location = new System.Drawing.Point(11, 19);
            this.buttonEmphasisAdjustMiddleEye.Name = "buttonEmphasisAdjustMiddleEye";
            this.buttonEmphasisAdjustMiddleEye.Size = new System.Drawing.Size(87, 28);
            this.buttonEmphasisAdjustMiddleEye.TabIndex = 11;
            this.buttonEmphasisAdjustMiddleEye.Text = "Middle";
            this.buttonEmphasisAdjustMiddleEye.UseVisualStyleBackColor = true;
            // 
            // buttonEmphasisAdjustUpperLowerEye
            // 
            this.buttonEmphasisAdjustUpperLowerEye.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEmphasisAdjustUpperLowerEye.Location = new System.Drawing.Point(104, 19);
            this.buttonEmphasisAdjustUpperLowerEye.Name = "buttonEmphasisAdjustUpperLowerEye";
            this.buttonEmphasisAdjustUpperLowerEye.Size = new System.Drawing.Size(87, 28);
            this.buttonEmphasisAdjustUpperLowerEye.TabIndex = 11;
            this.buttonEmphasisAdjustUpperLowerEye.Text = "Upper/Lower";
            this.buttonEmphasisAdjustUpperLowerEye.UseVisualStyleBackColor = true;
            // 
            // checkBoxEmphasisTracking
            // 
            this.checkBoxEmphasisTracking.AutoSize = true;
            this.checkBoxEmphasisTracking.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxEmphasisTracking.Location = new System.Drawing.Point(131, 3);
            this.checkBoxEmphasisTracking.Name = "checkBoxEmphasisTracking";
            this.checkBoxEmphasisTracking.Size = new System.Drawing.Size(70, 18);
            this.checkBoxEmphasisTracking.TabIndex = 12;
            this.checkBoxEmphasisTracking.Text = "Tracking";
            this.checkBoxEmphasisTracking.UseVisualStyleBackColor = true;
            // 
            // labelEmphasisSetting
            // 
            this.labelEmphasisSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEmphasisSetting.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEmphasisSetting.Location = new System.Drawing.Point(3, -5);
            this.labelEmphasisSetting.Name = "labelEmphasisSetting";
            this.labelEmphasisSetting.Size = new System.Drawing.Size(136, 32);
            this.labelEmphasisSetting.TabIndex = 10;
            this.labelEmphasisSetting.Text = "Emphasis Setting";
            this.labelEmphasisSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonDefault
            // 
            this.buttonDefault.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDefault.Location = new System.Drawing.Point(206, 90);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(113, 31);
            this.buttonDefault.TabIndex = 11;
            this.buttonDefault.Text = "Default";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelSkewUnit);
            this.panel2.Controls.Add(this.numericUpDownSkew);
            this.panel2.Controls.Add(this.labelSkew);
            this.panel2.Controls.Add(this.checkBoxSkewAdjustment);
            this.panel2.Location = new System.Drawing.Point(13, 325);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(347, 32);
            this.panel2.TabIndex = 16;
            // 
            // labelSkewUnit
            // 
            this.labelSkewUnit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSkewUnit.Location = new System.Drawing.Point(172, 2);
            this.labelSkewUnit.Name = "labelSkewUnit";
            this.labelSkewUnit.Size = new System.Drawing.Size(40, 27);
            this.labelSkewUnit.TabIndex = 10;
            this.labelSkewUnit.Text = "mUI";
            this.labelSkewUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownSkew
            // 
            this.numericUpDownSkew.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSkew.Location = new System.Drawing.Point(88, 3);
            this.numericUpDownSkew.Name = "numericUpDownSkew";
            this.numericUpDownSkew.Size = new System.Drawing.Size(78, 27);
            this.numericUpDownSkew.TabIndex = 7;
            this.numericUpDownSkew.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelSkew
            // 
            this.labelSkew.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSkew.Location = new System.Drawing.Point(3, 1);
            this.labelSkew.Name = "labelSkew";
            this.labelSkew.Size = new System.Drawing.Size(87, 29);
            this.labelSkew.TabIndex = 9;
            this.labelSkew.Text = "Data Delay";
            this.labelSkew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxSkewAdjustment
            // 
            this.checkBoxSkewAdjustment.Font = new System.Drawing.Font("Calibri", 12F);
            this.checkBoxSkewAdjustment.Location = new System.Drawing.Point(233, 3);
            this.checkBoxSkewAdjustment.Name = "checkBoxSkewAdjustment";
            this.checkBoxSkewAdjustment.Size = new System.Drawing.Size(95, 27);
            this.checkBoxSkewAdjustment.TabIndex = 8;
            this.checkBoxSkewAdjustment.Text = "Eye Skew";
            this.checkBoxSkewAdjustment.UseVisualStyleBackColor = true;
            // 
            // panelPattern
            // 
            this.panelPattern.Controls.Add(this.comboBoxTxPattern);
            this.panelPattern.Controls.Add(this.labelPattern);
            this.panelPattern.Location = new System.Drawing.Point(0, 385);
            this.panelPattern.Name = "panelPattern";
            this.panelPattern.Size = new System.Drawing.Size(367, 31);
            this.panelPattern.TabIndex = 18;
            // 
            // comboBoxTxPattern
            // 
            this.comboBoxTxPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTxPattern.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxTxPattern.Location = new System.Drawing.Point(66, 4);
            this.comboBoxTxPattern.Name = "comboBoxTxPattern";
            this.comboBoxTxPattern.Size = new System.Drawing.Size(289, 23);
            this.comboBoxTxPattern.TabIndex = 2;
            // 
            // labelPattern
            // 
            this.labelPattern.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPattern.Location = new System.Drawing.Point(1, 4);
            this.labelPattern.Name = "labelPattern";
            this.labelPattern.Size = new System.Drawing.Size(63, 24);
            this.labelPattern.TabIndex = 8;
            this.labelPattern.Text = "Pattern";
            this.labelPattern.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxPatternTracking
            // 
            this.checkBoxPatternTracking.Font = new System.Drawing.Font("Calibri", 12F);
            this.checkBoxPatternTracking.Location = new System.Drawing.Point(7, 359);
            this.checkBoxPatternTracking.Name = "checkBoxPatternTracking";
            this.checkBoxPatternTracking.Size = new System.Drawing.Size(175, 30);
            this.checkBoxPatternTracking.TabIndex = 495;
            this.checkBoxPatternTracking.Text = "Pattern Tracking";
            this.checkBoxPatternTracking.UseVisualStyleBackColor = true;
            // 
            // skewAdjustmentControl
            // 
            this.skewAdjustmentControl.BackColor = System.Drawing.Color.DarkBlue;
            this.skewAdjustmentControl.ForeColor = System.Drawing.Color.White;
            this.skewAdjustmentControl.Location = new System.Drawing.Point(30, 124);
            this.skewAdjustmentControl.Name = "skewAdjustmentControl";
            this.skewAdjustmentControl.Size = new System.Drawing.Size(320, 198);
            this.skewAdjustmentControl.TabIndex = 17;
            this.skewAdjustmentControl.Visible = false;
            // 
            // txPAM4Lower
            // 
            this.txPAM4Lower.BackgroundImage = global::AdjustPAM.Properties.Resources.l;
            this.txPAM4Lower.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.txPAM4Lower.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txPAM4Lower.Location = new System.Drawing.Point(0, 112);
            this.txPAM4Lower.Name = "txPAM4Lower";
            this.txPAM4Lower.Size = new System.Drawing.Size(372, 252);
            this.txPAM4Lower.TabIndex = 14;
            // 
            // txPAM4Middle
            // 
            this.txPAM4Middle.BackgroundImage = global::AdjustPAM.Properties.Resources.m;
            this.txPAM4Middle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.txPAM4Middle.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txPAM4Middle.Location = new System.Drawing.Point(0, 112);
            this.txPAM4Middle.Name = "txPAM4Middle";
            this.txPAM4Middle.Size = new System.Drawing.Size(372, 252);
            this.txPAM4Middle.TabIndex = 13;
            // 
            // txPAM4Upper
            // 
            this.txPAM4Upper.BackgroundImage = global::AdjustPAM.Properties.Resources.u;
            this.txPAM4Upper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.txPAM4Upper.Font = new System.Drawing.Font("Calibri", 12F);
            this.txPAM4Upper.Location = new System.Drawing.Point(0, 112);
            this.txPAM4Upper.Name = "txPAM4Upper";
            this.txPAM4Upper.Size = new System.Drawing.Size(372, 252);
            this.txPAM4Upper.TabIndex = 12;
            // 
            // txNRZ
            // 
            this.txNRZ.BackgroundImage = global::AdjustPAM.Properties.Resources.nrz;
            this.txNRZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.txNRZ.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txNRZ.Location = new System.Drawing.Point(0, 112);
            this.txNRZ.Name = "txNRZ";
            this.txNRZ.Size = new System.Drawing.Size(372, 252);
            this.txNRZ.TabIndex = 11;
            // 
            // TxContorol
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.checkBoxPatternTracking);
            this.Controls.Add(this.panelPattern);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.checkBoxOutputSW);
            this.Controls.Add(this.skewAdjustmentControl);
            this.Controls.Add(this.labelOutput);
            this.Controls.Add(this.txPAM4Lower);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txPAM4Middle);
            this.Controls.Add(this.txPAM4Upper);
            this.Controls.Add(this.txNRZ);
            this.Name = "TxContorol";
            this.Size = new System.Drawing.Size(372, 419);
            this.panel1.ResumeLayout(false);
            this.panelEmphasis.ResumeLayout(false);
            this.panelEmphasis.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkew)).EndInit();
            this.panelPattern.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label labelOutput;
        private TxNRZ txNRZ;
        private TxPAM4Upper txPAM4Upper;
        private TxPAM4Middle txPAM4Middle;
        private TxPAM4Lower txPAM4Lower;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelSkew;
        private System.Windows.Forms.ComboBox comboBoxPAM4EnlargeEye;
        private System.Windows.Forms.ComboBox comboBoxOutputType;
        private System.Windows.Forms.CheckBox checkBoxOutputSW;
        private System.Windows.Forms.NumericUpDown numericUpDownSkew;
        private System.Windows.Forms.Label labelSkewUnit;
        private System.Windows.Forms.CheckBox checkBoxSkewAdjustment;
        private SkewAdjustControl skewAdjustmentControl;
        private System.Windows.Forms.Button buttonDefault;
        public System.Windows.Forms.Button buttonEmphasisAdjustMiddleEye;
        public System.Windows.Forms.Button buttonEmphasisAdjustUpperLowerEye;
        public System.Windows.Forms.Label labelEmphasisSetting;
        public System.Windows.Forms.Button buttonEmphasisAdjustNonLinearEye;
        public System.Windows.Forms.CheckBox checkBoxEmphasisTracking;
        public System.Windows.Forms.Panel panelEmphasis;
        public System.Windows.Forms.Panel panelPattern;
        public System.Windows.Forms.ComboBox comboBoxTxPattern;
        public System.Windows.Forms.Label labelPattern;
        public System.Windows.Forms.CheckBox checkBoxPatternTracking;
    }
}

namespace AdjustPAM.View.SubControls
{
    partial class SkewAdjustControl
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.CheckBox checkBoxData1OutputSW;
        public System.Windows.Forms.NumericUpDown numericUpDownData1Skew;
        public System.Windows.Forms.NumericUpDown numericUpDownData2Skew;
        public System.Windows.Forms.CheckBox checkBoxData2OutputSW;
        public System.Windows.Forms.NumericUpDown numericUpDownData3Skew;
        public System.Windows.Forms.CheckBox checkBoxData3OutputSW;
        public System.Windows.Forms.Label labelData1;
        public System.Windows.Forms.Label labelData1SkewUnit;
        public System.Windows.Forms.Label labelOutput;
        public System.Windows.Forms.Label labelSkew;
        public System.Windows.Forms.Label labelData2SkewUnit;
        public System.Windows.Forms.Label labelData2;
        public System.Windows.Forms.Label labelData3SkewUnit;
        public System.Windows.Forms.Label labelData3;
        public System.Windows.Forms.Button buttonClose;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxData1OutputSW = new System.Windows.Forms.CheckBox();
            this.labelData1 = new System.Windows.Forms.Label();
            this.labelData1SkewUnit = new System.Windows.Forms.Label();
            this.numericUpDownData1Skew = new System.Windows.Forms.NumericUpDown();
            this.labelOutput = new System.Windows.Forms.Label();
            this.labelSkew = new System.Windows.Forms.Label();
            this.labelData2SkewUnit = new System.Windows.Forms.Label();
            this.numericUpDownData2Skew = new System.Windows.Forms.NumericUpDown();
            this.checkBoxData2OutputSW = new System.Windows.Forms.CheckBox();
            this.labelData2 = new System.Windows.Forms.Label();
            this.labelData3SkewUnit = new System.Windows.Forms.Label();
            this.numericUpDownData3Skew = new System.Windows.Forms.NumericUpDown();
            this.checkBoxData3OutputSW = new System.Windows.Forms.CheckBox();
            this.labelData3 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownData1Skew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownData2Skew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownData3Skew)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxData1OutputSW
            // 
            this.checkBoxData1OutputSW.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxData1OutputSW.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxData1OutputSW.Font = new System.Drawing.Font("Calibri", 12F);
            this.checkBoxData1OutputSW.ForeColor = System.Drawing.Color.Black;
            this.checkBoxData1OutputSW.Location = new System.Drawing.Point(80, 40);
            this.checkBoxData1OutputSW.Name = "checkBoxData1OutputSW";
            this.checkBoxData1OutputSW.Size = new System.Drawing.Size(80, 32);
            this.checkBoxData1OutputSW.TabIndex = 1;
            this.checkBoxData1OutputSW.Text = "Off";
            this.checkBoxData1OutputSW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxData1OutputSW.UseVisualStyleBackColor = false;
            // 
            // labelData1
            // 
            this.labelData1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelData1.Location = new System.Drawing.Point(16, 40);
            this.labelData1.Name = "labelData1";
            this.labelData1.Size = new System.Drawing.Size(64, 32);
            this.labelData1.TabIndex = 2;
            this.labelData1.Text = "Data 1";
            this.labelData1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelData1SkewUnit
            // 
            this.labelData1SkewUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelData1SkewUnit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.labelData1SkewUnit.Location = new System.Drawing.Point(264, 40);
            this.labelData1SkewUnit.Name = "labelData1SkewUnit";
            this.labelData1SkewUnit.Size = new System.Drawing.Size(40, 32);
            this.labelData1SkewUnit.TabIndex = 5;
            this.labelData1SkewUnit.Text = "mUI";
            this.labelData1SkewUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownData1Skew
            // 
            this.numericUpDownData1Skew.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownData1Skew.Location = new System.Drawing.Point(168, 43);
            this.numericUpDownData1Skew.Name = "numericUpDownData1Skew";
            this.numericUpDownData1Skew.Size = new System.Drawing.Size(80, 27);
            this.numericUpDownData1Skew.TabIndex = 2;
            this.numericUpDownData1Skew.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelOutput
            // 
            this.labelOutput.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOutput.Location = new System.Drawing.Point(80, 8);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(80, 24);
            this.labelOutput.TabIndex = 0;
            this.labelOutput.Text = "Output";
            // 
            // labelSkew
            // 
            this.labelSkew.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSkew.Location = new System.Drawing.Point(168, 8);
            this.labelSkew.Name = "labelSkew";
            this.labelSkew.Size = new System.Drawing.Size(80, 24);
            this.labelSkew.TabIndex = 1;
            this.labelSkew.Text = "Skew";
            // 
            // labelData2SkewUnit
            // 
            this.labelData2SkewUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelData2SkewUnit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelData2SkewUnit.Location = new System.Drawing.Point(264, 80);
            this.labelData2SkewUnit.Name = "labelData2SkewUnit";
            this.labelData2SkewUnit.Size = new System.Drawing.Size(40, 32);
            this.labelData2SkewUnit.TabIndex = 9;
            this.labelData2SkewUnit.Text = "mUI";
            this.labelData2SkewUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownData2Skew
            // 
            this.numericUpDownData2Skew.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownData2Skew.Location = new System.Drawing.Point(168, 83);
            this.numericUpDownData2Skew.Name = "numericUpDownData2Skew";
            this.numericUpDownData2Skew.Size = new System.Drawing.Size(80, 27);
            this.numericUpDownData2Skew.TabIndex = 4;
            this.numericUpDownData2Skew.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // checkBoxData2OutputSW
            // 
            this.checkBoxData2OutputSW.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxData2OutputSW.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxData2OutputSW.Font = new System.Drawing.Font("Calibri", 12F);
            this.checkBoxData2OutputSW.ForeColor = System.Drawing.Color.Black;
            this.checkBoxData2OutputSW.Location = new System.Drawing.Point(80, 80);
            this.checkBoxData2OutputSW.Name = "checkBoxData2OutputSW";
            this.checkBoxData2OutputSW.Size = new System.Drawing.Size(80, 32);
            this.checkBoxData2OutputSW.TabIndex = 3;
            this.checkBoxData2OutputSW.Text = "Off";
            this.checkBoxData2OutputSW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxData2OutputSW.UseVisualStyleBackColor = false;
            // 
            // labelData2
            // 
            this.labelData2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelData2.Location = new System.Drawing.Point(16, 80);
            this.labelData2.Name = "labelData2";
            this.labelData2.Size = new System.Drawing.Size(64, 32);
            this.labelData2.TabIndex = 6;
            this.labelData2.Text = "Data 2";
            this.labelData2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelData3SkewUnit
            // 
            this.labelData3SkewUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelData3SkewUnit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.labelData3SkewUnit.Location = new System.Drawing.Point(264, 120);
            this.labelData3SkewUnit.Name = "labelData3SkewUnit";
            this.labelData3SkewUnit.Size = new System.Drawing.Size(40, 32);
            this.labelData3SkewUnit.TabIndex = 13;
            this.labelData3SkewUnit.Text = "mUI";
            this.labelData3SkewUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownData3Skew
            // 
            this.numericUpDownData3Skew.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownData3Skew.Location = new System.Drawing.Point(168, 123);
            this.numericUpDownData3Skew.Name = "numericUpDownData3Skew";
            this.numericUpDownData3Skew.Size = new System.Drawing.Size(80, 27);
            this.numericUpDownData3Skew.TabIndex = 6;
            this.numericUpDownData3Skew.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // checkBoxData3OutputSW
            // 
            this.checkBoxData3OutputSW.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxData3OutputSW.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxData3OutputSW.Font = new System.Drawing.Font("Calibri", 12F);
            this.checkBoxData3OutputSW.ForeColor = System.Drawing.Color.Black;
            this.checkBoxData3OutputSW.Location = new System.Drawing.Point(80, 120);
            this.checkBoxData3OutputSW.Name = "checkBoxData3OutputSW";
            this.checkBoxData3OutputSW.Size = new System.Drawing.Size(80, 32);
            this.checkBoxData3OutputSW.TabIndex = 5;
            this.checkBoxData3OutputSW.Text = "Off";
            this.checkBoxData3OutputSW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxData3OutputSW.UseVisualStyleBackColor = false;
            // 
            // labelData3
            // 
            this.labelData3.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.labelData3.Location = new System.Drawing.Point(16, 120);
            this.labelData3.Name = "labelData3";
            this.labelData3.Size = new System.Drawing.Size(64, 32);
            this.labelData3.TabIndex = 10;
            this.labelData3.Text = "Data 3";
            this.labelData3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(128)));
            this.buttonClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonClose.Location = new System.Drawing.Point(20, 158);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 32);
            this.buttonClose.TabIndex = 14;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            // 
            // SkewAdjustControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkBlue;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelData3SkewUnit);
            this.Controls.Add(this.numericUpDownData3Skew);
            this.Controls.Add(this.checkBoxData3OutputSW);
            this.Controls.Add(this.labelData3);
            this.Controls.Add(this.labelData2SkewUnit);
            this.Controls.Add(this.numericUpDownData2Skew);
            this.Controls.Add(this.checkBoxData2OutputSW);
            this.Controls.Add(this.labelData2);
            this.Controls.Add(this.labelSkew);
            this.Controls.Add(this.labelOutput);
            this.Controls.Add(this.labelData1SkewUnit);
            this.Controls.Add(this.numericUpDownData1Skew);
            this.Controls.Add(this.checkBoxData1OutputSW);
            this.Controls.Add(this.labelData1);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "SkewAdjustControl";
            this.Size = new System.Drawing.Size(320, 199);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownData1Skew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownData2Skew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownData3Skew)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}

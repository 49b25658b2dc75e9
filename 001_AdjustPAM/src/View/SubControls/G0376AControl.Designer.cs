using AdjustPAM.Properties;

namespace AdjustPAM.View.SubControls
{
    partial class G0376AControl
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
	    public System.Windows.Forms.NumericUpDown numericUpDownLowerVref;
	    public System.Windows.Forms.NumericUpDown numericUpDownMiddleVref;
	    public System.Windows.Forms.Label labelLowerVref;
	    public System.Windows.Forms.Label labelMiddleVref;
	    public System.Windows.Forms.NumericUpDown numericUpDownUpperVref;
	    public System.Windows.Forms.Label labelUpperVref;
	    public System.Windows.Forms.Label labelLowerEyeRateUnit;
	    public System.Windows.Forms.Label labelMiddleEyeRateUnit;
	    public System.Windows.Forms.Label labelUpperEyeRateUnit;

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
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDownLowerVref = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMiddleVref = new System.Windows.Forms.NumericUpDown();
            this.labelLowerVref = new System.Windows.Forms.Label();
            this.labelMiddleVref = new System.Windows.Forms.Label();
            this.numericUpDownUpperVref = new System.Windows.Forms.NumericUpDown();
            this.labelUpperVref = new System.Windows.Forms.Label();
            this.labelLowerEyeRateUnit = new System.Windows.Forms.Label();
            this.labelMiddleEyeRateUnit = new System.Windows.Forms.Label();
            this.labelUpperEyeRateUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerVref)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMiddleVref)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpperVref)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownLowerVref
            // 
            this.numericUpDownLowerVref.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.numericUpDownLowerVref.Location = new System.Drawing.Point(230, 128);
            this.numericUpDownLowerVref.Name = "numericUpDownLowerVref";
            this.numericUpDownLowerVref.Size = new System.Drawing.Size(72, 27);
            this.numericUpDownLowerVref.TabIndex = 11;
            this.numericUpDownLowerVref.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericUpDownMiddleVref
            // 
            this.numericUpDownMiddleVref.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.numericUpDownMiddleVref.Location = new System.Drawing.Point(230, 75);
            this.numericUpDownMiddleVref.Name = "numericUpDownMiddleVref";
            this.numericUpDownMiddleVref.Size = new System.Drawing.Size(72, 27);
            this.numericUpDownMiddleVref.TabIndex = 7;
            this.numericUpDownMiddleVref.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLowerVref
            // 
            this.labelLowerVref.BackColor = System.Drawing.Color.Transparent;
            this.labelLowerVref.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.labelLowerVref.Location = new System.Drawing.Point(145, 118);
            this.labelLowerVref.Name = "labelLowerVref";
            this.labelLowerVref.Size = new System.Drawing.Size(85, 24);
            this.labelLowerVref.TabIndex = 10;
            this.labelLowerVref.Text = "Lower Vref";
            this.labelLowerVref.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMiddleVref
            // 
            this.labelMiddleVref.BackColor = System.Drawing.Color.Transparent;
            this.labelMiddleVref.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.labelMiddleVref.Location = new System.Drawing.Point(140, 63);
            this.labelMiddleVref.Name = "labelMiddleVref";
            this.labelMiddleVref.Size = new System.Drawing.Size(89, 24);
            this.labelMiddleVref.TabIndex = 6;
            this.labelMiddleVref.Text = "Middle Vref";
            this.labelMiddleVref.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownUpperVref
            // 
            this.numericUpDownUpperVref.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.numericUpDownUpperVref.Location = new System.Drawing.Point(230, 19);
            this.numericUpDownUpperVref.Name = "numericUpDownUpperVref";
            this.numericUpDownUpperVref.Size = new System.Drawing.Size(72, 27);
            this.numericUpDownUpperVref.TabIndex = 3;
            this.numericUpDownUpperVref.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelUpperVref
            // 
            this.labelUpperVref.BackColor = System.Drawing.Color.Transparent;
            this.labelUpperVref.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.labelUpperVref.Location = new System.Drawing.Point(145, 7);
            this.labelUpperVref.Name = "labelUpperVref";
            this.labelUpperVref.Size = new System.Drawing.Size(84, 24);
            this.labelUpperVref.TabIndex = 2;
            this.labelUpperVref.Text = "Upper Vref";
            this.labelUpperVref.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLowerEyeRateUnit
            // 
            this.labelLowerEyeRateUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelLowerEyeRateUnit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.labelLowerEyeRateUnit.Location = new System.Drawing.Point(303, 128);
            this.labelLowerEyeRateUnit.Name = "labelLowerEyeRateUnit";
            this.labelLowerEyeRateUnit.Size = new System.Drawing.Size(32, 24);
            this.labelLowerEyeRateUnit.TabIndex = 13;
            this.labelLowerEyeRateUnit.Text = "V";
            this.labelLowerEyeRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMiddleEyeRateUnit
            // 
            this.labelMiddleEyeRateUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelMiddleEyeRateUnit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.labelMiddleEyeRateUnit.Location = new System.Drawing.Point(302, 76);
            this.labelMiddleEyeRateUnit.Name = "labelMiddleEyeRateUnit";
            this.labelMiddleEyeRateUnit.Size = new System.Drawing.Size(32, 24);
            this.labelMiddleEyeRateUnit.TabIndex = 9;
            this.labelMiddleEyeRateUnit.Text = "V";
            this.labelMiddleEyeRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelUpperEyeRateUnit
            // 
            this.labelUpperEyeRateUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelUpperEyeRateUnit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.labelUpperEyeRateUnit.Location = new System.Drawing.Point(302, 18);
            this.labelUpperEyeRateUnit.Name = "labelUpperEyeRateUnit";
            this.labelUpperEyeRateUnit.Size = new System.Drawing.Size(32, 24);
            this.labelUpperEyeRateUnit.TabIndex = 5;
            this.labelUpperEyeRateUnit.Text = "V";
            this.labelUpperEyeRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // G0376AControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = Resources.rx;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.labelLowerEyeRateUnit);
            this.Controls.Add(this.labelMiddleEyeRateUnit);
            this.Controls.Add(this.labelUpperEyeRateUnit);
            this.Controls.Add(this.numericUpDownLowerVref);
            this.Controls.Add(this.numericUpDownMiddleVref);
            this.Controls.Add(this.labelLowerVref);
            this.Controls.Add(this.labelMiddleVref);
            this.Controls.Add(this.numericUpDownUpperVref);
            this.Controls.Add(this.labelUpperVref);
            this.Font = new System.Drawing.Font("Calibri", 12F);
            this.Name = "G0376AControl";
            this.Size = new System.Drawing.Size(342, 179);
            this.Load += new System.EventHandler(this.G0376AControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowerVref)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMiddleVref)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpperVref)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

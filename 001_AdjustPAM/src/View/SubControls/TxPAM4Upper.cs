/*
 * Lays out a fixed-position panel over a background image: an editable total amplitude with its
 * range, the four level values, and amplitude and percentage readouts for the upper, middle and
 * lower eyes. The control holds no logic; its host reads and writes each value control through the
 * exposed properties, and a hidden warning icon and label are public so outside code can show
 * them.
 */
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    public class TxPAM4Upper : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public TxPAM4Upper()
        {
            InitializeComponent();
        }

        /// <summary>
        /// NumericUpDown keeps its default range here, 0 to 100 with no decimals, so a host setting
        /// Value to 150 gets an ArgumentOutOfRangeException unless it widens Maximum first.
        /// </summary>
        public NumericUpDown NumericUpDownTotalAmp { get { return numericUpDownTotalAmp; } }
        /// <summary>
        /// Level 1 and Level 2 start disabled, so the host must enable them before a user can edit
        /// them.
        /// </summary>
        public NumericUpDown NumericUpDownLevel1 { get { return numericUpDownLevel1; } }
        public NumericUpDown NumericUpDownLevel2 { get { return numericUpDownLevel2; } }
        /// <summary>
        /// Unlike the read-only field on Equipment_Att, these text boxes are editable; the eye
        /// amplitude boxes are labelled mV and the eye rate boxes %.
        /// </summary>
        public TextBox TextBoxTotalAmpRange { get { return textBoxTotalAmpRange;  } }
        public TextBox TextBoxLevel3 { get { return textBoxLevel3; } }
        public TextBox TextBoxLevel0 { get { return textBoxLevel0; } }
        public TextBox TextBoxUpperEyeAmp { get { return textBoxUpperEyeAmp; } }
        public TextBox TextBoxMiddleEyeAmp { get { return textBoxMiddleEyeAmp; } }
        public TextBox TextBoxLowerEyeAmp { get { return textBoxLowerEyeAmp; } }
        public TextBox TextBoxUpperEyeRate { get { return textBoxUpperEyeRate; } }
        public TextBox TextBoxMiddleEyeRate { get { return textBoxMiddleEyeRate; } }
        public TextBox TextBoxLowerEyeRate { get { return textBoxLowerEyeRate; } }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only the base disposal runs and
            // releases the child controls.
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
            this.labelTotalAmp = new System.Windows.Forms.Label();
            this.labelLowerEyeAmpUnit = new System.Windows.Forms.Label();
            this.labelMiddleEyeAmpUnit = new System.Windows.Forms.Label();
            this.labelUpperEyeAmpUnit = new System.Windows.Forms.Label();
            this.labelTotalAmpUnit = new System.Windows.Forms.Label();
            this.numericUpDownTotalAmp = new System.Windows.Forms.NumericUpDown();
            this.labelLevel3Unit = new System.Windows.Forms.Label();
            this.numericUpDownLevel2 = new System.Windows.Forms.NumericUpDown();
            this.labelLevel2Unit = new System.Windows.Forms.Label();
            this.numericUpDownLevel1 = new System.Windows.Forms.NumericUpDown();
            this.labelLevel1Unit = new System.Windows.Forms.Label();
            this.labelLevel0Unit = new System.Windows.Forms.Label();
            this.textBoxTotalAmpRange = new System.Windows.Forms.TextBox();
            this.textBoxLevel3 = new System.Windows.Forms.TextBox();
            this.textBoxUpperEyeRate = new System.Windows.Forms.TextBox();
            this.textBoxMiddleEyeRate = new System.Windows.Forms.TextBox();
            this.textBoxLowerEyeRate = new System.Windows.Forms.TextBox();
            this.textBoxLevel0 = new System.Windows.Forms.TextBox();
            this.textBoxUpperEyeAmp = new System.Windows.Forms.TextBox();
            this.textBoxMiddleEyeAmp = new System.Windows.Forms.TextBox();
            this.textBoxLowerEyeAmp = new System.Windows.Forms.TextBox();
            this.labelUpperEyeRateUnit = new System.Windows.Forms.Label();
            this.labelMiddleEyeRateUnit = new System.Windows.Forms.Label();
            this.labelLowerEyeRateUnit = new System.Windows.Forms.Label();
            this.labelTotalAmpRangeUnit = new System.Windows.Forms.Label();
            this.labelTotalAmpRange = new System.Windows.Forms.Label();
            this.labelLimit = new System.Windows.Forms.Label();
            this.pictureBoxLimit = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalAmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTotalAmp
            // 
            this.labelTotalAmp.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalAmp.Location = new System.Drawing.Point(0, 10);
            this.labelTotalAmp.Name = "labelTotalAmp";
            this.labelTotalAmp.Size = new System.Drawing.Size(120, 24);
            this.labelTotalAmp.TabIndex = 1;
            this.labelTotalAmp.Text = "Total Amplitude";
            this.labelTotalAmp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLowerEyeAmpUnit
            // 
            this.labelLowerEyeAmpUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelLowerEyeAmpUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerEyeAmpUnit.Location = new System.Drawing.Point(118, 174);
            this.labelLowerEyeAmpUnit.Name = "labelLowerEyeAmpUnit";
            this.labelLowerEyeAmpUnit.Size = new System.Drawing.Size(32, 24);
            this.labelLowerEyeAmpUnit.TabIndex = 13;
            this.labelLowerEyeAmpUnit.Text = "mV";
            this.labelLowerEyeAmpUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMiddleEyeAmpUnit
            // 
            this.labelMiddleEyeAmpUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelMiddleEyeAmpUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMiddleEyeAmpUnit.Location = new System.Drawing.Point(118, 135);
            this.labelMiddleEyeAmpUnit.Name = "labelMiddleEyeAmpUnit";
            this.labelMiddleEyeAmpUnit.Size = new System.Drawing.Size(32, 24);
            this.labelMiddleEyeAmpUnit.TabIndex = 10;
            this.labelMiddleEyeAmpUnit.Text = "mV";
            this.labelMiddleEyeAmpUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelUpperEyeAmpUnit
            // 
            this.labelUpperEyeAmpUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelUpperEyeAmpUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperEyeAmpUnit.Location = new System.Drawing.Point(118, 72);
            this.labelUpperEyeAmpUnit.Name = "labelUpperEyeAmpUnit";
            this.labelUpperEyeAmpUnit.Size = new System.Drawing.Size(32, 24);
            this.labelUpperEyeAmpUnit.TabIndex = 7;
            this.labelUpperEyeAmpUnit.Text = "mV";
            this.labelUpperEyeAmpUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTotalAmpUnit
            // 
            this.labelTotalAmpUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalAmpUnit.Location = new System.Drawing.Point(192, 10);
            this.labelTotalAmpUnit.Name = "labelTotalAmpUnit";
            this.labelTotalAmpUnit.Size = new System.Drawing.Size(32, 24);
            this.labelTotalAmpUnit.TabIndex = 3;
            this.labelTotalAmpUnit.Text = "mV";
            this.labelTotalAmpUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownTotalAmp
            // 
            this.numericUpDownTotalAmp.Location = new System.Drawing.Point(128, 10);
            this.numericUpDownTotalAmp.Name = "numericUpDownTotalAmp";
            this.numericUpDownTotalAmp.Size = new System.Drawing.Size(64, 27);
            this.numericUpDownTotalAmp.TabIndex = 2;
            this.numericUpDownTotalAmp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLevel3Unit
            // 
            this.labelLevel3Unit.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel3Unit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLevel3Unit.Location = new System.Drawing.Point(310, 37);
            this.labelLevel3Unit.Name = "labelLevel3Unit";
            this.labelLevel3Unit.Size = new System.Drawing.Size(32, 24);
            this.labelLevel3Unit.TabIndex = 15;
            this.labelLevel3Unit.Text = "mV";
            this.labelLevel3Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownLevel2
            // 
            this.numericUpDownLevel2.Enabled = false;
            this.numericUpDownLevel2.Location = new System.Drawing.Point(258, 110);
            this.numericUpDownLevel2.Name = "numericUpDownLevel2";
            this.numericUpDownLevel2.Size = new System.Drawing.Size(64, 27);
            this.numericUpDownLevel2.TabIndex = 18;
            this.numericUpDownLevel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLevel2Unit
            // 
            this.labelLevel2Unit.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel2Unit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLevel2Unit.Location = new System.Drawing.Point(324, 111);
            this.labelLevel2Unit.Name = "labelLevel2Unit";
            this.labelLevel2Unit.Size = new System.Drawing.Size(32, 24);
            this.labelLevel2Unit.TabIndex = 19;
            this.labelLevel2Unit.Text = "mV";
            this.labelLevel2Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownLevel1
            // 
            this.numericUpDownLevel1.Enabled = false;
            this.numericUpDownLevel1.Location = new System.Drawing.Point(259, 150);
            this.numericUpDownLevel1.Name = "numericUpDownLevel1";
            this.numericUpDownLevel1.Size = new System.Drawing.Size(64, 27);
            this.numericUpDownLevel1.TabIndex = 22;
            this.numericUpDownLevel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLevel1Unit
            // 
            this.labelLevel1Unit.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel1Unit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLevel1Unit.Location = new System.Drawing.Point(325, 151);
            this.labelLevel1Unit.Name = "labelLevel1Unit";
            this.labelLevel1Unit.Size = new System.Drawing.Size(32, 24);
            this.labelLevel1Unit.TabIndex = 23;
            this.labelLevel1Unit.Text = "mV";
            this.labelLevel1Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLevel0Unit
            // 
            this.labelLevel0Unit.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel0Unit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLevel0Unit.Location = new System.Drawing.Point(310, 186);
            this.labelLevel0Unit.Name = "labelLevel0Unit";
            this.labelLevel0Unit.Size = new System.Drawing.Size(32, 24);
            this.labelLevel0Unit.TabIndex = 27;
            this.labelLevel0Unit.Text = "mV";
            this.labelLevel0Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxTotalAmpRange
            // 
            this.textBoxTotalAmpRange.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTotalAmpRange.Location = new System.Drawing.Point(271, 10);
            this.textBoxTotalAmpRange.Name = "textBoxTotalAmpRange";
            this.textBoxTotalAmpRange.Size = new System.Drawing.Size(65, 22);
            this.textBoxTotalAmpRange.TabIndex = 4;
            this.textBoxTotalAmpRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxLevel3
            // 
            this.textBoxLevel3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLevel3.Location = new System.Drawing.Point(259, 39);
            this.textBoxLevel3.Name = "textBoxLevel3";
            this.textBoxLevel3.Size = new System.Drawing.Size(49, 22);
            this.textBoxLevel3.TabIndex = 14;
            this.textBoxLevel3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxUpperEyeRate
            // 
            this.textBoxUpperEyeRate.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUpperEyeRate.Location = new System.Drawing.Point(143, 73);
            this.textBoxUpperEyeRate.Name = "textBoxUpperEyeRate";
            this.textBoxUpperEyeRate.Size = new System.Drawing.Size(49, 22);
            this.textBoxUpperEyeRate.TabIndex = 16;
            this.textBoxUpperEyeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxMiddleEyeRate
            // 
            this.textBoxMiddleEyeRate.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMiddleEyeRate.Location = new System.Drawing.Point(143, 136);
            this.textBoxMiddleEyeRate.Name = "textBoxMiddleEyeRate";
            this.textBoxMiddleEyeRate.Size = new System.Drawing.Size(49, 22);
            this.textBoxMiddleEyeRate.TabIndex = 20;
            this.textBoxMiddleEyeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxLowerEyeRate
            // 
            this.textBoxLowerEyeRate.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLowerEyeRate.Location = new System.Drawing.Point(143, 175);
            this.textBoxLowerEyeRate.Name = "textBoxLowerEyeRate";
            this.textBoxLowerEyeRate.Size = new System.Drawing.Size(49, 22);
            this.textBoxLowerEyeRate.TabIndex = 24;
            this.textBoxLowerEyeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxLevel0
            // 
            this.textBoxLevel0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLevel0.Location = new System.Drawing.Point(259, 188);
            this.textBoxLevel0.Name = "textBoxLevel0";
            this.textBoxLevel0.Size = new System.Drawing.Size(49, 22);
            this.textBoxLevel0.TabIndex = 26;
            this.textBoxLevel0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxUpperEyeAmp
            // 
            this.textBoxUpperEyeAmp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUpperEyeAmp.Location = new System.Drawing.Point(75, 73);
            this.textBoxUpperEyeAmp.Name = "textBoxUpperEyeAmp";
            this.textBoxUpperEyeAmp.Size = new System.Drawing.Size(44, 22);
            this.textBoxUpperEyeAmp.TabIndex = 6;
            this.textBoxUpperEyeAmp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxMiddleEyeAmp
            // 
            this.textBoxMiddleEyeAmp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMiddleEyeAmp.Location = new System.Drawing.Point(75, 136);
            this.textBoxMiddleEyeAmp.Name = "textBoxMiddleEyeAmp";
            this.textBoxMiddleEyeAmp.Size = new System.Drawing.Size(44, 22);
            this.textBoxMiddleEyeAmp.TabIndex = 9;
            this.textBoxMiddleEyeAmp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxLowerEyeAmp
            // 
            this.textBoxLowerEyeAmp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLowerEyeAmp.Location = new System.Drawing.Point(75, 175);
            this.textBoxLowerEyeAmp.Name = "textBoxLowerEyeAmp";
            this.textBoxLowerEyeAmp.Size = new System.Drawing.Size(44, 22);
            this.textBoxLowerEyeAmp.TabIndex = 12;
            this.textBoxLowerEyeAmp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelUpperEyeRateUnit
            // 
            this.labelUpperEyeRateUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelUpperEyeRateUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperEyeRateUnit.Location = new System.Drawing.Point(196, 72);
            this.labelUpperEyeRateUnit.Name = "labelUpperEyeRateUnit";
            this.labelUpperEyeRateUnit.Size = new System.Drawing.Size(32, 24);
            this.labelUpperEyeRateUnit.TabIndex = 17;
            this.labelUpperEyeRateUnit.Text = "%";
            this.labelUpperEyeRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMiddleEyeRateUnit
            // 
            this.labelMiddleEyeRateUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelMiddleEyeRateUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMiddleEyeRateUnit.Location = new System.Drawing.Point(196, 135);
            this.labelMiddleEyeRateUnit.Name = "labelMiddleEyeRateUnit";
            this.labelMiddleEyeRateUnit.Size = new System.Drawing.Size(32, 24);
            this.labelMiddleEyeRateUnit.TabIndex = 21;
            this.labelMiddleEyeRateUnit.Text = "%";
            this.labelMiddleEyeRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLowerEyeRateUnit
            // 
            this.labelLowerEyeRateUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelLowerEyeRateUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerEyeRateUnit.Location = new System.Drawing.Point(196, 174);
            this.labelLowerEyeRateUnit.Name = "labelLowerEyeRateUnit";
            this.labelLowerEyeRateUnit.Size = new System.Drawing.Size(32, 24);
            this.labelLowerEyeRateUnit.TabIndex = 25;
            this.labelLowerEyeRateUnit.Text = "%";
            this.labelLowerEyeRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTotalAmpRangeUnit
            // 
            this.labelTotalAmpRangeUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalAmpRangeUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalAmpRangeUnit.Location = new System.Drawing.Point(342, 10);
            this.labelTotalAmpRangeUnit.Name = "labelTotalAmpRangeUnit";
            this.labelTotalAmpRangeUnit.Size = new System.Drawing.Size(29, 24);
            this.labelTotalAmpRangeUnit.TabIndex = 29;
            this.labelTotalAmpRangeUnit.Text = "mV";
            this.labelTotalAmpRangeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTotalAmpRange
            // 
            this.labelTotalAmpRange.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalAmpRange.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalAmpRange.Location = new System.Drawing.Point(225, 10);
            this.labelTotalAmpRange.Name = "labelTotalAmpRange";
            this.labelTotalAmpRange.Size = new System.Drawing.Size(46, 24);
            this.labelTotalAmpRange.TabIndex = 33;
            this.labelTotalAmpRange.Text = "Range";
            this.labelTotalAmpRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLimit
            // 
            this.labelLimit.AutoSize = true;
            this.labelLimit.BackColor = System.Drawing.Color.Transparent;
            this.labelLimit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLimit.Location = new System.Drawing.Point(278, 71);
            this.labelLimit.Name = "labelLimit";
            this.labelLimit.Size = new System.Drawing.Size(81, 28);
            this.labelLimit.TabIndex = 38;
            this.labelLimit.Text = "Unable to set\r\nwaveform.";
            this.labelLimit.Visible = false;
            // 
            // pictureBoxLimit
            // 
            this.pictureBoxLimit.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLimit.Image = global::AdjustPAM.Properties.Resources.Exclamation;
            this.pictureBoxLimit.Location = new System.Drawing.Point(251, 73);
            this.pictureBoxLimit.Name = "pictureBoxLimit";
            this.pictureBoxLimit.Size = new System.Drawing.Size(30, 31);
            this.pictureBoxLimit.TabIndex = 37;
            this.pictureBoxLimit.TabStop = false;
            this.pictureBoxLimit.Visible = false;
            // 
            // TxPAM4Upper
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::AdjustPAM.Properties.Resources.u;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.labelLimit);
            this.Controls.Add(this.pictureBoxLimit);
            this.Controls.Add(this.labelTotalAmpRange);
            this.Controls.Add(this.labelTotalAmpRangeUnit);
            this.Controls.Add(this.textBoxLevel0);
            this.Controls.Add(this.textBoxLowerEyeRate);
            this.Controls.Add(this.textBoxMiddleEyeRate);
            this.Controls.Add(this.textBoxUpperEyeRate);
            this.Controls.Add(this.textBoxLowerEyeAmp);
            this.Controls.Add(this.textBoxMiddleEyeAmp);
            this.Controls.Add(this.textBoxUpperEyeAmp);
            this.Controls.Add(this.textBoxLevel3);
            this.Controls.Add(this.textBoxTotalAmpRange);
            this.Controls.Add(this.labelLowerEyeAmpUnit);
            this.Controls.Add(this.labelMiddleEyeAmpUnit);
            this.Controls.Add(this.labelLevel0Unit);
            this.Controls.Add(this.labelLevel1Unit);
            this.Controls.Add(this.numericUpDownLevel1);
            this.Controls.Add(this.labelLevel2Unit);
            this.Controls.Add(this.numericUpDownLevel2);
            this.Controls.Add(this.labelLowerEyeRateUnit);
            this.Controls.Add(this.labelMiddleEyeRateUnit);
            this.Controls.Add(this.labelUpperEyeRateUnit);
            this.Controls.Add(this.labelLevel3Unit);
            this.Controls.Add(this.labelUpperEyeAmpUnit);
            this.Controls.Add(this.labelTotalAmpUnit);
            this.Controls.Add(this.numericUpDownTotalAmp);
            this.Controls.Add(this.labelTotalAmp);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Calibri", 12F);
            this.Name = "TxPAM4Upper";
            this.Size = new System.Drawing.Size(372, 252);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalAmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxTotalAmpRange;
        private System.Windows.Forms.TextBox textBoxLevel3;
        private System.Windows.Forms.TextBox textBoxUpperEyeRate;
        private System.Windows.Forms.TextBox textBoxMiddleEyeRate;
        private System.Windows.Forms.TextBox textBoxLowerEyeRate;
        private System.Windows.Forms.TextBox textBoxLevel0;
        private System.Windows.Forms.TextBox textBoxUpperEyeAmp;
        private System.Windows.Forms.TextBox textBoxMiddleEyeAmp;
        private System.Windows.Forms.TextBox textBoxLowerEyeAmp;
        private System.Windows.Forms.Label labelLevel3Unit;
        private System.Windows.Forms.NumericUpDown numericUpDownLevel2;
        private System.Windows.Forms.Label labelLevel2Unit;
        private System.Windows.Forms.NumericUpDown numericUpDownLevel1;
        private System.Windows.Forms.Label labelLevel1Unit;
        private System.Windows.Forms.Label labelLevel0Unit;
        private System.Windows.Forms.Label labelUpperEyeRateUnit;
        private System.Windows.Forms.Label labelMiddleEyeRateUnit;
        private System.Windows.Forms.Label labelLowerEyeRateUnit;
        private System.Windows.Forms.Label labelTotalAmp;
        private System.Windows.Forms.Label labelLowerEyeAmpUnit;
        private System.Windows.Forms.Label labelMiddleEyeAmpUnit;
        private System.Windows.Forms.Label labelUpperEyeAmpUnit;
        private System.Windows.Forms.Label labelTotalAmpUnit;
        private System.Windows.Forms.NumericUpDown numericUpDownTotalAmp;
        private System.Windows.Forms.Label labelTotalAmpRangeUnit;
        private System.Windows.Forms.Label labelTotalAmpRange;
        /// <summary>
        /// Public and hidden at start, this label and the exclamation icon below form a warning
        /// that code outside this class shows by setting Visible on both.
        /// </summary>
        public System.Windows.Forms.Label labelLimit;
        public System.Windows.Forms.PictureBox pictureBoxLimit;
    }
}

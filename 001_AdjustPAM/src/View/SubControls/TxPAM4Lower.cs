/*
 * A WinForms panel shows one transmit PAM4 waveform setup as a set of fields over a centred
 * background image. The fields are total amplitude with its range, levels 0 to 3, and amplitude
 * and rate for the upper, middle and lower eyes. The control holds no logic of its own: outer code
 * reads and fills the fields through the read-only properties.
 */
using System;
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    public class TxPAM4Lower : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBoxLevel0;
        private TextBox textBoxLowerEyeRate;
        private TextBox textBoxMiddleEyeRate;
        private TextBox textBoxUpperEyeRate;
        private TextBox textBoxLowerEyeAmp;
        private TextBox textBoxMiddleEyeAmp;
        private TextBox textBoxUpperEyeAmp;
        private TextBox textBoxLevel3;
        private TextBox textBoxTotalAmpRange;
        private Label labelLowerEyeAmpUnit;
        private Label labelMiddleEyeAmpUnit;
        private Label labelLevel0Unit;
        private Label labelLevel1Unit;
        private NumericUpDown numericUpDownLevel1;
        private Label labelLevel2Unit;
        private NumericUpDown numericUpDownLevel2;
        private Label labelLowerEyeRateUnit;
        private Label labelMiddleEyeRateUnit;
        private Label labelUpperEyeRateUnit;
        private Label labelLevel3Unit;
        private Label labelUpperEyeAmpUnit;
        private Label labelTotalAmpUnit;
        private NumericUpDown numericUpDownTotalAmp;
        private Label labelTotalAmp;
        private Label labelTotalAmpRangeUnit;
        private Label labelTotalAmpRange;
        /// <summary>
        /// These are public and start hidden, so code outside this control decides when to show the
        /// "Unable to set waveform." warning.
        /// </summary>
        public Label labelLimit;
        public PictureBox pictureBoxLimit;

        /// <summary>
        /// The properties hand out the same control instances created here.
        /// </summary>
        public TxPAM4Lower() => this.InitializeComponent();
        public NumericUpDown NumericUpDownTotalAmp => this.numericUpDownTotalAmp;
        public NumericUpDown NumericUpDownLevel1 => this.numericUpDownLevel1;
        public NumericUpDown NumericUpDownLevel2 => this.numericUpDownLevel2;
        public TextBox TextBoxTotalAmpRange => this.textBoxTotalAmpRange;
        public TextBox TextBoxLevel3 => this.textBoxLevel3;
        public TextBox TextBoxLevel0 => this.textBoxLevel0;
        public TextBox TextBoxUpperEyeAmp => this.textBoxUpperEyeAmp;
        public TextBox TextBoxMiddleEyeAmp => this.textBoxMiddleEyeAmp;
        public TextBox TextBoxLowerEyeAmp => this.textBoxLowerEyeAmp;
        public TextBox TextBoxUpperEyeRate => this.textBoxUpperEyeRate;
        public TextBox TextBoxMiddleEyeRate => this.textBoxMiddleEyeRate;
        public TextBox TextBoxLowerEyeRate => this.textBoxLowerEyeRate;

        /// <summary>
        /// Frees the designer container, if one was assigned, before the base control's own
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every child control. Levels 1 and 2 start disabled. Total amplitude's
        /// maximum is raised from the default 100 to 1500 before its value is set to 1500. The
        /// BeginInit/EndInit pair defers the spinners' range checks until the block ends.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxLevel0 = new System.Windows.Forms.TextBox();
            this.textBoxLowerEyeRate = new System.Windows.Forms.TextBox();
            this.textBoxMiddleEyeRate = new System.Windows.Forms.TextBox();
            this.textBoxUpperEyeRate = new System.Windows.Forms.TextBox();
            this.textBoxLowerEyeAmp = new System.Windows.Forms.TextBox();
            this.textBoxMiddleEyeAmp = new System.Windows.Forms.TextBox();
            this.textBoxUpperEyeAmp = new System.Windows.Forms.TextBox();
            this.textBoxLevel3 = new System.Windows.Forms.TextBox();
            this.textBoxTotalAmpRange = new System.Windows.Forms.TextBox();
            this.labelLowerEyeAmpUnit = new System.Windows.Forms.Label();
            this.labelMiddleEyeAmpUnit = new System.Windows.Forms.Label();
            this.labelLevel0Unit = new System.Windows.Forms.Label();
            this.labelLevel1Unit = new System.Windows.Forms.Label();
            this.numericUpDownLevel1 = new System.Windows.Forms.NumericUpDown();
            this.labelLevel2Unit = new System.Windows.Forms.Label();
            this.numericUpDownLevel2 = new System.Windows.Forms.NumericUpDown();
            this.labelLowerEyeRateUnit = new System.Windows.Forms.Label();
            this.labelMiddleEyeRateUnit = new System.Windows.Forms.Label();
            this.labelUpperEyeRateUnit = new System.Windows.Forms.Label();
            this.labelLevel3Unit = new System.Windows.Forms.Label();
            this.labelUpperEyeAmpUnit = new System.Windows.Forms.Label();
            this.labelTotalAmpUnit = new System.Windows.Forms.Label();
            this.numericUpDownTotalAmp = new System.Windows.Forms.NumericUpDown();
            this.labelTotalAmp = new System.Windows.Forms.Label();
            this.labelTotalAmpRangeUnit = new System.Windows.Forms.Label();
            this.labelTotalAmpRange = new System.Windows.Forms.Label();
            this.labelLimit = new System.Windows.Forms.Label();
            this.pictureBoxLimit = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalAmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLimit)).BeginInit();
            this.SuspendLayout();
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
            // textBoxLowerEyeRate
            // 
            this.textBoxLowerEyeRate.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLowerEyeRate.Location = new System.Drawing.Point(145, 154);
            this.textBoxLowerEyeRate.Name = "textBoxLowerEyeRate";
            this.textBoxLowerEyeRate.Size = new System.Drawing.Size(49, 22);
            this.textBoxLowerEyeRate.TabIndex = 24;
            this.textBoxLowerEyeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxMiddleEyeRate
            // 
            this.textBoxMiddleEyeRate.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMiddleEyeRate.Location = new System.Drawing.Point(145, 94);
            this.textBoxMiddleEyeRate.Name = "textBoxMiddleEyeRate";
            this.textBoxMiddleEyeRate.Size = new System.Drawing.Size(49, 22);
            this.textBoxMiddleEyeRate.TabIndex = 20;
            this.textBoxMiddleEyeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxUpperEyeRate
            // 
            this.textBoxUpperEyeRate.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUpperEyeRate.Location = new System.Drawing.Point(145, 54);
            this.textBoxUpperEyeRate.Name = "textBoxUpperEyeRate";
            this.textBoxUpperEyeRate.Size = new System.Drawing.Size(49, 22);
            this.textBoxUpperEyeRate.TabIndex = 16;
            this.textBoxUpperEyeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxLowerEyeAmp
            // 
            this.textBoxLowerEyeAmp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLowerEyeAmp.Location = new System.Drawing.Point(77, 154);
            this.textBoxLowerEyeAmp.Name = "textBoxLowerEyeAmp";
            this.textBoxLowerEyeAmp.Size = new System.Drawing.Size(44, 22);
            this.textBoxLowerEyeAmp.TabIndex = 12;
            this.textBoxLowerEyeAmp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxMiddleEyeAmp
            // 
            this.textBoxMiddleEyeAmp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMiddleEyeAmp.Location = new System.Drawing.Point(77, 94);
            this.textBoxMiddleEyeAmp.Name = "textBoxMiddleEyeAmp";
            this.textBoxMiddleEyeAmp.Size = new System.Drawing.Size(44, 22);
            this.textBoxMiddleEyeAmp.TabIndex = 9;
            this.textBoxMiddleEyeAmp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxUpperEyeAmp
            // 
            this.textBoxUpperEyeAmp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUpperEyeAmp.Location = new System.Drawing.Point(77, 54);
            this.textBoxUpperEyeAmp.Name = "textBoxUpperEyeAmp";
            this.textBoxUpperEyeAmp.Size = new System.Drawing.Size(44, 22);
            this.textBoxUpperEyeAmp.TabIndex = 6;
            this.textBoxUpperEyeAmp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            // textBoxTotalAmpRange
            // 
            this.textBoxTotalAmpRange.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTotalAmpRange.Location = new System.Drawing.Point(271, 10);
            this.textBoxTotalAmpRange.Name = "textBoxTotalAmpRange";
            this.textBoxTotalAmpRange.Size = new System.Drawing.Size(65, 22);
            this.textBoxTotalAmpRange.TabIndex = 4;
            this.textBoxTotalAmpRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLowerEyeAmpUnit
            // 
            this.labelLowerEyeAmpUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelLowerEyeAmpUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerEyeAmpUnit.Location = new System.Drawing.Point(120, 153);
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
            this.labelMiddleEyeAmpUnit.Location = new System.Drawing.Point(120, 93);
            this.labelMiddleEyeAmpUnit.Name = "labelMiddleEyeAmpUnit";
            this.labelMiddleEyeAmpUnit.Size = new System.Drawing.Size(32, 24);
            this.labelMiddleEyeAmpUnit.TabIndex = 10;
            this.labelMiddleEyeAmpUnit.Text = "mV";
            this.labelMiddleEyeAmpUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // labelLevel1Unit
            // 
            this.labelLevel1Unit.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel1Unit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLevel1Unit.Location = new System.Drawing.Point(325, 115);
            this.labelLevel1Unit.Name = "labelLevel1Unit";
            this.labelLevel1Unit.Size = new System.Drawing.Size(32, 24);
            this.labelLevel1Unit.TabIndex = 23;
            this.labelLevel1Unit.Text = "mV";
            this.labelLevel1Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownLevel1
            // 
            this.numericUpDownLevel1.Enabled = false;
            this.numericUpDownLevel1.Location = new System.Drawing.Point(259, 112);
            this.numericUpDownLevel1.Name = "numericUpDownLevel1";
            this.numericUpDownLevel1.Size = new System.Drawing.Size(64, 27);
            this.numericUpDownLevel1.TabIndex = 22;
            this.numericUpDownLevel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLevel2Unit
            // 
            this.labelLevel2Unit.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel2Unit.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLevel2Unit.Location = new System.Drawing.Point(325, 75);
            this.labelLevel2Unit.Name = "labelLevel2Unit";
            this.labelLevel2Unit.Size = new System.Drawing.Size(32, 24);
            this.labelLevel2Unit.TabIndex = 19;
            this.labelLevel2Unit.Text = "mV";
            this.labelLevel2Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownLevel2
            // 
            this.numericUpDownLevel2.Enabled = false;
            this.numericUpDownLevel2.Location = new System.Drawing.Point(259, 72);
            this.numericUpDownLevel2.Name = "numericUpDownLevel2";
            this.numericUpDownLevel2.Size = new System.Drawing.Size(64, 27);
            this.numericUpDownLevel2.TabIndex = 18;
            this.numericUpDownLevel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLowerEyeRateUnit
            // 
            this.labelLowerEyeRateUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelLowerEyeRateUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerEyeRateUnit.Location = new System.Drawing.Point(198, 153);
            this.labelLowerEyeRateUnit.Name = "labelLowerEyeRateUnit";
            this.labelLowerEyeRateUnit.Size = new System.Drawing.Size(32, 24);
            this.labelLowerEyeRateUnit.TabIndex = 25;
            this.labelLowerEyeRateUnit.Text = "%";
            this.labelLowerEyeRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMiddleEyeRateUnit
            // 
            this.labelMiddleEyeRateUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelMiddleEyeRateUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMiddleEyeRateUnit.Location = new System.Drawing.Point(197, 93);
            this.labelMiddleEyeRateUnit.Name = "labelMiddleEyeRateUnit";
            this.labelMiddleEyeRateUnit.Size = new System.Drawing.Size(32, 24);
            this.labelMiddleEyeRateUnit.TabIndex = 21;
            this.labelMiddleEyeRateUnit.Text = "%";
            this.labelMiddleEyeRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelUpperEyeRateUnit
            // 
            this.labelUpperEyeRateUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelUpperEyeRateUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperEyeRateUnit.Location = new System.Drawing.Point(198, 53);
            this.labelUpperEyeRateUnit.Name = "labelUpperEyeRateUnit";
            this.labelUpperEyeRateUnit.Size = new System.Drawing.Size(32, 24);
            this.labelUpperEyeRateUnit.TabIndex = 17;
            this.labelUpperEyeRateUnit.Text = "%";
            this.labelUpperEyeRateUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // labelUpperEyeAmpUnit
            // 
            this.labelUpperEyeAmpUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelUpperEyeAmpUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperEyeAmpUnit.Location = new System.Drawing.Point(120, 53);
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
            this.numericUpDownTotalAmp.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numericUpDownTotalAmp.Name = "numericUpDownTotalAmp";
            this.numericUpDownTotalAmp.Size = new System.Drawing.Size(64, 27);
            this.numericUpDownTotalAmp.TabIndex = 2;
            this.numericUpDownTotalAmp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTotalAmp.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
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
            // labelTotalAmpRangeUnit
            // 
            this.labelTotalAmpRangeUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalAmpRangeUnit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalAmpRangeUnit.Location = new System.Drawing.Point(342, 10);
            this.labelTotalAmpRangeUnit.Name = "labelTotalAmpRangeUnit";
            this.labelTotalAmpRangeUnit.Size = new System.Drawing.Size(32, 24);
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
            this.labelTotalAmpRange.TabIndex = 30;
            this.labelTotalAmpRange.Text = "Range";
            this.labelTotalAmpRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLimit
            // 
            this.labelLimit.AutoSize = true;
            this.labelLimit.BackColor = System.Drawing.Color.Transparent;
            this.labelLimit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLimit.Location = new System.Drawing.Point(279, 148);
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
            this.pictureBoxLimit.Location = new System.Drawing.Point(252, 150);
            this.pictureBoxLimit.Name = "pictureBoxLimit";
            this.pictureBoxLimit.Size = new System.Drawing.Size(30, 31);
            this.pictureBoxLimit.TabIndex = 37;
            this.pictureBoxLimit.TabStop = false;
            this.pictureBoxLimit.Visible = false;
            // 
            // TxPAM4Lower
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::AdjustPAM.Properties.Resources.l;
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
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TxPAM4Lower";
            this.Size = new System.Drawing.Size(372, 252);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalAmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

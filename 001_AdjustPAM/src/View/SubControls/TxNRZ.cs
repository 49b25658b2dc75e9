/*
 * A WinForms panel showing total amplitude, its range and two levels in mV over a centered
 * background image, plus a hidden warning icon and message. The constructor builds every child
 * control. Read-only properties hand the four input controls to outside code. The warning pair is
 * exposed as public fields so its visibility can be switched from outside.
 */
namespace AdjustPAM.View.SubControls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class TxNRZ : UserControl
    {
        public TxNRZ()
        {
            // This runs before any property can be read, so the properties never return the unset
            // null fields.
            this.InitializeComponent();
        }

        public NumericUpDown NumericUpDownTotalAmp
        {
            get { return this.numericUpDownTotalAmp; }
        }

        public TextBox TextBoxTotalAmpRange
        {
            get { return this.textBoxTotalAmpRange; }
        }

        public TextBox TextBoxLevel3
        {
            get { return this.textBoxLevel3; }
        }

        public TextBox TextBoxLevel0
        {
            get { return this.textBoxLevel0; }
        }

        protected override void Dispose(bool disposing)
        {
            // The null check is needed because InitializeComponent never assigns this container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxLevel0 = new System.Windows.Forms.TextBox();
            this.textBoxLevel3 = new System.Windows.Forms.TextBox();
            this.textBoxTotalAmpRange = new System.Windows.Forms.TextBox();
            this.labelLevel0Unit = new System.Windows.Forms.Label();
            this.labelLevel3Unit = new System.Windows.Forms.Label();
            this.labelTotalAmpUnit = new System.Windows.Forms.Label();
            this.numericUpDownTotalAmp = new System.Windows.Forms.NumericUpDown();
            this.labelTotalAmp = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTotalAmpRange = new System.Windows.Forms.Label();
            this.labelLimit = new System.Windows.Forms.Label();
            this.pictureBoxLimit = new System.Windows.Forms.PictureBox();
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
            this.textBoxLevel0.TabIndex = 8;
            this.textBoxLevel0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxLevel3
            // 
            this.textBoxLevel3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLevel3.Location = new System.Drawing.Point(259, 39);
            this.textBoxLevel3.Name = "textBoxLevel3";
            this.textBoxLevel3.Size = new System.Drawing.Size(49, 22);
            this.textBoxLevel3.TabIndex = 6;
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
            // labelLevel0Unit
            // 
            this.labelLevel0Unit.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel0Unit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLevel0Unit.Location = new System.Drawing.Point(310, 186);
            this.labelLevel0Unit.Name = "labelLevel0Unit";
            this.labelLevel0Unit.Size = new System.Drawing.Size(32, 24);
            this.labelLevel0Unit.TabIndex = 9;
            this.labelLevel0Unit.Text = "mV";
            this.labelLevel0Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLevel3Unit
            // 
            this.labelLevel3Unit.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel3Unit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLevel3Unit.Location = new System.Drawing.Point(310, 37);
            this.labelLevel3Unit.Name = "labelLevel3Unit";
            this.labelLevel3Unit.Size = new System.Drawing.Size(32, 24);
            this.labelLevel3Unit.TabIndex = 7;
            this.labelLevel3Unit.Text = "mV";
            this.labelLevel3Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTotalAmpUnit
            // 
            this.labelTotalAmpUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalAmpUnit.Location = new System.Drawing.Point(192, 10);
            this.labelTotalAmpUnit.Name = "labelTotalAmpUnit";
            this.labelTotalAmpUnit.Size = new System.Drawing.Size(32, 24);
            this.labelTotalAmpUnit.TabIndex = 2;
            this.labelTotalAmpUnit.Text = "mV";
            this.labelTotalAmpUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownTotalAmp
            // 
            this.numericUpDownTotalAmp.Location = new System.Drawing.Point(128, 10);
            this.numericUpDownTotalAmp.Name = "numericUpDownTotalAmp";
            this.numericUpDownTotalAmp.Size = new System.Drawing.Size(64, 27);
            this.numericUpDownTotalAmp.TabIndex = 1;
            this.numericUpDownTotalAmp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelTotalAmp
            // 
            this.labelTotalAmp.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalAmp.Location = new System.Drawing.Point(0, 10);
            this.labelTotalAmp.Name = "labelTotalAmp";
            this.labelTotalAmp.Size = new System.Drawing.Size(120, 24);
            this.labelTotalAmp.TabIndex = 0;
            this.labelTotalAmp.Text = "Total Amplitude";
            this.labelTotalAmp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(342, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 24);
            this.label2.TabIndex = 5;
            this.label2.Text = "mV";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTotalAmpRange
            // 
            this.labelTotalAmpRange.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalAmpRange.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalAmpRange.Location = new System.Drawing.Point(225, 10);
            this.labelTotalAmpRange.Name = "labelTotalAmpRange";
            this.labelTotalAmpRange.Size = new System.Drawing.Size(46, 24);
            this.labelTotalAmpRange.TabIndex = 3;
            this.labelTotalAmpRange.Text = "Range";
            this.labelTotalAmpRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLimit
            // 
            this.labelLimit.AutoSize = true;
            this.labelLimit.BackColor = System.Drawing.Color.Transparent;
            this.labelLimit.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLimit.Location = new System.Drawing.Point(268, 105);
            this.labelLimit.Name = "labelLimit";
            this.labelLimit.Size = new System.Drawing.Size(81, 28);
            this.labelLimit.TabIndex = 36;
            this.labelLimit.Text = "Unable to set\r\nwaveform.";
            this.labelLimit.Visible = false;
            // 
            // pictureBoxLimit
            // 
            this.pictureBoxLimit.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLimit.Image = global::AdjustPAM.Properties.Resources.Exclamation;
            this.pictureBoxLimit.Location = new System.Drawing.Point(241, 107);
            this.pictureBoxLimit.Name = "pictureBoxLimit";
            this.pictureBoxLimit.Size = new System.Drawing.Size(30, 31);
            this.pictureBoxLimit.TabIndex = 35;
            this.pictureBoxLimit.TabStop = false;
            this.pictureBoxLimit.Visible = false;
            // 
            // TxNRZ
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::AdjustPAM.Properties.Resources.nrz;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.labelLimit);
            this.Controls.Add(this.pictureBoxLimit);
            this.Controls.Add(this.labelTotalAmpRange);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxLevel0);
            this.Controls.Add(this.textBoxLevel3);
            this.Controls.Add(this.textBoxTotalAmpRange);
            this.Controls.Add(this.labelLevel0Unit);
            this.Controls.Add(this.labelLevel3Unit);
            this.Controls.Add(this.labelTotalAmpUnit);
            this.Controls.Add(this.numericUpDownTotalAmp);
            this.Controls.Add(this.labelTotalAmp);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TxNRZ";
            this.Size = new System.Drawing.Size(372, 252);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalAmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TextBox textBoxLevel0;
        private System.Windows.Forms.TextBox textBoxLevel3;
        private System.Windows.Forms.TextBox textBoxTotalAmpRange;
        private System.Windows.Forms.Label labelLevel0Unit;
        private System.Windows.Forms.Label labelLevel3Unit;
        private System.Windows.Forms.Label labelTotalAmpUnit;
        private System.Windows.Forms.NumericUpDown numericUpDownTotalAmp;
        private System.Windows.Forms.Label labelTotalAmp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelTotalAmpRange;
        /// <summary>
        /// Both start hidden (Visible = false) and share one screen area.
        /// </summary>
        public System.Windows.Forms.Label labelLimit;
        public PictureBox pictureBoxLimit;
    }
}

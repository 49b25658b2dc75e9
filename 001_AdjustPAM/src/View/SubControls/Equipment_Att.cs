/*
 * Shows one external attenuation setting as a label, a drop-down of choices and a recommended
 * value beside it; the control has no logic of its own, so its host fills and reads both controls
 * through the two exposed properties.
 */
using System;
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    public class Equipment_Att : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public Equipment_Att()
        {
            InitializeComponent();
        }

        private void Equipment_Att_Load(object sender, EventArgs e)
        {

        }

        public ComboBox ComboBoxExternalAtt { get { return comboBoxExternalAtt; } }

        /// <summary>
        /// The text box is read-only, borderless and painted in the control colour, so it reads
        /// like a label that the host writes into.
        /// </summary>
        public TextBox TextBoxRecommendedExternalAtt { get { return textBoxRecommendedExternalAtt; } }

        #region コンポーネント デザイナーで生成されたコード

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxRecommendedExternalAtt = new System.Windows.Forms.TextBox();
            this.comboBoxExternalAtt = new System.Windows.Forms.ComboBox();
            this.labelExternalAtt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxRecommendedExternalAtt
            // 
            this.textBoxRecommendedExternalAtt.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxRecommendedExternalAtt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxRecommendedExternalAtt.Location = new System.Drawing.Point(120, 3);
            this.textBoxRecommendedExternalAtt.Name = "textBoxRecommendedExternalAtt";
            this.textBoxRecommendedExternalAtt.ReadOnly = true;
            this.textBoxRecommendedExternalAtt.Size = new System.Drawing.Size(99, 12);
            this.textBoxRecommendedExternalAtt.TabIndex = 8;
            // 
            // comboBoxExternalAtt
            // 
            this.comboBoxExternalAtt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExternalAtt.FormattingEnabled = true;
            this.comboBoxExternalAtt.Location = new System.Drawing.Point(74, 0);
            this.comboBoxExternalAtt.Name = "comboBoxExternalAtt";
            this.comboBoxExternalAtt.Size = new System.Drawing.Size(45, 20);
            this.comboBoxExternalAtt.TabIndex = 7;
            // 
            // labelExternalAtt
            // 
            this.labelExternalAtt.Location = new System.Drawing.Point(3, -2);
            this.labelExternalAtt.Name = "labelExternalAtt";
            this.labelExternalAtt.Size = new System.Drawing.Size(70, 22);
            this.labelExternalAtt.TabIndex = 6;
            this.labelExternalAtt.Text = "External Att";
            this.labelExternalAtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Equipment_Att
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxRecommendedExternalAtt);
            this.Controls.Add(this.comboBoxExternalAtt);
            this.Controls.Add(this.labelExternalAtt);
            this.Name = "Equipment_Att";
            this.Size = new System.Drawing.Size(222, 23);
            this.Load += new System.EventHandler(this.Equipment_Att_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TextBox textBoxRecommendedExternalAtt;
        private System.Windows.Forms.ComboBox comboBoxExternalAtt;
        private System.Windows.Forms.Label labelExternalAtt;
    }
}

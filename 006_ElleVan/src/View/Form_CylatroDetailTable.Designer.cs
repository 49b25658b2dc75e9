namespace ElleVan.View
{
    partial class Form_CylatroDetailTable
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
            this.listViewCylatroDetailTable = new System.Windows.Forms.ListView();
            this.columnHeaderNo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFreq = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMask = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUpperLimit = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLowerLimit = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMeasUI = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderErrorRate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderJudge = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFL = new System.Windows.Forms.ColumnHeader();
            this.buttonCylatroDetailTableClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewCylatroDetailTable
            // 
            this.listViewCylatroDetailTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCylatroDetailTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNo,
            this.columnHeaderFreq,
            this.columnHeaderMask,
            this.columnHeaderUpperLimit,
            this.columnHeaderLowerLimit,
            this.columnHeaderMeasUI,
            this.columnHeaderErrorRate,
            this.columnHeaderJudge,
            this.columnHeaderFL});
            this.listViewCylatroDetailTable.FullRowSelect = true;
            this.listViewCylatroDetailTable.GridLines = true;
            this.listViewCylatroDetailTable.HideSelection = false;
            this.listViewCylatroDetailTable.Location = new System.Drawing.Point(12, 12);
            this.listViewCylatroDetailTable.Name = "listViewCylatroDetailTable";
            this.listViewCylatroDetailTable.Size = new System.Drawing.Size(776, 380);
            this.listViewCylatroDetailTable.UseCompatibleStateImageBehavior = false;
            this.listViewCylatroDetailTable.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderNo
            // 
            this.columnHeaderNo.Text = "No.";
            this.columnHeaderNo.Width = 40;
            // 
            // columnHeaderFreq
            // 
            this.columnHeaderFreq.Text = "Frequency";
            this.columnHeaderFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderFreq.Width = 100;
            // 
            // columnHeaderMask
            // 
            this.columnHeaderMask.Text = "Mask";
            this.columnHeaderMask.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderMask.Width = 80;
            // 
            // columnHeaderUpperLimit
            // 
            this.columnHeaderUpperLimit.Text = "Upper Limit";
            this.columnHeaderUpperLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderUpperLimit.Width = 80;
            // 
            // columnHeaderLowerLimit
            // 
            this.columnHeaderLowerLimit.Text = "Lower Limit";
            this.columnHeaderLowerLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderLowerLimit.Width = 80;
            // 
            // columnHeaderMeasUI
            // 
            this.columnHeaderMeasUI.Text = "Meas. UI";
            this.columnHeaderMeasUI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderMeasUI.Width = 80;
            // 
            // columnHeaderErrorRate
            // 
            this.columnHeaderErrorRate.Text = "Error Rate";
            this.columnHeaderErrorRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderErrorRate.Width = 100;
            // 
            // columnHeaderJudge
            // 
            this.columnHeaderJudge.Text = "Meas. Judge";
            this.columnHeaderJudge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderJudge.Width = 100;
            // 
            // columnHeaderFL
            // 
            this.columnHeaderFL.Text = "FL";
            this.columnHeaderFL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderFL.Width = 56;
            // 
            // buttonCylatroDetailTableClose
            // 
            this.buttonCylatroDetailTableClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCylatroDetailTableClose.Location = new System.Drawing.Point(698, 402);
            this.buttonCylatroDetailTableClose.Name = "buttonCylatroDetailTableClose";
            this.buttonCylatroDetailTableClose.Size = new System.Drawing.Size(90, 28);
            this.buttonCylatroDetailTableClose.Text = "Close";
            this.buttonCylatroDetailTableClose.UseVisualStyleBackColor = true;
            // 
            // Form_CylatroDetailTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 440);
            this.Controls.Add(this.listViewCylatroDetailTable);
            this.Controls.Add(this.buttonCylatroDetailTableClose);
            this.MinimizeBox = false;
            this.Name = "Form_CylatroDetailTable";
            this.ShowInTaskbar = false;
            this.Text = "Detail Table";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ListView listViewCylatroDetailTable;
        private System.Windows.Forms.ColumnHeader columnHeaderNo;
        private System.Windows.Forms.ColumnHeader columnHeaderFreq;
        private System.Windows.Forms.ColumnHeader columnHeaderMask;
        private System.Windows.Forms.ColumnHeader columnHeaderUpperLimit;
        private System.Windows.Forms.ColumnHeader columnHeaderLowerLimit;
        private System.Windows.Forms.ColumnHeader columnHeaderMeasUI;
        private System.Windows.Forms.ColumnHeader columnHeaderErrorRate;
        private System.Windows.Forms.ColumnHeader columnHeaderJudge;
        private System.Windows.Forms.ColumnHeader columnHeaderFL;
        public System.Windows.Forms.Button buttonCylatroDetailTableClose;
    }
}

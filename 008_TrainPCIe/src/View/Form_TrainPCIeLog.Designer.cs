namespace TrainPCIe.View
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Training log viewer form UI.
    /// </summary>
    public class Form_TrainPCIeLog : Form
    {
        private System.ComponentModel.IContainer components;
        public ProgressBar progressBarLtssmLog;
        public Button buttonExportCsv;
        public Button buttonClose;
        public ListView listViewLog;
        public ColumnHeader columnHeaderTS;
        public ColumnHeader columnHeaderTD;
        public ColumnHeader columnHeaderST;
        public ColumnHeader columnHeaderLS;
        public ColumnHeader columnHeaderHexDump;
        public ColumnHeader columnHeaderPSD;
        public ColumnHeader columnHeaderEC;
        public ColumnHeader columnHeaderPS;
        public ColumnHeader columnHeaderPREC;
        public ColumnHeader columnHeaderCS;
        public ColumnHeader columnHeaderPSTC;
        public ColumnHeader columnHeaderUPS;
        public Button buttonStop;
        public ColumnHeader columnHeaderFS;
        public ColumnHeader columnHeaderLF;
        /// <summary>
        /// Initializes a new instance of the <see cref="Form_TrainPCIeLog"/> class.
        /// </summary>
        public Form_TrainPCIeLog()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Disposes of resources.
        /// </summary>
        /// <param name="disposing">True to dispose managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated UI initializion code.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarLtssmLog = new ProgressBar();
            this.buttonExportCsv = new Button();
            this.buttonClose = new Button();
            this.listViewLog = new ListView();
            this.columnHeaderTS = new ColumnHeader();
            this.columnHeaderTD = new ColumnHeader();
            this.columnHeaderST = new ColumnHeader();
            this.columnHeaderLS = new ColumnHeader();
            this.columnHeaderPSD = new ColumnHeader();
            this.columnHeaderEC = new ColumnHeader();
            this.columnHeaderUPS = new ColumnHeader();
            this.columnHeaderPS = new ColumnHeader();
            this.columnHeaderPREC = new ColumnHeader();
            this.columnHeaderCS = new ColumnHeader();
            this.columnHeaderPSTC = new ColumnHeader();
            this.columnHeaderFS = new ColumnHeader();
            this.columnHeaderLF = new ColumnHeader();
            this.columnHeaderPrecodingReq = new ColumnHeader();
            this.columnHeaderPrecodingStat = new ColumnHeader();
            this.columnHeaderHexDump = new ColumnHeader();
            this.buttonStop = new Button();
            this.SuspendLayout();
            // 
            // progressBarLtssmLog
            // 
            this.progressBarLtssmLog.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.progressBarLtssmLog.Location = new System.Drawing.Point(11, 450);
            this.progressBarLtssmLog.Name = "progressBarLtssmLog";
            this.progressBarLtssmLog.Size = new System.Drawing.Size(885, 20);
            this.progressBarLtssmLog.TabIndex = 238;
            // 
            // buttonExportCsv
            // 
            this.buttonExportCsv.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonExportCsv.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonExportCsv.Location = new System.Drawing.Point(903, 443);
            this.buttonExportCsv.Margin = new Padding(4, 6, 4, 6);
            this.buttonExportCsv.Name = "buttonExportCsv";
            this.buttonExportCsv.Size = new System.Drawing.Size(86, 29);
            this.buttonExportCsv.TabIndex = 237;
            this.buttonExportCsv.Text = "Export CSV";
            this.buttonExportCsv.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonClose.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(1093, 443);
            this.buttonClose.Margin = new Padding(4, 6, 4, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 29);
            this.buttonClose.TabIndex = 236;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // listViewLog
            // 
            this.listViewLog.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.listViewLog.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderTS,
            this.columnHeaderTD,
            this.columnHeaderST,
            this.columnHeaderLS,
            this.columnHeaderPSD,
            this.columnHeaderEC,
            this.columnHeaderUPS,
            this.columnHeaderPS,
            this.columnHeaderPREC,
            this.columnHeaderCS,
            this.columnHeaderPSTC,
            this.columnHeaderFS,
            this.columnHeaderLF,
            this.columnHeaderPrecodingReq,
            this.columnHeaderPrecodingStat,
            this.columnHeaderHexDump});
            this.listViewLog.Font = new Font("Calibri", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listViewLog.Location = new System.Drawing.Point(4, 8);
            this.listViewLog.Margin = new Padding(2);
            this.listViewLog.Name = "listViewLog";
            this.listViewLog.Size = new System.Drawing.Size(1156, 423);
            this.listViewLog.TabIndex = 235;
            this.listViewLog.UseCompatibleStateImageBehavior = false;
            this.listViewLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderTS
            // 
            this.columnHeaderTS.Text = "Time [ns]";
            this.columnHeaderTS.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderTS.Width = 97;
            // 
            // columnHeaderTD
            // 
            this.columnHeaderTD.Text = "Δ Time [ns]";
            this.columnHeaderTD.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderTD.Width = 82;
            // 
            // columnHeaderST
            // 
            this.columnHeaderST.Text = "State";
            this.columnHeaderST.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderST.Width = 198;
            // 
            // columnHeaderLS
            // 
            this.columnHeaderLS.Text = "Speed[GT/s]";
            this.columnHeaderLS.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderLS.Width = 74;
            // 
            // columnHeaderPSD
            // 
            this.columnHeaderPSD.Text = "Detect Preset";
            this.columnHeaderPSD.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderPSD.Width = 120;
            // 
            // columnHeaderEC
            // 
            this.columnHeaderEC.Text = "Error Count";
            this.columnHeaderEC.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderEC.Width = 73;
            // 
            // columnHeaderUPS
            // 
            this.columnHeaderUPS.Text = "Use Preset";
            this.columnHeaderUPS.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderUPS.Width = 65;
            // 
            // columnHeaderPS
            // 
            this.columnHeaderPS.Text = "Preset";
            this.columnHeaderPS.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderPS.Width = 43;
            // 
            // columnHeaderPREC
            // 
            this.columnHeaderPREC.Text = "Pre-cursor(C-1)";
            this.columnHeaderPREC.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderPREC.Width = 82;
            // 
            // columnHeaderCS
            // 
            this.columnHeaderCS.Text = "Cursor(C0)";
            this.columnHeaderCS.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderCS.Width = 62;
            // 
            // columnHeaderPSTC
            // 
            this.columnHeaderPSTC.Text = "Post-cursor(C+1)";
            this.columnHeaderPSTC.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderPSTC.Width = 90;
            // 
            // columnHeaderFS
            // 
            this.columnHeaderFS.Text = "FS";
            this.columnHeaderFS.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderFS.Width = 40;
            // 
            // columnHeaderLF
            // 
            this.columnHeaderLF.Text = "LF";
            this.columnHeaderLF.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderLF.Width = 40;
            // 
            // columnHeaderPrecodingReq
            // 
            this.columnHeaderPrecodingReq.Text = "Precoding Request";
            this.columnHeaderPrecodingReq.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderPrecodingReq.Width = 106;
            // 
            // columnHeaderPrecodingStat
            // 
            this.columnHeaderPrecodingStat.Text = "Precoding Data";
            this.columnHeaderPrecodingStat.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderPrecodingStat.Width = 95;
            // 
            // columnHeaderHexDump
            // 
            this.columnHeaderHexDump.Text = "HEX Dump";
            this.columnHeaderHexDump.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderHexDump.Width = 240;
            // 
            // buttonStop
            // 
            this.buttonStop.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonStop.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonStop.Location = new System.Drawing.Point(1010, 443);
            this.buttonStop.Margin = new Padding(4, 6, 4, 6);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(62, 29);
            this.buttonStop.TabIndex = 239;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;

            // 
            // Form_TrainPCIeLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1165, 482);
            this.ControlBox = false;
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.progressBarLtssmLog);
            this.Controls.Add(this.buttonExportCsv);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.listViewLog);
            this.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_TrainPCIeLog";
            this.Text = "Training Log Viewer";
            this.ResumeLayout(false);

        }

        public ColumnHeader columnHeaderPrecodingReq;
        public ColumnHeader columnHeaderPrecodingStat;
    }
}

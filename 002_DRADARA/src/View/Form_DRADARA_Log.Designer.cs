namespace DRADARA.View
{
    partial class Form_DRADARA_Log
    {
        private System.ComponentModel.IContainer components = null;
        private bool _isdisposed;

        protected override void Dispose(bool disposing)
        {
            if (!_isdisposed)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
                _isdisposed = true;
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager _resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DRADARA_Log));
            this.textBoxSearchText = new System.Windows.Forms.TextBox();
            this.buttonSearchPrev = new System.Windows.Forms.Button();
            this.buttonSearchNext = new System.Windows.Forms.Button();
            this.labelSearch = new System.Windows.Forms.Label();
            this.listViewLog = new System.Windows.Forms.ListView();
            this.columnHeaderLog = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutLogMaster = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutLogMenu = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutLogSave = new System.Windows.Forms.TableLayoutPanel();
            this.buttonLogClear = new System.Windows.Forms.Button();
            this.buttonLogSave = new System.Windows.Forms.Button();
            this.buttonCopyLog = new System.Windows.Forms.Button();
            this.tableLayoutLogSearch = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutLogMaster.SuspendLayout();
            this.tableLayoutLogMenu.SuspendLayout();
            this.tableLayoutLogSave.SuspendLayout();
            this.tableLayoutLogSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxSearchText
            // 
            this.textBoxSearchText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearchText.Location = new System.Drawing.Point(58, 10);
            this.textBoxSearchText.Name = "textBoxSearchText";
            this.textBoxSearchText.Size = new System.Drawing.Size(95, 19);
            this.textBoxSearchText.TabIndex = 2;
            // 
            // buttonSearchPrev
            // 
            this.buttonSearchPrev.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonSearchPrev.Location = new System.Drawing.Point(159, 8);
            this.buttonSearchPrev.Name = "buttonSearchPrev";
            this.buttonSearchPrev.Size = new System.Drawing.Size(32, 23);
            this.buttonSearchPrev.TabIndex = 3;
            this.buttonSearchPrev.Text = "<<";
            this.buttonSearchPrev.UseVisualStyleBackColor = true;
            this.buttonSearchPrev.Click += new System.EventHandler(this.buttonSearchPrev_Click);
            // 
            // buttonSearchNext
            // 
            this.buttonSearchNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonSearchNext.Location = new System.Drawing.Point(197, 8);
            this.buttonSearchNext.Name = "buttonSearchNext";
            this.buttonSearchNext.Size = new System.Drawing.Size(32, 23);
            this.buttonSearchNext.TabIndex = 4;
            this.buttonSearchNext.Text = ">>";
            this.buttonSearchNext.UseVisualStyleBackColor = true;
            this.buttonSearchNext.Click += new System.EventHandler(this.buttonSearchNext_Click);
            // 
            // labelSearch
            // 
            this.labelSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSearch.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSearch.Location = new System.Drawing.Point(3, 0);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(49, 40);
            this.labelSearch.TabIndex = 1;
            this.labelSearch.Text = "Search :";
            this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listViewLog
            // 
            this.listViewLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderLog});
            this.listViewLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewLog.Location = new System.Drawing.Point(5, 5);
            this.listViewLog.Margin = new System.Windows.Forms.Padding(5);
            this.listViewLog.Name = "listViewLog";
            this.listViewLog.Size = new System.Drawing.Size(454, 485);
            this.listViewLog.TabIndex = 8;
            this.listViewLog.UseCompatibleStateImageBehavior = false;
            this.listViewLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderLog
            // 
            this.columnHeaderLog.Width = 800;
            // 
            // tableLayoutLogMaster
            // 
            this.tableLayoutLogMaster.ColumnCount = 1;
            this.tableLayoutLogMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogMaster.Controls.Add(this.listViewLog, 0, 0);
            this.tableLayoutLogMaster.Controls.Add(this.tableLayoutLogMenu, 0, 1);
            this.tableLayoutLogMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutLogMaster.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutLogMaster.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutLogMaster.Name = "tableLayoutLogMaster";
            this.tableLayoutLogMaster.RowCount = 2;
            this.tableLayoutLogMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutLogMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutLogMaster.Size = new System.Drawing.Size(464, 535);
            this.tableLayoutLogMaster.TabIndex = 9;
            // 
            // tableLayoutLogMenu
            // 
            this.tableLayoutLogMenu.ColumnCount = 2;
            this.tableLayoutLogMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutLogMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutLogMenu.Controls.Add(this.tableLayoutLogSave, 0, 0);
            this.tableLayoutLogMenu.Controls.Add(this.tableLayoutLogSearch, 0, 0);
            this.tableLayoutLogMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutLogMenu.Location = new System.Drawing.Point(0, 495);
            this.tableLayoutLogMenu.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutLogMenu.Name = "tableLayoutLogMenu";
            this.tableLayoutLogMenu.RowCount = 1;
            this.tableLayoutLogMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutLogMenu.Size = new System.Drawing.Size(464, 40);
            this.tableLayoutLogMenu.TabIndex = 9;
            // 
            // tableLayoutLogSave
            // 
            this.tableLayoutLogSave.AutoSize = true;
            this.tableLayoutLogSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutLogSave.ColumnCount = 3;
            this.tableLayoutLogSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutLogSave.Controls.Add(this.buttonLogClear, 2, 0);
            this.tableLayoutLogSave.Controls.Add(this.buttonLogSave, 1, 0);
            this.tableLayoutLogSave.Controls.Add(this.buttonCopyLog, 0, 0);
            this.tableLayoutLogSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutLogSave.Location = new System.Drawing.Point(232, 0);
            this.tableLayoutLogSave.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutLogSave.Name = "tableLayoutLogSave";
            this.tableLayoutLogSave.RowCount = 1;
            this.tableLayoutLogSave.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogSave.Size = new System.Drawing.Size(232, 40);
            this.tableLayoutLogSave.TabIndex = 2;
            // 
            // buttonLogClear
            // 
            this.buttonLogClear.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonLogClear.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLogClear.Location = new System.Drawing.Point(155, 3);
            this.buttonLogClear.Name = "buttonLogClear";
            this.buttonLogClear.Size = new System.Drawing.Size(74, 34);
            this.buttonLogClear.TabIndex = 7;
            this.buttonLogClear.Text = "Clear";
            this.buttonLogClear.UseVisualStyleBackColor = true;
            this.buttonLogClear.Click += new System.EventHandler(this.buttonLogClear_Click);
            // 
            // buttonLogSave
            // 
            this.buttonLogSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonLogSave.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLogSave.Location = new System.Drawing.Point(75, 3);
            this.buttonLogSave.Name = "buttonLogSave";
            this.buttonLogSave.Size = new System.Drawing.Size(74, 34);
            this.buttonLogSave.TabIndex = 6;
            this.buttonLogSave.Text = "Save";
            this.buttonLogSave.UseVisualStyleBackColor = true;
            this.buttonLogSave.Click += new System.EventHandler(this.buttonLogSave_Click);
            // 
            // buttonCopyLog
            // 
            this.buttonCopyLog.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonCopyLog.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCopyLog.Location = new System.Drawing.Point(3, 3);
            this.buttonCopyLog.Name = "buttonCopyLog";
            this.buttonCopyLog.Size = new System.Drawing.Size(66, 34);
            this.buttonCopyLog.TabIndex = 5;
            this.buttonCopyLog.Text = "Copy";
            this.buttonCopyLog.UseVisualStyleBackColor = true;
            this.buttonCopyLog.Click += new System.EventHandler(this.buttonCopyLog_Click);
            // 
            // tableLayoutLogSearch
            // 
            this.tableLayoutLogSearch.ColumnCount = 4;
            this.tableLayoutLogSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutLogSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutLogSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutLogSearch.Controls.Add(this.labelSearch, 0, 0);
            this.tableLayoutLogSearch.Controls.Add(this.textBoxSearchText, 1, 0);
            this.tableLayoutLogSearch.Controls.Add(this.buttonSearchNext, 3, 0);
            this.tableLayoutLogSearch.Controls.Add(this.buttonSearchPrev, 2, 0);
            this.tableLayoutLogSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutLogSearch.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutLogSearch.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutLogSearch.Name = "tableLayoutLogSearch";
            this.tableLayoutLogSearch.RowCount = 1;
            this.tableLayoutLogSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutLogSearch.Size = new System.Drawing.Size(232, 40);
            this.tableLayoutLogSearch.TabIndex = 0;
            // 
            // Form_DRADARA_Log
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 535);
            this.Controls.Add(this.tableLayoutLogMaster);
            this.Icon = ((System.Drawing.Icon)(_resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "Form_DRADARA_Log";
            this.Text = "Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Log_FormClosing);
            this.tableLayoutLogMaster.ResumeLayout(false);
            this.tableLayoutLogMenu.ResumeLayout(false);
            this.tableLayoutLogMenu.PerformLayout();
            this.tableLayoutLogSave.ResumeLayout(false);
            this.tableLayoutLogSearch.ResumeLayout(false);
            this.tableLayoutLogSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxSearchText;
        private System.Windows.Forms.Button buttonSearchPrev;
        private System.Windows.Forms.Button buttonSearchNext;
        private System.Windows.Forms.Label labelSearch;
        public System.Windows.Forms.ListView listViewLog;
        public System.Windows.Forms.ColumnHeader columnHeaderLog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLogMaster;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLogMenu;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLogSearch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLogSave;
        private System.Windows.Forms.Button buttonLogClear;
        private System.Windows.Forms.Button buttonLogSave;
        private System.Windows.Forms.Button buttonCopyLog;
    }
}

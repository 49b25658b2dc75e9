namespace DRADARA.View {
    partial class UserControlBERMeasure {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (!_isdisposed) {
                if (disposing && (components != null)) {
                    components.Dispose();
                }
                base.Dispose(disposing);
                this._isdisposed = true;
            }
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.buttonLogViewer = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.comboBoxCycle = new System.Windows.Forms.ComboBox();
            this.CycleGBox = new System.Windows.Forms.GroupBox();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.columnHeaderECValue = new System.Windows.Forms.ColumnHeader();
            this.listViewEC = new System.Windows.Forms.ListView();
            this.columnHeaderECTitle = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAlarmValue = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAlarmTitle = new System.Windows.Forms.ColumnHeader();
            this.listViewAlarm = new System.Windows.Forms.ListView();
            this.columnHeaderERValue = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderERTitle = new System.Windows.Forms.ColumnHeader();
            this.listViewER = new System.Windows.Forms.ListView();
            this.groupBoxParamSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutParamSave = new System.Windows.Forms.TableLayoutPanel();
            this.buttonParamInitialize = new System.Windows.Forms.Button();
            this.buttonParamLoad = new System.Windows.Forms.Button();
            this.buttonParamSave = new System.Windows.Forms.Button();
            this.DebugGBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutDebugMode = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxDebug = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutBERMeasMaster = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutRightRow = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPRIVILIXResult = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxERResult = new System.Windows.Forms.GroupBox();
            this.groupBoxECResult = new System.Windows.Forms.GroupBox();
            this.groupBoxAlarm = new System.Windows.Forms.GroupBox();
            this.tableLayoutDebugParam = new System.Windows.Forms.TableLayoutPanel();
            this.CycleGBox.SuspendLayout();
            this.groupBoxParamSetting.SuspendLayout();
            this.tableLayoutParamSave.SuspendLayout();
            this.DebugGBox.SuspendLayout();
            this.tableLayoutDebugMode.SuspendLayout();
            this.tableLayoutBERMeasMaster.SuspendLayout();
            this.tableLayoutRightRow.SuspendLayout();
            this.tableLayoutPRIVILIXResult.SuspendLayout();
            this.groupBoxERResult.SuspendLayout();
            this.groupBoxECResult.SuspendLayout();
            this.groupBoxAlarm.SuspendLayout();
            this.tableLayoutDebugParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonLogViewer
            // 
            this.buttonLogViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLogViewer.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLogViewer.Location = new System.Drawing.Point(3, 240);
            this.buttonLogViewer.Margin = new System.Windows.Forms.Padding(2);
            this.buttonLogViewer.Name = "buttonLogViewer";
            this.buttonLogViewer.Size = new System.Drawing.Size(106, 38);
            this.buttonLogViewer.TabIndex = 5;
            this.buttonLogViewer.Text = "Log Viewer";
            this.buttonLogViewer.UseVisualStyleBackColor = true;
            // 
            // buttonStart
            // 
            this.buttonStart.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonStart.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStart.Location = new System.Drawing.Point(3, 2);
            this.buttonStart.Margin = new System.Windows.Forms.Padding(2);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(106, 41);
            this.buttonStart.TabIndex = 6;
            this.buttonStart.Text = "Run";
            this.buttonStart.UseVisualStyleBackColor = true;
            // 
            // comboBoxCycle
            // 
            this.comboBoxCycle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCycle.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxCycle.Location = new System.Drawing.Point(5, 23);
            this.comboBoxCycle.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxCycle.Name = "comboBoxCycle";
            this.comboBoxCycle.Size = new System.Drawing.Size(94, 27);
            this.comboBoxCycle.TabIndex = 9;
            // 
            // CycleGBox
            // 
            this.CycleGBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CycleGBox.Controls.Add(this.comboBoxCycle);
            this.CycleGBox.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CycleGBox.Location = new System.Drawing.Point(4, 93);
            this.CycleGBox.Name = "CycleGBox";
            this.CycleGBox.Size = new System.Drawing.Size(104, 54);
            this.CycleGBox.TabIndex = 4;
            this.CycleGBox.TabStop = false;
            this.CycleGBox.Text = "Cycle";
            // 
            // buttonAbort
            // 
            this.buttonAbort.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonAbort.Enabled = false;
            this.buttonAbort.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAbort.Location = new System.Drawing.Point(3, 47);
            this.buttonAbort.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(106, 41);
            this.buttonAbort.TabIndex = 7;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            // 
            // columnHeaderECValue
            // 
            this.columnHeaderECValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderECValue.Width = 200;
            // 
            // listViewEC
            // 
            this.listViewEC.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderECTitle,
            this.columnHeaderECValue});
            this.listViewEC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewEC.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewEC.FullRowSelect = true;
            this.listViewEC.GridLines = true;
            this.listViewEC.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewEC.Location = new System.Drawing.Point(3, 23);
            this.listViewEC.Margin = new System.Windows.Forms.Padding(2);
            this.listViewEC.Name = "listViewEC";
            this.listViewEC.Size = new System.Drawing.Size(233, 136);
            this.listViewEC.TabIndex = 1;
            this.listViewEC.UseCompatibleStateImageBehavior = false;
            this.listViewEC.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderECTitle
            // 
            this.columnHeaderECTitle.Width = 100;
            // 
            // columnHeaderAlarmValue
            // 
            this.columnHeaderAlarmValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderAlarmValue.Width = 140;
            // 
            // columnHeaderAlarmTitle
            // 
            this.columnHeaderAlarmTitle.Width = 100;
            // 
            // listViewAlarm
            // 
            this.listViewAlarm.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderAlarmTitle,
            this.columnHeaderAlarmValue});
            this.listViewAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewAlarm.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewAlarm.FullRowSelect = true;
            this.listViewAlarm.GridLines = true;
            this.listViewAlarm.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewAlarm.Location = new System.Drawing.Point(3, 23);
            this.listViewAlarm.Margin = new System.Windows.Forms.Padding(2);
            this.listViewAlarm.Name = "listViewAlarm";
            this.listViewAlarm.Size = new System.Drawing.Size(187, 81);
            this.listViewAlarm.TabIndex = 1;
            this.listViewAlarm.UseCompatibleStateImageBehavior = false;
            this.listViewAlarm.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderERValue
            // 
            this.columnHeaderERValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderERValue.Width = 140;
            // 
            // columnHeaderERTitle
            // 
            this.columnHeaderERTitle.Width = 100;
            // 
            // listViewER
            // 
            this.listViewER.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderERTitle,
            this.columnHeaderERValue});
            this.listViewER.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewER.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewER.FullRowSelect = true;
            this.listViewER.GridLines = true;
            this.listViewER.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewER.Location = new System.Drawing.Point(3, 23);
            this.listViewER.Margin = new System.Windows.Forms.Padding(2);
            this.listViewER.Name = "listViewER";
            this.listViewER.Size = new System.Drawing.Size(187, 136);
            this.listViewER.TabIndex = 1;
            this.listViewER.UseCompatibleStateImageBehavior = false;
            this.listViewER.View = System.Windows.Forms.View.Details;
            // 
            // groupBoxParamSetting
            // 
            this.groupBoxParamSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxParamSetting.Controls.Add(this.tableLayoutParamSave);
            this.groupBoxParamSetting.Font = new System.Drawing.Font("Calibri", 10F);
            this.groupBoxParamSetting.Location = new System.Drawing.Point(5, 70);
            this.groupBoxParamSetting.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxParamSetting.Name = "groupBoxParamSetting";
            this.groupBoxParamSetting.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxParamSetting.Size = new System.Drawing.Size(238, 40);
            this.groupBoxParamSetting.TabIndex = 15;
            this.groupBoxParamSetting.TabStop = false;
            this.groupBoxParamSetting.Text = "DUT Control and Mearsurement Parameter Setting";
            // 
            // tableLayoutParamSave
            // 
            this.tableLayoutParamSave.ColumnCount = 3;
            this.tableLayoutParamSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutParamSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutParamSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutParamSave.Controls.Add(this.buttonParamInitialize, 2, 0);
            this.tableLayoutParamSave.Controls.Add(this.buttonParamLoad, 0, 0);
            this.tableLayoutParamSave.Controls.Add(this.buttonParamSave, 1, 0);
            this.tableLayoutParamSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutParamSave.Location = new System.Drawing.Point(2, 19);
            this.tableLayoutParamSave.Name = "tableLayoutParamSave";
            this.tableLayoutParamSave.RowCount = 1;
            this.tableLayoutParamSave.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutParamSave.Size = new System.Drawing.Size(234, 19);
            this.tableLayoutParamSave.TabIndex = 0;
            // 
            // buttonParamInitialize
            // 
            this.buttonParamInitialize.BackColor = System.Drawing.SystemColors.Control;
            this.buttonParamInitialize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonParamInitialize.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonParamInitialize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonParamInitialize.Location = new System.Drawing.Point(159, 3);
            this.buttonParamInitialize.Name = "buttonParamInitialize";
            this.buttonParamInitialize.Size = new System.Drawing.Size(72, 13);
            this.buttonParamInitialize.TabIndex = 16;
            this.buttonParamInitialize.Text = "Initialize";
            this.buttonParamInitialize.UseVisualStyleBackColor = true;
            // 
            // buttonParamLoad
            // 
            this.buttonParamLoad.BackColor = System.Drawing.SystemColors.Control;
            this.buttonParamLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonParamLoad.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonParamLoad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonParamLoad.Location = new System.Drawing.Point(3, 3);
            this.buttonParamLoad.Name = "buttonParamLoad";
            this.buttonParamLoad.Size = new System.Drawing.Size(72, 13);
            this.buttonParamLoad.TabIndex = 15;
            this.buttonParamLoad.Text = "Load";
            this.buttonParamLoad.UseVisualStyleBackColor = true;
            // 
            // buttonParamSave
            // 
            this.buttonParamSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonParamSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonParamSave.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonParamSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonParamSave.Location = new System.Drawing.Point(81, 3);
            this.buttonParamSave.Name = "buttonParamSave";
            this.buttonParamSave.Size = new System.Drawing.Size(72, 13);
            this.buttonParamSave.TabIndex = 14;
            this.buttonParamSave.Text = "Save";
            this.buttonParamSave.UseVisualStyleBackColor = true;
            // 
            // DebugGBox
            // 
            this.DebugGBox.Controls.Add(this.tableLayoutDebugMode);
            this.DebugGBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DebugGBox.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DebugGBox.Location = new System.Drawing.Point(3, 3);
            this.DebugGBox.Name = "DebugGBox";
            this.DebugGBox.Size = new System.Drawing.Size(239, 61);
            this.DebugGBox.TabIndex = 10;
            this.DebugGBox.TabStop = false;
            this.DebugGBox.Text = "Debug Mode";
            // 
            // tableLayoutDebugMode
            // 
            this.tableLayoutDebugMode.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutDebugMode.ColumnCount = 2;
            this.tableLayoutDebugMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutDebugMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutDebugMode.Controls.Add(this.checkBoxDebug, 0, 0);
            this.tableLayoutDebugMode.Controls.Add(this.label1, 1, 0);
            this.tableLayoutDebugMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutDebugMode.Location = new System.Drawing.Point(3, 23);
            this.tableLayoutDebugMode.Name = "tableLayoutDebugMode";
            this.tableLayoutDebugMode.RowCount = 1;
            this.tableLayoutDebugMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutDebugMode.Size = new System.Drawing.Size(233, 35);
            this.tableLayoutDebugMode.TabIndex = 17;
            // 
            // checkBoxDebug
            // 
            this.checkBoxDebug.AutoSize = true;
            this.checkBoxDebug.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDebug.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxDebug.Location = new System.Drawing.Point(5, 5);
            this.checkBoxDebug.Name = "checkBoxDebug";
            this.checkBoxDebug.Size = new System.Drawing.Size(39, 25);
            this.checkBoxDebug.TabIndex = 16;
            this.checkBoxDebug.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxDebug.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(52, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 31);
            this.label1.TabIndex = 17;
            this.label1.Text = "Notice :  \nIf debug mode is enabled, operation" +
                " will not stop even if SYNTAX ERROR occurs.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutBERMeasMaster
            // 
            this.tableLayoutBERMeasMaster.ColumnCount = 2;
            this.tableLayoutBERMeasMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutBERMeasMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutBERMeasMaster.Controls.Add(this.tableLayoutRightRow, 1, 0);
            this.tableLayoutBERMeasMaster.Controls.Add(this.tableLayoutPRIVILIXResult, 0, 0);
            this.tableLayoutBERMeasMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutBERMeasMaster.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutBERMeasMaster.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutBERMeasMaster.MaximumSize = new System.Drawing.Size(555, 280);
            this.tableLayoutBERMeasMaster.Name = "tableLayoutBERMeasMaster";
            this.tableLayoutBERMeasMaster.RowCount = 1;
            this.tableLayoutBERMeasMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutBERMeasMaster.Size = new System.Drawing.Size(555, 280);
            this.tableLayoutBERMeasMaster.TabIndex = 16;
            // 
            // tableLayoutRightRow
            // 
            this.tableLayoutRightRow.ColumnCount = 1;
            this.tableLayoutRightRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutRightRow.Controls.Add(this.CycleGBox, 0, 2);
            this.tableLayoutRightRow.Controls.Add(this.buttonStart, 0, 0);
            this.tableLayoutRightRow.Controls.Add(this.buttonAbort, 0, 1);
            this.tableLayoutRightRow.Controls.Add(this.buttonLogViewer, 0, 3);
            this.tableLayoutRightRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutRightRow.Location = new System.Drawing.Point(444, 0);
            this.tableLayoutRightRow.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutRightRow.Name = "tableLayoutRightRow";
            this.tableLayoutRightRow.RowCount = 4;
            this.tableLayoutRightRow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutRightRow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutRightRow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutRightRow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutRightRow.Size = new System.Drawing.Size(111, 280);
            this.tableLayoutRightRow.TabIndex = 0;
            // 
            // tableLayoutPRIVILIXResult
            // 
            this.tableLayoutPRIVILIXResult.ColumnCount = 2;
            this.tableLayoutPRIVILIXResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPRIVILIXResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPRIVILIXResult.Controls.Add(this.groupBoxERResult, 0, 0);
            this.tableLayoutPRIVILIXResult.Controls.Add(this.groupBoxECResult, 1, 0);
            this.tableLayoutPRIVILIXResult.Controls.Add(this.groupBoxAlarm, 0, 1);
            this.tableLayoutPRIVILIXResult.Controls.Add(this.tableLayoutDebugParam, 1, 1);
            this.tableLayoutPRIVILIXResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPRIVILIXResult.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPRIVILIXResult.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPRIVILIXResult.Name = "tableLayoutPRIVILIXResult";
            this.tableLayoutPRIVILIXResult.RowCount = 2;
            this.tableLayoutPRIVILIXResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPRIVILIXResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPRIVILIXResult.Size = new System.Drawing.Size(444, 280);
            this.tableLayoutPRIVILIXResult.TabIndex = 1;
            // 
            // groupBoxERResult
            // 
            this.groupBoxERResult.Controls.Add(this.listViewER);
            this.groupBoxERResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxERResult.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxERResult.Location = new System.Drawing.Point(3, 3);
            this.groupBoxERResult.Name = "groupBoxERResult";
            this.groupBoxERResult.Size = new System.Drawing.Size(193, 162);
            this.groupBoxERResult.TabIndex = 0;
            this.groupBoxERResult.TabStop = false;
            this.groupBoxERResult.Text = "Error Rate";
            // 
            // groupBoxECResult
            // 
            this.groupBoxECResult.Controls.Add(this.listViewEC);
            this.groupBoxECResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxECResult.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxECResult.Location = new System.Drawing.Point(202, 3);
            this.groupBoxECResult.Name = "groupBoxECResult";
            this.groupBoxECResult.Size = new System.Drawing.Size(239, 162);
            this.groupBoxECResult.TabIndex = 1;
            this.groupBoxECResult.TabStop = false;
            this.groupBoxECResult.Text = "Error Count";
            // 
            // groupBoxAlarm
            // 
            this.groupBoxAlarm.Controls.Add(this.listViewAlarm);
            this.groupBoxAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAlarm.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxAlarm.Location = new System.Drawing.Point(3, 171);
            this.groupBoxAlarm.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.groupBoxAlarm.Name = "groupBoxAlarm";
            this.groupBoxAlarm.Size = new System.Drawing.Size(193, 107);
            this.groupBoxAlarm.TabIndex = 2;
            this.groupBoxAlarm.TabStop = false;
            this.groupBoxAlarm.Text = "Alarm";
            // 
            // tableLayoutDebugParam
            // 
            this.tableLayoutDebugParam.ColumnCount = 1;
            this.tableLayoutDebugParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutDebugParam.Controls.Add(this.groupBoxParamSetting, 0, 1);
            this.tableLayoutDebugParam.Controls.Add(this.DebugGBox, 0, 0);
            this.tableLayoutDebugParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutDebugParam.Location = new System.Drawing.Point(199, 168);
            this.tableLayoutDebugParam.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutDebugParam.Name = "tableLayoutDebugParam";
            this.tableLayoutDebugParam.RowCount = 2;
            this.tableLayoutDebugParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutDebugParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutDebugParam.Size = new System.Drawing.Size(245, 112);
            this.tableLayoutDebugParam.TabIndex = 3;
            // 
            // UserControlBERMeasure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutBERMeasMaster);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(744, 431);
            this.MinimumSize = new System.Drawing.Size(744, 431);
            this.Name = "UserControlBERMeasure";
            this.Size = new System.Drawing.Size(744, 431);
            this.CycleGBox.ResumeLayout(false);
            this.groupBoxParamSetting.ResumeLayout(false);
            this.tableLayoutParamSave.ResumeLayout(false);
            this.DebugGBox.ResumeLayout(false);
            this.tableLayoutDebugMode.ResumeLayout(false);
            this.tableLayoutDebugMode.PerformLayout();
            this.tableLayoutBERMeasMaster.ResumeLayout(false);
            this.tableLayoutRightRow.ResumeLayout(false);
            this.tableLayoutPRIVILIXResult.ResumeLayout(false);
            this.groupBoxERResult.ResumeLayout(false);
            this.groupBoxECResult.ResumeLayout(false);
            this.groupBoxAlarm.ResumeLayout(false);
            this.tableLayoutDebugParam.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button buttonLogViewer;
        public System.Windows.Forms.Button buttonStart;
        public System.Windows.Forms.ComboBox comboBoxCycle;
        public System.Windows.Forms.GroupBox CycleGBox;
        public System.Windows.Forms.Button buttonAbort;
        public System.Windows.Forms.ColumnHeader columnHeaderECValue;
        public System.Windows.Forms.ListView listViewEC;
        public System.Windows.Forms.ColumnHeader columnHeaderECTitle;
        private System.Windows.Forms.ColumnHeader columnHeaderAlarmValue;
        private System.Windows.Forms.ColumnHeader columnHeaderAlarmTitle;
        public System.Windows.Forms.ListView listViewAlarm;
        public System.Windows.Forms.ColumnHeader columnHeaderERValue;
        public System.Windows.Forms.ColumnHeader columnHeaderERTitle;
        public System.Windows.Forms.ListView listViewER;
        public System.Windows.Forms.GroupBox groupBoxParamSetting;
        public System.Windows.Forms.Button buttonParamSave;
        public System.Windows.Forms.Button buttonParamLoad;
        public System.Windows.Forms.Button buttonParamInitialize;
        public System.Windows.Forms.GroupBox DebugGBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutBERMeasMaster;
        private System.Windows.Forms.TableLayoutPanel tableLayoutRightRow;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPRIVILIXResult;
        private System.Windows.Forms.GroupBox groupBoxERResult;
        private System.Windows.Forms.GroupBox groupBoxECResult;
        private System.Windows.Forms.GroupBox groupBoxAlarm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutDebugParam;
        public System.Windows.Forms.CheckBox checkBoxDebug;
        private System.Windows.Forms.TableLayoutPanel tableLayoutParamSave;
        private System.Windows.Forms.TableLayoutPanel tableLayoutDebugMode;
        private System.Windows.Forms.Label label1;
    }
}

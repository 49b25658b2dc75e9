using System.Windows.Forms;

namespace DRADARA.View
{
    public class UserControlDRADARA : UserControl
    {
        private System.ComponentModel.IContainer components;

        private bool _isdisposed;

        private Label labelNotice;

        // fields added to groupbox_finalization
        private Label labelFinalizeProgram;
        private Label labelFinalizeArgument;

        public TextBox textBoxFinalizeProgram;
        public Button buttonFinalizeProgram;

        public TextBox textBoxFinalizeArgument;
        public Button buttonFinalizeArgument;

        public TextBox textBoxMeasurementArgument;
        public Button buttonMeasurementArgument;

        private GroupBox groupBoxFinalize;
        public Button buttonLogViewer;
        public Button buttonInitialize;
        public Button buttonFinalize;
        private GroupBox groupBoxInitalize;
        private Label labelInitializeArgument;
        private Label labelInitalizeProgram;
        public TextBox textBoxInitializeArgument;
        public Button buttonInitializeArgument;
        public TextBox textBoxInitializeProgram;
        public Button buttonInitializeProgram;
        public Button buttonMeasurementProgram;

        private GroupBox groupBoxMeasurement;
        private Label labelMeasurementProgram;
        private Label labelMeasurementArgument;
        public TextBox textBoxMeasurementProgram;
        public GroupBox groupBoxParamSetting;

        public Button buttonParamSave;
        public Button buttonParamLoad;
        private TableLayoutPanel tableLayoutDUTCMaster;
        private TableLayoutPanel tableLayoutArgRun1;
        private TableLayoutPanel tableLayoutProgArg1;
        private TableLayoutPanel tableLayoutDUTCRight;
        private TableLayoutPanel tableLayoutArgRun3;
        private TableLayoutPanel tableLayoutProgArg3;
        private TableLayoutPanel tableLayoutParamSave;
        private TableLayoutPanel tableLayoutParamLog;
        private PictureBox pictureBoxDRADARAFlow;
        public Button buttonParamInitialize;
        public Button buttonBERMeasure;
        private TableLayoutPanel tableLayoutArgRun2;
        private TableLayoutPanel tableLayoutProgArg2;

        public UserControlDRADARA()
        {
            InitializeComponent();
        }
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_isdisposed)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
                _isdisposed = true;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelNotice = new System.Windows.Forms.Label();
            this.labelFinalizeProgram = new System.Windows.Forms.Label();
            this.labelFinalizeArgument = new System.Windows.Forms.Label();
            this.textBoxFinalizeProgram = new System.Windows.Forms.TextBox();
            this.buttonFinalizeProgram = new System.Windows.Forms.Button();
            this.textBoxFinalizeArgument = new System.Windows.Forms.TextBox();
            this.buttonFinalizeArgument = new System.Windows.Forms.Button();
            this.textBoxMeasurementArgument = new System.Windows.Forms.TextBox();
            this.buttonMeasurementArgument = new System.Windows.Forms.Button();
            this.groupBoxFinalize = new System.Windows.Forms.GroupBox();
            this.tableLayoutArgRun3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutProgArg3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonFinalize = new System.Windows.Forms.Button();
            this.buttonLogViewer = new System.Windows.Forms.Button();
            this.buttonInitialize = new System.Windows.Forms.Button();
            this.groupBoxInitalize = new System.Windows.Forms.GroupBox();
            this.tableLayoutArgRun1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutProgArg1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelInitalizeProgram = new System.Windows.Forms.Label();
            this.labelInitializeArgument = new System.Windows.Forms.Label();
            this.textBoxInitializeProgram = new System.Windows.Forms.TextBox();
            this.textBoxInitializeArgument = new System.Windows.Forms.TextBox();
            this.buttonInitializeArgument = new System.Windows.Forms.Button();
            this.buttonInitializeProgram = new System.Windows.Forms.Button();
            this.buttonMeasurementProgram = new System.Windows.Forms.Button();
            this.groupBoxMeasurement = new System.Windows.Forms.GroupBox();
            this.buttonBERMeasure = new System.Windows.Forms.Button();
            this.labelMeasurementArgument = new System.Windows.Forms.Label();
            this.textBoxMeasurementProgram = new System.Windows.Forms.TextBox();
            this.labelMeasurementProgram = new System.Windows.Forms.Label();
            this.groupBoxParamSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutParamSave = new System.Windows.Forms.TableLayoutPanel();
            this.buttonParamInitialize = new System.Windows.Forms.Button();
            this.buttonParamLoad = new System.Windows.Forms.Button();
            this.buttonParamSave = new System.Windows.Forms.Button();
            this.tableLayoutDUTCMaster = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutDUTCRight = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutParamLog = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxDRADARAFlow = new System.Windows.Forms.PictureBox();
            this.tableLayoutArgRun2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutProgArg2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxFinalize.SuspendLayout();
            this.tableLayoutArgRun3.SuspendLayout();
            this.tableLayoutProgArg3.SuspendLayout();
            this.groupBoxInitalize.SuspendLayout();
            this.tableLayoutArgRun1.SuspendLayout();
            this.tableLayoutProgArg1.SuspendLayout();
            this.groupBoxMeasurement.SuspendLayout();
            this.groupBoxParamSetting.SuspendLayout();
            this.tableLayoutParamSave.SuspendLayout();
            this.tableLayoutDUTCMaster.SuspendLayout();
            this.tableLayoutDUTCRight.SuspendLayout();
            this.tableLayoutParamLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDRADARAFlow)).BeginInit();
            this.tableLayoutArgRun2.SuspendLayout();
            this.tableLayoutProgArg2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelNotice
            // 
            this.labelNotice.AutoSize = true;
            this.labelNotice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNotice.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNotice.Location = new System.Drawing.Point(3, 0);
            this.labelNotice.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Size = new System.Drawing.Size(414, 28);
            this.labelNotice.TabIndex = 0;
            this.labelNotice.Text = "Notice : When doing JTOL measurement, please connect in Equipment Setup Tab.";
            this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFinalizeProgram
            // 
            this.labelFinalizeProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFinalizeProgram.AutoSize = true;
            this.labelFinalizeProgram.Location = new System.Drawing.Point(2, 2);
            this.labelFinalizeProgram.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelFinalizeProgram.Name = "labelFinalizeProgram";
            this.labelFinalizeProgram.Size = new System.Drawing.Size(65, 19);
            this.labelFinalizeProgram.TabIndex = 0;
            this.labelFinalizeProgram.Text = "Program";
            // 
            // labelFinalizeArgument
            // 
            this.labelFinalizeArgument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFinalizeArgument.AutoSize = true;
            this.labelFinalizeArgument.Location = new System.Drawing.Point(2, 23);
            this.labelFinalizeArgument.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelFinalizeArgument.Name = "labelFinalizeArgument";
            this.labelFinalizeArgument.Size = new System.Drawing.Size(65, 23);
            this.labelFinalizeArgument.TabIndex = 3;
            this.labelFinalizeArgument.Text = "Arguments";
            // 
            // textBoxFinalizeProgram
            // 
            this.textBoxFinalizeProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFinalizeProgram.Location = new System.Drawing.Point(71, 2);
            this.textBoxFinalizeProgram.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxFinalizeProgram.MaxLength = 260;
            this.textBoxFinalizeProgram.Name = "textBoxFinalizeProgram";
            this.textBoxFinalizeProgram.Size = new System.Drawing.Size(239, 27);
            this.textBoxFinalizeProgram.TabIndex = 1;
            // 
            // buttonFinalizeProgram
            // 
            this.buttonFinalizeProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinalizeProgram.Location = new System.Drawing.Point(314, 2);
            this.buttonFinalizeProgram.Margin = new System.Windows.Forms.Padding(2);
            this.buttonFinalizeProgram.Name = "buttonFinalizeProgram";
            this.buttonFinalizeProgram.Size = new System.Drawing.Size(32, 19);
            this.buttonFinalizeProgram.TabIndex = 2;
            this.buttonFinalizeProgram.Text = "...";
            this.buttonFinalizeProgram.UseVisualStyleBackColor = true;
            // 
            // textBoxFinalizeArgument
            // 
            this.textBoxFinalizeArgument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFinalizeArgument.Location = new System.Drawing.Point(71, 25);
            this.textBoxFinalizeArgument.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxFinalizeArgument.MaxLength = 2000;
            this.textBoxFinalizeArgument.Name = "textBoxFinalizeArgument";
            this.textBoxFinalizeArgument.Size = new System.Drawing.Size(239, 27);
            this.textBoxFinalizeArgument.TabIndex = 4;
            // 
            // buttonFinalizeArgument
            // 
            this.buttonFinalizeArgument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinalizeArgument.Location = new System.Drawing.Point(314, 25);
            this.buttonFinalizeArgument.Margin = new System.Windows.Forms.Padding(2);
            this.buttonFinalizeArgument.Name = "buttonFinalizeArgument";
            this.buttonFinalizeArgument.Size = new System.Drawing.Size(32, 19);
            this.buttonFinalizeArgument.TabIndex = 5;
            this.buttonFinalizeArgument.Text = "...";
            this.buttonFinalizeArgument.UseVisualStyleBackColor = true;
            // 
            // textBoxMeasurementArgument
            // 
            this.textBoxMeasurementArgument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMeasurementArgument.Location = new System.Drawing.Point(71, 25);
            this.textBoxMeasurementArgument.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMeasurementArgument.MaxLength = 2000;
            this.textBoxMeasurementArgument.Name = "textBoxMeasurementArgument";
            this.textBoxMeasurementArgument.Size = new System.Drawing.Size(239, 27);
            this.textBoxMeasurementArgument.TabIndex = 4;
            // 
            // buttonMeasurementArgument
            // 
            this.buttonMeasurementArgument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMeasurementArgument.Location = new System.Drawing.Point(314, 25);
            this.buttonMeasurementArgument.Margin = new System.Windows.Forms.Padding(2);
            this.buttonMeasurementArgument.Name = "buttonMeasurementArgument";
            this.buttonMeasurementArgument.Size = new System.Drawing.Size(32, 19);
            this.buttonMeasurementArgument.TabIndex = 5;
            this.buttonMeasurementArgument.Text = "...";
            this.buttonMeasurementArgument.UseVisualStyleBackColor = true;
            // 
            // groupBoxFinalize
            // 
            this.groupBoxFinalize.Controls.Add(this.tableLayoutArgRun3);
            this.groupBoxFinalize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFinalize.Font = new System.Drawing.Font("Calibri", 12F);
            this.groupBoxFinalize.Location = new System.Drawing.Point(3, 168);
            this.groupBoxFinalize.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.groupBoxFinalize.Name = "groupBoxFinalize";
            this.groupBoxFinalize.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxFinalize.Size = new System.Drawing.Size(414, 70);
            this.groupBoxFinalize.TabIndex = 9;
            this.groupBoxFinalize.TabStop = false;
            this.groupBoxFinalize.Text = "Finalization Program";
            // 
            // tableLayoutArgRun3
            // 
            this.tableLayoutArgRun3.ColumnCount = 2;
            this.tableLayoutArgRun3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tableLayoutArgRun3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutArgRun3.Controls.Add(this.tableLayoutProgArg3, 0, 0);
            this.tableLayoutArgRun3.Controls.Add(this.buttonFinalize, 1, 0);
            this.tableLayoutArgRun3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutArgRun3.Location = new System.Drawing.Point(2, 22);
            this.tableLayoutArgRun3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutArgRun3.Name = "tableLayoutArgRun3";
            this.tableLayoutArgRun3.RowCount = 1;
            this.tableLayoutArgRun3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutArgRun3.Size = new System.Drawing.Size(410, 46);
            this.tableLayoutArgRun3.TabIndex = 2;
            // 
            // tableLayoutProgArg3
            // 
            this.tableLayoutProgArg3.ColumnCount = 3;
            this.tableLayoutProgArg3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutProgArg3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutProgArg3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutProgArg3.Controls.Add(this.labelFinalizeArgument, 0, 1);
            this.tableLayoutProgArg3.Controls.Add(this.buttonFinalizeProgram, 2, 0);
            this.tableLayoutProgArg3.Controls.Add(this.buttonFinalizeArgument, 2, 1);
            this.tableLayoutProgArg3.Controls.Add(this.textBoxFinalizeArgument, 1, 1);
            this.tableLayoutProgArg3.Controls.Add(this.labelFinalizeProgram, 0, 0);
            this.tableLayoutProgArg3.Controls.Add(this.textBoxFinalizeProgram, 1, 0);
            this.tableLayoutProgArg3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutProgArg3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutProgArg3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutProgArg3.Name = "tableLayoutProgArg3";
            this.tableLayoutProgArg3.RowCount = 2;
            this.tableLayoutProgArg3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutProgArg3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutProgArg3.Size = new System.Drawing.Size(348, 46);
            this.tableLayoutProgArg3.TabIndex = 0;
            // 
            // buttonFinalize
            // 
            this.buttonFinalize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinalize.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFinalize.Font = new System.Drawing.Font("Calibri", 12F);
            this.buttonFinalize.Location = new System.Drawing.Point(350, 2);
            this.buttonFinalize.Margin = new System.Windows.Forms.Padding(2);
            this.buttonFinalize.Name = "buttonFinalize";
            this.buttonFinalize.Size = new System.Drawing.Size(58, 42);
            this.buttonFinalize.TabIndex = 10;
            this.buttonFinalize.Text = "Run";
            this.buttonFinalize.UseVisualStyleBackColor = true;
            // 
            // buttonLogViewer
            // 
            this.buttonLogViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLogViewer.BackColor = System.Drawing.SystemColors.Control;
            this.buttonLogViewer.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLogViewer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonLogViewer.Location = new System.Drawing.Point(309, 2);
            this.buttonLogViewer.Margin = new System.Windows.Forms.Padding(2);
            this.buttonLogViewer.Name = "buttonLogViewer";
            this.buttonLogViewer.Size = new System.Drawing.Size(106, 38);
            this.buttonLogViewer.TabIndex = 5;
            this.buttonLogViewer.Text = "Log Viewer";
            this.buttonLogViewer.UseVisualStyleBackColor = true;
            // 
            // buttonInitialize
            // 
            this.buttonInitialize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInitialize.BackColor = System.Drawing.SystemColors.Control;
            this.buttonInitialize.Font = new System.Drawing.Font("Calibri", 12F);
            this.buttonInitialize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonInitialize.Location = new System.Drawing.Point(350, 2);
            this.buttonInitialize.Margin = new System.Windows.Forms.Padding(2);
            this.buttonInitialize.Name = "buttonInitialize";
            this.buttonInitialize.Size = new System.Drawing.Size(58, 42);
            this.buttonInitialize.TabIndex = 6;
            this.buttonInitialize.Text = "Run";
            this.buttonInitialize.UseVisualStyleBackColor = true;
            // 
            // groupBoxInitalize
            // 
            this.groupBoxInitalize.Controls.Add(this.tableLayoutArgRun1);
            this.groupBoxInitalize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInitalize.Font = new System.Drawing.Font("Calibri", 12F);
            this.groupBoxInitalize.Location = new System.Drawing.Point(3, 28);
            this.groupBoxInitalize.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.groupBoxInitalize.Name = "groupBoxInitalize";
            this.groupBoxInitalize.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxInitalize.Size = new System.Drawing.Size(414, 70);
            this.groupBoxInitalize.TabIndex = 7;
            this.groupBoxInitalize.TabStop = false;
            this.groupBoxInitalize.Text = "Initialization Program";
            // 
            // tableLayoutArgRun1
            // 
            this.tableLayoutArgRun1.ColumnCount = 2;
            this.tableLayoutArgRun1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tableLayoutArgRun1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutArgRun1.Controls.Add(this.tableLayoutProgArg1, 0, 0);
            this.tableLayoutArgRun1.Controls.Add(this.buttonInitialize, 1, 0);
            this.tableLayoutArgRun1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutArgRun1.Location = new System.Drawing.Point(2, 22);
            this.tableLayoutArgRun1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutArgRun1.Name = "tableLayoutArgRun1";
            this.tableLayoutArgRun1.RowCount = 1;
            this.tableLayoutArgRun1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutArgRun1.Size = new System.Drawing.Size(410, 46);
            this.tableLayoutArgRun1.TabIndex = 0;
            // 
            // tableLayoutProgArg1
            // 
            this.tableLayoutProgArg1.ColumnCount = 3;
            this.tableLayoutProgArg1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutProgArg1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutProgArg1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutProgArg1.Controls.Add(this.labelInitalizeProgram, 0, 0);
            this.tableLayoutProgArg1.Controls.Add(this.labelInitializeArgument, 0, 1);
            this.tableLayoutProgArg1.Controls.Add(this.textBoxInitializeProgram, 1, 0);
            this.tableLayoutProgArg1.Controls.Add(this.textBoxInitializeArgument, 1, 1);
            this.tableLayoutProgArg1.Controls.Add(this.buttonInitializeArgument, 2, 1);
            this.tableLayoutProgArg1.Controls.Add(this.buttonInitializeProgram, 2, 0);
            this.tableLayoutProgArg1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutProgArg1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutProgArg1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutProgArg1.Name = "tableLayoutProgArg1";
            this.tableLayoutProgArg1.RowCount = 2;
            this.tableLayoutProgArg1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutProgArg1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutProgArg1.Size = new System.Drawing.Size(348, 46);
            this.tableLayoutProgArg1.TabIndex = 0;
            // 
            // labelInitalizeProgram
            // 
            this.labelInitalizeProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInitalizeProgram.AutoSize = true;
            this.labelInitalizeProgram.Location = new System.Drawing.Point(2, 2);
            this.labelInitalizeProgram.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelInitalizeProgram.Name = "labelInitalizeProgram";
            this.labelInitalizeProgram.Size = new System.Drawing.Size(65, 19);
            this.labelInitalizeProgram.TabIndex = 0;
            this.labelInitalizeProgram.Text = "Program";
            // 
            // labelInitializeArgument
            // 
            this.labelInitializeArgument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInitializeArgument.AutoSize = true;
            this.labelInitializeArgument.Location = new System.Drawing.Point(2, 23);
            this.labelInitializeArgument.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelInitializeArgument.Name = "labelInitializeArgument";
            this.labelInitializeArgument.Size = new System.Drawing.Size(65, 23);
            this.labelInitializeArgument.TabIndex = 3;
            this.labelInitializeArgument.Text = "Arguments";
            // 
            // textBoxInitializeProgram
            // 
            this.textBoxInitializeProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInitializeProgram.Location = new System.Drawing.Point(71, 2);
            this.textBoxInitializeProgram.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxInitializeProgram.MaxLength = 260;
            this.textBoxInitializeProgram.Name = "textBoxInitializeProgram";
            this.textBoxInitializeProgram.Size = new System.Drawing.Size(239, 27);
            this.textBoxInitializeProgram.TabIndex = 1;
            // 
            // textBoxInitializeArgument
            // 
            this.textBoxInitializeArgument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInitializeArgument.Location = new System.Drawing.Point(71, 25);
            this.textBoxInitializeArgument.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxInitializeArgument.MaxLength = 2000;
            this.textBoxInitializeArgument.Name = "textBoxInitializeArgument";
            this.textBoxInitializeArgument.Size = new System.Drawing.Size(239, 27);
            this.textBoxInitializeArgument.TabIndex = 4;
            // 
            // buttonInitializeArgument
            // 
            this.buttonInitializeArgument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInitializeArgument.Location = new System.Drawing.Point(314, 25);
            this.buttonInitializeArgument.Margin = new System.Windows.Forms.Padding(2);
            this.buttonInitializeArgument.Name = "buttonInitializeArgument";
            this.buttonInitializeArgument.Size = new System.Drawing.Size(32, 19);
            this.buttonInitializeArgument.TabIndex = 5;
            this.buttonInitializeArgument.Text = "...";
            this.buttonInitializeArgument.UseVisualStyleBackColor = true;
            // 
            // buttonInitializeProgram
            // 
            this.buttonInitializeProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInitializeProgram.Location = new System.Drawing.Point(314, 2);
            this.buttonInitializeProgram.Margin = new System.Windows.Forms.Padding(2);
            this.buttonInitializeProgram.Name = "buttonInitializeProgram";
            this.buttonInitializeProgram.Size = new System.Drawing.Size(32, 19);
            this.buttonInitializeProgram.TabIndex = 2;
            this.buttonInitializeProgram.Text = "...";
            this.buttonInitializeProgram.UseVisualStyleBackColor = true;
            // 
            // buttonMeasurementProgram
            // 
            this.buttonMeasurementProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMeasurementProgram.Location = new System.Drawing.Point(314, 2);
            this.buttonMeasurementProgram.Margin = new System.Windows.Forms.Padding(2);
            this.buttonMeasurementProgram.Name = "buttonMeasurementProgram";
            this.buttonMeasurementProgram.Size = new System.Drawing.Size(32, 19);
            this.buttonMeasurementProgram.TabIndex = 2;
            this.buttonMeasurementProgram.Text = "...";
            this.buttonMeasurementProgram.UseVisualStyleBackColor = true;
            // 
            // groupBoxMeasurement
            // 
            this.groupBoxMeasurement.Controls.Add(this.tableLayoutArgRun2);
            this.groupBoxMeasurement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMeasurement.Font = new System.Drawing.Font("Calibri", 12F);
            this.groupBoxMeasurement.Location = new System.Drawing.Point(3, 98);
            this.groupBoxMeasurement.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.groupBoxMeasurement.Name = "groupBoxMeasurement";
            this.groupBoxMeasurement.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxMeasurement.Size = new System.Drawing.Size(414, 70);
            this.groupBoxMeasurement.TabIndex = 8;
            this.groupBoxMeasurement.TabStop = false;
            this.groupBoxMeasurement.Text = "Measurement Program";
            // 
            // buttonBERMeasure
            // 
            this.buttonBERMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBERMeasure.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBERMeasure.Font = new System.Drawing.Font("Calibri", 12F);
            this.buttonBERMeasure.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonBERMeasure.Location = new System.Drawing.Point(350, 2);
            this.buttonBERMeasure.Margin = new System.Windows.Forms.Padding(2);
            this.buttonBERMeasure.Name = "buttonBERMeasure";
            this.buttonBERMeasure.Size = new System.Drawing.Size(58, 42);
            this.buttonBERMeasure.TabIndex = 7;
            this.buttonBERMeasure.Text = "Run";
            this.buttonBERMeasure.UseVisualStyleBackColor = true;
            // 
            // labelMeasurementArgument
            // 
            this.labelMeasurementArgument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMeasurementArgument.AutoSize = true;
            this.labelMeasurementArgument.Location = new System.Drawing.Point(2, 23);
            this.labelMeasurementArgument.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelMeasurementArgument.Name = "labelMeasurementArgument";
            this.labelMeasurementArgument.Size = new System.Drawing.Size(65, 23);
            this.labelMeasurementArgument.TabIndex = 3;
            this.labelMeasurementArgument.Text = "Arguments";
            // 
            // textBoxMeasurementProgram
            // 
            this.textBoxMeasurementProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMeasurementProgram.Location = new System.Drawing.Point(71, 2);
            this.textBoxMeasurementProgram.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMeasurementProgram.MaxLength = 260;
            this.textBoxMeasurementProgram.Name = "textBoxMeasurementProgram";
            this.textBoxMeasurementProgram.Size = new System.Drawing.Size(239, 27);
            this.textBoxMeasurementProgram.TabIndex = 1;
            // 
            // labelMeasurementProgram
            // 
            this.labelMeasurementProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMeasurementProgram.AutoSize = true;
            this.labelMeasurementProgram.Location = new System.Drawing.Point(2, 2);
            this.labelMeasurementProgram.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelMeasurementProgram.Name = "labelMeasurementProgram";
            this.labelMeasurementProgram.Size = new System.Drawing.Size(65, 19);
            this.labelMeasurementProgram.TabIndex = 0;
            this.labelMeasurementProgram.Text = "Program";
            // 
            // groupBoxParamSetting
            // 
            this.groupBoxParamSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxParamSetting.Controls.Add(this.tableLayoutParamSave);
            this.groupBoxParamSetting.Font = new System.Drawing.Font("Calibri", 10F);
            this.groupBoxParamSetting.Location = new System.Drawing.Point(66, 0);
            this.groupBoxParamSetting.Margin = new System.Windows.Forms.Padding(3, 0, 2, 2);
            this.groupBoxParamSetting.Name = "groupBoxParamSetting";
            this.groupBoxParamSetting.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxParamSetting.Size = new System.Drawing.Size(238, 40);
            this.groupBoxParamSetting.TabIndex = 14;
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
            this.tableLayoutParamSave.Margin = new System.Windows.Forms.Padding(0);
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
            // tableLayoutDUTCMaster
            // 
            this.tableLayoutDUTCMaster.ColumnCount = 2;
            this.tableLayoutDUTCMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutDUTCMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutDUTCMaster.Controls.Add(this.tableLayoutDUTCRight, 1, 0);
            this.tableLayoutDUTCMaster.Controls.Add(this.pictureBoxDRADARAFlow, 0, 0);
            this.tableLayoutDUTCMaster.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutDUTCMaster.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutDUTCMaster.Name = "tableLayoutDUTCMaster";
            this.tableLayoutDUTCMaster.RowCount = 1;
            this.tableLayoutDUTCMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutDUTCMaster.Size = new System.Drawing.Size(555, 280);
            this.tableLayoutDUTCMaster.TabIndex = 15;
            // 
            // tableLayoutDUTCRight
            // 
            this.tableLayoutDUTCRight.ColumnCount = 1;
            this.tableLayoutDUTCRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutDUTCRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutDUTCRight.Controls.Add(this.labelNotice, 0, 0);
            this.tableLayoutDUTCRight.Controls.Add(this.groupBoxFinalize, 0, 3);
            this.tableLayoutDUTCRight.Controls.Add(this.groupBoxInitalize, 0, 1);
            this.tableLayoutDUTCRight.Controls.Add(this.groupBoxMeasurement, 0, 2);
            this.tableLayoutDUTCRight.Controls.Add(this.tableLayoutParamLog, 0, 4);
            this.tableLayoutDUTCRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutDUTCRight.Location = new System.Drawing.Point(138, 0);
            this.tableLayoutDUTCRight.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutDUTCRight.Name = "tableLayoutDUTCRight";
            this.tableLayoutDUTCRight.RowCount = 5;
            this.tableLayoutDUTCRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutDUTCRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutDUTCRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutDUTCRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutDUTCRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutDUTCRight.Size = new System.Drawing.Size(417, 280);
            this.tableLayoutDUTCRight.TabIndex = 0;
            // 
            // tableLayoutParamLog
            // 
            this.tableLayoutParamLog.ColumnCount = 2;
            this.tableLayoutParamLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutParamLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.tableLayoutParamLog.Controls.Add(this.groupBoxParamSetting, 0, 0);
            this.tableLayoutParamLog.Controls.Add(this.buttonLogViewer, 1, 0);
            this.tableLayoutParamLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutParamLog.Location = new System.Drawing.Point(0, 238);
            this.tableLayoutParamLog.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutParamLog.Name = "tableLayoutParamLog";
            this.tableLayoutParamLog.RowCount = 1;
            this.tableLayoutParamLog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutParamLog.Size = new System.Drawing.Size(417, 42);
            this.tableLayoutParamLog.TabIndex = 10;
            // 
            // pictureBoxDRADARAFlow
            // 
            this.pictureBoxDRADARAFlow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDRADARAFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDRADARAFlow.Image = global::DRADARA.Properties.Resources.DRADARA_Main;
            this.pictureBoxDRADARAFlow.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxDRADARAFlow.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.pictureBoxDRADARAFlow.Name = "pictureBoxDRADARAFlow";
            this.pictureBoxDRADARAFlow.Size = new System.Drawing.Size(138, 278);
            this.pictureBoxDRADARAFlow.TabIndex = 1;
            this.pictureBoxDRADARAFlow.TabStop = false;
            // 
            // tableLayoutArgRun2
            // 
            this.tableLayoutArgRun2.ColumnCount = 2;
            this.tableLayoutArgRun2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tableLayoutArgRun2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutArgRun2.Controls.Add(this.buttonBERMeasure, 1, 0);
            this.tableLayoutArgRun2.Controls.Add(this.tableLayoutProgArg2, 0, 0);
            this.tableLayoutArgRun2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutArgRun2.Location = new System.Drawing.Point(2, 22);
            this.tableLayoutArgRun2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutArgRun2.Name = "tableLayoutArgRun2";
            this.tableLayoutArgRun2.RowCount = 1;
            this.tableLayoutArgRun2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutArgRun2.Size = new System.Drawing.Size(410, 46);
            this.tableLayoutArgRun2.TabIndex = 0;
            // 
            // tableLayoutProgArg2
            // 
            this.tableLayoutProgArg2.ColumnCount = 3;
            this.tableLayoutProgArg2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutProgArg2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutProgArg2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutProgArg2.Controls.Add(this.labelMeasurementArgument, 0, 1);
            this.tableLayoutProgArg2.Controls.Add(this.buttonMeasurementArgument, 2, 1);
            this.tableLayoutProgArg2.Controls.Add(this.textBoxMeasurementArgument, 1, 1);
            this.tableLayoutProgArg2.Controls.Add(this.buttonMeasurementProgram, 2, 0);
            this.tableLayoutProgArg2.Controls.Add(this.labelMeasurementProgram, 0, 0);
            this.tableLayoutProgArg2.Controls.Add(this.textBoxMeasurementProgram, 1, 0);
            this.tableLayoutProgArg2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutProgArg2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutProgArg2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutProgArg2.Name = "tableLayoutProgArg2";
            this.tableLayoutProgArg2.RowCount = 2;
            this.tableLayoutProgArg2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutProgArg2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutProgArg2.Size = new System.Drawing.Size(348, 46);
            this.tableLayoutProgArg2.TabIndex = 8;
            // 
            // UserControlDRADARA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutDUTCMaster);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UserControlDRADARA";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(744, 431);
            this.groupBoxFinalize.ResumeLayout(false);
            this.tableLayoutArgRun3.ResumeLayout(false);
            this.tableLayoutProgArg3.ResumeLayout(false);
            this.tableLayoutProgArg3.PerformLayout();
            this.groupBoxInitalize.ResumeLayout(false);
            this.tableLayoutArgRun1.ResumeLayout(false);
            this.tableLayoutProgArg1.ResumeLayout(false);
            this.tableLayoutProgArg1.PerformLayout();
            this.groupBoxMeasurement.ResumeLayout(false);
            this.groupBoxParamSetting.ResumeLayout(false);
            this.tableLayoutParamSave.ResumeLayout(false);
            this.tableLayoutDUTCMaster.ResumeLayout(false);
            this.tableLayoutDUTCRight.ResumeLayout(false);
            this.tableLayoutDUTCRight.PerformLayout();
            this.tableLayoutParamLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDRADARAFlow)).EndInit();
            this.tableLayoutArgRun2.ResumeLayout(false);
            this.tableLayoutProgArg2.ResumeLayout(false);
            this.tableLayoutProgArg2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

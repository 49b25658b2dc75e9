namespace TrainPCIe.View
{
    partial class UserControlLEQTestGenx
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlTestSetting = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonSavedCursor00 = new System.Windows.Forms.Button();
            this.comboBoxUsePresetRxLeq = new System.Windows.Forms.ComboBox();
            this.comboBoxChangePresetRxLeq = new System.Windows.Forms.ComboBox();
            this.comboBoxPresetHintTxRxLeq = new System.Windows.Forms.ComboBox();
            this.comboBoxStartingPresetRxLeq = new System.Windows.Forms.ComboBox();
            this.label87 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.comboBoxPresetHintTxInitTxLeq = new System.Windows.Forms.ComboBox();
            this.comboBoxStartingPresetInitTxLeq = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.buttonSavedCursor01 = new System.Windows.Forms.Button();
            this.comboBoxUsePresetTxLeqResponse = new System.Windows.Forms.ComboBox();
            this.label83 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.comboBoxChangePresetTxLeqResponse = new System.Windows.Forms.ComboBox();
            this.comboBoxPresetHintTxTxLeqResponse = new System.Windows.Forms.ComboBox();
            this.comboBoxStartingPresetTxLeqResponse = new System.Windows.Forms.ComboBox();
            this.label63 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.tabControlTestSetting.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlTestSetting
            // 
            this.tabControlTestSetting.Controls.Add(this.tabPage1);
            this.tabControlTestSetting.Controls.Add(this.tabPage2);
            this.tabControlTestSetting.Controls.Add(this.tabPage3);
            this.tabControlTestSetting.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlTestSetting.Location = new System.Drawing.Point(0, 0);
            this.tabControlTestSetting.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlTestSetting.Name = "tabControlTestSetting";
            this.tabControlTestSetting.SelectedIndex = 0;
            this.tabControlTestSetting.Size = new System.Drawing.Size(286, 275);
            this.tabControlTestSetting.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPage1.Controls.Add(this.buttonSavedCursor00);
            this.tabPage1.Controls.Add(this.comboBoxUsePresetRxLeq);
            this.tabPage1.Controls.Add(this.comboBoxChangePresetRxLeq);
            this.tabPage1.Controls.Add(this.comboBoxPresetHintTxRxLeq);
            this.tabPage1.Controls.Add(this.comboBoxStartingPresetRxLeq);
            this.tabPage1.Controls.Add(this.label87);
            this.tabPage1.Controls.Add(this.label89);
            this.tabPage1.Controls.Add(this.label90);
            this.tabPage1.Controls.Add(this.label91);
            this.tabPage1.Controls.Add(this.label92);
            this.tabPage1.Controls.Add(this.label93);
            this.tabPage1.Controls.Add(this.label94);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(278, 248);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "Rx LEQ";
            // 
            // buttonSavedCursor00
            // 
            this.buttonSavedCursor00.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSavedCursor00.Location = new System.Drawing.Point(179, 28);
            this.buttonSavedCursor00.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSavedCursor00.Name = "buttonSavedCursor00";
            this.buttonSavedCursor00.Size = new System.Drawing.Size(97, 27);
            this.buttonSavedCursor00.TabIndex = 4;
            this.buttonSavedCursor00.Text = "Saved Cursor...";
            this.buttonSavedCursor00.UseVisualStyleBackColor = true;
            // 
            // comboBoxUsePresetRxLeq
            // 
            this.comboBoxUsePresetRxLeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUsePresetRxLeq.Location = new System.Drawing.Point(60, 31);
            this.comboBoxUsePresetRxLeq.Name = "comboBoxUsePresetRxLeq";
            this.comboBoxUsePresetRxLeq.Size = new System.Drawing.Size(112, 22);
            this.comboBoxUsePresetRxLeq.TabIndex = 3;
            // 
            // comboBoxChangePresetRxLeq
            // 
            this.comboBoxChangePresetRxLeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChangePresetRxLeq.Location = new System.Drawing.Point(92, 218);
            this.comboBoxChangePresetRxLeq.Name = "comboBoxChangePresetRxLeq";
            this.comboBoxChangePresetRxLeq.Size = new System.Drawing.Size(80, 22);
            this.comboBoxChangePresetRxLeq.TabIndex = 12;
            // 
            // comboBoxPresetHintTxRxLeq
            // 
            this.comboBoxPresetHintTxRxLeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPresetHintTxRxLeq.Location = new System.Drawing.Point(92, 174);
            this.comboBoxPresetHintTxRxLeq.Name = "comboBoxPresetHintTxRxLeq";
            this.comboBoxPresetHintTxRxLeq.Size = new System.Drawing.Size(80, 22);
            this.comboBoxPresetHintTxRxLeq.TabIndex = 10;
            // 
            // comboBoxStartingPresetRxLeq
            // 
            this.comboBoxStartingPresetRxLeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartingPresetRxLeq.Location = new System.Drawing.Point(92, 127);
            this.comboBoxStartingPresetRxLeq.Name = "comboBoxStartingPresetRxLeq";
            this.comboBoxStartingPresetRxLeq.Size = new System.Drawing.Size(80, 22);
            this.comboBoxStartingPresetRxLeq.TabIndex = 8;
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(5, 83);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(267, 14);
            this.label87.TabIndex = 6;
            this.label87.Text = "Test Pattern: MCP (Modified Compliance Pattern)";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(5, 202);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(193, 14);
            this.label89.TabIndex = 11;
            this.label89.Text = "DUT Target Preset (Change Preset):";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(5, 157);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(189, 14);
            this.label90.TabIndex = 9;
            this.label90.Text = "DUT Initial Preset (Preset Hint Tx):";
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(5, 110);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(111, 14);
            this.label91.TabIndex = 7;
            this.label91.Text = "PPG Starting Preset:";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(5, 58);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(56, 14);
            this.label92.TabIndex = 5;
            this.label92.Text = "Lane: 0/8";
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(5, 35);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(49, 14);
            this.label93.TabIndex = 2;
            this.label93.Text = "Link EQ:";
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(5, 12);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(158, 14);
            this.label94.TabIndex = 1;
            this.label94.Text = "Loopback Through: Recovery";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPage2.Controls.Add(this.comboBoxPresetHintTxInitTxLeq);
            this.tabPage2.Controls.Add(this.comboBoxStartingPresetInitTxLeq);
            this.tabPage2.Controls.Add(this.label47);
            this.tabPage2.Controls.Add(this.label95);
            this.tabPage2.Controls.Add(this.label96);
            this.tabPage2.Controls.Add(this.label31);
            this.tabPage2.Controls.Add(this.label61);
            this.tabPage2.Controls.Add(this.label44);
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(278, 248);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "Initial TX LEQ";
            // 
            // comboBoxPresetHintTxInitTxLeq
            // 
            this.comboBoxPresetHintTxInitTxLeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPresetHintTxInitTxLeq.Location = new System.Drawing.Point(92, 174);
            this.comboBoxPresetHintTxInitTxLeq.Name = "comboBoxPresetHintTxInitTxLeq";
            this.comboBoxPresetHintTxInitTxLeq.Size = new System.Drawing.Size(80, 22);
            this.comboBoxPresetHintTxInitTxLeq.TabIndex = 8;
            // 
            // comboBoxStartingPresetInitTxLeq
            // 
            this.comboBoxStartingPresetInitTxLeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartingPresetInitTxLeq.Location = new System.Drawing.Point(92, 127);
            this.comboBoxStartingPresetInitTxLeq.Name = "comboBoxStartingPresetInitTxLeq";
            this.comboBoxStartingPresetInitTxLeq.Size = new System.Drawing.Size(80, 22);
            this.comboBoxStartingPresetInitTxLeq.TabIndex = 6;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(5, 58);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(56, 14);
            this.label47.TabIndex = 3;
            this.label47.Text = "Lane: 0/8";
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(5, 35);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(66, 14);
            this.label95.TabIndex = 2;
            this.label95.Text = "Link EQ: Try";
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(5, 12);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(158, 14);
            this.label96.TabIndex = 1;
            this.label96.Text = "Loopback Through: Recovery";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(5, 83);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(206, 14);
            this.label31.TabIndex = 4;
            this.label31.Text = "Test Pattern: CP (Compliance Pattern)";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(5, 157);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(189, 14);
            this.label61.TabIndex = 7;
            this.label61.Text = "DUT Initial Preset (Preset Hint Tx):";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(5, 110);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(111, 14);
            this.label44.TabIndex = 5;
            this.label44.Text = "PPG Starting Preset:";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPage3.Controls.Add(this.buttonSavedCursor01);
            this.tabPage3.Controls.Add(this.comboBoxUsePresetTxLeqResponse);
            this.tabPage3.Controls.Add(this.label83);
            this.tabPage3.Controls.Add(this.label85);
            this.tabPage3.Controls.Add(this.label86);
            this.tabPage3.Controls.Add(this.comboBoxChangePresetTxLeqResponse);
            this.tabPage3.Controls.Add(this.comboBoxPresetHintTxTxLeqResponse);
            this.tabPage3.Controls.Add(this.comboBoxStartingPresetTxLeqResponse);
            this.tabPage3.Controls.Add(this.label63);
            this.tabPage3.Controls.Add(this.label73);
            this.tabPage3.Controls.Add(this.label74);
            this.tabPage3.Controls.Add(this.label75);
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(278, 248);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Tx LEQ Response";
            // 
            // buttonSavedCursor01
            // 
            this.buttonSavedCursor01.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSavedCursor01.Location = new System.Drawing.Point(179, 28);
            this.buttonSavedCursor01.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSavedCursor01.Name = "buttonSavedCursor01";
            this.buttonSavedCursor01.Size = new System.Drawing.Size(97, 27);
            this.buttonSavedCursor01.TabIndex = 4;
            this.buttonSavedCursor01.Text = "Saved Cursor...";
            this.buttonSavedCursor01.UseVisualStyleBackColor = true;
            // 
            // comboBoxUsePresetTxLeqResponse
            // 
            this.comboBoxUsePresetTxLeqResponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUsePresetTxLeqResponse.Location = new System.Drawing.Point(60, 31);
            this.comboBoxUsePresetTxLeqResponse.Name = "comboBoxUsePresetTxLeqResponse";
            this.comboBoxUsePresetTxLeqResponse.Size = new System.Drawing.Size(112, 22);
            this.comboBoxUsePresetTxLeqResponse.TabIndex = 3;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(5, 58);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(56, 14);
            this.label83.TabIndex = 5;
            this.label83.Text = "Lane: 0/8";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(5, 35);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(49, 14);
            this.label85.TabIndex = 2;
            this.label85.Text = "Link EQ:";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(5, 12);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(158, 14);
            this.label86.TabIndex = 1;
            this.label86.Text = "Loopback Through: Recovery";
            // 
            // comboBoxChangePresetTxLeqResponse
            // 
            this.comboBoxChangePresetTxLeqResponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChangePresetTxLeqResponse.Location = new System.Drawing.Point(92, 218);
            this.comboBoxChangePresetTxLeqResponse.Name = "comboBoxChangePresetTxLeqResponse";
            this.comboBoxChangePresetTxLeqResponse.Size = new System.Drawing.Size(80, 22);
            this.comboBoxChangePresetTxLeqResponse.TabIndex = 12;
            // 
            // comboBoxPresetHintTxTxLeqResponse
            // 
            this.comboBoxPresetHintTxTxLeqResponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPresetHintTxTxLeqResponse.Location = new System.Drawing.Point(92, 174);
            this.comboBoxPresetHintTxTxLeqResponse.Name = "comboBoxPresetHintTxTxLeqResponse";
            this.comboBoxPresetHintTxTxLeqResponse.Size = new System.Drawing.Size(80, 22);
            this.comboBoxPresetHintTxTxLeqResponse.TabIndex = 10;
            // 
            // comboBoxStartingPresetTxLeqResponse
            // 
            this.comboBoxStartingPresetTxLeqResponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartingPresetTxLeqResponse.Location = new System.Drawing.Point(92, 127);
            this.comboBoxStartingPresetTxLeqResponse.Name = "comboBoxStartingPresetTxLeqResponse";
            this.comboBoxStartingPresetTxLeqResponse.Size = new System.Drawing.Size(80, 22);
            this.comboBoxStartingPresetTxLeqResponse.TabIndex = 8;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(5, 83);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(206, 14);
            this.label63.TabIndex = 6;
            this.label63.Text = "Test Pattern: CP (Compliance Pattern)";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(5, 202);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(193, 14);
            this.label73.TabIndex = 11;
            this.label73.Text = "DUT Target Preset (Change Preset):";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(5, 157);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(189, 14);
            this.label74.TabIndex = 9;
            this.label74.Text = "DUT Initial Preset (Preset Hint Tx):";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(5, 110);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(111, 14);
            this.label75.TabIndex = 7;
            this.label75.Text = "PPG Starting Preset:";
            // 
            // UserControlLEQTestGenx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.tabControlTestSetting);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserControlLEQTestGenx";
            this.Size = new System.Drawing.Size(286, 275);
            this.tabControlTestSetting.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.TabControl tabControlTestSetting;
        private System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.Button buttonSavedCursor00;
        public System.Windows.Forms.ComboBox comboBoxUsePresetRxLeq;
        public System.Windows.Forms.ComboBox comboBoxChangePresetRxLeq;
        public System.Windows.Forms.ComboBox comboBoxPresetHintTxRxLeq;
        public System.Windows.Forms.ComboBox comboBoxStartingPresetRxLeq;
        public System.Windows.Forms.Label label87;
        public System.Windows.Forms.Label label89;
        public System.Windows.Forms.Label label90;
        public System.Windows.Forms.Label label91;
        public System.Windows.Forms.Label label92;
        public System.Windows.Forms.Label label93;
        public System.Windows.Forms.Label label94;
        private System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.ComboBox comboBoxPresetHintTxInitTxLeq;
        public System.Windows.Forms.ComboBox comboBoxStartingPresetInitTxLeq;
        public System.Windows.Forms.Label label47;
        public System.Windows.Forms.Label label95;
        public System.Windows.Forms.Label label96;
        public System.Windows.Forms.Label label31;
        public System.Windows.Forms.Label label61;
        public System.Windows.Forms.Label label44;
        private System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.Button buttonSavedCursor01;
        public System.Windows.Forms.ComboBox comboBoxUsePresetTxLeqResponse;
        public System.Windows.Forms.Label label83;
        public System.Windows.Forms.Label label85;
        public System.Windows.Forms.Label label86;
        public System.Windows.Forms.ComboBox comboBoxChangePresetTxLeqResponse;
        public System.Windows.Forms.ComboBox comboBoxPresetHintTxTxLeqResponse;
        public System.Windows.Forms.ComboBox comboBoxStartingPresetTxLeqResponse;
        public System.Windows.Forms.Label label63;
        public System.Windows.Forms.Label label73;
        public System.Windows.Forms.Label label74;
        public System.Windows.Forms.Label label75;
    }
}

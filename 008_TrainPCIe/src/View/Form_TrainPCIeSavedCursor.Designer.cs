namespace TrainPCIe.View
{
    partial class Form_TrainPCIeSavedCursor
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
            this.labelCursorG3Cp1P6 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P6 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P6 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P5 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P5 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P5 = new System.Windows.Forms.Label();
            this.labelCMinus1Coefficient6 = new System.Windows.Forms.Label();
            this.labelCMinus1Coefficient5 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P4 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P4 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P4 = new System.Windows.Forms.Label();
            this.labelCMinus1Coefficient4 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P3 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P3 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P3 = new System.Windows.Forms.Label();
            this.labelCMinus1Coefficient3 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P2 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P2 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P2 = new System.Windows.Forms.Label();
            this.labelCMinus1Coefficient2 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P1 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P1 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P1 = new System.Windows.Forms.Label();
            this.labelCMinus1Coefficient1 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P0 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P0 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P0 = new System.Windows.Forms.Label();
            this.labelCMinus1Coefficient0 = new System.Windows.Forms.Label();
            this.labelCPlus1Coefficient2 = new System.Windows.Forms.Label();
            this.labelCPlus1Coefficient1 = new System.Windows.Forms.Label();
            this.labelCPlus1Coefficient0 = new System.Windows.Forms.Label();
            this.labelGen3 = new System.Windows.Forms.Label();
            this.labelDummy01 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P10 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P10 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P10 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P9 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P9 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P8 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P8 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labelCursorG3Cp1P7 = new System.Windows.Forms.Label();
            this.labelCursorG3C0P7 = new System.Windows.Forms.Label();
            this.labelCursorG3Cm1P7 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.labelGen4 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P10 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P10 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P10 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P9 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P9 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P9 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P8 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P8 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P8 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P7 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P7 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P7 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P6 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P6 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P6 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P5 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P5 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P5 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P4 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P4 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P4 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P3 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P3 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P3 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P2 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P2 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P2 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P1 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P1 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P1 = new System.Windows.Forms.Label();
            this.labelCursorG4Cp1P0 = new System.Windows.Forms.Label();
            this.labelCursorG4C0P0 = new System.Windows.Forms.Label();
            this.labelCursorG4Cm1P0 = new System.Windows.Forms.Label();
            this.checkBoxG3P0 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P2 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P1 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P3 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P4 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P5 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P6 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P7 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P8 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P9 = new System.Windows.Forms.CheckBox();
            this.checkBoxG3P10 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P10 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P9 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P8 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P7 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P6 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P5 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P4 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P3 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P1 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P2 = new System.Windows.Forms.CheckBox();
            this.checkBoxG4P0 = new System.Windows.Forms.CheckBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.checkBoxHoldValues = new System.Windows.Forms.CheckBox();
            this.label65 = new System.Windows.Forms.Label();
            this.textBoxSavedCursorStrGen3 = new System.Windows.Forms.TextBox();
            this.textBoxSavedCursorStrGen4 = new System.Windows.Forms.TextBox();
            this.checkBoxG5P10 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P9 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P8 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P7 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P6 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P5 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P4 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P3 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P1 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P2 = new System.Windows.Forms.CheckBox();
            this.checkBoxG5P0 = new System.Windows.Forms.CheckBox();
            this.labelCursorG5Cp1P10 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P10 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P10 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P9 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P9 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P9 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P8 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P8 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P8 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P7 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P7 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P7 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P6 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P6 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P6 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P5 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P5 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P5 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P4 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P4 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P4 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P3 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P3 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P3 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P2 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P2 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P2 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P1 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P1 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P1 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.labelCursorG5Cp1P0 = new System.Windows.Forms.Label();
            this.labelCursorG5C0P0 = new System.Windows.Forms.Label();
            this.labelCursorG5Cm1P0 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.labelGen5 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.textBoxSavedCursorStrGen5 = new System.Windows.Forms.TextBox();
            this.buttonRecall = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCursorG3Cp1P6
            // 
            this.labelCursorG3Cp1P6.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P6.Location = new System.Drawing.Point(162, 274);
            this.labelCursorG3Cp1P6.Name = "labelCursorG3Cp1P6";
            this.labelCursorG3Cp1P6.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P6.TabIndex = 191;
            this.labelCursorG3Cp1P6.Text = "0";
            this.labelCursorG3Cp1P6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P6
            // 
            this.labelCursorG3C0P6.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P6.Location = new System.Drawing.Point(112, 274);
            this.labelCursorG3C0P6.Name = "labelCursorG3C0P6";
            this.labelCursorG3C0P6.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P6.TabIndex = 190;
            this.labelCursorG3C0P6.Text = "21";
            this.labelCursorG3C0P6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P6
            // 
            this.labelCursorG3Cm1P6.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P6.Location = new System.Drawing.Point(62, 274);
            this.labelCursorG3Cm1P6.Name = "labelCursorG3Cm1P6";
            this.labelCursorG3Cm1P6.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P6.TabIndex = 189;
            this.labelCursorG3Cm1P6.Text = "3";
            this.labelCursorG3Cm1P6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cp1P5
            // 
            this.labelCursorG3Cp1P5.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P5.Location = new System.Drawing.Point(162, 248);
            this.labelCursorG3Cp1P5.Name = "labelCursorG3Cp1P5";
            this.labelCursorG3Cp1P5.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P5.TabIndex = 180;
            this.labelCursorG3Cp1P5.Text = "0";
            this.labelCursorG3Cp1P5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P5
            // 
            this.labelCursorG3C0P5.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P5.Location = new System.Drawing.Point(112, 248);
            this.labelCursorG3C0P5.Name = "labelCursorG3C0P5";
            this.labelCursorG3C0P5.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P5.TabIndex = 179;
            this.labelCursorG3C0P5.Text = "22";
            this.labelCursorG3C0P5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P5
            // 
            this.labelCursorG3Cm1P5.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P5.Location = new System.Drawing.Point(62, 248);
            this.labelCursorG3Cm1P5.Name = "labelCursorG3Cm1P5";
            this.labelCursorG3Cm1P5.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P5.TabIndex = 178;
            this.labelCursorG3Cm1P5.Text = "2";
            this.labelCursorG3Cm1P5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCMinus1Coefficient6
            // 
            this.labelCMinus1Coefficient6.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCMinus1Coefficient6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCMinus1Coefficient6.ForeColor = System.Drawing.Color.White;
            this.labelCMinus1Coefficient6.Location = new System.Drawing.Point(12, 274);
            this.labelCMinus1Coefficient6.Name = "labelCMinus1Coefficient6";
            this.labelCMinus1Coefficient6.Size = new System.Drawing.Size(48, 24);
            this.labelCMinus1Coefficient6.TabIndex = 188;
            this.labelCMinus1Coefficient6.Text = "P6";
            this.labelCMinus1Coefficient6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCMinus1Coefficient5
            // 
            this.labelCMinus1Coefficient5.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCMinus1Coefficient5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCMinus1Coefficient5.ForeColor = System.Drawing.Color.White;
            this.labelCMinus1Coefficient5.Location = new System.Drawing.Point(12, 248);
            this.labelCMinus1Coefficient5.Name = "labelCMinus1Coefficient5";
            this.labelCMinus1Coefficient5.Size = new System.Drawing.Size(48, 24);
            this.labelCMinus1Coefficient5.TabIndex = 177;
            this.labelCMinus1Coefficient5.Text = "P5";
            this.labelCMinus1Coefficient5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cp1P4
            // 
            this.labelCursorG3Cp1P4.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P4.Location = new System.Drawing.Point(162, 222);
            this.labelCursorG3Cp1P4.Name = "labelCursorG3Cp1P4";
            this.labelCursorG3Cp1P4.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P4.TabIndex = 169;
            this.labelCursorG3Cp1P4.Text = "0";
            this.labelCursorG3Cp1P4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P4
            // 
            this.labelCursorG3C0P4.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P4.Location = new System.Drawing.Point(112, 222);
            this.labelCursorG3C0P4.Name = "labelCursorG3C0P4";
            this.labelCursorG3C0P4.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P4.TabIndex = 168;
            this.labelCursorG3C0P4.Text = "24";
            this.labelCursorG3C0P4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P4
            // 
            this.labelCursorG3Cm1P4.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P4.Location = new System.Drawing.Point(62, 222);
            this.labelCursorG3Cm1P4.Name = "labelCursorG3Cm1P4";
            this.labelCursorG3Cm1P4.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P4.TabIndex = 167;
            this.labelCursorG3Cm1P4.Text = "0";
            this.labelCursorG3Cm1P4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCMinus1Coefficient4
            // 
            this.labelCMinus1Coefficient4.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCMinus1Coefficient4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCMinus1Coefficient4.ForeColor = System.Drawing.Color.White;
            this.labelCMinus1Coefficient4.Location = new System.Drawing.Point(12, 222);
            this.labelCMinus1Coefficient4.Name = "labelCMinus1Coefficient4";
            this.labelCMinus1Coefficient4.Size = new System.Drawing.Size(48, 24);
            this.labelCMinus1Coefficient4.TabIndex = 166;
            this.labelCMinus1Coefficient4.Text = "P4";
            this.labelCMinus1Coefficient4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cp1P3
            // 
            this.labelCursorG3Cp1P3.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P3.Location = new System.Drawing.Point(162, 196);
            this.labelCursorG3Cp1P3.Name = "labelCursorG3Cp1P3";
            this.labelCursorG3Cp1P3.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P3.TabIndex = 158;
            this.labelCursorG3Cp1P3.Text = "3";
            this.labelCursorG3Cp1P3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P3
            // 
            this.labelCursorG3C0P3.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P3.Location = new System.Drawing.Point(112, 196);
            this.labelCursorG3C0P3.Name = "labelCursorG3C0P3";
            this.labelCursorG3C0P3.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P3.TabIndex = 157;
            this.labelCursorG3C0P3.Text = "21";
            this.labelCursorG3C0P3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P3
            // 
            this.labelCursorG3Cm1P3.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P3.Location = new System.Drawing.Point(62, 196);
            this.labelCursorG3Cm1P3.Name = "labelCursorG3Cm1P3";
            this.labelCursorG3Cm1P3.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P3.TabIndex = 156;
            this.labelCursorG3Cm1P3.Text = "0";
            this.labelCursorG3Cm1P3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCMinus1Coefficient3
            // 
            this.labelCMinus1Coefficient3.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCMinus1Coefficient3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCMinus1Coefficient3.ForeColor = System.Drawing.Color.White;
            this.labelCMinus1Coefficient3.Location = new System.Drawing.Point(12, 196);
            this.labelCMinus1Coefficient3.Name = "labelCMinus1Coefficient3";
            this.labelCMinus1Coefficient3.Size = new System.Drawing.Size(48, 24);
            this.labelCMinus1Coefficient3.TabIndex = 155;
            this.labelCMinus1Coefficient3.Text = "P3";
            this.labelCMinus1Coefficient3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cp1P2
            // 
            this.labelCursorG3Cp1P2.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P2.Location = new System.Drawing.Point(162, 170);
            this.labelCursorG3Cp1P2.Name = "labelCursorG3Cp1P2";
            this.labelCursorG3Cp1P2.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P2.TabIndex = 147;
            this.labelCursorG3Cp1P2.Text = "5";
            this.labelCursorG3Cp1P2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P2
            // 
            this.labelCursorG3C0P2.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P2.Location = new System.Drawing.Point(112, 170);
            this.labelCursorG3C0P2.Name = "labelCursorG3C0P2";
            this.labelCursorG3C0P2.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P2.TabIndex = 146;
            this.labelCursorG3C0P2.Text = "19";
            this.labelCursorG3C0P2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P2
            // 
            this.labelCursorG3Cm1P2.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P2.Location = new System.Drawing.Point(62, 170);
            this.labelCursorG3Cm1P2.Name = "labelCursorG3Cm1P2";
            this.labelCursorG3Cm1P2.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P2.TabIndex = 145;
            this.labelCursorG3Cm1P2.Text = "0";
            this.labelCursorG3Cm1P2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCMinus1Coefficient2
            // 
            this.labelCMinus1Coefficient2.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCMinus1Coefficient2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCMinus1Coefficient2.ForeColor = System.Drawing.Color.White;
            this.labelCMinus1Coefficient2.Location = new System.Drawing.Point(12, 170);
            this.labelCMinus1Coefficient2.Name = "labelCMinus1Coefficient2";
            this.labelCMinus1Coefficient2.Size = new System.Drawing.Size(48, 24);
            this.labelCMinus1Coefficient2.TabIndex = 144;
            this.labelCMinus1Coefficient2.Text = "P2";
            this.labelCMinus1Coefficient2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cp1P1
            // 
            this.labelCursorG3Cp1P1.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P1.Location = new System.Drawing.Point(162, 144);
            this.labelCursorG3Cp1P1.Name = "labelCursorG3Cp1P1";
            this.labelCursorG3Cp1P1.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P1.TabIndex = 136;
            this.labelCursorG3Cp1P1.Text = "4";
            this.labelCursorG3Cp1P1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P1
            // 
            this.labelCursorG3C0P1.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P1.Location = new System.Drawing.Point(112, 144);
            this.labelCursorG3C0P1.Name = "labelCursorG3C0P1";
            this.labelCursorG3C0P1.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P1.TabIndex = 135;
            this.labelCursorG3C0P1.Text = "20";
            this.labelCursorG3C0P1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P1
            // 
            this.labelCursorG3Cm1P1.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P1.Location = new System.Drawing.Point(62, 144);
            this.labelCursorG3Cm1P1.Name = "labelCursorG3Cm1P1";
            this.labelCursorG3Cm1P1.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P1.TabIndex = 134;
            this.labelCursorG3Cm1P1.Text = "0";
            this.labelCursorG3Cm1P1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCMinus1Coefficient1
            // 
            this.labelCMinus1Coefficient1.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCMinus1Coefficient1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCMinus1Coefficient1.ForeColor = System.Drawing.Color.White;
            this.labelCMinus1Coefficient1.Location = new System.Drawing.Point(12, 144);
            this.labelCMinus1Coefficient1.Name = "labelCMinus1Coefficient1";
            this.labelCMinus1Coefficient1.Size = new System.Drawing.Size(48, 24);
            this.labelCMinus1Coefficient1.TabIndex = 133;
            this.labelCMinus1Coefficient1.Text = "P1";
            this.labelCMinus1Coefficient1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cp1P0
            // 
            this.labelCursorG3Cp1P0.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P0.Location = new System.Drawing.Point(162, 118);
            this.labelCursorG3Cp1P0.Name = "labelCursorG3Cp1P0";
            this.labelCursorG3Cp1P0.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P0.TabIndex = 125;
            this.labelCursorG3Cp1P0.Text = "6";
            this.labelCursorG3Cp1P0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P0
            // 
            this.labelCursorG3C0P0.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P0.Location = new System.Drawing.Point(112, 118);
            this.labelCursorG3C0P0.Name = "labelCursorG3C0P0";
            this.labelCursorG3C0P0.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P0.TabIndex = 124;
            this.labelCursorG3C0P0.Text = "18";
            this.labelCursorG3C0P0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P0
            // 
            this.labelCursorG3Cm1P0.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P0.Location = new System.Drawing.Point(62, 118);
            this.labelCursorG3Cm1P0.Name = "labelCursorG3Cm1P0";
            this.labelCursorG3Cm1P0.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P0.TabIndex = 123;
            this.labelCursorG3Cm1P0.Text = "0";
            this.labelCursorG3Cm1P0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCMinus1Coefficient0
            // 
            this.labelCMinus1Coefficient0.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCMinus1Coefficient0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCMinus1Coefficient0.ForeColor = System.Drawing.Color.White;
            this.labelCMinus1Coefficient0.Location = new System.Drawing.Point(12, 118);
            this.labelCMinus1Coefficient0.Name = "labelCMinus1Coefficient0";
            this.labelCMinus1Coefficient0.Size = new System.Drawing.Size(48, 24);
            this.labelCMinus1Coefficient0.TabIndex = 122;
            this.labelCMinus1Coefficient0.Text = "P0";
            this.labelCMinus1Coefficient0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCPlus1Coefficient2
            // 
            this.labelCPlus1Coefficient2.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCPlus1Coefficient2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCPlus1Coefficient2.ForeColor = System.Drawing.Color.White;
            this.labelCPlus1Coefficient2.Location = new System.Drawing.Point(162, 92);
            this.labelCPlus1Coefficient2.Name = "labelCPlus1Coefficient2";
            this.labelCPlus1Coefficient2.Size = new System.Drawing.Size(48, 24);
            this.labelCPlus1Coefficient2.TabIndex = 114;
            this.labelCPlus1Coefficient2.Text = "C+1";
            this.labelCPlus1Coefficient2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCPlus1Coefficient1
            // 
            this.labelCPlus1Coefficient1.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCPlus1Coefficient1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCPlus1Coefficient1.ForeColor = System.Drawing.Color.White;
            this.labelCPlus1Coefficient1.Location = new System.Drawing.Point(112, 92);
            this.labelCPlus1Coefficient1.Name = "labelCPlus1Coefficient1";
            this.labelCPlus1Coefficient1.Size = new System.Drawing.Size(48, 24);
            this.labelCPlus1Coefficient1.TabIndex = 113;
            this.labelCPlus1Coefficient1.Text = "C0";
            this.labelCPlus1Coefficient1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCPlus1Coefficient0
            // 
            this.labelCPlus1Coefficient0.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelCPlus1Coefficient0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCPlus1Coefficient0.ForeColor = System.Drawing.Color.White;
            this.labelCPlus1Coefficient0.Location = new System.Drawing.Point(62, 92);
            this.labelCPlus1Coefficient0.Name = "labelCPlus1Coefficient0";
            this.labelCPlus1Coefficient0.Size = new System.Drawing.Size(48, 24);
            this.labelCPlus1Coefficient0.TabIndex = 112;
            this.labelCPlus1Coefficient0.Text = "C-1";
            this.labelCPlus1Coefficient0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelGen3
            // 
            this.labelGen3.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelGen3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGen3.ForeColor = System.Drawing.Color.White;
            this.labelGen3.Location = new System.Drawing.Point(62, 66);
            this.labelGen3.Name = "labelGen3";
            this.labelGen3.Size = new System.Drawing.Size(148, 24);
            this.labelGen3.TabIndex = 101;
            this.labelGen3.Text = "PCIe 3.0";
            this.labelGen3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDummy01
            // 
            this.labelDummy01.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelDummy01.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDummy01.ForeColor = System.Drawing.Color.White;
            this.labelDummy01.Location = new System.Drawing.Point(12, 66);
            this.labelDummy01.Name = "labelDummy01";
            this.labelDummy01.Size = new System.Drawing.Size(48, 50);
            this.labelDummy01.TabIndex = 100;
            this.labelDummy01.Text = "Saved Cursor";
            this.labelDummy01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCursorG3Cp1P10
            // 
            this.labelCursorG3Cp1P10.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P10.Location = new System.Drawing.Point(162, 378);
            this.labelCursorG3Cp1P10.Name = "labelCursorG3Cp1P10";
            this.labelCursorG3Cp1P10.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P10.TabIndex = 207;
            this.labelCursorG3Cp1P10.Text = "8";
            this.labelCursorG3Cp1P10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P10
            // 
            this.labelCursorG3C0P10.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P10.Location = new System.Drawing.Point(112, 378);
            this.labelCursorG3C0P10.Name = "labelCursorG3C0P10";
            this.labelCursorG3C0P10.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P10.TabIndex = 206;
            this.labelCursorG3C0P10.Text = "16";
            this.labelCursorG3C0P10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P10
            // 
            this.labelCursorG3Cm1P10.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P10.Location = new System.Drawing.Point(62, 378);
            this.labelCursorG3Cm1P10.Name = "labelCursorG3Cm1P10";
            this.labelCursorG3Cm1P10.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P10.TabIndex = 205;
            this.labelCursorG3Cm1P10.Text = "0";
            this.labelCursorG3Cm1P10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cp1P9
            // 
            this.labelCursorG3Cp1P9.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P9.Location = new System.Drawing.Point(162, 352);
            this.labelCursorG3Cp1P9.Name = "labelCursorG3Cp1P9";
            this.labelCursorG3Cp1P9.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P9.TabIndex = 203;
            this.labelCursorG3Cp1P9.Text = "4";
            this.labelCursorG3Cp1P9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P9
            // 
            this.labelCursorG3C0P9.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P9.Location = new System.Drawing.Point(112, 352);
            this.labelCursorG3C0P9.Name = "labelCursorG3C0P9";
            this.labelCursorG3C0P9.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P9.TabIndex = 202;
            this.labelCursorG3C0P9.Text = "20";
            this.labelCursorG3C0P9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P9
            // 
            this.labelCursorG3Cm1P9.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P9.Location = new System.Drawing.Point(62, 352);
            this.labelCursorG3Cm1P9.Name = "labelCursorG3Cm1P9";
            this.labelCursorG3Cm1P9.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P9.TabIndex = 201;
            this.labelCursorG3Cm1P9.Text = "0";
            this.labelCursorG3Cm1P9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.RoyalBlue;
            this.label7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(12, 378);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 24);
            this.label7.TabIndex = 204;
            this.label7.Text = "P10";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.RoyalBlue;
            this.label8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(12, 352);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 24);
            this.label8.TabIndex = 200;
            this.label8.Text = "P9";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cp1P8
            // 
            this.labelCursorG3Cp1P8.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P8.Location = new System.Drawing.Point(162, 326);
            this.labelCursorG3Cp1P8.Name = "labelCursorG3Cp1P8";
            this.labelCursorG3Cp1P8.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P8.TabIndex = 199;
            this.labelCursorG3Cp1P8.Text = "3";
            this.labelCursorG3Cp1P8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P8
            // 
            this.labelCursorG3C0P8.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P8.Location = new System.Drawing.Point(112, 326);
            this.labelCursorG3C0P8.Name = "labelCursorG3C0P8";
            this.labelCursorG3C0P8.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P8.TabIndex = 198;
            this.labelCursorG3C0P8.Text = "18";
            this.labelCursorG3C0P8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P8
            // 
            this.labelCursorG3Cm1P8.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P8.Location = new System.Drawing.Point(62, 326);
            this.labelCursorG3Cm1P8.Name = "labelCursorG3Cm1P8";
            this.labelCursorG3Cm1P8.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P8.TabIndex = 197;
            this.labelCursorG3Cm1P8.Text = "3";
            this.labelCursorG3Cm1P8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.RoyalBlue;
            this.label12.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(12, 326);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 24);
            this.label12.TabIndex = 196;
            this.label12.Text = "P8";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cp1P7
            // 
            this.labelCursorG3Cp1P7.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cp1P7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cp1P7.Location = new System.Drawing.Point(162, 300);
            this.labelCursorG3Cp1P7.Name = "labelCursorG3Cp1P7";
            this.labelCursorG3Cp1P7.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cp1P7.TabIndex = 195;
            this.labelCursorG3Cp1P7.Text = "5";
            this.labelCursorG3Cp1P7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3C0P7
            // 
            this.labelCursorG3C0P7.BackColor = System.Drawing.Color.White;
            this.labelCursorG3C0P7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3C0P7.Location = new System.Drawing.Point(112, 300);
            this.labelCursorG3C0P7.Name = "labelCursorG3C0P7";
            this.labelCursorG3C0P7.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3C0P7.TabIndex = 194;
            this.labelCursorG3C0P7.Text = "17";
            this.labelCursorG3C0P7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG3Cm1P7
            // 
            this.labelCursorG3Cm1P7.BackColor = System.Drawing.Color.White;
            this.labelCursorG3Cm1P7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG3Cm1P7.Location = new System.Drawing.Point(62, 300);
            this.labelCursorG3Cm1P7.Name = "labelCursorG3Cm1P7";
            this.labelCursorG3Cm1P7.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG3Cm1P7.TabIndex = 193;
            this.labelCursorG3Cm1P7.Text = "2";
            this.labelCursorG3Cm1P7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.RoyalBlue;
            this.label16.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(12, 300);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 24);
            this.label16.TabIndex = 192;
            this.label16.Text = "P7";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(21, 413);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(93, 30);
            this.buttonReset.TabIndex = 208;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(574, 413);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(93, 30);
            this.buttonClose.TabIndex = 211;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // label50
            // 
            this.label50.BackColor = System.Drawing.Color.RoyalBlue;
            this.label50.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.ForeColor = System.Drawing.Color.White;
            this.label50.Location = new System.Drawing.Point(370, 92);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(48, 24);
            this.label50.TabIndex = 215;
            this.label50.Text = "C+1";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label51
            // 
            this.label51.BackColor = System.Drawing.Color.RoyalBlue;
            this.label51.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.ForeColor = System.Drawing.Color.White;
            this.label51.Location = new System.Drawing.Point(320, 92);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(48, 24);
            this.label51.TabIndex = 214;
            this.label51.Text = "C0";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label52
            // 
            this.label52.BackColor = System.Drawing.Color.RoyalBlue;
            this.label52.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.ForeColor = System.Drawing.Color.White;
            this.label52.Location = new System.Drawing.Point(270, 92);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(48, 24);
            this.label52.TabIndex = 213;
            this.label52.Text = "C-1";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelGen4
            // 
            this.labelGen4.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelGen4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGen4.ForeColor = System.Drawing.Color.White;
            this.labelGen4.Location = new System.Drawing.Point(270, 66);
            this.labelGen4.Name = "labelGen4";
            this.labelGen4.Size = new System.Drawing.Size(148, 24);
            this.labelGen4.TabIndex = 212;
            this.labelGen4.Text = "PCIe 4.0";
            this.labelGen4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCursorG4Cp1P10
            // 
            this.labelCursorG4Cp1P10.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P10.Location = new System.Drawing.Point(370, 378);
            this.labelCursorG4Cp1P10.Name = "labelCursorG4Cp1P10";
            this.labelCursorG4Cp1P10.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P10.TabIndex = 282;
            this.labelCursorG4Cp1P10.Text = "8";
            this.labelCursorG4Cp1P10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P10
            // 
            this.labelCursorG4C0P10.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P10.Location = new System.Drawing.Point(320, 378);
            this.labelCursorG4C0P10.Name = "labelCursorG4C0P10";
            this.labelCursorG4C0P10.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P10.TabIndex = 281;
            this.labelCursorG4C0P10.Text = "16";
            this.labelCursorG4C0P10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P10
            // 
            this.labelCursorG4Cm1P10.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P10.Location = new System.Drawing.Point(270, 378);
            this.labelCursorG4Cm1P10.Name = "labelCursorG4Cm1P10";
            this.labelCursorG4Cm1P10.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P10.TabIndex = 280;
            this.labelCursorG4Cm1P10.Text = "0";
            this.labelCursorG4Cm1P10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P9
            // 
            this.labelCursorG4Cp1P9.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P9.Location = new System.Drawing.Point(370, 352);
            this.labelCursorG4Cp1P9.Name = "labelCursorG4Cp1P9";
            this.labelCursorG4Cp1P9.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P9.TabIndex = 279;
            this.labelCursorG4Cp1P9.Text = "4";
            this.labelCursorG4Cp1P9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P9
            // 
            this.labelCursorG4C0P9.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P9.Location = new System.Drawing.Point(320, 352);
            this.labelCursorG4C0P9.Name = "labelCursorG4C0P9";
            this.labelCursorG4C0P9.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P9.TabIndex = 278;
            this.labelCursorG4C0P9.Text = "20";
            this.labelCursorG4C0P9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P9
            // 
            this.labelCursorG4Cm1P9.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P9.Location = new System.Drawing.Point(270, 352);
            this.labelCursorG4Cm1P9.Name = "labelCursorG4Cm1P9";
            this.labelCursorG4Cm1P9.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P9.TabIndex = 277;
            this.labelCursorG4Cm1P9.Text = "0";
            this.labelCursorG4Cm1P9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P8
            // 
            this.labelCursorG4Cp1P8.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P8.Location = new System.Drawing.Point(370, 326);
            this.labelCursorG4Cp1P8.Name = "labelCursorG4Cp1P8";
            this.labelCursorG4Cp1P8.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P8.TabIndex = 276;
            this.labelCursorG4Cp1P8.Text = "3";
            this.labelCursorG4Cp1P8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P8
            // 
            this.labelCursorG4C0P8.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P8.Location = new System.Drawing.Point(320, 326);
            this.labelCursorG4C0P8.Name = "labelCursorG4C0P8";
            this.labelCursorG4C0P8.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P8.TabIndex = 275;
            this.labelCursorG4C0P8.Text = "18";
            this.labelCursorG4C0P8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P8
            // 
            this.labelCursorG4Cm1P8.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P8.Location = new System.Drawing.Point(270, 326);
            this.labelCursorG4Cm1P8.Name = "labelCursorG4Cm1P8";
            this.labelCursorG4Cm1P8.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P8.TabIndex = 274;
            this.labelCursorG4Cm1P8.Text = "3";
            this.labelCursorG4Cm1P8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P7
            // 
            this.labelCursorG4Cp1P7.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P7.Location = new System.Drawing.Point(370, 300);
            this.labelCursorG4Cp1P7.Name = "labelCursorG4Cp1P7";
            this.labelCursorG4Cp1P7.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P7.TabIndex = 273;
            this.labelCursorG4Cp1P7.Text = "5";
            this.labelCursorG4Cp1P7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P7
            // 
            this.labelCursorG4C0P7.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P7.Location = new System.Drawing.Point(320, 300);
            this.labelCursorG4C0P7.Name = "labelCursorG4C0P7";
            this.labelCursorG4C0P7.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P7.TabIndex = 272;
            this.labelCursorG4C0P7.Text = "17";
            this.labelCursorG4C0P7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P7
            // 
            this.labelCursorG4Cm1P7.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P7.Location = new System.Drawing.Point(270, 300);
            this.labelCursorG4Cm1P7.Name = "labelCursorG4Cm1P7";
            this.labelCursorG4Cm1P7.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P7.TabIndex = 271;
            this.labelCursorG4Cm1P7.Text = "2";
            this.labelCursorG4Cm1P7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P6
            // 
            this.labelCursorG4Cp1P6.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P6.Location = new System.Drawing.Point(370, 274);
            this.labelCursorG4Cp1P6.Name = "labelCursorG4Cp1P6";
            this.labelCursorG4Cp1P6.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P6.TabIndex = 270;
            this.labelCursorG4Cp1P6.Text = "0";
            this.labelCursorG4Cp1P6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P6
            // 
            this.labelCursorG4C0P6.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P6.Location = new System.Drawing.Point(320, 274);
            this.labelCursorG4C0P6.Name = "labelCursorG4C0P6";
            this.labelCursorG4C0P6.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P6.TabIndex = 269;
            this.labelCursorG4C0P6.Text = "21";
            this.labelCursorG4C0P6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P6
            // 
            this.labelCursorG4Cm1P6.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P6.Location = new System.Drawing.Point(270, 274);
            this.labelCursorG4Cm1P6.Name = "labelCursorG4Cm1P6";
            this.labelCursorG4Cm1P6.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P6.TabIndex = 268;
            this.labelCursorG4Cm1P6.Text = "3";
            this.labelCursorG4Cm1P6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P5
            // 
            this.labelCursorG4Cp1P5.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P5.Location = new System.Drawing.Point(370, 248);
            this.labelCursorG4Cp1P5.Name = "labelCursorG4Cp1P5";
            this.labelCursorG4Cp1P5.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P5.TabIndex = 267;
            this.labelCursorG4Cp1P5.Text = "0";
            this.labelCursorG4Cp1P5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P5
            // 
            this.labelCursorG4C0P5.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P5.Location = new System.Drawing.Point(320, 248);
            this.labelCursorG4C0P5.Name = "labelCursorG4C0P5";
            this.labelCursorG4C0P5.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P5.TabIndex = 266;
            this.labelCursorG4C0P5.Text = "22";
            this.labelCursorG4C0P5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P5
            // 
            this.labelCursorG4Cm1P5.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P5.Location = new System.Drawing.Point(270, 248);
            this.labelCursorG4Cm1P5.Name = "labelCursorG4Cm1P5";
            this.labelCursorG4Cm1P5.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P5.TabIndex = 265;
            this.labelCursorG4Cm1P5.Text = "2";
            this.labelCursorG4Cm1P5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P4
            // 
            this.labelCursorG4Cp1P4.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P4.Location = new System.Drawing.Point(370, 222);
            this.labelCursorG4Cp1P4.Name = "labelCursorG4Cp1P4";
            this.labelCursorG4Cp1P4.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P4.TabIndex = 264;
            this.labelCursorG4Cp1P4.Text = "0";
            this.labelCursorG4Cp1P4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P4
            // 
            this.labelCursorG4C0P4.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P4.Location = new System.Drawing.Point(320, 222);
            this.labelCursorG4C0P4.Name = "labelCursorG4C0P4";
            this.labelCursorG4C0P4.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P4.TabIndex = 263;
            this.labelCursorG4C0P4.Text = "24";
            this.labelCursorG4C0P4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P4
            // 
            this.labelCursorG4Cm1P4.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P4.Location = new System.Drawing.Point(270, 222);
            this.labelCursorG4Cm1P4.Name = "labelCursorG4Cm1P4";
            this.labelCursorG4Cm1P4.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P4.TabIndex = 262;
            this.labelCursorG4Cm1P4.Text = "0";
            this.labelCursorG4Cm1P4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P3
            // 
            this.labelCursorG4Cp1P3.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P3.Location = new System.Drawing.Point(370, 196);
            this.labelCursorG4Cp1P3.Name = "labelCursorG4Cp1P3";
            this.labelCursorG4Cp1P3.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P3.TabIndex = 261;
            this.labelCursorG4Cp1P3.Text = "3";
            this.labelCursorG4Cp1P3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P3
            // 
            this.labelCursorG4C0P3.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P3.Location = new System.Drawing.Point(320, 196);
            this.labelCursorG4C0P3.Name = "labelCursorG4C0P3";
            this.labelCursorG4C0P3.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P3.TabIndex = 260;
            this.labelCursorG4C0P3.Text = "21";
            this.labelCursorG4C0P3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P3
            // 
            this.labelCursorG4Cm1P3.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P3.Location = new System.Drawing.Point(270, 196);
            this.labelCursorG4Cm1P3.Name = "labelCursorG4Cm1P3";
            this.labelCursorG4Cm1P3.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P3.TabIndex = 259;
            this.labelCursorG4Cm1P3.Text = "0";
            this.labelCursorG4Cm1P3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P2
            // 
            this.labelCursorG4Cp1P2.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P2.Location = new System.Drawing.Point(370, 170);
            this.labelCursorG4Cp1P2.Name = "labelCursorG4Cp1P2";
            this.labelCursorG4Cp1P2.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P2.TabIndex = 258;
            this.labelCursorG4Cp1P2.Text = "5";
            this.labelCursorG4Cp1P2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P2
            // 
            this.labelCursorG4C0P2.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P2.Location = new System.Drawing.Point(320, 170);
            this.labelCursorG4C0P2.Name = "labelCursorG4C0P2";
            this.labelCursorG4C0P2.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P2.TabIndex = 257;
            this.labelCursorG4C0P2.Text = "19";
            this.labelCursorG4C0P2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P2
            // 
            this.labelCursorG4Cm1P2.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P2.Location = new System.Drawing.Point(270, 170);
            this.labelCursorG4Cm1P2.Name = "labelCursorG4Cm1P2";
            this.labelCursorG4Cm1P2.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P2.TabIndex = 256;
            this.labelCursorG4Cm1P2.Text = "0";
            this.labelCursorG4Cm1P2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P1
            // 
            this.labelCursorG4Cp1P1.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P1.Location = new System.Drawing.Point(370, 144);
            this.labelCursorG4Cp1P1.Name = "labelCursorG4Cp1P1";
            this.labelCursorG4Cp1P1.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P1.TabIndex = 255;
            this.labelCursorG4Cp1P1.Text = "4";
            this.labelCursorG4Cp1P1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P1
            // 
            this.labelCursorG4C0P1.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P1.Location = new System.Drawing.Point(320, 144);
            this.labelCursorG4C0P1.Name = "labelCursorG4C0P1";
            this.labelCursorG4C0P1.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P1.TabIndex = 254;
            this.labelCursorG4C0P1.Text = "20";
            this.labelCursorG4C0P1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P1
            // 
            this.labelCursorG4Cm1P1.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P1.Location = new System.Drawing.Point(270, 144);
            this.labelCursorG4Cm1P1.Name = "labelCursorG4Cm1P1";
            this.labelCursorG4Cm1P1.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P1.TabIndex = 253;
            this.labelCursorG4Cm1P1.Text = "0";
            this.labelCursorG4Cm1P1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cp1P0
            // 
            this.labelCursorG4Cp1P0.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cp1P0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cp1P0.Location = new System.Drawing.Point(370, 118);
            this.labelCursorG4Cp1P0.Name = "labelCursorG4Cp1P0";
            this.labelCursorG4Cp1P0.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cp1P0.TabIndex = 252;
            this.labelCursorG4Cp1P0.Text = "6";
            this.labelCursorG4Cp1P0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4C0P0
            // 
            this.labelCursorG4C0P0.BackColor = System.Drawing.Color.White;
            this.labelCursorG4C0P0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4C0P0.Location = new System.Drawing.Point(320, 118);
            this.labelCursorG4C0P0.Name = "labelCursorG4C0P0";
            this.labelCursorG4C0P0.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4C0P0.TabIndex = 251;
            this.labelCursorG4C0P0.Text = "18";
            this.labelCursorG4C0P0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG4Cm1P0
            // 
            this.labelCursorG4Cm1P0.BackColor = System.Drawing.Color.White;
            this.labelCursorG4Cm1P0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG4Cm1P0.Location = new System.Drawing.Point(270, 118);
            this.labelCursorG4Cm1P0.Name = "labelCursorG4Cm1P0";
            this.labelCursorG4Cm1P0.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG4Cm1P0.TabIndex = 250;
            this.labelCursorG4Cm1P0.Text = "0";
            this.labelCursorG4Cm1P0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxG3P0
            // 
            this.checkBoxG3P0.AutoSize = true;
            this.checkBoxG3P0.Enabled = false;
            this.checkBoxG3P0.Location = new System.Drawing.Point(15, 124);
            this.checkBoxG3P0.Name = "checkBoxG3P0";
            this.checkBoxG3P0.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P0.TabIndex = 283;
            this.checkBoxG3P0.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P2
            // 
            this.checkBoxG3P2.AutoSize = true;
            this.checkBoxG3P2.Enabled = false;
            this.checkBoxG3P2.Location = new System.Drawing.Point(15, 176);
            this.checkBoxG3P2.Name = "checkBoxG3P2";
            this.checkBoxG3P2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P2.TabIndex = 284;
            this.checkBoxG3P2.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P1
            // 
            this.checkBoxG3P1.AutoSize = true;
            this.checkBoxG3P1.Enabled = false;
            this.checkBoxG3P1.Location = new System.Drawing.Point(15, 150);
            this.checkBoxG3P1.Name = "checkBoxG3P1";
            this.checkBoxG3P1.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P1.TabIndex = 285;
            this.checkBoxG3P1.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P3
            // 
            this.checkBoxG3P3.AutoSize = true;
            this.checkBoxG3P3.Enabled = false;
            this.checkBoxG3P3.Location = new System.Drawing.Point(15, 202);
            this.checkBoxG3P3.Name = "checkBoxG3P3";
            this.checkBoxG3P3.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P3.TabIndex = 286;
            this.checkBoxG3P3.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P4
            // 
            this.checkBoxG3P4.AutoSize = true;
            this.checkBoxG3P4.Enabled = false;
            this.checkBoxG3P4.Location = new System.Drawing.Point(15, 228);
            this.checkBoxG3P4.Name = "checkBoxG3P4";
            this.checkBoxG3P4.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P4.TabIndex = 287;
            this.checkBoxG3P4.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P5
            // 
            this.checkBoxG3P5.AutoSize = true;
            this.checkBoxG3P5.Enabled = false;
            this.checkBoxG3P5.Location = new System.Drawing.Point(15, 254);
            this.checkBoxG3P5.Name = "checkBoxG3P5";
            this.checkBoxG3P5.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P5.TabIndex = 288;
            this.checkBoxG3P5.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P6
            // 
            this.checkBoxG3P6.AutoSize = true;
            this.checkBoxG3P6.Enabled = false;
            this.checkBoxG3P6.Location = new System.Drawing.Point(15, 280);
            this.checkBoxG3P6.Name = "checkBoxG3P6";
            this.checkBoxG3P6.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P6.TabIndex = 289;
            this.checkBoxG3P6.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P7
            // 
            this.checkBoxG3P7.AutoSize = true;
            this.checkBoxG3P7.Enabled = false;
            this.checkBoxG3P7.Location = new System.Drawing.Point(15, 306);
            this.checkBoxG3P7.Name = "checkBoxG3P7";
            this.checkBoxG3P7.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P7.TabIndex = 290;
            this.checkBoxG3P7.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P8
            // 
            this.checkBoxG3P8.AutoSize = true;
            this.checkBoxG3P8.Enabled = false;
            this.checkBoxG3P8.Location = new System.Drawing.Point(15, 332);
            this.checkBoxG3P8.Name = "checkBoxG3P8";
            this.checkBoxG3P8.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P8.TabIndex = 291;
            this.checkBoxG3P8.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P9
            // 
            this.checkBoxG3P9.AutoSize = true;
            this.checkBoxG3P9.Enabled = false;
            this.checkBoxG3P9.Location = new System.Drawing.Point(15, 358);
            this.checkBoxG3P9.Name = "checkBoxG3P9";
            this.checkBoxG3P9.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P9.TabIndex = 292;
            this.checkBoxG3P9.UseVisualStyleBackColor = true;
            // 
            // checkBoxG3P10
            // 
            this.checkBoxG3P10.AutoSize = true;
            this.checkBoxG3P10.Enabled = false;
            this.checkBoxG3P10.Location = new System.Drawing.Point(15, 384);
            this.checkBoxG3P10.Name = "checkBoxG3P10";
            this.checkBoxG3P10.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG3P10.TabIndex = 293;
            this.checkBoxG3P10.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P10
            // 
            this.checkBoxG4P10.AutoSize = true;
            this.checkBoxG4P10.Enabled = false;
            this.checkBoxG4P10.Location = new System.Drawing.Point(222, 384);
            this.checkBoxG4P10.Name = "checkBoxG4P10";
            this.checkBoxG4P10.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P10.TabIndex = 316;
            this.checkBoxG4P10.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P9
            // 
            this.checkBoxG4P9.AutoSize = true;
            this.checkBoxG4P9.Enabled = false;
            this.checkBoxG4P9.Location = new System.Drawing.Point(222, 358);
            this.checkBoxG4P9.Name = "checkBoxG4P9";
            this.checkBoxG4P9.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P9.TabIndex = 315;
            this.checkBoxG4P9.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P8
            // 
            this.checkBoxG4P8.AutoSize = true;
            this.checkBoxG4P8.Enabled = false;
            this.checkBoxG4P8.Location = new System.Drawing.Point(222, 332);
            this.checkBoxG4P8.Name = "checkBoxG4P8";
            this.checkBoxG4P8.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P8.TabIndex = 314;
            this.checkBoxG4P8.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P7
            // 
            this.checkBoxG4P7.AutoSize = true;
            this.checkBoxG4P7.Enabled = false;
            this.checkBoxG4P7.Location = new System.Drawing.Point(222, 306);
            this.checkBoxG4P7.Name = "checkBoxG4P7";
            this.checkBoxG4P7.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P7.TabIndex = 313;
            this.checkBoxG4P7.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P6
            // 
            this.checkBoxG4P6.AutoSize = true;
            this.checkBoxG4P6.Enabled = false;
            this.checkBoxG4P6.Location = new System.Drawing.Point(222, 280);
            this.checkBoxG4P6.Name = "checkBoxG4P6";
            this.checkBoxG4P6.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P6.TabIndex = 312;
            this.checkBoxG4P6.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P5
            // 
            this.checkBoxG4P5.AutoSize = true;
            this.checkBoxG4P5.Enabled = false;
            this.checkBoxG4P5.Location = new System.Drawing.Point(222, 254);
            this.checkBoxG4P5.Name = "checkBoxG4P5";
            this.checkBoxG4P5.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P5.TabIndex = 311;
            this.checkBoxG4P5.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P4
            // 
            this.checkBoxG4P4.AutoSize = true;
            this.checkBoxG4P4.Enabled = false;
            this.checkBoxG4P4.Location = new System.Drawing.Point(222, 228);
            this.checkBoxG4P4.Name = "checkBoxG4P4";
            this.checkBoxG4P4.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P4.TabIndex = 310;
            this.checkBoxG4P4.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P3
            // 
            this.checkBoxG4P3.AutoSize = true;
            this.checkBoxG4P3.Enabled = false;
            this.checkBoxG4P3.Location = new System.Drawing.Point(222, 202);
            this.checkBoxG4P3.Name = "checkBoxG4P3";
            this.checkBoxG4P3.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P3.TabIndex = 309;
            this.checkBoxG4P3.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P1
            // 
            this.checkBoxG4P1.AutoSize = true;
            this.checkBoxG4P1.Enabled = false;
            this.checkBoxG4P1.Location = new System.Drawing.Point(222, 150);
            this.checkBoxG4P1.Name = "checkBoxG4P1";
            this.checkBoxG4P1.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P1.TabIndex = 308;
            this.checkBoxG4P1.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P2
            // 
            this.checkBoxG4P2.AutoSize = true;
            this.checkBoxG4P2.Enabled = false;
            this.checkBoxG4P2.Location = new System.Drawing.Point(222, 176);
            this.checkBoxG4P2.Name = "checkBoxG4P2";
            this.checkBoxG4P2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P2.TabIndex = 307;
            this.checkBoxG4P2.UseVisualStyleBackColor = true;
            // 
            // checkBoxG4P0
            // 
            this.checkBoxG4P0.AutoSize = true;
            this.checkBoxG4P0.Enabled = false;
            this.checkBoxG4P0.Location = new System.Drawing.Point(222, 124);
            this.checkBoxG4P0.Name = "checkBoxG4P0";
            this.checkBoxG4P0.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG4P0.TabIndex = 306;
            this.checkBoxG4P0.UseVisualStyleBackColor = true;
            // 
            // label53
            // 
            this.label53.BackColor = System.Drawing.Color.RoyalBlue;
            this.label53.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.ForeColor = System.Drawing.Color.White;
            this.label53.Location = new System.Drawing.Point(219, 378);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(48, 24);
            this.label53.TabIndex = 305;
            this.label53.Text = "P10";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label54
            // 
            this.label54.BackColor = System.Drawing.Color.RoyalBlue;
            this.label54.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.ForeColor = System.Drawing.Color.White;
            this.label54.Location = new System.Drawing.Point(219, 352);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(48, 24);
            this.label54.TabIndex = 304;
            this.label54.Text = "P9";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label55
            // 
            this.label55.BackColor = System.Drawing.Color.RoyalBlue;
            this.label55.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.ForeColor = System.Drawing.Color.White;
            this.label55.Location = new System.Drawing.Point(219, 326);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(48, 24);
            this.label55.TabIndex = 303;
            this.label55.Text = "P8";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label56
            // 
            this.label56.BackColor = System.Drawing.Color.RoyalBlue;
            this.label56.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.ForeColor = System.Drawing.Color.White;
            this.label56.Location = new System.Drawing.Point(219, 300);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(48, 24);
            this.label56.TabIndex = 302;
            this.label56.Text = "P7";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label57
            // 
            this.label57.BackColor = System.Drawing.Color.RoyalBlue;
            this.label57.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.ForeColor = System.Drawing.Color.White;
            this.label57.Location = new System.Drawing.Point(219, 274);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(48, 24);
            this.label57.TabIndex = 301;
            this.label57.Text = "P6";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label58
            // 
            this.label58.BackColor = System.Drawing.Color.RoyalBlue;
            this.label58.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.ForeColor = System.Drawing.Color.White;
            this.label58.Location = new System.Drawing.Point(219, 248);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(48, 24);
            this.label58.TabIndex = 300;
            this.label58.Text = "P5";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label59
            // 
            this.label59.BackColor = System.Drawing.Color.RoyalBlue;
            this.label59.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.ForeColor = System.Drawing.Color.White;
            this.label59.Location = new System.Drawing.Point(219, 222);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(48, 24);
            this.label59.TabIndex = 299;
            this.label59.Text = "P4";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label60
            // 
            this.label60.BackColor = System.Drawing.Color.RoyalBlue;
            this.label60.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.ForeColor = System.Drawing.Color.White;
            this.label60.Location = new System.Drawing.Point(219, 196);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(48, 24);
            this.label60.TabIndex = 298;
            this.label60.Text = "P3";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label61
            // 
            this.label61.BackColor = System.Drawing.Color.RoyalBlue;
            this.label61.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.ForeColor = System.Drawing.Color.White;
            this.label61.Location = new System.Drawing.Point(219, 170);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(48, 24);
            this.label61.TabIndex = 297;
            this.label61.Text = "P2";
            this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label62
            // 
            this.label62.BackColor = System.Drawing.Color.RoyalBlue;
            this.label62.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.ForeColor = System.Drawing.Color.White;
            this.label62.Location = new System.Drawing.Point(219, 144);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(48, 24);
            this.label62.TabIndex = 296;
            this.label62.Text = "P1";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label63
            // 
            this.label63.BackColor = System.Drawing.Color.RoyalBlue;
            this.label63.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.ForeColor = System.Drawing.Color.White;
            this.label63.Location = new System.Drawing.Point(219, 118);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(48, 24);
            this.label63.TabIndex = 295;
            this.label63.Text = "P0";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label64
            // 
            this.label64.BackColor = System.Drawing.Color.RoyalBlue;
            this.label64.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label64.ForeColor = System.Drawing.Color.White;
            this.label64.Location = new System.Drawing.Point(219, 66);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(48, 50);
            this.label64.TabIndex = 294;
            this.label64.Text = "Saved Cursor";
            this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxHoldValues
            // 
            this.checkBoxHoldValues.AutoSize = true;
            this.checkBoxHoldValues.Enabled = false;
            this.checkBoxHoldValues.Location = new System.Drawing.Point(417, 40);
            this.checkBoxHoldValues.Name = "checkBoxHoldValues";
            this.checkBoxHoldValues.Size = new System.Drawing.Size(125, 18);
            this.checkBoxHoldValues.TabIndex = 318;
            this.checkBoxHoldValues.Text = "Hold these values";
            this.checkBoxHoldValues.UseVisualStyleBackColor = true;
            this.checkBoxHoldValues.Visible = false;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(12, 9);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(648, 28);
            this.label65.TabIndex = 319;
            this.label65.Text = "Values determined during Conditional Jitter Sweep using PCIe 5.0 compliance patter" +
    "n can be used for PCIe 3, 4 and 5 applications.\r\nThis is because the compliance " +
    "pattern uses PRBS9.";
            // 
            // textBoxSavedCursorStrGen3
            // 
            this.textBoxSavedCursorStrGen3.Location = new System.Drawing.Point(645, 66);
            this.textBoxSavedCursorStrGen3.Name = "textBoxSavedCursorStrGen3";
            this.textBoxSavedCursorStrGen3.Size = new System.Drawing.Size(77, 22);
            this.textBoxSavedCursorStrGen3.TabIndex = 320;
            this.textBoxSavedCursorStrGen3.Visible = false;
            // 
            // textBoxSavedCursorStrGen4
            // 
            this.textBoxSavedCursorStrGen4.Location = new System.Drawing.Point(645, 94);
            this.textBoxSavedCursorStrGen4.Name = "textBoxSavedCursorStrGen4";
            this.textBoxSavedCursorStrGen4.Size = new System.Drawing.Size(77, 22);
            this.textBoxSavedCursorStrGen4.TabIndex = 321;
            this.textBoxSavedCursorStrGen4.Visible = false;
            // 
            // checkBoxG5P10
            // 
            this.checkBoxG5P10.AutoSize = true;
            this.checkBoxG5P10.Enabled = false;
            this.checkBoxG5P10.Location = new System.Drawing.Point(430, 384);
            this.checkBoxG5P10.Name = "checkBoxG5P10";
            this.checkBoxG5P10.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P10.TabIndex = 381;
            this.checkBoxG5P10.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P9
            // 
            this.checkBoxG5P9.AutoSize = true;
            this.checkBoxG5P9.Enabled = false;
            this.checkBoxG5P9.Location = new System.Drawing.Point(430, 358);
            this.checkBoxG5P9.Name = "checkBoxG5P9";
            this.checkBoxG5P9.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P9.TabIndex = 380;
            this.checkBoxG5P9.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P8
            // 
            this.checkBoxG5P8.AutoSize = true;
            this.checkBoxG5P8.Enabled = false;
            this.checkBoxG5P8.Location = new System.Drawing.Point(430, 332);
            this.checkBoxG5P8.Name = "checkBoxG5P8";
            this.checkBoxG5P8.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P8.TabIndex = 379;
            this.checkBoxG5P8.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P7
            // 
            this.checkBoxG5P7.AutoSize = true;
            this.checkBoxG5P7.Enabled = false;
            this.checkBoxG5P7.Location = new System.Drawing.Point(430, 306);
            this.checkBoxG5P7.Name = "checkBoxG5P7";
            this.checkBoxG5P7.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P7.TabIndex = 378;
            this.checkBoxG5P7.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P6
            // 
            this.checkBoxG5P6.AutoSize = true;
            this.checkBoxG5P6.Enabled = false;
            this.checkBoxG5P6.Location = new System.Drawing.Point(430, 280);
            this.checkBoxG5P6.Name = "checkBoxG5P6";
            this.checkBoxG5P6.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P6.TabIndex = 377;
            this.checkBoxG5P6.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P5
            // 
            this.checkBoxG5P5.AutoSize = true;
            this.checkBoxG5P5.Enabled = false;
            this.checkBoxG5P5.Location = new System.Drawing.Point(430, 254);
            this.checkBoxG5P5.Name = "checkBoxG5P5";
            this.checkBoxG5P5.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P5.TabIndex = 376;
            this.checkBoxG5P5.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P4
            // 
            this.checkBoxG5P4.AutoSize = true;
            this.checkBoxG5P4.Enabled = false;
            this.checkBoxG5P4.Location = new System.Drawing.Point(430, 228);
            this.checkBoxG5P4.Name = "checkBoxG5P4";
            this.checkBoxG5P4.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P4.TabIndex = 375;
            this.checkBoxG5P4.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P3
            // 
            this.checkBoxG5P3.AutoSize = true;
            this.checkBoxG5P3.Enabled = false;
            this.checkBoxG5P3.Location = new System.Drawing.Point(430, 202);
            this.checkBoxG5P3.Name = "checkBoxG5P3";
            this.checkBoxG5P3.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P3.TabIndex = 374;
            this.checkBoxG5P3.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P1
            // 
            this.checkBoxG5P1.AutoSize = true;
            this.checkBoxG5P1.Enabled = false;
            this.checkBoxG5P1.Location = new System.Drawing.Point(430, 150);
            this.checkBoxG5P1.Name = "checkBoxG5P1";
            this.checkBoxG5P1.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P1.TabIndex = 373;
            this.checkBoxG5P1.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P2
            // 
            this.checkBoxG5P2.AutoSize = true;
            this.checkBoxG5P2.Enabled = false;
            this.checkBoxG5P2.Location = new System.Drawing.Point(430, 176);
            this.checkBoxG5P2.Name = "checkBoxG5P2";
            this.checkBoxG5P2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P2.TabIndex = 372;
            this.checkBoxG5P2.UseVisualStyleBackColor = true;
            // 
            // checkBoxG5P0
            // 
            this.checkBoxG5P0.AutoSize = true;
            this.checkBoxG5P0.Enabled = false;
            this.checkBoxG5P0.Location = new System.Drawing.Point(430, 124);
            this.checkBoxG5P0.Name = "checkBoxG5P0";
            this.checkBoxG5P0.Size = new System.Drawing.Size(15, 14);
            this.checkBoxG5P0.TabIndex = 371;
            this.checkBoxG5P0.UseVisualStyleBackColor = true;
            // 
            // labelCursorG5Cp1P10
            // 
            this.labelCursorG5Cp1P10.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P10.Location = new System.Drawing.Point(577, 378);
            this.labelCursorG5Cp1P10.Name = "labelCursorG5Cp1P10";
            this.labelCursorG5Cp1P10.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P10.TabIndex = 370;
            this.labelCursorG5Cp1P10.Text = "8";
            this.labelCursorG5Cp1P10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P10
            // 
            this.labelCursorG5C0P10.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P10.Location = new System.Drawing.Point(527, 378);
            this.labelCursorG5C0P10.Name = "labelCursorG5C0P10";
            this.labelCursorG5C0P10.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P10.TabIndex = 369;
            this.labelCursorG5C0P10.Text = "16";
            this.labelCursorG5C0P10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P10
            // 
            this.labelCursorG5Cm1P10.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P10.Location = new System.Drawing.Point(477, 378);
            this.labelCursorG5Cm1P10.Name = "labelCursorG5Cm1P10";
            this.labelCursorG5Cm1P10.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P10.TabIndex = 368;
            this.labelCursorG5Cm1P10.Text = "0";
            this.labelCursorG5Cm1P10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P9
            // 
            this.labelCursorG5Cp1P9.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P9.Location = new System.Drawing.Point(577, 352);
            this.labelCursorG5Cp1P9.Name = "labelCursorG5Cp1P9";
            this.labelCursorG5Cp1P9.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P9.TabIndex = 366;
            this.labelCursorG5Cp1P9.Text = "4";
            this.labelCursorG5Cp1P9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P9
            // 
            this.labelCursorG5C0P9.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P9.Location = new System.Drawing.Point(527, 352);
            this.labelCursorG5C0P9.Name = "labelCursorG5C0P9";
            this.labelCursorG5C0P9.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P9.TabIndex = 365;
            this.labelCursorG5C0P9.Text = "20";
            this.labelCursorG5C0P9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P9
            // 
            this.labelCursorG5Cm1P9.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P9.Location = new System.Drawing.Point(477, 352);
            this.labelCursorG5Cm1P9.Name = "labelCursorG5Cm1P9";
            this.labelCursorG5Cm1P9.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P9.TabIndex = 364;
            this.labelCursorG5Cm1P9.Text = "0";
            this.labelCursorG5Cm1P9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.RoyalBlue;
            this.label9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(427, 378);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 24);
            this.label9.TabIndex = 367;
            this.label9.Text = "P10";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.RoyalBlue;
            this.label10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(427, 352);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 24);
            this.label10.TabIndex = 363;
            this.label10.Text = "P9";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P8
            // 
            this.labelCursorG5Cp1P8.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P8.Location = new System.Drawing.Point(577, 326);
            this.labelCursorG5Cp1P8.Name = "labelCursorG5Cp1P8";
            this.labelCursorG5Cp1P8.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P8.TabIndex = 362;
            this.labelCursorG5Cp1P8.Text = "3";
            this.labelCursorG5Cp1P8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P8
            // 
            this.labelCursorG5C0P8.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P8.Location = new System.Drawing.Point(527, 326);
            this.labelCursorG5C0P8.Name = "labelCursorG5C0P8";
            this.labelCursorG5C0P8.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P8.TabIndex = 361;
            this.labelCursorG5C0P8.Text = "18";
            this.labelCursorG5C0P8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P8
            // 
            this.labelCursorG5Cm1P8.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P8.Location = new System.Drawing.Point(477, 326);
            this.labelCursorG5Cm1P8.Name = "labelCursorG5Cm1P8";
            this.labelCursorG5Cm1P8.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P8.TabIndex = 360;
            this.labelCursorG5Cm1P8.Text = "3";
            this.labelCursorG5Cm1P8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.RoyalBlue;
            this.label15.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(427, 326);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 24);
            this.label15.TabIndex = 359;
            this.label15.Text = "P8";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P7
            // 
            this.labelCursorG5Cp1P7.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P7.Location = new System.Drawing.Point(577, 300);
            this.labelCursorG5Cp1P7.Name = "labelCursorG5Cp1P7";
            this.labelCursorG5Cp1P7.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P7.TabIndex = 358;
            this.labelCursorG5Cp1P7.Text = "5";
            this.labelCursorG5Cp1P7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P7
            // 
            this.labelCursorG5C0P7.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P7.Location = new System.Drawing.Point(527, 300);
            this.labelCursorG5C0P7.Name = "labelCursorG5C0P7";
            this.labelCursorG5C0P7.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P7.TabIndex = 357;
            this.labelCursorG5C0P7.Text = "17";
            this.labelCursorG5C0P7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P7
            // 
            this.labelCursorG5Cm1P7.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P7.Location = new System.Drawing.Point(477, 300);
            this.labelCursorG5Cm1P7.Name = "labelCursorG5Cm1P7";
            this.labelCursorG5Cm1P7.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P7.TabIndex = 356;
            this.labelCursorG5Cm1P7.Text = "2";
            this.labelCursorG5Cm1P7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.RoyalBlue;
            this.label20.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(427, 300);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(48, 24);
            this.label20.TabIndex = 355;
            this.label20.Text = "P7";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P6
            // 
            this.labelCursorG5Cp1P6.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P6.Location = new System.Drawing.Point(577, 274);
            this.labelCursorG5Cp1P6.Name = "labelCursorG5Cp1P6";
            this.labelCursorG5Cp1P6.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P6.TabIndex = 354;
            this.labelCursorG5Cp1P6.Text = "0";
            this.labelCursorG5Cp1P6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P6
            // 
            this.labelCursorG5C0P6.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P6.Location = new System.Drawing.Point(527, 274);
            this.labelCursorG5C0P6.Name = "labelCursorG5C0P6";
            this.labelCursorG5C0P6.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P6.TabIndex = 353;
            this.labelCursorG5C0P6.Text = "21";
            this.labelCursorG5C0P6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P6
            // 
            this.labelCursorG5Cm1P6.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P6.Location = new System.Drawing.Point(477, 274);
            this.labelCursorG5Cm1P6.Name = "labelCursorG5Cm1P6";
            this.labelCursorG5Cm1P6.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P6.TabIndex = 352;
            this.labelCursorG5Cm1P6.Text = "3";
            this.labelCursorG5Cm1P6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P5
            // 
            this.labelCursorG5Cp1P5.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P5.Location = new System.Drawing.Point(577, 248);
            this.labelCursorG5Cp1P5.Name = "labelCursorG5Cp1P5";
            this.labelCursorG5Cp1P5.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P5.TabIndex = 350;
            this.labelCursorG5Cp1P5.Text = "0";
            this.labelCursorG5Cp1P5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P5
            // 
            this.labelCursorG5C0P5.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P5.Location = new System.Drawing.Point(527, 248);
            this.labelCursorG5C0P5.Name = "labelCursorG5C0P5";
            this.labelCursorG5C0P5.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P5.TabIndex = 349;
            this.labelCursorG5C0P5.Text = "22";
            this.labelCursorG5C0P5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P5
            // 
            this.labelCursorG5Cm1P5.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P5.Location = new System.Drawing.Point(477, 248);
            this.labelCursorG5Cm1P5.Name = "labelCursorG5Cm1P5";
            this.labelCursorG5Cm1P5.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P5.TabIndex = 348;
            this.labelCursorG5Cm1P5.Text = "2";
            this.labelCursorG5Cm1P5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.RoyalBlue;
            this.label27.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.White;
            this.label27.Location = new System.Drawing.Point(427, 274);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(48, 24);
            this.label27.TabIndex = 351;
            this.label27.Text = "P6";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.RoyalBlue;
            this.label28.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.White;
            this.label28.Location = new System.Drawing.Point(427, 248);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(48, 24);
            this.label28.TabIndex = 347;
            this.label28.Text = "P5";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P4
            // 
            this.labelCursorG5Cp1P4.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P4.Location = new System.Drawing.Point(577, 222);
            this.labelCursorG5Cp1P4.Name = "labelCursorG5Cp1P4";
            this.labelCursorG5Cp1P4.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P4.TabIndex = 346;
            this.labelCursorG5Cp1P4.Text = "0";
            this.labelCursorG5Cp1P4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P4
            // 
            this.labelCursorG5C0P4.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P4.Location = new System.Drawing.Point(527, 222);
            this.labelCursorG5C0P4.Name = "labelCursorG5C0P4";
            this.labelCursorG5C0P4.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P4.TabIndex = 345;
            this.labelCursorG5C0P4.Text = "24";
            this.labelCursorG5C0P4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P4
            // 
            this.labelCursorG5Cm1P4.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P4.Location = new System.Drawing.Point(477, 222);
            this.labelCursorG5Cm1P4.Name = "labelCursorG5Cm1P4";
            this.labelCursorG5Cm1P4.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P4.TabIndex = 344;
            this.labelCursorG5Cm1P4.Text = "0";
            this.labelCursorG5Cm1P4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.RoyalBlue;
            this.label32.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.ForeColor = System.Drawing.Color.White;
            this.label32.Location = new System.Drawing.Point(427, 222);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(48, 24);
            this.label32.TabIndex = 343;
            this.label32.Text = "P4";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P3
            // 
            this.labelCursorG5Cp1P3.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P3.Location = new System.Drawing.Point(577, 196);
            this.labelCursorG5Cp1P3.Name = "labelCursorG5Cp1P3";
            this.labelCursorG5Cp1P3.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P3.TabIndex = 342;
            this.labelCursorG5Cp1P3.Text = "3";
            this.labelCursorG5Cp1P3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P3
            // 
            this.labelCursorG5C0P3.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P3.Location = new System.Drawing.Point(527, 196);
            this.labelCursorG5C0P3.Name = "labelCursorG5C0P3";
            this.labelCursorG5C0P3.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P3.TabIndex = 341;
            this.labelCursorG5C0P3.Text = "21";
            this.labelCursorG5C0P3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P3
            // 
            this.labelCursorG5Cm1P3.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P3.Location = new System.Drawing.Point(477, 196);
            this.labelCursorG5Cm1P3.Name = "labelCursorG5Cm1P3";
            this.labelCursorG5Cm1P3.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P3.TabIndex = 340;
            this.labelCursorG5Cm1P3.Text = "0";
            this.labelCursorG5Cm1P3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.RoyalBlue;
            this.label36.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.ForeColor = System.Drawing.Color.White;
            this.label36.Location = new System.Drawing.Point(427, 196);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(48, 24);
            this.label36.TabIndex = 339;
            this.label36.Text = "P3";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P2
            // 
            this.labelCursorG5Cp1P2.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P2.Location = new System.Drawing.Point(577, 170);
            this.labelCursorG5Cp1P2.Name = "labelCursorG5Cp1P2";
            this.labelCursorG5Cp1P2.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P2.TabIndex = 338;
            this.labelCursorG5Cp1P2.Text = "5";
            this.labelCursorG5Cp1P2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P2
            // 
            this.labelCursorG5C0P2.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P2.Location = new System.Drawing.Point(527, 170);
            this.labelCursorG5C0P2.Name = "labelCursorG5C0P2";
            this.labelCursorG5C0P2.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P2.TabIndex = 337;
            this.labelCursorG5C0P2.Text = "19";
            this.labelCursorG5C0P2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P2
            // 
            this.labelCursorG5Cm1P2.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P2.Location = new System.Drawing.Point(477, 170);
            this.labelCursorG5Cm1P2.Name = "labelCursorG5Cm1P2";
            this.labelCursorG5Cm1P2.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P2.TabIndex = 336;
            this.labelCursorG5Cm1P2.Text = "0";
            this.labelCursorG5Cm1P2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.RoyalBlue;
            this.label40.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.ForeColor = System.Drawing.Color.White;
            this.label40.Location = new System.Drawing.Point(427, 170);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(48, 24);
            this.label40.TabIndex = 335;
            this.label40.Text = "P2";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P1
            // 
            this.labelCursorG5Cp1P1.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P1.Location = new System.Drawing.Point(577, 144);
            this.labelCursorG5Cp1P1.Name = "labelCursorG5Cp1P1";
            this.labelCursorG5Cp1P1.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P1.TabIndex = 334;
            this.labelCursorG5Cp1P1.Text = "4";
            this.labelCursorG5Cp1P1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P1
            // 
            this.labelCursorG5C0P1.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P1.Location = new System.Drawing.Point(527, 144);
            this.labelCursorG5C0P1.Name = "labelCursorG5C0P1";
            this.labelCursorG5C0P1.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P1.TabIndex = 333;
            this.labelCursorG5C0P1.Text = "20";
            this.labelCursorG5C0P1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P1
            // 
            this.labelCursorG5Cm1P1.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P1.Location = new System.Drawing.Point(477, 144);
            this.labelCursorG5Cm1P1.Name = "labelCursorG5Cm1P1";
            this.labelCursorG5Cm1P1.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P1.TabIndex = 332;
            this.labelCursorG5Cm1P1.Text = "0";
            this.labelCursorG5Cm1P1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.RoyalBlue;
            this.label44.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.ForeColor = System.Drawing.Color.White;
            this.label44.Location = new System.Drawing.Point(427, 144);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(48, 24);
            this.label44.TabIndex = 331;
            this.label44.Text = "P1";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cp1P0
            // 
            this.labelCursorG5Cp1P0.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cp1P0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cp1P0.Location = new System.Drawing.Point(577, 118);
            this.labelCursorG5Cp1P0.Name = "labelCursorG5Cp1P0";
            this.labelCursorG5Cp1P0.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cp1P0.TabIndex = 330;
            this.labelCursorG5Cp1P0.Text = "6";
            this.labelCursorG5Cp1P0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5C0P0
            // 
            this.labelCursorG5C0P0.BackColor = System.Drawing.Color.White;
            this.labelCursorG5C0P0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5C0P0.Location = new System.Drawing.Point(527, 118);
            this.labelCursorG5C0P0.Name = "labelCursorG5C0P0";
            this.labelCursorG5C0P0.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5C0P0.TabIndex = 329;
            this.labelCursorG5C0P0.Text = "18";
            this.labelCursorG5C0P0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCursorG5Cm1P0
            // 
            this.labelCursorG5Cm1P0.BackColor = System.Drawing.Color.White;
            this.labelCursorG5Cm1P0.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCursorG5Cm1P0.Location = new System.Drawing.Point(477, 118);
            this.labelCursorG5Cm1P0.Name = "labelCursorG5Cm1P0";
            this.labelCursorG5Cm1P0.Size = new System.Drawing.Size(48, 24);
            this.labelCursorG5Cm1P0.TabIndex = 328;
            this.labelCursorG5Cm1P0.Text = "0";
            this.labelCursorG5Cm1P0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.RoyalBlue;
            this.label48.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.ForeColor = System.Drawing.Color.White;
            this.label48.Location = new System.Drawing.Point(427, 118);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(48, 24);
            this.label48.TabIndex = 327;
            this.label48.Text = "P0";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.RoyalBlue;
            this.label49.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.ForeColor = System.Drawing.Color.White;
            this.label49.Location = new System.Drawing.Point(577, 92);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(48, 24);
            this.label49.TabIndex = 326;
            this.label49.Text = "C+1";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label66
            // 
            this.label66.BackColor = System.Drawing.Color.RoyalBlue;
            this.label66.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label66.ForeColor = System.Drawing.Color.White;
            this.label66.Location = new System.Drawing.Point(527, 92);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(48, 24);
            this.label66.TabIndex = 325;
            this.label66.Text = "C0";
            this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label67
            // 
            this.label67.BackColor = System.Drawing.Color.RoyalBlue;
            this.label67.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label67.ForeColor = System.Drawing.Color.White;
            this.label67.Location = new System.Drawing.Point(477, 92);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(48, 24);
            this.label67.TabIndex = 324;
            this.label67.Text = "C-1";
            this.label67.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelGen5
            // 
            this.labelGen5.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelGen5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGen5.ForeColor = System.Drawing.Color.White;
            this.labelGen5.Location = new System.Drawing.Point(477, 66);
            this.labelGen5.Name = "labelGen5";
            this.labelGen5.Size = new System.Drawing.Size(148, 24);
            this.labelGen5.TabIndex = 323;
            this.labelGen5.Text = "PCIe 5.0";
            this.labelGen5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label69
            // 
            this.label69.BackColor = System.Drawing.Color.RoyalBlue;
            this.label69.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label69.ForeColor = System.Drawing.Color.White;
            this.label69.Location = new System.Drawing.Point(427, 66);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(48, 50);
            this.label69.TabIndex = 322;
            this.label69.Text = "Saved Cursor";
            this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxSavedCursorStrGen5
            // 
            this.textBoxSavedCursorStrGen5.Location = new System.Drawing.Point(645, 122);
            this.textBoxSavedCursorStrGen5.Name = "textBoxSavedCursorStrGen5";
            this.textBoxSavedCursorStrGen5.Size = new System.Drawing.Size(77, 22);
            this.textBoxSavedCursorStrGen5.TabIndex = 382;
            this.textBoxSavedCursorStrGen5.Visible = false;
            // 
            // buttonRecall
            // 
            this.buttonRecall.Location = new System.Drawing.Point(120, 413);
            this.buttonRecall.Name = "buttonRecall";
            this.buttonRecall.Size = new System.Drawing.Size(93, 30);
            this.buttonRecall.TabIndex = 209;
            this.buttonRecall.Text = "Recall";
            this.buttonRecall.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(219, 413);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(93, 30);
            this.buttonSave.TabIndex = 210;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // Form_TrainPCIeSavedCursor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 455);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonRecall);
            this.Controls.Add(this.textBoxSavedCursorStrGen5);
            this.Controls.Add(this.checkBoxG5P10);
            this.Controls.Add(this.checkBoxG5P9);
            this.Controls.Add(this.checkBoxG5P8);
            this.Controls.Add(this.checkBoxG5P7);
            this.Controls.Add(this.checkBoxG5P6);
            this.Controls.Add(this.checkBoxG5P5);
            this.Controls.Add(this.checkBoxG5P4);
            this.Controls.Add(this.checkBoxG5P3);
            this.Controls.Add(this.checkBoxG5P1);
            this.Controls.Add(this.checkBoxG5P2);
            this.Controls.Add(this.checkBoxG5P0);
            this.Controls.Add(this.labelCursorG5Cp1P10);
            this.Controls.Add(this.labelCursorG5C0P10);
            this.Controls.Add(this.labelCursorG5Cm1P10);
            this.Controls.Add(this.labelCursorG5Cp1P9);
            this.Controls.Add(this.labelCursorG5C0P9);
            this.Controls.Add(this.labelCursorG5Cm1P9);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.labelCursorG5Cp1P8);
            this.Controls.Add(this.labelCursorG5C0P8);
            this.Controls.Add(this.labelCursorG5Cm1P8);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.labelCursorG5Cp1P7);
            this.Controls.Add(this.labelCursorG5C0P7);
            this.Controls.Add(this.labelCursorG5Cm1P7);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.labelCursorG5Cp1P6);
            this.Controls.Add(this.labelCursorG5C0P6);
            this.Controls.Add(this.labelCursorG5Cm1P6);
            this.Controls.Add(this.labelCursorG5Cp1P5);
            this.Controls.Add(this.labelCursorG5C0P5);
            this.Controls.Add(this.labelCursorG5Cm1P5);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.labelCursorG5Cp1P4);
            this.Controls.Add(this.labelCursorG5C0P4);
            this.Controls.Add(this.labelCursorG5Cm1P4);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.labelCursorG5Cp1P3);
            this.Controls.Add(this.labelCursorG5C0P3);
            this.Controls.Add(this.labelCursorG5Cm1P3);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.labelCursorG5Cp1P2);
            this.Controls.Add(this.labelCursorG5C0P2);
            this.Controls.Add(this.labelCursorG5Cm1P2);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.labelCursorG5Cp1P1);
            this.Controls.Add(this.labelCursorG5C0P1);
            this.Controls.Add(this.labelCursorG5Cm1P1);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.labelCursorG5Cp1P0);
            this.Controls.Add(this.labelCursorG5C0P0);
            this.Controls.Add(this.labelCursorG5Cm1P0);
            this.Controls.Add(this.label48);
            this.Controls.Add(this.label49);
            this.Controls.Add(this.label66);
            this.Controls.Add(this.label67);
            this.Controls.Add(this.labelGen5);
            this.Controls.Add(this.label69);
            this.Controls.Add(this.textBoxSavedCursorStrGen4);
            this.Controls.Add(this.textBoxSavedCursorStrGen3);
            this.Controls.Add(this.label65);
            this.Controls.Add(this.checkBoxHoldValues);
            this.Controls.Add(this.checkBoxG4P10);
            this.Controls.Add(this.checkBoxG4P9);
            this.Controls.Add(this.checkBoxG4P8);
            this.Controls.Add(this.checkBoxG4P7);
            this.Controls.Add(this.checkBoxG4P6);
            this.Controls.Add(this.checkBoxG4P5);
            this.Controls.Add(this.checkBoxG4P4);
            this.Controls.Add(this.checkBoxG4P3);
            this.Controls.Add(this.checkBoxG4P1);
            this.Controls.Add(this.checkBoxG4P2);
            this.Controls.Add(this.checkBoxG4P0);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.label58);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.label61);
            this.Controls.Add(this.label62);
            this.Controls.Add(this.label63);
            this.Controls.Add(this.label64);
            this.Controls.Add(this.checkBoxG3P10);
            this.Controls.Add(this.checkBoxG3P9);
            this.Controls.Add(this.checkBoxG3P8);
            this.Controls.Add(this.checkBoxG3P7);
            this.Controls.Add(this.checkBoxG3P6);
            this.Controls.Add(this.checkBoxG3P5);
            this.Controls.Add(this.checkBoxG3P4);
            this.Controls.Add(this.checkBoxG3P3);
            this.Controls.Add(this.checkBoxG3P1);
            this.Controls.Add(this.checkBoxG3P2);
            this.Controls.Add(this.checkBoxG3P0);
            this.Controls.Add(this.labelCursorG4Cp1P10);
            this.Controls.Add(this.labelCursorG4C0P10);
            this.Controls.Add(this.labelCursorG4Cm1P10);
            this.Controls.Add(this.labelCursorG4Cp1P9);
            this.Controls.Add(this.labelCursorG4C0P9);
            this.Controls.Add(this.labelCursorG4Cm1P9);
            this.Controls.Add(this.labelCursorG4Cp1P8);
            this.Controls.Add(this.labelCursorG4C0P8);
            this.Controls.Add(this.labelCursorG4Cm1P8);
            this.Controls.Add(this.labelCursorG4Cp1P7);
            this.Controls.Add(this.labelCursorG4C0P7);
            this.Controls.Add(this.labelCursorG4Cm1P7);
            this.Controls.Add(this.labelCursorG4Cp1P6);
            this.Controls.Add(this.labelCursorG4C0P6);
            this.Controls.Add(this.labelCursorG4Cm1P6);
            this.Controls.Add(this.labelCursorG4Cp1P5);
            this.Controls.Add(this.labelCursorG4C0P5);
            this.Controls.Add(this.labelCursorG4Cm1P5);
            this.Controls.Add(this.labelCursorG4Cp1P4);
            this.Controls.Add(this.labelCursorG4C0P4);
            this.Controls.Add(this.labelCursorG4Cm1P4);
            this.Controls.Add(this.labelCursorG4Cp1P3);
            this.Controls.Add(this.labelCursorG4C0P3);
            this.Controls.Add(this.labelCursorG4Cm1P3);
            this.Controls.Add(this.labelCursorG4Cp1P2);
            this.Controls.Add(this.labelCursorG4C0P2);
            this.Controls.Add(this.labelCursorG4Cm1P2);
            this.Controls.Add(this.labelCursorG4Cp1P1);
            this.Controls.Add(this.labelCursorG4C0P1);
            this.Controls.Add(this.labelCursorG4Cm1P1);
            this.Controls.Add(this.labelCursorG4Cp1P0);
            this.Controls.Add(this.labelCursorG4C0P0);
            this.Controls.Add(this.labelCursorG4Cm1P0);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.labelGen4);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.labelCursorG3Cp1P10);
            this.Controls.Add(this.labelCursorG3C0P10);
            this.Controls.Add(this.labelCursorG3Cm1P10);
            this.Controls.Add(this.labelCursorG3Cp1P9);
            this.Controls.Add(this.labelCursorG3C0P9);
            this.Controls.Add(this.labelCursorG3Cm1P9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.labelCursorG3Cp1P8);
            this.Controls.Add(this.labelCursorG3C0P8);
            this.Controls.Add(this.labelCursorG3Cm1P8);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.labelCursorG3Cp1P7);
            this.Controls.Add(this.labelCursorG3C0P7);
            this.Controls.Add(this.labelCursorG3Cm1P7);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.labelCursorG3Cp1P6);
            this.Controls.Add(this.labelCursorG3C0P6);
            this.Controls.Add(this.labelCursorG3Cm1P6);
            this.Controls.Add(this.labelCursorG3Cp1P5);
            this.Controls.Add(this.labelCursorG3C0P5);
            this.Controls.Add(this.labelCursorG3Cm1P5);
            this.Controls.Add(this.labelCMinus1Coefficient6);
            this.Controls.Add(this.labelCMinus1Coefficient5);
            this.Controls.Add(this.labelCursorG3Cp1P4);
            this.Controls.Add(this.labelCursorG3C0P4);
            this.Controls.Add(this.labelCursorG3Cm1P4);
            this.Controls.Add(this.labelCMinus1Coefficient4);
            this.Controls.Add(this.labelCursorG3Cp1P3);
            this.Controls.Add(this.labelCursorG3C0P3);
            this.Controls.Add(this.labelCursorG3Cm1P3);
            this.Controls.Add(this.labelCMinus1Coefficient3);
            this.Controls.Add(this.labelCursorG3Cp1P2);
            this.Controls.Add(this.labelCursorG3C0P2);
            this.Controls.Add(this.labelCursorG3Cm1P2);
            this.Controls.Add(this.labelCMinus1Coefficient2);
            this.Controls.Add(this.labelCursorG3Cp1P1);
            this.Controls.Add(this.labelCursorG3C0P1);
            this.Controls.Add(this.labelCursorG3Cm1P1);
            this.Controls.Add(this.labelCMinus1Coefficient1);
            this.Controls.Add(this.labelCursorG3Cp1P0);
            this.Controls.Add(this.labelCursorG3C0P0);
            this.Controls.Add(this.labelCursorG3Cm1P0);
            this.Controls.Add(this.labelCMinus1Coefficient0);
            this.Controls.Add(this.labelCPlus1Coefficient2);
            this.Controls.Add(this.labelCPlus1Coefficient1);
            this.Controls.Add(this.labelCPlus1Coefficient0);
            this.Controls.Add(this.labelGen3);
            this.Controls.Add(this.labelDummy01);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_TrainPCIeSavedCursor";
            this.Text = "Saved Cursor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.Label labelCursorG3Cp1P6;
        public System.Windows.Forms.Label labelCursorG3C0P6;
        public System.Windows.Forms.Label labelCursorG3Cm1P6;
        public System.Windows.Forms.Label labelCursorG3Cp1P5;
        public System.Windows.Forms.Label labelCursorG3C0P5;
        public System.Windows.Forms.Label labelCursorG3Cm1P5;
        public System.Windows.Forms.Label labelCMinus1Coefficient6;
        public System.Windows.Forms.Label labelCMinus1Coefficient5;
        public System.Windows.Forms.Label labelCursorG3Cp1P4;
        public System.Windows.Forms.Label labelCursorG3C0P4;
        public System.Windows.Forms.Label labelCursorG3Cm1P4;
        public System.Windows.Forms.Label labelCMinus1Coefficient4;
        public System.Windows.Forms.Label labelCursorG3Cp1P3;
        public System.Windows.Forms.Label labelCursorG3C0P3;
        public System.Windows.Forms.Label labelCursorG3Cm1P3;
        public System.Windows.Forms.Label labelCMinus1Coefficient3;
        public System.Windows.Forms.Label labelCursorG3Cp1P2;
        public System.Windows.Forms.Label labelCursorG3C0P2;
        public System.Windows.Forms.Label labelCursorG3Cm1P2;
        public System.Windows.Forms.Label labelCMinus1Coefficient2;
        public System.Windows.Forms.Label labelCursorG3Cp1P1;
        public System.Windows.Forms.Label labelCursorG3C0P1;
        public System.Windows.Forms.Label labelCursorG3Cm1P1;
        public System.Windows.Forms.Label labelCMinus1Coefficient1;
        public System.Windows.Forms.Label labelCursorG3Cp1P0;
        public System.Windows.Forms.Label labelCursorG3C0P0;
        public System.Windows.Forms.Label labelCursorG3Cm1P0;
        public System.Windows.Forms.Label labelCMinus1Coefficient0;
        public System.Windows.Forms.Label labelCPlus1Coefficient2;
        public System.Windows.Forms.Label labelCPlus1Coefficient1;
        public System.Windows.Forms.Label labelCPlus1Coefficient0;
        public System.Windows.Forms.Label labelGen3;
        public System.Windows.Forms.Label labelDummy01;
        public System.Windows.Forms.Label labelCursorG3Cp1P10;
        public System.Windows.Forms.Label labelCursorG3C0P10;
        public System.Windows.Forms.Label labelCursorG3Cm1P10;
        public System.Windows.Forms.Label labelCursorG3Cp1P9;
        public System.Windows.Forms.Label labelCursorG3C0P9;
        public System.Windows.Forms.Label labelCursorG3Cm1P9;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label labelCursorG3Cp1P8;
        public System.Windows.Forms.Label labelCursorG3C0P8;
        public System.Windows.Forms.Label labelCursorG3Cm1P8;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.Label labelCursorG3Cp1P7;
        public System.Windows.Forms.Label labelCursorG3C0P7;
        public System.Windows.Forms.Label labelCursorG3Cm1P7;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.Button buttonReset;
        public System.Windows.Forms.Button buttonClose;
        public System.Windows.Forms.Label label50;
        public System.Windows.Forms.Label label51;
        public System.Windows.Forms.Label label52;
        public System.Windows.Forms.Label labelGen4;
        public System.Windows.Forms.Label labelCursorG4Cp1P10;
        public System.Windows.Forms.Label labelCursorG4C0P10;
        public System.Windows.Forms.Label labelCursorG4Cm1P10;
        public System.Windows.Forms.Label labelCursorG4Cp1P9;
        public System.Windows.Forms.Label labelCursorG4C0P9;
        public System.Windows.Forms.Label labelCursorG4Cm1P9;
        public System.Windows.Forms.Label labelCursorG4Cp1P8;
        public System.Windows.Forms.Label labelCursorG4C0P8;
        public System.Windows.Forms.Label labelCursorG4Cm1P8;
        public System.Windows.Forms.Label labelCursorG4Cp1P7;
        public System.Windows.Forms.Label labelCursorG4C0P7;
        public System.Windows.Forms.Label labelCursorG4Cm1P7;
        public System.Windows.Forms.Label labelCursorG4Cp1P6;
        public System.Windows.Forms.Label labelCursorG4C0P6;
        public System.Windows.Forms.Label labelCursorG4Cm1P6;
        public System.Windows.Forms.Label labelCursorG4Cp1P5;
        public System.Windows.Forms.Label labelCursorG4C0P5;
        public System.Windows.Forms.Label labelCursorG4Cm1P5;
        public System.Windows.Forms.Label labelCursorG4Cp1P4;
        public System.Windows.Forms.Label labelCursorG4C0P4;
        public System.Windows.Forms.Label labelCursorG4Cm1P4;
        public System.Windows.Forms.Label labelCursorG4Cp1P3;
        public System.Windows.Forms.Label labelCursorG4C0P3;
        public System.Windows.Forms.Label labelCursorG4Cm1P3;
        public System.Windows.Forms.Label labelCursorG4Cp1P2;
        public System.Windows.Forms.Label labelCursorG4C0P2;
        public System.Windows.Forms.Label labelCursorG4Cm1P2;
        public System.Windows.Forms.Label labelCursorG4Cp1P1;
        public System.Windows.Forms.Label labelCursorG4C0P1;
        public System.Windows.Forms.Label labelCursorG4Cm1P1;
        public System.Windows.Forms.Label labelCursorG4Cp1P0;
        public System.Windows.Forms.Label labelCursorG4C0P0;
        public System.Windows.Forms.Label labelCursorG4Cm1P0;
        public System.Windows.Forms.CheckBox checkBoxG3P0;
        public System.Windows.Forms.CheckBox checkBoxG3P2;
        public System.Windows.Forms.CheckBox checkBoxG3P1;
        public System.Windows.Forms.CheckBox checkBoxG3P3;
        public System.Windows.Forms.CheckBox checkBoxG3P4;
        public System.Windows.Forms.CheckBox checkBoxG3P5;
        public System.Windows.Forms.CheckBox checkBoxG3P6;
        public System.Windows.Forms.CheckBox checkBoxG3P7;
        public System.Windows.Forms.CheckBox checkBoxG3P8;
        public System.Windows.Forms.CheckBox checkBoxG3P9;
        public System.Windows.Forms.CheckBox checkBoxG3P10;
        public System.Windows.Forms.CheckBox checkBoxG4P10;
        public System.Windows.Forms.CheckBox checkBoxG4P9;
        public System.Windows.Forms.CheckBox checkBoxG4P8;
        public System.Windows.Forms.CheckBox checkBoxG4P7;
        public System.Windows.Forms.CheckBox checkBoxG4P6;
        public System.Windows.Forms.CheckBox checkBoxG4P5;
        public System.Windows.Forms.CheckBox checkBoxG4P4;
        public System.Windows.Forms.CheckBox checkBoxG4P3;
        public System.Windows.Forms.CheckBox checkBoxG4P1;
        public System.Windows.Forms.CheckBox checkBoxG4P2;
        public System.Windows.Forms.CheckBox checkBoxG4P0;
        public System.Windows.Forms.Label label53;
        public System.Windows.Forms.Label label54;
        public System.Windows.Forms.Label label55;
        public System.Windows.Forms.Label label56;
        public System.Windows.Forms.Label label57;
        public System.Windows.Forms.Label label58;
        public System.Windows.Forms.Label label59;
        public System.Windows.Forms.Label label60;
        public System.Windows.Forms.Label label61;
        public System.Windows.Forms.Label label62;
        public System.Windows.Forms.Label label63;
        public System.Windows.Forms.Label label64;
        public System.Windows.Forms.CheckBox checkBoxHoldValues;
        private System.Windows.Forms.Label label65;
        public System.Windows.Forms.TextBox textBoxSavedCursorStrGen3;
        public System.Windows.Forms.TextBox textBoxSavedCursorStrGen4;
        public System.Windows.Forms.CheckBox checkBoxG5P10;
        public System.Windows.Forms.CheckBox checkBoxG5P9;
        public System.Windows.Forms.CheckBox checkBoxG5P8;
        public System.Windows.Forms.CheckBox checkBoxG5P7;
        public System.Windows.Forms.CheckBox checkBoxG5P6;
        public System.Windows.Forms.CheckBox checkBoxG5P5;
        public System.Windows.Forms.CheckBox checkBoxG5P4;
        public System.Windows.Forms.CheckBox checkBoxG5P3;
        public System.Windows.Forms.CheckBox checkBoxG5P1;
        public System.Windows.Forms.CheckBox checkBoxG5P2;
        public System.Windows.Forms.CheckBox checkBoxG5P0;
        public System.Windows.Forms.Label labelCursorG5Cp1P10;
        public System.Windows.Forms.Label labelCursorG5C0P10;
        public System.Windows.Forms.Label labelCursorG5Cm1P10;
        public System.Windows.Forms.Label labelCursorG5Cp1P9;
        public System.Windows.Forms.Label labelCursorG5C0P9;
        public System.Windows.Forms.Label labelCursorG5Cm1P9;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.Label labelCursorG5Cp1P8;
        public System.Windows.Forms.Label labelCursorG5C0P8;
        public System.Windows.Forms.Label labelCursorG5Cm1P8;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.Label labelCursorG5Cp1P7;
        public System.Windows.Forms.Label labelCursorG5C0P7;
        public System.Windows.Forms.Label labelCursorG5Cm1P7;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.Label labelCursorG5Cp1P6;
        public System.Windows.Forms.Label labelCursorG5C0P6;
        public System.Windows.Forms.Label labelCursorG5Cm1P6;
        public System.Windows.Forms.Label labelCursorG5Cp1P5;
        public System.Windows.Forms.Label labelCursorG5C0P5;
        public System.Windows.Forms.Label labelCursorG5Cm1P5;
        public System.Windows.Forms.Label label27;
        public System.Windows.Forms.Label label28;
        public System.Windows.Forms.Label labelCursorG5Cp1P4;
        public System.Windows.Forms.Label labelCursorG5C0P4;
        public System.Windows.Forms.Label labelCursorG5Cm1P4;
        public System.Windows.Forms.Label label32;
        public System.Windows.Forms.Label labelCursorG5Cp1P3;
        public System.Windows.Forms.Label labelCursorG5C0P3;
        public System.Windows.Forms.Label labelCursorG5Cm1P3;
        public System.Windows.Forms.Label label36;
        public System.Windows.Forms.Label labelCursorG5Cp1P2;
        public System.Windows.Forms.Label labelCursorG5C0P2;
        public System.Windows.Forms.Label labelCursorG5Cm1P2;
        public System.Windows.Forms.Label label40;
        public System.Windows.Forms.Label labelCursorG5Cp1P1;
        public System.Windows.Forms.Label labelCursorG5C0P1;
        public System.Windows.Forms.Label labelCursorG5Cm1P1;
        public System.Windows.Forms.Label label44;
        public System.Windows.Forms.Label labelCursorG5Cp1P0;
        public System.Windows.Forms.Label labelCursorG5C0P0;
        public System.Windows.Forms.Label labelCursorG5Cm1P0;
        public System.Windows.Forms.Label label48;
        public System.Windows.Forms.Label label49;
        public System.Windows.Forms.Label label66;
        public System.Windows.Forms.Label label67;
        public System.Windows.Forms.Label labelGen5;
        public System.Windows.Forms.Label label69;
        public System.Windows.Forms.TextBox textBoxSavedCursorStrGen5;
        public System.Windows.Forms.Button buttonRecall;
        public System.Windows.Forms.Button buttonSave;
    }
}

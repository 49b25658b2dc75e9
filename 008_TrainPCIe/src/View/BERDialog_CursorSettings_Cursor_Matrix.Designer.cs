using System.Drawing;
using System.Windows.Forms;

namespace TrainPCIe.View
{
    partial class BERDialog_CursorSettings_Cursor_Matrix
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

        private static Label CreateHeaderLabel(string name, int x, int y, int width, int tabIndex, string text)
        {
            Label label = new Label();
            label.BackColor = Color.RoyalBlue;
            label.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label.ForeColor = Color.White;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 24);
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleRight;
            return label;
        }

        private static Label CreateCursorLabel(string name, int x, int y, int tabIndex, bool available)
        {
            Label label = new Label();
            label.BackColor = available ? Color.White : Color.Gray;
            label.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(48, 24);
            label.TabIndex = tabIndex;
            if (available)
            {
                label.Text = "x.x, x.x";
            }
            label.TextAlign = ContentAlignment.MiddleCenter;
            return label;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            // header rows
            this.labelDummy00 = CreateHeaderLabel("labelDummy00", 2, 2, 32, 0, "");
            this.labelDummy01 = CreateHeaderLabel("labelDummy01", 36, 2, 48, 1, "C+1");
            this.labelCPlus1Index0 = CreateHeaderLabel("labelCPlus1Index0", 86, 2, 48, 2, "0");
            this.labelCPlus1Index1 = CreateHeaderLabel("labelCPlus1Index1", 136, 2, 48, 3, "1");
            this.labelCPlus1Index2 = CreateHeaderLabel("labelCPlus1Index2", 186, 2, 48, 4, "2");
            this.labelCPlus1Index3 = CreateHeaderLabel("labelCPlus1Index3", 236, 2, 48, 5, "3");
            this.labelCPlus1Index4 = CreateHeaderLabel("labelCPlus1Index4", 286, 2, 48, 6, "4");
            this.labelCPlus1Index5 = CreateHeaderLabel("labelCPlus1Index5", 336, 2, 48, 7, "5");
            this.labelCPlus1Index6 = CreateHeaderLabel("labelCPlus1Index6", 386, 2, 48, 8, "6");
            this.labelCPlus1Index7 = CreateHeaderLabel("labelCPlus1Index7", 436, 2, 48, 9, "7");
            this.labelCPlus1Index8 = CreateHeaderLabel("labelCPlus1Index8", 486, 2, 48, 10, "8");

            this.labelDummy10 = CreateHeaderLabel("labelDummy10", 2, 28, 32, 11, "C-1");
            this.labelDummy11 = CreateHeaderLabel("labelDummy11", 36, 28, 48, 12, "");
            this.labelCPlus1Coefficient0 = CreateHeaderLabel("labelCPlus1Coefficient0", 86, 28, 48, 13, "x.xxxx");
            this.labelCPlus1Coefficient1 = CreateHeaderLabel("labelCPlus1Coefficient1", 136, 28, 48, 14, "x.xxxx");
            this.labelCPlus1Coefficient2 = CreateHeaderLabel("labelCPlus1Coefficient2", 186, 28, 48, 15, "x.xxxx");
            this.labelCPlus1Coefficient3 = CreateHeaderLabel("labelCPlus1Coefficient3", 236, 28, 48, 16, "x.xxxx");
            this.labelCPlus1Coefficient4 = CreateHeaderLabel("labelCPlus1Coefficient4", 286, 28, 48, 17, "x.xxxx");
            this.labelCPlus1Coefficient5 = CreateHeaderLabel("labelCPlus1Coefficient5", 336, 28, 48, 18, "x.xxxx");
            this.labelCPlus1Coefficient6 = CreateHeaderLabel("labelCPlus1Coefficient6", 386, 28, 48, 19, "x.xxxx");
            this.labelCPlus1Coefficient7 = CreateHeaderLabel("labelCPlus1Coefficient7", 436, 28, 48, 20, "x.xxxx");
            this.labelCPlus1Coefficient8 = CreateHeaderLabel("labelCPlus1Coefficient8", 486, 28, 48, 21, "x.xxxx");

            // row 0
            this.labelCMinus1Index0 = CreateHeaderLabel("labelCMinus1Index0", 2, 54, 32, 22, "0");
            this.labelCMinus1Coefficient0 = CreateHeaderLabel("labelCMinus1Coefficient0", 36, 54, 48, 23, "x.xxxx");
            this.labelCursor00 = CreateCursorLabel("labelCursor00", 86, 54, 24, true);
            this.labelCursor01 = CreateCursorLabel("labelCursor01", 136, 54, 25, true);
            this.labelCursor02 = CreateCursorLabel("labelCursor02", 186, 54, 26, true);
            this.labelCursor03 = CreateCursorLabel("labelCursor03", 236, 54, 27, true);
            this.labelCursor04 = CreateCursorLabel("labelCursor04", 286, 54, 28, true);
            this.labelCursor05 = CreateCursorLabel("labelCursor05", 336, 54, 29, true);
            this.labelCursor06 = CreateCursorLabel("labelCursor06", 386, 54, 30, true);
            this.labelCursor07 = CreateCursorLabel("labelCursor07", 436, 54, 31, true);
            this.labelCursor08 = CreateCursorLabel("labelCursor08", 486, 54, 32, true);

            // row 1
            this.labelCMinus1Index1 = CreateHeaderLabel("labelCMinus1Index1", 2, 80, 32, 33, "1");
            this.labelCMinus1Coefficient1 = CreateHeaderLabel("labelCMinus1Coefficient1", 36, 80, 48, 34, "x.xxxx");
            this.labelCursor10 = CreateCursorLabel("labelCursor10", 86, 80, 35, true);
            this.labelCursor11 = CreateCursorLabel("labelCursor11", 136, 80, 36, true);
            this.labelCursor12 = CreateCursorLabel("labelCursor12", 186, 80, 37, true);
            this.labelCursor13 = CreateCursorLabel("labelCursor13", 236, 80, 38, true);
            this.labelCursor14 = CreateCursorLabel("labelCursor14", 286, 80, 39, true);
            this.labelCursor15 = CreateCursorLabel("labelCursor15", 336, 80, 40, true);
            this.labelCursor16 = CreateCursorLabel("labelCursor16", 386, 80, 41, true);
            this.labelCursor17 = CreateCursorLabel("labelCursor17", 436, 80, 42, true);
            this.labelCursor18_ = CreateCursorLabel("labelCursor18_", 486, 80, 43, false);

            // row 2
            this.labelCMinus1Index2 = CreateHeaderLabel("labelCMinus1Index2", 2, 106, 32, 44, "2");
            this.labelCMinus1Coefficient2 = CreateHeaderLabel("labelCMinus1Coefficient2", 36, 106, 48, 45, "x.xxxx");
            this.labelCursor20 = CreateCursorLabel("labelCursor20", 86, 106, 46, true);
            this.labelCursor21 = CreateCursorLabel("labelCursor21", 136, 106, 47, true);
            this.labelCursor22 = CreateCursorLabel("labelCursor22", 186, 106, 48, true);
            this.labelCursor23 = CreateCursorLabel("labelCursor23", 236, 106, 49, true);
            this.labelCursor24 = CreateCursorLabel("labelCursor24", 286, 106, 50, true);
            this.labelCursor25 = CreateCursorLabel("labelCursor25", 336, 106, 51, true);
            this.labelCursor26 = CreateCursorLabel("labelCursor26", 386, 106, 52, true);
            this.labelCursor27_ = CreateCursorLabel("labelCursor27_", 436, 106, 53, false);
            this.labelCursor28_ = CreateCursorLabel("labelCursor28_", 486, 106, 54, false);

            // row 3
            this.labelCMinus1Index3 = CreateHeaderLabel("labelCMinus1Index3", 2, 132, 32, 55, "3");
            this.labelCMinus1Coefficient3 = CreateHeaderLabel("labelCMinus1Coefficient3", 36, 132, 48, 56, "x.xxxx");
            this.labelCursor30 = CreateCursorLabel("labelCursor30", 86, 132, 57, true);
            this.labelCursor31 = CreateCursorLabel("labelCursor31", 136, 132, 58, true);
            this.labelCursor32 = CreateCursorLabel("labelCursor32", 186, 132, 59, true);
            this.labelCursor33 = CreateCursorLabel("labelCursor33", 236, 132, 60, true);
            this.labelCursor34 = CreateCursorLabel("labelCursor34", 286, 132, 61, true);
            this.labelCursor35 = CreateCursorLabel("labelCursor35", 336, 132, 62, true);
            this.labelCursor36_ = CreateCursorLabel("labelCursor36_", 386, 132, 63, false);
            this.labelCursor37_ = CreateCursorLabel("labelCursor37_", 436, 132, 64, false);
            this.labelCursor38_ = CreateCursorLabel("labelCursor38_", 486, 132, 65, false);

            // row 4
            this.labelCMinus1Index4 = CreateHeaderLabel("labelCMinus1Index4", 2, 158, 32, 66, "4");
            this.labelCMinus1Coefficient4 = CreateHeaderLabel("labelCMinus1Coefficient4", 36, 158, 48, 67, "x.xxxx");
            this.labelCursor40 = CreateCursorLabel("labelCursor40", 86, 158, 68, true);
            this.labelCursor41 = CreateCursorLabel("labelCursor41", 136, 158, 69, true);
            this.labelCursor42 = CreateCursorLabel("labelCursor42", 186, 158, 70, true);
            this.labelCursor43 = CreateCursorLabel("labelCursor43", 236, 158, 71, true);
            this.labelCursor44 = CreateCursorLabel("labelCursor44", 286, 158, 72, true);
            this.labelCursor45_ = CreateCursorLabel("labelCursor45_", 336, 158, 73, false);
            this.labelCursor46_ = CreateCursorLabel("labelCursor46_", 386, 158, 74, false);
            this.labelCursor47_ = CreateCursorLabel("labelCursor47_", 436, 158, 75, false);
            this.labelCursor48_ = CreateCursorLabel("labelCursor48_", 486, 158, 76, false);

            // row 5
            this.labelCMinus1Index5 = CreateHeaderLabel("labelCMinus1Index5", 2, 184, 32, 77, "5");
            this.labelCMinus1Coefficient5 = CreateHeaderLabel("labelCMinus1Coefficient5", 36, 184, 48, 78, "x.xxxx");
            this.labelCursor50 = CreateCursorLabel("labelCursor50", 86, 184, 79, true);
            this.labelCursor51 = CreateCursorLabel("labelCursor51", 136, 184, 80, true);
            this.labelCursor52 = CreateCursorLabel("labelCursor52", 186, 184, 81, true);
            this.labelCursor53 = CreateCursorLabel("labelCursor53", 236, 184, 82, true);
            this.labelCursor54_ = CreateCursorLabel("labelCursor54_", 286, 184, 83, false);
            this.labelCursor55_ = CreateCursorLabel("labelCursor55_", 336, 184, 84, false);
            this.labelCursor56_ = CreateCursorLabel("labelCursor56_", 386, 184, 85, false);
            this.labelCursor57_ = CreateCursorLabel("labelCursor57_", 436, 184, 86, false);
            this.labelCursor58_ = CreateCursorLabel("labelCursor58_", 486, 184, 87, false);

            // row 6
            this.labelCMinus1Index6 = CreateHeaderLabel("labelCMinus1Index6", 2, 210, 32, 88, "6");
            this.labelCMinus1Coefficient6 = CreateHeaderLabel("labelCMinus1Coefficient6", 36, 210, 48, 89, "x.xxxx");
            this.labelCursor60 = CreateCursorLabel("labelCursor60", 86, 210, 90, true);
            this.labelCursor61 = CreateCursorLabel("labelCursor61", 136, 210, 91, true);
            this.labelCursor62 = CreateCursorLabel("labelCursor62", 186, 210, 92, true);
            this.labelCursor63_ = CreateCursorLabel("labelCursor63_", 236, 210, 93, false);
            this.labelCursor64_ = CreateCursorLabel("labelCursor64_", 286, 210, 94, false);
            this.labelCursor65_ = CreateCursorLabel("labelCursor65_", 336, 210, 95, false);
            this.labelCursor66_ = CreateCursorLabel("labelCursor66_", 386, 210, 96, false);
            this.labelCursor67_ = CreateCursorLabel("labelCursor67_", 436, 210, 97, false);
            this.labelCursor68_ = CreateCursorLabel("labelCursor68_", 486, 210, 98, false);

            // BERDialog_CursorSettings_Cursor_Matrix
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.Controls.Add(this.labelCursor68_);
            this.Controls.Add(this.labelCursor67_);
            this.Controls.Add(this.labelCursor66_);
            this.Controls.Add(this.labelCursor65_);
            this.Controls.Add(this.labelCursor64_);
            this.Controls.Add(this.labelCursor63_);
            this.Controls.Add(this.labelCursor62);
            this.Controls.Add(this.labelCursor61);
            this.Controls.Add(this.labelCursor60);
            this.Controls.Add(this.labelCursor58_);
            this.Controls.Add(this.labelCursor57_);
            this.Controls.Add(this.labelCursor56_);
            this.Controls.Add(this.labelCursor55_);
            this.Controls.Add(this.labelCursor54_);
            this.Controls.Add(this.labelCursor53);
            this.Controls.Add(this.labelCursor52);
            this.Controls.Add(this.labelCursor51);
            this.Controls.Add(this.labelCursor50);
            this.Controls.Add(this.labelCMinus1Coefficient6);
            this.Controls.Add(this.labelCMinus1Coefficient5);
            this.Controls.Add(this.labelCursor48_);
            this.Controls.Add(this.labelCursor47_);
            this.Controls.Add(this.labelCursor46_);
            this.Controls.Add(this.labelCursor45_);
            this.Controls.Add(this.labelCursor44);
            this.Controls.Add(this.labelCursor43);
            this.Controls.Add(this.labelCursor42);
            this.Controls.Add(this.labelCursor41);
            this.Controls.Add(this.labelCursor40);
            this.Controls.Add(this.labelCMinus1Coefficient4);
            this.Controls.Add(this.labelCursor38_);
            this.Controls.Add(this.labelCursor37_);
            this.Controls.Add(this.labelCursor36_);
            this.Controls.Add(this.labelCursor35);
            this.Controls.Add(this.labelCursor34);
            this.Controls.Add(this.labelCursor33);
            this.Controls.Add(this.labelCursor32);
            this.Controls.Add(this.labelCursor31);
            this.Controls.Add(this.labelCursor30);
            this.Controls.Add(this.labelCMinus1Coefficient3);
            this.Controls.Add(this.labelCursor28_);
            this.Controls.Add(this.labelCursor27_);
            this.Controls.Add(this.labelCursor26);
            this.Controls.Add(this.labelCursor25);
            this.Controls.Add(this.labelCursor24);
            this.Controls.Add(this.labelCursor23);
            this.Controls.Add(this.labelCursor22);
            this.Controls.Add(this.labelCursor21);
            this.Controls.Add(this.labelCursor20);
            this.Controls.Add(this.labelCMinus1Coefficient2);
            this.Controls.Add(this.labelCursor18_);
            this.Controls.Add(this.labelCursor17);
            this.Controls.Add(this.labelCursor16);
            this.Controls.Add(this.labelCursor15);
            this.Controls.Add(this.labelCursor14);
            this.Controls.Add(this.labelCursor13);
            this.Controls.Add(this.labelCursor12);
            this.Controls.Add(this.labelCursor11);
            this.Controls.Add(this.labelCursor10);
            this.Controls.Add(this.labelCMinus1Coefficient1);
            this.Controls.Add(this.labelCursor08);
            this.Controls.Add(this.labelCursor07);
            this.Controls.Add(this.labelCursor06);
            this.Controls.Add(this.labelCursor05);
            this.Controls.Add(this.labelCursor04);
            this.Controls.Add(this.labelCursor03);
            this.Controls.Add(this.labelCursor02);
            this.Controls.Add(this.labelCursor01);
            this.Controls.Add(this.labelCursor00);
            this.Controls.Add(this.labelCMinus1Coefficient0);
            this.Controls.Add(this.labelCPlus1Coefficient8);
            this.Controls.Add(this.labelCPlus1Coefficient7);
            this.Controls.Add(this.labelCPlus1Coefficient6);
            this.Controls.Add(this.labelCPlus1Coefficient5);
            this.Controls.Add(this.labelCPlus1Coefficient4);
            this.Controls.Add(this.labelCPlus1Coefficient3);
            this.Controls.Add(this.labelCPlus1Coefficient2);
            this.Controls.Add(this.labelCPlus1Coefficient1);
            this.Controls.Add(this.labelCPlus1Coefficient0);
            this.Controls.Add(this.labelDummy11);
            this.Controls.Add(this.labelCPlus1Index8);
            this.Controls.Add(this.labelCPlus1Index7);
            this.Controls.Add(this.labelCPlus1Index6);
            this.Controls.Add(this.labelCPlus1Index5);
            this.Controls.Add(this.labelCPlus1Index4);
            this.Controls.Add(this.labelCPlus1Index3);
            this.Controls.Add(this.labelCPlus1Index2);
            this.Controls.Add(this.labelCPlus1Index1);
            this.Controls.Add(this.labelCPlus1Index0);
            this.Controls.Add(this.labelDummy01);
            this.Controls.Add(this.labelCMinus1Index6);
            this.Controls.Add(this.labelCMinus1Index5);
            this.Controls.Add(this.labelCMinus1Index4);
            this.Controls.Add(this.labelCMinus1Index3);
            this.Controls.Add(this.labelCMinus1Index2);
            this.Controls.Add(this.labelCMinus1Index1);
            this.Controls.Add(this.labelCMinus1Index0);
            this.Controls.Add(this.labelDummy10);
            this.Controls.Add(this.labelDummy00);
            this.Name = "BERDialog_CursorSettings_Cursor_Matrix";
            this.Size = new Size(536, 236);
            this.ResumeLayout(false);
        }

        private Label labelDummy00;
        private Label labelDummy10;
        private Label labelCMinus1Index0;
        private Label labelCMinus1Index1;
        private Label labelCMinus1Index2;
        private Label labelCMinus1Index3;
        private Label labelCMinus1Index4;
        private Label labelCMinus1Index5;
        private Label labelCMinus1Coefficient5;
        private Label labelCMinus1Coefficient4;
        private Label labelCMinus1Coefficient3;
        private Label labelCMinus1Coefficient2;
        private Label labelCMinus1Coefficient1;
        private Label labelCMinus1Coefficient0;
        private Label labelDummy11;
        private Label labelDummy01;
        private Label labelCPlus1Index0;
        private Label labelCPlus1Coefficient0;
        private Label labelCursor00;
        private Label labelCursor10;
        private Label labelCursor20;
        private Label labelCursor30;
        private Label labelCursor40;
        private Label labelCursor50;
        private Label labelCMinus1Index6;
        private Label labelCMinus1Coefficient6;
        private Label labelCursor60;
        private Label labelCPlus1Index1;
        private Label labelCPlus1Coefficient1;
        private Label labelCursor01;
        private Label labelCursor11;
        private Label labelCursor21;
        private Label labelCursor31;
        private Label labelCursor41;
        private Label labelCursor51;
        private Label labelCursor61;
        private Label labelCPlus1Index2;
        private Label labelCPlus1Coefficient2;
        private Label labelCursor02;
        private Label labelCursor12;
        private Label labelCursor22;
        private Label labelCursor32;
        private Label labelCursor42;
        private Label labelCursor52;
        private Label labelCursor62;
        private Label labelCPlus1Index3;
        private Label labelCPlus1Coefficient3;
        private Label labelCursor03;
        private Label labelCursor13;
        private Label labelCursor23;
        private Label labelCursor33;
        private Label labelCursor43;
        private Label labelCursor53;
        private Label labelCursor63_;
        private Label labelCPlus1Index4;
        private Label labelCPlus1Coefficient4;
        private Label labelCursor04;
        private Label labelCursor14;
        private Label labelCursor24;
        private Label labelCursor34;
        private Label labelCursor44;
        private Label labelCursor54_;
        private Label labelCursor64_;
        private Label labelCPlus1Index5;
        private Label labelCPlus1Coefficient5;
        private Label labelCursor05;
        private Label labelCursor15;
        private Label labelCursor25;
        private Label labelCursor35;
        private Label labelCursor45_;
        private Label labelCursor55_;
        private Label labelCursor65_;
        private Label labelCPlus1Index6;
        private Label labelCPlus1Coefficient6;
        private Label labelCursor06;
        private Label labelCursor16;
        private Label labelCursor26;
        private Label labelCursor36_;
        private Label labelCursor46_;
        private Label labelCursor56_;
        private Label labelCursor66_;
        private Label labelCPlus1Index7;
        private Label labelCPlus1Coefficient7;
        private Label labelCursor07;
        private Label labelCursor17;
        private Label labelCursor27_;
        private Label labelCursor37_;
        private Label labelCursor47_;
        private Label labelCursor57_;
        private Label labelCursor67_;
        private Label labelCPlus1Index8;
        private Label labelCPlus1Coefficient8;
        private Label labelCursor08;
        private Label labelCursor18_;
        private Label labelCursor28_;
        private Label labelCursor38_;
        private Label labelCursor48_;
        private Label labelCursor58_;
        private Label labelCursor68_;
    }
}

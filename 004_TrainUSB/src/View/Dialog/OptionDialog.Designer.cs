using System.Drawing;
using System.Windows.Forms;
using static TrainUSB.View.Layout;

namespace TrainUSB.View.Dialog
{
    partial class OptionDialog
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(372, 600);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "OptionDialog";
            this.Text = "Option";

            GroupBox lanes = Put(new GroupBox(), this, 8, 8, 356, 330, "Lane");
            this.checkBoxLaneIndependent = Put(new CheckBox(), lanes, 12, 20, 200, 23, "Lanes set independently");
            this.comboBoxLane = Row(lanes, "Lane", new ComboBox(), 8, 48, 40, 90);
            this.comboBoxLane.Items.AddRange(new object[] { "Lane 0", "Lane 1" });
            this.comboBoxLane.Enabled = false;
            this.buttonCopyOutputSetting = Put(new Button(), lanes, 192, 46, 156, 26, "Copy Lane 0 to Lane 1");
            this.optionLane0 = Put(new UserControlOptionLane(), lanes, 8, 82, 344, 240);
            this.optionLane1 = Put(new UserControlOptionLane(), lanes, 8, 82, 344, 240);
            this.optionLane1.Visible = false;

            GroupBox trigger = Put(new GroupBox(), this, 8, 344, 356, 104, "LTSSM AUX Output Trigger");
            this.comboBoxLtssmAuxoutTrgSel = Row(trigger, "Trigger Source", new ComboBox(), 8, 20, 150, 180);
            this.comboBoxLtssmAuxoutTrgState = Row(trigger, "Trigger State", new ComboBox(), 8, 46, 150, 180);
            this.comboBoxLtssmAuxoutTrgSpeed = Row(trigger, "Trigger Speed", new ComboBox(), 8, 72, 150, 180);

            GroupBox lfps = Put(new GroupBox(), this, 8, 454, 356, 104, "LFPS");
            this.comboBoxLfpsDuty = Row(lfps, "Duty Cycle", new ComboBox(), 8, 20, 150, 180);
            this.checkBoxLfpsRxTestMode = Put(new CheckBox(), lfps, 230, 48, 120, 23, "Rx Test Mode");
            this.comboBoxLfpsVdiffppSelect = Row(lfps, "Vdiff p-p", new ComboBox(), 8, 48, 60, 100);
            this.labelLfpsVdiffppTunePlus = Caption(lfps, "Tune +", 8, 74, 60);
            this.numericUpDownLfpsVdiffppTune1000mV = Put(new NumericUpDown(), lfps, 72, 74, 100, 23);
            this.numericUpDownLfpsVdiffppTune1200mV = Put(new NumericUpDown(), lfps, 72, 74, 100, 23);
            this.labelLfpsVdiffppTunePlus.Visible = false;
            this.numericUpDownLfpsVdiffppTune1000mV.Visible = false;
            this.numericUpDownLfpsVdiffppTune1200mV.Visible = false;

            this.comboBoxLoopbackRepeater = Row(this, "Loopback Repeater", new ComboBox(), 16, 566, 150, 80);
            this.buttonReset = Put(new Button(), this, 256, 562, 52, 28, "Reset");
            this.buttonClose = Put(new Button(), this, 312, 562, 52, 28, "Close");
            this.ResumeLayout(false);
        }

        public CheckBox checkBoxLaneIndependent;
        public ComboBox comboBoxLane;
        public Button buttonCopyOutputSetting;
        public UserControlOptionLane optionLane0;
        public UserControlOptionLane optionLane1;
        public ComboBox comboBoxLtssmAuxoutTrgSel;
        public ComboBox comboBoxLtssmAuxoutTrgState;
        public ComboBox comboBoxLtssmAuxoutTrgSpeed;
        public ComboBox comboBoxLfpsDuty;
        public CheckBox checkBoxLfpsRxTestMode;
        public ComboBox comboBoxLfpsVdiffppSelect;
        public Label labelLfpsVdiffppTunePlus;
        public NumericUpDown numericUpDownLfpsVdiffppTune1000mV;
        public NumericUpDown numericUpDownLfpsVdiffppTune1200mV;
        public ComboBox comboBoxLoopbackRepeater;
        public Button buttonReset;
        public Button buttonClose;
    }
}

using System.Drawing;
using System.Windows.Forms;
using static TrainUSB.View.Layout;

namespace TrainUSB.View.Dialog
{
    partial class TimeoutSettingsDialogGen2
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
            this.ClientSize = new Size(368, 520);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "TimeoutSettingsDialogGen2";
            this.Text = "LTSSM Timeout Settings (Gen2)";

            GroupBox cond = Put(new GroupBox(), this, 8, 8, 352, 228, "Transition Conditions");
            Lanes(cond, "", new Label() { Text = "Tx" }, new Label() { Text = "Rx" }, 16, 150);
            this.numericUpDownLtssmCondScd1Tx = new NumericUpDown();
            this.numericUpDownLtssmCondScd1Rx = new NumericUpDown();
            Lanes(cond, "Polling.LFPS SCD1", this.numericUpDownLtssmCondScd1Tx, this.numericUpDownLtssmCondScd1Rx, 40, 150);
            this.numericUpDownLtssmCondScd2Tx = new NumericUpDown();
            this.numericUpDownLtssmCondScd2Rx = new NumericUpDown();
            Lanes(cond, "Polling.LFPS SCD2", this.numericUpDownLtssmCondScd2Tx, this.numericUpDownLtssmCondScd2Rx, 66, 150);
            this.numericUpDownLtssmCondLbpmPmatchTx = new NumericUpDown();
            this.numericUpDownLtssmCondLbpmPmatchRx = new NumericUpDown();
            Lanes(cond, "Polling.PortMatch", this.numericUpDownLtssmCondLbpmPmatchTx, this.numericUpDownLtssmCondLbpmPmatchRx, 92, 150);
            this.numericUpDownLtssmCondLbpmPcfgTx = new NumericUpDown();
            this.numericUpDownLtssmCondLbpmPcfgRx = new NumericUpDown();
            Lanes(cond, "Polling.PortConfig", this.numericUpDownLtssmCondLbpmPcfgTx, this.numericUpDownLtssmCondLbpmPcfgRx, 118, 150);
            this.numericUpDownLtssmCondRxeqTx = Row(cond, "Polling.RxEQ", new NumericUpDown(), 8, 144, 150, 90);
            this.numericUpDownLtssmCondActvTx = new NumericUpDown();
            this.numericUpDownLtssmCondActvRx = new NumericUpDown();
            Lanes(cond, "Polling.Active", this.numericUpDownLtssmCondActvTx, this.numericUpDownLtssmCondActvRx, 170, 150);
            this.numericUpDownLtssmCondCfgTx = new NumericUpDown();
            this.numericUpDownLtssmCondCfgRx = new NumericUpDown();
            Lanes(cond, "Polling.Configuration", this.numericUpDownLtssmCondCfgTx, this.numericUpDownLtssmCondCfgRx, 196, 150);

            GroupBox tout = Put(new GroupBox(), this, 8, 242, 352, 150, "Timeouts");
            this.textBoxPollingLFPSTimeout = Row(tout, "Polling.LFPS", new TextBox(), 8, 20, 150, 90);
            this.textBoxPollingPortTimeout = Row(tout, "Polling.LBPM", new TextBox(), 8, 46, 150, 90);
            this.textBoxPollingActiveTimeout = Row(tout, "Polling.Active", new TextBox(), 8, 72, 150, 90);
            this.textBoxPollingConfigurationTimeout = Row(tout, "Polling.Configuration", new TextBox(), 8, 98, 150, 90);
            this.textBoxPollingIdleTimeout = Row(tout, "Polling.Idle", new TextBox(), 8, 124, 150, 90);

            GroupBox delay = Put(new GroupBox(), this, 8, 398, 352, 78, "LTSSM Transition Delay");
            this.comboBoxLtssmTransitionDelayEnable = Row(delay, "Delay", new ComboBox(), 8, 20, 150, 90);
            this.numericUpDownLtssmTransitionDelayValue = Row(delay, "Delay Value", new NumericUpDown(), 8, 46, 150, 90);

            this.buttonReset = Put(new Button(), this, 208, 484, 74, 28, "Reset");
            this.buttonClose = Put(new Button(), this, 286, 484, 74, 28, "Close");
            this.ResumeLayout(false);
        }

        public NumericUpDown numericUpDownLtssmCondScd1Tx;
        public NumericUpDown numericUpDownLtssmCondScd1Rx;
        public NumericUpDown numericUpDownLtssmCondScd2Tx;
        public NumericUpDown numericUpDownLtssmCondScd2Rx;
        public NumericUpDown numericUpDownLtssmCondLbpmPmatchTx;
        public NumericUpDown numericUpDownLtssmCondLbpmPmatchRx;
        public NumericUpDown numericUpDownLtssmCondLbpmPcfgTx;
        public NumericUpDown numericUpDownLtssmCondLbpmPcfgRx;
        public NumericUpDown numericUpDownLtssmCondRxeqTx;
        public NumericUpDown numericUpDownLtssmCondActvTx;
        public NumericUpDown numericUpDownLtssmCondActvRx;
        public NumericUpDown numericUpDownLtssmCondCfgTx;
        public NumericUpDown numericUpDownLtssmCondCfgRx;
        public TextBox textBoxPollingLFPSTimeout;
        public TextBox textBoxPollingPortTimeout;
        public TextBox textBoxPollingActiveTimeout;
        public TextBox textBoxPollingConfigurationTimeout;
        public TextBox textBoxPollingIdleTimeout;
        public ComboBox comboBoxLtssmTransitionDelayEnable;
        public NumericUpDown numericUpDownLtssmTransitionDelayValue;
        public Button buttonReset;
        public Button buttonClose;
    }
}

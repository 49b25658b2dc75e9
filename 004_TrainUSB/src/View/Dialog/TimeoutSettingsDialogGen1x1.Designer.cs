using System.Drawing;
using System.Windows.Forms;
using static TrainUSB.View.Layout;

namespace TrainUSB.View.Dialog
{
    partial class TimeoutSettingsDialogGen1x1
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
            this.ClientSize = new Size(368, 442);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "TimeoutSettingsDialogGen1x1";
            this.Text = "LTSSM Timeout Settings (Gen1 x1)";

            GroupBox cond = Put(new GroupBox(), this, 8, 8, 352, 176, "Transition Conditions");
            Lanes(cond, "", new Label() { Text = "Tx" }, new Label() { Text = "Rx" }, 16, 150);
            this.numericUpDownLtssmCondLfpsTx = new NumericUpDown();
            this.numericUpDownLtssmCondLfpsRx = new NumericUpDown();
            Lanes(cond, "Polling.LFPS", this.numericUpDownLtssmCondLfpsTx, this.numericUpDownLtssmCondLfpsRx, 40, 150);
            this.numericUpDownLtssmCondLfpsTx2 = Row(cond, "Polling.LFPS (2nd burst)", new NumericUpDown(), 8, 66, 150, 90);
            this.numericUpDownLtssmCondRxeqTx = Row(cond, "Polling.RxEQ", new NumericUpDown(), 8, 92, 150, 90);
            this.numericUpDownLtssmCondActvTx = new NumericUpDown();
            this.numericUpDownLtssmCondActvRx = new NumericUpDown();
            Lanes(cond, "Polling.Active", this.numericUpDownLtssmCondActvTx, this.numericUpDownLtssmCondActvRx, 118, 150);
            this.numericUpDownLtssmCondCfgTx = new NumericUpDown();
            this.numericUpDownLtssmCondCfgRx = new NumericUpDown();
            Lanes(cond, "Polling.Configuration", this.numericUpDownLtssmCondCfgTx, this.numericUpDownLtssmCondCfgRx, 144, 150);

            GroupBox tout = Put(new GroupBox(), this, 8, 190, 352, 124, "Timeouts");
            this.textBoxPollingLFPSTimeout = Row(tout, "Polling.LFPS", new TextBox(), 8, 20, 150, 90);
            this.textBoxPollingActiveTimeout = Row(tout, "Polling.Active", new TextBox(), 8, 46, 150, 90);
            this.textBoxPollingConfigurationTimeout = Row(tout, "Polling.Configuration", new TextBox(), 8, 72, 150, 90);
            this.textBoxPollingIdleTimeout = Row(tout, "Polling.Idle", new TextBox(), 8, 98, 150, 90);

            GroupBox delay = Put(new GroupBox(), this, 8, 320, 352, 78, "LTSSM Transition Delay");
            this.comboBoxLtssmTransitionDelayEnable = Row(delay, "Delay", new ComboBox(), 8, 20, 150, 90);
            this.numericUpDownLtssmTransitionDelayValue = Row(delay, "Delay Value", new NumericUpDown(), 8, 46, 150, 90);

            this.buttonReset = Put(new Button(), this, 208, 406, 74, 28, "Reset");
            this.buttonClose = Put(new Button(), this, 286, 406, 74, 28, "Close");
            this.ResumeLayout(false);
        }

        public NumericUpDown numericUpDownLtssmCondLfpsTx;
        public NumericUpDown numericUpDownLtssmCondLfpsRx;
        public NumericUpDown numericUpDownLtssmCondLfpsTx2;
        public NumericUpDown numericUpDownLtssmCondRxeqTx;
        public NumericUpDown numericUpDownLtssmCondActvTx;
        public NumericUpDown numericUpDownLtssmCondActvRx;
        public NumericUpDown numericUpDownLtssmCondCfgTx;
        public NumericUpDown numericUpDownLtssmCondCfgRx;
        public TextBox textBoxPollingLFPSTimeout;
        public TextBox textBoxPollingActiveTimeout;
        public TextBox textBoxPollingConfigurationTimeout;
        public TextBox textBoxPollingIdleTimeout;
        public ComboBox comboBoxLtssmTransitionDelayEnable;
        public NumericUpDown numericUpDownLtssmTransitionDelayValue;
        public Button buttonReset;
        public Button buttonClose;
    }
}

using System.Windows.Forms;

namespace TrainPCIe.View
{
    partial class Form_TrainPCIeTimeout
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
            this.numericUpDownDetectQuietTimeout = new NumericUpDown();
            this.numericUpDownPollingActiveTimeout = new NumericUpDown();
            this.numericUpDownPollingCfgTimeout = new NumericUpDown();
            this.numericUpDownCfgLinkwidthStartTimeout = new NumericUpDown();
            this.numericUpDownCfgLinkwidthAcceptTimeout = new NumericUpDown();
            this.numericUpDownCfgLanenumWaitTimeout = new NumericUpDown();
            this.numericUpDownCfgCompleteTimeout = new NumericUpDown();
            this.numericUpDownCfgIdleTimeout = new NumericUpDown();
            this.numericUpDownRecoveryRcvrLockTimeout = new NumericUpDown();
            this.numericUpDownToutRecoverySpeedTimeout = new NumericUpDown();
            this.numericUpDownRecoveryCfgTimeout = new NumericUpDown();
            this.numericUpDownRecoveryIdleTimeout = new NumericUpDown();
            this.numericUpDownRecoveryEqPhase0RootTimeout = new NumericUpDown();
            this.numericUpDownRecoveryEqPhase1RootTimeout = new NumericUpDown();
            this.numericUpDownRecoveryEqPhase2RootTimeout = new NumericUpDown();
            this.numericUpDownRecoveryEqPhase3RootTimeout = new NumericUpDown();
            this.numericUpDownRecoveryEqPhase1Timeout = new NumericUpDown();
            this.numericUpDownRecoveryEqPhase2Timeout = new NumericUpDown();
            this.numericUpDownRecoveryEqPhase3Timeout = new NumericUpDown();
            this.numericUpDownLoopbackEntryActiveTimeout = new NumericUpDown();
            this.numericUpDownLoopbackEntryExitTimeout = new NumericUpDown();
            this.numericUpDownHotresetTimeout = new NumericUpDown();
            this.numericUpDownDisableTimeout = new NumericUpDown();
            this.buttonDefaultTimeout = new Button();
            this.SuspendLayout();
            this.numericUpDownDetectQuietTimeout.Location = new System.Drawing.Point(8, 8);
            this.numericUpDownDetectQuietTimeout.Name = "numericUpDownDetectQuietTimeout";
            this.numericUpDownDetectQuietTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownDetectQuietTimeout);
            this.numericUpDownPollingActiveTimeout.Location = new System.Drawing.Point(8, 34);
            this.numericUpDownPollingActiveTimeout.Name = "numericUpDownPollingActiveTimeout";
            this.numericUpDownPollingActiveTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownPollingActiveTimeout);
            this.numericUpDownPollingCfgTimeout.Location = new System.Drawing.Point(8, 60);
            this.numericUpDownPollingCfgTimeout.Name = "numericUpDownPollingCfgTimeout";
            this.numericUpDownPollingCfgTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownPollingCfgTimeout);
            this.numericUpDownCfgLinkwidthStartTimeout.Location = new System.Drawing.Point(8, 86);
            this.numericUpDownCfgLinkwidthStartTimeout.Name = "numericUpDownCfgLinkwidthStartTimeout";
            this.numericUpDownCfgLinkwidthStartTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCfgLinkwidthStartTimeout);
            this.numericUpDownCfgLinkwidthAcceptTimeout.Location = new System.Drawing.Point(8, 112);
            this.numericUpDownCfgLinkwidthAcceptTimeout.Name = "numericUpDownCfgLinkwidthAcceptTimeout";
            this.numericUpDownCfgLinkwidthAcceptTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCfgLinkwidthAcceptTimeout);
            this.numericUpDownCfgLanenumWaitTimeout.Location = new System.Drawing.Point(8, 138);
            this.numericUpDownCfgLanenumWaitTimeout.Name = "numericUpDownCfgLanenumWaitTimeout";
            this.numericUpDownCfgLanenumWaitTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCfgLanenumWaitTimeout);
            this.numericUpDownCfgCompleteTimeout.Location = new System.Drawing.Point(8, 164);
            this.numericUpDownCfgCompleteTimeout.Name = "numericUpDownCfgCompleteTimeout";
            this.numericUpDownCfgCompleteTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCfgCompleteTimeout);
            this.numericUpDownCfgIdleTimeout.Location = new System.Drawing.Point(8, 190);
            this.numericUpDownCfgIdleTimeout.Name = "numericUpDownCfgIdleTimeout";
            this.numericUpDownCfgIdleTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownCfgIdleTimeout);
            this.numericUpDownRecoveryRcvrLockTimeout.Location = new System.Drawing.Point(8, 216);
            this.numericUpDownRecoveryRcvrLockTimeout.Name = "numericUpDownRecoveryRcvrLockTimeout";
            this.numericUpDownRecoveryRcvrLockTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryRcvrLockTimeout);
            this.numericUpDownToutRecoverySpeedTimeout.Location = new System.Drawing.Point(8, 242);
            this.numericUpDownToutRecoverySpeedTimeout.Name = "numericUpDownToutRecoverySpeedTimeout";
            this.numericUpDownToutRecoverySpeedTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownToutRecoverySpeedTimeout);
            this.numericUpDownRecoveryCfgTimeout.Location = new System.Drawing.Point(8, 268);
            this.numericUpDownRecoveryCfgTimeout.Name = "numericUpDownRecoveryCfgTimeout";
            this.numericUpDownRecoveryCfgTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryCfgTimeout);
            this.numericUpDownRecoveryIdleTimeout.Location = new System.Drawing.Point(8, 294);
            this.numericUpDownRecoveryIdleTimeout.Name = "numericUpDownRecoveryIdleTimeout";
            this.numericUpDownRecoveryIdleTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryIdleTimeout);
            this.numericUpDownRecoveryEqPhase0RootTimeout.Location = new System.Drawing.Point(138, 8);
            this.numericUpDownRecoveryEqPhase0RootTimeout.Name = "numericUpDownRecoveryEqPhase0RootTimeout";
            this.numericUpDownRecoveryEqPhase0RootTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryEqPhase0RootTimeout);
            this.numericUpDownRecoveryEqPhase1RootTimeout.Location = new System.Drawing.Point(138, 34);
            this.numericUpDownRecoveryEqPhase1RootTimeout.Name = "numericUpDownRecoveryEqPhase1RootTimeout";
            this.numericUpDownRecoveryEqPhase1RootTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryEqPhase1RootTimeout);
            this.numericUpDownRecoveryEqPhase2RootTimeout.Location = new System.Drawing.Point(138, 60);
            this.numericUpDownRecoveryEqPhase2RootTimeout.Name = "numericUpDownRecoveryEqPhase2RootTimeout";
            this.numericUpDownRecoveryEqPhase2RootTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryEqPhase2RootTimeout);
            this.numericUpDownRecoveryEqPhase3RootTimeout.Location = new System.Drawing.Point(138, 86);
            this.numericUpDownRecoveryEqPhase3RootTimeout.Name = "numericUpDownRecoveryEqPhase3RootTimeout";
            this.numericUpDownRecoveryEqPhase3RootTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryEqPhase3RootTimeout);
            this.numericUpDownRecoveryEqPhase1Timeout.Location = new System.Drawing.Point(138, 112);
            this.numericUpDownRecoveryEqPhase1Timeout.Name = "numericUpDownRecoveryEqPhase1Timeout";
            this.numericUpDownRecoveryEqPhase1Timeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryEqPhase1Timeout);
            this.numericUpDownRecoveryEqPhase2Timeout.Location = new System.Drawing.Point(138, 138);
            this.numericUpDownRecoveryEqPhase2Timeout.Name = "numericUpDownRecoveryEqPhase2Timeout";
            this.numericUpDownRecoveryEqPhase2Timeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryEqPhase2Timeout);
            this.numericUpDownRecoveryEqPhase3Timeout.Location = new System.Drawing.Point(138, 164);
            this.numericUpDownRecoveryEqPhase3Timeout.Name = "numericUpDownRecoveryEqPhase3Timeout";
            this.numericUpDownRecoveryEqPhase3Timeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownRecoveryEqPhase3Timeout);
            this.numericUpDownLoopbackEntryActiveTimeout.Location = new System.Drawing.Point(138, 190);
            this.numericUpDownLoopbackEntryActiveTimeout.Name = "numericUpDownLoopbackEntryActiveTimeout";
            this.numericUpDownLoopbackEntryActiveTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownLoopbackEntryActiveTimeout);
            this.numericUpDownLoopbackEntryExitTimeout.Location = new System.Drawing.Point(138, 216);
            this.numericUpDownLoopbackEntryExitTimeout.Name = "numericUpDownLoopbackEntryExitTimeout";
            this.numericUpDownLoopbackEntryExitTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownLoopbackEntryExitTimeout);
            this.numericUpDownHotresetTimeout.Location = new System.Drawing.Point(138, 242);
            this.numericUpDownHotresetTimeout.Name = "numericUpDownHotresetTimeout";
            this.numericUpDownHotresetTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownHotresetTimeout);
            this.numericUpDownDisableTimeout.Location = new System.Drawing.Point(138, 268);
            this.numericUpDownDisableTimeout.Name = "numericUpDownDisableTimeout";
            this.numericUpDownDisableTimeout.Size = new System.Drawing.Size(120, 20);
            this.Controls.Add(this.numericUpDownDisableTimeout);
            this.buttonDefaultTimeout.Location = new System.Drawing.Point(138, 294);
            this.buttonDefaultTimeout.Name = "buttonDefaultTimeout";
            this.buttonDefaultTimeout.Size = new System.Drawing.Size(120, 24);
            this.buttonDefaultTimeout.Text = "DefaultTimeout";
            this.Controls.Add(this.buttonDefaultTimeout);
            this.ClientSize = new System.Drawing.Size(266, 326);
            this.Name = "Form_TrainPCIeTimeout";
            this.Text = "LTSSM Timeout";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public NumericUpDown numericUpDownDetectQuietTimeout;
        public NumericUpDown numericUpDownPollingActiveTimeout;
        public NumericUpDown numericUpDownPollingCfgTimeout;
        public NumericUpDown numericUpDownCfgLinkwidthStartTimeout;
        public NumericUpDown numericUpDownCfgLinkwidthAcceptTimeout;
        public NumericUpDown numericUpDownCfgLanenumWaitTimeout;
        public NumericUpDown numericUpDownCfgCompleteTimeout;
        public NumericUpDown numericUpDownCfgIdleTimeout;
        public NumericUpDown numericUpDownRecoveryRcvrLockTimeout;
        public NumericUpDown numericUpDownToutRecoverySpeedTimeout;
        public NumericUpDown numericUpDownRecoveryCfgTimeout;
        public NumericUpDown numericUpDownRecoveryIdleTimeout;
        public NumericUpDown numericUpDownRecoveryEqPhase0RootTimeout;
        public NumericUpDown numericUpDownRecoveryEqPhase1RootTimeout;
        public NumericUpDown numericUpDownRecoveryEqPhase2RootTimeout;
        public NumericUpDown numericUpDownRecoveryEqPhase3RootTimeout;
        public NumericUpDown numericUpDownRecoveryEqPhase1Timeout;
        public NumericUpDown numericUpDownRecoveryEqPhase2Timeout;
        public NumericUpDown numericUpDownRecoveryEqPhase3Timeout;
        public NumericUpDown numericUpDownLoopbackEntryActiveTimeout;
        public NumericUpDown numericUpDownLoopbackEntryExitTimeout;
        public NumericUpDown numericUpDownHotresetTimeout;
        public NumericUpDown numericUpDownDisableTimeout;
        public Button buttonDefaultTimeout;
    }
}

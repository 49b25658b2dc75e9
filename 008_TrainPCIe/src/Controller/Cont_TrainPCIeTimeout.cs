/*
 * Binds the link-training timeout values on the timeout form to model parameters and lets them be
 * reset to defaults. A reset comes either from the form's button after an OK/Cancel confirmation
 * or programmatically through DefaultTimeout. Both paths end in SetDefaultSettingsWithDependency
 * from the base controller.
 */
using Framework;
using TrainPCIe.View;
using TrainPCIe.Model;
using System;
using System.Windows.Forms;

namespace TrainPCIe.Controller
{
    /// <summary>
    /// Controller for the timeout form, backed by a Model_TrainPCIeTimeout created with the same
    /// key.
    /// </summary>
    class Cont_TrainPCIeTimeout : ContBase
    {
        Form_TrainPCIeTimeout m_FormTimeout;

        /// <summary>
        /// The form is fetched from Conts before any binding, so it must already be registered as
        /// Form_TrainPCIeTimeout.
        /// </summary>
        public Cont_TrainPCIeTimeout(string key)
            : base(key, new Model_TrainPCIeTimeout(key))
        {
            // ビュー取得
            m_FormTimeout = (Form_TrainPCIeTimeout)Conts.GetView("Form_TrainPCIeTimeout");

            // Key-Pram関連付け
            AssignControlToParamKey("DetectQuietTimeout", m_FormTimeout.numericUpDownDetectQuietTimeout);
            // Each key is bound to one spinner. The key text matches the control name except for
            // RecoverySpeedTimeout, whose spinner carries an extra Tout prefix.
            AssignControlToParamKey("PollingCfgTimeout", m_FormTimeout.numericUpDownPollingCfgTimeout);
            AssignControlToParamKey("PollingActiveTimeout", m_FormTimeout.numericUpDownPollingActiveTimeout);
            AssignControlToParamKey("CfgLanenumWaitTimeout", m_FormTimeout.numericUpDownCfgLanenumWaitTimeout);
            AssignControlToParamKey("CfgLinkwidthAcceptTimeout", m_FormTimeout.numericUpDownCfgLinkwidthAcceptTimeout);
            AssignControlToParamKey("CfgLinkwidthStartTimeout", m_FormTimeout.numericUpDownCfgLinkwidthStartTimeout);
            AssignControlToParamKey("CfgCompleteTimeout", m_FormTimeout.numericUpDownCfgCompleteTimeout);
            AssignControlToParamKey("CfgIdleTimeout", m_FormTimeout.numericUpDownCfgIdleTimeout);
            AssignControlToParamKey("RecoveryCfgTimeout", m_FormTimeout.numericUpDownRecoveryCfgTimeout);
            AssignControlToParamKey("RecoverySpeedTimeout", m_FormTimeout.numericUpDownToutRecoverySpeedTimeout);
            AssignControlToParamKey("RecoveryRcvrLockTimeout", m_FormTimeout.numericUpDownRecoveryRcvrLockTimeout);
            AssignControlToParamKey("RecoveryEqPhase2Timeout", m_FormTimeout.numericUpDownRecoveryEqPhase2Timeout);
            AssignControlToParamKey("RecoveryEqPhase1Timeout", m_FormTimeout.numericUpDownRecoveryEqPhase1Timeout);
            AssignControlToParamKey("RecoveryEqPhase3Timeout", m_FormTimeout.numericUpDownRecoveryEqPhase3Timeout);
            AssignControlToParamKey("RecoveryIdleTimeout", m_FormTimeout.numericUpDownRecoveryIdleTimeout);
            AssignControlToParamKey("RecoveryEqPhase0RootTimeout", m_FormTimeout.numericUpDownRecoveryEqPhase0RootTimeout);
            AssignControlToParamKey("RecoveryEqPhase1RootTimeout", m_FormTimeout.numericUpDownRecoveryEqPhase1RootTimeout);
            AssignControlToParamKey("RecoveryEqPhase2RootTimeout", m_FormTimeout.numericUpDownRecoveryEqPhase2RootTimeout);
            AssignControlToParamKey("RecoveryEqPhase3RootTimeout", m_FormTimeout.numericUpDownRecoveryEqPhase3RootTimeout);
            AssignControlToParamKey("LoopbackEntryExitTimeout", m_FormTimeout.numericUpDownLoopbackEntryExitTimeout);
            AssignControlToParamKey("LoopbackEntryActiveTimeout", m_FormTimeout.numericUpDownLoopbackEntryActiveTimeout);
            AssignControlToParamKey("HotresetTimeout", m_FormTimeout.numericUpDownHotresetTimeout);
            AssignControlToParamKey("DisableTimeout", m_FormTimeout.numericUpDownDisableTimeout);

            // イベント登録
            m_FormTimeout.buttonDefaultTimeout.Click += new EventHandler(_buttonDefaultTimeout_Click);
        }

        /// <summary>
        /// initializeボタン
        /// </summary>
        public void _buttonDefaultTimeout_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            // The dialog's default is the second button (Cancel), so pressing Enter leaves the
            // settings untouched.
            DialogResult check = Conts.ShowMessageBox("OK to initialize Timeout settings?", "warning",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, null);
            // Only Cancel aborts; any other result, including OK, goes on to the reset.
            if (check == DialogResult.Cancel)
            {
                return;
            }
            SetDefaultSettingsWithDependency();
        }

        /// <summary>
        /// 実際に初期化
        /// </summary>
        public void DefaultTimeout()
        {
            // The programmatic reset follows the button's enabled state: while the form has the
            // button disabled, DefaultTimeout does nothing. No confirmation is shown on this path.
            if (m_FormTimeout.buttonDefaultTimeout.Enabled)
            {
                SetDefaultSettingsWithDependency();
            }
        }
    }
}

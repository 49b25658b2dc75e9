/*
 * Adds the DRADARA steps to the shared connect sequence. On connect, it may switch the NUM connect
 * key to the one at index 1. It sends the NRZ or PAM4 modulation type to the MU module when that
 * key is a PAM4 module key, has the main and BER measure controls load their settings, and only
 * then runs the base class's common steps. The two check overrides are hooks of the base class:
 * one enables or disables CYLATRO measurement depending on which modules are present, the other
 * stops a connection while the ED module's pattern type is a sequence.
 */
using System;
using System.Windows.Forms;
using ElleVan;
using ElleVan.Model.Transaction;
using DRADARA.Controller;
using Framework;
using static Framework.Remotes;
using ModuleElements = Framework.ModuleElements;

namespace DRADARA
{
    namespace Model.Transaction
    {
        /// <summary>
        /// DRADARA connect steps: noise generator key, MU modulation type, settings load on both
        /// controls, then the common steps. It also adds the module and pattern checks.
        /// </summary>
        class DRADARA_ConnectTransaction : ConnectTransaction
        {
            // このトランザクションクラスでの接続実施。
            public DRADARA_ConnectTransaction()
            {
            }
            /// <summary>
            /// Each custom step runs before the base call, so the common connect steps see the key,
            /// modulation and settings set here.
            /// </summary>
            protected override void _ConnectCustomFunction()
            {
                #region < ノイズジェネレータ追加対応 >
                // Noise generator use counts as on only when the enum's text is exactly "1"; any
                // other text leaves the NUM key as it is.
                Boolean gen_use = Models.GetParamEnum("DRADARA_EquipmentSetup", "UseNoiseGenerator").ToString() == "1" ? true : false;
                if (gen_use)
                {
                    // Replaces the NUM module's connect key with the key the module manager
                    // returns for index 1.
                    Models.ModuleManager.SetConnectKey(Framework.Param.ParamBase.ModType.NUM,
                        Models.ModuleManager.GetConnectKeyFromIndex(Framework.Param.ParamBase.ModType.NUM, 1));
                }
                #endregion
                #region < MU182040A変調方式設定対応 >
                // The as-cast gives null when the MU key is not a PAM4 module key, and then no
                // modulation command is sent.
                ModuleElements.ConnectKeyPAM4Module pg = _getConnectKey(Framework.Param.ParamBase.ModType.MU) as ModuleElements.ConnectKeyPAM4Module;
                if (pg != null)
                {
                    // Only NRZ maps to "NRZ"; every other modulation type is sent as "PAM4".
                    String mod_type = pg.ModType == ModuleElements.ConnectKeyPAM4Module.ModulationType.NRZ ? "NRZ" : "PAM4";
                    // Sent to the MU module with a 30000 timeout through the SetSQA model, not
                    // through this transaction's own model.
                    Models.GetModel("SetSQA").Send(":NoCondCheck:SOURce:MODulation:TYPE " + mod_type, Framework.Param.ParamBase.ModType.MU, 30000);
                }
                #endregion
                // These are direct casts: if either key is registered with a control of another
                // type, this throws InvalidCastException and the base steps are never reached.
                Cont_DRADARA cont = (Cont_DRADARA)Framework.Conts.GetCont("UserControlDRADARA");
                cont.SetConnectLoadSettingNotDecode();
                Cont_DRADARA_BERMeasure cont_bermeasure = (Cont_DRADARA_BERMeasure)Framework.Conts.GetCont("UserControlBERMeasure");
                cont_bermeasure.SetConnectLoadSettingNotDecode();
                // 共通接続手順
                base._ConnectCustomFunction();
            }
            /// <summary>
            /// CYLATRO measurement is enabled first and then disabled if the MU or JIT key is NONE. The
            /// message lists each missing module on its own line and is shown only when not under
            /// remote control.
            /// </summary>
            protected override void _CheckUseableJTOLModule()
            {
                // Enabled up front so that a reconnect with both modules present restores the
                // measurement after an earlier connect disabled it.
                Meas.SetMeasEnable("Meas_CYLATRO", true);
                ModuleElements.ConnectKey PPG_Module = _getConnectKey(Framework.Param.ParamBase.ModType.MU);
                ModuleElements.ConnectKey SIG_Module= _getConnectKey(Framework.Param.ParamBase.ModType.JIT);
                string UseableErrorMsg = "";

                // Each missing module adds a leading newline plus its name, so every name appears
                // on its own line after the caption text.
                if (PPG_Module == ModuleElements.ConnectKey.NONE)
                {
                    UseableErrorMsg += Environment.NewLine + RequiredPPGName;
                }
                if (SIG_Module == ModuleElements.ConnectKey.NONE)
                {
                    UseableErrorMsg += Environment.NewLine + RequiredJitterName;
                }
                                              
                // An empty string means both the MU and JIT keys are set, and the measurement
                // stays enabled.
                if (UseableErrorMsg != "")
                {
                    Meas.SetMeasEnable("Meas_CYLATRO", false);

                    // Under remote control the measurement is still disabled; only the dialog is
                    // skipped.
                    if (!ScpiPackBase.IsRemote())
                    {
                        string caption = "[Run Test] button disabled if following modules not selected:" + UseableErrorMsg;
                        Conts.ShowMessageBox(caption, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }                                               
            }

            /// <summary>
            /// Queries the ED module's pattern type, and a reply of "SEQ" stops the connection with
            /// ModuleBadConditionException whether or not the dialog was shown.
            /// </summary>
            protected override void _CheckRequiredCustomCondition()
            {
                try
                {
                    String msg = "When Test Pattern of MX190000A is set to Sequence, a connection cannot be established from MX183000A to MX190000A. Please change Test pattern on the SI PPG - Pattern tab.";
                    // The reply is compared as-is, so only the exact text "SEQ" triggers the
                    // check.
                    string pattern_type = base.Model.Query(":NoCondCheck:SOURce:PATTern:TYPE?", Framework.Param.ParamBase.ModType.ED, 30000);
                    if (pattern_type == "SEQ")
                    {
                        if (!ScpiPackBase.IsRemote())
                        {
                            Conts.ShowMessageBox(msg, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        // Thrown after the dialog closes, so a local user sees the reason before
                        // the connect fails.
                        throw new Models.ModuleManager.ModuleBadConditionException(Framework.Param.ParamBase.ModType.ED, "Failed Sequence Editor Setting.");
                    }
                }
                catch (ScpiCommandException)
                {
                    // Rethrown unchanged so a failed query reaches the caller as the original SCPI
                    // error.
                    throw;
                }
            }
        }
    }
}

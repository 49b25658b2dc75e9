/*
 * Idle state of the CYLATRO measurement state machine: Start prepares the instrument, report and
 * state flags, then launches a measurement, while Stop and the timer callbacks do nothing here and
 * Unlink throws.
 */
using System;
using Framework;
using ElleVan.Model;

namespace ElleVan.Measure.CYLATRO
{
    /// <summary>
    /// Idle 状態
    /// </summary>
    public class StateIdle : StateCylatroBase
    {
        public StateIdle()
            : base(Meas.State.Idle)
        {
        }

        public override void Start()
        {
            // ジッタトランスファ測定機器のSCPI送信
            ModelBase cylatroModel = Models.GetModel("Measure");
            cylatroModel.SendScpiCommand("SystemDataOutputONOFF");

            // ジッタトランスファ測定イベントハンドラ無効
            if (CYLATROPlugIn.GetDisableEventDelegate() != null)
            {
                // Handlers are disabled only when the plug-in has registered a delegate.
                CYLATROPlugIn.GetDisableEventDelegate().Invoke();
            }
            
            // ジッタトランスファ測定結果レポートクリア
            Model_Report reportModel = (Model_Report)(object)Models.GetModel("Report");
            // Clearing happens before the state change, so the new run begins with an empty
            // report.
            reportModel.ClearReportData();

            // ジッタトランスファ測定状態変更
            Meas.SetCurrentState(Meas.State.Preparing);
            // Both the current state and the Jtol state are set before Meas.Start runs.
            Meas.SetJtolState(Meas.JState.JtolStart);

            // ジッタトランスファ測定開始
            Meas.Start(GetMeasType());
        }

        public override void Stop()
        {
        }

        public override void Unlink()
        {
            // Callers must not invoke Unlink from Idle.
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        /// <summary>
        /// Timer callbacks are ignored while idle.
        /// </summary>
        public override void WaitingTimer()
        {
        }

        public override void SettlingTimer()
        {
        }

        public override void GaitingTimer()
        {
        }

        public override void FourthTimer()
        {
        }

        public override void FifthTimer()
        {
        }
    }
}

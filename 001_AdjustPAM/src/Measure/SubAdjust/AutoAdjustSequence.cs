/*
 * Runs the instrument auto-adjust as a timed sub-sequence with the pulse generator's SJ, SJ2 and
 * SSC jitter held at zero. OnStart saves and zeroes each enabled jitter setting, starts the
 * auto-adjust and arms a 3000 ms waiting timer. When that timer fires, the sequence ends as
 * completed. FinishSequence stops the auto-adjust and calls OnStop, which writes the saved values
 * back and stops the timers. The three string fields carry the saved values from
 * saveJitterParameter to restoreJitterParameter, and null means there is nothing to restore.
 */
using Framework;
using Framework.Param;


namespace AdjustPAM.Measure.SubAdjust
{
    /// <summary>
    /// オートアジャストシーケンスのクラス
    /// </summary>
    public class AutoAdjustSequence : SubAdjustBase
    {
        /// <summary>
        /// The three fields hold the raw query replies for SJ amplitude, SJ2 amplitude and SSC
        /// deviation. They are kept as strings so each can be appended unchanged to its restore
        /// command, and they stay null when that jitter was off or not saved.
        /// </summary>
        private string m_Sj1Amp;
        private string m_Sj2Amp;
        private string m_SscPpm;

        #region コンストラクタ
        public AutoAdjustSequence(StateBase parent) :
            base(SignificantBit.MSB, EyeSelect.Middle, parent)
        {
            m_Sj1Amp = null;
            m_Sj2Amp = null;
            m_SscPpm = null;
        }
        #endregion

        #region 関数定義

        #region StateBaseオーバーライド用

        /// <summary>
        /// シーケンススタート時にコールされる。
        /// </summary>
        protected override void OnStart()
        {
            // Saving comes before StartAutoAdjust, so the auto-adjust starts with the enabled
            // jitter amplitudes already set to 0.
            this.saveJitterParameter();
            IntitialSetting();
            //オートアジャスト開始
            StartAutoAdjust();

            // The auto-adjust gets 3000 ms and no result is polled. WaitingTimer then ends the
            // sequence as completed.
            Meas.StartWaitingTimer(3000);
        }

        /// <summary>
        /// シーケンスストップ時にコールされる。
        /// </summary>
        protected override void OnStop()
        {
            // Restoring also sets each saved field back to null, so a repeated OnStop call resends
            // nothing.
            this.restoreJitterParameter();
            Meas.StopTimers();
        }

        #endregion

        /// <summary>
        /// 各タイマーのコールバック関数用
        /// </summary>
        public override void WaitingTimer()
        {
            FinishSequence(true);
        }

        /// <summary>
        /// 各タイマーのコールバック関数用
        /// </summary>
        public override void SettlingTimer()
        {
        }

        /// <summary>
        /// 各タイマーのコールバック関数用
        /// </summary>
        public override void GaitingTimer()
        {
        }
            
        /// <summary>
        /// 初期動作
        /// </summary>
        protected override void IntitialSetting()
        {
        }

        /// <summary>
        /// 終了
        /// </summary>
        protected override void FinishSequence(bool bl)
        {
            // The auto-adjust is stopped first in both outcomes. OnStop then restores the jitter
            // before the completed or failed state is set.
            StopAutoAdjust();
            if (bl)
            {
                OnStop();
                SetCompleted();
            }
            else
            {
                OnStop();
                SetFailed();
            }
        }

        /// <summary>
        /// ジッターパラメータの状態を保存。
        /// オートアジャスト前にImmobilizeジッタが入っているとキャリブレーションに失敗するため、この対応を入れる
        /// </summary>
        private void saveJitterParameter()
        {
            // When the pulse generator is not connected, nothing is queried or zeroed and every
            // saved field stays null, so restore sends nothing.
            if (Models.ModuleManager.GetConnectKey(Sma.PulseGenerator) != Framework.ModuleElements.ConnectKey.NONE)
            {
                string onOffResult = Query(":SOURce:JITTer:SJ:ENABle?", Sma.PulseGenerator);
                // Only a reply of exactly "1" counts as enabled. Any other reply leaves that
                // jitter setting untouched and unsaved, and the SJ2 and SSC checks below follow
                // the same rule.
                if (onOffResult == "1")
                {
                    this.m_Sj1Amp = Query(":SOURce:JITTer:SJ:AMPLitude?", Sma.PulseGenerator);
                    //インスト設定
                    Send(":SOURce:JITTer:SJ:AMPLitude 0", Sma.PulseGenerator);
                }

                onOffResult = Query(":SOURce:JITTer:SJ2:ENABle?", Sma.PulseGenerator);
                if (onOffResult == "1")
                {
                    this.m_Sj2Amp = Query(":SOURce:JITTer:SJ2:AMPLitude?", Sma.PulseGenerator);
                    //インスト設定
                    Send(":SOURce:JITTer:SJ2:AMPLitude 0", Sma.PulseGenerator);
                }

                onOffResult = Query(":SOURce:JITTer:SSC:ENABle?", Sma.PulseGenerator);
                if (onOffResult == "1")
                {
                    this.m_SscPpm = Query(":SOURce:JITTer:SSC:DEViation?", Sma.PulseGenerator);
                    //インスト設定
                    Send(":SOURce:JITTer:SSC:DEViation 0", Sma.PulseGenerator);
                }
            }

        }

        /// <summary>
        /// ジッターパラメータの状態の状態を保存したものから、戻す
        /// </summary>
        private void restoreJitterParameter()
        {
            if (this.m_Sj1Amp != null)
            {
                //インスト設定
                Send(":SOURce:JITTer:SJ:AMPLitude " + this.m_Sj1Amp, Sma.PulseGenerator);
                this.m_Sj1Amp = null;
            }
            if (this.m_Sj2Amp != null)
            {
                //インスト設定
                Send(":SOURce:JITTer:SJ2:AMPLitude " + this.m_Sj2Amp, Sma.PulseGenerator);
                this.m_Sj2Amp = null;
            }
            if (this.m_SscPpm != null)
            {
                //インスト設定
                Send(":SOURce:JITTer:SSC:DEViation " + this.m_SscPpm, Sma.PulseGenerator);
                this.m_SscPpm = null;
            }
        }

        #endregion

    }
}

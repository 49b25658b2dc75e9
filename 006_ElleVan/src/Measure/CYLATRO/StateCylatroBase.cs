/*
 * Base class for the CYLATRO measurement states. It holds the shared abort, finish and
 * pattern-sync handling, plus helpers that write measurement status, progress and the active table
 * row into parameters of the "StateCylatro" and "SetSQA" models. Stop leads into
 * FinishMeasurement, which returns the framework to IDLE, resets the progress and table views,
 * calls the optional enable delegate, and then calls base.Abort. CustomEvent moves the measurement
 * back to MEASURE/MEASURING once the pattern has synchronised. SetActiveTbl turns a row index into
 * the highlighted table number and redraws the active-frequency line on the SetSQA graph.
 */
using Framework;
using Framework.Param;
using Framework.ModuleElements;

using ElleVan.Controller;

namespace ElleVan.Measure.CYLATRO
{
    /// <summary>
    /// JTL測定状態基底クラス
    /// </summary>
    public abstract class StateCylatroBase : StateBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="state">測定状態</param>
        public StateCylatroBase(Meas.State state) : base(state, "Meas_CYLATRO") { }

        /// <summary>
        /// (全クラス共通) 強制終了処理
        /// </summary>
        public override void Stop()
        {
            // The abort is reported in the status text first, then the run goes through the same
            // finish path as a normal end.
            UpdateMeasStatus("Measurement Aborted.");
            FinishMeasurement();
        }

        /// <summary>
        /// 測定終了処理
        /// </summary>
        public virtual void FinishMeasurement()
        {
            // Timers and states are torn down only while a measurement is running. A second call
            // when the state is already IDLE skips this block but still resets the views below.
            if (Meas.GetCurrentState() != Meas.State.IDLE)
            {
                Meas.StopTimers();
                Meas.SetJtolState(Meas.JState.IDLE);
                Meas.SetCurrentState(Meas.State.IDLE);
            }
            // A bar below 100 marks an unfinished run and is cleared to 0. A completed run keeps
            // its full bar. For example, an abort at 40 shows 0, and a finish at 100 stays at 100.
            if (GetProgressBar() < 100)
            {
                UpdateProgressBar(0);
            }
            // -1 clears the table highlight and removes the active-frequency line.
            SetActiveTbl(-1);
            // The enable delegate is optional and is invoked only when one has been registered.
            if (CYLATROPlugIn.GetEnableEventDelegate() != null)
            {
                CYLATROPlugIn.GetEnableEventDelegate().Invoke();
            }
            // base.Abort runs last, after the states, timers and views have been reset.
            base.Abort();
        }

        /// <summary>
        /// (全クラス共通) パターン同期完了時処理
        /// </summary>
        public override void CustomEvent()
        {
            // 同期完了　測定続行
            Meas.SetCurrentState(Meas.State.MEASURE);
            // Both state values are restored before the event is forwarded, so the handler reached
            // through Meas.CustomEvent sees a running measurement.
            Meas.SetJtolState(Meas.JState.MEASURING);
            Meas.CustomEvent(GetMeasType());
        }

        //*************************************************
        // 共通メソッド (3種類のクラスで使用するメソッド)
        //*************************************************
        /// <summary>
        /// マルチ測定の進捗状況をテキスト出力する
        /// </summary>
        /// <param name="txt">出力するメッセージ</param>
        protected void UpdateMeasStatus(string txt)
        {
            ParamString paramProgress = Models.GetParamString("StateCylatro", "MeasStatus");
            paramProgress.SetText(txt);
        }

        /// <summary>
        /// JTL測定の進捗率を更新する
        /// </summary>
        /// <param name="num">現在の進捗率</param>
        protected void UpdateProgressBar(int num)
        {
            ParamNum progressBarMeasCylatro = Models.GetParamNum("StateCylatro", "progressBarMeasCylatro");
            progressBarMeasCylatro.SetText(num.ToString());
            // The controller view is refreshed so the new percentage is displayed at once.
            Conts.GetCont("StateCylatro").UpdateView();
        }

        /// <summary>
        /// JTL測定の進捗率を取得する
        /// </summary>
        /// <returns>現在の進捗率</returns>
        protected int GetProgressBar()
        {
            ParamNum progressBarMeasCylatro = Models.GetParamNum("StateCylatro", "progressBarMeasCylatro");
            // The parameter value is truncated to int. For example, 99.7 reads as 99 and would
            // still count as unfinished in FinishMeasurement.
            return (int)progressBarMeasCylatro.GetValue();
        }

        /// <summary>
        /// JTL判定結果のテーブルを色付けするために、測定中テーブルを更新する
        /// </summary>
        /// <param name="setCount">更新するテーブルの番号</param>
        protected void SetActiveTbl(int setCount)
        {
            ParamString tblCount = Models.GetParamString("StateCylatro", "tblCount");
            // A negative index, such as -1 from FinishMeasurement, is stored unchanged and causes
            // no row lookup.
            if (setCount < 0)
            {
                tblCount.SetText(setCount.ToString());
            }
            else
            {
                // The threshold position chooses an offset within groups of four. For example,
                // setCount 3 gives 12 for "2", 13 for "3", 14 for "4", and 3 for any other
                // position.
                switch (Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition").ToString())
                {
                    case "2":
                        tblCount.SetText( (setCount * 4).ToString() );
                        break;
                    case "3":
                        tblCount.SetText( (setCount * 4 + 1).ToString() );
                        break;
                    case "4":
                        tblCount.SetText( (setCount * 4 + 2).ToString() );
                        break;
                    default:
                        tblCount.SetText(setCount.ToString());
                        break;
                }
            }
            ((Cont_SetSqa)Conts.GetCont("SetSQA")).UpdateCYLATROTableView();

            ParamList Lst_ActiveMeasurementLine = Models.GetParamList("SetSQA", "Lst_ActiveMeasurementLine");
            // The list is emptied on every call, so at most one active frequency is drawn.
            Lst_ActiveMeasurementLine.RemoveAllItems();
            if (setCount >= 0)
            {
                ParamList CylatroTable = Models.GetParamList("SetSQA", "CylatroTable");
                // The frequency is read from row setCount itself, not from the mapped table number
                // written above.
                string strFreq = CylatroTable.GetItem("Freq", setCount);
                Lst_ActiveMeasurementLine.AddItem(strFreq, 0);
                Lst_ActiveMeasurementLine.AddItem(strFreq, 5000);
            }
            // The graph is redrawn even when the list was only cleared, which removes the line.
            Conts.GetCont("SetSQA").UpdateZedGraph("Lst_ActiveMeasurementLine");
        }
    }
}

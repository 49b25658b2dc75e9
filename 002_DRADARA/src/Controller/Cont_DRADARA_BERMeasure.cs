/*
 * Controller for the BER measurement tab. It binds the debug check box, the cycle combo box and
 * three result list views to params under "UserControlBERMeasure", and each list gets a callback
 * that redraws it. The start button shares the measure key "Meas_ECIBERMeas" with the DUT control
 * tab. The Abort button raises the abort param and stops the measurement. Initialize, load and
 * save reuse Cont_DRADARA's handlers. The connect load uses the same flag and decode pairing as
 * Cont_DRADARA, extended to the three list params, which need a Param_DRADARAList cast.
 */
using DRADARA.Model;
using DRADARA.Model.Param;
using DRADARA.View;
using Framework;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DRADARA.Controller
{
    /// <summary>
    /// Controller for the BER measurement tab. Its initialize, load and save buttons run
    /// Cont_DRADARA's handlers, so Cont_DRADARA must already be registered under "UserControlDRADARA"
    /// when this constructor runs.
    /// </summary>
    class Cont_DRADARA_BERMeasure : ContBase
    {
        /// <summary>
        /// The BER tab's user control, fetched once in the constructor.
        /// </summary>
        private UserControlBERMeasure m_UCtrlBERMeasure;

        public Cont_DRADARA_BERMeasure(string key) : base(key, new Model_DRADARA_BERMeasure(key))
        {
            m_UCtrlBERMeasure = (UserControlBERMeasure)Conts.GetUserControl("UserControlBERMeasure");

            this.AssignControlToParamKey("IsDebugMode", m_UCtrlBERMeasure.checkBoxDebug);
            this.AssignControlToParamKey("BERMeasCycle", m_UCtrlBERMeasure.comboBoxCycle);
            // The last argument is the callback for this list. Each of the three callbacks only
            // redraws its own list through base.UpdateListView with the matching key.
            this.AssignControlToParamKey("ListViewER", m_UCtrlBERMeasure.listViewER,null,null,null, UpdateListERView);
            this.AssignControlToParamKey("ListViewEC", m_UCtrlBERMeasure.listViewEC, null, null, null, UpdateListECView);
            this.AssignControlToParamKey("ListViewAlarm", m_UCtrlBERMeasure.listViewAlarm,null,null,null, UpdateListViewAlarm);

            // Shares the measure key with Cont_DRADARA's buttonBERMeasure. Only this button gets
            // "Stop" as its running label.
            this.AssignControlToMeasure("Meas_ECIBERMeas", m_UCtrlBERMeasure.buttonStart, "Run", "Stop");

            //Stopボタン押下時の割り込み処理を追加
            m_UCtrlBERMeasure.buttonAbort.Click += new System.EventHandler(SetAbortProcess);

            //設定ボタン系の処理を追加
            m_UCtrlBERMeasure.buttonLogViewer.Click += buttonLogViewer_Click;

            this.m_UCtrlBERMeasure.buttonParamInitialize.Click += ((Cont_DRADARA)Conts.GetCont("UserControlDRADARA")).buttonParamInitialize_Click;
            this.m_UCtrlBERMeasure.buttonParamLoad.Click += ((Cont_DRADARA)Conts.GetCont("UserControlDRADARA")).buttonParamLoad_Click;
            this.m_UCtrlBERMeasure.buttonParamSave.Click += ((Cont_DRADARA)Conts.GetCont("UserControlDRADARA")).buttonParamSave_Click;
        }

        /// <summary>
        /// The abort param is set to "1" before Meas.Stop is called, so it already holds that value
        /// when the stop runs.
        /// </summary>
        private void SetAbortProcess(object sender, EventArgs e)
        {
            //GフラグをONにし、測定停止させる
            Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent").SetText("1");
            Meas.Stop();
        }

        #region "Common"
        /// <summary>
        /// Logルートボタン押下のコールバック
        /// </summary>
        public void buttonLogViewer_Click(object sender, EventArgs e)
        {
            Cont_DRADARA_Log.ShowLogView();
        }

        /// <summary>
        /// Each of these three wrappers passes its param key to base.UpdateListView and is the
        /// callback registered for that list in the constructor.
        /// </summary>
        public void UpdateListERView()
        {
            base.UpdateListView("ListViewER");
        }

        public void UpdateListECView()
        {
            base.UpdateListView("ListViewEC");
        }

        public void UpdateListViewAlarm()
        {
            base.UpdateListView("ListViewAlarm");
        }
        #endregion

        /// <summary>
        /// "BERMeasCycle","IsAbortEvent","ListViewER","ListViewEC","ListViewAlarm"に対してdecodeしない設定を行う。  TabPageの接続確認に使用する。
        /// </summary>
        bool m_ConnectEvent;
        /// <summary>
        /// The two plain params are handled through the key list. The three result lists need the
        /// Param_DRADARAList cast to reach SetIgnoreDecode.
        /// </summary>
        public void SetConnectLoadSettingNotDecode()
        {
            // Only the cycle and abort params are plain params. The three lists follow as casts
            // below, and this list must match the one in AfterLoadSettingFile.
            List<string> keys = new List<string>() { "BERMeasCycle","IsAbortEvent" };
            foreach (string key in keys)
            {
                Models.GetParam("UserControlBERMeasure", key).SetIgnoreDecode(true);
            }
            ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewER")).SetIgnoreDecode(true);
            ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewEC")).SetIgnoreDecode(true);
            ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewAlarm")).SetIgnoreDecode(true);
            m_ConnectEvent = true;
        }

        /// <summary>
        /// 設定ファイルをLoadした後のコールバック
        /// </summary>
        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // SetConnectで取得した、decode前の値のまま設定するようにする。
            List<string> keys = new List<string>() { "BERMeasCycle","IsAbortEvent" };
            foreach (string key in keys)
            {
                Models.GetParam("UserControlBERMeasure", key).SetIgnoreDecode(false);
            }
            ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewER")).SetIgnoreDecode(false);
            ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewEC")).SetIgnoreDecode(false);
            ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewAlarm")).SetIgnoreDecode(false);

            // A connect load keeps the loaded values and list contents. Clearing the flag makes
            // the next call reset normally.
            if (m_ConnectEvent)
            {
                m_ConnectEvent = false;
                return;
            }
            else
            {
                //起動時は初期化しない。（Normalで初期化される。）
                if (upEvent == UPDATE_ALLPARAMS_EVENT.Normal && !m_ConnectEvent)
                {
                    // Restores defaults for the two plain params, then empties all three result
                    // lists and redraws them, so the tab shows no results afterwards.
                    foreach (string key in keys)
                    {
                        Models.GetParam("UserControlBERMeasure", key).SetIgnoreInitialize(false);
                        Models.GetParam("UserControlBERMeasure", key).SetDefault();
                        Models.GetParam("UserControlBERMeasure", key).SetIgnoreInitialize(true);
                    }

                    ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewER")).ClearResultAll();
                    ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewEC")).ClearResultAll();
                    ((Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewAlarm")).ClearResultAll();
                    base.UpdateListView("ListViewER");
                    base.UpdateListView("ListViewEC");
                    base.UpdateListView("ListViewAlarm");
                }
            }
        }

        /// <summary>
        /// Greys out the start button and replaces its text with "---".
        /// </summary>
        public void buttonStopDisable()
        {
            m_UCtrlBERMeasure.buttonStart.Enabled = false;
            m_UCtrlBERMeasure.buttonStart.Text = "---";
        }
    }
}

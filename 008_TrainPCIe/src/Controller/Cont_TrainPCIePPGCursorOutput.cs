/*
 * Binds the BER dialog's and option dialog's controls to the cursor-output model's parameter keys
 * and to the BER measurement button. It then wires UI events that switch which parameter panel is
 * visible and push the chosen cursor cell back into the model. The constructor fetches both views
 * by name and subscribes to their controls at once, so both must already be registered. Model
 * values come back through the UpdateViewCustom overrides, which drive the cursor matrix; a flag
 * on the model stops a cursor change made during its own write from being written again. The
 * public setters may be called from any thread and hand their work to the main view's thread with
 * BeginInvoke.
 */
namespace TrainPCIe.Controller
{
    //============================================================
    // class Cont_TrainPCIeCursorOutput
    //============================================================
    internal class Cont_TrainPCIePPGCursorOutput : Framework.ContBase
    {
        //----------------------------------------------------------------
        // メンバ変数
        //----------------------------------------------------------------
        private View.Form_TrainPCIeBERDialog m_BERDialog;

        /// <summary>
        /// Option dialog whose loopback controls share the SetupMethod and PresetNumber keys with
        /// the BER dialog.
        /// </summary>
        private View.Form_TrainPCIeOption m_OptionDialog;

        //--------------------//
        // コンストラクタ //
        //--------------------//
        public Cont_TrainPCIePPGCursorOutput(string key) : base(key, new Model.Model_PPGCursorOutput(key))
        {
            // Each view is looked up by name and cast, so a view registered under that name with
            // another type makes the constructor throw InvalidCastException.
            m_BERDialog   = (View.Form_TrainPCIeBERDialog)Framework.Conts.GetView("Form_TrainPCIeBERDialog");
            m_OptionDialog   = (View.Form_TrainPCIeOption)Framework.Conts.GetView("Form_TrainPCIeOption");

            //--------------------------------------------------
            // コントロール <-> パラメータ の関連付け
            //--------------------------------------------------
            AssignControlToParamKey("SetupMethod", m_BERDialog.comboBoxSetupMethod);
            // The loopback type combo is bound to the same SetupMethod key as the BER dialog's
            // combo, so both controls are tied to one parameter.
            AssignControlToParamKey("SetupMethod", m_OptionDialog.comboBoxLoopbackType);

            //--------------------------------------------------
            // 測定 ⇔ ボタン の関連付け
            //--------------------------------------------------
            AssignControlToMeasure("Meas_BerMeas", m_BERDialog.buttonBerMeasurement, "BER Measurement", "Stop",
                delegate()    // 操作禁止の状態 (ターゲットごとに固有)
                {
                    // Returns true only while the link state is MEAS and the Jtolk state is
                    // anything other than MEAS; every other pair of states returns false.
                    if(Framework.Meas.GetLinkState() == Framework.Meas.LState.MEAS && Framework.Meas.GetJtolkState() != Framework.Meas.JState.MEAS)
                    {
                        return true;
                    }
                    return false;
                });

            //-----------------------------------------------------
            // PresetParameters
            //-----------------------------------------------------
            AssignControlToParamKey("PresetNumber", m_BERDialog.PresetParameters.comboBoxPreset);
            // The loopback preset combo shares the PresetNumber key with the preset panel's combo.
            AssignControlToParamKey("PresetNumber", m_OptionDialog.comboBoxLoopbackPresetNumber);

            //-----------------------------------------------------
            // CursorParameters
            //-----------------------------------------------------
            AssignControlToParamKey("CMinus1", m_BERDialog.CursorParameters.numericUpDownCMinus1);
            // C0 is bound to a text box, while the two cursors either side of it use spinners.
            AssignControlToParamKey("C0", m_BERDialog.CursorParameters.textBoxC0);
            AssignControlToParamKey("CPlus1", m_BERDialog.CursorParameters.numericUpDownCPlus1);

            AssignControlToParamKey("CMinus1Coefficient_Cursor", m_BERDialog.CursorParameters.textBoxCMinus1Coefficient);
            AssignControlToParamKey("C0Coefficient_Cursor", m_BERDialog.CursorParameters.textBoxC0Coefficient);
            AssignControlToParamKey("CPlus1Coefficient_Cursor", m_BERDialog.CursorParameters.textBoxCPlus1Coefficient);

            // Calibrated PS, DE and Boost each get their own key; the *_CursorSetting keys below
            // bind a second set of boxes for PS, DE and the three coefficients, with no Boost box.
            AssignControlToParamKey("PS_Cursor", m_BERDialog.CursorParameters.textBoxPS_Calibrated);
            AssignControlToParamKey("DE_Cursor", m_BERDialog.CursorParameters.textBoxDE_Calibrated);
            AssignControlToParamKey("Boost_Cursor", m_BERDialog.CursorParameters.textBoxBoost_Calibrated);

            AssignControlToParamKey("PS_CursorSetting", m_BERDialog.CursorParameters.textBoxPS_CalibratedSetting);
            AssignControlToParamKey("DE_CursorSetting", m_BERDialog.CursorParameters.textBoxDE_CalibratedSetting);

            AssignControlToParamKey("CMinus1Coefficient_CursorSetting", m_BERDialog.CursorParameters.textBoxCMinus1CoefficientSetting);
            AssignControlToParamKey("C0Coefficient_CursorSetting", m_BERDialog.CursorParameters.textBoxC0CoefficientSetting);
            AssignControlToParamKey("CPlus1Coefficient_CursorSetting", m_BERDialog.CursorParameters.textBoxCPlus1CoefficientSetting);

            //--------------------------------------------------
            // UserParameters
            //--------------------------------------------------
            AssignControlToParamKey("PS_User", m_BERDialog.UserParameters.numericUpDownPs);
            AssignControlToParamKey("DE_User", m_BERDialog.UserParameters.numericUpDownDe);
            // The over-range message box is bound like any parameter; its visibility is switched
            // separately by UpdateEmphasisOverRangeMessage.
            AssignControlToParamKey("EmphasisOverRangeMessage", m_BERDialog.UserParameters.textBoxEmphasisOverRangeMessage);

            //-------------------------------------------------
            // Event conect
            //-------------------------------------------------
            m_BERDialog.comboBoxSetupMethod.SelectedIndexChanged += new System.EventHandler(comboBoxSetupMethod_SelectedIndexChanged);

            m_OptionDialog.comboBoxLoopbackType.SelectedIndexChanged += new System.EventHandler(comboBoxLoopbackType_SelectedIndexChanged);

            m_BERDialog.CursorParameters.cursorMatrix.SelectedCursorChanged += new View.BERDialog_CursorSettings_Cursor_Matrix.SelectedCursorChangedEventHandler(cursorMatrix_SelectedCursorChanged);

            m_BERDialog.buttonChangeDisplayMode.Click += new System.EventHandler(buttonChangeDisplayMode_Click);
        }

        // ダイアログ表示切り替えボタン　押下処理
        private void buttonChangeDisplayMode_Click(object sender, System.EventArgs e)
        {
            m_BERDialog.ChangeDisplayMode();
        }


        // SetupMethod コンボボックスを切り替えたときの処理
        private void comboBoxSetupMethod_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 shows only the preset panel, 1 only the cursor panel and 2 only the user
            // panel; -1 (no selection) or any other index hides all three.
            int index = m_BERDialog.comboBoxSetupMethod.SelectedIndex;

            m_BERDialog.PresetParameters.Visible = index == 0;  // Presetの画面表示
            m_BERDialog.CursorParameters.Visible = index == 1;  // Cursorの画面表示
            m_BERDialog.UserParameters.Visible = index == 2;    // Userの画面表示
        }

        // Link Training with Substitution アイテム切り替え処理
        private void comboBoxLoopbackType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The loopback preset number combo is visible only for loopback type index 0 and
            // hidden for every other index, including no selection.
            m_OptionDialog.comboBoxLoopbackPresetNumber.Visible = (m_OptionDialog.comboBoxLoopbackType.SelectedIndex == 0);
        }

        // Cursor matrixの配置を切り替えたときの処理
        private void cursorMatrix_SelectedCursorChanged(object sender, View.BERDialog_CursorSettings_Cursor_Matrix.SelectedCursorChangedEventArgs e)
        {
            // ここに至った流れとしては、編集操作（ソフト上もしくはGUI上）による変更。
            // ソフト上から反映されたなら、もう一度、モデルを更新する必要はない。
            Model.Model_PPGCursorOutput model = (Model.Model_PPGCursorOutput)m_Model;
            // The flag is raised only for the duration of SetText; any SelectedCursorChanged
            // arriving in that window is dropped, so nested calls cannot re-enter SetText.
            if(!(model.ChangingCursorNumber))
            {
                model.ChangingCursorNumber = true;
                // The cell number is written as decimal text, e.g. cell 5 becomes "5", which
                // UpdateViewCustom turns back into an int.
                model.SetText("CursorNumber", e.Number.ToString());
                model.ChangingCursorNumber = false;
            }
        }

        //----------------------------------------------------
        // 表示の更新 (Viewからのコールバック)
        //----------------------------------------------------
        protected override void UpdateViewCustom(string key, string text)
        {
            // Only CursorNumber is handled here; any other key is ignored by this override.
            switch(key)
            {
                case "CursorNumber":
                    // The text must be an integer string; int.Parse throws FormatException
                    // otherwise, and the parsed value goes straight to SelectedCursor.
                    m_BERDialog.CursorParameters.cursorMatrix.SelectedCursor = int.Parse(text);
                    break;
            }
        }

        protected override void UpdateViewCustom(string key, bool enbl)
        {
            switch(key)
            {
                case "CursorNumber":
                    // The enable state of CursorNumber applies to the whole matrix control, the
                    // same property setEnableCursorMatrix writes.
                    m_BERDialog.CursorParameters.cursorMatrix.Enabled = enbl;
                    break;
            }
        }

        protected override void OnMeasureStateUpdated(string mtype, Framework.Meas.State state, Framework.Meas.LState lstate, Framework.Meas.JState jstate, Framework.Meas.BState bstate)
        {
            // Adds nothing to the base handling; it only passes all five state values on.
            base.OnMeasureStateUpdated(mtype, state, lstate, jstate, bstate);
        }

        /// <summary>
        /// Connect stateが変更されたとき.
        /// connect == false の時、本体は測定器に設定した値を保持しているが、
        /// Viewではモジュールからの返答がなく更新されないので、黄色枠で表示されている
        /// 
        /// </summary>
        /// <param name="connect"></param>
        public override void UpdateConnect(bool connect)
        {
            base.UpdateConnect(connect);

            Model.Model_PPGCursorOutput model = (Model.Model_PPGCursorOutput)m_Model;

            // Only a disconnect acts here, handing emphasis control back to software; a reconnect
            // does nothing beyond the base call.
            if (connect == false)
            {
                //CursorOuTputの表示の場合、エンファシス制御権：Hard→Softに戻す
                Measure.StateTrainBase.SetEmphasisHardSwitchToSoftware();
            }

            return;
        }

        // Property 一覧 テキストボックスを　表示/非表示に
        public void UpdateEmphasisOverRangeMessage(bool enable)
        {
            // From a worker thread the change is queued with BeginInvoke and the method returns
            // before the box's visibility changes; on the UI thread it is applied at once.
            if (Framework.Conts.GetMainView().InvokeRequired)
            {
                delUpdateEmphasisOverRangeMessage delegateMethod = new delUpdateEmphasisOverRangeMessage(_UpdateEmphasisOverRangeMessage);
                Framework.Conts.GetMainView().BeginInvoke(delegateMethod, enable);
            }
            else
            {
                _UpdateEmphasisOverRangeMessage(enable);
            }
        }
        /// <summary>
        /// Writes the control directly, so it must run on the main view's thread; other threads go
        /// through UpdateEmphasisOverRangeMessage.
        /// </summary>
        public void _UpdateEmphasisOverRangeMessage(bool enable)
        {
            m_BERDialog.UserParameters.textBoxEmphasisOverRangeMessage.Visible = enable;
        }

        //--------------
        // Cursor値自動設定時
        //--------------
        private delegate void delUpdateEmphasisOverRangeMessage(bool enable);   // 非同期処理：UpdateEmphasisOverRangeMessage付属関数用デリゲート宣言
        /// <summary>
        /// カーソルマトリックスのEnableを切り替える
        /// </summary>
        /// <param name="enable">true: 書き換え可能, false：書き換え不可</param>
        public void setEnableCursorMatrix(bool enable)
        {
            if (Framework.Conts.GetMainView().InvokeRequired)
            {
                // Reuses the bool-taking delegate type declared for the over-range message, since
                // the signature matches.
                delUpdateEmphasisOverRangeMessage delegateMethod = new delUpdateEmphasisOverRangeMessage(_setEnableCursorMatrix);
                Framework.Conts.GetMainView().BeginInvoke(delegateMethod, enable);
            }
            else
            {
                _setEnableCursorMatrix(enable);
            }
        }

        /// <summary>
        /// Like _UpdateEmphasisOverRangeMessage, this writes the control directly and belongs on
        /// the UI thread.
        /// </summary>
        public void _setEnableCursorMatrix(bool enable)
        {
            m_BERDialog.CursorParameters.cursorMatrix.Enabled = enable;
        }
    }
}

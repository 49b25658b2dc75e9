/*
 * Binds the matrix search form's controls to the matrix-search parameter model and handles its
 * measure button, report export and closing. It also runs a separate prompt dialog for operator
 * confirmation. The All On/All Off buttons follow the BypassLinkTraining parameter, and the report
 * button follows whether a valid report exists. The search form is kept alive and only hidden,
 * because operator closes are cancelled and routed to HideMatrixSearch. ShowPromptMessage stores a
 * callback in the prompt's Tag; OK, Abort and the close box all end in ClosePromptMessage, which
 * hides the prompt and then runs that callback.
 */
namespace TrainPCIe.MatrixSearch.Controller
{
    /// <summary>
    /// マトリックスパラメータコントローラ
    /// </summary>
    internal class Cont_MatrixSearchParameters : Framework.ContBase
    {
        //----------------------------------------------------------------
        // メンバ変数
        //----------------------------------------------------------------
        private View.Form_MatrixSearch m_FormMatrixSearch;

        /// <summary>
        /// Modal prompt reused for every ShowPromptMessage call; its Tag carries the pending
        /// callback between show and close.
        /// </summary>
        private View.Form_Prompt m_FormPrompt;
        /// <summary>
        /// Holds the operator's last prompt answer: true after OK, false after Abort or the close box.
        /// ShowPromptMessage returns it.
        /// </summary>
        private bool m_OK_Cancel;

        //----------------------------------------------------------------
        // コンストラクタ
        //----------------------------------------------------------------
        public Cont_MatrixSearchParameters(string key)
            : base(key, new Model.Model_MatrixSearchParameters(key)) {

            m_FormMatrixSearch = (View.Form_MatrixSearch)Framework.Conts.GetView("Form_MatrixSearch");
            m_FormPrompt = (View.Form_Prompt)Framework.Conts.GetView("Form_Prompt");

            //----------------------------------
            // コントロール定義
            //----------------------------------
            //Bert Measurement Time
            AssignControlToParamKey(ParameterId.BerMeasureTime, m_FormMatrixSearch.numericUpDownBerMeasTime);
            AssignControlToParamKey(ParameterId.RelaxTime, m_FormMatrixSearch.numericUpDownRelaxTime);

            //Linkup Training
            AssignControlToParamKey(ParameterId.LoopbackThrough, m_FormMatrixSearch.comboBoxLoopbackThrough);
            // Both loopback combos are bound, but only one is visible at a time, picked by
            // _ChangeShowLoopBackMethod each time the form is shown.
            AssignControlToParamKey(ParameterId.LoopbackMethodGen5, m_FormMatrixSearch.comboBoxLoopbackMethodGen5);

            //Starting Point
            var presetCheckBoxes = new System.Windows.Forms.CheckBox[] {
                m_FormMatrixSearch.checkBoxPreset0, m_FormMatrixSearch.checkBoxPreset1,
                m_FormMatrixSearch.checkBoxPreset2, m_FormMatrixSearch.checkBoxPreset3,
                m_FormMatrixSearch.checkBoxPreset4, m_FormMatrixSearch.checkBoxPreset5,
                m_FormMatrixSearch.checkBoxPreset6, m_FormMatrixSearch.checkBoxPreset7,
                m_FormMatrixSearch.checkBoxPreset8, m_FormMatrixSearch.checkBoxPreset9,
                m_FormMatrixSearch.checkBoxPreset10
            };
            // Eleven boxes, presets 0 to 10, each bound to the key that
            // ParameterId.PpgStartingPresetEnabled returns for its index; the array order is what
            // ties box N to preset N.
            for(int i = 0; i < presetCheckBoxes.Length; ++i)
            {
                AssignControlToParamKey(ParameterId.PpgStartingPresetEnabled(i), presetCheckBoxes[i]);
            }

            //User
            AssignControlToParamKey(ParameterId.SearchDirection, m_FormMatrixSearch.comboBoxSearchDirection);
            AssignControlToParamKey(ParameterId.FullScan, m_FormMatrixSearch.checkBoxFullScan);
            AssignControlToParamKey(ParameterId.UserFS, m_FormMatrixSearch.comboBoxFS);
            AssignControlToParamKey(ParameterId.UserLF, m_FormMatrixSearch.textLF);

            //Others
            AssignControlToParamKey("BypassLinkTraining", m_FormMatrixSearch.checkBoxBypassLinkTraining);

            //Button
            AssignControlToMeasure(MeasureId.MatrixSearch, m_FormMatrixSearch.buttonMeasure, "Start", "Stop", null);

            // All On and All Off are enabled only while the BypassLinkTraining enum value prints
            // as "0"; both buttons share this one delegate, and SetEnableButtonAllOnOff applies
            // the same test directly.
            var allPresetOnOffEnableDelegate = new Framework.ContBase.SpecialStateDelegate(() => (m_Model.GetParamEnum("BypassLinkTraining").ToString() == "0"));
            SetStateCtrl(m_FormMatrixSearch.buttonAllOff, allPresetOnOffEnableDelegate);
            SetStateCtrl(m_FormMatrixSearch.buttonAllOn, allPresetOnOffEnableDelegate);

            // The report button is enabled only while MatrixReport holds a valid result;
            // executeReport tests this again before writing.
            SetStateCtrl(m_FormMatrixSearch.buttonReport, () => Model.Report.MatrixReport.HasValidReport());
            SetStateCtrl(m_FormMatrixSearch.buttonClose, null);

            //----------------------------------
            // 操作時処理をセットする場合はここで記述
            //----------------------------------
            m_FormMatrixSearch.buttonAllOff.Click += new System.EventHandler(buttonAllOff_Click);
            m_FormMatrixSearch.buttonAllOn.Click += new System.EventHandler(buttonAllOn_Click);
            m_FormMatrixSearch.buttonReport.Click += new System.EventHandler(buttonReport_Click);

            m_FormMatrixSearch.buttonClose.Click += new System.EventHandler(buttonClose_Click);
            m_FormMatrixSearch.FormClosing += new System.Windows.Forms.FormClosingEventHandler(formMatrixSearch_Closing);

            m_FormPrompt.Shown += formPrompt_FirstShown;
            m_FormPrompt.FormClosing += new System.Windows.Forms.FormClosingEventHandler(formPrompt_Closing);
            m_FormPrompt.buttonOK.Click += new System.EventHandler(formPrompt_OK);
            m_FormPrompt.buttonAbort.Click += new System.EventHandler(formPrompt_Abort);
            m_OK_Cancel = false;
        }

        //----------------------------------
        // Update 操作はここに記述
        //----------------------------------

        /// <summary>
        /// All preset on
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAllOn_Click(object sender, System.EventArgs e)
        {
            // All starting presets are switched through a single model transaction rather than by
            // toggling each check box.
            m_Model.ExecuteTransaction(TransactionId.AllPresetOn);
        }

        /// <summary>
        /// All preset off
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAllOff_Click(object sender, System.EventArgs e)
        {
            m_Model.ExecuteTransaction(TransactionId.AllPresetOff);
        }

        private void buttonReport_Click(object sender, System.EventArgs e) {
            executeReport();
        }

        private void executeReport() {
            // With no valid report an error box is shown and no file dialog opens.
            if(!Model.Report.MatrixReport.HasValidReport()) {
                System.Windows.Forms.MessageBox.Show("No measurement result.",
                    "Report", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // One timestamp feeds both the default file name and the written report, so the two
            // agree.
            var now = System.DateTime.Now;

            var saveDialog = new System.Windows.Forms.SaveFileDialog();
            saveDialog.Filter = "CSV|*.csv|HTML|*.html";
            saveDialog.FileName = Model.Report.MatrixReport.MakeDefaultFilename(now);
            // Any result other than OK, such as Cancel, ends without writing.
            if(saveDialog.ShowDialog(Framework.Conts.GetMainView()) != System.Windows.Forms.DialogResult.OK) {
                return;
            }

            Model.Report.ReportType reportType;
            // FilterIndex is 1-based and follows the Filter order: 1 is CSV, 2 is HTML, and any
            // other value falls back to CSV.
            switch(saveDialog.FilterIndex) {
                case 1:
                    reportType = Model.Report.ReportType.CSV;
                    break;
                case 2:
                    reportType = Model.Report.ReportType.HTML;
                    break;
                default:
                    reportType = Model.Report.ReportType.CSV;
                    break;
            }

            var fullPath = saveDialog.FileName;
            // An extension is added only when the name has none, e.g. "run1" saved with the HTML
            // filter gets the HTML extension, while "run1.txt" is kept as typed whatever filter
            // was chosen.
            if(!System.IO.Path.HasExtension(fullPath)) {
                fullPath = System.IO.Path.ChangeExtension(saveDialog.FileName,
                    Model.Report.MatrixReport.FileExtension(reportType));
            }

            // Any exception while writing is shown in a message box with its message, not passed
            // to the caller.
            try {
                Model.Report.MatrixReport.Write(fullPath, reportType, now);
            } catch(System.Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Report",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        //
        // Close
        //
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            HideMatrixSearch();
        }

        private void formMatrixSearch_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only operator closes are intercepted: they are always cancelled so the form
            // survives, and it is hidden only when the Close button is enabled or remote control
            // is active, otherwise nothing happens; other close reasons pass through.
            if(e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                e.Cancel = true;
                if(m_FormMatrixSearch.buttonClose.Enabled || Framework.ScpiPackBase.IsRemote())
                {
                    HideMatrixSearch();
                }
            }
        }

        public bool IsMatrixSearchVisible()
        {
            return m_FormMatrixSearch.Visible;
        }

        public void ShowMatrixSearch()
        {
            // The loopback combo choice is refreshed before each showing so it matches the current
            // bitrate.
            _ChangeShowLoopBackMethod();
            Framework.Conts.ShowPersistentDialog("Form_MatrixSearch");
        }

        public void HideMatrixSearch()
        {
            Framework.Conts.HidePersistentDialog("Form_MatrixSearch");
        }

        public bool ShowPromptMessage(string title, string message, System.Action callback) {
            // Invoke waits for the UI thread, so m_OK_Cancel is read only after _ShowPromptMessage
            // has returned; the result is whatever the field holds at that point.
            if(Framework.Conts.GetMainView().InvokeRequired) {
                Framework.Conts.GetMainView().Invoke(
                    new ShowPromptMessageMethod(_ShowPromptMessage), title, message, callback);
            } else {
                _ShowPromptMessage(title, message, callback);
            }

            return m_OK_Cancel;
        }

        private delegate void ShowPromptMessageMethod(string title, string message, System.Action callback);

        private void _ShowPromptMessage(string title, string message, System.Action callback)
        {
            // The answer is reset before showing, so a prompt closed by anything other than OK
            // reports false.
            m_OK_Cancel = false;
            m_FormPrompt.Title = title;
            m_FormPrompt.Message = message;
            // Tag holds the callback until _ClosePromptMessage runs it; a null callback is allowed
            // and simply skipped.
            m_FormPrompt.Tag = callback;
            Framework.Conts.ShowPersistentModalDialog("Form_Prompt");
        }

        public void ClosePromptMessage()
        {
            if(Framework.Conts.GetMainView().InvokeRequired)
            {
                // Invoke blocks the caller until the prompt is hidden and its callback has run.
                Framework.Conts.GetMainView().Invoke(new System.Windows.Forms.MethodInvoker(_ClosePromptMessage));
            }
            else
            {
                _ClosePromptMessage();
            }
        }

        private void _ClosePromptMessage()
        {
            // Closing a prompt that is not visible does nothing, so no callback is run for it.
            if(m_FormPrompt.Visible)
            {
                // The prompt is hidden before the callback runs, so the callback executes on the
                // UI thread after the prompt is gone.
                Framework.Conts.HidePersistentModalDialog("Form_Prompt");

                var callback = m_FormPrompt.Tag as System.Action;
                if(callback != null)
                {
                    callback();
                }
            }
        }

        private void formPrompt_OK(object sender, System.EventArgs e)
        {
            // The answer is stored before closing, so both the callback and the ShowPromptMessage
            // caller see true.
            m_OK_Cancel = true;
            ClosePromptMessage();
        }

        private void formPrompt_Abort(object sender, System.EventArgs e)
        {
            m_OK_Cancel = false;
            ClosePromptMessage();
        }

        private void formPrompt_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The hide of ClosePromptMessage closes the prompt too: that close is let through (the
            // close box's one the view's keeping has already cancelled), so the dialog ends.
            if(e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && e.Cancel)
            {
                // The close box hides the prompt and runs the callback through the same path as
                // the buttons, but it leaves m_OK_Cancel at the false set when the prompt was shown.
                e.Cancel = true;
                ClosePromptMessage();
            }
        }

        private void formPrompt_FirstShown(object sender, System.EventArgs e)
        {
            // Centres the prompt on its owner: with an owner at Left 100 and Width 800 and a
            // prompt 300 wide, x = 100 + (800 - 300) / 2 = 350, and the top is worked out the same
            // way; with no owner the position is left alone.
            var prompt = sender as System.Windows.Forms.Form;

            var parent = prompt.Owner;
            if(parent != null)
            {
                prompt.Location = new System.Drawing.Point(
                    parent.Left + (parent.Width - prompt.Width) / 2,
                    parent.Top + (parent.Height - prompt.Height) / 2);
            }
        }

        private void _ChangeShowLoopBackMethod()
        {
            // Reads OperationBitratePpg from the TrainPCIe model; the value "4" selects the Gen5
            // loopback combo, and any other value selects the other one.
            if (Framework.Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString() == "4")
            {
                m_FormMatrixSearch.comboBoxLoopbackThrough.Hide();
                m_FormMatrixSearch.comboBoxLoopbackMethodGen5.Show();
            }
            else
            {
                m_FormMatrixSearch.comboBoxLoopbackThrough.Show();
                m_FormMatrixSearch.comboBoxLoopbackMethodGen5.Hide();
            }
        }

        /// <summary>
        /// スレッド安全対応のSetEnableButtonAllOnOff関数
        /// </summary>
        public void SetEnableButtonAllOnOff()
        {
            // From a worker thread the method queues itself onto the UI thread with BeginInvoke
            // and returns at once; that queued run then takes the else branch.
            if (Framework.Conts.GetMainView().InvokeRequired)
            {
                // メインフォームのスレッドで行ってほしい処理、とのことで、メインフォームInvokeに依頼。
                Framework.Conts.GetMainView().BeginInvoke(new System.Action(SetEnableButtonAllOnOff));
            }
            else
            {
                // ターゲットとなる ボタンを操作可能な状態に
                bool enbl = m_Model.GetParamEnum("BypassLinkTraining").ToString() == "0";
                m_FormMatrixSearch.buttonAllOff.Enabled = enbl;
                m_FormMatrixSearch.buttonAllOn.Enabled = enbl;
            }
        }
    }
}

/*
 * Connects the saved-cursor form to Model_TrainPCIeSavedCursor by copying per-generation cursor
 * entries between the model and the form's check boxes and labels, and by loading them from or
 * saving them to files. Opening the form fills it from the model. Closing it by any route copies
 * the form back into the model, which then rebuilds each generation's command parameter. Reset,
 * Recall and Save run on the UI thread, reaching it synchronously with Invoke. Under SCPI remote
 * control the confirmation and error boxes are skipped.
 */
using Framework;
using ElleVan.View;
using System;
using System.IO;
using System.Windows.Forms;
using TrainPCIe.Model;
using TrainPCIe.View;

namespace TrainPCIe.Controller
{
    class Cont_TrainPCIeSavedCursor : ContBase
    {
        private FormMain m_FormMain;

        /// <summary>
        /// The form is looked up by name from Conts; the cast throws if another type is registered
        /// under that name.
        /// </summary>
        Form_TrainPCIeSavedCursor m_FormSavedCursor;

        public Cont_TrainPCIeSavedCursor(string key) : base(key, new Model_TrainPCIeSavedCursor(key))
        {
            m_FormMain = (FormMain)Conts.GetMainView();
            m_FormSavedCursor = (Form_TrainPCIeSavedCursor)Conts.GetView("Form_TrainPCIeSavedCursor");

            // ------------------------------------------------------
            // ---- for @Gui
            m_FormSavedCursor.buttonClose.Click += _buttonSavedCursorClose_Clicked;
            m_FormSavedCursor.buttonReset.Click += _buttonSavedCursorReset_Clicked;
            m_FormSavedCursor.buttonRecall.Click += _buttonSavedCursorRecall_Clicked;
            m_FormSavedCursor.buttonSave.Click += _buttonSavedCursorSave_Clicked;

            m_FormSavedCursor.FormClosed += _FormClose;
            // Shown fires each time the form is displayed, so each opening shows the model's
            // current values, including changes made while the form was hidden.
            m_FormSavedCursor.Shown += _FormShown;

            // ---- for @Gui
            this.AssignControlToParamKey("HoldValues", this.m_FormSavedCursor.checkBoxHoldValues);
            // HoldValues and the three per-generation strings are paired with controls by
            // parameter key. The per-entry check boxes and labels are instead filled by hand in
            // updateSavedCursorModeltoView.
            this.AssignControlToParamKey("SavedCursorStrGen3", this.m_FormSavedCursor.textBoxSavedCursorStrGen3);
            this.AssignControlToParamKey("SavedCursorStrGen4", this.m_FormSavedCursor.textBoxSavedCursorStrGen4);
            this.AssignControlToParamKey("SavedCursorStrGen5", this.m_FormSavedCursor.textBoxSavedCursorStrGen5);
        }

        /// <summary>
        /// Connection changes need no action here; the override leaves the form as it is.
        /// </summary>
        public override void UpdateConnect(bool connect)
        {
        }

        void _buttonSavedCursorClose_Clicked(object sender, EventArgs e)
        {
            // Close raises FormClosed, which copies the form's edits into the model through
            // _FormClose.
            m_FormSavedCursor.Close();
        }

        /// <summary>
        /// Closing the form, by its button or any other way, writes form edits back to the model,
        /// as Save does before it writes the file.
        /// </summary>
        void _FormClose(object sender, EventArgs e)
        {
            updateSavedCursorViewtoModel();
        }

        /// <summary>
        /// The three button handlers only forward to public methods, which can also be called from
        /// elsewhere, including off the UI thread.
        /// </summary>
        public void _buttonSavedCursorReset_Clicked(object sender, EventArgs e)
        {
            resetSavedCursor();
        }

        public void _buttonSavedCursorRecall_Clicked(object sender, EventArgs e)
        {
            recallSavedCursor();
        }

        public void _buttonSavedCursorSave_Clicked(object sender, EventArgs e)
        {
            saveSavedCursor();
        }

        void _FormShown(object sender, EventArgs e)
        {
            // Looks up the controller registered as TrainPCIeSavedCursor rather than using this,
            // and refreshes the form through it.
            Cont_TrainPCIeSavedCursor savedCursortCont = (Cont_TrainPCIeSavedCursor)Conts.GetCont("TrainPCIeSavedCursor");
            savedCursortCont.updateSavedCursorModeltoView();
        }

        public void updateSavedCursorModeltoView()
        {
            // Off the UI thread this queues itself with BeginInvoke and returns at once, so
            // callers on other threads don't wait for the form to update.
            if (Conts.GetMainView().InvokeRequired) Conts.GetMainView().BeginInvoke(new Action(updateSavedCursorModeltoView));
            else
            {
                Model_TrainPCIeSavedCursor model = (Model_TrainPCIeSavedCursor)m_Model;

                string[] savedCursorGen3Splits;
                // Key index i selects entry i in the model and row i in the form's check box and
                // label lists, so those lists need at least as many rows as the key array. An
                // entry is a comma string: for "1,5,10,3" the box is checked and the labels read
                // 5, 10 and 3. A first field other than "1" unchecks the box, and fewer than four
                // fields throws IndexOutOfRangeException.
                for (int i = 0; i < Model_TrainPCIeSavedCursor.savedCursorGen3Keys.Length; i++)
                {
                    savedCursorGen3Splits = model.get_SavedCursorElmGen3(Model_TrainPCIeSavedCursor.savedCursorGen3Keys[i]).Split(',');

                    m_FormSavedCursor.m_SavedCursorDoneCheckBoxListGen3[i].Checked = (savedCursorGen3Splits[0] == "1") ? true : false;
                    m_FormSavedCursor.m_SavedCursorLabelListGen3[i][0].Text = savedCursorGen3Splits[1];
                    m_FormSavedCursor.m_SavedCursorLabelListGen3[i][1].Text = savedCursorGen3Splits[2];
                    m_FormSavedCursor.m_SavedCursorLabelListGen3[i][2].Text = savedCursorGen3Splits[3];
                }

                string[] savedCursorGen4Splits;
                // Gen4 rows follow the same layout and rules as Gen3.
                for (int i = 0; i < Model_TrainPCIeSavedCursor.savedCursorGen4Keys.Length; i++)
                {
                    savedCursorGen4Splits = model.get_SavedCursorElmGen4(Model_TrainPCIeSavedCursor.savedCursorGen4Keys[i]).Split(',');

                    m_FormSavedCursor.m_SavedCursorDoneCheckBoxListGen4[i].Checked = (savedCursorGen4Splits[0] == "1") ? true : false;
                    m_FormSavedCursor.m_SavedCursorLabelListGen4[i][0].Text = savedCursorGen4Splits[1];
                    m_FormSavedCursor.m_SavedCursorLabelListGen4[i][1].Text = savedCursorGen4Splits[2];
                    m_FormSavedCursor.m_SavedCursorLabelListGen4[i][2].Text = savedCursorGen4Splits[3];
                }

                string[] savedCursorGen5Splits;
                // Gen5 rows follow the same layout and rules as Gen3.
                for (int i = 0; i < Model_TrainPCIeSavedCursor.savedCursorGen5Keys.Length; i++)
                {
                    savedCursorGen5Splits = model.get_SavedCursorElmGen5(Model_TrainPCIeSavedCursor.savedCursorGen5Keys[i]).Split(',');

                    m_FormSavedCursor.m_SavedCursorDoneCheckBoxListGen5[i].Checked = (savedCursorGen5Splits[0] == "1") ? true : false;
                    m_FormSavedCursor.m_SavedCursorLabelListGen5[i][0].Text = savedCursorGen5Splits[1];
                    m_FormSavedCursor.m_SavedCursorLabelListGen5[i][1].Text = savedCursorGen5Splits[2];
                    m_FormSavedCursor.m_SavedCursorLabelListGen5[i][2].Text = savedCursorGen5Splits[3];
                }
            }
        }

        public void updateSavedCursorViewtoModel()
        {
            // When queued with BeginInvoke from another thread, the model may not be updated yet
            // when this returns. From the UI thread it runs synchronously, which saveSavedCursor
            // relies on to write the form's edits before saving.
            if (Conts.GetMainView().InvokeRequired) Conts.GetMainView().BeginInvoke(new Action(updateSavedCursorViewtoModel));
            else
            {
                Model_TrainPCIeSavedCursor model = (Model_TrainPCIeSavedCursor)m_Model;

                for (int i = 0; i < Model_TrainPCIeSavedCursor.savedCursorGen3Keys.Length; i++)
                {
                    // Rebuilds entry i from row i: 1 or 0 from the check box and the three label
                    // texts parsed as int. A label that isn't an integer throws FormatException,
                    // leaving later rows and generations unwritten.
                    model.set_SavedCursorElmGen3(Model_TrainPCIeSavedCursor.savedCursorGen3Keys[i], (m_FormSavedCursor.m_SavedCursorDoneCheckBoxListGen3[i].Checked == true) ? 1 : 0,
                        int.Parse(m_FormSavedCursor.m_SavedCursorLabelListGen3[i][0].Text),
                        int.Parse(m_FormSavedCursor.m_SavedCursorLabelListGen3[i][1].Text),
                        int.Parse(m_FormSavedCursor.m_SavedCursorLabelListGen3[i][2].Text)
                        );
                }
                // A generation's command parameter is rebuilt only after all of its entries are
                // written, so it reflects that generation's whole table.
                model.makeSavedCursorCommandParam(Model_TrainPCIeSavedCursor.PCIeNumber.PCIe3);

                for (int i = 0; i < Model_TrainPCIeSavedCursor.savedCursorGen4Keys.Length; i++)
                {
                    model.set_SavedCursorElmGen4(Model_TrainPCIeSavedCursor.savedCursorGen4Keys[i], (m_FormSavedCursor.m_SavedCursorDoneCheckBoxListGen4[i].Checked == true) ? 1 : 0,
                        int.Parse(m_FormSavedCursor.m_SavedCursorLabelListGen4[i][0].Text),
                        int.Parse(m_FormSavedCursor.m_SavedCursorLabelListGen4[i][1].Text),
                        int.Parse(m_FormSavedCursor.m_SavedCursorLabelListGen4[i][2].Text)
                        );
                }
                model.makeSavedCursorCommandParam(Model_TrainPCIeSavedCursor.PCIeNumber.PCIe4);

                for (int i = 0; i < Model_TrainPCIeSavedCursor.savedCursorGen5Keys.Length; i++)
                {
                    model.set_SavedCursorElmGen5(Model_TrainPCIeSavedCursor.savedCursorGen5Keys[i], (m_FormSavedCursor.m_SavedCursorDoneCheckBoxListGen5[i].Checked == true) ? 1 : 0,
                        int.Parse(m_FormSavedCursor.m_SavedCursorLabelListGen5[i][0].Text),
                        int.Parse(m_FormSavedCursor.m_SavedCursorLabelListGen5[i][1].Text),
                        int.Parse(m_FormSavedCursor.m_SavedCursorLabelListGen5[i][2].Text)
                        );
                }
                model.makeSavedCursorCommandParam(Model_TrainPCIeSavedCursor.PCIeNumber.PCIe5);
            }
        }

        public void resetSavedCursor()
        {
            // Unlike the form refreshes, reset, recall and save use Invoke, so a caller off the UI
            // thread waits until the work, dialogs included, is done.
            if (Conts.GetMainView().InvokeRequired)
            {
                Conts.GetMainView().Invoke(new Action(resetSavedCursor));
            }
            else
            {
                // Under remote control no box is shown, and the reset goes ahead without
                // confirmation.
                if (!ScpiPackBase.IsRemote())
                {
                    string msgBoxQuestion = "Are you sure to reset these values?";
                    // Cancel is the default button, so pressing Enter leaves the values untouched;
                    // any result but OK returns without change.
                    DialogResult buttonResult = Conts.ShowMessageBox(msgBoxQuestion, "Question",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (buttonResult != DialogResult.OK)
                    {
                        return;
                    }
                }

                Model_TrainPCIeSavedCursor model = (Model_TrainPCIeSavedCursor)m_Model;
                // The model is reset first and the form refreshed after, so the form shows the
                // reset values.
                model.resetSavedCursorParameter();
                updateSavedCursorModeltoView();
            }
        }

        public void recallSavedCursor()
        {
            if (Conts.GetMainView().InvokeRequired)
            {
                Conts.GetMainView().Invoke(new Action(recallSavedCursor));
            }
            else
            {
                string InitialDirectory = Models.GetFileDialogPath();
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                ofd.InitialDirectory = InitialDirectory;
                ofd.Filter = "PCIe3 Cursor File|*.sc3|PCIe4 Cursor File|*.sc4|PCIe5 Cursor File|*.sc5|All Cursor File|*.scall|Cursor File|*.sc3;*.sc4;*.sc5;*.scall";
                // FilterIndex is 1-based, so 5 selects the combined filter listing all four cursor
                // extensions.
                ofd.FilterIndex = 5;
                ofd.Title = "Load Cursor file";
                ofd.RestoreDirectory = false;          // True : 이전 폴더 경로 / False : 최종 폴더 경로
                ofd.CheckFileExists = true;
                ofd.CheckPathExists = true;

                // Cancelling the dialog leaves both the model and the form unchanged.
                if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                else
                {   //OK
                    var filename = ofd.FileName;
                    Model_TrainPCIeSavedCursor model = (Model_TrainPCIeSavedCursor)m_Model;

                    if (model.LoadCursorTable(filename))
                    {
                        // Only a successful load records the path. Both dialogs take their
                        // InitialDirectory from GetFileDialogPath.
                        Models.SetFileDialogPath(filename);
                    }
                    else
                    {
                        // Remote callers get no error box, so a failed load produces no message
                        // here.
                        if (!ScpiPackBase.IsRemote())
                        {
                            Conts.ShowMessageBox("Failed to load the Cursor file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }

                    // The form is refreshed from the model whether or not the load succeeded.
                    updateSavedCursorModeltoView();
                }
            }
        }

        public void saveSavedCursor()
        {
            if (Conts.GetMainView().InvokeRequired)
            {
                Conts.GetMainView().Invoke(new Action(saveSavedCursor));
            }
            else
            {
                string initialDirectory = Models.GetFileDialogPath();
                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.InitialDirectory = initialDirectory;
                sfd.Filter = "PCIe3 Cursor File|*.sc3|PCIe4 Cursor File|*.sc4|PCIe5 Cursor File|*.sc5|All Cursor File|*.scall";
                // Index 4 selects All Cursor File (*.scall). The save dialog has no combined
                // filter, so this is the type offered first.
                sfd.FilterIndex = 4;
                sfd.Title = "Save Cursor file";
                sfd.RestoreDirectory = false;           // True : 이전 폴더 경로 / False : 최종 폴더 경로
                sfd.OverwritePrompt = true;
                sfd.CheckPathExists = true;

                if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                else
                {   //OK 
                    var filename = sfd.FileName;
                    Model_TrainPCIeSavedCursor model = (Model_TrainPCIeSavedCursor)m_Model;

                    // Writes what the model holds. Edits in the open form are copied to the model
                    // first.
                    if (m_FormSavedCursor.Visible)
                    {
                        updateSavedCursorViewtoModel();
                    }
                    // A failed save leaves the stored dialog path as it was and, outside remote
                    // control, shows an error.
                    if (model.SaveCursorTable(filename))
                    {
                        Models.SetFileDialogPath(filename);
                    }
                    else
                    {
                        if (!ScpiPackBase.IsRemote())
                        {
                            Conts.ShowMessageBox("Failed to save file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Framework
{
    /********************************/
    /* Definition 'Conts'           */
    /********************************/
    /// <summary>
    /// Registry of the plug-in's controllers, views and user controls; the main view and the
    /// plug-in selector; the File menu; message, progress, adjusting and remote dialogs. Every
    /// dialog call may come from a worker thread and is run on the UI thread.
    /// </summary>
    public static class Conts
    {
        /// <summary>Timeout (ms) of one instrument command.</summary>
        public const uint COMMAND_TIMEOUT = 30000;

        /// <summary>
        /// Persistent: closing by the user only hides the view. AlwaysKeep: the user cannot close
        /// it; only HidePersistent*Dialog does.
        /// </summary>
        public enum ViewPersistence { Persistent, AlwaysKeep }

        private static readonly object m_Lock = new object();
        private static List<ContBase> m_Conts = new List<ContBase>();
        private static Dictionary<String, Form> m_Views = new Dictionary<String, Form>();
        private static Dictionary<String, UserControl> m_UserControls = new Dictionary<String, UserControl>();
        private static Dictionary<String, ViewPersistence> m_Persistence = new Dictionary<String, ViewPersistence>();
        private static List<Form> m_Hiding = new List<Form>();

        private static Form m_MainView = null;
        private static bool m_MainViewClosing = false;
        private static int m_Invokations = 0;
        private static View.Form_Selector m_SelectorView = null;
        private static View.Form_Message m_ProgressView = null;
        private static View.Form_Dialog m_AdjustingView = null;
        private static View.Form_Dialog m_RemoteView = null;
        private static List<Control> m_LockedControls = null;
        private static bool m_SyncMode = false;

        /*************************************/
        /* Controllers                       */
        /*************************************/
        /// <summary>
        /// Registers a controller under its name (the name of its model) and fills its view
        /// from the model's defaults.
        /// </summary>
        public static void SetCont(ContBase cont)
        {
            lock (m_Lock) {
                m_Conts.RemoveAll(c => c.GetContname() == cont.GetContname());
                m_Conts.Add(cont);
            }
            cont.Init();
        }

        /// <summary>
        /// Returns null when no controller has the name.
        /// </summary>
        public static ContBase GetCont(String name)
        {
            lock (m_Lock) {
                return m_Conts.Find(c => c.GetContname() == name);
            }
        }

        /// <summary>
        /// Tells every controller, on the UI thread, that the instrument was connected or
        /// disconnected.
        /// </summary>
        internal static void UpdateConnect(bool connect)
        {
            RunOnUI(delegate {
                foreach (ContBase cont in GetConts()) cont.UpdateConnect(connect);
            });
        }

        internal static List<ContBase> GetConts()
        {
            lock (m_Lock) {
                return new List<ContBase>(m_Conts);
            }
        }

        /*************************************/
        /* Views and user controls           */
        /*************************************/
        public static void SetView(String name, Form view)
        {
            lock (m_Lock) {
                m_Views[name] = view;
            }
            view.FormClosing += delegate(object sender, FormClosingEventArgs e) {
                ViewPersistence persistence;
                if (e.CloseReason != CloseReason.UserClosing || m_Hiding.Contains(view)) {
                    return;
                }
                if (m_Persistence.TryGetValue(name, out persistence)) {
                    e.Cancel = true;
                    if (persistence == ViewPersistence.Persistent) {
                        view.Hide();
                    }
                }
            };
        }

        /// <summary>
        /// Returns null when no view has the name.
        /// </summary>
        public static Form GetView(String name)
        {
            Form view;
            lock (m_Lock) {
                m_Views.TryGetValue(name, out view);
            }
            return view;
        }

        public static void SetUserControl(String name, UserControl control)
        {
            lock (m_Lock) {
                m_UserControls[name] = control;
            }
        }

        public static UserControl GetUserControl(String name)
        {
            UserControl control;
            lock (m_Lock) {
                m_UserControls.TryGetValue(name, out control);
            }
            return control;
        }

        /// <summary>
        /// May be set before the view is registered.
        /// </summary>
        public static void SetViewPersistence(String name, ViewPersistence persistence)
        {
            lock (m_Lock) {
                m_Persistence[name] = persistence;
            }
        }

        public static void ShowPersistentDialog(String name)
        {
            RunOnUI(delegate {
                Form view = GetView(name);
                if (view == null) {
                    return;
                }
                if (view.Visible) {
                    view.Activate();
                }
                else {
                    view.Show(m_MainView);
                }
            });
        }

        public static void HidePersistentDialog(String name)
        {
            RunOnUI(delegate {
                Form view = GetView(name);
                if (view != null) {
                    view.Hide();
                }
            });
        }

        /// <summary>
        /// Returns when the dialog is hidden again.
        /// </summary>
        public static void ShowPersistentModalDialog(String name)
        {
            RunOnUI(delegate {
                Form view = GetView(name);
                if (view != null && !view.Visible) {
                    view.ShowDialog(m_MainView);
                }
            });
        }

        public static void HidePersistentModalDialog(String name)
        {
            RunOnUI(delegate {
                Form view = GetView(name);
                if (view == null || !view.Visible) {
                    return;
                }
                // Ends ShowDialog past the persistence check; a modal form is hidden, not disposed.
                m_Hiding.Add(view);
                view.Close();
                m_Hiding.Remove(view);
            });
        }

        /*************************************/
        /* Main view and selector            */
        /*************************************/
        /// <summary>
        /// Closing the main view stops the plug-in and brings back the selector.
        /// </summary>
        public static void SetMainView(Form view)
        {
            m_MainView = view;
            m_MainViewClosing = false;
            m_LockedControls = null;
            view.FormClosing += delegate(object sender, FormClosingEventArgs e) {
                if (e.Cancel || m_MainViewClosing) {
                    return;
                }
                if (e.CloseReason == CloseReason.UserClosing && Models.GetCloseMsg() != null &&
                    ShowMessageBox(Models.GetCloseMsg(), "Exit", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK) {
                    e.Cancel = true;
                    return;
                }
                m_MainViewClosing = true;
                Models.StopPlugIn(true);
            };
            // A view never shown is disposed by Close without FormClosed.
            view.FormClosed += delegate { ClearAll(view); };
            view.Disposed += delegate { ClearAll(view); };
        }

        public static Form GetMainView()
        {
            return m_MainView;
        }

        public static void ShowMainView()
        {
            if (m_MainView != null) {
                m_MainView.Show();
                m_MainView.Activate();
            }
        }

        /// <summary>
        /// The selector lists the plug-ins; it lives as long as the program and owns the UI
        /// thread that remote commands are run on.
        /// </summary>
        public static Form GetSelectorView()
        {
            if (m_SelectorView == null || m_SelectorView.IsDisposed) {
                m_SelectorView = new View.Form_Selector();
            }
            return m_SelectorView;
        }

        /// <summary>
        /// The program: the system commands and the remote server on the port of the appSettings
        /// key "Remote Port", the log window while logging is on (kept for the life of the program,
        /// refreshed by its Update button), and the selector as the UI thread until it is closed.
        /// </summary>
        public static void Run()
        {
            Application.EnableVisualStyles();
            Form selector = GetSelectorView();
            // The remote commands are run on the selector's thread, so its window is made before the
            // server starts, and the server stops when it closes.
            IntPtr handle = selector.Handle;
            selector.FormClosed += delegate { ScpiPackBase.Finish(); };
            StartRemote(ushort.Parse(Models.GetAppConfigValue("Remote Port")));
            if (Models.Log.IsLoggingOn()) {
                View.Form_Log log = new View.Form_Log();
                log.ShowUpdateButton();
                log.Show();
            }
            Application.Run(selector);
            Models.StopPlugIn(true);
        }

        /// <summary>
        /// Registers the system commands once and starts the remote server on this machine.
        /// </summary>
        public static bool StartRemote(ushort port)
        {
            if (Models.GetScpiPack("System") == null) {
                Models.AddScpiPack(new ScpiPackSystem());
            }
            return ScpiPackBase.Start(ScpiPackBase.ScpiIf.Ether, port, 0);
        }

        public static void HideSelectorView()
        {
            if (m_SelectorView != null) {
                m_SelectorView.Hide();
            }
        }

        /// <summary>
        /// Forgets everything the plug-in registered once its main view has closed: disposes its
        /// views, clears controllers and states, and shows the selector again.
        /// </summary>
        private static void ClearAll(Form main)
        {
            if (m_MainView != main) {
                return;
            }
            m_MainViewClosing = true;
            while (m_Invokations > 0) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
            List<Form> views;
            lock (m_Lock) {
                views = new List<Form>(m_Views.Values);
                m_Conts.Clear();
                m_Views.Clear();
                m_UserControls.Clear();
                m_Persistence.Clear();
            }
            Meas.Clear();
            m_LockedControls = null;
            HideProgressMessage();
            HideAdujustingSQA();
            LeaveRemote();
            m_MainView = null;
            foreach (Form view in views) {
                view.Dispose();
            }
            if (m_SelectorView != null && !m_SelectorView.IsDisposed) {
                m_SelectorView.Show();
            }
        }

        /*************************************/
        /* File menu                         */
        /*************************************/
        // The application's settings are its models' (a settings file); the whole system's add the
        // instruments' own setup, stored and recalled on the instrument under the file's name without
        // its extension. Initialize has no whole-system step: both items set the models' defaults,
        // sent to the instruments as for the application.
        public static void SetLoadSettingButton(ToolStripItem item) { ShowFileItem(item).Click += delegate { LoadSetting(false); }; }
        public static void SetLoadAllSettingButton(ToolStripItem item) { ShowFileItem(item).Click += delegate { LoadSetting(true); }; }
        public static void SetSaveSettingButton(ToolStripItem item) { ShowFileItem(item).Click += delegate { SaveSetting(false); }; }
        public static void SetSaveAllSettingButton(ToolStripItem item) { ShowFileItem(item).Click += delegate { SaveSetting(true); }; }
        public static void SetInitSettingButton(ToolStripItem item) { ShowFileItem(item).Click += InitSetting_Click; }
        public static void SetInitializeSettingButton(ToolStripItem item) { ShowFileItem(item).Click += InitSetting_Click; }
        public static void SetInitializeAllSettingButton(ToolStripItem item) { ShowFileItem(item).Click += InitSetting_Click; }
        /// <summary>
        /// The main view creates its load/save/initialize items hidden; those a plug-in binds show.
        /// </summary>
        private static ToolStripItem ShowFileItem(ToolStripItem item)
        {
            item.Visible = true;
            return item;
        }
        /// <summary>
        /// The service dialog for raw firmware access is added beside the version item, as it
        /// works on the modules of the running plug-in.
        /// </summary>
        public static void SetVersionButton(ToolStripItem item)
        {
            item.Click += Version_Click;
            if (item.Owner != null) {
                item.Owner.Items.Insert(item.Owner.Items.IndexOf(item) + 1, new ToolStripMenuItem("Firmware/FPGA Access", null,
                    delegate { new View.Form_FirmAccess().Show(m_MainView); }));
            }
        }
        public static void SetPDFManualButton(ToolStripItem item) { item.Click += PDFManual_Click; }
        public static void Set_SetRemoteButton(ToolStripItem item) { item.Click += delegate { IntoRemote(); }; }
        public static void SetExitButton(ToolStripItem item)
        {
            item.Click += delegate {
                if (m_MainView != null) {
                    m_MainView.Close();
                }
            };
        }

        private const String SETTING_FILTER = "Setting File(*.xml)|*.xml|All Files(*.*)|*.*";

        private static void LoadSetting(bool wholeSystem)
        {
            OpenFileDialog dialog = new OpenFileDialog() { Filter = SETTING_FILTER, Title = "Load Setting", CheckFileExists = true, InitialDirectory = Models.GetFileDialogPath() };
            if (dialog.ShowDialog(m_MainView) != DialogResult.OK) {
                return;
            }
            Models.SetFileDialogPath(dialog.FileName);
            if (wholeSystem) {
                SendUnitSetup(":SYSTem:MMEMory:QRECall \"" + System.IO.Path.ChangeExtension(dialog.FileName, null) + "\"");
            }
            if (!Models.Load(dialog.FileName)) {
                ShowMessageBox("Failed to load file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void SaveSetting(bool wholeSystem)
        {
            SaveFileDialog dialog = new SaveFileDialog() { Filter = SETTING_FILTER, Title = "Save Setting", OverwritePrompt = true, InitialDirectory = Models.GetFileDialogPath() };
            if (dialog.ShowDialog(m_MainView) != DialogResult.OK) {
                return;
            }
            Models.SetFileDialogPath(dialog.FileName);
            if (wholeSystem) {
                SendUnitSetup(":SYSTem:MMEMory:QSTore \"" + System.IO.Path.ChangeExtension(dialog.FileName, null) + "\",\"seup all\"");
            }
            if (!Models.Save(dialog.FileName)) {
                ShowMessageBox("Failed to save file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The instruments' setup goes through the first connected of the PPG, ED and jitter
        /// modules, as the connect stores and recalls it; without a connection nothing is sent.
        /// </summary>
        private static void SendUnitSetup(string command)
        {
            foreach (Param.ParamBase.ModType type in new[] { Param.ParamBase.ModType.PPG, Param.ParamBase.ModType.ED, Param.ParamBase.ModType.Jitter }) {
                if (Models.ModuleManager.GetConnectKey(type) != ModuleElements.ConnectKey.NONE) {
                    Models.GetModels()[0].Send(command, type);
                    return;
                }
            }
        }

        private static void InitSetting_Click(object sender, EventArgs e)
        {
            if (ShowMessageBox("OK to initialize settings?", "warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK) {
                Models.InitAllParams();
            }
        }

        private static void Version_Click(object sender, EventArgs e)
        {
            using (View.Form_License form = new View.Form_License()) {
                form.Text = (m_MainView != null ? m_MainView.Text + "  " : "") + Models.GetVersion();
                form.ShowDialog(m_MainView);
            }
        }

        private static void PDFManual_Click(object sender, EventArgs e)
        {
            try {
                System.Diagnostics.Process.Start(System.IO.Path.Combine(Models.ExePath(null), "Manual.pdf"));
            }
            catch (Exception) {
                ShowMessageBox("Cannot open the manual.", "Manual", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /*************************************/
        /* Remote                            */
        /*************************************/
        /// <summary>
        /// Locks the main view under a "Remote" window; its Local button returns to local.
        /// </summary>
        public static void IntoRemote()
        {
            RunOnUI(delegate {
                if (m_MainView == null) {
                    return;
                }
                if (m_RemoteView != null) {
                    m_RemoteView.BringToFront();
                    return;
                }
                m_RemoteView = NewDialog();
                LockMainView();
                m_RemoteView.ShowImmediate("Remote", "Local", delegate {
                    ScpiElement.SetLocal(false);
                    LeaveRemote();
                }, m_MainView);
            });
        }

        private static void LeaveRemote()
        {
            RunOnUI(delegate {
                if (m_RemoteView == null) {
                    return;
                }
                m_RemoteView.EnableDialogClose = true;
                if (!m_RemoteView.IsDisposed) {
                    m_RemoteView.Close();
                }
                m_RemoteView = null;
                UnlockMainView();
            });
        }

        /*************************************/
        /* Messages and dialogs              */
        /*************************************/
        public static DialogResult ShowMessageBox(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, IWin32Window owner = null)
        {
            DialogResult result = DialogResult.None;
            RunOnUI(delegate {
                result = MessageBox.Show(owner ?? m_MainView, text, caption, buttons, icon, defaultButton);
            });
            return result;
        }

        public static void ShowMessage(String text)
        {
            ShowMessageBox(text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowProgressMessage(String text, Form owner = null)
        {
            RunOnUI(delegate {
                HideProgressView();
                m_ProgressView = new View.Form_Message();
                m_ProgressView.ShowImmediate(text, owner ?? m_MainView);
            });
        }

        /// <summary>
        /// A progress message with one button; it closes only after setHideProgressMessageDialog.
        /// </summary>
        public static void ShowProgressMessage(String text, String buttonName, EventHandler handler, Form owner)
        {
            RunOnUI(delegate {
                HideProgressView();
                View.Form_Dialog dialog = NewDialog();
                m_ProgressView = dialog;
                dialog.ShowImmediate(text, buttonName, handler, owner ?? m_MainView);
            });
        }

        public static void setHideProgressMessageDialog()
        {
            RunOnUI(delegate {
                View.Form_Dialog dialog = m_ProgressView as View.Form_Dialog;
                if (dialog != null) {
                    dialog.EnableDialogClose = true;
                }
            });
        }

        public static void HideProgressMessage()
        {
            RunOnUI(delegate {
                if (m_ProgressView == null) {
                    return;
                }
                if (!m_ProgressView.IsDisposed) {
                    m_ProgressView.Close();
                }
                if (m_ProgressView.IsDisposed) {
                    m_ProgressView = null;
                }
            });
        }

        private static void HideProgressView()
        {
            View.Form_Dialog dialog = m_ProgressView as View.Form_Dialog;
            if (dialog != null) {
                dialog.EnableDialogClose = true;
            }
            HideProgressMessage();
        }

        /// <summary>
        /// The text of the progress message shown, or "" when none is.
        /// </summary>
        public static String CurrentProgressMessage()
        {
            View.Form_Message view = m_ProgressView;
            return (view != null) ? view.Message : "";
        }

        public static void PopupAdujustingSQAMessage()
        {
            ShowMessageBox("Adjust the settings on the SQA application.\r\nPress \"Finish\" when done.", "Adjusting SQA", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Locks the main view while the user adjusts on the SQA application; "Finish" leaves
        /// adjust mode.
        /// </summary>
        public static void ShowAdujustingSQA()
        {
            RunOnUI(delegate {
                if (m_AdjustingView != null || m_MainView == null) {
                    return;
                }
                m_AdjustingView = NewDialog();
                LockMainView();
                m_AdjustingView.ShowImmediate("Adjusting SQA...", "Finish", delegate {
                    Models.SetAdjustMode(false);
                    HideAdujustingSQA();
                }, m_MainView);
            });
        }

        public static void HideAdujustingSQA()
        {
            RunOnUI(delegate {
                if (m_AdjustingView == null) {
                    return;
                }
                m_AdjustingView.EnableDialogClose = true;
                if (!m_AdjustingView.IsDisposed) {
                    m_AdjustingView.Close();
                }
                m_AdjustingView = null;
                UnlockMainView();
            });
        }

        /// <summary>
        /// Disables the main view's controls while remote or adjusting. The form itself stays
        /// enabled, as a disabled form would not close when the plug-in stops.
        /// </summary>
        private static void LockMainView()
        {
            if (m_MainView == null || m_LockedControls != null) {
                return;
            }
            m_LockedControls = new List<Control>();
            foreach (Control c in m_MainView.Controls) {
                if (c.Enabled) {
                    c.Enabled = false;
                    m_LockedControls.Add(c);
                }
            }
        }

        /// <summary>
        /// Enables again only the controls LockMainView disabled, once neither remote nor
        /// adjusting holds the lock.
        /// </summary>
        private static void UnlockMainView()
        {
            if (m_LockedControls == null || m_RemoteView != null || m_AdjustingView != null) {
                return;
            }
            foreach (Control c in m_LockedControls) {
                c.Enabled = true;
            }
            m_LockedControls = null;
        }

        /// <summary>
        /// A Form_Dialog refuses to close until told; closing its owner, the main view, still
        /// closes it.
        /// </summary>
        private static View.Form_Dialog NewDialog()
        {
            View.Form_Dialog dialog = new View.Form_Dialog();
            dialog.FormClosing += delegate(object sender, FormClosingEventArgs e) {
                if (e.CloseReason == CloseReason.FormOwnerClosing) {
                    e.Cancel = false;
                }
            };
            return dialog;
        }

        /*************************************/
        /* Invocation                        */
        /*************************************/
        /// <summary>
        /// Refused once the main view is gone or closing, so no update is sent to it then.
        /// Each granted request is paired with ReleaseInvokation.
        /// </summary>
        public static bool RequestInvokation()
        {
            lock (m_Lock) {
                if (m_MainView == null || m_MainView.IsDisposed || m_MainViewClosing) {
                    return false;
                }
                m_Invokations++;
                return true;
            }
        }

        public static void ReleaseInvokation()
        {
            lock (m_Lock) {
                m_Invokations--;
            }
        }

        /// <summary>
        /// Runs the action on the UI thread of the main view (or of the selector when there is no
        /// main view). From another thread it is dropped while the plug-in is stopping, as the UI
        /// thread may be waiting for that thread.
        /// </summary>
        internal static void RunOnUI(MethodInvoker action)
        {
            // A main view left from a stopped plug-in only waits for its deferred close.
            Control ui = (m_MainView != null && !m_MainView.IsDisposed && Models.GetSelectedPlugIn() >= 0) ? m_MainView : m_SelectorView;
            if (ui != null && !ui.IsDisposed && ui.InvokeRequired) {
                if (!Models.GetStoppingPlugIn()) {
                    ui.Invoke(action);
                }
                return;
            }
            action();
        }

        /*************************************/
        /* Others                            */
        /*************************************/
        public static void SetSyncMode(bool sync) { m_SyncMode = sync; }
        public static bool GetSyncMode() { return m_SyncMode; }

        /// <summary>
        /// Lets a number box take typed values: Enter commits the text at once.
        /// </summary>
        public static class NumberEditor
        {
            public static void Attach(NumericUpDown updown)
            {
                updown.KeyDown += delegate(object sender, KeyEventArgs e) {
                    if (e.KeyCode == Keys.Enter) {
                        decimal value = updown.Value;   /* reading Value validates the typed text */
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                };
            }
        }
    }
}

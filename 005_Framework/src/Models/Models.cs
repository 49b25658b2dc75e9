using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Framework
{
    /// <summary>
    /// Registry of the models and their parameters, and the program-wide state that goes with them
    /// (connection, adjust, initializing, dependency), the SCPI packs, paths and settings.
    /// </summary>
    public static partial class Models
    {
        private static readonly object m_Lock = new object();
        private static readonly List<ModelBase> m_Models = new List<ModelBase>();
        private static readonly List<ScpiPackBase> m_ScpiPacks = new List<ScpiPackBase>();

        private static bool m_Connect;
        private static bool m_AdjustMode;
        private static bool m_Initializing;
        private static bool m_DisableDependency;
        private static bool m_Synchronizing;
        // Raised while a control's edit or a remote set command runs (ContBase.UpdateModel, CmdBase, Edit).
        [ThreadStatic] internal static bool m_Editing;
        private static string m_NortifyModelKey = "";
        private static string m_NortifyParamKey = "";
        // The parameters whose change is being passed on, on this thread's chain of notices.
        [ThreadStatic] private static HashSet<string> m_Nortifying;
        private static Action m_ConnectAction;
        private static Action m_DisconnectAction;
        private static string m_CloseMsg;
        private static string m_FileDialogPath;
        private static string m_MaskFilePath;
        private static string m_ReportFilePath;

        /// <summary>
        /// Global switch for direct module access (MP1900AConts); plug-ins that use it turn it on.
        /// </summary>
        public static bool DirectModuleAccessEnabled { get; set; }

        #region Models_And_Params
        /// <summary>
        /// Called by the ModelBase constructor. A model registered again under the same name
        /// replaces the earlier one.
        /// </summary>
        public static void AddModel(ModelBase model)
        {
            lock (m_Lock)
            {
                int i = m_Models.FindIndex(m => m.GetModelName() == model.GetModelName());
                if (i >= 0) m_Models[i] = model;
                else m_Models.Add(model);
            }
        }

        public static int Size()
        {
            lock (m_Lock) { return m_Models.Count; }
        }

        internal static List<ModelBase> GetModels()
        {
            lock (m_Lock) { return new List<ModelBase>(m_Models); }
        }

        internal static void ClearModels()
        {
            lock (m_Lock) { m_Models.Clear(); }
        }

        public static ModelBase GetModel(string name)
        {
            ModelBase m;
            lock (m_Lock)
            {
                m = m_Models.Find(x => x.GetModelName() == name);
            }
            if (m == null)
                throw new KeyNotFoundException("No such a Model key in Models.GetModel(): " + name);
            return m;
        }

        public static Param.ParamBase GetParam(string model, string key) { return GetModel(model).GetParam(key); }
        public static Param.ParamEnum GetParamEnum(string model, string key) { return GetModel(model).GetParamEnum(key); }
        public static Param.ParamNum GetParamNum(string model, string key) { return GetModel(model).GetParamNum(key); }
        public static Param.ParamString GetParamString(string model, string key) { return GetModel(model).GetParamString(key); }
        public static Param.ParamList GetParamList(string model, string key) { return GetModel(model).GetParamList(key); }

        public static void StoreEnableParams(string model) { GetModel(model).StoreEnableParams(); }
        public static void RecallEnableParams(string model) { GetModel(model).RecallEnableParams(); }
        public static void SetDisableParams(string model) { GetModel(model).SetDisableParams(); }
        public static void SendScpiQueryCommands(string model) { GetModel(model).SendScpiQueryCommands(); }
        #endregion

        #region Dependency
        /// <summary>
        /// A parameter's text changed: every parameter with a dependency callback gets a clone to
        /// change, and a clone its callback accepts is copied back, its change passed on in turn.
        /// Nothing happens while dependencies are disabled (defaults being set).
        /// </summary>
        public static void NortifyTextChanged(string model, string key, string text)
        {
            if (m_DisableDependency) return;
            // While connected with synchronized setting on, an edit by a control or a remote set,
            // and what depends on it, goes to the instrument at once (their SetText expects its
            // RemoteElementException); a sync sends by itself, a value read back is not sent.
            ModelBase source = m_Editing && m_Connect && !m_Synchronizing && Conts.GetSyncMode() ? GetModels().Find(x => x.GetModelName() == model) : null;
            // A setting the instrument refuses (a read-only result reset by its dependency) is
            // left to the next sync.
            if (source != null && source.GetParam(key).GetSyncEnabled())
            {
                try { source.SendScpiCommand(key); } catch (Remotes.ScpiCommandException) { }
            }
            string lastModel = m_NortifyModelKey, lastKey = m_NortifyParamKey;
            HashSet<string> chain = m_Nortifying ?? (m_Nortifying = new HashSet<string>());
            string link = model + "." + key;
            bool first = chain.Add(link);
            m_NortifyModelKey = model;
            m_NortifyParamKey = key;
            try
            {
                foreach (ModelBase m in GetModels())
                {
                    for (int i = 0; i < m.Size(); i++)
                    {
                        Param.ParamBase p = m.GetParam(i);
                        if (p == null) continue;
                        Param.ParamBase changed = p.TextChanged(model, key, text);
                        if (changed == null) continue;
                        p.Copy(changed);
                        // A parameter whose dependency took the change passes it on, changed in
                        // value or not (a model's detector counts its inputs' edits so), once a
                        // chain: two dependencies that take each other's change would not end.
                        if (chain.Contains(m.GetModelName() + "." + p.GetParamKey())) continue;
                        NortifyTextChanged(m.GetModelName(), p.GetParamKey(), p.ToString());
                    }
                }
            }
            finally
            {
                if (first) chain.Remove(link);
                m_NortifyModelKey = lastModel;
                m_NortifyParamKey = lastKey;
            }
        }

        /// <summary>
        /// The model and parameter whose change is being passed on, for the callbacks.
        /// </summary>
        public static string GetNortifyTextModelKey() { return m_NortifyModelKey; }
        public static string GetNortifyTextParamKey() { return m_NortifyParamKey; }

        public static bool GetDisableDependency() { return m_DisableDependency; }
        public static void SetDisableDependency(bool disable) { m_DisableDependency = disable; }
        public static bool IsInitializing() { return m_Initializing; }
        public static void SetInitializingState(bool init) { m_Initializing = init; }
        /// <summary>
        /// Runs changes of the models as a control's edit (ContBase.UpdateModel): while connected,
        /// each goes to the instrument, in a sync too.
        /// </summary>
        public static void Edit(Action edit)
        {
            bool editing = m_Editing, sync = m_Synchronizing;
            m_Editing = true;
            m_Synchronizing = false;
            try { edit(); }
            finally { m_Editing = editing; m_Synchronizing = sync; }
        }
        public static bool IsSynchronizingModelWithUnit() { return m_Synchronizing; }
        public static void SetSynchronizingModelWithUnitState(bool sync) { m_Synchronizing = sync; }
        #endregion

        #region Connection_Adjust
        public static bool GetConnectOrDisconnect() { return m_Connect; }
        /// <summary>
        /// Publishes the connection to every controller's UpdateConnect; a connect then takes its
        /// settings step (SyncAllParams). The plug-in's connect action is not run from here: it
        /// runs the connect transaction that publishes here.
        /// </summary>
        public static void SetConnectOrDisconnect(bool connect)
        {
            m_Connect = connect;
            Conts.UpdateConnect(connect);
            if (connect) SyncAllParams();
        }
        public static bool GetAdjustMode() { return m_AdjustMode; }
        public static void SetAdjustMode(bool adjust) { m_AdjustMode = adjust; }

        /// <summary>
        /// How a plug-in connects and disconnects the instrument (its connect transaction).
        /// </summary>
        public static void SetConnectAction(Action connect, Action disconnect)
        {
            m_ConnectAction = connect;
            m_DisconnectAction = disconnect;
        }
        internal static Action GetConnectAction() { return m_ConnectAction; }
        internal static Action GetDisconnectAction() { return m_DisconnectAction; }

        /// <summary>
        /// The question asked before the main view closes; null means no question.
        /// </summary>
        public static void SetCloseMsg(string msg) { m_CloseMsg = msg; }
        public static string GetCloseMsg() { return m_CloseMsg; }
        #endregion

        #region ScpiPack
        public static void AddScpiPack(ScpiPackBase pack)
        {
            lock (m_Lock) { m_ScpiPacks.Add(pack); }
        }

        /// <summary>
        /// null when no pack has that key.
        /// </summary>
        public static ScpiPackBase GetScpiPack(string key)
        {
            lock (m_Lock) { return m_ScpiPacks.Find(p => p.GetKey() == key); }
        }

        public static List<ScpiPackBase> GetScpiPacks()
        {
            lock (m_Lock) { return new List<ScpiPackBase>(m_ScpiPacks); }
        }
        #endregion

        #region Paths_And_Settings
        /// <summary>
        /// The folder of the program, or name inside it.
        /// </summary>
        public static string ExePath(string name = null)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            return string.IsNullOrEmpty(name) ? dir : Path.Combine(dir, name);
        }

        /// <summary>
        /// An appSettings value of the program's .config; null when absent.
        /// </summary>
        public static string GetAppConfigValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// A machine setting: the SCPI mode, else the model's parameter of that name, else the
        /// appSettings value; default when none has it.
        /// </summary>
        public static T SearchMachineSetting<T>(ModelBase model, string name)
        {
            string text;
            if (name == Config.MachineParam.SCPI_MODE)
            {
                text = GetCurrentScpiMode();
            }
            else
            {
                Param.ParamBase p = model.GetParam(name);
                text = (p != null) ? p.ToString() : GetAppConfigValue(name);
            }
            if (text == null) return default(T);
            return (T)Convert.ChangeType(text, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string GetVersion()
        {
            return GetAppConfigValue("Version") ?? "";
        }

        public static string GetFileDialogPath() { return m_FileDialogPath ?? ExePath(); }
        /// <summary>
        /// Remembers the folder of the file last used.
        /// </summary>
        public static void SetFileDialogPath(string fileName) { m_FileDialogPath = Path.GetDirectoryName(fileName); }
        public static string GetMaskFilePath() { return m_MaskFilePath ?? ExePath(); }
        public static void SetMaskFilePath(string path) { m_MaskFilePath = path; }
        public static string GetReportFilePath() { return m_ReportFilePath ?? ExePath(); }
        public static void SetReportFilePath(string path) { m_ReportFilePath = path; }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Framework
{
    public static partial class Models
    {
        /// <summary>
        /// One plug-in of the list. In the program's appSettings each has a key starting with
        /// "PlugIn" and the value "assembly;class;title;SCPI name", listed in file order.
        /// </summary>
        private class PlugInEntry
        {
            public string Assembly, Class, Title, ScpiName;
        }

        /// <summary>
        /// The licence each plug-in class needs (the options of :SYST:OPT?); a class not named
        /// here needs none. No setting changes it.
        /// </summary>
        private static readonly Dictionary<string, string> m_PlugInLicenses = new Dictionary<string, string>
        {
            { "DRADARA.DRADARAPlugIn", "L_DRADARA" },
            { "TrainUSB.UsbTrainPlugIn", "L_USB_TR" },
            { "TrainPCIe.PCIeTrainPlugIn", "L_PCIE_TR" },
            { "SeqUSB.SeqUSBPlugIn", "L_USB" },
        };

        private static List<PlugInEntry> m_PlugIns;
        private static int m_SelectedPlugIn = -1;
        private static PlugInInterface m_PlugIn;
        private static int m_SystemScpiPacks;
        private static bool m_StoppingPlugIn;
        private static bool m_StopRequested;

        private static List<PlugInEntry> PlugIns
        {
            get
            {
                if (m_PlugIns == null)
                {
                    List<PlugInEntry> list = new List<PlugInEntry>();
                    foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                    {
                        if (!key.StartsWith("PlugIn")) continue;
                        string[] f = ConfigurationManager.AppSettings[key].Split(';');
                        if (f.Length < 4) continue;
                        list.Add(new PlugInEntry
                        {
                            Assembly = f[0].Trim(), Class = f[1].Trim(), Title = f[2].Trim(), ScpiName = f[3].Trim()
                        });
                    }
                    m_PlugIns = list;
                }
                return m_PlugIns;
            }
        }

        public static int GetPlugInCount() { return PlugIns.Count; }
        public static string GetPlugInTitle(int i) { return PlugIns[i].Title; }
        public static string GetPlugInScpiName(int i) { return PlugIns[i].ScpiName; }

        /// <summary>
        /// The version of the plug-in's assembly; null when it cannot be read.
        /// </summary>
        public static string GetPlugInVersion(int i)
        {
            try
            {
                return AssemblyName.GetAssemblyName(ExePath(PlugIns[i].Assembly + ".dll")).Version.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Index of the running plug-in, -1 when none runs.
        /// </summary>
        public static int GetSelectedPlugIn() { return m_SelectedPlugIn; }

        /// <summary>
        /// SCPI name of the running plug-in, "NONE" when none runs.
        /// </summary>
        public static string GetCurrentScpiMode()
        {
            return (m_SelectedPlugIn < 0) ? "NONE" : PlugIns[m_SelectedPlugIn].ScpiName;
        }

        public static bool GetStoppingPlugIn() { return m_StoppingPlugIn || m_StopRequested; }

        /// <summary>
        /// Thrown by StartPlugIn when the plug-in's licence is missing.
        /// </summary>
        public class NonLicensePlugInException : Exception
        {
            public NonLicensePlugInException(string title, string license)
                : base(title + " is not licensed (" + license + ").")
            {
            }
        }

        /// <summary>
        /// Checks the plug-in's licence, creates it and lets it build its models, views and
        /// packs; then the models get their defaults and the settings saved at its last stop.
        /// The caller shows the main view.
        /// </summary>
        public static void StartPlugIn(int i)
        {
            PlugInEntry e = PlugIns[i];
            // The plug-in comes from the program's folder, and the licence is that of the class
            // loaded, whatever spelling of its name the setting has.
            Type type = Assembly.LoadFrom(ExePath(Path.GetFileName(e.Assembly) + ".dll")).GetType(e.Class, true);
            string license;
            if (m_PlugInLicenses.TryGetValue(type.FullName, out license) && !IsLicensed(license))
                throw new NonLicensePlugInException(e.Title, license);

            StopPlugIn(true);
            // A main view left from a plug-in stopped by remote closes before the next one starts.
            Form old = Conts.GetMainView();
            if (old != null && !old.IsDisposed) old.Close();

            PlugInInterface plugIn = (PlugInInterface)Activator.CreateInstance(type, true);
            m_SystemScpiPacks = GetScpiPacks().Count;
            m_SelectedPlugIn = i;
            m_PlugIn = plugIn;
            m_StopRequested = false;
            plugIn.CreatePlugIn();
            foreach (ModelBase m in GetModels())
            {
                if (Conts.GetCont(m.GetModelName()) == null) m.SetValueAsDefault();
            }
            if (File.Exists(AutoSavePath())) Load(AutoSavePath());
        }

        private static string AutoSavePath()
        {
            return ExePath("AutoSave_" + GetCurrentScpiMode() + ".xml");
        }

        /// <summary>
        /// Saves the settings when asked, finishes the running plug-in and forgets its models,
        /// packs and modules. The main view closes when it is not already closing.
        /// </summary>
        public static void StopPlugIn(bool autoSave)
        {
            if (m_PlugIn == null || m_StoppingPlugIn) return;
            m_StoppingPlugIn = true;
            try
            {
                if (autoSave) Save(AutoSavePath());
                m_PlugIn.FinishPlugin();
            }
            catch (Exception e)
            {
                Log.WriteLine("Models", " *** StopPlugIn: " + e.Message);
            }
            finally
            {
                m_PlugIn = null;
                m_SelectedPlugIn = -1;
                ClearModels();
                lock (m_Lock)
                {
                    if (m_ScpiPacks.Count > m_SystemScpiPacks)
                        m_ScpiPacks.RemoveRange(m_SystemScpiPacks, m_ScpiPacks.Count - m_SystemScpiPacks);
                }
                ModuleManager.Clear();
                ModuleManager.ClearSearchModule();
                SqaAccess.MP1900AConts.Cleanup();
                SqaAccess.MP1900AConts.MainView = null;
                m_Connect = false;
                SetAdjustMode(false);
                m_ConnectAction = m_DisconnectAction = null;
                m_CloseMsg = null;
                m_StoppingPlugIn = false;
                m_StopRequested = false;
            }
            // Deferred, so that a stop from the main view's own closing is not closed again.
            Form main = Conts.GetMainView();
            if (main != null && !main.IsDisposed && main.IsHandleCreated)
            {
                main.BeginInvoke((Action)(() =>
                {
                    if (Conts.GetMainView() == main && !main.IsDisposed) main.Close();
                }));
            }
        }

        /// <summary>
        /// From any thread (the instrument link was lost, ...): the plug-in is marked stopping
        /// at once and stopped on the UI thread.
        /// </summary>
        public static void RequestStopPlugIn()
        {
            if (m_PlugIn == null || m_StopRequested) return;
            m_StopRequested = true;
            Form view = Conts.GetMainView();
            if (view != null && !view.IsDisposed && view.IsHandleCreated) view.BeginInvoke((Action)(() => StopPlugIn(true)));
            else StopPlugIn(true);
        }
    }
}

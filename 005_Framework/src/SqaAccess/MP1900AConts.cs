/*
 * Static facade over one SqaConts instance created by the static field initializer. Nearly every
 * member forwards to that instance, so connection state, registered conts, the main view and view
 * updates are shared across the whole application. DirectModuleAccessEnabled resolves a module
 * type to a connect key and then to its unit, and checks both the global flag and the unit's
 * connection. Cleanup tears everything down in a fixed order.
 */
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// MP1900A専用のConts管理
    /// </summary>
    public static class MP1900AConts
    {
        /// <summary>
        /// Private subclass that fixes the name passed to the SqaConts base and leaves both
        /// wait-message hooks empty.
        /// </summary>
        private class MP1900AInternalConts : SqaConts
        {
            public MP1900AInternalConts()
                : base("MX183000A")
            {
            }

            protected override void OnBeginWaitMessage(string title, string message)
            {
                // dummy
            }

            protected override void OnEndWaitMessage()
            {
                // dummy
            }
        } // private class MP1900AInternalConts : SqaConts

        /// <summary>
        /// This private field is assigned only here, so Instance and Client always refer to the
        /// same object.
        /// </summary>
        private static SqaConts m_Instance = new MP1900AInternalConts();

        /// <summary>
        /// server/client only. not simulation.
        /// </summary>
        public static SqaConts Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// This is the same client the DirectModuleAccess classes use through MP1900AClient.
        /// </summary>
        public static IClient Client { get { return Instance.Client; } }

        public static bool DirectModuleAccessEnabled(string connect_unit)
        {
            // Both the global Models flag and a live connection for the unit are required; either
            // one alone gives false.
            return Models.DirectModuleAccessEnabled
                && Instance.UnitConnected(connect_unit);
        }

        public static bool DirectModuleAccessEnabled(ModuleElements.ConnectKey connect_key)
        {
            return DirectModuleAccessEnabled(connect_key.ConnectUnit);
        }

        public static bool DirectModuleAccessEnabled(ParamBase.ModType mod_type)
        {
            // The result is based on the module manager's current connect key, so it follows the
            // module's present connection.
            return DirectModuleAccessEnabled(Models.ModuleManager.GetConnectKey(mod_type));
        }

        public static System.Windows.Forms.Control MainView
        {
            get { return Instance.MainView; }
            set { Instance.MainView = value; }
        }

        public static void UpdateViewInhibit(bool set)
        {
            Instance.UpdateViewInhibit(set);
        }

        public static void ConnectToSqa(string target_host, string target_unit)
        {
            Instance.ConnectToSqa(target_host, target_unit);
        }

        public static bool Connected
        {
            get { return Instance.Connected; }
        }

        public static void Disconnect()
        {
            Instance.Disconnect();
        }

        public static void AddCont(SqaContBase cont)
        {
            Instance.AddCont(cont);
        }

        public static bool RemoveCont(SqaContBase cont)
        {
            return Instance.RemoveCont(cont);
        }

        public static SqaContBase GetCont(string name)
        {
            return Instance.GetCont(name);
        }

        public static System.Collections.Generic.IEnumerable<SqaContBase> Conts
        {
            get { return Instance.Conts; }
        }

        public static void ClearAllConts()
        {
            Instance.ClearAllConts();
        }

        public static void UpdateView(USC usc, string key, Parameter.BasicInfo info)
        {
            Instance.UpdateView(usc, key, info);
        }

        public static void UpdateView(USC usc, string key, Parameter.StateInfo info)
        {
            Instance.UpdateView(usc, key, info);
        }

        public static void UpdateView(USC usc, string key, Parameter.Contents info)
        {
            Instance.UpdateView(usc, key, info);
        }

        public static void RefreshViews()
        {
            Instance.RefreshViews();
        }


        public static void BeginWaitMessage(string title, string message)
        {
            Instance.BeginWaitMessage(title, message);
        }

        public static void EndWaitMessage()
        {
            Instance.EndWaitMessage();
        }

        public static void Cleanup()
        {
            // The connection is closed first, then the registered conts are cleared, then the
            // server proxy is cleaned up.
            Disconnect();
            ClearAllConts();
            SqaServerProxy.Cleanup();
        }
    }
}

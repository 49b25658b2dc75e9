/*
 * Two pieces sit here. SqaContBase is a base for controllers that own a list of ParameterManager
 * objects and track whether their client is valid. SqaServerProxy is a static wrapper over native
 * SqaAccess calls for the server host, port, connection and running applications. A controller
 * creates managers through NewManager, which links each one back to it. UpdateView calls go only
 * to the managers bound to the given USC, while Refresh, ResetParameterStates and
 * SendCurrentValues go to every manager in the order added. UpdateConnectionState recomputes the
 * Connected flag, and the flag's ValueChanged event is forwarded to the OnConnectionChange hook.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Framework.SqaAccess
{

    public abstract class SqaContBase
    {

        /// <summary>
        /// Read through Conts on every access rather than cached, so it depends on Conts having
        /// been set.
        /// </summary>
        public IClient Client { get { return Conts.Client; } }

        #region Logic Condition

        /// <summary>
        /// Exposed read-only; only UpdateConnectionState writes the underlying value.
        /// </summary>
        public ILogicCondition Connected { get { return m_Connected; } }

        private LogicValue m_Connected = new LogicValue(false);

        public void UpdateConnectionState()
        {
            // False when there is no client, so to listeners a missing client looks the same as an
            // invalid one.
            m_Connected.Value = (Client != null) && Client.Valid;
        }

        /// <summary>
        /// Subscribed in the constructor to m_Connected.ValueChanged; it passes the current flag
        /// value on to the virtual hook.
        /// </summary>
        private void onConnectionChange(object sender, EventArgs e)
        {
            OnConnectionChange(Connected.Value);
        }

        /// <summary>
        /// Override to react to the connected flag; the base does nothing, and the argument is the
        /// value read when the event was raised.
        /// </summary>
        protected virtual void OnConnectionChange(bool connected)
        {
        }

        #endregion

        #region ParameterManagers

        /// <summary>
        /// The only path into the list here, so each manager has Cont set to this controller before
        /// it can receive UpdateView or Refresh calls.
        /// </summary>
        protected ParameterManager NewManager(IUSCProvider usc_provider)
        {
            ParameterManager manager = new ParameterManager(usc_provider);
            addManager(manager);
            return manager;
        }

        private void addManager(ParameterManager manager)
        {
            manager.Cont = this;
            m_ParameterManagers.Add(manager);
        }

        /// <summary>
        /// Returns false and leaves the manager's Cont untouched when it was not in this
        /// controller's list.
        /// </summary>
        protected bool RemoveManager(ParameterManager manager)
        {
            bool result = m_ParameterManagers.Remove(manager);
            if (result)
            {
                manager.Cont = null;
            }
            return result;
        }

        /// <summary>
        /// Back-references are cleared before the list is emptied, so no detached manager still
        /// points to this controller.
        /// </summary>
        protected void ClearManagers()
        {
            foreach (ParameterManager manager in m_ParameterManagers)
            {
                manager.Cont = null;
            }
            m_ParameterManagers.Clear();
        }

        private List<ParameterManager> m_ParameterManagers = new List<ParameterManager>();

        public IEnumerable<ParameterManager> ParameterManagers { get { return m_ParameterManagers; } }

        #endregion

        #region UpdateView

        /// <summary>
        /// Only managers whose Usc equals the given one get the update; if none match nothing
        /// happens, and if several match each one gets it.
        /// </summary>
        public virtual void UpdateView(USC usc, string key, Parameter.BasicInfo info)
        {
            foreach (ParameterManager manager in m_ParameterManagers)
            {
                if (manager.Usc == usc)
                {
                    manager.UpdateView(key, info);
                }
            }
        }

        public virtual void UpdateView(USC usc, string key, Parameter.StateInfo info)
        {
            foreach (ParameterManager manager in m_ParameterManagers)
            {
                if (manager.Usc == usc)
                {
                    manager.UpdateView(key, info);
                }
            }
        }

        public virtual void UpdateView(USC usc, string key, Parameter.Contents info)
        {
            foreach (ParameterManager manager in m_ParameterManagers)
            {
                if (manager.Usc == usc)
                {
                    manager.UpdateView(key, info);
                }
            }
        }

        /// <summary>
        /// Refresh, ResetParameterStates and SendCurrentValues each walk every manager in insertion
        /// order, regardless of USC.
        /// </summary>
        public void Refresh()
        {
            foreach (ParameterManager manager in m_ParameterManagers)
            {
                manager.Refresh();
            }
        }

        #endregion

        #region ResetParameterStates

        public void ResetParameterStates()
        {
            foreach (ParameterManager manager in m_ParameterManagers)
            {
                manager.ResetParameterStates();
            }
        }

        #endregion

        #region SendCurrentValues

        public void SendCurrentValues()
        {
            foreach (ParameterManager manager in m_ParameterManagers)
            {
                manager.SendCurrentValues();
            }
        }

        #endregion

        public string Name { get; private set; }
        /// <summary>
        /// Set from inside the assembly; Client reads through it.
        /// </summary>
        public SqaConts Conts { get; internal set; }

        public SqaContBase(string name)
        {
            Name = name;
            // Hooked here so OnConnectionChange is reached from the first UpdateConnectionState
            // onward, for the object's whole lifetime.
            m_Connected.ValueChanged += onConnectionChange;
        }

        /// <summary>
        /// Left to subclasses; nothing in this class calls it.
        /// </summary>
        public abstract void DoSetup();

    }

    internal static class SqaServerProxy
    {

        /// <summary>
        /// Character capacity of the StringBuilder buffers handed to the native calls; the same
        /// number is passed as the buffer size.
        /// </summary>
        public static int BUFFER_SIZE = 256;

        #region native methods

        /// <summary>
        /// P/Invoke declarations for the native SqaAccess library; every use of them goes through
        /// the static members of the outer class.
        /// </summary>
        private static class Lib
        {

            [DllImport("SqaAccess")]
            public static extern void SetTargetHost(string host);

            [DllImport("SqaAccess")]
            public static extern void GetTargetHost(StringBuilder buffer, int buffer_size);

            [DllImport("SqaAccess")]
            public static extern void SetTargetPort(int port);

            [DllImport("SqaAccess")]
            public static extern int GetTargetPort();

            [DllImport("SqaAccess")]
            public static extern void ConnectServer();

            [DllImport("SqaAccess")]
            public static extern void DisconnectServer();

            [DllImport("SqaAccess")]
            public static extern int GetServerConnectionState();

            [DllImport("SqaAccess")]
            public static extern int GetApplicationCount();

            [DllImport("SqaAccess")]
            public static extern int GetApplicationNameAndID(int index, StringBuilder buffer, int buffer_size);

            [DllImport("SqaAccess")]
            public static extern void Cleanup();

        }

        #endregion

        public static string TargetHost
        {
            get
            {
                StringBuilder sb = new StringBuilder(BUFFER_SIZE);
                // The builder's capacity is passed as the limit the native call may fill.
                Lib.GetTargetHost(sb, sb.Capacity);
                return sb.ToString();
            }
            set
            {
                Lib.SetTargetHost(value);
            }
        }

        public static int TargetPort
        {
            get
            {
                return Lib.GetTargetPort();
            }
            set
            {
                Lib.SetTargetPort(value);
            }
        }

        /// <summary>
        /// Issues ConnectServer on every call; nothing is checked here, so read State to learn the
        /// outcome.
        /// </summary>
        public static void EnsureConnected()
        {
            Lib.ConnectServer();
        }

        public static void Disconnect()
        {
            Lib.DisconnectServer();
        }

        public enum ConnectionState
        {
            Connected = 0, Disconnected = 1, Failed = 2
        }

        /// <summary>
        /// Maps the native return value: any negative number becomes Failed, zero becomes
        /// Disconnected and any positive number Connected. For example, native 1 yields Connected,
        /// whose enum value is 0.
        /// </summary>
        public static ConnectionState State
        {
            get
            {
                int state = Lib.GetServerConnectionState();
                if (state < 0)
                {
                    return ConnectionState.Failed;
                }
                if (state == 0)
                {
                    return ConnectionState.Disconnected;
                }
                return ConnectionState.Connected;
            }
        }

        /// <summary>
        /// Immutable pair of an application's ID and name, as reported by the native library.
        /// </summary>
        public class ApplicationInfo
        {
            public readonly int ID;
            public readonly string Name;

            internal ApplicationInfo(int id, string name)
            {
                this.ID = id;
                this.Name = name;
            }
        }

        /// <summary>
        /// Connects first, then reads the count and fetches each entry by index. Entries whose
        /// returned ID is negative are skipped, so the list can be shorter than the count.
        /// </summary>
        public static List<ApplicationInfo> GetRunningApplications()
        {
            EnsureConnected();
            var apps = new List<ApplicationInfo>();
            int count = Lib.GetApplicationCount();
            StringBuilder buffer = new StringBuilder(BUFFER_SIZE);
            for (int n_applicaton = 0; n_applicaton < count; n_applicaton++)
            {
                // Clear keeps the capacity, so each call is offered the same size and no text from
                // the previous name remains.
                buffer.Clear();
                int app_id = Lib.GetApplicationNameAndID(n_applicaton, buffer, buffer.Capacity);
                if (app_id >= 0)
                {
                    apps.Add(new ApplicationInfo(app_id, buffer.ToString()));
                }
            }
            return apps;
        }

        /// <summary>
        /// Passes straight through to the native Cleanup.
        /// </summary>
        public static void Cleanup()
        {
            Lib.Cleanup();
        }

    }

}

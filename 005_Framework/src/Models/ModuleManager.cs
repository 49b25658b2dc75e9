using System;
using System.Collections.Generic;
using Framework.ModuleElements;
using Framework.Param;

namespace Framework
{
    public static partial class Models
    {
        /// <summary>
        /// Which module serves each module type (the connect keys chosen), what the equipment
        /// search found per type (index 0 is always NONE, in step with the selection lists), and
        /// the identity of each module found.
        /// </summary>
        public static class ModuleManager
        {
            private static readonly object m_Lock = new object();
            private static readonly Dictionary<ParamBase.ModType, ConnectKey> m_ConnectKeys = new Dictionary<ParamBase.ModType, ConnectKey>();
            private static readonly Dictionary<ParamBase.ModType, List<ConnectKey>> m_Index = new Dictionary<ParamBase.ModType, List<ConnectKey>>();
            private static readonly Dictionary<string, ModuleElement> m_Elements = new Dictionary<string, ModuleElement>();

            /// <summary>
            /// The version text of the instrument's main application, read at connect.
            /// </summary>
            public static string MX190000AVersion { get; set; } = String.Empty;

            /// <summary>
            /// ConnectKey.NONE when no module is chosen for the type.
            /// </summary>
            public static ConnectKey GetConnectKey(ParamBase.ModType type)
            {
                lock (m_Lock)
                {
                    ConnectKey key;
                    return m_ConnectKeys.TryGetValue(type, out key) ? key : ConnectKey.NONE;
                }
            }

            public static void SetConnectKey(ParamBase.ModType type, ConnectKey key)
            {
                lock (m_Lock) { m_ConnectKeys[type] = key ?? ConnectKey.NONE; }
            }

            public static void AddConnectKeyToIndex(ParamBase.ModType type, ConnectKey key)
            {
                lock (m_Lock) { IndexOf(type).Add(key); }
            }

            /// <summary>
            /// The key at a position of the search result for the type; NONE when out of range.
            /// </summary>
            public static ConnectKey GetConnectKeyFromIndex(ParamBase.ModType type, int index)
            {
                lock (m_Lock)
                {
                    List<ConnectKey> list = IndexOf(type);
                    return (index >= 0 && index < list.Count) ? list[index] : ConnectKey.NONE;
                }
            }

            private static List<ConnectKey> IndexOf(ParamBase.ModType type)
            {
                List<ConnectKey> list;
                if (!m_Index.TryGetValue(type, out list))
                {
                    list = new List<ConnectKey> { ConnectKey.NONE };
                    m_Index[type] = list;
                }
                return list;
            }

            public static void SetModuleElement(ConnectKey key, ModuleElement element)
            {
                lock (m_Lock) { m_Elements[key.ModuleId] = element; }
            }

            /// <summary>
            /// The module behind the key (a data interface gives its module); null if unknown.
            /// </summary>
            public static ModuleElement GetModuleElement(ConnectKey key)
            {
                if (key == null || key == ConnectKey.NONE) return null;
                lock (m_Lock)
                {
                    ModuleElement e;
                    return m_Elements.TryGetValue(key.ModuleId, out e) ? e : null;
                }
            }

            public static ModuleElement GetModuleElement(ParamBase.ModType type)
            {
                return GetModuleElement(GetConnectKey(type));
            }

            /// <summary>
            /// Forgets the chosen keys and the modules found.
            /// </summary>
            public static void Clear()
            {
                lock (m_Lock)
                {
                    m_ConnectKeys.Clear();
                    m_Elements.Clear();
                }
            }

            /// <summary>
            /// Forgets the search result lists.
            /// </summary>
            public static void ClearSearchModule()
            {
                lock (m_Lock) { m_Index.Clear(); }
            }

            public static bool checkSiPpgModule()
            {
                ModuleElement e = GetModuleElement(ParamBase.ModType.PPG);
                return e != null && e.CheckSIModule();
            }
            public static bool checkSiEdModule()
            {
                ModuleElement e = GetModuleElement(ParamBase.ModType.ED);
                return e != null && e.CheckSIModule();
            }
            public static bool checkSiPpgModuleOption(ushort option)
            {
                return checkSiPpgModule() && GetModuleElement(ParamBase.ModType.PPG).IsOption(option);
            }
            public static bool checkSiEdModuleOption(ushort option)
            {
                return checkSiEdModule() && GetModuleElement(ParamBase.ModType.ED).IsOption(option);
            }
            public static bool checkPam4PpgModule()
            {
                ModuleElement e = GetModuleElement(ParamBase.ModType.PPG);
                return e != null && e.CheckPAM4PPGModule();
            }
            public static bool checkPam4EdModule()
            {
                ModuleElement e = GetModuleElement(ParamBase.ModType.ED);
                return e != null && e.CheckPAM4Module() && !e.CheckPAM4PPGModule();
            }

            /// <summary>
            /// A module needed for the job is not chosen.
            /// </summary>
            public class ModuleNotSelectedException : Exception
            {
                public ParamBase.ModType ModType { get; private set; }
                public ModuleNotSelectedException(ParamBase.ModType type)
                    : base("Module not selected: " + type)
                {
                    ModType = type;
                }
            }

            /// <summary>
            /// A chosen module is not in the state the job needs.
            /// </summary>
            public class ModuleBadConditionException : Exception
            {
                public ParamBase.ModType ModType { get; private set; }
                public ModuleBadConditionException(ParamBase.ModType type, string message)
                    : base(type + ": " + message)
                {
                    ModType = type;
                }
            }
        }
    }
}

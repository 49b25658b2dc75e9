/*
 * Turns a module type into a USC using the module manager's connect key. Each instance caches the
 * last connect key and its USC. It checks the key again on every Value read and rebuilds the USC
 * only when the key has changed. The static helpers do the same conversion without caching.
 */
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// モジュールのUSC。接続先が変更になったら、それを変わるものとして返す。
    /// </summary>
    public class ModuleUscProvider : IUSCProvider
    {
        public ModuleUscProvider(ParamBase.ModType module_type)
        {
            m_ModuleType = module_type;
        }

        public ParamBase.ModType ModuleType
        {
            get { return m_ModuleType; }
            set
            {
                m_ModuleType = value;
                updateConnectKey();
            }
        }
        private ParamBase.ModType m_ModuleType;

        public USC Value
        {
            get
            {
                // Resolving the key again on every read lets the returned USC follow the module
                // when its connection moves.
                updateConnectKey();
                return m_LastUSC;
            }
        }

        private void updateConnectKey()
        {
            var connect_key = Models.ModuleManager.GetConnectKey(m_ModuleType);
            if (connect_key != m_LastConnectKey)
            {
                m_LastConnectKey = connect_key;
                m_LastUSC = UscFromConnectKey(m_LastConnectKey);
            }
        }

        private Framework.ModuleElements.ConnectKey m_LastConnectKey;
        /// <summary>
        /// The USC starts empty, and the cached key starts as null, so a module whose connect key
        /// stays null keeps returning USC.Empty.
        /// </summary>
        private USC m_LastUSC = USC.Empty;

        public static USC UscFromModuleType(ParamBase.ModType module_type)
        {
            return UscFromConnectKey(Models.ModuleManager.GetConnectKey(module_type));
        }

        public static USC UscFromConnectKey(
            Framework.ModuleElements.ConnectKey connect_key)
        {
            // A null or NONE key maps to USC.Empty and a system key to USC.System. Other keys fill
            // the fields step by step: the unit number for a unit key, then the slot and channel 1
            // for a module key, then DataIf for a data-interface module key. Fields that are not
            // set keep their defaults.
            if ((connect_key == null)
                || (connect_key == Framework.ModuleElements.ConnectKey.NONE))
            {
                return USC.Empty;
            }

            if ((connect_key is Framework.ModuleElements.ConnectKeySystemUsc))
            {
                return USC.System;
            }

            var usc = new USC();

            var connect_unit = connect_key as Framework.ModuleElements.ConnectKeyUnit;
            if (connect_unit != null)
            {
                usc.UnitNo = (int)connect_unit.UnitNo;

                var connect_module = connect_key as Framework.ModuleElements.ConnectKeyModule;
                if (connect_module != null)
                {
                    usc.SlotNo = (int)connect_module.SlotNo;
                    usc.ChNo = 1; // hard code

                    var connect_dataif = connect_key as Framework.ModuleElements.ConnectKeyDataIFModule;
                    if (connect_dataif != null)
                    {
                        usc.DataIf = (int)connect_dataif.DataIF;
                    }
                }
            }

            return usc;
        }
    } // public class ModuleUscProvider : IUSCProvider
}

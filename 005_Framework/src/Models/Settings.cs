using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using UPDATE_ALLPARAMS_EVENT = Framework.ContBase.UPDATE_ALLPARAMS_EVENT;

namespace Framework
{
    public static partial class Models
    {
        private const string SETTING_ROOT = "Setting";

        /// <summary>
        /// Models whose part of a settings file failed CheckXml; they are not saved again until the
        /// program restarts, so the file keeps what the user had.
        /// </summary>
        private static readonly HashSet<string> m_NoSaveModels = new HashSet<string>();

        /// <summary>
        /// Writes every model that saves to XML, each as one element of its name.
        /// </summary>
        public static bool Save(string fileName)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                XmlElement root = xml.CreateElement(SETTING_ROOT);
                root.SetAttribute("Version", GetVersion());
                root.SetAttribute("Mode", GetCurrentScpiMode());
                xml.AppendChild(root);
                foreach (ModelBase m in GetModels())
                {
                    if (m.GetXmlSave() && !m_NoSaveModels.Contains(m.GetModelName()))
                        root.AppendChild(m.EncodeXml(xml));
                }
                xml.Save(fileName);
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLine("Models", " *** Save " + fileName + ": " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads a file written by Save: each model checks and decodes its element (dependencies
        /// off, as for defaults), then the models are synchronized with the instrument when it is
        /// connected, and the controllers are told.
        /// </summary>
        public static bool Load(string fileName)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.Load(fileName);
            }
            catch (Exception e)
            {
                Log.WriteLine("Models", " *** Load " + fileName + ": " + e.Message);
                return false;
            }
            if (xml.DocumentElement == null || xml.DocumentElement.Name != SETTING_ROOT) return false;

            ForEachCont(c => c.BeforeLoadSettingFile(UPDATE_ALLPARAMS_EVENT.FILE_LOAD));
            bool dependency = GetDisableDependency(), initializing = IsInitializing();
            SetDisableDependency(true);
            SetInitializingState(true);
            try
            {
                foreach (XmlNode node in xml.DocumentElement.ChildNodes)
                {
                    XmlElement el = node as XmlElement;
                    if (el == null) continue;
                    ModelBase m = GetModels().Find(x => x.GetModelName() == el.Name);
                    if (m == null || !m.GetXmlSave()) continue;
                    if (!m.CheckXml(el))
                    {
                        m_NoSaveModels.Add(m.GetModelName());
                        continue;
                    }
                    m.DecodeXml(el);
                }
            }
            finally
            {
                SetDisableDependency(dependency);
                SetInitializingState(initializing);
            }
            bool ret = SyncAllWithUnit(false);
            ForEachCont(c => c.UpdateAllParams(UPDATE_ALLPARAMS_EVENT.FILE_LOAD));
            return ret;
        }

        /// <summary>
        /// Every model back to its defaults, then synchronized with the instrument when connected.
        /// </summary>
        public static void InitAllParams()
        {
            ForEachCont(c => c.BeforeLoadSettingFile(UPDATE_ALLPARAMS_EVENT.INITIALIZE));
            foreach (ModelBase m in GetModels())
            {
                m.SetDefaultSettings();
            }
            SyncAllWithUnit(true);
            ForEachCont(c => c.UpdateAllParams(UPDATE_ALLPARAMS_EVENT.INITIALIZE));
        }

        /// <summary>
        /// The connect's settings step: the models synchronized with the instrument just connected,
        /// and the controllers told as for a load (REMOTE_SETTING).
        /// </summary>
        private static void SyncAllParams()
        {
            ForEachCont(c => c.BeforeLoadSettingFile(UPDATE_ALLPARAMS_EVENT.REMOTE_SETTING));
            SyncAllWithUnit(false);
            ForEachCont(c => c.UpdateAllParams(UPDATE_ALLPARAMS_EVENT.REMOTE_SETTING));
        }

        /// <summary>
        /// Sends the models' settings to the instrument as their SyncType says (init: after
        /// defaults), with the adjusted-unit hooks around it. False when a send failed.
        /// </summary>
        private static bool SyncAllWithUnit(bool init)
        {
            if (!GetConnectOrDisconnect()) return true;
            List<ModelBase> models = GetModels();
            bool sync = IsSynchronizingModelWithUnit();
            SetSynchronizingModelWithUnitState(true);
            try
            {
                models.ForEach(m => m.BeforeAdjustedUnitProc());
                foreach (ModelBase m in models)
                {
                    ModelBase.SyncType t = m.GetSyncType();
                    if (t == ModelBase.SyncType.On
                        || (init && t == ModelBase.SyncType.OffExceptInit)
                        || (!init && t == ModelBase.SyncType.OnExceptInit))
                    {
                        m.SyncWithUnit();
                    }
                }
                models.ForEach(m => m.SyncWithAdjustedUnit());
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLine("Models", " *** Sync: " + e.Message);
                return false;
            }
            finally
            {
                SetSynchronizingModelWithUnitState(sync);
            }
        }

        private static void ForEachCont(Action<ContBase> action)
        {
            foreach (ModelBase m in GetModels())
            {
                ContBase c = Conts.GetCont(m.GetModelName());
                if (c != null) action(c);
            }
        }

        /// <summary>
        /// Writes the header text, then one CSV line per row of a list parameter.
        /// </summary>
        public static bool SaveCsvParamList(string fileName, string model, string listKey, string header)
        {
            try
            {
                Param.ParamList list = GetParamList(model, listKey);
                using (StreamWriter w = new StreamWriter(fileName))
                {
                    if (!string.IsNullOrEmpty(header)) w.WriteLine(header);
                    foreach (List<string> row in list.GetListRows())
                    {
                        w.WriteLine(string.Join(",", row.Select(s => list.ToCsv(s))));
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLine("Models", " *** SaveCsvParamList " + fileName + ": " + e.Message);
                return false;
            }
        }
    }
}

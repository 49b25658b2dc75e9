/*
 * Searches up to three remote connections for units, slots and USB devices, parses each reply into
 * a ModuleElement, and registers it with the module manager under a connect key. It also fills the
 * PPG, ED, Jitter and Noise selection lists, and saves and loads the search selections as XML.
 * SearchExecute runs a fixed order: clear results, drop duplicate unit selections, query each
 * enabled connection, run the derived hook, choose a current list index, then save. The query
 * steps share state through Model parameters and the module manager's current Remote connect key.
 * The query steps set that key before sending, because the key decides which unit or slot a
 * command reaches. Derived classes extend the search and the XML through the virtual hooks.
 */
using Framework.ModuleElements;
using Framework.Param;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleVan.Model.Transaction
{
    public class SearchTransaction : Framework.Transaction.TransactionBase, SearchTransactionInterface
    {
        /// <summary>
        /// Set once in the constructor. It picks between a per-mode config file and the one shared
        /// file in GetSearchConfigFileName.
        /// </summary>
        protected readonly FileNameType m_FileNameType;
        /// <summary>
        /// The extra members are aliases with the same underlying values, so OFF and FILENAME_FIXED
        /// behave exactly as Share, and Name and INSTANCE_NAME exactly as SCPI.
        /// </summary>
        public enum FileNameType
        {
            Share,
            SCPI,
            // The plug-ins' names: one file per mode, or the one shared file.
            Name = SCPI,
            INSTANCE_NAME = SCPI,
            OFF = Share,
            FILENAME_FIXED = Share,
        }
        /// <summary>
        /// m_Model is bound to the "Measure" model only when at least one model is registered;
        /// otherwise it keeps whatever the base constructor set.
        /// </summary>
        public SearchTransaction(FileNameType fileNameType)
            : base(null, "SearchFunction")
        {
            m_FileNameType = fileNameType;

            if (Framework.Models.Size() > 0)
            {
                m_Model = Framework.Models.GetModel("Measure");
            }
        }
        /// <summary>
        /// Load and save both call this, so for the same mode they read and write the same file.
        /// For example, SCPI with mode "X" gives "Search_X.cfg" under the executable path; Share or
        /// any other value gives "Search.cfg".
        /// </summary>
        protected string GetSearchConfigFileName()
        {
            string fileName;
            switch (m_FileNameType)
            {
                case FileNameType.SCPI:
                    fileName = string.Format("Search_{0}.cfg", Framework.Models.GetCurrentScpiMode());
                    break;
                case FileNameType.Share:
                default:
                    fileName = "Search.cfg";
                    break;
            }
            return Framework.Models.ExePath(fileName);
        }

        public override void Execute()
        {
            SearchExecute();
        }
        /// <summary>
        /// Clearing comes first so keys from an earlier search do not stay listed. The duplicate
        /// check runs before querying so a unit chosen twice is searched once. Index selection
        /// needs the filled lists, and saving last stores any enable flags the check switched off.
        /// </summary>
        public void SearchExecute()
        {
            _ClearSearchResult();
            _ClearCustomSearchResult();
            _CheckSelectUnit();
            _SearchFunction();
            _CustomSearchFunction();
            _SetSearchResultIndex();
            SaveSearchSetting();
        }
        /// <summary>
        /// Resets every list to its lone NONE item; the index step then sets each visible list to
        /// "0".
        /// </summary>
        public void ClearSearchExecute()
        {
            _ClearSearchResult();
            _ClearCustomSearchResult();
            _SetSearchResultIndex();
        }
        protected void _SearchFunction()
        {
            // Runs one connection: disabled entries (value 0) are skipped entirely.
            Action<string, ParamEnum, ParamEnum, ParamNum> searchUnit = (connectUnit, selectUnit, protocolUnit, enableUnit) =>
            {
                if (enableUnit.GetValue() != 0)
                {
                    try
                    {
                        // The link is closed before its protocol is changed and reopened. The
                        // protocol text is parsed as an integer plus one, so text "0" becomes PROT
                        // value 1; the unit text is parsed as the connect argument.
                        Framework.Remotes.Disconnect(connectUnit);
                        Framework.Remotes.SetProtocol(connectUnit,
                            (Framework.Remotes.PROT)(int.Parse(protocolUnit.ToString()) + 1));
                        Framework.Remotes.Connect(connectUnit, uint.Parse(selectUnit.ToString()));

                        _SendSearchQuery(connectUnit);
                    }
                    finally
                    {
                        // The link is closed even when a query throws. The exception still
                        // propagates, so a failure on No.1 means No.2 and No.3 are not searched.
                        Framework.Remotes.Disconnect(connectUnit);
                    }
                }
            };
            searchUnit("No.1", Model.GetParamEnum("SQASelectUnit1"), Model.GetParamEnum("SQASelectProtocol1"), Model.GetParamNum("SQASearchEnable1"));
            searchUnit("No.2", Model.GetParamEnum("SQASelectUnit2"), Model.GetParamEnum("SQASelectProtocol2"), Model.GetParamNum("SQASearchEnable2"));
            searchUnit("No.3", Model.GetParamEnum("SQASelectUnit3"), Model.GetParamEnum("SQASelectProtocol3"), Model.GetParamNum("SQASearchEnable3"));
        }
        /// <summary>
        /// Addresses the connection itself (unit number 0) for the common commands, then records
        /// the connection name in SearchConnectUnit so every key built below reads it back.
        /// </summary>
        protected void _SendSearchQuery(string connectUnit)
        {
            ConnectKey connectKey = new ConnectKey(connectUnit, 0);
            Framework.Models.ModuleManager.SetConnectKey(ParamBase.ModType.Remote, connectKey);

            // An identification query with a 3000 timeout, then a status clear and ":SYST:CFUN
            // OFF", all sent before any unit is enumerated.
            Model.Query("*IDN?", ParamBase.ModType.Remote, 3000);
            Model.Send("*CLS", ParamBase.ModType.Remote);
            Model.Send(":SYST:CFUN OFF", ParamBase.ModType.Remote);

            ParamString searchConnectUnit = Model.GetParamString("SearchConnectUnit");
            searchConnectUnit.SetText(connectUnit);

            ParamString searchUnitQuery = Model.GetParamString("SearchUnitQuery");
            ParamULong searchUnitNo = (ParamULong)Model.GetParamNum("SearchUnitNo");
            ParamEnum sqaUnitName;

            // Walks SearchUnitNo from its minimum to its maximum by its step, querying each unit
            // number.
            for (uint i = (uint)searchUnitNo.GetMin(); i <= (uint)searchUnitNo.GetMax(); i += (uint)searchUnitNo.GetStep())
            {
                // Re-set on every pass because the body switches the Remote key to the mainframe
                // key for slot queries.
                Framework.Models.ModuleManager.SetConnectKey(ParamBase.ModType.Remote, connectKey);

                searchUnitNo.SetValue(i);
                // After this call the reply is read from the SearchUnitQuery parameter.
                Model.SendScpiQueryCommand("SearchUnitQuery", 30000);

                // A marker in the reply sets the slot range maximum (8 or 6) and the SQAModelName
                // text before the slot loop below uses them. These settings remain for later units
                // until another marker changes them.
                if (searchUnitQuery.ToString().IndexOf("MP1900", 0) >= 0)
                {
                    ParamULong searchSlotNo_MP1900A = (ParamULong)Model.GetParamNum("SearchSlotNo");
                    searchSlotNo_MP1900A.SetMax(8);
                    sqaUnitName = Model.GetParamEnum("SQAModelName");
                    sqaUnitName.SetText("1");
                }
                if (searchUnitQuery.ToString().IndexOf("MP1800", 0) >= 0)
                {
                    ParamULong searchSlotNo_MP1800A = (ParamULong)Model.GetParamNum("SearchSlotNo");
                    searchSlotNo_MP1800A.SetMax(6);
                    sqaUnitName = Model.GetParamEnum("SQAModelName");
                    sqaUnitName.SetText("0");
                }
                // A reply starting with "NONE" means no unit at this number, so its slots are not
                // queried.
                if (!searchUnitQuery.ToString().StartsWith("NONE"))
                {
                    // The mainframe is registered under (connection, unit number), and the Remote
                    // key is then moved to it so the slot queries address this unit.
                    ConnectKey connectKeyMainFrame = new ConnectKey(searchConnectUnit.ToString(), (uint)searchUnitNo.GetValue());
                    ModuleElement moduleElementMainFrame = _ParseSearchQuery(searchUnitQuery.ToString());
                    SetNewModuleElement(connectKeyMainFrame, moduleElementMainFrame);
                    Framework.Models.ModuleManager.SetConnectKey(ParamBase.ModType.Remote, connectKeyMainFrame);

                    ParamString searchSlotQuery = Model.GetParamString("SearchSlotQuery");
                    ParamULong searchSlotNo = (ParamULong)Model.GetParamNum("SearchSlotNo");

                    // Every slot in the range is queried. A slot reply starting with "NONE" parses
                    // to null, and SetNewModuleElement then ignores it.
                    for (uint j = (uint)searchSlotNo.GetMin(); j <= (uint)searchSlotNo.GetMax(); j += (uint)searchSlotNo.GetStep())
                    {
                        searchSlotNo.SetValue(j);
                        Model.SendScpiQueryCommand("SearchSlotQuery", 30000);
                        // Slot keys carry connection, unit and slot numbers; SetNewModuleElement
                        // requires this key type for modules with data interfaces.
                        ConnectKey connectKeyModule = new ConnectKeyModule(searchConnectUnit.ToString(), (uint)searchUnitNo.GetValue(), (uint)searchSlotNo.GetValue());
                        ModuleElement moduleElementModule = _ParseSearchQuery(searchSlotQuery.ToString());
                        SetNewModuleElement(connectKeyModule, moduleElementModule);
                    }
                }
            }

            //Forced restore of MainMain
            Framework.Models.ModuleManager.SetConnectKey(ParamBase.ModType.Remote, new ConnectKey(connectUnit, 1));
            //Search USB1
            ParamString searchUSBIndexQuery = Model.GetParamString("SearchUSBIndexQuery");
            // The reply is a comma list with one entry per USB position, and "NONE" marks an empty
            // one.
            Model.SendScpiQueryCommand("SearchUSBIndexQuery", 30000);

            ParamString searchUSBQuery = Model.GetParamString("SearchUSBQuery");
            ParamULong searchUSBNo = (ParamULong)Model.GetParamNum("SearchUSBNo");

            char[] delimiterChars = { ',' };
            // Position i reads entry i-1, so a range starting at 1 maps to the first entry. For
            // example, "NONE,A" over 1..2 queries only USB 2.
            string[] usbIndex_Array = searchUSBIndexQuery.ToString().Split(delimiterChars);
            for (uint i = (uint)searchUSBNo.GetMin(); i <= (uint)searchUSBNo.GetMax(); i += (uint)searchUSBNo.GetStep())
            {
                searchUSBNo.SetValue(i);
                if (usbIndex_Array[i - 1] != "NONE")
                {
                    Model.SendScpiQueryCommand("SearchUSBQuery", 30000);
                    ConnectKey connectKeyUSB = new ConnectKeyUSB(searchConnectUnit.ToString(), (uint)searchUSBNo.GetValue());
                    ModuleElement moduleElementUSB = _ParseSearchQuery(searchUSBQuery.ToString());
                    SetNewModuleElement(connectKeyUSB, moduleElementUSB);
                }
            }
            // Leaves the Remote key at ConnectKey.NONE after this connection, rather than at the
            // last USB or mainframe key.
            Framework.Models.ModuleManager.SetConnectKey(ParamBase.ModType.Remote, ConnectKey.NONE);
        }
        /// <summary>
        /// Reads comma fields by position: 0 is the product ("NONE" returns null), 1 is the module
        /// name, and 2 is the frequency. From field 3 on, only "OPT" fields count. For example,
        /// "A,B,32.0,OPT001,OPT010" gives product A, module B, frequency 320 and options [1, 10].
        /// </summary>
        protected ModuleElement _ParseSearchQuery(string queryText)
        {
            string productName = null;
            string moduleName = null;
            ulong specFrequency = 0;
            List<ushort> moduleOptions = new List<ushort>();
            char[] delimiterChars = { ',' };
            // An empty reply splits into one empty field, so it yields a module with an empty
            // product name, not null.
            string[] moduleData = queryText.Split(delimiterChars);
            for (int k = 0; k < moduleData.Length; k++)
            {
                switch (k)
                {
                    case 0:
                        if (moduleData[k] == "NONE")
                        {
                            return null;
                        }
                        productName = moduleData[k];
                        break;
                    case 1:
                        moduleName = moduleData[k];
                        break;
                    case 2:
                        // A dash-only frequency field is replaced by 999999 instead of being
                        // parsed.
                        if (moduleData[k] == "----------")
                        {
                            specFrequency = 999999;
                        }
                        else
                        {
                            // Dots are removed, not treated as a decimal point, so "28.100"
                            // becomes 28100. Non-digit text throws FormatException.
                            specFrequency = ulong.Parse(moduleData[k].Replace(".", ""));
                        }
                        break;
                    default:
                        // The three-letter prefix is removed before parsing, so "OPT012" becomes
                        // option 12. Fields without that prefix are ignored.
                        if (moduleData[k].StartsWith("OPT"))
                        {
                            ushort option_No = ushort.Parse(moduleData[k].Remove(0, 3));
                            moduleOptions.Add(option_No);
                        }
                        break;
                }
            }
            ModuleElement newModule = new ModuleElement(productName, moduleName, specFrequency, moduleOptions.ToArray());
            return newModule;
        }

        /// <summary>
        /// Every key is added to the manager's index for its type. Only the four listed types also
        /// get a visible list item, named itemName or, when null, the key's own text.
        /// </summary>
        protected void _addConnectKey(ParamBase.ModType type, ConnectKey ckey, string itemName = null)
        {
            ParamEnum paramEnum;
            switch (type)
            {
                case ParamBase.ModType.PPG:
                    paramEnum = Model.GetParamEnum("SQASelectPPG");
                    break;
                case ParamBase.ModType.ED:
                    paramEnum = Model.GetParamEnum("SQASelectED");
                    break;
                case ParamBase.ModType.Jitter:
                    paramEnum = Model.GetParamEnum("SQASelectJitter");
                    break;
                case ParamBase.ModType.Noise:
                    paramEnum = Model.GetParamEnum("SQASelectNoise");
                    break;
                default:
                    paramEnum = null;
                    break;
            }
            // The index append and the list append must stay paired: _SetSearchResultIndex treats
            // list position i and GetConnectKeyFromIndex(type, i) as the same key.
            Framework.Models.ModuleManager.AddConnectKeyToIndex(type, ckey);

            if (paramEnum != null)
            {
                if (itemName == null)
                {
                    itemName = ckey.ToString();
                }
                paramEnum.AddItem(itemName);
            }
        }
        /// <summary>
        /// Null arguments, which come from "NONE" replies, are ignored silently.
        /// </summary>
        protected void SetNewModuleElement(ConnectKey connectKey, ModuleElement moduleElement)
        {
            if (connectKey == null || moduleElement == null)
            {
                return;
            }
            Framework.Models.ModuleManager.SetModuleElement(connectKey, moduleElement);

            // A module with no data interfaces is indexed under its own key. Otherwise one key per
            // interface is added instead, and that requires a slot key; a mainframe or USB key
            // reaching here throws NotSupportedException.
            if (moduleElement.GetMaxDataIF() == 0)
            {
                _addConnectKey(moduleElement.GetModuleType(), connectKey);
            }
            else
            {
                ConnectKeyModule connectKeyModule = connectKey as ConnectKeyModule;
                if (connectKeyModule == null)
                {
                    throw new NotSupportedException();
                }
                _SetDataIFConnectKey(connectKeyModule, moduleElement);
            }
        }
        /// <summary>
        /// Interfaces are numbered from 1 to GetMaxDataIF.
        /// </summary>
        protected virtual void _SetDataIFConnectKey(ConnectKeyModule moduleKey, ModuleElement moduleElement)
        {
            for (uint i = 1; i <= moduleElement.GetMaxDataIF(); ++i)
            {
                // PAM4 modules get two keys per interface, low then high. For example, two
                // interfaces give four keys in the order 1 low, 1 high, 2 low, 2 high.
                if (moduleElement.CheckPAM4Module())
                {
                    ConnectKeyPAM4Module pam4LowPort = new ConnectKeyPAM4Module(moduleKey.ConnectUnit, moduleKey.UnitNo, moduleKey.SlotNo, i, ConnectKeyPAM4Module.ModulationType.PAM4Low);
                    _addConnectKey(moduleElement.GetModuleType(), pam4LowPort);
                    ConnectKeyPAM4Module pam4HighPort = new ConnectKeyPAM4Module(moduleKey.ConnectUnit, moduleKey.UnitNo, moduleKey.SlotNo, i, ConnectKeyPAM4Module.ModulationType.PAM4High);
                    _addConnectKey(moduleElement.GetModuleType(), pam4HighPort);
                }
                else
                {
                    ConnectKeyDataIFModule connectKeyDataIFModule = new ConnectKeyDataIFModule(moduleKey.ConnectUnit, moduleKey.UnitNo, moduleKey.SlotNo, i);
                    _addConnectKey(moduleElement.GetModuleType(), connectKeyDataIFModule);
                }
            }
        }
        /// <summary>
        /// Runs after the three connections are searched and before indices are chosen, so keys it
        /// adds through _addConnectKey are candidates for selection.
        /// </summary>
        protected virtual void _CustomSearchFunction()
        {
            //派生クラスの独自処理なので処理内容無し
        }
        /// <summary>
        /// Clears the manager's keys and searched modules, and leaves each list with only a NONE
        /// item. That keeps index 0 meaning "no key", and a count of one means nothing was found.
        /// </summary>
        protected void _ClearSearchResult()
        {
            Action<ParamEnum> removeItem = (param) =>
            {
                param.ClearItem();
                param.AddItem((ConnectKey.NONE).ToString());
            };
            // Clearing the manager here keeps its indices in step with the lists rebuilt below.
            Framework.Models.ModuleManager.Clear();
            Framework.Models.ModuleManager.ClearSearchModule();

            removeItem(Model.GetParamEnum("SQASelectPPG"));
            removeItem(Model.GetParamEnum("SQASelectED"));
            removeItem(Model.GetParamEnum("SQASelectJitter"));
            removeItem(Model.GetParamEnum("SQASelectNoise"));
        }
        /// <summary>
        /// Runs after the base clear in both SearchExecute and ClearSearchExecute.
        /// </summary>
        protected virtual void _ClearCustomSearchResult()
        {
            //派生クラスの独自処理なので処理内容無し
        }
        /// <summary>
        /// When two enabled entries pick the same unit index, the higher-numbered one is disabled.
        /// For example, if all three pick the same unit, pair (1,2) disables 2, pair (1,3) disables
        /// 3, and pair (2,3) then does nothing, so only No.1 is searched.
        /// </summary>
        protected void _CheckSelectUnit()
        {
            Action<ParamEnum, ParamNum, ParamEnum, ParamNum> unitSelectionCheck = (sourceEnum, sourceEnable, targetEnum, targetEnable) =>
            {
                if (sourceEnum.GetItemIndex() == targetEnum.GetItemIndex()
                    && sourceEnable.GetValue() != 0 && targetEnable.GetValue() != 0)
                {
                    targetEnable.SetValue(0);
                }
            };
            ParamEnum Unit1 = Model.GetParamEnum("SQASelectUnit1");
            ParamEnum Unit2 = Model.GetParamEnum("SQASelectUnit2");
            ParamEnum Unit3 = Model.GetParamEnum("SQASelectUnit3");
            ParamNum Unit1en = Model.GetParamNum("SQASearchEnable1");
            ParamNum Unit2en = Model.GetParamNum("SQASearchEnable2");
            ParamNum Unit3en = Model.GetParamNum("SQASearchEnable3");

            unitSelectionCheck(Unit1, Unit1en, Unit2, Unit2en);
            unitSelectionCheck(Unit1, Unit1en, Unit3, Unit3en);
            unitSelectionCheck(Unit2, Unit2en, Unit3, Unit3en);
        }
        /// <summary>
        /// For each list, it keeps the previously current key if that key is still found and
        /// visible. Otherwise it falls back to the first visible real item, and failing that to
        /// NONE.
        /// </summary>
        protected void _SetSearchResultIndex()
        {
            Action<ParamBase.ModType> setCurrentResultIndex = (modtype) =>
            {
                ParamEnum connectKeyEnum;
                ParamString currentConnectKey;
                switch (modtype)
                {
                    case ParamBase.ModType.PPG:
                        connectKeyEnum = Model.GetParamEnum("SQASelectPPG");
                        currentConnectKey = Model.GetParamString("PPGConnectKeyText");
                        break;
                    case ParamBase.ModType.ED:
                        connectKeyEnum = Model.GetParamEnum("SQASelectED");
                        currentConnectKey = Model.GetParamString("EDConnectKeyText");
                        break;
                    case ParamBase.ModType.Jitter:
                        connectKeyEnum = Model.GetParamEnum("SQASelectJitter");
                        currentConnectKey = Model.GetParamString("JitterConnectKeyText");
                        break;
                    case ParamBase.ModType.Noise:
                        connectKeyEnum = Model.GetParamEnum("SQASelectNoise");
                        currentConnectKey = Model.GetParamString("NoiseConnectKeyText");
                        break;
                    default:
                        // Only the four types passed below reach this switch.
                        throw new NotSupportedException(modtype + "is Not Supported.");
                }

                //not display
                if (!connectKeyEnum.GetEnable())
                {
                    // Hidden lists keep their current index unchanged.
                    return;
                }

                //連携受信側モジュールが未検出か
                //there is no signal to Measure Module
                if (connectKeyEnum.GetItems().Count <= 1)
                {
                    // Only the NONE item exists, so it is selected.
                    connectKeyEnum.SetText("0");
                    return;
                }

                // Items and indexed keys are compared by position, relying on _addConnectKey
                // adding them in pairs.
                int connectKeyCount = connectKeyEnum.GetItems().Count;
                string current_ConnectKey_Str = currentConnectKey.ToString();

                // Matching is by text against the stored current key. For example, with items
                // [NONE, A, B] and current text equal to B's key, index "2" is selected.
                for (int i = 0; i < connectKeyCount; i++)
                {
                    if (current_ConnectKey_Str == Framework.Models.ModuleManager.GetConnectKeyFromIndex(modtype, i).ToString())
                    {
                        // A match on a hidden item abandons the search and goes to the fallback
                        // rather than selecting it.
                        if (!connectKeyEnum.IsItemVisible(i)) { break; }
                        connectKeyEnum.SetText(i.ToString());
                        return;
                    }
                }

                // The fallback starts at 1 to skip NONE.
                for (int i = 1; i < connectKeyCount; i++)
                {
                    if (connectKeyEnum.IsItemVisible(i))
                    {
                        connectKeyEnum.SetText(i.ToString());
                        return;
                    }
                }
                // Reached only when no real item is visible.
                connectKeyEnum.SetText("0");
            };

            setCurrentResultIndex(ParamBase.ModType.PPG);
            setCurrentResultIndex(ParamBase.ModType.ED);
            setCurrentResultIndex(ParamBase.ModType.Jitter);
            setCurrentResultIndex(ParamBase.ModType.Noise);
        }

        /// <summary>
        /// Any failure is swallowed, and the settings stay as they were. Such failures include a
        /// missing file, a missing "Search" root (passed on as null and then failing in the loop),
        /// or a bad number in the file.
        /// </summary>
        public void LoadSearchSetting()
        {
            try
            {
                var d = XDocument.Load(GetSearchConfigFileName());// read Search.cfg
                var search_top = d.Element("Search");
                _LoadSearchSetting(search_top);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Applies all three entries only if every value is present and each unit index fits the
        /// current unit list. Otherwise it changes nothing.
        /// </summary>
        protected virtual void _LoadSearchSetting(XElement search_top)
        {
            List<string> SearchEnable = new List<string>();
            List<string> SelectProtocol = new List<string>();
            List<string> SelectUnit = new List<string>();

            // Each child contributes its No1 to No3 attributes in order. A missing attribute
            // throws on .Value and is skipped, leaving that list short.
            foreach (var cur in search_top.Elements())
            {
                // Elements with other names fill this throwaway list, so they are ignored.
                List<string> target = new List<string>();
                switch (cur.Name.ToString())
                {
                    case "SearchEnable":
                        target = SearchEnable;
                        break;

                    case "SelectProtocol":
                        target = SelectProtocol;
                        break;

                    case "SelectUnit":
                        target = SelectUnit;
                        break;
                }
                try
                {
                    target.Add(cur.Attribute("No1").Value);
                }
                catch (Exception) { }

                try
                {
                    target.Add(cur.Attribute("No2").Value);
                }
                catch (Exception) { }

                try
                {
                    target.Add(cur.Attribute("No3").Value);
                }
                catch (Exception) { }
            }

            // A list must hold exactly three values. A repeated element adds six, and a missing
            // attribute leaves fewer, so either case rejects the whole file.
            if (!(SearchEnable.Count == 3 && SelectProtocol.Count == 3 && SelectUnit.Count == 3))
            {
                return;
            }
            // Saved unit indices are checked against the current item count. For example, a saved
            // "2" with only two units listed rejects the load.
            for (int i = 1; i <= 3;i++ )
            {
                if (int.Parse(SelectUnit[i-1]) >= Framework.Models.GetParamEnum("Measure", "SQASelectUnit"+i).GetItems().Count)
                {
                    return;
                }
            }
            // Values are written as text: enable flags as numbers, and protocol and unit as item
            // indices, matching what _SaveSearchSetting stores.
            for (int i = 1; i <= 3; i++)
            {
                Framework.Models.GetParamNum("Measure", "SQASearchEnable" + i).SetText(SearchEnable[i - 1]);
                Framework.Models.GetParamEnum("Measure", "SQASelectProtocol" + i).SetText(SelectProtocol[i - 1]);
                Framework.Models.GetParamEnum("Measure", "SQASelectUnit" + i).SetText(SelectUnit[i - 1]);
            }
        }
        /// <summary>
        /// Enable flags are stored as their text and selections as item indices, which is the form
        /// _LoadSearchSetting checks against item counts.
        /// </summary>
        protected virtual void _SaveSearchSetting(XElement search_top)
        {
            search_top.Add(new XElement("SearchEnable", new XAttribute("No1", Framework.Models.GetParamNum("Measure", "SQASearchEnable1").ToString()),
                                                        new XAttribute("No2", Framework.Models.GetParamNum("Measure", "SQASearchEnable2").ToString()),
                                                        new XAttribute("No3", Framework.Models.GetParamNum("Measure", "SQASearchEnable3").ToString())));
            search_top.Add(new XElement("SelectProtocol", new XAttribute("No1", Framework.Models.GetParamEnum("Measure", "SQASelectProtocol1").GetItemIndex()),
                                                          new XAttribute("No2", Framework.Models.GetParamEnum("Measure", "SQASelectProtocol2").GetItemIndex()),
                                                          new XAttribute("No3", Framework.Models.GetParamEnum("Measure", "SQASelectProtocol3").GetItemIndex())));
            search_top.Add(new XElement("SelectUnit", new XAttribute("No1", Framework.Models.GetParamEnum("Measure", "SQASelectUnit1").GetItemIndex()),
                                                      new XAttribute("No2", Framework.Models.GetParamEnum("Measure", "SQASelectUnit2").GetItemIndex()),
                                                      new XAttribute("No3", Framework.Models.GetParamEnum("Measure", "SQASelectUnit3").GetItemIndex())));
        }

        /// <summary>
        /// A new document is built each time, so the file is overwritten with only what
        /// _SaveSearchSetting adds.
        /// </summary>
        public void SaveSearchSetting()
        {
            XDocument d = new XDocument();
            var search_top = new XElement("Search");
            try
            {
                _SaveSearchSetting(search_top);
                d.Add(search_top);
                // Errors from building or writing are swallowed. Because SearchExecute saves last,
                // a failed save does not undo the search results.
                d.Save(GetSearchConfigFileName());
            }
            catch (Exception) { }
        }
    }
}

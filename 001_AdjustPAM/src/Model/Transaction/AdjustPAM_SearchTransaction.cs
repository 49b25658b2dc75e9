/*
 * Specializes the search step for PAM adjustment in three ways: which connection keys each found
 * module contributes, the lists of pattern-generator choices in the equipment setup, and an extra
 * saved setting. The key builder registers either one licensed PAM4 key or paired data-interface
 * keys, and falls back to the base for other modules. The custom search refills four
 * equipment-setup lists from the SQASelectPPG items and refreshes their views, which the clear
 * step later empties. The load and save overrides run the base first and then read or write a
 * LinearSelect element.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using ElleVan.Model.Transaction;
using AdjustPAM.Model;

namespace AdjustPAM.Model.Transaction
{
    class AdjustPAM_SearchTransaction : SearchTransaction
    {
        public AdjustPAM_SearchTransaction(SearchTransaction.FileNameType fileNameType)
            : base(fileNameType)
        {
        }

        /// <summary>
        /// Chooses how a detected module is exposed as connection keys. PPG or DA2M48G55_TR55G
        /// modules report PAM4 through flag1 or flag2, and flag3 is set by any license state other
        /// than "Non-Licensed". PAM4 with a license gives one key for Data1 and returns. A PAM4
        /// module without a license falls through to the pairing below.
        /// </summary>
        protected override void _SetDataIFConnectKey(
            ConnectKeyModule moduleKey,
            ModuleElement moduleElement)
        {
            bool flag1 = false;
            bool flag2 = false;
            bool flag3 = false;
            if (moduleElement.GetModuleType() == ParamBase.ModType.PPG && moduleElement.CheckPAM4Module())
                flag1 = true;
            else if (moduleElement.GetModuleType() == ParamBase.ModType.DA2M48G55_TR55G && moduleElement.CheckPAM4Module())
                flag2 = true;
            if (Models.GetLicenseType("L_CYLATRO") != "Non-Licensed")
                flag3 = true;
            if (flag1 || flag2)
            {
                if (flag3)
                {
                    // The key is built from the module's unit and slot with index 1. A null
                    // description is passed, unlike the paired keys below.
                    ConnectKeyPAM4Module connectKeyPAM4Module = new ConnectKeyPAM4Module(((ConnectKey)moduleKey).ConnectUnit, ((ConnectKeyUnit)moduleKey).UnitNo, moduleKey.SlotNo, 1U, ConnectKeyPAM4Module.ModulationType.Data1);
                    this._addConnectKey(moduleElement.GetModuleType(), (ConnectKey)connectKeyPAM4Module, (string)null);
                    return;
                }
            }
            if (moduleElement.GetModuleType() == ParamBase.ModType.PPG || moduleElement.GetModuleType() == ParamBase.ModType.DA2M48G55_TR55G)
            {
                // Each even index closes a pair and registers the key for the odd index before it.
                // With four interfaces, index 2 gives key 1 "Data1,2" and index 4 gives key 3
                // "Data3,4". With an odd count, the last interface gets no key. A count of zero
                // adds nothing.
                for (uint index = 1; index <= moduleElement.GetMaxDataIF(); ++index)
                {
                    if (index % 2U == 0U)
                    {
                        ConnectKeyDataIFModule key = new ConnectKeyDataIFModule(moduleKey.ConnectUnit, moduleKey.UnitNo, moduleKey.SlotNo, index - 1U);
                        string description = string.Format("{0} Data{1},{2}({3}:Unit{4}:Slot{5})", moduleElement.ModuleName, index - 1U, index, key.ConnectUnit, key.UnitNo, key.SlotNo);
                        this._addConnectKey(moduleElement.GetModuleType(), key, description);
                    }
                    else
                    {
                        // For DA2M48G55_TR55G only, index 1 also adds the base class's keys next
                        // to the paired ones.
                        if (index == 1U && moduleElement.GetModuleType() == ParamBase.ModType.DA2M48G55_TR55G)
                            base._SetDataIFConnectKey(moduleKey, moduleElement);
                    }
                }
            }
            else
                base._SetDataIFConnectKey(moduleKey, moduleElement);
        }

		/// <summary>
		/// Rebuilds the equipment-setup lists from the current SQASelectPPG items, then sets which
		/// SQASelectPPG and SQASelectED items can be chosen.
		/// </summary>
		protected override void _CustomSearchFunction()
        {          
            ParamEnum paramEnum1 = this.Model.GetParamEnum("SQASelectPPG");
            ParamEnum paramEnum2 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectInput3");
            ParamEnum paramEnum3 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput34");
            ParamEnum paramEnum4 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput56");
            ParamEnum paramEnum5 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput78");

            // The lists are cleared first so that repeated searches do not add the items twice.
            paramEnum2.ClearItem();
            paramEnum3.ClearItem();
            paramEnum4.ClearItem();
            paramEnum5.ClearItem();
            foreach (ParamEnum.ITEM index in paramEnum1.GetItems())
            {
                // Input3 shows the connection key of the PPG at each item index. The three linear
                // lists copy the item text.
                ConnectKey connectKeyFromIndex = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.PPG, index.ItemIndex);
                paramEnum2.AddItem(connectKeyFromIndex.ToString());
                paramEnum3.AddItem(index.ToString());
                paramEnum4.AddItem(index.ToString());
                paramEnum5.AddItem(index.ToString());
            }
            // The views are re-initialized after the items change, so the controls show the new
            // lists.
            Conts.GetCont("AdjustPAM_EquipmentSetup").InitializeView("PPGSelectInput3");
            Conts.GetCont("AdjustPAM_EquipmentSetup").InitializeView("PPGSelectLinearInput34");
            Conts.GetCont("AdjustPAM_EquipmentSetup").InitializeView("PPGSelectLinearInput56");
            Conts.GetCont("AdjustPAM_EquipmentSetup").InitializeView("PPGSelectLinearInput78");

            {
                ParamEnum param_noOfG0375A = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "NumberOfG0375A");
                // Any G0375A count other than "0" locks SQASelectPPG and forces it to "1".
                if (param_noOfG0375A.ToString() != "0")
                {
                    paramEnum1.SetEnable(false);
                    paramEnum1.SetText("1");
                }
                else
                {
                    paramEnum1.SetEnable(true);
                }

                //	SQASelectEDのNone以外選択可否
                string g0376ASelect = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
                {
                    ParamEnum paramEnum = this.Model.GetParamEnum("SQASelectED");
                    // Entries containing "None" stay visible. With G0376ASelect set to "None",
                    // entries containing "Data1,2" are hidden and all others are shown. With any
                    // other selection, only the "Data1,2" entries are shown besides "None". Items
                    // are looked up by their index converted to text.
                    for (int j = 0; j < paramEnum.GetItems().Count(); j++)
                    {
                        string itemText = paramEnum.GetItemText(j.ToString());
                        if (itemText.Contains("None"))
                        {
                            paramEnum.SetItemVisible(j, true);
                        }
                        else if (g0376ASelect == "None")
                        {
                            if (itemText.Contains("Data1,2"))
                            {
                                paramEnum.SetItemVisible(j, false);
                            }
                            else if (itemText.Contains("PAM4"))
                            {
                                paramEnum.SetItemVisible(j, true);
                            }
                            else
                            {
                                paramEnum.SetItemVisible(j, true);
                            }
                        }
                        else if (itemText.Contains("Data1,2"))
                        {
                            paramEnum.SetItemVisible(j, true);
                        }
                        else
                        {
                            paramEnum.SetItemVisible(j, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the same four lists that the custom search fills. Their views are not
        /// re-initialized here.
        /// </summary>
        protected override void _ClearCustomSearchResult()
        {
            ParamEnum e1 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectInput3");
            ParamEnum e2 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput34");
            ParamEnum e3 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput56");
            ParamEnum e4 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput78");

            e1.ClearItem();
            e2.ClearItem();
            e3.ClearItem();
            e4.ClearItem();
        }
        /// <summary>
        /// The base settings are loaded before LinearSelect. If search_top has no LinearSelect
        /// child, inst is null and reading Value throws.
        /// </summary>
        protected override void _LoadSearchSetting(XElement search_top)
        {
            base._LoadSearchSetting(search_top);

            ParamEnum param = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
            XElement inst = search_top.Element("LinearSelect");
            param.SetText(inst.Value);
        }

        /// <summary>
        /// The element name must match the one read in _LoadSearchSetting so that a saved value can
        /// be restored.
        /// </summary>
        protected override void _SaveSearchSetting(XElement search_top)
        {
            base._SaveSearchSetting(search_top);

            ParamEnum param = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
            XElement e = new XElement("LinearSelect");
            e.Value = param.ToString();
            search_top.Add(e);
        }

        public bool IsNoiseGeneratorExists()
        {
            ConnectKey c = Models.ModuleManager.GetConnectKey(ParamBase.ModType.DA2M48G55_NG);
            // Casting both sides to object forces a reference comparison with the ConnectKey.NONE
            // sentinel, so an overloaded equality operator is not used. Any other key counts as a
            // noise generator being present.
            if ((object)c == (object)ConnectKey.NONE)
            {
                return false;
            }
            return true;
        }
    }
}

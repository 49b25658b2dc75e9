/*
 * Builds the PAM pattern choice list from the ED module when a connection is set up. ConnectSetup
 * must run to fill it. It empties the PAMPatternSelect enum, uses judgePAMEnable to decide whether
 * PAM patterns apply, and if so asks the ED for the pattern count and each label. The enum's
 * enabled state is driven separately, by changes to SetSQA's CylatroMeasTypeSelect.
 */
using System.Windows.Forms;
using Framework;
using Framework.Param;
using Framework.ModuleElements;


namespace ElleVan.Model
{
    class Model_PAMSet : ModelBase
    {
        /// <summary>
        /// Result of the last judgePAMEnable call made in ConnectSetup, and false until
        /// ConnectSetup first runs.
        /// </summary>
        private bool m_PAMEnable;

        public bool PAMEnable
        {
            get { return m_PAMEnable; }
        }
        public Model_PAMSet(string key)
            : base(true, SyncType.ONCE, key)
        {
            ParamEnum enump0;
            enump0 = new ParamEnum("PAMPatternSelect", 0);
            enump0.SetSaveAsString(true);
            // Starts with one empty item so the enum is not empty before ConnectSetup fills it.
            enump0.AddItem("");


            // Enabled only while SetSQA's CylatroMeasTypeSelect text is "1". Any other value disables
            // it.
            enump0.SetDependentParamChanged((param, modelname, key2, abc2) =>
            {
                if (modelname == "SetSQA" && key2 == "CylatroMeasTypeSelect")
                {
                    ParamEnum enumParam = param as ParamEnum;
                    if (abc2 == "1")
                    {
                        enumParam.SetEnable(true);
                    }
                    else
                    {
                        enumParam.SetEnable(false);
                    }
                    return true;
                }
                return false;
            });
            this.Add(enump0);
        }

        public void ConnectSetup()
        {
            var enump0 = GetParamEnum("PAMPatternSelect");
            // Selection is reset and all items are dropped, so labels from an earlier connection
            // never remain.
            enump0.SetDefault();
            enump0.ClearItem();
            m_PAMEnable = judgePAMEnable();
            if (m_PAMEnable)
            {
                string str = Query(":SENSe:PATTern:PAM:LIST:COUNt?", ParamBase.ModType.ED, 30000);
                int n;
                // A count reply that is not an integer adds no labels. Labels are fetched by
                // 1-based index, so a count of 3 queries the list with 1, 2 and 3. Each label is
                // shown as it is and stored with surrounding quotes as its value.
                if (int.TryParse(str, out n))
                {
                    for (int i = 1; i <= n; i++)
                    {
                        string ppgpatternlabel = Query(":SENSe:PATTern:PAM:LIST? " + i, ParamBase.ModType.ED, 30000);
                        enump0.AddItem(ppgpatternlabel, "\"" + ppgpatternlabel + "\"");
                    }
                }
            }
            // Keeps at least one item, the empty one, when PAM is off or no label came back.
            if (enump0.GetItems().Count == 0)
            {
                enump0.AddItem("");
            }

            Conts.GetCont("PAMSet").InitializeView("PAMPatternSelect");
        }

        /// <summary>
        /// True only when the SCPI mode is JTOL or APAM, an ED module is connected, and that
        /// module's name is MU183040B, MU183041B or MU195040A. Any failed check returns false at
        /// once.
        /// </summary>
        private bool judgePAMEnable()
        {
            string currentmode = Models.GetCurrentScpiMode();
            switch (currentmode)
            {
                case "JTOL":
                case "APAM":
                    break;
                default:
                    return false;
            }
            var connectkey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED);
            if (connectkey == ConnectKey.NONE)
            {
                return false;
            }
            switch (Models.ModuleManager.GetModuleElement(connectkey).ModuleName)
            {
                case "MU183040B":
                case "MU183041B":
                case "MU195040A":
                    break;
                default:
                    return false;
            }
            return true;
        }
    }
}

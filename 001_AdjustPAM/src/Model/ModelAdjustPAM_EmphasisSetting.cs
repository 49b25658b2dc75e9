/*
 * Provides the emphasis data-interface parameter for a PPG interface and sends emphasis commands
 * to it. A constructor picks the module type and a key suffix: PPG2, PPG3, PPG4 or empty. Each
 * public method uses that suffix to find the model registered as "AdjustPAM_EmphasisSetting" plus
 * the suffix. It then sends commands through that model to the module type passed in.
 */
using Framework;
using Framework.Param;
using ModuleElements = Framework.ModuleElements;
using System.Windows.Forms;

namespace AdjustPAM.Model
{
    class ModelAdjustPAM_EmphasisSetting : ModelBase
    {
        private ParamBase.ModType m_ppgtype;
        private string m_ppgKey = "";

        /// <summary>
        /// Defaults to DATA_IF with an empty suffix, so the methods address the model named
        /// "AdjustPAM_EmphasisSetting" itself.
        /// </summary>
        public ModelAdjustPAM_EmphasisSetting(string key) : base(true, SyncType.IgnoreUnknown, key)
        {
            m_ppgtype = ParamBase.ModType.DATA_IF;
            InitializeAdjustPAMEmphasisSetting();
        }

        public ModelAdjustPAM_EmphasisSetting(string key, ParamBase.ModType ppgtype) : base(true, SyncType.IgnoreUnknown, key)
        {
            m_ppgtype = ppgtype;
            // Any type other than PPGIF2, PPGIF3 or PPGIF4 keeps the empty suffix while still
            // becoming m_ppgtype.
            switch (ppgtype)
            {
                case ParamBase.ModType.PPGIF2:
                    m_ppgKey = "PPG2";
                    break;
                case ParamBase.ModType.PPGIF3:
                    m_ppgKey = "PPG3";
                    break;
                case ParamBase.ModType.PPGIF4:
                    m_ppgKey = "PPG4";
                    break;

            }
            InitializeAdjustPAMEmphasisSetting();
        }

        private void InitializeAdjustPAMEmphasisSetting()
        {
            ParamEnum emphasisDataInterface = new ParamEnum("EmphasisDataInterface", 0);
            emphasisDataInterface.AddItem("1", "1");
            emphasisDataInterface.AddItem("2", "2");
            emphasisDataInterface.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SETUP_ONLY, m_ppgtype, ":INT:ID");
            // The set command is allowed only when checkSiPpgModule returns true and the module
            // has option 11 or 21.
            emphasisDataInterface.SetScpiSetCommandCondition((pb, moduleElement) =>
            {
                if (Models.ModuleManager.checkSiPpgModule())
                {
                    if (moduleElement.IsOption(11) || moduleElement.IsOption(21))
                    {
                        return true;
                    }
                }
                return false;
            });
            Add(emphasisDataInterface);
        }

        /// <summary>
        /// Runs in a fixed order: select the module by slot, set the interface to item 0 (text "1")
        /// and send it, then activate the display. For example, unit 1 and slot 3 give ":MOD:ID 3"
        /// followed by ":DISP:ACT 1,3,2".
        /// </summary>
        public void SetEmphasisAdjustRFParameter(ModuleElements.ConnectKeyDataIFModule ppgkey, ParamBase.ModType modType)
        {
            Models.GetModel("AdjustPAM_EmphasisSetting" + m_ppgKey)
                .Send(":MOD:ID " + ppgkey.SlotNo, modType);
            Models.GetParamEnum("AdjustPAM_EmphasisSetting" + m_ppgKey, "EmphasisDataInterface").SetText("0");
            Models.GetModel("AdjustPAM_EmphasisSetting" + m_ppgKey).SendScpiCommand("EmphasisDataInterface");
            Models.GetModel("AdjustPAM_EmphasisSetting" + m_ppgKey)
                .Send(":DISP:ACT " + ppgkey.UnitNo + ',' + ppgkey.SlotNo + ',' + 2, modType);
        }

        /// <summary>
        /// Checked sends EMPHasis,3 and Unchecked sends EMPHasis,0; Indeterminate matches no case
        /// and sends nothing.
        /// </summary>
        public void SetEmphasisTrackingParameter(CheckState checkstate, ParamBase.ModType modType)
        {
            switch (checkstate)
            {
                case CheckState.Checked:
                    Models.GetModel("AdjustPAM_EmphasisSetting" + m_ppgKey)
                        .Send(":SOURce:GROup:SETTing EMPHasis,3", modType);
                    break;
                case CheckState.Unchecked:
                    Models.GetModel("AdjustPAM_EmphasisSetting" + m_ppgKey)
                        .Send(":SOURce:GROup:SETTing EMPHasis,0", modType);
                    break;
            }
        }
    }
}

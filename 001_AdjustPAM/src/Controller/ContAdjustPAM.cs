/*
 * Controller for the main panel of the shared user control. It binds the bit-rate and auto-search
 * status boxes to parameters and ties the auto-search button to the Meas_PAMAutoSearch
 * measurement. Both that button and the result button are enabled only when a G0376A is selected
 * and both SQA parameters are non-zero. The result button also switches the error detector's
 * display to the analysis screen and enters adjust mode. SetEnableforPamAutoSearch lets any thread
 * toggle a set of buttons, marshalling the change onto the UI thread.
 */
using System;

using System.Windows.Forms;
using Framework;
using Framework.Param;
using Framework.ModuleElements;
using AdjustPAM.Model;
using AdjustPAM.Model.Converter;
using AdjustPAM.View;

namespace AdjustPAM.Controller
{
    public class ContAdjustPAM : ContBase
    {
        /// <summary>
        /// The instance registered by the plug-in under "UserControlAdjustPAM"; it is fetched once
        /// here and used for all later control access.
        /// </summary>
        UserControlAdjustPAM m_UCtrlAdjustPAM;
        public ContAdjustPAM(string key)
            : base(key, new ModelAdjustPAM(key))
        {
            m_UCtrlAdjustPAM = (UserControlAdjustPAM)Conts.GetUserControl("UserControlAdjustPAM");

            // Starts disabled. Its enablement later comes from the SetStateCtrl predicate below
            // and from SetEnableforPamAutoSearch.
            m_UCtrlAdjustPAM.buttonShowResult.Enabled = false;
            m_UCtrlAdjustPAM.buttonShowResult.Click += new EventHandler(buttonBER_Result_Click);
            
            
            // PPGx2 Skew Setting
            // Bitrate is displayed in the control panel because it is used for setting the transmission rate of PPG and the skew between the two
            AssignControlToParamKey("PAMAutoSearchState", m_UCtrlAdjustPAM.textBoxPAMAutoSearchState);
            AssignControlToParamKey("PpgOpeBitrate", m_UCtrlAdjustPAM.textBoxBitrate);

            // The lambda decides whether the measurement may run. It calls GetLinkState first,
            // discards its result, and then returns false if any one of three conditions fails.
            AssignControlToMeasure("Meas_PAMAutoSearch", m_UCtrlAdjustPAM.buttonPAMAutoSearchStart, "Start PAM4 Auto Search", "Stop PAM4 Auto Search",
                () =>
                {
                    Meas.GetLinkState();

                    // For example, if G0376ASelect reads "None", the lambda returns false whatever
                    // the SQA values are, because the conditions are joined with OR.
                    if (Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText() == "None" || 
                        Models.GetParamEnum("Measure", "SQASelectED").ToString() == "0" || 
                        Models.GetParamEnum("Measure", "SQAConnectState").ToString() == "0")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                });
            m_UCtrlAdjustPAM.buttonPAMAutoSearchStart.Enabled = false;

            SetStateCtrl(m_UCtrlAdjustPAM.buttonShowResult, () =>
            {
                // Same three conditions as the start button, with a further gate: when they all
                // hold, the result is the enable flag of SystemDataOutputONOFF; otherwise it is
                // false.
                return Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText() != "None" && Models.GetParamEnum("Measure", "SQASelectED").ToString() != "0" && Models.GetParamEnum("Measure", "SQAConnectState").ToString() != "0" ? Models.GetParam("Measure", "SystemDataOutputONOFF").GetEnable() : false;
            });
        }

        //------------ Check Result ------------
        //Display the analysis screen of MP1900
        private void buttonBER_Result_Click(object sender, EventArgs e)
        {
            ConnectKeyDataIFModule connectKeyMod;

            // The unit and slot of the error detector's connect key build the display command; for
            // unit 1 and slot 2 the string is ":DISP:ACT 1,2,1".
            connectKeyMod = (ConnectKeyDataIFModule)Models.ModuleManager.GetConnectKey((ParamBase.ModType.MOD_ED));
            Models.GetModel("AdjustPAM_EquipmentSetup").Send(":DISP:ACT " + connectKeyMod.UnitNo + ',' + connectKeyMod.SlotNo + ',' + "1", ParamBase.ModType.MOD_ED, 30000);

            Models.GetModel("AdjustPAM_EquipmentSetup").Send(":DISP:RES:COMB 21", ParamBase.ModType.MOD_ED, 30000);

            // The message popup comes first, then adjust mode is switched on, and only then is the
            // SQA adjusting view shown.
            Conts.PopupAdujustingSQAMessage();

            Models.SetAdjustMode(true);
            Conts.ShowAdujustingSQA();
        }


        private delegate void SetEnableforPamAutoSearchlegate(bool enable);

        /// <summary>
        /// On a non-UI thread the change is queued with BeginInvoke and the method returns at once,
        /// without waiting for the controls to update.
        /// </summary>
        public void SetEnableforPamAutoSearch(bool enable)
        {
            if (Conts.GetMainView().InvokeRequired == true)
            {
                Conts.GetMainView().BeginInvoke(new SetEnableforPamAutoSearchlegate(_SetEnableforPamAutoSearchPrivate), new object[] { enable });
                return;
            }
            _SetEnableforPamAutoSearchPrivate(enable);
        }

        private void _SetEnableforPamAutoSearchPrivate(bool enbl)
        {
            Conts.GetUserControl("UserControlAdjustPAM");
            // The one flag drives the result button and five emphasis controls on the Tx panel
            // together.
            m_UCtrlAdjustPAM.buttonShowResult.Enabled = enbl;
            m_UCtrlAdjustPAM.TxControl.buttonEmphasisAdjustMiddleEye.Enabled = enbl;
            m_UCtrlAdjustPAM.TxControl.buttonEmphasisAdjustUpperLowerEye.Enabled = enbl;
            m_UCtrlAdjustPAM.TxControl.buttonEmphasisAdjustNonLinearEye.Enabled = enbl;
            m_UCtrlAdjustPAM.TxControl.checkBoxEmphasisTracking.Enabled = enbl;
            m_UCtrlAdjustPAM.TxControl.ButtonDefault.Enabled = enbl;
        }

        public UserControlAdjustPAM getViewObject()
        {
            return m_UCtrlAdjustPAM;
        }
    }
}

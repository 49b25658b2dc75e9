/*
 * Registers everything the plug-in needs with the host when it starts, and tears it down when it
 * ends. CreatePlugIn creates the shared user control and then the controllers that look it up by
 * key. It also registers the measurement states and the SCPI pack, and hooks the host's enable and
 * disable events. On disable, the host calls StoreEnableParamsAndSetDisable, which saves each
 * model's enable state and then disables it. On enable, RecallEnable restores those states from
 * the same key list. FinishPlugin stops measurement and closes the converter connections before
 * the host delegates are erased.
 */
using System;
using Framework;
using ElleVan;
using AdjustPAM.Controller;
using AdjustPAM.Model;
using AdjustPAM.View;
using AdjustPAM.Measure.PATTERN;
using AdjustPAM.Measure.Adjust;
using AdjustPAM.SCPI;
using AdjustPAM.Controller.PPG2;
using AdjustPAM.Controller.PPG3;
using AdjustPAM.Controller.PPG4;

namespace AdjustPAM
{
    /// <summary>
    /// Implements the host's plug-in entry points. CreatePlugIn runs the one-time wiring,
    /// FinishPlugin the teardown, and the two enable handlers are reached only through the
    /// delegates that CreatePlugIn registers at its end.
    /// </summary>
    class ADJPlugIn : PlugInInterface
    {

        //Start of plugin
        public void CreatePlugIn()
        {

            // One user control instance is shared by every controller created below, which reach
            // it through the key registered two lines down.
            UserControlAdjustPAM UCtrlAdjustPAM = new UserControlAdjustPAM();
            CYLATROPlugIn.Create("MX183000A - PAM4 Control (with G0375/6A)", CYLATROPlugIn.RequiredType.REQUIRED_ALWAYS, UCtrlAdjustPAM, null);
            // Must run before any SetCont call, because the ContAdjustPAM constructor fetches the
            // control under exactly this key and casts it; a mismatched key or a later
            // registration would break that lookup.
            Conts.SetUserControl("UserControlAdjustPAM", UCtrlAdjustPAM);

            // Each feature group is registered under a base key and again with PPG2, PPG3 and PPG4
            // suffixes. These string keys are the identities the enable and disable handlers below
            // use, so renaming one means renaming it in all three lists.
            Conts.SetCont(new ContAdjustPAM("AdjustPAM"));
            Conts.SetCont(new ContAdjustPAM_Skew("AdjustPAM_Skew"));
            Conts.SetCont(new ContAdjustPAM_SkewPPG2("AdjustPAM_SkewPPG2"));
            Conts.SetCont(new ContAdjustPAM_SkewPPG3("AdjustPAM_SkewPPG3"));
            Conts.SetCont(new ContAdjustPAM_SkewPPG4("AdjustPAM_SkewPPG4"));
            Conts.SetCont(new ContAdjustPAM_Pattern("AdjustPAM_Pattern"));
            Conts.SetCont(new ContAdjustPAM_PAM4Converter("AdjustPAM_PAM4Converter"));
            Conts.SetCont(new ContAdjustPAM_PAM4ConverterPPG2("AdjustPAM_PAM4ConverterPPG2"));
            Conts.SetCont(new ContAdjustPAM_PAM4ConverterPPG3("AdjustPAM_PAM4ConverterPPG3"));
            Conts.SetCont(new ContAdjustPAM_PAM4ConverterPPG4("AdjustPAM_PAM4ConverterPPG4"));
            Conts.SetCont(new ContAdjustPAM_Tx("AdjustPAM_Tx"));
            Conts.SetCont(new ContAdjustPAM_TxPPG2("AdjustPAM_TxPPG2"));
            Conts.SetCont(new ContAdjustPAM_TxPPG3("AdjustPAM_TxPPG3"));
            Conts.SetCont(new ContAdjustPAM_TxPPG4("AdjustPAM_TxPPG4"));
            Conts.SetCont(new ContAdjustPAM_Tx_NRZ("AdjustPAM_Tx_NRZ"));
            Conts.SetCont(new ContAdjustPAM_Tx_NRZPPG2("AdjustPAM_Tx_NRZPPG2"));
            Conts.SetCont(new ContAdjustPAM_Tx_NRZPPG3("AdjustPAM_Tx_NRZPPG3"));
            Conts.SetCont(new ContAdjustPAM_Tx_NRZPPG4("AdjustPAM_Tx_NRZPPG4"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4Upper("AdjustPAM_Tx_PAM4Upper"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4UpperPPG2("AdjustPAM_Tx_PAM4UpperPPG2"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4UpperPPG3("AdjustPAM_Tx_PAM4UpperPPG3"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4UpperPPG4("AdjustPAM_Tx_PAM4UpperPPG4"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4Middle("AdjustPAM_Tx_PAM4Middle"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4MiddlePPG2("AdjustPAM_Tx_PAM4MiddlePPG2"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4MiddlePPG3("AdjustPAM_Tx_PAM4MiddlePPG3"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4MiddlePPG4("AdjustPAM_Tx_PAM4MiddlePPG4"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4Lower("AdjustPAM_Tx_PAM4Lower"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4LowerPPG2("AdjustPAM_Tx_PAM4LowerPPG2"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4LowerPPG3("AdjustPAM_Tx_PAM4LowerPPG3"));
            Conts.SetCont(new ContAdjustPAM_Tx_PAM4LowerPPG4("AdjustPAM_Tx_PAM4LowerPPG4"));
            Conts.SetCont(new ContAdjustPAM_View("AdjustPAM_View"));
            Conts.SetCont(new ContAdjustPAM_EmphasisSetting("AdjustPAM_EmphasisSetting"));
            Conts.SetCont(new ContAdjustPAM_EmphasisSettingPPG2("AdjustPAM_EmphasisSettingPPG2"));
            Conts.SetCont(new ContAdjustPAM_EmphasisSettingPPG3("AdjustPAM_EmphasisSettingPPG3"));
            Conts.SetCont(new ContAdjustPAM_EmphasisSettingPPG4("AdjustPAM_EmphasisSettingPPG4"));
            Conts.SetCont(new ContAdjustPAM_EquipmentSetup("AdjustPAM_EquipmentSetup"));

            //Availability depends on the combinationof sets.
            ModelAdjustPAM_EquipmentSetup equipmentSetupModel = (ModelAdjustPAM_EquipmentSetup)Models.GetModel("AdjustPAM_EquipmentSetup");
            // Reads the equipment-setup model by key and casts it. This step sits after that
            // controller is registered and before the G0376A and search-result controllers are
            // created.
            equipmentSetupModel.SetupUseableModule();

            // The G0376A key is part of the store, disable and recall lists. The equipment-setup
            // and search-result keys are not, so those models are neither saved nor disabled by
            // the enable handlers.
            Conts.SetCont(new ContAdjustPAM_G0376A("AdjustPAM_G0376A"));
            Conts.SetCont(new ContAdjustPAM_SearchResult("AdjustPAM_SearchResult"));

            // Both Measure namespaces are imported and both define StateIdle and StateSet, so the
            // full names are needed to say which class is meant; the Adjust group adds a third
            // state, StateMeasure.
            Meas.Add(new AdjustPAM.Measure.PATTERN.StateIdle());
            Meas.Add(new AdjustPAM.Measure.PATTERN.StateSet());
            Meas.Add(new AdjustPAM.Measure.Adjust.StateIdle());
            Meas.Add(new AdjustPAM.Measure.Adjust.StateSet());
            Meas.Add(new AdjustPAM.Measure.Adjust.StateMeasure());

            // The SCPI pack uses the same key as the main controller.
            Models.AddScpiPack(new ScpiPackAdjustPAM("AdjustPAM"));

            //From here, the OS performs the processing when the "Option availability confirmation event start setting" of the main body
            CYLATROPlugIn.SetEnableEventDelegate(new CYLATROPlugIn.EnableEventDelegate(RecallEnable));
            CYLATROPlugIn.SetDisableEventDelegate(new CYLATROPlugIn.EnableEventDelegate(StoreEnableParamsAndSetDisable));

        }

        public void FinishPlugin()
        {
            // The three calls run in order inside one try, so an exception from Meas.Stop or
            // FlushTask skips the later steps. Only RemoteElementException is caught; any other
            // exception propagates and also skips EraseDelegate.
            try
            {
                Meas.Stop();
                Meas.FlushTask();
                Model.Converter.G0376ACtrl.CloseAll();
            }
            //Since Remote.Send will be destroyed when the program ends, it ends in a state in which an exception occurs.
            catch (Remotes.RemoteElementException)
            {
            }

            // Detaches the enable and disable handlers registered in CreatePlugIn, so the host no
            // longer calls into this plug-in after teardown.
            CYLATROPlugIn.EraseDelegate();

        }

        //Recall and save the status of the available / unavailable setting
        //Avaliable and Unavaliable setting
        //From here, the OS performs the processing when the "Option availability confirmation event start setting" of the main body

        public void RecallEnable()
        {
            // Restores the state saved by StoreEnableParamsAndSetDisable for each key. The list
            // must stay the same as the store and disable lists: base keys first, then the PPG2,
            // PPG3 and PPG4 blocks of eight keys each.
            Models.RecallEnableParams("AdjustPAM");
            Models.RecallEnableParams("AdjustPAM_Skew");
            Models.RecallEnableParams("AdjustPAM_Pattern");
            Models.RecallEnableParams("AdjustPAM_PAM4Converter");
            Models.RecallEnableParams("AdjustPAM_Tx");
            Models.RecallEnableParams("AdjustPAM_Tx_NRZ");
            Models.RecallEnableParams("AdjustPAM_View");
            Models.RecallEnableParams("AdjustPAM_EmphasisSetting");
            Models.RecallEnableParams("AdjustPAM_G0376A");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4Upper");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4Middle");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4Lower");

            // PPG2 block, mirroring the base feature keys except Pattern, View and G0376A, which
            // exist only once.
            Models.RecallEnableParams("AdjustPAM_SkewPPG2");
            Models.RecallEnableParams("AdjustPAM_PAM4ConverterPPG2");
            Models.RecallEnableParams("AdjustPAM_TxPPG2");
            Models.RecallEnableParams("AdjustPAM_Tx_NRZPPG2");
            Models.RecallEnableParams("AdjustPAM_EmphasisSettingPPG2");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4UpperPPG2");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4MiddlePPG2");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4LowerPPG2");

            Models.RecallEnableParams("AdjustPAM_SkewPPG3");
            Models.RecallEnableParams("AdjustPAM_PAM4ConverterPPG3");
            Models.RecallEnableParams("AdjustPAM_TxPPG3");
            Models.RecallEnableParams("AdjustPAM_Tx_NRZPPG3");
            Models.RecallEnableParams("AdjustPAM_EmphasisSettingPPG3");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4UpperPPG3");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4MiddlePPG3");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4LowerPPG3");

            Models.RecallEnableParams("AdjustPAM_SkewPPG4");
            Models.RecallEnableParams("AdjustPAM_PAM4ConverterPPG4");
            Models.RecallEnableParams("AdjustPAM_TxPPG4");
            Models.RecallEnableParams("AdjustPAM_Tx_NRZPPG4");
            Models.RecallEnableParams("AdjustPAM_EmphasisSettingPPG4");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4UpperPPG4");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4MiddlePPG4");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4LowerPPG4");

        }

        //Save the available / unavailable setting status, turn off all settings temporarily, make all parameters “unavailable” settings
        public void StoreEnableParamsAndSetDisable()
        {

            // Every key is stored before any key is disabled, so the saved snapshot holds the
            // enable states as they were before this handler changed anything.
            Models.StoreEnableParams("AdjustPAM");
            Models.StoreEnableParams("AdjustPAM_Skew");
            Models.StoreEnableParams("AdjustPAM_Pattern");
            Models.StoreEnableParams("AdjustPAM_PAM4Converter");
            Models.StoreEnableParams("AdjustPAM_Tx");
            Models.StoreEnableParams("AdjustPAM_Tx_NRZ");
            Models.StoreEnableParams("AdjustPAM_View");
            Models.StoreEnableParams("AdjustPAM_EmphasisSetting");
            Models.StoreEnableParams("AdjustPAM_G0376A");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4Upper");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4Middle");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4Lower");

            Models.StoreEnableParams("AdjustPAM_SkewPPG2");
            Models.StoreEnableParams("AdjustPAM_PAM4ConverterPPG2");
            Models.StoreEnableParams("AdjustPAM_TxPPG2");
            Models.StoreEnableParams("AdjustPAM_Tx_NRZPPG2");
            Models.StoreEnableParams("AdjustPAM_EmphasisSettingPPG2");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4UpperPPG2");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4MiddlePPG2");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4LowerPPG2");

            Models.StoreEnableParams("AdjustPAM_SkewPPG3");
            Models.StoreEnableParams("AdjustPAM_PAM4ConverterPPG3");
            Models.StoreEnableParams("AdjustPAM_TxPPG3");
            Models.StoreEnableParams("AdjustPAM_Tx_NRZPPG3");
            Models.StoreEnableParams("AdjustPAM_EmphasisSettingPPG3");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4UpperPPG3");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4MiddlePPG3");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4LowerPPG3");

            Models.StoreEnableParams("AdjustPAM_SkewPPG4");
            Models.StoreEnableParams("AdjustPAM_PAM4ConverterPPG4");
            Models.StoreEnableParams("AdjustPAM_TxPPG4");
            Models.StoreEnableParams("AdjustPAM_Tx_NRZPPG4");
            Models.StoreEnableParams("AdjustPAM_EmphasisSettingPPG4");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4UpperPPG4");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4MiddlePPG4");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4LowerPPG4");

            // Second pass. Once all states are saved, each model's parameters are set unavailable,
            // using the same keys in the same grouping as the store pass.
            Models.SetDisableParams("AdjustPAM");
            Models.SetDisableParams("AdjustPAM_Skew");
            Models.SetDisableParams("AdjustPAM_Pattern");
            Models.SetDisableParams("AdjustPAM_PAM4Converter");
            Models.SetDisableParams("AdjustPAM_Tx");
            Models.SetDisableParams("AdjustPAM_Tx_NRZ");
            Models.SetDisableParams("AdjustPAM_View");
            Models.SetDisableParams("AdjustPAM_EmphasisSetting");
            Models.SetDisableParams("AdjustPAM_G0376A");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4Upper");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4Middle");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4Lower");

            Models.SetDisableParams("AdjustPAM_SkewPPG2");
            Models.SetDisableParams("AdjustPAM_PAM4ConverterPPG2");
            Models.SetDisableParams("AdjustPAM_TxPPG2");
            Models.SetDisableParams("AdjustPAM_Tx_NRZPPG2");
            Models.SetDisableParams("AdjustPAM_EmphasisSettingPPG2");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4UpperPPG2");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4MiddlePPG2");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4LowerPPG2");

            Models.SetDisableParams("AdjustPAM_SkewPPG3");
            Models.SetDisableParams("AdjustPAM_PAM4ConverterPPG3");
            Models.SetDisableParams("AdjustPAM_TxPPG3");
            Models.SetDisableParams("AdjustPAM_Tx_NRZPPG3");
            Models.SetDisableParams("AdjustPAM_EmphasisSettingPPG3");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4UpperPPG3");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4MiddlePPG3");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4LowerPPG3");

            Models.SetDisableParams("AdjustPAM_SkewPPG4");
            Models.SetDisableParams("AdjustPAM_PAM4ConverterPPG4");
            Models.SetDisableParams("AdjustPAM_TxPPG4");
            Models.SetDisableParams("AdjustPAM_Tx_NRZPPG4");
            Models.SetDisableParams("AdjustPAM_EmphasisSettingPPG4");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4UpperPPG4");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4MiddlePPG4");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4LowerPPG4");
        }

        //Until here, the OS performs the processing when the "Option availability confirmation event start setting" of the main body

    }

}

/*
 * Keeps the SetSQA model's parameters in step with the connected instruments: SyncWithUnit and
 * SyncWithAdjustedUnit read connection keys, module options and queried SCPI values, then set item
 * visibility, enable states and defaults before pushing or re-querying settings. Private helpers
 * group the SCPI queries by area (system, jitter, noise, PPG, ED), pick the clock input item, and
 * load frequency and mask tables from INI files. The static predicate and limit methods take a
 * ParamBase plus either a module element or a changed model/key/text triple, and return whether a
 * condition holds. Several of them also change the parameter or its limits as a side effect.
 */
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using static Framework.Remotes;
using ElleVan.Controller;
using ElleVan.Model.Param;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElleVan.Model
{
    /// <summary>
	///  Setup Repository Model
	/// </summary>
	public partial class Model_SetSqa : ModelBase
    {
        /// <summary>
        /// Converts four comma-separated fields, read as days, hours, minutes and seconds, into
        /// total seconds; defTime is not used. For example "1,2,3,4" gives 86400 + 7200 + 180 + 4 =
        /// 93784. Fewer than four fields or a non-integer field throws, and a null strTime fails at
        /// Split before the try.
        /// </summary>
        public long ConvertDelimitedTimeString(string strTime, long defTime)
        {
            long lTime = 0;
            List<string> strParamList = strTime.Split(',').ToList();

            try
            {
                lTime = (long)(Int64.Parse(strParamList[0]) * 24 * 60 * 60);
                lTime += (long)(Int64.Parse(strParamList[1]) * 60 * 60);
                lTime += (long)(Int64.Parse(strParamList[2]) * 60);
                lTime += Int64.Parse(strParamList[3]);
            }
            catch
            {
                // Rethrows unchanged, so a parse or index error reaches the caller with its
                // original stack.
                throw;
            }

            return lTime;
        }

        /// <summary>
        /// Update and Sync parameter (Initialize parameter)
        /// </summary>
        /// <param name="modelName">Model Instance Name</param>
        /// <param name="paramName">Parameter Instance Name</param>
        /// <param name="value">Parameter Value</param>
        protected void UpdateAndSyncParameter(string modelName, string paramName, string value)
        {
            // Looks the model up by name, so this can update a parameter of any model, not just
            // this one. The value is written locally first and then sent to the unit with that
            // parameter's own SCPI set command.
            ModelBase model = Models.GetModel(modelName);
            model.GetParam(paramName).SetText(value);

            model.SendScpiCommand(paramName);
        }

        /// <summary>
        /// Rebuilds the InputClockSelection items from the installed module options, then
        /// reconciles it with the unit. After the base sync it refreshes the CYLATRO, modulation,
        /// bitrate, table and SJ parameters and the controller views. The order matters: clock
        /// visibility and default are set before _changeClockInputSelection and the base sync read
        /// them.
        /// </summary>
        public override void SyncWithUnit()
        {
            ParamEnum pAPAMClockMode = base.GetParamEnum("InputClockSelection");

            // PRBS is always offered, so item 1 stays a valid fallback whatever options are
            // present.
            bool visiblePrbs = true;
            bool visibleClockR = false;
            bool visibleExt2 = false;
            ModuleElement moduleElement;
            if (Models.ModuleManager.GetConnectKey(ParamBase.ModType.MP1900A) != ConnectKey.NONE)
            {
                moduleElement = Models.ModuleManager.GetModuleElement(ParamBase.ModType.MP1900A);
                foreach (ushort option in moduleElement.OptionNumbers)
                {
                    ushort option2 = (ushort)option;
                    // Ext2 needs both an SI module and option 22, while clock recovery needs only
                    // option 22 or 23. With option 23 alone, only clock recovery and PRBS are
                    // shown.
                    if (moduleElement.CheckSIModule() && option2 == 22)
                    {
                        visibleExt2 = true;
                    }
                    if (option2 == 22 || option2 == 23)
                    {
                        visibleClockR = true;
                    }
                }
            }

            pAPAMClockMode.SetItemVisible(0, visibleClockR);
            pAPAMClockMode.SetItemVisible(1, visiblePrbs);
            pAPAMClockMode.SetItemVisible(2, visibleExt2);
            int index;
            // Chooses the default in the order Ext2, clock recovery, PRBS. For example, options
            // {22} on a non-SI module give index 0.
            if (visibleExt2)
            {
                index = 2;
            }
            else if (visibleClockR)
            {
                index = 0;
            }
            else
            {
                index = 1;
            }

            pAPAMClockMode.SetDefault(index);

            // The enum's text is its item index, so it parses to the current selection.
            int selectedIdx = int.Parse(pAPAMClockMode.ToString());

            // A selection that was hidden by the new option set is moved to the default index.
            // Otherwise the user's choice is kept.
            if (!pAPAMClockMode.IsItemVisible(selectedIdx))
            {
                pAPAMClockMode.SetTextWithoutDependency(index.ToString());
                pAPAMClockMode.SetText(index.ToString());
            }

            _changeClockInputSelection();

            base.SyncWithUnit();

            // When the set-command condition fails, the value is read back from the unit instead
            // of being pushed.
            if (!base.GetParamEnum("InputClockSelection").CheckScpiSetCommandCondition())
            {
                base.SendScpiQueryCommand("InputClockSelection");
            }

            ParamEnum param = base.GetParamEnum("InputClockSelection");
            // EmphClockRecGp パラメータ補正処理
            if (Models.GetCurrentScpiMode() == "APAM")
            {
                //G0376A
                string state = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
                // Any G0376ASelect choice other than "None" locks the clock selection. In other
                // SCPI modes the enable state is left as it was.
                if (state != "None")
                {
                    param.SetEnable(false);
                }
                else
                {
                    param.SetEnable(true);
                }
            }
            // CylatroDetectionUnit
            //SetSqa_CylatroDetectionUnit グラフ更新のためにEnable/Visible/Condition等すべてのパラメータを更新
            ParamEnum param10 = Models.GetParamEnum("SetSQA", "CylatroDetectionUnit");
            // Clearing to empty first makes the following SetText a change from empty rather than
            // a repeat of the same value.
            string current_value = param10.ToString();
            param10.SetTextWithoutDependency("");
            param10.SetText(current_value);

            (Conts.GetCont("SetSQA") as Cont_SetSqa).UpdateGraphEstNotation_Public();

            // CylatroMeasTypeSelect
            ParamEnum param1 = Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect");
            // The second measurement-type item is offered only when the PAMSet model reports PAM
            // enabled. Otherwise the parameter is reset to its default and disabled.
            if ((Models.GetModel("PAMSet") as Model_PAMSet).PAMEnable)
            {
                param1.SetItemVisible(1, true);
                param1.SetEnable(true);
                // SetSQA_CylatroMeasTypeSelect
                //SetSqa_CylatroMeasTypeSelect グラフ更新のためにEnable/Visible/Condition等すべてのパラメータを更新
                current_value = param1.ToString();
                param1.SetTextWithoutDependency("");
                param1.SetText(current_value);
            }
            else
            {
                param1.SetItemVisible(1, false);

                param1.SetTextWithoutDependency("");
                param1.SetDefault();
                param1.SetEnable(false);
            }

            // ModulationType
            _SetModulationTypeCondition();

            // グラフの次数を更新
            base.GetParamNum("PpgOpeBitrate").SetTextWithoutDependency("");
            // The bitrate is first blanked without dependencies, so the queried value arrives as a
            // change.
            base.SendScpiQueryCommand("PpgOpeBitrate");

            // CylatroTableなど
            ParamList maskList = Models.GetParamList(("SetSQA"), "Lst_MaskDataTable");
            // An empty mask table is refilled from its default list so later graph and table code
            // has rows.
            if (maskList.GetItemsSize() == 0)
            {
                maskList.SetDefault();
            }

            // CYLATRO Table Sort
            ParamEnum pTableSort = Models.GetParamEnum("SetSQA", "CylatroTableSort");
            string current = pTableSort.ToString();
            pTableSort.SetTextWithoutDependency("");
            pTableSort.SetText(current);

            // Reload Table Data in Detection Unit
            var param2 = (ElleVan.Model.Param.Param_CylatroDetailData)Models.GetParamList("SetSQA", "CylatroDetailData");
            var param4 = (ElleVan.Model.Param.Param_CalcTotalBERList)Models.GetParamList("SetSQA", "Lst_TotalBERList");
            string Cylatro = Models.GetParamEnum("SetSQA", "CylatroJudgeTarget").GetItemText();
            // The total BER list is rebuilt from the detail data, filtered by the judge target's
            // item text.
            param4.ReloadDetailData(param2, Cylatro);

            // G0587A
            base.SendScpiQueryCommand("SjStateOnOff1");
            string pSjStateOnOff1 = Models.GetParamEnum("SetSQA", "SjStateOnOff1").ToString();
            // When SJ 1 reads back off, the SJ amplitude is set to 0 and the SJ enable is sent as
            // 1 on the module type cast from 16.
            if (pSjStateOnOff1 == "0")
            {
                base.Send(":SOUR:JITT:SJ:AMPL 0", (ParamBase.ModType)16);
                base.Send(":SOUR:JITT:SJ:ENAB 1", (ParamBase.ModType)16);
            }

            // Modulation AmplitudeなどのUI更新
            base.SendScpiQueryCommand("SjMode2");
            // These reads refresh the SJ 2 mode, state, frequency and amplitude before the
            // tester-limit view is redrawn from them.
            base.SendScpiQueryCommand("SjStateOnOff2");
            base.SendScpiQueryCommand("SjFrequency2");
            base.SendScpiQueryCommand("SjAmplitude2");

            (Conts.GetCont("SetSQA") as Cont_SetSqa).UpdateTesterLimitTableView();

            // Note: UpdateSJRange update
            Models.GetModel("ConfigCylatro").ExecuteTransaction("UpdateSJRange");

            // Clock Recovery Loop Bandwidth
            ModuleElement pattgen = Models.ModuleManager.GetModuleElement(ParamBase.ModType.MP1900A);
            // Only one specific pattern-generator module name triggers the GthTransceiverReset
            // write of "0". A missing module element is skipped by the null check.
            if (pattgen != null && pattgen.ModuleName == "MU196040B")
            {
                this.UpdateAndSyncParameter("SetSQA", "GthTransceiverReset", "0");
            }
        }

        /// <summary>
        /// Aligns each PAM4-capable connection's modulation type with the one recorded in its
        /// connect key. It writes only when the queried value differs, then refreshes system
        /// parameters.
        /// </summary>
        public override void SyncWithAdjustedUnit()
        {
            // G0587A: PPG Output
            ConnectKeyPAM4Module key = Models.ModuleManager.GetConnectKey(ParamBase.ModType.J_BERT) as ConnectKeyPAM4Module;
            // The `as` cast yields null for a key that is not a PAM4 module key, so that side is
            // skipped.
            if (key != null)
            {
                string current_val = base.Query(":SOURce:MODulation:TYPE?", ParamBase.ModType.J_BERT);
                // Any modulation type other than PAM4 maps to "NRZ".
                string new_val = key.ModType == ConnectKeyPAM4Module.ModulationType.PAM4 ? "PAM4" : "NRZ";

                if (current_val != new_val)
                {
                    // Stop PPG Output
                    string current_aset_val = base.Query(":SOURce:OUTPut:ASET?", ParamBase.ModType.J_BERT);
                    base.Send(":SOURce:MODulation:TYPE " + new_val, ParamBase.ModType.J_BERT);
                    if (current_aset_val == "1")
                    {
                        // Restart PPG Output
                        base.Send(":SOURce:OUTPut:ASET ON", ParamBase.ModType.J_BERT);
                    }
                }
            }
            // G0588A: Data IF Module
            ConnectKeyPAM4Module ede = Models.ModuleManager.GetConnectKey(ParamBase.ModType.MP1900A) as ConnectKeyPAM4Module;
            if (ede != null)
            {
                string current_val = base.Query(":SENSe:MODulation:TYPE?", ParamBase.ModType.MP1900A);
                string new_val = ede.ModType == ConnectKeyPAM4Module.ModulationType.PAM4 ? "PAM4" : "NRZ";
                if (current_val != new_val)
                {
                    base.Send(":SENSe:MODulation:TYPE " + new_val, ParamBase.ModType.MP1900A);
                }
            }
            // Runs even when neither key is a PAM4 key, so system conditions are always re-read.
            _QuerySystemConditionParameter();
        }

        /// <summary>
        /// Decides whether CYLATRO auto search may stay available. It runs an auto-search slot
        /// query inside the ASE32 function and forces auto search off and disabled when no Data IF
        /// key exists or the reply lacks the selected Data IF.
        /// </summary>
        private void _CheckAutoSearchSlotEnable()
        {
            // Without the L_CYLATRO license, the auto search setting is left untouched.
            if (!Models.IsLicensed("L_CYLATRO"))
            {   // no option
                return;
            }

            // Shared by both failure paths: sets CylatroAutoSearchOnOff to "0" before disabling
            // it, so a disabled control never holds "on".
            Action changeAutoSearchSlotState = (new Action(() =>
            {
                ParamEnum param = base.GetParamEnum("CylatroAutoSearchOnOff");
                param.SetText("0");
                param.SetEnable(false);
                return;
            }));
            ConnectKey keyDataIF = Models.ModuleManager.GetConnectKey(ParamBase.ModType.MP1900A);
            ConnectKeyDataIFModule ckDataIF = keyDataIF as ConnectKeyDataIFModule;
            // The key must be a Data IF key to supply slot, unit and IF. Any other key, including
            // NONE, counts as no Data IF.
            if (ckDataIF == null)
            {   // no Data IF is connected
                changeAutoSearchSlotState();
                return;
            }

            // Send "SYSTem:CFUNction ASE32"
            base.Send(":SYSTem:CFUNction ASE32", ParamBase.ModType.MP1900A);

            // Auto search Command
            string cmd = string.Format(":SENSe:MEASure:ASEarch:SLOT? SLOT{0},{1}", ckDataIF.SlotNo, ckDataIF.UnitNo);
            string searchedModule = "";

            // A ParameterErrorException leaves searchedModule empty, which fails the IndexOf test
            // below and disables auto search. The query is given the extra argument 500.
            try
            {
                searchedModule = base.Query(cmd , ParamBase.ModType.MP1900A, 500);
            }
            catch (ParameterErrorException)
            {
            }

            if (searchedModule.IndexOf(ckDataIF.DataIF.ToString()) < 0)
            {   // Selected IF does not exist in the Slot
                changeAutoSearchSlotState();
            }
            // Leaves the ASE32 function that was entered above once the query is done.
            base.Send(":SYSTem:CFUNction OFF", ParamBase.ModType.MP1900A);
        }

        /// <summary>
        /// Re-reads bitrate, data pattern generator and clock selection with dependency handling
        /// off, restoring the previous flag in finally even if a query throws. For clock recovery
        /// or Ext2 it also aligns the clock rate with the operation bitrate. The SJ 2 reads and
        /// view refresh run after dependencies are restored.
        /// </summary>
        private void _QuerySystemConditionParameter()
        {
            bool bSave = Models.GetDisableDependency();
            Models.SetDisableDependency(true);
            try
            {
            //G0588A : Operation Bitrate
            //G0587A : Data Pattern Generator

            SendScpiQueryCommand("PpgOpeBitrate");
            Models.GetModel("Measure").SendScpiQueryCommand("Jitter_DataPatternGenerator");
            SendScpiQueryCommand("InputClockSelection");
            ParamEnum clockinputselect = (ParamEnum)Models.GetModel("SetSQA").GetParam("InputClockSelection");
            // Items 0 and 2 are clock recovery and Ext2 in _ClockInputSelection. PRBS (1) skips
            // the clock-rate alignment.
            if ((clockinputselect.GetItemIndex() == "0") || (clockinputselect.GetItemIndex() == "2"))
            {
                //G0588A -> clock recovery PTracking off is forbidden.
                try
                {
                    // Errors from these two writes are ignored so the bitrate alignment below
                    // still runs.
                    base.Send(":INPut:CLOCk:PTRacking OFF", ParamBase.ModType.MP1900A);
                    base.Send(":INPut:CLOCk:RECovery \"Variable\"", ParamBase.ModType.MP1900A);
                }
                catch
                {
                }

                // The unit's current clock rate is captured before the local InputClockRate is
                // overwritten with PpgOpeBitrate.
                string bitrate = base.Query(((ParamNum)GetParamNum("InputClockRate")).GetScpiQueryCommand(), ParamBase.ModType.MP1900A);
                ((ParamNum)base.GetParamNum("InputClockRate")).SetText(base.GetParamNum("PpgOpeBitrate").ToString());

                string operation_bitrate = ((ParamNum)GetParamNum("InputClockRate")).ToString();
                // Compares the unit's reply with the local text and sends the clock rate only when
                // they differ as strings, avoiding a redundant write.
                if (bitrate != operation_bitrate)
                    SendScpiCommand("InputClockRate");
            }
            }
            finally
            {
                Models.SetDisableDependency(bSave);
            }


            SendScpiQueryCommand("SjMode2");
            SendScpiQueryCommand("SjStateOnOff2");
            SendScpiQueryCommand("SjFrequency2");
            SendScpiQueryCommand("SjAmplitude2");
            (Conts.GetCont("SetSQA") as Cont_SetSqa).UpdateTesterLimitTableView();
            Models.GetModel("ConfigCylatro").ExecuteTransaction("UpdateSJRange");
        }

        /// <summary>
        /// Reads back the pattern, coding and jitter settings (SJ, SSC, RJ, BUJ, external jitter)
        /// one SCPI query per parameter, in the order listed.
        /// </summary>
        private void _QueryFixedJitterParameter()
        {
            SendScpiQueryCommand("Ppg_SelectTestPattern");
            SendScpiQueryCommand("Pam4Ppg_SelectTestPattern");
            SendScpiQueryCommand("Ppg_PRBSLength");
            SendScpiQueryCommand("Pam4Ppg_PRBSLength");
            SendScpiQueryCommand("Ppg_ZeroSubLength");
            SendScpiQueryCommand("Graycode");
            SendScpiQueryCommand("Precode");

            SendScpiQueryCommand("SjStateOnOff2");
            SendScpiQueryCommand("SjMode2");
            SendScpiQueryCommand("SjFrequency2");
            SendScpiQueryCommand("SjAmplitude2");

            SendScpiQueryCommand("SscStateOnOff");
            SendScpiQueryCommand("SscType");
            SendScpiQueryCommand("SscFrequency");
            SendScpiQueryCommand("SscDeviation");
            SendScpiQueryCommand("SscProfile");
            SendScpiQueryCommand("SscStarted");

            SendScpiQueryCommand("RjStateOnOff");
            SendScpiQueryCommand("RjFilter");
            SendScpiQueryCommand("RjAmplitude");
            SendScpiQueryCommand("RjAmplitudeLF");
            SendScpiQueryCommand("RjAmplitudeHF");
            SendScpiQueryCommand("RjLpfFilter");
            SendScpiQueryCommand("RjHpfFilter");

            SendScpiQueryCommand("BujStateOnOff");
            SendScpiQueryCommand("BujPrbs");
            SendScpiQueryCommand("BujAmplitude");
            SendScpiQueryCommand("BujBitrate");
            SendScpiQueryCommand("BujLpf");
            SendScpiQueryCommand("ExtJitter");
        }

        private void _QueryNoiseConditionParameter()
        {
            // With no key for this module type, NoiseMod is set to "0" and none of the noise
            // settings are queried.
            ConnectKey key = Models.ModuleManager.GetConnectKey(ParamBase.ModType.N5106A);
            if (key == ConnectKey.NONE)
            {
                (Models.GetParamEnum("SetSQA", "NoiseMod") as ParamEnum).SetText("0");
                return;
            }
            (Models.GetParamEnum("SetSQA", "NoiseMod") as ParamEnum).SetText("1");

            SendScpiQueryCommand("ExtNoise");

            SendScpiQueryCommand("CMNoise");
            SendScpiQueryCommand("CMPresets");
            SendScpiQueryCommand("CMAmplitude");
            SendScpiQueryCommand("CMBand");

            // CMBand was queried just above, so the frequency read matches the band now on the
            // unit. "Low" selects CMFrequencyL and any other text selects CMFrequencyH.
            ParamEnum param9 = Models.GetParamEnum("SetSQA", "CMBand");
            string band = param9.GetItemText();

            if (band == "Low")
            {
                SendScpiQueryCommand("CMFrequencyL");
            }
            else
            {
                SendScpiQueryCommand("CMFrequencyH");
            }

            SendScpiQueryCommand("DMNoise");
            SendScpiQueryCommand("DMPresets");
            SendScpiQueryCommand("DMAmplitude");
            SendScpiQueryCommand("DMFrequency");

            SendScpiQueryCommand("WhiteNoise");
            SendScpiQueryCommand("WNAmplitude");
        }

        /// <summary>
        /// Reads back the PPG settings a report shows.
        /// </summary>
        private void _QueryPPGConditionParameter()
        {
            SendScpiQueryCommand("PpgOpeBitrate");
            SendScpiQueryCommand("PpgTestPattern");
            SendScpiQueryCommand("PpgPatternLengthPRBS");
            SendScpiQueryCommand("OutputDataAmplitude");
            SendScpiQueryCommand("EmphasisOnOff");
        }

        /// <summary>
        /// Reads back the ED settings a report shows.
        /// </summary>
        private void _QueryEDConditionParameter()
        {
            SendScpiQueryCommand("InputClockSelection");
            SendScpiQueryCommand("InputClockRate");
            SendScpiQueryCommand("EdTestPattern");
            SendScpiQueryCommand("EdPatternLengthPRBS");
            SendScpiQueryCommand("EdAutoSync");
        }

        /// <summary>
        /// Fills a frequency list and its default from the default mask INI file under the
        /// executable path. Commas are stripped from each row's first column first, so "1,000"
        /// becomes "1000".
        /// </summary>
        private void _InitFreqList(Param_FreqList freqList)
        {
            string freqTable_ini_filefilename = Models.ExePath(null) + m_DEFAULT_MASKFILE;

            ModelFileUtil.MaskFileVersion ver;
            List<List<string>> mask_data;

            ModelFileUtil.ReadIniFile(freqTable_ini_filefilename, out ver, out mask_data);

            // Locally, a missing or empty file is logged, shown in an error box, and leaves the
            // list untouched. In remote mode only null returns, and an empty result runs the loop
            // zero times and sets an empty default list.
            if ((mask_data == null) || (mask_data.Count == 0))
            {
                if (!Framework.ScpiPackBase.IsRemote())
                {
                    Models.Log.WriteLine("CylatroTable", "No specified default file: " + freqTable_ini_filefilename);
                    Conts.ShowMessageBox("No specified default file: " + freqTable_ini_filefilename, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (mask_data == null)
                {
                    return;
                }
            }

            for (int idx = 0; idx < mask_data.Count; idx++)
            {
                mask_data[idx][0] = mask_data[idx][0].Replace(",", "");

                freqList.AddListItem(mask_data[idx]);
            }
            freqList.SetDefaultList(mask_data);
        }

        /// <summary>
        /// Sets the mask title from the file, then reloads both the CYLATRO table and the mask data
        /// table from it. It then triggers UpdateSJRange through the ConfigCylatro SJ range list so
        /// dependent ranges follow the new table.
        /// </summary>
        public void OpenCylatroTableData(string filename)
        {
            ParamString pMaskTitle = Models.GetParamString("SetSQA", "MaskTitle");
            pMaskTitle.SetText(ModelFileUtil.GetTitle(filename));

            // Open "Jitter Tolerance Limit Table" file
            var pFlist = (ElleVan.Model.Param.Param_CylatroTable)Models.GetParamList(("SetSQA"), "CylatroTable");
            var pMlist = (ElleVan.Model.Param.Param_CalcMaskDataList)Models.GetParamList(("SetSQA"), "Lst_MaskDataTable");

            loadMaskTable(pFlist, pMlist, filename);

            var pCylatroTable = (Param_FreqList)Models.GetParamList("ConfigCylatro", "CylatroSJRangeList");
            pCylatroTable.CallDependentTextChange("UpdateSJRange");
        }

        /// <summary>
        /// Replaces the contents of both lists from one INI file. The mask list gets rounded rows,
        /// and the frequency list is derived from the mask list for that one file version, or else
        /// from the raw rows.
        /// </summary>
        private void loadMaskTable(Param_FreqList freqList, Param_CalcMaskDataList maskList,
                                                                  string fileName)
        {
            ModelFileUtil.MaskFileVersion ver;
            List<List<string>> mask_data;

            ModelFileUtil.ReadIniFile(fileName, out ver, out mask_data);

            // The mask list is cleared before refilling, so rows from a previous file never mix
            // with the new ones.
            maskList.RemoveAllItems();

            for (int i = 0; i < mask_data.Count; ++i)
            {
                mask_data[i][0] = mask_data[i][0].Replace(",", "");
                List<string> ud_list = maskList.RoundListItems(mask_data[i]);
                maskList.AddListItem(ud_list);
            }

            freqList.RemoveAllItems();

            List<List<string>> freqData;
            if (ver == ModelFileUtil.MaskFileVersion.MX181500A)
            {
                // Reads from maskList after it has been filled, so the derived frequency rows use
                // the rounded values.
                freqData = ModelFileUtil.Make_FrequencyTable_From_MX181500A_file(maskList);
            }
            else
            {
                freqData = mask_data;
            }

            for (int i = 0; i < freqData.Count; ++i)
            {
                List<string> ud_list = freqList.RoundListItems(freqData[i]);
                freqList.AddListItem(ud_list);
            }
        }

        /// <summary>
        /// Items of InputClockSelection.
        /// </summary>
        private enum _ClockInputSelection
        {
            /// <summary>
            /// These values are the item indexes that SyncWithUnit shows or hides and that SetText
            /// receives as strings.
            /// </summary>
            CLOCK_RECOVERY = 0,
            PRBS = 1,
            EXT2 = 2,
        }

        /// <summary>
        /// Moves InputClockSelection to the preferred visible item for the current SCPI mode. It
        /// does nothing while the controller is loading a file, and nothing in modes other than
        /// those tested.
        /// </summary>
        private void _changeClockInputSelection()
        {
            ParamEnum clockSel = (ParamEnum)Models.GetModel("SetSQA").GetParam("InputClockSelection");
            bool visibleExt2 = clockSel.IsItemVisible((int)_ClockInputSelection.EXT2);
            bool visibleClockR = clockSel.IsItemVisible((int)_ClockInputSelection.CLOCK_RECOVERY);
            string scpi_mode = Models.GetCurrentScpiMode();

            if ((Conts.GetCont("SetSQA") as Cont_SetSqa).isFileLoading())
            {
                return;
            }

            if (scpi_mode == "APAM")
            {
                //G0376A
                string state = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
                // With G0376A selected, the choice is clock recovery when that item is visible,
                // otherwise PRBS. With "None", the selection is left as is.
                if (state != "None")
                {
                    if (visibleClockR)
                    {
                        clockSel.SetText("0");
                    }
                    else
                    {
                        clockSel.SetText("1");
                    }
                }
            }
            else if (scpi_mode == "JTOL")
            {
                // JTOL uses the same preference as the default chosen in SyncWithUnit: Ext2, then
                // clock recovery, then PRBS.
                if (visibleExt2)
                {
                    clockSel.SetText("2");
                }
                else if (visibleClockR)
                {
                    clockSel.SetText("0");
                }
                else
                {
                    clockSel.SetText("1");
                }
            }
            else if ((scpi_mode == "PCIT") || (scpi_mode == "PCI") || (scpi_mode == "USBT") )
            {
                // These modes switch only to Ext2 when it is visible and otherwise keep the
                // current selection.
                if (visibleExt2)
                {
                    clockSel.SetText("2");
                }
            }
        }

        /// <summary>
        /// Rebuilds the tester limit table as a stepped curve of point pairs, choosing between two
        /// fixed sets by the "Using Jitter Limit" setting. Consecutive points that share a first
        /// value form a vertical step; for example, at 100000 the second value drops from 2000.000
        /// to 200.000.
        /// </summary>
        public void AddTesterLimitTable(Param_CalcTesterLimitList Lst_TesterLimitTable)
        {
            Lst_TesterLimitTable.RemoveAllItems();

            ParamEnum pMode = Models.GetParamEnum("SetSQA", "SjMode2");
            string usingJitterLimit = Models.GetAppConfigValue("Using Jitter Limit");
            // Only the exact text "ON" selects the 8-point set. Any other value, including a
            // missing one, gives the 6-point set.
            if (usingJitterLimit == "ON")
            {
                Lst_TesterLimitTable.AddItem("10", "2000.000");
                Lst_TesterLimitTable.AddItem("100000", "2000.000");
                Lst_TesterLimitTable.AddItem("100000", "200.000");
                Lst_TesterLimitTable.AddItem("1000000", "200.000");
                Lst_TesterLimitTable.AddItem("1000000", "16.000");
                Lst_TesterLimitTable.AddItem("10000000", "16.000");
                Lst_TesterLimitTable.AddItem("10000000", "1.000");
                Lst_TesterLimitTable.AddItem("250000000", "1.000");
            }
            else
            {
                Lst_TesterLimitTable.AddItem("10", "2000.000");
                Lst_TesterLimitTable.AddItem("7500", "2000.000");
                Lst_TesterLimitTable.AddItem("1000000", "15.000");
                Lst_TesterLimitTable.AddItem("1000000", "10.000");
                Lst_TesterLimitTable.AddItem("10000000", "1.000");
                Lst_TesterLimitTable.AddItem("250000000", "1.000");
            }
        }
        /// <summary>
        /// Sets ModulationType to "1" only when the Data IF key is a PAM4 key in PAM4 mode. A PAM4
        /// key on the PPG side alone still yields "0". The value is then re-applied from empty so
        /// its dependencies run even when it did not change.
        /// </summary>
        private void _SetModulationTypeCondition()
        {
            ConnectKeyPAM4Module keyJBert = Models.ModuleManager.GetConnectKey(ParamBase.ModType.J_BERT) as ConnectKeyPAM4Module;
            ConnectKeyPAM4Module keyDataIF = Models.ModuleManager.GetConnectKey(ParamBase.ModType.MP1900A) as ConnectKeyPAM4Module;
            ParamEnum pModulationType = Models.GetParamEnum("SetSQA", "ModulationType");
            if ((keyJBert == null) && (keyDataIF == null))
            {//no option
                pModulationType.SetText("0");
            }
            else if (((keyDataIF != null) && keyDataIF.ModType == ConnectKeyPAM4Module.ModulationType.PAM4))
            {
                pModulationType.SetText("1");
            }
            else
            {
                pModulationType.SetText("0");
            }

            string current_val = pModulationType.ToString();
            pModulationType.SetTextWithoutDependency("");
            pModulationType.SetText(current_val);

        }

        /// <summary>
        /// Recursion stops only at zero, so n must be non-negative. For example, 4 gives 4*3*2*1*1
        /// = 24, and results fit an int only up to n = 12.
        /// </summary>
        private int _Factorial(int n)
        {
            if (n == 0)
            {
                return 1;
            }
            return n * _Factorial(n - 1);
        }

        private void UpdateCYLATROBitrateUnit(ParamBase pb, string t)
        {
            // Item "1" switches the CYLATRO unit labels to baud terms. Every other item shows
            // bit-rate terms.
            if (((ParamEnum)pb).ToString() == "1")
            {
                (base.GetParamString("CylatroMeasUnitLabel") as ParamString).SetText("Baud Rate");
                (base.GetParamString("CylatroMeasUnit") as ParamString).SetText("GBaud");
            }
            else
            {
                (base.GetParamString("CylatroMeasUnitLabel") as ParamString).SetText("Bit Rate");
                (base.GetParamString("CylatroMeasUnit") as ParamString).SetText("Gbit/s");
            }
        }

        /// <summary>
        /// Re-queries the operation bitrate when the changed parameter is a bitrate selector of the
        /// PCIe or USB training models, or a key the plugin reports. Because &amp;&amp; binds
        /// before ||, each model check pairs with its own parameter name. The return value is
        /// always false.
        /// </summary>
        private bool UpdateBitrateOpe_PTOut(ParamBase pb, string modelName, string paramName, string protocol)
        {
            if (((modelName == "SeqPCIe") || (modelName == "TrainPCIe")) && (paramName == "PpgOutputBitrateSel")
                || ((modelName == "USBLinkTraining_Config") && (paramName == "Bitrate"))
                || CYLATROPlugIn.IsChangeBitrateKey(modelName, paramName))
            {
                base.SendScpiQueryCommand("PpgOpeBitrate");
            }
            return false;
        }

        private static bool IsPpgSelectTestPatternPRBS(ParamBase pb, ModuleElement moduleElement)
        {
            ParamEnum pPGW_SelectTestPattern = Models.GetParamEnum("SetSQA", "Ppg_SelectTestPattern");
            // Item "0" of Ppg_SelectTestPattern counts as PRBS. The pb and module arguments are
            // not read.
            return pPGW_SelectTestPattern.ToString() == "0";
        }
        private static bool IsPPG_SelectTestPatternUserPattern(ParamBase pb, ModuleElement moduleElement)
        {
            ParamString pPGW_SelectTestPattern = Models.GetParamString("SetSQA", "Pam4Ppg_SelectTestPattern");
            ConnectKeyPAM4Module key = Models.ModuleManager.GetConnectKey(ParamBase.ModType.J_BERT) as ConnectKeyPAM4Module;
            bool pam4mod = (key != null && key.ModType == ConnectKeyPAM4Module.ModulationType.PAM4);

            // True only when the PAM4 pattern text is "PRBS" and the PPG-side key is a PAM4 key in
            // PAM4 mode.
            if (pPGW_SelectTestPattern.ToString() == "PRBS")
            {
                return pam4mod;
            }
            return false;
        }

        private static bool IsPpgSelectTestPatternVariablePattern(ParamBase pb, ModuleElement moduleElement)
        {
            ParamEnum pPGW_SelectTestPattern = Models.GetParamEnum("SetSQA", "Ppg_SelectTestPattern");
            // Item "1" of Ppg_SelectTestPattern is the variable-pattern case.
            return pPGW_SelectTestPattern.ToString() == "1";
        }

        private static bool IsModTypePAM4(ParamBase pb, ModuleElement moduleElement)
        {
            ConnectKeyPAM4Module key = Models.ModuleManager.GetConnectKey(ParamBase.ModType.J_BERT) as ConnectKeyPAM4Module;
            // True only for a PPG-side PAM4 key in PAM4 mode. A NONE key or a non-PAM4 key gives
            // false.
            if ((key != null) && key.ModType == ConnectKeyPAM4Module.ModulationType.PAM4)
            {
                return true;
            }
            return false;
        }

        private static bool IsModulationType(ParamBase pb, ModuleElement moduleElement)
        {
            ConnectKeyPAM4Module key = Models.ModuleManager.GetConnectKey(ParamBase.ModType.J_BERT) as ConnectKeyPAM4Module;
            if ((key != null) && key.ModType == ConnectKeyPAM4Module.ModulationType.PAM4)
            {
                return true;
            }
            return false;
        }

        private static bool IsPPG_DataEncCont_NA(ParamBase pb, ModuleElement moduleElement)
        {
            // Forces the parameter to item "1" and always reports true. The cast throws if pb is
            // not a ParamEnum.
            ParamEnum pDataEncCont = (ParamEnum)pb;
            pDataEncCont.SetText("1");
            return true;
        }

        /// <summary>
        /// Used this followed by G0588A model name.
        /// </summary>
        private static bool IsValidMp1800FollowedByG0588a(ParamBase pb, ModuleElement moduleElement)
        {
            // Passes only for the one module name when its options include 3 or 4. Every other
            // case switches PRBS13N off before returning false.
            if (moduleElement.ModuleName == "MP1825B")
            {
                if (moduleElement.OptionNumbers.Any(us => us == (ushort)3 || us == (ushort)4))
                {
                    return true;
                }
            }

            // turn off PRBS13N.
            ParamEnum pPRBS13N = (ParamEnum)pb;
            pPRBS13N.SetText("0"); // turn off
            return false;
        }

        private static bool IsSettingConflictError(ParamBase pb, ScpiCommandException e)
        {
            // The `is` test also accepts subclasses of SettingConflictException.
            return e is SettingConflictException;
        }

        /// <summary>
        /// Runs when Deemphasis or Preshoot in SetSQA change. The incoming text t stands in for the
        /// parameter being changed, and the other value is read from its parameter. A current eye
        /// amplitude outside the new range returns false without moving the limits; otherwise the
        /// limits are updated.
        /// </summary>
        private static bool cEmphasisLimit(ParamBase pb, string m, string k, string t)
        {
            // eye amplitude limit setting, based on de-emphasis and pre-shoot
            Param_EmphasisLmt pLimit = (Param_EmphasisLmt)pb;
            if (m == "SetSQA")
            {
                if ((k == "Deemphasis") || (k == "Preshoot"))
                {
                    var pPs = (Param_EmphasisLmt)Models.GetParamNum("SetSQA", "Preshoot");
                    var pDe = (Param_EmphasisLmt)Models.GetParamNum("SetSQA", "Deemphasis");
                    double pde_val = (k == "Deemphasis") ? double.Parse(t) : pDe.GetValue();
                    double pps_val = (k == "Preshoot") ? double.Parse(t) : pPs.GetValue();
                    double eye_amp = pLimit.GetValue();
                    double eye_amp_ulmt = pLimit.GetEyeAmpMaxLimit(pde_val, pps_val);
                    double eye_amp_llmt = pLimit.GetEyeAmpMinLimit(pde_val, pps_val);
                    if ((eye_amp < eye_amp_llmt) || (eye_amp_ulmt < eye_amp))
                    {
                        return false;
                    }
                    pLimit.SetMax(eye_amp_ulmt);
                    pLimit.SetMin(eye_amp_llmt);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recomputes the Cursor1 range from Preshoot and DataAmplitude, with t standing in for
        /// whichever one changed. For those two keys it always returns true, even if the current
        /// value is outside the new range.
        /// </summary>
        private static bool cCursor1Limit(ParamBase pb, string m, string k, string t)
        {
            // Cursor1 limit setting, based on pre-shoot and Data Amplitude
            Param_EmphasisLmt pLimit = (Param_EmphasisLmt)pb;
            if (m == "SetSQA")
            {
                if ((k == "Preshoot") || (k == "DataAmplitude"))
                {
                    var pPs = (Param_EmphasisLmt)Models.GetParamNum("SetSQA", "Preshoot");
                    var pDt = (Param_EmphasisLmt)Models.GetParamNum("SetSQA", "DataAmplitude");
                    double dtamp_val = (k == "DataAmplitude") ? double.Parse(t) : pDt.GetValue();
                    double psamp_val = (k == "Preshoot") ? double.Parse(t) : pPs.GetValue();
                    pLimit.SetMax(pPs.GetCursor1MaxLimit(psamp_val, dtamp_val));
                    pLimit.SetMin(pPs.GetCursor1MinLimit(psamp_val, dtamp_val));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps pb equal to SJ amplitude 1 × 1000 / bitrate monitor, recomputed when either input
        /// changes, with t standing in for the changed one. For example, amplitude 0.5 at bitrate
        /// 25 gives 0.5 × 40 = 20.
        /// </summary>
        private static bool cSynchronousSjAmp(ParamBase pb, string m, string k, string t)
        {
            ParamDouble pLimit = (ParamDouble)pb;
            if ((m == "SetSQA") && (k == "SjAmplitude1"))
            {
                ParamDouble pBr = (ParamDouble)Models.GetParamNum("SetSQA", "PpgOpeBitrateMonitor");
                pLimit.SetValue(double.Parse(t) * (1000.0 / pBr.GetValue()));
                return true;
            }
            if ((m == "SetSQA") && (k == "PpgOpeBitrateMonitor"))
            {
                ParamDouble pSjAmp = (ParamDouble)Models.GetParamNum("SetSQA", "SjAmplitude1");
                pLimit.SetValue(pSjAmp.GetValue() * (1000.0 / double.Parse(t)));
                return true;
            }

            return false;
        }

        private static string FormatAmpValue(double x)
        {
            // "F3" gives three decimal places in the current culture; for example 2000 becomes
            // "2000.000", the same form as the tester-limit table values.
            return (x).ToString("F3");
        }
    }
}

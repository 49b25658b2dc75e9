/*
 * Builds and drives the measurement model's parameters. The constructor registers units No.1 to
 * No.3 and, for each, a device choice, a protocol choice and a search flag. It then adds
 * module-selection enums whose enable state, text or visible items follow changes in the
 * equipment-setup model and in SQAConnectState, then search queries, connect-key texts and PPG, ED
 * and jitter settings, and finally flags every parameter to ignore initialization. The two
 * _SetSearchConnectTransaction overloads wrap external search and connect objects in four named
 * transactions. _GetPpgSelectClockSource reads the PPG clock source, works out
 * Ppg_CombinationCondition 0 to 3 from it, may switch the clocks to internal sources, and then
 * sets the jitter option flag and the clock output rate for the current SCPI mode.
 * _GetEdSelectClockSource resends the ED clock setting only for the internal-clock combinations.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Framework;
using Framework.Param;
using Framework.Transaction;
using Framework.ModuleElements;
using static ElleVan.CYLATROPlugIn;
using ElleVan.Controller;
using ElleVan.Model.Transaction;

namespace ElleVan.Model
{
    /// <summary>
    /// Holds every parameter of the measurement model; the constructor passes false,
    /// PARAM_SYNC_CHANGED and the key to ModelBase, and the other methods read or send these
    /// parameters by name.
    /// </summary>
    class ModelMeasure : ModelBase
    {
        /// <summary>
        /// Set once by the constructor and only exposed through the read-only property; nothing
        /// else in this class reads or changes it.
        /// </summary>
        private RequiredType m_RequiredType;
        public RequiredType RequiredType
        {
            get { return m_RequiredType; }
        }

        /// <summary>
        /// The loop below addresses the units by the same "No.1" to "No.3" names registered here,
        /// for both SetTerminator and GetDevices.
        /// </summary>
        public ModelMeasure(string key, CYLATROPlugIn.RequiredType requiredType)
            : base(false, ModelBase.SyncType.PARAM_SYNC_CHANGED, key)
        {
            m_RequiredType = requiredType;

            // すべてのユニットをリストに追加
            Remotes.AddUnit("No.1");
            Remotes.AddUnit("No.2");
            Remotes.AddUnit("No.3");

            // SQA
            for (int i = 1; i <= 3; i++)
            {
                // SQAのターミネータをCRLF(内部設定既定値)に設定
                Remotes.SetTerminator("No." + i, Remotes.TERM.CRLF);

                // SQASelectUnit 何番目のユニットにSQAを接続するか
                ParamEnum sqaSelectUnit = new ParamEnum("SQASelectUnit" + i);
                // Each device that Remotes reports for unit No.i becomes one item; if none are
                // reported the enum has no items.
                Remotes.GetDevices("No." + i).ForEach(d => sqaSelectUnit.AddItem(d));
                // Only the unit choice is flagged to save as string; the protocol enum and the
                // other enums are not.
                sqaSelectUnit.SetSaveAsString(true);
                Add(sqaSelectUnit);

                // SQASelectProtocol SQA測定器へ接続するプロトコル
                ParamEnum sqaSelectProtocol = new ParamEnum("SQASelectProtocol" + i);
                sqaSelectProtocol.AddItem("VISA");
                sqaSelectProtocol.AddItem("GPIB");
                Add(sqaSelectProtocol);

                // SQASearchEnable   探索・接続操作の有効/無効 (常にはtrue, 何番目のユニット(1〜3)かによってなる値が異なる)
                ParamULong sqaSearchEnable = new ParamULong("SQASearchEnable" + i, (ulong)((i == 1) ? 1 : 0), 1, 0, 1);
                Add(sqaSearchEnable);
            }

            // SQASelectPPG
            ParamEnum sqaSelectPpg = new ParamEnum("SQASelectPPG");
            // Reacts to other parameters: PPGModuleUseable becoming "0" resets the selection to
            // item 0 and disables it. SQAConnectState "1" disables it. SQAConnectState back to
            // another value re-enables it when PPG modules are usable. The callback returns false
            // for any change it does not act on, including a disconnect while PPGModuleUseable is
            // "0".
            sqaSelectPpg.SetDependentParamChanged(
                delegate(ParamBase pb, string modelName, string key, string newValue)
                {
                    // PPG搭載モデルなしの場合
                    // [PPG モジュール選択], Disable, 0
                    if (modelName == "ElleVan_EquipmentSetup" && key == "PPGModuleUseable" && newValue == "0")
                    {
                        pb.SetText("0");
                        pb.SetEnable(false);
                        return true;
                    }
                    else if (modelName == "Measure" && key == "SQAConnectState")
                    {
                        if (newValue == "1")
                        {
                            pb.SetEnable(false);
                            return true;
                        }
                        else
                        {
                            // Read before the APAM check but only consulted when that check fails.
                            ParamBase param = Models.GetParam("ElleVan_EquipmentSetup", "PPGModuleUseable");
                            // In APAM mode with a NumberOfG0375A other than "0", the change is
                            // reported handled but the enable state is left as it was, so the
                            // control stays disabled after a disconnect.
                            if (Models.GetCurrentScpiMode() == "APAM" && Models.GetParamEnum("AdjustPAM_EquipmentSetup", "NumberOfG0375A").ToString() != "0")
                            {
                                return true;
                            }
                            else if (param.ToString() != "0")
                            {
                                pb.SetEnable(true);
                                return true;
                            }
                        }
                    }
                    return false;
                });
            Add(sqaSelectPpg);

            // SQASelectED
            ParamEnum sqaSelectEd = new ParamEnum("SQASelectED");
            // Same enable and disable rules as the PPG choice, without the APAM case, plus a third
            // branch that rebuilds which ED items are visible when G0376ASelect changes.
            sqaSelectEd.SetDependentParamChanged(
                delegate(ParamBase pb, string modelName, string key, string newValue)
                {
                    // ED搭載モデルなしの場合
                    // [ED モジュール選択], Disable, 0
                    if (modelName == "ElleVan_EquipmentSetup" && key == "EDModuleUseable" && newValue == "0")
                    {
                        pb.SetText("0");
                        pb.SetEnable(false);
                        return true;
                    }
                    else if (modelName == "Measure" && key == "SQAConnectState")
                    {
                        if (newValue == "1")
                        {
                            pb.SetEnable(false);
                            return true;
                        }
                        else
                        {
                            ParamBase param = Models.GetParam("ElleVan_EquipmentSetup", "EDModuleUseable");
                            if (param.ToString() != "0")
                            {
                                pb.SetEnable(true);
                                return true;
                            }
                        }
                    }
                    else if (modelName == "AdjustPAM_EquipmentSetup" && key == "G0376ASelect")
                    {
                        // Visibility rule: items containing "None" are always shown. If
                        // G0376ASelect reads "None", items containing "Data1,2" are hidden and all
                        // others shown; otherwise only "Data1,2" items are shown. The "None" test
                        // comes first, so an item containing both strings stays visible.
                        ParamEnum sqaSelectED = pb as ParamEnum;
                        // Indices travel as strings here, so the loop compares against
                        // i.ToString() rather than a number.
                        string selectedIndex = sqaSelectED.GetItemIndex();
                        bool isCangeSelecteIndex = false;
                        List<ParamEnum.ITEM> item = sqaSelectED.GetItems();
                        String text = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
                        for (int i = 0; i < item.Count; i++)
                        {
                            String itemText = sqaSelectED.GetItemText(i.ToString());
                            if (itemText.Contains("None"))
                            {
                                sqaSelectED.SetItemVisible(i, true);
                            }
                            else if (text == "None")
                            {
                                if (itemText.Contains("Data1,2"))
                                {
                                    sqaSelectED.SetItemVisible(i, false);
                                    if (selectedIndex == i.ToString())
                                    {
                                        isCangeSelecteIndex = true;
                                    }
                                }
                                else
                                {
                                    sqaSelectED.SetItemVisible(i, true);
                                }
                            }
                            else if (itemText.Contains("Data1,2"))
                            {
                                sqaSelectED.SetItemVisible(i, true);
                            }
                            else
                            {
                                sqaSelectED.SetItemVisible(i, false);
                                if (selectedIndex == i.ToString())
                                {
                                    isCangeSelecteIndex = true;
                                }
                            }
                        }
                        // When the current selection was hidden, the first visible item from index
                        // 1 upward is chosen. Example: items "None", "A Data1,2", "B",
                        // G0376ASelect not "None", selected "2". B is hidden, the search finds
                        // item 1 visible, so "1" is chosen. If no item from 1 on is visible, "0"
                        // is used.
                        if (isCangeSelecteIndex)
                        {
                            selectedIndex = "0";
                            for (int i = 1; i < item.Count; i++)
                            {
                                if (sqaSelectED.IsItemVisible(i))
                                {
                                    selectedIndex = i.ToString();
                                    break;
                                }
                            }
                        }
                        // Written even when the selection did not change, so the same index is set
                        // again.
                        sqaSelectED.SetText(selectedIndex);

                        return true;
                    }
                    return false;
                });
            Add(sqaSelectEd);

            // SQASelectJitter
            ParamEnum sqaSelectJitter = new ParamEnum("SQASelectJitter");
            // Same rules as the ED choice's first two branches: unusable jitter modules force item
            // 0 and disable it, and connection state disables or re-enables it.
            sqaSelectJitter.SetDependentParamChanged(
                delegate(ParamBase pb, string modelName, string key, string newValue)
                {
                    // ジッタ搭載モデルなしの場合
                    // [ジッタ モジュール選択], Disable, 0
                    if (modelName == "ElleVan_EquipmentSetup" && key == "JitterModuleUseable" && newValue == "0")
                    {
                        pb.SetText("0");
                        pb.SetEnable(false);
                        return true;
                    }
                    else if (modelName == "Measure" && key == "SQAConnectState")
                    {
                        if (newValue == "1")
                        {
                            pb.SetEnable(false);
                            return true;
                        }
                        else
                        {
                            ParamBase param = Models.GetParam("ElleVan_EquipmentSetup", "JitterModuleUseable");
                            if (param.ToString() != "0")
                            {
                                pb.SetEnable(true);
                                return true;
                            }
                        }
                    }
                    return false;
                });
            Add(sqaSelectJitter);

            // SQASelectNoise
            ParamEnum sqaSelectNoise = new ParamEnum("SQASelectNoise");
            // Unlike the other module choices, any NoiseModuleUseable change sets the enable state
            // directly from the new value, and the text is never reset to "0".
            sqaSelectNoise.SetDependentParamChanged(
                delegate(ParamBase pb, string modelName, string key, string newValue)
                {
                    // ノイズ搭載モデルなしの場合
                    // [ノイズ モジュール選択], Disable, 0
                    if (modelName == "ElleVan_EquipmentSetup" && key == "NoiseModuleUseable")
                    {
                        pb.SetEnable(newValue != "0");
                        return true;
                    }
                    else if (modelName == "Measure" && key == "SQAConnectState")
                    {
                        if (newValue == "1")
                        {
                            pb.SetEnable(false);
                            return true;
                        }
                        else
                        {
                            ParamBase param = Models.GetParam("ElleVan_EquipmentSetup", "NoiseModuleUseable");
                            if (param.ToString() != "0")
                            {
                                pb.SetEnable(true);
                                return true;
                            }
                        }
                    }
                    return false;
                });
            // Starts disabled; only the NoiseModuleUseable or SQAConnectState branches above can
            // enable it.
            sqaSelectNoise.SetEnable(false);
            Add(sqaSelectNoise);

            // SearchConnectUnit (本モデル(ModelMeasure)が持つユニットの名前)
            // 親(メイン)画面の[探索]ボタンか[接続]ボタンを押すことで保存される
            // SearchTransaction.SearchActionの内部で保存する
            ParamString param0 = new ParamString("SearchConnectUnit", "");
            Add(param0);

            // SearchUnitNo (探索させたユニット番号)
            ParamULong param1 = new ParamULong("SearchUnitNo", 2, 4, 1, 1);
            Add(param1);

            // SearchSlotNo (探索するモジュールのスロット番号)
            ParamULong param2 = new ParamULong("SearchSlotNo", 2, 6, 1, 1);
            Add(param2);

            // SearchUSBNo (探索するモジュールのUSBポート番号)
            ParamULong param3 = new ParamULong("SearchUSBNo", 2, 14, 1, 1);
            Add(param3);

            // SearchUnitQuery (探索せルユニットの文字列取得コマンド)
            ParamString param10 = new ParamString("SearchUnitQuery", "");
            // Query-only, sent to module type A; its argument follows SearchUnitNo, so
            // SearchUnitNo becoming "2" makes the query argument "2".
            param10.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_ONLY, ParamBase.ModType.A, ":SYSTem:UNIT");
            param10.SetDependentParamChanged(
                delegate(ParamBase param, string modelName, string key, string newValue)
                {
                    if (modelName == "Measure" && key == "SearchUnitNo")
                    {
                        param.SetScpiQueryCommandArg(newValue);
                        return true;
                    }
                    return false;
                });
            Add(param10);

            // SearchSlotQuery (探索するモジュールがスロットいくつのモジュールか取得コマンド)
            ParamString param11 = new ParamString("SearchSlotQuery", "");
            // Same pattern as the unit query, with the argument taken from SearchSlotNo.
            param11.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_ONLY, ParamBase.ModType.A, ":SYSTem:MODule");
            param11.SetDependentParamChanged(
                delegate(ParamBase param, string modelName, string key, string newValue)
                {
                    if (modelName == "Measure" && key == "SearchSlotNo")
                    {
                        param.SetScpiQueryCommandArg(newValue);
                        return true;
                    }
                    return false;
                });
            Add(param11);

            // SearchUSBIndexQuery (探索するモジュールがUSBポートいくつのモジュールか取得コマンド)
            ParamString param12 = new ParamString("SearchUSBIndexQuery", "");
            // No dependency is registered, so nothing in this class sets an argument for this
            // query.
            param12.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_ONLY, ParamBase.ModType.A, ":SYSTem:CONDition:USB");
            Add(param12);

            // SearchUSBQuery (探索するモジュールの取得コマンド)
            ParamString param13 = new ParamString("SearchUSBQuery", "");
            // Uses the same ":SYSTem:UNIT" query as SearchUnitQuery but prefixes the argument with
            // "1,"; SearchUSBNo "3" gives "1,3".
            param13.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_ONLY, ParamBase.ModType.A, ":SYSTem:UNIT");
            param13.SetDependentParamChanged(
                delegate(ParamBase param, string modelName, string key, string newValue)
                {
                    if (modelName == "Measure" && key == "SearchUSBNo")
                    {
                        param.SetScpiQueryCommandArg("1," + newValue);
                        return true;
                    }
                    return false;
                });
            Add(param13);

            // SQAConnectState
            ParamEnum param20 = new ParamEnum("SQAConnectState", 0);
            param20.AddItem("Disconnect"); //0
            param20.AddItem("Connect"); //1
            Add(param20);

            // Ppg_SelectClockSource
            // PPGで確認
            ParamString param30 = new ParamString("Ppg_SelectClockSource", "EXT");
            // Starts as "EXT" and is refreshed by query in _GetPpgSelectClockSource, which parses
            // the reply for a module name, slot and port.
            param30.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_ONLY, ParamBase.ModType.PPG, ":SYSTem:INPut:CSELect");
            Add(param30);

            // Ed_SelectClockSource
            // EDには確認しない
            // 本当は ":INP:CLOC:SEL?" で確認すれば良いのだが、
            //       接続の仕方によってはおかしな値になるためON/OFFを設定できるコマンドのみ利用している
            //       1)ON  2)OFF 3)他の操作で設定値が自動的に変更されて他の値に。でも結果としては正しくなっている
            ParamString param40 = new ParamString("Ed_SelectClockSource", "OFF");
            // Sent to the ED by _GetEdSelectClockSource after being reset to its default "OFF".
            param40.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SOME_SET, ParamBase.ModType.ED, ":INP:CLOC:PTR");
            Add(param40);

            // Ppg_CombinationCondition
            ParamEnum param50 = new ParamEnum("Ppg_CombinationCondition", 0);
            param50.AddItem("No Combination(External Clock)"); //0
            param50.AddItem("PPG-Jitter(External Clock)"); //1
            param50.AddItem("PPG-Synthe(Internal Clock)"); //2
            param50.AddItem("PPG-Synthe-Jitter(Internal Clock)"); //3
            Add(param50);

            // JitterOption02Condition
            ParamEnum param60 = new ParamEnum("JitterOption02Condition", 0);
            param60.AddItem("None"); //0
            param60.AddItem("Exists"); //1
            Add(param60);

            // 出力クロックの取り方
            ParamEnum param70 = new ParamEnum("PpgClockOutputSel", 0);
            param70.AddItem("HALF", "HALF");
            param70.AddItem("FULL", "FULL");
            // The filter singles out SettingConflictException from the other SCPI command
            // exceptions raised for this output-rate command.
            param70.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SOME_SET, ParamBase.ModType.PPG, ":SYST:OUTP:CRAT");
            //disable DependentParamChanged. if ParamEnum set HALF,but Pattern is PRBS7.
            param70.SetScpiCommandExceptionFilter(delegate(ParamBase pb, Remotes.ScpiCommandException e)
            {
                return e is Remotes.SettingConflictException;
            });
            Add(param70);
            // Jitter_DataPatternGenerator
            ParamEnum param76 = new ParamEnum("Jitter_DataPatternGenerator", 4);
            param76.AddItem("FULLrate", "FULL");
            param76.AddItem("HALFrate", "HALF");
            param76.AddItem("MUXFullrate", "MUXF");
            param76.AddItem("QUARterrate", "QUAR");
            param76.AddItem("PPG32", "PPG32");
            param76.AddItem("MUX64", "MUX64");
            param76.AddItem("PPG64", "PPG64");
            param76.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY_ONLY, ParamBase.ModType.JITTER, ":SOURce:OUTPut:DATA:SELect");
            Add(param76);

            // Jitter ConnectKey
            ParamString param80 = new ParamString("JitterConnectKeyText", String.Empty);
            Add(param80);

            // PPG ConnectKey
            ParamString param81 = new ParamString("PPGConnectKeyText", String.Empty);
            Add(param81);

            // ED ConnectKey
            ParamString param82 = new ParamString("EDConnectKeyText", String.Empty);
            Add(param82);

            // Emphasis ConnectKey
            ParamString param83 = new ParamString("EmphasisConnectKeyText", String.Empty);
            Add(param83);

		    // Noise ConnectKey
            ParamString param84 = new ParamString("NoiseConnectKeyText", String.Empty);
            Add(param84);

            // SQAModelName
            ParamEnum param90 = new ParamEnum("SQAModelName", 0);
            param90.AddItem("MP1800A");
            param90.AddItem("MP1900A");
            Add(param90);

            // ApplicationType
            ParamEnum param100 = new ParamEnum("ApplicationType", 0);
            param100.AddItem("JItter Tolerance Test"); // 0
            param100.AddItem("PCIe Link Seqeunce"); // 1
            param100.AddItem("USB Link Seqeunce"); // 2
            param100.AddItem("PCIe Link Training"); // 3
            param100.AddItem("Control PAM"); // 4
            Add(param100);

            // SystemDataOutputONOFF
            ParamEnum param110 = new ParamEnum("SystemDataOutputONOFF", 1);
            param110.AddItem("OFF", "0");
            param110.AddItem("ON", "1");
            param110.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SOME_SET, ParamBase.ModType.PPG, ":SOUR:OUTP:ASET");
            Add(param110);

            // ExternalToolControlMode: set by a plug-in while its own measurement tool drives the unit
            ParamEnum paramExtTool = new ParamEnum("ExternalToolControlMode", 0);
            paramExtTool.AddItem("OFF", "0");
            paramExtTool.AddItem("ON", "1");
            Add(paramExtTool);

            // DataXDataOutputONOFF
            ParamEnum param120 = new ParamEnum("DataXDataOutputONOFF", 1);
            param120.AddItem("OFF", "0");
            param120.AddItem("ON", "1");
            param120.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.SOME_SET, ParamBase.ModType.PPG, ":OUTP:DATA:OUTP");
            Add(param120);

            // ErrorAddition
            // 1 error timesの固定。
            ParamString param130 = new ParamString("ErrorAddition", "");
            // The three commands are joined by semicolons in one format string, so a single send
            // carries all of them to the PPG.
            param130.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ALL_SET, ParamBase.ModType.PPG, ":SOUR:PATT:EADD:VAR SING;:SOUR:PATT:EADD:SET 1;:SOUR:PATT:EADD:SING");
            Add(param130);

            // SQARestore
            ParamEnum param140 = new ParamEnum("SQARestore", 0);
            param140.AddItem("OFF"); //0
            param140.AddItem("ON"); //1
            Add(param140);

            // Combination
            ParamEnum param150 = new ParamEnum("Combination", 0);
            param150.AddItem("OFF", "0"); //0
            param150.AddItem("ON", "1"); //1
            // When SQASelectED changes, the ED connect key at the selected index is looked up. A
            // PAM4 ED module, or any SCPI mode other than "JTOL", forces Combination to "0" and
            // disables it. Otherwise it is enabled. The Measure controller's check box is shown or
            // hidden to match.
            param150.SetDependentParamChanged(
                delegate(ParamBase pb, string modelName, string key, string newValue)
                {
                    if (modelName == "Measure" && key == "SQASelectED")
                    {
                        // The "as" cast yields null for a key that is not a ConnectKeyPAM4Module,
                        // which is how the non-PAM4 case is told apart.
                        ConnectKeyPAM4Module connectKeyPam4 = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.ED,
                                                    int.Parse(Models.GetParamEnum("Measure", "SQASelectED").ToString()))
                                                    as ConnectKeyPAM4Module;
                        bool isVisible = true;
                        if ((connectKeyPam4 != null) || (Models.GetCurrentScpiMode() != "JTOL"))
                        {
                            pb.SetText("0");
                            isVisible = false;
                        }
                        else
                        {
                            isVisible = true;
                        }
                        pb.SetEnable(isVisible);
                        ContMeasure cont = Conts.GetCont("Measure") as ContMeasure;
                        cont.showCombinationCheckBox(isVisible);
                        return true;
                    }
                    return false;
                });
            Add(param150);

            // ProgessDcal
            ParamULong param160 = new ParamULong("progressDcal", 0, 100, 0, 1);
            Add(param160);

            // CalibrationStatus
            ParamString param170 = new ParamString("CalibrationStatus", "Calibrating...");
            Add(param170);

            // isX2ModeAvailable
            ParamEnum param180 = new ParamEnum("isX2ModeAvailable", 0);
            param180.AddItem("Unavailable", "0"); //0
            param180.AddItem("Avaiable", "1"); //1
            Add(param180);

            // X2Mode
            ParamEnum param190 = new ParamEnum("X2Mode", 0);
            param190.AddItem("OFF", "0"); //0
            param190.AddItem("ON", "1"); //1
            // Any value other than "0" counts as X2 on; every change is forwarded to the SetSQA
            // controller's ChangedMultilaneMode.
            param190.SetSelfDependentParamChanged(
                delegate(ParamBase param, string newValue)
                {
                    bool isX2 = newValue.Equals("0") ? false : true;
                    Cont_SetSqa cont = Conts.GetCont("SetSQA") as Cont_SetSqa;
                    cont.ChangedMultilaneMode(isX2);
                }
            );
            Add(param190);

            // X2ModeBackup
            ParamEnum param200 = new ParamEnum("X2ModeBackup", 0);
            param200.AddItem("OFF", "0"); //0
            param200.AddItem("ON", "1"); //1
            Add(param200);

            // 自動変更を無効にする
            for (int i = 0; i < Size(); i++)
            {
                ParamBase param = GetParam(i);
                param.SetIgnoreInitialize(true);
            }
    }

        /// <summary>
        /// Registers four transactions named SearchFunction, ClearSearchFunction, ConnectFunction
        /// and DisconnectFunction. Each delegate captures one of the passed objects and calls its
        /// Execute only when the transaction runs, not at registration.
        /// </summary>
        internal void _SetSearchConnectTransaction(TransactionInterface searchTransaction, TransactionInterface clearSearchTransaction, TransactionInterface connectTransaction, TransactionInterface disconnectTransaction)
        {
            // トランザクション(探索)を生成して設定する
            TransactionLogic transaction1 = new TransactionLogic(this, "SearchFunction");
            transaction1.Logic =
                delegate()
                {
                    searchTransaction.Execute();
                };
            AddTransaction(transaction1);

	        // トランザクション(探索解除)を生成して設定する
            TransactionLogic clearSearchTransaction2 = new TransactionLogic(this, "ClearSearchFunction");
            clearSearchTransaction2.Logic =
                delegate()
                {
                    clearSearchTransaction.Execute();
                };
            AddTransaction(clearSearchTransaction2);
   
            // トランザクション(接続)を生成して設定する
            TransactionLogic transaction3 = new TransactionLogic(this, "ConnectFunction");
            transaction3.Logic =
                delegate()
                {
                    connectTransaction.Execute();
                };
            AddTransaction(transaction3);

            // トランザクション(切断)を生成して設定する
            TransactionLogic transaction4 = new TransactionLogic(this, "DisconnectFunction");
            transaction4.Logic =
                delegate()
                {
                    disconnectTransaction.Execute();
                };
            AddTransaction(transaction4);
        }

	/// <summary>
	/// Same four transaction names, but search and clear-search go to one object and connect and
	/// disconnect to another. After registration, the saved search settings and then the saved
	/// connect-key settings are loaded.
	/// </summary>
	internal void _SetSearchConnectTransaction(SearchTransactionInterface searchTransaction, ConnectTransactionInterface connectTransaction)
        {
            // トランザクション(探索)を生成して設定する
            TransactionLogic transaction1 = new TransactionLogic(this, "SearchFunction");
            transaction1.Logic =
                delegate()
                {
                    searchTransaction.SearchExecute();
                };
            AddTransaction(transaction1);

	        // トランザクション(探索解除)を生成して設定する
            TransactionLogic clearSearchTransaction2 = new TransactionLogic(this, "ClearSearchFunction");
            clearSearchTransaction2.Logic =
                delegate()
                {
                    searchTransaction.ClearSearchExecute();
                };
            AddTransaction(clearSearchTransaction2);

            // トランザクション(接続)を生成して設定する
            TransactionLogic transaction3 = new TransactionLogic(this, "ConnectFunction");
            transaction3.Logic =
                delegate()
                {
                    connectTransaction.ConnectExecute();
                };
            AddTransaction(transaction3);

            // トランザクション(切断)を生成して設定する
            TransactionLogic transaction4 = new TransactionLogic(this, "DisconnectFunction");
            transaction4.Logic =
                delegate()
                {
                    connectTransaction.DisconnectExecute();
                };
            AddTransaction(transaction4);

	         searchTransaction.LoadSearchSetting();
            connectTransaction.LoadConnectKeySetting();
        }

        /// <summary>
        /// Refreshes Ppg_SelectClockSource and classifies the PPG clock chain into
        /// Ppg_CombinationCondition. It may then switch to internal clocks, refresh the jitter
        /// pattern and option flag, and finally set the clock output rate according to the SCPI
        /// mode and pattern type.
        /// </summary>
        internal void _GetPpgSelectClockSource()
        {
            ParamString param = GetParamString("Ppg_SelectClockSource");
            SendScpiQueryCommand("Ppg_SelectClockSource");

            ParamEnum param6 = GetParamEnum("Ppg_CombinationCondition");
            ConnectKeyModule _connectKeyModule = null;
            // Quotes are stripped and the reply is split on ',' and ':'. A reply such as
            // "MU181500B,3:1" gives pieces "MU181500B", "3" and "1", so slot 3 and port 1. Only
            // the first character of each is parsed, so a two-digit number keeps only its first
            // digit.
            string test = param.ToString().Replace("\"", "");
            char[] delimiter2 = { ',', ':' };
            string[] result2 = test.Split(delimiter2);
            if (result2.Length >= 3)
            {
                // The unit comes from the PPG parameter's own connect key, so the parsed slot and
                // port are taken to be on the PPG's unit.
                String unitName = Models.ModuleManager.GetConnectKey(param.GetModuleType()).ConnectUnit;
                uint slotNo = uint.Parse(result2[1].Substring(0, 1));
                uint portNo = uint.Parse(result2[2].Substring(0, 1));
                _connectKeyModule = new ConnectKeyModule(unitName, slotNo, portNo);
            }
            // A source naming MU181000 gives "2". For MU181500, module type A is pointed at the
            // parsed slot and port just long enough to ask that module for its own clock source,
            // then reset to NONE. Its answer naming MU181000 gives "3", otherwise "1". No parsed
            // key, or another name, gives "0".
            if ((_connectKeyModule != null) && (param.ToString().IndexOf("MU181000") >= 0))
            {
                param6.SetText("2");
            }
            else if ((_connectKeyModule != null) && (param.ToString().IndexOf("MU181500") >= 0))
            {
                Models.ModuleManager.SetConnectKey(ParamBase.ModType.A, _connectKeyModule);
                string ppgSelectClockSource = base.Query(":SYSTem:INPut:CSELect?", ParamBase.ModType.A);
                Models.ModuleManager.SetConnectKey(ParamBase.ModType.A, ConnectKey.NONE);   // 解除
                if (ppgSelectClockSource.IndexOf("MU181000") >= 0)
                {
                    param6.SetText("3");
                }
                else
                {
                    param6.SetText("1");
                }
            }
            else
            {
                param6.SetText("0");
            }

            // With no combination but an internal clock key present, the internal clock is set to
            // INT1 and the PPG to INT2, the source is re-read and the condition becomes "3". A
            // failed command leaves the condition at "0".
            if (param6.ToString() == "0")
            {
                if (Models.ModuleManager.GetConnectKey(ParamBase.ModType.INTERNAL_CLOCK) != ConnectKey.NONE)
                {
                    try
                    {
                        base.Send(":SYSTem:INPut:CSELect INT1", ParamBase.ModType.INTERNAL_CLOCK);
                        base.Send(":SYSTem:INPut:CSELect INT2", ParamBase.ModType.PPG);
                        SendScpiQueryCommand("Ppg_SelectClockSource");
                        param6.SetText("3");
                    }
                    catch (Remotes.ScpiCommandException)
                    {   // INT1への切替指示に失敗した場合,ここにくる(Syntheを使うのに、Synthe非搭載装置だった場合など)
                    }
                }
            }
            else if (param6.ToString() == "1")
            {
            }
            else if (param6.ToString() == "2")
            {
                // INT1が使えるかどうか
                if (Models.ModuleManager.GetConnectKey(ParamBase.ModType.INTERNAL_CLOCK) != ConnectKey.NONE)
                {
                    // Condition "2" first sets the PPG back to EXT and then makes the same
                    // INT1/INT2 switch; these sends are not wrapped in a try, so a failure
                    // propagates to the caller.
                    base.Send(":SYSTem:INPut:CSELect EXT", ParamBase.ModType.PPG);
                    base.Send(":SYSTem:INPut:CSELect INT1", ParamBase.ModType.INTERNAL_CLOCK);
                    base.Send(":SYSTem:INPut:CSELect INT2", ParamBase.ModType.PPG);
                    SendScpiQueryCommand("Ppg_SelectClockSource");
                    param6.SetText("3");
                }
            }

            SendScpiQueryCommand("Jitter_DataPatternGenerator");
            ParamEnum param7 = GetParamEnum("JitterOption02Condition");
            // Only an exact "1" reply counts as the option being present; any other text leaves
            // the flag at "0".
            if (base.Query(":JITT:CONN:SYNT:OPT2?", ParamBase.ModType.INTERNAL_CLOCK) == "1")
            {
                param7.SetText("1");
            }
            else
            {
                param7.SetText("0");
            }
            string s = GetParamEnum("Ppg_CombinationCondition").ToString();
            string type = base.Query(":SOURce:PATTern:TYPE?", ParamBase.ModType.BERT);
            // In the PCIT, PCI, USB and USBT modes a sequence pattern ends the method here.
            // Otherwise a PAM4 PPG gets the Variable standard at 32.1, and the clock output is
            // forced to FULL.
            if (Models.GetCurrentScpiMode() == "PCIT" || Models.GetCurrentScpiMode() == "PCI" || Models.GetCurrentScpiMode() == "USB" || Models.GetCurrentScpiMode() == "USBT") {
                if (type == "SEQ") {
                    return;
                }
                if (Models.ModuleManager.checkPam4PpgModule()) {
                    base.Send(":OUTP:DATA:STAN 'Variable'", ParamBase.ModType.PPG);
                    base.Send(":OUTP:DATA:BITR 32.100000", ParamBase.ModType.PPG);
                }
                // Clearing the text without dependencies first means the following SetText("1")
                // starts from an empty value, so it differs from the stored one even when FULL was
                // already selected.
                GetParamEnum("PpgClockOutputSel").SetTextWithoutDependency("");
                GetParamEnum("PpgClockOutputSel").SetText("1");
                return;
            }
            // In all other modes the output rate is read back from the PPG instead of set, and the
            // final command is skipped for sequence patterns.
            base.SendScpiQueryCommand("PpgClockOutputSel");
            if (type == "SEQ") {
                return;
            }
            base.Send(":LTR:SYST:SEL:COMP 0", ParamBase.ModType.PPG);
        }

        /// <summary>
        /// Resets Ed_SelectClockSource to its default and sends it only when all three checks pass:
        /// the ED reports REC or CDR clocking, the PPG combination is internal ("2" or "3"), and
        /// the ED and PPG connect keys name the same unit. Otherwise nothing is sent to the ED.
        /// </summary>
        internal void _GetEdSelectClockSource()
        {
            ParamString param = GetParamString("Ed_SelectClockSource");
            param.SetValueAsDefault();

            string str = base.Query(":INP:CLOC:SEL?", ParamBase.ModType.ED);

            if (str == "REC" || str == "CDR")
            {
                string str1 = Models.GetParamEnum("Measure", "Ppg_CombinationCondition").ToString();
                if (str1 == "2" || str1 == "3")
                {
                    ConnectKey _connectKeyModule = Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED);
                    ConnectKey _connectKeyPPG = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG);

                    if (_connectKeyModule.ConnectUnit == _connectKeyPPG.ConnectUnit)
                    {
                        SendScpiCommand("Ed_SelectClockSource");
                    }
                }
            }

        }

        /// <summary>
        /// Maps an application name to an ApplicationType index by substring, testing in the order
        /// shown; the first match wins. "SeqPCIe" → 1, "SeqUSB" → 2, "TrainPCIe" → 3,
        /// "UserControlAdjustPAM" → 4, and null or no match → 0.
        /// </summary>
        public void StoreApplicationType(string appname)
        {
            // Looked up through Models by this model's own name rather than by a local
            // GetParamEnum call.
            ParamEnum applicationType = Models.GetParamEnum(base.GetModelName(), "ApplicationType");
            // アプリケーションは起動されているがプラグインの[メイン画面](JBoardView)がまだ表示されていない。
            if (appname == null)
            {
                applicationType.SetText("0");
            }
            else if (appname.IndexOf("SeqPCIe", 0) >= 0)
            {
                applicationType.SetText("1");
            }
            else if (appname.IndexOf("SeqUSB", 0) >= 0)
            {
                applicationType.SetText("2");
            }
            else if (appname.IndexOf("TrainPCIe", 0) >= 0)
            {
                applicationType.SetText("3");
            }
            else if (appname.IndexOf("UserControlAdjustPAM", 0) >= 0)
            {
                applicationType.SetText("4");
            }
            else
            {
                applicationType.SetText("0");
            }
        }
    }
}

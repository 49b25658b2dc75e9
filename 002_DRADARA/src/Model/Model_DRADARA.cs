/*
 * Keeps the DUT control settings (program paths, arguments, parameter load and save files) and the
 * run states, and saves them with the BER measure settings to one XML file. The file has a root
 * element DRADARA holding DUTControl and BERMeasure children, each with Key and Value attributes.
 * Saving always rebuilds the whole file from the current parameters of the UserControlDRADARA and
 * UserControlBERMeasure models. Loading writes each known key back into those models by their
 * registered keys. List parameters are flattened into one comma string of four columns per row and
 * rebuilt from it on load.
 */
using ElleVan;
using Framework;
using DRADARA.Model.Param;

using System;
using System.IO;                // for file
using System.Text;              // for Encoding.Default
using System.Xml.Linq;
using Framework.Param;

namespace DRADARA.Model
{
    /// <summary>
    /// Holds the DUT program paths, their arguments and the run states. Editing a path or an
    /// argument rewrites DRADARA.cfg next to the executable.
    /// </summary>
    class Model_DRADARA : ModelBase
    {
        /// <summary>
        /// Every string parameter here shares one change handler that rewrites the config file, so
        /// a single edit saves all settings, not only the edited one.
        /// </summary>
        public Model_DRADARA(string key)
            : base(true, SyncType.INDEPENDENT, key)
        {
            // Both lambda arguments are ignored; the handler always saves every setting to the
            // same fixed file name.
            ParamBase.SelfDependentParamChanged SaveDUTControl = (ParamBase pb, string t) =>
                {
                    SaveDRADARASetting(Models.ExePath("DRADARA.cfg"));
                };

            // 初期化プログラム
            this.Add(new ParamString("InitializeProgram", "")
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged(SaveDUTControl));

            // 測定プログラム
            this.Add(new ParamString("MeasurementProgram", "")
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged(SaveDUTControl));

            // 終了化プログラム
            this.Add(new ParamString("FinalizeProgram", "")
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged(SaveDUTControl));
    
            // 初期化引数文字列
            this.Add(new ParamString("InitializeArgument", "")
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged(SaveDUTControl));
            
            // 測定引数文字列
            this.Add(new ParamString("MeasurementArgument", "")
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged(SaveDUTControl));

            // 終了化引数文字列
            this.Add(new ParamString("FinalizeArgument", "")
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged(SaveDUTControl));

                // Records whether the initialize program has run and sets the application's close
                // prompt to match: text "0" gives the plain confirmation, any other text gives the
                // warning that finalize has not run yet. This parameter is not written to the
                // file.
                this.Add(new ParamEnum("ExecutedInitialize", 0)
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged((ParamBase pb, string t) =>
                {
                    if (t == "0")
                    {
                        Models.SetCloseMsg("Close this application?");
                    }
                    else
                    {
                        Models.SetCloseMsg("Finalize program isn’t running yet. Are you sure you want to quit?");
                    }
                })
                .AddItem("Unexecuted", "0")
                .AddItem("Executed", "1"));

            // 測定プログラム実行状態
            this.Add(new ParamEnum("ExecutedMeasure", 0)
                .SetIgnoreInitialize(true)
                .AddItem("Unexecuted", "0")
                .AddItem("Executed", "1"));

            // 終了プログラム実行状態
            this.Add(new ParamEnum("ExecutedFinalize", 0)
                .SetIgnoreInitialize(true)
                .AddItem("Unexecuted", "0")
                .AddItem("Executed", "1"));

            // パラメータ読み込みファイル
            this.Add(new ParamString("ParamLoadFile", "")
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged(SaveDUTControl));
            
            // パラメータ書き込みファイル
            this.Add(new ParamString("ParamSaveFile", "")
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged(SaveDUTControl));
        }


        /// <summary>
        /// Returns false when the file can't be opened or when handling any element throws;
        /// elements applied before that point keep their new values. With startEvent true, the
        /// three list values are skipped, while BERMeasCycle and all DUTControl keys are still
        /// applied.
        /// </summary>
        public Boolean LoadDRADARASetting(string filePath, Boolean startEvent = false)
        {
            XDocument xDoc;
            try
            {
                // XMLファイルを開く
                xDoc = XDocument.Load(filePath);
            }
            catch (Exception)
            {
                Models.Log.WriteLine("DRADARA.Model_DRADARA#LoadDRADARASetting", "Error occurred when opening the config file.");
                return false;
            }

            // Only direct children of the root are read, in file order, so a later element with
            // the same Key overwrites an earlier one.
            XElement xRootElement = xDoc.Element("DRADARA");
            foreach (XElement xItemOne in xRootElement.Elements())
            {
                #region < DUT Control用の処理 >
                // Child elements with a name other than DUTControl or BERMeasure are passed over
                // without a log entry.
                if (xItemOne.Name == "DUTControl")
                {
                    try
                    {
                        // A missing Key or Value attribute throws here and is caught below, which
                        // ends the load with false.
                        string key = xItemOne.Attribute("Key").Value;
                        string val = xItemOne.Attribute("Value").Value;
                        switch (key)
                        {
                            case "InitializeProgram":
                                // Values go to the model registered as UserControlDRADARA, looked
                                // up by key rather than through this instance.
                                Models.GetParamString("UserControlDRADARA", "InitializeProgram").SetText(val);
                                break;
                            case "InitializeArgument":
                                Models.GetParamString("UserControlDRADARA", "InitializeArgument").SetText(val);
                                break;
                            case "MeasurementProgram":
                                Models.GetParamString("UserControlDRADARA", "MeasurementProgram").SetText(val);
                                break;
                            case "MeasurementArgument":
                                Models.GetParamString("UserControlDRADARA", "MeasurementArgument").SetText(val);
                                break;
                            case "FinalizeProgram":
                                Models.GetParamString("UserControlDRADARA", "FinalizeProgram").SetText(val);
                                break;
                            case "FinalizeArgument":
                                Models.GetParamString("UserControlDRADARA", "FinalizeArgument").SetText(val);
                                break;
                            case "ParamLoadFile":
                                Models.GetParamString("UserControlDRADARA", "ParamLoadFile").SetText(val);
                                break;
                            case "ParamSaveFile":
                                Models.GetParamString("UserControlDRADARA", "ParamSaveFile").SetText(val);
                                break;
                            // Unknown keys are logged and skipped, and the load continues with the
                            // next element.
                            default:
                                Models.Log.WriteLine("DRADARA.Model_DRADARA#LoadDRADARASetting", "An unknown parameter was found in the file.");
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        Models.Log.WriteLine("DRADARA.Model_DRADARA#LoadDRADARASetting", "Exception occurred during the file loading process.");
                        return false;
                    }
                }
                #endregion
                #region < BER Measure用の処理 >
                else if (xItemOne.Name == "BERMeasure")
                {
                    try
                    {
                        string key = xItemOne.Attribute("Key").Value;
                        string val = xItemOne.Attribute("Value").Value;
                        switch (key)
                        {
                            case "BERMeasCycle":
                                // The save writes this value as the item index; for this enum the
                                // indices 0 and 1 equal the item values "0" and "1".
                                Models.GetParamEnum("UserControlBERMeasure", "BERMeasCycle").SetText(val);
                                break;
                            case "ListViewER":
                                // With startEvent true, the list contents stay as they are and the
                                // loop moves on to the next element.
                                if (startEvent == true) break;
                                // Rebuilds the list rows from the stored comma string, then
                                // refreshes that list view.
                                setListValue("ListViewER", val);
                                break;
                            case "ListViewEC":
                                if (startEvent == true) break;
                                setListValue("ListViewEC", val);
                                break;
                            case "ListViewAlarm":
                                if (startEvent == true) break;
                                setListValue("ListViewAlarm", val);
                                break;
                            default:
                                Models.Log.WriteLine("DRADARA.Model_DRADARA#LoadDRADARASetting", "An unknown parameter was found in the file.");
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        Models.Log.WriteLine("DRADARA.Model_DRADARA#LoadDRADARASetting", "Exception occurred during the file loading process.");
                        return false;
                    }
                }
                #endregion
            }
            
            // 成功終了
            return true;
        }



        // 設定ファイルへの保存処理
        public Boolean SaveDRADARASetting(string filePath)
        {
            // XMLファイルへ出力
            XDocument xDoc = new XDocument();

            // The document is built fresh on each call, so the file always holds exactly these
            // twelve elements in this order, whatever it held before.
            XElement xRootElement = new XElement("DRADARA");
            xDoc.Add(xRootElement);

            #region < DUT Control用の処理 >

            // 初期化プログラム
            xRootElement.Add(new XElement("DUTControl",
                new XAttribute("Key", "InitializeProgram"),
                new XAttribute("Value", Models.GetParamString("UserControlDRADARA", "InitializeProgram").ToString()))
            );

            // 初期化引数文字列
            xRootElement.Add(new XElement("DUTControl",
                new XAttribute("Key", "InitializeArgument"),
                new XAttribute("Value", Models.GetParamString("UserControlDRADARA", "InitializeArgument").ToString()))
            );

            // 測定プログラム
            xRootElement.Add(new XElement("DUTControl",
                new XAttribute("Key", "MeasurementProgram"),
                new XAttribute("Value", Models.GetParamString("UserControlDRADARA", "MeasurementProgram").ToString()))
            );

            // 測定引数文字列
            xRootElement.Add(new XElement("DUTControl",
                new XAttribute("Key", "MeasurementArgument"),
                new XAttribute("Value", Models.GetParamString("UserControlDRADARA", "MeasurementArgument").ToString()))
            );

            // 終了化プログラム
            xRootElement.Add(new XElement("DUTControl",
                new XAttribute("Key", "FinalizeProgram"),
                new XAttribute("Value", Models.GetParamString("UserControlDRADARA", "FinalizeProgram").ToString()))
            );

            // 終了化引数文字列
            xRootElement.Add(new XElement("DUTControl",
                new XAttribute("Key", "FinalizeArgument"),
                new XAttribute("Value", Models.GetParamString("UserControlDRADARA", "FinalizeArgument").ToString()))
            );

            // パラメータ読み込み・書き込みファイル
            xRootElement.Add(new XElement("DUTControl",
                new XAttribute("Key", "ParamLoadFile"),
                new XAttribute("Value", Models.GetParamString("UserControlDRADARA", "ParamLoadFile").ToString()))
            );

            xRootElement.Add(new XElement("DUTControl",
                new XAttribute("Key", "ParamSaveFile"),
                new XAttribute("Value", Models.GetParamString("UserControlDRADARA", "ParamSaveFile").ToString()))
            );

            #endregion


            #region < BER用設定処理 >

            // BERMeasCycle is stored as its item index, e.g. Repeat as 1, and the load passes that
            // number back through SetText.
            xRootElement.Add(new XElement("BERMeasure",
                new XAttribute("Key", "BERMeasCycle"),
                new XAttribute("Value", Models.GetParamEnum("UserControlBERMeasure", "BERMeasCycle").GetItemIndex()))
            );
            // Each list becomes one BERMeasure element whose Value is the flattened row data from
            // getListValue.
            xRootElement.Add(getListValue("ListViewER"));
            xRootElement.Add(getListValue("ListViewEC"));
            xRootElement.Add(getListValue("ListViewAlarm"));

            #endregion

            // Only the file write is guarded: a write failure is logged and reported as false,
            // while lookup failures above propagate as exceptions.
            try
            {
                xDoc.Save(filePath);
            }
            catch
            {
                Models.Log.WriteLine("DRADARA.Model_DRADARA#SaveDRADARASetting", "Exception occurred during the file export process.");
                return false;
            }

            return true;
        }

        #region < ListView用 >

        public XElement getListValue(String key)
        {

            Param_DRADARAList pl = (Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", key);
            String val = string.Empty;
            for (int i = 0; i < pl.GetItemsSize(); i++)
            {
                val += pl.GetItem(0, i).ToString() +  ",";
                val += pl.GetItem(1, i).ToString() +  ",";
                val += pl.GetItem(2, i).ToString() +  ",";
                val += pl.GetItem(3, i).ToString() +  ",";
            }
            XElement BERM = new XElement("BERMeasure",
                new XAttribute("Key", key),
                new XAttribute("Value", val));

            return BERM;
        }
        /// <summary>
        /// Reverses getListValue: the piece at position i goes to column i % 4 of row i / 4, so
        /// position 5 lands in column 1 of row 1.
        /// </summary>
        public void setListValue(String key, String val)
        {
            String[] vals = val.Split(',');
            Param_DRADARAList pl = (Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", key);
            // The last split piece is skipped because the trailing comma leaves an empty string
            // there; an empty value splits into one empty piece and sets nothing.
            for (int i = 0; i < vals.Length - 1; i++)
            {
                pl.SetItem(i % 4, i / 4, vals[i]);
            }
            // Once all cells are set, the BER measure control is asked to redraw this one list.
            Framework.Conts.GetCont("UserControlBERMeasure").UpdateListView(key);
        }
        #endregion
    }
}

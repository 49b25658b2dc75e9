/*
 * Declares the user settings of the matrix search: BER and relax times, loopback options, which
 * PPG presets to start from, search direction, full scan, FS and LF, and the link training bypass.
 * Several settings react to another one through dependency callbacks; the bypass switch disables
 * the loopback options and the preset enables, and it also forces the enables off. FS drives the
 * LF value.
 */
using Framework;
using Framework.Param;
using System;
using System.Collections.Generic;
using System.Linq;
using TrainPCIe.MatrixSearch.Controller;
using TrainPCIe.MatrixSearch.Model.Param;
using TrainPCIe.MatrixSearch.Model.Transaction;

namespace TrainPCIe.MatrixSearch.Model
{
    class Model_MatrixSearchParameters : ModelBase
    {
        /// <summary>
        /// Number of preset matrices; the preset enable loop here and the progress sum in the
        /// sequence both run over this many presets.
        /// </summary>
        public const int PpgPresetCount = 11;
        public const int FSMin = 24;
        public const int FSMax = 64;
        public const int FSDefault = 24;

        public Model_MatrixSearchParameters(string key)
            : base(true, SyncType.BothWay, key)
        {
            #region Bit Error Rate

            ParamLong beTime = new ParamLong(ParameterId.BerMeasureTime, 1, 300, 1, 1);
            Add(beTime);

            #endregion

            #region Settling

            ParamLong relaxTime = new ParamLong(ParameterId.RelaxTime, 1, 60, 0, 1);
            Add(relaxTime);

            #endregion

            #region Link Training

            ParamEnum loopbackThrough = new ParamEnum(ParameterId.LoopbackThrough, 1);
            loopbackThrough.AddItem("Configuration");
            loopbackThrough.AddItem("Recovery");
            // The loopback choice is enabled only while BypassLinkTraining reads "0", i.e. while
            // training is not bypassed.
            loopbackThrough.SetDependentParamChanged((pb, modelName, paramName, newText) => {
                if (modelName == ModelId.MatrixSearchParameters && paramName == "BypassLinkTraining") {
                    pb.SetEnable(newText == "0");
                    return true;
                }
                return false;
            });
            Add(loopbackThrough);

            ParamEnum loopbackMethodGen5 = new ParamEnum(ParameterId.LoopbackMethodGen5, 1);
            loopbackMethodGen5.AddItem("Config EQ Bypass to 32G", "BCON");
            loopbackMethodGen5.AddItem("Config No EQ", "ECON");
            loopbackMethodGen5.AddItem("Recovery EQ Bypass to 32G", "BREC");
            loopbackMethodGen5.AddItem("Recovery Full EQ", "FREC");
            loopbackMethodGen5.SetDependentParamChanged((pb, modelName, paramName, newText) => {
                if (modelName == ModelId.MatrixSearchParameters && paramName == "BypassLinkTraining") {
                    pb.SetEnable(newText == "0");
                    return true;
                }
                return false;
            });
            Add(loopbackMethodGen5);

            for (int i = 0; i < PpgPresetCount; i++) {
                // Index 7 is the eighth preset, so only that one starts enabled.
                bool defaultEnabled = (i == 7); // Default enable preset 8
                ParamEnum ppgStartPreset = new ParamEnum(ParameterId.PpgStartingPresetEnabled(i), defaultEnabled ? 1 : 0);
                ppgStartPreset.AddItem("Disabled");
                ppgStartPreset.AddItem("Enabled");
                ppgStartPreset.SetDependentParamChanged((pb, modelName, paramName, newText) => {
                    if (modelName != ModelId.MatrixSearchParameters) {
                        return false;
                    }

                    if (paramName != "BypassLinkTraining") {
                        return false;
                    }

                    pb.SetEnable(newText == "0");

                    // Turning the bypass on also sets each preset back to Disabled, beyond just
                    // greying it out.
                    if (newText == "1") {
                        pb.SetText("0");
                    }

                    return true;
                });
                Add(ppgStartPreset);
            }

            #endregion

            #region Search

            ParamEnum searchDirection = new ParamEnum(ParameterId.SearchDirection, 0);
            searchDirection.AddItem("Horizontal", "HOR");
            searchDirection.AddItem("Vertical","VERT");
            searchDirection.AddItem("Boost", "BOOS");
            Add(searchDirection);

            ParamEnum fullScan = new ParamEnum(ParameterId.FullScan, 1);
            fullScan.AddItem("Disabled");
            fullScan.AddItem("Enabled");
            Add(fullScan);

            #endregion

            #region Matrix

            #region Main Entry

            #region FS

            ParamEnum uFS = new ParamEnum(ParameterId.UserFS, FSDefault);
            // Items 0 to 63 are all added so the item index equals the FS value, but only 24, 48
            // and 63 are visible; the default 24 therefore selects the item "24".
            HashSet<int> validFSList = new HashSet<int>() { 24, 48, 63 };

            for (int itemFS = 0; itemFS < FSMax; itemFS++) {
                uFS.AddItem(itemFS.ToString());
                uFS.SetItemVisible(itemFS, validFSList.Contains(itemFS));
            }

            Add(uFS);

            #endregion

            #region LF

            {
                ParamLong uLF = new ParamLong(ParameterId.UserLF, 8, 63, 8, 1);
                uLF.SetDependentParamChanged((pb, modelName, paramName, newText) => {
                    if (modelName == ModelId.MatrixSearchParameters) {
                        if (paramName == ParameterId.UserFS) {
                            int uFS_ = int.Parse(newText);
                            // A new FS sets LF to FS/3 with integer division: 24 gives 8, 48 gives
                            // 16 and 63 gives 21.
                            int LFmax = uFS_ / 3;
                            pb.SetText(LFmax.ToString());
                            return true;
                        }
                    }

                    return false;
                });
                Add(uLF);
            }

            #endregion

            #endregion

            #region PPG Preset

            {
                ParamEnum bypass = new ParamEnum("BypassLinkTraining", 0);
                bypass.AddItem("OFF", "0");
                bypass.AddItem("ON", "1");
                // When the bypass changes, the controller refreshes the All On and All Off buttons
                // to match.
                bypass.SetSelfDependentParamChanged((pb, newText) => {
                    Cont_MatrixSearchParameters cont = (Cont_MatrixSearchParameters)Conts.GetCont(ModelId.MatrixSearchParameters);
                    cont.SetEnableButtonAllOnOff();
                });
                Add(bypass);

                AddTransaction(new AllPresetOnTransaction(this, TransactionId.AllPresetOn));
                AddTransaction(new AllPresetOffTransaction(this, TransactionId.AllPresetOff));
            }

            #endregion

            #endregion
        }

        public override void SyncWithUnit()
        {
            base.SyncWithUnit();

            // Settings are re-enabled only after the base sync has finished.
            Measure.StateBase.EnableSettings(true);
        }
    }
}

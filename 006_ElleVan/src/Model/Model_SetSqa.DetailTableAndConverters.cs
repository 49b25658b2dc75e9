/*
 * Dependency handlers, after-change hooks and text converters for the SetSQA model.
 * OnChangeModulationTypeCylatroMeasTypeSelect reads three SetSQA enum texts (ModulationType,
 * CylatroMeasTypeSelect and CylatroDetectionUnitBackup). From them it picks CylatroDetailTable
 * columns through the SetSQA controller, then a matching display list maker.
 * OnChangeNumOfErrorsCylatroGaitingTime turns bit rate, gating time, target BER and error count
 * into a Poisson confidence percentage and writes it into the parameter it is handed. The
 * AfterChange hooks forward to query and check helpers on this model, and AfterChangeTesterREADY_N
 * asks the user to confirm a locally set "1". The three timer-style values are parsed by the
 * shared ConvertDelimitedTimeString and formatted back as days, hours, minutes and seconds.
 */
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using ElleVan.Controller;
using ElleVan.Model.Param;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ElleVan.Model
{
    public partial class Model_SetSqa : ModelBase
    {
        /// <summary>
        /// Dependency handler that picks the CylatroDetailTable columns and display list maker. It
        /// reacts only to the SetSQA keys CylatroMeasTypeSelect, ModulationType and
        /// CylatroDetectionUnitBackup. It returns false for any other key, and true once the layout has
        /// been set.
        /// </summary>
        private static bool OnChangeModulationTypeCylatroMeasTypeSelect(ParamBase pb, String m, String k, String t)
        {
            // The cast runs before the key test, so pb must be a Param_CylatroDetailTable even for
            // keys this handler ignores; any other type throws InvalidCastException.
            Param_CylatroDetailTable Lst_CylatroTable =
                (Param_CylatroDetailTable)pb;

            if ((m == "SetSQA" && k == "CylatroMeasTypeSelect")
                || (m == "SetSQA" && k == "ModulationType")
                || (m == "SetSQA" && k == "CylatroDetectionUnitBackup"))
            {
                // The controller is looked up by the "SetSQA" key and cast; its Call... methods
                // set the detail table columns, and the display list maker is set on the list
                // afterwards.
                Cont_SetSqa contSetSqa = (Cont_SetSqa)Conts.GetCont("SetSQA");

                // Both enums are read on every handled change, whichever of the three keys fired,
                // so the layout always reflects the current combination and not just the changed
                // value.
                var pPamMode = Models.GetParamEnum("SetSQA", "ModulationType");
                var pMode = Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect");

                // ModulationType "1" is checked first, so while it holds, CylatroMeasTypeSelect is
                // never consulted.
                if (pPamMode.ToString() == "1")
                {
                    // PAM4 columns are set first; for detection unit "3" or "4" the CW columns are
                    // added after them. Any other unit, "1" included, gets no extra columns and
                    // the plain PAM4 display list.
                    contSetSqa.CallCylatroDetailTable_Column_ModulatonPAM4();

                    // The detection unit is read only inside the branch that needs it, so the "1"
                    // branch of CylatroMeasTypeSelect never reads it.
                    var pDetectionUnit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup");
                    if (pDetectionUnit.ToString() == "3")
                    {
                        contSetSqa.CallCylatroDetailTable_Column_CW_Rate();
                        Lst_CylatroTable.SetDisplayListMaker(new ParamList.DisplayListMaker(Param_CylatroDetailTable.MakeDisplayListForModulationPAM4ForUCWRate));
                    }
                    else if (pDetectionUnit.ToString() == "4")
                    {
                        contSetSqa.CallCylatroDetailTable_Column_CW_Count();
                        Lst_CylatroTable.SetDisplayListMaker(new ParamList.DisplayListMaker(Param_CylatroDetailTable.MakeDisplayListForModulationPAM4ForUCWCount));
                    }
                    else
                    {
                        Lst_CylatroTable.SetDisplayListMaker(new ParamList.DisplayListMaker(Param_CylatroDetailTable.MakeDisplayListForModulationPAM4));
                    }
                }
                else
                {
                    // CylatroMeasTypeSelect "1" selects the PAM columns whatever the detection unit
                    // is.
                    if (pMode.ToString() == "1")
                    {
                        contSetSqa.CallCylatroDetailTable_Column_PAM();

                        Lst_CylatroTable.SetDisplayListMaker(new ParamList.DisplayListMaker(
                            Param_CylatroDetailTable.MakeDisplayListForPAM4));
                    }
                    else
                    {
                        // Example: ModulationType "0", CylatroMeasTypeSelect "0", unit "4" goes
                        // here to the "4" branch, which sets ER columns, then CW_Count columns,
                        // then MakeDisplayListForUCWCount.
                        var pDetectionUnit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup");
                        if (pDetectionUnit.ToString() == "1")
                        {
                            contSetSqa.CallCylatroDetailTable_Column_EC();
                            Lst_CylatroTable.SetDisplayListMaker(new ParamList.DisplayListMaker(
                                Param_CylatroDetailTable.MakeDisplayListForEC));
                        }
                        else if (pDetectionUnit.ToString() == "3")
                        {
                            // Units "3" and "4" both start from the ER columns and add their CW
                            // columns on top, the same pairing the final else uses without the CW
                            // step.
                            contSetSqa.CallCylatroDetailTable_Column_ER();
                            contSetSqa.CallCylatroDetailTable_Column_CW_Rate();
                            Lst_CylatroTable.SetDisplayListMaker(new ParamList.DisplayListMaker(
                                Param_CylatroDetailTable.MakeDisplayListForUCWRate));
                        }
                        else if (pDetectionUnit.ToString() == "4")
                        {
                            contSetSqa.CallCylatroDetailTable_Column_ER();
                            contSetSqa.CallCylatroDetailTable_Column_CW_Count();
                            Lst_CylatroTable.SetDisplayListMaker(new ParamList.DisplayListMaker(
                                Param_CylatroDetailTable.MakeDisplayListForUCWCount));
                        }
                        else
                        {
                            contSetSqa.CallCylatroDetailTable_Column_ER();

                            Lst_CylatroTable.SetDisplayListMaker(new ParamList.DisplayListMaker(
                                Param_CylatroDetailTable.MakeDisplayListForER));
                        }
                    }
                }
                // True tells the caller the change was handled, even though no parameter value was
                // written.
                return true;
            }

            return false;
        }

        private static bool CheckUpDateTestRateOrGui(ParamBase pb, ModuleElement moduleElement)
        {
            // Both arguments are ignored; the result depends only on whether the current SCPI mode
            // string is exactly "USB".
            return Models.GetCurrentScpiMode() == "USB";
        }

        /// <summary>
        /// Each AfterChange hook only forwards to one helper on this model, so the effect of the
        /// change is decided inside that helper.
        /// </summary>
        private void AfterChangeAutoSearchSlotCheckBox()
        {
            this._CheckAutoSearchSlotEnable();
        }

        private void AfterChangePpgOPeBitRate()
        {
            this._QuerySystemConditionParameter();
        }

        private void AfterChangePpgAmp()
        {
            this._QueryFixedJitterParameter();
        }

        /// <summary>
        /// HostRefresh/Target BER/BER limit列の更新
        /// </summary>
        private void TargetBer()
        {
            // Re-derives the CylatroTable limit columns from the ratio parameters whenever this runs.
            var tList = (Param_CylatroTable)GetParamList("CylatroTable");
            tList.UpdateCylatroTableLimitFromRatioParameter();
        }

        private void AfterChangeChkCylatroAutoNoiseAdapt()
        {
            this._QueryNoiseConditionParameter();
        }

        private bool OnChangeNumOfErrorsCylatroGaitingTime(ParamBase pb, String m, String k, String t)
        {
            // Only SetSQA keys that feed the formula below are handled; every other key returns
            // false at once, without reading any parameter.
            if (!(m == "SetSQA"
                && (k == "PpgOpeBitrate"
                || k == "TargetBer"
                || k == "NumOfErrors"
                || k == "CylatroGaitingTimer")))
            {
                return false;
            }

            var pOpeBitrate = Models.GetParamNum("SetSQA", "PpgOpeBitrate");
            var pNumOfErrors = Models.GetParamNum("SetSQA", "NumOfErrors");
            var pTargetBer = Models.GetParamEnum("SetSQA", "TargetBer");
            var pCylatroGaitingTimer = Models.GetParamNum("SetSQA", "CylatroGaitingTimer");

            // The error count is cast to int and the gating timer to ulong, so any fractional part
            // is dropped before the calculation.
            var numOfErrors = (int)pNumOfErrors.GetValue();
            var jitterTestTime = (ulong)pCylatroGaitingTimer.GetValue();
            var ppgOpeBitrate = pOpeBitrate.GetValue();
            // The target BER comes from the enum's item text, which double.Parse reads with the
            // current culture; a non-numeric item text throws FormatException.
            var bertText = double.Parse(pTargetBer.GetItemText());
            var confidentLevel = 0.0;
            var buf = 0.0;

            // The loop runs numOfErrors + 1 times (i = 0 … N), summing λ^i / i! where λ = bit rate
            // × gating time × 1e9 × BER.
            for (var i = 0; i <= numOfErrors; i++)
            {
                buf += Math.Pow(ppgOpeBitrate * jitterTestTime * 1000 * 1000 * 1000 * bertText, i)
                       / this._Factorial(i);
            }
            // Confidence = (1 − e^−λ × Σ) × 100, the chance of seeing more than N errors. Example:
            // bit rate 10, time 1, BER 1e-10 gives λ = 1; with N = 0, Σ = 1 and the result is (1 −
            // 0.3679) × 100 ≈ 63.2.
            confidentLevel = (1 - Math.Exp(-1 * ppgOpeBitrate * jitterTestTime * 1000 * 1000 * 1000 * bertText) * buf) * 100;

            // The result is written into the handler's own parameter, which must be a ParamNum or
            // the cast throws.
            var pInfo = (ParamNum)pb;
            pInfo.SetValue(confidentLevel);

            return true;
        }

        private static void AfterChangeTesterREADY_N(ParamBase pb, String t)
        {
            // The warning appears only for text "1" set locally (not remote), with dependencies
            // enabled and outside a model-to-unit sync, so remote and sync-driven changes pass
            // silently.
            if (t == "1" && !ScpiPackBase.IsRemote() && !Models.GetDisableDependency()
                && Models.IsSynchronizingModelWithUnit() == false)
            {
                // The default button is the second one (Cancel), so pressing Enter undoes the
                // change.
                var buttonResult = Conts.ShowMessageBox(
                    "Clock is recovered from [Data1 Input].\nBER measurement of Lane1 is possible only when the DUT signal is synchronized with Lane0 and Lane1.",
                    "warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, null);
                if (buttonResult == DialogResult.Cancel)
                {
                    // Cancel puts the parameter back to "0"; OK leaves the "1" in place.
                    pb.SetText("0");
                }
            }

        }

        /// <summary>
        /// ConvertTimer, ConvertTimeReset and ConvertReceiverRearSlope each pass the text and 1 to
        /// the same helper, and their three formatters are identical, so a format change has to be
        /// made in all three pairs.
        /// </summary>
        private long ConvertTimer(String text)
        {

            var mode = ConvertDelimitedTimeString(text, 1);
            return mode;
        }

        private static String AfterConvertTimer(long value)
        {
            string minDayTime = "";

            // Seconds are split into days, hours, minutes and seconds with comma separators; days
            // have no upper bound. Example: 90061 gives "1,1,1,1", and 200000 gives "2,7,33,20".
            minDayTime = (value / 86400) + "," + (value / 3600 % 24) + "," + (value / 60 % 60) + "," + value % 60;

            return minDayTime;
        }

        private long ConvertTimeReset(String text)
        {

            var mode = ConvertDelimitedTimeString(text, 1);
            return mode;
        }

        private static String AfterConvertTimeReset(long value)
        {
            string minDayTime = "";
            minDayTime = (value / 86400) + "," + (value / 3600 % 24) + "," + (value / 60 % 60) + "," + value % 60;

            return minDayTime;
        }

        private long ConvertReceiverRearSlope(String text)
        {

            var mode = ConvertDelimitedTimeString(text, 1);
            return mode;
        }

        private static String AfterConvertReceiverRearSlope(long value)
        {
            string minDayTime = "";
            minDayTime = (value / 86400) + "," + (value / 3600 % 24) + "," + (value / 60 % 60) + "," + value % 60;

            return minDayTime;
        }

        private static String ConvertDataValueText(double x)
        {
            // Three decimals, rounded by ToString("F3") in the current culture; for example
            // 1.23456 gives "DATA,1.235".
            return "DATA," + x.ToString("F3");
        }

        private static String ConvertUIValueText(double x)
        {
            // The cast truncates toward zero, so 2.9 gives "UI,2" and −2.9 gives "UI,-2".
            return "UI," + ((int)x).ToString();
        }
    }
}

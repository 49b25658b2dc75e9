/*
 * Keeps a table of rows keyed by frequency, each holding a frequency, a mask value with upper and
 * lower limits, measured and estimated result text, a flow text and an enable flag, all kept as
 * strings in the base list's element columns. Edits pass through RoundListItems, which rounds the
 * frequency and bounds the three amplitude columns by the tester limit computed for that
 * frequency, and CheckItems rejects any row that this rounding would change or whose mask lies
 * outside its limits. Removing rows also deletes that frequency's entries in the CylatroResultData
 * and Lst_TotalBERList lists, so those lists only hold frequencies still in the table.
 * ReCalcurationEstimate fills each row's estimate columns from total BER data, and three static
 * builders turn the table into display lists, one of which expands each row into its stored result
 * records. Element access is by the integer values of ElemPointListType, so those values must
 * follow the constructor's Add order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using Framework;
using Framework.Param;
using ElleVan.Measure.CYLATRO;

namespace ElleVan.Model.Param
{
    /// <summary>
    /// Row data lives in the base class's m_ListElm columns; RoundTo, GetIndexFromFreq,
    /// IsEnabledMeasureLine and the display builders hold m_Lock while reading them, while the
    /// other methods here do not take it themselves.
    /// </summary>
    public class Param_CylatroTable : Param_FreqList
    {
        #region Public type

        /// <summary>
        /// Selects which result positions IsDisplayListPosition lets through: both NRZ values hide
        /// every position, and each PAM4 value checks the position against its own list of names.
        /// </summary>
        public enum MeasModulationType
        {
            SIModule_NRZ,
            SIModule_PAM4,
            PAM4Module_NRZ,
            PAM4Module_PAM4,
        }
        /// <summary>
        /// These values are used directly as element numbers. Their order must match the order of
        /// the Add calls in the constructor, or every indexed access reads the wrong column.
        /// </summary>
        // Columns under the names of the DUT error import.
        public enum Column
        {
            measured_ui = ElemPointListType.MeasUI,
            judge = ElemPointListType.Judge,
            /// <summary>
            /// notation_unit and flows share their values with Item and Flow, so a Column cast to
            /// int addresses the same element as the matching ElemPointListType value.
            /// </summary>
            notation_unit = ElemPointListType.Item,
            flows = ElemPointListType.Flow,
        }

        /// <summary>
        /// Freq = 0 through CheckBox = 11 are the element numbers produced by the constructor's
        /// twelve Add calls. Apart from the enum casts, RoundListItems, CheckItems,
        /// UpdateElmFreqAndMask and the PAM4 display builder also use the raw numbers 0 for Freq
        /// and 1 to 3 for Mask, UpperLimit and LowerLimit.
        /// </summary>
        public enum ElemPointListType
        {
            Freq = 0,
            Mask,
            UpperLimit,
            LowerLimit,
            MeasUI,
            Judge,
            Item,
            EstimateUI,
            EstimateR2,
            EstimateJudge,
            Flow,
            CheckBox,
        }
        /// <summary>
        /// Text searched for in the detection unit setting. When that setting contains it,
        /// ReCalcurationEstimate skips the slope calculation.
        /// </summary>
        private const string S_UCW = "Uncorrectable CW";
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">リストの名前</param>
        public Param_CylatroTable(string key)
            : base(key)
        {
            // Frequency is the only ULONG column, and SetAndFormatItem checks that type to decide
            // which column's decimal count to format with.
            base.AddElementULong("Freq",
                false,
                DEFAULT_FREQ_MAX,
                10,
                10,
                1,
                true);

            // Mask and both limits are double columns whose step, decimals and minimum are read by
            // RoundTo and RoundListItems. UpdateElmFreqAndMask later replaces their maximum and
            // step at run time.
            base.AddElementDouble("Mask",
                true,
                DEFAULT_AMP_MAX,
                0.001,
                1.0,
                3,
                0.001,
                false);

            base.AddElementDouble("UpperLimit",
                true,
                DEFAULT_AMP_MAX,
                0.001,
                10.0,
                3,
                0.001,
                false);
            base.AddElementDouble("LowerLimit",
                true,
                DEFAULT_AMP_MAX,
                0.001,
                0.100,
                3,
                0.001,
                false);
            // Result columns are plain strings. RoundTo rejects Judge and Item, and
            // _SetClearResult resets these columns from each column's m_Default.
            base.AddElementString("MeasUI", true, "----", 9);
            base.AddElementString("Judge", true, "----", 5);
            base.AddElementString("Item", true, "----", 7);

            // SetEstimateResult fills the estimate columns. EstimateUI and EstimateR2 go through
            // RoundTo, while EstimateJudge receives PASS or FAIL text.
            base.AddElementString("EstimateUI", true, "----", 9);
            base.AddElementString("EstimateR2", true, "----", 9);
            base.AddElementString("EstimateJudge", true, "----", 5);

            base.AddElementString("Flow", true, "---", 10);
            // The check state is stored as bool text. It is read back with bool.Parse or compared
            // with Boolean.TrueString.
            base.AddElementBool("CheckBox", true, true);
            base.SetMaxElmNum(50);

            // The normal layout is the initial display maker. The two other DisplayListMakeFunc
            // methods have the same signature and can take its place.
            m_CurrentDisplayListMaker = new DisplayListMaker(DisplayListMakeFuncForNormal);
        }
        /// <summary>
        /// Rounds a value for one column while holding m_Lock. The switch casts elmNo to
        /// ElemPointListType and accepts only Freq, Mask, UpperLimit, LowerLimit, MeasUI,
        /// EstimateUI and EstimateR2; Judge, Item, EstimateJudge, Flow and CheckBox reach the
        /// default case and throw NotSupportedException.
        /// </summary>
        public override double RoundTo(int elmNo, double val)
        {
            double media;
            double result;
            lock (m_Lock)
            {
                Elm elm = m_ListElm[elmNo];

                switch ((ElemPointListType)elmNo)
                {
                    // The frequency step comes from Param_Freq.GetStepSjFreq for the value itself.
                    // Its maximum comes from GetFreqMax rather than from the element's own
                    // maximum.
                    case ElemPointListType.Freq:
                        result = base.RoundTo(val,
                            GetFreqMax(),
                            elm.m_MinValue,
                            elm.m_Decimals,
                            Param_Freq.GetStepSjFreq(val));

                        break;

                    case ElemPointListType.Mask:
                    case ElemPointListType.UpperLimit:
                    case ElemPointListType.LowerLimit:
                        // Amplitude columns are first rounded with ROUNDUP to the element step,
                        // then passed to base.RoundTo with the element's own maximum, minimum and
                        // decimals.
                        media = RoundForStep(val, elm.m_Step, RoundType.ROUNDUP);
                        result = base.RoundTo(media,
                            elm.m_MaxValue,
                            elm.m_MinValue,
                            elm.m_Decimals,
                            elm.m_Step);
                        break;

                    case ElemPointListType.MeasUI:
                    case ElemPointListType.EstimateUI:
                        // Measured and estimated UI borrow the Mask column's settings. The step is
                        // 10 to the power of minus its decimals, so three decimals give 0.001; the
                        // value is rounded with ROUNDDOWN, with 0 as the minimum and the Mask
                        // maximum as the maximum.
                        elm = m_ListElm[(int) ElemPointListType.Mask];
                        double step = Math.Pow(10, elm.m_Decimals * -1);
                        media = RoundForStep(val, step, RoundType.ROUNDDOWN);

                        result = base.RoundTo(media,
                            elm.m_MaxValue,
                            0,
                            elm.m_Decimals,
                            step);
                        break;

                    // R2 uses fixed settings of three decimals, a 0.001 step and a 0 to 1000
                    // range, independent of any element.
                    case ElemPointListType.EstimateR2:
                        result = base.RoundTo(val,
                            1000,
                            0d,
                            3,
                            0.001);

                        break;

                    default:
                        throw new NotSupportedException();
                }
            }

            return result;
        }

        /// <summary>
        /// Pam4, NRZでリストの要素に上限・下限を設けて変更した時に発生する値の変更
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public override List<string> RoundListItems(List<string> items)
        {
            // Builds a rounded copy of a row. Column 0 must be handled first, because the tester
            // limit it yields for the rounded frequency becomes maskMax, the bound for columns 1
            // to 3. Columns after LowerLimit are copied unchanged.
            Param_CalcTesterLimitList TesterLimitTable = (Param_CalcTesterLimitList)m_Model.GetParamList("Lst_TesterLimitTable");
            double maskMax = 0;
            List<string> modifyItem = new List<string>(items.Count);

            for (int k = 0; k < items.Count; k++)
            {
                Elm elm = m_ListElm[k];
                string str;

                if (k == 0)
                {
                    // ulong.Parse throws on text that is not an unsigned integer, such as a
                    // negative or fractional frequency.
                    ulong tmp = ulong.Parse(items[k]);
                    // A frequency above the column maximum is logged, and the input list itself is
                    // returned unrounded, so no column of that row is altered.
                    if (tmp > elm.m_MaxValue)
                    {
                        Models.Log.WriteLine("SJUpdate", "Frequency(" + tmp + ") is over Max(" + elm.m_MaxValue + ")");
                        return items;
                    }

                    tmp = (ulong)this.RoundTo(k, tmp);
                    // CalcTesterLimit on the rounded frequency gives the bound used for Mask and
                    // both limits in this row.
                    maskMax = TesterLimitTable.CalcTesterLimit(tmp);

                    str = tmp.ToString();
                }
                else if ((int) ElemPointListType.Mask <= k && k <= (int) ElemPointListType.LowerLimit)
                {
                    double newval = double.Parse(items[k]);
                    newval = RoundForStep(newval, elm.m_Step, RoundType.ROUNDUP);
                    // maskMax goes in as the maximum argument of the five-argument base RoundTo,
                    // in place of the element maximum that the two-argument RoundTo would use.
                    newval = this.RoundTo(newval, maskMax, elm.m_MinValue, elm.m_Decimals, elm.m_Step);

                    str = newval.ToString();
                }
                else
                {
                    str = items[k];
                }

                modifyItem.Add( str );
            }
            return modifyItem;
        }

        /// <summary>
        /// Returns true for any row. Range and limit ordering are checked in CheckItems.
        /// </summary>
        protected override bool IsCheckedConditionItems(List<string> items)
        {
            return true;
        }
        /// <summary>
        /// リストボックスの要素の入力規則
        /// </summary>
        /// <param name="items">チェックするアイテム</param>
        /// <returns>戻り値は，入力規則に違反した場合は，その内容の文言，違反しない場合は，string.Emptyです。</returns>
        public override string CheckItems(List<string> items)
        {
            // The base check runs first, and its message, if any, is returned unchanged.
            string ret = base.CheckItems(items);
            if (ret != string.Empty)
            {
                return ret;
            }
            if (items.Count == 0)
            {
                return "Frequency nothing.";
            }
            // A row is in range only when rounding leaves its first four columns numerically
            // equal. Text such as 1.0 and 1 therefore counts as equal, but any value the rounding
            // changes fails.
            List<string> modifyItem = RoundListItems(items);
            for (int i = 0; i < items.Count && i <= 3; i++)
            {
                double num1 = double.Parse(items[i]);
                double num2 = double.Parse(modifyItem[i]);
                if (num1 != num2)
                {
                    return "Value should be in following range.";
                }
            }
            // Rows that have no LowerLimit column skip the ordering check.
            if (items.Count <= 3) return string.Empty;

            double num_Mask = double.Parse(items[1]);
            double num_UpperLimit = double.Parse(items[2]);
            double num_LowerLimit = double.Parse(items[3]);
            // Example: Mask 1.0 with limits 10.0 and 0.1 passes. Mask 0.05 with the same limits
            // fails because it is below LowerLimit. A Mask equal to either limit passes.
            if (num_Mask > num_UpperLimit || num_Mask < num_LowerLimit)
            {
                return "Invalid input value. Value should be: " + Environment.NewLine + "Lower Limit ≤ Mask ≤ Upper Limit";
            }

            return string.Empty;
        }
        /// <summary>
        /// Reads the row's frequency text before base.RemoveItem runs, because that text keys the
        /// result data and total BER entries deleted here and is no longer readable once the row is
        /// gone.
        /// </summary>
        public override void RemoveItem(int index)
        {
            // リストを削除する際に関連したRawdata, TotalBERを削除する
            string strFreq = GetItem(0, index);
            // 測定した結果のRawDataを削除
            Param_CylatroResultData resultDataList = (Param_CylatroResultData)m_Model.GetParamList("CylatroResultData");
            resultDataList.RemoveResultData(strFreq);
            // TotalBERを削除
            Param_CalcTotalBERList totalBERList = (Param_CalcTotalBERList)m_Model.GetParamList("Lst_TotalBERList");
            totalBERList.RemoveFreqBERItems(strFreq);

            base.RemoveItem(index);
        }
        /// <summary>
        /// Empties the result data and total BER lists along with every row, so no result remains
        /// for a frequency that has left the table.
        /// </summary>
        public override void RemoveAllItems()
        {
            m_Model.GetParamList("CylatroResultData").RemoveAllItems();
            m_Model.GetParamList("Lst_TotalBERList").RemoveAllItems();
            base.RemoveAllItems();
        }
        // 使用可能なLineか判定して戻す
        public bool IsValidLine(int index)
        {
            // The row count is taken from the Freq column's item list, so any index outside 0 to
            // count minus 1 is invalid.
            int elmNoFreq = GetElmNo("Freq");

            if (index < 0 || index >= m_ListElm[elmNoFreq].m_Items.Count)
            {
                return false;
            }

            // frequency が 許容範囲を超えているかどうか
            String strFreqVal = GetItem(elmNoFreq, index);
            // A row is usable only if its stored frequency does not exceed the current GetFreqMax.
            // Rows over that limit stay in the table, but the display builders gray them and
            // IsEnabledMeasureLine rejects them.
            ulong freqVal = ulong.Parse(strFreqVal);

            return (freqVal <= GetFreqMax());
        }
        /// <summary>
        /// Rounds through RoundTo, so only the columns RoundTo supports are accepted, and writes
        /// the result as fixed-point text. With three Mask decimals the format string is F3, so
        /// 0.25 is written as 0.250.
        /// </summary>
        public void SetAndFormatItem(int elmNo, int index, double value)
        {
            double conv = RoundTo(elmNo, value);
            string str;
            // Double and text columns (the measured and estimated results) use the Mask column's
            // decimal count, as RoundTo rounds them. The frequency uses its own.
            if (m_ListElm[elmNo].m_Type != ElmType.ULONG)
            {
                str = conv.ToString("F" + m_ListElm[(int)ElemPointListType.Mask].m_Decimals);
            }
            else
            {
                str = conv.ToString("F" + m_ListElm[elmNo].m_Decimals);
            }
            SetItem(elmNo, index, str);
        }
        // 指定領域で指定周波数の行位置を返す
        public int GetIndexFromFreq(string freq)
        {
            // Compares exact strings against the stored Freq text, so the caller must pass the
            // same formatting. Returns the first matching row, or -1 when nothing matches or the
            // table is empty.
            lock (m_Lock)
            {
                for (int i = 0; i < GetItemsSize(); i++)
                {
                    string line = GetItem((int)ElemPointListType.Freq, i);
                    if (line == freq)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        // Lineの CheckBox が On かどうかを戻す
        public bool IsEnabledMeasureLine(int lineIndex)
        {
            bool isEnabled;

            // A row counts as enabled only if its index is in range, its frequency is within
            // GetFreqMax and its CheckBox text parses to true. All three checks run under one hold
            // of m_Lock.
            lock (m_Lock)
            {
                if ((0 > lineIndex) || (lineIndex >= GetItemsSize()))
                {
                    return false;
                }
                if (!IsValidLine(lineIndex)) return false;
                isEnabled = bool.Parse(GetItem((int)ElemPointListType.CheckBox, lineIndex));
                if (!isEnabled) return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Resets the result columns of every row, with the rows' result data and total BER, while
        /// keeping the frequency, mask, limits and check state.
        /// </summary>
        public void ClearResultAll()
        {
            // JTL測定領域全てのリザルトをクリアする
            Models.Log.WriteLine("CylatroTable", "ClearResultAll...");
            // Empties the dependent lists first, then resets each row's result columns and writes
            // the row back through UpdateItems.
            m_Model.GetParamList("CylatroResultData").RemoveAllItems();
            m_Model.GetParamList("Lst_TotalBERList").RemoveAllItems();
            for (int index = 0; index < GetItemsSize(); index++)
            {
                List<string> items = GetListItem(index);
                _SetClearResult(ref items);
                UpdateItems(items);
            }
        }
        /// <summary>
        /// Resets the MeasUI, Item, Judge, EstimateUI, EstimateR2, EstimateJudge and Flow columns
        /// to their element defaults, changing the list in place. Freq, Mask, UpperLimit,
        /// LowerLimit and CheckBox keep their values.
        /// </summary>
        private void _SetClearResult(ref List<string> items)
        {
            items[(int)Param_CylatroTable.ElemPointListType.MeasUI] =
                m_ListElm[(int)Param_CylatroTable.ElemPointListType.MeasUI].m_Default;
            items[(int)Param_CylatroTable.ElemPointListType.Item] =
                m_ListElm[(int)Param_CylatroTable.ElemPointListType.Item].m_Default;
            items[(int)Param_CylatroTable.ElemPointListType.Judge] =
                m_ListElm[(int)Param_CylatroTable.ElemPointListType.Judge].m_Default;

            items[(int)Param_CylatroTable.ElemPointListType.EstimateUI] =
                m_ListElm[(int)Param_CylatroTable.ElemPointListType.EstimateUI].m_Default;
            items[(int)Param_CylatroTable.ElemPointListType.EstimateR2] =
                m_ListElm[(int)Param_CylatroTable.ElemPointListType.EstimateR2].m_Default;
            items[(int)Param_CylatroTable.ElemPointListType.EstimateJudge] =
                m_ListElm[(int)Param_CylatroTable.ElemPointListType.EstimateJudge].m_Default;

            items[(int)Param_CylatroTable.ElemPointListType.Flow] =
                m_ListElm[(int)Param_CylatroTable.ElemPointListType.Flow].m_Default;
        }

        /// <summary>
        /// Applies the current frequency maximum to column 0 and the amplitude maximum and jitter
        /// step to columns 1 to 3, then re-rounds every row. The limits must be set first, because
        /// RoundListItems reads each element's maximum and step.
        /// </summary>
        public void UpdateElmFreqAndMask()
        {
            this.SetMax(0, this.GetFreqMax());
            for (int index = 1; index <= 3; index++)
            {
                this.SetMax(index, this.GetAmpVLow());
                this.SetStep(index, this.GetJitterStep());
            }
            this._UpdateFreqAndMask();
        }
        private void _UpdateFreqAndMask()
        {
            // Walks rows from last to first, so removing a row leaves the indices of the rows
            // still to be visited unchanged.
            int num = base.GetItemsSize();

            List<List<string>> allItems = new List<List<string>>();

            for (int index = num - 1; index >= 0; --index)
            {
                List<string> items = base.GetListItem(index);

                List<string> newItems = this.RoundListItems(items);

                bool needroundup = false;

                // Only the first four columns decide whether a row changes. A row whose frequency
                // exceeds the maximum comes back unchanged from RoundListItems and is kept as it
                // is.
                for (int itemno = 0; itemno <= 3; itemno++)
                {
                    double oldvalue = double.Parse(items[itemno]);
                    double newvalue = double.Parse(newItems[itemno]);
                    if (oldvalue != newvalue)
                    {
                        needroundup = true;
                        break;
                    }
                }

                if (needroundup)
                {
                    // This RemoveItem is the override, so the row's result data and total BER are
                    // deleted too. The rounded row is queued with its result columns reset to
                    // defaults.
                    this.RemoveItem(index);

                    this._SetClearResult(ref newItems);
                    allItems.Add(newItems);
                }
            }
            // Rows are added back only after the loop, so the additions cannot disturb the indices
            // still being walked.
            allItems.ForEach(items => AddListItem(items));
        }
        /// <summary>
        /// For each checked row, sets both limits to the row's Mask times the CylatroUpperRatio and
        /// CylatroLowerRatio values. Example: Mask 0.5 with ratios 2 and 0.5 gives 1.0 and 0.25
        /// before RoundListItems rounds them against the tester limit.
        /// </summary>
        public void UpdateCylatroTableLimitFromRatioParameter()
        {
            // Jitter Table の上下ラインパラメータを更新
            Framework.Param.ParamNum UR = m_Model.GetParamNum("CylatroUpperRatio"); // UpperRatio
            Framework.Param.ParamNum LR = m_Model.GetParamNum("CylatroLowerRatio"); // LowerRatio
            double uStep = GetStep((int) ElemPointListType.UpperLimit );
            double lStep = GetStep((int) ElemPointListType.LowerLimit );
            for (int index = 0; index < GetItemsSize(); ++index)
            {
                bool enable = bool.Parse(GetItem((int)ElemPointListType.CheckBox, index));
                if (enable)
                {
                    ulong val = ulong.Parse((GetItem((int)ElemPointListType.Freq, index)));
                    double uVal = double.Parse(GetItem((int)ElemPointListType.Mask , index));
                    double newUVal = uVal * UR.GetValue();
                    double newLVal = uVal * LR.GetValue();
                    // Only the frequency, mask and two new limits are put into the replacement row
                    // passed to AddListItem.
                    List<string> items = new List<string>();
                    items.Add(val.ToString());
                    items.Add(uVal.ToString());
                    items.Add(newUVal.ToString());
                    items.Add(newLVal.ToString());

                    List<string> newItems = RoundListItems(items);
                    // The RemoveItem override also deletes the result data and total BER stored
                    // for this row's frequency.
                    RemoveItem(index);
                    AddListItem(newItems);

                }
            }
        }

        /// <summary>
        /// Recomputes the estimate columns of every row from totalBERList; col is a row index. For
        /// each row the scratch list is cleared, refilled with that frequency's error-rate points
        /// and fitted, unless the detection unit is Uncorrectable CW.
        /// </summary>
        public void ReCalcurationEstimate(double highlightErrorRate, Param_CalcTotalBERList totalBERList)
        {
            // One scratch list serves all rows, which is why it is cleared before each fill.
            Param_CalcEstimateBERList tmpEstimateBERList = new Param_CalcEstimateBERList("Cylatro_Local_EstimateList");

            int tableCnt = GetItemsSize();
            for (int col = 0; col < tableCnt; col++)
            {
                string Line = GetItem("Freq", col);
                double mask = double.Parse(GetItem("Mask", col));

                tmpEstimateBERList.Clear();
                tmpEstimateBERList.SetEstimateList(Line, totalBERList, Param_CalcTotalBERList.BER_POSITION.Error_Rate);

                // The detection unit text is read again for every row. When it contains S_UCW no
                // slope is computed, and SetEstimateResult decides through isExistCalcurationSlope
                // whether to write results or restore the defaults.
                string temp = Framework.Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup").GetItemText();
                // Uncorrectable CW選択の場合は、計算無し
                if (!temp.Contains(S_UCW))
                {
                    tmpEstimateBERList.CalcurationSlope();
                }
                // 計算結果から、各値を取得して、リストにセットする
                SetEstimateResult(col, mask, highlightErrorRate, tmpEstimateBERList);
            }
        }
        /// <summary>
        /// Writes one row's estimate columns; tblCnt is the row index. Without a computed slope,
        /// all three estimate columns return to their element defaults, so values from an earlier
        /// fit do not remain.
        /// </summary>
        public void SetEstimateResult(int tblCnt, double mask, double highlightErrorRate, Param_CalcEstimateBERList estimateList)
        {
            // 傾き計算結果確認
            if (estimateList.isExistCalcurationSlope())
            {
                // 計算結果から、各値を取得して、リストにセットする
                double Slap = estimateList.CalcurationEstimateUI(highlightErrorRate);
                // The adjusted R2 is written through SetAndFormatItem, which rounds it to three
                // decimals within 0 to 1000.
                double Adj_R2 = estimateList.CalcurationAdjusted_R2();

                // CylatroTableの該当周波数の行に、値を更新する

                // 結果判定
                string str = string.Empty;
                // The judge compares the unrounded estimate with the row's Mask, while the text
                // written below is rounded. Example: estimate 0.35 against mask 0.3 is PASS, and
                // an estimate equal to the mask also passes.
                if (Slap >= mask)
                {
                    str = StateMeasure.Judge.PASS.ToString();
                }
                else
                {
                    str = StateMeasure.Judge.FAIL.ToString();
                }
                // CylatroTableの計算結果を表示するLine列を即時書き換え(振り直し)
                // 傾き
                SetAndFormatItem(this.GetElmNo("EstimateUI"), tblCnt, Slap);
                // 決定係数
                SetAndFormatItem(this.GetElmNo("EstimateR2"), tblCnt, Adj_R2);

                // 判定結果
                SetItem("EstimateJudge", tblCnt, str);
            }
            // 傾き未計算(クリア)
            else
            {
                // CylatroTableの計算結果を表示するLine列を即時書き換え(初期化)
                // 傾き
                SetItem("EstimateUI", tblCnt, m_ListElm[this.GetElmNo("EstimateUI")].m_Default);
                // 決定係数
                SetItem("EstimateR2", tblCnt, m_ListElm[this.GetElmNo("EstimateR2")].m_Default);
                // 判定結果
                SetItem("EstimateJudge", tblCnt, m_ListElm[this.GetElmNo("EstimateJudge")].m_Default);
            }
        }
        /// <summary>
        /// Builds display rows startIndex to endIndex inclusive, stopping at the end of the table,
        /// and returns null when plist is not a Param_CylatroTable. Headers and item order match
        /// one to one. Item is left out, and CheckBox becomes the record's m_Checked instead of a
        /// column.
        /// </summary>
        public static DisplayList DisplayListMakeFuncForNormal(ParamList plist, int startIndex, int endIndex)
        {
            Param_CylatroTable table = plist as Param_CylatroTable;
            if (table == null) return null;
            DisplayList ret;
            lock (table.m_Lock)
            {
                ret = new DisplayList();
                ret.m_MasterListKey = table.m_Key;
                List<DisplayList.DisplayElement> dispElementList = new List<DisplayList.DisplayElement>();
                dispElementList.Add(new DisplayList.DisplayElement("No."));
                dispElementList.Add(new DisplayList.DisplayElement("Freq", true));
                dispElementList.Add(new DisplayList.DisplayElement("Mask"));
                dispElementList.Add(new DisplayList.DisplayElement("UpperLimit"));
                dispElementList.Add(new DisplayList.DisplayElement("LowerLimit"));
                dispElementList.Add(new DisplayList.DisplayElement("MeasUI"));
                dispElementList.Add(new DisplayList.DisplayElement("Judge"));
                dispElementList.Add(new DisplayList.DisplayElement("EstimateUI"));
                dispElementList.Add(new DisplayList.DisplayElement("EstimateR2"));
                dispElementList.Add(new DisplayList.DisplayElement("EstimateJudge"));
                dispElementList.Add(new DisplayList.DisplayElement("Flow"));
                ret.m_Elm = dispElementList.ToArray();

                int tableCnt = plist.GetItemsSize();
                // 使用可能な周波数

                int iIndex = (int)(int.Parse(Models.GetParam("StateCylatro", "tblCount").ToString()));

                // The StateCylatro tblCount value names the current table row. That row is tinted
                // light blue and becomes the auto-scroll target.
                List<DisplayList.DisplayRecord> displayRecords = new List<DisplayList.DisplayRecord>();
                for (int index = startIndex; index <= endIndex; index++)
                {
                    if (index >= tableCnt) break;
                    DisplayList.DisplayRecord record = new DisplayList.DisplayRecord();
                    record.m_MasterIndex = index;
                    record.m_Checked = table.GetItem(ElemPointListType.CheckBox.ToString(), index) == Boolean.TrueString;
                    // Rows above the frequency maximum are grayed but still listed.
                    if (!table.IsValidLine(index))
                    {
                        record.ForeColor = Color.Gray;
                    }

                    if (index == iIndex)
                    {
                        record.BackColor = Color.LightBlue;

                        ret.m_AutoScrollIndex = index;
                    }
                    List<string> items = new List<string>(ret.m_Elm.Length);
                    // The No. column is 1-based, so row 0 shows as 1.
                    items.Add((index + 1).ToString());
                    items.Add(table.GetItem(ElemPointListType.Freq.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.Mask.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.UpperLimit.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.LowerLimit.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.MeasUI.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.Judge.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.EstimateUI.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.EstimateR2.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.EstimateJudge.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.Flow.ToString(), index));
                    record.m_Items = items.ToArray();
                    displayRecords.Add(record);
                }
                ret.m_Records = displayRecords.ToArray();
            }
            return ret;
        }
        /// <summary>
        /// Shows result records rather than plain table rows. Each row in range adds one display
        /// line per stored result record of its frequency that passes the position filter, and a
        /// row with no such records adds nothing. The twelve headers include Position and leave out
        /// Item.
        /// </summary>
        public static DisplayList DisplayListMakeFuncForPAM4(ParamList plist, int startIndex, int endIndex)
        {
            Param_CylatroTable table = plist as Param_CylatroTable;
            if (table == null) return null;
            DisplayList ret;
            lock (table.m_Lock)
            {
                ret = new DisplayList();
                ret.m_MasterListKey = table.m_Key;
                List<DisplayList.DisplayElement> dispElementList = new List<DisplayList.DisplayElement>();
                dispElementList.Add(new DisplayList.DisplayElement("No."));
                dispElementList.Add(new DisplayList.DisplayElement("Freq", true));
                dispElementList.Add(new DisplayList.DisplayElement("Mask"));
                dispElementList.Add(new DisplayList.DisplayElement("UpperLimit"));
                dispElementList.Add(new DisplayList.DisplayElement("LowerLimit"));
                dispElementList.Add(new DisplayList.DisplayElement("Position"));
                dispElementList.Add(new DisplayList.DisplayElement("MeasUI"));
                dispElementList.Add(new DisplayList.DisplayElement("Judge"));
                dispElementList.Add(new DisplayList.DisplayElement("EstimateUI"));
                dispElementList.Add(new DisplayList.DisplayElement("EstimateR2"));
                dispElementList.Add(new DisplayList.DisplayElement("EstimateJudge"));
                dispElementList.Add(new DisplayList.DisplayElement("Flow"));
                ret.m_Elm = dispElementList.ToArray();

                int tableCnt = plist.GetItemsSize();
                // 使用可能な周波数
                int iIndex = (int)(int.Parse(Models.GetParam("StateCylatro", "tblCount").ToString()));
                // ResultData
                Param_CylatroResultData ResultData = (Param_CylatroResultData)Models.GetParamList("SetSQA", "CylatroResultData");

                // Display lines here outnumber table rows, so m_MasterIndex keeps pointing every
                // line of a group back to its table row.
                List<DisplayList.DisplayRecord> displayRecords = new List<DisplayList.DisplayRecord>();
                for (int index = startIndex; index <= endIndex; index++)
                {
                    if (index >= tableCnt) break;
                    bool isValidLine = table.IsValidLine(index);
                    bool isEnabled = (table.GetItem((int)ElemPointListType.CheckBox, index) == Boolean.TrueString);

                    // 1line分のresultdataを描きくだす
                    int recRowindex = displayRecords.Count;
                    DisplayList.DisplayRecord[] records = ResultData.GetResultDataFromFreq( table.GetItem(0,index) );
                    foreach (var record in records)
                    {
                        // Each record's items get four empty cells in front, and then index 4 is
                        // blanked. A record [r0, r1, r2, …] therefore becomes ['', '', '', '', '',
                        // r1, r2, …], with r1 under Position and tested by the filter.
                        List<string> items = new List<string>(ret.m_Elm.Length);
                        items.Add(String.Empty);
                        items.Add(String.Empty);
                        items.Add(String.Empty);
                        items.Add(String.Empty);
                        items.AddRange(record.m_Items);
                        items[4] = string.Empty;
                        // The filter is always called with SIModule_PAM4, so only the four
                        // RESULT_POSITION_EYE_ entries are shown here.
                        if (!IsDisplayListPosition(MeasModulationType.SIModule_PAM4, items[5]))
                        {
                            continue;
                        }

                        var rd = new DisplayList.DisplayRecord();
                        rd.m_Items = items.ToArray();
                        rd.m_MasterIndex = index;
                        rd.m_Checked = isEnabled;
                        if (!isValidLine)
                        {
                            rd.ForeColor = Color.Gray;
                        }

                        // The highlight compares tblCount with the number of display lines already
                        // added, not with the table row index used by the other two builders.
                        if (displayRecords.Count == iIndex)
                        {
                            rd.BackColor = Color.LightBlue;

                            ret.m_AutoScrollIndex = displayRecords.Count;
                        }
                        displayRecords.Add(rd);
                    }
                    // Writing into rd.m_Items changes the array held by the record already listed,
                    // so nothing needs to be stored back.
                    if (recRowindex != displayRecords.Count)    // 表示列追加が発生した場合に、各周波数で最初の１行だけ表示用情報をセットする
                    {
                        var rd = displayRecords[recRowindex];
                        rd.m_Items[0] = (index + 1).ToString();
                        rd.m_Items[1] = table.GetItem(0, index);
                        rd.m_Items[2] = table.GetItem(1, index);
                        rd.m_Items[3] = table.GetItem(2, index);
                        rd.m_Items[4] = table.GetItem(3, index);
                    }
                }
                ret.m_Records = displayRecords.ToArray();
            }
            return ret;
        }
        /// <summary>
        /// Uses the same per-row layout as DisplayListMakeFuncForNormal, with the Item column added
        /// after Judge, giving twelve headers. The order of each record's items follows those
        /// headers exactly.
        /// </summary>
        public static DisplayList DisplayListMakeFuncForModulationPAM4(ParamList plist, int startIndex, int endIndex)
        {
            Param_CylatroTable table = plist as Param_CylatroTable;
            if (table == null) return null;
            DisplayList ret;
            lock (table.m_Lock)
            {
                ret = new DisplayList();
                ret.m_MasterListKey = table.m_Key;
                List<DisplayList.DisplayElement> dispElementList = new List<DisplayList.DisplayElement>();
                dispElementList.Add(new DisplayList.DisplayElement("No."));
                dispElementList.Add(new DisplayList.DisplayElement("Freq", true));
                dispElementList.Add(new DisplayList.DisplayElement("Mask"));
                dispElementList.Add(new DisplayList.DisplayElement("UpperLimit"));
                dispElementList.Add(new DisplayList.DisplayElement("LowerLimit"));
                dispElementList.Add(new DisplayList.DisplayElement("MeasUI"));
                dispElementList.Add(new DisplayList.DisplayElement("Judge"));
                dispElementList.Add(new DisplayList.DisplayElement("Item"));
                dispElementList.Add(new DisplayList.DisplayElement("EstimateUI"));
                dispElementList.Add(new DisplayList.DisplayElement("EstimateR2"));
                dispElementList.Add(new DisplayList.DisplayElement("EstimateJudge"));
                dispElementList.Add(new DisplayList.DisplayElement("Flow"));
                ret.m_Elm = dispElementList.ToArray();

                int tableCnt = plist.GetItemsSize();
                // 使用可能な周波数

                int iIndex = (int)(int.Parse(Models.GetParam("StateCylatro", "tblCount").ToString()));

                List<DisplayList.DisplayRecord> displayRecords = new List<DisplayList.DisplayRecord>();
                for (int index = startIndex; index <= endIndex; index++)
                {
                    if (index >= tableCnt) break;
                    DisplayList.DisplayRecord record = new DisplayList.DisplayRecord();
                    record.m_MasterIndex = index;
                    record.m_Checked = table.GetItem(ElemPointListType.CheckBox.ToString(), index) == Boolean.TrueString;
                    if (!table.IsValidLine(index))
                    {
                        record.ForeColor = Color.Gray;
                    }

                    if (index == iIndex)
                    {
                        record.BackColor = Color.LightBlue;

                        ret.m_AutoScrollIndex = index;
                    }
                    List<string> items = new List<string>(ret.m_Elm.Length);
                    items.Add((index + 1).ToString());
                    items.Add(table.GetItem(ElemPointListType.Freq.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.Mask.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.UpperLimit.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.LowerLimit.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.MeasUI.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.Judge.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.Item.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.EstimateUI.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.EstimateR2.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.EstimateJudge.ToString(), index));
                    items.Add(table.GetItem(ElemPointListType.Flow.ToString(), index));
                    record.m_Items = items.ToArray();
                    displayRecords.Add(record);
                }
                ret.m_Records = displayRecords.ToArray();
            }
            return ret;
        }
        /// <summary>
        /// Starts from true and clears it case by case. Both NRZ types hide every position,
        /// SIModule_PAM4 shows only the RESULT_POSITION_EYE_ values, and PAM4Module_PAM4 shows only
        /// symbol, bit, MSB and LSB. A value outside the four enum names keeps true.
        /// </summary>
        private static Boolean IsDisplayListPosition(MeasModulationType measType, string item)
        {
            bool isDisp = true;

            string[] dispSIitem = {
                                      RESULT_POSITION_EYE_UPPER,
                                      RESULT_POSITION_EYE_MIDDLE,
                                      RESULT_POSITION_EYE_LOWER,
                                      RESULT_POSITION_EYE_TOTAL
                                  };

            string[] dispPAM4item = {
                                        RESULT_POSITION_SYMBOL,
                                        RESULT_POSITION_BIT,
                                        RESULT_POSITION_MSB,
                                        RESULT_POSITION_LSB
                                    };
            switch (measType)
            {
                case MeasModulationType.SIModule_NRZ:
                case MeasModulationType.PAM4Module_NRZ:
                    isDisp = false;
                    break;
                case MeasModulationType.SIModule_PAM4:
                    // Array.IndexOf uses string equality here, so a position must match a listed
                    // name exactly, including case.
                    if (Array.IndexOf(dispSIitem, item) < 0)
                    {
                        isDisp = false;
                    }
                    break;
                case MeasModulationType.PAM4Module_PAM4:
                    if (Array.IndexOf(dispPAM4item, item) < 0)
                    {
                        isDisp = false;
                    }
                    break;
                default:
                    break;
            }
            return isDisp;
        }

    }
}

/*
 * Keeps measurement results as rows of eight text columns (frequency, position, measured value,
 * judge, three estimate values and flow), with column numbers fixed by the constructor's element
 * order. Lookups and removal scan the frequency and position columns linearly under m_Lock.
 * ReCalcurationEstimate walks every row, takes that frequency's Mask from cylatroTable, fills a
 * reused estimate list from totalBERList, and hands it to SetEstimateResult, which writes
 * formatted EstimateUI, EstimateR2 and EstimateJudge or puts back the column defaults.
 * GetResultDataFromFreq turns one frequency's rows into eight display records in a fixed position
 * order and fills gaps with placeholders.
 */
using Framework.Param;
using ElleVan.Measure.CYLATRO;
using System.Windows.Forms;

namespace ElleVan.Model.Param
{
    public class Param_CylatroResultData : Param_FreqList
    {
        #region 定数定義
        /// <summary>
        /// These values are column numbers and must match the order of the AddElement calls in the
        /// constructor.
        /// </summary>
        // Columns under the names of the DUT error import.
        public enum Column
        {
            /// <summary>
            /// Each member takes its value from JTLRESULT_DATA_INDEX, so measured_ui is 2, judge is
            /// 3 and flows is 7, the same numbers as those columns' element positions.
            /// </summary>
            measured_ui = JTLRESULT_DATA_INDEX.MeasUI,
            judge = JTLRESULT_DATA_INDEX.Judge,
            flows = JTLRESULT_DATA_INDEX.Flow,
        }

        /// <summary>
        /// The values follow the order of the AddElement calls in the constructor, Freq first as 0
        /// and Flow last as 7. makeResultData casts them to int to index record arrays, so
        /// reordering either side breaks the display records.
        /// </summary>
        public enum JTLRESULT_DATA_INDEX
        {
            Freq = 0,
            Position = 1,
            MeasUI = 2,
            Judge = 3,
            EstimateUI = 4,
            EstimateR2 = 5,
            EstimateJudge = 6,
            Flow = 7,
        };

        /// <summary>
        /// The default text of Judge and EstimateJudge. makeResultData reads it as "not judged yet"
        /// and copies it over the matching numeric columns.
        /// </summary>
        public const string MEASUI_NON_BAR = "----";
        /// <summary>
        /// Matched as a substring of the selected text of the SetSQA detection-unit setting, not
        /// compared as a whole string.
        /// </summary>
        private const string S_UCW = "Uncorrectable CW";
        #endregion

        #region コンストラクタ
        public Param_CylatroResultData(string key)
            : base(key)
        {
            // The order of these calls sets each column's element number, which
            // JTLRESULT_DATA_INDEX and the literal 0 and 1 used in the lookups rely on.
            AddElementULong("Freq", true, DEFAULT_FREQ_MAX, 10, 10, 1, true);
            AddElementString("Position", true, "", 12);
            AddElementDouble("MeasUI", true, DEFAULT_AMP_MAX, 0.0, 0.0, 3, 0.001, false);
            AddElementString("Judge", true, MEASUI_NON_BAR, 5);
            AddElementDouble("EstimateUI", true, DEFAULT_AMP_MAX, 0.0, 0.0, 3, 0.001, false);
            AddElementDouble("EstimateR2", true, 1000.0, 0.0, 0.0, 3, 0.001, false);
            AddElementString("EstimateJudge", true, MEASUI_NON_BAR, 5);
            AddElementString("Flow", true, "---", 10);
        }
        #endregion

        #region 操作系関数
        /// <summary>
        /// Rounds a number, formats it as text with the column's decimal count and stores it in row
        /// index. For example, with m_Decimals of 3 a value of 1.2 is stored as "1.200".
        /// </summary>
        public void SetAndFormatItem(int elmNo, int index, double value)
        {
            // String columns cannot be formatted from a double, so calling this for Position,
            // Judge, EstimateJudge or Flow throws NotSupportedException.
            if (m_ListElm[elmNo].m_Type == ElmType.STRING)
            {
                throw new System.NotSupportedException();
            }

            double valueTmp = value;
            // Only the two UI columns are rounded down to the column step first. Other numeric
            // columns, such as EstimateR2, go only through RoundTo.
            switch ((JTLRESULT_DATA_INDEX)elmNo)
            {
                case JTLRESULT_DATA_INDEX.MeasUI:
                case JTLRESULT_DATA_INDEX.EstimateUI:
                    valueTmp = Param_FreqList.RoundForStep(value, m_ListElm[elmNo].m_Step, Param_FreqList.RoundType.ROUNDDOWN);
                    break;
            }
            valueTmp = RoundTo(elmNo, valueTmp);

            string itemTmp = valueTmp.ToString("F" + m_ListElm[elmNo].m_Decimals);
            SetItem(elmNo, index, itemTmp);

            return;
        }
        
        /// <summary>
        /// ソース周波数の値からリストのインデックスを取得する
        /// </summary>
        /// <param name="freq">周波数</param>
        /// <returns>見つかったらインデックス値を返却する見つからない場合は "-1"</returns>
        private int GetIndexFromFreq(string freq)
        {
            lock (m_Lock)
            {
                // Linear scan that returns the first match, so when rows repeat a frequency the
                // earliest one wins.
                int iItemSize = GetItemsSize();
                for (int index = 0; index < iItemSize; index++)
                {
                    string itemTmp = GetItem(0, index);
                    // The match is an exact text comparison, so the frequency string must be
                    // formatted the same way as the stored item.
                    if (itemTmp == freq)
                    {
                        return index;
                    }
                }
                
                // Also returned when the list is empty.
                return -1;
            }
        }

        /// <summary>
        /// ソース周波数とポジションの値からリストのインデックスを取得する
        /// </summary>
        /// <param name="freq">周波数</param>
        /// <param name="position">ポジション</param>
        /// <returns>見つかったらインデックス値を返却する見つからない場合は "-1"</returns>
        public int GetIndexFromPosition(string freq, string position)
        {
            lock (m_Lock)
            {
                int iItemSize = GetItemsSize();
                for (int index = 0; index < iItemSize; index++)
                {
                    string freqTmp = GetItem(0, index);
                    string posTmp = GetItem(1, index);
                    // Both columns must match exactly. When several rows have the same pair, the
                    // first one is returned.
                    if (freqTmp == freq && posTmp == position)
                    {
                        return index;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// 指定した項目を削除する
        /// </summary>
        /// <param name="freq">削除対象の周波数</param>
        public void RemoveResultData(string freq)
        {
            lock (m_Lock)
            {
                // Runs from the last row to the first, so removing a row does not shift rows still
                // waiting to be checked. Every row with that frequency is removed.
                for (int index = GetItemsSize() - 1; index >= 0; index--)
                {
                    string freqTmp = GetItem(0, index);
                    if (freq == freqTmp)
                    {
                        /* リストから削除 */
                        RemoveItem(index);
                    }
                }
            }
        }
        #endregion
       
        #region 表示項目の作成

        /// <summary>
        /// Estimate値を再計算する関数
        /// </summary>
        /// <param name="totalBERList">TotalBERリストのポインタ</param>
        /// <param name="cylatroTable">JTLテーブルのポインタ</param>
        public void ReCalcurationEstimate(double highlightErrorRate, Param_CalcTotalBERList totalBERList, Param_CylatroTable cylatroTable)
        {
            // One scratch list is used for all rows and cleared before each one, so no row's data
            // carries over to the next.
            Param_CalcEstimateBERList estimateList = new Param_CalcEstimateBERList("Cylatro_Local_EstimateList");

            /* 周波数設定テーブルの取得件数分ループする */
            for (int tblCnt = 0; tblCnt < GetItemsSize(); tblCnt++)
            {
                /* 測定したJTL解析表示設定テーブルの周波数を取得 */
                string freq = GetItem("Freq", tblCnt);
                // The table row is chosen by matching the Freq text exactly against this row's
                // frequency. Its Mask column is then parsed as a double.
                int freqCnt = cylatroTable.Find(delegate(int icnt)
                {
                    return cylatroTable.GetItem("Freq", icnt) == freq;
                });

                /* Mask値を変換します */
                double mask = double.Parse(cylatroTable.GetItem("Mask", freqCnt));

                /* 測定したポジション種別を取得 */
                string pos = GetItem("Position", tblCnt);
                // Turns the stored position text into the BER position used to pick entries from
                // totalBERList.
                Param_CalcTotalBERList.BER_POSITION position = totalBERList.GetBERPosition(pos);
                
                /* TBLリストから周波数とポジションで指定した値を取得
                 * 内部のリストを取得する
                 */
                estimateList.Clear();
                // Fills the estimate list with the entries of totalBERList for this frequency and
                // position.
                estimateList.SetEstimateList(freq, totalBERList, position);
                
                /* ユーザー設定のUncorrectableCWからモード設定を取得
                 * UncorrectableCWモードの場合、計算を行わない
                 */
                string modeTmp = Framework.Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup").GetItemText();

                // With the Uncorrectable CW mode selected, the slope is not calculated.
                // SetEstimateResult then chooses between computed values and defaults by calling
                // isExistCalcurationSlope.
                if (!modeTmp.Contains(S_UCW))
                {
                    /* 傾きの算出 */
                    estimateList.CalcurationSlope();
                }
                
                /* MaskでJudgeして結果をセットする 
                 * パラメータで設定したハイライトErrorRate値を引き渡す
                 */
                SetEstimateResult(tblCnt, mask, highlightErrorRate, estimateList);
            }

            return;
        }

        /// <summary>
        /// Judgeした内容をセットするための関数
        /// </summary>
        /// <param name="tblCnt">リストに登録を行うカウント値</param>
        /// <param name="mask">基準値（NG/OKを判定するのに使う）</param>
        public void SetEstimateResult(int tblCnt, double mask, 
                                      double highlightErrorRate, Param_CalcEstimateBERList estimateList)
        {
            // When a slope exists, the three estimate columns are computed and written. Otherwise
            // they go back to their constructor defaults.
            if (estimateList.isExistCalcurationSlope())
            {
                /* 表示項目のEstimateUI値を算出 */
                double estimateUiTmp = estimateList.CalcurationEstimateUI(highlightErrorRate);

                /* Adjusted R2を算出 */
                double estimateR2Tmp = estimateList.CalcurationAdjusted_R2();

                /* UI値でMaskの値を検査する */
                string estimateJudgeTmp = "";
                // The boundary counts as a pass. For example, an estimate of 0.3 against a mask of
                // 0.3 gives PASS.
                if (estimateUiTmp >= mask)
                {
                    // The enum member name is stored as the judge text, so it is never
                    // MEASUI_NON_BAR and makeResultData keeps the estimate numbers visible.
                    estimateJudgeTmp = ElleVan.Measure.CYLATRO.StateMeasure.Judge.PASS.ToString();
                }
                else
                {
                    estimateJudgeTmp = ElleVan.Measure.CYLATRO.StateMeasure.Judge.FAIL.ToString();
                }

                /* 算出したEstimate値をフォーマットして格納 */
                SetAndFormatItem(this.GetElmNo("EstimateUI"), tblCnt, estimateUiTmp);

                /* 算出した表示値をUIテーブルに登録 */
                SetAndFormatItem(this.GetElmNo("EstimateR2"), tblCnt, estimateR2Tmp);

                /* 算出したJudge結果をUIテーブルに登録 */
                this.SetItem("EstimateJudge", tblCnt, estimateJudgeTmp);
            }
            else
            {
                // EstimateJudge returns to MEASUI_NON_BAR, which makeResultData later uses to
                // replace the EstimateUI and EstimateR2 text in the record.
                this.SetItem("EstimateUI", tblCnt, m_ListElm[GetElmNo("EstimateUI")].m_Default);
                this.SetItem("EstimateR2", tblCnt, m_ListElm[GetElmNo("EstimateR2")].m_Default);
                this.SetItem("EstimateJudge", tblCnt, m_ListElm[GetElmNo("EstimateJudge")].m_Default);
            }
        }

        /// <summary>
        /// Every index starts at the row count, one past the last row, which marks that position as
        /// not found. makeResultData handles that out-of-range value.
        /// </summary>
        public Framework.Param.DisplayList.DisplayRecord[] GetResultDataFromFreq(string freq)
        {
            int iItemSize = m_ListElm[0].m_Items.Count;
            int indexUpper  = iItemSize;
            int indexMiddle = iItemSize;
            int indexLower  = iItemSize;
            int indexTotal  = iItemSize;
            int indexSymbol = iItemSize;
            int indexBit    = iItemSize;
            int indexMsb    = iItemSize;
            int indexLsb    = iItemSize;

            // The scan starts at the first row of this frequency and stops at the first row with
            // another frequency. Only one contiguous block is read, and a repeated position inside
            // it keeps the later row.
            int startIndex = GetIndexFromFreq(freq);
            if (startIndex >= 0)
            {
                for (int index = startIndex; index < iItemSize; index++)
                {
                    if (GetItem(0, index) != freq)
                    {
                        break;
                    }

                    // Position texts outside the eight known names are skipped.
                    switch (GetItem(1, index))
                    {
                        case RESULT_POSITION_EYE_UPPER : indexUpper  = index; break;
                        case RESULT_POSITION_EYE_MIDDLE: indexMiddle = index; break;
                        case RESULT_POSITION_EYE_LOWER : indexLower  = index; break;
                        case RESULT_POSITION_EYE_TOTAL : indexTotal  = index; break;
                        case RESULT_POSITION_SYMBOL    : indexSymbol = index; break;
                        case RESULT_POSITION_BIT       : indexBit    = index; break;
                        case RESULT_POSITION_MSB       : indexMsb    = index; break;
                        case RESULT_POSITION_LSB       : indexLsb    = index; break;
                    }
                }
            }

            // Always returns eight records in this order, whether or not rows exist for the
            // frequency.
            return new Framework.Param.DisplayList.DisplayRecord[]
            {
                makeResultData(indexUpper,  RESULT_POSITION_EYE_UPPER),
                makeResultData(indexMiddle, RESULT_POSITION_EYE_MIDDLE),
                makeResultData(indexLower,  RESULT_POSITION_EYE_LOWER),
                makeResultData(indexTotal,  RESULT_POSITION_EYE_TOTAL),
                makeResultData(indexSymbol, RESULT_POSITION_SYMBOL),
                makeResultData(indexBit,    RESULT_POSITION_BIT),
                makeResultData(indexMsb,    RESULT_POSITION_MSB),
                makeResultData(indexLsb,    RESULT_POSITION_LSB),
            };
        }

        private Framework.Param.DisplayList.DisplayRecord makeResultData(int index, string position)
        {
            Framework.Param.DisplayList.DisplayRecord record = new Framework.Param.DisplayList.DisplayRecord();

            int iItemSize = m_ListElm[0].m_Items.Count;
            // A missing row (the count sentinel or a negative index) is read through GetListItem
            // with the row count instead of a real row index.
            if (index < 0 || index >= iItemSize)
            {
                record.m_Items = GetListItem(iItemSize).ToArray();
            }
            else
            {
                record.m_Items = GetListItem(index).ToArray();
            }

            /* レコードの値が空の場合に登録 */
            if (record.m_Items[(int)JTLRESULT_DATA_INDEX.Position] == "")
            {
                // Labels records that have no stored position with the requested position name, so
                // every one of the eight records shows which position it stands for.
                record.m_Items[(int)JTLRESULT_DATA_INDEX.Position] = position;
            }

            /* Judgeの値が未設定の場合は、MeasUIの値も置き換える */
            if (record.m_Items[(int)JTLRESULT_DATA_INDEX.Judge] == MEASUI_NON_BAR)
            {
                // A row that has not been judged shows the placeholder instead of its measured
                // value.
                record.m_Items[(int)JTLRESULT_DATA_INDEX.MeasUI] = MEASUI_NON_BAR;
            }

            /* 測定完了していない場合はそもそも測定されていないので、その項目を置き換える */
            if (record.m_Items[(int)JTLRESULT_DATA_INDEX.EstimateJudge] == MEASUI_NON_BAR)
            {
                // Without an estimate judge, both estimate numbers are replaced as well, matching
                // the defaults written by SetEstimateResult.
                record.m_Items[(int)JTLRESULT_DATA_INDEX.EstimateUI] = MEASUI_NON_BAR;
                record.m_Items[(int)JTLRESULT_DATA_INDEX.EstimateR2] = MEASUI_NON_BAR;
            }

            return record;
        }
        #endregion
    }
}

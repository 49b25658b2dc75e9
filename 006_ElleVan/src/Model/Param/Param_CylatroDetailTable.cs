/*
 * Builds the table-style DisplayLists for the CYLATRO detail view. Each list joins one row of the
 * CylatroTable param list per frequency with the result items that the Lst_TotalBERList param list
 * holds for that frequency. GetDisplayList either defers to the base class or, once a different
 * maker delegate is installed, calls that maker over every CylatroTable row. The public static
 * MakeDisplayListFor… methods share the (ParamList, int, int) shape the maker is called with, and
 * each one picks a column layout and a BER_POSITION. Each builder walks the rows, emits one record
 * per result item (or one placeholder record when there are none), puts the row's fixed cells on
 * its first record and Judge/Flow on the record whose MeasUI matches, and sets an auto-scroll
 * record index. The GetFormated… helpers turn decimal results into display text, with
 * decimal.MaxValue shown as blank.
 */
using Framework;
using Framework.Param;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleVan.Model.Param
{
    /// <summary>
    /// Detail表示用Param
    /// </summary>
    public class Param_CylatroDetailTable : Param_FreqList
    {
        /// <summary>
        /// Placeholder text for a cell with no value. It fills the result cells of a frequency that
        /// has no result items, and CW cells that are out of range or at decimal.MaxValue in
        /// GetCWList. GetFormatedModPAM4ER also returns it for ERROR_RATE_BAR.
        /// </summary>
        private const string MEASUI_NON_BAR = "----";
        /// <summary>
        /// A rate of exactly 10 is shown as "Sync Loss" by GetFormatedModPAM4ER and is the Sync
        /// Loss threshold in MakeDisplayListForDetail. In GetCWList, CW rates above it are shown as
        /// "----".
        /// </summary>
        private static readonly decimal ERROR_RATE_MAX = 10.0M;
        /// <summary>
        /// A rate of exactly 2 is shown as "----" by GetFormatedModPAM4ER. GetFormatedBER has no
        /// such case and prints 2 as a plain number.
        /// </summary>
        private static readonly decimal ERROR_RATE_BAR = 2.0M;

        /// <summary>
        /// CYLATRO.Detail表のSPCチェックボックス 選択状態
        /// </summary>
        private bool m_IsSelectCheck;
        /// <summary>
        /// CYLATRO.Detail表のSPCチェックボックス 選択状態
        /// </summary>
        public bool IsSelectCheck
        {
            get { return m_IsSelectCheck; }
            set { m_IsSelectCheck = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key">CylatroDetailTableKey情報(For_Pam4 or PAM4 or DetailPam4)</param>
        public Param_CylatroDetailTable(string key) : base(key)
        {
            // Starts true, so by default every builder skips CylatroTable rows whose Image item
            // parses to false. Setting IsSelectCheck to false lists every row in the range.
            this.m_IsSelectCheck = true;
        }

        /// <summary>
        /// DisplayList 作成する
        /// </summary>
        /// <returns></returns>
        public override DisplayList GetDisplayList()
        {
            // Delegates compare by target and method, so a freshly made delegate for
            // DefaultDisplayListMakeFunc equals the current maker only while the default is still
            // installed, and any other maker takes this branch. The range comes from the
            // CylatroTable size, not from this list: a table of 5 rows gives the maker indices 0
            // to 4, inclusive, since the builders loop with <=.
            if (m_CurrentDisplayListMaker != new DisplayListMaker(DefaultDisplayListMakeFunc))
            {
                // DisplayList作り方変更済であれば、これに従って、DisplayListを取得して返す

                // 連動先Paramをロード
                Param_CylatroTable param_cylatroTable = (Param_CylatroTable)m_Model.GetParamList("CylatroTable");

                // 終端位置を計算
                int endIndex = (param_cylatroTable.GetItemsSize() - 1);

                // ユーザ定義DisplayList作成Funcによりマスタと終端位置から表示リストを生成して返す
                return m_CurrentDisplayListMaker(this, 0, endIndex);
            }

            // デフォルトのDisplayList作成する
            return base.GetDisplayList();
        }
        
        /// <summary>
        /// 詳細表示 For．ER生成
        /// </summary>
        /// <param name="plist"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static DisplayList MakeDisplayListForER(ParamList plist, int startIndex, int endIndex)
        {
            // Rate mode: the ErrorRate column shows the Error_Rate value through GetFormatedBER,
            // and no CW columns are added.
            DisplayList dlist = Param_CylatroDetailTable.MakeDisplayListForDetail(plist, startIndex, endIndex, Param_CalcTotalBERList.BER_POSITION.Error_Rate);

            return dlist;
        }

        /// <summary>
        /// 詳細表示 For．EC生成
        /// </summary>
        /// <param name="plist"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static DisplayList MakeDisplayListForEC(ParamList plist, int startIndex, int endIndex)
        {
            // Count mode: the ErrorRate column shows the Error_Count value, still formatted by
            // GetFormatedBER, while the Sync Loss test in the common builder reads Error_Rate.
            DisplayList dlist = Param_CylatroDetailTable.MakeDisplayListForDetail(plist, startIndex, endIndex, Param_CalcTotalBERList.BER_POSITION.Error_Count);

            return dlist;
        }
        
        /// <summary>
        /// 詳細表示 For．UCW_Rate生成
        /// </summary>
        /// <param name="plist"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static DisplayList MakeDisplayListForUCWRate(ParamList plist, int startIndex, int endIndex)
        {
            // UCW rate mode: the ErrorRate column shows Error_Rate through GetFormatedModPAM4ER,
            // and 33 more columns hold the UCW rate and the 32 CW rates from GetCWList.
            DisplayList dlist = Param_CylatroDetailTable.MakeDisplayListForDetail(plist, startIndex, endIndex, Param_CalcTotalBERList.BER_POSITION.UCW_Rate);

            return dlist;
        }

        /// <summary>
        /// 詳細表示 For．UCW_Count生成
        /// </summary>
        /// <param name="plist"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static DisplayList MakeDisplayListForUCWCount(ParamList plist, int startIndex, int endIndex)
        {
            // UCW count mode: same 42-column layout as UCW_Rate, but GetCWList fills the extra
            // cells with counts formatted by GetFormatedModPAM4EC.
            DisplayList dlist = Param_CylatroDetailTable.MakeDisplayListForDetail(plist, startIndex, endIndex, Param_CalcTotalBERList.BER_POSITION.UCW_Count);

            return dlist;
        }

        /// <summary>
        /// 詳細表示For．NRZ生成(共通処理)
        /// </summary>
        /// <param name="plist">詳細表示Paramインスタンス</param>
        /// <param name="startIndex">開始位置</param>
        /// <param name="endIndex">終端位置</param>
        /// <returns>結果リスト</returns>
        private static DisplayList MakeDisplayListForDetail(ParamList plist, int startIndex, int endIndex, Param_CalcTotalBERList.BER_POSITION position)
        {
            // Any list other than a detail table gives null instead of an exception. A missing
            // CylatroTable or Lst_TotalBERList also gives null.
            Param_CylatroDetailTable detailTable = plist as Param_CylatroDetailTable;
            if (detailTable == null)
            {
                return null;
            }

            // 連動先Paramの取得
            Param_CylatroTable param_cylatroTable = (Param_CylatroTable)detailTable.m_Model.GetParamList("CylatroTable");
            if (param_cylatroTable == null)
            {
                return null;
            }
            Param_CalcTotalBERList berDetail = (Param_CalcTotalBERList)detailTable.m_Model.GetParamList("Lst_TotalBERList");
            if (berDetail == null)
            {
                return null;
            }

            //-----------------
            lock (detailTable.m_Lock)
            {
                // DisplayList作成開始
                DisplayList dlist = new DisplayList();

                // マスターリストのキーを設定
                dlist.m_MasterListKey = detailTable.m_Key; // 呼び出し元のKeyをセットすること


                // DisplayList定義
                List<DisplayList.DisplayElement> dispElms = new List<DisplayList.DisplayElement>();
                // Nine base columns. The record arrays below put MeasUI at index 5, the result at
                // 6, Judge at 7 and Flow at 8, so their order must stay in step with these
                // headers.
                dispElms.Add(new DisplayList.DisplayElement("No."));
                dispElms.Add(new DisplayList.DisplayElement("Freq", true));                    // item.m_Index == 1
                dispElms.Add(new DisplayList.DisplayElement("Mask"));
                dispElms.Add(new DisplayList.DisplayElement("UpperLimit"));
                dispElms.Add(new DisplayList.DisplayElement("LowerLimit"));
                dispElms.Add(new DisplayList.DisplayElement("MeasUI"));
                dispElms.Add(new DisplayList.DisplayElement("ErrorRate"));        
                dispElms.Add(new DisplayList.DisplayElement("Judge"));
                dispElms.Add(new DisplayList.DisplayElement("Flow"));
                //
                if (position == Param_CalcTotalBERList.BER_POSITION.UCW_Rate||position==Param_CalcTotalBERList.BER_POSITION.UCW_Count)
                {
                    //FEC-CWは追加表示
                    dispElms.Add(new DisplayList.DisplayElement(RESULT_POSITION_UCW));
                    // One header per CW, CW:N0 to CW:N31, after the UCW header. That gives 9 + 1 +
                    // 32 = 42 columns, matching the 9 + 33 cells each record gets in UCW modes.
                    for (int uIdx = 0; uIdx < 32; uIdx++)
                    {
                        dispElms.Add(new DisplayList.DisplayElement(String.Format("CW:N{0:D}", uIdx)));
                    }
                }

                // The header array is fixed before any record is built, and every record below is
                // given the same cell count: 9, or 42 in UCW modes.
                dlist.m_Elm = dispElms.ToArray();

                // 自動スクロールポイントを取得
                int idxCnt = int.Parse(Models.GetParam("StateCylatro", "tblCount").ToString());

                // 記録情報の詳細を定義
                List<DisplayList.DisplayRecord> dispRecords = new List<DisplayList.DisplayRecord>();
                // Both ends of the range are inclusive. The tblCount value read above is compared
                // with the row index i as is, unlike the PAM4 builders, which divide it by 4.
                // int.Parse throws FormatException if that value's text is not an integer.
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    //　部分表示の判定
                    bool isImage = Boolean.Parse(param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Image, i));
                    // While IsSelectCheck is set, rows whose Image text parses to false produce no
                    // record at all, so the No. column can jump, for example 1, 3. Boolean.Parse
                    // throws on text other than true or false, in any letter case.
                    if (detailTable.m_IsSelectCheck && !isImage)
                    {
                        // スキップ
                        continue;
                    }
                    //　連動先Paramから項目を取得する
                    String no, freq, mask, upLimit, lowLimit,
                        error, measUI, judge, flow;
                    //
                    no = (i + 1).ToString(); // 一列目の番号を表示用に1から数える
                    // Every cell value comes as text from CylatroTable at row i. freq is also the
                    // key passed to GetBERItems below.
                    freq = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Freq, i);
                    mask = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Mask, i);
                    upLimit = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.UpLimit, i);
                    lowLimit = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.LowLimit, i);
                    // error is only used in the placeholder record built when the frequency has no
                    // result items.
                    error = MEASUI_NON_BAR;
                    // measUI is the row's MeasUI text. It is compared below with each result's
                    // MeasUI formatted to three decimals, so a result of 0.25 matches only the
                    // text "0.250".
                    measUI = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.MeasUI, i);
                    // Judge and Flow go on only one record of the row: the one whose MeasUI
                    // matches, or else the last one.
                    judge = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Jdg, i);
                    flow = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.MeasStop, i);

                    // 各番号毎の処理を行う
                    int resultStartIdx = dispRecords.Count;
                    // resultStartIdx marks where this row's records begin in dispRecords.
                    // lastRecordIdx stays -1 when GetBERItems yields nothing, which selects the
                    // placeholder branch below.
                    int lastRecordIdx = -1;
                    // When several results match measUI, the last match wins, since each hit
                    // overwrites this value.
                    int serchHitIdx = -1;
                    // autoScrollIdx is an index into dispRecords (the flattened records of all
                    // rows), not a CylatroTable row index.
                    int autoScrollIdx = -1;
                    // Each result item for this frequency becomes its own record, in the order
                    // GetBERItems yields them.
                    foreach (Param_CalcTotalBERList.BERItem berItem in berDetail.GetBERItems(freq))
                    {
                        // 値を取得する
                        decimal errorValue = berItem.GetBER(position);
                        // F3 gives exactly three decimals, so this text must equal the table's
                        // MeasUI text character for character for the match below.
                        String serachMeasUIstr = berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.MeasUI).ToString("F3");
                        String error_Rase;

                        //エラーレート-エラー数による変更
                        if (position == Param_CalcTotalBERList.BER_POSITION.UCW_Rate || position == Param_CalcTotalBERList.BER_POSITION.UCW_Count)
                        {
                            // In UCW modes the ErrorRate column shows Error_Rate, not the UCW
                            // value, so a rate of 10 shows as "Sync Loss" and 2 as "----".
                            error_Rase = GetFormatedModPAM4ER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.Error_Rate));
                        }
                        else
                        {
                            // Rate and count modes show the selected value with GetFormatedBER.
                            // decimal.MaxValue becomes blank, values between 0 and 1 look like
                            // 1.2300E-04, and other values print as plain numbers.
                            error_Rase = GetFormatedBER(berItem.GetBER(position));
                        }
                        
                        // 検索済判定
                        if (measUI == serachMeasUIstr)
                        {
                            // 検索済みインデックスを記録
                            serchHitIdx = dispRecords.Count;
                        }
                        // 最終レコード位置を記憶
                        lastRecordIdx = dispRecords.Count;

                        // 配置の作成

                        //　ItemをMakerに変更
                        DisplayList.DisplayRecord record = new DisplayList.DisplayRecord();

                        

                        //異常値処理
                        List<string> detialList = new List<string>();

                        // Sync Loss is detected in one of two ways, chosen by the
                        // CylatroDetectionUnitBackup setting. When it is "1", the formatted text is
                        // compared with the text of the CylatroErrorCount maximum. Otherwise a rate
                        // is compared with ERROR_RATE_MAX (10): the raw value in rate modes, and
                        // Error_Rate in count modes. In UCW_Rate mode, errorValue holds the UCW
                        // value while error_Rase holds the formatted Error_Rate, so the two tests
                        // look at different quantities.
                        if ((error_Rase == Models.GetParamNum("SetSQA", "CylatroErrorCount").GetMax().ToString() && Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup").ToString() == "1")
                            || (((position == Param_CalcTotalBERList.BER_POSITION.Error_Count || position == Param_CalcTotalBERList.BER_POSITION.UCW_Count) ? berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.Error_Rate) : errorValue) == ERROR_RATE_MAX && Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup").ToString() != "1"))
                        {
                            // エラーの時
                            detialList = new List<string>() {
                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, serachMeasUIstr, "Sync Loss", string.Empty, string.Empty };
                        }
                        else
                        {
                            // Only MeasUI and the result are filled here. The No. to LowerLimit
                            // cells are set on the row's first record, and Judge/Flow on one
                            // record, after the loop.
                            detialList = new List<string>() {
                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, serachMeasUIstr, error_Rase, string.Empty, string.Empty  };
                        }

                        // UCWを完成させる
                        if (position == Param_CalcTotalBERList.BER_POSITION.UCW_Rate || position == Param_CalcTotalBERList.BER_POSITION.UCW_Count)
                        {
                            //UCWでCWの情報をアサインするための処理
                            detialList.AddRange(GetCWList(position,berItem));
                        }

                        record.AddItem(detialList.ToArray());

                        // Records are appended first and the fixed cells are filled after the
                        // loop. This lets the row's values land on its first record without
                        // knowing in advance how many results there are.
                        dispRecords.Add(record);
                    }

                    // No result items: one placeholder record carries the row's own values. It has
                    // "----" in the ErrorRate column and, in UCW modes, in all 33 extra cells, and
                    // it becomes the auto-scroll target.
                    if (lastRecordIdx == -1)
                    {
                        // 詳細レコードがない時

                        autoScrollIdx = dispRecords.Count;

                        // スキップされた旨を記録する
                        DisplayList.DisplayRecord record = new DisplayList.DisplayRecord();
                        List<string> detialList = new List<string>() {
                            no, freq, mask, upLimit, lowLimit, measUI, error, judge, flow };

                        if (position == Param_CalcTotalBERList.BER_POSITION.UCW_Rate || position == Param_CalcTotalBERList.BER_POSITION.UCW_Count)
                        {
                            //UCWでCWの情報をアサインするための処理
                            for (var i1 = 0; i1 < 33; i1++)
                            {
                                detialList.Add(error);
                            }
                        }

                        record.AddItem(detialList.ToArray());

                        // The placeholder has the same cell count as the headers, 9 or 42, like
                        // the result records.
                        dispRecords.Add(record);
                    }
                    else
                    {

                        // 一致したものがない場合は最終レコードに設定する
                        if (serchHitIdx == -1)
                        {
                            // Fallback when no MeasUI matches: Judge and Flow land on the row's
                            // last record. Example: 3 results at records 10 to 12 with no match
                            // put No. to LowerLimit on record 10 and Judge/Flow on record 12.
                            serchHitIdx = lastRecordIdx;
                        }
                        // 詳細レコードがあった場合は以下処理を行う
                        dispRecords[resultStartIdx].m_Items[0] = no;
                        dispRecords[resultStartIdx].m_Items[1] = freq;
                        dispRecords[resultStartIdx].m_Items[2] = mask;
                        dispRecords[resultStartIdx].m_Items[3] = upLimit;
                        dispRecords[resultStartIdx].m_Items[4] = lowLimit;
                        // Indices 7 and 8 match the Judge and Flow headers. In UCW modes the UCW
                        // and CW cells follow from index 9.
                        dispRecords[serchHitIdx].m_Items[7] = judge;
                        dispRecords[serchHitIdx].m_Items[8] = flow;

                        autoScrollIdx = serchHitIdx;
                    }

                    // 自動スクロール情報を設定する
                    if (i == idxCnt && autoScrollIdx >= 0)
                    {
                        // Only the row whose index equals tblCount sets the scroll target. If that
                        // row is skipped by the Image test or lies outside the range, this is
                        // never reached. Example: row 0 has 3 results (records 0 to 2) and row 1
                        // has none (record 3); tblCount 1 gives 3.
                        dlist.m_AutoScrollIndex = autoScrollIdx;
                    }
                }

                // 結果のリストを設定して返す
                dlist.m_Records = dispRecords.ToArray();

                return dlist;
            }

        }

        /// <summary>
        /// 詳細表示 For．PAM4生成
        /// </summary>
        /// <param name="plist"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static DisplayList MakeDisplayListForPAM4(ParamList plist, int startIndex, int endIndex)
        {

            // プリズトインスタンスの取得
            Param_CylatroDetailTable detailTable = plist as Param_CylatroDetailTable;
            // Returns null, not an exception, when plist is not a detail table or when either
            // linked param list is missing.
            if (detailTable == null)
            {
                // 対応のPARAMではなかった場合
                return null;
            }

            // 連動先Paramの取得
            Param_CylatroTable param_cylatroTable = (Param_CylatroTable)detailTable.m_Model.GetParamList("CylatroTable");
            if (param_cylatroTable == null)
            {
                return null;
            }
            Param_CalcTotalBERList berDetail = (Param_CalcTotalBERList)detailTable.m_Model.GetParamList("Lst_TotalBERList");
            if (berDetail == null)
            {
                return null;
            }

            //-----------------
            lock (detailTable.m_Lock)
            {
                // DisplayList作成開始
                DisplayList dlist = new DisplayList();

                // マスターリストのキーを設定
                dlist.m_MasterListKey = detailTable.m_Key; // 呼び出し元のKeyをセットすること

                // DisplayList定義
                List<DisplayList.DisplayElement> dispElms = new List<DisplayList.DisplayElement>();
                // Twelve columns. The four eye values sit at indices 6 to 9, so Judge and Flow are
                // at 10 and 11 here, not 7 and 8 as in the single-result layout.
                dispElms.Add(new DisplayList.DisplayElement("No."));
                dispElms.Add(new DisplayList.DisplayElement("Freq", true));                    // item.m_Index == 1
                dispElms.Add(new DisplayList.DisplayElement("Mask"));
                dispElms.Add(new DisplayList.DisplayElement("UpperLimit"));
                dispElms.Add(new DisplayList.DisplayElement("LowerLimit"));
                dispElms.Add(new DisplayList.DisplayElement("MeasUI"));
                dispElms.Add(new DisplayList.DisplayElement("UpperEye"));
                dispElms.Add(new DisplayList.DisplayElement("MiddleEye"));
                dispElms.Add(new DisplayList.DisplayElement("LowerEye"));
                dispElms.Add(new DisplayList.DisplayElement("TotalEye"));
                dispElms.Add(new DisplayList.DisplayElement("Judge"));
                dispElms.Add(new DisplayList.DisplayElement("Flow"));
                
                // No extra columns in this layout, so every record below has exactly 12 cells.
                dlist.m_Elm = dispElms.ToArray();

                // 自動スクロールポイントを取得
                int idxCnt = int.Parse(Models.GetParam("StateCylatro", "tblCount").ToString());

                // Unlike MakeDisplayListForDetail, tblCount is divided by 4 before it is compared
                // with the row index. Integer division gives, for example, 9 → 2, so row index 2
                // (No. 3) becomes the scroll row. Negative values stay as they are.
                if (idxCnt >= 0)
                {
                    idxCnt = idxCnt / 4;
                }

                // 記録情報の詳細を定義
                List<DisplayList.DisplayRecord> dispRecords = new List<DisplayList.DisplayRecord>();
                // Same row walk as MakeDisplayListForDetail: an inclusive range, with rows whose
                // Image is false skipped while IsSelectCheck is set.
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    //　部分表示の判定
                    bool isImage = Boolean.Parse(param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Image, i));
                    if (detailTable.m_IsSelectCheck && !isImage)
                    {
                        // スキップ
                        continue;
                    }

                    //　連動先Paramから項目を取得する
                    String no, freq, mask, upLimit, lowLimit,
                        error, measUI, judge, flow;
                    //
                    no = (i + 1).ToString(); // 一列目の番号を表示用に1から数える
                    freq = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Freq, i);
                    mask = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Mask, i);
                    upLimit = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.UpLimit, i);
                    lowLimit = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.LowLimit, i);
                    error = MEASUI_NON_BAR;
                    measUI = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.MeasUI, i);
                    judge = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Jdg, i);
                    flow = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.MeasStop, i);

                    // 各番号毎の処理を行う
                    int resultStartIdx = dispRecords.Count;
                    int lastRecordIdx = -1;
                    int serchHitIdx = -1;
                    int autoScrollIdx = -1;
                    foreach (Param_CalcTotalBERList.BERItem berItem in berDetail.GetBERItems(freq))
                    {
                        // 値を取得する y-axis
                        decimal serachMeasUI = berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.MeasUI);
                        // The F3 MeasUI text is compared as a string with the row's MeasUI text
                        // below.
                        String serachMeasUIstr = serachMeasUI.ToString("F3");
                        // All four eye values use GetFormatedBER, so 10 and 2 are printed as
                        // numbers here rather than as "Sync Loss" or "----".
                        String errorUpper = GetFormatedBER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.Upper));
                        String errorMiddle = GetFormatedBER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.Middle));
                        String errorLower = GetFormatedBER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.Lower));
                        String errorTotal = GetFormatedBER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.Total));
                        
                        // 検索済判定
                        if (measUI == serachMeasUIstr)
                        {
                            // 検索済みインデックスを記録
                            serchHitIdx = dispRecords.Count;
                        }
                        // 最終レコード位置を記憶
                        lastRecordIdx = dispRecords.Count;

                        // 配置の作成

                        //　ItemをMakerに変更
                        DisplayList.DisplayRecord record = new DisplayList.DisplayRecord();
                        // One record per result, with only MeasUI and the four eye texts filled.
                        // No. to LowerLimit, Judge and Flow are placed after the loop.
                        record.AddItem(new string[] {
                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                            serachMeasUIstr, errorUpper,errorMiddle,errorLower,errorTotal,
                            string.Empty, string.Empty
                        });

                        dispRecords.Add(record);
                    }

                    // No result items: one placeholder record with the row's values and "----" in
                    // all four eye columns, which also becomes the auto-scroll target.
                    if (lastRecordIdx == -1)
                    {
                        autoScrollIdx = dispRecords.Count;

                        // スキップされた旨を記録する
                        DisplayList.DisplayRecord record = new DisplayList.DisplayRecord();
                        record.AddItem(new string[] {
                                no, freq,mask,upLimit,lowLimit,
                            measUI,error,error,error,error,
                            judge, flow
                        });
                        dispRecords.Add(record);
                    }
                    else
                    {
                        // 一致したものがない場合は最終レコードに設定する
                        if (serchHitIdx == -1)
                        {
                            // With no MeasUI match, Judge and Flow go on the row's last record.
                            serchHitIdx = lastRecordIdx;
                        }

                        // 詳細レコードがあった場合は以下処理を行う
                        dispRecords[resultStartIdx].m_Items[0] = no;
                        dispRecords[resultStartIdx].m_Items[1] = freq;
                        dispRecords[resultStartIdx].m_Items[2] = mask;
                        dispRecords[resultStartIdx].m_Items[3] = upLimit;
                        dispRecords[resultStartIdx].m_Items[4] = lowLimit;
                        // Judge and Flow are written at indices 10 and 11 to match this 12-column
                        // layout.
                        dispRecords[serchHitIdx].m_Items[10] = judge;
                        dispRecords[serchHitIdx].m_Items[11] = flow;
                        autoScrollIdx = serchHitIdx;

                    }

                    // 自動スクロール情報を設定する
                    if (i == idxCnt && autoScrollIdx >= 0)
                    {
                        // autoScrollIdx points into dispRecords, at either the placeholder record
                        // or the Judge/Flow record of the scroll row.
                        dlist.m_AutoScrollIndex = autoScrollIdx;
                    }
                }


                // 結果のリストを設定して返す
                dlist.m_Records = dispRecords.ToArray();

                return dlist;
            }
        }

        /// <summary>
        /// 詳細表示 For．UCW_Rate生成
        /// </summary>
        /// <param name="plist"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static DisplayList MakeDisplayListForModulationPAM4ForUCWRate(ParamList plist, int startIndex, int endIndex)
        {

            // UCW rate variant: 45 columns, with the extra cells filled by GetCWList as rates.
            DisplayList dlist = Param_CylatroDetailTable.MakeDisplayListForModulationPAM4(plist, startIndex, endIndex, Param_CalcTotalBERList.BER_POSITION.UCW_Rate);

            return dlist;
        }

        /// <summary>
        /// 詳細表示 For．UCW_Count生成
        /// </summary>
        /// <param name="plist"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static DisplayList MakeDisplayListForModulationPAM4ForUCWCount(ParamList plist, int startIndex, int endIndex)
        {

            // UCW count variant: the same 45 columns, with the extra cells filled by GetCWList as
            // counts. The Symbol to LSB cells remain rates.
            DisplayList dlist = Param_CylatroDetailTable.MakeDisplayListForModulationPAM4(plist, startIndex, endIndex, Param_CalcTotalBERList.BER_POSITION.UCW_Count);

            return dlist;
        }

        /// <summary>
        /// 詳細表示 For．PAM4生成　ER
        /// </summary>
        /// <param name="plist"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static DisplayList MakeDisplayListForModulationPAM4(ParamList plist, int startIndex, int endIndex)
        {
            // Plain variant: Error_Rate only keeps GetCWList and the extra columns out. The four
            // result columns do not depend on position.
            DisplayList dlist = Param_CylatroDetailTable.MakeDisplayListForModulationPAM4(plist, startIndex, endIndex, Param_CalcTotalBERList.BER_POSITION.Error_Rate);

            return dlist;

        }

        /// <summary>
        /// 詳細表示For．PAM4生成(共通処理)
        /// </summary>
        /// <param name="plist">詳細表示Paramインスタンス</param>
        /// <param name="startIndex">開始位置</param>
        /// <param name="endIndex">終端位置</param>
        /// <returns>結果リスト</returns>
        public static DisplayList MakeDisplayListForModulationPAM4(ParamList plist, int startIndex, int endIndex,Param_CalcTotalBERList.BER_POSITION position)
        {

            // プリズトインスタンスの取得
            Param_CylatroDetailTable detailTable = plist as Param_CylatroDetailTable;
            // Returns null when plist is not a detail table or when either linked param list is
            // missing.
            if (detailTable == null)
            {
                // 対応のPARAMではなかった場合
                return null;
            }

            // 連動先Paramの取得
            Param_CylatroTable param_cylatroTable = (Param_CylatroTable)detailTable.m_Model.GetParamList("CylatroTable");
            if (param_cylatroTable == null)
            {
                return null;
            }
            Param_CalcTotalBERList berDetail = (Param_CalcTotalBERList)detailTable.m_Model.GetParamList("Lst_TotalBERList");
            if (berDetail == null)
            {
                return null;
            }

            //-----------------
            lock (detailTable.m_Lock)
            {
                // DisplayList作成開始
                DisplayList dlist = new DisplayList();

                // マスターリストのキーを設定
                dlist.m_MasterListKey = detailTable.m_Key; // 呼び出し元のKeyをセットすること

                // DisplayList定義
                List<DisplayList.DisplayElement> dispElms = new List<DisplayList.DisplayElement>();
                // Twelve base columns like the eye layout, with Symbol, Bit, MSB and LSB at
                // indices 6 to 9. UCW modes add 33 more, 45 in all.
                dispElms.Add(new DisplayList.DisplayElement("No."));
                dispElms.Add(new DisplayList.DisplayElement("Freq", true));                    // item.m_Index == 1
                dispElms.Add(new DisplayList.DisplayElement("Mask"));
                dispElms.Add(new DisplayList.DisplayElement("UpperLimit"));
                dispElms.Add(new DisplayList.DisplayElement("LowerLimit"));
                dispElms.Add(new DisplayList.DisplayElement("MeasUI"));
                dispElms.Add(new DisplayList.DisplayElement(RESULT_POSITION_SYMBOL));
                dispElms.Add(new DisplayList.DisplayElement(RESULT_POSITION_BIT));
                dispElms.Add(new DisplayList.DisplayElement(RESULT_POSITION_MSB));
                dispElms.Add(new DisplayList.DisplayElement(RESULT_POSITION_LSB));
                dispElms.Add(new DisplayList.DisplayElement("Judge"));
                dispElms.Add(new DisplayList.DisplayElement("Flow"));
                //
                if (position == Param_CalcTotalBERList.BER_POSITION.UCW_Rate || position == Param_CalcTotalBERList.BER_POSITION.UCW_Count)
                {
                    //FEC-CWは追加表示
                    dispElms.Add(new DisplayList.DisplayElement(RESULT_POSITION_UCW));
                    // The same 32 CW headers as MakeDisplayListForDetail follow the UCW header,
                    // giving 12 + 1 + 32 = 45 columns.
                    for (int uIdx = 0; uIdx < 32; uIdx++)
                    {
                        dispElms.Add(new DisplayList.DisplayElement(String.Format("CW:N{0:D}", uIdx)));
                    }
                }
                // The header count, 12 or 45, is the cell count every record below must have.
                dlist.m_Elm = dispElms.ToArray();

                // 自動スクロールポイントを取得
                int idxCnt = int.Parse(Models.GetParam("StateCylatro", "tblCount").ToString());
                // tblCount is divided by 4 here too, so 8 gives row index 2.
                if (idxCnt >= 0)
                {
                    idxCnt = idxCnt / 4;
                }

                // 記録情報の詳細を定義
                List<DisplayList.DisplayRecord> dispRecords = new List<DisplayList.DisplayRecord>();
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    //　部分表示の判定
                    bool isImage = Boolean.Parse(param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Image, i));
                    if (detailTable.m_IsSelectCheck && !isImage)
                    {
                        // スキップ
                        continue;
                    }

                    //　連動先Paramから項目を取得する
                    String no, freq, mask, upLimit, lowLimit,
                        error, measUI, judge, flow;
                    //
                    no = (i + 1).ToString(); // 一列目の番号を表示用に1から数える
                    freq = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Freq, i);
                    mask = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Mask, i);
                    upLimit = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.UpLimit, i);
                    lowLimit = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.LowLimit, i);
                    error = MEASUI_NON_BAR;
                    measUI = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.MeasUI, i);
                    judge = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.Jdg, i);
                    flow = param_cylatroTable.GetItem((int)Param_Prbs.PROPERTY_INDEX.MeasStop, i);

                    // 各番号毎の処理を行う
                    int resultStartIdx = dispRecords.Count;
                    int lastRecordIdx = -1;
                    int serchHitIdx = -1;
                    int autoScrollIdx = -1;
                    foreach (Param_CalcTotalBERList.BERItem berItem in berDetail.GetBERItems(freq))
                    {
                        // 値を取得する
                        String serachMeasUIstr = berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.MeasUI).ToString("F3");
                        // All four values use GetFormatedModPAM4ER whatever the position, so a
                        // value of exactly 10 shows "Sync Loss" and 2 shows "----".
                        String errorRateNrch = GetFormatedModPAM4ER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.Symbol));
                        String errorRate_Bit = GetFormatedModPAM4ER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.Bit));
                        String errorRate_MSB = GetFormatedModPAM4ER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.MSB));
                        String errorRate_LSB = GetFormatedModPAM4ER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.LSB));
                        //
                        // 検索済判定
                        if (measUI == serachMeasUIstr)
                        {
                            // 検索済みインデックスを記録
                            serchHitIdx = dispRecords.Count;
                        }
                        // 最終レコード位置を記憶
                        lastRecordIdx = dispRecords.Count;

                        // 配置の作成

                        //　ItemをMakerに変更
                        DisplayList.DisplayRecord record = new DisplayList.DisplayRecord();

                        // Only MeasUI and the four rates are set here. The No. to LowerLimit cells
                        // and Judge/Flow are filled after the loop.
                        List<string> detialList = new List<string>() {
                            /*No*/string.Empty, /*Freq*/string.Empty, /*Mask*/string.Empty, /*UpLimit*/string.Empty, /*LowLimit*/string.Empty,
                            /*MesrUi*/serachMeasUIstr,
                            /*Error_Rate_Symbol*/errorRateNrch, /*Error_Rate_Bit*/errorRate_Bit,
                            /*Error_Rate_MSB*/errorRate_MSB, /*Error_Rate_LSB*/errorRate_LSB,
                            /*Judge*/string.Empty, /*Flow*/string.Empty };

                        //UCW列増やすことにより数値補正
                        if (position == Param_CalcTotalBERList.BER_POSITION.UCW_Rate || position == Param_CalcTotalBERList.BER_POSITION.UCW_Count)
                        {
                            //UCWでCWの情報をアサインするための処理
                            detialList.AddRange(GetCWList(position, berItem));
                        }

                        record.AddItem(detialList.ToArray());

                        dispRecords.Add(record);
                    }

                    // No result items: a placeholder record with "----" in the four result cells
                    // and, in UCW modes, in all 33 extra cells, so it has as many cells as there
                    // are headers.
                    if (lastRecordIdx == -1)
                    {
                        //該当なしの時
                        autoScrollIdx = dispRecords.Count;


                        // スキップされた旨を記録する
                        DisplayList.DisplayRecord record = new DisplayList.DisplayRecord();
                        List<string> detialList = new List<string>() {
                            /*No*/no, /*Freq*/freq, /*Mask*/mask, /*UpLimit*/upLimit, /*LowLimit*/lowLimit,
                            /*MesrUi*/measUI,
                            /*Error_Rate_Symbol*/error, /*Error_Rate_Bit*/error,
                            /*Error_Rate_MSB*/error, /*Error_Rate_LSB*/error,
                            /*Judge*/judge, /*Flow*/flow };

                        //UCW列増やすことにより数値補正
                        if (position == Param_CalcTotalBERList.BER_POSITION.UCW_Rate || position == Param_CalcTotalBERList.BER_POSITION.UCW_Count)
                        {
                            //UCWでCWの情報をアサインするための処理
                            for (var i1 = 0; i1 < (33); i1++)
                            {
                                detialList.Add(error);
                            }
                        }
                        record.AddItem(detialList.ToArray());

                        dispRecords.Add(record);
                    }
                    else
                    {

                        // 一致したものがない場合は最終レコードに設定する
                        if (serchHitIdx == -1)
                        {
                            // Fallback to the last record when no result's MeasUI matches the
                            // row's text.
                            serchHitIdx = lastRecordIdx;
                        }

                        // 詳細レコードがあった場合は以下処理を行う
                        dispRecords[resultStartIdx].m_Items[0] = no;
                        dispRecords[resultStartIdx].m_Items[1] = freq;
                        dispRecords[resultStartIdx].m_Items[2] = mask;
                        dispRecords[resultStartIdx].m_Items[3] = upLimit;
                        dispRecords[resultStartIdx].m_Items[4] = lowLimit;
                        // Judge and Flow are at 10 and 11. Any UCW cells follow from index 12, so
                        // they are never overwritten here.
                        dispRecords[serchHitIdx].m_Items[10] = judge;
                        dispRecords[serchHitIdx].m_Items[11] = flow;
                        autoScrollIdx = serchHitIdx;

                    }

                    // 自動スクロール情報を設定する
                    if (i == idxCnt && autoScrollIdx >= 0)
                    {
                        dlist.m_AutoScrollIndex = autoScrollIdx;
                    }
                }


                // 結果のリストを設定して返す
                dlist.m_Records = dispRecords.ToArray();

                return dlist;
            }

        }

        /// <summary>
        /// FEC-CWのリストを取得する
        /// </summary>
        /// <param name="position"></param>
        /// <param name="berItem"></param>
        /// <returns>リスト化されたFEC-CW</returns>
        private static List<String> GetCWList(Param_CalcTotalBERList.BER_POSITION position, Param_CalcTotalBERList.BERItem berItem)
        {
            // Returns 33 texts in UCW_Rate and UCW_Count modes (the total, then CW:N0 to CW:N31)
            // and an empty list for any other position.
            List<String> CWList = new List<String>();

            if (position == Param_CalcTotalBERList.BER_POSITION.UCW_Rate)
            {

                CWList.Add(GetFormatedModPAM4ER(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.UCW_Rate)));
                //CWの情報を格納する
                for (var i1 = 0; i1 < 32; i1++)
                {
                    // CW rate i1 is read at BER_POSITION value 13 + i1, so CW:N0 to CW:N31 come
                    // from positions 13 to 44.
                    decimal waksu = (berItem.GetBER((Param_CalcTotalBERList.BER_POSITION)(13 + i1)));
                    // Rates above 10 or below 0, decimal.MaxValue included, show "----". A rate of
                    // exactly 10 passes this test and shows "Sync Loss", and 2 shows "----"
                    // through GetFormatedModPAM4ER.
                    if (waksu > ERROR_RATE_MAX || waksu < 0)
                    {
                        CWList.Add(MEASUI_NON_BAR);
                    }
                    else
                    {
                        CWList.Add(GetFormatedModPAM4ER(waksu));
                    }
                }
            }
            else if (position == Param_CalcTotalBERList.BER_POSITION.UCW_Count)
            {
                // In count mode the values use count formatting, where the CylatroErrorCount maximum
                // is shown as "Sync Loss".
                CWList.Add(GetFormatedModPAM4EC(berItem.GetBER(Param_CalcTotalBERList.BER_POSITION.UCW_Count)));
                //CWの情報を格納する
                for (var i1 = 0; i1 < 32; i1++)
                {
                    // CW count i1 is read at BER_POSITION value 45 + i1, so the counts come from
                    // positions 45 to 76.
                    var hoge = (berItem.GetBER((Param_CalcTotalBERList.BER_POSITION)(45 + i1)));
                    // Only decimal.MaxValue shows "----" here. All other counts, negatives
                    // included, go to GetFormatedModPAM4EC with no range test.
                    if (hoge == decimal.MaxValue)
                    {
                        CWList.Add(MEASUI_NON_BAR);
                    }
                    else
                    {
                        CWList.Add(GetFormatedModPAM4EC(hoge));
                    }
                }
            }

            return CWList;
        }

        /// <summary>
        /// BER値を書式化
        /// </summary>
        /// <param name="ber"></param>
        /// <returns></returns>
        private static String GetFormatedBER(decimal ber)
        {
            // decimal.MaxValue means no value and gives an empty string.
            if(ber==decimal.MaxValue)
            {
                return string.Empty;
            }
            else if((ber > 0.0M) && (ber < 1.0M))
            {
                // Values strictly between 0 and 1 get one leading digit, four decimals and an
                // exponent of at least two digits, so 0.000123 → "1.2300E-04".
                return ber.ToString("0.0000E-00");
            }
            else
            {
                // 0, values of 1 and above, and negatives use the default decimal text, which
                // keeps the value's stored scale, so 10.0M prints as "10.0".
                return ber.ToString();
            }
        }

        /// <summary>
        /// Rate formatting for the PAM4 and UCW cells: like GetFormatedBER, plus 10 shown as "Sync
        /// Loss" and 2 shown as "----". The 0-to-1 test runs first, but it cannot catch those two
        /// values.
        /// </summary>
        private static String GetFormatedModPAM4ER(decimal ber)
        {
            if (ber == decimal.MaxValue)
            {
                return string.Empty;
            }
            else if ((ber > 0.0M) && (ber < 1.0M))
            {
                return ber.ToString("0.0000E-00");

            }
            else if (ber == ERROR_RATE_MAX)
            {
                return "Sync Loss";
            }
            else if (ber == ERROR_RATE_BAR)
            {
                return MEASUI_NON_BAR;
            }
            else
            {
                return ber.ToString();
            }

        }
        /// <summary>
        /// Count formatting: the CylatroErrorCount maximum is read from SetSQA on every call and
        /// converted to decimal, and a count equal to it shows "Sync Loss". decimal.MaxValue is
        /// checked first and stays blank.
        /// </summary>
        private static String GetFormatedModPAM4EC(decimal bec)
        {
            if (bec == decimal.MaxValue)
            {
                return string.Empty;
            }
            else if (bec == (decimal)Models.GetParamNum("SetSQA", "CylatroErrorCount").GetMax())
            {
                return "Sync Loss";
            }
            else
            {
                // Any other count prints as its default decimal text.
                return bec.ToString();
            }
        }
    }
}

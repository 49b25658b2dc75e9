/*
 * Saves and loads mask tables in INI files through IniFileHandler, and builds a 20-point frequency
 * table from mask settings. WriteIniFile writes a title, then four sections of keyed values
 * (frequencies as text, the other three columns scaled by 1000), then the point count and a
 * version key. ReadIniFile reads them back as one list per point, choosing between the versionless
 * and the versioned layout by whether the version key exists.
 * Make_FrequencyTable_From_MX181500A_file fills gaps between the given frequencies on a log scale
 * and takes the mask and limits for each point from the model's parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Framework;
using Framework.Param;

using ElleVan;
using ElleVan.Model.Param;

namespace ElleVan.Model
{
    internal class ModelFileUtil
    {
        /// <summary>
        /// Summary holds the title, the point count and the version; each other section holds one
        /// value column, keyed by KEY_HEADER plus the point index.
        /// </summary>
        private const string SECTION_SUMMARY = "Summary";
        private const string SECTION_MASK_FREQ = "MaskFreq";
        private const string SECTION_MASK_UIPP = "MaskUIpp";
        private const string SECTION_MAXLIMIT_UIPP = "MaxLimitUIpp";
        private const string SECTION_MINLIMIT_UIPP = "MinLimitUIpp";
        private const string SECTION_MEAS_UIPP = "MeasUIpp";
        private const string SECTION_JUDGE = "Judge";
        private const string SECTION_FL = "FL";

        private const string KEY_TITLE = "Title";
        /// <summary>
        /// Number of points, taken from the length of the last column written.
        /// </summary>
        private const string KEY_COUNT = "ListCountMask";
        /// <summary>
        /// Prefix of per-point keys: point 3 is stored under Data3.
        /// </summary>
        private const string KEY_HEADER = "Data";
        /// <summary>
        /// Its presence in Summary selects the versioned layout in ReadIniFile; WriteIniFile writes
        /// KEY_VALUE_VERSION here as its last step.
        /// </summary>
        private const string KEY_VERSION = "Version";
        private const string KEY_VALUE_VERSION = "MX183000A";

        /// <summary>
        /// Layout that ReadIniFile found: NONE when Summary has no Version key, FOR_MX183000A_VER1
        /// otherwise; the third member equals NONE, so both compare the same.
        /// </summary>
        public enum MaskFileVersion
        {
            NONE = 0,                                       //version以前のファイル
            FOR_MX183000A_VER1 = 1,                         //version以降のファイル
            MX181500A = NONE,
        }

        /// <summary>
        /// Position of each value within one point's list, as built by ReadIniFile for files with
        /// limit sections and by Make_FrequencyTable_From_MX181500A_file.
        /// </summary>
        public enum MaskFileIndex
        {
            Freq = 0,
            Mask = 1,
            UpperLimit = 2,
            LowerLimit = 3,
        }

        /// <summary>
        /// Uses the file name without folder or extension as the title, e.g. masks/a.ini gives "a".
        /// </summary>
        public static bool WriteIniFile(string fileName, List<List<string>> cylatroTable)
        {
            string title = System.IO.Path.GetFileNameWithoutExtension(fileName);
            return WriteIniFile(fileName, cylatroTable, title);
        }

        /// <summary>
        /// iniファイル書込
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="cylatroTable"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static bool WriteIniFile(string fileName, List<List<string>> cylatroTable, string title)
        {
            // Deleting first makes the file hold only what this call writes, since
            // WritePrivateProfileString otherwise merges into existing sections; File.Delete does
            // nothing when the file is absent.
            System.IO.File.Delete(fileName);

            //Title 書き込み
            if (IniFileHandler.WritePrivateProfileString(SECTION_SUMMARY, KEY_TITLE, title, fileName) == 0)
            {
                return false;
            }

            int maskCount = 0;
            // Only the first four columns are written. cylatroTable is column-major: each inner list
            // is one column, and at least four are required.
            for (int j = 0; j < 4; j++)
            {
                List<string> list = cylatroTable[j];

                //セクション名
                string sectionName = getSectionName(j);
                // getSectionName maps columns 0 to 3 to MaskFreq, MaskUIpp, MaxLimitUIpp and
                // MinLimitUIpp.
                for (int i = 0; i < list.Count; i++)
                {
                    string key = KEY_HEADER + i;
                    if (sectionName == SECTION_MASK_FREQ)
                    {
                        //キー、パラメータ名：単位 => キー1、周波数：Hz
                        if (IniFileHandler.WritePrivateProfileString(sectionName, key, list[i], fileName) == 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //キー、パラメータ名：単位 => キー1、レベル：uV => 今はＵｉｐｐのみ
                        decimal param = decimal.Parse(list[i]) * 1000;
                        // Scaled values are written without decimals, e.g. "0.25" gives "250" and
                        // "0.1234" gives 123.4 and then "123"; a non-numeric cell throws from
                        // decimal.Parse instead of returning false.
                        string paramAns = param.ToString("f0");
                        if (IniFileHandler.WritePrivateProfileString(sectionName, key, paramAns, fileName) == 0)
                        {
                            return false;
                        }
                    }
                }

                // Overwritten for each column, so the count written is the length of column 3; the
                // other columns' lengths are not compared with it.
                maskCount = list.Count;
            }

            //キー、パラメータ名：単位 => キー2、マスク総数
            if (IniFileHandler.WritePrivateProfileString(SECTION_SUMMARY, KEY_COUNT, maskCount.ToString(), fileName) == 0)
            {
                return false;
            }

            //キー、パラメータ名：単位 => バージョン、バージョン
            if (IniFileHandler.WritePrivateProfileString(SECTION_SUMMARY, KEY_VERSION, KEY_VALUE_VERSION, fileName) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indexes outside 0 to 6 give an empty string.
        /// </summary>
        private static string getSectionName(int colIndex)
        {
            string ans = string.Empty;
            switch (colIndex)
            {
                case 0:
                    ans = SECTION_MASK_FREQ;
                    break;
                case 1:
                    ans = SECTION_MASK_UIPP;
                    break;
                case 2:
                    ans = SECTION_MAXLIMIT_UIPP;
                    break;
                case 3:
                    ans = SECTION_MINLIMIT_UIPP;
                    break;
                case 4:
                    ans = SECTION_MEAS_UIPP;
                    break;
                case 5:
                    ans = SECTION_JUDGE;
                    break;
                case 6:
                    ans = SECTION_FL;
                    break;
                default:
                    break;
            }
            return ans;
        }

        public static string GetTitle(string fileName)
        {
            //キー、パラメータ名：単位 => タイトル
            var sb = new System.Text.StringBuilder(256);
            // Reads into a 256-character buffer; a missing key or file gives an empty string, and
            // longer titles are cut to fit.
            IniFileHandler.GetPrivateProfileString(SECTION_SUMMARY, KEY_TITLE, "", sb, (uint)sb.Capacity, fileName);
            return sb.ToString();
        }

        /// <summary>
        /// iniファイル(CYLATRO)読込
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileVersion"></param>
        /// <param name="maskList"></param>
        public static void ReadIniFile(string fileName, out MaskFileVersion fileVersion, out List<List<string>> maskList)
        {
            // Stays NONE unless the Version key is found.
            fileVersion = MaskFileVersion.NONE;

            // Decided from point 0 alone: the file counts as new when MinLimitUIpp has Data0.
            bool isNewFile = isNewIniFile(fileName);

            var sb = new System.Text.StringBuilder(128);

            //キー、パラメータ名：単位 => キー2、リスト件数[Setup]
            IniFileHandler.GetPrivateProfileString(SECTION_SUMMARY, KEY_COUNT, "", sb, (uint)sb.Capacity, fileName);
            int maskCount = 0;
            // An absent or non-numeric count leaves maskCount at 0, so both paths return an empty
            // list.
            int.TryParse(sb.ToString(), out maskCount);

            sb.Clear();
            IniFileHandler.GetPrivateProfileString(SECTION_SUMMARY, KEY_VERSION, "", sb, (uint)sb.Capacity, fileName);
            // No Version key: the versionless layout holds only frequency and level, and the two
            // limits are derived from the level.
            if (sb.ToString() == "")
            {
                //MX181500A 対応
                ParamNum UpperRatio = Models.GetParamNum("SetSQA", "CylatroUpperRatio");
                ParamNum LowerRatio = Models.GetParamNum("SetSQA", "CylatroLowerRatio");

                maskList = new List<List<string>>();
                for (int i = 0; i < maskCount; i++)
                {
                    List<string> val = new List<string>();

                    //MaskFreq(周波数)
                    string targetKey = KEY_HEADER + i;
                    sb.Clear();
                    IniFileHandler.GetPrivateProfileString(SECTION_MASK_FREQ, targetKey, "", sb, (uint)sb.Capacity, fileName);
                    string mask = sb.ToString();
                    if (mask == "")
                    {
                        // An empty value ends reading with the points gathered so far; a "0" below
                        // has the same effect through return, since nothing but return follows the
                        // loop.
                        break;
                    }
                    if (mask == "0")
                    {
                        return;
                    }
                    val.Add(mask);

                    //MaskUipp(level)
                    sb.Clear();
                    IniFileHandler.GetPrivateProfileString(SECTION_MASK_UIPP, targetKey, "", sb, (uint)sb.Capacity, fileName);
                    string uipp = sb.ToString();
                    if (uipp == "")
                    {
                        break;
                    }
                    if (uipp == "0")
                    {
                        return;
                    }
                    // The stored value is 1000 times the level: "500" gives 0.5, and with an upper
                    // ratio default of 1.2 the upper limit is 0.6.
                    double uippValue = (double.Parse(uipp) / 1000);
                    val.Add(uippValue.ToString());
                    val.Add((uippValue * UpperRatio.GetDefault()).ToString());
                    val.Add((uippValue * LowerRatio.GetDefault()).ToString());

                    maskList.Add(val);
                }

                return;
            }

            // Version key present: values are read as decimal, and the limits come from their own
            // sections when the file has them.
            fileVersion = MaskFileVersion.FOR_MX183000A_VER1;
            maskList = new List<List<string>>();
            for (int i = 0; i < maskCount; i++)
            {
                List<string> val = new List<string>();

                //MaskFreq(周波数)
                string targetKey = KEY_HEADER + i;
                sb.Clear();
                IniFileHandler.GetPrivateProfileString(SECTION_MASK_FREQ, targetKey, "", sb, (uint)sb.Capacity, fileName);
                string mask = sb.ToString();
                if (mask == "")
                {
                    // Any missing value ends reading and returns the points collected so far; the
                    // partly read point is dropped.
                    return;
                }

                //MaskUipp(レベル)
                sb.Clear();
                IniFileHandler.GetPrivateProfileString(SECTION_MASK_UIPP, targetKey, "", sb, (uint)sb.Capacity, fileName);
                string uipp = sb.ToString();
                if (uipp == "")
                {
                    return;
                }
                // decimal keeps the text exact: "250" gives "0.25".
                decimal uippValue = decimal.Parse(uipp) / 1000;
                string uippValueStr = uippValue.ToString();

                val.Add(mask);
                val.Add(uippValueStr);

                // Without limit sections a point has only frequency and level, two entries instead
                // of four.
                if (isNewFile)
                {
                    //MaxLimitUipp(レベル)
                    sb.Clear();
                    IniFileHandler.GetPrivateProfileString(SECTION_MAXLIMIT_UIPP, targetKey, "", sb, (uint)sb.Capacity, fileName);
                    string maxLimit = sb.ToString();
                    if (maxLimit == "")
                    {
                        return;
                    }
                    decimal maxLimitValue = decimal.Parse(maxLimit) / 1000;
                    string maxLimitValueStr = maxLimitValue.ToString();

                    //MinLimitUipp(レベル)
                    sb.Clear();
                    IniFileHandler.GetPrivateProfileString(SECTION_MINLIMIT_UIPP, targetKey, "", sb, (uint)sb.Capacity, fileName);
                    string minLimit = sb.ToString();
                    if (minLimit == "")
                    {
                        return;
                    }
                    decimal minLimitValue = decimal.Parse(minLimit) / 1000;
                    string minLimitValueStr = minLimitValue.ToString();

                    val.Add(maxLimitValueStr);
                    val.Add(minLimitValueStr);
                }

                maskList.Add(val);
            }
        }

        /// <summary>
        /// Checks only key Data0 of MinLimitUIpp, so one check decides the layout for every point.
        /// </summary>
        private static bool isNewIniFile(string fileName)
        {
            var sb = new System.Text.StringBuilder(128);

            IniFileHandler.GetPrivateProfileString(SECTION_MINLIMIT_UIPP, KEY_HEADER + 0, "", sb, (uint)sb.Capacity, fileName);
            return (sb.ToString() != "");
        }

        /// <summary>
        /// MX181500Aのファイルから周波数テーブルを作成
        /// </summary>
        /// <param name="maskList">MX181500Aのセット編集画面から取得したマスク設定</param>
        /// <returns>作成した周波数テーブル（マスクファイルの読込値と同様の型で、20要素を戻す）</returns>
        public static List<List<string>> Make_FrequencyTable_From_MX181500A_file(Param_CalcMaskDataList maskList)
        {
            // Result rows are one list per point: frequency, mask, upper limit, lower limit.
            List<List<string>> retVal = new List<List<string>>(20);
            // Twenty slots fix the output size; the given points fill the front and inserted
            // points fill the rest, so at most 20 input items fit.
            List<string> maskFreq = new List<string>(new string[20]);

            // Fewer than two points leave no interval to split, so an empty table is returned.
            if ((maskList == null) || (maskList.GetItemsSize() <= 1))
            {
                return retVal;
            }

            for (int i = 0; i < maskList.GetItemsSize(); i++)
            {
                List<string> maskFreqs = maskList.GetListItem(i);
                // Only the first value of each item, its frequency, is used; the log gaps below
                // are positive only when the frequencies ascend.
                maskFreq[i] = maskFreqs[0];
            }

            List<double> count = new List<double>(new double[20]);

            // Each pass inserts one point until 20 are filled; maxFreqCnt is the number of slots
            // filled so far.
            for (int maxFreqCnt = maskList.GetItemsSize(); maxFreqCnt < 20; maxFreqCnt++)
            {
                int maxNum = 0;
                // Finds the widest gap in log10 between neighbours; ties keep the lower index
                // because the comparison is strict.
                for (int i = 0; i < maxFreqCnt - 1; i++)
                {
                    count[i] = Math.Log(double.Parse(maskFreq[i + 1]), 10) -
                                Math.Log(double.Parse(maskFreq[i]), 10);

                    if (i != 0 && count[maxNum] < count[i])
                    {
                        maxNum = i;
                    }
                }

                //挿入値：Ｘ軸は値を「対数」で扱うため、指数計算により挿入値を求める
                decimal freq10 = (decimal)Math.Pow(10, (Math.Log(double.Parse(maskFreq[maxNum]), 10) + count[maxNum] / 2d));

                //小数点以下を四捨五入
                freq10 = decimal.Round(freq10, MidpointRounding.AwayFromZero);

                //３桁以下は切り捨て
                //※JTL設定ファイルの周波数(x1/1000)
                //比較の対象となる最小周波数は20Hz、レンジ毎のStep値は6桁以下になることはないため、単純計算
                //・20Hz以上100Hz未満は1桁切捨て（20～90）
                //・100Hz以上1000Hz未満は2桁切捨て（100～900）
                //   ・
                //   ・
                //・10MHz以上100MHz未満は6桁切捨て（10M～90M）
                //⇒切捨て桁数で計算した比率(x1000/切り捨て桁数の約数)で割って切捨てる
                //  ※約数は0以上の値を持つ
                double omit3Itemsts = (Math.Log((double)freq10 / 1000) / Math.Log(10));
                // The inserted point is the geometric mean of the gap's ends: 100 and 10000 give
                // 10^(2 + 1) = 1000. After rounding to a whole number, omit3Itemsts is
                // log10(freq/1000), and its integer part n makes the value a multiple of 10^n.
                long val2;
                // Whole-number results have no "." in invariant text and are parsed directly;
                // others are cast, which drops the fraction.
                if (!omit3Itemsts.ToString(System.Globalization.CultureInfo.InvariantCulture).Contains("."))
                {
                    val2 = long.Parse(omit3Itemsts.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    val2 = (long)omit3Itemsts;
                }

                // Frequencies below 1000 give a negative exponent, clamped to 0 so no digits are
                // dropped; 31623 gives log10(31.623) ≈ 1.5, n = 1, and then 31620.
                if (val2 < 0) { val2 = 0; }
                val2 = (long)(Math.Pow(10, val2));
                freq10 = (decimal)((long)(freq10 / val2) * val2);

                //配列値のずらし
                for (int i = 0; i < maxFreqCnt - maxNum - 1; i++)
                {
                    // Moves entries maxNum+1 to maxFreqCnt-1 up one slot, top first so none is
                    // overwritten; with 3 points and maxNum 0, slot 2 goes to 3, slot 1 to 2, and
                    // the new value lands in slot 1.
                    maskFreq[maxFreqCnt - i] = maskFreq[maxFreqCnt - i - 1];
                }
                maskFreq[maxNum + 1] = freq10.ToString();
            }

            // The tester limit table gives, per frequency, the value that CalcMaskData combines
            // with the mask settings.
            Param_CalcTesterLimitList calcDataList = (Param_CalcTesterLimitList)Models.GetParamList("SetSQA", "Lst_TesterLimitTable");
            for (int i = 0; i < 20; i++)
            {
                List<string> retParam = new List<string>();
                double freq = double.Parse(maskFreq[i]);
                // Each frequency is rounded down to the step that GetStepSjFreq gives for it, and
                // this text is what the lookups below parse.
                double fillVal = Param_FreqList.RoundForStep(freq, Param_Freq.GetStepSjFreq(freq), Param_FreqList.RoundType.ROUNDDOWN);
                maskFreq[i] = fillVal.ToString();
                retParam.Add(maskFreq[i]);

                // ulong.Parse needs the rounded frequency's text to be a whole, non-negative
                // number.
                double calcData = calcDataList.CalcTesterLimit(ulong.Parse(maskFreq[i]));
                Param_CalcMaskDataList.MaskData data = maskList.CalcMaskData(ulong.Parse(maskFreq[i]), calcData);
                retParam.Add(data.mask.ToString());
                retParam.Add(data.upperLimit.ToString());
                retParam.Add(data.lowerLimit.ToString());

                retVal.Add(retParam);
            }

            return retVal;
        }
    }
}

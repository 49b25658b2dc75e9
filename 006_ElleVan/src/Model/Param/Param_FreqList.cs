/*
 * Interpolates amplitude values from frequency tables, in which column 0 holds frequencies and
 * later columns hold values. A target frequency is found by straight-line interpolation on log10
 * of both frequency and amplitude between the two rows around it, or it is clamped to the first or
 * last row. Param_FreqList adds to ParamList a set of frequency and amplitude thresholds kept in
 * one static object shared by every instance, a step-rounding helper, and index-based Find and
 * ForEach that hold m_Lock. Param_CalcSlopeList adds the frequency column and does the lookup, and
 * its subclasses add value columns in their constructors. Param_CalcMaskDataList rounds its three
 * values up to the jitter step, while Param_CalcTesterLimitList rounds its one value down and caps
 * it by frequency band.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Param;

namespace ElleVan.Model.Param
{
    public class Param_FreqList : ParamList
    {
        // 規定値(非公開)
        public enum RoundType { NONE_ROUND = 0, ROUNDUP, ROUNDDOWN}

        internal const string RESULT_POSITION_EYE_NONE = "";
        internal const string RESULT_POSITION_EYE_UPPER = "Upper Eye";
        internal const string RESULT_POSITION_EYE_MIDDLE = "Middle Eye";
        internal const string RESULT_POSITION_EYE_LOWER = "Lower Eye";
        internal const string RESULT_POSITION_EYE_TOTAL = "Total Eye";

        internal const string RESULT_POSITION_SYMBOL = "Symbol";
        internal const string RESULT_POSITION_BIT = "Bit";
        internal const string RESULT_POSITION_MSB = "MSB";
        internal const string RESULT_POSITION_LSB = "LSB";
        internal const string RESULT_POSITION_UCW = "UCW";
        /// <summary>
        /// Static, so every constructor call replaces it with a new 32-entry list for all
        /// instances.
        /// </summary>
        internal static List<string> RESULT_POSITION_CW_LIST = new List<string>();

        internal const UInt64 DEFAULT_FREQ_MAX = 250000000;
        internal const double DEFAULT_AMP_MAX = 2000;



        // 式の計算に使用する周波数閾値
        private class SqaLimit
        {
            public UInt64 m_SqaLmtFreqVLow = 100000;
            public UInt64 m_SqaLmtFreqLow = 1000000;
            public UInt64 m_SqaLmtFreqMid = 10000000;
            public UInt64 m_SqaLmtFreqHigh = 250000000;

            public double m_SqaLmtAmpVLow = 2000;
            public double m_SqaLmtAmpLow = 200;
            public double m_SqaLmtAmpMid = 16;
            public double m_SqaLmtAmpHigh = 1;

            public UInt64 m_FreqMax = 250000000;

            public double m_JitterStep = 0.002;
        }
		/// <summary>
		/// Created on first access and then shared by all instances, so a Set call on any instance
		/// changes the thresholds that every other instance sees.
		/// </summary>
		private static SqaLimit m_Instance = null;
		private static SqaLimit _Instance()
		{
			if (m_Instance == null)
			{
				m_Instance = new SqaLimit();
			}
			return ( m_Instance );
		}

        // public accesser
        public UInt64 GetFreqVLow()
        {
            return _Instance().m_SqaLmtFreqVLow;
        }
        public UInt64 GetFreqLow()
        {
            return _Instance().m_SqaLmtFreqLow;
        }
        public UInt64 GetFreqMid()
        {
            return _Instance().m_SqaLmtFreqMid;
        }
        public UInt64 GetFreqHigh()
        {
            return _Instance().m_SqaLmtFreqHigh;
        }

        public double GetAmpVLow()
        {
            return _Instance().m_SqaLmtAmpVLow;
        }
        public double GetAmpLow()
        {
            return _Instance().m_SqaLmtAmpLow;
        }
        public double GetAmpMid()
        {
            return _Instance().m_SqaLmtAmpMid;
        }
        public double GetAmpHigh()
        {
            return _Instance().m_SqaLmtAmpHigh;
        }

        public UInt64 GetFreqMax()
        {
            return _Instance().m_FreqMax;
        }

        public double GetJitterStep()
        {
            return _Instance().m_JitterStep;
        }

        public void SetAmpVLow(double value)
        {
            _Instance().m_SqaLmtAmpVLow = value;
        }
        public void SetAmpLow(double value)
        {
            _Instance().m_SqaLmtAmpLow = value;
        }
        public void SetAmpMid(double value)
        {
            _Instance().m_SqaLmtAmpMid = value;
        }
        public void SetAmpHigh(double value)
        {
            _Instance().m_SqaLmtAmpHigh = value;
        }

        public void SetFreqMax(UInt64 value)
        {
            _Instance().m_FreqMax = value;
        }

        public void SetJitterStep(double value)
        {
            _Instance().m_JitterStep = value;
        }

        /// <summary>
        /// Uses decimal so that the remainder of values such as 0.002 is exact. Decimal % keeps the
        /// sign of val, so subtracting it truncates toward zero. ROUNDDOWN therefore moves toward
        /// zero, and ROUNDUP adds one step away from zero. With step 0.002, 0.0035 gives 0.004 up
        /// and 0.002 down, and -0.0035 gives -0.004 up. Exact multiples are returned unchanged. A
        /// zero step makes decimal % throw DivideByZeroException.
        /// </summary>
        public static double RoundForStep(double val, double step, RoundType roundType)
        {
            if (roundType == RoundType.NONE_ROUND)
            {
                return val;
            }

            decimal dVal = (decimal)val;
            decimal dStep = (decimal)step;
            decimal rem = dVal % dStep;
            if (rem != 0)
            {
                dVal -= rem;
                if (roundType == RoundType.ROUNDUP) { 
                    if (val > 0)
                    {
                        dVal += dStep;
                    }
                    else
                    {
                        dVal -= dStep;
                    }
                }
            }
            return (double)dVal;
        }


        /// <summary>
        /// Bands are upper-inclusive. With the defaults, 100000 Hz or below gives 2000, up to
        /// 1000000 gives 200, up to 10000000 gives 16, and anything above gives AmpHigh, 1. For
        /// example, 5000000 Hz gives 16.
        /// </summary>
        protected double GetAmpLimitFromFreq(double freq)
        {
            if (freq <= GetFreqVLow())
            {
                return GetAmpVLow();
            }
            else if (GetFreqVLow() < freq && freq <= GetFreqLow())
            {
                return GetAmpLow();
            }
            else if (GetFreqLow() < freq && freq <= GetFreqMid())
            {
                return GetAmpMid();
            }

            return GetAmpHigh();
        }


        public Param_FreqList(String key) : base(key)
        {
            RESULT_POSITION_CW_LIST = new List<string>();
            // Produces the entries "CW:N0" through "CW:N31".
            for (var i = 0; i < 32; i++)
            {
                RESULT_POSITION_CW_LIST.Add(string.Format("CW:N{0:D}", i));
            }
        }

        // 検索条件Matchに合致する最初の要素のインデックスを返す。
        public int Find(Predicate<int> match)
        {
            return ( this.Find(match, 0) );
        }
        /// <summary>
        /// The predicate receives a row index, not an item. A negative startIndex is treated as 0,
        /// and a start at or past the item count returns -1 without calling match. The lock is held
        /// during every match call.
        /// </summary>
        public int Find(Predicate<int> match, int startIndex)
        {
            int ret;
            lock (this.m_Lock)
            {

                var size = this.GetItemsSize();
                if (startIndex < 0)
                {
                    startIndex = 0;
                }

                ret = -1;
                for (var i = startIndex; i < size; i++)
                {
                    if (match(i) == true)
                    {
                        ret = i;
                        break;
                    }
                }

            }   // unlock
            return ( ret );
        }

        // 各要素のインデックスに対してActionを実行する。
        public void ForEach(Action<int> action)
        {
            // The item count is read once under the lock, and the action runs once for each index
            // while the lock is held.
            lock (this.m_Lock)
            {
                var size = this.GetItemsSize();
                for (var i = 0; i < size; i++)
                {
                    action(i);
                }
            }   // unlock
        }

        public void CallDependentTextChange(String calltxt)
        {
            // The new text is stored in m_Text before SetTextWithoutDependency receives the
            // previous text.
            var oldText = this.m_Text;

            this.m_Text = calltxt;
            this.SetTextWithoutDependency(oldText);
        }
    }

    public class Param_CalcSlopeList : Param_FreqList
    {
        public Param_CalcSlopeList(String key) : base(key)
        {
            // This becomes column 0, the frequency column, because subclasses add their value
            // columns only after this base constructor has run.
            this.AddElementULong("Freq", true, DEFAULT_FREQ_MAX, 10, 10, 1, true);
        }

        /// <summary>
        /// Returns one value for each column after column 0, in column order. It throws when there
        /// is no column or no row. Rows must be sorted by frequency. The direction is taken from
        /// the first and last rows, and equal ends are handled as descending.
        /// </summary>
        public List<double> CalcSlopeList(UInt64 targetFrequency, RoundType roundType)
        {
            if (this.m_ListElm == null || this.m_ListElm.Count < 1 ||
                this.m_ListElm[0].m_Items.Count < 1)
            {
                throw new ArgumentOutOfRangeException("CalcSlopeList");
            }

            var size = this.m_ListElm[0].m_Items.Count;

            // 対象周波数の算出処理時に基になるテーブルの検索
            // 位置を計算しやすいように検索範囲を制御する
            var listStart = UInt64.Parse(GetItem(0, 0));
            var listEnd = UInt64.Parse(GetItem(0, m_ListElm[0].m_Items.Count - 1));
            // Sets size to the index of the first row past the target: greater than it when
            // ascending, smaller when descending. If no row is past the target, size stays at the
            // row count.
            if (listStart < listEnd)
            {
                for (var pt = 0; pt < size; pt++)
                {
                    if (targetFrequency < UInt64.Parse(GetItem(0, pt)))
                    {
                        size = pt;
                        break;
                    }
                }
            }
            else
            {
                for (var pt = 0; pt < size; pt++)
                {
                    if (targetFrequency > UInt64.Parse(GetItem(0, pt)))
                    {
                        size = pt;
                        break;
                    }
                }
            }


            List<double> returnList = new List<double>();
            System.Action<int> addListAction = (point) =>
                {
                    for (var i = 1; i < this.m_ListElm.Count; i++)
                    {
                        var value = double.Parse(GetItem(i, point));
                        returnList.Add(value);
                    }
                };

            // A target before the first row or after the last row is clamped to that row. Clamped
            // and exact-match values are returned as stored in the table, with no decimal
            // rounding.
            if(size==0)
            {
                addListAction(0);
            }
            else if (size == m_ListElm[0].m_Items.Count)
            {
                addListAction(m_ListElm[0].m_Items.Count - 1);
            }
            else if (targetFrequency == UInt64.Parse(GetItem(0, size - 1)))
            {
                // 周波数テーブルにちょうど一致するものがあるとき
                if (listStart < listEnd)
                {
                    // When frequencies repeat, this picks the first row with the target frequency.
                    // The descending branch uses size-1, which is the last row at that frequency.
                    for (var i = 0; i < size; i++)
                    {
                        if (targetFrequency == UInt64.Parse(GetItem(0, i)))
                        {
                            addListAction(i);
                            break;
                        }
                    }
                }
                else
                {
                    addListAction(size - 1);
                }
            }
            else
            {
                // The target lies strictly between rows size-1 and size, so both indexes are valid
                // here.
                var topBorder = UInt64.Parse(GetItem(0, size - 1));
                var bottomBorder = UInt64.Parse(GetItem(0, size));

                for (var i = 1; i < this.m_ListElm.Count; i++)
                {
                    var topAmp = double.Parse(GetItem(i, size - 1));
                    var bottomAmp = double.Parse(GetItem(i, size));

                    // Example: rows 1000 Hz at 100 and 100000 Hz at 1, with target 10000. The log
                    // frequencies are 3 and 5 and the log amplitudes are 2 and 0, so the slope is
                    // -1 and log amp = 1, giving 10. The result is then snapped for float noise
                    // and cut to the column's decimals in the direction of roundType.
                    var result = CalcSlopePoint(targetFrequency, topBorder, topAmp, bottomBorder,bottomAmp);
                    int decimals = GetDecimals(i);
                    result = _ToRoundDifference(result, decimals);
                    result = ToRoundSpecifiedDecimal(result, decimals, roundType);
                    returnList.Add(result);
                }
            }

            return ( returnList );
        }

        // 1つの周波数に対して算出した値を返す
        private static double CalcSlopePoint(UInt64 targetFrequency, UInt64 leftFrequency, double leftAmplitude, UInt64 rightFrequency, double rightAmplitude)
        {
            // Returns the shared amplitude at once when both sides are equal, without taking logs.
            if (leftAmplitude == rightAmplitude)
            {
                return leftAmplitude;
            }

            // 計算に必要なデータを準備
            var tgtLog = Math.Log10(targetFrequency);
            var leftLog = Math.Log10(leftFrequency);
            var rightLog = Math.Log10(rightFrequency);

            var leftAmpLog = Math.Log10(leftAmplitude);
            var rightAmpLog = Math.Log10(rightAmplitude);

            // 計算用
            var angle = (rightAmpLog - leftAmpLog) / (rightLog - leftLog);
            var baseValue = rightAmpLog - angle * rightLog;

            // 結果を算出(溢れたら例外を発行)
            var retVal = Math.Pow(10, angle * tgtLog + baseValue);
            // A non-positive amplitude makes Log10 produce a non-finite value, and the result then
            // becomes NaN and raises this exception.
            if (double.IsInfinity(retVal) || double.IsNaN(retVal))
            {
                throw new NotFiniteNumberException("CalcSlopePoint");
            }

            return ( retVal );
        }

        // 規定の小数点桁で問題視されない範囲のズレは修正する
        private static double _ToRoundDifference(double targetValue, int targetDecimals)
        {
            // Snaps values that sit within 1e-10 of a value with targetDecimals decimals. For 3
            // decimals, 1.99999999999999 becomes 2.0, which stops the later Ceiling from pushing
            // it up to 2.001. Values that are farther away are returned unchanged.
            var rounded = Math.Round(targetValue, targetDecimals, MidpointRounding.AwayFromZero);

            var diff = Math.Abs(rounded - targetValue);

            if (diff <= 1e-10)
            {
                return ( rounded );
            }

            return ( targetValue );
        }

        // 表示桁未満の数値を止める
        //   （注）引数targetDecimalsは、表示桁なので0オリジンだが精度としては1オリジンなので注意が必要
        private static double ToRoundSpecifiedDecimal(double targetValue, int targetDecimals, RoundType roundType)
        {

            bool down;
            switch (roundType)
            {
                case RoundType.ROUNDDOWN:
                    down = true;
                    break;
                case RoundType.ROUNDUP:
                    down = false;
                    break;
                default:
                    return ( targetValue );
            }

            // 負値なら演算の方向を逆にする
            if (targetValue < 0.0)
            {
                // Flipping the direction for negative values makes ROUNDDOWN truncate toward zero
                // and ROUNDUP move away from zero, the same as RoundForStep.
                down = !down;
            }

            var workVal = targetValue;
            // Example: 1.2341 with 3 decimals and ROUNDUP is scaled to 1234.1, ceiled to 1235 and
            // divided back to 1.235. With -1.2341, Floor gives -1235, so the result is -1.235.
            workVal *= Math.Pow(10, targetDecimals);
            if (down)
            {
                workVal = Math.Floor(workVal);
            }
            else
            {
                workVal = Math.Ceiling(workVal);
            }
            workVal /= Math.Pow(10, targetDecimals);

            return ( workVal );
        }
    }

    // マスクと上下限のデータ群を返す
    public class Param_CalcMaskDataList : Param_CalcSlopeList
    {
        public Param_CalcMaskDataList(String key)
            : base(key)
        {
            // The columns are added in the order Mask, UpperLimit, LowerLimit, and this order
            // gives the retRow indexes 0, 1 and 2 used in CalcMaskData.
            this.AddElementDouble("Mask", true, DEFAULT_AMP_MAX, 0.001, 1.0, 3, 0.001, false);
            this.AddElementDouble("UpperLimit", true, DEFAULT_AMP_MAX, 0.001, 2.0, 3, 0.001, false);
            this.AddElementDouble("LowerLimit", true, DEFAULT_AMP_MAX, 0.001, 2.0, 3, 0.001, false);
        }
        public class MaskData
        {
            public double mask;
            public double upperLimit;
            public double lowerLimit;
        }

        public MaskData CalcMaskData(UInt64 targetFrequency)
        {
            // Values found by interpolation are rounded up to their column's decimals. Then every
            // value, clamped and exact-match rows included, is rounded up again to a multiple of
            // the shared jitter step. With the default 0.002, 0.1231 becomes 0.124.
            var retRow = this.CalcSlopeList(targetFrequency, RoundType.ROUNDUP);

            // 周波数毎のStepを考慮
            var step = GetJitterStep();
            for(var i = 0 ; i < retRow.Count ; i++){
                retRow[i] = RoundForStep(retRow[i], step, RoundType.ROUNDUP);
            }

            return new MaskData() { mask = retRow[0], upperLimit = retRow[1], lowerLimit = retRow[2] };
        }

        // 取りうる最大値を設けたバージョン
        public MaskData CalcMaskData(UInt64 targetFrequency, double limit)
        {
            // The cap is applied after step rounding, so a value that is capped equals limit
            // exactly even when limit is not a multiple of the step.
            var ret = this.CalcMaskData(targetFrequency);

            // Amp制限をかける
            if (ret.mask > limit)
            {
                ret.mask = limit;
            }
            if (ret.upperLimit > limit)
            {
                ret.upperLimit = limit;
            }
            if (ret.lowerLimit > limit)
            {
                ret.lowerLimit = limit;
            }
            return ret;
        }
    }

    // テスターLimit
    public class Param_CalcTesterLimitList : Param_CalcSlopeList
    {
        public Param_CalcTesterLimitList(String key) : base(key)
        {
            // The single value column becomes index 0 of the list that CalcSlopeList returns.
            this.AddElementDouble("Mask", true, DEFAULT_AMP_MAX, 0.001, 1.0, 3, 0.001, false);
        }
        public double CalcTesterLimit(UInt64 targetFrequency)
        {
            // Rounding is downward at each stage: to the column decimals, then to the jitter step.
            var retRow = this.CalcSlopeList(targetFrequency, RoundType.ROUNDDOWN);

            var retAmp = retRow[0];
            var step = GetJitterStep();
            retAmp = RoundForStep(retAmp, step, RoundType.ROUNDDOWN);

            // 周波数でリミットをかける場合は
            // Amp制限をかける
            var limit = GetAmpLimitFromFreq(targetFrequency);
            if (retAmp > limit)
            {
                retAmp = limit;
            }

            return ( retAmp );
        }
    }
}

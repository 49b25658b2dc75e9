/*
 * Keeps a two-column list of (UI, BER) text rows and fits a least-squares line of a transformed
 * BER against UI. SetEstimateData and SetEstimateList add only rows whose BER lies in [1e-9,
 * 1e-6]. CalcurationSlope stores the slope, intercept and two sums of squares once at least three
 * rows exist. CalcurationAdjusted_R2 and CalcurationEstimateUI need those stored values and throw
 * NotSupportedException if isExistCalcurationSlope rejects them. Clear empties the rows and zeroes
 * the fit.
 */
using Framework;
using Framework.Param;
using System;
using System.Collections.Generic;

namespace ElleVan.Model.Param
{
    /// <summary>
    /// BER推定計算を行うリストクラス
    /// </summary>
    public class Param_CalcEstimateBERList : ParamList
    {
        /// <summary>
        /// テーブルの種類
        /// </summary>
        private enum EstimateTable_Index
        {
            /// <summary>
            /// テスト信号の周波数
            /// </summary>
            MeasUI = 0,

            /// <summary>
            /// 誤り率（推定結果）
            /// </summary>
            ErrorRate = 1,
        }

        /// <summary>
        /// 計算誤差を表す 
        /// </summary>
        private const double DEFcloseEnough = (double)1.0e-6;

        /// <summary>
        /// 傾き
        /// </summary>
        private double m_slopeB;

        /// <summary>
        /// 切片
        /// </summary>
        private double m_interceptA;

        /// <summary>
        /// 全標本値の偏差平方
        /// </summary>
        private double m_allDevsq;

        /// <summary>
        /// 回帰直線の偏差平方
        /// </summary>
        private double m_retDevsq;

        /// <summary>
        /// テーブル表示行数
        /// </summary>
        private int m_targetCount;

        /// <summary>
        /// 誤り率範囲（エラー）
        /// </summary>
        public double MaxBERRange
        {
            // The upper BER bound reuses DEFcloseEnough (1e-6), the same constant used as the
            // slope tolerance, so changing it moves both.
            get { return (double)DEFcloseEnough; }
        }

        /// <summary>
        /// 誤り率範囲（最小）
        /// </summary>
        public double MinBERRange
        {
            get { return (double)1.0e-9; }
        }

        /// <summary>
        /// Param_CalcEstimateBERListクラスのコンストラクタ
        /// </summary>
        /// <param name="key">リストのキー</param>
        public Param_CalcEstimateBERList(String key)
            : base(key)
        {
            // Column order matches EstimateTable_Index: MeasUI is column 0 and ErrorRate column 1,
            // which GetUI and GetBER read by index.
            this.AddElementString("MeasUI", true, String.Empty, 9);//対象周波数
            this.AddElementString("ErrorRate", true, String.Empty, 18);//測定結果

            // Calling Clear here starts the object with zeroed fit fields and no rows, so
            // isExistCalcurationSlope is false until a fit succeeds.
            this.Clear();
        }

        /// <summary>
        /// リストを初期化
        /// </summary>
        public void Clear()
        {
            m_slopeB = 0.0;
            m_interceptA = 0.0;
            m_allDevsq = 0.0;
            m_retDevsq = 0.0;
            m_targetCount = 0;

            this.RemoveAllItems();
        }

        /// <summary>
        /// x軸を取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private double GetUI(int index)
        {
            // The cell text is parsed with double.Parse in the current culture; non-numeric text
            // throws FormatException.
            return (double)double.Parse(base.GetItem((int)EstimateTable_Index.MeasUI, index));
        }

        /// <summary>
        /// y軸を取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private double GetBER(int index)
        {
            // The y value used in the fit is the transformed BER from GetErfc, not the raw rate.
            var text = (double)double.Parse(base.GetItem((int)EstimateTable_Index.ErrorRate, index));
            return (double)this.GetErfc(text);
        }

        private double GetErfc(double targetBER)
        {
            var value = Math.Log10(targetBER);
            // A quadratic in log10(BER). Example: 1e-6 gives v = −6 and 1.192 + 4.0086 − 0.5832 =
            // 4.6174; 1e-9 gives 5.8927. Zero gives −∞ from Log10 and a negative BER gives NaN.
            return (double)(1.192 - 0.6681 * value - 0.0162 * value * value);
        }

        /// <summary>
        /// 和演算
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        private double Sigma(Func<int, double> func)
        {
            var devsq = 0.0;

            // The index runs up to the current row count, so any func passed in must be valid for
            // every row index.
            for (int i = 0; i < base.GetItemsSize(); i++)
            {
                devsq += func(i);
            }

            return devsq;
        }

        /// <summary>
        /// 偏差平方和
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        private double Devsq(Func<int, double> func)
        {
            // Mean first, then the sum of squared deviations from it; with no rows this would be
            // 0/0, but callers run it only after three or more rows.
            var average = (double)Sigma(func) / base.GetItemsSize();

            return (double)Sigma(i => (double)Math.Pow((double)func(i) - average, 2));
        }

        /// <summary>
        /// 指定された値が誤り率相当範囲か
        /// </summary>
        /// <param name="targetBER"></param>
        /// <returns></returns>
        private bool isEstimateRange(double targetBER)
        {
            // Both bounds are inclusive, so exactly 1e-9 and 1e-6 are accepted.
            return (targetBER <= MaxBERRange && targetBER >= MinBERRange);
        }

        /// <summary>
        /// 誤り率推定リストにデータは存在しているか
        /// </summary>
        /// <returns></returns>
        public bool isExistData()
        {
            //最低限3測定点のデータが存在しているか
            return (this.GetItemsSize() >= 3);
        }

        /// <summary>
        /// 誤り率推定リストに 傾き、切片、偏差平方和が存在しているか 
        /// </summary>
        /// <returns></returns>
        public bool isExistCalcurationSlope()
        {

            // The count stays 0 until CalcurationSlope succeeds and is set back to 0 by Clear.
            if (m_targetCount == 0)
            {
                return false;
            }

            // Exact zeros, infinities and NaN are rejected before the tolerance test; these come
            // from a fit where all UI values or all transformed BERs are equal.
            if (m_slopeB == 0 || m_allDevsq == 0)
            {
                return false;
            }

            if (double.IsInfinity(m_slopeB) || double.IsNaN(m_slopeB))
            {
                return false;
            }

            if (double.IsInfinity(m_allDevsq) || double.IsNaN(m_allDevsq))
            {
                return false;
            }

            // A slope this close to zero would make CalcurationEstimateUI divide by almost
            // nothing; for example 5e-7 is rejected.
            if (Math.Abs(m_slopeB) < DEFcloseEnough)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 誤り率追加データ群を一括的に誤り率テーブルに追加する
        /// </summary>
        /// <param name="targetFreq"></param>
        /// <param name="totalBERList"></param>
        /// <param name="position"></param>
        public void SetEstimateList(string targetFreq, Param_CalcTotalBERList totalBERList, Param_CalcTotalBERList.BER_POSITION position)
        {
            // Each item supplies its MeasUI value as x and the value at the chosen position as y;
            // rows outside the BER range are dropped because the result of SetEstimateData is not
            // checked.
            foreach (Param_CalcTotalBERList.BERItem item in totalBERList.GetBERItems(targetFreq))
            {
                var targetUIpp = (double)(double)item.GetBER(Param_CalcTotalBERList.BER_POSITION.MeasUI);
                var targetBERRate = (double)(double)item.GetBER(position);

                this.SetEstimateData(targetUIpp, targetBERRate);
            }
        }

        /// <summary>
        /// 誤り率種別ごとの追加データを誤り率テーブルに追加する
        /// </summary>
        /// <param name="targetUIpp"></param>
        /// <param name="targetBERRate"></param>
        public bool SetEstimateData(double targetUIpp, double targetBERRate)
        {
            //正しい箇所以外には値が入らないように現障対処としてチェック
            if (!this.isEstimateRange(targetBERRate))
            {
                // An out-of-range rate adds nothing and returns false, leaving the table as it
                // was.
                return false;
            }

            // The row is stored as UI then BER, in the column order set in the constructor.
            base.AddItem(new object[]{
                    targetUIpp,
                    targetBERRate
                });

            return true;
        }

        /// <summary>
        /// 傾き、切片、偏差平方和を求める計算
        /// </summary>
        public bool CalcurationSlope()
        {

            // With fewer than three rows this returns false without touching the fields, so any
            // earlier fit stays in place.
            if (!isExistData())
            {
                return false;
            }

            // xリストの要素数↓
            m_targetCount = GetItemsSize();

            // The rows are parsed and transformed once into these lists, so the sums below do not
            // parse text again.
            List<double> listUIpp = new List<double>(m_targetCount);
            List<double> listBER = new List<double>(m_targetCount);

            int index = 0;

            for (index = 0; index < m_targetCount; index++)
            {
                listUIpp.Add((double)GetUI(index));
                listBER.Add((double)GetBER(index));
            }


            // Example with x = 1, 2, 3 and y = 1, 3, 5: Σx = 6, Σy = 9, Σxy = 22, Σx² = 14, n = 3,
            // so slope = (22 − 18) / (14 − 12) = 2 and intercept = 3 − 2 × 2 = −1.
            var sigmaX = (double)Sigma(i => listUIpp[i]);
            var sigmaY = (double)Sigma(i => listBER[i]);
            var sigmaXy = (double)Sigma(i => listUIpp[i] * listBER[i]);
            var sigmaXsqr = (double)Sigma(i => listUIpp[i] * listUIpp[i]);

            // 傾き算出
            m_slopeB = (sigmaXy - sigmaX * sigmaY / m_targetCount) / (sigmaXsqr - sigmaX * sigmaX / m_targetCount);

            // 切片算出
            m_interceptA = sigmaY / m_targetCount - m_slopeB * sigmaX / m_targetCount;


            // The total sum of squares of the transformed BER is the R² denominator.
            m_allDevsq = (double)Devsq(i => listBER[i]);

            // The sum of squares of the fitted values about their mean is the explained part, the
            // R² numerator.
            m_retDevsq = (double)Devsq(i => (double)listUIpp[i] * m_slopeB + m_interceptA);

            return true;
        }

        /// <summary>
        /// 自由度調整済みの寄与率 （R^2)を求める計算
        /// </summary>
        /// <returns></returns>
        public double CalcurationAdjusted_R2()
        {
            //寄与率の総和 SST
            if (!isExistCalcurationSlope())
            {
                // The check runs before any arithmetic, so a missing or degenerate fit throws
                // instead of returning a value.
                throw new NotSupportedException("Not Calcuration Slope and Intercept.");
            }


            //回帰により説明できる寄与率  SSR
            var R2 = (m_retDevsq / m_allDevsq);

            // Adjusted R² = 1 − (n − 1)/(n − 2) × (1 − R²). With n = 3 the factor is 2, so R² =
            // 0.9 gives 0.8; n is at least 3 here, so the divisor is at least 1.
            var R2adj = (double)(1 - ((m_targetCount - 1) / ((double)m_targetCount - 1 - 1)) * (1 - R2));

            return R2adj;
        }

        /// <summary>
        /// BER推定計算を行う
        /// </summary>
        /// <param name="HighlightBER"></param>
        /// <returns></returns>
        public double CalcurationEstimateUI(double HighlightBER)
        {
            // Needs a fit that passed isExistCalcurationSlope, the same guard
            // CalcurationAdjusted_R2 uses.
            if (!isExistCalcurationSlope())
            {
                throw new NotSupportedException("Not Calcuration Slope and Intercept.");
            }


            // The requested BER is transformed the same way as the fitted y values. Example with
            // slope 2 and intercept −1: 1e-6 gives 4.6174, and x = (4.6174 + 1) / 2 ≈ 2.809.
            var erfc = this.GetErfc(HighlightBER);

            //a = 傾き、b = 切片
            // Y = aX + b --> X = (Y - b) / a

            var estUi = (double)(erfc - m_interceptA) / m_slopeB;

            return estUi;
        }
    }
}

using System;
using System.Collections.Generic;

namespace AdjustPAM.Model.Param
{
    /// <summary>
    /// Straight-line fit y = a x + b through the points of a BER list that lie in the
    /// approximation range, with x the setting (Vref or delay) and y = log10(BER).
    /// </summary>
    public class ParamApproximationList : Framework.Param.ParamList
    {
        /// <summary>BERs above this are too close to the edge to lie on the line.</summary>
        private const double MAX_BER = 1E-4;
        /// <summary>A fit needs at least this many points.</summary>
        private const int MIN_POINTS = 2;

        private List<KeyValuePair<double, double>> m_Points = new List<KeyValuePair<double, double>>();
        private double m_a;
        private double m_b;

        public ParamApproximationList(string name)
            : base(name, 1000)
        {
        }

        /// <summary>
        /// Takes the points (setting, BER) whose BER lies in the approximation range.
        /// </summary>
        public void SetEstimateList(Dictionary<decimal, decimal> berList)
        {
            m_Points.Clear();
            foreach (var item in berList)
            {
                if (isApproximationRange((double)item.Value))
                {
                    m_Points.Add(new KeyValuePair<double, double>((double)item.Key, Math.Log10((double)item.Value)));
                }
            }
        }

        /// <summary>
        /// An error-free point (BER 0) has no logarithm, and one near the edge is off the line.
        /// </summary>
        public bool isApproximationRange(double ber)
        {
            return ber > 0 && ber <= MAX_BER;
        }

        /// <summary>
        /// Least-squares fit; false when there are too few points or they share one setting.
        /// </summary>
        public bool CalcurationSlope()
        {
            int n = m_Points.Count;
            if (n < MIN_POINTS)
            {
                return false;
            }
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            foreach (var p in m_Points)
            {
                sx += p.Key;
                sy += p.Value;
                sxx += p.Key * p.Key;
                sxy += p.Key * p.Value;
            }
            double d = n * sxx - sx * sx;
            if (d == 0)
            {
                return false;
            }
            m_a = (n * sxy - sx * sy) / d;
            m_b = (sy - m_a * sx) / n;
            return true;
        }

        public void GetApproximationStraightLine(out double b, out double a)
        {
            b = m_b;
            a = m_a;
        }

        public void Clear()
        {
            m_Points.Clear();
            m_a = 0;
            m_b = 0;
        }
    }
}

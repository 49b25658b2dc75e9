/*
 * Base calculation for a PAM4 signal built from three data paths, where Level1 and Level2 are set
 * independently between the fixed outer levels ±TotalAmplitude/2. Subclasses decide whether the
 * upper or lower eye is the enlarge eye; the other eye is the reduce eye. Data2 is the reduce eye,
 * Data3 the enlarge minus the reduce eye, and Data1 the middle plus the reduce eye. Enlarge bounds
 * come from the data bounds alone, reduce bounds also use the enlarge bounds, and middle bounds
 * use both. Writing one level re-checks every eye and may move the other level.
 */
using System;
using System.Linq;
using AdjustPAM.Model.AmplitudeCalc.PAM4Converter;
using AdjustPAM.Model.AmplitudeCalc.PPG;

namespace AdjustPAM.Model.AmplitudeCalc
{
    public abstract class NonLinearPAM4AmplitudeCalc
    {
        public IPulsePatternGenerator PPG { get; set; }
        public IPAM4Converter3Input PAM4Converter { get; set; }
        public double ExternalAtt { get; set; }
        public double OutputGain { get; set; }
        public bool UseNoiseGenerator { get; set; }

        #region パラメータ設定

        /// <summary>
        /// Subclass SetDefaultAmplitudes and SetAllParams write this field directly to skip the
        /// setter's rescaling.
        /// </summary>
        protected int TotalAmplitude_; //Total Amplitudeのうら変数。行儀悪いけど、セットです
        public int TotalAmplitude
        {
            get { return TotalAmplitude_; }
            set
            {
                //影響を受けるパラメータを修正しましょう。呼ばれるだけでもこれらのパラメータはおかされます
                double ratio = (double)value / (double)TotalAmplitude_;
                // The field is updated before clamping so the bounds below, including subclass
                // overrides, use the new total. A zero previous total with a non-zero new one
                // gives an infinite ratio and leaves both levels unchanged.
                TotalAmplitude_ = value;
                if (!double.IsInfinity(ratio))
                {
                    //比率に基づいてLevel1,2を求める。
                    double level1 = Level1 * ratio;
                    // Both levels scale by the same ratio: going from 1000 to 1200 turns Level1
                    // −250 and Level2 50 into −300 and 60.
                    double level2 = Level2 * ratio;

                    //Level1/2はMin,Maxの範囲内にしかならない。
                    level1 = Math.Max(level1, Level1Min);
                    // Each level is clamped on its own with the upper bound applied last. The
                    // fields are written directly, so no recommended-value correction runs here.
                    level1 = Math.Min(level1, Level1Max);
                    level2 = Math.Max(level2, Level2Min);
                    level2 = Math.Min(level2, Level2Max);

                    Level1_ = Convert.ToInt32(level1);
                    Level2_ = Convert.ToInt32(level2);

                }
            }
        }

        //dB軸の足し算ができないので、int型に変更。丸めてるだけ。
        public int TotalAmplitudeMin
        {
            get
            {
                //ここに制約条件を書く
                int min = Convert.ToInt32(Math.Ceiling(Data1AmplitudeMin / 0.55));
                // The minimum is Data1's minimum divided by 0.55, rounded up and then made even.
                // Example: a Data1 minimum of 126 gives 229.1, then 230.
                min += min % 2;
                return min;
            }
        }
        public int TotalAmplitudeMax
        {
            get
            {
                //ここに制約条件を書く 2200mV以下で/0.22がchk。
                int max = Convert.ToInt32(Math.Ceiling(new double[] { Data2AmplitudeMax / 0.22, 2200 }.Min()));
                // Capped by Data2's maximum divided by 0.22 and by 2200, rounded up and made even.
                // Example: 300 gives 1363.6, then 1364; 502 gives 2281.8, so 2200 applies.
                max += max % 2;
                return max;
            }
        }

        #endregion

        #region Level

        public int Level0
        {
            get
            {
                // Integer division, so an odd total loses 1 in the span between Level0 and Level3.
                return (TotalAmplitude / 2) * -1;
            }
        }

        /// <summary>
        /// Writes through the Level1 property trigger the Level2 correction; writes to this field
        /// do not.
        /// </summary>
        protected int Level1_;
        public int Level1
        {
            get { return Level1_; }
            set
            {
                // The new value is stored first and kept; only Level2 may move, so the most recent
                // input wins.
                Level1_ = value;

                //一時的に不正パラメータ送ります。
                //Level1,Level2は密接な関係がある。適当なパラメータを送らねばならない。
                //一時的に最後の入力を正解とするため、

                if (IsInvalidSettings())
                {
                    // Level2 changes only when its recommended value lies inside
                    // Level2Min..Level2Max; otherwise both levels stay as written even though an
                    // eye is out of range.
                    if (Level2Recommended <= Level2Max && Level2Recommended >= Level2Min)
                    {
                        Level2_ = Level2Recommended;
                    }

                }
            }
        }
        public virtual int Level1Min
        {
            get
            {
                // Assumes the reduce eye is the lower one, so Level1 − Level0 must be at least
                // ReduceEyeAmplitudeMin; the lower-eye variant overrides these bounds.
                return Level0 + ReduceEyeAmplitudeMin;
            }
        }
        public virtual int Level1Max
        {
            get
            {
                return Level0 + ReduceEyeAmplitudeMax;
            }
        }
        public virtual int Level1Recommended
        {
            // Checks the reduce eye's maximum, then its minimum, then the middle eye's maximum and
            // minimum. It returns the Level1 that puts the first violated eye exactly at that
            // limit, or the current Level1 if no limit is violated.
            get
            {
                //先にエラーになりそうなものを回避
                if (ReduceEyeAmplitude <= ReduceEyeAmplitudeMax)
                {
                    if (ReduceEyeAmplitude >= ReduceEyeAmplitudeMin)
                    {
                        //先にエラーになりそうなものを回避
                        if (MiddleEyeAmplitude <= MiddleEyeAmplitudeMax)
                        {
                            //先にエラーになりそうなものを回避
                            if (MiddleEyeAmplitude >= MiddleEyeAmplitudeMin)
                            {
                                return Level1; //現在値をそのまま使えるケース
                            }
                            // When the upper eye is the enlarge eye, Level3 − EnlargeEyeAmplitude
                            // equals Level2, so subtracting MiddleEyeAmplitudeMin puts the middle
                            // eye exactly at its minimum.
                            return Level3 - EnlargeEyeAmplitude - MiddleEyeAmplitudeMin; //MiddleEye不足
                        }
                        return Level3 - EnlargeEyeAmplitude - MiddleEyeAmplitudeMax;//MiddleEye過多
                    }
                    // Sets the reduce eye, measured up from Level0, exactly to its minimum.
                    return Level0 + ReduceEyeAmplitudeMin; //ReduceEye不足
                }
                return Level0 + ReduceEyeAmplitudeMax; //ReduceEye過多
            }
        }

        protected int Level2_;
        public int Level2
        {
            get { return Level2_; }
            set
            {
                Level2_ = value;

                //一時的に不正パラメータ送ります。
                //Level1,Level2は密接な関係がある
                if (IsInvalidSettings())
                {
                    // Mirror of the Level1 setter: Level1 moves to its recommended value only if
                    // that value lies inside Level1Min..Level1Max.
                    if (Level1Recommended <= Level1Max && Level1Recommended >= Level1Min)
                    {
                        Level1_ = Level1Recommended;
                    }

                }
            }
        }
        public virtual int Level2Min
        {
            // In the second branch Data1, which spans Level0 to Level2, must reach its minimum, so
            // Level2 is at least Data1AmplitudeMin − TotalAmplitude/2, and never below 0.
            get
            {
                //MAX分がAmp/2に満たない場合、足りない分を足す
                if ((Data2AmplitudeMax + Data3AmplitudeMax) - TotalAmplitude / 2 < 0)
                {

                    // Data2 plus Data3 equals the enlarge eye, TotalAmplitude/2 − Level2 under the
                    // upper mapping. Example: a total of 1000 with those maxima summing to 400
                    // gives 100.
                    return Convert.ToInt32(Math.Ceiling(TotalAmplitude / 2 - (Data2AmplitudeMax + Data3AmplitudeMax)));
                }

                //CTLEの最小はターゲットの最小。（下限でターゲットを付けず、データの上限付近に付いて、遊びが出ないように）
                return Convert.ToInt32(Math.Ceiling(Math.Max(Data1AmplitudeMin - TotalAmplitude / 2, 0)));
            }
        }
        public virtual int Level2Max
        {
            get
            {
                // The smaller of the Level2 that leaves the enlarge eye at its minimum and Level0
                // plus the maximum reduce and middle eyes.
                return Math.Min(TotalAmplitude / 2 - EnlargeEyeAmplitudeMin, Level0 + ReduceEyeAmplitudeMax + MiddleEyeAmplitudeMax);
            }
        }
        public virtual int Level2Recommended
        {
            // Same order of checks as Level1Recommended, but the enlarge eye is checked first and
            // then the middle eye.
            get
            {
                //先にエラーになりそうなものを回避
                if (EnlargeEyeAmplitude <= EnlargeEyeAmplitudeMax)
                {
                    if (EnlargeEyeAmplitude >= EnlargeEyeAmplitudeMin)
                    {
                        //先にエラーになりそうなものを回避
                        if (MiddleEyeAmplitude <= MiddleEyeAmplitudeMax)
                        {
                            //先にエラーになりそうなものを回避
                            if (MiddleEyeAmplitude >= MiddleEyeAmplitudeMin)
                            {
                                return Level2; //現在値をそのまま使えるケース
                            }
                            // Under the upper mapping, Level0 + ReduceEyeAmplitude is Level1, so
                            // adding MiddleEyeAmplitudeMin sets the middle eye exactly to its
                            // minimum.
                            return Level0 + MiddleEyeAmplitudeMin + ReduceEyeAmplitude; //MiddleEye不足
                        }
                        return Level0 + MiddleEyeAmplitudeMax + ReduceEyeAmplitude;//MiddleEye過多
                    }
                    // Places Level2 so the enlarge eye below Level3 is exactly at its minimum.
                    return TotalAmplitude / 2 - EnlargeEyeAmplitudeMin; //EnlargeEye不足
                }
                return TotalAmplitude / 2 - EnlargeEyeAmplitudeMax; //EnlargeEye過多
            }
        }

        public int Level3
        {
            get
            {
                return (TotalAmplitude / 2);
            }
        }
        #endregion

        #region Eye特性

        protected int EnlargeEyeAmplitudeMin
        {
            // The enlarge eye carries both Data2 and Data3, so it is at least their combined
            // minimum. It is also at least 35% of the total, unless 20% of the total plus Data3's
            // minimum exceeds half the total, in which case that sum is used instead. Example: a
            // total of 1000 and Data3 minimum of 126 give 326, not above 500, so 350.
            get
            {
                //CTLEの最小はターゲットの最小。（下限でターゲットを付けず、データの上限付近に付いて、遊びが出ないように）
                return Convert.ToInt32(Math.Ceiling(Math.Max(Data2AmplitudeMin + Data3AmplitudeMin,
                    TotalAmplitude * 0.2 + Data3AmplitudeMin > TotalAmplitude * 0.5 ? TotalAmplitude * 0.2 + Data3AmplitudeMin : TotalAmplitude * 0.35)));

            }
        }
        protected int EnlargeEyeAmplitudeMax
        {
            get
            {
                // Since Data1 and the enlarge eye together make up the total, the cap includes the
                // total minus Data1's minimum, alongside half the total and the sum of the Data2
                // and Data3 maximums.
                return Convert.ToInt32(Math.Floor(new double[] { TotalAmplitude * 0.5, Data2AmplitudeMax + Data3AmplitudeMax, TotalAmplitude - Data1AmplitudeMin }.Min()));
            }
        }

        public int MiddleEyeAmplitude
        {
            get
            {
                return Level2 - Level1;
            }
        }
        public int MiddleEyeAmplitudeMin
        {
            get
            {
                // The middle eye is Data1 minus Data2; the last term is what the outer eyes leave
                // at their maximums. This minimum is rounded down, while the enlarge and reduce
                // minimums are rounded up.
                return Convert.ToInt32(Math.Floor(new double[] { TotalAmplitude * 0.2, Data1AmplitudeMin - Data2AmplitudeMax, TotalAmplitude - EnlargeEyeAmplitudeMax - ReduceEyeAmplitudeMax }.Max()));
            }
        }
        public int MiddleEyeAmplitudeMax
        {
            get
            {
                // Same terms with the bounds reversed, plus a cap of 35% of the total.
                return Convert.ToInt32(Math.Floor(new double[] { TotalAmplitude * 0.35, Data1AmplitudeMax - Data2AmplitudeMin, TotalAmplitude - EnlargeEyeAmplitudeMin - ReduceEyeAmplitudeMin }.Min()));
            }
        }

        protected int ReduceEyeAmplitudeMin
        {
            get
            {
                // The baseline is 20% of the total, or 22% rounded down when 45% of the total
                // exceeds 9/5 of Data2's maximum. It is raised to Data2's minimum and to the
                // enlarge minimum less Data3's maximum. Example: a total of 1000 with a Data2
                // maximum of 502 gives 450, not above 903.6, so the baseline is 200.
                return Convert.ToInt32(Math.Ceiling(new double[] { TotalAmplitude * 0.45 > Data2AmplitudeMax * 9 / 5 ? Math.Floor(TotalAmplitude * 0.22) : TotalAmplitude * 0.2, Data2AmplitudeMin, EnlargeEyeAmplitudeMin - Data3AmplitudeMax }.Max()));

            }
        }
        protected int ReduceEyeAmplitudeMax
        {
            get
            {
                // The smallest of Data2's maximum, the enlarge maximum less Data3's minimum, 35%
                // of the total less Data2's minimum, and 30% of the total.
                return Convert.ToInt32(Math.Floor(new double[] { Data2AmplitudeMax, EnlargeEyeAmplitudeMax - Data3AmplitudeMin, TotalAmplitude * 0.35 - Data2AmplitudeMin, TotalAmplitude * 0.30 }.Min()));
            }
        }

        public int UpperEyeAmplitude
        {
            get
            {
                return Level3 - Level2;
            }
        }
        public int LowerEyeAmplitude
        {
            get
            {
                return Level1 - Level0;
            }
        }

        public abstract int UpperEyeAmplitudeMin { get; } //ここがenlargeとreduceを読み替えている
        public abstract int UpperEyeAmplitudeMax { get; }
        public abstract int LowerEyeAmplitudeMin { get; }
        public abstract int LowerEyeAmplitudeMax { get; }
        /// <summary>
        /// Each subclass returns UpperEyeAmplitude or LowerEyeAmplitude here, and that choice
        /// drives every bound and data amplitude in this class.
        /// </summary>
        protected abstract int EnlargeEyeAmplitude { get; }
        protected abstract int ReduceEyeAmplitude { get; }

        protected double EnlargeEyeRate
        {
            get
            {
                // Percent of the total in double arithmetic; a zero total yields infinity or NaN
                // rather than an exception.
                return 100f * EnlargeEyeAmplitude / TotalAmplitude;
            }
        }
        public double MiddleEyeRate
        {
            get
            {
                return 100f * MiddleEyeAmplitude / TotalAmplitude;
            }
        }
        protected double ReduceEyeRate
        {
            get
            {
                return 100f * ReduceEyeAmplitude / TotalAmplitude;
            }
        }

        public abstract double UpperEyeRate { get; } //ここがenlargeとreduceを読み替えている
        public abstract double LowerEyeRate { get; }

        #endregion

        #region データの特性
        public double Data1TotalLoss
        {
            get
            {
                // Per-path loss in dB: converter internal loss, plus 3.3 with the noise generator,
                // plus external attenuation, minus output gain.
                return PAM4Converter.Data1InternalLoss + (UseNoiseGenerator ? 3.3 : 0) + ExternalAtt - OutputGain;
            }
        }
        public double Data2TotalLoss
        {
            get
            {
                return PAM4Converter.Data2InternalLoss + (UseNoiseGenerator ? 3.3 : 0) + ExternalAtt - OutputGain;
            }
        }
        public double Data3TotalLoss
        {
            get
            {
                return PAM4Converter.Data3InternalLoss + (UseNoiseGenerator ? 3.3 : 0) + ExternalAtt - OutputGain;
            }
        }

        public double Data1Amplitude
        {
            get
            {
                // Data1, Data2 and Data3 together add up to the enlarge, middle and reduce eyes,
                // which is the total.
                return MiddleEyeAmplitude + ReduceEyeAmplitude;
            }
        }
        public double Data1AmplitudeMin
        {
            get
            {
                // Minimums are rounded up and maximums rounded down, so both stay inside the
                // attenuated generator range.
                return Math.Ceiling(Attenuate(PPG.MinOutputLevel, Data1TotalLoss));
            }
        }
        public double Data1AmplitudeMax
        {
            get
            {
                return Math.Floor(Attenuate(PPG.MaxOutputLevel, Data1TotalLoss));
            }
        }

        public double Data2Amplitude
        {
            get
            {
                return ReduceEyeAmplitude;
            }
        }
        public double Data2AmplitudeMin
        {
            get
            {
                return Math.Ceiling(Attenuate(PPG.MinOutputLevel, Data2TotalLoss));
            }
        }
        public double Data2AmplitudeMax
        {
            get
            {
                return Math.Floor(Attenuate(PPG.MaxOutputLevel, Data2TotalLoss));
            }
        }

        public double Data3Amplitude
        {
            get
            {
                // Negative whenever the reduce eye is larger than the enlarge eye.
                return EnlargeEyeAmplitude - ReduceEyeAmplitude;
            }
        }
        public double Data3AmplitudeMin
        {
            get
            {
                return Math.Ceiling(Attenuate(PPG.MinOutputLevel, Data3TotalLoss));
            }
        }
        public double Data3AmplitudeMax
        {
            get
            {
                return Math.Floor(Attenuate(PPG.MaxOutputLevel, Data3TotalLoss));
            }
        }

        public int PPG1Amplitude
        {
            get
            {
                // The data amplitude is raised back through the path loss, rounded, then forced
                // down to an even value.
                int amplitude = Convert.ToInt32(Math.Round(Amplify(this.Data1Amplitude, this.Data1TotalLoss)));

                //1mV刻みをPPGの仕様に合わせて2mV刻みにする
                amplitude -= (amplitude % 2);
                return amplitude;
            }
        }
        public int PPG2Amplitude
        {
            get
            {
                int amplitude = Convert.ToInt32(Math.Round(Amplify(this.Data2Amplitude, this.Data2TotalLoss)));

                //1mV刻みをPPGの仕様に合わせて2mV刻みにする
                amplitude -= (amplitude % 2);
                return amplitude;
            }
        }
        public int PPG3Amplitude
        {
            get
            {
                int amplitude = Convert.ToInt32(Math.Round(Amplify(this.Data3Amplitude, this.Data3TotalLoss)));

                //1mV刻みをPPGの仕様に合わせて2mV刻みにする
                amplitude -= (amplitude % 2);
                return amplitude;
            }
        }
        #endregion

        //Level1,Level2の入力時に、特性が範囲内かをチェック。少し制限をかける
        private bool IsInvalidSettings()
        {
            // True if any of the enlarge, middle or reduce eyes lies outside its bounds; only the
            // Level1 and Level2 setters call it.
            return EnlargeEyeAmplitude > EnlargeEyeAmplitudeMax || EnlargeEyeAmplitude < EnlargeEyeAmplitudeMin ||
                    MiddleEyeAmplitude > MiddleEyeAmplitudeMax || MiddleEyeAmplitude < MiddleEyeAmplitudeMin ||
                    ReduceEyeAmplitude > ReduceEyeAmplitudeMax || ReduceEyeAmplitude < ReduceEyeAmplitudeMin;

        }



        /// <summary>
        /// Stores the hardware and loss settings only; the total and both levels stay 0 until a
        /// subclass seeds them.
        /// </summary>
        public NonLinearPAM4AmplitudeCalc(IPulsePatternGenerator ppg, IPAM4Converter3Input converter, double externalAtt, double outputGain, bool useNoiseGenerator)
        {
            PPG = ppg;
            PAM4Converter = converter;
            ExternalAtt = externalAtt;
            OutputGain = outputGain;
            UseNoiseGenerator = useNoiseGenerator;
        }

        /// <summary>
        /// Multiplies by 10^(−dB/20); Amplify multiplies by 10^(dB/20), which undoes it for the
        /// same dB value.
        /// </summary>
        protected double Attenuate(double originalValue, double attenuation)
        {
            double value = originalValue * Math.Pow(10, (attenuation / 20) * -1);
            return value;
        }
        protected double Amplify(double originalValue, double amplification)
        {
            double value = originalValue * Math.Pow(10, (amplification / 20));
            return value;
        }
    }
}

/*
 * Models a PAM4 signal built from two data paths whose four levels stay symmetric about zero:
 * Level0 and Level3 are minus and plus half of TotalAmplitude, and Level1 is the negative of
 * Level2, so Level2 is the only free level. Each data path's allowed amplitude is the generator's
 * output range attenuated by that path's total loss in dB. Those data bounds give the eye bounds,
 * and the eye bounds in turn give Level2Min/Max and the TotalAmplitude limits. The PPG amplitudes
 * work in the other direction, amplifying each data amplitude back through its loss.
 * SetDefaultAmplitudes or SetAllParams should run before the TotalAmplitude setter, because that
 * setter rescales Level2 from the previous total.
 */
using System;
using System.Linq;
using AdjustPAM.Model.AmplitudeCalc.PAM4Converter;
using AdjustPAM.Model.AmplitudeCalc.PPG;

namespace AdjustPAM.Model.AmplitudeCalc
{
    public class LinearPAM4AmplitudeCalc
    {
        /// <summary>
        /// Source of MinOutputLevel and MaxOutputLevel; every data amplitude bound getter reads it
        /// on each access, so replacing it changes all bounds at once.
        /// </summary>
        public IPulsePatternGenerator PPG { get; set; }
        public IPAM4Converter2Input PAM4Converter { get; set; }
        /// <summary>
        /// ExternalAtt and OutputGain are in dB and enter every total loss with opposite signs:
        /// attenuation raises the loss and gain lowers it.
        /// </summary>
        public double ExternalAtt { get; set; }
        public double OutputGain { get; set; }
        /// <summary>
        /// When true, a fixed 3.3 dB is added to the total loss of each data path.
        /// </summary>
        public bool UseNoiseGenerator { get; set; }

        /// <summary>
        /// Stores the hardware and loss settings only; TotalAmplitude and Level2 stay 0 until
        /// SetDefaultAmplitudes or SetAllParams runs.
        /// </summary>
        public LinearPAM4AmplitudeCalc(IPulsePatternGenerator ppg, IPAM4Converter2Input converter, double externalAtt, double outputGain, bool useNoiseGenerator)
        {
            PPG = ppg;
            PAM4Converter = converter;
            ExternalAtt = externalAtt;
            OutputGain = outputGain;
            UseNoiseGenerator = useNoiseGenerator;
        }

        #region パラメータ設定
        /// <summary>
        /// SetDefaultAmplitudes and SetAllParams write this field directly, so the setter's
        /// proportional rescaling of Level2 does not run for them.
        /// </summary>
        private int TotalAmplitude_; //Total Amplitudeのうら変数。行儀悪いけど、セットです


        public int TotalAmplitude
        {
            get { return TotalAmplitude_; }
            set
            {
                // The ratio of the new total to the old one is taken before the field changes. If
                // the old total is zero and the new value is not, the ratio is infinite and Level2
                // is left untouched.
                double ratio = (double)value / (double)TotalAmplitude_;
                // The field is updated before clamping so that Level2Min and Level2Max below are
                // computed for the new total. Example: going from 600 to 900 with Level2 at 100
                // gives a ratio of 1.5 and a candidate of 150, which is then clamped.
                TotalAmplitude_ = value;
                if (!double.IsInfinity(ratio))
                {
                    //比率に基づいてLevel2を求める。
                    double level2 = Level2 * ratio;

                    //Level2はMin,Maxの範囲内にしかならない。
                    level2 = Math.Max(level2, Level2Min);
                    // The lower bound is applied first and the upper bound last, so if the two
                    // bounds cross, Level2Max wins.
                    level2 = Math.Min(level2, Level2Max);

                    // Convert.ToInt32 rounds to the nearest integer, with halves going to even,
                    // rather than truncating.
                    Level2_ = Convert.ToInt32(level2);

                }
            }
        }
        //LinearPAM4の場合、MAXの上限と下限は式が必要
        public int TotalAmplitudeMin
        {
            get
            {

                //ここに制約条件を書く
                int min = Convert.ToInt32(Math.Ceiling(Data1AmplitudeMin / 2 > Data2AmplitudeMin ? Data1AmplitudeMin * 1.50 : Data1AmplitudeMin * 2 + Data2AmplitudeMin));
                // Rounds an odd result up to even, e.g. 153 becomes 154; an even total also makes
                // TotalAmplitude / 2 exact in the level properties.
                min += min % 2;
                return min;
            }
        }
        public int TotalAmplitudeMax
        {
            get
            {
                //ここに制約条件を書く 2200mV以下で/2がchk。
                int max = Convert.ToInt32(Math.Floor(new double[] { Data1AmplitudeMax / 2 < Data2AmplitudeMax ? Data1AmplitudeMax + Data2AmplitudeMax / 2 : Data2AmplitudeMax * 3, 2200 }.Min()));
                // Rounds an odd result down to even so it stays at or below the computed cap.
                max -= max % 2;
                return max;
            }
        }

        /// <summary>
        /// Passes a value through a loss in dB by multiplying it by 10^(−dB/20). Example: 500
        /// through 12 dB gives about 125.6; 0 dB leaves the value unchanged, and a negative dB
        /// value enlarges it.
        /// </summary>
        protected double Attenuate(double originalValue, double attenuation)
        {
            double value = originalValue * Math.Pow(10, (attenuation / 20) * -1);
            return value;
        }
        /// <summary>
        /// Inverse of Attenuate for the same dB value, so Amplify(Attenuate(x, d), d) returns x
        /// apart from floating-point error.
        /// </summary>
        protected double Amplify(double originalValue, double amplification)
        {
            double value = originalValue * Math.Pow(10, (amplification / 20));
            return value;
        }
        #endregion
        #region Level

        public int Level0
        {
            get
            {
                // Integer division truncates, so an odd total such as 601 gives Level0 −300 and
                // Level3 300, a span of 600.
                return (TotalAmplitude / 2) * -1;
            }
        }

        public int Level1
        {
            get
            {
                // Mirroring Level2 about zero makes the upper eye (Level3 − Level2) and the lower
                // eye (Level2 + TotalAmplitude/2) always equal.
                return (Level2) * -1;
            }
        }
        /// <summary>
        /// The Level2 setter stores any value without checking it against Level2Min or Level2Max;
        /// only the TotalAmplitude setter and SetDefaultAmplitudes clamp it.
        /// </summary>
        private int Level2_; //Level2のうら変数。行儀悪いけど、セットです
        public int Level2
        {
            get { return Level2_; }
            set
            {
                Level2_ = value;
            }
        }
        public int Level2Min
        {
            get
            {
                // For the upper eye to stay at or below its maximum, Level2 must be at least
                // TotalAmplitude/2 − UpperEyeAmplitudeMax. The second term is the level reached by
                // stacking the minimum lower and middle eyes on Level0. The larger of the two is
                // rounded up.
                return Convert.ToInt32(Math.Ceiling(new double[] { TotalAmplitude / 2 - UpperEyeAmplitudeMax, Level0 + LowerEyeAmplitudeMin + MiddleEyeAmplitudeMin }.Max()));
            }
        }

        public int Level2Max
        {
            get
            {
                // Mirror of Level2Min: the smaller of the level that leaves the upper eye at its
                // minimum and Level0 plus the maximum lower and middle eyes, rounded down.
                return Convert.ToInt32(Math.Floor(new double[] { TotalAmplitude / 2 - UpperEyeAmplitudeMin, Level0 + LowerEyeAmplitudeMax + MiddleEyeAmplitudeMax }.Min()));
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
        /// <summary>
        /// With Level1 = −Level2, the eyes are TotalAmplitude/2 − Level2, 2 × Level2 and again
        /// TotalAmplitude/2 − Level2. This is why the lower eye bounds simply reuse the upper ones.
        /// </summary>
        public double UpperEyeAmplitude
        {
            get
            {
                return Level3 - Level2;
            }
        }

        public double UpperEyeAmplitudeMin
        {
            get
            {
                // The floor is the largest of three limits. The first is Data2's minimum, since
                // Data2 is the lower eye and equals the upper eye. The second is the total minus
                // Data1's maximum, since Data1 spans the lower and middle eyes and the rest of the
                // total is the upper eye. The third is 20% of the total.
                return new double[] { Data2AmplitudeMin, TotalAmplitude - Data1AmplitudeMax, TotalAmplitude * 0.2 }.Max();
            }
        }
        public double UpperEyeAmplitudeMax
        {
            get
            {
                // Same relations as the minimum with the bounds reversed, plus a cap of 40% of the
                // total.
                return new double[] { TotalAmplitude * 0.4, Data2AmplitudeMax, TotalAmplitude - Data1AmplitudeMin }.Min();
            }
        }

        public double MiddleEyeAmplitude
        {
            get
            {
                return Level2 - Level1;
            }
        }
        public double MiddleEyeAmplitudeMin
        {
            get
            {
                // The middle eye equals Data1 minus Data2, so its floor includes Data1's minimum
                // less Data2's maximum. The third term is what remains of the total when both
                // outer eyes are at their maximums.
                return new double[] { TotalAmplitude * 0.2, Data1AmplitudeMin - Data2AmplitudeMax, TotalAmplitude - UpperEyeAmplitudeMax - LowerEyeAmplitudeMax }.Max();
            }
        }
        public double MiddleEyeAmplitudeMax
        {
            get
            {
                return new double[] { TotalAmplitude * 0.6, Data1AmplitudeMax - Data2AmplitudeMin, TotalAmplitude - UpperEyeAmplitudeMin - LowerEyeAmplitudeMin }.Min();
            }
        }


        public double LowerEyeAmplitude
        {
            get
            {
                return (Level1 - Level0);
            }
        }
        public double LowerEyeAmplitudeMin
        {
            get
            {
                return UpperEyeAmplitudeMin;
            }
        }
        public double LowerEyeAmplitudeMax
        {
            get
            {
                return UpperEyeAmplitudeMax;
            }
        }
        #endregion

        public double UpperEyeRate
        {
            get
            {
                // Percent of the total in double arithmetic; a zero total yields infinity or NaN
                // instead of an exception.
                return 100f * UpperEyeAmplitude / TotalAmplitude;
            }
        }
        public double MiddleEyeRate
        {
            get
            {
                return 100f * MiddleEyeAmplitude / TotalAmplitude;
            }
        }
        public double LowerEyeRate
        {
            get
            {
                return 100f * LowerEyeAmplitude / TotalAmplitude;
            }
        }

        public double Data1TotalLoss
        {
            get
            {
                // Data1 path loss in dB: converter internal loss, plus 3.3 with the noise
                // generator, plus external attenuation, minus output gain. Example: an internal
                // loss of 12 with the noise generator and no external stage gives 15.3.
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


        #region Amplitudeの特性
        public double Data1Amplitude
        {
            get
            {
                // Data1 runs from Level0 to Level2, covering the lower and middle eyes.
                return LowerEyeAmplitude + MiddleEyeAmplitude;
            }
        }
        public double Data1AmplitudeMin
        {
            get
            {
                // The minimum is rounded up and the maximum rounded down, so both stay inside the
                // attenuated generator range. Example: a generator range of 500 to 2000 through 12
                // dB gives 126 and 502.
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
                // Data2 is the lower eye alone, from Level0 to Level1.
                return LowerEyeAmplitude;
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
        #endregion

        #region PPGへ送る値
        public int PPG1Amplitude
        {
            get
            {
                // The generator setting is the data amplitude raised back through its path loss.
                // Example: 400 with a 12 dB loss is about 1592.4, which rounds to 1592 and is
                // already even.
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
        #endregion





        public void SetDefaultAmplitudes(int totalAmplitude)
        {
            //全体振幅Total Amplitudeの1/6をLevel2とする
            TotalAmplitude_ = totalAmplitude;
            // One sixth of the total makes all three eyes a third of it: with 600, Level2 is 100
            // and the eyes are 200, 200 and 200 before clamping.
            int defaultLevel2 = TotalAmplitude_ / 6;
            // MinからMax間を強制的に格納。
            defaultLevel2 = Math.Max(defaultLevel2, Level2Min);
            // The bounds already reflect the new total because the field was set above; the upper
            // bound is applied last.
            defaultLevel2 = Math.Min(defaultLevel2, Level2Max);
            Level2_ = defaultLevel2;

        }

        public void SetAllParams(int totalAmplitude, int level2)
        {
            // Stores both values as given, with no rescaling or clamping, so Level2 may lie
            // outside Level2Min..Level2Max.
            TotalAmplitude_ = totalAmplitude;
            Level2_ = level2;

        }

    }
}

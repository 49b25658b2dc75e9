/*
 * Variant of the three-input non-linear PAM4 calculation in which the lower eye is the enlarged
 * one and the upper eye the reduced one. It maps the base Enlarge/Reduce eyes onto the lower and
 * upper eyes, and reflects the base Level1/Level2 bounds and recommendations through zero, so
 * Level1 takes the part base Level2 plays and vice versa. SetDefaultAmplitudes seeds both levels
 * from fixed fractions of the total.
 */
using System;
using System.Linq;
using AdjustPAM.Model.AmplitudeCalc.PAM4Converter;
using AdjustPAM.Model.AmplitudeCalc.PPG;

namespace AdjustPAM.Model.AmplitudeCalc
{
    class LowerEyeAperturePAM4AmplitudeCalc : NonLinearPAM4AmplitudeCalc
    {
        public LowerEyeAperturePAM4AmplitudeCalc(IPulsePatternGenerator ppg, IPAM4Converter3Input converter, double externalAtt, double outputGain, bool useNoiseGenerator)
            : base(ppg, converter, externalAtt, outputGain, useNoiseGenerator)
        {
        }

        public override int Level1Min
        {
            get
            {
                // The base values are swapped and negated; negating flips which bound is smaller,
                // so base Level2Max becomes the lowest allowed Level1.
                return base.Level2Max * -1;
            }
        }

        public override int Level1Max
        {
            get
            {
                return base.Level2Min * -1;
            }
        }

        public override int Level1Recommended
        {
            get
            {
                return base.Level2Recommended * -1;
            }
        }

        /// <summary>
        /// Likewise, base Level1Max negated is the lowest allowed Level2.
        /// </summary>
        public override int Level2Min
        {
            get
            {
                return base.Level1Max * -1;
            }
        }

        public override int Level2Max
        {
            get
            {
                return base.Level1Min * -1;
            }
        }

        public override int Level2Recommended
        {
            get
            {
                return base.Level1Recommended * -1;
            }
        }


        #region Eye特性
        /// <summary>
        /// The upper eye takes the reduce bounds and the lower eye the enlarge bounds, the reverse
        /// of the upper-eye variant.
        /// </summary>
        public override int UpperEyeAmplitudeMin
        {
            get { return base.ReduceEyeAmplitudeMin; }
        }
        public override int UpperEyeAmplitudeMax
        {
            get { return base.ReduceEyeAmplitudeMax; }
        }
        public override int LowerEyeAmplitudeMin
        {
            get { return base.EnlargeEyeAmplitudeMin; }
        }
        public override int LowerEyeAmplitudeMax
        {
            get { return base.EnlargeEyeAmplitudeMax; }
        }

        public override double UpperEyeRate
        {
            get { return base.ReduceEyeRate; }
        }
        public override double LowerEyeRate
        {
            get { return base.EnlargeEyeRate; }
        }

        /// <summary>
        /// The lower eye is Level1 − Level0, so under this mapping Data3 (enlarge minus reduce) is
        /// the lower eye less the upper eye.
        /// </summary>
        protected override int EnlargeEyeAmplitude //ここがenlargeとreduceを読み替えている
        {
            get { return LowerEyeAmplitude; }
        }
        protected override int ReduceEyeAmplitude
        {
            get { return UpperEyeAmplitude; }
        }
        #endregion
        public void SetDefaultAmplitudes(int totalAmplitude)
        {
            TotalAmplitude_ = totalAmplitude;

            //Total Amplitudeの比率によってデフォルト値を求める。但しMin,Maxに丸める
            int defaultLevel2 = Convert.ToInt32(Math.Round(TotalAmplitude * 0.25));
            // Level2 starts at a quarter of the total and is clamped with the lower bound applied
            // last. Its bounds here depend only on the total and the data paths, so setting Level2
            // first does not shift Level1's bounds.
            defaultLevel2 = Math.Min(defaultLevel2, Level2Max);
            defaultLevel2 = Math.Max(defaultLevel2, Level2Min);
            Level2_ = defaultLevel2;


            //Total Amplitudeの比率によってデフォルト値を求める。但しMin,Maxに丸める
            int defaultLevel1 = Convert.ToInt32(Math.Round(TotalAmplitude * 0.05 * -1));
            // Example with a total of 1000: Level2 at 250 and Level1 at −50 give upper, middle and
            // lower eyes of 250, 300 and 450 before clamping.
            defaultLevel1 = Math.Min(defaultLevel1, Level1Max);
            defaultLevel1 = Math.Max(defaultLevel1, Level1Min);
            Level1_ = defaultLevel1;


        }
        public void SetAllParams(int totalAmplitude, int level1, int level2)
        {
            // Stores all three values directly, bypassing the Level1/Level2 setters and their
            // recommended-value correction.
            TotalAmplitude_ = totalAmplitude;
            Level1_ = level1;
            Level2_ = level2;
        }
    }
}

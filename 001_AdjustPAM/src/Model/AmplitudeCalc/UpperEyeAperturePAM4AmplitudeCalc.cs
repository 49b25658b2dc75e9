/*
 * Variant of the three-input non-linear PAM4 calculation in which the upper eye is enlarged and
 * the lower eye reduced. This is the mapping the base Level1/Level2 bounds and recommendations are
 * written for, so only the eye mappings and default levels are added here.
 */
using System;
using System.Linq;
using AdjustPAM.Model.AmplitudeCalc.PAM4Converter;
using AdjustPAM.Model.AmplitudeCalc.PPG;

namespace AdjustPAM.Model.AmplitudeCalc
{
    internal class UpperEyeAperturePAM4AmplitudeCalc : NonLinearPAM4AmplitudeCalc
    {
        public UpperEyeAperturePAM4AmplitudeCalc(IPulsePatternGenerator ppg, IPAM4Converter3Input converter, double externalAtt, double outputGain, bool useNoiseGenerator)
            : base(ppg, converter, externalAtt, outputGain, useNoiseGenerator)
        {
        }

        #region Eye特性
        public override int UpperEyeAmplitudeMin
        {
            get { return base.EnlargeEyeAmplitudeMin; }
        }
        public override int UpperEyeAmplitudeMax
        {
            get { return base.EnlargeEyeAmplitudeMax; }
        }
        public override int LowerEyeAmplitudeMin
        {
            get { return base.ReduceEyeAmplitudeMin; }
        }
        public override int LowerEyeAmplitudeMax
        {
            get { return base.ReduceEyeAmplitudeMax; }
        }

        public override double UpperEyeRate
        {
            get { return base.EnlargeEyeRate; }
        }
        public override double LowerEyeRate
        {
            get { return base.ReduceEyeRate; }
        }

        /// <summary>
        /// The upper eye is Level3 − Level2; with the lower eye as the reduce eye, Data3 becomes
        /// the upper eye minus the lower eye.
        /// </summary>
        protected override int EnlargeEyeAmplitude
        {
            get { return UpperEyeAmplitude; }
        }
        protected override int ReduceEyeAmplitude
        {
            get { return LowerEyeAmplitude; }
        }
        #endregion
        public void SetDefaultAmplitudes(int totalAmplitude)
        {
            TotalAmplitude_ = totalAmplitude;

            //Total Amplitudeの比率によってデフォルト値を求める。但しMin,Maxに丸める
            int defaultLevel2 = Convert.ToInt32(Math.Round(TotalAmplitude * 0.05));
            // Level2 starts at 5% of the total and Level1 at −25%, each clamped with its lower
            // bound applied last. Example with 1000: Level2 at 50 and Level1 at −250 give upper,
            // middle and lower eyes of 450, 300 and 250, mirroring the lower-eye variant.
            defaultLevel2 = Math.Min(defaultLevel2, Level2Max);
            defaultLevel2 = Math.Max(defaultLevel2, Level2Min);
            Level2_ = defaultLevel2;


            //Total Amplitudeの比率によってデフォルト値を求める。但しMin,Maxに丸める
            int defaultLevel1 = Convert.ToInt32(Math.Round(TotalAmplitude * 0.25 * -1));
            defaultLevel1 = Math.Min(defaultLevel1, Level1Max);
            defaultLevel1 = Math.Max(defaultLevel1, Level1Min);
            Level1_ = defaultLevel1;
        }
        public void SetAllParams(int totalAmplitude, int level1, int level2)
        {
            // Stores the values as given, bypassing the setters' correction and the total's
            // rescaling.
            TotalAmplitude_ = totalAmplitude;
            Level1_ = level1;
            Level2_ = level2;
        }
    }
}

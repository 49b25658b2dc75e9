/*
 * Computes a two-level signal through one data path of a two-input converter. The levels are plus
 * and minus half of TotalAmplitude. The amplitude range is the generator's output range attenuated
 * by Data1's total loss in dB, and PPG1Amplitude amplifies the total back through that loss.
 * Unlike the PAM4 calculators, changing the total affects no other stored state.
 */
using System;
using System.Linq;
using AdjustPAM.Model.AmplitudeCalc.PAM4Converter;
using AdjustPAM.Model.AmplitudeCalc.PPG;

namespace AdjustPAM.Model.AmplitudeCalc
{
    class NrzAmplitudeCalc
    {
        #region パラメータ設定
        private int TotalAmplitude_; //Total Amplitudeのうら変数。行儀悪いけど、セットです
        public int TotalAmplitude
        {
            get { return TotalAmplitude_; }
            set
            {
                TotalAmplitude_ = value;
            }
        }
        //dB軸の足し算ができないので、int型に変更。丸めてるだけ。
        public int TotalAmplitudeMin
        {
            get
            {
                // Data1AmplitudeMin is not rounded by itself here, so the ceiling is applied at
                // this point; the result is not forced to be even.
                int min = Convert.ToInt32(Math.Ceiling(Data1AmplitudeMin));
                return min;
            }
        }
        public int TotalAmplitudeMax
        {
            get
            {
                //ここに制約条件を書く 2200mV以下。
                int max = Math.Min(2200, Convert.ToInt32(Math.Floor(Data1AmplitudeMax)));
                return max;
            }
        }
        #endregion

        #region Level

        public int Level0
        {
            // Integer division, so an odd total such as 601 gives levels of −300 and 300.
            get { return (TotalAmplitude / 2) * -1; }
        }

        public int Level1
        {
            get { return TotalAmplitude / 2; }
        }

        #endregion




        #region データの特性
        public IPulsePatternGenerator PPG { get; set; }
        public IPAM4Converter2Input PAM4Converter { get; set; }
        public double ExternalAtt { get; set; }
        public double OutputGain { get; set; }
        public bool UseNoiseGenerator { get; set; }

        protected double Data1Amplitude { get { return TotalAmplitude; } }
        protected double Data1AmplitudeMin { get { return Attenuate(PPG.MinOutputLevel, Data1TotalLoss); } }
        protected double Data1AmplitudeMax { get { return Attenuate(PPG.MaxOutputLevel, Data1TotalLoss); } }

        /// <summary>
        /// Loss in dB: converter Data1 internal loss, plus 3.3 with the noise generator, plus
        /// external attenuation, minus output gain. The converter's Data2 loss is never read.
        /// </summary>
        protected double Data1TotalLoss { get { return PAM4Converter.Data1InternalLoss + (UseNoiseGenerator ? 3.3 : 0) + ExternalAtt - OutputGain; } }
        #endregion

        public NrzAmplitudeCalc(IPulsePatternGenerator ppg, IPAM4Converter2Input converter, double externalAtt, double outputGain, bool useNoiseGenerator)
        {
            PPG = ppg;
            PAM4Converter = converter;
            ExternalAtt = externalAtt;
            OutputGain = outputGain;
            UseNoiseGenerator = useNoiseGenerator;
        }


        #region PPGへ送る値
        public int PPG1Amplitude
        {
            get
            {
                // Example: a total of 400 with a 6 dB loss is about 798.1, which rounds to 798.
                int amplitude = Convert.ToInt32(Math.Round(Amplify(this.Data1Amplitude, this.Data1TotalLoss)));
                //1mV刻みをPPGの仕様に合わせて2mV刻みにする
                amplitude -= (amplitude % 2);
                return amplitude;
            }
        }
        #endregion


        public void SetDefaultAmplitudes(int totalAmplitude)
        {
            // Only stores the total; there is no second level to seed.
            TotalAmplitude_ = totalAmplitude;
        }

        protected double Attenuate(double originalValue, double attenuation)
        {
            // Multiplies by 10^(−dB/20); Amplify below multiplies by 10^(dB/20) instead.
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

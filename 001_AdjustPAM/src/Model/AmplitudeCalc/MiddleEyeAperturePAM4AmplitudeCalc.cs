/*
 * Middle-eye-aperture calculation identical to the linear two-input one: the constructor passes
 * every argument to LinearPAM4AmplitudeCalc and nothing is overridden.
 */
using AdjustPAM.Model.AmplitudeCalc.PAM4Converter;
using AdjustPAM.Model.AmplitudeCalc.PPG;

namespace AdjustPAM.Model.AmplitudeCalc
{
    class MiddleEyeAperturePAM4AmplitudeCalc : LinearPAM4AmplitudeCalc
    {
        public MiddleEyeAperturePAM4AmplitudeCalc(IPulsePatternGenerator ppg, IPAM4Converter2Input converter, double externalAtt, double outputGain, bool useNoiseGenerator)
            : base(ppg, converter, externalAtt, outputGain, useNoiseGenerator)
        {
        }
    }
}

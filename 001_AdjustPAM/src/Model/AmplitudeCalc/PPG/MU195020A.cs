/*
 * Generator output range of 100 to 1300, which each path's loss attenuates to bound data
 * amplitudes.
 */
namespace AdjustPAM.Model.AmplitudeCalc.PPG
{
    public class MU195020A : IPulsePatternGenerator
    {
        public int MinOutputLevel { get { return 100; } }
        public int MaxOutputLevel { get { return 1300; } }
    }
}

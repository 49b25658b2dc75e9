/*
 * Generator output range of 500 to 3500, from which the calculators derive all data amplitude
 * bounds.
 */
namespace AdjustPAM.Model.AmplitudeCalc.PPG
{
    public class MU18302xA_Opt13 : IPulsePatternGenerator
    {
        public int MinOutputLevel { get { return 500; } }
        public int MaxOutputLevel { get { return 3500; } }
    }
}

/*
 * Two-input converter that adds no internal loss to either data path.
 */
namespace AdjustPAM.Model.AmplitudeCalc.PAM4Converter
{
    public class G0375A:IPAM4Converter2Input
    {
        public double Data1InternalLoss { get { return 0.0; } }
        public double Data2InternalLoss { get { return 0.0; } }
    }
}

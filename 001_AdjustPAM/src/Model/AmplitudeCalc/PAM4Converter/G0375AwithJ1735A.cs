/*
 * Converter usable as a two- or three-input type: Data1 has no internal loss, while Data2 and
 * Data3 have 12 dB each.
 */
namespace AdjustPAM.Model.AmplitudeCalc.PAM4Converter
{
    public class G0375AwithJ1735A:IPAM4Converter2Input,IPAM4Converter3Input
    {
        public double Data1InternalLoss { get { return 0.0; } }
        public double Data2InternalLoss { get { return 12.00; } }
        public double Data3InternalLoss { get { return 12.00; } }
    }
}

/*
 * Exposes three read-only double loss values, one per data input.
 */
namespace AdjustPAM.Model.AmplitudeCalc.PAM4Converter
{
	public interface IPAM4Converter3Input
	{
		double Data1InternalLoss { get; }
		double Data2InternalLoss { get; }
		double Data3InternalLoss { get; }
	}
}

/*
 * Exposes the lowest and highest output levels as read-only integers.
 */
namespace AdjustPAM.Model.AmplitudeCalc.PPG
{
	public interface IPulsePatternGenerator
	{
		int MinOutputLevel { get; }
		int MaxOutputLevel { get; }
	}
}

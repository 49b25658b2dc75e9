using Framework;

namespace TrainPCIe.Measure
{
    /// <summary>
    /// Base of the plug-in's measurement states (link start, BER, CBB reset).
    /// </summary>
    abstract class StateTrainBase : StateBase
    {
        public StateTrainBase(Meas.State state, string measType)
            : base(state, measType)
        {
        }

        public override void Unlink()
        {
        }

        public override void CustomEvent()
        {
        }
    }
}

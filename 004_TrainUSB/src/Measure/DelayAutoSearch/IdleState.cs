/*
 * Idle state of the delay auto-search. Start shows the search message, sets the search state
 * parameter to "1", switches to Measuring and starts the waiting timer. Stop does nothing.
 */
using ElleVan;
using Framework;
using static Framework.Meas;
using TrainUSB.Model;

namespace TrainUSB.Measure.DelayAutoSearch
{
    class IdleState : DelayAutoSearchStateBase
    {
        public IdleState() : base(State.Idle)
        {
        }
        
        public override void Start()
        {
            SetProgressMessage("Searching for the optimal Delay of Data2");
            SetResponseState("1");
            Framework.Meas.SetCurrentState(State.Measuring);
            Framework.Meas.StartWaitingTimer(1);
        }

        public override void Stop()
        {
        }
    }
}

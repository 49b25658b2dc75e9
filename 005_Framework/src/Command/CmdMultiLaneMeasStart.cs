/*
 * Specializes the multi-lane measurement command so that it starts the measurement identified by
 * its key.
 */
namespace Framework.Command
{
    public abstract class CmdMultiLaneMeasStart : CmdMultiLaneMeas
    { 
        public CmdMultiLaneMeasStart(string command, string measKey) : base(command, measKey) { }
            
        protected override bool IsMeasureAvailable()
        {
            // Any state other than S_Idle reports the command as unavailable.
            return (Meas.GetCurrentState() == Meas.State.S_Idle);
        }

        protected override void Execute()
        { 
            Meas.Start(MeasKey);
        }
    }
}

/*
 * Specializes the multi-lane measurement command to unlink the measurement identified by its key.
 */
namespace Framework.Command
{
    public abstract class CmdMultiLaneMeasUnlink : CmdMultiLaneMeas
    {
        public CmdMultiLaneMeasUnlink(string command, string measKey) : base(command, measKey) { }

        protected override bool IsMeasureAvailable()
        {
            // Same idle-only check as the start command.
            return Meas.GetCurrentState() == Meas.State.S_Idle;
        }

        protected override void Execute()
        {
            Meas.Unlink(MeasKey);
        }
    }
}

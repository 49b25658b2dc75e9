/*
 * Specializes the multi-lane measurement command to stop measurement, calling Meas.Stop without
 * passing the key.
 */
namespace Framework.Command
{
    public abstract class CmdMultiLaneMeasStop : CmdMultiLaneMeas
    {
        public CmdMultiLaneMeasStop(string command, string measKey) : base(command, measKey) { }

        protected override bool IsMeasureAvailable()
        {
            // Reports available in every state, with no check.
            return true;
        }

        protected override void Execute()
        {
            Meas.Stop();
        }
    }
}

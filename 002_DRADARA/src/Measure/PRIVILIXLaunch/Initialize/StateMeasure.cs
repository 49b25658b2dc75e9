/*
 * Initialize launch state: StateLaunchBase runs the program named by the InitializeProgram and
 * InitializeArgument parameters. Stop records the outcome in the shared flags before returning to
 * IDLE. A successful initialize also clears ExecutedFinalize, and any failure or abort leaves
 * ExecutedInitialize cleared.
 */
using System.Windows.Forms;
using DRADARA.Model;

namespace DRADARA.Measure.PRIVILIXLaunch.Initialize {
    class StateMeasure : StateLaunchBase {
        public StateMeasure()
            : base(Framework.Meas.State.PLAY, "Meas_Initialize") {
            m_progname = "Initialize";
            m_filepath_paramkey = "InitializeProgram";
            m_arguments_paramkey = "InitializeArgument";
        }

        public override void Stop() {
            if (isAbortEvent || Framework.Models.GetStoppingPlugIn()) {
                m_PRIVILIXDriver.AbortProcess();
                Model_DRADARA_Log.WriteLine("ERROR! Initialize program is aborted.");
                // The shared abort flag is cleared here so it does not carry into the next launch
                // or measurement.
                isAbortEvent = false;
                isExecutedInitialize = false;
            } else if (m_PRIVILIXDriver.GetExitCode() != 0) {
                Model_DRADARA_Log.WriteLine("ERROR! Initialize program ended with code " + m_PRIVILIXDriver.GetExitCode() + ".");
                isExecutedInitialize = false;
            } else {
                Model_DRADARA_Log.WriteLine("Initialize program ended with code " + m_PRIVILIXDriver.GetExitCode() + ".");
                isExecutedInitialize = true;
                isExecutedFinalize = false;
            }

            base.Stop();
        }
    }
}

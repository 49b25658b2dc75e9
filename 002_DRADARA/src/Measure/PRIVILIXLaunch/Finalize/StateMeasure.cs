/*
 * Finalize launch state: StateLaunchBase runs the program named by the FinalizeProgram and
 * FinalizeArgument parameters. Stop records the outcome in the shared flags before returning to
 * IDLE. A successful finalize also clears ExecutedInitialize, and any failure or abort leaves
 * ExecutedFinalize cleared.
 */
using DRADARA.Model;

namespace DRADARA.Measure.PRIVILIXLaunch.Finalize {
    class StateMeasure : StateLaunchBase {
        public StateMeasure()
            : base(Framework.Meas.State.PLAY, "Meas_Finalize") {
            m_progname = "Finalize";
            m_filepath_paramkey = "FinalizeProgram";
            m_arguments_paramkey = "FinalizeArgument";
        }

        public override void Stop() {
            if (isAbortEvent || Framework.Models.GetStoppingPlugIn()) {
                m_PRIVILIXDriver.AbortProcess();
                Model_DRADARA_Log.WriteLine("ERROR! Finalize program is aborted.");
                // The shared abort flag is cleared here so it does not carry into the next launch
                // or measurement.
                isAbortEvent = false;
                isExecutedFinalize = false;
            } else if (m_PRIVILIXDriver.GetExitCode() != 0) {
                Model_DRADARA_Log.WriteLine("ERROR! Finalize program ended with code " + m_PRIVILIXDriver.GetExitCode() + ".");
                isExecutedFinalize = false;
            } else {
                Model_DRADARA_Log.WriteLine("Finalize program ended with code " + m_PRIVILIXDriver.GetExitCode() + ".");
                isExecutedFinalize = true;
                isExecutedInitialize = false;
            }

            base.Stop();
        }
    }
}

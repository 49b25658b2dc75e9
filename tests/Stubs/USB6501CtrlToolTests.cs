// Draft: becomes USB6501CtrlToolTests.cs once the Framework compiles and 003_USB6501CtrlTool is in
// the solution.
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.Stubs
{
    public class USB6501CtrlToolTests
    {
        /// <summary>
        /// Runs USB6501Ctrl.exe from the test output folder under mono and returns all of its
        /// standard output. DAQMX_PORT_LOG names the file where the process records its port
        /// writes, which the tests read afterwards.
        /// </summary>
        private static string Run(string args, string portLog)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "USB6501Ctrl.exe");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.EnvironmentVariables["DAQMX_PORT_LOG"] = portLog;
            using (Process p = Process.Start(psi))
            {
                // Output is read to the end before waiting, so a full output pipe cannot stall the
                // child while the parent waits on it.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void TimedResetLeavesTheBoardInItsInitialState()
        {
            string log = Path.GetTempFileName();
            try
            {
                Assert.DoesNotContain("error.", Run("-r 0.1", log));
                // A timed reset with -r 0.1 must write exactly three values to port0 (0x04, then
                // 0x05, then 0x04 again), ending in the state it started from.
                Assert.Equal(new[] { "Dev1/port0 0x04", "Dev1/port0 0x05", "Dev1/port0 0x04" }, File.ReadAllLines(log));
            }
            finally
            {
                File.Delete(log);
            }
        }

        [Fact]
        public void UnknownOptionIsAParameterError()
        {
            // Only the printed text is checked here, and it must equal the message exactly.
            Assert.Equal("Parameter error.", Run("-x", Path.GetTempFileName()));
        }
    }
}

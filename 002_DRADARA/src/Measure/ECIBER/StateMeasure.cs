/*
 * Runs one BER measurement cycle as a chain of timers. SettlingTimer starts the external program,
 * WaitingTimer starts reading its output, and GaitingTimer polls until the program ends or an
 * abort is flagged. FourthTimer checks the exit code, and FifthTimer either starts another cycle
 * or stops. Output lines arrive in OutputDataReceived on the reading thread and update the EC, ER
 * and alarm lists; a bad line sets the shared IsAbortEvent parameter, which the next poll turns
 * into Meas.Stop. Stop either kills the program on abort or lets a running program finish its
 * cycle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Framework;
using static Framework.Meas;
using DRADARA.Model;
using DRADARA.Model.Param;
using DRADARA.Controller;

namespace DRADARA.Measure.ECIBER
{
    internal class StateMeasure : StateBase
    {
        // Field
        private DRADARA_Driver m_PRIVILIXDriver;
        private string m_filepath;
        private string m_arguments;
        /// <summary>
        /// Set when Stop is called while the program is still running; FifthTimer then ends instead
        /// of repeating, and SettlingTimer clears it for each run.
        /// </summary>
        private bool m_isStopped;

        // Property
        private bool isAbortEvent
        {
            // Kept as "1"/"0" text in a shared parameter rather than a field, so the output
            // handler, the timer handlers and Stop all see the same flag.
            get
            {
                return Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent").ToString() == "1";
            }
            set
            {
                Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent").SetText(value ? "1" : "0");
            }
        }
        private bool isDebugMode
        {
            get
            {
                return Models.GetParamEnum("UserControlBERMeasure", "IsDebugMode").ToString() == "1";
            }
            set
            {
                Models.GetParamEnum("UserControlBERMeasure", "IsDebugMode").SetText(value ? "1" : "0");
            }
        }
        // Constructor
        public StateMeasure() : base(State.Measure, "Meas_ECIBERMeas")
        {
            m_PRIVILIXDriver = new DRADARA_Driver();
            m_filepath = "";
            m_arguments = "";
            m_isStopped = false;
        }

        // Callback
        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Lines are ignored while the plug-in is stopping or an abort is pending, so nothing
            // more is written after a failure.
            if (string.IsNullOrEmpty(e.Data) || Models.GetStoppingPlugIn() || isAbortEvent)
            {
                return;
            }
            else if (!Regex.IsMatch(e.Data, @"^ *@.*$"))
            {
                // Lines that don't start with '@' (after optional spaces) are not data; they reach
                // the log only in debug mode.
                if (isDebugMode)
                {
                    Model_DRADARA_Log.WriteLine(e.Data);
                }
                return;
            }
            Dictionary<string, string> parsedData = m_PRIVILIXDriver.ParseData(e.Data);
            if (parsedData == null)
            {
                // A bad line stops the run unless debug mode is on, in which case the line is
                // dropped and the run continues.
                isAbortEvent = !isDebugMode;
                return;
            }

            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, string> item in parsedData)
            {
                keys.Add(item.Key);
            }

            if (m_PRIVILIXDriver.IsValidData(parsedData))
            {
                Param_DRADARAList target = null;
                int targetIndex = -1;
                string targetKey = "";
                // Picks the list for the row key; if a line holds several EC, ER or AL keys, the
                // last one wins. A line holding only @LOG passes validation (IsValidData has
                // already logged its text) but leaves target null and returns.
                foreach (string checker in keys)
                {
                    if (Regex.IsMatch(checker.ToUpper(), @"@EC[0-9]*"))
                    {
                        targetIndex = keys.IndexOf(checker);
                        targetKey = keys[targetIndex];
                        target = (Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewEC");
                    }
                    else if (Regex.IsMatch(checker.ToUpper(), @"@ER[0-9]*"))
                    {
                        targetIndex = keys.IndexOf(checker);
                        targetKey = keys[targetIndex];
                        target = (Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewER");
                    }
                    else if (Regex.IsMatch(checker.ToUpper(), @"@AL[0-9]*"))
                    {
                        targetIndex = keys.IndexOf(checker);
                        targetKey = keys[targetIndex];
                        target = (Param_DRADARAList)Models.GetParamList("UserControlBERMeasure", "ListViewAlarm");
                    }
                }
                if (target == null)
                {
                    return;
                }
                // Name and colour are reset to "@NA" so that a line without them doesn't keep
                // values from an earlier line. For example, "@ER2=1.0E-09,@COLOR=@RED" sets the
                // @ER2 row's value to 1.0E-09, its name to @NA and its colour to @RED, each as
                // written rather than uppercased.
                target.SetItem((int)Param_DRADARAList.DUTParamType.E_VALUE, target.GetPRIVILIXItemIndex(targetKey), parsedData[targetKey]);
                target.SetItem((int)Param_DRADARAList.DUTParamType.E_NAME, target.GetPRIVILIXItemIndex(targetKey), "@NA");
                target.SetItem((int)Param_DRADARAList.DUTParamType.E_COLOR, target.GetPRIVILIXItemIndex(targetKey), "@NA");
                string namestring;
                string colorstring;
                foreach (string checker in keys)
                {
                    if (Regex.IsMatch((checker).ToUpper(), @"@NAME"))
                    {
                        targetIndex = keys.IndexOf(checker);
                        namestring = keys[targetIndex];
                        target.SetItem((int)Param_DRADARAList.DUTParamType.E_NAME, target.GetPRIVILIXItemIndex(targetKey), parsedData[namestring]);
                    }
                    if (Regex.IsMatch((checker).ToUpper(), @"@COLOR"))
                    {
                        targetIndex = keys.IndexOf(checker);
                        colorstring = keys[targetIndex];
                        target.SetItem((int)Param_DRADARAList.DUTParamType.E_COLOR, target.GetPRIVILIXItemIndex(targetKey), parsedData[colorstring]);
                    }
                }
            }
            else
            {
                // Same rule as for a line that fails to parse.
                isAbortEvent = !isDebugMode;
                return;
            }
        }

        public override void SettlingTimer()
        {
            // The program path and arguments are read again on every cycle, so edits take effect
            // on the next repeat.
            m_filepath = Models.GetParamString("UserControlDRADARA", "MeasurementProgram").ToString();
            m_arguments = Models.GetParamString("UserControlDRADARA", "MeasurementArgument").ToString();
            m_isStopped = false;

            if (m_PRIVILIXDriver.StartProcess(OutputDataReceived, m_filepath, m_arguments))
            {
                Model_DRADARA_Log.WriteLine("Measure program is started successfully.");
                // After a wait of 30, WaitingTimer starts reading the output.
                Meas.StartWaitingTimer(30);
            }
            else
            {
                // Flagging an abort sends Stop down its abort path, which logs the error;
                // AbortProcess returns at once because no process exists.
                isAbortEvent = true;
                Meas.Stop();
            }
        }

        public override void WaitingTimer()
        {
            // This guard keeps reading from being started twice on the same process.
            if (!m_PRIVILIXDriver.IsReadingLine)
            {
                m_PRIVILIXDriver.StartReadLine();
            }
            Meas.StartGaitingTimer(1);
        }

        /// <summary>
        /// Polls the run: an abort leads to Meas.Stop, a finished program to FourthTimer, and
        /// otherwise another poll after 30. The lists are redrawn on each poll, so values written
        /// by the reading thread appear while the program runs.
        /// </summary>
        public override void GaitingTimer()
        {
            if (isAbortEvent)
            {
                Meas.Stop();
            }
            else if (m_PRIVILIXDriver.IsProcessCompleted())
            {
                m_PRIVILIXDriver.StopReadLine();
                Meas.StartFourthTimer(30);
            }
            else
            {
                Meas.StartGaitingTimer(30);
            }

            Conts.GetCont("UserControlBERMeasure").UpdateListView("ListViewER");
            Conts.GetCont("UserControlBERMeasure").UpdateListView("ListViewEC");
            Conts.GetCont("UserControlBERMeasure").UpdateListView("ListViewAlarm");
        }

        public override void FourthTimer()
        {
            // Only an exit code of 0 counts as success; -1 means no code was recorded.
            if (m_PRIVILIXDriver.GetExitCode() != 0)
            {
                Model_DRADARA_Log.WriteLine(string.Format("ERROR! Measure program ended with code {0}.", m_PRIVILIXDriver.GetExitCode()));
                isAbortEvent = true;
                Meas.Stop();
            }
            else
            {
                Model_DRADARA_Log.WriteLine(string.Format("Measure program ended with code {0}.", m_PRIVILIXDriver.GetExitCode()));
                Meas.StartFifthTimer(30);
            }
        }

        public override void FifthTimer()
        {
            // Another cycle runs only when BERMeasCycle reads "1" and no stop was requested during
            // this run.
            if (Models.GetParamEnum("UserControlBERMeasure", "BERMeasCycle").ToString() == "1" && !m_isStopped)
            {
                Meas.StartSettlingTimer(1000);
            }
            else
            {
                Meas.Stop();
            }
        }

        public override void Stop()
        {
            if (isAbortEvent || Models.GetStoppingPlugIn())
            {
                // Kills the program if it is still running, then clears the flag so the next run
                // starts without a pending abort.
                m_PRIVILIXDriver.AbortProcess();
                isAbortEvent = false;
                Model_DRADARA_Log.WriteLine("ERROR! BER measurement ends because an error occurred.");
            }
            else if(!m_PRIVILIXDriver.IsProcessCompleted()) 
            {
                // A normal stop doesn't kill a running program. The flag is set and polling
                // resumes, so the run ends through GaitingTimer, FourthTimer and FifthTimer, which
                // then calls Meas.Stop instead of repeating.
                m_isStopped = true;
                Meas.StartGaitingTimer(30);
                return;
            }
            Cont_DRADARA cont = (Cont_DRADARA)Conts.GetCont("UserControlDRADARA");
            cont.SetEnableDisableForDRADARA(true);
            FinishMeasurement();
        }

        public void FinishMeasurement()
        {
            // Guarded so that a second call, once the state is already Idle, doesn't stop timers
            // or change the BER state again.
            if (Meas.GetCurrentState() != State.Idle)
            {
                Meas.StopTimers();
                Meas.SetBerMeasState(BState.Done);
                Meas.SetCurrentState(State.Idle);
            }
        }

        // Unused
        public override void Start()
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

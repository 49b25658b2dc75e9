/*
 * Launches an external measurement program with its standard output redirected, tracks its
 * lifetime and exit code, and turns each output line into key/value data that is checked against a
 * fixed set of reserved words. A caller runs StartProcess, then StartReadLine so that lines reach
 * the supplied handler, and then polls IsProcessCompleted. That poll runs ProcessExited, which
 * records the exit code, disposes the process and nulls m_proc. A null m_proc therefore means
 * either no run or a finished one, and the public methods treat it as completed. ParseData feeds
 * IsValidData, which hands each value to the Check method for its key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using DRADARA.Model;
using Framework;
using static Framework.Models;

namespace DRADARA.Measure
{
    internal class DRADARA_Driver
    {
        // Field
        private DataReceivedEventHandler m_ReadLineHandler;
        /// <summary>
        /// Null before the first start, after a failed start and after ProcessExited has disposed
        /// it; each member that uses it tests it first.
        /// </summary>
        private Process m_proc;
        /// <summary>
        /// Stays -1 until ProcessExited copies the real code, and each StartProcess resets it to
        /// -1, so -1 means no exit was recorded for the current run.
        /// </summary>
        private int m_ProcessExitCode;
        /// <summary>
        /// Set by StartReadLine and cleared by StopReadLine and ProcessExited, so a caller can tell
        /// whether asynchronous reading still needs starting.
        /// </summary>
        private bool m_isReadingLine;

        // PrertyGet
        public bool IsReadingLine
        {
            get
            {
                return m_isReadingLine;
            }
        }

        // Constructor
        public DRADARA_Driver()
        {
            // -1 marks that no run has ended yet.
            m_ProcessExitCode = -1;
            m_isReadingLine = false;
        }

        // Method
        public bool StartProcess(DataReceivedEventHandler _rlhandler, string prgName, string args)
        {
            // Reset first so that a refused or failed start keeps no exit code or reading flag
            // from an earlier run.
            m_ProcessExitCode = -1;
            m_isReadingLine = false;
            if (!System.IO.File.Exists(prgName))
            {
                Model_DRADARA_Log.WriteLine("ERROR! Can't find the file at " + prgName);
                return false;
            }

            // Arguments longer than 2000 characters are refused before any process object is
            // created.
            if (args.Length > 2000)
            {
                Model_DRADARA_Log.WriteLine("ERROR! Argument is too long.");
                return false;
            }
            ProcessStartInfo start = new ProcessStartInfo();
            start.CreateNoWindow = true;
            start.WindowStyle = ProcessWindowStyle.Hidden;
            // UseShellExecute must be false for redirection to be allowed; only standard output
            // gets a line handler.
            start.RedirectStandardError = true;
            start.RedirectStandardInput = false;
            start.RedirectStandardOutput = true;
            start.UseShellExecute = false;
            m_proc = new Process();
            if (m_proc == null)
            {
                Model_DRADARA_Log.WriteLine("SYSTEM ERROR! Can't create new process.");
                return false;
            }
            m_proc.StartInfo = start;
            m_ReadLineHandler = _rlhandler;
            // The handler is attached before Start so that it is in place when reading begins; it
            // is called on a thread-pool thread for each line, not on the caller's thread.
            m_proc.OutputDataReceived += m_ReadLineHandler;
            m_proc.Exited += ProcessExited;
            m_proc.StartInfo.FileName = prgName;
            m_proc.StartInfo.Arguments = args;

            try
            {
                if (!m_proc.Start())
                {
                    // Clearing m_proc makes IsProcessCompleted report true, so polling callers
                    // don't wait on a process that never ran.
                    m_proc = null;
                    return false;
                }
            }
            catch (Exception)
            {
                Model_DRADARA_Log.WriteLine("SYSTEM ERROR! Can't start program.");
                m_proc = null;
                return false;
            }
            return true;
        }

        public void StartReadLine()
        {
            if (m_proc != null)
            {
                try
                {
                    // The flag is set before BeginOutputReadLine so it is already true when the
                    // first line arrives; from here on, each line goes to the handler given to
                    // StartProcess.
                    m_isReadingLine = true;
                    m_proc.BeginOutputReadLine();
                }
                catch (NullReferenceException)
                {
                    Log.WriteLine("DRADARA.DRADARA_Driver#StartReadLine", "Process has already been disposed.");
                    m_isReadingLine = false;
                }
            }
        }

        public void StopReadLine()
        {
            if (m_proc != null)
            {
                try
                {
                    // CancelOutputRead stops handler calls for later lines; the process itself
                    // keeps running.
                    m_proc.CancelOutputRead();
                    m_isReadingLine = false;
                }
                catch (NullReferenceException)
                {
                    Log.WriteLine("DRADARA.DRADARA_Driver#StopReadLine", "Process has already been disposed.");
                    m_isReadingLine = false;
                }
            }
        }

        public bool IsProcessCompleted()
        {
            if (m_proc == null)
            {
                // There is nothing to wait for: the process was never started, failed to start, or
                // was already disposed by ProcessExited.
                return true;
            }
            try
            {
                // The exit handler runs once the exit is seen here, so a completed run has its last
                // lines and its exit code. Exited raised on its own (EnableRaisingEvents) could
                // dispose a quick program before StartReadLine and lose its lines.
                if (m_proc.HasExited)
                {
                    // After this call m_proc is null, so later polls take the early return above.
                    ProcessExited(m_proc, EventArgs.Empty);
                    return true;
                }
                return false;
            }
            catch (NullReferenceException)
            {
                Log.WriteLine("DRADARA.DRADARA_Driver#IsProcessCompleted", "Process has already been disposed.");
                return true;
            }
        }

        /// <summary>
        /// Recurses back into AbortProcess with the count raised by one, so AbortProcess(0) can run
        /// with counts 0 through 10; a failure at count 10 shows a warning box instead of an
        /// eleventh retry.
        /// </summary>
        private void RetryAbort(int trycount)
        {
            if (trycount >= 10)
            {
                Conts.ShowMessageBox("Program termination is Failed. \n ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            AbortProcess(trycount + 1);
        }
        private void KillProcess(Process proc)
        {
            // Force-kills with the system taskkill tool and blocks only until the tool itself has
            // exited; AbortProcess then waits separately for the target to go away.
            using (var killProcess = new System.Diagnostics.Process())
            {
                killProcess.StartInfo.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "taskkill.exe");
                // /T : Issued for child program like a CMD program etc.
                killProcess.StartInfo.Arguments = string.Format("/PID {0} /T /F", proc.Id);
                killProcess.StartInfo.CreateNoWindow = true;
                killProcess.StartInfo.UseShellExecute = false;
                killProcess.Start();
                killProcess.WaitForExit();
            }
        }
        public void AbortProcess(int trycount = 0)
        {
            // This also reaps a process that has already ended. In that case there is nothing to
            // abort, and no "aborted" line is logged because the finally block below is never
            // reached.
            if (IsProcessCompleted())
            {
                return;
            }
            try
            {
                // CloseMainWindow returns false when the process has no main window or the request
                // can't be sent; only then is taskkill used.
                if (!m_proc.CloseMainWindow())
                {
                    KillProcess(m_proc);
                }
                // Waits at most one second before checking again; that check also disposes the
                // process if it has ended.
                m_proc.WaitForExit(1000);

                if (!IsProcessCompleted())
                {
                    RetryAbort(trycount);
                }
            }
            catch (InvalidOperationException)
            {
                // Each kind of failure is logged and handed to RetryAbort, so the same retry limit
                // bounds them all.
                Log.WriteLine("DRADARA.DRADARA_Driver#AbortProcess", "Process has already been disposed.");
                RetryAbort(trycount);
            }
            catch (NullReferenceException)
            {
                Log.WriteLine("DRADARA.DRADARA_Driver#AbortProcess", "Process has already been disposed.");
                RetryAbort(trycount);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                Log.WriteLine("DRADARA.DRADARA_Driver#AbortProcess", "Process is disposing now.");
                RetryAbort(trycount);
            }
            catch (Exception)
            {
                Model_DRADARA_Log.WriteLine("SYSTEM ERROR! Can't terminate program.");
                RetryAbort(trycount);
            }
            finally
            {
                // The outermost call's finally runs after all nested retries have returned, so
                // "Process is aborted." is logged once per abort, even when the retries ended in
                // the warning box.
                if (trycount == 0)
                {
                    Model_DRADARA_Log.WriteLine("Process is aborted.");
                }
            }
        }

        public int GetExitCode()
        {
            // Meaningful only after IsProcessCompleted has returned true; before that it is -1.
            return m_ProcessExitCode;
        }

        public void ProcessExited(object sender, EventArgs e)
        {
            // Cleared first so that IsReadingLine is false even when the process was already
            // disposed.
            m_isReadingLine = false;
            if (m_proc != null)
            {
                try
                {
                    // The parameterless WaitForExit also waits for redirected output to reach end
                    // of stream, so the last lines reach the handler before the exit code is read
                    // and the process is disposed.
                    m_proc.WaitForExit();
                    m_ProcessExitCode = m_proc.ExitCode;
                    m_proc.Dispose();
                    m_proc = null;
                }
                catch (NullReferenceException)
                {
                    Log.WriteLine("DRADARA.DRADARA_Driver#ProcessExited", "Process has already been disposed.");
                }
            }
        }

        public Dictionary<string, string> ParseData(string data)
        {
            if (data == null)
            {
                return null;
            }
            else if (Regex.IsMatch(data, @"^ *@(?i)LOG *= *.*$"))
            {
                string dest = Regex.Replace(data, @"^ *@(?i)LOG *= *", "");
                if (dest.Length > 10000)
                {
                    dest = dest.Substring(0, 10000) + "...";
                }
                return new Dictionary<string, string> { { "@LOG", dest } };
            }
            else if (data.Length > 10000)
            {
                Model_DRADARA_Log.WriteLine("SYNTAX ERROR! Inputs exceeding 10000 characters are not accepted.");
                return null;
            }
            Model_DRADARA_Log.WriteLine(data);
            Dictionary<string, string> parsedData = new Dictionary<string, string>();
            string[] tmpdata = data.Split(',');
            foreach (string item in tmpdata)
            {
                if (item.IndexOf('=') == -1)
                {
                    Model_DRADARA_Log.WriteLine("SYNTAX ERROR! There is no \"=\" in the element.");
                    return null;
                }
                // Only the text before the first '=' becomes the key, and only the text between
                // the first and second '=' becomes the value.
                string[] keyvalue = item.Split('=');
                if (parsedData.ContainsKey(keyvalue[0].Trim()))
                {
                    Model_DRADARA_Log.WriteLine("SYNTAX ERROR! Reserved words are duplicated.");
                    return null;
                }
                parsedData.Add(keyvalue[0].Trim(), keyvalue[1].Trim());
            }
            return parsedData;
        }

        public bool IsValidData(Dictionary<string, string> data)
        {
            bool checker = false;
            foreach (KeyValuePair<string, string> item in data)
            {
                if (!Regex.IsMatch(item.Key.ToUpper(), @"@(EC[1-8]{1}|ER[1-8]{1}|AL[1-4]{1}|LOG|NAME|COLOR)"))
                {
                    Model_DRADARA_Log.WriteLine("SYNTAX ERROR! Contains keys are not reserved words");
                    return false;
                }
                else if (Regex.IsMatch(item.Key.ToUpper(), @"@(EC[1-8]{1}|ER[1-8]{1}|AL[1-4]{1}|LOG)"))
                {
                    // Records that the line carries a measurement or log entry; this is tested
                    // only after every key has passed.
                    checker = true;
                }
                if (data[item.Key] != "@NA")
                {
                    if (Regex.IsMatch((item.Key).ToUpper(), @"@EC[0-9]*"))
                    {
                        if (CheckECValue(item.Value.ToUpper()))
                        {
                            continue;
                        }
                        return false;
                    }
                    else if (Regex.IsMatch((item.Key).ToUpper(), @"@ER[0-9]*"))
                    {
                        if (CheckERValue(item.Value.ToUpper()))
                        {
                            continue;
                        }
                        return false;
                    }
                    else if (Regex.IsMatch((item.Key).ToUpper(), @"@AL[0-9]*"))
                    {
                        if (CheckALValue(item.Value.ToUpper()))
                        {
                            continue;
                        }
                        return false;
                    }
                    else if (Regex.IsMatch((item.Key).ToUpper(), @"@NAME"))
                    {
                        if (CheckNAMEValue(item.Value.ToUpper()))
                        {
                            continue;
                        }
                        return false;
                    }
                    else if (Regex.IsMatch((item.Key).ToUpper(), @"@COLOR"))
                    {
                        if (CheckCOLORValue(item.Value.ToUpper()))
                        {
                            continue;
                        }
                        return false;
                    }
                    else if (Regex.IsMatch((item.Key).ToUpper(), @"@LOG"))
                    {
                        if (ShowLOGValue(item.Value))
                        {
                            continue;
                        }
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            if (!checker)
            {
                Model_DRADARA_Log.WriteLine("SYNTAX ERROR! Reserved word does not contain ER1-8, EC1-8, or AL1-4.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts only plain decimal digits that fit in a ulong (0 to 18446744073709551615).
        /// "18446744073709551616" matches the pattern but fails to parse and is reported as a range
        /// error, while "-1" or "1.0" are syntax errors.
        /// </summary>
        public bool CheckECValue(string data)
        {
            if (Regex.IsMatch(data.ToString().ToUpper(), "^\\d+$"))
            {
                try
                {
                    ulong.Parse(data);
                }
                catch
                {
                    Model_DRADARA_Log.WriteLine("RANGE ERROR! @EC value is over the range.");
                    return false;
                }
            }
            else
            {
                Model_DRADARA_Log.WriteLine("SYNTAX ERROR! @EC value does not matched with allowed value.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts "0" or scientific notation with an optional sign and fraction, such as
        /// "1.5E-06". A mantissa of only zeros, such as "0.0E-3", passes without the range check.
        /// Any other value must lie between 1E-22 (the value of "0.0001E-18") and 1 inclusive:
        /// "1.5E-06" passes, "2E00" and "-1E-3" give range errors, and a plain "0.5" is a syntax
        /// error.
        /// </summary>
        public bool CheckERValue(string data)
        {
            if (Regex.IsMatch(data.ToString().ToUpper(), "^[+-]?\\d+(?:\\.\\d+)?[eE][+-]?\\d+$|^0$"))
            {
                if (data != "0" && !Regex.IsMatch(data.ToString().ToUpper(), "^[+-]?0+(\\.0+)?[eE][+-]?\\d+$"))
                {
                    double result;
                    try
                    {
                        result = double.Parse(data);
                    }
                    catch
                    {
                        Model_DRADARA_Log.WriteLine("SYNTAX ERROR! @ER value does not matched with allowed value.");
                        return false;
                    }
                    if (result < double.Parse("0.0001E-18") || result > double.Parse("1E00"))
                    {
                        Model_DRADARA_Log.WriteLine("RANGE ERROR! @ER value is over the range.");
                        return false;
                    }
                }
            }
            else
            {
                Model_DRADARA_Log.WriteLine("SYNTAX ERROR! @ER value does not matched with allowed value.");
                return false;
            }
            return true;
        }

        public bool CheckALValue(string data)
        {
            // The value must be exactly one character, 0 or 1.
            if (Regex.IsMatch(data.ToString().ToUpper(), @"^[01]{1}$"))
            {
                return true;
            }
            Model_DRADARA_Log.WriteLine("SYNTAX ERROR! @AL value does not matched with allowed value.");
            return false;
        }

        /// <summary>
        /// Never rejects; the value keeps its original case because IsValidData passes it without
        /// uppercasing.
        /// </summary>
        public bool ShowLOGValue(string data)
        {
            Model_DRADARA_Log.WriteLine(data);
            return true;
        }

        public bool CheckNAMEValue(string data)
        {
            // The value needs double quotes around 0 to 12 letters, digits or spaces, so an empty
            // quoted name passes; the check sees the value uppercased, while StateMeasure stores
            // it as written.
            if (Regex.IsMatch(data.ToString().ToUpper(), @"^\""[A-Za-z0-9 ]{0,12}\""$"))
            {
                return true;
            }
            Model_DRADARA_Log.WriteLine("SYNTAX ERROR! @NAME value does not matched with allowed value.");
            return false;
        }

        public bool CheckCOLORValue(string data)
        {
            // The value must be '@' followed by one of six colour words; case doesn't matter
            // because the value arrives uppercased.
            if (Regex.IsMatch(data.ToString().ToUpper(), @"^@(RED|BLUE|YELLOW|GREEN|MAGENTA|CYAN)$"))
            {
                return true;
            }
            Model_DRADARA_Log.WriteLine("SYNTAX ERROR! @COLOR value does not matched with allowed value.");
            return false;
        }
    }
}

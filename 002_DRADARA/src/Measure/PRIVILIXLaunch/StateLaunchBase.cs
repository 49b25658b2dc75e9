/*
 * Runs one external program while the main view is locked, then hands the outcome to a subclass's
 * Stop override. SettlingTimer shows a progress dialog with an Abort button and arms WaitingTimer.
 * WaitingTimer starts the program from parameters named by the subclass. GaitingTimer starts line
 * reading, and FourthTimer then polls every 30 ms until the program completes or an abort is
 * raised. At that point it hides the dialog, re-enables the view and stops the measurement.
 * Subclasses must set m_progname and both parameter keys in their constructors.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DRADARA.Model;

namespace DRADARA.Measure.PRIVILIXLaunch {
    class StateLaunchBase : Framework.StateBase {
        protected DRADARA_Driver m_PRIVILIXDriver;
        protected string m_progname;
        protected string m_filepath;
        protected string m_arguments;
        protected string m_filepath_paramkey;
        protected string m_arguments_paramkey;

        /// <summary>
        /// These flags live in parameters as "1" or "0", so they persist across state objects.
        /// isAbortEvent shares UserControlBERMeasure/IsAbortEvent with ToleranceSequencePRIVILIX.
        /// </summary>
        protected bool isAbortEvent {
            get { return Framework.Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent").ToString() == "1"; }
            set { Framework.Models.GetParamEnum("UserControlBERMeasure", "IsAbortEvent").SetText(value ? "1" : "0"); }
        }

        protected bool isExecutedInitialize {
            get { return Framework.Models.GetParamEnum("UserControlDRADARA", "ExecutedInitialize").ToString() == "1"; }
            set { Framework.Models.GetParamEnum("UserControlDRADARA", "ExecutedInitialize").SetText(value ? "1" : "0"); }
        }

        protected bool isExecutedFinalize {
            get { return Framework.Models.GetParamEnum("UserControlDRADARA", "ExecutedFinalize").ToString() == "1"; }
            set { Framework.Models.GetParamEnum("UserControlDRADARA", "ExecutedFinalize").SetText(value ? "1" : "0"); }
        }

        public StateLaunchBase(Framework.Meas.State state, string key) : base(state, key) {
            m_PRIVILIXDriver = new DRADARA_Driver();
            m_filepath = "";
            m_arguments = "";
            m_progname = "";
            m_filepath_paramkey = "";
            m_arguments_paramkey = "";
        }

        /// <summary>
        /// Stores no readings: it only raises the abort flag when an '@' line fails to parse or
        /// validate, and FourthTimer then ends the launch.
        /// </summary>
        protected void OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e) {
            if (string.IsNullOrEmpty(e.Data) ||
                Framework.Models.GetStoppingPlugIn() ||
                !Regex.IsMatch(e.Data, @"^ *@.*$") ||
                isAbortEvent)
                return;

            Dictionary<string, string> PRIVILIXDataDic = m_PRIVILIXDriver.ParseData(e.Data);
            if (PRIVILIXDataDic == null || !m_PRIVILIXDriver.IsValidData(PRIVILIXDataDic)) {
                isAbortEvent = true;
            }
        }

        public override void SettlingTimer() {
            SetEnableMainView(false); 
            // The Abort callback does the same cleanup as FourthTimer, so the launch ends even
            // while the program is still running.
            Framework.Conts.ShowProgressMessage(
                        m_progname + " Program is Running...",
                        "Abort",
                        (o, e) => {
                            isAbortEvent = true;
                            Framework.Conts.setHideProgressMessageDialog();
                            Framework.Conts.HideProgressMessage();
                            SetEnableMainView(true);
                            Framework.Meas.Stop();
                        },
                        null
                    );
            Framework.Meas.StartWaitingTimer(1);
        }

        public override void WaitingTimer() {
            // The keys come from the subclass, so the same code launches either program; the
            // values are read fresh at each launch.
            m_filepath = Framework.Models.GetParamString("UserControlDRADARA", m_filepath_paramkey).ToString();
            m_arguments = Framework.Models.GetParamString("UserControlDRADARA", m_arguments_paramkey).ToString();

            bool isSuccessful = m_PRIVILIXDriver.StartProcess(OutputDataReceived, m_filepath, m_arguments);

            if (isSuccessful) {
                Model_DRADARA_Log.WriteLine(m_progname + " program is started successfully.");
                Framework.Meas.StartGaitingTimer(30);
            } else {
                // The abort flag is set so that the subclass Stop takes its aborted branch for a
                // program that never started.
                isAbortEvent = true;
                Framework.Conts.setHideProgressMessageDialog();
                Framework.Conts.HideProgressMessage();
                SetEnableMainView(true);
                Framework.Meas.Stop();
            }
        }

        public override void GaitingTimer() {
            if (!m_PRIVILIXDriver.IsReadingLine)
                m_PRIVILIXDriver.StartReadLine();
            Framework.Meas.StartFourthTimer(1);
        }

        public override void FourthTimer() {
            // The program ending, or an abort from the output handler or the dialog, ends the
            // polling.
            if (m_PRIVILIXDriver.IsProcessCompleted() || isAbortEvent) {
                m_PRIVILIXDriver.StopReadLine();

                Framework.Conts.setHideProgressMessageDialog();
                Framework.Conts.HideProgressMessage();
                SetEnableMainView(true);
                Framework.Meas.Stop();
            } else 
                Framework.Meas.StartFourthTimer(30);
        }

        public override void Stop() {
            // Only a state other than IDLE is reset, so a repeated Stop does nothing further.
            if (Framework.Meas.GetCurrentState() != Framework.Meas.State.IDLE) {
                Framework.Meas.StopTimers();
                Framework.Meas.SetCurrentState(Framework.Meas.State.IDLE);
            }
        }

        /// <summary>
        /// When called off the UI thread, each change is marshalled with Control.Invoke, which
        /// waits for it to run; a missing main view is skipped.
        /// </summary>
        public void SetEnableMainView(bool enbl) {
            ElleVan.View.FormMain MainView = (ElleVan.View.FormMain)Framework.Conts.GetMainView();

            if (MainView != null) {
                if (MainView.InvokeRequired) {
                    //Execute invoker to UI thread
                    MainView.Invoke((MethodInvoker)(() => {
                        MainView.tabControl1.Enabled = enbl;
                    }));
                    MainView.Invoke((MethodInvoker)(() => {
                        MainView.menuStripMain.Enabled = enbl;
                    }));
                }
                else {
                    MainView.tabControl1.Enabled = enbl;
                    MainView.menuStripMain.Enabled = enbl;
                }
            }
        }

        public override void Start() {
        }

        public override void Unlink() {
        }

        public override void FifthTimer() {
        }

        public override void CustomEvent() {
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;

namespace Framework
{
    /********************************/
    /* Definition 'Meas'            */
    /********************************/
    /// <summary>
    /// Measurement state machine. States are registered by state and measurement name. Start,
    /// Stop, Unlink, CustomEvent and the five timers are queued and run one after another on a
    /// worker thread; each goes to the state registered for the current state and measurement.
    /// After every task the controllers are told the new state.
    /// </summary>
    public static class Meas
    {
        /// <summary>
        /// S_Idle, S_Measure and S_Set keep the numbering of CmdBase.State, which the command
        /// limits cast to. The plug-ins' own names are aliases of the state they mean.
        /// </summary>
        public enum State
        {
            S_Idle = 0,
            S_Measure = 1,
            S_Set = 2,
            S_Initializing,
            S_Starting,
            S_Stopping,

            Idle = S_Idle,
            IDLE = S_Idle,
            NULL = S_Idle,
            READY = S_Idle,
            INIT = S_Idle,
            INITIALIZED = S_Idle,
            COMPLETE = S_Idle,
            Stop = S_Idle,
            MEAS_READY = S_Idle,
            // MatrixSearch sets it and then starts "Meas_TrainPCIe", which must begin at its idle state.
            LinkTraining = S_Idle,
            // A BER measurement ends under it, ready to run again; :AHJ reads it as a CBB step ended.
            RUN = S_Idle,

            Measure = S_Measure,
            MEASURE = S_Measure,
            MEAS = S_Measure,
            MEASURING = S_Measure,
            Measuring = S_Measure,
            MEASUREMENT = S_Measure,
            RUNNING = S_Measure,
            MEAS_RUN = S_Measure,
            PLAY = S_Measure,
            BUSY = S_Measure,
            Operation = S_Measure,
            CONFIGURE = S_Measure,
            STATE_REMOTE = S_Measure,
            Measure_DelayCalibrationCm = S_Measure,
            // The jitter tolerance idle state hands its start on to the measure state under this name.
            Preparing = S_Measure,

            Set = S_Set,
            SETTING = S_Set,
            PREPARE = S_Set,
            WaitingPatternLoading = S_Set,
            Baking = S_Set,

            MEAS_STOPPING = S_Stopping,
        }

        /// <summary>
        /// Link state. The numbering follows CmdBase.L_LIM.
        /// </summary>
        public enum LState
        {
            L_None = 0,
            L_Unlinked = 1,
            L_Training = 2,
            L_Linked = 3,

            L_Undefined = L_None,

            IDLE = L_Unlinked,
            P0 = L_Unlinked,
            READY = L_Unlinked,
            WAITLINKTRAINING = L_Unlinked,
            BerUnlockedStop = L_Unlinked,
            STOP = L_Unlinked,
            Off = L_Unlinked,
            Waiting = L_Unlinked,
            Linkup = L_Unlinked,

            Training = L_Training,
            LINKTRAINING = L_Training,
            LINK_TRAINING = L_Training,
            CONNECT = L_Training,
            Initializing = L_Training,

            Trained = L_Linked,
            LINKSUCCESS = L_Linked,
            LinkTraining_Success = L_Linked,
            OPERATING = L_Linked,
            RUN = L_Linked,
            LMEAS = L_Linked,
            MEAS = L_Linked,
            LINKUP = L_Linked,
            ActiveLinkup = L_Linked,
            L0 = L_Linked,
            On = L_Linked,
            CONNECTED = L_Linked,
        }

        /// <summary>
        /// Jitter tolerance state. The numbering follows CmdBase.J_LIM.
        /// </summary>
        public enum JState
        {
            J_None = 0,
            J_Idle = 1,
            J_Measure = 2,
            J_CustomProcessing = 3,
            // Only compared against; nothing sets it.
            Jsr = 4,

            IDLE = J_Idle,
            END = J_Idle,
            Stop = J_Idle,

            MEASURING = J_Measure,
            MEAS = J_Measure,
            JtolStart = J_Measure,
            Retry = J_Measure,

            Recovery = J_CustomProcessing,
        }

        /// <summary>
        /// BER measurement state. The numbering follows CmdBase.B_LIM.
        /// </summary>
        public enum BState
        {
            B_None = 0,
            B_Idle = 1,
            B_Measure = 2,

            BERS_OFF = B_None,

            IDLE = B_Idle,
            STOP = B_Idle,
            Stop = B_Idle,
            Stopping = B_Idle,
            Done = B_Idle,
            NotInProgress = B_Idle,
            COMPLETE = B_Idle,
            BERS_WAITSTART = B_Idle,

            MEASURING = B_Measure,
            Measuring = B_Measure,
            BERMEASURING = B_Measure,
            BUSY = B_Measure,
            GON = B_Measure,
            InProgress = B_Measure,
            ACTIVE = B_Measure,
        }

        private const int TIMER_COUNT = 5;      /* waiting, settling, gaiting, fourth, fifth */

        private static readonly object m_Lock = new object();
        private static Dictionary<String, StateBase> m_States = new Dictionary<String, StateBase>();
        private static Dictionary<String, bool> m_MeasEnable = new Dictionary<String, bool>();
        private static Queue<Action> m_Tasks = new Queue<Action>();
        private static Thread m_Worker = null;
        private static bool m_Busy = false;
        private static Timer[] m_Timers = new Timer[TIMER_COUNT];
        private static int[] m_TimerGen = new int[TIMER_COUNT];

        private static State m_CurrentState = State.S_Idle;
        private static String m_CurrentMeas = null;
        private static LState m_LinkState = LState.L_None;
        // Idle until a jitter tolerance run starts, so that its remote start is taken from the first.
        private static JState m_JtolState = JState.J_Idle;
        private static BState m_BerMeasState = BState.B_None;

        /*************************************/
        /* States                            */
        /*************************************/
        private static String StateKey(State state, String mtype)
        {
            return (int)state + "/" + mtype;
        }

        /// <summary>
        /// A state added again under the same state and measurement name replaces the first.
        /// </summary>
        public static void Add(StateBase state)
        {
            lock (m_Lock) {
                m_States[StateKey(state.GetState(), state.GetMeasType())] = state;
            }
        }

        /// <summary>
        /// Returns null when no state is registered under the pair.
        /// </summary>
        public static StateBase Get(State state, String mtype)
        {
            StateBase st;
            lock (m_Lock) {
                m_States.TryGetValue(StateKey(state, mtype), out st);
            }
            return st;
        }

        private static StateBase GetCurrent()
        {
            return Get(m_CurrentState, m_CurrentMeas);
        }

        public static void SetCurrentState(State state) { m_CurrentState = state; }
        public static State GetCurrentState() { return m_CurrentState; }
        public static String GetCurrentMeas() { return m_CurrentMeas; }

        public static void SetLinkState(LState state) { m_LinkState = state; }
        public static LState GetLinkState() { return m_LinkState; }
        public static void SetJtolState(JState state) { m_JtolState = state; }
        public static JState GetJtolkState() { return m_JtolState; }
        public static void SetBerMeasState(BState state) { m_BerMeasState = state; }
        public static BState GetBerMeasState() { return m_BerMeasState; }

        /// <summary>
        /// A measurement never set is enabled. The controllers' buttons follow at once.
        /// </summary>
        public static void SetMeasEnable(String mtype, bool enable)
        {
            lock (m_Lock) {
                m_MeasEnable[mtype] = enable;
            }
            NotifyState();
        }

        public static bool GetMeasEnable(String mtype)
        {
            bool enable;
            lock (m_Lock) {
                if (!m_MeasEnable.TryGetValue(mtype, out enable)) {
                    enable = true;
                }
            }
            return enable;
        }

        /*************************************/
        /* Events (queued)                   */
        /*************************************/
        public static void Start(String mtype)
        {
            AddTask(delegate {
                m_CurrentMeas = mtype;
                StateBase st = GetCurrent();
                if (st != null) {
                    st.Start();
                }
            });
        }

        /// <summary>
        /// Goes to the running sub-sequence when there is one; its Stop stops the state too.
        /// </summary>
        public static void Stop()
        {
            AddTask(delegate {
                StateBase st = GetCurrent();
                if (st != null) {
                    st.GetCurrentSequence().Stop();
                }
            });
        }

        public static void Unlink(String mtype)
        {
            AddTask(delegate {
                m_CurrentMeas = mtype;
                StateBase st = GetCurrent();
                if (st != null) {
                    st.Unlink();
                }
            });
        }

        public static void CustomEvent(String mtype)
        {
            AddTask(delegate {
                m_CurrentMeas = mtype;
                StateBase st = GetCurrent();
                if (st != null) {
                    st.CustomEvent();
                }
            });
        }

        /*************************************/
        /* Timers (one-shot)                 */
        /*************************************/
        public static void StartWaitingTimer(int interval) { StartTimer(0, interval); }
        public static void StartSettlingTimer(int interval) { StartTimer(1, interval); }
        public static void StartGaitingTimer(int interval) { StartTimer(2, interval); }
        public static void StartFourthTimer(int interval) { StartTimer(3, interval); }
        public static void StartFifthTimer(int interval) { StartTimer(4, interval); }
        // The same, for callers that keep their intervals as uint.
        public static void StartWaitingTimer(uint interval) { StartTimer(0, (int)interval); }
        public static void StartSettlingTimer(uint interval) { StartTimer(1, (int)interval); }
        public static void StartGaitingTimer(uint interval) { StartTimer(2, (int)interval); }
        public static void StartFourthTimer(uint interval) { StartTimer(3, (int)interval); }
        public static void StartFifthTimer(uint interval) { StartTimer(4, (int)interval); }

        /// <summary>
        /// Stops all five timers; a tick already queued but not yet run is dropped too.
        /// </summary>
        public static void StopTimers()
        {
            lock (m_Lock) {
                for (int i = 0; i < TIMER_COUNT; i++) {
                    m_TimerGen[i]++;
                    if (m_Timers[i] != null) {
                        m_Timers[i].Dispose();
                        m_Timers[i] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Starting a timer that is still pending restarts it with the new interval.
        /// </summary>
        private static void StartTimer(int no, int interval)
        {
            lock (m_Lock) {
                int gen = ++m_TimerGen[no];
                if (m_Timers[no] != null) {
                    m_Timers[no].Dispose();
                }
                m_Timers[no] = new Timer(delegate { TimerElapsed(no, gen); }, null, Math.Max(interval, 0), Timeout.Infinite);
            }
        }

        private static void TimerElapsed(int no, int gen)
        {
            AddTask(delegate {
                lock (m_Lock) {
                    if (m_TimerGen[no] != gen) {
                        return;
                    }
                }
                StateBase st = GetCurrent();
                if (st == null) {
                    return;
                }
                // Only the first three are part of StateInterface, which a sub-sequence takes over.
                switch (no) {
                    case 0: st.GetCurrentSequence().WaitingTimer(); break;
                    case 1: st.GetCurrentSequence().SettlingTimer(); break;
                    case 2: st.GetCurrentSequence().GaitingTimer(); break;
                    case 3: st.FourthTimer(); break;
                    case 4: st.FifthTimer(); break;
                }
            });
        }

        /*************************************/
        /* Task queue                        */
        /*************************************/
        private static void AddTask(Action task)
        {
            lock (m_Lock) {
                m_Tasks.Enqueue(task);
                if (m_Worker == null) {
                    m_Worker = new Thread(Worker);
                    m_Worker.IsBackground = true;
                    m_Worker.Name = "Meas";
                    m_Worker.Start();
                }
                Monitor.PulseAll(m_Lock);
            }
        }

        private static void Worker()
        {
            while (true) {
                Action task;
                lock (m_Lock) {
                    while (m_Tasks.Count == 0) {
                        m_Busy = false;
                        Monitor.PulseAll(m_Lock);
                        Monitor.Wait(m_Lock);
                    }
                    task = m_Tasks.Dequeue();
                    m_Busy = true;
                }
                try {
                    task();
                }
                catch (Remotes.RemoteElementException) {
                    // The instrument link is lost: the same handling as ContBase.UpdateModel.
                    Models.RequestStopPlugIn();
                }
                catch (Exception e) {
                    Models.Log.WriteLine("Meas", " *** " + e.ToString());
                }
                NotifyState();
            }
        }

        public static bool isTaskRemain()
        {
            lock (m_Lock) {
                return (m_Tasks.Count > 0) || m_Busy;
            }
        }

        /// <summary>
        /// Waits until every queued task has run. On the UI thread, window messages are pumped
        /// meanwhile so that a task invoking the UI can finish. Called from a task it returns at
        /// once, as that task could never finish first.
        /// </summary>
        public static void FlushTask()
        {
            if (Thread.CurrentThread == m_Worker) {
                return;
            }
            System.Windows.Forms.Form ui = Conts.GetMainView();
            while (isTaskRemain()) {
                if (ui != null && !ui.InvokeRequired) {
                    System.Windows.Forms.Application.DoEvents();
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Tells every controller the current measurement and states.
        /// </summary>
        private static void NotifyState()
        {
            foreach (ContBase cont in Conts.GetConts()) {
                cont.UpdateState(m_CurrentMeas, m_CurrentState, m_LinkState, m_JtolState, m_BerMeasState);
            }
        }

        /// <summary>
        /// Forgets the plug-in's states and settings when it has finished.
        /// </summary>
        internal static void Clear()
        {
            StopTimers();
            lock (m_Lock) {
                m_Tasks.Clear();
                m_States.Clear();
                m_MeasEnable.Clear();
            }
            m_CurrentState = State.S_Idle;
            m_CurrentMeas = null;
            m_LinkState = LState.L_None;
            m_JtolState = JState.J_Idle;
            m_BerMeasState = BState.B_None;
        }
    }
}

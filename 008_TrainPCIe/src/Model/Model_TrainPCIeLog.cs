/*
 * Fetches the LTSSM log from the instrument on a background thread and fills a sortable 16-column
 * table parameter, one row per log entry, while driving a 0–100 progress parameter.
 * GetLtssmLogFromSQA starts a worker under a lock, and only when none is alive. StopGettingLog
 * asks the worker's loop to end after the current row, and FinishThread aborts the worker and
 * waits for it to end. The worker reads the instrument's entry count, skips the entries already in
 * the table, and queries the rest one at a time. Each new entry's elapsed time is written back
 * into the previous row. Two checker methods grade a state change as NO_ERROR or Timeout from the
 * next state and the elapsed time, compared against the "TrainPCIeTimeout" parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using TrainPCIe.Controller;

namespace TrainPCIe.Model
{
    /// <summary>
    /// Model registered under the key passed to the constructor; besides the table and progress
    /// parameters it owns the worker thread and the flags that the worker and the UI-side methods
    /// share.
    /// </summary>
    class Model_TrainPCIeLog : ModelBase, System.IDisposable
    {
        /// <summary>
        /// Serves both as the placeholder text for empty cells and as the checkers' "transition is
        /// fine" result; the lone-row check in the worker compares the State column against it.
        /// </summary>
        private const string NO_ERROR = @"----";
        /// <summary>
        /// Holds the same text as TIMEOUT_MSG, and the checkers return it both for an unexpected
        /// next state and for an elapsed time equal to a timeout, so the result cannot tell these
        /// two cases apart.
        /// </summary>
        private const string WARNING = @"Timeout";
        private const string TIMEOUT_MSG = @"Timeout";

        /// <summary>
        /// The most recently started worker; each method copies it into a local first, so a
        /// replacement made meanwhile does not change the thread being checked or joined.
        /// </summary>
        private Thread m_Thread;
        /// <summary>
        /// Taken only in GetLtssmLogFromSQA, around the "is a worker alive, else start one" step.
        /// </summary>
        private object m_ThreadLock;
        private bool m_Disposed;
        /// <summary>
        /// Set by FinishThread just before Abort and cleared after the thread has ended; the worker
        /// tests it at the top of each loop pass and then clears the whole table and returns.
        /// </summary>
        private bool m_AbortThread;
        /// <summary>
        /// Set by StopGettingLog; the worker tests it after appending a row, clears it and leaves
        /// the loop with the rows fetched so far kept. It is also cleared whenever a new worker
        /// starts.
        /// </summary>
        private bool m_Stopper;
        private List<timeout> m_Timeout;

#region Public Method

        /// <summary>
        /// Column order fixes the indices used everywhere below: 0 Time Stamp, 1 Time Delta, 2
        /// State, 3 Link Speed, 4 Received Preset, 5 Error Count, 6 Use Preset, 7 Preset, 8
        /// Precursor, 9 Cursor, 10 Postcursor, 11 FS, 12 LF, 13 Precoding Request, 14 Precoding
        /// Data, 15 HEX Dump; every row the worker adds has these 16 values in this order.
        /// </summary>
        public Model_TrainPCIeLog( string key )
            : base( false, SyncType.Queue, key )
        {
            {   //LTSSM Log Table
                ParamList param = new ParamList( "LtssmLogTable" );
                param.Sortable( -1 );
                param.SortDescendingOrder( false );
                param.AddElementULong( "Time Stamp", true, ulong.MaxValue, 0, 0, 0, true );
                param.AddElementULong( "Time Delta", true, ulong.MaxValue, 0, 0, 0, true );
                param.AddElementString( "State", true, "----------------", 64 );
                param.AddElementString( "Link Speed", true, "--------", 16 );
                param.AddElementString( "Received Preset", true, "---", 20 );
                param.AddElementString( "Error Count", true, "---", 16 );
                param.AddElementString( "Use Preset", true, "---", 16 );
                param.AddElementString( "Preset", true, "---", 16 );
                param.AddElementString( "Precursor", true, "---", 16 );
                param.AddElementString( "Cursor", true, "---", 16 );
                param.AddElementString( "Postcursor", true, "---", 16 );
                param.AddElementString( "FS", true, "---", 16 );
                param.AddElementString( "LF", true, "---", 16 );
                param.AddElementString( "Precoding Request", true, "---", 16 );
                param.AddElementString( "Precoding Data", true, "---", 16 );
                param.AddElementString( "HEX Dump", true, "--------------------", 256 );
                param.SetScpiSetCommandFormat( ParamBase.ScpiCmdType.QueryCmd, ParamBase.ModType.PCIe, "" );
                param.SetZebra();
                Add( param );
            }
            {   //LTSSM Log ProgressBar
                // UpdateProgress writes whole-number percentages into this parameter as text, from
                // 0 up to 100.
                ParamULong param = new ParamULong( "progressBarLtssmLog", 0, 100, 0, 1 );
                Add( param );
            }

            m_Thread = null;
            m_ThreadLock = new object();
            m_Disposed = false;
            m_AbortThread = false;
            m_Stopper = false;
            m_Timeout = new List<timeout>();
        }

        /// <summary>
        /// Stops any running worker through Dispose(true); a second call returns at once because
        /// m_Disposed is already set.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// FinishThread runs whether disposing is true or false; m_Disposed is set only after the
        /// worker has ended.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if ( m_Disposed ) return;
            FinishThread();
            m_Disposed = true;
        }

        /// <summary>
        /// Aborts a live worker and blocks until it has ended; returns at once when no worker
        /// exists or it has already finished.
        /// </summary>
        public void FinishThread()
        {
            Thread thread = m_Thread;
            if ( ( thread == null ) || ( !thread.IsAlive ) ) return;
            // The flag is raised before Abort so that a worker reaching its loop check first still
            // clears the table and returns; it is lowered only after the thread is dead, so the
            // next worker starts with it false.
            m_AbortThread = true;
            thread.Abort();
            // Off the UI thread a plain Join is used; on the UI thread the wait instead keeps
            // pumping window messages with DoEvents until the thread is no longer alive.
            if ( Conts.GetMainView().InvokeRequired )
            {
                thread.Join();
            }
            else
            {
                while ( thread.IsAlive ) Application.DoEvents();
            }
            m_AbortThread = false;
        }

        /// <summary>
        /// Waits like FinishThread but without aborting or touching any flag, so the worker runs to
        /// its normal end or to a stop request.
        /// </summary>
        public void WaitThread()
        {
            Thread thread = m_Thread;
            if ( ( thread == null ) || ( !thread.IsAlive ) ) return;
            if ( Conts.GetMainView().InvokeRequired )
            {
                thread.Join();
            }
            else
            {
                while ( thread.IsAlive ) Application.DoEvents();
            }
        }

        /// <summary>
        /// Repeated calls while a worker is alive do nothing. The lock keeps two callers from both
        /// seeing no live thread and starting two workers.
        /// </summary>
        public void GetLtssmLogFromSQA()
        {
            lock ( m_ThreadLock )
            {
                Thread thread = m_Thread;
                if ( ( thread == null ) || ( !thread.IsAlive ) )
                {
                    // Cleared before starting, so a stop requested during an earlier run cannot
                    // end the new run on its first row.
                    m_Stopper = false;
                    thread = new Thread( GetLtssmLogFromSQAThread );
                    thread.Start();
                    m_Thread = thread;
                }
            }
        }

        /// <summary>
        /// Worker body: the count query, removal of the placeholder row, fetching of the new
        /// entries, and the progress and list-view updates, with UpdateLogButton called before the
        /// first query and UpdateLogListView at each normal end.
        /// </summary>
        private void GetLtssmLogFromSQAThread()
        {
            // Remember whether the previous entry's state was equalization phase 1 or phase 3;
            // they decide whether the previous row's Error Count column receives this entry's
            // field 5.
            bool pre1  = false;
            bool pre3  = false;

            ParamList LtssmLogTable = GetParamList( "LtssmLogTable" );
            Cont_TrainPCIeLog cont = (Cont_TrainPCIeLog)Conts.GetCont( "TrainPCIeLog" );
            cont.UpdateLogButton();
            //Send query
            string respose = "";
            try
            {
                respose = Query( ":LTR:STAT:LOGC?", ParamBase.ModType.PCIe, 30 * 1000 );
            }
            catch ( Remotes.RemoteElementException )
            {
            }
            // Only entries not yet in the table are fetched. For example, 120 on the instrument
            // with 100 rows shown leaves 20. No reply, or none from an ED, counts as no log.
            int validLogCountInSQA;
            int.TryParse( respose, out validLogCountInSQA );
            int currentLogCount = LtssmLogTable.GetItemsSize();
            // A lone placeholder row stands for an empty log and is not counted as an entry.
            if ( ( currentLogCount == 1 ) && ( LtssmLogTable.GetItem( 0, 0 ) == "0" ) && ( LtssmLogTable.GetItem( 2, 0 ) == NO_ERROR ) )
            {
                ClearListItems( "LtssmLogTable" );
                currentLogCount = 0;
            }
            if ( currentLogCount > 0 )
            {
                validLogCountInSQA -= currentLogCount;
            }
            // Progress restarts at 0 before the early return as well as before fetching.
            UpdateProgress( 0 );
            if ( validLogCountInSQA <= 0 )
            {//Back if no log
                // With nothing new, existing rows are kept untouched; an empty table gets one
                // placeholder row, the same shape the lone-row check above removes on the next
                // run.
                if ( LtssmLogTable.GetItemsSize() <= 0 )
                {
                    LtssmLogTable.AddItem( new object[] { "0", "0", NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, "--------------------" } );
                }
                cont.UpdateLogListView();
                return;
            }

            //Get log
            for ( int i = 0; i < validLogCountInSQA; i++ )
            {
                // Checked before each query, so an abort discards every row, including rows that
                // were in the table before this run.
                if ( m_AbortThread )
                {//Back immediately if abort
                    ClearListItems( "LtssmLogTable" );
                    return;
                }
                // Indices are requested from the highest down to 0: with 20 new entries, the
                // queries ask for 19, 18, … 0, and rows are appended in that order.
                respose = Query( @":LTR:STAT:LOGL? " + ( validLogCountInSQA - 1 - i ), ParamBase.ModType.PCIe, 2000 );
                string[] logs = respose.Split( new char[] { ',' } );
                // A reply with fewer than 15 comma-separated fields is not parsed and becomes a
                // placeholder row instead; fields 0 through 14 are used below.
                if ( logs.Length >= 15 )
                {
                    // Field 0 must be an unsigned integer or ulong.Parse throws; it is multiplied
                    // by 4, so "250" gives 1000.
                    ulong ticks = ulong.Parse( logs[ 0 ] ) * 4;
                    string timestamp = @"0";
                    // Index of the row that was last before this entry is appended; -1 on an empty
                    // table, in which case no delta is written.
                    int lastStatusIndex = LtssmLogTable.GetItemsSize() - 1;
                    if ( lastStatusIndex >= 0 )
                    { //calc diff
                        // The previous row's Time Stamp is read back as text; placeholder rows
                        // hold "0", so an entry following one gets its whole stamp as the delta.
                        ulong last_ticks = ulong.Parse( LtssmLogTable.GetItem( 0, lastStatusIndex ) );
                        while ( ticks < last_ticks ) ticks += 2147483648;
                        ulong diff_nsec = ticks - last_ticks;
                        // The delta goes into the previous row, so each row's Time Delta is the
                        // gap to the row after it, and the newest row keeps "0" until a later
                        // fetch appends after it.
                        LtssmLogTable.SetItem( 1, lastStatusIndex, diff_nsec.ToString() );
                    }
                    string stampNsec = ticks.ToString();
                    // RECOVERY_RCVR_LOCK rows keep only state, link speed, fields 13 and 14, and
                    // the hex dump (field 3); columns 4 to 12 are filled with NO_ERROR.
                    if ( logs[ 1 ] == "RECOVERY_RCVR_LOCK" )
                    { //Overwrite with NO_ERROR
                        LtssmLogTable.AddItem( new object[] { stampNsec, timestamp, logs[ 1 ], logs[ 2 ], NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, logs[ 13 ], logs[ 14 ], logs[ 3 ] } );
                        // pre1 and pre3 cannot both be true, so this writes the previous row's
                        // Error Count only when that row was phase 3.
                        if ( lastStatusIndex >= 0 && ( !pre1 ) )
                        {
                            if ( pre3 ) LtssmLogTable.SetItem( 5, lastStatusIndex, logs[ 5 ] );
                        }
                    }
                    else
                    {
                        // Only the exact values "1" and "0" in fields 4 and 6 get a direction or
                        // mode suffix; any other value is shown as received.
                        if ( logs[ 4 ] == @"1" ) logs[ 4 ] = logs[ 4 ] + @" (MP1900A <== DUT)";
                        else if ( logs[ 4 ] == @"0" ) logs[ 4 ] = logs[ 4 ] + @" (MP1900A ==> DUT)";
                        if ( logs[ 6 ] == @"1" ) logs[ 6 ] = logs[ 6 ] + @" (Preset)";
                        else if ( logs[ 6 ] == @"0" ) logs[ 6 ] = logs[ 6 ] + @" (Cursor)";
                        // A preset number gains a "P" prefix, so "3" becomes "P3", while the
                        // placeholder "----" is left as is.
                        if ( logs[ 7 ] != NO_ERROR ) logs[ 7 ] = @"P" + logs[ 7 ];

                        // Error Count starts as "----" here; it is filled by the next entry's
                        // field 5 unless this entry is phase 1, whose row keeps "----".
                        LtssmLogTable.AddItem( new object[] { stampNsec, timestamp, logs[ 1 ], logs[ 2 ], logs[ 4 ], "----", logs[ 6 ], logs[ 7 ], logs[ 8 ], logs[ 9 ], logs[ 10 ], logs[ 11 ], logs[ 12 ], logs[ 13 ], logs[ 14 ], logs[ 3 ] } );
                        if ( lastStatusIndex >= 0 && ( !pre1 ) )
                        {
                            // Field 5 of this entry is never shown in its own row; it becomes the
                            // Error Count of the row before it.
                            LtssmLogTable.SetItem( 5, lastStatusIndex, logs[ 5 ] );
                        }
                    }
                    // Set after the row is added, so the next pass sees this entry's state as the
                    // previous one.
                    pre1 = ( logs[ 1 ] == @"RECOVERY_EQUALIZATION_PHASE1" );
                    pre3 = ( logs[ 1 ] == @"RECOVERY_EQUALIZATION_PHASE3" );
                }
                else
                {
                        LtssmLogTable.AddItem( new object[] { "0", "0", NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, NO_ERROR, "--------------------" } );
                }

                // Integer percentage after each row: row 3 of 7 gives 300 / 7 = 42, and the last
                // row gives exactly 100.
                UpdateProgress( 100 * ( i + 1 ) / validLogCountInSQA );
                // The list view is refreshed per row only for the first 64 rows; the
                // UpdateLogListView call after the loop shows the rest.
                if ( i < 64 ) cont.UpdateListView( "LtssmLogTable" );
                // Checked after the row is stored and progress updated, so a stop keeps every row
                // fetched up to and including this one.
                if ( m_Stopper )
                {
                    m_Stopper = false;
                    break;
                }
            }
            cont.UpdateLogListView();
            UpdateProgress( 0 );
        }

        /// <summary>
        /// Looks up the progress parameter and controller through the Models and Conts registries
        /// under the key "TrainPCIeLog", sets the value as text and asks that controller to redraw
        /// the bar; it is called from the worker thread.
        /// </summary>
        private void UpdateProgress( int num )
        {
            ParamNum pNum = Models.GetParamNum( "TrainPCIeLog", "progressBarLtssmLog" );
            ContBase cont = Conts.GetCont( "TrainPCIeLog" );
            pNum.SetText( num.ToString() );
            cont.UpdateView( "progressBarLtssmLog", true );
        }

        /// <summary>
        /// Only raises the flag; the worker finishes its current row before it notices.
        /// </summary>
        public void StopGettingLog()
        {
            m_Stopper = true;
        }

        /// <summary>
        /// For each adjacent pair of rows, passes row i-1's state, row i's state and row i-1's Time
        /// Delta (the gap to row i) to a checker, and writes the result into column 11 of row i-1;
        /// the last row gets no result. LoopbackThrough equal to "1" selects CompLtssmStateRec, and
        /// any other value selects CompLtssmStateCfg.
        /// </summary>
        private void CheckLtssmState( ParamList LtssmLogTable )
        {
            string speed = Models.GetParamEnum("TrainPCIe", "OperationBitrate").ToString();
            string loopback_through = Models.GetParamEnum("TrainPCIe", "LoopbackThrough").ToString();
            string current = "";
            string next = "";
            string diff_time_ns = "";
            current = LtssmLogTable.GetItem(2, 0);
            for (int i = 1; i < LtssmLogTable.GetItemsSize(); i++)
            {
                next = LtssmLogTable.GetItem(2, i);
                diff_time_ns = LtssmLogTable.GetItem(1, i - 1);
                string result = (loopback_through == "1") ? CompLtssmStateRec(current, next, diff_time_ns) : CompLtssmStateCfg(current, next, diff_time_ns);
                LtssmLogTable.SetItem(11, i - 1, result);
                current = next;
            }
        }

        /// <summary>
        /// Grades one transition for the non-"1" LoopbackThrough setting. States named in the long
        /// case list are Timeout whenever they are the current state; the others are Timeout when
        /// the elapsed time exactly equals their timeout, or when the next state is neither the
        /// same state nor an allowed successor; anything unlisted gives NO_ERROR.
        /// </summary>
        private string CompLtssmStateCfg(string current, string next, string diff_time_ns)
        {
            // double.Parse throws on non-numeric text, both here for the delta and below for each
            // parameter value.
            double diff_time = double.Parse(diff_time_ns);
            // Only the timeouts multiplied by this factor are on the same scale as the table's
            // deltas; e.g. a PollingActiveTimeout of 12 becomes 12000000, and a delta of exactly
            // 12000000 is then reported as Timeout.
            double unit = 1000000;
            double detquiettimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "DetectQuietTimeout").ToString());
            double pollingcfgtimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "PollingCfgTimeout").ToString()) * unit;
            double pollingacttimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "PollingActiveTimeout").ToString()) * unit;
            double cfglanenumwaittimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgLanenumWaitTimeout").ToString());
            double cfglinkwidthaccepttimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgLinkwidthAcceptTimeout").ToString());
            double cfglinkwidthstarttimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgLinkwidthStartTimeout").ToString()) * unit;
            double cfgcompletetimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgCompleteTimeout").ToString());
            double cfgidletimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgIdleTimeout").ToString());
            double recoverycfgtimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryCfgTimeout").ToString());
            double recoveryspeedtimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoverySpeedTimeout").ToString());
            double rcvrlocktimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryRcvrLockTimeout").ToString());
            double eqphase2timeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase2Timeout").ToString());
            double eqphase1timeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase1Timeout").ToString());
            double recoveryidletimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryIdleTimeout").ToString());
            double eqphase3timeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase3Timeout").ToString());
            double eqphase0roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase0RootTimeout").ToString());
            double eqphase1roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase1RootTimeout").ToString());
            double eqphase2roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase2RootTimeout").ToString());
            double eqphase3roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase3RootTimeout").ToString());
            double loopbackentryexittimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "LoopbackEntryExitTimeout").ToString());
            double loopbackentryactivetimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "LoopbackEntryActiveTimeout").ToString()) * unit ;
            double hotresettimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "HotresetTimeout").ToString());
            double disabletimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "DisableTimeout").ToString());
            switch (current)
            {
                case "INITIAL":
                case "DETECT_QUIET":
                    return NO_ERROR;
                case "DETECT_ACTIVE":
                    // DETECT_ACTIVE has no time check; it may only repeat or move to one of the
                    // two POLLING_ACTIVE states.
                    if ((next != current) && (next != "POLLING_ACTIVE_TS1") && (next != "POLLING_ACTIVE_EQTS1")) return WARNING;
                    break;
                case "POLLING_ACTIVE_TS1":
                case "POLLING_ACTIVE_EQTS1":
                    // An exact equality test on doubles, so a delta even one unit off the timeout
                    // does not count.
                    if (diff_time == pollingacttimeout) return WARNING;
                    if ((next != current) && (next != "POLLING_CONFIGURATION")) return WARNING;
                    break;
                case "POLLING_CONFIGURATION":
                    if (diff_time == pollingcfgtimeout) return WARNING;
                    if ((next != current) && (next != "CONFIGURATION_LINKWIDTH_START")) return WARNING;
                    break;
                case "CONFIGURATION_LINKWIDTH_START":
                    if (diff_time == cfglinkwidthstarttimeout) return WARNING;
                    // In this mode link-width start may move straight to a loopback entry lead
                    // state, instead of continuing through the configuration chain.
                    if ((next != current) && (next != "LOOPBACK_ENTRY_LEAD_TS1") && (next != "LOOPBACK_ENTRY_LEAD_EQTS1")) return WARNING;
                    break;
                // In this mode every one of these states is reported as Timeout when it is the
                // current state, including L0 and all recovery states, whatever comes next.
                case "POLLING_COMPLIANCE_PATTERN(CP)":
                case "POLLING_COMPLIANCE_CHANGE":
                case "POLLING_COMPLIANCE_EXIT":
                case "POLLING_COMPLIANCE_PATTERN(MCP)":
                case "CONFIGURATION_LINKWIDTH_ACCEPT":
                case "CONFIGURATION_LANE_WAIT":
                case "CONFIGURATION_LANE_ACCEPT":
                case "CONFIGURATION_COMPLETE":
                case "CONFIGURATION_LANE_WAIT_MTS":
                case "CONFIGURATION_LANE_ACCEPT_MTS":
                case "CONFIGURATION_COMPLETE_MTS":
                case "CONFIGURATION_IDLE":
                case "RECOVERY_RCVR_LOCK":
                case "RECOVERY_SPEED":
                case "RECOVERY_RCVR_CFG_TS2":
                case "RECOVERY_RCVR_CFG_EQTS2":
                case "RECOVERY_IDLE":
                case "RECOVERY_EQUALIZATION_PHASE0":
                case "RECOVERY_EQUALIZATION_PHASE1":
                case "RECOVERY_EQUALIZATION_PHASE2":
                case "RECOVERY_EQUALIZATION_PHASE3":
                case "L0":
                case "LOOPBACK_EXIT_LEAD":
                case "LOOPBACK_ENTRY_FOLLOWER":
                case "LOOPBACK_ACTIVE_FOLLOWER":
                case "LOOPBACK_EXIT_FOLLOWER":
                    return WARNING;
                // The three loopback entry lead states may move among one another or to
                // LOOPBACK_ACTIVE_LEAD; any other next state is Timeout.
                case "LOOPBACK_ENTRY_LEAD_TS1":
                case "LOOPBACK_ENTRY_LEAD_EQTS1":
                case "LOOPBACK_ENTRY_LEAD_CHANGE":
                    if (diff_time == loopbackentryactivetimeout) return WARNING;
                    if ((next != current) && (next != "LOOPBACK_ACTIVE_LEAD") && (next != "LOOPBACK_ENTRY_LEAD_TS1") && (next != "LOOPBACK_ENTRY_LEAD_EQTS1") && (next != "LOOPBACK_ENTRY_LEAD_CHANGE")) return WARNING;
                    break;
                // Once in LOOPBACK_ACTIVE_LEAD, any change of state is Timeout.
                case "LOOPBACK_ACTIVE_LEAD":
                    if (next != current) return WARNING;
                    break;
            }
            return NO_ERROR;
        }

        /// <summary>
        /// Grades one transition when LoopbackThrough is "1", following the configuration chain
        /// through L0 and recovery. Nearly every timeout is scaled by 1000000; LoopbackEntryExit,
        /// Hotreset, DetectQuiet and Disable are read unscaled and are not compared.
        /// </summary>
        private string CompLtssmStateRec(string current, string next, string diff_time_ns)
        {
            double diff_time = double.Parse(diff_time_ns);
            double unit = 1000000;
            double detquiettimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "DetectQuietTimeout").ToString());
            double pollingcfgtimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "PollingCfgTimeout").ToString()) * unit;
            double pollingacttimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "PollingActiveTimeout").ToString()) * unit;
            double cfglanenumwaittimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgLanenumWaitTimeout").ToString()) * unit;
            double cfglinkwidthaccepttimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgLinkwidthAcceptTimeout").ToString()) * unit;
            double cfglinkwidthstarttimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgLinkwidthStartTimeout").ToString()) * unit;
            double cfgcompletetimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgCompleteTimeout").ToString()) * unit;
            double cfgidletimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgIdleTimeout").ToString()) * unit;
            double recoverycfgtimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryCfgTimeout").ToString()) * unit;
            double recoveryspeedtimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoverySpeedTimeout").ToString()) * unit;
            double rcvrlocktimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryRcvrLockTimeout").ToString()) * unit;
            double eqphase2timeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase2Timeout").ToString()) * unit;
            double eqphase1timeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase1Timeout").ToString()) * unit;
            double recoveryidletimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryIdleTimeout").ToString()) * unit;
            double eqphase3timeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase3Timeout").ToString()) * unit;
            double eqphase0roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase0RootTimeout").ToString()) * unit;
            double eqphase1roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase1RootTimeout").ToString()) * unit;
            double eqphase2roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase2RootTimeout").ToString()) * unit;
            double eqphase3roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase3RootTimeout").ToString()) * unit;
            double loopbackentryexittimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "LoopbackEntryExitTimeout").ToString());
            double loopbackentryactivetimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "LoopbackEntryActiveTimeout").ToString()) * unit;
            double hotresettimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "HotresetTimeout").ToString());
            double disabletimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "DisableTimeout").ToString());

            switch (current)
            {
                case "INITIAL":
                case "DETECT_QUIET":
                    return NO_ERROR;
                case "DETECT_ACTIVE":
                    if ((next != current) && (next != "POLLING_ACTIVE_TS1") && (next != "POLLING_ACTIVE_EQTS1")) return WARNING;
                    break;
                case "POLLING_ACTIVE_TS1":
                case "POLLING_ACTIVE_EQTS1":
                    if (diff_time == pollingacttimeout) return WARNING;
                    if ((next != current) && (next != "POLLING_CONFIGURATION")) return WARNING;
                    break;
                case "POLLING_CONFIGURATION":
                    if (diff_time == pollingcfgtimeout) return WARNING;
                    if ((next != current) && (next != "CONFIGURATION_LINKWIDTH_START")) return WARNING;
                    break;
                case "CONFIGURATION_LINKWIDTH_START":
                    if (diff_time == cfglinkwidthstarttimeout) return WARNING;
                    if ((next != current) && (next != "CONFIGURATION_LINKWIDTH_ACCEPT")) return WARNING;
                    break;
                case "CONFIGURATION_LINKWIDTH_ACCEPT":
                    if (diff_time == cfglinkwidthaccepttimeout) return WARNING;
                    if ((next != current) && (next != "CONFIGURATION_LANE_WAIT")) return WARNING;
                    break;
                case "CONFIGURATION_LANE_WAIT":
                    if (diff_time == cfglanenumwaittimeout) return WARNING;
                    if ((next != current) && (next != "CONFIGURATION_LANE_ACCEPT")) return WARNING;
                    break;
                case "CONFIGURATION_LANE_ACCEPT":
                    // Lane accept has no time check; it may only repeat or go on to
                    // CONFIGURATION_COMPLETE.
                    if ((next == current) || (next == "CONFIGURATION_COMPLETE")) break;
                    else return WARNING;
                case "CONFIGURATION_COMPLETE":
                    if (diff_time == cfgcompletetimeout) return WARNING;
                    if ((next != current) && (next != "CONFIGURATION_IDLE")) return WARNING;
                    break;
                case "CONFIGURATION_LANE_WAIT_MTS":
                    if (diff_time == cfglanenumwaittimeout) return WARNING;
                    if ((next != current) && (next != "CONFIGURATION_LANE_ACCEPT_MTS")) return WARNING;
                    break;
                case "CONFIGURATION_LANE_ACCEPT_MTS":
                    if ((next == current) || (next == "CONFIGURATION_COMPLETE_MTS")) break;
                    else return WARNING;
                case "CONFIGURATION_COMPLETE_MTS":
                    if (diff_time == cfgcompletetimeout) return WARNING;
                    if ((next != current) && (next != "CONFIGURATION_IDLE")) return WARNING;
                    break;
                case "CONFIGURATION_IDLE":
                    if (diff_time == cfgidletimeout) return WARNING;
                    if ((next != current) && (next != "L0")) return WARNING;
                    break;
                case "L0":
                    // L0 may only repeat or enter RECOVERY_RCVR_LOCK, and it has no time check.
                    if ((next == current) || (next == "RECOVERY_RCVR_LOCK")) break;
                    else return WARNING;
                case "RECOVERY_RCVR_LOCK":
                    if (diff_time == rcvrlocktimeout) return WARNING;
                    // Receiver lock may go to either configuration state or straight to
                    // equalization phase 0 or phase 1.
                    if ((next != current) && (next != "RECOVERY_RCVR_CFG_TS2") && (next != "RECOVERY_RCVR_CFG_EQTS2") && (next != "RECOVERY_EQUALIZATION_PHASE0") && (next != "RECOVERY_EQUALIZATION_PHASE1")) return WARNING;
                    break;
                case "RECOVERY_SPEED":
                    if (diff_time == recoveryspeedtimeout) return WARNING;
                    if ((next != current) && (next != "RECOVERY_RCVR_LOCK")) return WARNING;
                    break;
                case "RECOVERY_EQUALIZATION_PHASE0":
                    // Phase 0 is compared only with the root-side timeout, while phases 1 to 3
                    // below match either of two timeouts.
                    if (diff_time == eqphase0roottimeout) return WARNING;
                    if ((next != current) && (next != "RECOVERY_RCVR_LOCK") && (next != "RECOVERY_EQUALIZATION_PHASE1")) return WARNING;
                    break;
                case "RECOVERY_EQUALIZATION_PHASE1":
                    if (diff_time == eqphase1roottimeout || diff_time == eqphase1timeout) return WARNING;
                    if ((next != current) && (next != "RECOVERY_RCVR_LOCK") && (next != "RECOVERY_EQUALIZATION_PHASE2")) return WARNING;
                    break;
                case "RECOVERY_EQUALIZATION_PHASE2":
                    if (diff_time == eqphase2roottimeout || diff_time == eqphase2timeout) return WARNING;
                    if ((next != current) && (next != "RECOVERY_RCVR_LOCK") && (next != "RECOVERY_EQUALIZATION_PHASE3")) return WARNING;
                    break;
                case "RECOVERY_EQUALIZATION_PHASE3":
                    if (diff_time == eqphase3roottimeout || diff_time == eqphase3timeout) return WARNING;
                    // Phase 3 may also jump straight to the recovery configuration states; phases
                    // 0 to 2 may only advance one phase or fall back to receiver lock.
                    if ((next != current) && (next != "RECOVERY_RCVR_LOCK") && (next != "RECOVERY_RCVR_CFG_TS2") && (next != "RECOVERY_RCVR_CFG_EQTS2")) return WARNING;
                    break;
                case "RECOVERY_RCVR_CFG_TS2":
                case "RECOVERY_RCVR_CFG_EQTS2":
                    if (diff_time == recoverycfgtimeout) return WARNING;
                    // The recovery configuration states may branch to speed change, idle or any
                    // loopback entry lead state.
                    if ((next != current) && (next != "RECOVERY_SPEED") && (next != "RECOVERY_IDLE") && (next != "LOOPBACK_ENTRY_LEAD_TS1") && (next != "LOOPBACK_ENTRY_LEAD_EQTS1") && (next != "LOOPBACK_ENTRY_LEAD_CHANGE")) return WARNING;
                    break;
                case "RECOVERY_IDLE":
                    if (diff_time == recoveryidletimeout) return WARNING;
                    if ((next != current) && (next != "L0")) return WARNING;
                    break;
                case "POLLING_COMPLIANCE_PATTERN(CP)":
                case "POLLING_COMPLIANCE_CHANGE":
                case "POLLING_COMPLIANCE_EXIT":
                case "POLLING_COMPLIANCE_PATTERN(MCP)":
                case "LOOPBACK_EXIT_LEAD":
                case "LOOPBACK_ENTRY_FOLLOWER":
                case "LOOPBACK_ACTIVE_FOLLOWER":
                case "LOOPBACK_EXIT_FOLLOWER":
                    return WARNING;
                case "LOOPBACK_ENTRY_LEAD_TS1":
                case "LOOPBACK_ENTRY_LEAD_EQTS1":
                case "LOOPBACK_ENTRY_LEAD_CHANGE":
                    if (diff_time == loopbackentryactivetimeout) return WARNING;
                    if ((next != current) && (next != "LOOPBACK_ACTIVE_LEAD") && (next != "LOOPBACK_ENTRY_LEAD_CHANGE") && (next != "LOOPBACK_ENTRY_LEAD_TS1") && (next != "LOOPBACK_ENTRY_LEAD_EQTS1")) return WARNING;
                    break;
                case "LOOPBACK_ACTIVE_LEAD":
                    if (next != current) return WARNING;
                    break;
                // Unknown state names give NO_ERROR, the same as a case that breaks out of the
                // switch.
                default:
                    return NO_ERROR;
            }
            return NO_ERROR;
        }
        #endregion Public Method

        #region Timeout
        /// <summary>
        /// Pairs a text key with a numeric value; m_Timeout is the list meant to hold these pairs.
        /// </summary>
        private class timeout
        {
            public string m_Key;
            public double m_Value;
            private timeout(string key, double val)
            {
                m_Key = key; m_Value = val;
            }
        }

        /// <summary>
        /// Reads the same 23 timeout parameters as the checkers, parsing each with double.Parse and
        /// applying no 1000000 scaling; a value that is not numeric throws FormatException.
        /// </summary>
        private void setTimeout()
        {
            double unit = 1000000;
            double detquiettimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "DetectQuietTimeout").ToString());
            double pollingcfgtimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "PollingCfgTimeout").ToString());
            double pollingacttimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "PollingActiveTimeout").ToString());
            double cfglanenumwaittimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgLanenumWaitTimeout").ToString());
            double cfglinkwidthaccepttimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgLinkwidthAcceptTimeout").ToString());
            double cfglinkwidthstarttimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgLinkwidthStartTimeout").ToString());
            double cfgcompletetimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgCompleteTimeout").ToString());
            double cfgidletimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "CfgIdleTimeout").ToString());
            double recoverycfgtimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryCfgTimeout").ToString());
            double recoveryspeedtimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoverySpeedTimeout").ToString());
            double rcvrlocktimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryRcvrLockTimeout").ToString());
            double eqphase2timeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase2Timeout").ToString());
            double eqphase1timeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase1Timeout").ToString());
            double recoveryidletimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryIdleTimeout").ToString());
            double eqphase3timeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase3Timeout").ToString());
            double eqphase0roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase0RootTimeout").ToString());
            double eqphase1roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase1RootTimeout").ToString());
            double eqphase2roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase2RootTimeout").ToString());
            double eqphase3roottimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "RecoveryEqPhase3RootTimeout").ToString());
            double loopbackentryexittimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "LoopbackEntryExitTimeout").ToString());
            double loopbackentryactivetimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "LoopbackEntryActiveTimeout").ToString());
            double hotresettimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "HotresetTimeout").ToString());
            double disabletimeout = double.Parse(Models.GetParamNum("TrainPCIeTimeout", "DisableTimeout").ToString());
        }
        #endregion
    }
}

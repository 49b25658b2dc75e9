/*
 * Reads the LTSSM state log from the instrument on a background thread and fills a table that a
 * controller displays. StartLtssmLogReading signals and joins any earlier reader, then starts
 * LtssmLogReadingThreadProc. When no counts are stored yet, the thread first queries the per-lane
 * entry counts. It then walks each lane's entries from the last index down to zero, merges the two
 * lanes by timestamp into rows, and saves its positions after every row so a stopped read can
 * resume. In two-lane mode, the last hex byte of each dump decides whether a lane is marked as
 * waiting for the other, and StopLtssmLogReading only signals the event that the thread polls
 * between rows.
 */
using System;
using System.Globalization;
using System.IO.Compression;
using System.Linq;

using Framework;
using Framework.Param;

using TrainUSB.Controller;

namespace TrainUSB.Model
{
    /// <summary>
    /// Holds two row tables, one for single-lane and one for two-lane logs, plus per-lane counts,
    /// read positions and a progress percentage, all as named parameters that the reader thread
    /// reads and writes.
    /// </summary>
    class ModelTrainUsbLtssmLog : ModelTrainUsbBase
    {
        /// <summary>
        /// Multiplier from a raw device timestamp to the stored Time value: a raw 250 becomes 1000.
        /// </summary>
        const int TIMESTAMP_WEIGHTING = 4;

        /// <summary>
        /// The log count (:LTR:STAT:LOGC?) and log line (:LTR:STAT:LOGL?) queries go to the module
        /// that takes the other :LTR: commands.
        /// </summary>
        const ParamBase.ModType MOD_SCPI_LTSSM_LOG_COUNT = ParamBase.ModType.USBA;
        const ParamBase.ModType MOD_SCPI_LTSSM_LOG = ParamBase.ModType.USBA;

        /// <summary>
        /// Stays set after the thread ends, which is how StartLtssmLogReading knows to join an
        /// earlier reader before starting another.
        /// </summary>
        System.Threading.Thread m_LtssmLogReadingThread = null;
        /// <summary>
        /// Reset before each new thread so that a leftover signal does not end the new reader at
        /// once.
        /// </summary>
        System.Threading.AutoResetEvent m_StopRequestEvent = new System.Threading.AutoResetEvent(false);

        public ModelTrainUsbLtssmLog(string key)
            : base(false, SyncType.DEFAULT, key)
        {
            {
                // Single-lane table, whose columns the thread addresses by index: 0 time, 1 delta
                // time, 2 state, 3 speed, 4 hex dump.
                ParamList paramList = new ParamList("LtssmLogTable_x1");
                paramList.Sortable(-1);
                paramList.SortDescendingOrder(false);
                paramList.AddElementULong("Time[ns]", true, ulong.MaxValue, 0UL, 0UL, 0UL, true);
                paramList.AddElementULong("Delta Time[ns]", true, ulong.MaxValue, 0UL, 0UL, 0UL, true);
                paramList.AddElementString("State", true, "----------------", 64);
                paramList.AddElementString("Speed[GT/s]", true, "--------", 16);
                paramList.AddElementString("HEX Dump", true, "--------------------", 256);
                paramList.SetZebra();
                Add(paramList);
            }

            {
                // Two-lane table: columns 2 and 3 hold the Lane0 and Lane1 states, which the
                // thread reads back by index to fill a stale lane.
                ParamList paramList = new ParamList("LtssmLogTable_x2");
                paramList.Sortable(-1);
                paramList.SortDescendingOrder(false);
                paramList.AddElementULong("Time[ns]", true, ulong.MaxValue, 0UL, 0UL, 0UL, true);
                paramList.AddElementULong("Delta Time[ns]", true, ulong.MaxValue, 0UL, 0UL, 0UL, true);
                paramList.AddElementString("State(Lane0)", true, "----------------", 64);
                paramList.AddElementString("State(Lane1)", true, "----------------", 64);
                paramList.AddElementString("Speed[GT/s]", true, "--------", 16);
                paramList.AddElementString("HEX Dump(Lane0)", true, "--------------------", 256);
                paramList.AddElementString("HEX Dump(Lane1)", true, "--------------------", 256);
                paramList.SetZebra();
                Add(paramList);
            }

            // A count of 0 on both lanes means the counts have not been read yet, and the thread
            // then queries them.
            Add(new ParamLong("LtssmLogCount 1", 0, 16384, 0, 1));
            // Next entry index to read on lane 1, counting down; -1 means the lane is finished.
            Add(new ParamLong("LtssmLogPosition 1", -1, 16384, -1, 1));

            Add(new ParamLong("LtssmLogCount 2", 0, 16384, 0, 1));
            Add(new ParamLong("LtssmLogPosition 2", -1, 16384, -1, 1));

            // Percentage of all entries on both lanes that have been turned into rows.
            Add(new ParamULong("LtssmLogProgress", 0, 100, 0, 1));
        }

        public void StartLtssmLogReading()
        {
            // An earlier thread, running or ended, is signaled and joined first so the new reader
            // does not overlap the old one on the same table.
            if (null != m_LtssmLogReadingThread)
            {
                StopLtssmLogReading();
                // The old thread may be waiting for the UI thread to update the view, so the UI
                // thread handles its messages while it waits for the old thread to end.
                System.Windows.Forms.Form mainView = Conts.GetMainView();
                while (!m_LtssmLogReadingThread.Join(1))
                {
                    // DoEvents runs only when this method is called on the main view's own thread.
                    if (mainView != null && !mainView.InvokeRequired)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }

            m_StopRequestEvent.Reset();
            m_LtssmLogReadingThread = new System.Threading.Thread(LtssmLogReadingThreadProc);
            m_LtssmLogReadingThread.Start();
        }

        public void StopLtssmLogReading()
        {
            // Does nothing when no thread was started or it has already ended; a running thread
            // sees the signal only after finishing its current row.
            if (null != m_LtssmLogReadingThread && m_LtssmLogReadingThread.IsAlive)
            {
                m_StopRequestEvent.Set();
            }
        }

        private void LtssmLogReadingThreadProc()
        {
            ContTrainUsbLtssmLog cont = Conts.GetCont("USBLinkTraining_LTSSMLog") as ContTrainUsbLtssmLog;

            // The mode is read once, so the table and the lane handling stay fixed for the whole
            // run.
            bool x2 = isX2Mode();
            string listName = x2 ? "LtssmLogTable_x2" : "LtssmLogTable_x1";
            ParamList logTable = GetParamList(listName);

            ModelTrainUsbResult modelTrainResult = (ModelTrainUsbResult)Models.GetModel("USBLinkTraining_Result");

            // Paired with the false call at the end of this method, which runs after the loop
            // finishes or is stopped.
            cont.UpdateLtssmLogReadingState(true);

            int logCount1 = (int)GetParamNum("LtssmLogCount 1").GetValue();
            int logCount2 = (int)GetParamNum("LtssmLogCount 2").GetValue();
            // Only a fresh read queries the counts; after a stop, the saved counts and positions
            // are kept, so the next start continues from the next unread entry.
            if (0 == logCount1 && 0 == logCount2)
            {
                logCount1 = int.Parse(Query(":LTR:STAT:LOGC? 1", MOD_SCPI_LTSSM_LOG_COUNT, 30000u));
                GetParamNum("LtssmLogCount 1").SetValue(logCount1);
                // Reading starts at the last entry index, count minus one; a count of 0 gives -1,
                // so that lane is skipped entirely.
                GetParamNum("LtssmLogPosition 1").SetValue(logCount1 - 1);

                string usb31Specification = Models.GetParamEnum("USBLinkTraining_Config", "Usb31Specification").ToString();
                if (x2)
                {
                    logCount2 = int.Parse(Query(":LTR:STAT:LOGC? 2", MOD_SCPI_LTSSM_LOG_COUNT, 30000u));
                }
                else
                {
                    // Single-lane mode reads lane 1 only, and position 2 becomes -1.
                    logCount2 = 0;
                }
                GetParamNum("LtssmLogCount 2").SetValue(logCount2);
                GetParamNum("LtssmLogPosition 2").SetValue(logCount2 - 1);
            }

            int logPosition1 = (int)GetParamNum("LtssmLogPosition 1").GetValue();
            int logPosition2 = (int)GetParamNum("LtssmLogPosition 2").GetValue();

            // Index of the last row already in the table, or -1 when it is empty. It is used to
            // fix up that row's delta and fill stale lanes, also across a resumed read.
            int logIndex = logTable.GetItemsSize() - 1;

            while (logPosition1 >= 0 || logPosition2 >= 0)
            {
                //  Query log from device
                LtssmLogFileEntry logEntry;
                // With one lane exhausted, the other lane's next entry is taken directly; lane 2
                // replies always go to the Lane1 fields.
                if (logPosition1 < 0)
                {
                    string rep = Query(string.Format(":LTR:STAT:LOGL? {0},{1}", 2, logPosition2), MOD_SCPI_LTSSM_LOG, 30000u);
                    logEntry = LtssmLogFileEntry.CreateEntryLane1(rep);
                    logPosition2--;
                }
                else if (logPosition2 < 0)
                {
                    string rep = Query(string.Format(":LTR:STAT:LOGL? {0},{1}", 1, logPosition1), MOD_SCPI_LTSSM_LOG, 30000u);
                    logEntry = LtssmLogFileEntry.CreateEntryLane0(rep);
                    logPosition1--;
                }
                else
                {
                    string rep1 = Query(string.Format(":LTR:STAT:LOGL? {0},{1}", 1, logPosition1), MOD_SCPI_LTSSM_LOG, 30000u);
                    string rep2 = Query(string.Format(":LTR:STAT:LOGL? {0},{1}", 2, logPosition2), MOD_SCPI_LTSSM_LOG, 30000u);

                    // With entries left on both lanes, the smaller raw timestamp wins and only
                    // that lane's position moves, so the other lane's entry is queried again on
                    // the next pass. An unparsable reply gives -1 and is taken first. Example:
                    // times 500 and 480 take the lane 2 entry.
                    long time1 = ParseLogTime(rep1);
                    long time2 = ParseLogTime(rep2);
                    if (time1 > time2)
                    {
                        logEntry = LtssmLogFileEntry.CreateEntryLane1(rep2);
                        logPosition2--;
                    }
                    else if (time1 < time2)
                    {
                        logEntry = LtssmLogFileEntry.CreateEntryLane0(rep1);
                        logPosition1--;
                    }
                    else
                    {
                        LtssmLogFileEntry entry1 = LtssmLogFileEntry.CreateEntryLane0(rep1);
                        LtssmLogFileEntry entry2 = LtssmLogFileEntry.CreateEntryLane1(rep2);
                        logPosition1--;
                        logPosition2--;

                        // Equal timestamps become one row carrying both lanes' states and dumps,
                        // with lane 1's time and speed.
                        logEntry = entry1;
                        logEntry.Lane1State = entry2.Lane1State;
                        logEntry.Lane1HexDump = entry2.Lane1HexDump;
                    }
                }
                // Saved after every row, so a stop leaves both positions on the next unread
                // entries.
                GetParamNum("LtssmLogPosition 1").SetValue(logPosition1);
                GetParamNum("LtssmLogPosition 2").SetValue(logPosition2);

                // Only the Lane0 state is checked; when the result model classes it as LFPS, the
                // speed column shows LFPS instead of the reply's speed.
                if (modelTrainResult.IsLfpsState(logEntry.Lane0State))
                {
                    logEntry.Speed = "LFPS";
                }

                if (x2)
                {
                    // Runs before the stale-lane fill below, so a state copied from the row above
                    // is not checked again.
                    CheckX2StateWaitForLane(logEntry);
                }

                //  Append and Updata Timestamp
                if (0 <= logIndex)
                {
                    // Placeholder rows store ulong.MaxValue, and a placeholder on either side
                    // leaves the delta untouched.
                    ulong prevTime = ulong.Parse(logTable.GetItem(0, logIndex));
                    if (logEntry.Time != ulong.MaxValue && prevTime != ulong.MaxValue)
                    {
                        //  ロールオーバー対策
                        while (logEntry.Time < prevTime)
                        {
                            // Example: a previous time of 3000 and a new time of 100 make the new
                            // time 100 + 2^31, which is then also the time stored for the new row.
                            logEntry.Time += (1UL << 31);
                        }

                        // The delta is written to the previous row's column 1, so each row's delta
                        // is the time to the following row and the newest row keeps 0. Example:
                        // previous 1000, new 1400 gives 400 on the previous row.
                        ulong time = logEntry.Time - prevTime;
                        logTable.SetItem(1, logIndex, time.ToString());
                    }

                    if (x2)
                    {
                        //  レーン一方がStaleする対策
                        if (logEntry.Lane0State == string.Empty)
                        {
                            // An empty lane state is replaced by that lane's state from the row
                            // above, so every two-lane row shows both lanes.
                            logEntry.Lane0State = logTable.GetItem(2, logIndex);
                        }
                        else if (logEntry.Lane1State == string.Empty)
                        {
                            logEntry.Lane1State = logTable.GetItem(3, logIndex);
                        }
                    }
                }

                //  Append Data
                if (x2)
                {
                    logTable.AddItem(logEntry.Time.ToString(), logEntry.DeltaTime.ToString(), logEntry.Lane0State, logEntry.Lane1State, logEntry.Speed, logEntry.Lane0HexDump, logEntry.Lane1HexDump);
                }
                else
                {
                    logTable.AddItem(logEntry.Time.ToString(), logEntry.DeltaTime.ToString(), logEntry.Lane0State, logEntry.Speed, logEntry.Lane0HexDump);
                }
                // Keeps logIndex pointing at the row just added, for the next pass's delta and
                // stale-lane fill.
                logIndex++;

                // Entries read per lane are count minus (position + 1). Example: count1 10 at
                // position 6 gives 3, count2 5 at position 4 gives 0, and progress is 100 * 3 / 15
                // = 20.
                int progress1 = logCount1 - (logPosition1 + 1);
                int progress2 = logCount2 - (logPosition2 + 1);
                int progress = progress1 + progress2;
                int pendings = logCount1 + logCount2;
                GetParamNum("LtssmLogProgress").SetValue(100 * progress / pendings);

                // The view is refreshed row by row only while the table has fewer than 64 rows;
                // after that, it is refreshed once at the end.
                if (logTable.GetItemsSize() < 64)
                {
                    cont.UpdateListView(listName);
                }

                // Polls without blocking; after a stop, the saved positions let the next start
                // resume.
                if (m_StopRequestEvent.WaitOne(0))
                {
                    break;
                }
            }

            // Final refresh that shows every row added after the per-row refreshes stopped.
            cont.UpdateListView(listName);
            cont.UpdateLtssmLogReadingState(false);
        }

        /// <summary>
        /// Raw timestamp of a reply, or -1 when the first field is missing or not a number.
        /// </summary>
        private static long ParseLogTime(string rep)
        {
            // Example: a reply starting "250," gives 250; a reply with no comma gives -1.
            int comma = rep.IndexOf(',');
            long t;
            return (comma >= 0 && long.TryParse(rep.Substring(0, comma), out t)) ? t : -1;
        }

        /// <summary>
        /// One parsed log row whose fields map onto the table columns; an empty lane string means
        /// that lane had no entry in this row.
        /// </summary>
        private class LtssmLogFileEntry
        {
            public ulong Time;
            public ulong DeltaTime;
            public string Lane0State;
            public string Lane1State;
            public string Speed;
            public string Lane0HexDump;
            public string Lane1HexDump;

            public LtssmLogFileEntry()
            {
                Clear();
            }

            public void Clear()
            {
                Time = 0UL;
                DeltaTime = 0UL;
                Lane0State = string.Empty;
                Lane1State = string.Empty;
                Speed = string.Empty;
                Lane0HexDump = string.Empty;
                Lane1HexDump = string.Empty;
            }

            public static LtssmLogFileEntry CreateEntryLane0(string logEntry)
            {
                LtssmLogFileEntry ret;
                string[] item = logEntry.Split(new char[] {','});
                // A reply with fewer than four comma-separated fields, or with a first field that
                // is not a number, becomes a placeholder row with MaxValue times and dash strings.
                ulong rawTime;
                if (item.Length < 4 || !ulong.TryParse(item[0], out rawTime))
                {
                    ret = new LtssmLogFileEntry()
                    {
                        Time = ulong.MaxValue,
                        DeltaTime = ulong.MaxValue,
                        Lane0State = "----------------",
                        Lane1State = "----------------",
                        Speed = "--------",
                        Lane0HexDump = "--------------------",
                        Lane1HexDump = "--------------------",
                    };
                }
                else
                {
                    // Fields are time, state, speed and hex dump in that order; any fields after
                    // the fourth are ignored.
                    ret = new LtssmLogFileEntry()
                    {
                        Time = rawTime * TIMESTAMP_WEIGHTING,
                        DeltaTime = 0,
                        Lane0State = item[1],
                        Lane1State = string.Empty,
                        Speed = item[2],
                        Lane0HexDump = item[3],
                        Lane1HexDump = string.Empty,
                    };
                }
                return ret;
            }

            public static LtssmLogFileEntry CreateEntryLane1(string logEntry)
            {
                // Parses the reply as Lane0, then moves the state and hex dump into the Lane1
                // fields. A placeholder already has dashes in both lanes and is left as is.
                LtssmLogFileEntry ret = CreateEntryLane0(logEntry);
                if (ret.Lane1State == string.Empty)
                {
                    ret.Lane1State = ret.Lane0State;
                    ret.Lane0State = string.Empty;
                    ret.Lane1HexDump = ret.Lane0HexDump;
                    ret.Lane0HexDump = string.Empty;
                }
                return ret;
            }
        }

        /// <summary>
        /// Marks a lane as waiting for the other when the last space-separated token of its hex
        /// dump, read as a hex byte, passes the state check below. An empty dump or a non-hex last
        /// token leaves the state unchanged.
        /// </summary>
        void CheckX2StateWaitForLane(LtssmLogFileEntry logEntry)
        {
            char[] separator = { ' ' };
            string[] items;
            byte t;

            items = logEntry.Lane0HexDump.Split(separator);
            if (byte.TryParse(items.Last(), System.Globalization.NumberStyles.HexNumber, null, out t)
                && CheckX2StateWaitForLane(logEntry.Lane0State, t))
            {
                logEntry.Lane0State += ":WaitForLane1";
            }

            items = logEntry.Lane1HexDump.Split(separator);
            if (byte.TryParse(items.Last(), System.Globalization.NumberStyles.HexNumber, null, out t)
                && CheckX2StateWaitForLane(logEntry.Lane1State, t))
            {
                logEntry.Lane1State += ":WaitForLane0";
            }
        }

        /// <summary>
        /// Each listed state uses one bit in the high nibble and the matching bit four places
        /// lower; any other state returns false. Example: POLLING_ACTIVE with flag 0x20 returns
        /// true, and with 0x22 returns false.
        /// </summary>
        bool CheckX2StateWaitForLane(string state, byte flag)
        {
            bool tx, rx;

            switch (state)
            {
                case "POLLING_RXEQ":
                    tx = (0 != (flag & (1 << 4)));
                    rx = (0 != (flag & (1 << 0)));
                    break;

                case "POLLING_ACTIVE":
                    tx = (0 != (flag & (1 << 5)));
                    rx = (0 != (flag & (1 << 1)));
                    break;

                case "POLLING_CONFIGURATION":
                    tx = (0 != (flag & (1 << 6)));
                    rx = (0 != (flag & (1 << 2)));
                    break;

                case "LOOPBACK_ACTIVE_BRST":
                    tx = (0 != (flag & (1 << 7)));
                    rx = (0 != (flag & (1 << 3)));
                    break;

                default:
                    return false;
            }

            return tx && !rx;
        }
    }
}

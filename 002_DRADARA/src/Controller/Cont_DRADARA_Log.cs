/*
 * Keeps one log window for the plug-in and fills it with buffered text lines. Callers add lines
 * through WriteLogView into one of two lists, picked by logbuf_flag under logbuf_lock. A one-shot
 * timer, and any write that clears or overfills a list, lead to _RefreshLogView. It flips the flag
 * so new lines go to the other list, then copies the held lines into the form's list view, keeping
 * at most 3000 rows. Public entry points marshal onto the form's thread with Invoke when the form
 * exists and another thread calls. When shown, the window is placed beside the main view, using
 * DWM frame bounds when composition is on.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using Framework;
using DRADARA.View;
using DRADARA.Model;

namespace DRADARA.Controller
{
    /// <summary>
    /// Singleton built on first use by _Instance. Its constructor starts the refresh timer, so the
    /// first static call that reaches _Instance also starts periodic refreshes.
    /// </summary>
    class Cont_DRADARA_Log
    {

        #region Enumerations & Structures
        /// <summary>
        /// Members count up from 1, so DWMWA_EXTENDED_FRAME_BOUNDS, the one this class uses, is 9
        /// when cast to int for DwmGetWindowAttribute.
        /// </summary>
        [Flags]
        public enum DwmWindowAttribute : uint
        {
            DWMWA_NCRENDERING_ENABLED = 1,            /* [get] Is non-client rendering enabled/disabled         */
            DWMWA_NCRENDERING_POLICY,                /* [set] Non-client rendering policy                     */
            DWMWA_TRANSITIONS_FORCEDISABLED,        /* [set] Potentially enable/forcibly disable transitions */
            DWMWA_ALLOW_NCPAINT,                    /* [set] Allow contents rendered in the non-client area to be visible on the DWM-drawn frame. (boolean TRUE or FALSE) */
            DWMWA_CAPTION_BUTTON_BOUNDS,            /* [get] Bounds of the caption button area in window-relative space. */
            DWMWA_NONCLIENT_RTL_LAYOUT,                /* [set] Is non-client content RTL mirrored               */
            DWMWA_FORCE_ICONIC_REPRESENTATION,        /* [set] Force this window to display iconic thumbnails.  */
            DWMWA_FLIP3D_POLICY,                    /* [set] Designates how Flip3D will treat the window.     */
            DWMWA_EXTENDED_FRAME_BOUNDS,            /* [get] Gets the extended frame bounds rectangle in screen space */
            DWMWA_HAS_ICONIC_BITMAP,                /* [set] Indicates an available bitmap when there is no better thumbnail representation. The flag is set to TRUE by default on window creation. */
            DWMWA_DISALLOW_PEEK,                    /* [set] Don't invoke Peek on the window */
            DWMWA_EXCLUDED_FROM_PEEK,                /* [set] Exclude the window from being part of a "show destkop" event*/
            DWMWA_CLOAK,                            /* [set] Hide or reveal the window, much like SW_HIDE/SW_SHOW, but without the undesired animations / visual effects */
            DWMWA_CLOAKED,                            /* [get] Is window clocked, or not*/
            DWMWA_FREEZE_REPRESENTATION,            /* [set] Freeze window thumbnail representation, said input should be 1 (true) or 0 (false) */
            DWMWA_LAST
        }

        /// <summary>
        /// Returned from DwmGetWindowAttribute with the DWMWA_EXTENDED_FRAME_BOUNDS flag.
        /// </summary>
        [Serializable]
        public struct Rect
        {
            /// <summary>
            /// Four consecutive ints in Win32 RECT order, so Marshal.SizeOf gives the 16-byte size
            /// the native call expects.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        #endregion

        /// <summary>
        /// The attribute index is passed as int, and cbAttribute must be the byte size of the Rect
        /// being filled.
        /// </summary>
        [DllImport("dwmapi.dll")]

        static extern int DwmGetWindowAttribute(
          IntPtr hwnd,
          int dwAttribute,
          out Rect pvAttribute,
          int cbAttribute);

        /// <summary>
        /// _TrackMainWindow uses this result to choose between DWM frame bounds and the plain form
        /// bounds.
        /// </summary>
        [DllImport("dwmapi.dll")]
        static extern int DwmIsCompositionEnabled(out bool enabled);

        /// <summary>
        /// Calls a user32 export that is looked up by name at run time, so the program does not
        /// bind to it at load time. The library handle lives from construction until Dispose.
        /// </summary>
        private class PhysicalToLogicalClass : IDisposable
        {
            [DllImport("kernel32")]
            static extern IntPtr LoadLibrary(string lpFileName);

            [DllImport("kernel32")]
            static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

            [DllImport("kernel32")]
            static extern bool FreeLibrary(IntPtr hModule);

            private IntPtr moduleHandle;
            /// <summary>
            /// Managed signature the raw function pointer is turned into; the second argument is
            /// written back as a Rect.
            /// </summary>
            private delegate bool PhysicalToLogicalDelegate(IntPtr hWnd, out Rect pvAttribute);

            public PhysicalToLogicalClass()
            {
                // The handle from LoadLibrary is released by Dispose with FreeLibrary, which is
                // why _TrackMainWindow creates this inside a using block.
                this.moduleHandle = LoadLibrary("user32.dll");
            }

            public bool PhysicalToLogicalPointForPerMonitorDPI(IntPtr hWnd, out Rect pvAttribute)
            {
                // The export is resolved again on each call; nothing is cached between calls.
                PhysicalToLogicalDelegate physicalToLogicalForPerMonitorDPI =
                    Marshal.GetDelegateForFunctionPointer(
                        GetProcAddress(this.moduleHandle, "PhysicalToLogicalPointForPerMonitorDPI")
                        , typeof(PhysicalToLogicalDelegate)) as PhysicalToLogicalDelegate;
                // Returns the native BOOL and overwrites pvAttribute with whatever the function
                // writes back.
                return physicalToLogicalForPerMonitorDPI(hWnd, out pvAttribute);
            }

            public void Dispose()
            {
                FreeLibrary(this.moduleHandle);
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread 300 ms after the last refresh
        /// ended, and RefreshLogView invokes onto the window's thread when the window exists.
        /// </summary>
        private Cont_DRADARA_Log()
        {
            m_ViewLog = null;

            timer = new System.Timers.Timer(LOG_REFRESH_INTERVAL);
            // With AutoReset off the timer fires only once per Start, so timer-driven refreshes
            // never overlap each other.
            timer.AutoReset = false;
            timer.Elapsed += (s, e) => { RefreshLogView(false); timer.Start(); };
            timer.Start();
        }

        /// <summary>
        /// The form is created on the calling thread when none exists yet, so the first call to a
        /// create or show method decides which thread owns it.
        /// </summary>
        public static void CreateHideLogView()
        {
            Form f = _Instance().m_ViewLog;
            // Invoke is synchronous, so the caller waits until the form's thread has run the
            // method. With no form yet, the method runs directly on the calling thread.
            if (f != null && f.InvokeRequired)
            {
                f.Invoke(new _ViewDelegate(_Instance()._CreateHideLogView));
            }
            else
            {
                _Instance()._CreateHideLogView();
            }
        }

        /// <summary>
        /// Only called from _ShowLogView, which already runs on the form's thread, so the direct
        /// branch is the one taken there.
        /// </summary>
        private void TrackMainWindow()
        {
            Form f = _Instance().m_ViewLog;
            if (f != null && f.InvokeRequired)
            {
                f.Invoke(new _ViewDelegate(_Instance()._TrackMainWindow));
            }
            else
            {
                _Instance()._TrackMainWindow();
            }
        }

        private void _TrackMainWindow()
        {
            // Screen.FromControl picks the screen holding most of the main view. That screen
            // supplies width w and left edge pl.
            Form f = Conts.GetMainView();
            Rectangle r = Screen.FromControl(f).Bounds;
            int w = r.Width;
            int pl = (Screen.FromControl(f).Bounds.Left);
            bool enable = false;
            DwmIsCompositionEnabled(out enable);
            
            if (enable)
            {
                Rect frame = new Rect();
                // frame receives the visible frame in screen coordinates. This rectangle leaves
                // out the invisible resize borders that the form's own bounds include.
                DwmGetWindowAttribute(f.Handle, (int)DwmWindowAttribute.DWMWA_EXTENDED_FRAME_BOUNDS, out frame, Marshal.SizeOf(typeof(Rect)));

                // Only when the OS reports major version 6 or higher and minor version above 2 is
                // frame replaced by the output of the per-monitor DPI conversion.
                if (Environment.OSVersion.Version.Major >= 6 && Environment.OSVersion.Version.Minor > 2)
                {
                    using (PhysicalToLogicalClass physicalToLogicalClass = new PhysicalToLogicalClass())
                    {
                        physicalToLogicalClass.PhysicalToLogicalPointForPerMonitorDPI(f.Handle, out frame);
                    }
                }
                
                // Compares half the screen width with the main view's centre, measured from the
                // screen's left edge. Example: w = 1920, pl = 0, f.Left = 200, f.Width = 800 gives
                // 960 − 600 = 360 > 0, so the log goes to the right. With f.Left = 1200 the centre
                // is 1600 and the log goes to the left.
                if (w / 2 - ((f.Left + f.Width / 2) - pl) > 0)
                {
                    // t = 2 × frame.Top − f.Top, so frame.Top 100 and f.Top 93 give 107: the
                    // visible top plus the main view's border gap.
                    int t = frame.Top - (f.Top - frame.Top);
                    // l is the visible left edge plus the main view's full outer width (f.Right −
                    // f.Left).
                    int l = frame.Left + (f.Right - f.Left);
                    m_ViewLog.SetDesktopLocation(l, t);
                    // The second call keeps x at the Left the first call produced (l − (l − Left)
                    // = Left). It moves y by the gap between the requested t and the resulting
                    // Top: asked for 107 and landed at 103, the log is asked for 111.
                    m_ViewLog.SetDesktopLocation((l - (l - m_ViewLog.Left)), (t + (t - m_ViewLog.Top)));
                }
                else
                {
                    int t = frame.Top - (f.Top - frame.Top);
                    // On this side the log's own outer width is subtracted, so its right edge sits
                    // at the main view's visible left edge.
                    int l = frame.Left - (m_ViewLog.Right - m_ViewLog.Left);
                    m_ViewLog.SetDesktopLocation(l, t);
                    m_ViewLog.SetDesktopLocation((l - (l - m_ViewLog.Left)), (t + (t - m_ViewLog.Top)));
                }
            }
            else
            {
                // Without composition the plain form bounds are used: tops are aligned and the log
                // touches the main view's outer edge.
                if (w / 2 - ((f.Left + f.Width / 2) - pl) > 0)
                {
                    int t = f.Top;
                    int l = f.Right;
                    m_ViewLog.SetDesktopLocation(l, t);
                }
                else
                {
                    int t = f.Top;
                    int l = f.Left - m_ViewLog.Width;
                    m_ViewLog.SetDesktopLocation(l, t);
                }
            }
        }

        private void _CreateHideLogView()
        {
            // The form is only created while logging is on. Otherwise m_ViewLog stays null, and
            // the show, hide and refresh methods do nothing.
            if (Model_DRADARA_Log.IsLoggingOn() && m_ViewLog == null)
            {
                m_ViewLog = new Form_DRADARA_Log();
            }

            if (m_ViewLog != null)
            {
                // Hiding keeps the form and its rows, so a later ShowLogView reuses them.
                m_ViewLog.Hide();
            }
        }

        public static void ShowLogView()
        {
            Form f = _Instance().m_ViewLog;
            if (f != null && f.InvokeRequired)
            {
                f.Invoke(new _ViewDelegate(_Instance()._ShowLogView));
            }
            else
            {
                _Instance()._ShowLogView();
            }
        }

        private void _ShowLogView()
        {
            // Same lazy creation as _CreateHideLogView, so showing works even if CreateHideLogView
            // never ran.
            if (Model_DRADARA_Log.IsLoggingOn() && m_ViewLog == null)
            {
                m_ViewLog = new Form_DRADARA_Log();
            }

            if (m_ViewLog != null)
            {
                m_ViewLog.Show();
                // Placement is recomputed on every show, so the log follows the main view's
                // current position.
                TrackMainWindow();
                // Switching TopMost on and then off raises the log above other windows without
                // leaving it always on top.
                m_ViewLog.TopMost = true;
                m_ViewLog.TopMost = false;
            }
        }

        public static void HideLogView()
        {
            Form f = _Instance().m_ViewLog;
            if (f != null && f.InvokeRequired)
            {
                f.Invoke(new _ViewDelegate(_Instance()._HideLogView));
            }
            else
            {
                _Instance()._HideLogView();
            }
        }

        /// <summary>
        /// True only when the form exists and is visible. Visible is read directly, without
        /// marshalling to the form's thread.
        /// </summary>
        public static bool LogViewSate()
        {
            Form f = _Instance().m_ViewLog;
            if (f != null && f.Visible == true)
            {
                return true;
            }
            return false;
        }
        
        private void _HideLogView()
        {
            if (m_ViewLog != null)
            {
                m_ViewLog.Hide();
            }
        }

        /// <summary>
        /// Created on the first call; construction also starts the refresh timer.
        /// </summary>
        private static Cont_DRADARA_Log _Instance()
        {
            if (m_Instance == null)
            {
                m_Instance = new Cont_DRADARA_Log();
            }
            return m_Instance;
        }
        
        /// <summary>
        /// Two buffers that take turns: logbuf_flag true selects m_logbuf_a, false selects
        /// m_logbuf_b. Each refresh flips the flag so new lines land in the other list while the
        /// held ones are shown.
        /// </summary>
        private static List<String> m_logbuf_a = new List<String>();
        private static List<String> m_logbuf_b = new List<String>();

        public static void WriteLogView(String logtext, Boolean isClear = false)
        {
            List<String> logbuf;
            bool flush;
            // Choosing the buffer and adding to it happen under one lock, so a refresh cannot flip
            // the flag in between.
            lock (logbuf_lock)
            {
                if (logbuf_flag)
                {
                    logbuf = m_logbuf_a;
                }
                else
                {
                    logbuf = m_logbuf_b;
                }
                logbuf.Add(logtext);
                // Flushes when clearing or when the buffer passes BUF_LINES. The 501st held line
                // forces an immediate refresh instead of waiting for the timer.
                flush = isClear || logbuf.Count > BUF_LINES;
            }
            if (flush)
            {
                Form f = _Instance().m_ViewLog;
                if (f != null && f.InvokeRequired)
                {
                    // Invoke is synchronous, so the refresh has finished before the buffer is
                    // cleared below.
                    f.Invoke((MethodInvoker)delegate
                    {
                        _Instance()._RefreshLogView(isClear);
                    });
                }
                else
                {
                    _Instance()._RefreshLogView(isClear);
                }
                lock (logbuf_lock)
                {
                    // Clears the list this call wrote to, even if the refresh already moved
                    // writers to the other list. With isClear, the buffered lines are dropped
                    // unshown, because a clearing refresh only empties the list view.
                    logbuf.Clear();
                }
            }
        }

        /// <summary>
        /// Timer entry point. Elapsed runs on a thread-pool thread, so the work is invoked onto the
        /// form's thread when the form exists.
        /// </summary>
        public static void RefreshLogView(bool isClear)
        {
            Form f = _Instance().m_ViewLog;
            if (f != null && f.InvokeRequired)
            {
                f.Invoke((MethodInvoker)delegate
                {
                    _Instance()._RefreshLogView(isClear);
                });
            }
            else
            {
                _Instance()._RefreshLogView(isClear);
            }
        }

        private void _RefreshLogView(bool isClear)
        {
            // The whole refresh, list-view updates included, runs under logbuf_lock. WriteLogView
            // callers on other threads wait until it finishes.
            lock (logbuf_lock)
            {
            List<String> logbuf;
            if (logbuf_flag)
            {
                logbuf = m_logbuf_a;
            }
            else
            {
                logbuf = m_logbuf_b;
            }
            // Flipped before anything is shown, and even when nothing is shown. If the view is
            // missing or the plug-in is stopping, the chosen buffer keeps its lines until a later
            // refresh or a flushing write.
            logbuf_flag = !logbuf_flag; //switch flag
            if (m_ViewLog != null && !Framework.Models.GetStoppingPlugIn())
            {
                if (isClear)
                {
                    // A clearing refresh empties the list view and adds none of the buffered
                    // lines.
                    m_ViewLog.listViewLog.Items.Clear();
                }
                else
                {
                    if (logbuf != null)
                    {
                        if (logbuf.Count != 0)
                        {
                            // BeginUpdate and EndUpdate hold off redrawing while a batch of rows
                            // is added.
                            m_ViewLog.listViewLog.BeginUpdate();
                            for (int i = 0; i < logbuf.Count; i++)
                            {
                                // Once 3000 rows exist, the oldest row is removed for each new
                                // one, so the count stays at MAX_LINES. Scrolling to the last row
                                // only happens while below that limit.
                                if (m_ViewLog.listViewLog.Items.Count >= MAX_LINES)
                                {
                                    m_ViewLog.listViewLog.Items.RemoveAt(0);
                                    m_ViewLog.listViewLog.Items.Add(logbuf[i]);
                                }
                                else
                                {
                                    m_ViewLog.listViewLog.Items.Add(logbuf[i]);
                                    m_ViewLog.listViewLog.EnsureVisible(m_ViewLog.listViewLog.Items.Count - 1);
                                }
                            }
                            m_ViewLog.listViewLog.EndUpdate();
                            // Emptying the drained buffer keeps its lines from being shown again
                            // when the flag next selects it.
                            logbuf.Clear();
                        }
                    }
                }
            }
            }
        }

        /// <summary>
        /// true sends new lines to m_logbuf_a.
        /// </summary>
        private static Boolean logbuf_flag = true;
        /// <summary>
        /// Guards both buffers and logbuf_flag.
        /// </summary>
        private static readonly object logbuf_lock = new object();
        /// <summary>
        /// Held lines in one buffer above which a write forces a refresh.
        /// </summary>
        private const int BUF_LINES = 500;
        /// <summary>
        /// Most rows kept in the list view.
        /// </summary>
        private const int MAX_LINES = 3000;
        /// <summary>
        /// Timer interval in milliseconds.
        /// </summary>
        private const int LOG_REFRESH_INTERVAL = 300;
        /// <summary>
        /// Parameterless delegate used to Invoke the instance view methods.
        /// </summary>
        private delegate void _ViewDelegate();

        private static Cont_DRADARA_Log m_Instance = null;
        /// <summary>
        /// Null until logging is on and a create or show call runs.
        /// </summary>
        private Form_DRADARA_Log m_ViewLog;

        System.Timers.Timer timer;
    }
}

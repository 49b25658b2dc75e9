/*
 * Writes time-stamped lines to the DRADARA log view and clears it, through one lazily created
 * instance that forwards both actions to the log control's static methods.
 */
using System;
using DRADARA.Controller;

namespace DRADARA.Model
{
    /// <summary>
    /// ログ表示への書き込みとクリアを管理します。
    /// </summary>
    public class Model_DRADARA_Log
    {
        /// <summary>
        /// Created on the first WriteLine or LogClear, then reused.
        /// </summary>
        private static Model_DRADARA_Log m_log_Instance = null;
        private Model_DRADARA_Log()
        {
        }
        private static Model_DRADARA_Log _Instance()
        {
            if (m_log_Instance == null)
            {
                m_log_Instance = new Model_DRADARA_Log();
            }
            return m_log_Instance;
        }

        /// <summary>
        /// Always returns true, so LogClear always clears the view.
        /// </summary>
        public static Boolean IsLoggingOn()
        {
            return true;
        }
        public static void WriteLine(string line)
        {
            _Instance()._LogWriteLine(line);
        }
        private void _LogWriteLine(string line)
        {
            // Each line gets the current local time in the default DateTime format, a space, and a
            // trailing newline.
            string addLine = System.DateTime.Now + " " + line + Environment.NewLine;
            Cont_DRADARA_Log.WriteLogView(addLine, false);
        }
        public static void LogClear()
        {
            if (IsLoggingOn())
            {
                _Instance()._LogClear();
            }
        }
        private void _LogClear()
        {
            Cont_DRADARA_Log.RefreshLogView(true);
        }
    }
}

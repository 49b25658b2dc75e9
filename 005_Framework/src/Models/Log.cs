using System;
using System.Collections.Generic;

namespace Framework
{
    public static partial class Models
    {
        /// <summary>
        /// The communication and event log that Form_Log shows. Lines are kept in memory (the
        /// newest MAX_LINES) while the appSettings value "Log" is "ON".
        /// </summary>
        public static class Log
        {
            private const int MAX_LINES = 10000;
            private static readonly Queue<string> m_Lines = new Queue<string>();
            private static readonly bool m_On = GetAppConfigValue("Log") == "ON";

            public static bool IsLoggingOn() { return m_On; }

            public static void WriteLine(string head, string text)
            {
                if (!m_On) return;
                string line = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " [" + head + "]" + text;
                lock (m_Lines)
                {
                    m_Lines.Enqueue(line);
                    while (m_Lines.Count > MAX_LINES) m_Lines.Dequeue();
                }
            }

            public static string[] LogTexts
            {
                get { lock (m_Lines) { return m_Lines.ToArray(); } }
            }

            public static void LogClear()
            {
                lock (m_Lines) { m_Lines.Clear(); }
            }
        }

        /// <summary>
        /// Whether instrument system errors are logged ("System Error Log" = "ON").
        /// </summary>
        public static class SystemError
        {
            public static bool IsSystemErrorLoggingOn() { return GetAppConfigValue("System Error Log") == "ON"; }
        }

        /// <summary>
        /// Whether the confidence level settings are shown ("Confidence Level" = "ON").
        /// </summary>
        public static class ConfidenceLevel
        {
            public static bool IsConfidenceLevelShowOn() { return GetAppConfigValue("Confidence Level") == "ON"; }
        }
    }
}

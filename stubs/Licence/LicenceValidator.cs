// Stand-in for the licence validation library (stubs/Licence). It reads and checks licence
// files as the real library would, but it holds no issuer key, so no signature can be verified
// and every licence is refused. No file, key or setting makes it accept.
using System;
using System.Collections.Generic;
using System.IO;

namespace Licence
{
    /// <summary>
    /// The outcome of reading one licence file.
    /// </summary>
    public sealed class LicenceResult
    {
        public bool Accepted { get; internal set; }
        public string Option { get; internal set; }
        public string Message { get; internal set; }

        internal static LicenceResult Refused(string option, string message)
        {
            return new LicenceResult { Accepted = false, Option = option, Message = message };
        }
    }

    /// <summary>
    /// A licence file is text: the line "LICENSE", then OPTION=, TYPE=, CPU= (the 16-bit CPU code
    /// in hex) and SIGNATURE= lines.
    /// </summary>
    public static class LicenceValidator
    {
        // Options accepted so far, with their type. Only a verified file could add to it.
        private static readonly Dictionary<string, string> m_Granted = new Dictionary<string, string>();

        public static LicenceResult ReadFile(string path, ushort cpuCode)
        {
            if (!File.Exists(path)) return LicenceResult.Refused(null, "License file not found.");
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path);
            }
            catch (Exception e)
            {
                return LicenceResult.Refused(null, "License file cannot be read: " + e.Message);
            }
            if (lines.Length == 0 || lines[0].Trim() != "LICENSE")
                return LicenceResult.Refused(null, "Not a license file.");

            Dictionary<string, string> fields = new Dictionary<string, string>();
            for (int i = 1; i < lines.Length; i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0) fields[lines[i].Substring(0, eq).Trim()] = lines[i].Substring(eq + 1).Trim();
            }
            string option, type, cpu, signature;
            if (!fields.TryGetValue("OPTION", out option) || !fields.TryGetValue("TYPE", out type)
                || !fields.TryGetValue("CPU", out cpu) || !fields.TryGetValue("SIGNATURE", out signature))
                return LicenceResult.Refused(null, "License file is incomplete.");

            ushort fileCpu;
            if (!ushort.TryParse(cpu, System.Globalization.NumberStyles.HexNumber, null, out fileCpu) || fileCpu != cpuCode)
                return LicenceResult.Refused(option, option + ": the license is for another PC.");

            if (!VerifySignature(option + type + cpu, signature))
                return LicenceResult.Refused(option, option + ": the license signature cannot be verified.");

            lock (m_Granted) { m_Granted[option] = type; }
            return new LicenceResult { Accepted = true, Option = option, Message = option + ": license activated." };
        }

        /// <summary>
        /// This stand-in holds no issuer key, so nothing verifies.
        /// </summary>
        private static bool VerifySignature(string content, string signature)
        {
            return false;
        }

        /// <summary>
        /// The type of an accepted licence for the option, or null.
        /// </summary>
        public static string GetGrantedType(string option)
        {
            lock (m_Granted)
            {
                string type;
                return m_Granted.TryGetValue(option, out type) ? type : null;
            }
        }

        public static IList<string> GetGrantedOptions()
        {
            lock (m_Granted) { return new List<string>(m_Granted.Keys); }
        }

        /// <summary>
        /// Moves an accepted licence to another PC by writing a signed file for it. Refused: an
        /// option must be accepted here, and signing needs the issuer key this stand-in lacks.
        /// </summary>
        public static bool WriteTransfer(string option, ushort targetCpu, string path)
        {
            return false;
        }
    }
}

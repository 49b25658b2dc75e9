using System;
using System.Collections.Generic;
using System.IO;

namespace Framework.Config
{
    /// <summary>
    /// Reads a named configuration: the "key=value" lines of "&lt;name&gt;.cfg" beside the program.
    /// </summary>
    public class ModelsConfig
    {
        public enum ConfigErrorCode
        {
            EC_Config_No_Error,
            EC_Config_File_Not_Found,
            EC_Config_Unknown_Error,
        }

        public static readonly ModelsConfig Instance = new ModelsConfig();

        /// <summary>
        /// The entries of the configuration; empty, with the error code set, when it cannot be read.
        /// </summary>
        public Dictionary<string, string> LoadConfig(string name, out ConfigErrorCode errorCode, out Exception exception)
        {
            Dictionary<string, string> config = new Dictionary<string, string>();
            exception = null;
            string path = Models.ExePath(name + ".cfg");
            if (!File.Exists(path))
            {
                errorCode = ConfigErrorCode.EC_Config_File_Not_Found;
                return config;
            }
            try
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        config[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
                errorCode = ConfigErrorCode.EC_Config_No_Error;
            }
            catch (Exception e)
            {
                exception = e;
                errorCode = ConfigErrorCode.EC_Config_Unknown_Error;
            }
            return config;
        }
    }
}

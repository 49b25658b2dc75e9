/*
 * Holds ten shared lookup tables that map string keys to integers. They are created empty when the
 * class is first used, and any code in the assembly can reach them without an instance. The fields
 * are static, so every reader and writer works on the same dictionaries for the whole process.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TrainPCIe.MatrixSearch;
using TrainPCIe.MatrixSearch.Model;
using Microsoft.Win32;

internal class SharedTables
{
    /// <summary>
    /// Keys use the default case-sensitive string comparison. Reading a missing key through the
    /// indexer throws KeyNotFoundException, so TryGetValue fits lookups that may miss.
    /// </summary>
    internal static Dictionary<string, int> Table1 = new Dictionary<string, int>();
    internal static Dictionary<string, int> Table2 = new Dictionary<string, int>();
    internal static Dictionary<string, int> Table3 = new Dictionary<string, int>();
    internal static Dictionary<string, int> Table4 = new Dictionary<string, int>();
    internal static Dictionary<string, int> Table5 = new Dictionary<string, int>();
    internal static Dictionary<string, int> Table6 = new Dictionary<string, int>();
    internal static Dictionary<string, int> Table7 = new Dictionary<string, int>();
    internal static Dictionary<string, int> Table8 = new Dictionary<string, int>();
    internal static Dictionary<string, int> Table9 = new Dictionary<string, int>();
    internal static Dictionary<string, int> Table10 = new Dictionary<string, int>();
}

/*
 * Exposes the Win32 GetPrivateProfileString function from KERNEL32.DLL via P/Invoke, for reading
 * values from INI-format files.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace AdjustPAM.Model
{
    class IniFileHandler
    {
        [DllImport("KERNEL32.DLL")]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, uint nSize, string lpFileName);
    }
}

/*
 * Declares kernel32 private-profile functions for reading strings, raw bytes and integers from INI
 * files and for writing strings to them; the class holds no state, and every member is a static
 * extern call.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace ElleVan.Model
{
    /// <summary>
    /// With no CharSet set, the string functions bind to their ANSI entry points. The byte-array
    /// variant names GetPrivateProfileStringA explicitly and returns raw ANSI bytes, leaving
    /// decoding to the caller. nSize is the buffer length in characters for the StringBuilder form
    /// and in bytes for the array form.
    /// </summary>
    class IniFileHandler
    {
        #region Constructors

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// 文字列データをINIから読み込みます
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern UInt32 GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            System.Text.StringBuilder lpReturnedString,
            UInt32 nSize,
            string lpFileName);

        /// <summary>
        /// 文字列データをINIから読み込みます
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
        public static extern UInt32 GetPrivateProfileStringByByteArray(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            Byte[] lpReturnedString,
            UInt32 nSize,
            string lpFileName);

        /// <summary>
        /// 整数をINIから読み込みます
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern UInt32 GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            int nDefault,
            string lpFileName);

        /// <summary>
        /// INIに書き込みます
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern UInt32 WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName);
        #endregion Public Methods

        #region Private Fields
        #endregion Private Fields
    }
}

/*
 * Wraps the native SqaAccess library for one client connection to a unit-access server. The
 * constructor connects and registers a table of managed callbacks, and Disconnect unregisters the
 * table and releases the native client. The Async methods only send a request. The blocking
 * methods build an EventMonitor subclass, subscribe it to this client's events, and send the
 * request on a task. They then wait on a ManualResetEvent until a callback signals completion,
 * CancelWait cancels, or the timeout ends. Native callbacks copy marshaled data into managed
 * objects and raise events that the monitors listen to, and every send, receive and failure is
 * logged under LogHeader.
 */
using Framework.SqaAccess.Parameter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace Framework.SqaAccess
{
    /// <summary>
    /// 装置アクセス用のクライアントクラス。サーバーと接続した時に生成する。
    /// </summary>
    internal class SqaClient : IClient
    {
        /// <summary>
        /// Category string passed to Models.Log.WriteLine by the constructor, Disconnect and
        /// writeLogLine, so every log line from this class carries it.
        /// </summary>
        public const string LogHeader = "SqaCorba";
        #region 内部型の定義
        // 内部型(Lib)のコメントは、配布物内のSqaAccessLib.hから抜粋
        private static class Lib
        {
            /// <summary>
            /// Character capacity of the ANSI name buffers in BASIC_PARAMETER_INFO and
            /// LIST_PARAMETER_ITEM; with ByValTStr the last slot holds the terminator, so at most
            /// 63 characters come through.
            /// </summary>
            public const int NAME_LENGTH = 64;

            // 装置アクセスを行うオブジェクトを生成して接続を試みる
            //     server_id : サーバ識別番号。通常は ID_MY_SERVER を指定します。
            //     client_name : 各オブジェクトに指定する名称。
            //     戻り値 : 新規に生成されたオブジェクト識別番号(失敗時は負の値)
            // スレッドセーフ
            [DllImport("SqaAccess")]
            public static extern int ConnectClient(
                int server_id,
                [MarshalAs(UnmanagedType.LPStr)] string client_name);

            // 装置アクセスを行うオブジェクトを破棄して切断します。
            //     client_id : 切断する装置アクセスオブジェクトの識別番号
            // スレッドセーフ
            [DllImport("SqaAccess")]
            public static extern void DisconnectClient(
                int client_id);

            // 全ての装置アクセスオブジェクトを破棄して切断します。
            // スレッドセーフ
            [DllImport("SqaAccess")]
            public static extern void DisconnectAllClients();

            // 装置情報の返送を要求する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     key : 登録キー
            // スレッドセーフ
            [DllImport("SqaAccess")]
            public static extern void RequestParameter(
                int client_id,
                uint usc,
                [MarshalAs(UnmanagedType.LPStr)] string key);

            // 整数型装置情報を設定する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     key : 登録キー
            //     value : 入力値(符号付き整数は、符号付き整数を、符号なし整数は、符号なし整数を指定してください)
            [DllImport("SqaAccess")]
            public static extern void SetIntValue(
                int client_id,
                uint usc,
                [MarshalAs(UnmanagedType.LPStr)] string key,
                long value);

            // 実数型装置情報を設定する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     key : 登録キー
            //     precision : 小数点以下の桁数
            //     numerator : 入力値の分子
            [DllImport("SqaAccess")]
            public static extern void SetRealValue(
                int client_id,
                uint usc,
                [MarshalAs(UnmanagedType.LPStr)] string key,
                Int32 precision,
                Int64 numerator);

            // 文字列型装置情報を設定する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     key : 登録キー
            //     value : 入力値(初期値の文字列長より長い文字列を指定した場合は切り捨てます)
            [DllImport("SqaAccess")]
            public static extern void SetStringValue(
                int client_id,
                uint usc,
                [MarshalAs(UnmanagedType.LPStr)] string key,
                [MarshalAs(UnmanagedType.LPStr)] string value);

            // バイナリ型装置情報を設定する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     key : 登録キー
            //     data : 入力値(初期値のデータ長より長い文字列を指定した場合は切り捨てます)
            [DllImport("SqaAccess")]
            public static extern void SetBinaryValue(
                int client_id,
                uint usc,
                [MarshalAs(UnmanagedType.LPStr)] string key,
                byte[] data,
                int data_size);

            // コマンドを実行する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     key : 登録キー
            //     arg : コマンドに対する引数
            [DllImport("SqaAccess")]
            public static extern void ExecuteCommand(int client_id, uint usc,
                [MarshalAs(UnmanagedType.LPStr)]string key,
                [MarshalAs(UnmanagedType.LPStr)] string arg);

            // モジュールの値を設定する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     count : 設定要素数
            //     items : 設定するモジュールの情報
            [DllImport("SqaAccess")]
            public static extern void SetModuleItem(
                int client_id,
                uint usc,
                int count,
                [MarshalAs(UnmanagedType.LPArray)] MODULE_ACCESS_ITEM[] items);

            // モジュールのデータを設定する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     count : 設定要素数
            //     items : 設定するモジュールの情報
            [DllImport("SqaAccess")]
            public static extern void SetModuleData(
                int client_id,
                uint usc,
                int count,
                [MarshalAs(UnmanagedType.LPArray)] MODULE_ACCESS_ITEM[] items);

            // モジュールの値を要求する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     count : 要求する要素数
            //     items : 要求するモジュールの情報(名称と要素数を指定する)
            [DllImport("SqaAccess")]
            public static extern void RequestModuleItem(
                int client_id,
                uint usc,
                int count,
                [In, Out, MarshalAs(UnmanagedType.LPArray)] MODULE_ACCESS_ITEM[] items);

            // モジュールのデータを要求する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     count : 要求する要素数
            //     items : 要求するモジュールの情報(名称と要素数を指定する)
            [DllImport("SqaAccess")]
            public static extern void RequestModuleData(
                int client_id,
                uint usc,
                int count,
                [In, Out, MarshalAs(UnmanagedType.LPArray)] MODULE_ACCESS_ITEM[] items);

            // モジュールのデータを要求する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     send_count : 送信側要素数
            //     send_data : 送信側モジュールの情報（名称と要素数を指定する）
            //     max_recv_count : 受信側最大要素数
            [DllImport("SqaAccess")]
            public static extern void RequestModuleDataEx(
                int client_id,
                uint usc,
                int send_count,
                [In, Out, MarshalAs(UnmanagedType.LPArray)] MODULE_ACCESS_ITEM[] send_data,
                int max_recv_count);

            // 非同期メッセージボックスの結果を返送する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     usc : 装置番号
            //     wait_key : 登録キー
            //     answer : 応答
            [DllImport("SqaAccess")]
            public static extern void SendAsyncMessageResult(
                int client_id,
                uint usc,
                [MarshalAs(UnmanagedType.LPStr)]string wait_key,
                int answer);

            // ハンドラを登録する
            //     client_id : 装置アクセスオブジェクトの識別番号
            //     funcs : 登録するハンドラの情報
            // スレッドセーフ
            [DllImport("SqaAccess")]
            public static extern void RegisterCallback(
                int client_id,
                [MarshalAs(UnmanagedType.Struct)] ref CALLBACK_FUNCTIONS funcs);

            // ハンドラの登録用構造体(CALLBACK_FUNCTIONS)の初期化
            // SIZE(とそれを含む構造体)が0のものが与えられた場合に新たに生成されたものが与えられたとみなし、情報をクリアします。
            //     funcs : 初期化するハンドラの情報
            public static CALLBACK_FUNCTIONS NewCallbackFunctions()
            {
                // Marshal.SizeOf reports the unmanaged size of the struct, so Size is nonzero
                // while every delegate field starts out null.
                CALLBACK_FUNCTIONS funcs = new CALLBACK_FUNCTIONS();
                funcs.Size = Marshal.SizeOf(funcs);
                // The value comes back by copy; makeCallbackFunctions fills in the handlers, while
                // unregisterCallback registers it unchanged so the library receives null for every
                // handler.
                return funcs;
            }

            // モジュールの情報
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct MODULE_ACCESS_ITEM
            {
                /// <summary>
                /// Element code; moduleCodeToString writes it in the log as four hex digits.
                /// </summary>
                public UInt16 Code;               // 要素の名称コード
                public UInt16 Reserved;           // 予約
                /// <summary>
                /// Used by the item calls (SetModuleItem, RequestModuleItem, NotifyModuleItem); the
                /// data calls use Length and pData instead.
                /// </summary>
                public UInt32 Value;              // Codeが示す要素の値(unsigned)

                /// <summary>
                /// In requestMultiModuleDataAsync this carries the requested element count with
                /// pData left zero; when AllocateAndCopyData fills it, and when
                /// extractModuleDataList reads it, it is the byte count behind pData.
                /// </summary>
                public Int32 Length;              // pDataの値の要素数
                /// <summary>
                /// Points either to a CoTaskMem block allocated by AllocateAndCopyData or, in
                /// received items, to library memory that extractModuleDataList only copies from
                /// and does not free.
                /// </summary>
                public IntPtr pData;              // Codeが示す全部の要素の値

                /// <summary>
                /// Copies the array into a new CoTaskMem block and records its size, so a 4-byte
                /// array gives Length 4 and a 4-byte block; a null array gives Length 0 and a zero
                /// pointer. Each allocation has to be released with FreeData once the native call
                /// has returned.
                /// </summary>
                public void AllocateAndCopyData(byte[] data)
                {
                    if (data != null)
                    {
                        this.Length = data.Length;
                        this.pData = Marshal.AllocCoTaskMem(data.Length);
                        Marshal.Copy(data, 0, this.pData, data.Length);
                    }
                    else
                    {
                        this.Length = 0;
                        this.pData = IntPtr.Zero;
                    }
                }

                /// <summary>
                /// Releases the block and zeroes the pointer, so a repeat call on the same value
                /// does nothing; because this is a value type, other copies still hold the old
                /// pointer.
                /// </summary>
                public void FreeData()
                {
                    if (this.pData != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(this.pData);
                    }
                    this.pData = IntPtr.Zero;
                }
            }

            /// <summary>
            /// Name and unit text delivered by NotifyParameterInfo; packBasicParameterInfo copies
            /// both strings into a BasicInfo.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct BASIC_PARAMETER_INFO
            {
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NAME_LENGTH)]
                public string Name;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NAME_LENGTH)]
                public string Unit;
            }

            // ボタン種類
            public enum ButtonType
            {
                /// <summary>
                /// Numbering starts at 1 and each later member adds one, so BT_YES is 6 and BT_NO
                /// is 7.
                /// </summary>
                BT_OK = 1,
                BT_CANCEL,
                BT_ABORT,
                BT_RETRY,
                BT_IGNORE,
                BT_YES,
                BT_NO,
                BT_CLOSE,
                BT_IDHELP,
                BT_IDTRYAGAIN,
                BT_IDCONTINUE,
                BT_BACK,
                BT_NEXT,
                BT_FINISH,
            };

            /// <summary>
            /// Handler table passed to RegisterCallback; sequential layout makes the field order
            /// part of the native contract, each delegate field is marshaled as a function pointer
            /// and a null field as a null pointer.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct CALLBACK_FUNCTIONS
            {
                /// <summary>
                /// Byte size of the struct, set by NewCallbackFunctions; per the library comment a
                /// zero value marks a freshly created table.
                /// </summary>
                public Int32 Size;
                public Func_NotifyParameterInfo NotifyParameterInfo;
                public Func_NotifyParameterState NotifyParameterState;
                public Func_NotifyParameterInt NotifyParameterInt;
                public Func_NotifyParameterReal NotifyParameterReal;
                public Func_NotifyParameterList NotifyParameterList;
                public Func_NotifyParameterString NotifyParameterString;
                public Func_NotifyParameterBinary NotifyParameterBinary;
                public Func_NotifyAck NotifyAck;
                public Func_ShowAsyncMessageBox ShowAsyncMessageBox;
                public Func_BeginWaitMessage BeginWaitMessage;
                public Func_EndWaitMessage EndWaitMessage;
                public Func_NotifyModuleItem NotifyModuleItem;
                public Func_NotifyModuleData NotifyModuleData;
                public Func_NotifyModuleDataEx NotifyModuleDataEx;
            };

            // ハンドラ Parameter Information 返送コードの間接呼び出し
            // [In] uint : Unit identification number
            // [In] string : Identification key
            // [In] PARAMETER_INFO& : Parameter Information
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyParameterInfo(
                UInt32 usc,
                [MarshalAs(UnmanagedType.LPStr)]string key,
                [MarshalAs(UnmanagedType.LPStruct)]ref BASIC_PARAMETER_INFO info);

            // ハンドラ Parameter Status Information 返送コードの間接呼び出し
            // [In] uint : Unit identification number
            // [In] string : Identification key
            // [In] PARAMETER_STATUS_INFO& : Parameter Status Information
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyParameterState(
                UInt32 usc,
                [MarshalAs(UnmanagedType.LPStr)]string key,
                [MarshalAs(UnmanagedType.LPStruct)]ref PARAMETER_STATE_INFO info);

            // ハンドラ 整数型装置情報Parameter 返送コードの間接呼び出し
            // [In] uint : Unit identification number
            // [In] string : Identification key
            // [In] const INT_PARAMETER_INFO& : Parameter 情報
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyParameterInt(
                UInt32 usc,
                [MarshalAs(UnmanagedType.LPStr)]string key,
                [MarshalAs(UnmanagedType.LPStruct)]ref INT_PARAMETER_INFO info,
                Int64 value);

            // ハンドラ 実数型Parameter 返送コードの間接呼び出し
            // [In] uint : Unit identification number
            // [In] string : Identification key
            // [In] REAL_PARAMETER_INFO& : Parameter 情報
            // [In] __int64 : 現在の数値
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyParameterReal(
                UInt32 usc,
                [MarshalAs(UnmanagedType.LPStr)]string key,
                [MarshalAs(UnmanagedType.LPStruct)]ref REAL_PARAMETER_INFO info,
                Int64 value_numerator);

            // ハンドラ リスト型Parameter 返送コードの間接呼び出し
            // [In] unsigned : Unit identification number
            // [In] const wchar* : Parameter の識別子
            // [In] int : 選択肢の数
            // [In] LIST_PARAMETER_ITEM* : 選択肢の配列
            // [In] int : 選択肢中の現在の項目の選択値
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyParameterList(
                UInt32 usc,
                [MarshalAs(UnmanagedType.LPStr)]string key,
                Int32 item_count,
                IntPtr items_ptr,
                Int32 selected_value);

            // ハンドラ 文字列型装置情報Parameter 返送コードの間接呼び出し
            // const wchar* : Identification 値
            // const wchar* : Parameter に表示する値
            // int : Parameter に記入できる最大文字数
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyParameterString(
                UInt32 usc,
                [MarshalAs(UnmanagedType.LPStr)]string key,
                [MarshalAs(UnmanagedType.LPStr)]string value,
                Int32 max_length);

            // ハンドラ バイナリ型装置情報Parameter 返送コードの間接呼び出し
            // [In] unsigned int : Unit identification number
            // [In] const wchar* : Identification 値
            // [In] const byte* : Parameter に表示するデータ
            // [In] unsigned int : データ長
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyParameterBinary(
                UInt32 usc,
                [MarshalAs(UnmanagedType.LPStr)]string key,
                IntPtr data_ptr,
                Int32 data_size);

            // ハンドラ 了解 返送コードの間接呼び出し
            // [In] unsigned int : Unit identification number
            // [In] const wchar* : Identification 値
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyAck(
                UInt32 usc,
                [MarshalAs(UnmanagedType.LPStr)]string key);

            // Message Type
            public enum MessageBoxType
            {
                /// <summary>
                /// MT_OK is 0 and each later member adds one, so MT_YESNO is 4 and MT_RETRYCANCEL
                /// is 5.
                /// </summary>
                MT_OK = 0,
                MT_OKCANCEL,
                MT_ABORTRETRYIGNORE,
                MT_YESNOCANCEL,
                MT_YESNO,
                MT_RETRYCANCEL
            };

            // ハンドラ 非ブロッキング Message Boxの間接呼び出し
            //  unsigned usc : Unit identification number
            //  const TCHAR* wait_key : Identification key used for confirmation and can reply by SendAsyncMessageResult()
            //  const TCHAR* title : Title of the Message Box
            //  const TCHAR* message : Content of the Message Box
            //  int message_type : Type of the Message Box
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_ShowAsyncMessageBox(
                UInt32 usc,
                [MarshalAs(UnmanagedType.LPStr)]string wait_key,
                [MarshalAs(UnmanagedType.LPStr)]string title,
                [MarshalAs(UnmanagedType.LPStr)]string message,
                Int32 message_type);

            // ハンドラ 待機メッセージ表示開始の間接呼び出し
            //  const TCHAR* title : Title of the message
            //  const TCHAR* message : Content of the message
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_BeginWaitMessage(
                [MarshalAs(UnmanagedType.LPStr)]string title,
                [MarshalAs(UnmanagedType.LPStr)]string message);

            // ハンドラ 待機メッセージ表示終了の間接呼び出し
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_EndWaitMessage();

            // ハンドラ モジュールの返送コードの間接呼び出し
            // [In] int : 受信する要素の名称と要素のペアの数
            // [In] MODULE_ACCESS_ITEM* : 受信する要素の名称と要素のペアの配列
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyModuleItem(
                UInt32 usc,
                Int32 recv_count,
                IntPtr recv_ptr);

            /// <summary>
            /// Same shape as Func_NotifyModuleItem, but callback_NotifyModuleData reads Length and
            /// pData of each element rather than Value.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyModuleData(
                UInt32 usc,
                Int32 recv_count,
                IntPtr recv_ptr);

            /// <summary>
            /// Reply path for RequestModuleDataEx; decoded like NotifyModuleData but raised through
            /// receivedModuleDataEx, so ModuleDataMonitor and ModuleDataExMonitor wait on different
            /// events.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void Func_NotifyModuleDataEx(
                UInt32 usc,
                Int32 recv_count,
                IntPtr recv_ptr);

            // 整数の値
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct INT_PARAMETER_INFO
            {
                /// <summary>
                /// Passed to NumericInfo.IntValueToDecimal together with the limits and the current
                /// value, so the same 64-bit pattern can be read as signed or unsigned.
                /// </summary>
                public Boolean IsSigned;     // 符号の有無
                public Int64 LowerLimit;     // 下限値
                public Int64 UpperLimit;     // 上限値
                /// <summary>
                /// Step size; packNumericParameterInfo casts it straight to decimal without looking
                /// at IsSigned.
                /// </summary>
                public Int32 Inrement;       // 増減値
            };

            /// <summary>
            /// One choice of a list parameter; packListParameterInfo reads item_count of these laid
            /// end to end in memory.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct LIST_PARAMETER_ITEM
            {
                /// <summary>
                /// Fixed ANSI buffer of NAME_LENGTH characters, read as a string up to the
                /// terminator.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NAME_LENGTH)]
                public string Name;
                public Int32 Value;
            };

            // パラメータ状態
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct PARAMETER_STATE_INFO
            {
                /// <summary>
                /// Boolean fields in a struct are marshaled by default as four-byte Win32 BOOL
                /// values; packParameterStateInfo copies both flags into StateInfo.
                /// </summary>
                public Boolean Visible;  // Visibleフラグ
                public Boolean Enabled;  // Enabledフラグ
            };


            // 実数の値
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct REAL_PARAMETER_INFO
            {
                /// <summary>
                /// Limits and increment are numerators scaled by 10 to the power Precision, the
                /// same scaling SetRealValueAsync applies when sending; packNumericParameterInfo
                /// turns each one back through NumericInfo.NumeratorToDecimal with this precision.
                /// </summary>
                public Int32 Precision;  // 小数点以下どれだけの桁数を表示するか
                public Int64 LowerLimitNumerator; // 下限値
                public Int64 UpperLimitNumerator; // 上限値
                public Int32 IncrementNumerator;  // 増減値
            };
        }
        #endregion

        /// <summary>
        /// Milliseconds requestAndWaitOperation waits for an acknowledgement when the caller passes
        /// 0 or less; it is public, static and writable, so a change affects every client.
        /// </summary>
        public static int DefaultAckTimeout = 3000;
        /// <summary>
        /// Milliseconds requestAndWaitResponse waits for a reply when the caller passes 0 or less;
        /// shared by all clients like DefaultAckTimeout.
        /// </summary>
        public static int DefaultReceiveTimeout = 10000;


        /// <summary>
        /// Builds the handler table and registers it under this client's ID; the constructor calls
        /// it only after ConnectClient has returned a valid ID.
        /// </summary>
        void registarCallback()
        {
            // Kept in a field so the delegate instances stay referenced for as long as the client
            // does; a function pointer marshaled from a delegate does not by itself keep that
            // delegate from being collected.
            this.m_callbackFunctions = makeCallbackFunctions();
            Lib.RegisterCallback(ID, ref this.m_callbackFunctions);
        }

        /// <summary>
        /// Replaces the stored table with one whose handlers are all null and registers that, so
        /// the library no longer holds pointers to this client's methods.
        /// </summary>
        void unregisterCallback()
        {
            this.m_callbackFunctions = Lib.NewCallbackFunctions();
            Lib.RegisterCallback(ID, ref this.m_callbackFunctions);
        }

        #region メンバ
        /// <summary>
        /// Native client number returned by ConnectClient, negative on failure and set to -1 by
        /// Disconnect; it is passed to every library call.
        /// </summary>
        public int ID { get; private set; }
        public string Name { get; private set; }
        // 装置アクセス用IDを取得できていればvalid
        public bool Valid { get { return ID >= 0; } }
        /// <summary>
        /// Holds whichever table was registered last; both registration methods overwrite it before
        /// calling RegisterCallback.
        /// </summary>
        private Lib.CALLBACK_FUNCTIONS m_callbackFunctions;
        #endregion

        /// <summary>
        /// Server number given to the constructor and passed to ConnectClient; nothing else here
        /// reads it.
        /// </summary>
        public int ServerID { get; private set; }

        /// <summary>
        /// Connects immediately. On failure ConnectClient returns a negative ID, and the object is
        /// still created with Valid false and no callbacks registered, so callers have to test
        /// Valid before using it.
        /// </summary>
        public SqaClient(int server_id, string client_name)
        {
            this.ServerID = server_id;
            this.Name = client_name;
            Models.Log.WriteLine(LogHeader, "Connecting...");
            // The client name goes to the library as an ANSI string.
            this.ID = Lib.ConnectClient(server_id, client_name);
            if (this.Valid)
            {
                registarCallback();
            }
        }

        /// <summary>
        /// Unregisters the callbacks only while the ID is valid, then calls DisconnectClient with
        /// the current ID in every case and sets ID to -1, which makes Valid false; a second call
        /// therefore passes -1 to the library.
        /// </summary>
        public void Disconnect()
        {
            if (this.Valid)
            {
                Models.Log.WriteLine(LogHeader, "Disconnect...");
                unregisterCallback();
            }

            Lib.DisconnectClient(this.ID);
            this.ID = -1;
        }

        /// <summary>
        /// Asks the library to drop all of its clients; existing SqaClient objects keep their IDs,
        /// so their Valid stays true afterwards.
        /// </summary>
        public static void DisconnectAll()
        {
            Lib.DisconnectAllClients();
        }

        /// <summary>
        /// Only sends the request; the answer comes back through the parameter info, state and
        /// value callbacks and the events they raise.
        /// </summary>
        public void RequestParameter(USC usc, string key)
        {
            Lib.RequestParameter(this.ID, usc.Number, key);
        }

        #region 非同期メッセージ送受。使用は非推奨

        /// <summary>
        /// Returns right after the library call without waiting for NotifyAck; the blocking
        /// SetIntValue wraps this call in an OperationMonitor.
        /// </summary>
        public void SetIntValueAsync(USC usc, string key, long value)
        {
            Lib.SetIntValue(this.ID, usc.Number, key, value);
        }

        public void SetRealValueAsync(USC usc, string key, int precision, decimal value)
        {
            // Scales the decimal by 10 to the power precision and casts it to long, which
            // truncates toward zero: precision 2 and value 1.239 give 123.9, which is sent as 123.
            // A scaled value outside the long range throws OverflowException.
            long numerator = (long)(value * (decimal)Math.Pow(10.0, (double)precision));
            Lib.SetRealValue(this.ID, usc.Number, key, precision, numerator);
        }

        /// <summary>
        /// Both key and value are marshaled as ANSI strings.
        /// </summary>
        public void SetStringValueAsync(USC usc, string key, string value)
        {
            Lib.SetStringValue(this.ID, usc.Number, key, value);
        }

        public void SetBinaryValueAsync(USC usc, string key, byte[] data)
        {
            // data.Length is evaluated before the call, so a null array throws
            // NullReferenceException here and never reaches the library.
            Lib.SetBinaryValue(this.ID, usc.Number, key, data, data.Length);
        }

        /// <summary>
        /// Key and argument go out as ANSI strings; completion is reported later through NotifyAck.
        /// </summary>
        public void ExecuteCommandAsync(USC usc, string key, string arg)
        {
            Lib.ExecuteCommand(this.ID, usc.Number, key, arg);
        }

        public void SetModuleItemAsync(USC usc, UInt16 code, UInt32 value)
        {
            // A single element with no data block, so pData stays zero and the FreeData call that
            // follows releases nothing.
            Lib.MODULE_ACCESS_ITEM item = new Lib.MODULE_ACCESS_ITEM() { Code = code, Value = value };
            Lib.MODULE_ACCESS_ITEM[] item_array = { item };
            // The one-element array is marshaled as LPArray with count 1.
            Lib.SetModuleItem(this.ID, (uint)usc, 1, item_array);
            item.FreeData();
        }

        public void SetModuleDataAsync(USC usc, UInt16 code, byte[] data)
        {
            Lib.MODULE_ACCESS_ITEM item = new Lib.MODULE_ACCESS_ITEM() { Code = code };
            // Copies the data into unmanaged memory for the native call to read; FreeData releases
            // it right after SetModuleData returns, so the block exists only for the duration of
            // the call.
            item.AllocateAndCopyData(data);
            Lib.MODULE_ACCESS_ITEM[] item_array = { item };
            Lib.SetModuleData(this.ID, (uint)usc, 1, item_array);
            item.FreeData();
        }

        // SetModuleItemの一度に複数の要素を設定するもの
        public void SetMultiModuleItemsAsync(USC usc, IEnumerable<ModuleAccessItem> item_list)
        {
            // Builds one element per ModuleAccessItem in enumeration order, with no data blocks;
            // an empty sequence sends count 0.
            List<Lib.MODULE_ACCESS_ITEM> item_array = new List<Lib.MODULE_ACCESS_ITEM>();
            foreach (var item in item_list)
            {
                var i = new Lib.MODULE_ACCESS_ITEM() { Code = item.Code, Value = item.Value };
                item_array.Add(i);
            }
            // ToArray gives a fresh array marshaled as LPArray, and the list's Count is passed
            // alongside it as the element count.
            Lib.SetModuleItem(this.ID, (uint)usc, item_array.Count, item_array.ToArray());
            foreach (var i in item_array)
            {
                i.FreeData();
            }
        }

        // SetModuleDataの一度に複数の要素を設定するもの
        public void SetMultiModuleDataAsync(USC usc, IEnumerable<ModuleAccessData> item_list)
        {
            // Each element gets its own CoTaskMem copy of its Data; a null Data becomes Length 0
            // with a zero pointer.
            List<Lib.MODULE_ACCESS_ITEM> item_array = new List<Lib.MODULE_ACCESS_ITEM>();
            foreach (var item in item_list)
            {
                var i = new Lib.MODULE_ACCESS_ITEM() { Code = item.Code };
                i.AllocateAndCopyData(item.Data);
                item_array.Add(i);
            }
            Lib.SetModuleData(this.ID, (uint)usc, item_array.Count, item_array.ToArray());
            // Each list entry is a copy that carries the same pointer as the marshaled array, so
            // freeing through it releases the block allocated above.
            foreach (var i in item_array)
            {
                i.FreeData();
            }
        }

        // RequestModuleItemの一度に複数の要素を返送要求するもの
        private void requestMultiModuleItemsAsync(USC usc, IEnumerable<UInt16> code_list)
        {
            // Only codes are sent, so Length and pData stay zero and the later FreeData calls
            // release nothing.
            List<Lib.MODULE_ACCESS_ITEM> item_array = new List<Lib.MODULE_ACCESS_ITEM>();
            foreach (var code in code_list)
            {
                var i = new Lib.MODULE_ACCESS_ITEM() { Code = code };
                item_array.Add(i);
            }
            // With In and Out, results would be copied back only into the temporary array from
            // ToArray, which is then dropped; the values that callers see come through
            // NotifyModuleItem and receivedModuleItems.
            Lib.RequestModuleItem(this.ID, (uint)usc, item_array.Count, item_array.ToArray());
            foreach (var i in item_array)
            {
                i.FreeData();
            }
        }

        // RequestModuleDataの一度に複数の要素を返送要求するもの
        private void requestMultiModuleDataAsync(USC usc, IEnumerable<ModuleAccessItemRequest> request_list)
        {
            List<Lib.MODULE_ACCESS_ITEM> item_array = new List<Lib.MODULE_ACCESS_ITEM>();
            foreach (var request in request_list)
            {
                // Length carries the element count requested through RequiredLength while pData
                // stays zero; the data itself comes back through NotifyModuleData.
                var i = new Lib.MODULE_ACCESS_ITEM() { Code = request.Code, Length = request.RequiredLength };
                item_array.Add(i);
            }
            Lib.RequestModuleData(this.ID, (uint)usc, item_array.Count, item_array.ToArray());
            foreach (var i in item_array)
            {
                i.FreeData();
            }
        }

        // RequestModuleDataExの一度に複数の要素を返送要求するもの
        private void requestMultiModuleDataExAsync(USC usc, IEnumerable<ModuleAccessData> send_list, int max_recv_count)
        {
            // Unlike the other request helpers, the send side carries real data: each element is
            // allocated here and freed after RequestModuleDataEx returns.
            List<Lib.MODULE_ACCESS_ITEM> item_array = new List<Lib.MODULE_ACCESS_ITEM>();
            foreach (var request in send_list)
            {
                var i = new Lib.MODULE_ACCESS_ITEM() { Code = request.Code };
                i.AllocateAndCopyData(request.Data);
                item_array.Add(i);
            }

            // max_recv_count is passed next to the send array; the reply arrives through
            // NotifyModuleDataEx and ModuleDataExMonitor.
            Lib.RequestModuleDataEx(this.ID, (uint)usc, item_array.Count, item_array.ToArray(), max_recv_count);
            foreach (var i in item_array)
            {
                i.FreeData();
            }
        }
        #endregion

        #region 動作開始と確認を分けた、ブロッキング送受。
        // 整数装置情報を設定するコマンドを発行し、成功確認を待つ
        public bool SetIntValue(USC usc, string key, long value, int timeout = 0)
        {
            // The send line is logged before requestAndWaitOperation checks the unit, so it
            // appears even when the unit is invalid and nothing is sent.
            writeSendLog(usc, key, value.ToString());

            // True only when an acknowledgement arrives within the timeout; a timeout of 0 or less
            // selects DefaultAckTimeout.
            return requestAndWaitOperation(
                usc,
                key,
                () => SetIntValueAsync(usc, key, value),
                timeout);
        }

        // 実数装置情報を設定するコマンドを発行し、成功確認を待つ
        public bool SetRealValue(USC usc, string key, int precision, decimal value, int timeout = 0)
        {
            // Standard numeric format with precision decimals, which depends on the current
            // culture: with precision 2, the value 1234.5 is logged as 1,234.50 under the
            // invariant culture.
            string s = string.Format("N{0}", precision);
            writeSendLog(usc, key, value.ToString(s));

            return requestAndWaitOperation(
                usc,
                key,
                () => SetRealValueAsync(usc, key, precision, value),
                timeout);
        }

        // 文字列装置情報を設定するコマンドを発行し、成功確認を待つ
        public bool SetStringValue(USC usc, string key, string value, int timeout = 0)
        {
            writeSendLog(usc, key, value);

            return requestAndWaitOperation(
                usc,
                key,
                () => SetStringValueAsync(usc, key, value),
                timeout);
        }

        // バイナリ装置情報を設定するコマンドを発行し、成功確認を待つ
        public bool SetBinaryValue(USC usc, string key, byte[] data, int timeout = 0)
        {
            // Logs a shortened form produced by ValueFormatter with a space separator and the
            // argument 8; the full array is still what gets sent.
            writeSendLog(usc, key, ValueFormatter.FormatBinaryDataBrief(data, " ", 8));

            return requestAndWaitOperation(
                usc,
                key,
                () => SetBinaryValueAsync(usc, key, data),
                timeout);
        }

        // コマンドを実行し、成功確認を待つ
        public bool ExecuteCommand(USC usc, string key, string arg = "", int timeout = 0)
        {
            // Wraps arg in double quotes so that an empty argument still shows in the log.
            writeSendLog(usc, key, '"' + arg + '"');

            return requestAndWaitOperation(
                usc,
                key,
                () => ExecuteCommandAsync(usc, key, arg),
                timeout);
        }

        // ParameterInfoを要求コマンドを発行し、返送を待って内容を得る
        public ReceivedInfo GetParameterContents(USC usc, string key, int timeout)
        {
            // The question mark marks a read in the log; with no further arguments, writeSendLog
            // adds only a trailing space after it.
            writeSendLog(usc, key + "?");

            // Collects basic info, state and contents for this unit and key; only the contents
            // callback completes the wait, and it unsubscribes all three handlers.
            ParameterInfoMonitor monitor = new ParameterInfoMonitor(this);

            // A timeout of 0 or less selects DefaultReceiveTimeout.
            bool result = this.requestAndWaitResponse(
                monitor,
                usc,
                key,
                () => RequestParameter(usc, key),
                timeout);

            // On failure the partly filled Info is dropped and null is returned;
            // requestAndWaitResponse has already logged why.
            if (result)
            {
                writeRecvLog(usc, parameterToString(monitor.Info));
                return monitor.Info;
            }
            else
            {
                return null;
            }

        }

        // モジュールアイテムを設定するコマンドを発行し、成功確認を待つ
        public bool SetModuleItem(USC usc, UInt16 code, UInt32 value, int timeout = 0)
        {
            // The same key is the log label and the key handed to the OperationMonitor; the native
            // call takes only the code and value, not this key.
            const string key = "XCMD_SITEM";
            writeSendLog(usc, key, moduleCodeToString(code), value.ToString());

            return requestAndWaitOperation(
                usc,
                key,
                () => SetModuleItemAsync(usc, code, value),
                timeout);
        }

        // モジュールデータを設定するコマンドを発行し、成功確認を待つ
        public bool SetModuleData(USC usc, UInt16 code, byte[] data, int timeout = 0)
        {
            // As in SetModuleItem, this key appears only in the log and in the monitor, not in the
            // native call.
            const string key = "XCMD_SETDATA";
            writeSendLog(
                usc,
                key,
                moduleCodeToString(code),
                ValueFormatter.FormatBinaryDataBrief(data, " ", 8));

            return requestAndWaitOperation(
                usc,
                key,
                () => SetModuleDataAsync(usc, code, data),
                timeout);
        }

        // 複数のモジュールアイテムを設定するコマンドを発行し、成功確認を待つ
        public bool SetMultiModuleItems(USC usc, IEnumerable<ModuleAccessItem> item_list, int timeout = 0)
        {
            // One log line lists every code=value pair, then a single acknowledgement finishes the
            // wait for the whole batch.
            const string key = "XCMD_SITEM";
            writeSendLog(usc, key, moduleItemsToString(item_list));

            return requestAndWaitOperation(
                usc,
                key,
                () => SetMultiModuleItemsAsync(usc, item_list),
                timeout);
        }

        // 複数のモジュールデータを設定するコマンドを発行し、成功確認を待つ
        public bool SetMultiModuleData(USC usc, IEnumerable<ModuleAccessData> item_list, int timeout = 0)
        {
            const string key = "XCMD_SETDATA";
            writeSendLog(usc, key, moduleDataToString(item_list));

            return requestAndWaitOperation(
                usc,
                key,
                () => SetMultiModuleDataAsync(usc, item_list),
                timeout);
        }

        // 指定したモジュールアイテムの値を要求するコマンドを発行し、返送を待って内容を得る
        public UInt32? ReadModuleItem(USC usc, UInt16 code, int timeout = 0)
        {
            // Wraps the single code in a list so that the multi-item request helper can be reused.
            List<ushort> code_list = new List<ushort>();
            code_list.Add(code);

            const string key = "XCMD_RITEM";
            writeSendLog(usc, key, moduleCodeToString(code));

            // Completes on the first module item notification received after Start.
            ModuleItemsMonitor monitor = new ModuleItemsMonitor(this);

            bool result = this.requestAndWaitResponse(
                monitor,
                usc,
                key,
                () => requestMultiModuleItemsAsync(usc, code_list),
                timeout);

            // Null when the wait failed or the reply held no elements; otherwise the value of the
            // first element in the reply.
            if (result && (monitor.Items != null) && (monitor.Items.Count > 0))
            {
                UInt32? value = monitor.Items[0].Value;
                writeRecvLog(usc, value.ToString());
                return value;
            }
            else
            {
                return null;
            }
        }

        // 指定したモジュールアイテムの値を要求するコマンドを発行し、返送を待って内容を得る
        public byte[] ReadModuleData(USC usc, UInt16 code, Int32 data_size, int timeout = 0)
        {
            // Requests data_size elements for the one code through the multi-data helper.
            List<ModuleAccessItemRequest> request_list = new List<ModuleAccessItemRequest>();
            request_list.Add(new ModuleAccessItemRequest(code, data_size));

            const string key = "XCMD_READDATA";
            writeSendLog(usc, key, moduleCodeToString(code));

            ModuleDataMonitor monitor = new ModuleDataMonitor(this);

            bool result = this.requestAndWaitResponse(
                monitor,
                usc,
                key,
                () => requestMultiModuleDataAsync(usc, request_list),
                timeout);

            // Null on timeout, on an invalid unit or on an empty reply; otherwise the bytes of the
            // first element.
            if (result && (monitor.Data != null) && (monitor.Data.Count > 0))
            {
                byte[] value = monitor.Data[0].Data;
                writeRecvLog(usc, ValueFormatter.FormatBinaryDataBrief(value, " ", 8));
                return value;
            }
            else
            {
                return null;
            }
        }

        // 指定したモジュールアイテムの値を要求するコマンドを発行し、返送を待って内容を得る
        public byte[] ReadModuleDataEx(USC usc, UInt16 send_code, byte[] send_data, int timeout = 0)
        {
            // Sends send_data under send_code and allows at most one element in the reply, which
            // is the 1 passed to requestMultiModuleDataExAsync below.
            List<ModuleAccessData> send_list = new List<ModuleAccessData>();
            send_list.Add(new ModuleAccessData(send_code, send_data));

            const string key = "XCMD_READDATAEX";
            writeSendLog(usc, key, moduleCodeToString(send_code), ValueFormatter.FormatBinaryDataBrief(send_data, " ", 8));

            ModuleDataExMonitor monitor = new ModuleDataExMonitor(this);

            // Fails like the other reads: an invalid unit or a timeout makes result false and the
            // method returns null.
            bool result = this.requestAndWaitResponse(
                monitor,
                usc,
                key,
                () => requestMultiModuleDataExAsync(usc, send_list, 1),
                timeout);

            if (result && (monitor.Data != null) && (monitor.Data.Count > 0))
            {
                byte[] value = monitor.Data[0].Data;
                writeRecvLog(usc, ValueFormatter.FormatBinaryDataBrief(value, " ", 8));
                return value;
            }
            else
            {
                return null;
            }
        }

        // RequestMultiModuleItemsにブロッキングを足したもの。指定したモジュールアイテムの値を要求するコマンドを発行し、返送を待って内容を得る
        public List<ModuleAccessItem> ReadMultiModuleItems(USC usc, IEnumerable<UInt16> codes, int timeout = 0)
        {
            // Returns the whole reply list on success, which may be empty, and null on timeout or
            // for an invalid unit.
            const string key = "XCMD_RITEM";
            writeSendLog(usc, key, moduleCodesToString(codes));

            ModuleItemsMonitor monitor = new ModuleItemsMonitor(this);

            bool result = this.requestAndWaitResponse(
                monitor,
                usc,
                key,
                () => requestMultiModuleItemsAsync(usc, codes),
                timeout);

            // The list is taken from the monitor as received, with no check that its codes match
            // those requested.
            if (result)
            {
                List<ModuleAccessItem> items = monitor.Items;
                writeRecvLog(usc, moduleItemsToString(items));
                return items;
            }
            else
            {
                return null;
            }
        }

        // ReadMultiModuleDataにブロッキングを足したもの。指定したモジュールアイテムの値を要求するコマンドを発行し、返送を待って内容を得る
        public List<ModuleAccessData> ReadMultiModuleData(
            USC usc,
            IEnumerable<ModuleAccessItemRequest> request_list,
            int timeout = 0)
        {
            const string key = "XCMD_READDATA";
            // Only the codes are logged, not the requested lengths.
            writeSendLog(usc, key, moduleCodesToString(request_list.Select(item => item.Code)));

            ModuleDataMonitor monitor = new ModuleDataMonitor(this);

            bool result = this.requestAndWaitResponse(
                monitor,
                usc,
                key,
                () => requestMultiModuleDataAsync(usc, request_list),
                timeout);

            if (result)
            {
                List<ModuleAccessData> list = monitor.Data;
                writeRecvLog(usc, moduleDataToString(list));
                return list;
            }
            else
            {
                return null;
            }
        }

        // ReadMultiModuleDataにブロッキングを足したもの。指定したモジュールアイテムの値を要求するコマンドを発行し、返送を待って内容を得る
        public List<ModuleAccessData> ReadMultiModuleDataEx(
            USC usc,
            IEnumerable<ModuleAccessData> send_list,
            int max_recv_count,
            int timeout = 0)
        {
            // The log shows each send code with its shortened data; max_recv_count does not appear
            // in the log.
            const string key = "XCMD_READDATAEX";
            writeSendLog(usc, key, moduleDataToString(send_list));

            ModuleDataExMonitor monitor = new ModuleDataExMonitor(this);

            bool result = this.requestAndWaitResponse(
                monitor,
                usc,
                key,
                () => requestMultiModuleDataExAsync(usc, send_list, max_recv_count),
                timeout);

            if (result)
            {
                List<ModuleAccessData> list = monitor.Data;
                writeRecvLog(usc, moduleDataToString(list));
                return list;
            }
            else
            {
                return null;
            }
        }
        #endregion


        /// <summary>
        /// Writes the operation in brackets, then the unit text left-aligned in at least nine
        /// characters, then the direction mark and the message; the format indices place the unit
        /// before the direction even though it is the third argument.
        /// </summary>
        private static void writeLogLine(string operation, char direction, USC usc, string message)
        {
            Models.Log.WriteLine(LogHeader, string.Format(" [{0}]:{2,-9} {1} {3}",
                 operation,
                 direction,
                 usc.Format("Unit{0}:{1}", "-{0}", true),
                 message));
        }


        private static void writeSendLog(USC usc, string key, params object[] args)
        {
            // Joins the arguments with commas after the key and one space: key XCMD_SITEM with
            // arguments #H0012 and 5 logs as XCMD_SITEM #H0012,5.
            writeLogLine("send", '>', usc, key + " " + string.Join(",", args));
        }

        /// <summary>
        /// Receive lines use '&lt;', as opposed to the '&gt;' of send lines.
        /// </summary>
        private static void writeRecvLog(USC usc, string result)
        {
            writeLogLine("recv", '<', usc, result);
        }

        private static void writeErrorLog(USC usc, string message)
        {
            // Failures are logged as receive lines with three asterisks in front; the callers pass
            // the EventState name, such as TimeOut or Cancelled.
            writeRecvLog(usc, "*** " + message);
        }

        /// <summary>
        /// A null info gives an empty string; otherwise only the Contents part is formatted, not
        /// the name or state.
        /// </summary>
        private static string parameterToString(ReceivedInfo info)
        {
            if (info != null)
            {
                return ValueFormatter.FormatParameterBrief(info.Contents);
            }
            else
            {
                return string.Empty;
            }
        }

        private static string moduleCodeToString(UInt16 code)
        {
            // Four uppercase hex digits after #H: code 18 becomes #H0012 and 0xABCD becomes
            // #HABCD.
            return "#H" + code.ToString("X4");
        }

        /// <summary>
        /// Codes joined with a comma and a space; null gives an empty string.
        /// </summary>
        private static string moduleCodesToString(IEnumerable<UInt16> codes)
        {
            if (codes != null)
            {
                return string.Join(", ",
                    from code in codes
                    select moduleCodeToString(code));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Each item is written as code=value, for example #H0012=5; null gives an empty string.
        /// </summary>
        private static string moduleItemsToString(IEnumerable<ModuleAccessItem> item_list)
        {
            if (item_list != null)
            {
                return string.Join(", ",
                    from item in item_list
                    select string.Format("{0}={1}", moduleCodeToString(item.Code), item.Value));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Like moduleItemsToString, but each value is the shortened byte form from ValueFormatter.
        /// </summary>
        private static string moduleDataToString(IEnumerable<ModuleAccessData> item_list)
        {
            if (item_list != null)
            {
                return string.Join(", ",
                    from item in item_list
                    select string.Format(
                        "{0}={1}",
                        moduleCodeToString(item.Code),
                        ValueFormatter.FormatBinaryDataBrief(item.Data, " ", 8)));
            }
            else
            {
                return string.Empty;
            }
        }

        //-------------------------------------------------------------------
        // イベント
        //-------------------------------------------------------------------
        // 非同期メッセージ受信の中断要求
        public void CancelWait()
        {
            // Raises WaitCanceled only when a handler is attached; only OperationMonitor
            // subscribes to it, so this ends pending set and command waits but not read waits.
            if (WaitCanceled != null)
            {
                EventArgs args = new EventArgs();
                this.WaitCanceled(this, args);
            }
        }
        public event EventHandler WaitCanceled;


        //-------------------------------------------------------------------
        // 動作開始と確認を分けた__Blocking送受
        //-------------------------------------------------------------------
        enum EventState
        {
            /// <summary>
            /// Waiting is the starting value; setResult replaces it at most once per Start.
            /// </summary>
            Waiting,
            Completed,
            Cancelled,
            TimeOut,
        }

        /// <summary>
        /// Base for the one-shot waits that requestAndWait uses: Start subscribes and arms a fresh
        /// event, a handler in the subclass calls Completed, and Wait blocks until the event is
        /// signalled or the timeout ends. Each blocking call creates its own monitor.
        /// </summary>
        private abstract class EventMonitor
        {
            protected abstract void Subscribe(SqaClient owner);
            protected abstract void Unsubscribe(SqaClient owner);

            /// <summary>
            /// The owner is the client whose events Subscribe and Unsubscribe attach to.
            /// </summary>
            public EventMonitor(SqaClient owner)
            {
                this.Owner = owner;
            }

            /// <summary>
            /// Has to run before the request is sent, so that a reply arriving while the native
            /// call is still in progress finds the handlers already attached.
            /// </summary>
            public void Start(USC usc_to_wait, string key_to_wait)
            {
                this.UscToWait = usc_to_wait;
                this.KeyToWait = key_to_wait;
                // A new unsignalled handle on every Start, so a signal from an earlier use cannot
                // release this wait.
                this.WaitHandle = new ManualResetEvent(false);
                this.m_Result = EventState.Waiting;
                this.Subscribe(this.Owner);
            }

            /// <summary>
            /// The timeout is in milliseconds. A signal maps to Completed and expiry to TimeOut,
            /// but setResult keeps a result that was recorded earlier, so a cancelled wait still
            /// returns Cancelled.
            /// </summary>
            public EventState Wait(int timeout)
            {
                bool signaled = this.WaitHandle.WaitOne(timeout);
                this.setResult(signaled ? EventState.Completed : EventState.TimeOut);
                return this.m_Result;
            }

            /// <summary>
            /// The first result wins: once m_Result has left Waiting, later calls change nothing.
            /// </summary>
            void setResult(EventState result)
            {
                if (m_Result == EventState.Waiting)
                {
                    m_Result = result;
                }
            }

            /// <summary>
            /// Called by subclass handlers when the awaited notification has arrived.
            /// </summary>
            protected void Completed()
            {
                this.finishWaiting(EventState.Completed);
            }

            /// <summary>
            /// Public so the WaitCanceled handler can end the wait.
            /// </summary>
            public void Cancel()
            {
                this.finishWaiting(EventState.Cancelled);
            }

            /// <summary>
            /// Records the result before unsubscribing and signalling, so when Wait wakes up it
            /// reads the final state.
            /// </summary>
            void finishWaiting(EventState result)
            {
                this.setResult(result);
                this.Unsubscribe(this.Owner);
                this.WaitHandle.Set();
            }


            protected EventWaitHandle WaitHandle { get; private set; }
            protected SqaClient Owner { get; private set; }
            protected USC UscToWait { get; private set; }
            protected string KeyToWait { get; private set; }

            /// <summary>
            /// Read and written only through setResult and Wait.
            /// </summary>
            EventState m_Result;
        }

        /// <summary>
        /// Waits for an acknowledgement from OperationCompleted, or for a cancel from WaitCanceled.
        /// </summary>
        private class OperationMonitor : EventMonitor
        {
            public OperationMonitor(SqaClient owner)
                : base(owner)
            { }


            /// <summary>
            /// Both handlers are removed together in finishWaiting, once either one has fired.
            /// </summary>
            protected override void Subscribe(SqaClient owner)
            {
                owner.OperationCompleted += new EventHandler<OperationCompletedEventArgs>(this.onNotifyCompleted);
                owner.WaitCanceled += new EventHandler(this.onNotifyCanceled);
            }

            protected override void Unsubscribe(SqaClient owner)
            {
                // Removing a newly built delegate works because delegate equality compares the
                // target and the method.
                owner.OperationCompleted -= new EventHandler<OperationCompletedEventArgs>(this.onNotifyCompleted);
                owner.WaitCanceled -= new EventHandler(this.onNotifyCanceled);
            }

            private void onNotifyCompleted(object sender, OperationCompletedEventArgs e)
            {
                if (this.isWaitingNotification(e))
                {
                    this.Completed();
                }
            }
            /// <summary>
            /// Ends the wait with Cancelled, whatever request it was waiting for.
            /// </summary>
            private void onNotifyCanceled(object sender, EventArgs e)
            {
                this.Cancel();
            }
            private bool isWaitingNotification(OperationCompletedEventArgs e)
            {
                return true;
            }
        }

        /// <summary>
        /// Gathers the three parts of a parameter reply for one unit and key.
        /// </summary>
        private class ParameterInfoMonitor : EventMonitor
        {
            /// <summary>
            /// Filled piece by piece as matching callbacks arrive; GetParameterContents returns it
            /// only when the wait completed.
            /// </summary>
            public readonly ReceivedInfo Info = new ReceivedInfo();

            public ParameterInfoMonitor(SqaClient owner)
                : base(owner)
            { }


            /// <summary>
            /// Subscribes to all three events, because the library reports basic info, state and
            /// contents in separate callbacks.
            /// </summary>
            protected override void Subscribe(SqaClient owner)
            {
                owner.BasicParameterInfoChanged += new EventHandler<BasicInfoEventArgs>(this.onReceiveBasicInfo);
                owner.ParameterStateChanged += new EventHandler<StateEventArgs>(this.onReceiveParameterState);
                owner.ParameterContentsChanged += new EventHandler<ContentsEventArgs>(this.onReceiveParameterContents);
            }

            protected override void Unsubscribe(SqaClient owner)
            {
                owner.BasicParameterInfoChanged -= new EventHandler<BasicInfoEventArgs>(this.onReceiveBasicInfo);
                owner.ParameterStateChanged -= new EventHandler<StateEventArgs>(this.onReceiveParameterState);
                owner.ParameterContentsChanged -= new EventHandler<ContentsEventArgs>(this.onReceiveParameterContents);
            }

            /// <summary>
            /// Stores unit, key and the name/unit text without completing the wait.
            /// </summary>
            private void onReceiveBasicInfo(object sender, BasicInfoEventArgs e)
            {
                if (this.isWaitingNotification(e))
                {
                    this.Info.Usc = e.Usc;
                    this.Info.Key = e.Key;
                    this.Info.Basic = e.Info;
                }
            }

            /// <summary>
            /// Stores the visible and enabled flags without completing the wait.
            /// </summary>
            private void onReceiveParameterState(object sender, StateEventArgs e)
            {
                if (this.isWaitingNotification(e))
                {
                    this.Info.State = e.Info;
                }
            }

            /// <summary>
            /// Contents are the last piece: storing them completes the wait and unsubscribes all
            /// three handlers, so anything that arrives later is not recorded.
            /// </summary>
            private void onReceiveParameterContents(object sender, ContentsEventArgs e)
            {
                if (this.isWaitingNotification(e))
                {
                    this.Info.Contents = e.Contents;
                    this.Completed();
                }
            }

            private bool isWaitingNotification(ParameterEventArgs e)
            {
                // Compares the unit numbers after a uint cast, and the keys by ordinal string
                // equality.
                return ((uint)e.Usc == (uint)this.UscToWait) && (e.Key == this.KeyToWait);
            }
        }

        /// <summary>
        /// Completes on the first receivedModuleItems event after Start and keeps the list from
        /// that event.
        /// </summary>
        private class ModuleItemsMonitor : EventMonitor
        {
            public ModuleItemsMonitor(SqaClient owner)
                : base(owner)
            { }


            protected override void Subscribe(SqaClient owner)
            {
                owner.receivedModuleItems += new EventHandler<ModuleItemsEventArgs>(this.onReceiveResult);
            }

            protected override void Unsubscribe(SqaClient owner)
            {
                owner.receivedModuleItems -= new EventHandler<ModuleItemsEventArgs>(this.onReceiveResult);
            }

            /// <summary>
            /// Null until a reply arrives, which is why ReadModuleItem checks for null before
            /// reading the first element.
            /// </summary>
            public List<ModuleAccessItem> Items { get; set; }

            private void onReceiveResult(object sender, ModuleItemsEventArgs e)
            {
                this.Items = e.Items;
                this.Completed();
            }
        }

        /// <summary>
        /// Completes on the first receivedModuleData event after Start.
        /// </summary>
        private class ModuleDataMonitor : EventMonitor
        {
            public ModuleDataMonitor(SqaClient owner)
                : base(owner)
            { }


            protected override void Subscribe(SqaClient owner)
            {
                owner.receivedModuleData += new EventHandler<ModuleDataEventArgs>(this.onReceiveResult);
            }

            protected override void Unsubscribe(SqaClient owner)
            {
                owner.receivedModuleData -= new EventHandler<ModuleDataEventArgs>(this.onReceiveResult);
            }

            public List<ModuleAccessData> Data { get; private set; }

            /// <summary>
            /// Protected so that the Ex subclass can attach the same handler to a different event.
            /// </summary>
            protected void onReceiveResult(object sender, ModuleDataEventArgs e)
            {
                this.Data = e.Data;
                this.Completed();
            }
        }

        /// <summary>
        /// Reuses the Data store and the handler of ModuleDataMonitor but listens to
        /// receivedModuleDataEx instead.
        /// </summary>
        private class ModuleDataExMonitor : ModuleDataMonitor
        {
            public ModuleDataExMonitor(SqaClient owner)
                : base(owner)
            { }


            protected override void Subscribe(SqaClient owner)
            {
                owner.receivedModuleDataEx += new EventHandler<ModuleDataEventArgs>(this.onReceiveResult);
            }

            protected override void Unsubscribe(SqaClient owner)
            {
                owner.receivedModuleDataEx -= new EventHandler<ModuleDataEventArgs>(this.onReceiveResult);
            }
        }

        #region 処理中起動する要求
        /// <summary>
        /// Used by the set and command calls: an invalid unit returns false without sending
        /// anything, a timeout of 0 or less becomes DefaultAckTimeout, and any outcome other than
        /// Completed is logged and returns false.
        /// </summary>
        bool requestAndWaitOperation(USC usc, string key, Action operation, int timeout)
        {
            if (!usc.IsValid)
            {
                return false;
            }

            if (timeout <= 0)
            {
                timeout = DefaultAckTimeout;
            }

            // A new monitor for each call, so concurrent waits each have their own event handle
            // and result.
            OperationMonitor monitor = new OperationMonitor(this);
            EventState result = this.requestAndWait(monitor, usc, key, operation, timeout);

            if (result != EventState.Completed)
            {
                writeErrorLog(usc, result.ToString());
                return false;
            }

            return true;
        }


        /// <summary>
        /// Same flow for reads, except that the caller supplies the monitor so it can read the
        /// stored reply afterwards, and the default timeout is DefaultReceiveTimeout.
        /// </summary>
        bool requestAndWaitResponse(EventMonitor monitor, USC usc, string key, Action request, int timeout)
        {
            if (!usc.IsValid)
            {
                return false;
            }

            if (timeout <= 0)
            {
                timeout = DefaultReceiveTimeout;
            }

            EventState result = this.requestAndWait(monitor, usc, key, request, timeout);

            if (result != EventState.Completed)
            {
                writeErrorLog(usc, result.ToString());
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs start, request and wait on a pool task, then blocks the caller on task.Wait until
        /// they finish, so the call blocks even though it uses a task.
        /// </summary>
        EventState requestAndWait(EventMonitor monitor, USC usc, string key, Action request, int timeout)
        {
            // Written inside the task and read after task.Wait, which makes the task's write
            // visible here.
            EventState result = EventState.Waiting;
            var task = Task.Factory.StartNew(() =>
            {
                // Subscribes before request runs, so the library cannot answer before the handlers
                // are attached.
                monitor.Start(usc, key);
                request();
                result = monitor.Wait(timeout);
            });

            // An exception thrown by the request delegate, such as from a null array in
            // SetBinaryValueAsync, comes out here wrapped in an AggregateException.
            task.Wait();
            return result;
        }
        #endregion

        #region Public events
        /// <summary>
        /// Raised from the native callbacks; ParameterInfoMonitor subscribes to this event and the
        /// next two.
        /// </summary>
        public event EventHandler<BasicInfoEventArgs> BasicParameterInfoChanged;
        public event EventHandler<StateEventArgs> ParameterStateChanged;
        public event EventHandler<ContentsEventArgs> ParameterContentsChanged;
        /// <summary>
        /// Raised for each NotifyAck; every OperationMonitor that is waiting completes on it.
        /// </summary>
        public event EventHandler<OperationCompletedEventArgs> OperationCompleted;
        /// <summary>
        /// Forwarded from the BeginWaitMessage and EndWaitMessage callbacks; nothing in this class
        /// subscribes to these two.
        /// </summary>
        public event EventHandler<BeginWaitEventArgs> BeginWaitRequested;
        public event EventHandler<EndWaitEventArgs> EndWaitRequested;

        /// <summary>
        /// Private events that carry module replies to the monitors only.
        /// </summary>
        event EventHandler<ModuleItemsEventArgs> receivedModuleItems;
        event EventHandler<ModuleDataEventArgs> receivedModuleData;
        event EventHandler<ModuleDataEventArgs> receivedModuleDataEx;

        /// <summary>
        /// Carries the managed list that extractModuleItemList built from the native array.
        /// </summary>
        class ModuleItemsEventArgs : EventArgs
        {
            public List<ModuleAccessItem> Items { get; set; }
        }

        class ModuleDataEventArgs : EventArgs
        {
            public List<ModuleAccessData> Data { get; set; }
        }
        #endregion

        #region ハンドラ登録など

        private Lib.CALLBACK_FUNCTIONS makeCallbackFunctions()
        {
            // Starts from a table whose Size is already set, then points its fields at instance
            // methods, so each delegate is bound to this client.
            Lib.CALLBACK_FUNCTIONS funcs = Lib.NewCallbackFunctions();
            funcs.NotifyParameterInfo = callback_NotifyParameterInfo;
            funcs.NotifyParameterState = callback_NotifyParameterState;
            funcs.NotifyParameterInt = callback_NotifyParameterInt;
            funcs.NotifyParameterReal = callback_NotifyParameterReal;
            funcs.NotifyParameterList = callback_NotifyParameterList;
            funcs.NotifyParameterString = callback_NotifyParameterString;
            funcs.NotifyParameterBinary = callback_NotifyParameterBinary;
            funcs.NotifyAck = callback_NotifyAck;
            funcs.BeginWaitMessage = callback_BeginWaitMessage;
            funcs.EndWaitMessage = callback_EndWaitMessage;
            funcs.NotifyModuleItem = callback_NotifyModuleItems;
            funcs.NotifyModuleData = callback_NotifyModuleData;
            funcs.NotifyModuleDataEx = callback_NotifyModuleDataEx;
            return funcs;
        }


        /// <summary>
        /// Like every callback below, it builds event data only when a handler is attached, so a
        /// reply that arrives with no listener is dropped.
        /// </summary>
        void callback_NotifyParameterInfo(uint usc, string key, ref Lib.BASIC_PARAMETER_INFO info)
        {
            if (this.BasicParameterInfoChanged != null)
            {
                BasicInfoEventArgs e = new BasicInfoEventArgs(usc, key);
                e.Info = packBasicParameterInfo(info);
                this.BasicParameterInfoChanged(this, e);
            }
        }

        void callback_NotifyParameterState(uint usc, string key, ref Lib.PARAMETER_STATE_INFO info)
        {
            if (this.ParameterStateChanged != null)
            {
                StateEventArgs e = new StateEventArgs(usc, key);
                e.Info = packParameterStateInfo(info);
                this.ParameterStateChanged(this, e);
            }
        }

        /// <summary>
        /// Integer parameters become NumericInfo with precision 0, and the signed flag decides how
        /// IntValueToDecimal reads the 64-bit values.
        /// </summary>
        void callback_NotifyParameterInt(uint usc, string key, ref Lib.INT_PARAMETER_INFO info, long value)
        {
            if (this.ParameterContentsChanged != null)
            {
                ContentsEventArgs e = new ContentsEventArgs(usc, key);
                e.Contents = new Contents()
                {
                    Numeric = packNumericParameterInfo(info, value),
                };
                this.ParameterContentsChanged(this, e);
            }
        }

        /// <summary>
        /// Real parameters arrive as numerators; packNumericParameterInfo applies info.Precision to
        /// each of them.
        /// </summary>
        void callback_NotifyParameterReal(uint usc, string key, ref Lib.REAL_PARAMETER_INFO info, long value_numerator)
        {
            if (this.ParameterContentsChanged != null)
            {
                ContentsEventArgs e = new ContentsEventArgs(usc, key);
                e.Contents = new Contents()
                {
                    Numeric = packNumericParameterInfo(info, value_numerator),
                };
                this.ParameterContentsChanged(this, e);
            }
        }

        /// <summary>
        /// The list is decoded from items_ptr during the callback, before control goes back to the
        /// library.
        /// </summary>
        void callback_NotifyParameterList(uint usc, string key, int item_count, IntPtr items_ptr, int selected_value)
        {
            if (this.ParameterContentsChanged != null)
            {
                ContentsEventArgs e = new ContentsEventArgs(usc, key);
                e.Contents = new Contents()
                {
                    List = packListParameterInfo(item_count, items_ptr, selected_value),
                };
                this.ParameterContentsChanged(this, e);
            }
        }

        /// <summary>
        /// The string was already converted from ANSI by the delegate marshaling; max_length is
        /// passed on unchanged.
        /// </summary>
        void callback_NotifyParameterString(uint usc, string key, string value, int max_length)
        {
            if (this.ParameterContentsChanged != null)
            {
                ContentsEventArgs e = new ContentsEventArgs(usc, key);
                e.Contents = new Contents()
                {
                    String = packStringParameterInfo(value, max_length),
                };
                this.ParameterContentsChanged(this, e);
            }
        }

        /// <summary>
        /// The bytes are copied into a managed array during the callback, so the event holds no
        /// pointer into native memory.
        /// </summary>
        void callback_NotifyParameterBinary(uint usc, string key, IntPtr data_ptr, int data_size)
        {
            if (this.ParameterContentsChanged != null)
            {
                ContentsEventArgs e = new ContentsEventArgs(usc, key);
                e.Contents = new Contents()
                {
                    Binary = packBinaryParameterInfo(data_ptr, data_size),
                };
                this.ParameterContentsChanged(this, e);
            }
        }

        /// <summary>
        /// Passes the unit and key of the acknowledgement on to OperationCompleted.
        /// </summary>
        void callback_NotifyAck(uint usc, string key)
        {
            if (this.OperationCompleted != null)
            {
                OperationCompletedEventArgs e = new OperationCompletedEventArgs(usc, key);
                this.OperationCompleted(this, e);
            }
        }

        void callback_BeginWaitMessage(string title, string message)
        {
            if (this.BeginWaitRequested != null)
            {
                BeginWaitEventArgs e = new BeginWaitEventArgs()
                {
                    Title = title,
                    Message = message,
                };
                this.BeginWaitRequested(this, e);
            }
        }

        void callback_EndWaitMessage()
        {
            if (this.EndWaitRequested != null)
            {
                EndWaitEventArgs e = new EndWaitEventArgs();
                this.EndWaitRequested(this, e);
            }
        }

        /// <summary>
        /// The unit number is not passed on; the event data carries only the item list.
        /// </summary>
        void callback_NotifyModuleItems(uint usc, int recv_count, IntPtr recv_ptr)
        {
            if (this.receivedModuleItems != null)
            {
                var items = extractModuleItemList(recv_count, recv_ptr);
                var e = new ModuleItemsEventArgs()
                {
                    Items = items,
                };
                this.receivedModuleItems(this, e);
            }
        }

        /// <summary>
        /// Decodes the data elements while the callback is running, so the list holds only managed
        /// copies.
        /// </summary>
        void callback_NotifyModuleData(uint usc, int recv_count, IntPtr recv_ptr)
        {
            if (this.receivedModuleData != null)
            {
                var items = extractModuleDataList(recv_count, recv_ptr);
                var e = new ModuleDataEventArgs()
                {
                    Data = items,
                };
                this.receivedModuleData(this, e);
            }
        }

        /// <summary>
        /// Same decoding as callback_NotifyModuleData but routed to receivedModuleDataEx.
        /// </summary>
        void callback_NotifyModuleDataEx(uint usc, int recv_count, IntPtr recv_ptr)
        {
            if (this.receivedModuleDataEx != null)
            {
                var items = extractModuleDataList(recv_count, recv_ptr);
                var e = new ModuleDataEventArgs()
                {
                    Data = items,
                };
                this.receivedModuleDataEx(this, e);
            }
        }

        #region パッキング、アンパッキング
        /// <summary>
        /// Copies data_size bytes from unmanaged memory. Zero gives an empty array without reading
        /// the pointer, and a negative size throws OverflowException when the array is allocated.
        /// </summary>
        private static byte[] bytesFromPointer(IntPtr data_ptr, int data_size)
        {
            byte[] bytes = new byte[data_size];
            if (data_size > 0)
            {
                System.Runtime.InteropServices.Marshal.Copy(data_ptr, bytes, 0, data_size);
            }
            return bytes;
        }

        /// <summary>
        /// Both strings are copied as the marshaler produced them, which is at most NAME_LENGTH
        /// minus one characters each.
        /// </summary>
        private static BasicInfo packBasicParameterInfo(Lib.BASIC_PARAMETER_INFO info)
        {
            return new BasicInfo()
            {
                Name = info.Name,
                Unit = info.Unit,
            };
        }

        private static StateInfo packParameterStateInfo(Lib.PARAMETER_STATE_INFO info)
        {
            return new StateInfo()
            {
                Visible = info.Visible,
                Enabled = info.Enabled,
            };
        }

        /// <summary>
        /// Precision is fixed at 0 for integers, and the increment is converted directly without
        /// the signed flag.
        /// </summary>
        private static NumericInfo packNumericParameterInfo(Lib.INT_PARAMETER_INFO info, long value)
        {
            return new NumericInfo()
            {
                Precision = 0,
                Value = NumericInfo.IntValueToDecimal(info.IsSigned, (long)value),
                Minimum = NumericInfo.IntValueToDecimal(info.IsSigned, info.LowerLimit),
                Maximum = NumericInfo.IntValueToDecimal(info.IsSigned, info.UpperLimit),
                Increment = (decimal)info.Inrement,
            };
        }

        /// <summary>
        /// Every field goes through NumeratorToDecimal with the same precision, so the limits and
        /// the increment use one common scale.
        /// </summary>
        private static NumericInfo packNumericParameterInfo(Lib.REAL_PARAMETER_INFO info, long value_numerator)
        {
            return new NumericInfo()
            {
                Precision = info.Precision,
                Value = NumericInfo.NumeratorToDecimal(info.Precision, value_numerator),
                Minimum = NumericInfo.NumeratorToDecimal(info.Precision, info.LowerLimitNumerator),
                Maximum = NumericInfo.NumeratorToDecimal(info.Precision, info.UpperLimitNumerator),
                Increment = NumericInfo.NumeratorToDecimal(info.Precision, info.IncrementNumerator),
            };
        }

        /// <summary>
        /// Reads item_count LIST_PARAMETER_ITEM structs laid end to end. SelectedIndex is the
        /// position of the item whose Value equals selected_value: -1 if none matches, and the last
        /// match if several do. Example: values 10, 20 and 30 with selected_value 20 give
        /// SelectedIndex 1.
        /// </summary>
        private static ListInfo packListParameterInfo(Int32 item_count, IntPtr items_ptr, Int32 selected_value)
        {
            ListInfo info = new ListInfo()
            {
                SelectedValue = selected_value,
                SelectedIndex = -1,
            };

            // A count of 0 or less skips the loop and leaves Items as ListInfo created it.
            for (int i = 0; i < item_count; ++i)
            {
                Lib.LIST_PARAMETER_ITEM item =
                    (Lib.LIST_PARAMETER_ITEM)Marshal.PtrToStructure(items_ptr, typeof(Lib.LIST_PARAMETER_ITEM));
                // Adding to the IntPtr moves to the next struct, and SizeOf on the instance gives
                // its unmanaged size.
                items_ptr += Marshal.SizeOf(item);

                info.Items.Add(new ListItem(item.Name, item.Value));

                if (item.Value == selected_value)
                {
                    info.SelectedIndex = i;
                }
            }
            return info;
        }

        private static StringInfo packStringParameterInfo(string value, int max_length)
        {
            return new StringInfo()
            {
                Value = value,
                MaxLength = max_length,
            };
        }

        private static BinaryInfo packBinaryParameterInfo(IntPtr data_ptr, int data_size)
        {
            return new BinaryInfo()
            {
                Data = bytesFromPointer(data_ptr, data_size),
            };
        }

        /// <summary>
        /// Reads recv_count structs and keeps only code and value; a count of 0 or less gives an
        /// empty list.
        /// </summary>
        static List<ModuleAccessItem> extractModuleItemList(Int32 recv_count, IntPtr recv_ptr)
        {
            List<ModuleAccessItem> item_list = new List<ModuleAccessItem>();

            for (int i = 0; i < recv_count; ++i)
            {
                Lib.MODULE_ACCESS_ITEM item =
                    (Lib.MODULE_ACCESS_ITEM)Marshal.PtrToStructure(recv_ptr, typeof(Lib.MODULE_ACCESS_ITEM));
                // Each step advances by the unmanaged size of MODULE_ACCESS_ITEM, which has to
                // match the element stride used by the library.
                recv_ptr += Marshal.SizeOf(item);

                item_list.Add(new ModuleAccessItem(item.Code, item.Value));
            }
            return item_list;
        }

        /// <summary>
        /// Like extractModuleItemList, but it also copies Length bytes from each element's pData,
        /// so the result holds managed arrays only.
        /// </summary>
        static List<ModuleAccessData> extractModuleDataList(Int32 recv_count, IntPtr recv_ptr)
        {
            List<ModuleAccessData> item_list = new List<ModuleAccessData>();

            for (int i = 0; i < recv_count; ++i)
            {
                Lib.MODULE_ACCESS_ITEM item =
                    (Lib.MODULE_ACCESS_ITEM)Marshal.PtrToStructure(recv_ptr, typeof(Lib.MODULE_ACCESS_ITEM));
                recv_ptr += Marshal.SizeOf(item);

                // An element with Length 0 gives an empty array without reading its pointer.
                byte[] data = bytesFromPointer(item.pData, item.Length);
                item_list.Add(new ModuleAccessData(item.Code, data));
            }
            return item_list;
        }
        #endregion
        #endregion
    }
}

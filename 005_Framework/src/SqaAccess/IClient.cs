/*
 * Declares a client that reads and writes named parameters and coded module items, each call
 * addressed by a USC. Every operation comes in two styles. The Async methods return void, so their
 * results are not handed back to the caller directly; the events at the end of the interface are
 * the declared way to report content, state and completed operations. The synchronous counterparts
 * take a timeout and return a flag or the data read. CancelWait pairs with the WaitCanceled,
 * BeginWaitRequested and EndWaitRequested events for managing synchronous waits.
 */
using System;
using System.Collections.Generic;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    public interface IClient
    {
        int ID { get; }
        string Name { get; }
        bool Valid { get; }

        /// <summary>
        /// Declared void, so the requested parameter contents are not returned by this call.
        /// </summary>
        void RequestParameter(USC usc, string key);

        void SetIntValueAsync(USC usc, string key, long value);
        void SetRealValueAsync(USC usc, string key, int precision, decimal value);
        void SetStringValueAsync(USC usc, string key, string value);
        void SetBinaryValueAsync(USC usc, string key, byte[] data);
        void ExecuteCommandAsync(USC usc, string key, string arg);

        void SetModuleItemAsync(USC usc, ushort code, uint value);
        void SetModuleDataAsync(USC usc, ushort code, byte[] data);
        void SetMultiModuleItemsAsync(USC usc, IEnumerable<ModuleAccessItem> item_list);
        void SetMultiModuleDataAsync(USC usc, IEnumerable<ModuleAccessData> item_list);

        /// <summary>
        /// Each synchronous method takes an optional timeout defaulting to 0. How 0 is interpreted
        /// is left to the implementation.
        /// </summary>
        bool SetIntValue(USC usc, string key, long value, int timeout = 0);
        bool SetRealValue(USC usc, string key, int precision, decimal value, int timeout = 0);
        bool SetStringValue(USC usc, string key, string value, int timeout = 0);
        bool SetBinaryValue(USC usc, string key, byte[] data, int timeout = 0);
        bool ExecuteCommand(USC usc, string key, string arg = "", int timeout = 0);
        ReceivedInfo GetParameterContents(USC usc, string key, int timeout = 0);

        bool SetModuleItem(USC usc, ushort code, uint value, int timeout = 0);
        bool SetModuleData(USC usc, ushort code, byte[] data, int timeout = 0);
        /// <summary>
        /// The nullable return lets a failed read yield no value instead of a sentinel number.
        /// </summary>
        uint? ReadModuleItem(USC usc, ushort code, int timeout = 0);
        /// <summary>
        /// data_size gives the number of bytes to read. The Ex variant instead sends send_data
        /// under send_code and returns a byte array.
        /// </summary>
        byte[] ReadModuleData(USC usc, ushort code, int data_size, int timeout = 0);
        byte[] ReadModuleDataEx(USC usc, ushort send_code, byte[] send_data, int timeout = 0);

        bool SetMultiModuleItems(USC usc, IEnumerable<ModuleAccessItem> item_list, int timeout = 0);
        bool SetMultiModuleData(USC usc, IEnumerable<ModuleAccessData> item_list, int timeout = 0);
        List<ModuleAccessItem> ReadMultiModuleItems(USC usc, IEnumerable<ushort> code_list, int timeout = 0);
        List<ModuleAccessData> ReadMultiModuleData(USC usc, IEnumerable<ModuleAccessItemRequest> request_list, int timeout = 0);
        /// <summary>
        /// max_recv_count bounds the response, unlike the other multi-item reads, which take only
        /// the request list.
        /// </summary>
        List<ModuleAccessData> ReadMultiModuleDataEx(USC usc, IEnumerable<ModuleAccessData> send_list, int max_recv_count,
            int timeout = 0);

        /// <summary>
        /// Cancels pending synchronous operations.
        /// </summary>
        void CancelWait();

        event EventHandler WaitCanceled;
        event EventHandler<BasicInfoEventArgs> BasicParameterInfoChanged;
        event EventHandler<StateEventArgs> ParameterStateChanged;
        event EventHandler<ContentsEventArgs> ParameterContentsChanged;
        event EventHandler<OperationCompletedEventArgs> OperationCompleted;
        event EventHandler<BeginWaitEventArgs> BeginWaitRequested;
        event EventHandler<EndWaitEventArgs> EndWaitRequested;
    }
}

/*
 * Queries a module by sending a request block built by MakeSendData under a code from the
 * provider. The reply is converted with ResultToParam, and the raw reply is kept in Result.
 */
using System;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Set, Get ModuleData to direct module access
    /// </summary>
    public class DirectModuleAccess_XDataEx : DirectModuleAccess
    {
        public DirectModuleAccess_XDataEx(
            IModuleItemCodeProvider code_provider,
            Func<byte[]> make_send_data,
            Func<byte[], string> result_to_param)
        {
            CodeProvider = code_provider;
            MakeSendData = make_send_data;
            ResultToParam = result_to_param;
        }

        public DirectModuleAccess_XDataEx(
            ushort code,
            Func<byte[]> make_send_data,
            Func<byte[], string> result_to_param)
        :this(new ModuleItemCode(code), make_send_data, result_to_param)
        {
        }

        public IModuleItemCodeProvider CodeProvider { get; set; }
        public Func<byte[]> MakeSendData { get; set; }
        public Func<byte[], string> ResultToParam { get; set; }

        public override bool Send(USC usc, string text)
        {
            return true;
        }

        public override string Query(USC usc)
        {
            // A null request skips the read and returns null, leaving Result as it was after the
            // previous query.
            var send_data = MakeSendData();
            if (send_data != null)
            {
                var code = CodeProvider.GetCode(usc);
                // The reply is stored before conversion so callers can inspect the raw bytes; a
                // null reply sets Result to null.
                result_ = MP1900AClient.ReadModuleDataEx(usc, code, send_data);
                if (result_ != null)
                {
                    return ResultToParam(result_);
                }
            }
            return null;
        }

        private byte[] result_;
        public byte[] Result { get { return result_; }}
    } // public class DirectModuleAccess_XDataEx : DirectModuleAccess
}

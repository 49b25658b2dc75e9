/*
 * Writes and reads raw module data blocks addressed by a module item code that the code provider
 * picks for each USC. Send turns text into bytes with ParamToData and writes them. Query reads
 * RequiredDataSize bytes and turns them into text with DataToParam. The shorter constructors
 * create send-only or query-only instances by leaving the other delegate null.
 */
using System;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Set, Get ModuleItem to direct module access
    /// </summary>
    public class DirectModuleAccess_XData : DirectModuleAccess
    {
        /// <summary>
        /// Primary constructor; every other overload chains here, and the overloads taking a plain
        /// code wrap it in a ModuleItemCode so the code is the same for every USC.
        /// </summary>
        public DirectModuleAccess_XData(
            IModuleItemCodeProvider code_provider,
            int data_size,
            Func<string, byte[]> param_to_data,
            Func<byte[], string> data_to_param)
        {
            RequiredDataSize = data_size;
            CodeProvider = code_provider;
            ParamToData = param_to_data;
            DataToParam = data_to_param;
        }

        public DirectModuleAccess_XData(
            ushort code,
            int data_size,
            Func<string, byte[]> param_to_data,
            Func<byte[], string> data_to_param)
        : this(new ModuleItemCode(code), data_size, param_to_data, data_to_param)
        {
        }

        /// <summary>
        /// Send-only form: the data size is 0 and there is no DataToParam.
        /// </summary>
        public DirectModuleAccess_XData(
            IModuleItemCodeProvider code_provider,
            Func<string, byte[]> param_to_data)
        : this(code_provider, 0, param_to_data, null)
        {
        }

        public DirectModuleAccess_XData(
            ushort code,
            Func<string, byte[]> param_to_data)
        : this(code, 0, param_to_data, null)
        {
        }

        public DirectModuleAccess_XData(
            IModuleItemCodeProvider code_provider,
            int data_size,
            Func<byte[], string> data_to_param)
        : this(code_provider, data_size, null, data_to_param)
        {
        }

        public DirectModuleAccess_XData(
            ushort code,
            int data_size,
            Func<byte[], string> data_to_param)
        : this(code, data_size, null, data_to_param)
        {
        }

        public IModuleItemCodeProvider CodeProvider { get; set; }
        public int RequiredDataSize { get; set; }
        public Func<string, byte[]> ParamToData { get; set; }
        public Func<byte[], string> DataToParam { get; set; }

        public override bool Send(USC usc, string text)
        {
            var data = ParamToData(text);
            // If the converter returns a null byte array, the write is skipped and Send reports
            // false without contacting the module.
            if (data != null)
            {
                var code = CodeProvider.GetCode(usc);
                return MP1900AClient.SetModuleData(usc, code, data);
            }
            return false;
        }

        public override string Query(USC usc)
        {
            // The code is resolved on each call because a UscModuleItemCode provider can change it
            // with the USC's DataIf.
            var code = CodeProvider.GetCode(usc);
            var value = MP1900AClient.ReadModuleData(usc, code, RequiredDataSize);
            if (value != null)
            {
                return DataToParam(value);
            }
            return null;
        }
    } // public class DirectModuleAccess_XData : DirectModuleAccess
}

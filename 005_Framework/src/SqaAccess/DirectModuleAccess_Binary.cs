/*
 * Reads and writes a binary module parameter named by Key, converting between caller text and raw
 * bytes with two caller-supplied delegates.
 */
using System;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Set, Get BinaryParameter to direct module access
    /// </summary>
    public class DirectModuleAccess_Binary : DirectModuleAccess_Parameter
    {
        /// <summary>
        /// No default conversions are supplied, so both delegates must be set before Send or Query
        /// is used.
        /// </summary>
        public DirectModuleAccess_Binary(
            string key,
            Func<string, byte[]> param_to_value,
            Func<byte[], string> value_to_param)
            : base(key)
        {
            ParamToValue = param_to_value;
            ValueToParam = value_to_param;
        }

        public Func<string, byte[]> ParamToValue { get; set; }
        public Func<byte[], string> ValueToParam { get; set; }

        public override bool Send(USC usc, string text)
        {
            var value = ParamToValue(text);
            // Returns the client's success flag unchanged.
            return MP1900AClient.SetBinaryValue(usc, Key, value);
        }

        public override string Query(USC usc)
        {
            var result = MP1900AClient.GetParameterContents(usc, Key);
            // If any layer is missing (no result, no contents or no binary payload), Query returns
            // null without calling ValueToParam.
            if ((result != null)
                && (result.Contents != null)
                && (result.Contents.Binary != null))
            {
                var value = result.Contents.Binary.Data;
                return ValueToParam(value);
            }
            return null;
        }
    } // public class DirectModuleAccess_Binary : DirectModuleAccess_Parameter
}

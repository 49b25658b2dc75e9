/*
 * Reads and writes an integer module parameter named by Key, converting text to long on Send and
 * the returned value back to text on Query.
 */
using System;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Set, Get IntParameter to direct module access
    /// </summary>
    public class DirectModuleAccess_Int : DirectModuleAccess_Parameter
    {
        public DirectModuleAccess_Int(string key,
            Func<string, long> param_to_value = null,
            Func<long, string> value_to_param = null)
            : base(key)
        {
            // The default conversions are long.Parse and ToString, so "42" is sent as 42 and a
            // read value of 42 comes back as "42".
            ParamToValue = param_to_value ??
                (text => long.Parse(text));
            ValueToParam = value_to_param ??
                (value => value.ToString());
        }

        public Func<string, long> ParamToValue { get; set; }
        public Func<long, string> ValueToParam { get; set; }

        public override bool Send(USC usc, string text)
        {
            var value = ParamToValue(text);
            return MP1900AClient.SetIntValue(usc, Key, value);
        }

        public override string Query(USC usc)
        {
            var result = MP1900AClient.GetParameterContents(usc, Key);
            // A null result or null contents yields null; otherwise ExtractIntValue supplies the
            // number.
            if ((result != null) && (result.Contents != null))
            {
                var value = result.Contents.ExtractIntValue();
                return ValueToParam(value);
            }
            return null;
        }
    } // public class DirectModuleAccess_Int : DirectModuleAccess_Parameter
}

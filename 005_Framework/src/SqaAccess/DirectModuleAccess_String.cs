/*
 * Reads and writes a string module parameter named by Key, passing the text through optional
 * conversion delegates on the way in and on the way out.
 */
using System;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Set, Get StringParameter to direct module access
    /// </summary>
    public class DirectModuleAccess_String : DirectModuleAccess_Parameter
    {
        public DirectModuleAccess_String(string key,
            Func<string, string> param_to_value = null,
            Func<string, string> value_to_param = null)
            : base(key)
        {
            // Both conversions default to identity, so text reaches the module and comes back to
            // the caller unchanged.
            ParamToValue = param_to_value ??
                (text => (text));
            ValueToParam = value_to_param ??
                (text => (text));
        }

        public Func<string, string> ParamToValue { get; set; }
        public Func<string, string> ValueToParam { get; set; }

        public override bool Send(USC usc, string text)
        {
            var value = ParamToValue(text);
            return MP1900AClient.SetStringValue(usc, Key, value);
        }

        public override string Query(USC usc)
        {
            var result = MP1900AClient.GetParameterContents(usc, Key);
            // Query returns null unless the result, its contents and the string part are all
            // present; an empty string value is still passed to ValueToParam.
            if ((result != null)
                && (result.Contents != null)
                && (result.Contents.String != null))
            {
                var value = result.Contents.String.Value;
                return ValueToParam(value);
            }
            return null;
        }
    } // public class DirectModuleAccess_String : DirectModuleAccess_Parameter
}

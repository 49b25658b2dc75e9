/*
 * Reads and writes a decimal module parameter named by Key. Send converts the text to decimal and
 * passes it to the client together with Precision. Query returns the numeric contents as text.
 */
using System;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Set, Get RealParameter to direct module access
    /// </summary>
    public class DirectModuleAccess_Real : DirectModuleAccess_Parameter
    {
        public DirectModuleAccess_Real(string key,
            int precision,
            Func<string, decimal> param_to_value = null,
            Func<decimal, string> value_to_param = null)
            : base(key)
        {
            Precision = precision;
            // The default conversions are decimal.Parse and decimal.ToString with the current
            // culture, so "1.5" becomes 1.5m and converts back to the same text.
            ParamToValue = param_to_value ??
                (text => decimal.Parse(text));
            ValueToParam = value_to_param ??
                (value => value.ToString());
        }

        /// <summary>
        /// Passed to SetRealValue on every Send; Query does not use it.
        /// </summary>
        public int Precision { get; set; }
        public Func<string, decimal> ParamToValue { get; set; }
        public Func<decimal, string> ValueToParam { get; set; }

        public override bool Send(USC usc, string text)
        {
            var value = ParamToValue(text);
            return MP1900AClient.SetRealValue(
                usc, Key, Precision, value);
        }

        public override string Query(USC usc)
        {
            var result = MP1900AClient.GetParameterContents(usc, Key);
            // Null is returned when the result, its contents or its numeric part is missing.
            if ((result != null)
                && (result.Contents != null)
                && (result.Contents.Numeric != null))
            {
                var value = result.Contents.Numeric.Value;
                return ValueToParam(value);
            }
            return null;
        }
    } // public class DirectModuleAccess_Real : DirectModuleAccess_Parameter
}

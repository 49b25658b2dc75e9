/*
 * Editable decimal whose displayed precision, allowed range and step size are each configured
 * through a separate setter.
 */
using System;

namespace Framework.SqaAccess.ParameterHandler
{
    public interface INumberEditable
    {
        decimal Value { get; set; }
        event EventHandler ValueChanged;
        void SetDecimalPlaces(int value);
        void SetRange(decimal minimum, decimal maximum);
        void SetIncrement(decimal value);
    }
}

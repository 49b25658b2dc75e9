/*
 * Bit flags that combine, e.g. Value | Unit gives 0x1 | 0x4 = 0x5.
 */
using System;

namespace Framework.SqaAccess.ParameterHandler
{
    [Flags]
    public enum TextParts
    {
        None = 0x0,
        Value = 0x1,
        Name = 0x2,
        Unit = 0x4
    }
}

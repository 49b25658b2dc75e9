/*
 * Exposes only a Click event, with no state or methods to call.
 */
using System;

namespace Framework.SqaAccess.ParameterHandler
{
    public interface IClickable
    {
        event EventHandler Click;
    }
}

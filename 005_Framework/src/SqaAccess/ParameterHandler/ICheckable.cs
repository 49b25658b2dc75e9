/*
 * Read-write checked state paired with an event for when it changes.
 */
using System;

namespace Framework.SqaAccess.ParameterHandler
{
    public interface ICheckable
    {
        bool Checked { get; set; }
        event EventHandler CheckedChanged;
    }
}

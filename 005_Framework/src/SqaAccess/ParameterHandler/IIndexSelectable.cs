/*
 * Selection holding a long value; HasValue tells whether a selection currently exists.
 */
using System;

namespace Framework.SqaAccess.ParameterHandler
{
    public interface IIndexSelectable
    {
        bool HasValue { get; }
        long SelectedValue { get; set; }
        event EventHandler SelectionChanged;
    }
}

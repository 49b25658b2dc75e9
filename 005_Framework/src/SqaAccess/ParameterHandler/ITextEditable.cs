/*
 * Editable text with a settable maximum length and a change notification.
 */
using System;

namespace Framework.SqaAccess.ParameterHandler
{
    public interface ITextEditable
    {
        string Text { get; set; }
        void SetMaxLength(int value);
        event EventHandler TextChanged;
    }
}

/*
 * Abstract boolean condition whose subclasses implement Value and call NotifyChange themselves to
 * raise ValueChanged for subscribers.
 */
using System;

namespace Framework.SqaAccess
{
    public abstract class LogicConditionBase : ILogicCondition
    {
        public abstract bool Value { get; set; }

        public event EventHandler ValueChanged;

        public void NotifyChange()
        {
            // With no subscribers the event is null, so nothing is raised.
            if (ValueChanged != null)
            {
                EventArgs e = new EventArgs();
                ValueChanged(this, e);
            }
        }

    }
}

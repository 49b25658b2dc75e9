/*
 * Boolean condition that reports the inverse of one input and raises its own change notification
 * only when that inverse actually flips.
 */
using System;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    public sealed class LogicInverter : LogicConditionBase
    {
        public LogicInverter(ILogicCondition input)
        {
            Input = input;
        }

        public override bool Value
        {
            get
            {
                // With no input the value is false, not the inverse of anything.
                if (Input != null)
                {
                    return (!Input.Value);
                }
                return false;
            }
            set { throw new InvalidOperationException(); }
        }

        public ILogicCondition Input
        {
            get { return m_Input; }
            set
            {
                // Swapping inputs moves the subscription and refreshes the cached value, but does
                // not itself raise a change notification.
                if (value != m_Input)
                {
                    if (m_Input != null)
                    {
                        unsubscribe(m_Input);
                    }
                    m_Input = value;
                    if (m_Input != null)
                    {
                        subscribe(m_Input);
                    }
                    refreshValue();
                }
            }
        }

        private ILogicCondition m_Input;
        private bool m_LastValue;

        private void subscribe(ILogicCondition input)
        {
            input.ValueChanged += new EventHandler(onInputChange);
        }

        private void unsubscribe(ILogicCondition input)
        {
            // Removal works with a new delegate instance because delegates compare equal when
            // their target and method match.
            input.ValueChanged -= new EventHandler(onInputChange);
        }

        private void refreshValue()
        {
            m_LastValue = Value;
        }

        private void onInputChange(object sender, EventArgs e)
        {
            // The cached value from before the event is compared with the newly computed one, so
            // repeated events that cause no flip raise nothing.
            var last_value = m_LastValue;
            refreshValue();
            if (Value != last_value)
            {
                NotifyChange();
            }
        }
    } // public class LogicInverter : LogicConditionBase
}

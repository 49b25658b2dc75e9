/*
 * Settable boolean condition that stores its value and notifies listeners only when a set actually
 * changes it; setting the same value again does nothing.
 */
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    public sealed class LogicValue : LogicConditionBase
    {
        public LogicValue(bool initial_value=false)
        {
            m_Value = initial_value;
        }

        public override bool Value
        {
            get { return m_Value; }
            set
            {
                if (value != m_Value)
                {
                    m_Value = value;
                    NotifyChange();
                }
            }
        }

        private bool m_Value;
    } // public class LogicValue : LogicConditionBase
}

/*
 * Base for conditions computed from a set of inputs, with AND and OR implementations. Inputs are
 * kept in a HashSet and each one is subscribed to only once. The output is recomputed on demand by
 * OuputValue, and a cached last value makes input events raise a change notification only when the
 * output flips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    public abstract class MultiInputCondition : LogicConditionBase
    {
        #region inputs management

        public void AddInput(ILogicCondition input)
        {
            addInput(input);
            refreshValue();
        }

        public void AddInputs(IEnumerable<ILogicCondition> inputs)
        {
            foreach (var input in inputs)
            {
                // Every input is added first and the cache is refreshed once at the end, so the
                // whole batch counts as one update.
                addInput(input);
            }
            refreshValue();
        }

        public bool RemoveInput(ILogicCondition input)
        {
            // The input is unsubscribed only if it was present; the cached value is not refreshed
            // here.
            var is_changed = m_Inputs.Remove(input);
            if (is_changed)
            {
                unsubscribe(input);
            }
            return is_changed;
        }

        public void ClearInputs()
        {
            // Each input is unsubscribed before the set is cleared, so no handler stays attached
            // to a removed input.
            foreach (var input in m_Inputs)
            {
                unsubscribe(input);
            }
            m_Inputs.Clear();
            refreshValue();
        }

        private void addInput(ILogicCondition input)
        {
            // Adding an input that is already present keeps it subscribed only once.
            if (m_Inputs.Add(input))
            {
                subscribe(input);
            }
        }

        private void subscribe(ILogicCondition input)
        {
            input.ValueChanged += new EventHandler(onInputChange);
        }

        private void unsubscribe(ILogicCondition input)
        {
            input.ValueChanged -= new EventHandler(onInputChange);
        }

        public IEnumerable<ILogicCondition> Inputs
        {
            get { return m_Inputs; }
        }
        private HashSet<ILogicCondition> m_Inputs = new HashSet<ILogicCondition>();

        #endregion inputs

        public override bool Value
        {
            get { return OuputValue(); }
            set { throw new InvalidOperationException(); }
        }

        protected abstract bool OuputValue();

        private bool m_LastValue;
        private void refreshValue()
        {
            m_LastValue = Value;
        }

        private void onInputChange(object sender, EventArgs e)
        {
            var last_value = m_LastValue;
            refreshValue();
            if (Value != last_value)
            {
                NotifyChange();
            }
        }
    } // public class MultiInputCondition : LogicConditionBase

    public sealed class AndCondition : MultiInputCondition
    {
        protected override bool OuputValue()
        {
            // With no inputs, All returns true.
            return Inputs.All(input => input.Value);
        }
    } // public class AndCondition : MultiInputCondition

    public sealed class OrCondition : MultiInputCondition
    {
        protected override bool OuputValue()
        {
            // With no inputs, Any returns false.
            return Inputs.Any(input => input.Value);
        }
    } // public class OrCondition : MultiInputCondition
}

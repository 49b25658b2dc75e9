/*
 * Provides an abstract base for handlers that each serve one parameter, named by Key, for an
 * owning IClientAccess. Assigning Owner calls Unsubscribe on the previous owner and Subscribe on
 * the new one, and derived handlers override these hooks. Refresh, the Send helpers and
 * ExecuteCommand all go through Owner.Client with the owner's Usc and this Key, and they do
 * nothing while the owner or its client is null. The UpdateStates, ResetParameterStates,
 * UpdateView and SendCurrentValue members are empty hooks for subclasses.
 */
namespace Framework.SqaAccess.ParameterHandler
{
    using Framework.SqaAccess.Parameter;

    public abstract class BaseHandler
    {
        public const string PlaceHolderText = "--";

        private IClientAccess m_Owner;

        public BaseHandler(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }

        public IClientAccess Owner
        {
            get
            {
                return m_Owner;
            }
            internal set
            {
                // Assigning the current owner again does nothing, so the hooks never run twice in
                // a row for the same owner; assigning null only unsubscribes.
                if (value != m_Owner)
                {
                    if (m_Owner != null)
                    {
                        Unsubscribe(m_Owner);
                    }

                    m_Owner = value;
                    
                    if (m_Owner != null)
                    {
                        Subscribe(m_Owner);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only from the Owner setter, after m_Owner holds the new owner.
        /// </summary>
        protected virtual void Subscribe(IClientAccess owner)
        {
        }

        /// <summary>
        /// Runs before m_Owner is replaced, so an override still sees the old owner in Owner.
        /// </summary>
        protected virtual void Unsubscribe(IClientAccess owner)
        {
        }

        public USC Usc
        {
            get
            {
                // Returns USC.Empty instead of throwing when no owner is attached.
                if (Owner == null)
                {
                    return USC.Empty;
                }

                return Owner.Usc;
            }
        }

        public void Refresh()
        {
            if (Owner != null && Owner.Client != null)
            {
                Owner.Client.RequestParameter(Usc, Key);
            }
        }

        public virtual void UpdateStates()
        {
        }

        public virtual void ResetParameterStates()
        {
        }

        public virtual void UpdateView(Framework.SqaAccess.Parameter.BasicInfo info)
        {
        }

        public virtual void UpdateView(Framework.SqaAccess.Parameter.StateInfo info)
        {
        }

        public virtual void UpdateView(Framework.SqaAccess.Parameter.Contents info)
        {
        }

        /// <summary>
        /// Empty by default; the protected Send helpers below are there for overrides to write
        /// values.
        /// </summary>
        public virtual void SendCurrentValue()
        {
        }

        protected void SendIntValue(long value)
        {
            if (Owner != null && Owner.Client != null)
            {
                Owner.Client.SetIntValue(Usc, Key, value, 0);
            }
        }

        protected void SendRealValue(int precision, decimal value)
        {
            if (Owner != null && Owner.Client != null)
            {
                Owner.Client.SetRealValue(Usc, Key, precision, value, 0);
            }
        }

        protected void SendStringValue(string value)
        {
            if (Owner != null && Owner.Client != null)
            {
                Owner.Client.SetStringValue(Usc, Key, value, 0);
            }
        }
        
        protected void SendBinaryValue(byte[] data)
        {
            if (Owner != null && Owner.Client != null)
            {
                Owner.Client.SetBinaryValue(Usc, Key, data, 0);
            }
        }

        protected void ExecuteCommand(string arg = "")
        {
            if (Owner != null && Owner.Client != null)
            {
                Owner.Client.ExecuteCommand(Usc, Key, arg, 0);
            }
        }
    }
}

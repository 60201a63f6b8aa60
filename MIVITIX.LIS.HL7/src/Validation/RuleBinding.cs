/*
 * Ties a rule to a version, a message type and a trigger event, and answers whether it applies to
 * a given value of each. A binding value of "*" matches any value. New bindings start active, and
 * only Active can change after construction.
 */
using System;

namespace MIVITIX.LIS.HL7.Validation
{
    public class RuleBinding
    {
        private bool _active;
        private String _version;
        private String _messageType;
        private String _triggerEvent;
        private IRule _rule;

        public RuleBinding(String version, String messageType, String triggerEvent, IRule rule)
        {
            Active          = true;
            Version         = version;
            MessageType     = messageType;
            TriggerEvent    = triggerEvent;
            Rule            = rule;
        }

        public Boolean Active
        {
            get => _active;
            set => _active = value;
        }

        public String Version
        {
            get => _version;
            private set => _version = value;
        }

        public String MessageType
        {
            get => _messageType;
            private set => _messageType = value;
        }

        public String TriggerEvent
        {
            get => _triggerEvent;
            private set => _triggerEvent = value;
        }

        public IRule Rule
        {
            get => _rule;
            private set => _rule = value;
        }

        public virtual Boolean AppliesToVersion(String version)
        {
            return Applies(Version, version);
        }

        public virtual Boolean AppliesToMessageType(String type)
        {
            return Applies(MessageType, type);
        }

        public virtual Boolean AppliesToTriggerEvent(String triggerEvent)
        {
            return Applies(TriggerEvent, triggerEvent);
        }

        /// <summary>
        /// Matching uses case-sensitive String.Equals, so a binding MessageType of "ORU" matches
        /// "ORU" but not "oru", while "*" matches both. A null item matches only "*", and a null
        /// binding value throws here. Subclasses can override this to change matching for all three
        /// checks.
        /// </summary>
        protected virtual Boolean Applies(String bindingData, String itemData)
        {
            return bindingData.Equals(itemData) || bindingData.Equals("*");
        }
    }
}

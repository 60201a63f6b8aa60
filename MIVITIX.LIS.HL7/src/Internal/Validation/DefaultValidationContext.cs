/*
 * Stores message rules with the version, message type and trigger event they apply to, and returns
 * the active ones that match a given message. Matches are yielded in registration order, because
 * the list keeps insertion order and the query filters without reordering.
 */
using MIVITIX.LIS.HL7.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.HL7.Internal.Validation
{
    public class DefaultValidationContext : IValidationContext
    {
        private readonly IList<RuleBinding> _bindings;

        public DefaultValidationContext()
        {
            _bindings = new List<RuleBinding>();
        }

        public void RegisterRule<T>(string version, string messageType, string triggerEvent, T rule) where T : IMessageRule
        {
            if(rule == null)
            {
                throw new ArgumentNullException("rule");
            }
            _bindings.Add(new RuleBinding(version, messageType, triggerEvent, rule));
        }

        public IEnumerable<IMessageRule> GetMessageRules(string version, string messageType, string triggerEvent)
        {
            // The query runs only as the caller enumerates, keeping a binding only when it is
            // active and all three applies-to checks pass.
            foreach(var rule in from s in _bindings
                                where
                                        s.Active &&
                                        s.AppliesToVersion(version) &&
                                        s.AppliesToMessageType(messageType) &&
                                        s.AppliesToTriggerEvent(triggerEvent)
                                select s.Rule as IMessageRule)
            {
                if(rule == null) { throw new InvalidCastException("IMessageRule"); }

                yield return rule;
            }
        }
    }
}

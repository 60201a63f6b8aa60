/*
 * Runs each rule registered for a message's version, message type and trigger event, and returns
 * the first non-null exception a rule gives back, or null when none do.
 */
using MIVITIX.LIS.HL7.Models.Messages;
using System.Linq;

namespace MIVITIX.LIS.HL7.Validation
{
    public class MessageValidator
    {
        private readonly IValidationContext _context;

        public MessageValidator(IValidationContext context)
        {
            _context = context;
        }

        public ValidationException ValidateMessage<T>(T message) where T : Message
        {
            string type     = message.MSH.MessageType.MessageType.Value;
            string event_   = message.MSH.MessageType.TriggerEvent.Value;

            // The query is lazy, so rules after the first failing one are never run.
            return
            (
                from
                    rule in _context.GetMessageRules(message.Version, type, event_)
                select
                    rule.Validate(message)
            ).FirstOrDefault(exception => exception != null);
        }
    }
}

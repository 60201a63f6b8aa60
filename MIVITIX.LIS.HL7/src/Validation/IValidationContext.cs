using System.Collections.Generic;

namespace MIVITIX.LIS.HL7.Validation
{
    /// <summary>
    /// Looks up which message rules apply; IMessageRule.Validate then returns an exception object
    /// rather than throwing it.
    /// </summary>
    public interface IValidationContext
    {
        /// <summary>
        /// Resolves the message validation rules for a given HL7 version, message, and
        /// optional trigger event.
        /// </summary>
        /// <param name="version"></param>
        /// <param name="messageType"></param>
        /// <param name="triggerEvent"></param>
        IEnumerable<IMessageRule> GetMessageRules(string version, string messageType, string triggerEvent);
    }
}

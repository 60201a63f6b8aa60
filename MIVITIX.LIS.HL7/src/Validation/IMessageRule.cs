using MIVITIX.LIS.HL7.Models.Messages;

namespace MIVITIX.LIS.HL7.Validation
{
    /// <summary>
    /// Defines a rule against an HL7 object model
    /// </summary>
    public interface IMessageRule : IRule
    {
        /// <summary>
        /// Checks if the specified message is conformant to this rule
        /// </summary>
        /// <param name="message"></param>
        ValidationException Validate(Message message);
    }
}

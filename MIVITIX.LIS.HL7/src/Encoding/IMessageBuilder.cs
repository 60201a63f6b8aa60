using MIVITIX.LIS.HL7.Models.Messages;

namespace MIVITIX.LIS.HL7.Encoding
{
    /// <summary>
    /// Message builder interface
    /// </summary>
    public interface IMessageBuilder
    {
        /// <summary>
        /// Creates a message of type T
        /// </summary>
        T Create<T>(IContext context)
            where T : Message;
    }
}

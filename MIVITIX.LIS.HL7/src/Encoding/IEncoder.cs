/*
 * Declares how model messages derived from Message are written as HL7 text, in ER7 or XML form,
 * and read back from that text.
 */
using MIVITIX.LIS.HL7.Models.Messages;

namespace MIVITIX.LIS.HL7.Encoding
{
    /// <summary>
    /// Interface for encoding an decoding HL7 models
    /// </summary>
    public interface IEncoder
    {
        string EncodeMessageToER7<T>(T message)
            where T : Message;

        string EncodeMessageToXml<T>(T message)
            where T : Message;

        T DecodeMessageFromER7<T>(string content)
            where T : Message;

        T DecodeMessageFromXml<T>(string content)
            where T : Message;

        /// <summary>
        /// The non-generic decode methods return object, so callers must check the runtime type
        /// themselves.
        /// </summary>
        object DecodeMessageFromER7(string content);

        object DecodeMessageFromXml(string content);
    }
}

using MIVITIX.LIS.HL7.Models.Messages;

namespace MIVITIX.LIS.HL7.Encoding
{
    /// <summary>
    /// Converts between the program's own message objects and NHapi messages; the two methods point
    /// in opposite directions.
    /// </summary>
    public interface IBinder
    {
        /// <summary>
        /// Performs object binding from a HL7 model object to a NHapi message.
        /// </summary>
        NHapi.Base.Model.IMessage GetNativeMessage<T>(T message)
            where T : Message;

        /// <summary>
        /// Performs object binding from a NHapi message to a HL7 model object.
        /// </summary>
        Message GetModelMessage(NHapi.Base.Model.IMessage message);
    }
}

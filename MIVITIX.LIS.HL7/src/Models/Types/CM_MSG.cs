using MIVITIX.LIS.HL7.Attributes;


namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    ///     CM_MSG HL7 assigned composite datatype.
    /// </summary>
    public class CM_MSG : AbstractType
    {
        /// <summary>
        /// Message type and trigger event are kept as separate codes.
        /// </summary>
        private CodeIdentifier _messageType;
        private CodeIdentifier _triggerEvent;

        /// <summary>
        /// Both components start null.
        /// </summary>
        public CM_MSG()
        {
        }

        /// <summary>
        ///     CM_MSG.1 Message Type (ID) 0076
        /// </summary>
        [HL7Property]
        public CodeIdentifier MessageType { get { return _messageType; } set { _messageType = value; } }

        /// <summary>
        ///     CM_MSG.2 Trigger Event (ID) 0003
        /// </summary>
        [HL7Property]
        public CodeIdentifier TriggerEvent { get { return _triggerEvent; } set { _triggerEvent = value; } }
    }
}

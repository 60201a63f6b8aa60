namespace MIVITIX.LIS.HL7.Models.Segments
{
    #region Using

    using MIVITIX.LIS.HL7.Attributes;
    using MIVITIX.LIS.HL7.Models.Enums;
    using MIVITIX.LIS.HL7.Models.Types;

    #endregion

    /// <summary>
    /// Message acknowledgement.
    /// </summary>
    public class MSA : Segment
    {
        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="MSA" /> class.
        /// </summary>
        public MSA() : base()
        {
            
        }

        #endregion

        #region Properties

        /// <summary> Acknowledgement Code (Source AcknowledgementCode = MSA-1) </summary>
        [HL7Property]
        public AcknowlegmentCode? AcknowledgementCode { get; set; }


        /// <summary> MessageControlId  (Source MessageControlID = MSA-2) </summary>
        [HL7Property(MemberName = "MessageControlID")]
        public string MessageControlId { get; set; }


        /// <summary> Text Message  (Source TextMessage = MSA-3) </summary>
        [HL7Property]
        public StringData TextMessage { get; set; }


        /// <summary> Expected Sequence Number  (Source ExpectedSequenceNumber = MSA-4) </summary>
        [HL7Property]
        public NumericValue ExpectedSequenceNumber { get; set; }


        /// <summary> Delayed Acknowledgement Type  (Source DelayedAcknowledgementType = MSA-5) </summary>
        [HL7Property]
        public DelayedAcknowledgmentType? DelayedAcknowledgementType { get; set; }


        /// <summary> Error Condition  (Source ErrorCondition = MSA-6) </summary>
        [HL7Property]
        public CodedElement ErrorCondition { get; set; }


        #endregion
    }
}

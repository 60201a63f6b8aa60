using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// Points to where an error occurred: segment, repetition and field, plus a coded reason.
    /// </summary>
    public class ErrorLocation : AbstractType
    {
        /// <summary>
        /// Kept as a raw string rather than a typed primitive.
        /// </summary>
        private string _segmentId;
        private NumericValue _sequence;
        private NumericValue _fieldPosition;
        private CodedElement _codeIdentifyingError;

        /// <summary>
        /// Every component starts null, including the coded error.
        /// </summary>
        public ErrorLocation()
        {
        }

        /// <summary>
        ///     CM_ELD.1 Segment ID (ST)...
        /// </summary>
        [HL7Property(MemberName="SegmentID")]
        public string SegmentId { get { return _segmentId; } set { _segmentId = value; } }

        /// <summary>
        ///     CM_ELD.2 Segment Sequence (NM)
        /// </summary>
        [HL7Property]
        public NumericValue Sequence { get { return _sequence; } set { _sequence = value; } }

        /// <summary>
        ///     CM_ELD.3 Field Position (NM)
        /// </summary>
        [HL7Property]
        public NumericValue FieldPosition { get { return _fieldPosition; } set { _fieldPosition = value; } }

        /// <summary>
        ///     CM_ELD.4 Code Identifying Error (CE)
        /// </summary>
        [HL7Property]
        public CodedElement CodeIdentifyingError { get { return _codeIdentifyingError; } set { _codeIdentifyingError = value; } }
    }
}

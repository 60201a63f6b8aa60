using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: CM_PRL (Parent Result)
    /// </summary>
    public class CM_PRL : AbstractType
    {
        private CodedElement _observationIdentifierOfParentResult;
        private StringData _subIdentifierOfParentResult;
        private TextData _observationResultFromParent;

        /// <summary>
        /// All three components are created up front, so they are non-null after construction
        /// unless a caller sets one to null.
        /// </summary>
        public CM_PRL()
        {
            ObservationIdentifierOfParentResult = new CodedElement();
            SubIdentifierOfParentResult = new StringData();
            ObservationResultFromParent = new TextData();
        }

        #region Properties

        /// <summary>
        /// Observation Identifier of Parent Result includes the composite fields 
        /// mentioned in Table 145 - Field Definitions for OBX-3 (Observation Identifier)
        /// </summary>
        [HL7Property(MemberName = "OBX3ObservationIdentifierOfParentResult")]
        public CodedElement ObservationIdentifierOfParentResult
        {
            get { return _observationIdentifierOfParentResult; }
            set { _observationIdentifierOfParentResult = value; }
        }

        /// <summary>
        /// Sub-ID of Parent Result is typically used to distinguish between multiple 
        /// OBX segments within an ORU if that information is required for the 
        /// cross-reference between the child and the parent results.
        /// </summary>
        [HL7Property(MemberName = "OBX4SubIDOfParentResult")]
        public StringData SubIdentifierOfParentResult
        {
            get { return _subIdentifierOfParentResult; }
            set { _subIdentifierOfParentResult = value; }
        }

        /// <summary>
        /// Part of OBX-5-Observation Result (Values) from Parent
        /// The values reported in this element in general must not be the identical 
        /// values as they are sent in the parent OBX segment.
        /// </summary>
        [HL7Property(MemberName = "PartOfOBX5ObservationResultFromParent")]
        public TextData ObservationResultFromParent
        {
            get { return _observationResultFromParent; }
            set { _observationResultFromParent = value; }
        }

        #endregion
    }
}

/*
 * Holds the eleven components of an order sequencing composite. These are a sequence/results flag
 * and the placer and filler order numbers, each split into an entity identifier, a namespace ID, a
 * universal ID and a universal ID type. It also holds a sequence condition value and a maximum
 * number of repeats. The constructor creates none of them, so every component is null until
 * assigned, and each property is a plain get and set with no validation.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: CM_OSD (Order Sequencing)
    /// </summary>
    public class OrderSequenceDefinition : AbstractType
    {
        /// <summary>
        /// The sequence/results flag is a CodeIdentifier, a coded value for tables the standard
        /// defines.
        /// </summary>
        private CodeIdentifier _sequenceResultsFlag;
        /// <summary>
        /// The placer order number is spread over this field, the namespace below and the universal
        /// ID and type further down, instead of one EI. Its MemberName spells out
        /// "EntityIdentifier".
        /// </summary>
        private StringData _placerOrderNumberEntityId;
        private UserDefinedCode _placerOrderNumberNamespaceId;
        /// <summary>
        /// The filler order number mirrors the placer's four parts with the same types: StringData
        /// entity and universal IDs, a UserDefinedCode namespace and a CodeIdentifier universal ID
        /// type.
        /// </summary>
        private StringData _fillerOrderNumberEntityId;
        private UserDefinedCode _fillerOrderNumberNamespaceId;
        /// <summary>
        /// The condition value is kept as StringData and is not parsed or checked here.
        /// </summary>
        private StringData _sequenceConditionValue;
        /// <summary>
        /// The maximum number of repeats is a NumericValue. Nothing here limits its range or links
        /// it to the sequence condition.
        /// </summary>
        private NumericValue _maximumNumberOfRepeats;
        /// <summary>
        /// The universal ID parts of both order numbers are declared after the maximum repeats,
        /// apart from their entity identifier and namespace fields.
        /// </summary>
        private StringData _placerOrderNumberUniversalId;
        private CodeIdentifier _placerOrderNumberUniversalIdType;
        private StringData _fillerOrderNumberUniversalId;
        private CodeIdentifier _fillerOrderNumberUniversalIdType;

        /// <summary>
        /// No component is created here, unlike CM_SPS, which creates its first component in the
        /// constructor.
        /// </summary>
        public OrderSequenceDefinition()
        {
        }

        #region Properties

        /// <summary>
        /// Sequence/Results Flag
        /// </summary>
        [HL7Property()]
        public CodeIdentifier SequenceResultsFlag
        {
            get { return _sequenceResultsFlag; }
            set { _sequenceResultsFlag = value; }
        }

        /// <summary>
        /// Placer Order Number: Entity Identifier
        /// </summary>
        [HL7Property(MemberName = "PlacerOrderNumberEntityIdentifier")]
        public StringData PlacerOrderNumberEntityId
        {
            get { return _placerOrderNumberEntityId; }
            set { _placerOrderNumberEntityId = value; }
        }

        /// <summary>
        /// Placer Order Number: Namespace ID
        /// </summary>
        [HL7Property(MemberName = "PlacerOrderNumberNamespaceID")]
        public UserDefinedCode PlacerOrderNumberNamespaceId
        {
            get { return _placerOrderNumberNamespaceId; }
            set { _placerOrderNumberNamespaceId = value; }
        }

        /// <summary>
        /// Filler Order Number: Entity Identifier
        /// </summary>
        [HL7Property(MemberName = "FillerOrderNumberEntityIdentifier")]
        public StringData FillerOrderNumberEntityId
        {
            get { return _fillerOrderNumberEntityId; }
            set { _fillerOrderNumberEntityId = value; }
        }

        /// <summary>
        /// Filler Order Number: Namespace ID
        /// </summary>
        [HL7Property(MemberName = "FillerOrderNumberNamespaceID")]
        public UserDefinedCode FillerOrderNumberNamespaceId
        {
            get { return _fillerOrderNumberNamespaceId; }
            set { _fillerOrderNumberNamespaceId = value; }
        }

        /// <summary>
        /// Sequence Condition Value
        /// </summary>
        [HL7Property()]
        public StringData SequenceConditionValue
        {
            get { return _sequenceConditionValue; }
            set { _sequenceConditionValue = value; }
        }

        /// <summary>
        /// Maximum Number Of Repeats
        /// </summary>
        [HL7Property()]
        public NumericValue MaximumNumberOfRepeats
        {
            get { return _maximumNumberOfRepeats; }
            set { _maximumNumberOfRepeats = value; }
        }

        /// <summary>
        /// Placer Order Number: Universal ID
        /// </summary>
        [HL7Property(MemberName = "PlacerOrderNumberUniversalID")]
        public StringData PlacerOrderNumberUniversalId
        {
            get { return _placerOrderNumberUniversalId; }
            set { _placerOrderNumberUniversalId = value; }
        }

        /// <summary>
        /// Placer Order Number: Universal ID Type
        /// </summary>
        [HL7Property(MemberName = "PlacerOrderNumberUniversalIDType")]
        public CodeIdentifier PlacerOrderNumberUniversalIdType
        {
            get { return _placerOrderNumberUniversalIdType; }
            set { _placerOrderNumberUniversalIdType = value; }
        }

        /// <summary>
        /// Filler Order Number: Universal ID
        /// </summary>
        [HL7Property(MemberName = "FillerOrderNumberUniversalID")]
        public StringData FillerOrderNumberUniversalId
        {
            get { return _fillerOrderNumberUniversalId; }
            set { _fillerOrderNumberUniversalId = value; }
        }

        /// <summary>
        /// Filler Order Number: Universal ID Type
        /// </summary>
        [HL7Property(MemberName = "FillerOrderNumberUniversalIDType")]
        public CodeIdentifier FillerOrderNumberUniversalIdType
        {
            get { return _fillerOrderNumberUniversalIdType; }
            set { _fillerOrderNumberUniversalIdType = value; }
        }

        #endregion
    }
}

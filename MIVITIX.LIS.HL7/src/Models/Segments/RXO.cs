/*
 * Models the HL7 pharmacy/treatment order (RXO) segment as a Segment subclass. Each public
 * property carries the HL7Property attribute and uses a shared HL7 data type from the Types
 * namespace, such as CodedElement for coded values and NumericValue for amounts.
 */
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class RXO:Segment
    {
        public RXO() 
        {
            
        }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodedElement RequestedGiveCode { get; set; }

        /// <summary>
        /// The minimum and maximum are separate fields, so a dose range such as 1 to 2 tablets sets
        /// both of them.
        /// </summary>
        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public NumericValue RequestedGiveAmountMinimum { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public NumericValue RequestedGiveAmountMaximum { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodedElement RequestedGiveUnits { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodedElement RequestedDosageForm { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CM_LA1 DeliverToLocation { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodeIdentifier AllowSubstitutions { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodedElement RequestedDispenseCode { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public NumericValue RequestedDispenseAmount { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodedElement RequestedDispenseUnits { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public NumericValue NumberOfRefills { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CN OrderingProviderSDEANumber { get; set; }

        /// <summary>
        /// The only property here with an explicit MemberName. That name differs from the property
        /// name only in its ending, "ID" instead of "Id".
        /// </summary>
        [MIVITIX.LIS.HL7.Attributes.HL7Property(MemberName = "PharmacistTreatmentSupplierSVerifierID")]
        public CN PharmacistTreatmentSupplierSVerifierId { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodeIdentifier NeedsHumanReview { get; set; }

        /// <summary>
        /// Typed as StringData rather than NumericValue, like the give rate amount below, so the
        /// value is kept as text.
        /// </summary>
        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public StringData RequestedGivePerTimeUnit { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public NumericValue RequestedGiveStrength { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodedElement RequestedGiveStrengthUnits { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodedElement Indication { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public StringData RequestedGiveRateAmount { get; set; }

        [MIVITIX.LIS.HL7.Attributes.HL7Property]
        public CodedElement RequestedGiveRateUnits { get; set; }
    }
}

/*
 * Diagnosis segment model that combines plain strings, nullable numbers and dates, and composite
 * types such as coded elements, code identifiers, numeric values and prices. Every property is
 * marked with an HL7Property attribute. Only the set ID gives a MemberName, and that name differs
 * from the C# property name.
 */
using System;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class DiagnosisSegment : Segment
    {
        /// <summary>
        /// int? keeps an absent set ID as null, so it is not mistaken for an ID of zero.
        /// </summary>
        [HL7Property(MemberName = "SetIDDiagnosis")]
        public int? Id { get; set; }
        [HL7Property()]
        public CodeIdentifier DiagnosisCodingMethod { get; set; }
        [HL7Property()]
        public CodedElement DiagnosisCode { get; set; }
        [HL7Property()]
        public StringData DiagnosisDescription { get; set; }
        /// <summary>
        /// Nullable, so an unset date is null rather than DateTime's default value;
        /// AttestationDateTime follows the same rule.
        /// </summary>
        [HL7Property()]
        public DateTime? DiagnosisDateTime { get; set; }
        [HL7Property()]
        public string DiagnosisType { get; set; }
        [HL7Property()]
        public CodedElement MajorDiagnosticCategory { get; set; }
        [HL7Property()]
        public CodedElement DiagnosticRelatedGroup { get; set; }
        [HL7Property()]
        public CodeIdentifier DRGApprovalIndicator { get; set; }
        [HL7Property()]
        public string DRGGrouperReviewCode { get; set; }
        [HL7Property()]
        public CodedElement OutlierType { get; set; }
        [HL7Property()]
        public NumericValue OutlierDays { get; set; }
        /// <summary>
        /// Cost is held as a CompositePrice object rather than a raw number.
        /// </summary>
        [HL7Property()]
        public CompositePrice OutlierCost { get; set; }
        [HL7Property()]
        public StringData GrouperVersionAndType { get; set; }
        [HL7Property()]
        public NumericValue DiagnosisPriority { get; set; }
        [HL7Property()]
        public string DiagnosisClassification { get; set; }
        [HL7Property()]
        public CodeIdentifier ConfidentialIndicator { get; set; }
        [HL7Property()]
        public DateTime? AttestationDateTime { get; set; }
    }
}

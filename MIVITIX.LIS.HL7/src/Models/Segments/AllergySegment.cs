/*
 * Allergy segment model: each property carries an HL7Property attribute, and the set ID uses a
 * MemberName that differs from its property name.
 */
using System;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class AllergySegment : Segment
    {
        /// <summary>
        /// Nullable, so a missing set ID stays null instead of reading as zero.
        /// </summary>
        [HL7Property(MemberName = "SetIDAL1")]
        public int? Id { get; set; }
        [HL7Property()]
        public string AllergyType { get; set; }
        [HL7Property()]
        public CodedElement AllergyCodeMnemonicDescription { get; set; }
        [HL7Property()]
        public string AllergySeverity { get; set; }
        [HL7Property()]
        public StringData AllergyReaction { get; set; }
        [HL7Property()]
        public DateTime? IdentificationDate { get; set; }
    }
}

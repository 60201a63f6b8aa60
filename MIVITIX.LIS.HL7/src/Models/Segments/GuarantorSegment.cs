/*
 * Guarantor segment model: a set ID, birth date, sex, type, relationship, SSN, validity dates and
 * priority. Properties use the bare HL7Property attribute, except the ID.
 */
using System;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class GuarantorSegment : Segment
    {
        /// <summary>
        /// MemberName binds this property to a differently named member; nullable so a missing ID
        /// stays null.
        /// </summary>
        [HL7Property(MemberName = "SetIDGuarantor")]
        public int? Id { get; set; }
        [HL7Property]
        public DateTime? GuarantorDateTimeOfBirth { get; set; }
        [HL7Property]
        public string GuarantorSex { get; set; }
        [HL7Property]
        public string GuarantorType { get; set; }
        [HL7Property]
        public string GuarantorRelationship { get; set; }
        [HL7Property]
        public StringData GuarantorSSN { get; set; }
        [HL7Property]
        public DateTime? GuarantorDateBegin { get; set; }
        /// <summary>
        /// Nullable, so an open-ended guarantor period can leave the end date unset.
        /// </summary>
        [HL7Property]
        public DateTime? GuarantorDateEnd { get; set; }
        [HL7Property]
        public NumericValue GuarantorPriority { get; set; }
    }
}

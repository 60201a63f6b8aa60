/*
 * Telephone data type that combines a nested TelephoneNumber, use and equipment codes, an email
 * address, numeric country, area, number and extension parts, and free text.
 */
using MIVITIX.LIS.HL7.Attributes;
namespace MIVITIX.LIS.HL7.Models.Types
{
    public class TelephoneNumber2:AbstractType
    {
        /// <summary>
        /// The only property here with an explicit MemberName; the rest carry the bare HL7Property
        /// attribute.
        /// </summary>
        [HL7Property(MemberName = "Get9999999X99999CAnyText")]
        public TelephoneNumber FormattedAnyText { get; set; }
        [HL7Property()]
        public CodeIdentifier TelecommunicationUseCode { get; set; }
        [HL7Property()]
        public CodeIdentifier TelecommunicationEquipmentType { get; set; }
        [HL7Property()]
        public StringData EmailAddress { get; set; }
        [HL7Property()]
        public NumericValue CountryCode { get; set; }
        [HL7Property()]
        public NumericValue AreaCityCode { get; set; }
        [HL7Property()]
        public NumericValue PhoneNumber { get; set; }
        [HL7Property()]
        public NumericValue Extension { get; set; }
        /// <summary>
        /// Kept separate from the nested FormattedAnyText value, so free text can be set on its
        /// own.
        /// </summary>
        [HL7Property()]
        public StringData AnyText { get; set; }
    }
}

/*
 * Person name type whose properties each give an explicit MemberName, pairing FirstName with
 * GivenName, LastName with FamilyName and MiddleName with MiddleInitialOrName, and likewise for
 * suffix, prefix and degree.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    public class PersonName:AbstractType
    {
        [HL7Property(MemberName = "GivenName")]
        public string FirstName { get; set; }
        [HL7Property(MemberName = "FamilyName")]
        public string LastName { get; set; }
        [HL7Property(MemberName = "MiddleInitialOrName")]
        public string MiddleName { get; set; }
        [HL7Property(MemberName = "SuffixEgJRorIII")]
        public string Suffix { get; set; }
        [HL7Property(MemberName = "PrefixEgDR")]
        public string Prefix { get; set; }
        [HL7Property(MemberName = "DegreeEgMD")]
        public string Degree { get; set; }
    }
}

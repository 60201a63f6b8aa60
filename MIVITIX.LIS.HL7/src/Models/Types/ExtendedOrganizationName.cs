/*
 * Holds an organization name, its type code and its identifier details: a numeric ID, an assigning
 * authority, an identifier type code and an assigning facility. Every property starts null until
 * set.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
	public class ExtendedOrganizationName
	{
		public ExtendedOrganizationName()
		{
		}
		[HL7Property] public string OrganizationName { get; set; }

		[HL7Property] public string OrganizationNameTypeCode { get; set; }

		[HL7Property(MemberName = "IDNumber")] public NumericValue IdNumber { get; set; }

		[HL7Property] public HierarchicDesignator AssigningAuthority { get; set; }

		[HL7Property] public string IdentifierTypeCode { get; set; }

		[HL7Property(MemberName = "AssigningFacilityID")]
		public HierarchicDesignator AssigningFacilityId { get; set; }
	}
}

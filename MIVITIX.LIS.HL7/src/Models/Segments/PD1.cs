/*
 * Holds additional patient demographic data as a Segment subclass. Its properties are plain and
 * settable, and each one is tagged with HL7Property. Repeating values are lists.
 */
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;
using System.Collections.Generic;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class PD1 : Segment
    {
        /// <summary>
        /// The constructor sets nothing, so every property starts null, including all three lists.
        /// A caller must assign a list before adding to it.
        /// </summary>
        public PD1()
        {

        }

        [HL7Property()]
        public UserDefinedCode LivingArrangement { get; set; }

        [HL7Property()]
        public UserDefinedCode StudentIndicator { get; set; }

        [HL7Property()]
        public UserDefinedCode Handicap { get; set; }

        [HL7Property()]
        public UserDefinedCode LivingWill { get; set; }

        [HL7Property()]
        public UserDefinedCode OrganDonor { get; set; }

        [HL7Property()]
        public CodeIdentifier SeparateBill { get; set; }

        [HL7Property()]
        public CodedElement PublicityIndicator { get; set; }

        [HL7Property()]
        public CodeIdentifier ProtectionIndicator { get; set; }

        /// <summary>
        /// The MemberName on each list property differs from the property's own name.
        /// </summary>
        [HL7Property(MemberName = "GetPatientPrimaryFacility")]
        public IList<ExtendedOrganizationName> PrimaryFacilities { get; set; }

        [HL7Property(MemberName = "GetPatientPrimaryCareProviderNameIDNo")]
        public IList<ExtendedPersonName> PrimaryCareProviders { get; set; }

        [HL7Property(MemberName = "GetDuplicatePatient")]
        public IList<CX> DuplicatePatients { get; set; }

    }
}

/*
 * Models patient identification data as a Segment subclass, with each property tagged with
 * HL7Property. The constructor creates the external ID and empty lists for names, internal and
 * alternate IDs, addresses and home phones, so callers can add to these right away. AccountNumber,
 * SsnNumber, CountryCode and NationalityCode start null.
 */
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;
using MIVITIX.LIS.HL7.Models.Segments;
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class PID : Segment
    {
        public PID()
        {
            Names = new List<PersonName>();
            ExternalId = new CX();
            PatientInternalIdentifiers = new List<CX>();
            PatientAlternateIdentifiers = new List<CX>();
            Address = new List<ExtendedAddress>();
            HomePhoneNumbers = new List<TelephoneNumber2>();
        }

        /// <summary>
        /// The MemberName given here is not the property's own name. The int is nullable, so an
        /// unset value stays null rather than 0.
        /// </summary>
        [HL7Property(MemberName= "SetIDPatientID")]
        public int? SegmentId { get; set; }

        [HL7Property(MemberName = "PatientIDExternalID")]
        public CX ExternalId { get; set; }

        [HL7Property(MemberName = "GetPatientIDInternalID")]
        public IList<CX> PatientInternalIdentifiers { get; set; }

        [HL7Property(MemberName = "GetAlternatePatientID")]
        public IList<CX> PatientAlternateIdentifiers { get; set; }

        [HL7Property()]
        public string Sex { get; set; }

        [HL7Property()]
        public string Race { get; set; }

        [HL7Property(MemberName = "GetPatientName")]
        public IList<PersonName> Names { get; set; }

        /// <summary>
        /// Format yyyyMMdd keeps only the date, with no time part. As a .NET format string it turns
        /// 5 March 1980 into 19800305.
        /// </summary>
        [HL7Property(Format = "yyyyMMdd")]
        public DateTime? DateOfBirth { get; set; }

        [HL7Property(MemberName = "CountyCode")]
        public UserDefinedCode CountryCode { get; set; }

        [HL7Property()]
        public CodedElement NationalityCode { get; set; }

        [HL7Property(MemberName = "PatientAccountNumber")]
        public CX AccountNumber { get; set; }

        [HL7Property(MemberName = "SSNNumberPatient")]
        public StringData SsnNumber { get; set; }

        /// <summary>
        /// Despite its singular name this is a list of addresses, and it starts empty rather than
        /// null.
        /// </summary>
        [HL7Property(MemberName = "GetPatientAddress")]
        public IList<ExtendedAddress> Address { get; set; }

        [HL7Property(MemberName = "GetPhoneNumberHome")]
        public IList<TelephoneNumber2> HomePhoneNumbers { get; set; }
    }
}

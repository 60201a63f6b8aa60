namespace MIVITIX.LIS.HL7.Models.Segments
{
    #region Using

    using System;

    using MIVITIX.LIS.HL7.Attributes;
    using MIVITIX.LIS.HL7.Models.Enums;
    using MIVITIX.LIS.HL7.Models.Types;

    #endregion

    /// <summary>
    /// The msh.
    /// </summary>
    public class MSH : Segment
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MSH"/> class.
        /// </summary>
        /// <param name="version">
        /// The version.
        /// </param>
        public MSH(string version) : base()
        {
            // Version is set only here, and it carries no HL7Property attribute, so the mapping
            // layer by name never fills or overwrites it. Whatever version string the caller
            // passes at construction decides the MSH-12 value for this header, and it cannot be
            // changed afterwards. Because the setter is private, code that needs a different
            // version must build a new MSH rather than edit this one. Callers should therefore
            // pass the version that matches the message being built or read, since a mismatch
            // would stay fixed for the life of the object. Other fields such as DateTimeOfMessage
            // use an explicit Format in the attribute, and Processing maps through MemberName
            // "ProcessingID". Version, unlike them, has no such mapping hint because it is not
            // mapped.
            this.Version = version;
        }

        #endregion



        /// <summary> Message Type (Source MessageType = MSH-9) </summary>
        [HL7Property()]
        public CM_MSG MessageType { get; set; }

        /// <summary> HL7 Version (Source Version = MSH-12) </summary>
        public string Version { get; private set; }

        /// <summary> 
        /// Message Control ID (Source MessageControlID = MSH-10) 
        /// Usually this would be a LabNo or Barcode if Order or Result data
        /// </summary>
        [HL7Property(MemberName = "MessageControlID")]
        public string MessageControlId { get; set; }


        /// <summary> Date/Time of Message (Source DateTimeOfMessage = MSH-7) </summary>
        [HL7Property(Format = "yyyyMMddTHHmmsszzz")]
        public Nullable<DateTime> DateTimeOfMessage { get; set; }


        /// <summary> Encoding Characters (Source EncodingCharacters = MSH-2) </summary>
        [HL7Property()]
        public string EncodingCharacters { get; set; }


        /// <summary> Character Set (Source CharacterSet = MSH-18) </summary>
        [HL7Property()]
        public string CharacterSet { get; set; }


        /// <summary> Country Code (Source CountryCode = MSH-17) </summary>
        [HL7Property()]
        public string CountryCode { get; set; }


        /// <summary> Processing Id (Source Processing = MSH-11) </summary>
        [HL7Property(MemberName = "ProcessingID")]
        public ProcessingType Processing { get; set; }


        /// <summary> Sending Application (Source SendingApplication = MSH-3) </summary>
        [HL7Property()]
        public HierarchicDesignator SendingApplication { get; set; }


        /// <summary> Receiving Application (Source ReceivingApplication = MSH-5) </summary>
        [HL7Property()]
        public HierarchicDesignator ReceivingApplication { get; set; }

        
        /// <summary> Sending Facility (Source SendingFacility = MSH-4) </summary>
        [HL7Property()]
        public HierarchicDesignator SendingFacility { get; set; }


        /// <summary> Receiving Facility (Source ReceivingFacility = MSH-6) </summary>
        [HL7Property()]
        public HierarchicDesignator ReceivingFacility { get; set; }


        /// <summary> Accept Acknowledgment Type (Source AcceptAcknowledgementType = MSH-15) </summary>
        [HL7Property()]
        public Acknowledgement? AcceptAcknowledgementType { get; set; }


        /// <summary> Application Acknowledgment Type (Source ApplicationAcknowledgementType = MSH-16) </summary>
        [HL7Property()]
        public Acknowledgement? ApplicationAcknowledgementType { get; set; }
    }
}

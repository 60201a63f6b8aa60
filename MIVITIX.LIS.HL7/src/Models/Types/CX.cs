using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: CX (Extended Composite ID with Check Digit)
    /// </summary>
    public class CX : AbstractType
    {
        private string _id;
        private string _checkDigit;
        private string _codeIdentifyingTheCheckDigitSchemeEmployed;
        private HierarchicDesignator _assigningAuthority;
        private string _identifierTypeCode;
        private HierarchicDesignator _assigningFacility;

        /// <summary>
        /// The assigning authority and facility start null, so they must be created before their
        /// parts are set.
        /// </summary>
        public CX()
        {
        }


        #region Properties

        /// <summary>
        /// ID Number
        /// </summary>
        [HL7Property(MemberName = "ID")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Check Digit
        /// </summary>
        [HL7Property()]
        public string CheckDigit
        {
            get { return _checkDigit; }
            set { _checkDigit = value; }
        }

        /// <summary>
        /// Code Identifying the Check Digit Scheme Employed
        /// </summary>
        [HL7Property()]
        public string CodeIdentifyingTheCheckDigitSchemeEmployed
        {
            get { return _codeIdentifyingTheCheckDigitSchemeEmployed; }
            set { _codeIdentifyingTheCheckDigitSchemeEmployed = value; }
        }

        /// <summary>
        /// Assigning Authority
        /// </summary>
        [HL7Property()]
        public HierarchicDesignator AssigningAuthority
        {
            get { return _assigningAuthority; }
            set { _assigningAuthority = value; }
        }

        /// <summary>
        /// Identifier Type Code
        /// </summary>
        [HL7Property()]
        public string IdentifierTypeCode
        {
            get { return _identifierTypeCode; }
            set { _identifierTypeCode = value; }
        }

        /// <summary>
        /// Assigning Facility
        /// </summary>
        [HL7Property()]
        public HierarchicDesignator AssigningFacility
        {
            get { return _assigningFacility; }
            set { _assigningFacility = value; }
        }

        #endregion
    }
}

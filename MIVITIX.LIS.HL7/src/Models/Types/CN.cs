using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: CN (Composite ID Number and Name)
    /// </summary>
    public class CN : AbstractType
    {
        //  ID Number > StringData
        private StringData _idNumber;
        //  Given Name > String
        private string _firstName;
        //  Family Name > String
        private string _lastName;
        //  Middle Initial or Name > String
        private string _middleName;
        //  Suffix (e.g., JR or III) > String
        private string _suffix;
        //  Prefix (e.g., DR) > String
        private string _prefix;
        //  Degree (e.g., MD) > String
        private string _degree;
        //  Source Table > CodeIdentifier
        private CodeIdentifier _sourceTable;
        //  Assigning Authority > HierarchicDesignator
        private HierarchicDesignator _assigningAuthority;
        
        /// <summary>
        /// Every field starts null, including the ID number and assigning authority.
        /// </summary>
        public CN()
        {
        }
        
        #region Properties
        
        /// <summary>
        /// ID Number
        /// </summary>
        [HL7Property(MemberName = "IDNumber")]
        public StringData IdNumber
        {
            get { return _idNumber; }
            set { _idNumber = value; }
        }
        
        /// <summary>
        /// Given Name
        /// </summary>
        [HL7Property(MemberName = "GivenName")]
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }
        
        /// <summary>
        /// Family Name
        /// </summary>
        [HL7Property(MemberName = "FamilyName")]
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
        
        /// <summary>
        /// Middle Initial or Name
        /// </summary>
        [HL7Property(MemberName = "MiddleInitialOrName")]
        public string MiddleName
        {
            get { return _middleName; }
            set { _middleName = value; }
        }
        
        /// <summary>
        /// Suffix (e.g., JR or III)
        /// </summary>
        [HL7Property(MemberName = "SuffixEgJRorIII")]
        public string Suffix
        {
            get { return _suffix; }
            set { _suffix = value; }
        }
        
        /// <summary>
        /// Prefix (e.g., DR)
        /// </summary>
        [HL7Property(MemberName = "PrefixEgDR")]
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }
        
        /// <summary>
        /// Degree (e.g., MD)
        /// </summary>
        [HL7Property(MemberName = "DegreeEgMD")]
        public string Degree
        {
            get { return _degree; }
            set { _degree = value; }
        }
        
        /// <summary>
        /// Source Table
        /// </summary>
        [HL7Property]
        public CodeIdentifier SourceTable
        {
            get { return _sourceTable; }
            set { _sourceTable = value; }
        }
        
        /// <summary>
        /// Assigning Authority
        /// </summary>
        [HL7Property]
        public HierarchicDesignator AssigningAuthority
        {
            get { return _assigningAuthority; }
            set { _assigningAuthority = value; }
        }
        
        #endregion
    }
}

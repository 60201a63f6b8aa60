using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// Check-digit identifier built from typed components; it does not derive from AbstractType, so
    /// it has no TypeName.
    /// </summary>
    public class CompositeId
    {
        private NumericValue _idNumber;
        private StringData _checkDigit;
        private CodeIdentifier _identifyingCode;
        private HierarchicDesignator _assigningAuthority;

        /// <summary>
        /// Components start null; no check digit is computed or verified here.
        /// </summary>
        public CompositeId()
        {
        }

        /// <summary>
        ///     CK-1: ID Number (NM)...
        /// </summary>
        [HL7Property(MemberName="IDNumber")]
        public NumericValue IdNumber { get { return _idNumber; } set { _idNumber = value; } }

        /// <summary>
        ///     CK-2: Check Digit (ST)...
        /// </summary>
        [HL7Property]
        public StringData CheckDigit { get { return _checkDigit; } set { _checkDigit = value; } }

        /// <summary>
        ///     CK-3: Code Identifying the Check Digit Scheme Employed (ID)...
        /// </summary>
        [HL7Property(MemberName="CodeIdentifyingTheCheckDigitSchemeEmployed")]
        public CodeIdentifier IdentifyingCode { get { return _identifyingCode; } set { _identifyingCode = value; } }

        /// <summary>
        ///     CK-4: Assigning Authority (HD)...
        /// </summary>
        [HL7Property]
        public HierarchicDesignator AssigningAuthority { get { return _assigningAuthority; } set { _assigningAuthority = value; } }
    }
}

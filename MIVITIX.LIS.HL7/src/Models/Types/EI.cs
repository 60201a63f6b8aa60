/*
 * Carries an entity identifier together with its namespace ID, universal ID and universal ID type,
 * all as plain strings that start as null. Three of the attributes give MemberName spellings with
 * "ID" in capitals, which differ from the C# property names ending in "Id". EntityIdentifier gives
 * no MemberName.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: EI (Entity Identifier)
    /// </summary>
    public class EI : AbstractType
    {
        private string _entityIdentifier;
        /// <summary>
        /// These three fields repeat the string components of HierarchicDesignator, but they are
        /// held here as separate fields rather than as an embedded designator.
        /// </summary>
        private string _namespaceId;
        private string _universalId;
        private string _universalIdType;

        public EI()
        {
        }


        #region Properties

        /// <summary>
        /// Entity Identifier
        /// </summary>
        [HL7Property()]
        public string EntityIdentifier
        {
            get { return _entityIdentifier; }
            set { _entityIdentifier = value; }
        }

        /// <summary>
        /// Namespace ID
        /// </summary>
        [HL7Property(MemberName = "NamespaceID")]
        public string NamespaceId
        {
            get { return _namespaceId; }
            set { _namespaceId = value; }
        }

        /// <summary>
        /// Universal ID
        /// </summary>
        [HL7Property(MemberName = "UniversalID")]
        public string UniversalId
        {
            get { return _universalId; }
            set { _universalId = value; }
        }

        /// <summary>
        /// Universal ID Type
        /// </summary>
        [HL7Property(MemberName = "UniversalIDType")]
        public string UniversalIdType
        {
            get { return _universalIdType; }
            set { _universalIdType = value; }
        }

        #endregion
    }
}

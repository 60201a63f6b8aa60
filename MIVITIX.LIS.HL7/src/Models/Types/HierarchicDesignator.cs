/*
 * Identifies an assigning application or facility by three strings: namespace ID, universal ID and
 * universal ID type. CX and CN embed it, and so does ED for its source application. All three
 * fields start null and none is checked, so any subset may be set.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: HD (Hierarchic Designator)
    /// </summary>
    public class HierarchicDesignator : AbstractType
    {
        /// <summary>
        /// In the MemberName values "ID" is written in capitals, while the property names use "Id".
        /// </summary>
        private string _namespaceId;
        private string _universalId;
        private string _universalIdType;

        public HierarchicDesignator()
        {
        }


        #region Properties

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

/*
 * An immutable pair of namespace and universal identifiers for a facility, set once through the
 * constructor.
 */
using System.Text;

namespace MIVITIX.LIS.HL7.Encoding.Binding.Settings
{
    public class Facility
    {
        public Facility(string namespaceId, string universalId)
        {
            NamespaceId = namespaceId;
            UniversalId = universalId;
        }

        public string NamespaceId { get; private set; }
        public string UniversalId { get; private set; }
    }
}

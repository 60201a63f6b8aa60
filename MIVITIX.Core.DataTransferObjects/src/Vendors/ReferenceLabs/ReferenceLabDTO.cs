/*
 * Reference laboratory identified by a code and display name.
 */
namespace MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs
{
    public class ReferenceLabDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}

/*
 * Reference lab location with code, name, short name and an optional reference laboratory id.
 */
namespace MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs
{
    public class LocationRefLabDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public int? ReferenceLaboratoryId { get; set; }
    }
}

/*
 * Maps LocationRefLab on top of the shared base settings, adding three required text properties.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using Domain.Data.Entities.Vendors.ReferenceLabs;

    internal class LocationRefLabMap : LISEntityMap<LocationRefLab>
    {
        public LocationRefLabMap()
        {
            // A null value for any of these fails validation on save.
            Property(c => c.Code).IsRequired();
            Property(c => c.Name).IsRequired();
            Property(c => c.ShortName).IsRequired();
        }
    }
}

/*
 * Makes each test reference lab specimen type link require a specimen type. The link stores it in
 * SpecimenTypeId and is reachable from the specimen type through its TestReferenceLabs collection.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using Domain.Data.Entities.OrderEntry.Specimens;
    using Domain.Data.Entities.Vendors.ReferenceLabs;
    using global::System.Data.Entity.ModelConfiguration;

    internal class M2MTestRefLabSpecimenTypeMap : LISEntityMap<M2MTestRefLabSpecimenType>
    {
        public M2MTestRefLabSpecimenTypeMap()
        {
            HasRequired<SpecimenType>(
                    m => m.SpecimenType)
                .WithMany(c => c.TestReferenceLabs)
                .HasForeignKey(m => m.SpecimenTypeId);
        }
    }
}

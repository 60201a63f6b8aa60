/*
 * Maps TestReferenceLab with required test and reference laboratory ids and three optional
 * lookups.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors
{
    using Domain.Data.Entities.OrderEntry.Specimens;
    using Domain.Data.Entities.Vendors.ReferenceLabs;

    internal class TestReferenceLabMap : LISEntityMap<TestReferenceLab>
    {
        public TestReferenceLabMap()
        {
            Property(c => c.TestId).IsRequired();
            Property(c => c.ReferenceLaboratoryId).IsRequired();
            // Each optional link has a nullable key and no collection on the other side, which is
            // why WithMany takes no argument.
            HasOptional(t => t.Location).WithMany().HasForeignKey(t => t.LocationId);
            HasOptional(t => t.SpecimenType).WithMany().HasForeignKey(t => t.SpecimenTypeId);
            HasOptional(t => t.OrderLOINCCode).WithMany().HasForeignKey(t => t.OrderLOINCCodeId);
        }
    }
}

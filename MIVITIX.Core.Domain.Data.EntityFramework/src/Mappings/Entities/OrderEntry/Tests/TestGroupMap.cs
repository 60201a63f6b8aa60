/*
 * Requires Code and Name on test groups and links each group to its tests through a nullable
 * TestGroupId, so a test may belong to no group.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Tests
{
    internal class TestGroupMap : LISEntityMap<TestGroup>
    {
        public TestGroupMap()
        {
            Property(g => g.Code).IsRequired();
            Property(g => g.Name).IsRequired();

            HasMany(g => g.Tests)
                .WithOptional(t => t.TestGroup)
                .HasForeignKey(t => t.TestGroupId);
        }
    }
}

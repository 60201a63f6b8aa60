/*
 * Requires Code and Name on toxicology test classes and links classes and tests many-to-many, so
 * one test can sit in several classes and each class lists its tests.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Tests
{
    internal class ToxicologyTestClassMap : LISEntityMap<ToxicologyTestClass>
    {
        public ToxicologyTestClassMap()
        {
            Property(g => g.Code).IsRequired();
            Property(g => g.Name).IsRequired();

            //Many-to-Many
            HasMany(t => t.Tests)
                .WithMany(m => m.ToxicologyTestClasses);
        }
    }
}

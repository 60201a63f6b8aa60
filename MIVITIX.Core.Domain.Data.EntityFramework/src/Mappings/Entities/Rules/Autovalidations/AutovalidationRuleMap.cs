/*
 * Maps AutovalidationRule with a required Code kept unique by an index and a required Name. It
 * also has four one-way many-to-many links, to tests, clients, physicians and patients.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Autovalidations
{
    class AutovalidationRuleMap : LISEntityMap<AutovalidationRule>
    {
        public AutovalidationRuleMap()
        {
            this.Property(r => r.Code).IsRequired();
            // Unique, so two rules with the same Code cannot both be saved.
            this.HasIndex(x => x.Code).IsUnique();
            this.Property(r => r.Name).IsRequired();
            // WithMany() without an argument means tests keep no list of rules. Entity Framework
            // creates a separate join table for this link and for each of the three below.
            this.HasMany(r => r.Tests).WithMany();
            this.HasMany(r => r.Clients).WithMany();
            this.HasMany(r => r.Physicians).WithMany();
            this.HasMany(r => r.Patients).WithMany();
        }
    }
}

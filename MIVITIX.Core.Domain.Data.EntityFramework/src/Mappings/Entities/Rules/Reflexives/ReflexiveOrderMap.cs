/*
 * Maps ReflexiveOrder with a required Value and a nullable ComparisonOperator. ChildTests is a
 * many-to-many set kept in a join table, and Client and Patient are optional links whose keys may
 * be null. None of these links has a navigation back from the other entity.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Reflexives
{
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

    internal class ReflexiveOrderMap : LISEntityMap<ReflexiveOrder>
    {
        public ReflexiveOrderMap()
            : base()
        {
            Property(r => r.Value).IsRequired();
            Property(t => t.ComparisonOperator).IsOptional();

            HasMany(r => r.ChildTests).WithMany();
            
            HasOptional(r => r.Client).WithMany()
                .HasForeignKey(r => r.ClientId);

            HasOptional(r => r.Patient).WithMany()
                .HasForeignKey(r => r.PatientId);
        }
    }
}

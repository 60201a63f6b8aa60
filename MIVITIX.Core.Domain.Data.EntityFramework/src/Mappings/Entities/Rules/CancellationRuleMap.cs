/*
 * Configures the database mapping of CancellationRule entirely in its constructor. Code must be
 * non-null, and each rule belongs to one Client that lists it in CancellationRules. Physician,
 * Patient and CancellationReason are nullable links.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Rules;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

    internal class CancellationRuleMap : LISEntityMap<CancellationRule>
    {
        public CancellationRuleMap()
            : base()
        {
            Property(t => t.Code).IsRequired();

            HasRequired(t => t.Client)
                .WithMany(c => c.CancellationRules)
                .HasForeignKey(t => t.ClientId);
            // The three optional links use WithMany() with no argument, so those entities get no
            // collection back to their rules, and a null key means that link is absent.
            HasOptional(t => t.Physician)
                .WithMany()
                .HasForeignKey(t => t.PhysicianId);
            HasOptional(t => t.Patient)
                .WithMany()
                .HasForeignKey(t => t.PatientId);
            HasOptional(t => t.CancellationReason)
                .WithMany()
                .HasForeignKey(t => t.CancellationReasonId);
        }
    }
}

/*
 * Configures how Entity Framework stores StandingOrder: optional physician, test and scheduler
 * references, child billing diagnoses and fees, many-to-many fee and diagnostic links, and patient
 * details copied onto the order with their own address references. Of the patient details, only
 * the names and the patient client are mandatory.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry;

internal class StandingOrderMap : LISEntityMap<StandingOrder>
{
    public StandingOrderMap()
    {
        HasOptional(s => s.Physician).WithMany()
            .HasForeignKey(s => s.PhysicianId);
        HasOptional(s => s.Test).WithMany()
            .HasForeignKey(s => s.TestId);
        HasOptional(t => t.Scheduler).WithMany()
            .HasForeignKey(t => t.SchedulerId);

        // Billing diagnoses and additional fees are owned rows, and the required StandingOrderId
        // ties each one to exactly one standing order.
        HasMany(t => t.BillingDiagnoses)
            .WithRequired(x => x.StandingOrder)
            .HasForeignKey(x => x.StandingOrderId);

        HasMany(t => t.AdditionalFees)
            .WithRequired(x => x.StandingOrder)
            .HasForeignKey(x => x.StandingOrderId);

        // AditionalFees is a separate many-to-many relationship, kept in its own join table and
        // independent of the AdditionalFees rows above.
        HasMany(t => t.AditionalFees)
            .WithMany(t => t.StandingOrders);

        HasMany(t => t.Diagnostics)
            .WithMany();

        Property(s => s.PatientFirstName).IsRequired();
        Property(s => s.PatientLastName).IsRequired();
        // Deletes are not cascaded here, so deleting a client used as PatientClient fails while
        // standing orders still point to it.
        HasRequired(s => s.PatientClient).WithMany()
            .HasForeignKey(s => s.PatientClientId)
            .WillCascadeOnDelete(false);
        // The remaining patient references are optional and leave their key columns nullable.
        HasOptional(s => s.PatientRoom).WithMany()
            .HasForeignKey(s => s.PatientRoomId);
        HasOptional(s => s.PatientPrimaryPhysician).WithMany()
            .HasForeignKey(s => s.PatientPrimaryPhysicianId);
        HasOptional(s => s.PatientZipCode).WithMany()
            .HasForeignKey(s => s.PatientZipCodeId);
        HasOptional(s => s.PatientCity).WithMany()
            .HasForeignKey(s => s.PatientCityId);
        HasOptional(s => s.PatientState).WithMany()
            .HasForeignKey(s => s.PatientStateId);
        HasOptional(s => s.PatientCountry).WithMany()
            .HasForeignKey(s => s.PatientCountryId);
        HasOptional(o => o.PatientUnit).WithMany()
                                       .HasForeignKey(o => o.PatientUnitId);
    }
}

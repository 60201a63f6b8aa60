/*
 * Configures patient storage: a required code and names, optional address, language, physician,
 * unit, room and identity lookups, and a required client. Requisitions, orders and standing orders
 * point back through required PatientId keys with cascade delete turned off. Diagnoses,
 * destinations and medications are many-to-many, and only the medication join table and its
 * columns are named here.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Patients;

internal class PatientMap : LISEntityMap<Patient>
{
    public PatientMap()
    {
        Property(t => t.Code)
            .IsRequired();

        Property(t => t.FirstName)
            .IsRequired();

        Property(t => t.LastName)
            .IsRequired();

        HasOptional(t => t.Country)
            .WithMany()
            .HasForeignKey(t => t.CountryId);

        HasOptional(t => t.State)
            .WithMany()
            .HasForeignKey(t => t.StateId);

        HasOptional(t => t.City)
            .WithMany()
            .HasForeignKey(t => t.CityId);

        HasOptional(t => t.ZipCode)
            .WithMany()
            .HasForeignKey(t => t.ZipCodeId);


        // Required, so every patient row must carry a ClientId; the patient is also listed in
        // Client.Patients.
        HasRequired(t => t.Client)
            .WithMany(c => c.Patients)
            .HasForeignKey(t => t.ClientId);

        HasOptional(t => t.PrimaryPhysician)
            .WithMany()
            .HasForeignKey(t => t.PrimaryPhysicianId);

        HasOptional(t => t.Language)
            .WithMany()
            .HasForeignKey(t => t.LanguageId);


        // Unit and Room are set separately; nothing in this mapping makes the room belong to the
        // chosen unit.
        HasOptional(t => t.Unit)
            .WithMany()
            .HasForeignKey(t => t.UnitId);

        HasOptional(t => t.Room)
            .WithMany()
            .HasForeignKey(t => t.RoomId);

        HasMany(t => t.BillingDiagnoses)
            .WithRequired(x => x.Patient)
            .HasForeignKey(x => x.PatientId);

        // Diagnoses and Destinations have no inverse collection, so EF creates their join tables
        // with conventional names.
        HasMany(t => t.Diagnoses)
            .WithMany();

        HasMany(t => t.Destinations)
            .WithMany();

        // With cascade off, deleting a patient who still has requisitions, orders or standing
        // orders fails rather than removing them.
        HasMany(c => c.Requisitions)
            .WithRequired(m => m.Patient)
            .HasForeignKey(m => m.PatientId)
            .WillCascadeOnDelete(false);

        HasMany(c => c.Orders)
            .WithRequired(m => m.Patient)
            .HasForeignKey(m => m.PatientId)
            .WillCascadeOnDelete(false);

        HasMany(c => c.StandingOrders)
            .WithRequired(m => m.Patient)
            .HasForeignKey(m => m.PatientId)
            .WillCascadeOnDelete(false);

        // HasIndex without IsUnique gives a non-unique index on BirthDate.
        HasIndex(x => x.BirthDate);

        HasMany(t => t.Medications)
            .WithMany(x => x.Patients)
            .Map(m =>
            {
                m.ToTable("M2MPatientMedication");
                // The left key is the patient side and the right key the medication side of each
                // join row.
                m.MapLeftKey("PatientId");
                m.MapRightKey("MedicationId");
            });

        HasMany(m => m.InsuranceInformation)
            .WithRequired(m => m.Patient)
            .HasForeignKey(m => m.PatientId);

        HasOptional(t => t.GenderIdentity)
            .WithMany()
            .HasForeignKey(t => t.GenderIdentityId);

        HasOptional(t => t.SexualOrientation)
            .WithMany()
            .HasForeignKey(t => t.SexualOrientationId);
    }
}

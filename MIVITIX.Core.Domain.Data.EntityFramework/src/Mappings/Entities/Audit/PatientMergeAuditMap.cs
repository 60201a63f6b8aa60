/*
 * Configures PatientMergeAudit, which holds two parallel sets of patient identity data, prefixed
 * Original and Deleted, and links each record to collections of orders, requisitions, standing
 * orders and transactions. Code, first name and last name in both sets are mandatory, while
 * country, state, city and zip code point optionally at location lookup rows.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    class PatientMergeAuditMap : LISEntityMap<PatientMergeAudit>
    {
        public PatientMergeAuditMap()
        {
            // IsRequired makes these columns non-nullable and makes Entity Framework validation
            // reject a null value when saving.
            this.Property(t => t.OriginalPatientCode).IsRequired();
            this.Property(t => t.OriginalPatientFirstName).IsRequired();
            this.Property(t => t.OriginalPatientLastName).IsRequired();
            // WithMany() with no argument gives the lookup entity no back-collection of audits,
            // and the nullable foreign key lets a record leave any address part empty.
            this.HasOptional(t => t.OriginalPatientCountry).WithMany().HasForeignKey(t => t.OriginalPatientCountryId);
            this.HasOptional(t => t.OriginalPatientState).WithMany().HasForeignKey(t => t.OriginalPatientStateId);
            this.HasOptional(t => t.OriginalPatientCity).WithMany().HasForeignKey(t => t.OriginalPatientCityId);
            this.HasOptional(t => t.OriginalPatientZipCode).WithMany().HasForeignKey(t => t.OriginalPatientZipCodeId);
            this.Property(t => t.DeletedPatientCode).IsRequired();
            this.Property(t => t.DeletedPatientFirstName).IsRequired();
            this.Property(t => t.DeletedPatientLastName).IsRequired();
            this.HasOptional(t => t.DeletedPatientCountry).WithMany().HasForeignKey(t => t.DeletedPatientCountryId);
            this.HasOptional(t => t.DeletedPatientState).WithMany().HasForeignKey(t => t.DeletedPatientStateId);
            this.HasOptional(t => t.DeletedPatientCity).WithMany().HasForeignKey(t => t.DeletedPatientCityId);
            this.HasOptional(t => t.DeletedPatientZipCode).WithMany().HasForeignKey(t => t.DeletedPatientZipCodeId);
            // Each HasMany().WithMany() pair without an inverse navigation is a many-to-many that
            // Entity Framework keeps in its own join table by convention, because no Map call
            // names one.
            this.HasMany(t => t.Orders).WithMany();
            this.HasMany(t => t.Requisitions).WithMany();
            this.HasMany(t => t.StandingOrders).WithMany();
            this.HasMany(t => t.Transactions).WithMany();
        }
    }
}

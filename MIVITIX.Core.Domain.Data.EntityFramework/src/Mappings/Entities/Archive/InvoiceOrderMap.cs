/*
 * Maps InvoiceOrder onto the Invoice table with a condition on TransactionType. It also gives
 * InvoiceOrder optional links to the insured zip code, city, state and country, a primary
 * physician and billing information.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class InvoiceOrderMap : LISEntityMap<InvoiceOrder>
    {
        public InvoiceOrderMap()
        {
            // The mapping fragment names the same Invoice table that the next line sets for the
            // whole type, so both agree on where InvoiceOrder rows are stored.
            Map(t => { t.Requires(m => m.TransactionType).Equals(TransactionType.Invoice); }).ToTable("Invoice");
            ToTable("Invoice");
            HasOptional(t => t.InsuredZipCode).WithMany().HasForeignKey(t => t.InsuredZipCodeId);
            HasOptional(t => t.InsuredCity).WithMany().HasForeignKey(t => t.InsuredCityId);
            HasOptional(t => t.InsuredState).WithMany().HasForeignKey(t => t.InsuredStateId);
            HasOptional(t => t.InsuredCountry).WithMany().HasForeignKey(t => t.InsuredCountryId);
            HasOptional(t => t.PrimaryPhysician).WithMany().HasForeignKey(t => t.PrimaryPhysicianId);
            HasOptional(t => t.BillingInformation).WithMany().HasForeignKey(t => t.BillingInformationId);
        }
    }
}

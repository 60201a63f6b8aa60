/*
 * Links PatientBillingInformation to its patient, bill type, payer and insured-address lookups,
 * using WithMany() with no argument so none of those entities has a collection pointing back.
 */
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.BillingInformations
{
    class PatientBiIllingInformationMap : LISEntityMap<PatientBillingInformation>
    {
        public PatientBiIllingInformationMap()
        {
            // Patient and BillType are required, so PatientId and BillTypeId must reference
            // existing rows.
            HasRequired(t => t.Patient).WithMany().HasForeignKey(t => t.PatientId);
            HasRequired(t => t.BillType).WithMany().HasForeignKey(t => t.BillTypeId);
            // Payer and the insured country, state, city and zip code are optional; their ids may
            // be null, for example a record with no payer.
            HasOptional(t => t.Payer).WithMany().HasForeignKey(t => t.PayerId);
            HasOptional(t => t.InsuredCountry).WithMany().HasForeignKey(t => t.InsuredCountryId);
            HasOptional(t => t.InsuredState).WithMany().HasForeignKey(t => t.InsuredStateId);
            HasOptional(t => t.InsuredCity).WithMany().HasForeignKey(t => t.InsuredCityId);
            HasOptional(t => t.InsuredZipCode).WithMany().HasForeignKey(t => t.InsuredZipCodeId);
        }
    }
}

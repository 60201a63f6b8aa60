/*
 * Configures the Entity Framework relationships of billing information records. Each record must
 * belong to a patient, who reaches it through the BillingInformation collection. The payer, bill
 * type and the insured party's country, state, city and zip code are optional links that the
 * related entities do not navigate back to.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="BillingInformation"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class BillingInformationMap : LISEntityMap<BillingInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BillingInformationMap"/>
        /// </summary>
        public BillingInformationMap()
        {
            // PatientId is a required foreign key, so a record cannot be saved without a patient.
            this.HasRequired(t => t.Patient)
                .WithMany(t => t.BillingInformation)
                .HasForeignKey(t => t.PatientId);

            this.HasOptional(t => t.Payer)
                .WithMany()
                .HasForeignKey(t => t.PayerId);

            this.HasOptional(t => t.BillType)
                .WithMany()
                .HasForeignKey(t => t.BillTypeId);

            this.HasOptional(t => t.InsuredCountry)
                .WithMany()
                .HasForeignKey(t => t.InsuredCountryId);

            this.HasOptional(t => t.InsuredState)
                .WithMany()
                .HasForeignKey(t => t.InsuredStateId);

            this.HasOptional(t => t.InsuredCity)
                .WithMany()
                .HasForeignKey(t => t.InsuredCityId);

            this.HasOptional(t => t.InsuredZipCode)
                .WithMany()
                .HasForeignKey(t => t.InsuredZipCodeId);
        }
    }
}

/*
 * Configures the storage of InvoiceData: a length cap on PlaceOfService and nine optional links to
 * other entities, each held in its own optional foreign key.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class InvoiceDataMap : LISEntityMap<InvoiceData>
    {
        public InvoiceDataMap()
        {
            // Values longer than three characters are rejected by validation when saved.
            Property(t => t.PlaceOfService).HasMaxLength(3);
            // WithMany() without a navigation makes the link one-way: many InvoiceData rows may
            // share one Test, and a null TestId leaves it unset.
            HasOptional(t => t.Test).WithMany().HasForeignKey(t => t.TestId);
            HasOptional(t => t.Procedure).WithMany().HasForeignKey(t => t.ProcedureId);
            HasOptional(t => t.AditionalFee).WithMany().HasForeignKey(t => t.AditionalFeeId);
            HasOptional(t => t.TravelFee).WithMany().HasForeignKey(t => t.TravelFeeId);
            HasOptional(t => t.Organism).WithMany().HasForeignKey(t => t.OrganismId);
            HasOptional(t => t.SensitivityOrganism).WithMany().HasForeignKey(t => t.SensitivityOrganismId);
            HasOptional(t => t.OtherTest).WithMany().HasForeignKey(t => t.OtherTestId);
            HasOptional(t => t.TestBillingRule).WithMany().HasForeignKey(t => t.TestBillingRuleId);
            HasOptional(t => t.CptCode).WithMany().HasForeignKey(t => t.CptCodeId);
        }
    }
}

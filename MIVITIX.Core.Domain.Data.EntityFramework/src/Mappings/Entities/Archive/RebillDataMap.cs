/*
 * Maps RebillData's links. Eight are optional, with nullable keys and no inverse collection. Order
 * and InvoiceOrder are required, and only Order lists its rebill rows.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class RebillDataMap : LISEntityMap<RebillData>
    {
        public RebillDataMap()
        {
            // Calling WithMany() with no argument means the target entity has no navigation
            // collection back to RebillData.
            HasOptional(t => t.Test).WithMany().HasForeignKey(t => t.TestId);
            HasOptional(t => t.Procedure).WithMany().HasForeignKey(t => t.ProcedureId);
            HasOptional(t => t.AditionalFee).WithMany().HasForeignKey(t => t.AditionalFeeId);
            HasOptional(t => t.TravelFee).WithMany().HasForeignKey(t => t.TravelFeeId);
            HasOptional(t => t.Organism).WithMany().HasForeignKey(t => t.OrganismId);
            HasOptional(t => t.OtherTest).WithMany().HasForeignKey(t => t.OtherTestId);
            HasOptional(t => t.SensitivityOrganism).WithMany().HasForeignKey(t => t.SensitivityOrganismId);
            HasOptional(t => t.CptCode).WithMany().HasForeignKey(t => t.CptCodeId);

            // A required link gives a non-nullable OrderId, and each Order exposes these rows
            // through its RebillData collection.
            HasRequired(t => t.Order).WithMany(m => m.RebillData).HasForeignKey(t => t.OrderId);
            // InvoiceOrderId is also mandatory, but it is one-way, so there is no inverse
            // collection.
            HasRequired(t => t.InvoiceOrder).WithMany().HasForeignKey(t => t.InvoiceOrderId);
        }
    }
}

/*
 * Maps HL7 FT1 billable item records. Each has optional references to an additional fee, organism,
 * procedure, test or travel fee, a required export time and a required order.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [global::System.Obsolete("This wont be used anymore.")]
    internal class HL7FT1BilleableItemMapping : LISEntityMap<HL7FT1BilleableItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HL7FT1BilleableItemMapping"/>
        /// </summary>
        public HL7FT1BilleableItemMapping()
        {
            // IsOptional makes each of these id columns nullable, so any of them can be left
            // empty.
            this.Property(m => m.AdditionalFeeId).IsOptional();
            this.Property(m => m.OrganismId).IsOptional();
            this.Property(m => m.ProcedureId).IsOptional();
            this.Property(m => m.TestId).IsOptional();
            this.Property(m => m.TravelFeeId).IsOptional();
            this.Property(m => m.Mode);
            this.Property(m => m.ExportedDatetime).IsRequired();

            // Deleting an order does not cascade to its exported items; they must be removed
            // first.
            this.HasRequired(m => m.Order)
                .WithMany(m => m.HL7FT1BilleableItems)
                .HasForeignKey(m => m.OrderId).WillCascadeOnDelete(false);
        }
    }
}

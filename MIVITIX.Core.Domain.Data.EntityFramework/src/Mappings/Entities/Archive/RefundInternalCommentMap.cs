/*
 * Ties each internal comment to a single Refund, which holds it in InternalComments. An Employee
 * link and Origin are optional.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class RefundInternalCommentMap : LISEntityMap<RefundInternalComment>
    {
        public RefundInternalCommentMap()
        {
            // Origin is mapped as a nullable column.
            Property(t => t.Origin).IsOptional();

            HasRequired(t => t.Refund)
                .WithMany(m => m.InternalComments)
                .HasForeignKey(t => t.RefundId);

            // The Employee link is one-way and may stay empty.
            HasOptional(t => t.Employee).WithMany().HasForeignKey(t => t.EmployeeId);
        }
    }
}

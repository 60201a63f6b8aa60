/*
 * Configures OrderInternalComment storage: a nullable Origin column, a required link to one Order,
 * and an optional link to an Employee.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    internal class OrderInternalCommentMap : LISEntityMap<OrderInternalComment>
    {
        public OrderInternalCommentMap()
        {
            //Relationships

            Property(t => t.Origin).IsOptional();

            // OrderId is non-nullable; the order lists the comment in InternalComments.
            HasRequired(t => t.Order)
                .WithMany(t => t.InternalComments)
                .HasForeignKey(t => t.OrderId);

            // Employee gets no inverse collection; EmployeeId may be null.
            HasOptional(t => t.Employee)
                .WithMany()
                .HasForeignKey(t => t.EmployeeId);
        }
    }
}

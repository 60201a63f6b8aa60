/*
 * Configures StandingOrderInternalComment storage: a nullable Origin column, a required link to
 * one StandingOrder, and an optional link to an Employee.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    class StandingOrderInternalCommentMap : LISEntityMap<StandingOrderInternalComment>
    {
        public StandingOrderInternalCommentMap()
        {
            //Relationships

            Property(t => t.Origin).IsOptional();

            // StandingOrderId is non-nullable; the standing order lists the comment in
            // InternalComments.
            HasRequired(t => t.StandingOrder)
                .WithMany(t => t.InternalComments)
                .HasForeignKey(t => t.StandingOrderId);

            // Employee gets no inverse collection; EmployeeId may be null.
            HasOptional(t => t.Employee)
                .WithMany()
                .HasForeignKey(t => t.EmployeeId);
        }
    }
}

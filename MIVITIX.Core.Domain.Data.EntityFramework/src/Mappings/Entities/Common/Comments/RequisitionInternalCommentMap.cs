/*
 * Links each RequisitionInternalComment to one required Requisition and, optionally, to an
 * Employee.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    internal class RequisitionInternalCommentMap : LISEntityMap<RequisitionInternalComment>
    {
        public RequisitionInternalCommentMap()
        {
            //Relationships

            HasRequired(t => t.Requisition)
                .WithMany(t => t.InternalComments)
                .HasForeignKey(t => t.RequisitionId);

            // WithMany() without an argument gives Employee no collection of these comments;
            // EmployeeId may be null.
            HasOptional(t => t.Employee)
                .WithMany()
                .HasForeignKey(t => t.EmployeeId);
        }
    }
}

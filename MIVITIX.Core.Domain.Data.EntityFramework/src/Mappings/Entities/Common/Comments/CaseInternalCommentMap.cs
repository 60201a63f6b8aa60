/*
 * Configures CaseInternalComment storage: a nullable Origin column, a required link to one Case,
 * and an optional link to an Employee.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    internal class CaseInternalCommentMap : LISEntityMap<CaseInternalComment>
    {
        public CaseInternalCommentMap()
        {
            //Relationships

            Property(t => t.Origin).IsOptional();

            // CaseId is non-nullable, so a comment cannot be saved without a case; the case lists
            // it in InternalComments.
            HasRequired(t => t.Case)
                .WithMany(t => t.InternalComments)
                .HasForeignKey(t => t.CaseId);

            // WithMany() without an argument gives Employee no collection of these comments;
            // EmployeeId may be null.
            HasOptional(t => t.Employee)
                .WithMany()
                .HasForeignKey(t => t.EmployeeId);
        }
    }
}

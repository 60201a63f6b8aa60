/*
 * Configures DocumentInternalComment storage: a nullable Origin column, a required link to one
 * Document, and an optional link to an Employee.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    internal class DocumentInternalCommentMap : LISEntityMap<DocumentInternalComment>
    {
        public DocumentInternalCommentMap()
        {
            //Relationships

            Property(t => t.Origin).IsOptional();

            // DocumentId is non-nullable; the document lists the comment in InternalComments.
            HasRequired(t => t.Document)
                .WithMany(t => t.InternalComments)
                .HasForeignKey(t => t.DocumentId);

            // Employee gets no inverse collection; EmployeeId may be null.
            HasOptional(t => t.Employee)
                .WithMany()
                .HasForeignKey(t => t.EmployeeId);
        }
    }
}

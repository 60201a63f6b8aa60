/*
 * Configures PatientInternalComment storage: a nullable Origin column, a required link to one
 * Patient, and an optional link to an Employee.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    internal class PatientInternalCommentMap : LISEntityMap<PatientInternalComment>
    {
        public PatientInternalCommentMap()
        {
            //Relationships

            Property(t => t.Origin).IsOptional();

            // PatientId is non-nullable; the patient lists the comment in InternalComments.
            HasRequired(t => t.Patient)
                .WithMany(t => t.InternalComments)
                .HasForeignKey(t => t.PatientId);

            // Employee gets no inverse collection; EmployeeId may be null.
            HasOptional(t => t.Employee)
                .WithMany()
                .HasForeignKey(t => t.EmployeeId);
        }
    }
}

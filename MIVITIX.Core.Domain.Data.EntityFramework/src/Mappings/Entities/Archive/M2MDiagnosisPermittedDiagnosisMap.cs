/*
 * Maps a join entity that links a Diagnosis to a PermittedDiagnosis, with both sides required.
 * Each side reaches the links through its M2MDiagnosisPermitedDiagnosis collection, so pairs can
 * be listed from either end.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class M2MDiagnosisPermittedDiagnosisMap : LISEntityMap<M2MDiagnosisPermittedDiagnosis>
    {
        public M2MDiagnosisPermittedDiagnosisMap()
        {
            HasRequired(m => m.Diagnosis).WithMany(d => d.M2MDiagnosisPermitedDiagnosis).HasForeignKey(m => m.DiagnosisId);
            HasRequired(m => m.PermittedDiagnosis).WithMany(p => p.M2MDiagnosisPermitedDiagnosis).HasForeignKey(m => m.PermittedDiagnosisId);
        }
    }
}

/*
 * A join row pairing a Diagnosis with a PermittedDiagnosis, which keeps these rows in its own
 * collection. Sort is a plain int that starts at 0.
 */
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class M2MDiagnosisPermittedDiagnosis : LISEntity
    {
        public int DiagnosisId { get; set; }
        public virtual Diagnosis Diagnosis { get; set; }
        public int PermittedDiagnosisId { get; set; }
        public virtual PermittedDiagnosis PermittedDiagnosis { get; set; }

        public int Sort { get; set; }
    }
}

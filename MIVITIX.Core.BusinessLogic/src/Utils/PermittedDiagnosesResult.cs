/*
 * Pairs an ExistRule flag with a set of archive Diagnosis entities, both settable by callers.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    public class PermittedDiagnosesResult
    {
        public bool ExistRule { get; set; }
        public IEnumerable<Diagnosis> Diagnoses { get; set; }
    }
}

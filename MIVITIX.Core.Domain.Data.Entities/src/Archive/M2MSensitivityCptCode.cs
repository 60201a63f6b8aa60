/*
 * A join row linking a Sensitivity to a CptCode. Both keys are non-nullable ints, so every row
 * needs both ends.
 */
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class M2MSensitivityCptCode : LISEntity
    {
        public int SensitivityId { get; set; }
        public virtual Sensitivity Sensitivity { get; set; }
        public int CptCodeId { get; set; }
        public virtual CptCode CptCode { get; set; }
    }
}

/*
 * Maps LifeStage to the LifeStages table with a required Code and Name, and lets each stage own
 * many ranges.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class LifeStageMap : LISEntityMap<LifeStage>
    {
        public LifeStageMap()
        {
            Property(t => t.Code).IsRequired();
            Property(t => t.Name).IsRequired();
            ToTable("LifeStages");
            // Ranges may exist without a stage, since LifeStageId is optional.
            HasMany(s => s.Ranges).WithOptional(r => r.Stage).HasForeignKey(r => r.LifeStageId);
        }
    }
}

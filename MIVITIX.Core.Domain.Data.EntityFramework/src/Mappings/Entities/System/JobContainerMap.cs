/*
 * Maps JobContainer with a unique index on Identifier, so two containers cannot share one. The
 * lock, status, time, serialized data and parent properties are plain columns, and
 * ParentIdentifier is not a foreign key.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.System
{
    using MIVITIX.Core.Domain.Data.Entities.System;

    internal class JobContainerMap : LISEntityMap<JobContainer>
    {
        public JobContainerMap()
        {
            HasIndex(x => x.Identifier).IsUnique();
            Property(x => x.LockerIdentifier);
            Property(x => x.Status);
            Property(x => x.LockDateTime);
            Property(x => x.ReleaseDateTime);
            Property(x => x.SerializedData);
            Property(x => x.ParentIdentifier);
        }
    }
}

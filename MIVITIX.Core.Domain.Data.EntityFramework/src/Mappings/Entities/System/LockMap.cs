/*
 * Maps Lock with a composite key of EntityId and Type, so each entity holds at most one lock per
 * Type. For example, a second lock on entity 42 with the same Type breaks the key.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.System
{
    using MIVITIX.Core.Domain.Data.Entities.System;

    internal class LockMap : LISEntityMap<Lock>
    {
        public LockMap()
        {
            HasKey(x => new { x.EntityId, x.Type });

            Property(x => x.LockTime)
                .IsRequired();

            Property(x => x.ReleaseTime)
                .IsRequired();

            Property(x => x.UserName)
                .IsRequired();

            Property(x => x.UserId)
                .IsRequired();
        }
    }
}

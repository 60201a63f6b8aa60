/*
 * Lock on one entity, keyed by EntityId and Type, with lock and release times and the holding
 * user.
 */
using System;

namespace MIVITIX.Core.Domain.Data.Entities.System
{
    public class Lock : LISEntity
    {
        public int EntityId { get; set; }
        public string Type { get; set; }
        public DateTime LockTime { get; set; }
        public DateTime ReleaseTime { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
    }
}

/*
 * Records a lock on one entity, named by EntityId and Type, with lock and release times and the
 * holding user's id and name.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.System
{
    public class LockDTO : LISDTO
    {
        public int EntityId { get; set; }
        
        public string Type { get; set; }

        public DateTime LockTime { get; set; }

        public DateTime ReleaseTime { get; set; }

        public string UserName { get; set; }

        public int UserId { get; set; }
    }
}

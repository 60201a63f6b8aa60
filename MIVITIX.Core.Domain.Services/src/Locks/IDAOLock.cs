/*
 * Declares data access for locks on LISEntity records. Lock and Release are generic over the
 * entity type and take entity ids plus a ConcurrenceArea; Lock also takes a user name and optional
 * user id and returns int ids, while Release takes the same optional user id.
 */
namespace MIVITIX.Core.Domain.Services.Locks
{
    using System.Linq;
    using System.Collections.Generic;

    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Domain.Data.Entities.System;
    using MIVITIX.Core.DataTransferObjects.System;
    using MIVITIX.Core.Shared.Enums;

    public interface IDAOLock : IDAO<Lock>
    {
        IQueryable<LockDTO> GetAllLocks();

        IQueryable<LockDTO> GetActiveLocks();

        IEnumerable<LockDTO> GetLockByEntityId<T>(IEnumerable<int> entityIds) where T : LISEntity;

        IEnumerable<int> Lock<T>(IEnumerable<int> entityIds, ConcurrenceArea lockFrom, string userName, int? userId) where T : LISEntity;

        void Release<T>(IEnumerable<int> ids, ConcurrenceArea lockFrom, int? userId) where T : LISEntity;
    }
}

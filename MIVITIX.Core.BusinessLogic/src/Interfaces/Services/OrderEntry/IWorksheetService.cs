/*
 * Adds raw Worksheet entity access to the generic worksheet service, plus a pair of members for
 * test ids: GetTests returns the test ids for a worksheet and UpdateTests takes a new set of them.
 */
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface IWorksheetService : IService<WorksheetDTO>, IDisposable
    {
        IQueryable<Worksheet> GetAllEntities();
        IEnumerable<int> GetTests(int id);
        void UpdateTests(int id, IEnumerable<int> testIds);
    }
}

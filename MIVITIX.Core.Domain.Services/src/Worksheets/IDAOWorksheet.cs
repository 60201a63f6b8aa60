using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Tests;

namespace MIVITIX.Core.Domain.Services.Worksheets
{
    public interface IDAOWorksheet : IDAO<Worksheet>, IDisposable
    {
        IQueryable<Worksheet> GetAllEntities();
        IQueryable<WorksheetDTO> GetActiveWorksheets();
        IQueryable<WorksheetDTO> GetAllWorksheets();
        IEnumerable<int> GetTests(int id);
        void UpdateTests(int id, IEnumerable<int> testIds);
    }
}

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;

namespace MIVITIX.Core.Domain.Services.Toxicology.BatchSearch
{
    public interface IDAOBatchSearch : IDAO<InstrumentFile>, IDisposable
    {
        IQueryable<InstrumentFile> GetAllEntities();
        string GetDefaultFileName();
        void Export(string path, string instrumentCode, int? userId, IEnumerable<BatchExportDTO> dto);
    }
}

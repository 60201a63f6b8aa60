/*
 * Declares a disposable toxicology batch service with a composable InstrumentFile query and a
 * default file name. It also exports batch DTOs to a path for one instrument code and an optional
 * user.
 */
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology
{
    public interface IBatchSearchService : IDisposable
    {
        IQueryable<InstrumentFile> GetAllEntities();

        string GetDefaultFileName();

        void Export(string path, string instrumentCode, int? userId, IEnumerable<BatchExportDTO> dto);
    }
}

/*
 * Extends the generic IService for SourceDTO with source comments, lookup by code and attaching
 * source ids to an order test, and implementations are disposable.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    public interface ISourceService : IService<SourceDTO>, IDisposable
    {
        /// <summary>
        /// Returns a query that has not yet run, so callers can add filters or projections before
        /// it is enumerated.
        /// </summary>
        IQueryable<Source> GetAllEntities();

        string GetComments(int id);

        void SetComments(int id, string comment);

        IEnumerable<SourceDTO> GetByCode(IEnumerable<string> codes);

        void AddSourcesToOrderTest(int orderTestId, IEnumerable<int> sourceIds);
    }
}

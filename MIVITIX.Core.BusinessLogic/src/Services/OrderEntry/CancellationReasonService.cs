/*
 * Gives access to cancellation reasons through one data-access object built from the connection
 * string and SQL configuration, and most calls pass straight through to it. The list methods
 * return IQueryable, so filtering and loading happen when the caller enumerates. The lookup by
 * many ids builds its results from the active reasons only. Dispose releases the data-access
 * object.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.CancellationReasons;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    public class CancellationReasonService : ICancellationReasonService
    {
        private readonly IDAOCancellationReason _dao;

        public CancellationReasonService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCancellationReason(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<CancellationReasonDTO> GetActives()
        {
            return _dao.GetActiveCancellationReason();
        }

        public IQueryable<CancellationReasonDTO> GetAll()
        {
            return _dao.GetCancellationReason();
        }

        public IEnumerable<CancellationReasonDTO> GetById(IEnumerable<int> ids)
        {
            // Each chunk from Split becomes its own query over active reasons only, so ids of
            // inactive reasons return nothing. SelectMany is deferred, so no chunk query runs
            // until the result is enumerated.
            return ids.Split(1_000)
                      .SelectMany(chunk => GetActives().Where(cr => chunk.Contains(cr.Id)));
        }

        public IQueryable<CancellationReason> GetAllEntities() { return _dao.GetAllCancellationReasonEntities(); }

        public CancellationReasonDTO GetById(int id) { return _dao.GetByIdDto(id); }

        public void UpdateComments(int id, string comments) { _dao.UpdateComments(id, comments); }
    }
}

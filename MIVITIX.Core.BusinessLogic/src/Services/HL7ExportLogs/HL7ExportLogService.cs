/*
 * Keeps a queue of HL7 export entries in the database. An entry with no exported date counts as
 * pending. Each method opens its own unit of work from the stored connection string. Writers
 * dispose that unit once they commit. Readers return deferred queries that stay tied to their own
 * unit. The deduplicating add first reads which order and export-type pairs are already logged. It
 * then passes only new pairs to Insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.HL7ExportLogs;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.HL7ExportLogs
{
    public class HL7ExportLogService : IHL7ExportLogService
    {
        /// <summary>
        /// Only the connection string is kept, and no context is held between calls.
        /// </summary>
        private readonly string _connectionString;

        public HL7ExportLogService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Empty because the instance holds no open unit of work.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// The unit of work is left open because the returned query runs only when the caller
        /// enumerates it.
        /// </summary>
        public IQueryable<HL7ExportLogDTO> GetPendingToExport()
        {
            return new EfUnitOfWork(_connectionString)
                .GetRepository<HL7ExportLog>()
                .GetAll(false)
                .Where(item => !item.ExportedDate.HasValue)
                .ProjectTo<HL7ExportLogDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Insert(IEnumerable<HL7ExportLogDTO> hl7Logs)
        {
            // All entities in the batch are inserted into one unit of work and saved by a single
            // Commit. An empty sequence inserts nothing.
            using (var context = new EfUnitOfWork(_connectionString))
            {
                foreach (var hl7Log in hl7Logs)
                {
                    var entity = new HL7ExportLog
                    {
                        OrderId = hl7Log.OrderId,
                        ExportType = hl7Log.ExportType,
                        ExportedDate = hl7Log.ExportedDate
                    };
                    context.Insert(entity);
                }
                context.Commit();
            }
        }

        /// <summary>
        /// Like Insert, but a log whose order already has a log of the same export type (pending
        /// or exported) is skipped, so an order is queued once per export type.
        /// </summary>
        public void AddGenerateOnlyOnlyNotExported(IEnumerable<HL7ExportLogDTO> hl7Logs)
        {
            // Materialised so the input is enumerated only once, even though both the id list and
            // the filter below read it.
            var logs = hl7Logs.ToList();
            // Only logs for the batch's orders are fetched, by passing the distinct ids to
            // Contains.
            var orderIds = logs.Select(x => x.OrderId).Distinct().ToList();
            HashSet<(int, HL7ExportType)> logged;
            using (var context = new EfUnitOfWork(_connectionString))
            {
                // The anonymous projection runs in the database. AsEnumerable then builds the
                // tuples in memory. The set is filled before the unit of work is disposed.
                // Example: (5, A) is already logged and the batch is (5, A), (5, B), (5, B). Only
                // the first (5, B) is inserted.
                logged = new HashSet<(int, HL7ExportType)>(context.GetRepository<HL7ExportLog>()
                    .GetAll(false)
                    .Where(item => orderIds.Contains(item.OrderId))
                    .Select(item => new { item.OrderId, item.ExportType })
                    .AsEnumerable()
                    .Select(item => (item.OrderId, item.ExportType)));
            }

            // HashSet.Add is false for a pair already logged, or already queued in this batch.
            Insert(logs.Where(hl7Log => logged.Add((hl7Log.OrderId, hl7Log.ExportType))).ToList());
        }

        /// <summary>
        /// Deferred query over every log, pending or exported, on its own unit of work.
        /// </summary>
        public IQueryable<HL7ExportLogDTO> GetAll()
        {
            return new EfUnitOfWork(_connectionString).GetRepository<HL7ExportLog>()
                .GetAll(false)
                .ProjectTo<HL7ExportLogDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// The active filter comes from the repository's GetActives, and the result is then
        /// projected to DTOs.
        /// </summary>
        public IQueryable<HL7ExportLogDTO> GetActive()
        {
            return new EfUnitOfWork(_connectionString).GetRepository<HL7ExportLog>().GetActives()
                .ProjectTo<HL7ExportLogDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<HL7ExportLogDTO> GetActives()
        {
            throw new NotImplementedException();
        }
    }
}

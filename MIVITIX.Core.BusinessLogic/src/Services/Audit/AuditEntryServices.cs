/*
 * Maintains the links from audit entries to the cases and documents they reference, deletes audit
 * entries in batches and builds a per-entry metric query. Id lists are cut into chunks with Split
 * before entities are loaded by id. Links are changed on the loaded, tracked entities and then
 * written with one BulkCommit per call. The Add methods only add missing links, across many
 * entries, while the Update methods make one entry's links match the given ids exactly.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Audit
{
    public class AuditEntryServices : IAuditEntryServices
    {
        /// <summary>
        /// Every load, change and commit in this class goes through this one unit of work.
        /// </summary>
        protected readonly IUnitOfWork _context;

        public AuditEntryServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Returns a deferred query of the linked case ids. An unknown audit id yields an empty
        /// sequence rather than an error.
        /// </summary>
        public IEnumerable<int> GetCases(int id) =>
            _context.GetRepository<AuditEntry>().GetAll().Where(x => x.Id == id).SelectMany(x => x.AuditCases.Select(c => c.Id));

        public IEnumerable<int> GetDocuments(int id) =>
            _context.GetRepository<AuditEntry>().GetAll().Where(x => x.Id == id).SelectMany(x => x.AuditDocuments.Select(c => c.Id));

        public void AddCases(IEnumerable<int> auditIds, IEnumerable<int> caseIds)
        {
            List<int> cases = caseIds.ToList();
            // The target cases are loaded once, chunk by chunk, so every audit entry below reuses
            // the same tracked entities instead of querying per entry.
            var dbCases = cases.Split().SelectMany(chunkIds => _context.GetRepository<Case>().GetById(chunkIds)).ToList();

            // The null filter skips audit ids that match no entry.
            foreach (var auditEntry in auditIds.ToList().Split().SelectMany(chunkIds => _context.GetRepository<AuditEntry>().GetById(chunkIds).Where(x => x != null)))
            {
                // Only ids not yet linked are added, so repeating the call adds no duplicate
                // links. Example: cases {1,2,3} with the entry already linked to {2} gives
                // toInsert {1,3}.
                List<int> toInsert = cases.Except(auditEntry.AuditCases.Select(x => x.Id)).ToList();
                foreach (var dbItem in dbCases.Where(x => toInsert.Contains(x.Id)))
                {
                    auditEntry.AuditCases.Add(dbItem);
                }
            }

            // A single commit is made after every entry has been updated.
            _context.BulkCommit(true);
        }

        public void AddDocuments(IEnumerable<int> auditIds, IEnumerable<int> documentIds)
        {
            List<int> documents = documentIds.ToList();
            // Same flow as AddCases, applied to documents.
            var dbDocuments = documents.Split().SelectMany(chunkIds => _context.GetRepository<Document>().GetById(chunkIds)).ToList();

            foreach (var auditEntry in auditIds.ToList().Split().SelectMany(chunkIds => _context.GetRepository<AuditEntry>().GetById(chunkIds).Where(x => x != null)))
            {
                List<int> toInsert = documents.Except(auditEntry.AuditDocuments.Select(x => x.Id)).ToList();
                foreach (var dbItem in dbDocuments.Where(x => toInsert.Contains(x.Id)))
                {
                    auditEntry.AuditDocuments.Add(dbItem);
                }
            }

            _context.BulkCommit(true);
        }

        public void UpdateCases(int auditId, IEnumerable<int> caseIds)
        {
            List<int> cases = caseIds.ToList();

            var auditEntry = _context.GetRepository<AuditEntry>().GetById(auditId);
            // If the entry does not exist, the call returns without committing anything.
            if (auditEntry is null) return;

            List<int> auditCaseIds = auditEntry.AuditCases.Select(x => x.Id).ToList();

            // Example: given {1,2} while linked to {2,3}, toInsert is {1} and the loop below
            // removes 3, leaving exactly {1,2}.
            List<int> toInsert = cases.Except(auditCaseIds).ToList();

            // The loop runs over a list of ids rather than over AuditCases, so removing from the
            // collection inside it is allowed.
            foreach (int id in auditCaseIds.Except(cases).ToList())
            {
                var remove = auditEntry.AuditCases.SingleOrDefault(x => x.Id == id);
                if (remove != null) auditEntry.AuditCases.Remove(remove);
            }

            // Only the newly needed cases are loaded from the database, in chunks.
            foreach (Case dbItem in toInsert.Split().SelectMany(chunkIds => _context.GetRepository<Case>().GetById(chunkIds)))
            {
                auditEntry.AuditCases.Add(dbItem);
            }

            _context.BulkCommit(true);
        }

        public void UpdateDocuments(int auditId, IEnumerable<int> documentIds)
        {
            List<int> documents = documentIds.ToList();
            
            var auditEntry = _context.GetRepository<AuditEntry>().GetById(auditId);
            if (auditEntry is null) return;

            // Same add-and-remove diff as UpdateCases, applied to documents.
            List<int> auditDocumentIds = auditEntry.AuditDocuments.Select(x => x.Id).ToList();

            List<int> toInsert = documents.Except(auditDocumentIds).ToList();

            foreach (int id in auditDocumentIds.Except(documents).ToList())
            {
                var remove = auditEntry.AuditDocuments.SingleOrDefault(x => x.Id == id);
                if (remove != null) auditEntry.AuditDocuments.Remove(remove);
            }

            foreach (Document dbItem in toInsert.Split().SelectMany(chunkIds => _context.GetRepository<Document>().GetById(chunkIds)))
            {
                auditEntry.AuditDocuments.Add(dbItem);
            }

            _context.BulkCommit(true);
        }

        public virtual void DeleteAuditEntries(List<int> auditEntryIds)
        {
            // Ids are handled 1000 at a time: each chunk is loaded by id and passed to
            // BulkDeleteMultiple.
            var chunks = auditEntryIds.Split(1000);
            foreach (var chunk in chunks)
            {
                var items = _context.GetRepository<AuditEntry>().GetById(chunk);
                _context.BulkDeleteMultiple(items);
            }
        }

        public IQueryable<AuditEntryMetricDTO> GetAuditEntryMetric(int utcOffsetHours)
        {
            // The offset is applied in the database before truncating to the day. Amount is 1 per
            // row so callers can group and sum. Month and Year come from the shifted time: 23:30
            // with an offset of +2 becomes 01:30 on the next day, which can fall in the next
            // month.
            return _context.GetRepository<AuditEntry>().GetAll()
                .Select(a => new AuditEntryMetricDTO
                {
                    DateTime = global::System.Data.Entity.DbFunctions.TruncateTime(
                        global::System.Data.Entity.DbFunctions.AddHours(a.DateTime, utcOffsetHours)).Value,
                    Amount = 1, UserName = a.UserName, LogType = a.LogType, Type = a.Type,
                    Month = global::System.Data.Entity.DbFunctions.AddHours(a.DateTime, utcOffsetHours).Value.Month,
                    Year = global::System.Data.Entity.DbFunctions.AddHours(a.DateTime, utcOffsetHours).Value.Year
                });
        }

        public void Dispose() {}
    }
}

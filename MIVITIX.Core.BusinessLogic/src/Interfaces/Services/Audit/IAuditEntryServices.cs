/*
 * Base audit-entry contract that links audit ids to case and document ids and deletes entries. It
 * also returns a metric query that takes an hour offset from UTC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IAuditEntryServices : IDisposable
    {
        IEnumerable<int> GetCases(int id);
        IEnumerable<int> GetDocuments(int id);
        /// <summary>
        /// Takes sequences on both sides, so one call can pair many audit ids with many case ids.
        /// </summary>
        void AddCases(IEnumerable<int> auditIds, IEnumerable<int> caseIds);
        void AddDocuments(IEnumerable<int> auditIds, IEnumerable<int> documentIds);
        void UpdateCases(int auditId, IEnumerable<int> caseIds);
        void UpdateDocuments(int auditId, IEnumerable<int> documentIds);
        void DeleteAuditEntries(List<int> auditEntryIds);
        IQueryable<AuditEntryMetricDTO> GetAuditEntryMetric(int utcOffsetHours);
    }
}

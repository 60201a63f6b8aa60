/*
 * Queues batches of audit records and writes them to the database on a background task. Create
 * makes the single instance, whose constructor starts a task consuming a BlockingCollection.
 * InsertAudits materialises the records and enqueues them with a connection string and user name.
 * The consumer opens a unit of work per batch, stamps the server's UTC time and the user on every
 * record, change and detail, then bulk inserts the whole graph. A failing batch is logged and
 * consumption goes on with the next.
 */
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings
{
    internal class AuditManager : IDisposable
    {
        /// <summary>
        /// Unbounded queue; CompleteAdding is never called here, so the consuming loop waits for
        /// new batches for the life of the process.
        /// </summary>
        private readonly BlockingCollection<AuditBatch> _batchQueue;

        private AuditManager()
        {
            _batchQueue = new BlockingCollection<AuditBatch>();
            Start();
        }

        public static AuditManager Instance { get; private set; }

        public void Dispose()
        {
        }

        /// <summary>
        /// Instance stays null until this runs; later calls keep the existing instance and its
        /// consumer task.
        /// </summary>
        public static void Create()
        {
            if (Instance == null)
                Instance = new AuditManager();
        }

        public void InsertAudits(string connectionString, string userName, IEnumerable<AuditEntry> audits)
        {
            // ToList runs any lazy sequence, such as the iterators from the audit maps, on the
            // caller's thread before the batch is queued.
            _batchQueue.Add(new AuditBatch()
            {
                ConnectionString = connectionString,
                UserName = userName,
                Audits = audits.ToList()
            });
        }

        private void InsertAndSaveAudits(AuditBatch auditBatch)
        {
            // Batches without a connection string are dropped.
            if (string.IsNullOrEmpty(auditBatch.ConnectionString))
            {
                return;
            }
            using (var dbContext = new EfUnitOfWork(auditBatch.ConnectionString))
            {
                // One server timestamp is used for every entry in the batch instead of the local
                // clock.
                var serverTime = dbContext.GetUTCServerTime();
                UpdateAuditEntries(auditBatch.Audits, serverTime, auditBatch.UserName);
                dbContext.BulkInsert(
                    auditBatch.Audits,
                    options =>
                    {
                        // IncludeGraph makes the bulk insert follow the nested change and detail
                        // lists as well.
                        options.IncludeGraph = true;
                    });
            }
        }

        private void ProcessQueue()
        {
            foreach (var auditBatch in _batchQueue.GetConsumingEnumerable())
            {
                try
                {
                    InsertAndSaveAudits(auditBatch);
                }
                catch (Exception e)
                {
                    LISLogger.WriteErrorLog(e);
                }
            }
        }

        private void Start()
        {
            Task.Run(ProcessQueue);
        }

        private static void UpdateAuditEntries(List<AuditEntry> auditEntries, DateTime serverTime, string userName)
        {
            foreach (var auditEntry in auditEntries)
            {
                auditEntry.UserName = userName;
                auditEntry.CreatedDate = auditEntry.LastModifiedDate = serverTime;
                auditEntry.DateTime = serverTime;
                // Clearing these navigations keeps the graph insert from following them.
                auditEntry.AuditDocuments = null;
                auditEntry.AuditCases = null;

                if (auditEntry.Changes != null)
                {
                    foreach (var change in auditEntry.Changes)
                    {
                        change.CreatedDate = change.LastModifiedDate = serverTime;
                        if (change.Changes != null)
                        {
                            foreach (var detail in change.Changes)
                            {
                                detail.CreatedDate = detail.LastModifiedDate = serverTime;
                            }
                        }
                    }
                }
            }
        }
    }

    internal class AuditBatch
    {
        public List<AuditEntry> Audits { get; set; }

        public string ConnectionString { get; set; }

        public string UserName { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Common.Medications;
using MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Tests
{
    public class AuditMappingTests
    {
        private static M2MOrderTest OrderTest(bool withRun)
        {
            return new M2MOrderTest
            {
                Id = 7,
                Runs = withRun ? new List<TestRun> { new TestRun() } : new List<TestRun>()
            };
        }

        private static EventEntry Update(object entity, params EventEntryChange[] changes)
        {
            return new EventEntry { Entity = entity, Action = "Update", Changes = changes.ToList() };
        }

        [Fact]
        public void AResultChangeIsAuditedOnlyForColumnsThatReallyChanged()
        {
            var audit = new ResultAuditEntry();
            var entry = Update(OrderTest(withRun: true),
                new EventEntryChange { ColumnName = "Level", OriginalValue = 1, NewValue = 2 },
                new EventEntryChange { ColumnName = "Comments", OriginalValue = null, NewValue = "" },
                new EventEntryChange { ColumnName = "MarkedForRerun", OriginalValue = false, NewValue = false });

            new M2MOrderTestAuditMap().GetMapping()(null, entry, audit);

            Assert.Equal(7, audit.M2MOrderTestId);
            var change = Assert.Single(audit.Changes);
            Assert.Equal("Level", change.PropertyName);
            Assert.Equal("1", change.OldValue);
            Assert.Equal("2", change.Value);
            Assert.Equal(ChangeType.Update, change.ChangeType);
        }

        [Fact]
        public void AnOrderTestWithoutRunsIsNotAudited()
        {
            var map = new M2MOrderTestAuditMap();
            var audit = new ResultAuditEntry { Active = true };
            var entry = Update(OrderTest(withRun: false), new EventEntryChange { ColumnName = "Level", OriginalValue = 1, NewValue = 2 });

            map.GetMapping()(null, entry, audit);

            Assert.False(audit.Active);
            Assert.False(map.GetMapper()(entry));
        }

        [Fact]
        public void MedicationsAddedToAnOrderLandInOneOrderAuditPerOrder()
        {
            var medication = new Medication { Id = 3, Code = "ASP", Name = "Aspirin" };
            EventEntry Inserted(int orderId) => new EventEntry
            {
                Entity = new M2MMedicationOrder { OrderId = orderId, MedicationId = 3, Medication = medication, Confirm = true },
                Action = "Insert",
                ColumnValues = new Dictionary<string, object> { { "OrderId", orderId }, { "MedicationId", 3 }, { "Confirm", true } }
            };

            var audits = new M2MMedicationOrderAuditMap()
                .GetAudits(null, new[] { Inserted(5), Inserted(5), Inserted(6) })
                .Cast<OrderAuditEntry>()
                .ToList();

            Assert.Equal(new[] { 5, 6 }, audits.Select(a => a.OrderId));
            var first = audits[0];
            Assert.Equal(ActionType.Modify, first.Type);
            Assert.Equal(2, first.Changes.Count);
            Assert.All(first.Changes, c =>
            {
                Assert.Equal(ChangeType.Add, c.ChangeType);
                Assert.Equal("Medications", c.PropertyName);
                Assert.Equal("ASP - Aspirin", c.Value);
            });
        }

        /// <summary>Serves the rows from memory in place of the query on the database.</summary>
        private sealed class InMemoryMedicationOrderAuditMap : M2MMedicationOrderAuditMap
        {
            public List<M2MMedicationOrder> Rows { get; } = new List<M2MMedicationOrder>();

            protected override IEnumerable<M2MMedicationOrder> GetEntities(DbContext context, Expression<Func<M2MMedicationOrder, bool>> filterBy)
            {
                return Rows.Where(filterBy.Compile());
            }
        }

        [Fact]
        public void AFilteredBulkUpdateOfOrderMedicationsIsAuditedPerOrder()
        {
            var map = new InMemoryMedicationOrderAuditMap();
            var medication = new Medication { Id = 3, Code = "ASP", Name = "Aspirin" };
            map.Rows.Add(new M2MMedicationOrder { Id = 1, OrderId = 5, MedicationId = 3, Medication = medication });
            map.Rows.Add(new M2MMedicationOrder { Id = 2, OrderId = 6, MedicationId = 3, Medication = medication });

            using (var probe = new EfModelTests.ModelProbe())
            {
                Database.SetInitializer<EfModelTests.QueryContext>(null);
                using (var context = new EfModelTests.QueryContext(probe.BuildModel().Compile()))
                {
                    var audit = Assert.Single(map.GetAudits(context, x => x.OrderId == 5, new Dictionary<string, object> { { "Confirm", true } })
                        .Cast<OrderAuditEntry>());

                    Assert.Equal(5, audit.OrderId);
                    var change = Assert.Single(audit.Changes);
                    Assert.Equal(("Medications", "ASP - Aspirin"), (change.PropertyName, change.Value));
                    var detail = Assert.Single(change.Changes);
                    Assert.Equal(("Confirm", "", "True"), (detail.PropertyName, detail.OldValue, detail.Value));
                }
            }
        }

        [Fact]
        public void ARunResultStoredWithADotIsAuditedAsItIsUnderACommaCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var entry = new EventEntry
                {
                    Entity = new TestRun { ParentId = 7, RunNumber = 1, Result = "2.5" },
                    Action = "Update",
                    Changes = new List<EventEntryChange> { new EventEntryChange { ColumnName = "Result", OriginalValue = "1.5", NewValue = "2.5" } }
                };

                var audit = Assert.Single(new TestRunAuditM2MMap().GetAudits(null, new[] { entry }).Cast<ResultAuditEntry>());

                Assert.Equal(7, audit.M2MOrderTestId);
                var detail = Assert.Single(Assert.Single(audit.Changes).Changes);
                Assert.Equal(("1.5", "2.5"), (detail.OldValue, detail.Value));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// AuditManager writes audits on a thread of its own: an empty batch queued behind the test's audits is taken
        /// only once they are written.
        /// </summary>
        private static void WaitForQueuedAudits()
        {
            var manager = typeof(EfUnitOfWork).Assembly.GetType("MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.AuditManager");
            var instance = manager.GetProperty("Instance").GetValue(null);
            manager.GetMethod("InsertAudits").Invoke(instance, new object[] { null, null, new AuditEntry[0] });
            var queue = (System.Collections.ICollection)manager.GetField("_batchQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance);
            SpinWait.SpinUntil(() => queue.Count == 0, TimeSpan.FromSeconds(30));
        }

        [Fact]
        public void ABulkUpdateWhoseFilterTestsTheColumnItChangesAuditsTheUpdatedRows()
        {
            var file = Path.Combine(Path.GetTempPath(), "mivitix-" + Guid.NewGuid().ToString("N") + ".db");
            var connectionString = "Data Source=" + file + ";Initial Catalog=LIS;Integrated Security=True";
            try
            {
                int testId;
                using (var data = new EfUnitOfWork(connectionString))
                {
                    var test = new Test { Code = "GLU", Name = "GLU", ShortName = "GLU", Active = true };
                    data.Insert(test);
                    data.Commit();
                    testId = test.Id;

                    Assert.Equal(1, data.Update<Test>(t => t.Name == "GLU", t => new Test { Name = "Glucose" }));
                }
                WaitForQueuedAudits();

                using (var data = new EfUnitOfWork(connectionString))
                {
                    var audit = Assert.Single(data.Set<TestAuditEntry>().Include(a => a.Changes).Where(a => a.TestId == testId && a.Type == ActionType.Update).ToList());
                    Assert.Equal("Glucose", Assert.Single(audit.Changes).Value);
                }
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                foreach (var path in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(file) + "*"))
                {
                    File.Delete(path);
                }
            }
        }
    }
}

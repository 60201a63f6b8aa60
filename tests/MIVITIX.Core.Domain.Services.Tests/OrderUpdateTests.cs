using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Domain.Services.Requisitions;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace MIVITIX.Core.Domain.Services.Tests
{
    /// <summary>
    /// A partial order update rewrites the documents of the tests the DTO lists and leaves the order's other tests as
    /// they are. Runs on a database the SQL Server stand-in creates.
    /// </summary>
    public class OrderUpdateTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "mivitix-" + Guid.NewGuid().ToString("N") + ".db");
        private string ConnectionString => "Data Source=" + _file + ";Initial Catalog=LIS;Integrated Security=True";

        public void Dispose()
        {
            WaitForQueuedAudits();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            foreach (var file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(_file) + "*"))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// AuditManager writes audits on a thread of its own. An empty batch queued behind this test's audits is taken
        /// only once they are written, so no write is left running on a deleted database when the test domain unloads
        /// (Mono's unload then waits on that thread for good).
        /// </summary>
        private static void WaitForQueuedAudits()
        {
            var manager = typeof(EfUnitOfWork).Assembly.GetType("MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.AuditManager");
            var instance = manager.GetProperty("Instance").GetValue(null);
            if (instance == null) return;
            manager.GetMethod("InsertAudits").Invoke(instance, new object[] { null, null, new AuditEntry[0] });
            var queue = (ICollection)manager.GetField("_batchQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance);
            SpinWait.SpinUntil(() => queue.Count == 0, TimeSpan.FromSeconds(30));
        }

        private static Client NewClient() => new Client { Code = "C-1", Name = "North Clinic", Address = "1 Main St", Phone = "555-0101", Active = true,
            ZipCode = new ZipCode { Code = "33101", City = new City { Name = "Miami", State = new State { Name = "Florida", USPCode = "FL", Country = new Country { Name = "USA", ISOCode = "US" } } } } };

        [Fact]
        public void PartialUpdate_ATestMissingFromTheDto_KeepsItsDocuments()
        {
            int orderId, listed, absent, report, consent;
            using (IUnitOfWork data = new EfUnitOfWork(ConnectionString))
            {
                var client = NewClient();
                var consentForm = new Document { Name = "Consent", DocumentId = Guid.NewGuid(), Active = true };
                var glucose = new M2MOrderTest { Test = new Test { Code = "GLU", Name = "GLU", ShortName = "GLU", Active = true } };
                var sodium = new M2MOrderTest { Test = new Test { Code = "NA", Name = "NA", ShortName = "NA", Active = true }, Documents = new List<Document> { consentForm } };
                var reportForm = new Document { Name = "Report", DocumentId = Guid.NewGuid(), Active = true };
                var order = new Order { CodeValue = "O-1", Patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, Active = true },
                    PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client, Tests = new List<M2MOrderTest> { glucose, sodium } };
                data.Insert(order);
                data.Insert(reportForm);
                data.Commit();
                orderId = order.Id;
                listed = glucose.TestId;
                absent = sodium.TestId;
                report = reportForm.Id;
                consent = consentForm.Id;
            }

            using (var dao = new DAOOrder(ConnectionString, null))
            {
                dao.UpdateOrder(new OrderDTO { Id = orderId, ReportComment = "fasting",
                    OrderTest = new List<M2MOrderTestDTO> { new M2MOrderTestDTO { TestId = listed, Documents = new List<int> { report } } } }, false);
            }

            using (IUnitOfWork data = new EfUnitOfWork(ConnectionString))
            {
                var tests = data.GetRepository<M2MOrderTest>().GetAll().Where(t => t.OrderId == orderId).ToList();
                Assert.Equal(new[] { report }, tests.Single(t => t.TestId == listed).Documents.Select(d => d.Id));
                Assert.Equal(new[] { consent }, tests.Single(t => t.TestId == absent).Documents.Select(d => d.Id));
                Assert.Equal("fasting", data.GetRepository<Order>().GetById(orderId).ReportComment);
            }
        }

        [Fact]
        public void InsertOrder_AFilledDto_StoresItsFields()
        {
            int patientId, clientId, orderId;
            using (IUnitOfWork data = new EfUnitOfWork(ConnectionString))
            {
                var client = NewClient();
                var patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, Active = true };
                data.Insert(patient);
                data.Commit();
                patientId = patient.Id;
                clientId = client.Id;
            }

            using (var dao = new DAOOrder(ConnectionString, null))
            {
                orderId = dao.InsertOrder(new OrderDTO { PatientId = patientId, PatientClientId = clientId, PatientFirstName = "Ann", PatientLastName = "Lee",
                    OrderDate = new DateTime(2024, 3, 1), ReportComment = "fasting", Active = true });
            }

            using (IUnitOfWork data = new EfUnitOfWork(ConnectionString))
            {
                var order = data.GetRepository<Order>().GetById(orderId);
                Assert.Equal(patientId, order.PatientId);
                Assert.Equal("fasting", order.ReportComment);
            }
        }

        [Fact]
        public void InsertFromIxtevo_ACancelledTest_IsStoredCancelled()
        {
            int patientId, clientId, testId, requisitionId;
            using (IUnitOfWork data = new EfUnitOfWork(ConnectionString))
            {
                var client = NewClient();
                var patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, Active = true };
                var test = new Test { Code = "GLU", Name = "GLU", ShortName = "GLU", Active = true };
                data.Insert(patient);
                data.Insert(test);
                data.Commit();
                patientId = patient.Id;
                clientId = client.Id;
                testId = test.Id;
            }

            using (var dao = new DAORequisition(ConnectionString, null))
            {
                requisitionId = dao.InsertFromIxtevo(new RequisitionIxtevoDTO { PatientId = patientId, ClientId = clientId, CollectionDate = new DateTime(2024, 3, 1),
                    Tests = new List<RequisitionTestDTO> { new RequisitionTestDTO { TestId = testId, Status = TestStatus.Cancelled } },
                    AOEs = new List<RequisitionsAnswerDTO>(), Physicians = new List<int>(), Medications = new List<int>(), Comments = new List<string>() });
            }

            using (IUnitOfWork data = new EfUnitOfWork(ConnectionString))
            {
                Assert.True(data.GetRepository<RequisitionTest>().GetAll().Single(t => t.RequisitionId == requisitionId).Cancelled);
            }
        }

        [Fact]
        public void Update_AnAdditionalCopyWithANewEmail_StoresTheEmail()
        {
            int orderId, copyId;
            using (IUnitOfWork data = new EfUnitOfWork(ConnectionString))
            {
                var client = NewClient();
                var copy = new OrderAdditionalCopy { Email = "old@clinic.example", Active = true };
                var order = new Order { CodeValue = "O-1", Patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, Active = true },
                    PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client, AdditionalCopies = new List<OrderAdditionalCopy> { copy } };
                data.Insert(order);
                data.Commit();
                orderId = order.Id;
                copyId = copy.Id;
            }

            using (var dao = new DAOOrder(ConnectionString, null))
            {
                dao.UpdateOrder(new OrderDTO { Id = orderId,
                    AdditionalCopies = new List<OrderAdditionalCopyDTO> { new OrderAdditionalCopyDTO { Id = copyId, OrderId = orderId, Email = "new@clinic.example" } } });
            }

            using (IUnitOfWork data = new EfUnitOfWork(ConnectionString))
            {
                Assert.Equal("new@clinic.example", data.GetRepository<OrderAdditionalCopy>().GetById(copyId).Email);
            }
        }
    }
}

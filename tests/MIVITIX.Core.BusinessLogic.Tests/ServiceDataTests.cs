using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.PriceManagers;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using Xunit;

namespace MIVITIX.Core.BusinessLogic.Tests
{
    /// <summary>
    /// 002's services on a database the SQL Server stand-in creates (stubs/SqlServer, chosen by app.config), built as
    /// ProviderService builds them: from the connection string.
    /// </summary>
    public class ServiceDataTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "mivitix-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly string _connectionString;

        public ServiceDataTests()
        {
            _connectionString = "Data Source=" + _file + ";Initial Catalog=LIS;Integrated Security=True";
        }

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

        private IUnitOfWork Data() => new EfUnitOfWork(_connectionString);

        private static Test NewTest(string code) => new Test { Code = code, Name = code, ShortName = code, Active = true };

        /// <summary>Saves an order, for a patient of a client with the address its table requires, holding the given tests.</summary>
        private int SeedOrder(params M2MOrderTest[] tests)
        {
            using (var data = Data())
            {
                var client = new Client { Code = "C-1", Name = "North Clinic", Address = "1 Main St", Phone = "555-0101", Active = true,
                    ZipCode = new ZipCode { Code = "33101", City = new City { Name = "Miami", State = new State { Name = "Florida", USPCode = "FL", Country = new Country { Name = "USA", ISOCode = "US" } } } } };
                var order = new Order { CodeValue = "O-1", Patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, Active = true },
                    PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client, Tests = tests.ToList() };
                data.Insert(order);
                data.Commit();
                return order.Id;
            }
        }

        // Reference labs: resetting the results sent takes back to Requested every test whose results went out, whatever
        // became of its send status (here already reset to Requested).
        [Fact]
        public void OrderEntry_ResetResultsSent_ResetsTestsWhoseResultsWereSent()
        {
            int orderId = SeedOrder(new M2MOrderTest { Test = NewTest("GLU"), ReferenceLabStatus = ReferenceLabStatus.Requested,
                ReferenceLabResultStatus = ReferenceLabStatus.Sent, ResultsSentFromReferenceLabDate = DateTime.Today });

            using (var service = new OrderServices(_connectionString, null))
                service.ResetResultSentFromReferenceLabData(new[] { orderId });

            using (var data = Data())
            {
                var stored = data.GetRepository<M2MOrderTest>().GetAll(true).Single();
                Assert.Equal(ReferenceLabStatus.Requested, stored.ReferenceLabResultStatus);
                Assert.Null(stored.ResultsSentFromReferenceLabDate);
            }
        }

        // Reference labs: a new mapping replaces the test's old one when it is saved; one that cannot be saved (its
        // laboratory is gone) leaves the old mapping in place.
        [Fact]
        public void ReferenceLabs_AMappingThatCannotBeSaved_KeepsTheTestsMapping()
        {
            var test = NewTest("VITD");
            var mapping = new TestReferenceLab { Test = test, ReferenceLaboratory = new ReferenceLaboratory { Code = "QST", Name = "Quest", Active = true }, Active = true, Schedule = new() };
            using (var data = Data())
            {
                data.Insert(mapping);
                data.Commit();
            }
            TestReferenceLabDTO NewMapping(int labId) => new TestReferenceLabDTO { TestId = test.Id, ReferenceLaboratoryId = labId, Active = true,
                AlternateSpecimen = new List<int>(), OrderCPTCodes = new(), ResultCPTCodes = new() };
            int Stored() { using (var data = Data()) return data.GetRepository<TestReferenceLab>().GetAll(true).Single().Id; }

            using (var service = new TestReferenceLabServices(_connectionString, null))
                Assert.ThrowsAny<Exception>(() => service.Add(NewMapping(mapping.ReferenceLaboratoryId + 1)));
            Assert.Equal(mapping.Id, Stored());

            using (var service = new TestReferenceLabServices(_connectionString, null))
                Assert.True(service.Add(NewMapping(mapping.ReferenceLaboratoryId)));
            Assert.NotEqual(mapping.Id, Stored());
        }

        // Panels: a test's associated links are those naming it as owner or as child, not every link in the database.
        [Fact]
        public void Tests_AssociatedTests_AreTheLinksOfTheGivenTest()
        {
            Test panel = NewTest("LIPID"), child = NewTest("CHOL"), otherPanel = NewTest("BMP"), otherChild = NewTest("NA");
            using (var data = Data())
            {
                data.Insert(new M2MTestTest { Owner = panel, Child = child, OrdinalNumber = 1, Active = true });
                data.Insert(new M2MTestTest { Owner = otherPanel, Child = otherChild, OrdinalNumber = 1, Active = true });
                data.Commit();
            }

            using (var service = new TestTestService(_connectionString, null))
            {
                Assert.Equal(new[] { (panel.Id, child.Id) }, service.GetAllAssociatedTests(panel.Id).Select(l => (l.OwnerId, l.ChildId)));
                Assert.Equal(new[] { (panel.Id, child.Id) }, service.GetAllAssociatedTests(child.Id).Select(l => (l.OwnerId, l.ChildId)));
            }
        }

        // Pricing rules (as the ABN requisition prices a test): an active rule for the party billed overrides the test's price.
        [Fact]
        public void Billing_PricingRuleOfATest_OverridesItsPrice()
        {
            int testId;
            using (var data = Data())
            {
                var test = NewTest("PSA");
                test.Price = 50;
                data.Insert(new PricingRule { Test = test, BillingInfoType = BillingType.Cash, BillableType = BillableType.Test, Price = 30, EffectiveDate = DateTime.Today, Active = true });
                data.Commit();
                testId = test.Id;
            }

            using (var data = Data())
            {
                var test = data.GetRepository<Test>().GetById(testId);
                Assert.Equal(30, test.GetBestPricingRule(BillingType.Cash)?.Price);
                Assert.Equal(30, PriceManager.GetVirtualPriceWithUnits(test, BillingType.Cash));
            }
        }

        // Standing orders: the copies saved for a standing order replace those of its pending requisitions as they replace its
        // own, so a copy whose e-mail is corrected is no longer sent to the old address too.
        [Fact]
        public void StandingOrders_UpdateCopies_ReplacesThoseOfItsPendingRequisitions()
        {
            int standingOrderId, requisitionId, testId;
            using (var data = Data())
            {
                var client = new Client { Code = "C-1", Name = "North Clinic", Address = "1 Main St", Phone = "555-0101", Active = true,
                    ZipCode = new ZipCode { Code = "33101", City = new City { Name = "Miami", State = new State { Name = "Florida", USPCode = "FL", Country = new Country { Name = "USA", ISOCode = "US" } } } } };
                var patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, Active = true };
                var test = NewTest("GLU");
                var standingOrder = new StandingOrder { Patient = patient, PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client, Test = test, Active = true };
                var requisition = new Requisition { CodeValue = "R-1", OrderDate = DateTime.Today, CollectionDate = DateTime.Today, Priority = "ROUTINE", Status = RequisitionStatus.Pending,
                    Patient = patient, PatientFirstName = "Ann", PatientLastName = "Lee", PatientClient = client, Active = true,
                    Tests = new List<RequisitionTest> { new RequisitionTest { Test = test, StandingOrderOwner = standingOrder, Active = true } } };
                data.Insert(requisition);
                data.Commit();
                (standingOrderId, requisitionId, testId) = (standingOrder.Id, requisition.Id, test.Id);
            }
            var copy = new StandingOrderAdditionalCopyDTO { Email = "old@clinic.example", Tests = new List<TestSelectedDTO> { new TestSelectedDTO { TestId = testId, IsSelected = true } } };

            using (var service = new StandingOrderService(_connectionString, null))
            {
                service.UpdateAdditionalCopies(standingOrderId, new List<StandingOrderAdditionalCopyDTO> { copy });
                using (var data = Data())
                    copy.Id = data.GetRepository<StandingOrderAdditionalCopy>().GetAll(true).Single().Id;
                copy.Email = "new@clinic.example";
                service.UpdateAdditionalCopies(standingOrderId, new List<StandingOrderAdditionalCopyDTO> { copy });
            }

            using (var data = Data())
                Assert.Equal(new[] { "new@clinic.example" }, data.GetRepository<RequisitionAdditionalCopy>().GetAll(true).Where(c => c.RequisitionId == requisitionId).Select(c => c.Email));
        }

        // Results: a specific-cut run of a test that is neither test nor profile takes the flag of the range its changed
        // result now falls in, so a range without a flag leaves no flag beside its report text.
        [Fact]
        public void Results_SpecificCutRangeWithoutFlag_ClearsTheEarlierFlag()
        {
            var test = NewTest("THC");
            test.Type = TestType.Normal;
            test.ResultType = ResultType.SpecificCut;
            using (var data = Data())
            {
                data.Insert(new ClinicalRangeSpecificCut { Test = test, Sign = ClinicalRangeSpecificCutSign.Greq, ResultComparer = 50, Flag = SpecificCutOffFlag.Critical, ReportAs = "POSITIVE", Active = true });
                data.Insert(new ClinicalRangeSpecificCut { Test = test, Sign = ClinicalRangeSpecificCutSign.Less, ResultComparer = 50, ReportAs = "NEGATIVE", Active = true });
                data.Commit();

                var run = new TestRun { Parent = new M2MOrderTest { Test = test }, Result = "80" };
                run.RefreshFlag(null, null, null, data.GetRepository<ClinicalRangeSpecificCut>(), null, data);
                Assert.Equal(("CRITICAL", "POSITIVE"), (run.Flag, run.ReportAs));

                run.Result = "10";
                run.RefreshFlag(null, null, null, data.GetRepository<ClinicalRangeSpecificCut>(), null, data);
                Assert.Equal((null, "NEGATIVE"), (run.Flag, run.ReportAs));
            }
        }
    }
}

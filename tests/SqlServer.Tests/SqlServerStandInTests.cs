using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Threading;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services.Impl;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Domain.Services.Tests;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>
    /// The program's data path (SqlProviderService, EfUnitOfWork, the DAOs) on the SQL Server stand-in: the profile's
    /// connection string names a file that does not exist yet, and the stand-in creates it from the shipped schema.
    /// </summary>
    public class SqlServerStandInTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "mivitix-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly string _connectionString;

        public SqlServerStandInTests()
        {
            _connectionString = "Data Source=" + _file + ";Initial Catalog=LIS;Integrated Security=True";
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            foreach (var file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(_file) + "*"))
            {
                File.Delete(file);
            }
        }

        private static Test NewTest(string code, string name, Department department = null)
        {
            return new Test { Code = code, Name = name, ShortName = code, Department = department, Active = true,
                StatTurnAroundTime = { Days = 1, Time = TimeSpan.FromHours(4) } };
        }

        [Fact]
        public void NewDatabase_IsCreatedFromTheSchema_AndASavedTestIsStampedAuditedAndReadBack()
        {
            Assert.False(File.Exists(_file));
            var before = DateTime.Now.AddSeconds(-1);

            int id;
            using (var dao = new DAOTest(_connectionString, null))
            {
                id = dao.Insert(NewTest("GLU", "Glucose"));
            }

            Assert.True(File.Exists(_file));
            using (var dao = new DAOTest(_connectionString, null))
            {
                var test = dao.GetById(id);
                Assert.Equal("Glucose", test.Name);
                Assert.Equal(TimeSpan.FromHours(4), test.StatTurnAroundTime.Time);
                // CreatedDate comes from the database clock (SELECT GETDATE()).
                Assert.InRange(test.CreatedDate.Value, before, DateTime.Now.AddSeconds(1));
            }

            var audit = WaitForAudit(id);
            Assert.Contains(audit.Changes, c => c.PropertyName == "Name" && c.Value == "Glucose");
        }

        // The audit is written by AuditManager's background queue through its own unit of work.
        private TestAuditEntry WaitForAudit(int testId)
        {
            using (var unitOfWork = (EfUnitOfWork)new SqlProviderService(_connectionString).Create())
            {
                var audits = unitOfWork.Set<TestAuditEntry>();
                for (var i = 0; i < 100 && !audits.Any(a => a.TestId == testId); i++)
                {
                    Thread.Sleep(100);
                }
                return audits.Include(a => a.Changes).Single(a => a.TestId == testId);
            }
        }

        [Fact]
        public void Queries_ContainsWithPagingAndInclude_AndCanonicalDateFunctions()
        {
            var chemistry = new Department { Code = "CHEM", Name = "Chemistry", Active = true };
            using (var dao = new DAOTest(_connectionString, null))
            {
                dao.Insert(NewTest("GLU", "Glucose", chemistry));
                dao.Insert(NewTest("GLY", "Glycine", chemistry));
                dao.Insert(NewTest("HBA", "Hemoglobin A1c", chemistry));
            }

            using (var dao = new DAOTest(_connectionString, null))
            {
                var page = dao.GetAll(true).Include(t => t.Department)
                    .Where(t => t.Name.Contains("Gl")).OrderBy(t => t.Code).Skip(1).Take(1).ToList();
                Assert.Equal("GLY", Assert.Single(page).Code);
                Assert.Equal("Chemistry", page[0].Department.Name);

                var today = DateTime.Today;
                var now = DateTime.Now;
                Assert.Equal(3, dao.GetAll(true).Count(t => DbFunctions.TruncateTime(t.CreatedDate) == today
                    && DbFunctions.AddDays(t.CreatedDate, 1) > now && DbFunctions.DiffMinutes(t.CreatedDate, now) < 5));
                Assert.Equal(0, dao.GetAll(true).Count(t => DbFunctions.AddHours(t.CreatedDate, -1) > now));
            }
        }

        [Fact]
        public void ForeignKeys_CascadeOnDelete_AndAMissingParentFailsTheSave()
        {
            int id;
            using (var dao = new DAOTest(_connectionString, null))
            {
                id = dao.Insert(NewTest("CHOL", "Cholesterol"));
            }
            WaitForAudit(id);

            // TestAuditEntries.TestId references Tests with ON DELETE CASCADE; the audits are not loaded here.
            using (var unitOfWork = (EfUnitOfWork)new SqlProviderService(_connectionString).Create())
            {
                unitOfWork.Delete(unitOfWork.GetRepository<Test>().GetById(id));
                unitOfWork.Commit();
                Assert.False(unitOfWork.Set<TestAuditEntry>().Any(a => a.TestId == id));
            }

            using (var dao = new DAOTest(_connectionString, null))
            {
                var test = NewTest("TRIG", "Triglycerides");
                test.DepartmentId = 999;
                var error = Assert.Throws<DbUpdateException>(() => dao.Insert(test));
                Assert.Contains("FOREIGN KEY", error.GetBaseException().Message);
                Assert.False(dao.GetAll(true).Any(t => t.Code == "TRIG"));
            }
        }

        [Fact]
        public void OrderList_vwOrders_ListsAnOrderSavedThroughTheUnitOfWork_WithItsPatientAndClient()
        {
            var client = new Client { Code = "C-12", Name = "North Clinic", Address = "1 Main St", Phone = "555-0101", Active = true,
                ZipCode = new ZipCode { Code = "33101", City = new City { Name = "Miami", State = new State { Name = "Florida", Country = new Country { Name = "USA", ISOCode = "US" } } } } };
            var patient = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", BirthDate = new DateTime(1980, 2, 3), Client = client };
            using (var unitOfWork = (EfUnitOfWork)new SqlProviderService(_connectionString).Create())
            {
                unitOfWork.Insert(new Order { CodeValue = "O-1", OrderDate = DateTime.Today, Patient = patient, PatientFirstName = "Ann", PatientLastName = "Lee",
                    PatientClient = client, Active = true });
                unitOfWork.Commit();
            }

            using (var unitOfWork = (EfUnitOfWork)new SqlProviderService(_connectionString).Create())
            {
                var row = Assert.Single(unitOfWork.Set<vwOrders>().ToList());
                Assert.Equal(("O-1", "Lee", "Ann", "North Clinic"), (row.Code, row.PatientLastName, row.PatientFirstName, row.Client));
                Assert.Equal(new DateTime(1980, 2, 3), row.PatientBirthDate);
            }
        }

        private EfUnitOfWork UnitOfWork()
        {
            return (EfUnitOfWork)new SqlProviderService(_connectionString).Create();
        }

        // The audit is written by AuditManager's background queue through its own unit of work.
        private ChangeEntry WaitForChange(int testId, string propertyName, ChangeType changeType)
        {
            using (var unitOfWork = UnitOfWork())
            {
                var changes = unitOfWork.Set<TestAuditEntry>().Where(a => a.TestId == testId).SelectMany(a => a.Changes)
                    .Where(c => c.PropertyName == propertyName && c.ChangeType == changeType);
                for (var i = 0; i < 100 && !changes.Any(); i++)
                {
                    Thread.Sleep(100);
                }
                return changes.Single();
            }
        }

        [Fact]
        public void AnInstrumentLinkedToATestByKey_IsAuditedWithItsCodeAndName_WhenAddedAndRemoved()
        {
            var test = NewTest("GLU", "Glucose");
            var instrument = new Instrument { Code = "AU", Name = "AU480", Active = true };
            using (var unitOfWork = UnitOfWork())
            {
                unitOfWork.Insert(test);
                unitOfWork.Insert(instrument);
                unitOfWork.Commit();
            }

            using (var unitOfWork = UnitOfWork())
            {
                unitOfWork.Insert(new TestInstrument { TestId = test.Id, InstrumentId = instrument.Id, Order = true, Result = true });
                unitOfWork.Commit();
            }
            Assert.Equal("AU - AU480", WaitForChange(test.Id, "Instrument", ChangeType.Add).Value);

            using (var unitOfWork = UnitOfWork())
            {
                unitOfWork.Delete(unitOfWork.GetRepository<TestInstrument>().GetAll(false).Single(t => t.TestId == test.Id));
                unitOfWork.Commit();
            }
            Assert.Equal("AU - AU480", WaitForChange(test.Id, "Instrument", ChangeType.Delete).Value);
        }

        [Fact]
        public void AnAsyncBulkInsertThatTheDatabaseRefuses_FailsItsTask()
        {
            var test = NewTest("TRIG", "Triglycerides");
            test.DepartmentId = 999;

            using (var unitOfWork = UnitOfWork())
            {
                var error = Assert.Throws<AggregateException>(() => unitOfWork.BulkInsertMultipleAsync(new[] { test }).Wait());
                Assert.Contains("FOREIGN KEY", error.InnerException.GetBaseException().Message);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.EntityFramework.Services.Impl;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.BuilderExpress;
using MIVITIX.LIS.Reports.Express.DataExpress.Toxicology;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using Xunit;

namespace MIVITIX.LIS.Reports.Express.Tests
{
    /// <summary>
    /// The laboratory results report as the locator gives it for orders, over a database the SQL Server stand-in creates.
    /// </summary>
    public class LaboratoryResultsTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "mivitix-" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            foreach (var file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(_file) + "*"))
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheLaboratoryResultsOfAnOrderExportItsReleasedResults()
        {
            // As 010's StartupChecker does once the profile names the database.
            var connectionString = "Data Source=" + _file + ";Initial Catalog=LIS;Integrated Security=True";
            var sqlProviderService = new SqlProviderService(connectionString);
            GlobalConfiguration.Current.Services.Clear<IProviderService>();
            GlobalConfiguration.Current.Services.Add<IProviderService>(new ProviderService(connectionString));
            var order = new Order
            {
                Id = 21, CodeValue = "ORD-0021", OrderDate = new DateTime(2024, 5, 6), Status = OrderStatus.Completed,
                PatientFirstName = "Ana", PatientLastName = "Rivera", Patient = new Patient { Id = 2, Code = "P-77" },
                PatientGender = "Female", PatientClientId = 1, PrefixesPathology = new List<PathologyPrefix>(),
                PatientClient = new Client
                {
                    Id = 1, Code = "C-12", Name = "North Clinic",
                    ZipCode = new ZipCode { Code = "33101", City = new City { Name = "Miami", State = new State { Name = "Florida", USPCode = "FL", Country = new Country { Name = "USA" } } } },
                },
            };
            order.Tests = new List<M2MOrderTest>
            {
                new M2MOrderTest
                {
                    Id = 31, OrderId = 21, Order = order, TestId = 4, Released = true, Status = TestStatus.Valid,
                    Test = new Test { Id = 4, Code = "GLU", Name = "Glucose", ShortName = "Glucose", Type = TestType.Test, ResultType = ResultType.Numeric,
                        ToxicologyType = ToxicologyType.NotSpecified }, // as 010's TestDetailsForm saves a test outside toxicology
                    ValidRun = new TestRun { Result = "104" },
                }
            };

            using (var builder = new ReportBuilderExpressLocator().Resolve<Order>(ReportTypeEnum.LaboratoryResultsDefault, ReportFormat.Pdf))
            {
                Assert.IsType<LaboratoryResultBuilder>(builder);
                builder.ConfigureFor(new[] { order }, sqlProviderService);
                builder.Build();
                var pdf = System.Text.Encoding.ASCII.GetString(builder.ExportToPdf());

                Assert.Contains("ORD-0021", pdf);
                Assert.Contains("Glucose", pdf);
                Assert.Contains("104", pdf);
            }
        }

        [Fact]
        public void ANumericResultPrintsRoundedToItsTestsScale()
        {
            var connectionString = "Data Source=" + _file + ";Initial Catalog=LIS;Integrated Security=True";
            GlobalConfiguration.Current.Services.Clear<IProviderService>();
            GlobalConfiguration.Current.Services.Add<IProviderService>(new ProviderService(connectionString));
            var order = new Order
            {
                Id = 22, CodeValue = "ORD-0022", OrderDate = new DateTime(2024, 5, 7), Status = OrderStatus.Completed,
                PatientFirstName = "Ana", PatientLastName = "Rivera", Patient = new Patient { Id = 2, Code = "P-77" },
                PatientGender = "Female", PatientClientId = 1, PrefixesPathology = new List<PathologyPrefix>(),
                PatientClient = new Client
                {
                    Id = 1, Code = "C-12", Name = "North Clinic",
                    ZipCode = new ZipCode { Code = "33101", City = new City { Name = "Miami", State = new State { Name = "Florida", USPCode = "FL", Country = new Country { Name = "USA" } } } },
                },
            };
            order.Tests = new List<M2MOrderTest>
            {
                new M2MOrderTest
                {
                    Id = 32, OrderId = 22, Order = order, TestId = 5, Released = true, Status = TestStatus.Valid,
                    Test = new Test { Id = 5, Code = "K", Name = "Potassium", ShortName = "Potassium", Type = TestType.Test, ResultType = ResultType.Numeric,
                        ResultScale = 2, ToxicologyType = ToxicologyType.NotSpecified },
                    ValidRun = new TestRun { Result = "4.256" },
                }
            };

            using (var builder = new ReportBuilderExpressLocator().Resolve<Order>(ReportTypeEnum.LaboratoryResultsDefault, ReportFormat.Pdf))
            {
                builder.ConfigureFor(new[] { order }, new SqlProviderService(connectionString));
                builder.Build();

                Assert.Contains("(4.26)", System.Text.Encoding.ASCII.GetString(builder.ExportToPdf()));
            }
        }

        [Fact]
        public void AToxicologyPreviewGivesTheAlphaResultsOfAnOrder()
        {
            var order = new Order { Id = 23, Status = OrderStatus.Completed };
            order.Tests = new List<M2MOrderTest>
            {
                new M2MOrderTest
                {
                    Id = 33, OrderId = 23, Order = order, TestId = 6, Released = true, Status = TestStatus.Valid,
                    Test = new Test { Id = 6, Code = "HCG", Name = "Pregnancy", ShortName = "Pregnancy", Type = TestType.Test, ResultType = ResultType.Ag_Rx,
                        ToxicologyType = ToxicologyType.NotSpecified },
                    ValidRun = new TestRun { Result = "Negative" },
                }
            };
            var config = new[] { new ToxicologyPreviewResultConfig { Category = ReportCategory.Toxicology, OrderId = 23, TestId = 6 } };

            var regions = new ToxicologyPreviewRegions(new[] { order }, config, null, new MIVITIX.LIS.Reports.Core.ReportParams(new Dictionary<string, object>()));

            Assert.Equal("Pregnancy", Assert.Single(regions.GetAlpha(23)).TestName);
        }
    }
}

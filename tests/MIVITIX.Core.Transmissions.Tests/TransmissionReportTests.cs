using System;
using System.Collections.Generic;
using System.IO;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Domain.Data.EntityFramework.Services.Impl;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace MIVITIX.Core.Transmissions.Tests
{
    /// <summary>
    /// A report transmission with no stored file gets its PDF rebuilt through 028's ReportManager, on a database
    /// the SQL Server stand-in creates (no reports path configured, so nothing is uploaded to the drive).
    /// </summary>
    public class TransmissionReportTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "mivitix-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly SqlProviderService _sqlProviderService;

        public TransmissionReportTests()
        {
            _sqlProviderService = new SqlProviderService("Data Source=" + _file + ";Initial Catalog=LIS;Integrated Security=True");
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            foreach (var file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(_file) + "*"))
            {
                File.Delete(file);
            }
        }

        private static ReportTransmission NewStatistics(DestinationType type, string destination, params Order[] orders) =>
            new ReportTransmission(ReportTypeEnum.StatisticsReport, new TransmissionTarget(type, destination),
                new OrderStatisticsTransmissionItems { Orders = new List<Order>(orders) })
            {
                FileMetadata = new List<TransmissionFileMetadata>()
            };

        // A fax takes the PDF format outright; an e-mail takes the format named like its destination type.
        [Theory]
        [InlineData(DestinationType.Fax, "5551234")]
        [InlineData(DestinationType.Email, "lab@example.com")]
        public void ATransmittedStatisticsReportIsRebuiltAsThePdfOfItsOrders(DestinationType type, string destination)
        {
            var order = new Order
            {
                Id = 3, CodeValue = "ORD-0003", OrderDate = new DateTime(2024, 5, 6),
                Tests = new List<M2MOrderTest>
                {
                    new M2MOrderTest { TestId = 4, Test = new Test { Id = 4, Code = "GLU", ShortName = "Glucose" }, ValidRun = new TestRun { Result = "104" } }
                }
            };

            using (var context = _sqlProviderService.Create())
            {
                TransmissionExtension.GetReportForTransmission(context, NewStatistics(type, destination, order), _sqlProviderService, out var pdfName, out var pdfBytes);
                var pdf = System.Text.Encoding.ASCII.GetString(pdfBytes);

                Assert.EndsWith(".pdf", pdfName);
                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("ORD-0003", pdf);
                Assert.Contains("(104)", pdf);
            }
        }

        [Fact]
        public void ANewFaxTransmissionIsSavedAndGivesItsMessageToTheFaxGateway()
        {
            using (var context = _sqlProviderService.Create())
            {
                var transmission = NewStatistics(DestinationType.Fax, "5551234");

                var message = Assert.IsType<MIVITIX.LIS.Messaging.Entities.MailMessage>(
                    TransmissionExtension.GetMessageFromNewTransmission(context, transmission, _sqlProviderService, "North Lab", MIVITIX.LIS.Messaging.Enums.MessagePriority.Low));

                Assert.NotEqual(0, transmission.Id);
                Assert.Equal(transmission.CorrelationId, message.Id);
                Assert.Equal("5551234@rcfax.com", Assert.Single(message.To).Address);
            }
        }

        [Fact]
        public void ATransmissionWithNothingToReportAndNoStoredFileFails()
        {
            using (var context = _sqlProviderService.Create())
            {
                var transmission = NewStatistics(DestinationType.Fax, "5551234");

                var error = Assert.Throws<Exception>(() => TransmissionExtension.GetReportForTransmission(context, transmission, _sqlProviderService, out _, out _));
                Assert.Contains("Can't get the data related to transmission", error.Message);
            }
        }
    }
}

using System.Collections.Generic;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.BuilderExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using Xunit;

namespace MIVITIX.LIS.Reports.Express.Tests
{
    public class LoadListTests
    {
        [Fact]
        public void EachRowOfTheLoadListShowsItsOrderPatientAndTests()
        {
            var order = new Order
            {
                Id = 12, CodeValue = "ORD-0012", PatientFirstName = "Ana", PatientLastName = "Rivera", Patient = new Patient { Code = "P-77" }, PrefixesPathology = new List<PathologyPrefix>(),
                PatientClientId = 1, PatientClient = new Client
                {
                    Id = 1, Code = "C-12", Name = "North Clinic",
                    ZipCode = new ZipCode { Code = "33101", City = new City { Name = "Miami", State = new State { Name = "Florida", USPCode = "FL", Country = new Country { Name = "USA" } } } },
                },
            };
            order.Tests = new List<M2MOrderTest> { new M2MOrderTest { Order = order, TestId = 3, Active = true, Test = new Test { Id = 3, ShortName = "CBC" } } };

            using (var builder = new LoadListBuilder(ReportTypeEnum.LoadReport, ReportFormat.Pdf))
            {
                builder.ConfigureFor(new[] { order }, null);
                builder.Build();
                var pdf = System.Text.Encoding.ASCII.GetString(builder.ExportToPdf());

                Assert.Contains("ORD-0012", pdf);
                Assert.Contains("Rivera, Ana", pdf);
                Assert.Contains("P-77", pdf);
                Assert.Contains("North Clinic", pdf);
                Assert.Contains("CBC", pdf);
            }
        }

        [Theory]
        [InlineData("Left", ImageAlignment.MiddleLeft)]
        [InlineData("Right", ImageAlignment.MiddleRight)]
        public void TheLogoGoesToTheSideTheLogoParameterNames(string side, ImageAlignment expected)
        {
            using (var report = new LoadList())
            {
                report.Parameters["Logo"].Value = side;
                report.SetLogo(new DevExpress.Drawing.DXBitmap(2, 2));

                Assert.Equal(expected, ((XRPictureBox)report.Bands[BandKind.TopMargin].FindControl("xrPictureBox1", false)).ImageAlignment);
            }
        }
    }
}

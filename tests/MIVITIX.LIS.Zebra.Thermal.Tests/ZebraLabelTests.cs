using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Encode;
using MIVITIX.LIS.Zebra.Thermal.Exporting;
using MIVITIX.LIS.Zebra.Thermal.Printing;
using Xunit;

namespace MIVITIX.LIS.Zebra.Thermal.Tests
{
    public class ZebraLabelTests
    {
        private const string Template =
            "<ThermalLabel UnitType=\"Inch\" Width=\"2\" Height=\"1\"><Items><TextItem DataField=\"PatientName\" /></Items></ThermalLabel>";

        public class Record
        {
            public string PatientName { get; set; }
        }

        [Fact]
        public void LabelIsBuiltFromItsTemplateBoundToItsOneRecord()
        {
            var record = new Record { PatientName = "DOE, JANE" };

            var thermalLabel = new ZebraLabel<Record>(Template, record).GetThermalLabel();

            var records = Assert.IsAssignableFrom<IEnumerable<Record>>(thermalLabel.DataSource);
            Assert.Same(record, Assert.Single(records));
        }

        [Fact]
        public void PrintJobReachesTheNetworkPrinterWithTheSettingsConvertedByName()
        {
            var label = new ZebraLabel<Record>(Template, new Record()) { Type = 3 };
            var connection = new ZebraPrinterConnection
            {
                CommunicationType = CommunicationType.Network,
                ProgrammingLanguage = ProgrammingLanguage.EPL,
                Dpi = 203,
                NetworkIpAddress = "127.0.0.1",
                NetworkPort = 9100,
            };
            var settings = new ZebraPrintSettings
            {
                Orientation = PrintOrientation.Landscape90,
                Replicates = new Dictionary<int, int> { { 3, 2 } },
            };

            Assert.True(ZebraBus.Default.SendPrintJob(label, connection, settings));
        }

        [Fact]
        public void PreviewIsExportedAsAnImageOfTheAskedFormat()
        {
            var label = new ZebraLabel<Record>(Template, new Record());
            var settings = new ZebraImageSettings.Builder(ImageFormat.Png, 300).SetPrintOrientation(PrintOrientation.Portrait180).Build();

            byte[] image = ZebraExporterFactory.ExportToImage(label, settings);

            using (var bitmap = Image.FromStream(new MemoryStream(image)))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, bitmap.RawFormat.Guid);
            }
        }

        [Fact]
        public void SavedTemplateIsReindentedWithoutItsDeclaration()
        {
            string saved = "<?xml version=\"1.0\" encoding=\"utf-8\"?><ThermalLabel><Items><TextItem /></Items></ThermalLabel>".ToXmlUtf16();

            Assert.DoesNotContain("<?xml", saved);
            Assert.Equal(new[] { "<ThermalLabel>", "  <Items>", "    <TextItem />", "  </Items>", "</ThermalLabel>" },
                saved.TrimStart('\uFEFF').Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None));
        }
    }
}

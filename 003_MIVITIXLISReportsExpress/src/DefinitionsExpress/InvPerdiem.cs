using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The per-diem invoice layout (named by InvoicePerdiemReportBuilder; its designer file is not in the tree): one line
    /// per InvoicePerDiemDTO with the invoice and client, then one line per billed item.
    /// </summary>
    public class InvPerdiem : XtraReport
    {
        public InvPerdiem()
        {
            var items = new DetailReportBand { Name = "DetailReport", DataMember = "BilledItems" };
            items.Bands.Add(FieldLines.Line("ItemLine", 90, "PatientFullName", "PatientBirthDateFormatted", "CptCode", "Name",
                "UnitCount", "SinglePrice", "Price"));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 80, "InvoiceCode", "BilledDate", "ClientCode", "ClientName", "ClientAddress",
                    "ClientAddressLineTwo", "InvoiceAmount", "Balance", "Comment"),
                items,
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

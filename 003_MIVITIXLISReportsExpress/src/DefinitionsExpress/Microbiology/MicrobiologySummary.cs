using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per MicrobiologySummaryDTO
    /// with the patient, order, test and flag.
    /// </summary>
    public class MicrobiologySummary : XtraReport
    {
        public MicrobiologySummary()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 150, "Patient.LastName", "Order.OrderCode", "TestName", "Flag"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

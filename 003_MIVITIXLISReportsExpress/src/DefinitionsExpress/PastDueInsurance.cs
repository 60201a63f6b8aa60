using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The past-due layout (named by PastDueReportBuilder; its designer file is not in the tree): one line per
    /// PastDueViewModel with the invoice code and its price.
    /// </summary>
    public class PastDueInsurance : XtraReport
    {
        public PastDueInsurance()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 120, "Code", "Price"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

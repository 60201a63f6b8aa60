using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The statistics layout (named by StatisticReportBuilder, OrderStatisticReportBuilder and ReportExpressHelper; its
    /// designer file is not in the tree): per StatisticalOrderDTO the order, then its results.
    /// </summary>
    public class StatisticResultBlank : XtraReport
    {
        public StatisticResultBlank()
        {
            var results = new DetailReportBand { Name = "DetailResults", DataMember = "Results" };
            results.Bands.Add(FieldLines.Line("DetailResult", 90, "TestCode", "TestName", "Result", "SpecialResult", "Flag", "ReportAs", "Cutoff"));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 120, "OrderCode", "OrderDate", "CollectionDate", "Status", "BillingStatus"),
                results,
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

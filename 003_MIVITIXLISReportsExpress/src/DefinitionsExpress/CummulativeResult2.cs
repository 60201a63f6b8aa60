using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The cumulative result layout (named by the cumulative builders and ReportExpressHelper; its designer file is not
    /// in the tree): one line per CummulativeResultViewModel with the client, patient and test, then one line per
    /// earlier result of the test.
    /// </summary>
    public class CummulativeResult2 : XtraReport
    {
        public CummulativeResult2()
        {
            var results = new DetailReportBand { Name = "DetailReport", DataMember = "TestResults" };
            results.Bands.Add(FieldLines.Line("ResultLine", 110, "OrderCode", "OrderDate", "CollectionDate", "Result", "FlagShortName"));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 110, "Client.Name", "Patient.FullName", "Patient.Code", "TestName", "InfoComment"),
                results,
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The blank test requisition label layout (named by BlankTestRequisitionReportBuilder,
    /// BlankTestRequisitionSettingReportBuilder and ReportExpressHelper; its designer file is not in the tree): per
    /// requisition line its code and client, then its tests in the order BlankRequisitionBuilder numbers them.
    /// </summary>
    public class BlankRequisition2 : XtraReport
    {
        public BlankRequisition2()
        {
            var tests = new DetailReportBand { Name = "DetailTests", DataMember = "Tests" };
            tests.Bands.Add(FieldLines.Line("DetailTest", 100, "Order", "TestCode", "Test", "TestChild"));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 100, "Code", "ClientCode", "ClientName", "ClientAddress", "ClientCityState", "ClientPhone",
                    "RequisitionComment"),
                tests,
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

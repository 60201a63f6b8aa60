using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The order log layout (named by OrderLogBuilder, OrderLogByTestBuilder and ReportExpressHelper; its designer file
    /// is not in the tree): one line per OrderLogViewModel with the order, client, patient, tests and status.
    /// </summary>
    public class OrderLog : XtraReport
    {
        public OrderLog()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 55, "CodeValue", "OrderDate", "CollectionDate", "ClientCode", "ClientName", "PatientCode",
                    "PatientFullName", "PatientDob", "PatientRoomAndBed", "UnitName", "RootTestsDisplay", "StatusValue",
                    "CancellationReason", "ReportComment"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
            Landscape = true;
        }
    }
}

using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The requisition log layout (named by RequisitionLogByReqBuilder and ReportExpressHelper; its designer file is
    /// not in the tree): one line per OrderLogViewModel with the order, client, patient, tests and status.
    /// </summary>
    public class RequisitionLog : XtraReport
    {
        public RequisitionLog()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 55, "CodeValue", "OrderDate", "CollectionDate", "ClientCode", "ClientName", "PatientCode",
                    "PatientFullName", "PatientDob", "PatientRoomAndBed", "UnitName", "RootTestsDisplay", "StatusValue"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
            Landscape = true;
        }
    }
}

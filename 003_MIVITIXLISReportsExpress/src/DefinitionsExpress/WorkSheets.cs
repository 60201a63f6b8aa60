using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The worksheet layout (named by WorkSheetReportBuilder; its designer file is not in the tree): one line per
    /// WookSheetDTO with the worksheet, order, client, patient and test.
    /// </summary>
    public class WorkSheets : XtraReport
    {
        public WorkSheets()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 80, "WorkSheetName", "Order.OrderCode", "Order.CollectionDate", "Client.Code", "Client.Name", "Patient.Code", "Patient.LastName", "Patient.FirstName", "TestName"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

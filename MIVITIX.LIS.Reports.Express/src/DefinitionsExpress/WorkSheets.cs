namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The worksheet layout (named by WorkSheetReportBuilder; its designer file is not in the tree): one line per
    /// WookSheetDTO with the worksheet, order, client, patient and test.
    /// </summary>
    public class WorkSheets : FieldLinesReport
    {
        public WorkSheets() : base(80, "WorkSheetName", "Order.OrderCode", "Order.CollectionDate", "Client.Code",
            "Client.Name", "Patient.Code", "Patient.LastName", "Patient.FirstName", "TestName")
        {
        }
    }
}

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The cumulative result layout (named by the cumulative builders and ReportExpressHelper; its designer file is not
    /// in the tree): one line per CummulativeResultViewModel with the client, patient and test, then one line per
    /// earlier result of the test.
    /// </summary>
    public class CummulativeResult2 : FieldLinesReport
    {
        public CummulativeResult2() : base(110, "Client.Name", "Patient.FullName", "Patient.Code", "TestName",
            "InfoComment")
        {
            AddLines("TestResults", 110, "OrderCode", "OrderDate", "CollectionDate", "Result", "FlagShortName");
        }
    }
}

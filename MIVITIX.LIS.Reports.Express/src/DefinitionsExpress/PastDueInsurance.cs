namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The past-due layout (named by PastDueReportBuilder; its designer file is not in the tree): one line per
    /// PastDueViewModel with the invoice code and its price.
    /// </summary>
    public class PastDueInsurance : FieldLinesReport
    {
        public PastDueInsurance() : base(120, "Code", "Price")
        {
        }
    }
}

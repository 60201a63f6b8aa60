namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// A subreport of Epidemiology (its designer file is not in the tree): one line per MicrobiologySummaryDTO
    /// with the patient, order, test and flag.
    /// </summary>
    public class MicrobiologySummary : FieldLinesReport
    {
        public MicrobiologySummary() : base(150, "Patient.LastName", "Order.OrderCode", "TestName", "Flag")
        {
        }
    }
}

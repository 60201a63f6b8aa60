namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The abnormal summary layout (named by the AbnormalSummary builders and ReportExpressHelper; its designer file is
    /// not in the tree; AbnormalSummaryFax is the fax one): one line per AbnormalResultViewModel with the client, patient,
    /// order and the unexpected results.
    /// </summary>
    public class AbnormalSummary : FieldLinesReport
    {
        public AbnormalSummary() : base(80, "Client.Name", "Patient.FullName", "Order.Code", "ExpectedPositiveResult",
            "UnexpectedNegativeResult", "UnexpectedPositiveResult", "InfoComment")
        {
        }
    }
}

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The statement layout (named by StatementPatientReportBuilder and StatementClientReportBuilder; its designer file
    /// is not in the tree): one line per StatementDTO with the payer, the aging buckets and the balance, then one line
    /// per transaction of the statement.
    /// </summary>
    public class Statements2 : FieldLinesReport
    {
        public Statements2() : base(70, "PayerName", "PayerAddress", "PatientAddressLineTwo", "AmountCurrentDays",
            "AmountDue30Days", "AmountDue60Days", "AmountDue90Days", "AmountDue120Days", "BalanceTotal")
        {
            AddLines("Transactions", 80, "DateFormatted", "Code", "Description", "TransactionTypeFormatted",
                "ChargeAmount", "CreditAmount", "Balance");
        }
    }
}

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The transaction layout (named by TransactionReportBuilder; its designer file is not in the tree): one line per
    /// SingleTransactionViewModel with the transaction.
    /// </summary>
    public class Transactions : FieldLinesReport
    {
        public Transactions() : base(90, "Transaction.Date", "Transaction.Code", "Transaction.TransactionType",
            "Transaction.Description", "Transaction.Comment", "Transaction.AmountValue")
        {
        }
    }
}

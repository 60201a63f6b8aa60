using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The transaction layout (named by TransactionReportBuilder; its designer file is not in the tree): one line per
    /// SingleTransactionViewModel with the transaction.
    /// </summary>
    public class Transactions : XtraReport
    {
        public Transactions()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 90, "Transaction.Date", "Transaction.Code", "Transaction.TransactionType", "Transaction.Description", "Transaction.Comment", "Transaction.AmountValue"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The statement layout (named by StatementPatientReportBuilder and StatementClientReportBuilder; its designer file
    /// is not in the tree): one line per StatementDTO with the payer, the aging buckets and the balance, then one line
    /// per transaction of the statement.
    /// </summary>
    public class Statements2 : XtraReport
    {
        public Statements2()
        {
            var transactions = new DetailReportBand { Name = "DetailReport", DataMember = "Transactions" };
            transactions.Bands.Add(FieldLines.Line("TransactionLine", 80, "DateFormatted", "Code", "Description", "TransactionTypeFormatted", "ChargeAmount",
                "CreditAmount", "Balance"));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 70, "PayerName", "PayerAddress", "PatientAddressLineTwo", "AmountCurrentDays",
                    "AmountDue30Days", "AmountDue60Days", "AmountDue90Days", "AmountDue120Days", "BalanceTotal"),
                transactions,
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The billed items subreport of PendingBills (its designer file is not in the tree): one line per
    /// BilledItemViewModel.
    /// </summary>
    public class SubBilledItemsRows : XtraReport
    {
        public SubBilledItemsRows()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 80, "OrderCode", "BilledDate", "CptCode", "Name", "UnitCount", "SinglePrice", "Price"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}

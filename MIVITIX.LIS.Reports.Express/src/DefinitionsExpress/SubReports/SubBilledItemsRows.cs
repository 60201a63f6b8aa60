namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The billed items subreport of PendingBills (its designer file is not in the tree): one line per
    /// BilledItemViewModel.
    /// </summary>
    public class SubBilledItemsRows : FieldLinesReport
    {
        public SubBilledItemsRows() : base(80, "OrderCode", "BilledDate", "CptCode", "Name", "UnitCount",
            "SinglePrice", "Price")
        {
        }
    }
}

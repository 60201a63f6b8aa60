namespace MIVITIX.Core.Shared.Enums.ExcelExport
{
    /// <summary>
    /// How an Excel export is split into worksheets.
    /// </summary>
    public enum WorksheetMode
    {
        AllWorksheet,
        BillingExportDetailed,
        BillingExportDetailedIncludeZeroBalanceOrders,
        ClientName,
        CollectedonDate,
        CollectionDate,
        NeworRegitstered,
        SingleSheet
    }
}

/*
 * Prepares the order-result grid with an empty list source, configured columns, row highlighting
 * and a visible group panel. It then sets an ascending sort on each row's Sort value through the
 * typed view that the chained calls return.
 */
namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        private void ApplyDefaultSort(IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO> gvCommon)
        {
            IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO> gridView =
                gvCommon.SetDataSourceWithType(LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List, new System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO>())
                        .ConfigureGrid(ConfigureColumns)
                        .SetRowHighlight(DelegateCache.Instance.HasReleaseDateFormatted, null)
                        .SetShowGroupPanel(true);

            // The sort is set on the fully configured view from the chain rather than on the
            // original gvCommon reference.
            gridView.SortBy(x => x.Sort, DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }
}

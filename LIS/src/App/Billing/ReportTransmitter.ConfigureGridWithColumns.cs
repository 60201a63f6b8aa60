/*
 * Sets up the order result grid of ReportTransmitter by binding a grid model to an empty list of
 * OrderResultDTO rows and defining its columns through a builder callback. Rows are then
 * highlighted by a shared predicate, the group panel is shown, and rows are sorted by Sort in
 * ascending order. The column setup delegates and highlight predicates come from the shared
 * DelegateCache instance. Two methods run this setup and differ only in the column callback and
 * highlight predicate they pass.
 */
namespace App.Billing;

using System.Collections.Generic;
using DevExpress.Data;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

internal partial class ReportTransmitter : ScannerForm
{
  private void ConfigureGridWithColumns(IGridView<OrderResultDTO> gridModel)
  {
    // The grid starts with no rows, and its columns are defined before highlighting and sorting
    // are applied.
    IGridView<OrderResultDTO> grid = gridModel.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                                              .ConfigureGrid(DefineColumns);

    grid.SetRowHighlight(DelegateCache.Instance.IsReleasedDateFilled, null)
        .SetShowGroupPanel(true)
        .SortBy(x => x.Sort, ColumnSortOrder.Ascending);
  }

  private void DefineColumns(GridColumnBuilder5<OrderResultDTO> columns)
  {
    // Adds eleven text columns in this order. Unit alone gets no setup delegate, only Comments and
    // Status pass an extra callback as the fourth argument, and only Comments is marked
    // Priority2.Urgent.
    columns
      .AddTextColumn(x => x.Id, DelegateCache.Instance.SortResultQuantityColumn, null, null, null, null, false, Priority2.None, null, false)
      .AddTextColumn(x => x.TestCode, DelegateCache.Instance.BindResultSerialColumn, null, null, null, null, false, Priority2.None, null, false)
      .AddTextColumn(x => x.TestName, DelegateCache.Instance.LimitResultSerialLength, null, null, null, null, false, Priority2.None, null, false)
      .AddTextColumn(x => x.ReportAs, DelegateCache.Instance.BindResultBatchColumn, null, null, null, null, false, Priority2.None, null, false)
      .AddTextColumn(x => x.Unit, null, null, null, null, null, false, Priority2.None, null, false)
      .AddTextColumn(x => x.Comments, DelegateCache.Instance.BindResultLotColumn, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
      .AddTextColumn(x => x.Status, DelegateCache.Instance.CenterResultStatusColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
      .AddTextColumn(x => x.OrderCode, DelegateCache.Instance.ConfigureResultOwnerColumn, null, null, null, null, false, Priority2.None, null, false)
      .AddTextColumn(x => x.ReleasedDate, DelegateCache.Instance.ConfigureResultShipDateColumn, null, null, null, null, false, Priority2.None, null, false)
      .AddTextColumn(x => x.ReleasedDateFormatted, DelegateCache.Instance.BindResultSupplierColumn, null, null, null, null, false, Priority2.None, null, false)
      .AddTextColumn(x => x.Sort, DelegateCache.Instance.ConfigureResultPriorityColumn, null, null, null, null, false, Priority2.None, null, false);
  }

  private void ApplyFilterAndSort(IGridView<OrderResultDTO> gridModel)
  {
    // Runs the same chain with ConfigureColumns2 and the HasReleaseDate predicate. No filter is
    // set, and the sort is a separate step after the chain.
    IGridView<OrderResultDTO> grid = gridModel.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                                              .ConfigureGrid(ConfigureColumns2)
                                              .SetRowHighlight(DelegateCache.Instance.HasReleaseDate, null)
                                              .SetShowGroupPanel(true);

    grid.SortBy(x => x.Sort, ColumnSortOrder.Ascending);
  }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderResultGrid : ScannerForm
    {
        /// <summary>
        /// Defines the columns of the order result grid. Every column except OrderCode is hidden in
        /// the grid editor, and CallRuleNameFormatted also blocks expressions.
        /// </summary>
        private void BuildColumns(GridColumnBuilder5<OrderResultDTO> gridDataSource)
        {
            // The Sort column is added but hidden because SortBy in BuildSortedGrid orders rows by
            // it, so removing it here would leave that sort with no column to bind. Only the
            // Comments column passes Priority2.Urgent, and only Comments and Status get a
            // formatter (GetResultCommentUrl, GetDescription).
            gridDataSource
              .AddTextColumn(x => x.Id, (gridColumn) => gridColumn.WithCaption("CodusEntregado").WithWidth(20).WithAllowEdit(false), null, null, null, null, false, Priority2.None, null, false)

              .AddTextColumn(x => x.TestCode, (gridColumn) => gridColumn.WithCaption(nameof(Labels.Code)).WithWidth(10).WithAllowEdit(false), null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(x => x.TestName, (gridColumn) => gridColumn.WithCaption(nameof(Labels.Parameter)).WithWidth(30).WithAllowEdit(false), null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(x => x.TestType, (gridColumn) => gridColumn.WithCaption(nameof(Labels.Type)).WithWidth(5).WithAllowEdit(false), null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(x => x.Comments, (gridColumn) => gridColumn.WithCaption(nameof(Labels.Comment)).WithWidth(10).WithAllowEdit(false), null, GetResultCommentUrl, null, null, false, Priority2.Urgent, null, false)

              .AddTextColumn(x => x.Status, (gridColumn) => gridColumn.WithCaption(nameof(Labels.TestStatus)).WithWidth(15 ).WithAllowEdit(false), null, GetDescription, null, null, false, Priority2.None, null, false)

              .AddTextColumn(x => x.CallRuleNameFormatted, (gridColumn) => gridColumn.WithCaption(nameof(Labels.CallRule)).WithAllowEdit(false).WithAllowFilter(false), null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(x => x.OrderCode, (gridColumn) => gridColumn.WithCaption(nameof(Labels.OrderCode)).WithWidth(10), null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(x => x.Sort, (gridColumn) => gridColumn.WithAllowEdit(false).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
              ;

        }

        /// <summary>
        /// Configures the grid view: an empty list data source, column sorting, row highlighting,
        /// the sample register bar button and the group panel.
        /// </summary>
        private void BuildSortedGrid(IGridView<OrderResultDTO> grid)
        {
            // The grid starts with an empty list, so it shows no rows until data is supplied. The
            // rows with call rules are drawn red, as in the other result grids. Rows are then sorted
            // ascending by the hidden Sort value.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
              .ConfigureGrid(ConfigureColumnSorting)

              .SetRowHighlight(DelegateCache.Instance.HasCallRules, c => Color.Red)
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(256835),
                  Caption = Labels.GoToSampleRegister,
                  ClickEvent = OnSelectResultsClick
              })
              .SetShowGroupPanel(true)

              .SortBy<int>(x => x.Sort, DevExpress.Data.ColumnSortOrder.Ascending)
              ;

        }
    }
}

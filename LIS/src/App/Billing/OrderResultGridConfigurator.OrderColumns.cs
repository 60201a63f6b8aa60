/*
 * Sets up two DevExpress-backed grids: one whose columns show OrderDTO properties and one that
 * holds OrderResultDTO rows. The order grid is described entirely by one fluent builder chain. The
 * result grid starts on an empty list and is sorted by Id. A refresh event handler resets the
 * form.
 */
using DevExpress.Data;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        /// <summary>
        /// Each AddTextColumn call adds one column bound to an OrderDTO property and returns the
        /// builder, so the chain sets the column order. Most calls pass a column-setup delegate
        /// taken from the shared DelegateCache.Instance. Only the Comments column also supplies
        /// GetOrderCommentText and uses Priority2.Urgent. Only the Status column passes true as its
        /// last argument.
        /// </summary>
        private void ConfigureOrderColumns(GridColumnBuilder5<OrderDTO> builder)
        {
            builder.AddTextColumn<int>(order => order.Id, DelegateCache.Instance.ConfigureResultIntColumnSorting, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(order => order.Code, DelegateCache.Instance.ConfigureStringColumnWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(order => order.Client, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(order => order.Unit, DelegateCache.Instance.ReadStringColumnWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(order => order.LastName, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(order => order.FirstName, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<DateTime?>(order => order.BirthDate, DelegateCache.Instance.ConfigureNullableDateColumnFormat, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<DateTime>(order => order.OrderDate, DelegateCache.Instance.ConfigureDateColumnFormat, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(order => order.Tests, DelegateCache.Instance.ConfigureAutoSizeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(order => order.Comments, DelegateCache.Instance.ConfigureColumnOptions, null, GetOrderCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn<string>(order => order.PatientCode, DelegateCache.Instance.ConfigureReadOnlyColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<OrderStatus>(order => order.Status, DelegateCache.Instance.ConfigureOrderStatusAlignment, null, null, null, null, false, Priority2.None, null, true)
                .AddTextColumn<DateTime?>(order => order.CollectionDate, DelegateCache.Instance.ConfigureNullableDateColumnOptions, null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Refresh does no work of its own here; it calls ResetForm.
        /// </summary>
        private void OnRefreshRequested(object sender, System.EventArgs e)
        {
            ResetForm();
        }

        private void ConfigureResultColumns(IGridView<OrderResultDTO> view)
        {
            // Binding a new, empty List gives the grid a list-type source with no rows.
            // ConfigureColumns3 then sets up the columns, and the group panel is turned on.
            IGridView<OrderResultDTO> resultList = view.SetDataSourceWithType(LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List, new List<OrderResultDTO>()).ConfigureGrid(ConfigureColumns3).SetShowGroupPanel(true);
            // Sorting is descending, so a result with Id 12 is listed above one with Id 7.
            resultList.SortBy<int>(result => result.Id, ColumnSortOrder.Descending);
        }
    }
}

/*
 * Builds the column layout for a grid of order results and prepares a grid view for them.
 * ConfigureColumns2 adds one text column per result property, in a fixed order, each with its own
 * setup callback. SortBySortOrder binds an empty list, applies ConfigureColumns, shows the group
 * panel and sorts on Sort.
 */
using System.Collections.Generic;
using DevExpress.Data;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class OrderResultGridConfigurator : ScannerForm {
        /// <summary>
        /// Each AddTextColumn call returns the builder, so the chain adds the columns in the order
        /// listed; only Comments passes Priority2.Urgent, and every other column passes
        /// Priority2.None.
        /// </summary>
        private void ConfigureColumns2(GridColumnBuilder5<OrderResultDTO> grd) {
            // RXVerification, Comments and Status are the only columns with a fourth argument,
            // which sends their displayed value through GetToxicologyText, GetResultCommentText
            // and GetTestStatusText.
            grd
                .AddTextColumn(o => o.Id, column => DelegateCache.Instance.SortSequenceColumnDescending(column), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.TestCode, column => DelegateCache.Instance.ConfigureCommentColumn(column), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.TestName, column => DelegateCache.Instance.SetNameColumnWidth(column), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.ResultFormatted, column => DelegateCache.Instance.ConfigureFieldColumn(column), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.CuttFormatted, column => DelegateCache.Instance.ConfigureStatusTextColumn(column), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.RXVerification, column => DelegateCache.Instance.DisableColumnFeatures(column), null, str => GetToxicologyText(str), null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Comments, column => DelegateCache.Instance.ConfigureDateColumn(column), null, str => GetResultCommentText(str), null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(o => o.Status, column => DelegateCache.Instance.AlignTestStatusColumn(column), null, status => GetTestStatusText(status), null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.OrderCode, column => DelegateCache.Instance.HideNotesColumnForDetail(column), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Sort, column => DelegateCache.Instance.HideSequenceNumberColumn(column), null, null, null, null, false, Priority2.None, null, false);
        }
        private void SortBySortOrder(IGridView<OrderResultDTO> gridSource) {
            // The grid starts with an empty list, so rows have to reach it later through the data
            // source.
            IGridView<OrderResultDTO> fluentGrid = gridSource.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>()).ConfigureGrid(ConfigureColumns).SetShowGroupPanel(true);
            // The ascending sort sets the starting row order: rows with Sort values 3, 1 and 2
            // show as 1, 2, 3.
            fluentGrid.SortBy(o => o.Sort, ColumnSortOrder.Ascending);
        }
    }
}

/*
 * Sets up two grids of OrderResultDTO rows, each bound to a new empty list and given a toolbar
 * item, a visible group panel and an ascending sort on Sort. BuildOrderGrid takes its columns from
 * ConfigureColumns2 and also highlights rows through DelegateCache. BuildSortedGrid2 takes its
 * columns from BuildColumns and adds no row highlight. Both toolbar items use the same name and
 * caption resource keys but different click handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Core.BarItems;

namespace App.Billing {
    internal partial class OrderResultGrid : ScannerForm {
        private void BuildOrderGrid(IGridView<OrderResultDTO> view) {
            IGridView<OrderResultDTO> grid = view.SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>()).ConfigureGrid(ConfigureColumns2);
            // The row highlight takes two delegates from the shared DelegateCache instance,
            // HasCallRules and GetRedHighlightColor, so this grid's highlighting comes from that
            // cache.
            grid
                .SetRowHighlight(DelegateCache.Instance.HasCallRules, DelegateCache.Instance.GetRedHighlightColor)
                .AddBarItem(
                    new LISBarItem {
                        Name = ResourceStrings.GetString2(256835),
                        Caption = ResourceStrings.GetString2(256305),
                        ClickEvent = OnSelectResultsClick
                    })
                .SetShowGroupPanel(true)
                .SortBy(r => r.Sort, ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// Adds nine text columns in a fixed order. Each column's settings delegate is read from a
        /// static DelegateCache field, and the field is filled on first use. Unit is added with no
        /// settings delegate. Comments also gets GetResultCommentUrl and Priority2.Urgent, and
        /// Status also gets GetDescription.
        /// </summary>
        private void ConfigureColumns2(GridColumnBuilder5<OrderResultDTO> columns) {
            // For example, on the first build OrderResultIntAssigner4 is null, so it is set to
            // SortResultIdDescending. Later builds reuse that stored delegate.
            columns
                .AddTextColumn(
                    r => r.Id,
                    DelegateCache.OrderResultIntAssigner4 ?? (DelegateCache.OrderResultIntAssigner4 = DelegateCache.Instance.SortResultIdDescending))
                .AddTextColumn(
                    r => r.TestCode,
                    DelegateCache.OrderResultTextAssigner12 ?? (DelegateCache.OrderResultTextAssigner12 = DelegateCache.Instance.SetResultColumnCaptionAgain))
                .AddTextColumn(
                    r => r.TestName,
                    DelegateCache.OrderResultTextAssigner13 ?? (DelegateCache.OrderResultTextAssigner13 = DelegateCache.Instance.SetResultColumnWidth200Again))
                .AddTextColumn(
                    r => r.ReportAs,
                    DelegateCache.OrderResultTextAssigner14 ?? (DelegateCache.OrderResultTextAssigner14 = DelegateCache.Instance.ConfigureResultColumnTagAgain))
                .AddTextColumn(
                    r => r.Unit)
                .AddTextColumn(
                    r => r.Comments,
                    DelegateCache.OrderResultTextAssigner15 ?? (DelegateCache.OrderResultTextAssigner15 = DelegateCache.Instance.HideResultColumn),
                    null,
                    GetResultCommentUrl,
                    null,
                    null,
                    false,
                    Priority2.Urgent)
                .AddTextColumn(
                    r => r.Status,
                    DelegateCache.OrderResultStatusAssigner3 ?? (DelegateCache.OrderResultStatusAssigner3 = DelegateCache.Instance.AlignStatusColumnCenter),
                    null,
                    GetDescription)
                .AddTextColumn(
                    r => r.OrderCode,
                    DelegateCache.OrderResultTextAssigner16 ?? (DelegateCache.OrderResultTextAssigner16 = DelegateCache.Instance.DisableColumnEditingText))
                .AddTextColumn(
                    r => r.Sort,
                    DelegateCache.OrderResultIntAssigner5 ?? (DelegateCache.OrderResultIntAssigner5 = DelegateCache.Instance.DisableColumnEditingInt));
        }

        /// <summary>
        /// Matches BuildOrderGrid except for the column source, the missing row highlight and the
        /// click handler, which here is OnShowCallOrdersClick.
        /// </summary>
        private void BuildSortedGrid2(IGridView<OrderResultDTO> view) {
            IGridView<OrderResultDTO> grid = view
                .SetDataSourceWithType(GridDataSourceType.List, new List<OrderResultDTO>())
                .ConfigureGrid(BuildColumns)
                .AddBarItem(
                    new LISBarItem {
                        Name = ResourceStrings.GetString2(256835),
                        Caption = ResourceStrings.GetString2(256305),
                        ClickEvent = OnShowCallOrdersClick
                    })
                .SetShowGroupPanel(true);
            // The sort is applied as a separate call after the group panel is enabled. It gives
            // the same ascending Sort order as BuildOrderGrid.
            grid.SortBy(
                k => k.Sort,
                ColumnSortOrder.Ascending);
        }
    }
}

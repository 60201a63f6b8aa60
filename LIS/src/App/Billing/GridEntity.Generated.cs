/*
 * Wraps a DevExpress grid view and its control for a list of DTOs. It offers report printing,
 * Excel export, selection and focus control, row insertion and removal, filter and sort changes,
 * and a chained setup API for columns, bar items, highlights and report actions. Several row
 * operations act only when DataSourceType is List: they change the bound List of TDto in place and
 * then call RefreshData so the view re-reads it. Row handles are turned back into list positions
 * with GetDataSourceRowIndex, because sorting and filtering make view order differ from list
 * order. Setup methods return the same instance so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LIS.Express.Core.Extensions;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.LIS.Reports;

namespace App.Billing
{
    #nullable enable
    internal partial class GridEditor2<TDto> : IReportableGrid, System.IDisposable, LIS.Express.Core.GridEditEntities.IGridIndexable, IGridController<TDto> where TDto : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        public void PrintReport(System.Windows.Forms.Form ownerForm, MIVITIX.Core.Shared.Enums.ReportTypeEnum reportType, MIVITIX.Core.Shared.Enums.ReportFormat reportFormat, System.Collections.Generic.Dictionary<string, object> parameters, bool allRows = false)
        {
            // The cast to ColumnView exposes SelectedRowsCount. For example, allRows false with 0
            // selected rows becomes true, so VisibleRowIds is used and an empty selection never
            // yields an empty report.
            allRows = allRows || ((DevExpress.XtraGrid.Views.Base.ColumnView)GridView).SelectedRowsCount == 0;
            var rowIds = allRows ? this.VisibleRowIds : this.SelectedRowIds; 
            
            this.RunReport(ownerForm, rowIds, reportType, reportFormat, parameters);

        }
        
        public void ExportToFile(System.Windows.Forms.Form ownerForm, System.Collections.Generic.IEnumerable<int> selectedIds, string filePath)
        {
            // The selected rows (every row passing the grid filter when none are selected) are
            // written with the visible columns to the Excel file at filePath.
            ExportToExcel(selectedIds, filePath, ownerForm);
        }

        /// <summary>
        /// Clears any selection and then selects every row, leaving all rows selected whatever was
        /// selected before.
        /// </summary>
        public void SaveLayout()
        {
            ((DevExpress.XtraGrid.Views.Base.ColumnView)GridView).ClearSelection();
            ((DevExpress.XtraGrid.Views.Base.ColumnView)GridView).SelectAll();
        }
        /// <summary>
        /// Only the row selection is cleared; columns are not touched here.
        /// </summary>
        public void ResetColumns() { ((DevExpress.XtraGrid.Views.Base.ColumnView)GridView).ClearSelection(); }

        /// <summary>
        /// Matches on Caption. SingleOrDefault returns null when no item matches and throws
        /// InvalidOperationException when two items share the caption.
        /// </summary>
        public DevExpress.XtraBars.BarItem? FindBarItem(string barItemName) => barItems.SingleOrDefault(bm => bm.Caption == barItemName);

        /// <summary>
        /// Only makes the control re-read its data source; selection is not changed here.
        /// </summary>
        public void ClearSelection3() { GridControl.RefreshDataSource(); }
        /// <summary>
        /// index is a position in the backing list, not a row handle; List.Insert throws
        /// ArgumentOutOfRangeException for index below 0 or above Count. Nothing happens unless the
        /// grid is list-backed and DataSource is a List of TDto.
        /// </summary>
        public void InsertAt2(TDto item, int index)
        {
            if (DataSourceType == GridDataSourceType.List)
            {
                if (GridControl.DataSource is System.Collections.Generic.List<TDto> list)
                {
                    list.Insert(index, item);
                    GridControl.DataSource = list;
                    GridView.RefreshData();
                }
            }
        }
        /// <summary>
        /// The item goes to the end of the backing list; where it shows in the view depends on the
        /// current sort.
        /// </summary>
        public void Append2(TDto item)
        {
            if (DataSourceType == GridDataSourceType.List)
            {
                if (GridControl.DataSource is System.Collections.Generic.List<TDto> list)
                {
                    list.Add(item);
                    GridControl.DataSource = list;
                    GridView.RefreshData();
                }
            }
        }
        /// <summary>
        /// The type check runs at call time, but the returned query is deferred, so the selection
        /// is read only when the result is enumerated.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TDto> GetRows()
        {
            if (DataSourceType != LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List) { throw new System.Exception(ResourceStrings.GetString2(362293)); }

            // Rows whose handle does not resolve to a data row are dropped by the null filter
            // before the cast to TDto.
            return GridView.GetSelectedDataRows().Select(rowHandle => GetRowByHandle(rowHandle)).Where(row => row != null).Cast<TDto>();
        }
        /// <summary>
        /// Walks data rows in view order and maps each to its list position, so the result follows
        /// the current sort and filter. For example, list A,B,C sorted descending gives handles
        /// 0,1,2 mapped to indexes 2,1,0, returning C,B,A. The result is a materialized snapshot.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TDto> GetVisibleRows()
        {
            if (DataSourceType != LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List) { throw new System.Exception(ResourceStrings.GetString2(362293)); }

            System.Collections.Generic.IList<TDto> list = GridControl.DataSource as System.Collections.Generic.IList<TDto>;
            System.Collections.Generic.List<TDto> selectedList = new System.Collections.Generic.List<TDto>();

            for (int i = 0; i < GridView.DataRowCount; i++)
            {
                int dataSourceIndex = GridView.GetDataSourceRowIndex(i);
                TDto rowData = list[dataSourceIndex];
                selectedList.Add(rowData);
            }

            return selectedList;
        }
        /// <summary>
        /// Yields SelectedRowIds as it stands.
        /// </summary>
        public System.Collections.Generic.IEnumerable<int> GetRowHandles() { return SelectedRowIds; }

        /// <summary>
        /// it can be used for a nice navigation when you know the previously selected items id's for example after refresh it will select those 
        /// items passed by ids
        /// </summary>
        /// <param name="ids"></param>
        public void SelectRows(System.Collections.Generic.IEnumerable<int> ids)
        {
            // The data source must implement IList of TDto; otherwise list is null and the first
            // indexer access throws.
            System.Collections.Generic.IList<TDto> list = GridControl.DataSource as System.Collections.Generic.IList<TDto>;
            // Each match is focused and then selected in turn, so focus ends on the last matching
            // row in view order.
            for (int rowHandle = 0; rowHandle < GridView.DataRowCount; rowHandle++)
            {
                int dataSourceRowIndex = GridView.GetDataSourceRowIndex(rowHandle);

                // ids is searched once per data row, so a deferred query passed as ids is re-run
                // for each row.
                if (ids.Contains(list[dataSourceRowIndex].Id))
                {
                    GridView.FocusedRowHandle = rowHandle;
                    GridView.SelectRow(GridView.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// Values are read from the selected row handles by field name. Cast throws
        /// InvalidCastException when a boxed value is not exactly TProperty, for example an int
        /// column read as long.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TProperty> GetColumnValues<TProperty>(string fieldName)
            => GridView.GetSelectedRows().Select(rowHandle => GridView.GetRowCellValue(rowHandle, fieldName)).Cast<TProperty>();
        /// <summary>
        /// Each call adds another condition to canSaveConditions; nothing here removes or replaces
        /// earlier ones.
        /// </summary>
        public void SetEditabilityRule(System.Func<bool> condition) { canSaveConditions.Add(condition); }
        /// <summary>
        /// DataSource is cast with as and used directly, so it must be a List of TDto whenever
        /// DataSourceType is List.
        /// </summary>
        public void Append2(System.Collections.Generic.IList<TDto> items)
        {
            if (DataSourceType == GridDataSourceType.List)
            {
                (GridControl.DataSource as System.Collections.Generic.List<TDto>).AddRange(items);
                GridView.RefreshData();
            }
        }

        /// <summary>
        /// Removes every list item for which match returns true. It needs the same List of TDto
        /// data source as the range overload of Append2.
        /// </summary>
        public void RemoveMatching(System.Predicate<TDto> match)
        {
            if (DataSourceType == GridDataSourceType.List)
            {
                var removedCount = (GridControl.DataSource as System.Collections.Generic.List<TDto>).RemoveAll(match);
                GridView.RefreshData();
            }
        }

        /// <summary>
        /// Replaces the named column's filter with one built from filterString.
        /// </summary>
        public void SetColumnFormat(string columnName, string filterString) { GridView.Columns[columnName].FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(filterString); }

        /// <summary>
        /// The column is looked up once, before any row is written, and an unknown field name
        /// throws. The value is written to each selected row; with no selection nothing is written.
        /// </summary>
        public void SetCellValue(string fieldName, object value)
        {
            int[] selectedRows = GridView.GetSelectedRows();
            var column = GridView.Columns[fieldName] ?? throw new System.Exception(ResourceStrings.GetString2(360010));

            foreach (int i in selectedRows) { GridView.SetRowCellValue(i, column, value); }
        }
        /// <summary>
        /// Builds the condition text from a resource format string filled with the column name and
        /// value; a null displayText becomes empty. With clearExisting false, the condition is
        /// added alongside existing column filters.
        /// </summary>
        public void SetColumnProperty(string columnName, string displayText, object value, bool clearExisting = false)
        {
            if (clearExisting) { GridView.ClearColumnsFilter(); }

            var newFilterInfo = new DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo(GridView.Columns[columnName], new DevExpress.XtraGrid.Columns.ColumnFilterInfo(string.Format(ResourceStrings.GetString2(360055), columnName, value), displayText ?? ""));
            var filterIndex = GridView.ActiveFilter.Add(newFilterInfo);
        }

        public DevExpress.XtraGrid.Views.Grid.GridView GetGridView() { return GridView; }
        /// <summary>
        /// For a list-backed grid this is the bound list itself, so changes to it reach the grid;
        /// otherwise a new empty list is returned.
        /// </summary>
        public System.Collections.Generic.IList<TDto> GetRowList() { return DataSourceType == GridDataSourceType.List ? GridControl.DataSource as System.Collections.Generic.List<TDto> : new System.Collections.Generic.List<TDto>(); }
        /// <summary>
        /// Counts selected rows, the same figure PrintReport tests for zero.
        /// </summary>
        public int GetVisibleRowCount() => GridView.SelectedRowsCount;

        /// <summary>
        /// DataRowCount counts data rows that pass the current filter.
        /// </summary>
        public int GetRowCount() => GridView.DataRowCount;

        /// <summary>
        /// Int32.MinValue is the DevExpress invalid row handle, so this removes focus from any row;
        /// filters themselves are left unchanged.
        /// </summary>
        public void ClearFilters() { GridView.FocusedRowHandle = System.Int32.MinValue; }

        /// <summary>
        /// Focuses the control first. Returns when the focused handle is 0 or negative, which
        /// covers the first row, no focused row and group rows.
        /// </summary>
        public void MoveUp()
        {
            GridControl.Focus();
            int index = GridView.FocusedRowHandle;
            if (index <= 0) return;

            LoadRowAt(index, -1);
        }
        public void MoveDown()
        {
            bool isFocused = GridControl.Focus();
            int index = GridView.FocusedRowHandle;

            // For example, with 5 data rows a focused handle of 4 is the last row, so nothing
            // moves.
            if (index >= GridView.DataRowCount - 1) return;

            LoadRowAt(index, 1);
        }

        /// <summary>
        /// Flattens the item tree breadth first: the item, then its children level by level. For
        /// example, A with children B and C, where B has child D, adds A, B, C, D. Duplicates are
        /// not filtered out.
        /// </summary>
        public GridEditor2<TDto> AddBarItem(LIS.Express.Core.BarItems.LISBarItem item)
        {
            if (!item.Children.Any()) { flattenedBarItems.Add(item); }
            else
            {
                flattenedBarItems.Add(item);
                System.Collections.Generic.Queue<LIS.Express.Core.BarItems.LISBarItem> pending = new System.Collections.Generic.Queue<LIS.Express.Core.BarItems.LISBarItem>();
                item.Children.ForEach(child => pending.Enqueue(child));

                while (pending.Any())
                {
                    var current = pending.Dequeue();
                    flattenedBarItems.Add(current);
                    foreach (var child in current.Children) { pending.Enqueue(child); }
                }
            }

            return this;
        }

        public GridEditor2<TDto> AddColumn<TProperty>(System.Linq.Expressions.Expression<System.Func<TDto, TProperty>> field, System.Action<GridColumnBuilder2<TDto, TProperty>> configure = null, System.Action<object, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs> customRowCellEdit=null, System.Func<TProperty, string> displayFormatter = null, System.Func<TDto, string> rowDisplayText = null, System.Func<TDto, string> tooltipProvider = null)
        #nullable disable
        {
            // configure runs before the checks below, so each subscription reflects the builder
            // properties it set.
            var builder = new GridColumnBuilder2<TDto, TProperty>(field, displayFormatter, null, null, null, null, null, rowDisplayText, true);
            configure?.Invoke(builder);

            // CustomRowCellEdit is a view-wide event, so this handler receives calls for every
            // column, not just this one.
            if (customRowCellEdit != null) GridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(customRowCellEdit);

            // Keyed by the expression path, so a later column on the same path replaces the
            // earlier tooltip provider.
            if (tooltipProvider != null) TooltipProviders[ExpressionHelper.GetExpressionPath<TDto, TProperty>(field)] = tooltipProvider;
            if (displayFormatter != null || rowDisplayText != null) { this.SubscribeCustomDisplayText<TProperty>(builder); }
            if (builder.Validator != null) { this.SubscribeRowValidation<TProperty>(builder); }
            if (builder.PostEditAction != null) { this.SubscribeEditorEvents<TProperty>(builder, builder.PostEditImmediately); }
            if (builder.HighlightFormatter != null) { this.SubscribeRowStyle<TProperty>(builder); }
            if (builder.BorderFormatter != null) { this.SubscribeCustomDraw<TProperty>(builder); }
            if (builder.ReadOnlyWhenCondition != null) { this.SubscribeShownEditor<TProperty>(builder); }
            if (builder.FilterPopupExcelData != null) { this.SubscribeFilterPopup<TProperty>(builder); }

            // An existing column with the builder's name is removed before the new one is added,
            // so adding a field again replaces its column rather than duplicating it.
            var existingColumn = GridView.Columns[builder.Column.Name];
            GridView.Columns.Remove(existingColumn);
            int na = GridView.Columns.Add(builder.Column);

            // Applied after the column is in the view, since the filter refers to it.
            if (builder.DefaultFilterInfo != null) { ApplyDefaultFilter<TProperty>(builder); }
            return this;
        }



#nullable restore
        public GridEditor2<TDto> AttachDisabledCellBehavior(System.Action<DevExpress.Utils.Behaviors.Common.DisabledCellBehavior> configure)
        {
            var behavior = behaviorManager.Attach<DevExpress.Utils.Behaviors.Common.DisabledCellBehavior>(GridView, configure);
            return this;
        }

        public GridEditor2<TDto> RegisterReportAction(MIVITIX.Core.Shared.Enums.ReportTypeEnum reportType, System.Action<MIVITIX.Core.Shared.Enums.ReportTypeEnum> action)
        {
            // Dictionary.Add throws ArgumentException when the report type is already registered.
            reportActions.Add(reportType, action);
            return this;
        }

        public GridEditor2<TDto> AddRowHighlight(System.Linq.Expressions.Expression<System.Func<TDto, bool>> predicate, System.Nullable<System.Drawing.Color> highlightColor = null)
        {
            // Each call adds another painter and handler; a null highlightColor is passed to the
            // painter unchanged.
            var painter = new ScrollAnnotationPainter { Predicate = predicate, HighlightColor = highlightColor };
            GridView.OptionsScrollAnnotations.ShowCustomAnnotations = DevExpress.Utils.DefaultBoolean.True;
            GridView.CustomScrollAnnotation += painter.AnnotateMatchingRows;
            return this;
        }

        #nullable restore
        public void SortByColumn(string fieldName, DevExpress.Data.ColumnSortOrder sortOrder = DevExpress.Data.ColumnSortOrder.Ascending)
        {
            // All existing sorting is cleared first, so only this column sorts. An unknown field
            // name leaves the grid unsorted, and two columns sharing a field name make
            // SingleOrDefault throw.
            GridView.ClearSorting();
            var column = GridView.Columns.SingleOrDefault(gridColumn => gridColumn.FieldName == fieldName);
            if (column == null) return;

            column.SortOrder = sortOrder;
            var sortInfo = GridView.SortInfo.Add(column, column.SortOrder);
            GridControl.RefreshDataSource();
        }

        public GridEditor2<TDto> AddSourceFilter(System.Linq.Expressions.Expression<System.Func<TDto, bool>> filter)
        {
            // A null filter is ignored; filters accumulate across calls.
            if (filter != null) { SourceFilters.Add(filter); }
            return this;
        }
    }
    #nullable restore
}

/*
 * Adds report, export and row-access operations to the entity grid. ShowSelectedReport collects
 * options from a dialog, builds a query restricted to the given ids, hands it to a report builder
 * and shows a modal preview. Most row readers branch on dataSourceType: an in-memory list, a
 * DataTable, or a queryable source whose rows are loaded on demand. The autoLoadEnabled flag is
 * exposed as IsDirty and cleared by MarkClean. Builder-style methods return the grid so calls can
 * be chained.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using DevExpress.Data.Linq;
    using DevExpress.Data.Linq.Helpers;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Core.Extensions;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.Core.BusinessLogic.Archive.Repository;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Reports;
    using MIVITIX.LIS.Reports.Core;

    internal partial class EntityGrid<TEntity, TDTO> : IReportHost, IDisposable, IGridPresenter<TDTO>
        where TEntity : LISEntity
        where TDTO : LISDTO
    {
        private void ShowSelectedReport(Form ownerForm, IEnumerable<int> ids)
        {
            var exportWindow = new CommentDialog3();
            var result = WinFormsHelpers.ShowDialogTracked(exportWindow, ownerForm);
            if (result == DialogResult.Cancel)
            {
                exportWindow.Dispose();
                return;
            }
            // The dialog's values are copied into locals here because the dialog is disposed just
            // below and cannot be read after that.
            var culture = exportWindow.EnteredTitle;
            var hideComments = exportWindow.IsIncluded;
            var selectedParameters = exportWindow.CommentLines;
            exportWindow.Dispose();

            SplashHelper.ShowSplashForm(ownerForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            var sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
            // With no ids the predicate matches every row, so the report covers the whole source.
            // With ids {3, 7}, only rows whose Id is 3 or 7 pass.
            Expression<Func<TDTO, bool>> selectWhere = c => true;
            if (ids.Any())
            {
                selectWhere = c => ids.Contains(c.Id);
            }
            IQueryable filteredSource;
            if (this.dataSourceType == GridDataSourceType.List)
            {
                // A list data source is filtered in memory by the id predicate alone. The grid's
                // ActiveFilterCriteria is not appended on this path.
                if (this.gridControl.DataSource is IList<TDTO> list)
                    filteredSource = list.AsQueryable().Where(selectWhere);
                else
                {
                    var criteriaConverter = new CriteriaToExpressionConverter();
                    // BuildQuery's result goes through queryModifier, then the id predicate. Last,
                    // the grid's active filter is converted to an expression and appended, so the
                    // report matches what the user filtered.
                    filteredSource = queryModifier(BuildQuery()).Where(selectWhere).AppendWhere(
                        criteriaConverter, this.gridView.ActiveFilterCriteria);
                }
            }
            else
            {
                var criteriaConverter = new CriteriaToExpressionConverter();
                filteredSource = queryModifier(this.BuildQuery()).Where(selectWhere).AppendWhere(
                    criteriaConverter, this.gridView.ActiveFilterCriteria);
            }

            var builder = ReportManager.Default.GetBuilderExpress<TDTO>(ReportTypeEnum.LabDataExportWord, ReportFormat.Report);
            try
            {
                builder.AddOwnerParameter("LabDataExport.Caption", culture);
                builder.AddOwnerParameter("LabDataExport.Culture", selectedParameters);
                builder.SetReport(CreateReportTemplate);
                builder.ConfigureFor(filteredSource, sqlProviderService, null, hideComments);
                builder.Build();

                // The splash is closed before the modal preview opens so it does not cover it. The
                // finally block closes it again on every exit, including exceptions thrown while
                // building, and disposes the builder.
                SplashHelper.CloseSplash(true);
                using (var report = new ReportPreviewForm(builder.Report))
                {
                    var dialogResult = WinFormsHelpers.ShowDialogTracked(report, ownerForm);
                    return;
                }
            }
            finally
            {
                SplashHelper.CloseSplash(true);
                builder?.Dispose();
            }
        }

        /// <summary>
        /// rowHandles is only tested for emptiness. If it has any element, the currently selected
        /// rows are exported; otherwise every visible row is. The rows are collected on the calling
        /// thread, and only the Excel export runs on a thread-pool task.
        /// </summary>
        public async void ExportReport(Form ownerForm, IEnumerable<int> rowHandles, string sourceName)
        {
            IList<TDTO> selectedItems;
            if (rowHandles.Any())
            {
                selectedItems = GetRows().ToList();
            }
            else
            {
                selectedItems = GetVisibleRows().ToList();
            }
            await System.Threading.Tasks.Task.Run(() => GridRowsExport.ToExcel(gridView, selectedItems, sourceName));
        }

        /// <summary>
        /// This clears autoLoadEnabled, which is the flag IsDirty reports, and returns the grid for
        /// chaining.
        /// </summary>
        public EntityGrid<TEntity, TDTO> MarkClean()
        {
            autoLoadEnabled = false;
            return this;
        }

        public bool IsDirty
        {
            get
            {
                return autoLoadEnabled;
            }
        }

        /// <summary>
        /// This stores the callback under its report type and returns the grid so registrations can
        /// be chained.
        /// </summary>
        public EntityGrid<TEntity, TDTO> RegisterReportAction(ReportTypeEnum reportTypeEnum, Action<ReportTypeEnum> reportTypeEnumAction)
        {
            reportActions.Add(reportTypeEnum, reportTypeEnumAction);
            return this;
        }

        public void SetRowSelectedHandler(Action<TDTO> action)
        {
            this.RowActivated = action;
        }

        /// <summary>
        /// This only acts when exactly one row is selected. With zero or several selected rows it
        /// returns without invoking RowActivated.
        /// </summary>
        public void ActivateSingleRow()
        {
            if (gridView.GetSelectedRows().Count() != 1)
            {
                return;
            }
            var rowHandle = gridView.GetSelectedRows().Single();
            if (dataSourceType == GridDataSourceType.DataTable)
            {
                // The selected DataRow is converted into a DTO before being passed to the handler.
                var row = DataRowConverter.ConvertRows<TDTO>(gridView.GetSelectedRows().Select(e => gridView.GetDataRow(e)).ToList()).Single();
                RowActivated?.Invoke(row);
                return;
            }
            if (dataSourceType == GridDataSourceType.List)
            {
                var list = gridControl.DataSource as IList<TDTO>;
                // The row handle is a view position, which sorting or filtering can reorder. It is
                // mapped to the index in the underlying list before indexing.
                var dataSourceRowIndex = gridView.GetDataSourceRowIndex(rowHandle);
                var item = list[dataSourceRowIndex];
                RowActivated?.Invoke(item);
                return;
            }
            // For any other source type, the handle and NotifyRowChanged are passed to
            // EnsureRowLoaded instead of reading the row directly.
            gridView.EnsureRowLoaded(rowHandle, NotifyRowChanged);
        }

        public IEnumerable<int> SelectedIds
        {
            // This reads the "Id" cell of each selected data row, drops nulls and casts the rest
            // to int. The cast runs lazily, when the result is enumerated.
            get { return gridView.GetSelectedDataRows().ToList().Select(e => gridView.GetRowCellValue(e, "Id")).Where(e => e != null).Cast<int>(); }
        }

        public IEnumerable<int> VisibleIds
        {
            get
            {
                var criteriaConverter = new CriteriaToExpressionConverter();
                var getData = queryModifier;
                // filterExpressions are applied to baseQuery only when there are any. The result
                // then goes through queryModifier and the grid's active filter, as in the report
                // query.
                var result = !filterExpressions.Any() ? baseQuery : RepositoryHelpers.Where(baseQuery, filterExpressions);
                var query = getData(result).AppendWhere(criteriaConverter, gridView.ActiveFilterCriteria);

                // Only the first sort column is turned into an ORDER BY. For example, sorting by
                // Name descending then Date orders the ids by Name descending only. The query is
                // returned without being executed.
                if (gridView.SortInfo.Count == 0)
                    return ((IQueryable<TDTO>)query).Select(c => c.Id);
                var column = gridView.SortInfo[0].Column;
                var source1 = (IQueryable<TDTO>)query
                    .MakeOrderBy(criteriaConverter, new ServerModeOrderDescriptor(
                        new OperandProperty(column.FieldName), column.SortOrder == ColumnSortOrder.Descending));
                return source1.Select(c => c.Id);
            }
        }

        public IEnumerable<TDTO> GetRows()
        {
            if (dataSourceType == GridDataSourceType.List)
            {
                var selectedItems = gridView.GetSelectedDataRows()
                    .Select(e => gridView.GetRow(e))
                    .Where(e => e != null)
                    .Cast<TDTO>();
                // The list branch returns a lazy sequence that reads the grid each time it is
                // enumerated. The fallback branch materializes a list.
                return selectedItems;
            }
            else if (dataSourceType == GridDataSourceType.DataTable)
            {
                return DataRowConverter.ConvertRows<TDTO>(gridView.GetSelectedRows().Select(e => gridView.GetDataRow(e)).ToList());
            }
            else
                return gridView.GetSelectedRows().Select(e => gridView.GetRow(e))
                    .Where(e => e != null)
                    .Cast<TDTO>().ToList();
        }

        public IEnumerable<TDTO> GetVisibleRows()
        {
            if (dataSourceType == GridDataSourceType.List)
            {
                var list = gridControl.DataSource as IList<TDTO>;
                var result = new List<TDTO>();
                // DataRowCount counts the rows the view currently shows, so this yields the
                // filtered rows in display order, each mapped to its list index.
                for (int i = 0; i < gridView.DataRowCount; i++)
                {
                    var dataSourceRowIndex = gridView.GetDataSourceRowIndex(i);
                    var row = list[dataSourceRowIndex];
                    result.Add(row);
                }
                return result;
            }
            else if (dataSourceType == GridDataSourceType.DataTable)
            {
                // For a DataTable, every row of the table is converted, regardless of any grid
                // filtering. If the data source is not a DataTable, execution falls through to the
                // exception.
                if (gridControl.DataSource is DataTable data)
                    return DataRowConverter.ConvertRows<TDTO>(data.Rows.Cast<DataRow>());
            }
            throw new NotSupportedException();
        }

        public IEnumerable<int> GetRowIds()
        {
            return SelectedIds;
        }

        public void SelectRows(IEnumerable<int> ids)
        {
            var items = gridControl.DataSource as IList<TDTO>;
            // This assumes an IList<TDTO> data source. Each matching row is focused and added to
            // the selection, so focus ends on the last match. Rows that were already selected stay
            // selected.
            for (int i = 0; i < gridView.DataRowCount; i++)
            {
                if (ids.Contains(items[gridView.GetDataSourceRowIndex(i)].Id))
                {
                    gridView.FocusedRowHandle = i;
                    gridView.SelectRow(gridView.FocusedRowHandle);
                }
            }
        }

        public IEnumerable<TValue> GetColumnValues<TValue>(string columnName)
        {
            // Cell values are cast directly, with no conversion, so the column's stored type must
            // match TValue.
            var result = this.gridView.GetSelectedRows().Select(e => this.gridView.GetRowCellValue(e, columnName))
                        .Cast<TValue>();
            return result;
        }

        private void OnInvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            // The error text and window caption come from the event. The dialog is parented to the
            // form that contains the grid control.
            MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted,
           MessageBoxButtons.OK, e.WindowCaption, ControlExtensions.FindParentForm(this.gridControl));
        }

        public EntityGrid<TEntity, TDTO> AddColumnStatus(string GridField, int GridGroupIndex)
        {
            // The status definition and its column list are created on first use.
            if (GridStatus == null)
            {
                GridStatus = new GridDefinition();
                GridStatus.Columns = new List<GridColumn2>();
            }
            // Fields with no matching grid column are skipped without error.
            if (gridView.Columns[GridField] != null)
            {
                GridStatus.Columns.Add(new GridColumn2() { Name = GridField, GroupIndex = GridGroupIndex });
            }
            return this;
        }
    }
}

/*
 * Reacts to grid selection changes by loading or clearing the detail fields, and exports grid rows
 * to an Excel file. With one valid row selected, its Id is read into SelectedEntityId and
 * FillFields loads the detail fields. Zero rows clears the fields and several rows calls
 * FillFieldsWithMeny. The export filters the projection by the given Ids and the grid's active
 * filter, runs the query on a background task and writes only the ungrouped columns.
 * isDataLoading, isFiltering and focusedRowHandle are state shared with the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityGridController<TEntity, TDTO> : IReportableGrid, IDisposable, IGridController<TDTO>
        where TEntity : LISDTO
        where TDTO : LISDTO
    {
        private async void GridView_SelectionChanged(object sender, EventArgs e)
        {
            // A selection raised while data is loading is cleared and the flag reset, so it loads
            // nothing. This path returns before onRowFocused is invoked.
            if (isDataLoading)
            {
                GridView.ClearSelection();
                isDataLoading = false;
                return;
            }

            var selectedRowsCount = GridView.SelectedRowsCount;

            if (selectedRowsCount == 0)
            {
                ClearFields();
            }
            else if (selectedRowsCount > 1)
            {
                IsSelectingRow = true;
                FillFieldsWithMeny();
            }
            else
            {
                // Exactly one row is selected here, so SingleOrDefault yields that row's handle.
                var rowHandle = GridView.GetSelectedRows().SingleOrDefault();

                // Group rows and invalid handles have no entity behind them, so the fields are
                // cleared instead of loaded.
                if (!GridView.IsValidRowHandle(rowHandle) || GridView.IsGroupRow(rowHandle))
                {
                    ClearFields();
                }
                else
                {
                    await LoadDataAsync(rowHandle);

                    if (isFiltering)
                    {
                        isFiltering = false;
                    }

                    // Set only after LoadDataAsync has finished.
                    focusedRowHandle = rowHandle;
                }
            }

            // Called with the count for zero, one or many selected rows.
            onRowFocused?.Invoke(selectedRowsCount);
        }

        private async void ExportGridToExcelAndOpen(IEnumerable<int> selectedRowHandles, string fileName, Form parentForm)
        {
            SplashHelper.ShowSplashForm(parentForm, true, true,
                ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413070), false, false,
                ParentFormState.Locked);

            // The default matches every row, so an empty selectedRowHandles exports every row that
            // passes the grid's active filter.
            Expression<Func<TDTO, bool>> expression = m => true;

            if (selectedRowHandles.Any())
            {
                expression = m => selectedRowHandles.Contains(m.Id);
            }

            var converter = new CriteriaToExpressionConverter();

            using (var basicOperationService = GetService())
            {
                // The active filter criteria become an extra Where, so the export keeps the grid's
                // current filtering.
                var queryableLinq =
                    GetProjection(basicOperationService).Where(expression).AppendWhere(converter, GridView.ActiveFilterCriteria);

                try
                {
                    await Task.Run(async () =>
                    {
                        var results = await queryableLinq.ToListAsync();

                        // Grouped columns (GroupIndex >= 0) are skipped. Headers and body fields
                        // use the same filter and order, so position i in each list is the same
                        // column. A null caption falls back to the field name.
                        var headerColumns = GridView.Columns.Where(c => c.GroupIndex < 0)
                            .Select(c =>
                                c.Caption ?? c.FieldName
                            ).ToList();

                        var bodyColumns = GridView.Columns.Where(c => c.GroupIndex < 0).Select(c => c.FieldName).ToList();

                        OfficeFileApiHelper.ExcelExport<TDTO>(results, headerColumns, bodyColumns, fileName, 150,
                            cellFormatter);
                    });
                }
                catch (System.IO.IOException)
                {
                    MessageDialogs.ShowMessage(Resources.OpenFileError, ReviewStage.Submitted, MessageBoxButtons.OK, "", parentForm);
                }
                catch (UnauthorizedAccessException)
                {
                    MessageDialogs.ShowMessage(Resources.UnauthorizedAccess, ReviewStage.Submitted, MessageBoxButtons.OK, "", parentForm);
                }
                finally
                {
                    // Reached after any outcome of the export, so the splash is always closed.
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async Task RunAllTasksAsync()
        {
            // Loaders run one after another; each starts only once the previous one has completed.
            foreach (var loader in asyncLoaders)
            {
                await loader();
            }
        }

        private async Task LoadDataAsync(int rowHandle)
        {
            // A cell value that isn't an int becomes null here.
            SelectedEntityId = GridView.GetRowCellValue(rowHandle, "Id") as int?;
            await FillFields();
            IsSelectingRow2 = true;
        }
    }
}

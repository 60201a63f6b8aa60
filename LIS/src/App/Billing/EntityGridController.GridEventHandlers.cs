/*
 * Binds the grid either to a list materialized from a service projection or to an instant feedback
 * source that requests a queryable on demand, and handles the grid's load, click, tooltip and
 * report events. In list mode the service lives only for the ToList call. In instant mode
 * OnGetQueryable creates a service and stores it in the event's Tag, and OnDismissQueryable
 * disposes it when the source releases the query. The flags isModified, isFiltering and
 * isDataLoading are shared with the rest of the controller. Mouse-down handling uses
 * focusedRowHandle and the guard checks to decide whether the focus may move.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.Data.Async.Helpers;
    using DevExpress.Data.Linq;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraSplashScreen;

    using LIS.Express.Core.GridEntity2.Enum;
    using LIS.Properties;

    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.Shared.Enums;

    internal partial class EntityGridController<TEntity, TDTO> : IReportableGrid, IDisposable, IGridController<TDTO>
        where TEntity : LISDTO
        where TDTO : LISDTO
    {
        #region Методы

        private void BindGridData()
        {
            if (this.DataSourceType == GridDataSourceType.List)
            {
                // The using block is enough here because ToList runs the query before the service
                // is disposed.
                using (var service = this.GetService())
                {
                    this.GridControl.DataSource = this.GetProjection(service).ToList();
                }
            }
            else
            {
                // With AreSourceRowsThreadSafe set to false, rows reach the UI wrapped in
                // thread-safe proxies, which the tooltip handler unwraps.
                feedbackSource = new EntityInstantFeedbackSource()
                {
                    KeyExpression = nameof(LISDTO.Id),
                    DesignTimeElementType = typeof(TDTO),
                    AreSourceRowsThreadSafe = false
                };

                // The service is not disposed in this method, because the queryable is enumerated
                // later on the source's schedule.
                feedbackSource.GetQueryable += OnGetQueryable;
                feedbackSource.DismissQueryable += OnDismissQueryable;

                GridControl.DataSource = feedbackSource;
            }
        }

        /// <summary>
        /// Picks the first matching route. A registered handler for the report type wins, then
        /// Excel gets its own path, and every other type is built by ReportFactory and shown as a
        /// dialog.
        /// </summary>
        private void PrintReport(
            Form form,
            IEnumerable<int> ids,
            ReportTypeEnum reportType,
            ReportFormat reportFormat,
            Dictionary<string, object> designParams)
        {
            if (this.ReportHandlers != null)
            {
                if (ReportHandlers.ContainsKey(reportType))
                {
                    this.ReportHandlers[reportType](reportType);
                    return;
                }
            }

            if (reportType == ReportTypeEnum.Excel)
            {
                this.HandleExcelReport(form, ids);
                return;
            }

            SplashHelper.ShowSplashForm(form, true, true, string.Empty, string.Empty, false, false, ParentFormState.Locked);
            try
            {
                using (var report = ReportFactory.Instance.CreateReport<int>(ids, reportType, reportFormat, null, null, designParams))
                {
                    // The splash is closed before the modal dialog opens so it does not stay over
                    // the report. The finally block still closes it if creating the report throws.
                    SplashHelper.CloseSplash(true);
                    var result = WinFormsHelpers.ShowDialogTracked(report, form);
                }
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// The service stays alive after this method returns. Tag carries it to OnDismissQueryable,
        /// which disposes it.
        /// </summary>
        private void OnGetQueryable(object sender, GetQueryableEventArgs e)
        {
            var service = this.GetService();
            e.QueryableSource = this.GetProjection(service);
            e.Tag = service;
        }

        /// <summary>
        /// Runs when data finishes loading. After a modification the first row is refocused, then
        /// the AfterLoad callback runs if one is set.
        /// </summary>
        private void OnDataLoaded(object sender, EventArgs e)
        {
            if (this.isModified)
            {
                this.SelectRowByIndex(0);
            }

            if (this.AfterLoad != null)
            {
                this.AfterLoad();
            }
        }

        /// <summary>
        /// Shows the editor's validation error and caption as a message over the form that contains
        /// the grid.
        /// </summary>
        private void OnInvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            DialogResult dialogResult = MessageDialogs.ShowMessage(
                e.ErrorText,
                ReviewStage.Submitted,
                MessageBoxButtons.OK,
                e.WindowCaption,
                ControlExtensions.FindParentForm(this.GridControl),
                Array.Empty<object>());
        }

        /// <summary>
        /// Only clicks on data rows are handled here. Group rows and non-row areas fall through
        /// without any state change.
        /// </summary>
        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = this.GridView.CalcHitInfo(e.Location);
            if (hitInfo.InRow)
            {
                if (!hitInfo.InGroupRow)
                {
                    // Clicking a row other than the focused one while an editability rule blocks
                    // stops here; in selection mode the click is consumed and the ID of the
                    // still-focused row is taken, or null if it has none.
                    if (hitInfo.RowHandle != this.focusedRowHandle && this.HasBlockingGuard())
                    {
                        if (this.IsSelectingRow)
                        {
                            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                            this.SelectedEntityId = this.GridView.GetRowCellValue(
                                this.focusedRowHandle,
                                nameof(LISDTO.Id)) as int?;
                        }

                        return;
                    }

                    // When the activation check returns CommentPermissions.Delete, read-only mode
                    // is switched off before the click proceeds.
                    if (this.RowActivationCheck != null)
                    {
                        if (this.RowActivationCheck() == CommentPermissions.Delete)
                        {
                            this.ReadOnlyChanged(false);
                        }
                    }

                    // Set for every data-row click that gets past the blocking guard.
                    this.isFiltering = true;
                }
            }
        }

        /// <summary>
        /// The Tag holds the service stored by OnGetQueryable. If the Tag is null, nothing is
        /// disposed.
        /// </summary>
        private void OnDismissQueryable(object sender, GetQueryableEventArgs e)
        {
            ((IBasicOperationService<TEntity>)e.Tag)?.Dispose();
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.isDataLoading = true;
        }

        /// <summary>
        /// In list mode the data already exists when the grid is shown, so AfterLoad runs here
        /// instead of waiting for a load event.
        /// </summary>
        private void OnGridShown(object sender, EventArgs e)
        {
            if (this.isModified)
            {
                this.SelectRowByIndex(0);
            }

            if (this.DataSourceType == GridDataSourceType.List)
            {
                if (this.AfterLoad != null)
                {
                    this.AfterLoad();
                }
            }
        }

        /// <summary>
        /// The tooltip object key combines the row handle and the column, so the tooltip refreshes
        /// when the pointer moves to another cell.
        /// </summary>
        private void OnToolTipRequested(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == this.GridControl)
            {
                GridView view = this.GridControl.FocusedView as GridView;
                var hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                // The auto-filter row always gets the search-criteria hint, whatever column is
                // under the pointer.
                if (hitInfo.RowHandle == GridControl.AutoFilterRowHandle)
                {
                    string t = Resources.SearchCriteriaTooltip;
                    string s = $"rowHandle = {hitInfo.RowHandle}; column = {hitInfo.Column}";

                    e.Info = new ToolTipControlInfo(s, t);
                }

                else if (hitInfo.InRowCell)
                {
                    if (this.ColumnTooltipProviders.Keys.Contains(hitInfo.Column.FieldName))
                    {
                        IList<TDTO> listSource = this.GridControl.DataSource as IList<TDTO>;
                        if (listSource != null)
                        {
                            // Row handles follow the current sort and filter, so the handle is
                            // mapped back to an index in the bound list. For example, handle 0
                            // after a descending sort may point to the last list item.
                            int sourceRowIndex = this.GridView.GetDataSourceRowIndex(hitInfo.RowHandle);
                            TDTO entityDTO = listSource[sourceRowIndex];

                            string text = this.ColumnTooltipProviders[hitInfo.Column.FieldName]?.Invoke(entityDTO);
                            string s = $"rowHandle = {hitInfo.RowHandle}; column = {hitInfo.Column}";
                            e.Info = new ToolTipControlInfo(s, text);
                        }
                        else
                        {
                            if (this.GridControl.DataSource is EntityInstantFeedbackSource)
                            {
                                // In instant mode the row may not be fetched yet. EnsureRowLoaded
                                // runs the callback once the row is available.
                                this.GridView.EnsureRowLoaded(hitInfo.RowHandle, row =>
                                {
                                    TDTO dto = row as TDTO;
                                    if (dto == null)
                                    {
                                        // Rows from the instant source come as proxies, so the DTO
                                        // is taken from OriginalRow. A row that is already a TDTO
                                        // gets no tooltip in this branch.
                                        if (row is ReadonlyThreadSafeProxyForObjectFromAnotherThread temp)
                                        {
                                            dto = temp.OriginalRow as TDTO;

                                            if (dto != null)
                                            {
                                                string text = this.ColumnTooltipProviders[hitInfo.Column.FieldName](dto);

                                                string s = $"rowHandle = {hitInfo.RowHandle}; column = {hitInfo.Column}";
                                                e.Info = new ToolTipControlInfo(s, text);
                                            }
                                        }
                                    }

                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Negative indexes are ignored. For index 0, the selection is cleared, visible row 0 is
        /// mapped to its handle, and that row is focused and selected.
        /// </summary>
        protected void SelectRowByIndex(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex > this.GridView.RowCount)
            {
                return;
            }

            this.GridView.ClearSelection();
            int rowHandle = this.GridView.GetRowHandle(rowIndex);
            this.GridView.FocusedRowHandle = rowHandle;
            this.GridView.SelectRow(this.GridView.FocusedRowHandle);
        }

        /// <summary>
        /// Reads the Id cell of the given row handle, boxed as object.
        /// </summary>
        private object GetRowId(int currentRow)
        {
            return this.GridView.GetRowCellValue(currentRow, nameof(LISDTO.Id));
        }

        private object GetRowByHandle(int currentRow)
        {
            return this.GridView.GetRow(currentRow);
        }

        private object GetRowAt(int currentRow)
        {
            return this.GridView.GetRow(currentRow);
        }

        /// <summary>
        /// Uses string.Equals, so the match is ordinal and case-sensitive against gridColumnName.
        /// </summary>
        private bool IsNamedColumn(GridColumn column)
        {
            return column.Name.Equals(this.gridColumnName);
        }

        /// <summary>
        /// Event handler that resizes every column of the view to fit its content.
        /// </summary>
        private void BestFitGridColumns(object sender, EventArgs e)
        {
            this.GridView.BestFitColumns();
        }

        #endregion
    }
}

/*
 * Handles events for a generic DevExpress grid editor: report launching, row selection tracking,
 * cell tooltips, row focusing and in-place editor helpers. Mouse-down and selection-changed
 * handlers share the flags LastRowHandle, RowClickPending, IsSelectingRow and SuppressSelection,
 * and single-row selections end in SelectEntityByRow, which updates SelectedEntityId. RunReport
 * either runs a registered action, runs the dialog-driven report in ShowReport, or asks
 * ReportFactory for a report. Tooltips come from TooltipProviders keyed by column field name, read
 * straight from a list data source or after an asynchronous row load for an instant-feedback
 * source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Core.GridEditEntities;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class GridEditor2<TDto> : IReportableGrid, IDisposable, IGridIndexable, IGridController<TDto>
        where TDto : LISDTO
    {
        /// <summary>
        /// Asks for values in CommentDialog3, then builds a PDF samples-list report over the grid's
        /// query and shows it in a modal preview; cancelling the dialog disposes it and produces no
        /// report.
        /// </summary>
        private void ShowReport(Form owner, IEnumerable<int> ids)
        {
            var editViewForm = new CommentDialog3();
            if (WinFormsHelpers.ShowDialogTracked(editViewForm, owner) == DialogResult.Cancel)
            {
                editViewForm.Dispose();
                return;
            }

            // The dialog's values are copied into locals before it is disposed, because the report
            // parameters need them afterwards.
            var orderNumbers = editViewForm.EnteredTitle;
            var showPreview = editViewForm.IsIncluded;
            var sampleNumbers = editViewForm.CommentLines;
            editViewForm.Dispose();

            SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);

            var sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();

            // The default predicate accepts every entity, so an empty ids sequence reports on the
            // whole query rather than on nothing.
            Expression<Func<TDto, bool>> entityExpression = entity => true;
            if (ids.Any())
            {
                entityExpression = entity => ids.Contains(entity.Id);
            }

            var converter = new CriteriaToExpressionConverter();
            using var dao = CreateOperationService();
            // The grid's active filter criteria are converted through the converter and appended
            // after the id filter, narrowing the query further.
            var query = BuildQuery().Where(entityExpression)
                        .AppendWhere(converter, GridView.ActiveFilterCriteria);

            using var builder = MIVITIX.LIS.Reports.ReportManager.Default
                                    .GetBuilderExpress<TDto>(ReportTypeEnum.SamplesList, ReportFormat.Pdf);
            builder.AddOwnerParameter("printer", orderNumbers);
            builder.AddOwnerParameter("sampleNumber", sampleNumbers);
            builder.SetReport(CreateReport);
            builder.ConfigureFor(query, sqlProviderService, null, showPreview);
            builder.Build();
            // The splash is closed after the report is built and before the modal preview opens.
            SplashHelper.CloseSplash(true);

            using var previewForm = new ReportPreviewForm(builder.Report);
            WinFormsHelpers.ShowDialogTracked(previewForm, owner);
        }

        /// <summary>
        /// Acts only when the focused column is this builder's column; the handler holds the rule,
        /// the grid and the row handle for its RefreshAfterPostEdit callback.
        /// </summary>
        private void LoadFocusedRow<TValue>(GridColumnBuilder2<TDto, TValue> column)
        {
            var handler = new PostEditHandler<TValue> { Rule = column, Grid = this };
            if (GridView.FocusedColumn != handler.Rule.Column)
            {
                return;
            }

            // The row handle is captured now, so the callback run by EnsureRowLoaded refers to the
            // row focused at call time.
            handler.RowHandle = GridView.FocusedRowHandle;
            GridView.EnsureRowLoaded(handler.RowHandle, handler.RefreshAfterPostEdit);
        }

        private void BindDataSource()
        {
            GridControl.DataSource = dataSource;
        }

        /// <summary>
        /// Precedence: a registered action for the report type wins and ignores ids, format and
        /// parameters; Unspecified goes to the dialog-driven ShowReport; any other type is created
        /// by ReportFactory and shown modally, then disposed by the using declaration.
        /// </summary>
        private void RunReport(Form owner, IEnumerable<int> ids, ReportTypeEnum reportInitType,
            ReportFormat format, Dictionary<string, object> parameters)
        {
            if (reportActions?.ContainsKey(reportInitType) == true)
            {
                reportActions[reportInitType](reportInitType);
                return;
            }
            
            if (reportInitType == ReportTypeEnum.Unspecified)
            {
                ShowReport(owner, ids);
                return;
            }
            
            SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            using var result = ReportFactory.Instance.CreateReport<int>(ids, reportInitType, format, null, null, parameters);
          
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(result, owner);
        }

        /// <summary>
        /// The cast with as gives null when the "Id" cell does not hold an int, so SelectedEntityId
        /// can be null.
        /// </summary>
        private void SelectEntityByRow(int rowHandle)
        {
            SelectedEntityId = GridView.GetRowCellValue(rowHandle, "Id") as int?;
            RunLoadActions();
            IsRefreshing = true;
        }

        /// <summary>
        /// When SelectFirstOnLoad is set, the first visible row is focused before BeforeRefresh is
        /// raised.
        /// </summary>
        private void HandleRefresh(object sender, EventArgs e)
        {
            if (SelectFirstOnLoad)
            {
                FocusRow2(0);
            }

            BeforeRefresh?.Invoke();
        }

        /// <summary>
        /// A message is shown only when the exception mode is ThrowException; other modes are not
        /// handled here.
        /// </summary>
        private void HandleInvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            if (e.ExceptionMode == ExceptionMode.ThrowException)
            {
                MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted, MessageBoxButtons.OK, e.WindowCaption,
                    ControlExtensions.FindParentForm(GridControl), Array.Empty<object>());
            }
        }

        /// <summary>
        /// Clicks outside data rows, or on group rows, are ignored. A click on a row other than
        /// LastRowHandle while AnyConditionTrue holds is either swallowed or left alone, depending
        /// on IsSelectingRow.
        /// </summary>
        private void HandleGridMouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = GridView.CalcHitInfo(e.Location);
            if (!hitInfo.InRow) return;
            if (hitInfo.InGroupRow) return;
            if (hitInfo.RowHandle != LastRowHandle)
            {
                if (AnyConditionTrue())
                {
                    if (!IsSelectingRow)
                    {
                        return;
                    }

                    // Marking the event handled stops the view from moving to the clicked row, and
                    // SelectedEntityId is reset to the previous row's id.
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    SelectedEntityId = GridView.GetRowCellValue(LastRowHandle, "Id") as int?;
                    return;
                }
            }


            if (EntityFactory != null)
            {
                // Only a Delete result from EntityFactory triggers RowSelectionRequested(false).
                if (EntityFactory() == CommentPermissions.Delete)
                {
                    RowSelectionRequested(false);
                }
            }

            // RowClickPending stays set until the next valid single-row selection clears it.
            RowClickPending = true;
            
        }

        /// <summary>
        /// SuppressSelection is a one-shot flag set by HandleSuppressSelection: the next selection
        /// change is undone and the flag is reset.
        /// </summary>
        private void HandleSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SuppressSelection)
            {
                GridView.ClearSelection();
                SuppressSelection = false;
                return;
            }
            
            var length = GridView.SelectedRowsCount;
            SelectedCountChanged?.Invoke(length);

            // Zero selected rows calls NotifyRowSelected; more than one sets IsSelectingRow and
            // calls NotifySelectionCleared, and no entity is selected in either case.
            if (length == 0)
            {
                NotifyRowSelected();

                return;
            }

            if (length > 1)
            {
                IsSelectingRow = true;
                NotifySelectionCleared();
                return;
            }

            // With exactly one row selected, SingleOrDefault returns that handle; an invalid or
            // group-row handle leaves LastRowHandle unchanged.
            var rowHandle = GridView.GetSelectedRows().SingleOrDefault();
            if (!GridView.IsValidRowHandle(rowHandle) || GridView.IsGroupRow(rowHandle))
            {
                NotifyRowSelected();
                return;
            }

            SelectEntityByRow(rowHandle);

            if (RowClickPending)
            {
                RowClickPending = false;
            }

            // LastRowHandle records only valid single data rows, and HandleGridMouseDown compares
            // clicks against it.
            LastRowHandle = rowHandle;
        }

        private void HandleGetQueryable(object sender, GetQueryableEventArgs e)
        {
            // The operation service passed in the event's Tag is disposed here; a null Tag is
            // skipped by the null-conditional call.
            IDisposable service = (IBasicOperationService<TDto>)e.Tag;
            service?.Dispose();
        }

        private void HandleSuppressSelection(object sender, EventArgs e)
        {
            SuppressSelection = true;
        }

        private void HandleDataChanged(object sender, EventArgs e)
        {
            if (SelectFirstOnLoad)
            {
                FocusRow2(0);
            }

            // AfterRefresh is raised only for List data sources.
            if (DataSourceType == GridDataSourceType.List)
            {
                AfterRefresh?.Invoke();
            }
        }

        /// <summary>
        /// The auto-filter row gets a fixed search tooltip. Row cells get one only when their
        /// column's field name has a provider in TooltipProviders.
        /// </summary>
        private void HandleTooltipRequest(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var handler = new GridTooltipHandler { Grid = this, ToolTipArgs = e };
            if (handler.ToolTipArgs.SelectedControl != GridControl)
            {
                return;
            }

            var view = GridControl.FocusedView as GridView;
            handler.HitInfo = view.CalcHitInfo(handler.ToolTipArgs.ControlMousePosition);
            if (handler.HitInfo.RowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                string text = LIS.Properties.Resources.SearchCriteriaTooltip;
                // The key is formatted from the row handle and column, so each cell has a distinct
                // tooltip identity.
                string key = string.Format(ResourceStrings.GetString2(6451), handler.HitInfo.RowHandle, handler.HitInfo.Column);
                handler.ToolTipArgs.Info = new ToolTipControlInfo(key, text);
            }

            if (!handler.HitInfo.InRowCell || !TooltipProviders.Keys.Contains(handler.HitInfo.Column.FieldName))
            {
                return;
            }

            if (GridControl.DataSource is IList<TDto> rows)
            {
                // The row handle is mapped to a data source index and checked against the list
                // bounds before the row is passed to the provider.
                int index = GridView.GetDataSourceRowIndex(handler.HitInfo.RowHandle);
                if (index >= 0 && index < rows.Count && rows[index] is TDto row)
                {
                    string text = TooltipProviders[handler.HitInfo.Column.FieldName]?.Invoke(row);
                    string key = string.Format(ResourceStrings.GetString2(6451), handler.HitInfo.RowHandle, handler.HitInfo.Column);
                    handler.ToolTipArgs.Info = new ToolTipControlInfo(key, text);
                }
            }
            else if (GridControl.DataSource is EntityInstantFeedbackSource)
            {
                // Instant-feedback rows may not be loaded yet, so the tooltip is built in
                // BuildTooltip once the row loads.
                GridView.EnsureRowLoaded(handler.HitInfo.RowHandle, handler.BuildTooltip);
            }
        }

        /// <summary>
        /// Negative indexes are ignored. Otherwise the visible index is converted to a row handle,
        /// the selection is cleared, and that row is focused and selected; FocusRow2(0) selects the
        /// first visible row.
        /// </summary>
        protected void FocusRow2(int index)
        {
            if (index < 0 || index > GridView.RowCount)
            {
                return;
            }

            GridView.ClearSelection();
            int rowHandle = GridView.GetRowHandle(index);
            GridView.FocusedRowHandle = rowHandle;
            GridView.SelectRow(GridView.FocusedRowHandle);
        }

        private object GetEntityId(int rowHandle)
        {
            return GridView.GetRowCellValue(rowHandle, "Id");
        }

        private object GetRowByHandle(int rowHandle)
        {
            return GridView.GetRow(rowHandle);
        }

        private bool MatchesColumnName(GridColumn column)
        {
            // Compares the column's Name, not its FieldName, using case-sensitive ordinal string
            // equality.
            return column.Name.Equals(ColumnName);
        }

        private void HandleBestFitColumns(object sender, EventArgs e)
        {
            GridView.BestFitColumns();
        }

        private void HandleDeferredSelectAll(object sender, EventArgs e)
        {
            // BeginInvoke queues SelectAllInEditor to run on the UI thread after the current event
            // handler returns, rather than inside it.
            GridControl.BeginInvoke(new Action(SelectAllInEditor));
        }

        private void SelectAllInEditor()
        {
            GridView.ActiveEditor.SelectAll();
        }
    }
}

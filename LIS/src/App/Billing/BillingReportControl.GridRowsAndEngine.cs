/*
 * Hosts billing report rows in a DevExpress grid inside a user control: it builds and stores a
 * grid engine, answers questions about rows and the selection, walks group rows, and forwards
 * events to delegate fields. Either CreateEngine overload builds the engine over the shared
 * gridControl, gridView and behaviors, runs the caller's settings before initialization, then
 * stores it in Engine. PrintReport, ReloadEngine, ResetEngine, SetExportOptions and
 * SetItemVisibility call Engine without a null check, so a CreateEngine call must come first.
 * ShowStatusForm creates dataContext on first use and embeds this control in it. CloseGridStatus
 * shows dataContext as a dialog, and CloseStatusForm saves the column state and then closes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    internal partial class BillingReportControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Stores the summary map and adds an unbound string column whose cell values
        /// OnCustomColumnData supplies. Each call subscribes the handler and adds a column again,
        /// so calling it twice gives two columns and runs the handler twice per cell.
        /// </summary>
        public void SetSummaryResults(Dictionary<int, SummaryResult> summary)
        {
            SummaryResults = summary;
            gridView.CustomUnboundColumnData += OnCustomColumnData;

            // The new column is placed one slot before the existing reference column. The target
            // index is kept at zero or above, so the new column stays visible.
            // ColumnByName returning null throws here.
            int index = gridView.Columns.ColumnByName(ResourceStrings.GetString2(359118)).VisibleIndex;

            // With the reference column at visible index 3, the new column gets index 2. At index
            // 0 it also gets 0, so it lands in front of the reference column.
            var column = new GridColumn
            {
                Caption = ResourceStrings.GetString2(135036),
                FieldName = ResourceStrings.GetString2(135036),
                UnboundType = DevExpress.Data.UnboundColumnType.String,
                Visible = true,
                VisibleIndex = Math.Max(index - 1, 0),
            };
            gridView.Columns.Add(column);

        }

        /// <summary>
        /// Without selected, it tests SelectedRows with HasDataRow. With selected, it tests
        /// SelectedIds with IsDataRowIndex. Either way, an empty sequence gives false.
        /// </summary>
        public bool HasAnyRows(bool selected = false)
        {
            if (!selected)
            {
                return SelectedRows.Any(HasDataRow);
            }

            return SelectedIds.Any(IsDataRowIndex);
        }

        /// <summary>
        /// Resolves each entry of the chosen sequence to its row object through GetRowObject. It
        /// then reports whether any of them is a NotLoadedObject placeholder from DevExpress's
        /// asynchronous data helpers.
        /// </summary>
        public bool AnyRowMatches(bool selected = false)
        {
            var rows = (selected ? SelectedIds.ToList() : SelectedRows.ToList())
                .Select(GetRowObject).ToList();
            return rows.Any(row => row is NotLoadedObject);
        }

        public void BeginUpdate2()
        {
            gridView.BeginDataUpdate();
        }
        /// <summary>
        /// Does nothing until ShowStatusForm has created dataContext. Column names and group
        /// indexes are captured before the host form is closed, while the grid still holds them.
        /// </summary>
        public void CloseStatusForm()
        {
            if (dataContext is null)
            {
                return;
            }
            SaveGridStatus();
            dataContext.Close();
        }
        /// <summary>
        /// Removes each item matching whereCondition from the data source, or every item when the
        /// condition is null. The matches are copied into a list first, so removing from the same
        /// source does not break the enumeration. Items are removed only when the source is also an
        /// IList of TEntity. A source that is enumerable but not a list is left unchanged.
        /// </summary>
        public void RemoveRows<TEntity>(Func<TEntity, bool> whereCondition = null)
        {
            // If the data source is not an IEnumerable of TEntity this is null, and nothing is
            // removed.
            var gridDataSource = gridView.DataSource as IEnumerable<TEntity>;
            if (gridDataSource == null)
            {
                return;
            }
            if (whereCondition != null)
            {
                gridDataSource = gridDataSource.Where(whereCondition);
            }
            foreach (var item in gridDataSource?.ToList())
            {
                IList<TEntity> gridEditableDataSource = gridView.DataSource as IList<TEntity>;
                if (gridEditableDataSource != null)
                {
                    bool result = gridEditableDataSource.Remove(item);
                }
            }
        }
        public void DeleteSelectedRows3()
        {
            gridView.DeleteSelectedRows();
        }
        /// <summary>
        /// Selects every row of the grid (true) or clears the selection (false).
        /// </summary>
        public void SelectCollectionContainerAll(bool selected)
        {
            if (selected)
            {
                gridView.SelectAll();
            }
            else
            {
                gridView.ClearSelection();
            }
        }

        /// <summary>
        /// Every data row the grid holds, selected or not, as TEntity; rows of another type are
        /// skipped.
        /// </summary>
        public IEnumerable<TEntity> GetItems<TEntity>() where TEntity : LISDTO
        {
            var items = new List<TEntity>();
            // Data row handles run from 0 up to DataRowCount minus one. Group rows have negative
            // handles, so they are never visited.
            for (int rowHandle = 0; rowHandle < gridView.DataRowCount; rowHandle++)
            {
                if (gridView.GetRow(rowHandle) is TEntity item)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Re-reads the rows from the bound source, after they were changed elsewhere.
        /// </summary>
        public void RefreshRows()
        {
            gridView.RefreshData();
        }

        /// <summary>
        /// Columns share the control's width instead of keeping their own widths.
        /// </summary>
        public bool AutoFit
        {
            get => gridView.OptionsView.ColumnAutoWidth;
            set => gridView.OptionsView.ColumnAutoWidth = value;
        }

        /// <summary>
        /// Re-reads the rows after a save; with raiseChanged the selection-changed notification
        /// is raised for the rows now selected.
        /// </summary>
        public void UpdateSelection(bool raiseChanged)
        {
            gridView.RefreshData();
            if (raiseChanged)
            {
                RaiseSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Posts the cell edit in progress into its row before the data is read or updated.
        /// </summary>
        public void SaveChanges()
        {
            // PostEditor pushes the active editor's value into its cell, and UpdateCurrentRow then
            // commits the focused row. In the other order the pending edit would not be included
            // in the commit.
            gridView.PostEditor();
            gridView.UpdateCurrentRow();
        }

        public void DisableRefresh()
        {
            pasteButton.Enabled = false;
        }
        public void EndUpdate3()
        {
            gridView.EndDataUpdate();
        }
        /// <summary>
        /// A null callback throws before any engine exists. The settings callback runs after the
        /// radial menu is attached but before InitializeGrid, so it configures the engine before
        /// the grid is built from it. The row-changed handler is set to UpdateButtonState and
        /// events are wired; only then is the engine stored in Engine and returned.
        /// </summary>
        public EntityGridController<TEntity, TResultTemplate> CreateEngine<TEntity, TResultTemplate>(Action<EntityGridController<TEntity, TResultTemplate>> settings) where TEntity : LISDTO where TResultTemplate : LISDTO
        {
            if (settings is null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(82724));
            }

            var engine = new EntityGridController<TEntity, TResultTemplate>(gridControl, gridView, behaviors);

            engine.AttachRadialMenu(barManager, mainBar);

            settings.Invoke(engine);

            engine.InitializeGrid();
            engine.SetStatus(EntityStatus.Active);
            engine.ApplyReadOnlyOptions();
            printButton.Enabled = false;

            engine.SetRowChangedHandler(UpdateButtonState);
            WireEvents();
            Engine = engine;
            return engine;

        }

        /// <summary>
        /// Follows the same order as the two-type overload. Here the bar manager is set through
        /// SetBarManager, and the view is configured after Initialize. The save button is disabled
        /// as well as the print button.
        /// </summary>
        public GridEditor2<TEntity> CreateEngine<TEntity>(Action<GridEditor2<TEntity>> settings) where TEntity : LISDTO
        {
            if (settings is null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(82724));
            }

            var engine = new GridEditor2<TEntity>(gridControl, gridView, behaviors);

            engine.SetBarManager(barManager, mainBar);

            settings.Invoke(engine);

            engine.Initialize();
            engine.SetStatus(EntityStatus.Active);
            engine.ConfigureView();
            printButton.Enabled = false;
            saveButton.Enabled = false;

            engine.SetRowsChangedHandler(UpdateButtonState);
            WireEvents();
            Engine = engine;
            return engine;

        }
        /// <summary>
        /// Maps each entry of SelectedIds through GetTypedRow. Cast throws InvalidCastException if
        /// a non-null result is not a TEntity.
        /// </summary>
        public IEnumerable<TEntity> GetRows<TEntity>() where TEntity : LISDTO
        {
            return SelectedIds.Select(GetTypedRow<TEntity>).Cast<TEntity>();
        }
        /// <summary>
        /// Adds the row objects under a group row to childlist, descending into nested groups.
        /// Passing a data-row handle adds nothing. Contains compares with Equals, so an object
        /// already in the list is not added twice, but each check scans the whole list.
        /// </summary>
        public void CollectGroupRows(GridView view, int groupRowHandle, ArrayList childlist)
        {
            if (!view.IsGroupRow(groupRowHandle))
                return;
            for (int i = 0, childCount = view.GetChildRowCount(groupRowHandle); i < childCount; i++)
            {
                int childRowHandle = view.GetChildRowHandle(groupRowHandle, i);
                if (view.IsGroupRow(childRowHandle))
                {
                    CollectGroupRows(view, childRowHandle, childlist);
                }
                else
                {
                    var item = view.GetRow(childRowHandle);

                    if (!childlist.Contains(item))
                    {
                        childlist.Add(item);
                    }
                }
            }
        }
        /// <summary>
        /// A data row counts as 1, and a group counts the sum of its children. For example, a group
        /// holding a subgroup of 2 rows plus 3 direct rows gives 2 + 3 = 5.
        /// </summary>
        public int CountGroupRows(GridView view, int groupRowHandle)
        {
            if (!view.IsGroupRow(groupRowHandle))
                return 1;
            var count = 0;

            for (int i = 0, childCount = view.GetChildRowCount(groupRowHandle); i < childCount; i++)
            {
                int childRowHandle = view.GetChildRowHandle(groupRowHandle, i);
                count += CountGroupRows(view, childRowHandle);
            }
            return count;
        }
        /// <summary>
        /// Works like CollectGroupRows but stores row handles instead of row objects. ArrayList
        /// boxes each int, and Contains compares the boxed values with Equals, so no handle is
        /// repeated.
        /// </summary>
        public void CollectUniqueRows(GridView view, int groupRowHandle, ArrayList childlist)
        {
            if (!view.IsGroupRow(groupRowHandle))
                return;
            for (int i = 0, childCount = view.GetChildRowCount(groupRowHandle); i < childCount; i++)
            {
                int childRowHandle = view.GetChildRowHandle(groupRowHandle, i);
                if (view.IsGroupRow(childRowHandle))
                {
                    CollectUniqueRows(view, childRowHandle, childlist);
                }
                else
                {
                    if (!childlist.Contains(childRowHandle))
                    {
                        var x = childlist.Add(childRowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Only rows wrapped in ReadonlyThreadSafeProxyForObjectFromAnotherThread are read, and the
        /// selector runs on the wrapped OriginalRow. Any other row, including null, gives
        /// default(TResult), such as 0 for int. The cast throws if the wrapped row is not a
        /// TEntity.
        /// </summary>
        public TResult GetRowValue<TEntity, TResult>(Func<TEntity, TResult> selector, int rowHandle) where TEntity : class
        {
            if (!(gridView.GetRow(rowHandle) is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy))
            {
                return default(TResult);
            }

            return selector((TEntity)proxy.OriginalRow);
        }
        /// <summary>
        /// Works like GetRows, but reads SelectedRows through GetTypedRowCopy.
        /// </summary>
        public IEnumerable<TEntity> GetSelectedRowObjects<TEntity>() where TEntity : LISDTO
        {
            return SelectedRows.Select(GetTypedRowCopy<TEntity>).Cast<TEntity>();
        }
        /// <summary>
        /// defaultSelectedId, when set, takes precedence over the grid selection. Otherwise only
        /// the first selected handle is used. If nothing is selected, or that row is not a TEntity,
        /// the result is null.
        /// </summary>
        public int? GetSelectedKey<TEntity>(Func<TEntity, int> selector) where TEntity : LISEntity
        {
            if (defaultSelectedId.HasValue)
            {
                return defaultSelectedId.Value;
            }
            if (gridView.SelectedRowsCount > 0)
            {
                var row = gridView.GetRow(gridView.GetSelectedRows()[0]) as TEntity;
                if (row is null)
                {
                    return null;
                }
                return selector(row);
            }
            return null;
        }
        /// <summary>
        /// Selecting one group of 4 rows and 2 separate data rows gives 4 + 1 + 1 = 6. A row that
        /// is selected inside a selected group is counted again.
        /// </summary>
        public int SumSelectedRows(GridView view)
        {
            // Each selected handle is weighted by CountGroupRows, so a selected group contributes
            // its own count rather than 1.
            return view.GetSelectedRows().Sum(rowHandle => CountGroupRows(view, rowHandle));
        }

        /// <summary>
        /// dataContext is reused across calls, so the caption only applies when the form is first
        /// created. A null or empty caption falls back to the parent form's text. The primary bar
        /// button stays hidden while the control is embedded, and CloseGridStatus shows it again.
        /// </summary>
        private void ShowStatusForm(string caption = null)
        {
            if (dataContext is null)
            {
                dataContext = new EmbeddedHostForm
                {
                    CallerForm = ParentForm,
                    Text = !string.IsNullOrEmpty(caption) ? caption : ParentForm?.Text,
                    WindowState = FormWindowState.Maximized
                };
            }
            primaryBarButton.Visibility = BarItemVisibility.Never;
            dataContext.EmbedControl(this);
        }
        public bool IsDataRow2(int rowHandle)
        {

            return gridView.IsDataRow(rowHandle);
        }
        public bool IsGroupRow(int rowHandle)
        {
            return gridView.IsGroupRow(rowHandle);
        }
        public void RaiseSelectionChanged(object sender, EventArgs e)
        {
            if (pageChanged != null)
            {
                pageChanged.Invoke(sender, e);
            }
        }
        /// <summary>
        /// Returns the result of saveRequested, or false when it has no handler. With several
        /// handlers attached, only the last handler's value is returned.
        /// </summary>
        public bool RaiseSelectionChanging(object sender, EventArgs e)
        {
            if (saveRequested != null)
            {
                return saveRequested.Invoke(sender, e);
            }
            return false;
        }
        public void RaiseRowChanged(object sender, StateChangedEventArgs e)
        {
            if (filterApplied != null)
            {
                filterApplied.Invoke(sender, e);
            }
        }
        /// <summary>
        /// Returns the result of closeRequested, or false when it has no handler. With several
        /// handlers, the last one's result wins.
        /// </summary>
        public bool RaiseRowChanging(object sender, EventArgs e)
        {
            if (closeRequested != null)
            {
                return closeRequested.Invoke(sender, e);
            }
            return false;
        }
        /// <summary>
        /// Handlers accumulate, so adding the same action twice makes it run twice.
        /// </summary>
        public void AddDataRefreshedHandler(Action<Dictionary<string, object>> action)
        {
            parametersChangedAction += action;
        }
        /// <summary>
        /// reportGenerated receives the same CancelEventArgs instance, so the caller can read any
        /// Cancel value a handler sets.
        /// </summary>
        public void RaiseClosing(object sender, CancelEventArgs e)
        {
            if (reportGenerated != null)
            {
                reportGenerated.Invoke(sender, e);
            }
        }
        public void PrintReport()
        {
            Engine.PrintReport(ParentForm, ReportType, ReportFormat, OtherReportParams, false);
        }
        /// <summary>
        /// Unlike the other Engine calls here, this one returns quietly when no engine exists.
        /// visible is passed straight to ToggleGrouping.
        /// </summary>
        public void RefreshEngine(bool visible = true)
        {
            var engine = Engine;
            if (engine is null)
            {
                return;
            }
            engine.ToggleGrouping(visible);
        }
        /// <summary>
        /// Calls OpenEngine with this control as the sender and null event args.
        /// </summary>
        public void RefreshGrid()
        {
            OpenEngine(this, null);
        }
        /// <summary>
        /// groups is not read. The grid reloads only when SelectedRows has at least one entry.
        /// </summary>
        public void OnRowsChanged(IEnumerable<object> groups)
        {
            if (!SelectedRows.ToList().Any())
            {
                return;
            }
            RefreshGrid();

        }

        public void ShowItems()
        {
            closeButton.Visibility = BarItemVisibility.Never;
            excelButton.Visibility = BarItemVisibility.Never;
        }
        /// <summary>
        /// Replaces GridStatus with each column's Name and GroupIndex. GroupIndex is -1 for
        /// ungrouped columns, so the grouping is captured but widths and visible order are not.
        /// </summary>
        public void SaveGridStatus()
        {
            GridStatus = new GridDefinition();
            GridStatus.Columns = gridView.Columns.Select(c => new GridColumn2 { Name = c.Name, GroupIndex = c.GroupIndex }).ToList();
        }
        public void ReloadEngine()
        {
            Engine.SaveLayout();
        }
        public void SetExportOptions(bool visible, IEnumerable<string> names)
        {
            Engine.SetColumnsVisible(visible, names);
        }
        public void SetItemVisibility(BarItemVisibility visibility, IEnumerable<string> names)
        {
            Engine.SetBarItemVisibility(visibility, names);
        }
        public void SetXlsxExportOptions(XlsxExportOptionsEx options)
        {
            xlsxExportOptions = options;
        }
        public void SetReportParams(Dictionary<string, object> parameters)
        {
            callbackParams = parameters;
        }
        /// <summary>
        /// caption is not used. dataContext must already exist, so ShowStatusForm has to run first.
        /// The primary button is made visible after the ShowDialogTracked call returns.
        /// </summary>
        public void CloseGridStatus(string caption = null)
        {
            WinFormsHelpers.ShowDialogTracked(dataContext, dataContext.CallerForm);
            primaryBarButton.Visibility = BarItemVisibility.Always;
        }
        public void ResetEngine()
        {
            Engine.ResetColumns();
        }
        /// <summary>
        /// columnIndex indexes the Columns collection, not the visible order, so hidden columns
        /// count toward it.
        /// </summary>
        public void RefreshCell(int columnIndex, int rowHandle)
        {
            gridView.RefreshRowCell(rowHandle, gridView.Columns[columnIndex]);
        }
    }
}

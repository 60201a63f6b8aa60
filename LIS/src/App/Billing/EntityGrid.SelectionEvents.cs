/*
 * Manages row selection, filtering and data-source changes for a DevExpress grid view inside a
 * generic entity grid. Selection events from the view go to OnGridSelectionChanged, which reports
 * the selected count and then takes the cleared, multiple or single-row path. The single-row path
 * caches that row's "Id" value, runs the queued actions and turns on highlighting. The isLoading
 * flag is shared state: it backs HighlightSelection and gates both the cleared callback and the
 * mouse-down guard. Filter expressions collect through WithFilter and SetFilters and are applied
 * in BuildQuery, and AutoInitialize must run before column-filter changes are noticed.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MIVITIX.Core.BusinessLogic.Archive.Repository;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data;
using System.Data;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing
{
    internal partial class EntityGrid<TEntity, TDTO>
        where TEntity : LISEntity
        where TDTO : LISDTO
    {
        public event SelectionChangedHandler SelectionChanged;

        /// <summary>
        /// Reads and writes isLoading directly. The setter reapplies the focus appearance inside
        /// one BeginUpdate/EndUpdate pair, so the view repaints once.
        /// </summary>
        private bool HighlightSelection
        {
            get => isLoading;
            set
            {
                isLoading = value;
                gridView.BeginUpdate();

                // Selection is cleared only when highlighting is turned off; turning it on keeps
                // the current selection.
                if (!isLoading)
                {
                    gridView.ClearSelection();
                }

                // When highlighting is on, the focused row gets full-row focus and keeps its
                // appearance when the grid loses focus. When it is off, no focus rectangle is
                // drawn.
                gridView.FocusRectStyle = isLoading ? DrawFocusRectStyle.RowFullFocus : DrawFocusRectStyle.None;
                gridView.OptionsSelection.EnableAppearanceFocusedRow = isLoading;
                gridView.OptionsSelection.EnableAppearanceHideSelection = isLoading;
                gridView.EndUpdate();

                gridView.GetSelectedRows();
            }
        }

        private bool CanChangeRow()
        {
            // Returns true as soon as any registered guard returns true. With no guards registered
            // it returns false, so OnGridMouseDown never intercepts a click.
            return canExecuteChecks.Any(i => i());
        }

        private void InvokeQueuedActions()
        {
            // Runs the actions added by AddPendingAction in insertion order. CacheRowValue calls
            // this each time a single row is cached.
            foreach (var initializer in initializers)
                initializer();
        }

        private void InvokeDeferredActions()
        {
            // Runs the actions added by AddDeferredAction in insertion order.
            foreach (var postLoadAction in postLoadActions)
                postLoadAction();
        }

        private void OnSelectionCleared()
        {
            // The cleared callback fires only while isLoading is true, which a single-row or
            // multi-row selection sets.
            if (!isLoading)
                return;

            beforeLoad?.Invoke();
        }

        private void OnMultipleSelected()
        {
            onLoaded?.Invoke();
        }

        private bool CanSelectRow(int rowHandle) => true;

        /// <summary>
        /// Returns the associated data source object.
        /// </summary>
        private IQueryable<TEntity> BuildQuery()
        {
            // Applies the whole filter list to the base query. If no base query is set, the result
            // is an empty queryable, never null.
            return baseQuery?.Where(filterExpressions) ?? new List<TEntity>().AsQueryable();
        }

        private void ResetState()
        {
            // -1 means no row is remembered, so any clicked data row counts as a different row in
            // OnGridMouseDown.
            lastRowHandle = -1;
            isLoading = false;
            focusedRowHandle = null;
            // The setter still runs even though isLoading is already false, so the grid selection
            // is cleared and focus styling is switched off.
            HighlightSelection = false;
        }

        private void OnColumnFilterChanged(object sender, EventArgs e)
        {
            // Only a flag is set here; the next selection-changed event consumes it.
            isFilterActive = true;
        }

        /// <summary>
        /// Handles the case when the selection has been changed for the GridView.
        /// </summary>
        private void OnGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // After a column filter change, the first selection event clears the selection and
            // resets the flag. It returns before the count callback or any selection callback
            // runs.
            if (isFilterActive)
            {
                gridView.ClearSelection();
                isFilterActive = false;
                return;
            }

            var selectedCount = gridView.SelectedRowsCount;

            // The count callback runs before branching, so it also reports zero.
            onRowCountChanged?.Invoke(selectedCount);

            // Nothing is selected.
            if (selectedCount == 0)
            {
                OnSelectionCleared();
            }
            // More than one item is selected.
            else if (selectedCount > 1)
            {
                // The flag is set before the callback runs, so HighlightSelection already reads
                // true inside it.
                isLoading = true;
                OnMultipleSelected();
            }
            // 1 item is selected and it can be handled uniquely.
            else
            {
                // Exactly one row is selected here, so SingleOrDefault yields its handle.
                var selectedRowHandle = gridView.GetSelectedRows().SingleOrDefault();

                // Invalid handles and group rows are treated like an empty selection, and no Id is
                // cached for them.
                if (!gridView.IsValidRowHandle(selectedRowHandle) || gridView.IsGroupRow(selectedRowHandle))
                {
                    OnSelectionCleared();

                    return;
                }

                CacheRowValue(selectedRowHandle);

                // OnGridMouseDown compares clicks against this handle to detect a change of row.
                lastRowHandle = selectedRowHandle;
            }

        }

        private void CacheRowValue(int rowHandle)
        {
            // The cached value is null when the "Id" cell is not an int, because the as int? cast
            // returns null.
            focusedRowHandle = gridView.GetRowCellValue(rowHandle, "Id") as int?;

            InvokeQueuedActions();
            // Queued actions run before highlighting is enabled, so inside them HighlightSelection
            // still reports the previous state.
            HighlightSelection = true;
        }

        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            // Calculate Hit information.
            var hit = gridView.CalcHitInfo(e.Location);

            // Clicking on a data row.
            if (hit.InDataRow)
            {
                // Intercepts a click on a different row when a guard returns true and highlighting
                // is on. The click is marked handled and the cached Id is re-read from the
                // previous row. Example: lastRowHandle 3, click row 5, guard true, highlighting
                // on: the click is swallowed and the Id comes from row 3.
                if (hit.RowHandle != lastRowHandle && CanChangeRow())
                {
                    if (HighlightSelection)
                    {
                        DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                        focusedRowHandle = gridView.GetRowCellValue(lastRowHandle, "Id") as int?;
                    }
                }
                else
                {
                    // Otherwise, for a click on the same row or when no guard allows the change,
                    // EditModeChanged receives false if the current row provider reports Delete.
                    if (CurrentRowProvider != null && CurrentRowProvider() == CommentPermissions.Delete)
                    {
                        EditModeChanged.Invoke(false);
                    }
                }
            }
        }

        public bool IsEditing
        {
            // Edit state is stored as the grid's loading-panel visibility.
            get => gridView.LoadingPanelVisible;
            set => gridView.LoadingPanelVisible = value;
        }

        public List<Expression<Func<TEntity, bool>>> Filters => filterExpressions;

        public EntityGrid<TEntity, TDTO> WithFilter(Expression<Func<TEntity, bool>> whereClause)
        {
            // The clause is remembered as the mandatory filter even when it is null. A null clears
            // the clause that SetFilters would re-append.
            currentFilter = whereClause;

            if (whereClause != null)
            {
                filterExpressions.Add(whereClause);
            }

            return this;
        }

        public EntityGrid<TEntity, TDTO> SetFilters(params Expression<Func<TEntity, bool>>[] clauses)
        {
            // Replaces the whole list and skips null clauses, then appends the clause last given
            // to WithFilter. Example: WithFilter(a) then SetFilters(b, null) gives [a, b] and then
            // [b, a].
            filterExpressions.Clear();
            foreach (var clause in clauses.Where(i => i != null))
            {
                filterExpressions.Add(clause);
            }

            // If there is a mandatory clause, apply it.
            if (currentFilter != null)
            {
                filterExpressions.Add(currentFilter);
            }

            return this;
        }

        /// <summary>
        /// Call this to automatically set the grid properties.
        /// </summary>
        public void AutoInitialize()
        {
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsPrint.PrintSelectedRowsOnly = true;
            gridView.OptionsView.RowAutoHeight = true;
            // OnGridSelectionChanged's filter-reset branch depends on this subscription.
            gridView.ColumnFilterChanged += OnColumnFilterChanged;
        }

        public void SetGuard(Func<bool> con)
        {
            // Guards accumulate, and CanChangeRow combines them with a logical OR.
            canExecuteChecks.Add(con);
        }

        public void AddPendingAction(Action v)
        {
            initializers.Add(v);
        }

        public void SetSelectionChangedCallback(Action<int> v)
        {
            onRowCountChanged = v;
        }

        public void SetRowChangedCallback(Action<int> evnt)
        {
            onRowChanged = evnt;
        }

        public void AddDeferredAction(Action v)
        {
            postLoadActions.Add(v);
        }

        public void SetSelectionClearedCallback(Action v)
        {
            beforeLoad = v;
        }

        public void SetMultipleSelectedCallback(Action v)
        {
            onLoaded = v;
        }

        /// <summary>
        /// Holds the "Id" cell value cached from the last single selected row, or null.
        /// </summary>
        public int? CachedValue => focusedRowHandle;

        public void RefreshView2()
        {
            gridView.RefreshData();
        }

        public void Reset2()
        {
            ResetState();
        }

        public void AddRange(IEnumerable<TDTO> rangeToInsert)
        {
            if (dataSourceType == GridDataSourceType.List)
            {
                var source = Grid.DataSource as List<TDTO>;

                // A list source is changed in place, and RefreshData makes the view show the new
                // rows.
                source.AddRange(rangeToInsert);

                View.RefreshData();
            }
            else if (dataSourceType == GridDataSourceType.DataTable)
            {
                if (Grid.DataSource is DataTable dt)
                {
                    // DataTable.Merge updates rows whose primary key matches and adds the rest.
                    dt.Merge(rangeToInsert.ConvertToDataTable());
                }
            }
        }

        public void FilterRows(Predicate<TDTO> v)
        {
            if (dataSourceType == GridDataSourceType.List)
            {
                // Rows are removed from the list in place; DataTable sources are left untouched.
                var removed = (Grid.DataSource as List<TDTO>).RemoveAll(v);

                View.RefreshData();
            }
        }

        public void Lock()
        {
            gridView.ClearSelection();
            // Ends with every row selected. Unlock ends with none selected.
            gridView.SelectAll();
        }

        public void Unlock()
        {
            gridView.ClearSelection();
        }

        public void SortBy(string fieldName, string fieldValue)
        {
            // Sets fieldValue as the named column's filter criteria, replacing any earlier filter
            // on that column.
            gridView.Columns[fieldName].FilterInfo = new ColumnFilterInfo(fieldValue);
        }

        public void SetFieldValue(string field, object value)
        {
            // Loop through the selected rows
            var rows = gridView.GetSelectedRows();
            var fi = gridView.Columns[field];

            // The column is looked up once, so a missing column throws before any row changes.
            if (fi == null)
                throw new Exception(field + " column does not exist");

            foreach (var row in rows)
            {
                gridView.SetRowCellValue(row, fi, value);
            }
        }

        public void ApplyFieldRule(string field, string txt, object value, bool clearOtherFilters = false)
        {
            if (clearOtherFilters)
                gridView.ClearColumnsFilter();

            // Builds the criteria as field = 'value' with txt as display text, and a null txt
            // becomes empty. Example: field "Status" and value 5 give Status = '5'.
            ViewColumnFilterInfo vfc = new ViewColumnFilterInfo(gridView.Columns[field], new ColumnFilterInfo($@"{field} = '{value}'", txt ?? ""));
            var a = gridView.ActiveFilter.Add(vfc);
        }

        public IList<TDTO> GetRowList()
        {
            if (dataSourceType == GridDataSourceType.List)
                return Grid.DataSource as List<TDTO>;

            if (dataSourceType == GridDataSourceType.DataTable)
            {
                if (gridControl.DataSource is DataTable dt)
                    return DataRowConverter.ConvertRows<TDTO>(dt.Select());
            }

            return new List<TDTO>();
        }

        public int GetRowCount()
        {
            return gridView.RowCount;
        }

        public int GetSelectedCount()
        {
            return gridView.SelectedRowsCount;
        }

        public bool IsMultiSelected
        {
            // This reads the grid's selected row count.
            get { return gridView.SelectedRowsCount > 1; }
        }

        public bool IsReadOnly
        {
            // Returns the export-enabled flag.
            get { return isExportEnabled; }
        }

        public GridDataSourceType DataSourceType
        {
            get { return dataSourceType; }
        }

        public void Dispose()
        {
            if (instantFeedbackSource != null)
            {
                // The handler is detached before disposal, so the source no longer calls
                // HandleGetQueryable.
                instantFeedbackSource.GetQueryable -= HandleGetQueryable;
            }

            instantFeedbackSource?.Dispose();

            reportActions?.Clear();
            filterExpressions?.Clear();
            tooltipProviders?.Clear();
            allBarItems?.Clear();
            flatBarItems?.Clear();
            topLevelBarItems?.Clear();

            // References are dropped after the collections are cleared.
            barManager = null;
            mainBar = null;
            allBarItems = null;
            flatBarItems = null;
            topLevelBarItems = null;
            baseQuery = null;
            queryModifier = null;
            EditModeChanged = null;
            CurrentRowProvider = null;
            buildAction = null;
        }

        public void RefreshView()
        {
            // The invalid handle leaves no row focused.
            gridView.FocusedRowHandle = GridControl.InvalidRowHandle;
        }
    }
}

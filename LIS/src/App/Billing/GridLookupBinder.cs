/*
 * Binds a DevExpress SearchLookUpEdit and its grid view to records of type T read from a queryable
 * source. Setup is a fluent chain that must begin with AttachTo, since every other setter reads
 * the editor or view it stores. Initialize applies sorting and starts a background load into
 * _dataSource, and SaveAsync waits for that load, binds the list to the editor and opens the
 * popup. Later calls re-query the source (Reload, RemoveAsync), narrow the loaded list in memory
 * (ApplyFilters) or select rows by Id (LoadDtos). The load methods and the UI methods share
 * _dataSource and _initializationTask.
 */
#region

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

#endregion

namespace App.Billing
{
    internal class GridLookupBinder<T> : IRowSource, IDisposable where T : LISDTO
    {
        #region Fields

        /// <summary>
        /// Full result of the last load, written on a thread-pool thread by PopulateDataSource.
        /// ApplyFilters narrows a copy of it and leaves the list itself whole.
        /// </summary>
        private List<T> _dataSource;
        /// <summary>
        /// Most recent load task. It stays null until Initialize, Reload or RemoveAsync runs, so
        /// SaveAsync must not come before Initialize.
        /// </summary>
        private Task _initializationTask;
        /// <summary>
        /// Query that each load runs. Filters passed to SetSource and ApplyFilter are composed onto
        /// it permanently.
        /// </summary>
        private IQueryable<T> _queryableSource;
        /// <summary>
        /// Extra predicate kept apart from the query and applied afresh on every load.
        /// </summary>
        private Expression<Func<T, bool>> _filterAsync;
        private GridView _gridView;
        private SearchLookUpEdit _searchLookUpEdit;
        private string _autofillColumnName;

        /// <summary>
        /// Caption of the hidden Id column that SortById adds when the view has none.
        /// </summary>
        private const string DatabaseIdName = "Database Id";

        #endregion

        #region Properties

        /// <summary>
        /// True only once the latest load has finished and a list has been bound to the editor.
        /// </summary>
        public bool IsReady => _initializationTask != null && _initializationTask.IsCompleted &&
                                     _searchLookUpEdit.Properties.DataSource != null;

        public int RecordCount => _searchLookUpEdit.Properties.View.DataRowCount;

        /// <summary>
        /// Reads Ids from whatever the view is bound to, or yields nothing when the source is not a
        /// sequence of LISDTO.
        /// </summary>
        public IEnumerable<int> RowIds => _gridView.DataSource is IEnumerable<LISDTO> records
            ? records.Select(e => e.Id)
            : Enumerable.Empty<int>();

        /// <summary>
        /// Maps the selected row handles to their row objects, with duplicates removed.
        /// </summary>
        public IEnumerable<object> Rows =>
            _gridView.GetSelectedRows()
                .Select(e => (T)_gridView.GetRow(e))
                .Distinct()
                .Cast<T>();

        /// <summary>
        /// Yields the Id of each selected row, not its handle, with duplicates removed.
        /// </summary>
        public IEnumerable<int> RowHandles =>
            _gridView.GetSelectedRows()
                .Select(e => ((T)_gridView.GetRow(e)).Id)
                .Distinct();

        /// <summary>
        /// Any non-empty active filter string, such as the one SetStatus adds, counts as a change.
        /// </summary>
        public bool HasChanges => _gridView.ActiveFilterString != String.Empty;

        #endregion

        #region Methods

        public void Initialize()
        {
            // Copies the sort order each column already carries into the view's SortInfo, so
            // columns configured as sorted are actually sorted.
            foreach (var column in _gridView.Columns.Where(e => e.SortOrder != ColumnSortOrder.None)) _gridView.SortInfo.Add(column, column.SortOrder);

            // Runs after the copied sorts, so the descending Id sort is added to them.
            SortById();

            // Only applies the auto-fill column if SetAutoFillColumn named a column that exists.
            // Otherwise the view keeps its default.
            if (_gridView.Columns.Select(e => e.Name).Contains(_autofillColumnName)) _gridView.AutoFillColumn = _gridView.Columns[_autofillColumnName];

            _gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
            // The find panel searches only filterable columns, passed as field names joined by
            // semicolons, for example "Code;Name".
            _gridView.OptionsFind.FindFilterColumns = string.Join(";", _gridView.Columns
                .Where(e => e.OptionsFilter.AllowFilter == true)
                .Select(e => e.FieldName));

            // Resizes the columns to their contents each time the view finishes an asynchronous
            // operation.
            _gridView.AsyncCompleted += (s, e) =>
            {
                _gridView.BestFitColumns();
            };

            // Starts the load in the background. SaveAsync later waits on this task before
            // binding.
            _initializationTask = Task.Run(PopulateDataSource);
        }

        public GridLookupBinder<T> AttachTo(SearchLookUpEdit searchLookUpEditor)
        {
            _searchLookUpEdit = searchLookUpEditor;
            // Binding defaults to the Id property as the value. SetValueMember can override it
            // afterwards.
            _searchLookUpEdit.Properties.ValueMember = nameof(LISDTO.Id);
            _gridView = _searchLookUpEdit.Properties.View;
            return this;
        }

        public GridLookupBinder<T> SetDisplayMember(string displayMember)
        {
            _searchLookUpEdit.Properties.DisplayMember = displayMember;
            return this;
        }
        public GridLookupBinder<T> SetDisplayMember(Expression<Func<T, object>> propertySelector)
        {
            _searchLookUpEdit.Properties.DisplayMember = GetPropertyName(propertySelector);
            return this;
        }

        public GridLookupBinder<T> SetValueMember(string valueMember)
        {
            _searchLookUpEdit.Properties.ValueMember = valueMember;
            return this;
        }
        public GridLookupBinder<T> SetValueMember(Expression<Func<T, object>> propertySelector)
        {
            _searchLookUpEdit.Properties.ValueMember = GetPropertyName(propertySelector);
            return this;
        }

        /// <summary>
        /// Only the optional filter is composed onto the source. extractIdsfrom is not read.
        /// </summary>
        public GridLookupBinder<T> SetSource(IQueryable<T> source, Expression<Func<T, bool>> filter = null, string extractIdsfrom = nameof(LISDTO.Id))
        {
            _queryableSource = source;
            if (filter != null)
            {
                _queryableSource = _queryableSource.Where(filter);
            }

            return this;
        }

        /// <summary>
        /// Stored rather than applied, so it is re-evaluated by each later load.
        /// </summary>
        public GridLookupBinder<T> SetFilter(Expression<Func<T, bool>> filterAsync)
        {
            _filterAsync = filterAsync;
            return this;
        }

        public GridLookupBinder<T> MakeReadOnly()
        {
            _gridView.OptionsBehavior.ReadOnly = true;
            return this;
        }

        public GridLookupBinder<T> AddColumn<U>(
            Expression<Func<T, U>> propertySelector,
            Action<GridColumnBuilder2<T, U>> columnConfiguration = null,
            Action<object, CustomRowCellEditEventArgs> customRowCellEdit = null,
            Func<U, string> customColumnTextDisplay = null,
            Func<T, string> fileValueSelector = null)
        {
            // The builder creates the grid column from the selector. The caller's configuration
            // runs before the column is added to the view.
            var commonCalculatedColumn =
                new GridColumnBuilder2<T, U>(propertySelector, customColumnTextDisplay, null, null, null, null, null, fileValueSelector, true);

            columnConfiguration?.Invoke(commonCalculatedColumn);

            if (customRowCellEdit != null)
            {
                // Attached to the view as a whole, so the handler receives events for every
                // column.
                _gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(customRowCellEdit);
            }

            if (customColumnTextDisplay != null)
            {
                _gridView.CustomColumnDisplayText += (s, e) =>
                {
                    // The handler fires for all columns. Only the column built here gets its text
                    // replaced.
                    if (e.Column != commonCalculatedColumn.Column) return;
                    // Converts the list-source index to a row handle to fetch the row, then gets
                    // the display text from the builder's FieldValueSelector.
                    e.DisplayText = commonCalculatedColumn.FieldValueSelector?.Invoke((T)_gridView.GetRow(_gridView.GetRowHandle(e.ListSourceRowIndex)));
                };
            }

            // Removes any column of the same name first, so calling AddColumn twice for one
            // property replaces the column rather than duplicating it.
            var existingColumn = _gridView.Columns[commonCalculatedColumn.Column.Name];
            _gridView.Columns.Remove(existingColumn);

            int _ = _gridView.Columns.Add(commonCalculatedColumn.Column);

            return this;
        }

        public GridLookupBinder<T> SetMultiSelect(bool isSelectable, GridMultiSelectMode multiSelectMode = GridMultiSelectMode.RowSelect, int checkBoxSelectorColumnWidth = 0, string checkBoxSelectorField = "")
        {
            _gridView.OptionsSelection.MultiSelect = isSelectable;
            _gridView.OptionsSelection.MultiSelectMode = multiSelectMode;
            _gridView.OptionsSelection.CheckBoxSelectorColumnWidth = checkBoxSelectorColumnWidth;
            _gridView.OptionsSelection.CheckBoxSelectorField = checkBoxSelectorField;
            return this;
        }

        public GridLookupBinder<T> SetColumnAutoWidth(bool columnAutoWidth)
        {
            _gridView.OptionsView.ColumnAutoWidth = columnAutoWidth;
            return this;
        }

        public Task SaveAsync()
        {
            // Blocks the calling thread until the load finishes. The returned task is therefore
            // already complete.
            _initializationTask.Wait();

            try
            {
                _searchLookUpEdit.Properties.DataSource = _dataSource;
            }
            catch (Exception e)
            {
                // A failure while binding is logged, and the popup is still initialized and shown.
                LISLogger.WriteErrorLog(e);
            }

            _searchLookUpEdit.ForceInitialize();
            _searchLookUpEdit.ShowPopup();

            return _initializationTask;
        }

        public void Reload()
        {
            // Starts a fresh load from the current query and filter. SaveAsync then waits for it
            // and rebinds.
            _initializationTask = Task.Run(PopulateDataSource);
            Task task = SaveAsync();
        }

        public void Commit()
        {
            // Empties the loaded list and then clears the selection and the find text.
            _dataSource.Clear();
            Detach();
        }

        public Task RemoveAsync(IEnumerable<int> ids)
        {
            // Re-reads only the given Ids from the source and swaps each one into its existing
            // position. For example, Id 5 at index 2 is removed and its fresh copy inserted at
            // index 2, so the order stays the same. Ids not already in the list are skipped.
            _initializationTask = Task.Run(() =>
            {
                var refreshedRecords = _queryableSource.Where(e => ids.Contains(e.Id)).ToList();
                foreach (var refreshedRecord in refreshedRecords)
                {
                    int index = _dataSource.FindIndex(e => e.Id == refreshedRecord.Id);
                    if (index < 0) continue;
                    _dataSource.RemoveAt(index);
                    _dataSource.Insert(index, refreshedRecord);
                }
            });
            // Waits for the replacement before rebinding, so the editor never sees the list
            // partway through an update.
            _initializationTask.Wait();

            _searchLookUpEdit.Properties.DataSource = _dataSource;

            return _initializationTask;
        }

        public GridLookupBinder<T> SetAutoFillColumn(Expression<Func<T, object>> propertySelector)
        {
            _autofillColumnName = GetPropertyName(propertySelector);

            return this;
        }

        public GridLookupBinder<T> ApplyFilter(Expression<Func<T, bool>> filter)
        {
            // Composes onto the stored query, so repeated calls stack. The effect appears only at
            // the next load.
            _queryableSource = _queryableSource.Where(filter);
            
            return this;
        }

        public GridLookupBinder<T> SetRowHighlight(Func<T, bool> ex, Func<T, Color> highlightColor = null)
        {
            // With no predicate, no RowStyle handler is attached at all, so the selection
            // colouring below is not applied either.
            if (ex == null)
            {
                return this;
            }

            _gridView.RowStyle += (sender, e) =>
            {
                // Negative handles are group and special rows, which get no highlight.
                if (e.RowHandle < 0)
                {
                    return;
                }

                if (sender is GridView view)
                {
                    if (!(view.GetRow(e.RowHandle) is T row))
                    {
                        return;
                    }

                    if (ex(row))
                    {
                        // Matching rows get the caller's colour, or red if none is given, at alpha
                        // 150 out of 255.
                        e.Appearance.BackColor = Color.FromArgb(150, highlightColor?.Invoke(row) ?? Color.Red);
                        e.Appearance.ForeColor = Color.White;
                        e.HighPriority = true;
                    }
                }

                // Runs after the highlight, so a selected row's colours override it.
                if (sender is GridView senderView)
                {
                    if (senderView.IsRowSelected(e.RowHandle))
                    {
                        int parentRowHandle = senderView.GetParentRowHandle(e.RowHandle);
                        // Blue for most selected rows. LightSkyBlue only for a data row whose
                        // parent is a selected group row.
                        e.Appearance.BackColor = senderView.IsGroupRow(e.RowHandle) || !senderView.IsGroupRow(parentRowHandle) || !senderView.IsRowSelected(parentRowHandle)
                            ? Color.Blue
                            : Color.LightSkyBlue;
                        e.Appearance.ForeColor = Color.White;
                        e.HighPriority = true;
                    }
                }
            };

            return this;
        }

        public GridLookupBinder<T> SetEditable(bool editable)
        {
            _gridView.OptionsBehavior.Editable = editable;
            return this;
        }

        public IEnumerable<object> BuildRows(IEnumerable<int> databaseIds)
        {
            // The DataSource check only gates the call. The rows come from the full loaded list,
            // even after ApplyFilters has bound a narrower one.
            if (!(_searchLookUpEdit.Properties.DataSource is List<T> dataSource))
            {
                return Enumerable.Empty<object>();
            }

            var filteredData = _dataSource.Where(e => databaseIds.Contains(e.Id));

            return filteredData;
        }

        public IEnumerable<int> FilterIds(IEnumerable<int> databaseIds)
        {
            if (!(_searchLookUpEdit.Properties.DataSource is List<T> dataSource))
            {
                return Enumerable.Empty<int>();
            }

            // Yields the index of each Id in the bound list, or -1 where the Id is absent. The
            // query runs lazily, each time the result is enumerated.
            return databaseIds.Select(databaseId => dataSource.FindIndex(x => x.Id == databaseId));
        }

        public void ApplyFilters(IEnumerable<Expression<Func<T, bool>>> newDataFilter, List<Expression<Func<T, bool>>> existingDataFilter = null)
        {
            // Filters start from the full loaded list each time, so calls replace one another
            // rather than stacking.
            var queryable = _dataSource.AsQueryable();
            foreach (var filter in newDataFilter)
            {
                queryable = queryable.Where(filter);
            }

            var newData = queryable.ToList();
            try
            {
                _searchLookUpEdit.Properties.BeginUpdate();
                _searchLookUpEdit.Properties.DataSource = newData;
            }
            catch (Exception e)
            {
                LISLogger.WriteErrorLog(e);
            }
            finally
            {
                // EndUpdate runs even if binding throws, so the editor is never left in update
                // mode.
                _searchLookUpEdit.Properties.EndUpdate();
            }

            if (existingDataFilter == null)
            {
                return;
            }

            // The existing-data filters select, from the newly bound rows, the rows to pre-select.
            var queryableExist = newData.AsQueryable();
            foreach (var forEx in existingDataFilter)
            {
                queryableExist = queryableExist.Where(forEx);
            }

            var existingData = queryableExist.ToList();

            _gridView.BeginSelection();
            foreach (var newExistingData in existingData)
            {
                // The row's index in the new list is converted to a view row handle, which can
                // differ once the view is sorted.
                int rowHandle = _gridView.GetRowHandle(newData.FindIndex(e => e.Id == newExistingData.Id));
                _gridView.SelectRow(rowHandle);
            }
            _gridView.EndSelection();
        }

        public void SetStatus(EntityStatus entityStatus)
        {
            var c = _gridView.Columns["Status"];
            if (c == null) return;
           
            // Active and Inactive filter on their enum names. Both builds the filter from an empty
            // string instead of a comparison. Any other value throws.
            string status = entityStatus switch
            {
                EntityStatus.Active => EntityStatus.Active.ToString(),
                EntityStatus.Inactive => EntityStatus.Inactive.ToString(),
                EntityStatus.Both => "",
                _ => throw new ArgumentOutOfRangeException(nameof(entityStatus), entityStatus, null)
            };

            var filter = entityStatus == EntityStatus.Both ? new ColumnFilterInfo(status) : new ColumnFilterInfo(new DevExpress.Data.Filtering.BinaryOperator(c.FieldName, status));
            var activeFilter = new ViewColumnFilterInfo(c, filter);

            // The filter is added to the view's active filter, which is what HasChanges looks at.
            _gridView.ActiveFilter.Add(activeFilter);
        }

        public void LoadDtos(IEnumerable<LISDTO> rows)
        {
            // Clears the old selection first, so a null input leaves nothing selected.
            DeselectAll();
            if (rows == null) return;

            if (!(_searchLookUpEdit.Properties.DataSource is List<T> dataSource))
            {
                return;
            }

            // Indexes in the bound list, turned into row handles below so that sorting is
            // respected.
            var rowHandles = rows.Select(row =>
                dataSource.FindIndex(e => e.Id == row.Id));

            // BeginSelection and EndSelection group all the selections into a single update of the
            // view.
            _gridView.BeginSelection();
            foreach (int rowHandle in rowHandles)
            {
                _gridView.SelectRow(_gridView.GetRowHandle(rowHandle));
            }
            _gridView.EndSelection();
        }

        public void Detach()
        {
            DeselectAll();
            // Also clears the text in the find panel.
            _gridView.ClearFindFilter();
        }
        #endregion

        #region HelperMethods

        public void DeselectAll()
        {
            foreach (int rowHandle in _gridView.GetSelectedRows())
            {
                _gridView.UnselectRow(rowHandle);
            }
        }

        public void SortById()
        {
            var column = _gridView.Columns[nameof(LISDTO.Id)];
            if (column == null)
            {
                // Adds a hidden Id column sorted descending when the view lacks one. AddColumn
                // does not run any recursive sorting.
                AddColumn(e => e.Id, idColumn => idColumn
                    .WithCaption(DatabaseIdName)
                    .WithAllowSort(true)
                    .WithSortOrder(ColumnSortOrder.Descending)
                    .WithVisible(false));

                column = _gridView.Columns[nameof(LISDTO.Id)];

                if (column == null)
                {
                    return;
                }
            }

            // Takes the column out of any grouping before it becomes a descending sort key.
            column.GroupIndex = -1;
            var sortInfo = _gridView.SortInfo.Add(column, ColumnSortOrder.Descending);
        }

        private void PopulateDataSource()
        {
            // Works on a local copy of the query, so the stored query never gains _filterAsync and
            // it is not applied twice.
            var t = _queryableSource;

            if (_filterAsync != null)
            {
                t = t.Where(_filterAsync);
            }

            // Runs the query here, on the worker thread. The materialized list replaces the
            // previous _dataSource.
            _dataSource = t.ToList();
        }

        // Selectors on value-type properties, such as e => e.Id, box the value; the shared helper
        // unwraps that Convert node. Selectors that are not a property give an empty string.
        private static string GetPropertyName<TKey>(Expression<Func<TKey, object>> expression) =>
            MIVITIX.Core.Shared.Utils.TypeUtils.GetPropertyName<TKey>(expression);

        public void Dispose()
        {
            // Empties the loaded list and drops the query and filter, so the binder cannot load
            // again afterwards.
            _dataSource?.Clear();
            _queryableSource = null;
            _filterAsync = null;
        }

        #endregion
    }
}

/*
 * Wraps a DevExpress SearchLookUpEdit so that rows of one DTO type can be listed, filtered,
 * highlighted and picked. Attach binds the control and its grid view and must come first, since
 * every setter writes to them; SetSource and the column and option setters follow, and Show then
 * sorts by id and starts a background load of the query into an in-memory list. The loaded list is
 * bound to the control only when SaveAsync, ReorderAsync, FilterByIds or Clear3 waits for that
 * load task. Selection helpers turn the grid's selected rows back into ids, entities or a
 * re-filtered query.
 */
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class LookupEditor<TDto> : IEntityEditor, IDisposable where TDto : LISDTO
    {
        #region Private Members
        /// <summary>
        /// In-memory cache filled by LoadQueryableData on a worker thread; the control's DataSource
        /// points at it or at a filtered copy of it.
        /// </summary>
        private List<TDto> mLookUpDataSource;
        /// <summary>
        /// The most recent background load or reorder; callers Wait on it before binding the cache,
        /// so it is null until Show, ReorderAsync or Clear3 runs.
        /// </summary>
        private Task mGridEditLoadTask;
        /// <summary>
        /// Base query, narrowed by SetSource's expression and by each Filter call; SetFilter's
        /// expression is kept apart in mDataFilter and added only when the query runs.
        /// </summary>
        private IQueryable<TDto> mDataQuery;
        private Expression<Func<TDto, bool>> mDataFilter;
        private GridView mGridView;
        private SearchLookUpEdit mControl;
        /// <summary>
        /// Column name that Show makes the grid's AutoFillColumn, if such a column exists by then.
        /// </summary>
        private string mColumnToAutoSize;

        private const string mDefaultDatabaseIdGridColumnDisplayColumnName = "Database Id";
        private IUnitOfWork mUnitOfWork;
        #endregion

        #region Constructor methods

        public LookupEditor()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// True only once a load or reorder task has finished and some data source is bound;
        /// FilterByIds uses it to decide whether to wait and bind first.
        /// </summary>
        public bool HasChanges => mGridEditLoadTask != null && mGridEditLoadTask.IsCompleted && mControl.Properties.DataSource != null;

        public object DataSource
        {
            // Looks up the whole row object whose key, as set by the value member, equals the
            // current EditValue.
            get
            {
                object selectedValue = mControl.EditValue;
                return mControl.Properties.GetRowByKeyValue(selectedValue);
            }
        }

        public object Tag
        {
            get => mControl.EditValue;
            set => mControl.EditValue = value;
        }

        /// <summary>
        /// Needs Attach first; the load runs on the thread pool and nothing is bound here. Each
        /// call also adds another AsyncCompleted handler that best-fits the columns.
        /// </summary>
        public void Show()
        {
            SortById();

            if (mGridView.Columns.Select(column => column.Name).Contains(mColumnToAutoSize))
                mGridView.AutoFillColumn = mGridView.Columns[mColumnToAutoSize];

            mGridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
            // The find panel searches only columns that allow filtering, given as field names
            // joined by semicolons, e.g. "Name;Code".
            mGridView.OptionsFind.FindFilterColumns = String.Join
                (
                    ";",
                    ((mGridView.Columns.Where(column => column.OptionsFilter.AllowFilter).Select(column => column.FieldName)).ToArray())
                );
            mGridView.AsyncCompleted += (o, e) => mGridView.BestFitColumns();
            mGridEditLoadTask = Task.Run(() => LoadQueryableData());
        }

        /// <summary>
        /// Sets the value member to "Database Id" by default; a later SetValueMember call replaces
        /// it.
        /// </summary>
        public LookupEditor<TDto> Attach(SearchLookUpEdit searchLookUp)
        {
            mControl = searchLookUp;
            mControl.Properties.ValueMember = mDefaultDatabaseIdGridColumnDisplayColumnName;

            mGridView = mControl.Properties.View;
            return this;
        }

        public LookupEditor<TDto> SetDisplayMember(string displayMember)
        {
            mControl.Properties.DisplayMember = displayMember;

            return this;
        }

        public LookupEditor<TDto> SetValueMember(string valueMember)
        {
            mControl.Properties.ValueMember = valueMember;
            return this;
        }

        /// <summary>
        /// A non-null expression is composed onto the query at once, so it is part of every later
        /// load and of GetSelectedItems.
        /// </summary>
        public LookupEditor<TDto> SetSource(IQueryable<TDto> queryable, Expression<Func<TDto, bool>> expression = null, string idPropertyName = "Id")
        {
            mDataQuery = queryable;

            if (expression != null)
                mDataQuery = mDataQuery.Where(expression);

            return this;
        }

        /// <summary>
        /// Stored, not applied: LoadQueryableData and GetSelectedItems each add it to the query
        /// when they run, so the newest call wins.
        /// </summary>
        public LookupEditor<TDto> SetFilter(Expression<Func<TDto, bool>> expression)
        {
            mDataFilter = expression;

            return this;
        }

        public LookupEditor<TDto> MakeReadOnly()
        {
            mGridView.OptionsBehavior.ReadOnly = true;

            return this;
        }

        /// <summary>
        /// Builds a column from the selector, lets the optional callback set caption, sort and
        /// visibility, wires optional grid events, then puts the column in the grid in place of any
        /// column that already has its name.
        /// </summary>
        public LookupEditor<TDto> AddColumn<TReturn>
        (
            Expression<Func<TDto, TReturn>> fieldValueSelector,
            Action<GridColumnBuilder2<TDto, TReturn>> columnBuilder = null,
            Action<object, CustomRowCellEditEventArgs> repositoryGetEditWhenItemValueChangedCallback = null,
            Func<TReturn, string> customColumnDisplayTextCallback = null,
            Func<TDto, string> customDisplayColumnDisplayTextKeySelector = null
        )
        {
            GridColumnBuilder2<TDto, TReturn> builder = new GridColumnBuilder2<TDto, TReturn>
            (
                fieldValueSelector,
                customColumnDisplayTextCallback,
                null,
                null,
                null,
                null,
                null,
                customDisplayColumnDisplayTextKeySelector,
                true
            );

            columnBuilder?.Invoke(builder);

            if (repositoryGetEditWhenItemValueChangedCallback != null)
            {
                // This handler is attached to the whole view, so it sees cell-edit requests for
                // every column, not only this one.
                mGridView.CustomRowCellEdit += repositoryGetEditWhenItemValueChangedCallback.Invoke;
            }

            if (customColumnDisplayTextCallback != null)
            {
                mGridView.CustomColumnDisplayText += (o, e) =>
                {
                    // Only this column's text is replaced; the row comes from the list index of
                    // the event, converted to a grid row handle.
                    if (e.Column == builder.Column)
                        e.DisplayText = builder.FieldValueSelector?.Invoke((TDto)mGridView.GetRow(mGridView.GetRowHandle(e.ListSourceRowIndex)));
                };
            }


            GridColumn column = mGridView.Columns[builder.Column.Name];
            mGridView.Columns.Remove(column);

            var asd = mGridView.Columns.Add(builder.Column);

            return this;
        }

        public LookupEditor<TDto> SetMultiSelect(bool multiSelect, GridMultiSelectMode gridMultiSelectMode = GridMultiSelectMode.RowSelect)
        {
            mGridView.OptionsSelection.MultiSelect = multiSelect;
            mGridView.OptionsSelection.MultiSelectMode = gridMultiSelectMode;
            return this;
        }

        public LookupEditor<TDto> SetColumnAutoWidth(bool columnAutoWidth)
        {
            mGridView.OptionsView.ColumnAutoWidth = columnAutoWidth;
            return this;
        }
        public LookupEditor<TDto> SetAutoFillColumn(string columnName)
        {
            mColumnToAutoSize = columnName;

            return this;
        }
        /// <summary>
        /// Unlike SetFilter, this narrows mDataQuery itself, so repeated calls stack as AND
        /// conditions that later calls cannot undo.
        /// </summary>
        public LookupEditor<TDto> Filter(Expression<Func<TDto, bool>> expression)
        {
            mDataQuery = mDataQuery.Where(expression);
            return this;
        }

        /// <summary>
        /// A null predicate leaves the grid unstyled. Highlighted rows get the callback colour at
        /// alpha 150 (red when no colour callback is given) with white text; selection colours are
        /// applied afterwards, so they win.
        /// </summary>
        public LookupEditor<TDto> SetRowHighlight(Func<TDto, bool> isSpecialCallback, Func<TDto, Color> colorCallback = null)
        {
            if (isSpecialCallback == null)
                return this;
            mGridView.RowStyle += (o, e) =>
            {
                // Negative handles are group rows, which carry no DTO to test.
                if (e.RowHandle < 0) return;
                if (!(o is GridView gv))
                    return;
                TDto dataRow = (TDto)gv.GetRow(e.RowHandle);

                if (dataRow == null)
                    return;
                if (isSpecialCallback(dataRow))
                {
                    e.Appearance.BackColor = Color.FromArgb(150, colorCallback?.Invoke(dataRow) ?? Color.Red);
                    e.Appearance.ForeColor = Color.White;
                    e.HighPriority = true;
                }
                if (gv.IsRowSelected(e.RowHandle))
                {
                    int parentRowHandle = gv.GetParentRowHandle(e.RowHandle);
                    // Blue for a selected group row, or for a selected row whose parent is not a
                    // selected group; a selected data row inside a selected group gets
                    // LightSkyBlue, so the two levels stay apart.
                    e.Appearance.BackColor = gv.IsGroupRow(e.RowHandle) || !gv.IsGroupRow(parentRowHandle) || !gv.IsRowSelected(parentRowHandle)
                        ? Color.Blue
                        : Color.LightSkyBlue;
                    e.Appearance.ForeColor = Color.White;
                    e.HighPriority = true;
                }
            };
            return this;
        }

        public LookupEditor<TDto> SetEditable(bool editable)
        {
            mGridView.OptionsBehavior.Editable = editable;
            return this;
        }

        /// <summary>
        /// Blocks the caller until the load ends, then binds the full cache; the task it returns
        /// has already finished.
        /// </summary>
        public Task SaveAsync()
        {
            mGridEditLoadTask.Wait();
            mControl.Properties.DataSource = mLookUpDataSource;
            return mGridEditLoadTask;
        }

        /// <summary>
        /// Binds a filtered copy; the cache itself is untouched, so a later SaveAsync binds every
        /// row again.
        /// </summary>
        public async Task FilterItemsAsync(Func<TDto, bool> filter)
        {
            mControl.Properties.DataSource = await Task.Run(() => mLookUpDataSource.Where(filter).ToList());
        }

        /// <summary>
        /// Re-queries the rows with the given ids and writes each one back at the index its old
        /// copy held, so refreshed rows keep their place in the list. The call blocks until done
        /// before binding.
        /// </summary>
        public Task ReorderAsync(IEnumerable<int> ids)
        {
            mGridEditLoadTask = Task.Run(() =>
            {
                foreach (TDto dataRow in mDataQuery.Where(row => ids.Contains(row.Id)).ToList())
                {
                    int index = mLookUpDataSource.FindIndex(item => item.Id == dataRow.Id);
                    mLookUpDataSource.RemoveAt(index);
                    mLookUpDataSource.Insert(index, dataRow);
                }
            });
            mGridEditLoadTask.Wait();
            mControl.Properties.DataSource = mLookUpDataSource;
            return mGridEditLoadTask;
        }

        /// <summary>
        /// Binds the cache first unless a finished load is already bound. The result is lazy over
        /// the cache, so it reflects later changes to that list.
        /// </summary>
        public IEnumerable<object> FilterByIds(IEnumerable<int> ids)
        {
            if (!HasChanges)
            {
                mGridEditLoadTask.Wait();
                mControl.Properties.DataSource = mLookUpDataSource;
            }
            return mLookUpDataSource.Where(dataRow => ids.Contains(dataRow.Id));
        }

        public void Refresh()
        {
            mControl.EditValue = null;
        }

        public void ClearDataSource()
        {
            mControl.Properties.DataSource = null;
        }

        /// <summary>
        /// Runs synchronously in effect, because SaveAsync waits on the new load before binding.
        /// </summary>
        public void Clear3() // Loads data onto the memory cache for faster access of the user.
        {
            mGridEditLoadTask = Task.Run(() => LoadQueryableData());
            SaveAsync();
        }

        /// <summary>
        /// A grid without an "Active" column is left as is. E.g. Inactive adds the criterion
        /// "[Active] = false"; Both adds an empty criterion.
        /// </summary>
        public void SetStatus(EntityStatus entityStatus)
        {
            GridColumn statusColumn = mGridView.Columns[nameof(LISDTO.Active)];
            if (statusColumn == null)
            {
                return;
            }

            string statusComparisonString;
            switch (entityStatus)
            {
                case EntityStatus.Active:
                {
                    statusComparisonString = "[Active] = true";
                    break;
                }

                case EntityStatus.Inactive:
                {
                    statusComparisonString = "[Active] = false";
                    break;
                }

                case EntityStatus.Both:
                    statusComparisonString = "";
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(entityStatus), entityStatus, null);
            }

            ColumnFilterInfo columnFilterInfo = new ColumnFilterInfo(statusComparisonString);
            ViewColumnFilterInfo viewColumnFilterInfo = new ViewColumnFilterInfo(statusColumn, columnFilterInfo);
            mGridView.ActiveFilter.Add(viewColumnFilterInfo);
        }

        /// <summary>
        /// True whenever the grid has any active filter string at all, e.g. after
        /// SetStatus(Active).
        /// </summary>
        public bool IsValid()
        {
            return mGridView.ActiveFilterString != "";
        }

        /// <summary>
        /// Adds a hidden, descending "Id" column when none is found under "Database Id". If the
        /// lookup still fails after adding, no sort is set.
        /// </summary>
        public void SortById()
        {
            GridColumn column = mGridView.Columns[mDefaultDatabaseIdGridColumnDisplayColumnName];

            if (column == null)
            {
                AddColumn
                (
                    fieldValueSelector: row => row.Id,
                    columnBuilder: columnBuilder =>
                    {
                        columnBuilder
                            .WithCaption(nameof(LISDTO.Id))
                            .WithAllowSort(true)
                            .WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending)
                            .WithVisible(false);
                    }
                );

                column = mGridView.Columns[mDefaultDatabaseIdGridColumnDisplayColumnName];

                if (column == null)
                    return;
            }

            // Ungrouping the column keeps it as a plain sort key rather than a group level.
            column.GroupIndex = -1;
            mGridView.SortInfo.Add(column, DevExpress.Data.ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Maps each selected row handle to its DTO's Id in selection order.
        /// </summary>
        public IEnumerable<int> SelectedIds2 => mGridView.GetSelectedRows().Select(rowHandle => ((TDto)mGridView.GetRow(rowHandle)).Id);
        public IEnumerable<int> SelectedIds
        {
            get
            {
                return SelectedIds2;
            }
        }

        public IEnumerable<TDto> SelectedEntities => mGridView.GetSelectedRows().Select(rowHandle => (TDto)mGridView.GetRow(rowHandle));

        /// <summary>
        /// Rebuilds the selection as a query on the source rather than handing back grid rows, so
        /// the caller can keep composing on it.
        /// </summary>
        public IEnumerable<TDto> GetSelectedItems(Expression<Func<TDto, bool>> expression)
        {
            // Ids of the selected rows, matched against the ids of the re-run query.
            var selectedRowIds = SelectedIds2.ToList();
            DevExpress.Data.Linq.CriteriaToExpressionConverter converter = new DevExpress.Data.Linq.CriteriaToExpressionConverter();

            // The grid's active filter and its first sort column are applied to the query, so the
            // query's row order matches the grid's. Without a sort column the query is left
            // unordered.
            var columnFilteredQuery = mDataQuery.AppendWhere(converter, mGridView.ActiveFilterCriteria);
            var columnSortFilterColumn = mGridView.SortInfo.Count > 0 ? mGridView.SortInfo[0].Column : null;

            var filteredSortedQuery = columnSortFilterColumn == null ? (IQueryable<TDto>)columnFilteredQuery : (IQueryable<TDto>)columnFilteredQuery.MakeOrderBy
                (
                    converter,
                    new DevExpress.Data.ServerModeOrderDescriptor
                    (
                        new DevExpress.Data.Filtering.OperandProperty(columnSortFilterColumn.FieldName),
                        columnSortFilterColumn.SortOrder == DevExpress.Data.ColumnSortOrder.Descending)
                );

            // Both expressions are added after ordering, so they narrow the rows but leave the
            // order alone.
            if (mDataFilter != null)
                filteredSortedQuery = filteredSortedQuery.Where(mDataFilter);

            if (expression != null)
                filteredSortedQuery = filteredSortedQuery.Where(expression);

            // With every visible row selected, the id restriction is dropped; e.g. 5 of 5 selected
            // returns the whole filtered query, rows the grid never loaded included.
            if (mGridView.SelectedRowsCount == mGridView.DataRowCount)
                return filteredSortedQuery;

            return filteredSortedQuery.Where(row => selectedRowIds.Contains(row.Id));

        }
        /// <summary>
        /// Throws if no load has ever filled the cache, because the list is then null.
        /// </summary>
        public void ClearItems()
        {
            mLookUpDataSource.Clear();
            Refresh();
        }

        public void Cancel()
        {
            // Removes every grid column, including the hidden id column, so the next Show's
            // SortById adds it again.
            mGridView?.Columns?.Clear();
        }

        public void ClearSelection5()
        {
            mGridView.ClearSelection();
        }
        #endregion

        #region Overrided Methods

        /// <summary>
        /// Empties the cache and drops the query and filter; the control and grid view are left
        /// attached.
        /// </summary>
        public void Dispose()
        {
            mLookUpDataSource?.Clear();
            _ = mDataFilter = null;
            _ = mDataQuery = null;
            (mUnitOfWork as IDisposable)?.Dispose();
        }

        #endregion

        #region Private Methods

        private void LoadQueryableData()
        {
            // With no source set, the cache keeps its prior value, null if nothing was ever
            // loaded.
            if (mDataQuery == null)
            {
                return;
            }
            var queryableData = mDataQuery;

            if (mDataFilter != null)
                queryableData = queryableData.Where(mDataFilter);

            // ToList runs the query right here on the worker thread, adding mDataFilter when one
            // is set.
            mLookUpDataSource = queryableData.ToList(); //Load the data onto the memory
        }

        #endregion
    }
}

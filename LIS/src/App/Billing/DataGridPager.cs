/*
 * Binds a WinForms DataGridView to a paged, filtered and sortable query of TEntity. Columns
 * registered through AddColumn or AddComboColumn get keys counted from 0, and per key the class
 * keeps sort, format, custom-cell and value-changed delegates; those keys are looked up as grid
 * column indexes, so they match only after Rollback has added the columns in key order.
 * SetDataSource stores the base query, and every page load runs SetIndex then BindData, which
 * applies both filter lists, OrderBy and the clicked column's sort before asking a Pager for one
 * page. Grid event handlers format cells, colour rows, show tooltips and forward selection and
 * mouse-up events.
 */
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Pagination;
using MIVITIX.LIS.Core.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace App.Billing
{
    internal class DataGridPager<TEntity> : ISelectionState, IDisposable where TEntity : class
    {
        private readonly DataGridView _dataGridView;

        /// <summary>
        /// Key given to the most recently registered column; it starts at -1, so the first
        /// AddColumn or AddComboColumn call uses key 0.
        /// </summary>
        private int _col1;
        /// <summary>
        /// Index of the column the user last sorted by, or -1 when BindData should use only the
        /// default pager without a column sort.
        /// </summary>
        private int _col2;
        /// <summary>
        /// Rows per page, passed to GetPage; it starts at 0 and is set through CurrentIndex.
        /// </summary>
        private int _pageSize;
        /// <summary>
        /// True while SetIndex rebinds, so that RealSelectionChanged swallows selection changes
        /// that still leave rows selected.
        /// </summary>
        private bool _cancelRaiseEvent;
        private SortingDirection _sortingDirection;

        private readonly IDictionary<int, DataGridViewColumn> _listViewColumns;

        /// <summary>
        /// Per column key, a formatter that takes the row entity and the column's DataPropertyName
        /// and returns display text; used by DataGridView_CellFormatting.
        /// </summary>
        private readonly IDictionary<int, Func<TEntity, string, string>> _dicFormatColumn;
        /// <summary>
        /// Per column key, a delegate that orders the query by that column in the given direction
        /// and wraps it in a pager; BindData calls the entry for _col2.
        /// </summary>
        private readonly IDictionary<int, Func<IQueryable<TEntity>, SortingDirection, IPager<TEntity>>> _columnsOrder;
        private Dictionary<DataGridViewColumn, Func<TEntity, string>> _cellToolTips;

        /// <summary>
        /// Filters added by AddFilter; BindData concatenates them with _filters, and ClearFilters
        /// empties only this list.
        /// </summary>
        private readonly ICollection<Expression<Func<TEntity, bool>>> _columnFilters;
        private ICollection<Expression<Func<TEntity, bool>>> _filters;

        private readonly Func<IQueryable<TEntity>, IPager<TEntity>> _defaultPager;

        private Expression<Func<TEntity, object>> _orderBy;

        private IPage<TEntity> _page;
        private IQueryable<TEntity> _query;

        private Func<TEntity, bool> _highlightFunc;
        private Func<TEntity, Color> _highlightStyle;
        private readonly Dictionary<int, Func<TEntity, DataGridViewCell>> _customFormats;
        private readonly Dictionary<int, Action> _onValueChanged;

        /// <summary>
        /// Set by RealSelectionChanged and consumed by the next cell click, so the click handler
        /// can tell whether that click changed the selection.
        /// </summary>
        private bool _IsUsersChangedSelection;
        private bool _IsUsersCellClick;

        private bool _isSelecting;

        public event EventHandler Opened;
        public event EventHandler Closed;
        public event RequestHandler StateChanged;

        private readonly List<Action<object>> _eventOnCellClick;

        private int _selectedRowIndex;

        /// <summary>
        /// Hooks every grid event this class handles, so the grid must outlive the pager; Dispose
        /// detaches the column-header handler.
        /// </summary>
        public DataGridPager(DataGridView dataGridView)
        {
            if (dataGridView == null) throw new ArgumentNullException(nameof(dataGridView));

            _dataGridView = dataGridView;
            _dataGridView.SelectionChanged += RealSelectionChanged;
            _dataGridView.CellMouseUp += DataGridView_CellMouseUp;
            _dataGridView.CellClick += _dataGridView_CellClick;
            _dataGridView.CellFormatting += DataGridView_CellFormatting;
            _dataGridView.RowsAdded += DataGridView_RowsAdded;
            _dataGridView.CellMouseEnter += DataGridView_CellMouseEnter;
            _dataGridView.CellValueChanged += DataGridView_CellValueChanged;
            _dataGridView.DataBindingComplete += _dataGridView_DataBindingComplete;
            _dataGridView.ColumnHeaderMouseClick += DataGridView_ColumnHeaderMouseClick;
            _customFormats = new Dictionary<int, Func<TEntity, DataGridViewCell>>();
            _onValueChanged = new Dictionary<int, Action>();
            _col1 = -1;
            _col2 = -1;
            _listViewColumns = new Dictionary<int, DataGridViewColumn>();
            _dicFormatColumn = new Dictionary<int, Func<TEntity, string, string>>();
            _columnsOrder = new Dictionary<int, Func<IQueryable<TEntity>, SortingDirection, IPager<TEntity>>>();
            _columnFilters = new List<Expression<Func<TEntity, bool>>>();
            _filters = new List<Expression<Func<TEntity, bool>>>();
            _defaultPager = q => new Pager<TEntity>(q);
            _eventOnCellClick = new List<Action<object>>(10);
            // -1 means no row is selected; ClearSelectionState restores this value.
            SelectedRowIndex = -1;
            _isSelecting = false;
        }

        public Expression<Func<TEntity, object>> OrderBy
        {
            get
            {
                return _orderBy;
            }
            set
            {
                _orderBy = value;
            }
        }

        /// <summary>
        /// First click on a sortable header sorts that column ascending, and each further click on
        /// the same column flips the direction. For example, clicking column 2 three times gives
        /// ascending, descending, ascending. Clicking another column restarts at ascending. The
        /// glyph is updated and page 0 is reloaded, because the old page index does not carry over
        /// to a new order.
        /// </summary>
        private void DataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var column = _dataGridView.Columns[e.ColumnIndex];
            if (column.SortMode == DataGridViewColumnSortMode.NotSortable) return;

            if (_col2 != e.ColumnIndex)
            {
                _sortingDirection = SortingDirection.Ascending;
                _col2 = e.ColumnIndex;
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            else
            {
                _sortingDirection = _sortingDirection == SortingDirection.Descending ? SortingDirection.Ascending : SortingDirection.Descending;
            }

            column.HeaderCell.SortGlyphDirection = _sortingDirection == SortingDirection.Descending ? SortOrder.Descending : SortOrder.Ascending;
            SetIndex(0);
        }

        /// <summary>
        /// Marks a selection as in progress, then runs the mouse-up handlers through SelectTheRow;
        /// if that reports failure, the selection state is reset to no row.
        /// </summary>
        private void DosomethingOnMouseClick(DataGridViewCellMouseEventArgs e, bool calledByColumnHeaderMouseClick = false)
        {
            _isSelecting = true;

            if (!SelectTheRow(e, calledByColumnHeaderMouseClick))
            {
                SelectedRowIndex = -1;
                _isSelecting = false;
            }
        }

        /// <summary>
        /// Shows the wait cursor while the registered mouse-up handlers run; the finally block
        /// restores the default cursor even when a handler throws.
        /// </summary>
        private bool SelectTheRow(DataGridViewCellMouseEventArgs e, bool calledByColumnHeaderMouseClick = false)
        {
            _dataGridView.Cursor = Cursors.WaitCursor;
            try
            {
                RaiseDataGridClickEvent(e);
            }
            finally
            {
                _dataGridView.Cursor = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Runs the action registered for this column in AddComboColumn only when the column and
        /// row are in range and the row is bound to a TEntity. The action gets no arguments, so it
        /// must read the changed value itself.
        /// </summary>
        private void DataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_dataGridView == null || _dataGridView.ColumnCount <= e.ColumnIndex) return;
            if (!_onValueChanged.TryGetValue(e.ColumnIndex, out var updateBindingEntity)) return;
            if (_dataGridView == null || _dataGridView.RowCount <= e.RowIndex) return;
            if (!(_dataGridView.Rows[e.RowIndex].DataBoundItem is TEntity)) return;

            updateBindingEntity();
        }

        /// <summary>
        /// RowIndex -1 is the column header row, so header clicks reach only
        /// DataGridView_ColumnHeaderMouseClick and not the mouse-up handlers.
        /// </summary>
        private void DataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1) return;
            DosomethingOnMouseClick(e, true);
        }

        /// <summary>
        /// These four properties expose, in order, the current page's PageIndex, RowStartIndex,
        /// RowEndIndex and PageCount. Each is null until a page has been bound or after ClearData.
        /// </summary>
        public int? FirstId
        {
            get { return _page?.PageIndex; }
        }

        public int? LastId
        {
            get { return _page?.RowStartIndex; }
        }

        public int? ParentId
        {
            get { return _page?.RowEndIndex; }
        }

        public int? TargetId
        {
            get { return _page?.PageCount; }
        }

        /// <summary>
        /// Item count reported by the current page, or 0 when no page is loaded.
        /// </summary>
        public int Count => _page?.ItemsCount ?? 0;

        /// <summary>
        /// Gets or sets the page size. Setting the same value does nothing and a negative value
        /// throws. Any other value raises Opened but does not reload the grid, so callers rebind
        /// through SetIndex or Validate to apply it.
        /// </summary>
        public int CurrentIndex
        {
            get { return _pageSize; }
            set
            {
                if (_pageSize == value) return;

                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }

                _pageSize = value;

                Opened?.Invoke(this, new EventArgs());
            }
        }

        public DataGridViewColumnCollection Columns => _dataGridView.Columns;

        /// <summary>
        /// Order matters here: the suppress flag is set before BindData, Closed is raised, and the
        /// selection is cleared before the flag is reset. Selection changes caused by the rebind
        /// are therefore dropped, unless they leave zero rows selected, in which case StateChanged
        /// still reports 0.
        /// </summary>
        public void SetIndex(int page)
        {
            _cancelRaiseEvent = true;

            BindData(page);

            if (Closed != null)
            {
                Closed(this, new EventArgs());
            }
            ClearGridSelection();
            _cancelRaiseEvent = false;
        }

        public void Open()
        {
            SetIndex(0);
        }

        /// <summary>
        /// Steps one page back. For example, PageIndex 3 loads page 2; on page 0, or with no page
        /// loaded, nothing happens.
        /// </summary>
        public void Close()
        {
            if (_page != null)
            {
                if (_page.PageIndex > 0)
                {
                    SetIndex(_page.PageIndex - 1);
                }
            }
        }

        /// <summary>
        /// Steps one page forward while a next page exists. For example, PageIndex 3 with PageCount
        /// 5 loads page 4; on page 4 nothing happens.
        /// </summary>
        public void Submit()
        {
            if (_page != null)
            {
                if (_page.PageIndex + 1 < _page.PageCount)
                {
                    SetIndex(_page.PageIndex + 1);
                }
            }
        }

        /// <summary>
        /// Jumps to the last page, for example index 4 when PageCount is 5; without a loaded page
        /// it does nothing.
        /// </summary>
        public void Refresh()
        {
            if (_page != null)
            {
                SetIndex(_page.PageCount - 1);
            }
        }

        /// <summary>
        /// Builds a column from the property expression and registers it under the next key. It
        /// also registers an optional tooltip and formatter and a sort delegate on the same
        /// property. The column appears in the grid only after Rollback. Returns this, so calls can
        /// be chained.
        /// </summary>
        public DataGridPager<TEntity> AddColumn<TProperty>(Expression<Func<TEntity, TProperty>> propertyExpression, Action<GridColumnBuilder<TEntity, TProperty>> optionsCallback = null, Func<TProperty, string> formatFunc = null, Func<TEntity, string> cellToolTipFunc = null, Func<TEntity, string> textFunc = null)
        {
            var opts = new GridColumnBuilder<TEntity, TProperty>(propertyExpression, ReportFormat2.Pdf, null, textFunc, null, null);

            optionsCallback?.Invoke(opts);
            _col1++;
            // The options callback has already run, so its settings are included in the built
            // column.
            DataGridViewColumn columnTypes = opts.Build();
            _listViewColumns.Add(_col1, columnTypes);
            SetDataGridColumnToolTip(cellToolTipFunc, columnTypes);
            if (formatFunc != null)
            {
                _dicFormatColumn.Add(_col1, UseFuncFormatValueUsedInColumnByRow(formatFunc));
            }

            _columnsOrder.Add(_col1, (q, sortDirection) =>
            {
                if (sortDirection == SortingDirection.Descending)
                {
                    return _defaultPager(q.OrderByDescending(propertyExpression));
                }

                return _defaultPager(q.OrderBy(propertyExpression));
            });

            return this;
        }

        public DataGridPager<TEntity> SetOrderBy(Expression<Func<TEntity, object>> propertyExpression)
        {
            OrderBy = propertyExpression;
            return this;
        }

        /// <summary>
        /// Like AddColumn, but the column type, formatter, custom cell factory and combo item
        /// source go to the builder. A custom cell factory is also stored for
        /// DataGridView_RowsAdded, and the clicked action for DataGridView_CellValueChanged, both
        /// under the same key.
        /// </summary>
        public DataGridPager<TEntity> AddComboColumn<TProperty>(Expression<Func<TEntity, TProperty>> propertyExpression, Action<GridColumnBuilder<TEntity, TProperty>> optionsCallback = null, Func<TProperty, string> formatFunc = null, Func<TEntity, string> cellToolTipFunc = null, ReportFormat2 columnType = ReportFormat2.Pdf, Func<TEntity, string> textFunc = null, Func<TEntity, DataGridViewCell> customFormats = null, Func<IEnumerable<TProperty>> comboItemGenerator = null, Action clicked = null)
        {
            // The Excel column type needs an item generator, so a missing one fails here instead
            // of when the column is built.
            if (columnType == ReportFormat2.Excel)
            {
                if (comboItemGenerator == null)
                {
                    throw new ArgumentNullException(nameof(comboItemGenerator), Resources.ItemGeneratorRequiredIfCombo);
                }
            }

            var opts = new GridColumnBuilder<TEntity, TProperty>(propertyExpression, columnType, formatFunc, textFunc, customFormats, comboItemGenerator);

            optionsCallback?.Invoke(opts);
            _col1++;
            DataGridViewColumn columnTypes = opts.Build();
            _listViewColumns.Add(_col1, columnTypes);
            if (customFormats != null)
            {
                _customFormats.Add(_col1, customFormats);
            }

            if (clicked != null)
            {
                _onValueChanged.Add(_col1, clicked);
            }

            SetDataGridColumnToolTip(cellToolTipFunc, columnTypes);
            if (formatFunc != null)
            {
                _dicFormatColumn.Add(_col1, UseFuncFormatValueUsedInColumnByRow(formatFunc));
            }
            _columnsOrder.Add(_col1, (q, sortDirection) =>
            {
                if (sortDirection == SortingDirection.Descending)
                {
                    return _defaultPager(q.OrderByDescending(propertyExpression));
                }

                return _defaultPager(q.OrderBy(propertyExpression));
            });

            return this;
        }

        /// <summary>
        /// Stores the tooltip function keyed by the column object itself and rewrites the header
        /// through a resource format string. ShowToolTip later finds the function only when the
        /// grid holds this same column instance.
        /// </summary>
        private void SetDataGridColumnToolTip(Func<TEntity, string> cellToolTipFunc, DataGridViewColumn c)
        {
            if (cellToolTipFunc != null)
            {
                if (_cellToolTips == null)
                    _cellToolTips = new Dictionary<DataGridViewColumn, Func<TEntity, string>>();
                _cellToolTips[c] = cellToolTipFunc;
                var headerText = c.HeaderText;
                var newHeaderText = string.Format(Resources.DisabledToolTipHeader, headerText);
                c.HeaderText = newHeaderText;
            }
        }

        /// <summary>
        /// Return the bound items of the selected rows, or of all rows, cast to the requested type.
        /// The casts are deferred, so a wrong type throws only while the result is enumerated.
        /// </summary>
        public IEnumerable<TU> GetItems<TU>()
        {
            return _dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Cast<TU>();
        }

        public IEnumerable<TEntity> GetItems()
        {
            return _dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Cast<TEntity>();
        }

        public IEnumerable<TEntity> GetAllItems()
        {
            return _dataGridView.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Cast<TEntity>();
        }

        public IEnumerable<TU> GetAllItems<TU>()
        {
            return _dataGridView.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Cast<TU>();
        }

        public IEnumerable<TU> SelectItems<TU>(Func<TEntity, TU> val)
        {
            return GetItems().Select(val);
        }

        /// <summary>
        /// Adds a filter that BindData combines with the extra filters on the next page load; a
        /// null filter is rejected at once.
        /// </summary>
        public void AddFilter(Expression<Func<TEntity, bool>> func)
        {
            if (func == null)
            {
                throw new ArgumentNullException(nameof(func));
            }
            _columnFilters.Add(func);
        }

        public void ClearFilters()
        {
            _columnFilters.Clear();
        }

        /// <summary>
        /// A plain sequence is wrapped with AsQueryable, so filters, ordering and paging then run
        /// in memory over it.
        /// </summary>
        public void SetDataSource(IEnumerable<TEntity> query)
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }

            _query = query.AsQueryable();
        }

        public void SetDataSource(IQueryable<TEntity> query)
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }

            _query = query;
        }

        /// <summary>
        /// Materialises the base query without filters, ordering or paging; before SetDataSource,
        /// or after ClearData, the source is null and ToList throws.
        /// </summary>
        public IEnumerable<TEntity> GetDataSourceItems()
        {
            return _query.ToList();
        }

        /// <summary>
        ///     Clear query information.
        /// </summary>
        public void ClearData()
        {
            _query = null;
            _page = null;
        }

        /// <summary>
        /// Selects every row in the grid; it neither prints nor loads anything.
        /// </summary>
        public void Print()
        {
            _dataGridView.SelectAll();
        }

        /// <summary>
        /// Clears the grid selection; it does not export any data.
        /// </summary>
        public void Export()
        {
            _dataGridView.ClearSelection();
        }

        /// <summary>
        /// Reloads the current page, or page 0 when nothing is loaded yet, for example after a
        /// filter or page size change.
        /// </summary>
        public void Validate()
        {
            int page = _page == null ? 0 : _page.PageIndex;
            SetIndex(page);
        }
        /// <summary>
        /// Rebuilds the grid's columns from the registered column list; it must run after the
        /// columns are added and before binding so that column indexes equal the stored keys.
        /// </summary>
        public void Rollback()
        {
            AddColumnDisableSelect();
            _BindingPager();
        }


        private void AddColumnDisableSelect()
        {
        }
        /// <summary>
        /// Drops the user's column sort and reloads page 0; the OrderBy expression still applies.
        /// </summary>
        public void Commit()
        {
            _col2 = -1;
            SetIndex(0);
        }

        /// <summary>
        /// Columns are added in ascending key order, so each grid column index equals the key its
        /// delegates were stored under.
        /// </summary>
        private void _BindingPager()
        {
            _dataGridView.Columns.Clear();

            foreach (var item in _listViewColumns.OrderBy(c => c.Key))
            {
                _dataGridView.Columns.Add(item.Value);
            }
        }

        public void ClearGridSelection()
        {
            _dataGridView.ClearSelection();
        }

        /// <summary>
        /// Detaches the column-header click handler from the grid.
        /// </summary>
        public void Dispose()
        {
            _dataGridView.ColumnHeaderMouseClick -= DataGridView_ColumnHeaderMouseClick;
        }

        /// <summary>
        /// Lazily turns each grid row into a ViewColumnsGrid. Cell j is written to the property
        /// whose name comes from formatting a resource string with j + 1, so the first cell maps to
        /// number 1. Cells without a matching property are skipped, and values are stored as
        /// strings.
        /// </summary>
        public IEnumerable<ViewColumnsGrid> ReadViewColumns()
        {
            for (var i = 0; i < _dataGridView.RowCount; i++)
            {
                var viewColumns = new ViewColumnsGrid();
                var row = _dataGridView.Rows[i];
                for (var j = 0; j < row.Cells.Count; j++)
                {
                    var value = row.Cells[j].Value;
                    var propertyName = string.Format(ResourceStrings.GetString2(389799), j + 1);
                    var property = viewColumns.GetType().GetProperty(propertyName);
                    if (property != null)
                    {
                        property.SetValue(viewColumns, value as string ?? value?.ToString(), null);
                    }
                }

                yield return viewColumns;
            }
        }

        /// <summary>
        /// Does nothing unless the grid is bound through a BindingSource, and clears the grid when
        /// no query is set. Column filters and extra filters are combined by ExpressionCombiner.And
        /// into one predicate. OrderBy is applied next, and then the clicked column's sort
        /// delegate, if any, wraps the query in a pager. GetPage receives the requested index and
        /// _pageSize.
        /// </summary>
        private void BindData(int page)
        {
            var bindingSource = _dataGridView.DataSource as BindingSource;
            if (bindingSource == null) return;

            if (_query == null)
            {
                bindingSource.DataSource = null;
                return;
            }

            var filters = _columnFilters.Concat(_filters).ToList();
            var query = filters.Any() ? _query.Where(ExpressionCombiner.And(filters)) : _query;
            if (OrderBy != null)
            {
                query = query.OrderBy(OrderBy);
            }

            var pager = _col2 >= 0 ? _columnsOrder[_col2](query, _sortingDirection) : _defaultPager(query);
            _page = pager.GetPage(page, _pageSize);

            // The source is reset to null first, so the old rows are dropped; an empty or missing
            // page leaves the grid unbound instead of showing an empty page.
            bindingSource.DataSource = null;
            bindingSource.DataSource = _page != null && _page.ItemsCount > 0 ? _page : null;
        }

        /// <summary>
        /// Walks a dotted property path by reflection, one segment at a time. For example, "A.B"
        /// reads property A of the item, then property B of that value. A null item, a null
        /// intermediate value or a missing property yields default(T); an empty path throws.
        /// </summary>
        private static T GetValueFromObject<T>(TEntity item, String keyAccess)
        {
            if (item == null) return default(T);
            if (String.IsNullOrEmpty(keyAccess)) throw new ArgumentNullException(nameof(keyAccess));

            var parts = keyAccess.Split('.');
            object o = item;

            foreach (var p in parts)
            {
                if (o == null) return default(T);
                var t = o.GetType();
                var prop = t.GetProperty(p);
                if (prop == null) return default(T);
                o = prop.GetValue(o, null);
            }
            return (T)o;
        }

        /// <summary>
        /// Wraps a typed formatter so it can run on a row and a property path. A null value gives
        /// an empty string. For a value-type TProperty a missing value comes back as default, such
        /// as 0, and is still formatted.
        /// </summary>
        private static Func<TEntity, string, string> UseFuncFormatValueUsedInColumnByRow<TProperty>(Func<TProperty, string> formatFunc)
        {
            return (s, key) =>
            {
                var value = GetValueFromObject<TProperty>(s, key);
                return value != null ? formatFunc(value) : string.Empty;
            };
        }

        private void ShowToolTip(DataGridViewCellEventArgs e)
        {
            DataGridViewColumn column = _dataGridView.Columns[e.ColumnIndex];
            if (_cellToolTips == null || _cellToolTips.Count == 0 || _cellToolTips.ContainsKey(column) != true) return;

            var item = _dataGridView.Rows[e.RowIndex].DataBoundItem as TEntity;
            if (item == null) return;

            var text = _cellToolTips[column].Invoke(item);
            var cell = _dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (cell == null) return;

            cell.ToolTipText = text;
        }

        /// <summary>
        /// When rows remain selected during a SetIndex rebind, the change is ignored. Otherwise the
        /// flag for the next cell click is set and StateChanged receives the selected-row count.
        /// </summary>
        private void RealSelectionChanged(object sender, EventArgs e)
        {
            if (_cancelRaiseEvent)
                if (_dataGridView.SelectedRows.Count > 0)
                    return;
            _IsUsersChangedSelection = true;
            if (StateChanged == null) return;
            var args = new SelectedRowsEventArgs(_dataGridView.SelectedRows.Count);

            StateChanged(args);
        }

        /// <summary>
        /// A click that did not first change the selection, such as clicking an already selected
        /// row, clears the selection. That click also sets the flag, so the next click does not
        /// clear it again.
        /// </summary>
        private void _dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_IsUsersChangedSelection)
            {
                _IsUsersChangedSelection = false;
            }
            else
            {
                _dataGridView.ClearSelection();
                _IsUsersChangedSelection = true;
            }
        }

        /// <summary>
        /// Replaces each displayed value with text read from the bound entity by the column's
        /// DataPropertyName. A formatter registered for the column index is used when present;
        /// otherwise the raw value at that path is shown. Rows without a bound item and unbound
        /// columns keep the grid's value.
        /// </summary>
        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var currentDataGridView = sender as DataGridView;
            if (currentDataGridView == null) return;

            var row = currentDataGridView.Rows[e.RowIndex];
            var c = currentDataGridView.Columns[e.ColumnIndex];

            if (row.DataBoundItem == null || string.IsNullOrEmpty(c.DataPropertyName)) return;
            e.Value = _dicFormatColumn.TryGetValue(e.ColumnIndex, out var funcFormat) ?
                funcFormat(row.DataBoundItem as TEntity, c.DataPropertyName)
                : GetValueFromObject<object>(row.DataBoundItem as TEntity, c.DataPropertyName);
        }

        /// <summary>
        /// Passing null keeps any earlier highlight settings; without a style function, matching
        /// rows get Tomato. The colours are applied only as rows are added, so rows already shown
        /// keep their current colours.
        /// </summary>
        public DataGridPager<TEntity> HighlightRows(Func<TEntity, bool> highlightFunc, Func<TEntity, Color> highlightStyle = null)
        {
            if (highlightFunc == null) return this;
            _highlightFunc = highlightFunc;
            _highlightStyle = highlightStyle ?? (r => Color.Tomato);
            return this;
        }

        /// <summary>
        /// Colours each new row: highlighted rows use the style colour, and others alternate by
        /// absolute row index. For example, row 4 is white and row 5 is light grey (240, 240, 240).
        /// Custom cell factories may replace a cell, and the replacement is read-only when its Tag
        /// equals the read-only resource tag. The background is applied after the replacement so
        /// the new cell gets it too.
        /// </summary>
        private void DataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (var k = 0; k < e.RowCount; k++)
            {
                var i = e.RowIndex + k;

                var row = (TEntity)_dataGridView.Rows[i].DataBoundItem;
                var backgroundColor = _highlightFunc != null && _highlightFunc(row)
                    ? _highlightStyle(row)
                    : (e.RowIndex + k) % 2 == 0 ? Color.White : Color.FromArgb(255, 240, 240, 240);

                for (var j = 0; j < _dataGridView.Columns.Count; j++)
                {
                    if (_customFormats.TryGetValue(j, out var func))
                    {
                        var cell = func(row);
                        if (cell != null)
                        {
                            _dataGridView.Rows[i].Cells[j] = cell;
                            var tag = cell.Tag as string;
                            cell.ReadOnly = tag != null && tag == Resources.Tag_ReadOnly;
                        }
                    }

                    _dataGridView.Rows[i].Cells[j].Style.BackColor = backgroundColor;
                }
            }
        }

        /// <summary>
        /// Mouse-enter also fires for header cells and out-of-range positions; only real data cells
        /// get a tooltip.
        /// </summary>
        private void DataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _dataGridView.RowCount
                               || e.ColumnIndex < 0 || e.ColumnIndex >= _dataGridView.ColumnCount)
                return;

            ShowToolTip(e);
        }

        /// <summary>
        /// Every rebind leaves the grid with no selected row.
        /// </summary>
        private void _dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            _dataGridView.ClearSelection();
        }

        /// <summary>
        /// Replaces the extra filter list with a new list holding the old and the given filters; a
        /// null argument throws from Concat.
        /// </summary>
        public void AddExtraFilters(List<Expression<Func<TEntity, bool>>> filters)
        {
            _filters = _filters.Concat(filters).ToList();
        }

        public void ClearExtraFilters()
        {
            _filters.Clear();
        }

        public void AddExtraFilter(Expression<Func<TEntity, bool>> filter)
        {
            _filters.Add(filter);
        }

        /// <summary>
        /// List removal compares expressions by reference, so only the same expression instance
        /// that was added is removed; a separately built identical lambda is not.
        /// </summary>
        public bool RemoveExtraFilter(Expression<Func<TEntity, bool>> filter)
        {
            return _filters.Remove(filter);
        }

        public int SelectedRowIndex
        {
            get
            {
                return _selectedRowIndex;
            }
            set
            {
                _selectedRowIndex = value;
            }
        }

        public void ResetSelection()
        {
            ClearSelectionState();
        }

        /// <summary>
        /// Resets the in-progress flag and selected index to -1, and clears the grid selection.
        /// </summary>
        public void ClearSelectionState()
        {
            _isSelecting = false;
            SelectedRowIndex = -1;
            _dataGridView.ClearSelection();
        }

        /// <summary>
        /// Handlers receive the DataGridViewCellMouseEventArgs boxed as object and run in the order
        /// added whenever a data cell gets a mouse-up.
        /// </summary>
        public void AddMouseUpHandler(Action<object> action)
        {
            _eventOnCellClick.Add(action);
        }

        private void RaiseDataGridClickEvent(DataGridViewCellMouseEventArgs e)
        {
            foreach (var action in _eventOnCellClick)
            {
                action(e);
            }
        }
    }
}

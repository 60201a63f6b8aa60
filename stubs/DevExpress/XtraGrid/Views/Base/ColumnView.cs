// Stand-in for DevExpress.XtraGrid.Views.Base (DevExpress not served): a view holds the columns, the rows of its
// grid's DataSource after its filter, find text and sort, the focused row and the selection, and raises the events
// the code subscribes to when its grid (a DataGridView) gives the trigger. Row handles are positions in the shown
// rows; GetDataSourceRowIndex maps them back to the list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class ColumnViewOptionsBehavior
    {
        internal event EventHandler Changed;
        private bool editable = true, readOnly;
        public bool Editable { get => editable; set { editable = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AllowExpandCollapse { get; set; } = true;
    }

    public class ColumnViewOptionsSelection
    {
        internal event EventHandler Changed;
        private bool multiSelect;
        public bool MultiSelect { get => multiSelect; set { multiSelect = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class ColumnViewOptionsView
    {
        internal event EventHandler Changed;
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
    }

    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowAutoFilterConditionChange { get; set; }
        public DefaultBoolean ShowAllTableValuesInCheckedFilterPopup { get; set; }
    }

    public enum FindPanelVisibility { Default, Always, Never }

    public class ColumnViewOptionsFind
    {
        public int FindDelay { get; set; } = 1000;
        public string FindFilterColumns { get; set; } = "*";
        public bool AlwaysVisible { get; set; }
        public bool ShowCloseButton { get; set; } = true;
        public bool SearchInPreview { get; set; }
        public FindPanelVisibility Visibility { get; set; }
        public Grid.GridFindPanelLocation FindPanelLocation { get; set; }
        public bool ShowFindButton { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
    }

    /// <summary>The column filters of a view, joined by And.</summary>
    public class ViewFilter : IEnumerable<ViewColumnFilterInfo>
    {
        private readonly ColumnView view;
        internal ViewFilter(ColumnView view) { this.view = view; }
        private IEnumerable<ViewColumnFilterInfo> Items => view.Columns.Where(c => !ReferenceEquals(c.FilterInfo.FilterCriteria, null)).Select(c => new ViewColumnFilterInfo(c, c.FilterInfo));
        public int Count => Items.Count();
        public int Add(GridColumn column, ColumnFilterInfo filter) { column.FilterInfo = filter; return Count - 1; }
        public int Add(ViewColumnFilterInfo info) => Add(info.Column, info.Filter);
        public void Clear() { foreach (var c in view.Columns) c.FilterInfo = ColumnFilterInfo.Empty; }
        public void Remove(GridColumn column) => column.FilterInfo = ColumnFilterInfo.Empty;
        public CriteriaOperator Criteria => GroupOperator.Combine(GroupOperatorType.And, Items.Select(i => i.Filter.FilterCriteria).ToArray());
        public IEnumerator<ViewColumnFilterInfo> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ViewColumnFilterInfo
    {
        public ViewColumnFilterInfo(GridColumn column, ColumnFilterInfo filter) { Column = column; Filter = filter; }
        public GridColumn Column { get; }
        public ColumnFilterInfo Filter { get; }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        protected int UpdateCount { get; private set; }

        protected BaseView() { }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
                OnGridControlChanged();
            }
        }

        protected virtual void OnGridControlChanged() { }
        protected virtual string ViewName => GetType().Name;
        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public int DetailHeight { get; set; } = 350;
        public BorderStyles BorderStyle { get; set; }
        public bool IsLoading => UpdateCount > 0;
        public bool IsFocusedView => gridControl?.FocusedView == this;
        internal bool IsShown => gridControl != null && gridControl.MainView == this;

        public event EventHandler DataSourceChanged;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseWheel;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event EventHandler Layout;

        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        internal void RaiseKeyUp(KeyEventArgs e) => KeyUp?.Invoke(this, e);
        internal void RaiseKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(this, e);
        internal virtual void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
        internal void RaiseMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
        internal void RaiseMouseWheel(MouseEventArgs e) => MouseWheel?.Invoke(this, e);
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);
        internal void RaiseGotFocus() => GotFocus?.Invoke(this, EventArgs.Empty);
        internal void RaiseLostFocus() => LostFocus?.Invoke(this, EventArgs.Empty);
        protected void RaiseDataSourceChanged() => DataSourceChanged?.Invoke(this, EventArgs.Empty);

        public virtual void BeginInit() => UpdateCount++;
        public virtual void EndInit() { if (UpdateCount > 0) UpdateCount--; if (UpdateCount == 0) LayoutChanged(); }
        public virtual void BeginUpdate() => UpdateCount++;
        public virtual void EndUpdate() { if (UpdateCount > 0) UpdateCount--; if (UpdateCount == 0) LayoutChanged(); }
        public void BeginDataUpdate() => BeginUpdate();
        public void EndDataUpdate() { EndUpdate(); RefreshData(); }
        public void CancelUpdate() { if (UpdateCount > 0) UpdateCount--; }

        public virtual void LayoutChanged() { Layout?.Invoke(this, EventArgs.Empty); }
        public virtual void RefreshData() { }
        public virtual bool CloseEditor() => gridControl == null || !IsShown || !gridControl.IsCurrentCellInEditMode || gridControl.EndEdit();
        public virtual bool PostEditor() => CloseEditor();
        public virtual bool UpdateCurrentRow() => CloseEditor();
        /// <summary>Drops the current row's unsaved edits.</summary>
        public void CancelUpdateCurrentRow() { if (IsShown) gridControl.CancelEdit(); }
        public void Invalidate() => gridControl?.Invalidate();
        public void Focus() => gridControl?.Focus();

        /// <summary>Writes the columns' order, widths, visibility and sort as XML.</summary>
        public virtual void SaveLayoutToStream(Stream stream) { }
        public virtual void RestoreLayoutFromStream(Stream stream) { }
        public void SaveLayoutToXml(string path) { using (var f = File.Create(path)) SaveLayoutToStream(f); }
        public void RestoreLayoutFromXml(string path) { using (var f = File.OpenRead(path)) RestoreLayoutFromStream(f); }
    }

    public abstract partial class ColumnView : BaseView
    {
        public const int InvalidRowHandle = GridControl.InvalidRowHandle;

        private readonly ColumnViewOptionsBehavior optionsBehavior;
        private readonly ColumnViewOptionsSelection optionsSelection;
        private readonly ColumnViewOptionsView optionsView;
        private IList list = new object[0];
        private List<int> rows = new List<int>();
        private readonly HashSet<int> selected = new HashSet<int>();
        private int focusedRowHandle = InvalidRowHandle;
        private GridColumn focusedColumn;
        private CriteriaOperator activeFilterCriteria;
        private bool activeFilterEnabled = true;
        private string findFilterText = string.Empty;
        private object boundSource;
        private bool asyncInProgress;
        private readonly Dictionary<(int, string), object> unboundValues = new Dictionary<(int, string), object>();
        private int selectionUpdates;
        internal bool SyncingSelection;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            ActiveFilter = new ViewFilter(this);
            optionsBehavior = CreateOptionsBehavior();
            optionsSelection = CreateOptionsSelection();
            optionsView = CreateOptionsView();
            optionsBehavior.Changed += (s, e) => Grid?.ApplyView();
            optionsSelection.Changed += (s, e) => Grid?.ApplyView();
            optionsView.Changed += (s, e) => Grid?.ApplyView();
        }

        protected ColumnView(GridControl grid) : this() { GridControl = grid; }

        protected virtual ColumnViewOptionsBehavior CreateOptionsBehavior() => new ColumnViewOptionsBehavior();
        protected virtual ColumnViewOptionsSelection CreateOptionsSelection() => new ColumnViewOptionsSelection();
        protected virtual ColumnViewOptionsView CreateOptionsView() => new ColumnViewOptionsView();

        internal GridControl Grid => IsShown ? GridControl : null;

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public ViewFilter ActiveFilter { get; }
        public ColumnViewOptionsBehavior OptionsBehavior => optionsBehavior;
        public ColumnViewOptionsSelection OptionsSelection => optionsSelection;
        public ColumnViewOptionsView OptionsView => optionsView;
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public bool Editable => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;

        /// <summary>The grid's DataSource (a view not shown in a grid has its own).</summary>
        public object DataSource
        {
            get => GridControl != null && GridControl.MainView == this ? GridControl.DataSource : ownDataSource;
            set { if (GridControl != null && GridControl.MainView == this) GridControl.DataSource = value; else { ownDataSource = value; OnDataSourceChanged(); } }
        }
        private object ownDataSource;

        #region events
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler ColumnChanged;
        public event EventHandler EndSorting;
        public event EventHandler StartSorting;
        public event EventHandler RowCountChanged;
        public event EventHandler AsyncCompleted;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event RowObjectEventHandler RowUpdated;
        public event InitNewRowEventHandler InitNewRow;
        public event SubstituteFilterEventHandler SubstituteFilter;
        public event Grid.CustomFilterDialogEventHandler CustomFilterDialog;
        public event Grid.FilterPopupCheckedListBoxEventHandler ShowFilterPopupCheckedListBox;
        public event Grid.FilterPopupExcelCustomizeTemplateEventHandler FilterPopupExcelCustomizeTemplate;
        #endregion

        #region data
        public virtual void PopulateColumns() => PopulateColumns(ItemProperties(), null);

        /// <summary>One column per property of the row type (only the named ones when names are given).</summary>
        public void PopulateColumns(Type rowType, IEnumerable<string> fieldNames) => PopulateColumns(TypeDescriptor.GetProperties(rowType), fieldNames);

        private void PopulateColumns(PropertyDescriptorCollection properties, IEnumerable<string> fieldNames)
        {
            BeginUpdate();
            Columns.Clear();
            foreach (PropertyDescriptor p in properties)
                if ((fieldNames == null || fieldNames.Contains(p.Name)) && (p.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(p.PropertyType)))
                    Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName == p.Name ? GridColumn.SplitName(p.Name) : p.DisplayName, Name = "col" + p.Name, Visible = p.IsBrowsable });
            EndUpdate();
        }
        public void PopulateColumns(object dataSource) { ownDataSource = dataSource; PopulateColumns(); }

        private PropertyDescriptorCollection ItemProperties()
        {
            var source = DataSource;
            if (source is VirtualServerModeSource v && v.RowType != null) return TypeDescriptor.GetProperties(v.RowType);
            if (source is EntityInstantFeedbackSource e && e.DesignTimeElementType != null) return TypeDescriptor.GetProperties(e.DesignTimeElementType);
            if (source is LinqServerModeSource l && (l.ElementType ?? l.QueryableSource?.ElementType) != null) return TypeDescriptor.GetProperties(l.ElementType ?? l.QueryableSource.ElementType);
            return ListBindingHelper.GetListItemProperties(source);
        }

        internal void OnDataSourceChanged()
        {
            Detach();
            unboundValues.Clear();
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && DataSource != null) PopulateColumns();
            Reload();
            RaiseDataSourceChanged();
        }

        private void Detach()
        {
            if (boundSource is IBindingList b) b.ListChanged -= OnListChanged;
            if (boundSource is VirtualServerModeSource v) v.RowsFetched -= OnRowsFetched;
            if (boundSource is EntityInstantFeedbackSource f) f.RefreshRequested -= OnSourceRefresh;
            boundSource = null;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) Grid?.InvalidateRowOf(e.NewIndex);
            else Rebuild();
        }
        private void OnRowsFetched(object sender, EventArgs e) { Rebuild(); OnAsyncOperationEnd(); }
        private void OnSourceRefresh(object sender, EventArgs e) => Reload();

        /// <summary>Reads the data source again (a query source runs its query again).</summary>
        private void Reload()
        {
            var source = DataSource;
            Detach();
            boundSource = source;
            switch (source)
            {
                case null: list = new object[0]; Rebuild(); break;
                case VirtualServerModeSource v:
                    list = v.InnerList;
                    v.RowsFetched += OnRowsFetched;
                    OnAsyncOperationBegin();
                    v.Configure(ActiveFilterCriteria, ServerSort());
                    Rebuild();
                    break;
                case EntityInstantFeedbackSource f:
                    f.RefreshRequested += OnSourceRefresh;
                    LoadQuery(() => f.Acquire(), f.Dismiss, true);
                    break;
                case LinqServerModeSource l:
                    LoadQuery(() => new GetQueryableEventArgs { QueryableSource = l.QueryableSource }, null, false);
                    break;
                default:
                    list = ListBindingHelper.GetList(source) as IList
                        ?? (IList)(ListBindingHelper.GetList(source) as IEnumerable)?.Cast<object>().ToList()
                        ?? new object[0];
                    if (list is IBindingList b) b.ListChanged += OnListChanged;
                    Rebuild();
                    break;
            }
        }

        private ServerModeOrderDescriptor[] ServerSort() =>
            SortInfo.Where(s => s.Column != null).Select(s => new ServerModeOrderDescriptor(new OperandProperty(s.Column.FieldName), s.SortOrder == ColumnSortOrder.Descending)).ToArray();

        private bool ServerSource => boundSource is VirtualServerModeSource || boundSource is EntityInstantFeedbackSource || boundSource is LinqServerModeSource;

        /// <summary>Runs the source's query with the view's filter and sort; the instant-feedback one on a worker thread.</summary>
        private void LoadQuery(Func<GetQueryableEventArgs> acquire, Action<GetQueryableEventArgs> dismiss, bool asProxies)
        {
            var filter = ActiveFilterCriteria;
            var sort = ServerSort();
            Func<IList> load = () =>
            {
                var e = acquire();
                try
                {
                    if (e.QueryableSource == null) return new List<object>();
                    var converter = new CriteriaToExpressionConverter();
                    var query = e.QueryableSource.AppendWhere(converter, filter).MakeOrderBy(converter, sort);
                    return query.Cast<object>().Select(r => asProxies ? new ReadonlyThreadSafeProxyForObjectFromAnotherThread(r) : r).ToList();
                }
                finally { dismiss?.Invoke(e); }
            };
            if (!asProxies) { list = load(); Rebuild(); return; }
            OnAsyncOperationBegin();
            var source = boundSource;
            var grid = GridControl;
            Task.Run(load).ContinueWith(t =>
            {
                Action apply = () =>
                {
                    if (boundSource != source) return;
                    list = t.Status == TaskStatus.RanToCompletion ? t.Result : new List<object>();
                    Rebuild();
                    OnAsyncOperationEnd();
                };
                if (grid != null && grid.IsHandleCreated && !grid.IsDisposed) grid.BeginInvoke(apply); else apply();
            });
        }

        public bool IsAsyncInProgress => asyncInProgress;
        protected virtual void OnAsyncOperationBegin() => asyncInProgress = true;
        protected virtual void OnAsyncOperationEnd()
        {
            asyncInProgress = false;
            AsyncCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Works out the shown rows again: filter, find text, then sort.</summary>
        internal void Rebuild()
        {
            int oldCount = rows.Count;
            object focused = IsValidRowHandle(focusedRowHandle) ? GetRow(focusedRowHandle) : null;
            IEnumerable<int> indices = Enumerable.Range(0, list.Count);
            if (!ServerSource)
            {
                var predicate = FilterPredicate();
                if (predicate != null) indices = indices.Where(i => predicate(list[i]));
                if (!string.IsNullOrEmpty(findFilterText))
                {
                    var columns = Columns.Where(c => c.Visible).ToList();
                    indices = indices.Where(i => columns.Any(c => (DisplayText(c, i, ValueAt(i, c)) ?? string.Empty).IndexOf(findFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0));
                }
                var sorts = SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).ToList();
                if (sorts.Count > 0)
                {
                    IOrderedEnumerable<int> ordered = null;
                    foreach (var s in sorts)
                    {
                        Func<int, object> key = i => ValueAt(i, s.Column);
                        var comparer = new NullsFirstComparer();
                        ordered = ordered == null
                            ? (s.SortOrder == ColumnSortOrder.Descending ? indices.OrderByDescending(key, comparer) : indices.OrderBy(key, comparer))
                            : (s.SortOrder == ColumnSortOrder.Descending ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer));
                    }
                    indices = ordered;
                }
            }
            rows = indices.ToList();
            selected.RemoveWhere(h => h >= rows.Count);
            CalcSummaries();
            int newFocus = focused == null ? (rows.Count > 0 ? 0 : InvalidRowHandle) : Math.Max(0, FindRow(focused));
            if (rows.Count == 0) newFocus = InvalidRowHandle;
            Grid?.ShowRows(rows.Count);
            SetFocusedRow(newFocus, true);
            if (oldCount != rows.Count) RowCountChanged?.Invoke(this, EventArgs.Empty);
        }

        private sealed class NullsFirstComparer : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                if (x == null || x is DBNull) return y == null || y is DBNull ? 0 : -1;
                if (y == null || y is DBNull) return 1;
                if (x is string a && y is string b) return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
                return x is IComparable c && x.GetType() == y.GetType() ? c.CompareTo(y) : string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
            }
        }

        private Func<object, bool> FilterPredicate()
        {
            var criteria = ActiveFilterCriteria;
            if (ReferenceEquals(criteria, null) || list.Count == 0) return null;
            var type = ListBindingHelper.GetListItemType(list);
            if (type == null || type == typeof(object)) type = list[0]?.GetType();
            if (type == null || typeof(DataRowView).IsAssignableFrom(type)) return null;
            try
            {
                var row = System.Linq.Expressions.Expression.Parameter(typeof(object), "o");
                var typed = System.Linq.Expressions.Expression.Convert(row, type);
                var body = new CriteriaToExpressionConverter().Convert(System.Linq.Expressions.Expression.Parameter(type, "row"), criteria);
                var lambda = System.Linq.Expressions.Expression.Lambda(body, (System.Linq.Expressions.ParameterExpression)((System.Linq.Expressions.ParameterExpression)FindParameter(body) ?? System.Linq.Expressions.Expression.Parameter(type, "row")));
                var compiled = lambda.Compile();
                return o => type.IsInstanceOfType(o) && compiled.DynamicInvoke(o) is bool b && b;
            }
            catch (Exception) { return null; }
        }

        private static System.Linq.Expressions.Expression FindParameter(System.Linq.Expressions.Expression body)
        {
            var finder = new ParameterFinder();
            finder.Visit(body);
            return finder.Found;
        }

        private sealed class ParameterFinder : System.Linq.Expressions.ExpressionVisitor
        {
            public System.Linq.Expressions.ParameterExpression Found;
            protected override System.Linq.Expressions.Expression VisitLambda<T>(System.Linq.Expressions.Expression<T> node) => node;
            protected override System.Linq.Expressions.Expression VisitParameter(System.Linq.Expressions.ParameterExpression node) { if (Found == null) Found = node; return node; }
        }

        private void CalcSummaries()
        {
            foreach (var column in Columns)
                foreach (var item in column.Summary)
                {
                    var field = string.IsNullOrEmpty(item.FieldName) ? column.FieldName : item.FieldName;
                    var values = rows.Select(i => GetValue(i, field, Columns.ColumnByFieldName(field))).Where(v => v != null && !(v is DBNull)).ToList();
                    decimal Number(object v) { try { return Convert.ToDecimal(v); } catch { return 0m; } }
                    switch (item.SummaryType)
                    {
                        case SummaryItemType.Count: item.SummaryValue = rows.Count; break;
                        case SummaryItemType.Sum: item.SummaryValue = values.Sum(Number); break;
                        case SummaryItemType.Average: item.SummaryValue = values.Count == 0 ? 0m : values.Average(Number); break;
                        case SummaryItemType.Min: item.SummaryValue = values.Count == 0 ? null : values.Min(); break;
                        case SummaryItemType.Max: item.SummaryValue = values.Count == 0 ? null : values.Max(); break;
                    }
                }
        }

        public override void RefreshData()
        {
            if (IsLoading) return;
            if (ServerSource) Reload(); else Rebuild();
        }

        public void RefreshRow(int rowHandle) => Grid?.InvalidateRow(rowHandle);
        public void RefreshRowCell(int rowHandle, GridColumn column) => Grid?.InvalidateRow(rowHandle);
        public void InvalidateRowCell(int rowHandle, GridColumn column) => RefreshRowCell(rowHandle, column);
        public void InvalidateRow(int rowHandle) => RefreshRow(rowHandle);

        public int RowCount => rows.Count;
        public int DataRowCount => rows.Count;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count;
        public bool IsDataRow(int rowHandle) => IsValidRowHandle(rowHandle);
        public bool IsGroupRow(int rowHandle) => false;
        public bool IsNewItemRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle;
        public bool IsFilterRow(int rowHandle) => rowHandle == GridControl.AutoFilterRowHandle;
        public bool IsRowLoaded(int rowHandle) => true;
        public bool IsLastRow => focusedRowHandle == rows.Count - 1;
        public bool IsFirstRow => focusedRowHandle == 0;

        public int GetDataSourceRowIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? rows[rowHandle] : InvalidRowHandle;
        public int GetRowHandle(int dataSourceIndex) { int h = rows.IndexOf(dataSourceIndex); return h < 0 ? InvalidRowHandle : h; }
        public int GetVisibleIndex(int rowHandle) => rowHandle;
        public int GetVisibleRowHandle(int visibleIndex) => IsValidRowHandle(visibleIndex) ? visibleIndex : InvalidRowHandle;

        public virtual object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) && rows[rowHandle] < list.Count ? list[rows[rowHandle]] : null;
        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
        public object GetFocusedRow() => GetRow(focusedRowHandle);
        public DataRow GetFocusedDataRow() => GetDataRow(focusedRowHandle);
        public int FindRow(object row)
        {
            for (int h = 0; h < rows.Count; h++)
            {
                var r = list[rows[h]];
                if (Equals(r, row) || (r is ReadonlyThreadSafeProxyForObjectFromAnotherThread p && Equals(p.OriginalRow, row))) return h;
            }
            return InvalidRowHandle;
        }

        /// <summary>The handle of the first shown row whose field holds the value.</summary>
        public int LocateByValue(string fieldName, object value, OperationCompleted completed = null)
        {
            var column = Columns.ColumnByFieldName(fieldName);
            for (int h = 0; h < rows.Count; h++) if (Equals(GetValue(rows[h], fieldName, column), value)) { completed?.Invoke(h); return h; }
            completed?.Invoke(InvalidRowHandle);
            return InvalidRowHandle;
        }
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int h = Math.Max(0, startRowHandle); h < rows.Count; h++) if (Equals(GetValue(rows[h], column.FieldName, column), value)) return h;
            return InvalidRowHandle;
        }

        public void EnsureRowLoaded(int rowHandle, OperationCompleted completed) => completed?.Invoke(GetRow(rowHandle));
        public void LoadRow(int rowHandle) { }
        public Task<object> GetRowAsync(int rowHandle) => Task.FromResult(GetRow(rowHandle));

        internal object ValueAt(int listIndex, GridColumn column) => GetValue(listIndex, column.FieldName, column);

        /// <summary>A field of the list row (dotted paths walk nested objects); unbound columns ask CustomUnboundColumnData.</summary>
        internal object GetValue(int listIndex, string fieldName, GridColumn column)
        {
            if (listIndex < 0 || listIndex >= list.Count || string.IsNullOrEmpty(fieldName)) return null;
            object row = list[listIndex];
            if (column != null && column.UnboundType != UnboundColumnType.Bound)
            {
                unboundValues.TryGetValue((listIndex, fieldName), out var stored);
                var e = new CustomColumnDataEventArgs(column, listIndex, stored, true, row);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            return ReadField(row, fieldName);
        }

        internal static object ReadField(object row, string fieldName)
        {
            if (row is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy) return proxy.GetValue(fieldName);
            if (row is DataRowView drv) return drv.Row.Table.Columns.Contains(fieldName) ? drv[fieldName] : null;
            object current = row;
            foreach (var part in fieldName.Split('.'))
            {
                if (current == null) return null;
                var property = TypeDescriptor.GetProperties(current).Find(part, false);
                if (property == null) return null;
                current = property.GetValue(current);
            }
            return current;
        }

        internal PropertyDescriptor FieldProperty(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            object current = row;
            var parts = fieldName.Split('.');
            for (int i = 0; i < parts.Length - 1; i++) { current = ReadField(current, parts[i]); if (current == null) return null; }
            return TypeDescriptor.GetProperties(current).Find(parts[parts.Length - 1], false);
        }

        internal Type FieldType(GridColumn column)
        {
            if (column.UnboundType == UnboundColumnType.Boolean) return typeof(bool);
            var property = ItemProperties().Find(column.FieldName ?? string.Empty, false);
            return property?.PropertyType ?? (rows.Count > 0 ? ReadField(list[rows[0]], column.FieldName)?.GetType() : null);
        }

        public object GetRowCellValue(int rowHandle, string fieldName) => IsValidRowHandle(rowHandle) ? GetValue(rows[rowHandle], fieldName, Columns.ColumnByFieldName(fieldName)) : null;
        /// <summary>The cell's value; rows here are loaded at once, so the callback for a later load is not needed.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName, Action<object> loaded) => GetRowCellValue(rowHandle, fieldName);
        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null || !IsValidRowHandle(rowHandle) ? null : GetValue(rows[rowHandle], column.FieldName, column);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(focusedRowHandle, fieldName);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(focusedRowHandle, column);
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName) => GetValue(listSourceRowIndex, fieldName, Columns.ColumnByFieldName(fieldName));
        public object FocusedValue => GetRowCellValue(focusedRowHandle, focusedColumn);

        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value);
        public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(focusedRowHandle, fieldName, value);
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(focusedRowHandle, column, value);

        /// <summary>Writes the value into the row (converted to the field's type), then raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            int index = rows[rowHandle];
            object row = list[index];
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                unboundValues[(index, column.FieldName)] = value;
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, index, value, false, row));
            }
            else if (row is DataRowView drv) drv[column.FieldName] = value ?? DBNull.Value;
            else
            {
                var property = FieldProperty(row is ReadonlyThreadSafeProxyForObjectFromAnotherThread p ? p.OriginalRow : row, column.FieldName);
                if (property == null || property.IsReadOnly) return;
                object target = row is ReadonlyThreadSafeProxyForObjectFromAnotherThread px ? px.OriginalRow : row;
                var parts = column.FieldName.Split('.');
                for (int i = 0; i < parts.Length - 1; i++) target = ReadField(target, parts[i]);
                property.SetValue(target, ConvertTo(value, property.PropertyType));
            }
            RefreshRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string s && s.Length == 0 && Nullable.GetUnderlyingType(type) != null) return null;
            var converter = TypeDescriptor.GetConverter(target);
            if (converter.CanConvertFrom(value.GetType())) return converter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value);
            return Convert.ChangeType(value, target);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName });
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) =>
            column == null || !IsValidRowHandle(rowHandle) ? string.Empty : DisplayText(column, rows[rowHandle], GetValue(rows[rowHandle], column.FieldName, column), rowHandle);
        public string GetFocusedDisplayText() => GetRowCellDisplayText(focusedRowHandle, focusedColumn);

        /// <summary>The text shown for a cell: the editor's or the column's format, then CustomColumnDisplayText.</summary>
        internal string DisplayText(GridColumn column, int listIndex, object value, int rowHandle = InvalidRowHandle)
        {
            var editor = CellEditor(rowHandle, column);
            string text = editor != null ? editor.GetDisplayText(value) : column.DisplayFormat.GetDisplayText(value);
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs(column, listIndex, value, text);
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        internal virtual RepositoryItem CellEditor(int rowHandle, GridColumn column) => column.ColumnEdit;

        /// <summary>Distinct values of a column among the loaded rows (a virtual source asks its owner).</summary>
        public object[] GetColumnValues(GridColumn column)
        {
            if (boundSource is VirtualServerModeSource v) return v.GetUniqueColumnValues(column.FieldName);
            return Enumerable.Range(0, list.Count).Select(i => GetValue(i, column.FieldName, column)).Distinct().ToArray();
        }
        #endregion

        #region filter and sort
        /// <summary>The view's filter: the filter criteria set on it and its columns' filters, joined by And.</summary>
        public CriteriaOperator ActiveFilterCriteria
        {
            get
            {
                if (!activeFilterEnabled) return null;
                var criteria = GroupOperator.Combine(GroupOperatorType.And, activeFilterCriteria, ActiveFilter.Criteria);
                if (SubstituteFilter == null || ReferenceEquals(criteria, null)) return criteria;
                var e = new SubstituteFilterEventArgs(criteria);
                SubstituteFilter(this, e);
                return e.Filter;
            }
            set
            {
                activeFilterCriteria = value;
                foreach (var c in Columns) c.ClearFilterSilently();
                OnColumnFilterChanged();
            }
        }

        public string ActiveFilterString
        {
            get => CriteriaOperator.ToString(ActiveFilterCriteria);
            set => ActiveFilterCriteria = string.IsNullOrWhiteSpace(value) ? null : CriteriaOperator.Parse(value);
        }

        public bool ActiveFilterEnabled { get => activeFilterEnabled; set { activeFilterEnabled = value; OnColumnFilterChanged(); } }
        public string FilterPanelText => ActiveFilterString;

        public void ClearColumnsFilter() { activeFilterCriteria = null; foreach (var c in Columns) c.ClearFilterSilently(); OnColumnFilterChanged(); }
        public void ClearFilter() => ClearColumnsFilter();

        public string FindFilterText => findFilterText;
        public void ApplyFindFilter(string text) { findFilterText = text ?? string.Empty; Rebuild(); }
        public void ClearFindFilter() => ApplyFindFilter(string.Empty);
        public void ShowFindPanel() { }
        public void HideFindPanel() => ClearFindFilter();

        internal void OnColumnFilterChanged()
        {
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            if (IsLoading) return;
            if (ServerSource) Reload(); else Rebuild();
        }

        public void ClearSorting() => SortInfo.Clear();
        public void BeginSort() => BeginUpdate();
        public void EndSort() { EndUpdate(); OnSortChanged(); }

        internal void OnColumnSortChanged(GridColumn column)
        {
            if (column.SortOrder == ColumnSortOrder.None) SortInfo.RemoveAll(s => s.Column == column);
            else { int i = SortInfo.IndexOf(column); if (i >= 0) SortInfo[i].SortOrder = column.SortOrder; else SortInfo.Add(new GridColumnSortInfo(column, column.SortOrder)); return; }
            OnSortChanged();
        }

        internal void OnSortChanged()
        {
            if (IsLoading) return;
            StartSorting?.Invoke(this, EventArgs.Empty);
            if (ServerSource) Reload(); else Rebuild();
            Grid?.ShowSortGlyphs();
            EndSorting?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region columns
        internal void OnColumnsChanged() { if (!IsLoading) Grid?.ApplyView(); }
        internal void OnColumnChanged(GridColumn column, string property)
        {
            ColumnChanged?.Invoke(column, EventArgs.Empty);
            if (!IsLoading) Grid?.ApplyView();
        }

        internal int CalcBestWidth(GridColumn column)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bitmap))
            {
                var font = Grid?.Font ?? Control.DefaultFont;
                float width = g.MeasureString(column.Caption, font).Width + 24;
                for (int h = 0; h < Math.Min(rows.Count, 500); h++) width = Math.Max(width, g.MeasureString(GetRowCellDisplayText(h, column), font).Width + 8);
                int result = (int)Math.Ceiling(width);
                return column.MaxWidth > 0 ? Math.Min(column.MaxWidth, result) : Math.Max(column.MinWidth, result);
            }
        }

        public GridColumn FocusedColumn
        {
            get => focusedColumn ?? Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault();
            set
            {
                if (focusedColumn == value) return;
                var previous = focusedColumn;
                focusedColumn = value;
                Grid?.FocusCell(focusedRowHandle, value);
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(previous, value));
            }
        }
        internal void SetFocusedColumn(GridColumn column)
        {
            if (focusedColumn == column) return;
            var previous = focusedColumn;
            focusedColumn = column;
            FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(previous, column));
        }
        public GridColumn GetVisibleColumn(int visibleIndex) => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ElementAtOrDefault(visibleIndex);
        public List<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        #endregion

        #region focus and selection
        public int FocusedRowHandle
        {
            get => focusedRowHandle;
            set => SetFocusedRow(value, false);
        }

        internal void SetFocusedRow(int rowHandle, bool fromData)
        {
            if (!IsValidRowHandle(rowHandle) && rowHandle != GridControl.NewItemRowHandle && rowHandle != GridControl.AutoFilterRowHandle) rowHandle = InvalidRowHandle;
            int previous = focusedRowHandle;
            focusedRowHandle = rowHandle;
            if (!OptionsSelection.MultiSelect && selectionUpdates == 0)
            {
                selected.Clear();
                if (IsValidRowHandle(rowHandle)) selected.Add(rowHandle);
            }
            Grid?.FocusCell(rowHandle, focusedColumn);
            if (previous != rowHandle || fromData) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, rowHandle));
        }

        public void MoveFirst() => FocusedRowHandle = 0;
        public void MoveLast() => FocusedRowHandle = rows.Count - 1;
        public void MoveNext() { if (focusedRowHandle + 1 < rows.Count) FocusedRowHandle = focusedRowHandle + 1; }
        public void MovePrev() { if (focusedRowHandle > 0) FocusedRowHandle = focusedRowHandle - 1; }
        public void MoveBy(int delta) => FocusedRowHandle = Math.Max(0, Math.Min(rows.Count - 1, focusedRowHandle + delta));

        public bool IsMultiSelect => OptionsSelection.MultiSelect;
        public int SelectedRowsCount => GetSelectedRows().Length;
        public int[] GetSelectedRows() =>
            OptionsSelection.MultiSelect ? selected.Where(IsValidRowHandle).OrderBy(h => h).ToArray()
            : IsValidRowHandle(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
        public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);

        public void SelectRow(int rowHandle) => ChangeSelection(rowHandle, true);
        public void UnselectRow(int rowHandle) => ChangeSelection(rowHandle, false);
        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            BeginSelection();
            for (int h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++) SelectRow(h);
            EndSelection();
        }
        public void SelectAll()
        {
            if (!OptionsSelection.MultiSelect) return;
            BeginSelection();
            for (int h = 0; h < rows.Count; h++) selected.Add(h);
            EndSelection();
        }
        public void ClearSelection()
        {
            BeginSelection();
            selected.Clear();
            EndSelection();
        }
        public void BeginSelection() => selectionUpdates++;
        public void EndSelection()
        {
            if (selectionUpdates > 0 && --selectionUpdates == 0) { Grid?.ShowSelection(); RaiseSelectionChanged(new SelectionChangedEventArgs()); }
        }

        private void ChangeSelection(int rowHandle, bool select)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (!OptionsSelection.MultiSelect) { if (select) FocusedRowHandle = rowHandle; return; }
            bool changed = select ? selected.Add(rowHandle) : selected.Remove(rowHandle);
            if (!changed || selectionUpdates > 0) return;
            Grid?.ShowSelection();
            RaiseSelectionChanged(new SelectionChangedEventArgs(select ? CollectionChangeAction.Add : CollectionChangeAction.Remove, rowHandle));
        }

        internal IEnumerable<int> SelectedHandles => selected;

        /// <summary>Takes the rows the user selected in the grid.</summary>
        internal void TakeSelection(IEnumerable<int> handles)
        {
            var now = new HashSet<int>(handles.Where(IsValidRowHandle));
            if (now.SetEquals(selected)) return;
            selected.Clear();
            selected.UnionWith(now);
            RaiseSelectionChanged(new SelectionChangedEventArgs());
        }

        protected virtual void RaiseSelectionChanged(SelectionChangedEventArgs e) => SelectionChanged?.Invoke(this, e);
        #endregion

        #region editing
        public BaseEdit ActiveEditor => null;
        public bool IsEditing => Grid != null && Grid.IsCurrentCellInEditMode;
        public object EditingValue { get => Grid?.EditingControl?.Text; set { if (Grid?.EditingControl != null) Grid.EditingControl.Text = Convert.ToString(value); } }
        public void ShowEditor() { if (Grid != null && Grid.CurrentCell != null) Grid.BeginEdit(true); }
        public void HideEditor() => Grid?.CancelEdit();

        internal bool RaiseShowingEditor()
        {
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            return !e.Cancel;
        }
        internal void RaiseShownEditor() => ShownEditor?.Invoke(this, EventArgs.Empty);
        internal void RaiseHiddenEditor() => HiddenEditor?.Invoke(this, EventArgs.Empty);

        /// <summary>Checks an edited value: ValidatingEditor, then InvalidValueException when it is refused.</summary>
        internal bool ValidateEditorValue(ref object value)
        {
            var e = new BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor?.Invoke(this, e);
            value = e.Value;
            if (e.Valid) return true;
            var error = new InvalidValueExceptionEventArgs(e.ErrorText, value) { ExceptionMode = ExceptionMode.DisplayError };
            InvalidValueException?.Invoke(this, error);
            if (error.ExceptionMode == ExceptionMode.DisplayError && !string.IsNullOrEmpty(error.ErrorText)) XtraMessageBox.Show(error.ErrorText, error.WindowCaption ?? string.Empty);
            return error.ExceptionMode == ExceptionMode.Ignore;
        }

        /// <summary>Checks a row the user leaves: ValidateRow, then InvalidRowException when it is refused.</summary>
        internal bool ValidateRowAt(int rowHandle)
        {
            if (ValidateRow == null) return true;
            var e = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            ValidateRow(this, e);
            if (e.Valid) { RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, e.Row)); return true; }
            var error = new InvalidRowExceptionEventArgs(e.ErrorText, rowHandle, e.Row) { ExceptionMode = ExceptionMode.DisplayError };
            InvalidRowException?.Invoke(this, error);
            if (error.ExceptionMode == ExceptionMode.DisplayError && !string.IsNullOrEmpty(error.ErrorText)) XtraMessageBox.Show(error.ErrorText, error.WindowCaption ?? string.Empty);
            return error.ExceptionMode == ExceptionMode.Ignore;
        }

        /// <summary>Adds a row to the list (the list must be able to make one) and focuses it.</summary>
        public void AddNewRow()
        {
            if (list is IBindingList b && b.AllowNew) b.AddNew();
            else if (list is DataView dv) dv.AddNew();
            else
            {
                var type = ListBindingHelper.GetListItemType(list);
                if (type == null || list.IsFixedSize || type.GetConstructor(Type.EmptyTypes) == null) return;
                list.Add(Activator.CreateInstance(type));
                Rebuild();
            }
            int handle = GetRowHandle(list.Count - 1);
            FocusedRowHandle = handle;
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(handle));
        }

        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || list.IsFixedSize) return;
            list.RemoveAt(rows[rowHandle]);
            if (!(list is IBindingList)) Rebuild();
        }
        public void DeleteSelectedRows()
        {
            foreach (var index in GetSelectedRows().Select(h => rows[h]).OrderByDescending(i => i).ToList())
                if (!list.IsFixedSize) list.RemoveAt(index);
            if (!(list is IBindingList)) Rebuild();
        }
        #endregion

        #region layout
        public override void SaveLayoutToStream(Stream stream)
        {
            var root = new XElement("Layout", Columns.Select(c => new XElement("Column",
                new XAttribute("Name", c.Name ?? string.Empty), new XAttribute("FieldName", c.FieldName),
                new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width), new XAttribute("SortOrder", c.SortOrder))));
            root.Save(stream);
        }

        public override void RestoreLayoutFromStream(Stream stream)
        {
            var root = XElement.Load(stream);
            BeginUpdate();
            var sorts = new List<GridColumnSortInfo>();
            foreach (var e in root.Elements("Column"))
            {
                var column = Columns.FirstOrDefault(c => c.Name == (string)e.Attribute("Name") && c.FieldName == (string)e.Attribute("FieldName"));
                if (column == null) continue;
                column.VisibleIndex = (int)e.Attribute("VisibleIndex");
                column.Width = (int)e.Attribute("Width");
                var order = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), (string)e.Attribute("SortOrder"));
                if (order != ColumnSortOrder.None) sorts.Add(new GridColumnSortInfo(column, order));
            }
            EndUpdate();
            SortInfo.ClearAndAddRange(sorts.ToArray());
        }
        #endregion

        public override void LayoutChanged()
        {
            base.LayoutChanged();
            Grid?.ApplyView();
        }

        /// <summary>Makes the grid show this view's columns and rows.</summary>
        internal void Show() => Grid?.ApplyView();
    }
}

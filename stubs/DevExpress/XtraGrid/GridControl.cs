// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress not served): a DataGridView in virtual mode that shows its
// MainView's columns and the rows of its DataSource as that view filters and sorts them, and hands the user's
// clicks, keys, edits, focus and selection to the view, which raises the events the code subscribes to.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Export.Xl;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Utils
{
    /// <summary>Mouse arguments that a handler can mark as handled.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) => e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
    }
}

namespace DevExpress.XtraGrid
{
    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new int Add(RepositoryItem item) { base.Add(item); return Count - 1; }
        public void AddRange(RepositoryItem[] items) => base.AddRange(items);
    }

    public class ViewRepository : List<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
    }

    public class GridLevelNode
    {
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
    }

    public class GridLevelNodeCollection : List<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) => base.AddRange(nodes);
        public GridLevelNode Add(string relationName, BaseView template) { var n = new GridLevelNode { RelationName = relationName, LevelTemplate = template }; Add(n); return n; }
    }

    public class GridLevelTree : GridLevelNode { }

    public class GridControl : DataGridView, DevExpress.XtraEditors.INavigatableControl, DevExpress.XtraEditors.Container.EditorContainer
    {
        public const int InvalidRowHandle = -2147483648;
        public const int NewItemRowHandle = -2147483647;
        public const int AutoFilterRowHandle = -2147483646;

        private BaseView mainView;
        private object dataSource;
        private ToolTipController toolTipController;
        private int updates;
        private bool applying, loaded;
        private readonly InfoCollection registrators = new InfoCollection();

        public GridControl()
        {
            VirtualMode = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
            LookAndFeel = new UserLookAndFeel(this);
            RegisterAvailableViewsCore(registrators);
        }

        public UserLookAndFeel LookAndFeel { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public object ExternalRepository { get; set; }
        public ViewRepository ViewCollection { get; } = new ViewRepository();
        public ViewRepository Views => ViewCollection;
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public bool ShowOnlyPredefinedDetails { get; set; }
        public bool UseEmbeddedNavigator { get; set; }
        public bool UseDisabledStatePainter { get; set; } = true;
        public object MenuManager { get; set; }

        public event EventHandler Load;
        public event KeyEventHandler EditorKeyDown;
        public event EventHandler DataSourceChanging;
        /// <summary>Raised for each key pressed in the grid, before the view and the grid handle it.</summary>
        public event KeyEventHandler ProcessGridKey;

        /// <summary>The navigator bar of the grid (shown when UseEmbeddedNavigator is set).</summary>
        public Panel EmbeddedNavigator { get; } = new Panel { Dock = DockStyle.Bottom, Height = 24, Visible = false };

        public void BeginInit() => ((ISupportInitialize)this).BeginInit();
        public void EndInit() => ((ISupportInitialize)this).EndInit();

        public ToolTipController ToolTipController
        {
            get => toolTipController;
            set { toolTipController = value; value?.SetToolTip(this, string.Empty); }
        }

        /// <summary>The view shown; a default GridView when none is set.</summary>
        public BaseView MainView
        {
            get
            {
                if (mainView == null && !IsDisposed) MainView = CreateDefaultView();
                return mainView;
            }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value != null)
                {
                    if (value.GridControl != this) value.GridControl = this;
                    if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                }
                ApplyView();
                (value as ColumnView)?.OnDataSourceChanged();
            }
        }

        public BaseView FocusedView { get => MainView; set { } }
        public BaseView DefaultView => MainView;
        internal ColumnView View => MainView as ColumnView;

        /// <summary>The list (or list source, or server-mode source) whose rows the main view shows.</summary>
        [Bindable(true)]
        public new object DataSource
        {
            get => dataSource;
            set
            {
                DataSourceChanging?.Invoke(this, EventArgs.Empty);
                dataSource = value;
                View?.OnDataSourceChanged();
                OnDataSourceChanged(EventArgs.Empty);
            }
        }

        public void RefreshDataSource() => (MainView as BaseView)?.RefreshData();
        public void ForceInitialize() { var _ = MainView; ApplyView(); }
        public void BeginUpdate() { updates++; MainView?.BeginUpdate(); }
        public void EndUpdate() { if (updates > 0) updates--; MainView?.EndUpdate(); ApplyView(); }

        #region views
        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
        }

        protected virtual BaseView CreateDefaultView() => CreateView("GridView");

        /// <summary>A new view made by the registrator of that name.</summary>
        public BaseView CreateView(string name)
        {
            var registrator = registrators.LastOrDefault(r => r.ViewName == name);
            var view = registrator?.CreateView(this) ?? new GridView(this);
            if (view.GridControl != this) view.GridControl = this;
            return view;
        }
        #endregion

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (loaded) return;
            loaded = true;
            ApplyView();
            Load?.Invoke(this, EventArgs.Empty);
        }

        #region showing the view
        /// <summary>Builds the DataGridView columns from the view's visible columns and applies its options.</summary>
        internal void ApplyView()
        {
            var view = View;
            if (view == null || applying || updates > 0 || view.IsLoading) return;
            applying = true;
            try
            {
                var gv = view as GridView;
                var wanted = view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                var current = Columns.Cast<DataGridViewColumn>().Select(c => c.Tag).ToList();
                if (!current.SequenceEqual(wanted.Cast<object>()))
                {
                    Columns.Clear();
                    foreach (var column in wanted) Columns.Add(CreateColumn(view, column));
                }
                foreach (DataGridViewColumn c in Columns)
                {
                    var column = (GridColumn)c.Tag;
                    c.HeaderText = column.Caption;
                    c.Width = Math.Max(c.MinimumWidth, column.Width);
                    c.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly || (column.ColumnEdit?.ReadOnly ?? false);
                    c.Frozen = column.Fixed == FixedStyle.Left;
                    c.SortMode = DataGridViewColumnSortMode.Programmatic;
                    c.Resizable = column.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
                    c.ToolTipText = column.ToolTip ?? string.Empty;
                    if (column.AppearanceHeader.Options.UseFont) c.HeaderCell.Style.Font = column.AppearanceHeader.Font;
                    if (column.AppearanceHeader.Options.UseTextOptions) c.HeaderCell.Style.Alignment = ToCellAlignment(column.AppearanceHeader.TextOptions);
                    if (column.AppearanceCell.Options.UseTextOptions) c.DefaultCellStyle.Alignment = ToCellAlignment(column.AppearanceCell.TextOptions);
                    if (column.AppearanceCell.Options.UseFont) c.DefaultCellStyle.Font = column.AppearanceCell.Font;
                }
                ReadOnly = !view.OptionsBehavior.Editable || view.OptionsBehavior.ReadOnly;
                MultiSelect = view.OptionsSelection.MultiSelect;
                if (gv != null)
                {
                    RowHeadersVisible = gv.OptionsView.ShowIndicator;
                    ColumnHeadersVisible = gv.OptionsView.ShowColumnHeaders;
                    AutoSizeColumnsMode = gv.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                    AutoSizeRowsMode = gv.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
                    if (gv.RowHeight > 0) RowTemplate.Height = gv.RowHeight;
                    CellBorderStyle = gv.OptionsView.ShowHorizontalLines == DefaultBoolean.False && gv.OptionsView.ShowVerticalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.None
                        : gv.OptionsView.ShowVerticalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.SingleHorizontal
                        : gv.OptionsView.ShowHorizontalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.Single;
                    SelectionMode = gv.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                    if (gv.Appearance.Empty.Options.UseBackColor) BackgroundColor = gv.Appearance.Empty.BackColor;
                    AllowUserToOrderColumns = gv.OptionsCustomization.AllowColumnMoving;
                    AllowUserToResizeColumns = gv.OptionsCustomization.AllowColumnResizing;
                }
                ShowSortGlyphs();
                ShowRows(view.RowCount);
            }
            finally { applying = false; }
        }

        private static DataGridViewContentAlignment ToCellAlignment(TextOptions options) =>
            options.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
            : options.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;

        private static DataGridViewColumn CreateColumn(ColumnView view, GridColumn column)
        {
            var type = view.FieldType(column);
            bool check = column.ColumnEdit is RepositoryItemCheckEdit || (column.ColumnEdit == null && (type == typeof(bool) || type == typeof(bool?)));
            DataGridViewColumn result = check ? new DataGridViewCheckBoxColumn { ThreeState = type == typeof(bool?) } : (DataGridViewColumn)new DataGridViewTextBoxColumn();
            result.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
            result.DataPropertyName = column.FieldName;
            result.Tag = column;
            result.MinimumWidth = Math.Max(2, Math.Min(column.MinWidth, 2000));
            if (check) result.ValueType = typeof(bool);
            return result;
        }

        internal void ShowRows(int count)
        {
            if (applying && RowCount == count) { Invalidate(); return; }
            bool was = applying;
            applying = true;
            try
            {
                if (Columns.Count == 0) count = 0;
                if (RowCount != count)
                {
                    Rows.Clear();
                    if (count > 0) RowCount = count;
                }
                Invalidate();
            }
            finally { applying = was; }
            ShowSelection();
        }

        internal void ShowSortGlyphs()
        {
            foreach (DataGridViewColumn c in Columns)
            {
                var order = ((GridColumn)c.Tag).SortOrder;
                c.HeaderCell.SortGlyphDirection = order == ColumnSortOrder.Ascending ? SortOrder.Ascending : order == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            }
        }

        internal void ShowSelection()
        {
            var view = View;
            if (view == null || !view.OptionsSelection.MultiSelect) return;
            bool was = applying;
            applying = true;
            try
            {
                var selected = new HashSet<int>(view.SelectedHandles);
                foreach (DataGridViewRow row in Rows)
                    if (row.Selected != selected.Contains(row.Index)) row.Selected = selected.Contains(row.Index);
            }
            finally { applying = was; }
        }

        internal void FocusCell(int rowHandle, GridColumn column)
        {
            if (applying || rowHandle < 0 || rowHandle >= RowCount || Columns.Count == 0) return;
            var dgvColumn = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column && c.Visible) ?? Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
            if (dgvColumn == null || (CurrentCell != null && CurrentCell.RowIndex == rowHandle && CurrentCell.ColumnIndex == dgvColumn.Index)) return;
            applying = true;
            try { CurrentCell = this[dgvColumn.Index, rowHandle]; }
            catch (InvalidOperationException) { }
            finally { applying = false; }
        }

        internal void InvalidateRow(int rowHandle) { if (rowHandle >= 0 && rowHandle < RowCount) base.InvalidateRow(rowHandle); }
        internal void InvalidateRowOf(int listIndex) { var view = View; if (view != null) InvalidateRow(view.GetRowHandle(listIndex)); }
        #endregion

        #region from the DataGridView to the view
        private GridColumn ColumnAt(int index) => index >= 0 && index < Columns.Count ? Columns[index].Tag as GridColumn : null;

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            var view = View;
            var column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null) return;
            object value = view.GetRowCellValue(e.RowIndex, column);
            if (Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) e.Value = value is bool || value == null ? value : (object)Convert.ToBoolean(value);
            else if (IsCurrentCellInEditMode && CurrentCell != null && CurrentCell.RowIndex == e.RowIndex && CurrentCell.ColumnIndex == e.ColumnIndex) e.Value = value;
            else e.Value = view.GetRowCellDisplayText(e.RowIndex, column);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            var view = View;
            var column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null) return;
            object value = e.Value;
            try
            {
                var type = view.FieldType(column);
                if (type != null) value = ColumnView.ConvertTo(value, type);
            }
            catch (Exception) { }
            if (!view.ValidateEditorValue(ref value)) return;
            view.SetRowCellValue(e.RowIndex, column, value);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            var view = View;
            var gv = view as GridView;
            if (view == null) return;
            var editor = gv?.RaiseCustomRowCellEdit(e.RowIndex, ColumnAt(e.ColumnIndex));
            if ((editor != null && editor.ReadOnly) || !view.RaiseShowingEditor()) e.Cancel = true;
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            e.Control.KeyDown -= OnEditorKeyDown;
            e.Control.KeyDown += OnEditorKeyDown;
            View?.RaiseShownEditor();
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e) => EditorKeyDown?.Invoke(this, e);

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            base.OnCellEndEdit(e);
            View?.RaiseHiddenEditor();
        }

        protected override void OnRowValidating(DataGridViewCellCancelEventArgs e)
        {
            base.OnRowValidating(e);
            if (!applying && View != null && IsCurrentRowDirty && !View.ValidateRowAt(e.RowIndex)) e.Cancel = true;
        }

        #region Navigation (a ControlNavigator moves through the main view's rows)
        private readonly DevExpress.XtraEditors.NavigatableControlHelper navigators = new DevExpress.XtraEditors.NavigatableControlHelper();
        void DevExpress.XtraEditors.INavigatableControl.AddNavigator(DevExpress.XtraEditors.INavigatorOwner owner) => navigators.AddNavigator(owner);
        void DevExpress.XtraEditors.INavigatableControl.RemoveNavigator(DevExpress.XtraEditors.INavigatorOwner owner) => navigators.RemoveNavigator(owner);
        int DevExpress.XtraEditors.INavigatableControl.Position => View?.FocusedRowHandle >= 0 ? View.FocusedRowHandle : -1;
        int DevExpress.XtraEditors.INavigatableControl.RecordCount => View?.RowCount ?? 0;

        bool DevExpress.XtraEditors.INavigatableControl.IsActionEnabled(DevExpress.XtraEditors.NavigatorButtonType type)
        {
            var view = View;
            if (view == null) return false;
            int row = view.FocusedRowHandle, count = view.RowCount;
            switch (type)
            {
                case DevExpress.XtraEditors.NavigatorButtonType.First:
                case DevExpress.XtraEditors.NavigatorButtonType.PrevPage:
                case DevExpress.XtraEditors.NavigatorButtonType.Prev: return row > 0;
                case DevExpress.XtraEditors.NavigatorButtonType.Next:
                case DevExpress.XtraEditors.NavigatorButtonType.NextPage:
                case DevExpress.XtraEditors.NavigatorButtonType.Last: return row >= 0 && row < count - 1;
                case DevExpress.XtraEditors.NavigatorButtonType.Remove:
                case DevExpress.XtraEditors.NavigatorButtonType.Edit: return row >= 0 && !ReadOnly;
                default: return !ReadOnly;
            }
        }

        void DevExpress.XtraEditors.INavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType type)
        {
            var view = View;
            if (view == null) return;
            int page = Math.Max(1, DisplayedRowCount(false));
            switch (type)
            {
                case DevExpress.XtraEditors.NavigatorButtonType.First: view.MoveFirst(); break;
                case DevExpress.XtraEditors.NavigatorButtonType.PrevPage: view.FocusedRowHandle = Math.Max(0, view.FocusedRowHandle - page); break;
                case DevExpress.XtraEditors.NavigatorButtonType.Prev: view.MovePrev(); break;
                case DevExpress.XtraEditors.NavigatorButtonType.Next: view.MoveNext(); break;
                case DevExpress.XtraEditors.NavigatorButtonType.NextPage: view.FocusedRowHandle = Math.Min(view.RowCount - 1, view.FocusedRowHandle + page); break;
                case DevExpress.XtraEditors.NavigatorButtonType.Last: view.MoveLast(); break;
                case DevExpress.XtraEditors.NavigatorButtonType.Append: view.AddNewRow(); break;
                case DevExpress.XtraEditors.NavigatorButtonType.Remove: view.DeleteRow(view.FocusedRowHandle); break;
                case DevExpress.XtraEditors.NavigatorButtonType.Edit: view.ShowEditor(); break;
                case DevExpress.XtraEditors.NavigatorButtonType.EndEdit: EndEdit(); break;
                case DevExpress.XtraEditors.NavigatorButtonType.CancelEdit: CancelEdit(); break;
            }
            navigators.UpdateButtons();
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e) { base.OnRowsAdded(e); navigators.UpdateButtons(); }
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e) { base.OnRowsRemoved(e); navigators.UpdateButtons(); }
        #endregion

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            navigators.UpdateButtons();
            var view = View;
            if (applying || view == null || CurrentCell == null) return;
            applying = true;
            try
            {
                view.SetFocusedColumn(ColumnAt(CurrentCell.ColumnIndex));
                if (view.FocusedRowHandle != CurrentCell.RowIndex) view.SetFocusedRow(CurrentCell.RowIndex, false);
            }
            finally { applying = false; }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            var view = View;
            if (applying || view == null || !view.OptionsSelection.MultiSelect) return;
            var handles = SelectionMode == DataGridViewSelectionMode.CellSelect
                ? SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct()
                : SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index);
            view.TakeSelection(handles.ToList());
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            var column = ColumnAt(e.ColumnIndex);
            var gv = View as GridView;
            if (column == null || e.Button != MouseButtons.Left || (gv != null && !gv.OptionsCustomization.AllowSort) || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            var order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            if ((ModifierKeys & Keys.Control) == Keys.Control) order = ColumnSortOrder.None;
            if ((ModifierKeys & Keys.Shift) != Keys.Shift) View.SortInfo.ClearAndAddRange(order == ColumnSortOrder.None ? new GridColumnSortInfo[0] : new[] { new GridColumnSortInfo(column, order) });
            else column.SortOrder = order;
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (!applying && e.Column.Tag is GridColumn column && View != null) { applying = true; try { column.Width = e.Column.Width; } finally { applying = false; } }
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.RowIndex >= 0) (View as GridView)?.RaiseRowCellClick(e.RowIndex, ColumnAt(e.ColumnIndex), MousePosition);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            (View as GridView)?.StyleCell(e.RowIndex, ColumnAt(e.ColumnIndex), e.CellStyle);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (!(View is GridView gv)) return;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) e.Handled = gv.RaiseCustomDrawCell(e, ColumnAt(e.ColumnIndex));
            else if (e.RowIndex >= 0 && e.ColumnIndex < 0) e.Handled = gv.RaiseCustomDrawRowIndicator(e);
            else if (e.RowIndex < 0 && e.ColumnIndex >= 0) e.Handled = gv.RaiseCustomDrawColumnHeader(e, ColumnAt(e.ColumnIndex));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            (MainView as GridView)?.PaintScrollAnnotations(e.Graphics);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll) return;
            (View as GridView)?.RaiseTopRowChanged();
            if (DataSource is VirtualServerModeSource v && FirstDisplayedScrollingRowIndex + DisplayedRowCount(false) >= RowCount - 1) v.FetchMore();
        }

        /// <summary>The view sees the press first; a handler that sets Handled keeps the grid from acting on it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            var args = DXMouseEventArgs.GetMouseArgs(e);
            MainView?.RaiseMouseDown(args);
            if (!args.Handled) base.OnMouseDown(e);
            if (!args.Handled && e.Button == MouseButtons.Right) (View as GridView)?.RaisePopupMenuShowing(e.Location);
        }
        protected override void OnMouseUp(MouseEventArgs e) { var args = DXMouseEventArgs.GetMouseArgs(e); MainView?.RaiseMouseUp(args); if (!args.Handled) base.OnMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); MainView?.RaiseMouseMove(DXMouseEventArgs.GetMouseArgs(e)); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); MainView?.RaiseMouseWheel(e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); MainView?.RaiseClick(); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); MainView?.RaiseDoubleClick(); }
        protected override void OnKeyDown(KeyEventArgs e) { ProcessGridKey?.Invoke(this, e); if (!e.Handled) MainView?.RaiseKeyDown(e); if (!e.Handled) base.OnKeyDown(e); }
        protected override void OnKeyUp(KeyEventArgs e) { MainView?.RaiseKeyUp(e); base.OnKeyUp(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { MainView?.RaiseKeyPress(e); base.OnKeyPress(e); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); MainView?.RaiseGotFocus(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); MainView?.RaiseLostFocus(); }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            base.OnDataError(false, e);
        }
        #endregion

        #region export
        /// <summary>Writes the shown columns and rows (display texts) as a one-sheet xlsx workbook.</summary>
        public void ExportToXlsx(string filePath) => ExportToXlsx(filePath, null);
        public void ExportToXlsx(string filePath, object options)
        {
            var view = View;
            var columns = view?.VisibleColumns ?? new List<GridColumn>();
            using (var stream = File.Create(filePath))
            using (var document = XlExport.CreateExporter(XlDocumentFormat.Xlsx).CreateDocument(stream))
            using (var sheet = document.CreateSheet())
            {
                void Row(IEnumerable<string> cells)
                {
                    using (var row = sheet.CreateRow())
                        foreach (var text in cells) using (var cell = row.CreateCell()) cell.Value = text ?? string.Empty;
                }
                Row(columns.Select(c => c.Caption));
                for (int h = 0; view != null && h < view.RowCount; h++) Row(columns.Select(c => view.GetRowCellDisplayText(h, c)));
            }
        }
        #endregion
    }
}

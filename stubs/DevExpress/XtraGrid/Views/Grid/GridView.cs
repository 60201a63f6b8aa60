// Stand-in for DevExpress.XtraGrid.Views.Grid (DevExpress not served): the table view, with its options, appearances
// and the row/cell style, click, custom-draw and menu events that its grid (a DataGridView) triggers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridFindPanelLocation { Default, Panel, GroupPanel, Toolbar }
    public enum GridMenuType { User, Summary, Column, Group, Row }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum RowVisibleState { Hidden, Visible, Partially }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    public class GridOptionsView : ColumnViewOptionsView
    {
        private bool showIndicator = true, showColumnHeaders = true, columnAutoWidth = true, rowAutoHeight;
        private DefaultBoolean showHorizontalLines = DefaultBoolean.Default, showVerticalLines = DefaultBoolean.Default;
        public bool ShowIndicator { get => showIndicator; set { showIndicator = value; OnChanged(); } }
        public bool ShowColumnHeaders { get => showColumnHeaders; set { showColumnHeaders = value; OnChanged(); } }
        public bool ColumnAutoWidth { get => columnAutoWidth; set { columnAutoWidth = value; OnChanged(); } }
        public bool RowAutoHeight { get => rowAutoHeight; set { rowAutoHeight = value; OnChanged(); } }
        public DefaultBoolean ShowHorizontalLines { get => showHorizontalLines; set { showHorizontalLines = value; OnChanged(); } }
        public DefaultBoolean ShowVerticalLines { get => showVerticalLines; set { showVerticalLines = value; OnChanged(); } }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public DefaultBoolean ShowPreviewRowLines { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public DevExpress.XtraEditors.WaitAnimationOptions WaitAnimationOptions { get; set; }
        public bool AllowCellMerge { get; set; }
        public bool ShowPreview { get; set; }
    }

    public class GridOptionsBehavior : ColumnViewOptionsBehavior
    {
        public bool AllowPixelScrolling { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool AllowFixedGroups { get; set; }
    }

    public class GridOptionsSelection : ColumnViewOptionsSelection
    {
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public int CheckBoxSelectorColumnWidth { get; set; }
        public string CheckBoxSelectorField { get; set; }
        public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInPrintExport { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public DefaultBoolean AllowMergedGrouping { get; set; }
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public DefaultBoolean ShowEmbeddedDetailIndent { get; set; }
    }

    public class GridOptionsFilter : ColumnViewOptionsFilter { }
    public class GridOptionsFind : ColumnViewOptionsFind { }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ExpandAllDetails { get; set; }
        public bool PrintDetails { get; set; }
        public bool PrintFilterInfo { get; set; }
        public bool PrintFooter { get; set; } = true;
        public bool PrintGroupFooter { get; set; } = true;
        public bool PrintHeader { get; set; } = true;
        public bool PrintHorzLines { get; set; } = true;
        public bool PrintSelectedRowsOnly { get; set; }
        public bool AutoWidth { get; set; } = true;
    }

    public class GridOptionsScrollAnnotations
    {
        public DefaultBoolean ShowCustomAnnotations { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public GroupPanelAppearance GroupPanel { get; } = new GroupPanelAppearance();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
    }

    public class GroupPanelAppearance : AppearanceObject
    {
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
    }

    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl ownerGrid) : base(ownerGrid) { }

        protected override ColumnViewOptionsBehavior CreateOptionsBehavior() => new GridOptionsBehavior();
        protected override ColumnViewOptionsSelection CreateOptionsSelection() => new GridOptionsSelection();
        protected override ColumnViewOptionsView CreateOptionsView() => new GridOptionsView();

        public new GridOptionsBehavior OptionsBehavior => (GridOptionsBehavior)base.OptionsBehavior;
        public new GridOptionsSelection OptionsSelection => (GridOptionsSelection)base.OptionsSelection;
        public new GridOptionsView OptionsView => (GridOptionsView)base.OptionsView;
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public new GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public new GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsScrollAnnotations OptionsScrollAnnotations { get; } = new GridOptionsScrollAnnotations();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public int RowHeight { get; set; } = -1;
        public int FooterPanelHeight { get; set; }
        public int IndicatorWidth { get; set; } = -1;
        public int GroupCount { get; set; }
        public string NewItemRowText { get; set; }
        public string GroupFormat { get; set; }
        public string ChildGridLevelName { get; set; }
        public bool LoadingPanelVisible { get; set; }
        public GridColumn AutoFillColumn { get; set; }
        public GridColumnSummaryItemCollection GroupSummary { get; } = new GridColumnSummaryItemCollection();

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowObjectCustomDrawEventHandler CustomDrawFooter;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event EventHandler TopRowChanged;
        public event FilterPopupExcelDataEventHandler FilterPopupExcelData;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event EventHandler<GridCustomScrollAnnotationsEventArgs> CustomScrollAnnotation;

        public int TopRowIndex
        {
            get => Grid != null && Grid.RowCount > 0 ? Math.Max(0, Grid.FirstDisplayedScrollingRowIndex) : 0;
            set { if (Grid != null && value >= 0 && value < Grid.RowCount) { Grid.FirstDisplayedScrollingRowIndex = value; RaiseTopRowChanged(); } }
        }
        /// <summary>Marks beside the vertical scroll bar, at the height of each row that CustomScrollAnnotation names.</summary>
        internal void PaintScrollAnnotations(Graphics g)
        {
            if (OptionsScrollAnnotations.ShowCustomAnnotations != DefaultBoolean.True || CustomScrollAnnotation == null || Grid == null || Grid.RowCount == 0) return;
            var e = new GridCustomScrollAnnotationsEventArgs();
            CustomScrollAnnotation(this, e);
            var bar = Grid.Controls.OfType<VScrollBar>().FirstOrDefault(b => b.Visible);
            int x = (bar?.Left ?? Grid.ClientSize.Width) - 4, height = Grid.ClientSize.Height;
            foreach (var (color, rowHandle) in e.Annotations)
                using (var brush = new SolidBrush(color ?? SystemColors.Highlight))
                    g.FillRectangle(brush, x, (int)((double)rowHandle / Grid.RowCount * height), 4, 3);
        }

        internal void RaiseTopRowChanged() => TopRowChanged?.Invoke(this, EventArgs.Empty);

        public bool IsLastVisibleRow => FocusedRowHandle == RowCount - 1;
        /// <summary>Whether the row is on screen: wholly, partly, or not.</summary>
        public RowVisibleState IsRowVisible(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || Grid == null || !Grid.Rows[rowHandle].Displayed) return RowVisibleState.Hidden;
            var whole = Grid.GetRowDisplayRectangle(rowHandle, false);
            return whole.Height < Grid.Rows[rowHandle].Height ? RowVisibleState.Partially : RowVisibleState.Visible;
        }
        public void MakeRowVisible(int rowHandle) { if (Grid != null && IsValidRowHandle(rowHandle) && !Grid.Rows[rowHandle].Displayed) Grid.FirstDisplayedScrollingRowIndex = rowHandle; }
        public void ScrollToRow(int rowHandle) => MakeRowVisible(rowHandle);

        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void ExpandGroupRow(int rowHandle) { }
        public void ExpandGroupRow(int rowHandle, bool recursive) { }
        public void CollapseAllDetails() { }
        public void ClearGrouping() { foreach (var c in Columns) c.UnGroup(); }
        public int GetChildRowCount(int rowHandle) => 0;
        public int GetChildRowHandle(int rowHandle, int childIndex) => GridControl.InvalidRowHandle;
        public int GetParentRowHandle(int rowHandle) => GridControl.InvalidRowHandle;
        public object GetGroupRowValue(int rowHandle) => null;
        public object GetGroupRowValue(int rowHandle, GridColumn column) => null;
        public string GetGroupRowDisplayText(int rowHandle) => string.Empty;

        public void BestFitColumns() { BeginUpdate(); foreach (var c in Columns.Where(c => c.Visible)) c.Width = c.GetBestWidth(); EndUpdate(); }
        public void InvalidateColumnHeader(GridColumn column) => Grid?.Invalidate();
        public void InvalidateRowIndicator(int rowHandle) => RefreshRow(rowHandle);
        public void ClearColumnErrors() => SetColumnError(null, null);
        public void SetColumnError(GridColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType) => SetColumnError(column, errorText);
        public void SetColumnError(GridColumn column, string errorText) { if (Grid != null && IsValidRowHandle(FocusedRowHandle)) Grid.Rows[FocusedRowHandle].ErrorText = errorText ?? string.Empty; }
        public void FocusInvalidRow() => FocusedRowHandle = GridControl.InvalidRowHandle;
        public void SetAutoFilterValue(GridColumn column, object value, AutoFilterCondition condition)
        {
            column.FilterInfo = value == null ? ColumnFilterInfo.Empty : new ColumnFilterInfo(condition == AutoFilterCondition.Equals
                ? (DevExpress.Data.Filtering.CriteriaOperator)new DevExpress.Data.Filtering.BinaryOperator(column.FieldName, value)
                : new DevExpress.Data.Filtering.BinaryOperator(column.FieldName, "%" + value + "%", DevExpress.Data.Filtering.BinaryOperatorType.Like));
        }

        /// <summary>Cells selected: with cell selection the grid's selected cells, else every shown cell of the selected rows.</summary>
        public GridCell[] GetSelectedCells()
        {
            if (Grid != null && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect)
                return Grid.SelectedCells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Tag is GridColumn).Select(c => new GridCell(c.RowIndex, (GridColumn)c.OwningColumn.Tag)).ToArray();
            return GetSelectedRows().SelectMany(h => VisibleColumns.Select(c => new GridCell(h, c))).ToArray();
        }
        /// <summary>The columns whose cells are selected in the row.</summary>
        public GridColumn[] GetSelectedCells(int rowHandle) => GetSelectedCells().Where(c => c.RowHandle == rowHandle).Select(c => c.Column).ToArray();
        public bool IsCellSelected(int rowHandle, GridColumn column) => GetSelectedCells().Any(c => c.RowHandle == rowHandle && c.Column == column);
        public void SelectCell(int rowHandle, GridColumn column) { var cell = DgvCell(rowHandle, column); if (cell != null) cell.Selected = true; else SelectRow(rowHandle); }
        public void UnselectCell(int rowHandle, GridColumn column) { var cell = DgvCell(rowHandle, column); if (cell != null) cell.Selected = false; }
        private DataGridViewCell DgvCell(int rowHandle, GridColumn column)
        {
            if (Grid == null || !IsValidRowHandle(rowHandle)) return null;
            var c = Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == column);
            return c == null ? null : Grid[c.Index, rowHandle];
        }
        /// <summary>The handles of the selected data rows (group rows left out).</summary>
        public int[] GetSelectedDataRows() => GetSelectedRows().Where(IsDataRow).ToArray();
        public System.Threading.Tasks.Task<int[]> GetSelectedRowsAsync() => System.Threading.Tasks.Task.FromResult(GetSelectedRows());

        /// <summary>What lies under a point of the grid.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo { HitPoint = point, RowHandle = GridControl.InvalidRowHandle };
            if (Grid == null) return info;
            var hit = Grid.HitTest(point.X, point.Y);
            info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : GridControl.InvalidRowHandle;
            info.Column = hit.ColumnIndex >= 0 && hit.ColumnIndex < Grid.Columns.Count ? Grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            info.HitTest = hit.Type == DataGridViewHitTestType.Cell ? GridHitTest.RowCell : hit.Type == DataGridViewHitTestType.ColumnHeader ? GridHitTest.Column
                : hit.Type == DataGridViewHitTestType.RowHeader ? GridHitTest.RowIndicator : hit.Type == DataGridViewHitTestType.None ? GridHitTest.EmptyRow : GridHitTest.None;
            return info;
        }
        public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

        /// <summary>Where the grid draws: its bounds, its header and row areas and the rows shown.</summary>
        public BaseViewInfo GetViewInfo()
        {
            var info = new GridViewInfo();
            if (Grid == null) return info;
            info.Bounds = Grid.ClientRectangle;
            int header = Grid.ColumnHeadersVisible ? Grid.ColumnHeadersHeight : 0;
            info.ViewRects.ColumnPanelActual = new Rectangle(0, 0, Grid.ClientSize.Width, header);
            info.ViewRects.GroupPanel = Rectangle.Empty;
            info.ViewRects.Rows = new Rectangle(0, header, Grid.ClientSize.Width, Grid.ClientSize.Height - header);
            for (int i = Math.Max(0, Grid.FirstDisplayedScrollingRowIndex), n = 0; i >= 0 && i < Grid.RowCount && n < Grid.DisplayedRowCount(true); i++, n++)
                info.RowsInfo.Add(new GridRowInfo { RowHandle = i, Bounds = Grid.GetRowDisplayRectangle(i, false) });
            return info;
        }

        internal RepositoryItem RaiseCustomRowCellEdit(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            if (CustomRowCellEdit == null) return column.ColumnEdit;
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        internal override RepositoryItem CellEditor(int rowHandle, GridColumn column) =>
            rowHandle >= 0 && CustomRowCellEdit != null ? RaiseCustomRowCellEdit(rowHandle, column) : column.ColumnEdit;

        internal void RaiseRowCellClick(int rowHandle, GridColumn column, Point screenPoint)
        {
            var point = Grid?.PointToClient(screenPoint) ?? Point.Empty;
            var mouse = new MouseEventArgs(Control.MouseButtons == MouseButtons.None ? MouseButtons.Left : Control.MouseButtons, 1, point.X, point.Y, 0);
            RowClick?.Invoke(this, new RowClickEventArgs(mouse, rowHandle));
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(mouse, rowHandle, column, GetRowCellValue(rowHandle, column)));
        }

        /// <summary>Row and cell appearances for one cell: even/odd rows, the column's, RowStyle, RowCellStyle.</summary>
        internal void StyleCell(int rowHandle, GridColumn column, DataGridViewCellStyle style)
        {
            if (rowHandle < 0 || column == null) return;
            var appearance = new AppearanceObject(Appearance.Row);
            if (OptionsView.EnableAppearanceEvenRow && rowHandle % 2 == 1) appearance.Assign(Merge(appearance, Appearance.EvenRow));
            if (OptionsView.EnableAppearanceOddRow && rowHandle % 2 == 0) appearance.Assign(Merge(appearance, Appearance.OddRow));
            appearance.Assign(Merge(appearance, column.AppearanceCell));
            if (RowStyle != null)
            {
                var e = new RowStyleEventArgs(rowHandle, appearance);
                RowStyle(this, e);
                if (e.HighPriority) { ApplyStyle(e.Appearance, style, true); }
            }
            if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column), appearance));
            ApplyStyle(appearance, style, false);
        }

        private static AppearanceObject Merge(AppearanceObject under, AppearanceObject over)
        {
            var result = new AppearanceObject(under);
            if (over.Options.UseBackColor) result.BackColor = over.BackColor;
            if (over.Options.UseForeColor) result.ForeColor = over.ForeColor;
            if (over.Options.UseFont) result.Font = over.Font;
            if (over.Options.UseTextOptions) { result.TextOptions.HAlignment = over.TextOptions.HAlignment; result.Options.UseTextOptions = true; }
            return result;
        }

        private static void ApplyStyle(AppearanceObject appearance, DataGridViewCellStyle style, bool selection)
        {
            if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty) { style.BackColor = appearance.BackColor; if (selection) style.SelectionBackColor = appearance.BackColor; }
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty) { style.ForeColor = appearance.ForeColor; if (selection) style.SelectionForeColor = appearance.ForeColor; }
            if (appearance.Options.UseFont) style.Font = appearance.Font;
        }

        internal bool RaiseCustomDrawCell(DataGridViewCellPaintingEventArgs p, GridColumn column)
        {
            if (CustomDrawCell == null || column == null) return false;
            var appearance = new AppearanceObject { BackColor = p.CellStyle.BackColor, ForeColor = p.CellStyle.ForeColor, Font = p.CellStyle.Font };
            var e = new RowCellCustomDrawEventArgs(new GraphicsCache(p.Graphics), p.CellBounds, appearance, p.RowIndex, column, GetRowCellValue(p.RowIndex, column), Convert.ToString(p.FormattedValue))
            { DefaultPainting = () => p.Paint(p.ClipBounds, DataGridViewPaintParts.All) };
            CustomDrawCell(this, e);
            return e.Handled;
        }

        internal bool RaiseCustomDrawRowIndicator(DataGridViewCellPaintingEventArgs p)
        {
            if (CustomDrawRowIndicator == null) return false;
            var info = new IndicatorObjectInfoArgs { Bounds = p.CellBounds, IsRowIndicator = true, DisplayText = string.Empty };
            var painter = new IndicatorPainter(p);
            var e = new RowIndicatorCustomDrawEventArgs(new GraphicsCache(p.Graphics), p.CellBounds, new AppearanceObject(), painter, info, p.RowIndex)
            { DefaultPainting = () => p.Paint(p.ClipBounds, DataGridViewPaintParts.All) };
            CustomDrawRowIndicator(this, e);
            return e.Handled;
        }

        internal bool RaiseCustomDrawColumnHeader(DataGridViewCellPaintingEventArgs p, GridColumn column)
        {
            if (CustomDrawColumnHeader == null || column == null) return false;
            var info = new ColumnHeaderObjectInfoArgs { Bounds = p.CellBounds, Caption = column.Caption, CaptionRect = p.CellBounds };
            var e = new ColumnHeaderCustomDrawEventArgs(new GraphicsCache(p.Graphics), p.CellBounds, new AppearanceObject(column.AppearanceHeader), new IndicatorPainter(p), info, column)
            { DefaultPainting = () => p.Paint(p.ClipBounds, DataGridViewPaintParts.All) };
            CustomDrawColumnHeader(this, e);
            return e.Handled;
        }

        /// <summary>Draws a header or indicator cell the way the DataGridView would, then its text.</summary>
        private sealed class IndicatorPainter : ObjectPainter
        {
            private readonly DataGridViewCellPaintingEventArgs cell;
            public IndicatorPainter(DataGridViewCellPaintingEventArgs cell) { this.cell = cell; }
            public override void DrawObject(GraphicsInfoArgs e)
            {
                cell.Paint(cell.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                string text = (e as IndicatorObjectInfoArgs)?.DisplayText ?? (e as ColumnHeaderObjectInfoArgs)?.Caption;
                if (!string.IsNullOrEmpty(text)) cell.Graphics.DrawString(text, cell.CellStyle.Font, SystemBrushes.ControlText, e.Bounds, new StringFormat { LineAlignment = StringAlignment.Center });
            }
        }

        /// <summary>A right click: the row or column menu, as PopupMenuShowing fills it, shown at the point.</summary>
        internal void RaisePopupMenuShowing(Point point)
        {
            if (PopupMenuShowing == null) return;
            var hit = CalcHitInfo(point);
            var type = hit.HitTest == GridHitTest.Column ? GridMenuType.Column : hit.InRow ? GridMenuType.Row : GridMenuType.User;
            GridViewMenu menu = type == GridMenuType.Column ? new GridViewColumnMenu(this) { Column = hit.Column } : new GridViewMenu(this);
            if (type == GridMenuType.Column) ((GridViewColumnMenu)menu).AddDefaultItems(hit.Column);
            var e = new PopupMenuShowingEventArgs(type, menu, hit, point);
            PopupMenuShowing(this, e);
            if (!e.Allow || e.Menu == null || e.Menu.Items.Count == 0) return;
            e.Menu.Show(Grid, point);
        }

        /// <summary>Takes the other view's columns, sort, filter and options (and its event handlers when asked).</summary>
        public void Assign(GridView source, bool copyEvents)
        {
            if (source == null) return;
            BeginUpdate();
            Columns.Clear();
            foreach (var c in source.Columns)
            {
                var copy = new GridColumn { Name = c.Name, FieldName = c.FieldName, Caption = c.Caption, Width = c.Width, ColumnEdit = c.ColumnEdit, UnboundType = c.UnboundType, Tag = c.Tag, ToolTip = c.ToolTip };
                copy.DisplayFormat.FormatType = c.DisplayFormat.FormatType;
                copy.DisplayFormat.FormatString = c.DisplayFormat.FormatString;
                copy.AppearanceCell.Assign(c.AppearanceCell);
                copy.AppearanceHeader.Assign(c.AppearanceHeader);
                Columns.Add(copy);
                copy.VisibleIndex = c.VisibleIndex;
            }
            OptionsView.ShowIndicator = source.OptionsView.ShowIndicator;
            OptionsView.ShowColumnHeaders = source.OptionsView.ShowColumnHeaders;
            OptionsView.ColumnAutoWidth = source.OptionsView.ColumnAutoWidth;
            OptionsView.EnableAppearanceEvenRow = source.OptionsView.EnableAppearanceEvenRow;
            OptionsView.EnableAppearanceOddRow = source.OptionsView.EnableAppearanceOddRow;
            OptionsBehavior.Editable = source.OptionsBehavior.Editable;
            OptionsBehavior.ReadOnly = source.OptionsBehavior.ReadOnly;
            OptionsSelection.MultiSelect = source.OptionsSelection.MultiSelect;
            if (copyEvents)
            {
                RowStyle = source.RowStyle;
                RowCellStyle = source.RowCellStyle;
                CustomRowCellEdit = source.CustomRowCellEdit;
                CustomDrawCell = source.CustomDrawCell;
            }
            EndUpdate();
            SortInfo.ClearAndAddRange(source.SortInfo.Where(s => s.Column != null).Select(s => new GridColumnSortInfo(Columns.ColumnByFieldName(s.Column.FieldName), s.SortOrder)).Where(s => s.Column != null).ToArray());
            ActiveFilterString = source.ActiveFilterString;
        }

        internal void OnColumnMenuSort(GridColumn column, ColumnSortOrder order) => SortInfo.ClearAndAddRange(new[] { new GridColumnSortInfo(column, order) });
    }

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }
}

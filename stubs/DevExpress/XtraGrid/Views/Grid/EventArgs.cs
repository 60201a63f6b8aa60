// Stand-in for the event arguments of DevExpress.XtraGrid.Views.Grid (DevExpress not served): row and cell styles,
// clicks, editors per cell, custom drawing, menus and filter pop-ups.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowStyleEventArgs : RowEventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) : base(rowHandle) { Appearance = appearance; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : RowEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance) : base(rowHandle) { Column = column; CellValue = cellValue; Appearance = appearance; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellClickEventArgs : RowClickEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue) : base(e, rowHandle) { Column = column; CellValue = cellValue; }
        public GridColumn Column { get; }
        public object CellValue { get; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class CustomRowCellEditEventArgs : RowEventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) : base(rowHandle) { Column = column; RepositoryItem = repositoryItem; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectPainter painter, IndicatorObjectInfoArgs info, int rowHandle)
            : base(cache, bounds, appearance, painter, info) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public new IndicatorObjectInfoArgs Info => (IndicatorObjectInfoArgs)base.Info;
        public void DrawIndicatorImage() { }
        /// <summary>Draws the image centred in the bounds.</summary>
        public void DrawIndicatorImage(Image image, Rectangle bounds)
        {
            if (image == null) return;
            Cache.DrawImage(image, new Point(bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2));
        }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectPainter painter, ColumnHeaderObjectInfoArgs info, GridColumn column)
            : base(cache, bounds, appearance, painter, info) { Column = column; }
        public GridColumn Column { get; }
        public new ColumnHeaderObjectInfoArgs Info => (ColumnHeaderObjectInfoArgs)base.Info;
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class FooterCustomDrawEventArgs : CustomDrawEventArgs
    {
        public FooterCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) : base(cache, bounds, appearance) { }
    }
    public delegate void FooterCustomDrawEventHandler(object sender, FooterCustomDrawEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point) { MenuType = menuType; Menu = menu; HitInfo = hitInfo; Point = point; }
        public GridMenuType MenuType { get; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class CustomFilterDialogEventArgs : EventArgs
    {
        public CustomFilterDialogEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
        public bool Handled { get; set; }
        public ColumnFilterInfo FilterInfo { get; set; }
    }
    public delegate void CustomFilterDialogEventHandler(object sender, CustomFilterDialogEventArgs e);

    public class FilterPopupCheckedListBoxEventArgs : EventArgs
    {
        public FilterPopupCheckedListBoxEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
        public DevExpress.XtraEditors.CheckedListBoxControl CheckedComboBox { get; set; }
    }
    public delegate void FilterPopupCheckedListBoxEventHandler(object sender, FilterPopupCheckedListBoxEventArgs e);

    public class FilterPopupExcelCustomizeTemplateEventArgs : EventArgs
    {
        public FilterPopupExcelCustomizeTemplateEventArgs(GridColumn column, Control template) { Column = column; Template = template; }
        public GridColumn Column { get; }
        public Control Template { get; }
    }
    public delegate void FilterPopupExcelCustomizeTemplateEventHandler(object sender, FilterPopupExcelCustomizeTemplateEventArgs e);

    public class FilterPopupExcelDataEventArgs : EventArgs
    {
        public FilterPopupExcelDataEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
        public System.Collections.Generic.List<DevExpress.XtraEditors.Filtering.ExcelFilterDataItem> DataItems { get; } = new System.Collections.Generic.List<DevExpress.XtraEditors.Filtering.ExcelFilterDataItem>();
    }
    public delegate void FilterPopupExcelDataEventHandler(object sender, FilterPopupExcelDataEventArgs e);

    public class MasterRowGetChildListEventArgs : RowEventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex) : base(rowHandle) { RelationIndex = relationIndex; }
        public int RelationIndex { get; }
        public IList ChildList { get; set; }
    }
    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

    public delegate void CustomSummaryEventHandler(object sender, DevExpress.Data.CustomSummaryEventArgs e);

    public class RowObjectCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle) : base(cache, bounds, appearance) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class DragGridEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class DragOverGridEventArgs : DragGridEventArgs
    {
        public DevExpress.Utils.DragDrop.DragDropActions Action { get; set; }
        public Cursor Cursor { get; set; }
        public Point InsertIndicatorLocation { get; set; }
        public DevExpress.Utils.DragDrop.InsertType InsertType { get; set; }
        /// <summary>Where a drag over a grid view would drop: before or after the row under the pointer.</summary>
        public static DragOverGridEventArgs GetDragOverGridEventArgs(object args)
        {
            if (args is DragOverGridEventArgs own) return own;
            var result = new DragOverGridEventArgs { Cursor = Cursors.No };
            if (!(args is DevExpress.Utils.DragDrop.DragOverEventArgs e) || !(e.Target is GridView view) || view.GridControl == null) return result;
            var grid = view.GridControl;
            var point = grid.PointToClient(e.Location);
            var hit = view.CalcHitInfo(point);
            if (hit.RowHandle < 0) return result;
            var bounds = grid.GetRowDisplayRectangle(hit.RowHandle, false);
            bool before = point.Y < bounds.Top + bounds.Height / 2;
            result.InsertType = before ? DevExpress.Utils.DragDrop.InsertType.Before : DevExpress.Utils.DragDrop.InsertType.After;
            result.InsertIndicatorLocation = new Point(bounds.Left, before ? bounds.Top : bounds.Bottom);
            result.Action = e.Action;
            result.Cursor = e.Action == DevExpress.Utils.DragDrop.DragDropActions.Copy ? Cursors.Arrow : Cursors.Hand;
            return result;
        }
    }
}

namespace DevExpress.XtraEditors.Filtering
{
    public class ExcelFilterDataItem
    {
        public ExcelFilterDataItem() { }
        public ExcelFilterDataItem(object value, string text) { Value = value; Text = text; }
        public object Value { get; set; }
        public string Text { get; set; }
    }
}

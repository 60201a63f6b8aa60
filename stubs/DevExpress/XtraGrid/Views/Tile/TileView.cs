// Stand-in for DevExpress.XtraGrid.Views.Tile (DevExpress not served): a tile view keeps its tile template,
// options and item events; its grid shows its columns and rows as a table.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;

namespace DevExpress.XtraGrid.Views.Tile
{
    public enum TileViewLayoutMode { Default, List, Kanban }

    public class TileViewOptionsTiles
    {
        public bool AllowItemHover { get; set; }
        public HorzAlignment HorizontalContentAlignment { get; set; }
        public VertAlignment VerticalContentAlignment { get; set; }
        public DevExpress.XtraEditors.TileItemBorderVisibility ItemBorderVisibility { get; set; }
        public Size ItemSize { get; set; }
        public TileViewLayoutMode LayoutMode { get; set; }
        public int RowCount { get; set; }
    }

    public class TileViewOptionsDragDrop { public bool AllowDrag { get; set; } }
    public class TileViewColumnSet { public GridColumn GroupColumn { get; set; } }

    public class TileViewAppearances
    {
        public AppearanceObject EmptySpace { get; } = new AppearanceObject();
        public AppearanceObject GroupText { get; } = new AppearanceObject();
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
    }

    public class TileItemAppearances { public AppearanceObject Normal { get; } = new AppearanceObject(); }
    public class TileItemElementImageOptions { public Image Image { get; set; } public DevExpress.XtraEditors.TileItemContentAlignment ImageAlignment { get; set; } public DevExpress.XtraEditors.TileItemImageScaleMode ImageScaleMode { get; set; } }

    public class TileViewItemElement
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public GridColumn Column { get; set; }
        public int ColumnIndex { get; set; }
        public DevExpress.XtraEditors.TileItemContentAlignment TextAlignment { get; set; }
        public bool TextVisible { get; set; } = true;
        public bool ImageVisible { get; set; } = true;
        public TileItemAppearances Appearance { get; } = new TileItemAppearances();
        public TileItemElementImageOptions ImageOptions { get; } = new TileItemElementImageOptions();
    }

    public class TileViewItemElementCollection : List<TileViewItemElement>
    {
        public new int Add(TileViewItemElement element) { base.Add(element); return Count - 1; }
    }

    public class TileViewItem
    {
        public TileViewItem(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        public List<TileViewItemElement> Elements { get; } = new List<TileViewItemElement>();
        public TileViewItemElement this[int index] => Elements[index];
        public TileViewItemElement this[string name] => Elements.Find(e => e.Name == name);
    }

    public class TileViewItemCustomizeEventArgs : EventArgs
    {
        public TileViewItemCustomizeEventArgs(int rowHandle, TileViewItem item) { RowHandle = rowHandle; Item = item; }
        public int RowHandle { get; }
        public TileViewItem Item { get; }
    }
    public delegate void TileViewItemCustomizeEventHandler(object sender, TileViewItemCustomizeEventArgs e);

    public class TileViewItemClickEventArgs : EventArgs
    {
        public TileViewItemClickEventArgs(TileViewItem item) { Item = item; }
        public TileViewItem Item { get; }
    }
    public delegate void TileViewItemClickEventHandler(object sender, TileViewItemClickEventArgs e);

    public class BeforeItemDragEventArgs : System.ComponentModel.CancelEventArgs
    {
        public BeforeItemDragEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void TileViewBeforeItemDragEventHandler(object sender, BeforeItemDragEventArgs e);

    public class ItemDropEventArgs : EventArgs
    {
        public object GroupColumnValue { get; set; }
        public object PrevGroupColumnValue { get; set; }
    }
    public delegate void TileViewItemDropEventHandler(object sender, ItemDropEventArgs e);

    public class TileView : ColumnView
    {
        public TileView() { }
        public TileView(GridControl grid) : base(grid) { }
        public TileViewAppearances Appearance { get; } = new TileViewAppearances();
        public TileViewColumnSet ColumnSet { get; } = new TileViewColumnSet();
        public TileViewOptionsTiles OptionsTiles { get; } = new TileViewOptionsTiles();
        public TileViewOptionsDragDrop OptionsDragDrop { get; } = new TileViewOptionsDragDrop();
        public TileViewItemElementCollection TileTemplate { get; } = new TileViewItemElementCollection();
        public DevExpress.XtraEditors.TableLayout.TableDefinitionCollection<DevExpress.XtraEditors.TableLayout.TableColumnDefinition> TileColumns { get; } = new DevExpress.XtraEditors.TableLayout.TableDefinitionCollection<DevExpress.XtraEditors.TableLayout.TableColumnDefinition>();
        public DevExpress.XtraEditors.TableLayout.TableDefinitionCollection<DevExpress.XtraEditors.TableLayout.TableRowDefinition> TileRows { get; } = new DevExpress.XtraEditors.TableLayout.TableDefinitionCollection<DevExpress.XtraEditors.TableLayout.TableRowDefinition>();
        public DevExpress.Utils.ContextItemCollection ContextButtons { get; } = new DevExpress.Utils.ContextItemCollection();

        public event TileViewItemCustomizeEventHandler ItemCustomize;
        public event TileViewItemClickEventHandler ItemDoubleClick;
        public event TileViewItemClickEventHandler ItemClick;
        public event TileViewBeforeItemDragEventHandler BeforeItemDrag;
        public event TileViewItemDropEventHandler ItemDrop;
        public event DevExpress.Utils.ContextItemClickEventHandler ContextButtonClick;

        public int GetChildRowCount(int rowHandle) => 0;
        public int GetChildRowHandle(int rowHandle, int index) => GridControl.InvalidRowHandle;
        public int GetParentRowHandle(int rowHandle) => GridControl.InvalidRowHandle;

        public TileViewHitInfo CalcHitInfo(Point point)
        {
            var info = new TileViewHitInfo { RowHandle = GridControl.InvalidRowHandle };
            if (Grid == null) return info;
            var hit = Grid.HitTest(point.X, point.Y);
            info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : GridControl.InvalidRowHandle;
            if (info.RowHandle >= 0) info.ItemInfo = new TileItemViewInfo(Grid.GetRowDisplayRectangle(hit.RowIndex, false));
            return info;
        }

        internal override void RaiseMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.RaiseMouseDown(e);
            var hit = CalcHitInfo(e.Location);
            if (hit.InItem && e.Clicks == 1) ItemClick?.Invoke(this, new TileViewItemClickEventArgs(CustomizedItem(hit.RowHandle)));
            if (hit.InItem && e.Clicks == 2) ItemDoubleClick?.Invoke(this, new TileViewItemClickEventArgs(CustomizedItem(hit.RowHandle)));
        }

        /// <summary>The tile of a row, from the template, as ItemCustomize sets it.</summary>
        internal TileViewItem CustomizedItem(int rowHandle)
        {
            var item = new TileViewItem(rowHandle);
            foreach (var t in TileTemplate) item.Elements.Add(new TileViewItemElement { Name = t.Name, Column = t.Column, Text = t.Column != null ? GetRowCellDisplayText(rowHandle, t.Column) : t.Text });
            ItemCustomize?.Invoke(this, new TileViewItemCustomizeEventArgs(rowHandle, item));
            return item;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Tile.ViewInfo
{
    public enum TileControlHitTest { None, Item }

    public class TileViewElementInfo
    {
        public TileViewElementInfo(Rectangle bounds) { TextBounds = bounds; EntireElementBounds = bounds; }
        public Rectangle TextBounds { get; }
        public Rectangle EntireElementBounds { get; }
    }

    public class TileItemViewInfo
    {
        public TileItemViewInfo(Rectangle bounds) { Elements = new List<TileViewElementInfo> { new TileViewElementInfo(bounds) }; }
        public List<TileViewElementInfo> Elements { get; }
    }

    public class TileViewHitInfo
    {
        public int RowHandle { get; set; }
        public TileItemViewInfo ItemInfo { get; set; }
        public bool InItem => RowHandle >= 0;
        public TileControlHitTest HitTest => InItem ? TileControlHitTest.Item : TileControlHitTest.None;
    }
}

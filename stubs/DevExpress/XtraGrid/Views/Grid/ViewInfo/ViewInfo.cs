// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo (DevExpress not served): what lies under a point of the grid
// and where the grid draws its header and rows, read from the DataGridView.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseViewInfo
    {
        public Rectangle Bounds { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, RowIndicator, Column, ColumnButton, GroupPanel, EmptyRow, Footer, RowEdge, FilterPanel }

    public class GridHitInfo
    {
        public Point HitPoint { get; set; }
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public GridHitTest HitTest { get; set; }
        public bool InRow => RowHandle >= 0 && (HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row);
        public bool InRowCell => RowHandle >= 0 && HitTest == GridHitTest.RowCell;
        public bool InGroupRow => false;
        public bool InDataRow => InRow;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InColumnPanel => HitTest == GridHitTest.Column;
        public bool IsValid => HitTest != GridHitTest.None;
    }

    public class GridRowInfo
    {
        public int RowHandle { get; set; }
        public Rectangle Bounds { get; set; }
    }

    public class GridViewRects
    {
        public Rectangle ColumnPanelActual { get; set; }
        public Rectangle GroupPanel { get; set; }
        public Rectangle Rows { get; set; }
    }

    public class GridViewInfo : DevExpress.XtraGrid.Views.Base.BaseViewInfo
    {
        public List<GridRowInfo> RowsInfo { get; } = new List<GridRowInfo>();
        public GridViewRects ViewRects { get; } = new GridViewRects();
    }
}

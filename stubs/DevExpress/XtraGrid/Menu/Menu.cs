// Stand-in for DevExpress.XtraGrid.Menu (DevExpress not served): the pop-up menus of a grid view; the column menu
// comes with the sort and best-fit items, which act on the view.
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; }
    }

    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(GridView view) : base(view) { }
        public GridColumn Column { get; set; }

        internal void AddDefaultItems(GridColumn column)
        {
            if (column == null) return;
            Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortAscending), (s, e) => View.OnColumnMenuSort(column, ColumnSortOrder.Ascending)) { Tag = GridStringId.MenuColumnSortAscending });
            Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortDescending), (s, e) => View.OnColumnMenuSort(column, ColumnSortOrder.Descending)) { Tag = GridStringId.MenuColumnSortDescending });
            Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnRemoveColumn), (s, e) => column.Visible = false) { Tag = GridStringId.MenuColumnRemoveColumn, BeginGroup = true });
            Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnBestFit), (s, e) => column.BestFit()) { Tag = GridStringId.MenuColumnBestFit, BeginGroup = true });
            Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnBestFitAllColumns), (s, e) => View.BestFitColumns()) { Tag = GridStringId.MenuColumnBestFitAllColumns });
        }
    }
}

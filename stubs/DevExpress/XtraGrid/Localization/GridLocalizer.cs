// Stand-in for DevExpress.XtraGrid.Localization (DevExpress not served): the ids of the grid's own texts and the
// English texts they read.
namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnRemoveColumn, MenuColumnBestFit, MenuColumnBestFitAllColumns, MenuColumnColumnCustomization }

    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();

        public virtual string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.MenuColumnSortAscending: return "Sort Ascending";
                case GridStringId.MenuColumnSortDescending: return "Sort Descending";
                case GridStringId.MenuColumnRemoveColumn: return "Hide This Column";
                case GridStringId.MenuColumnBestFit: return "Best Fit";
                case GridStringId.MenuColumnBestFitAllColumns: return "Best Fit (all columns)";
                default: return "Column Chooser";
            }
        }
    }
}

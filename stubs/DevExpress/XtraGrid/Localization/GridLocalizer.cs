// Stand-in for DevExpress.XtraGrid.Localization (DevExpress not served): the ids of the grid's own texts and the
// English texts they read.
namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnRemoveColumn, MenuColumnBestFit, MenuColumnBestFitAllColumns, MenuColumnColumnCustomization }

    public class GridLocalizer : DevExpress.Utils.Localization.XtraLocalizer<GridStringId>
    {
        public new static GridLocalizer Active { get => (GridLocalizer)DevExpress.Utils.Localization.XtraLocalizer<GridStringId>.Active; set => DevExpress.Utils.Localization.XtraLocalizer<GridStringId>.Active = value; }

        public override string GetLocalizedString(GridStringId id)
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

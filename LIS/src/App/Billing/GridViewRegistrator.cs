/*
 * Registers a custom view type with DevExpress grids, so that the view name read from the resource
 * table creates a CustomGridView.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace App.Billing
{
    internal class GridViewRegistrator : GridInfoRegistrator
    {
        public override string ViewName => ResourceStrings.GetString2(362264);

        public override BaseView CreateView(GridControl grid)
        {
            return new CustomGridView(grid);
        }
    }
}

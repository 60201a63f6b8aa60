/*
 * Registers a grid view kind under the name "Snap", so asking a grid for that name makes
 * CreateView build a CustomGridView2 bound to that grid.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace App.Billing
{
    internal class CustomGridViewRegistrator : GridInfoRegistrator
    {
        #region Properties

        public override string ViewName => "Snap";

        #endregion

        #region Public Methods and Operators

        public override BaseView CreateView(GridControl grid)
        {
            return new CustomGridView2(grid);
        }

        #endregion
    }
}

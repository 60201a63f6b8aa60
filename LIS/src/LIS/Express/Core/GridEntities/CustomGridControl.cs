/*
 * Grid control whose default view is "Snap"; adding CustomGridViewRegistrator to the base
 * registrations is what lets CreateView resolve that name to a CustomGridView2.
 */
using App.Billing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace LIS.Express.Core.GridEntities
{
    public class CustomGridControl : GridControl
    {
        #region Public Methods and Operators

        protected override BaseView CreateDefaultView()
        {
            return CreateView("Snap");
        }

        #endregion

        #region Methods

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new CustomGridViewRegistrator());
        }

        #endregion
    }
}

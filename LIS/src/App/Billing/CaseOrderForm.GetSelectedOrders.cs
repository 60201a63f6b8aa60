/*
 * Gathers the order rows currently selected in the report grid and releases the form's owned
 * components, service and toolbar helper on disposal.
 */
namespace App.Billing
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MIVITIX.Core.BusinessLogic.Services.Vendors;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Vendors;
    using MIVITIX.Core.Shared.Extensions;

    [Area(typeof(ResourceEntry15))]
    internal partial class CaseOrderForm : GridForm
    {
        public IEnumerable<OrderPracticeFusionDTO> GetSelectedOrders()
        {
            var view = this.reportGrid.MainGridView;

            // Each selected row handle is resolved to its row object. Rows that are not order
            // DTOs, or are null, are dropped. ToList fixes the result, so later selection changes
            // don't alter it. With no selection, it returns an empty list.
            return view.GetSelectedRows()
                .Select(rowHandle => view.GetRow(rowHandle))
                .Where(entity => entity is OrderPracticeFusionDTO)
                .Select(entity => (OrderPracticeFusionDTO)entity)
                .ToList();
        }

        protected override void Dispose(bool disposing)
        {
            // Owned objects are disposed only on an explicit dispose. The null checks skip any
            // that were never created.
            if (disposing)
            {
                components?.Dispose();
                orderPracticeFusionService?.Dispose();
                toolbarHelper?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

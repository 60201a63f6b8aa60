/*
 * Runs the order picker's toolbar actions on the orders held in orderPickerBindings, and lets
 * callers read or replace those orders. Opening a result grid, selecting documents and opening the
 * audit form each take the current row ids and do their work behind a splash screen. The same
 * bindings object supplies every getter and is disposed together with the form.
 */
#pragma warning disable IDE1006, IDE0060, SA1601, SA1310, SA1512, SA1124, SA1101, SA1629, SA1201, SA1203, SA1501, SA1615, SA1508, SA1204, SA1642, SA1306, SA1636, SA1512, SA1122, SA1516, SA1505, SA1007, SA1405, SA1512, SA1649, SA1451, SA1300, SA1508, SA1515, SA1623, CA1062, CA1822, CA1861, CA1307, CA1052, CA1506, CA1816, CA1507

namespace App.Billing
{
    #region using directives

    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Helpers;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

    #endregion

    internal partial class OrderPickerForm : ScannerForm
    {
        #region Methods

        private void OpenSelectedOrdersDialog(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The grid is built while the splash is visible, and the splash is closed before the
            // modal dialog opens so it does not cover it. Because of using var, the grid is
            // disposed when the method returns, after the dialog has closed.
            using var resultGrid = OrderResultGridConfigurator.CreateForOrderIds(this.orderPickerBindings.GetRowIds().ToList());
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(resultGrid, this.ParentForm);
        }

        private void SelectDocumentsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // The ids are passed as an array, and this form is the owner. The call runs between
            // showing and closing the splash, so the splash stays up for as long as it runs.
            ExpressDocumentHelper.SelectOrdersDocuments(this.orderPickerBindings.GetRowIds().ToArray(), this, null);

            SplashHelper.CloseSplash(true);
        }

        private void ProcessOrdersClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike the two handlers above, this one shows the splash over ParentForm rather than
            // over this form.
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The audit form is built from the current row ids, and using var disposes it once the
            // tracked dialog returns.
            using var auditForm = new OrderAuditForm(this.orderPickerBindings.GetRowIds().ToList());
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(auditForm, this.ParentForm);
        }

        /// <summary>
        /// This public entry point only forwards to ApplyOrders.
        /// </summary>
        public void SetSelectedOrderIds(IList<OrderPickerDTO> orders)
        {
            this.ApplyOrders(orders);
        }

        /// <summary>
        /// Puts the given orders in the grid in place of the rows with the same ids.
        /// </summary>
        private void ApplyOrders(IList<OrderPickerDTO> orders)
        {
            // The work is done on a throwaway closure object that carries this form and the given
            // list.
            new ApplyOrdersClosure { Owner = this, SelectedOrders = orders }.RemoveSelectedOrders();
        }

        public IList<OrderPickerDTO> GetSelectedOrders()
        {
            return this.orderPickerBindings.GetRowList().ToList();
        }

        public IList<int> MapOrdersToIds()
        {
            var rows = this.orderPickerBindings.GetRowList();
            // Each row is projected to its Id, which keeps the rows' order and any repeated ids.
            return rows.Select(order => order.Id).ToList();
        }

        public IList<OrderPickerDTO> GetOrders()
        {
            return this.orderPickerBindings.GetRows().ToList();
        }

        public IList<int> GetSelectedIds()
        {
            return this.orderPickerBindings.GetRowIds().ToList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }

            // The bindings are disposed whether or not disposing is true, and before the base
            // form's cleanup runs.
            this.orderPickerBindings?.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}

/*
 * Toolbar handlers on the billing order grid that open related dialogs for the orders currently
 * selected. Each handler reads the selection through GetSelectedOrders and returns early when
 * there is nothing to act on. The two account views also return early unless exactly one order is
 * selected. Every form-based handler shows a splash screen while the target form is constructed,
 * closes it once the form exists, then shows the form modally over the grid's parent form. The
 * using blocks dispose each form after its dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;

namespace App.Billing {
    internal partial class BillingOrderExporter : GridForm {
        private void SelectAllOrdersDocuments(object sender, ItemClickEventArgs e)
        {
            // Only the order ids are passed on, with the grid's parent form as owner of whatever
            // the helper opens.
            var orderIds = GetSelectedOrders().Select(x => x.Id).ToList();
 
            // With no selected orders the helper is never called.
            if (!orderIds.Any())
            {
                return;
            }

            LIS.Express.Helpers.ExpressDocumentHelper.SelectOrdersDocuments(orderIds, reportGrid.ParentForm, null);
        }
 
        private void ShowOrderDocumentsDialog(object sender, ItemClickEventArgs e)
        {
            // ToList materializes the selection once, so the emptiness check and the id projection
            // work on the same snapshot.
            List<BillingOrderSearchDTO> selectedOrders = GetSelectedOrders().ToList();
 
            if (!selectedOrders.Any())
            {
                return;
            }
 
            List<BillingOrderSearchDTO> orders = selectedOrders;
            List<int> orderIds = orders.Select(x => x.Id).ToList();
 
            // The splash covers only the construction of the configurator; it is closed inside the
            // using block before the modal dialog appears.
            SplashHelper.ShowSplashForm(reportGrid.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
 
            using (OrderResultGridConfigurator form = OrderResultGridConfigurator.CreateForOrderIds(orderIds))
            {
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(form, reportGrid.ParentForm);
            }
        }

        /// <summary>
        /// Shows the patients of the selected orders
        /// </summary>
        private void ShowFilteredOrders(object sender, ItemClickEventArgs e)
        {
            List<BillingOrderSearchDTO> selectedOrders = GetSelectedOrders().ToList();

            if (!selectedOrders.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // This projection is lazy, so the filter below rescans the selected orders on each
            // Contains call; duplicates such as ids [7, 7] still match patient 7 only once per
            // row.
            IEnumerable<int> patientIds = selectedOrders.Select(x => x.PatientId);

            using (PatientForm form = new PatientForm(x => patientIds.Contains(x.Id)))
            {
                // The splash must close before ShowDialogTracked, which blocks until the patient
                // form is dismissed.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(form, reportGrid.ParentForm);
            }
        }

        /// <summary>
        /// Shows the transactions of the client of the selected order
        /// </summary>
        private void ShowClientOrderDialog(object sender, ItemClickEventArgs e){
            List<BillingOrderSearchDTO> orders = GetSelectedOrders().ToList();

            // Zero or several selected orders make this handler do nothing, since the view takes a
            // single ClientId.
            if (orders.Count != 1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var binder = new AccountManagementClientTransactionsView(orders.First().ClientId))
            {
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(binder, reportGrid.ParentForm);
            }
        }

        /// <summary>
        /// Shows the account of the patient of the selected order
        /// </summary>
        private void ShowPatientOrderDialog(object sender, ItemClickEventArgs e){
            List<BillingOrderSearchDTO> orders = GetSelectedOrders().ToList();

            if (orders.Count != 1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // First cannot fail here because the count check above guarantees exactly one order.
            using (var binder = new AccountManagementPatientForm(orders.First().PatientId))
            {
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(binder, reportGrid.ParentForm);
            }
        }
    }
}

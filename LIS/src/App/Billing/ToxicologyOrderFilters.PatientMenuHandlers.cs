/*
 * Menu handlers that open patient and client views for the orders that toxicologyOrders.GetItems()
 * returns, and forward two status actions to ExportOrderRejections. Each view handler takes a list
 * snapshot of the orders and returns early if the count doesn't fit. Otherwise it shows a splash
 * over the grid's parent form while the view is built, closes the splash, then shows the view as a
 * tracked modal dialog that the using block disposes.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        /// <summary>
        /// Opens a patient list limited to the patients on the current orders, and does nothing
        /// when there are no orders.
        /// </summary>
        private void ShowPatientsForOrders(object sender, ItemClickEventArgs e)
        {
            List<ToxicologyOrderDTO> dtos = toxicologyOrders.GetItems().ToList();
            if (!dtos.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // This is a deferred query over the dtos snapshot, so the filter rechecks that list
            // for each patient it tests. A duplicate PatientId is harmless because only membership
            // matters.
            IEnumerable<int> patientIds = dtos.Select(x => x.PatientId);

            // The splash stays up through the form's constructor and closes before the dialog
            // opens.
            using (PatientForm f = new PatientForm((Patient p) => patientIds.Contains(p.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(f, gridEditor.ParentForm);
            }
        }

        /// <summary>
        /// Forwards ConfirmResult.Cancel to ExportOrderRejections.
        /// </summary>
        private void ApplyBatchStatus(object sender, ItemClickEventArgs e)
        {
            ExportOrderRejections(ConfirmResult.Cancel);
        }

        /// <summary>
        /// Forwards ConfirmResult.Confirm to ExportOrderRejections.
        /// </summary>
        private void ApplyPatientStatus(object sender, ItemClickEventArgs e)
        {
            ExportOrderRejections(ConfirmResult.Confirm);
        }

        private void ShowClientOrder(object sender, ItemClickEventArgs e)
        {
            List<ToxicologyOrderDTO> dtos = toxicologyOrders.GetItems().ToList();
            // Needs exactly one order. With zero orders or with two or more, no view opens.
            if (dtos.Count != 1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Opens transactions for the single order's ClientId.
            using (AccountManagementClientTransactionsView f = new AccountManagementClientTransactionsView(dtos.First().ClientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(f, gridEditor.ParentForm);
            }
        }

        private void ShowPatientOrder(object sender, ItemClickEventArgs e)
        {
            List<ToxicologyOrderDTO> dtos = toxicologyOrders.GetItems().ToList();
            if (dtos.Count != 1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Opens the account form for the single order's PatientId.
            using (AccountManagementPatientForm f = new AccountManagementPatientForm(dtos.First().PatientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(f, gridEditor.ParentForm);
            }
        }
    }
}

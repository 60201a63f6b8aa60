/*
 * Event handlers that take the orders currently returned by orderSearchSource and open a related
 * modal window for them: an audit form for their ids, a document-selection step, an order results
 * grid, a patient form filtered to their patients, or a client or patient account view. Each
 * handler reads GetItems() afresh and returns without any UI when the set is empty, or, for the
 * two account views, when it does not hold exactly one order. Apart from the document step, each
 * shows a splash with the same resource message while the dialog is built. The splash is closed
 * before ShowDialogTracked, and the dialog is disposed by its using block once it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace App.Billing {
    internal partial class BillingOrderActions : GridEditForm {
        /// <summary>
        /// Sends the id of every current search item to OrderAuditForm; unlike the other handlers,
        /// the dialog's owner is this form rather than gridEditor.ParentForm.
        /// </summary>
        private void PrintSelectedOrders(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            List<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO>
                billingOrderSearchDTOs = orderSearchSource.GetItems()
                    .ToList();

            // Returning before the splash is shown means an empty search never opens a splash that
            // would then need closing.
            if (!billingOrderSearchDTOs.Any()) {
                return;
            }

            SplashHelper.ShowSplashForm(
                parent: gridEditor.ParentForm,
                message: ResourceStrings.GetString2(14725),
                parentFormState: ParentFormState.Unlocked
            );

            // The splash stays visible while the OrderAuditForm constructor runs.
            using (var el
                = new OrderAuditForm(
                    billingOrderSearchDTOs
                        .Select(
                            selector: billingOrderSearchDTO => billingOrderSearchDTO.Id
                        )
                        .ToList()
                )) {
                // Closed after construction finishes and before the modal dialog opens, since
                // ShowDialogTracked does not return until that dialog is closed.
                SplashHelper.CloseSplash();

                _ = WinFormsHelpers.ShowDialogTracked(
                    form: el,
                    owner: this
                );
            }
        }

        /// <summary>
        /// Maps the items straight to ids and shows no splash; an empty list returns before
        /// ExpressDocumentHelper is called.
        /// </summary>
        private void SendOrderDocuments(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            List<int>
                ids
                    = orderSearchSource
                        .GetItems()
                        .Select(
                            selector: billingOrderSearchDTO => billingOrderSearchDTO.Id)
                        .ToList();

            if (!ids.Any()) {
                return;
            }

            LIS.Express.Helpers.ExpressDocumentHelper.SelectOrdersDocuments(
                orderIds: ids,
                parentForm: gridEditor.ParentForm
            );
        }

        /// <summary>
        /// Order ids are mapped before the splash appears, so the only work the splash covers is
        /// the CreateForOrderIds call.
        /// </summary>
        private void ShowOrderSelectionDialog(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            List<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO>
                billingOrderSearchDTOs = orderSearchSource.GetItems()
                    .ToList();

            if (!billingOrderSearchDTOs.Any()) {
                return;
            }

            List<int>
                ids
                    = billingOrderSearchDTOs
                        .Select(
                            selector: billingOrderSearchDTO => billingOrderSearchDTO.Id)
                        .ToList();

            SplashHelper.ShowSplashForm(
                parent: gridEditor.ParentForm,
                message: ResourceStrings.GetString2(14725),
                parentFormState: ParentFormState.Unlocked
            );

            using (var orderResultsForm
                   = OrderResultGridConfigurator.CreateForOrderIds(
                       ids
                   )) {
                SplashHelper.CloseSplash();

                _ = WinFormsHelpers.ShowDialogTracked(
                    form: orderResultsForm,
                    owner: gridEditor.ParentForm
                );
            }
        }

        /// <summary>
        /// Works on patients rather than orders, opening PatientForm limited to the patients of the
        /// listed orders.
        /// </summary>
        private void FilterByOrderIds(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            List<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO>
                billingOrderSearchDTOs = orderSearchSource.GetItems()
                    .ToList();

            if (!billingOrderSearchDTOs.Any()) {
                return;
            }

            SplashHelper.ShowSplashForm(
                parent: gridEditor.ParentForm,
                message: ResourceStrings.GetString2(14725),
                parentFormState: ParentFormState.Unlocked
            );

            // This is a deferred Select over the list, not a copy; it is enumerated only when the
            // predicate below is evaluated. Orders for patients 5, 5 and 8 give the sequence 5, 5,
            // 8.
            IEnumerable<int>
                patientIds
                    = billingOrderSearchDTOs
                        .Select(
                            selector: billingOrderSearchDTO => billingOrderSearchDTO.PatientId);

            // Contains ignores duplicates, so for the sequence 5, 5, 8 the predicate matches
            // patients 5 and 8 once each.
            Expression<Func<Patient, bool>>
                idsExpression = patient => patientIds
                    .Contains(patient.Id);

            using (var ordersExpressAdministratorForm
                = new PatientForm(
                    predicate: idsExpression
                )) {
                SplashHelper.CloseSplash();

                _ = WinFormsHelpers.ShowDialogTracked(
                    form: ordersExpressAdministratorForm,
                    owner: gridEditor.ParentForm
                );
            }
        }

        /// <summary>
        /// Acts only when exactly one order is present; with zero or several it returns silently
        /// and opens nothing.
        /// </summary>
        private void OpenClientOrder(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            List<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO>
                billingOrderSearchDTO = orderSearchSource.GetItems()
                    .ToList();

            if (billingOrderSearchDTO.Count != 1) {
                return;
            }
            SplashHelper.ShowSplashForm(
                parent: gridEditor.ParentForm,
                message: ResourceStrings.GetString2(14725),
                parentFormState: ParentFormState.Unlocked
            );

            // First() cannot throw here because the count check above leaves exactly one item; the
            // view is opened for that order's ClientId.
            using (var clientTransactionsView = new AccountManagementClientTransactionsView(
                       clientId: billingOrderSearchDTO
                           .First()
                           .ClientId
                   )) {
                SplashHelper.CloseSplash();

                _ = WinFormsHelpers.ShowDialogTracked(
                    form: clientTransactionsView,
                    owner: gridEditor.ParentForm
                );
            }
        }

        /// <summary>
        /// Same single-order rule as OpenClientOrder, but opens the account form by the order's
        /// PatientId.
        /// </summary>
        private void OpenPatientOrder(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            List<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO>
                billingOrderSearchDTO = orderSearchSource.GetItems()
                    .ToList();

            if (billingOrderSearchDTO.Count != 1) {
                return;
            }

            SplashHelper.ShowSplashForm(
                parent: gridEditor.ParentForm,
                message: ResourceStrings.GetString2(14725),
                parentFormState: ParentFormState.Unlocked
            );

            // With exactly one item, First() is that order, so its PatientId chooses the patient
            // whose form is opened.
            using (var el = new AccountManagementPatientForm(
                       patientId: billingOrderSearchDTO
                           .First()
                           .PatientId
                   )) {

                SplashHelper.CloseSplash();

                _ = WinFormsHelpers.ShowDialogTracked(
                    form: el,
                    owner: gridEditor.ParentForm
                );
            }
        }
    }
}

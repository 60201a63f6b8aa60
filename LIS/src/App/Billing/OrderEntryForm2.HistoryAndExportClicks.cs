/*
 * Handles the order grid's toolbar actions that open related dialogs for the selected orders, and
 * customizes the Excel-style filter popup. Each click handler reads the current selection through
 * GetSelectedOrders and shows a locked loading splash while it builds a dialog or calls a service.
 * It then closes the splash, shows the dialog modally through ShowDialogTracked and disposes it.
 * The patient history, client history and transaction actions do nothing unless exactly one order
 * is selected. The instrument request skips cancelled orders and marks the rest for rerun on the
 * instruments the user picks.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Export.Xl;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.LIS.Environment;
using LIS.Properties;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        /// <summary>
        /// Returns left-aligned, wrapped Arial formatting with an MM/dd/yyyy date format only when
        /// date equals the expression path of PatientBirthDate. Any other path gets null.
        /// </summary>
        private static XlCellFormatting CreatePatientBirthDateFormatting(string date)
        {
            var formatting = new XlCellFormatting
            {
                Font =
                    new XlFont()
                    {
                        Name = "Arial",
                        SchemeStyle = XlFontSchemeStyles.None
                    },
                Alignment = new XlCellAlignment()
                {
                    HorizontalAlignment = XlHorizontalAlignment.Left,
                    WrapText = true
                },
                IsDateTimeFormatString = true,
                NetFormatString = @"MM/dd/yyyy"
            };

            // The formatting object is built before this check, so it is thrown away whenever the
            // path does not match.
            if (ExpressionHelper.GetExpressionPath<OrderViewDTO, DateTime?>(x => x.PatientBirthDate) != date)
            {
                return null;
            }

            return formatting;
        }

        private void OnFilterPopupExcelCustomize(object sender, FilterPopupExcelCustomizeTemplateEventArgs e)
        {
            // The closure holds the event args so that DisableTabPage can still reach them after
            // this handler has returned.
            var closure = new FilterPopupClosure { eventArgs = e };

            if (e.Column.FieldName == nameof(OrderViewDTO.PatientBirthDate))
            {
                // BeginInvoke queues DisableTabPage on the UI thread, so it runs after the popup
                // customization finishes, not during it.
                BeginInvoke(new Action(closure.DisableTabPage));
            }
        }
        
        private void OnExportOrdersClick(object sender, ItemClickEventArgs e)
        {
            // The splash is owned by ParentForm.Owner and locks the parent while ids are collected
            // and the dialog is built.
            SplashHelper.ShowSplashForm(ParentForm.Owner, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Locked);

            var orderIds = GetSelectedOrders().ToList()
                .Select(DelegateCache.Instance.GetItemId)
                .ToArray();

            // The dialog is built from the selected ids before the splash closes, so the loading
            // indicator covers its setup.
            var dialog = OrderResultGridConfigurator.CreateForOrderIds(orderIds);

            try
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(dialog, ParentForm.Owner);
            }
            finally
            {
                // The null-conditional call skips disposal if no dialog was created.
                dialog?.Dispose();
            }

            // The grid is refreshed after the dialog closes, whatever result it returned.
            RefreshView();
        }

        private void OnRequestInstrumentsClick(object sender, ItemClickEventArgs e)
        {
            // Cancelled orders are dropped here. orderIds is a deferred query over this filtered
            // list and is only enumerated when MarkForRerun consumes it.
            var orders = GetSelectedOrders().ToList()
                .Where(DelegateCache.Instance.IsNotCancelled);

            var orderIds = orders.Select(DelegateCache.Instance.GetOrderIdForFilter);

            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Locked);

            using (var relationDialog = new RelationDialog())
            {
                // The relation starts with an empty id list, so the browser opens with no
                // instruments selected.
                var relation = new InstrumentRelation { ListIds = new System.Collections.Generic.List<int>() };

                // The returned engine is kept so the user's instrument choice can be read after
                // the dialog closes.
                var engine = relationDialog.ShowBrowserForSource<InstrumentDTO, InstrumentEditForm>(
                    relation,
                    ResourceStrings.GetString2(17962),
                    DelegateCache.Instance.ApplyInstrumentSort,
                    false);

                SplashHelper.CloseSplash(true);

                // Any result other than OK ends the action without marking anything, and the using
                // block still disposes the dialog.
                if (WinFormsHelpers.ShowDialogTracked(relationDialog, ParentForm) != DialogResult.OK)
                {
                    return;
                }

                var instruments = engine.GetAll<InstrumentDTO>().ToList();

                // An empty instrument choice submits nothing and shows no confirmation.
                if (!instruments.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Locked);

                using (var orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>()
                           .Create<OrderServices>())
                {
                    orderServices.MarkForRerun(orderIds, instruments.Select(DelegateCache.Instance.GetInstrumentId));

                    // The splash is closed before the confirmation so the message is not covered.
                    SplashHelper.CloseSplash(true);

                    MessageDialogs.ShowMessage(Resources.RequestSubmitted, ReviewStage.Draft,
                        MessageBoxButtons.OK, "", this);
                }
            }
        }

        private void OnOpenPatientHistoryClick(object sender, ItemClickEventArgs e)
        {
            var selectedOrder = GetSelectedOrders().ToList();

            // The guard passes only when exactly one order is selected; zero or several selected
            // orders leave the action silent.
            if (!selectedOrder.Any() || selectedOrder.Count > 1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm.Owner, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Locked);

            // The patient form is constructed while the splash is visible, and the splash closes
            // just before the form is shown modally.
            using (var patientForm = new AccountManagementPatientForm(selectedOrder.First().PatientId))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(patientForm, ParentForm.Owner);
            }
        }

        private void OnOpenClientHistoryClick(object sender, ItemClickEventArgs e)
        {
            var selectedOrder = GetSelectedOrders().ToList();

            if (!selectedOrder.Any() || selectedOrder.Count > 1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm.Owner, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Locked);

            // The client view is keyed by the selected order's ClientId and follows the same
            // splash and disposal order.
            using (var clientTransactionsView = new AccountManagementClientTransactionsView(selectedOrder.First().ClientId))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(clientTransactionsView, ParentForm.Owner);
            }
        }

        private void OnShowTransactionsClick(object sender, ItemClickEventArgs e)
        {
            var selectedOrder = GetSelectedOrders().ToList();

            if (!selectedOrder.Any() || selectedOrder.Count > 1)
            {
                return;
            }

            int orderId = selectedOrder.First().Id;

            SplashHelper.ShowSplashForm(ParentForm.Owner, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Locked);

            using (var transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            {
                // The service returns the transaction ids linked to the order, and the filter
                // below matches view rows against them.
                var services = transactionService.GetTransactionsByOrder(orderId);

                // This expression is handed to the transactions form, which shows only
                // vwTransactions rows whose Id is in that collection.
                Expression<Func<vwTransactions, bool>> findExpression = vw => services.Contains(vw.Id);

                using (var resultingViewer = new BillingTransactionsForm(true, findExpression, false, false,
                           BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    // The form is put into its default mode before the splash closes and the form
                    // is shown.
                    resultingViewer.SetDefaultMode();

                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(resultingViewer, ParentForm.Owner);
                }
            }
        }
    }
}

/*
 * Runs the actions a user can take on the grid's current selection, each using only the first
 * selected transaction. The order edit and the billing trail show a locked splash, run their
 * service query on a worker thread with Task.Run, close the splash and then open a modal form. The
 * using blocks dispose the services and forms once the dialog returns. A changed order and a
 * refund both end with ResetSettings to reload the grid.
 */
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Views.Billing;
using LIS.Express.Forms.Orders.Enums;
using LIS.Properties;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        /// <summary>
        /// Opens the order of the first selected transaction for editing and reloads the grid when it was changed.
        /// </summary>
        private async void EditSelectedTransactionOrder()
        {
            var transaction = GetSelectedTransactions().FirstOrDefault();

            // Rows whose Order field is empty or holds the invoice or payment placeholder text
            // have no order code to look up, so nothing happens.
            if (transaction == null
                || string.IsNullOrEmpty(transaction.Order)
                || transaction.Order.Equals(Resources.EmptyInvoiceFieldText)
                || transaction.Order.Equals(Resources.EmptyPaymentFieldText)
            )
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);

            using (var orderService = providerService.Create<OrderService>())
            using (var orderForm = new OrderRequisitionForm2())
            {
                int orderId = await Task.Run(() => orderService.GetByCode(transaction.Order));
                // The splash closes before the zero check, so it is not left open when no order
                // matches the code.
                SplashHelper.CloseSplash(true);

                // An id of zero means the code matched no order, so no form is shown.
                if (orderId == 0)
                    return;

                await orderForm.ShowOrder(this, OrderEditSource.Default, orderId, true);

                if (orderForm.Updated)
                    ResetSettings();
            }
        }

        /// <summary>
        /// Runs the transaction search for the first selected transaction.
        /// </summary>
        private async void SearchSelectedTransaction()
        {
            var transaction = GetSelectedTransactions().FirstOrDefault();
            // Unlike the other actions, this one has no null check, so a null transaction goes
            // straight to SearchTransactionsAsync.
            await SearchTransactionsAsync(transaction, false);
        }

        /// <summary>
        /// Refunds the first selected transaction and reloads the grid.
        /// </summary>
        private async void RefundSelectedTransaction()
        {
            var transaction = GetSelectedTransactions().FirstOrDefault();
            if (transaction == null)
                return;

            await RefundTransactionAsync(transaction);
            // The grid reloads only after the awaited refund has completed.
            ResetSettings();
        }

        /// <summary>
        /// Shows the billing trail of the first selected transaction in a filtered transaction list.
        /// </summary>
        private async void ShowBillingTrail()
        {
            var trailLoader = new BillingTrailLoader();
            trailLoader.Search = GetSelectedTransactions().FirstOrDefault();
            if (trailLoader.Search == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401205), false, false, ParentFormState.Locked);
            trailLoader.Service = providerService.Create<TransactionService>();

            // The using disposes the service on every exit, including the early return for an
            // empty trail.
            using (trailLoader.Service)
            {
                trailLoader.BillingTrail = await Task.Run(() => trailLoader.GetBillingTrail());

            #pragma warning disable CA1860
                // When the trail is empty, the splash closes and no form opens.
                if (!trailLoader.BillingTrail.Any())
            #pragma warning restore CA1860
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                // The filter keeps only rows whose Id is in the loaded trail, so the dialog lists
                // just the transactions of this trail.
                using (var trailForm = new BillingTransactionsForm(true,
                           v => trailLoader.BillingTrail.Contains(v.Id), false, false,
                           FormKinds.Off, false, null))
                {
                    trailForm.SetDefaultMode();
                    // The splash closes after the form is set up but before it is shown, so it
                    // does not stay over the modal dialog.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(trailForm, this);
                }
            }
        }
    }
}

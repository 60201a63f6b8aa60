/*
 * Lets the user pick pending, active billing orders whose OrderBillTo is 0 and adds their invoices
 * to the insurance invoice grid. GenerateInvoice shows the order picker modally, drops ids already
 * in the grid, caps the total at MaxElementCount and reorders the remaining ids. While a locked
 * splash form is shown, the matching invoices are loaded and then updated on worker threads. They
 * are then added to the grid, and only the open ones are passed on for processing.
 */
namespace App.Billing
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.XtraSplashScreen;

    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.DataTransferObjects.Billing.Orders;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;

    internal partial class InsuranceInvoiceForm
    {
        private async void GenerateInvoice()
        {
            Expression<Func<BillingOrderSearchDTO, bool>> orderSearchExpression = arg => arg.OrderBillTo == 0 && arg.Active;

            using (var billingOrder = new BillingOrderActions(
                OrderStatus.All,
                BillingStatus.Pending,
                BillingType.All,
                null,
                orderSearchExpression,
                PermissionFlags2.FullAccess,
                false))
            {
                SplashHelper.CloseSplash(true);
                _ = WinFormsHelpers.ShowDialogTracked(billingOrder, this);

                // Ids are read after the dialog closes; an empty pick returns here without
                // touching either grid.
                var orderIDs = billingOrder.GetOrderIds().ToList();
                if (!orderIDs.Any())
                {
                    return;
                }

                var orderIDsInserted = invoiceInsurances.GetRows().Select(x => DelegateCache.Instance.GetInvoiceSlotCode(x)).ToList();

                // Except also removes duplicates: picked [5,7,7,9] with 7 already in the grid
                // gives [5,9].
                var orderIDsLeft = orderIDs.Except(orderIDsInserted).ToList();

                // Cap the grid at MaxElementCount rows. With a cap of 1000, 900 rows already
                // loaded and 300 picked, delta is 100, so the warning reports 200 and only the
                // first 100 new picked ids are kept.
                if (orderIDsInserted.Count + orderIDsLeft.Count > MaxElementCount)
                {
                    var delta = MaxElementCount - orderIDsInserted.Count;
                    var diff = orderIDs.Count - delta;

                    _ = MessageDialogs.ShowMessage(
                        string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, diff),
                        ReviewStage.Approved,
                        MessageBoxButtons.OK,
                        "",
                        this);

                    // Only ids not yet in the grid survive the cap, so orderIDs becomes the
                    // allowed prefix of orderIDsLeft.
                    orderIDs = orderIDsLeft.Take(delta).ToList();
                }

                SplashHelper.ShowSplashForm(
                    this,
                    true,
                    true,
                    ResourceStrings.GetString2(14725),
                    null,
                    false,
                    true,
                    ParentFormState.Locked);

                // If reordering yields nothing, the splash opened above must be closed before
                // returning.
                var reorderedIDs = await ReorderChargeIdsAsync(orderIDs);

                if (!reorderedIDs.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                invoiceInsurances.FilterRows(invoice => IsSelectable(invoice, reorderedIDs));

                using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
                {
                    // Loading and updating run on the thread pool in that order, so the UI stays
                    // responsive behind the splash.
                    var invoices = await Task.Run(() => LoadInvoicesByIds(invoiceService, reorderedIDs));

                    await Task.Run(() => UpdateInvoices(invoiceService, invoices));

                    SplashHelper.CloseSplash(true);

                    // After the awaits this runs on the UI thread, so adding grid rows here is
                    // allowed.
                    invoiceInsurances.AddRange(invoices);
                    QueueChargeLoad();

                    var openInvoices = invoices.Where(invoice => DelegateCache.Instance.IsJobOpen(invoice)).ToList();
                    ProcessSelectedInvoices(openInvoices);
                }

                // Reached only when invoices were added; the early returns leave the selection and
                // the charge grid as they were.
                this.invoiceGrid.UnSelectAllRow();
                this.chargeGrid.Clear();
            }
        }
    }
}

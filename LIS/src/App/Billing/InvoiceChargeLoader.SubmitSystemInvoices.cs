/*
 * Runs two grid-driven billing workflows on this form, each behind a splash screen that locks a
 * form until the workflow ends. ProcessSelectedCharges collects active charge rows into one
 * ChargeBatch and hands that same batch to three runners. They run one after another on background
 * threads, each with its own provider service that is disposed when its step ends. The handler
 * then rebuilds and filters the invoice selection and refreshes the grid. SubmitSystemInvoices
 * takes the invoice rows in system billing mode, updates their order statuses in the background,
 * writes status values back into the grid rows and clears the selection state.
 */
#region - Using

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

#endregion

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        #region - Events Handlers -

        private async void ProcessSelectedCharges()
        {
            // One batch instance is given to every runner below as Selection, so all three steps
            // work on the same charges and ids.
            var chargeBatch = new ChargeBatch();

            // Locks the parent form while the awaited steps run; the splash is closed at the end
            // of this method.
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            chargeBatch.Charges = chargeFilters.GetRows()
                                               .Where(DelegateCache.Instance.IsActiveCharge)
                                               .ToList();
            // Distinct keeps one entry per order, e.g. charges with order ids 5, 5, 7 give [5, 7].
            chargeBatch.BillingStatusIds = chargeBatch.Charges
                                                      .Select(DelegateCache.Instance.GetChargeOrderId)
                                                      .Distinct()
                                                      .ToList();

            var perDiemRunner = new PerDiemClosure();
            perDiemRunner.Selection = chargeBatch;
            perDiemRunner.PerDiemService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                                               .Create<PerDiemService>();
            // The await sits inside the using, so the service stays undisposed until its
            // background task finishes, and is disposed before the next service is created.
            using (perDiemRunner.PerDiemService)
            {
                // Task.Run keeps the work off the UI thread, and awaiting it makes the three steps
                // run strictly in order.
                await Task.Run(perDiemRunner.AddToPerDiem);
            }

            var invoiceChargeRunner = new ChargePerdiemClosure();
            invoiceChargeRunner.Selection = chargeBatch;
            invoiceChargeRunner.InvoiceChargeService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                                                           .Create<InvoiceChargeServices>();
            using (invoiceChargeRunner.InvoiceChargeService)
            {
                await Task.Run(invoiceChargeRunner.SetChargePerdiem);
            }

            var billingOrderRunner = new BillingOrderRunner();
            billingOrderRunner.Selection = chargeBatch;
            billingOrderRunner.BillingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                                                        .Create<BillingOrderService>();
            using (billingOrderRunner.BillingOrderService)
            {
                await Task.Run(billingOrderRunner.UpdateBillingStatus);
            }

            // Identities are taken from every invoice row the grid returns, not only the billable
            // ones selected next.
            await ApplyExpandedIdsAsync(invoiceClientPatients.GetRows()
                                                             .Select(DelegateCache.Instance.SelectInvoiceIdentity)
                                                             .ToList());

            // Read only after the expanded ids have been applied, so it reflects the rows as they
            // stand then.
            chargeBatch.SelectedInvoiceIds = invoiceClientPatients.GetRows()
                                                                  .Where(DelegateCache.Instance.IsBillable)
                                                                  .Select(DelegateCache.Instance.GetInvoiceId)
                                                                  .ToList();

            // Filters the invoice rows with the batch's own predicate.
            invoiceClientPatients.FilterRows(chargeBatch.IsSelectedInvoice);

            await RunInBackgroundAsync(chargeBatch.SelectedInvoiceIds);

            RefreshInvoiceGrid();

            SplashHelper.CloseSplash(true);
        }

        private async void SubmitSystemInvoices()
        {
            var clientPatientSelection = new ClientPatientSelection();
            clientPatientSelection.Invoices = invoiceClientPatients.GetRows()
                                                                   .Where(DelegateCache.Instance.IsBillingModeSystem)
                                                                   .ToList();

            // Returns before any splash or grid change when no row is in system mode.
            if (!clientPatientSelection.Invoices.Any())
                return;

            // Unlike ProcessSelectedCharges, this splash is shown over this form, not its parent.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407426), false, false, ParentFormState.Locked);

            // Select-all is turned off before the background update starts.
            chargeGrid.EnableSelectAll(false);

            clientPatientSelection.OrderService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                                                     .Create<OrderService>();
            using (clientPatientSelection.OrderService)
            {
                await Task.Run(clientPatientSelection.UpdateOrderStatuses);
            }

            // Every row's field is reset to None first, so the next call leaves Invoiced only on
            // the system-mode rows.
            invoiceClientPatients.SetFieldValue(ResourceStrings.GetString2(409533), BillingSystemStatus.None);
            invoiceClientPatients.SetFieldValues(clientPatientSelection.Invoices
                                                                            .Select(DelegateCache.Instance.GetInvoiceIdForDiagnosis)
                                                                            .ToList(),
                                                      ResourceStrings.GetString2(409556),
                                                      OrderRequisitionStatus.Invoiced);

            // Any earlier expanded ids are discarded before the selected ids are applied.
            expandedIds = new List<int>();

            await ApplySelectedIdsAsync(clientPatientSelection.Invoices
                                                              .Select(DelegateCache.Instance.GetInvoiceIdForCreate));

            // Clears the charge selection and the invoice grid once the updates are done, before
            // the splash closes.
            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        #endregion
    }
}

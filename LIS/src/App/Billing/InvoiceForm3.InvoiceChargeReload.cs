/*
 * Reloads charges and related data for the invoices in the invoice grid and attaches the results
 * to each invoice object. LoadInvoiceDetailsAsync loads invoices, case orders and canceled tests
 * for the same ids, then fills each invoice's CasesWithHoldBilling and CanceledTests through a
 * per-invoice matcher. The two charge methods lock the form behind a splash screen while they
 * work. ValidateAndRecalculateOrder acts only on orders for which HasInvoiceForCharge returns
 * true.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class InvoiceForm3
    {
        private async Task<IList<InvoiceClientPatientDTO>> LoadInvoiceDetailsAsync(IList<int> ids)
        {
            // All three loads start before the first await, so they run concurrently rather than
            // one after another.
            Task<IList<InvoiceClientPatientDTO>> invoicesTask = LoadInvoicesAsync(ids);
            Task<IList<CaseOrderDTO>> caseOrdersTask = LoadCaseOrdersAsync(ids);
            Task<IList<OrderCanceledTestDTO>> canceledTestsTask = LoadCanceledTestsAsync(ids);

            IList<InvoiceClientPatientDTO> invoices = await invoicesTask;
            IList<CaseOrderDTO> caseOrders = await caseOrdersTask;
            IList<OrderCanceledTestDTO> canceledTests = await canceledTestsTask;

            foreach (InvoiceClientPatientDTO invoice in invoices)
            {
                // A fresh matcher is made for each invoice because its predicates read the
                // matcher's invoice field.
                CaseOrderMatcher matcher = new CaseOrderMatcher();
                matcher.invoice = invoice;
                // Empty when no case order passes MatchesCaseOrderC. Otherwise, codes of the case
                // orders passing MatchesCaseOrderD are joined with the resource separator.
                matcher.invoice.CasesWithHoldBilling = caseOrders.Any(matcher.MatchesCaseOrderC)
                    ? string.Join(ResourceStrings.GetString2(6230), caseOrders.Where(matcher.MatchesCaseOrderD).Select(DelegateCache.Instance.GetCaseOrderCode))
                    : string.Empty;
                matcher.invoice.CanceledTests = canceledTests.Where(matcher.MatchesCanceledTestAlt).ToList();
            }

            return invoices;
        }

        private async void ReloadSelectedInvoiceCharges()
        {
            // Returns without showing the splash or loading anything while a load is already
            // running.
            if (IsLoading)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            List<int> ids = invoiceGrid.GetRowIds().ToList();
            // Charges for all rows come from one load and are then split per invoice by the
            // context's predicate.
            IList<ChargeClientPatientDTO> charges = await LoadChargesAsync(ids, false);

            foreach (InvoiceClientPatientDTO invoice in invoiceGrid.GetRows().ToList())
            {
                ChargeContext context = new ChargeContext();
                context.Invoice = invoice;
                List<ChargeClientPatientDTO> invoiceCharges = charges.Where(context.MatchesInvoiceOrderCharge).ToList();
                context.Invoice.Charges = invoiceCharges;
            }

            // Runs after every row's Charges list has been replaced, so it sees the reloaded
            // charges.
            LoadChargesForSelectedInvoices();
            SplashHelper.CloseSplash(true);
        }

        private async void ValidateAndRecalculateOrder(int orderId)
        {
            IdContext context = new IdContext();
            context.OrderId = orderId;

            if (!HasInvoiceForCharge(context.OrderId))
            {
                return;
            }

            // Ids are resolved first, then the patient is recalculated, then order info is logged
            // on a thread-pool thread.
            await ResolveIdsAsync(new int[] { context.OrderId });
            await RecalculatePatientAsync(context.OrderId);
            await Task.Run(new Action(context.LogOrderInfo));
        }

        private async void RefreshChargesForCheckedInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            int[] ids = invoiceGrid.GetRows().Select(DelegateCache.Instance.GetInvoicePatientId2).ToArray();
            await UpdateChargeOrderAsync(ids);

            SplashHelper.CloseSplash(true);
        }
    }
}

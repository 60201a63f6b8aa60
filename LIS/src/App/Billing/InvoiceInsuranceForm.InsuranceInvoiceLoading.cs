using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Fetches the insurances of the given invoices and applies them to the list
        /// </summary>
        /// <param name="invoiceIds">invoice ids</param>
        /// <param name="forceRefresh">fetch again even if already loaded</param>
        /// <param name="sendNotifications">notify after applying</param>
        private async Task LoadInvoiceInsurancesAsync(IEnumerable<int> invoiceIds, bool forceRefresh, bool sendNotifications)
        {
            // Loading is skipped while the form is busy or not yet ready; callers get no error.
            if (formStatus != LIS.Express.Forms.Billing.Enums.InvoiceFormStatus.Add)
            {
                return;
            }

            // The ids are materialized once so the fetch and the filter use the same set.
            var invoiceIdList = invoiceIds.ToList();
            var insurances = await GetInvoicesInsurance(invoiceIdList, forceRefresh);
            ApplyFilter(invoiceIdList, insurances, sendNotifications);
        }

        /// <summary>
        /// Replaces the given invoices in the list with freshly loaded ones
        /// </summary>
        /// <param name="invoiceIds">invoice ids</param>
        private async Task ReprocessInvoicesAsync(IEnumerable<int> invoiceIds)
        {
            if (formStatus != LIS.Express.Forms.Billing.Enums.InvoiceFormStatus.Add)
            {
                return;
            }

            var filter = new ChargeIdFilter();
            filter.chargeIds = invoiceIds.ToList();
            // An empty id list would reload everything for nothing, so it stops here.
            if (!filter.chargeIds.Any())
            {
                return;
            }

            // The processed counter restarts because BeginLoad below starts a new pass over these
            // ids.
            processedCount = 0;
            // Old entries for these ids are removed before the fresh ones are added, so no invoice
            // appears twice in the list.
            invoiceInsurances.FilterRows(filter.IsInvoiceChargeIdInList);
            var insurances = await GetInsurancesAsync(filter.chargeIds);
            invoiceInsurances.AddRange(insurances);
            ReloadAll();
            BeginLoad(filter.chargeIds);
        }

        /// <summary>
        /// Loads the insurances of the given invoices and applies them without notification
        /// </summary>
        /// <param name="invoiceIds">invoice ids</param>
        private async Task SaveAllInvoicesAsync(IEnumerable<int> invoiceIds)
        {
            var insurances = await GetInsurancesAsync(invoiceIds.ToList());
            ApplyFilter(invoiceIds, insurances, false);
        }

        /// <summary>
        /// Applies the travel fee of the request to the orders in the list
        /// </summary>
        /// <param name="request">travel fee and billing units</param>
        private async void OnLoaded(StatusEventArgs request)
        {
            var context = new TravelFeeContext();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Locked);
            context.orderIds = invoiceInsurances.GetRowIds().ToList();
            // The filtered list is built and discarded; its only effect is whatever
            // HasOrderInvoice does to the context while it runs.
            invoiceInsurances.GetVisibleRows().Where(context.HasOrderInvoice).ToList();
            // The request reuses Code as the billing units and Count as the travel fee id.
            var billingUnits = request.Code;
            var travelFeeId = request.Count;
            context.travelFees = new List<M2MBillingTravelFeeOrderDTO>
            {
                new M2MBillingTravelFeeOrderDTO() { TravelFeeId = travelFeeId, BillingUnits = billingUnits }
            };
            // The fee is applied on a worker thread so the UI stays responsive; the splash locks
            // the form meanwhile, and it is closed only after the work finishes.
            await Task.Run(new Action(context.AddTravelFeesToOrder));
            SplashHelper.CloseSplash(true);

            // A second splash covers saving; orders are saved only after the fees were added, so
            // the save sees the new travel fee.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Locked);
            await ReprocessInvoicesAsync(context.orderIds);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Looks up the invoices without charges and asks for confirmation
        /// </summary>
        private async void LoadInsuranceInvoices()
        {
            var lookup = new ChargeLookupState();
            lookup.Form = this;
            var currentInvoices = invoiceInsurances.GetRows();
            var filteredInvoices = currentInvoices?.Where(DelegateCache.Instance.HasNoCharges).ToList();
            if (filteredInvoices == null || !filteredInvoices.Any())
            {
                return;
            }

            lookup.OrderIds = filteredInvoices.Select(DelegateCache.Instance.GetInvoiceLookupId).ToList();
            // Charge ids are looked up off the UI thread; only invoices whose ids come back are
            // offered for confirmation.
            lookup.AllowedIds = await Task.Run<List<int>>(lookup.LoadChargeIdsForOrders);
            lookup.Invoices = filteredInvoices.Where(lookup.IsAllowedInvoice).ToList();
            // No confirmation is shown when none of the selected invoices qualifies.
            if (!lookup.Invoices.Any())
            {
                return;
            }

            lookup.Caption = string.Concat(ResourceStrings.GetString2(411885),
                                           string.Join(ResourceStrings.GetString2(214132), lookup.Invoices.Select(DelegateCache.Instance.BuildInvoiceCodeLabel)),
                                           ResourceStrings.GetString2(412135));
            // The dialog must run on the UI thread since this continues after an await.
            InvokeOnUiThread3(lookup.Confirm);
        }
    }
}

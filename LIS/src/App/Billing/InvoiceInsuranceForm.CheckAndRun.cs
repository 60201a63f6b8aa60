/*
 * Runs invoice-insurance actions on the form. Each async void entry point shows a splash where
 * needed, fetches or collects invoice ids, saves through the form's async save helpers, then
 * closes the splash. CanSaveAsync polls a requisition's status with a bounded retry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

internal partial class InvoiceInsuranceForm : ScannerForm
{
    async void CheckAndRun(int step)
    {
        CountLogger countLogger = new CountLogger();
        countLogger.count = step;
        // Returns before any loading when the step has no insurance, so charges, processing and
        // logging run only together.
        if (!HasInsuranceForInvoice(countLogger.count))
        {
            return;
        }
        // Charges are requested for this single id, and processing waits until they are loaded.
        await GetChargesAsync(new int[1] { countLogger.count });
        await ProcessInvoiceAsync(countLogger.count);
        await Task.Run(countLogger.LogCount);
    }

    /// <summary>
    /// async void: exceptions from SaveAllInvoicesAsync are not returned to a caller, and the splash stays
    /// open if it throws.
    /// </summary>
    async void ClosingCancel()
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, (DevExpress.XtraSplashScreen.ParentFormState)1);
        // Collects the invoice identifier of every grid row so all of them are saved in one call.
        int[] collection = invoiceInsurances.GetRows().Select(DelegateCache.InvoiceInsuranceIntSelectorCache16 ?? (DelegateCache.InvoiceInsuranceIntSelectorCache16 = new Func<InvoiceInsuranceDTO, int>(DelegateCache.Instance.GetInvoiceIdentifier))).ToArray();
        await SaveAllInvoicesAsync(collection);
        SplashHelper.CloseSplash(true);
    }

    async Task<bool> CanSaveAsync(int requisitionId)
    {
        bool isReady = false;
        int attempts = 0;
        while (!isReady)
        {
            // Caps polling at 10 queries. A wait also follows the tenth failed query, so a status
            // that never arrives costs about 10 × 5 s = 50 s before false is returned.
            if (attempts == 10)
            {
                break;
            }
            attempts++;
            OrderRequisitionStatus result = await Task.Run(new OrderStatusQuery { orderId = requisitionId }.GetOrderRequisitionStatus);
            // Any status other than the enum's default value counts as ready.
            isReady = result != default(OrderRequisitionStatus);
            if (!isReady)
            {
                await Task.Delay(TimeSpan.FromMilliseconds(5000.0));
            }
        }
        return isReady;
    }

    async void ProcessIds(IList<int> invoiceIds)
    {
        ChargeIdListFilter chargeIdListFilter = new ChargeIdListFilter();
        chargeIdListFilter.chargeIds = invoiceIds;
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, (DevExpress.XtraSplashScreen.ParentFormState)1);
        IList<InvoiceInsuranceDTO> insurances = await GetInsurancesAsync(chargeIdListFilter.chargeIds);
        // Grid rows are filtered against the same id list before the fetched insurances are added
        // and saved.
        invoiceInsurances.FilterRows(new Predicate<InvoiceInsuranceDTO>(chargeIdListFilter.IsInvoiceInChargeIdList));
        invoiceInsurances.AddRange(insurances);
        await SaveInvoicesAsync(insurances);
        // The reload starts only after the save completes, and the splash closes last.
        ReloadAll();
        SplashHelper.CloseSplash(true);
    }
}

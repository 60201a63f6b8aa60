/*
 * Reloads invoice rows and rebuilds the charge grid from them. RefreshChargesAsync flattens the
 * charges of invoice rows that have any, binds and filters them, and can run a background refresh
 * before sorting by status. ReloadInvoices reloads either the selected or the visible invoices,
 * then loads charges for the non-cancelled ones. LinkSelectedCases links cases for the selected
 * invoices, reloads those invoices and clears the charge selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        private async Task RefreshChargesAsync(bool forceReload)
        {
            // Rows failing HasCharges are skipped, so an invoice grid with no such rows binds an
            // empty charge list.
            var charges = invoiceGrid.GetRows().Where(DelegateCache2.Instance.HasCharges).SelectMany(DelegateCache2.Instance.GetCharges2).ToList();

            chargeGrid2.BindRows(charges);
            chargeGrid2.AddFilters(new Func<ChargeInsuranceDTO, bool>[] { chargeFilter });

            if (forceReload)
            {
                // OnRefreshRequested runs on a thread-pool thread, and the loading state is
                // cleared only after it completes.
                await Task.Run(() => OnRefreshRequested());
            }

            expressGrid.SetLoading(false);

            string statusField = ExpressionHelper.GetExpressionPath<ChargeInsuranceDTO, string>(charge => charge.Status);
            // Resource strings wrap the status field path and the upper-cased Active name into the
            // criteria that SortBy uses with that field.
            string criteria = ResourceStrings.GetString2(263271) + statusField + ResourceStrings.GetString2(338740) + BillingChargeStatus.Active.ToString().ToUpper() + ResourceStrings.GetString2(329880);

            chargeGrid2.SortBy(statusField, criteria);
            expressGrid.UnSelectAllRow();
        }

        private async void ReloadInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Unlocked);

            // With a selection only those ids are reloaded; with none, every visible row's id is
            // reloaded.
            var selectedIds = invoiceGrid.GetRowIds().ToList();
            List<InvoiceInsuranceDTO> invoices;
            if (selectedIds.Any())
            {
                await LoadInvoicesAsync(selectedIds);
                // Rows are read again after loading so the list holds reloaded data, narrowed back
                // to the selected ids.
                invoices = invoiceGrid.GetVisibleRows().Where(invoice => selectedIds.Contains(DelegateCache2.Instance.ReadLisId(invoice))).ToList();
            }
            else
            {
                var ids = invoiceGrid.GetVisibleRows().Select(DelegateCache2.Instance.ReadLisId).ToArray();
                await LoadInvoicesAsync(ids);
                invoices = invoiceGrid.GetVisibleRows().ToList();
            }

            ScheduleRefresh();
            LoadChargesForInvoices(invoices.Where(DelegateCache2.Instance.IsNotCancelledInvoice).ToList());
            SplashHelper.CloseSplash(true);
        }

        private async void LinkSelectedCases()
        {
            var selectedIds = invoiceGrid.GetRowIds().ToList();

            // Ids are captured before linking so the same set is reloaded afterwards, once the
            // splash is shown.
            await CaseLinkHelpers.LinkOrderCasesAsync(this, selectedIds.ToArray());

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            await LoadInvoicesAsync(selectedIds);

            chargeGrid.UnSelectAllRow();
            expressGrid.Clear();
            SplashHelper.CloseSplash(true);
        }
    }
}

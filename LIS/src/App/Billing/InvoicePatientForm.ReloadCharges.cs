/*
 * Reloads charges for the invoices in the form's invoice grid and shows all of them in the charge
 * grid. Each entry point locks the form behind a splash screen before its work and closes the
 * splash afterwards. ShowInvoiceChargesAsync fills in invoices that have no charges, puts every
 * charge into one grid and, when the form is not busy, sorts by a Pending-status filter.
 * FilterSelectedInvoices removes charges and then processes only the invoices that still have
 * some.
 */
namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums.MasterFiles;

    internal partial class InvoicePatientForm : ScannerForm
    {

        private async void ReloadCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The service stays open across both awaits and is disposed only after the charges are
            // shown.
            using (InvoiceClientService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<InvoiceClientService>())
            {
                List<int> invoiceIds = invoiceActions.GetRowIds().ToList();

                // Task.Run keeps the service call off the UI thread, and the row updates below run
                // after it resumes.
                List<InvoiceClientPatientDTO> invoices = await Task.Run(() => service.GetInvoicesByOrderIds(invoiceIds).ToList());

                // Each row's Charges list is replaced by the one from the fetched invoice with the
                // same Id.
                foreach (InvoiceClientPatientDTO invoiceClient in invoiceActions.GetRows())
                {
                    var lstClient = invoices.Find(x => x.Id == invoiceClient.Id);
                    IList<ChargeClientPatientDTO> charges = lstClient.Charges;
                    invoiceClient.Charges = charges;
                }

                await ShowInvoiceChargesAsync();
            }

            SplashHelper.CloseSplash(true);
        }

        private async void ReorderAllCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Only visible invoice rows are reordered.
            int[] invoiceIds = invoiceActions.GetVisibleRows().Select(p => p.Id).ToArray();
            await ReorderChargesAsync(invoiceIds);

            SplashHelper.CloseSplash(true);
        }

        private async Task ShowInvoiceChargesAsync()
        {
            var invoices = invoiceActions.GetRows();

            // The refresh runs only if at least one invoice has no charges, but it receives all
            // rows.
            if (invoices.Any(p => p.Charges.Count == 0))
            {
                await Task.Run(() => RefreshInvoicesWithCharges(invoices.ToArray()));
            }

            // Charges are flattened in row order, so invoices with 2 and 3 charges give a 5-row
            // list.
            List<ChargeClientPatientDTO> charges = invoices.SelectMany(p => p.Charges).ToList();
            chargeActions.BindRows(charges);
            chargeGrid.Visible = true;

            // When isBusy is set, the sort is skipped, but the rows are still bound and
            // deselected.
            if (!isBusy)
            {
                // The Status path is used both inside the filter text and as the sort field.
                string fieldName = ExpressionHelper.GetExpressionPath<ChargeClientPatientDTO, string>(x => x.Status);
                string filter = string.Concat(new string[]
                {
                    ResourceStrings.GetString2(263271),
                    fieldName,
                    ResourceStrings.GetString2(338740),
                    BillingChargeStatus.Pending.ToString().ToUpper(),
                    ResourceStrings.GetString2(329880)
                });
                chargeActions.SortBy(fieldName, filter);
            }

            chargeGrid.UnSelectAllRow();
        }

        private async void FilterSelectedInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Locked);

            List<int> invoiceIds = invoiceActions.GetRowIds().ToList();
            List<InvoiceClientPatientDTO> invoices;

            // With no ids from GetRowIds, every visible invoice is used instead.
            if (invoiceIds.Any())
            {
                await RemoveChargeIdsAsync(invoiceIds);

                // Keeps only invoices that are both visible and in the id list.
                invoices = invoiceActions.GetVisibleRows().Where(p => invoiceIds.Contains(p.Id)).ToList();
            }
            else
            {
                int[] allInvoiceIds = invoiceActions.GetVisibleRows().Select(p => p.Id).ToArray();
                await RemoveChargeIdsAsync(allInvoiceIds);

                invoices = invoiceActions.GetVisibleRows().ToList();
            }

            ApplyMissingTypeFilter();
            // Invoices left without charges after removal are not processed.
            ProcessInvoices(invoices.Where(p => p.Charges.Count > 0).ToList());

            SplashHelper.CloseSplash(true);
        }
    }
}

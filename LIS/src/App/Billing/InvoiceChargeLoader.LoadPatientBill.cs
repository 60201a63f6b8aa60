/*
 * Loads charges for the patient invoices shown on the form, puts every invoice's charges into the
 * charge grid, and passes invoices on for status processing. LoadInvoices first expands rows: the
 * saved expanded ids, or every visible row when none are saved. It then refreshes the invoice grid
 * and passes the invoices whose JobStatus is not 3 to OnInvoicesSelected. LoadPatientBillAsync
 * changes invoice rows in place, so its later steps see the charges it just attached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;


namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        protected virtual async Task LoadPatientBillAsync()
        {
            var invoices = this.invoiceClientPatients.GetRows().ToList();

            if (this.isReadOnly)
            {
                // Only rows whose charges have not been fetched yet are queried, so repeated calls
                // skip invoices that are already loaded.
                var ids = invoices.Where(x => !x.ChargesFullyLoaded).Select(x => x.Id).ToList();

                if (ids.Any())
                {
                    SplashHelper.ShowSplashForm(this, true, true, "Please wait", null, false, false, ParentFormState.Locked);

                    using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
                    {
                        if (this.orderId.HasValue)
                        {
                            var pending = BillingChargeStatus.PENDING.ToString().ToUpper();

                            // The service call runs off the UI thread. The result keeps only
                            // invoices that have at least one PENDING charge, and for each of
                            // those only its PENDING charges, so an invoice with none is absent
                            // from the dictionary.
                            var invoiceCharges = await Task.Run(() =>
                            {
                                return new Dictionary<int, List<ChargeClientPatientDTO>>(
                                    invoiceService.GetChargesByOrderIds(ids).Where(x =>
                                        x.Value != null && x.Value.Any(y =>
                                            y.Status == pending))
                                        .ToDictionary(
                                            key => key.Key,
                                            value => value.Value.Where(y =>
                                                    y.Status == pending)
                                                .ToList()));
                            });

                            if (invoiceCharges.Any())
                            {
                                foreach (var invoice in this.invoiceClientPatients.GetVisibleRows().Where(x => ids.Contains(x.Id)))
                                {
                                    if (invoiceCharges.ContainsKey(invoice.Id))
                                    {
                                        var charge = invoiceCharges[invoice.Id];

                                        // The flag is set only when pending charges came back. An
                                        // invoice whose charges were all non-pending stays
                                        // unflagged and is queried again on the next call.
                                        invoice.ChargesFullyLoaded = true;
                                        invoice.Charges = charge;
                                    }
                                }

                                // The grid is refreshed once, after all matching visible rows are
                                // updated.
                                this.invoiceClientPatients.RefreshView();
                            }
                        }
                    }

                    SplashHelper.CloseSplash(true);
                }
            }

            if (invoices.Any(x => int.Parse(x.JobStatus) != 3))
            {
                // Status processing runs on a worker thread, and only when at least one invoice
                // has a JobStatus other than 3.
                await Task.Run(() => this.ProcessOrderStatuses(invoices));
            }

            // Charges from every invoice, not just the reloaded ones, are flattened into one list
            // for the charge grid.
            var charges = invoices.SelectMany(x => x.Charges).ToList();
            this.chargeFilters.BindRows(charges);
            this.chargeFilters.RefreshView();

            if (!this.isReadOnly)
            {
                var statusColumn = ExpressionHelper.GetExpressionPath<ChargeClientPatientDTO, string>(x => x.Status);
                // The filter is built from resource fragments around the Status column path and
                // the upper-cased PENDING name, then passed to SortBy with that column.
                var filter = ResourceStrings.GetString2(263271) + statusColumn + ResourceStrings.GetString2(338740)
                             + BillingChargeStatus.PENDING.ToString().ToUpper() + ResourceStrings.GetString2(329880);
                this.chargeFilters.SortBy(statusColumn, filter);
            }

            this.invoiceGrid.UnSelectAllRow();
        }

        private async void LoadInvoices()
        {
            List<InvoiceClientPatientDTO> invoices;

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", ResourceStrings.GetString2(408951), false, false, ParentFormState.Locked);

            // Takes a snapshot of the saved ids for this pass.
            var expandedIds = this.expandedIds.ToList();

            if (expandedIds.Any())
            {
                await this.ApplyExpandedIdsAsync(expandedIds);
                invoices = this.invoiceClientPatients.GetVisibleRows().Where(x => expandedIds.Contains(x.Id)).ToList();
            }
            else
            {
                var allIds = this.invoiceClientPatients.GetVisibleRows().Select(x => x.Id).ToArray();
                // With no saved ids, every visible row is expanded, and every visible row becomes
                // the selection below.
                await this.ApplyExpandedIdsAsync(allIds);
                invoices = this.invoiceClientPatients.GetVisibleRows().ToList();
            }

            this.RefreshInvoiceGrid();
            this.OnInvoicesSelected(invoices.Where(x => int.Parse(x.JobStatus) != 3).ToList());
            SplashHelper.CloseSplash(true);
        }
    }
}

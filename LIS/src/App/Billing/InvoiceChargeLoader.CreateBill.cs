/*
 * Adds billable orders to the invoice grid and reacts to row selection there. The create-bill
 * handler opens an order-picking dialog and caps the new picks against the grid's visible rows. It
 * then loads patient ids for the kept orders and narrows the grid rows to them. Invoices are
 * fetched and refreshed off the UI thread, appended to the grid, and those not at job status three
 * are passed on as selected. The selection handler sets column states, then either loads the bill
 * or resets the total and grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader
    {
        private async void BtnCreateBill_Click(object sender)
        {
            SplashHelper.CloseSplash(true);
            Expression<Func<BillingOrderSearchDTO, bool>> filter = f => (int)f.OrderBillTo == 1 && f.Active;

            using (var criteria = new BillingOrderActions((OrderStatus)127, (BillingStatus)3, (BillingType)1, null, filter, PermissionFlags2.FullAccess, false))
            {
                WinFormsHelpers.ShowDialogTracked(criteria, this);
                List<int> orders = criteria.GetOrderIds().ToList();

                // A cancelled or empty dialog returns here, before any splash is shown, and leaves
                // both grids untouched.
                if (!orders.Any())
                    return;

                List<int> gridOrderIds = invoiceClientPatients.GetVisibleRows().Select(SelectInvoiceKey).ToList();
                // Except also drops duplicates, so Difference holds each new order id once.
                List<int> Difference = orders.Except(gridOrderIds).ToList();

                // Example with a limit of 1000: the grid has 990 rows and the dialog returns 20
                // orders, 15 of them new. 990 + 15 exceeds 1000, so countSelected is 10 and
                // countnotselected is 20 - 10 = 10.
                if (gridOrderIds.Count + Difference.Count > MaxSelectableItems)
                {
                    var countSelected = MaxSelectableItems - gridOrderIds.Count;
                    var countnotselected = orders.Count - countSelected;
                    MessageDialogs.ShowMessage(string.Format(Resources.ElementAmountRestriction1000, countnotselected), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                    // Take keeps the first new picks in dialog order.
                    orders = Difference.Take(countSelected).ToList();
                }

                SplashHelper.ShowSplashForm(this, true, true, "", null, false, true, (ParentFormState)1);
                IEnumerable<int> patientIds = await LoadIdsAsync(orders);

                // The splash must be closed before returning, since it was opened just above.
                if (!patientIds.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                invoiceClientPatients.FilterRows(patient => MatchesOrderFilter(patient, patientIds));

                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
                {
                    // The fetch and refresh run one after the other on worker threads over the
                    // same list; the grid is touched only after both awaits.
                    List<InvoiceClientPatientDTO> invoices = await Task.Run(() => FetchFilteredInvoices(service, patientIds));
                    await Task.Run(() => RefreshFilteredInvoices(service, invoices));

                    invoiceClientPatients.AddRange(invoices);
                    RefreshInvoiceGrid();
                    OnInvoicesSelected(invoices.Where(HasJobStatusNotThree).ToList());
                    SplashHelper.CloseSplash(true);
                }
            }

            // This step is reached only when invoices were loaded; every early return skips it.
            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();
        }

        private async void FillBillingGrid(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            bool allMatch = e.ListDto.Cast<InvoiceClientPatientDTO>().All(HasJobStatusNotThree);
            int rowCount = e.RowCount;
            bool isSingle = rowCount == 1;
            bool hasAny = rowCount > 0;

            UpdateColumnStates(isSingle, hasAny, allMatch);

            if (hasAny)
            {
                // The total label is left to the bill load here; only the no-selection branch sets
                // it to zero.
                await LoadPatientBillAsync();
            }
            else
            {
                amountTotalLabel.Text = FormatTotal(0.0M);
                invoiceGrid.Clear();
            }

            // The same flags are applied again once the awaited load has finished.
            UpdateColumnStates(isSingle, hasAny, allMatch);
            UpdateCountLabel(sender);
        }
    }
}

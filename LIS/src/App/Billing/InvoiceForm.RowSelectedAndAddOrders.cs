/*
 * Responds to selection changes in the invoice grid by updating button states and reloading or
 * clearing charges, and adds orders picked in a search dialog to the invoice list. Adding orders
 * drops ids already visible, caps the list at DefaultPageLimit, filters the ids asynchronously,
 * then attaches the invoices and starts loading them.
 */
using System.Linq;

namespace App.Billing;

internal partial class InvoiceForm
{
    public async void OnInvoiceRowSelected(object sender, global::LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
    {
        // Enumerable.All is true for an empty selection, so allPaid is true when no rows are
        // selected.
        bool allPaid = global::System.Linq.Enumerable.All(global::System.Linq.Enumerable.Cast<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>(e.ListDto), patient => patient.PaymentStatus == global::MIVITIX.Core.Shared.Enums.PaymentStatus.Paid);

        int rowCount = e.RowCount;

        bool singleRow = rowCount == 1;
        bool anyRows = rowCount > 0;

        UpdateButtonStates(singleRow, anyRows, allPaid);

        // With no rows, the total label shows zero and the second charge grid is emptied instead
        // of reloading charges.
        if (anyRows)
        {
            ReloadCharges();
        }
        else
        {
            statusLabel2.Text = FormatTotal(0m);
            chargeGrid2.Clear();
        }

        UpdateButtonStates(singleRow, anyRows, allPaid);
        UpdateSummaryLabel(sender);
    }

    public async void AddOrders()
    {
        global::System.Collections.Generic.List<int> orderIds;

        SplashHelper.ShowSplashForm(this, true, true, global::LIS.Properties.Resources.PleaseWait, null, false, true, global::DevExpress.XtraSplashScreen.ParentFormState.Locked);

        using (var search = new BillingOrderActions(
            global::MIVITIX.Core.Shared.Enums.OrderStatus.All,
            global::MIVITIX.Core.Shared.Enums.BillingStatus.All,
            global::MIVITIX.Core.Shared.Enums.BillingType.All,
            null,
            null,
            PermissionFlags2.WriteOnly | PermissionFlags2.ExecuteOnly,
            true))
        {
            WinFormsHelpers.ShowDialogTracked(search, this);

            var selectedIds = search.GetOrderIds().ToList();

            if (selectedIds.Any())
            {
                // Except also removes duplicates, so newIds holds each selected id that is not
                // already visible, once.
                var existingIds = invoiceSource.GetVisibleRows().Select(patient => patient.OrderId).ToList();
                var newIds = selectedIds.Except(existingIds).ToList();
                var totalCount = existingIds.Count + newIds.Count;
                // Example for a limit of 100: with 95 visible rows and 8 selected ids of which 6
                // are new, the total is 101, allowed is 5, the message shows 3, and 5 ids are
                // kept.
                if (totalCount > DefaultPageLimit)
                {
                    var allowed = DefaultPageLimit - existingIds.Count;
                    var count = selectedIds.Count - allowed;
                    MessageDialogs.
                        ShowMessage(string.Format(global::LIS.Properties.Resources.ElementAmountRestriction1000, count), ReviewStage.Approved, global::System.Windows.Forms.MessageBoxButtons.OK, string.Empty, this);
                    // Only the first allowed new ids are kept, in the order the dialog returned them.
                    selectedIds = newIds.Take(allowed).ToList();
                }

                SplashHelper.ShowSplashForm(this, true, true, global::LIS.Properties.Resources.PleaseWait, null, false, true, global::DevExpress.XtraSplashScreen.ParentFormState.Locked);

                // If filtering leaves no ids, only the splash is closed and the grids stay
                // unchanged.
                orderIds = await FilterIdsAsync(selectedIds);

                if (orderIds.Any())
                {
                    // loadCount is reset before the new ids are filtered, attached and loaded.
                    loadCount = 0;

                    invoiceSource.FilterRows(
                        patient => orderIds.Contains(patient.OrderId));

                    var invoices = await AttachCaseOrdersAsync(orderIds, false);

                    // The splash closes before the grid is updated with the attached invoices.
                    SplashHelper.CloseSplash(true);

                    invoiceSource.AddRange(invoices);
                    ApplyInvoiceFilter();
                    chargeGrid.UnSelectAllRow();
                    chargeGrid2.Clear();
                    BeginLoad(orderIds);
                }
                else
                {
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}

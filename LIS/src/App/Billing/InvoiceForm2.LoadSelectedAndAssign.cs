/*
 * Loads invoice rows for chosen ids into the form's invoices collection and refreshes the grid
 * while a splash screen locks the form. AssignCharges reloads the given invoices, swaps their old
 * rows for the new ones and invoices those patients. Both Load methods keep at most MaxRowsPerLoad
 * ids, drop every id that BuildOrderLookupAsync returns as a key and show those in an alert, then
 * run the query on a worker thread. If no order ids remain, they close the splash and stop.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        /// <summary>
        /// The splash stays up through reloading and invoicing and closes only after the view is
        /// refreshed.
        /// </summary>
        private async void AssignCharges(IList<int> invoiceIds)
        {
            var filter = new InvoiceIdIListFilter();
            filter.InvoiceIdList = invoiceIds;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Locked);

            IList<InvoiceClientPatientDTO> patients = await LoadClientOrdersAsync(filter.InvoiceIdList, false);

            // replace the rows of the reloaded invoices
            invoices.FilterRows(filter.ContainsInvoiceId);
            invoices.AddRange(patients);

            await InvoicePatientsAsync(patients.ToList());
            RefreshInvoiceView();
            SplashHelper.CloseSplash(true);
        }

        private async Task LoadSelectedInvoicesAsync(IEnumerable<int> ids, bool hideControl)
        {
            var query = new OrderQueryRunner();
            query.Owner = this;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            query.ChargeIds = ids.ToList();
            // If the limit were 1,000 and 1,250 ids arrived, overflow would be 250, the message
            // would show 250, and the first 1,000 ids would be kept.
            if (query.ChargeIds.Count > MaxRowsPerLoad)
            {
                int limit = MaxRowsPerLoad;
                int overflow = query.ChargeIds.Count - limit;
                MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, overflow), ReviewStage.Approved, MessageBoxButtons.OK, "", this);

                // ChargeIds is cut to the same list, so BeginLoading later receives the trimmed
                // ids.
                query.ChargeIds = query.ChargeIds.Take(limit).ToList(); // Will get the first n list
                ids = query.ChargeIds;
            }

            Dictionary<int, string> codeNames = await BuildOrderLookupAsync(ids);

            query.OrderIds = ids.ToList();
            if (codeNames.Any())
            {
                IEnumerable<int> lockedIds = codeNames.Keys.Distinct();
                // Except also drops duplicate ids. For example, ids {4, 7, 7, 9} with key 7 gives
                // OrderIds {4, 9}. ChargeIds keeps all of them.
                query.OrderIds = ids.Except(lockedIds).ToList();
                ShowConcurrenceAlert(codeNames);
            }

            // The returned sequence is discarded; the emptiness check below reads query.OrderIds
            // after this completes.
            await Task.Run<IEnumerable<int>>(query.QueryOrders);

            if (!query.OrderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            hideButton.Visible = !hideControl;
            pendingLoads = 0;

            IList<InvoiceClientPatientDTO> patients = await Task.Run<IList<InvoiceClientPatientDTO>>(query.LoadInvoicesAsync);
            SplashHelper.CloseSplash(true);

            invoices.AddRange(patients);
            RefreshInvoiceView();
            invoiceEditEntity.UnSelectAllRow();
            chargeEditEntity.Clear();
            // This receives ChargeIds, not OrderIds, so ids removed by the lookup are still passed
            // on.
            BeginLoading(query.ChargeIds, true);
        }

        private async Task LoadSelectedIdsAsync(IEnumerable<int> ids, bool hideControl)
        {
            var state = new ResetInvoiceRowsState();
            state.Form = this;
            state.SelectedIds = ids;

            List<int> idList = state.SelectedIds.ToList();
            if (idList.Count > MaxRowsPerLoad)
            {
                int limit = MaxRowsPerLoad;
                int overflow = idList.Count - limit;
                MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, overflow), ReviewStage.Approved, MessageBoxButtons.OK, "", this);

                // Unlike the method above, the trimmed list is stored only in the state, and later
                // steps read it from there.
                state.SelectedIds = idList.Take(limit).ToList(); // Will get the first n list
            }

            Dictionary<int, string> codeNames = await BuildOrderLookupAsync(state.SelectedIds);

            state.OrderIds = state.SelectedIds.ToList();
            if (codeNames.Any())
            {
                IEnumerable<int> lockedIds = codeNames.Keys.Distinct();
                state.OrderIds = state.SelectedIds.Except(lockedIds).ToList();
                ShowConcurrenceAlert(codeNames);
            }

            await Task.Run<IEnumerable<int>>(state.LoadOrderIds);

            if (!state.OrderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            hideButton.Visible = !hideControl;

            state.Invoices = await LoadClientOrdersAsync(state.OrderIds, false);
            // The state carries the form, the remaining order ids and the loaded invoices into
            // ResetInvoiceRows.
            InvokeOnUiThread3(state.ResetInvoiceRows);
        }
    }
}

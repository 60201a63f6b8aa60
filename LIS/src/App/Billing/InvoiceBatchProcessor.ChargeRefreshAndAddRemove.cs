/*
 * Reloads the charge data behind the invoice grid after a refresh, a patient-selection edit,
 * adding case links, or selecting order documents. Each path shows a splash that locks the form
 * and then calls LoadChargesByIdsAsync. That method loads invoices on a background thread with a
 * service that lives only for the call, then resets the grid on the UI thread. The link, add and
 * remove paths then clear the row selection and the charge grid before closing the splash.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        #region Methods

        /// <summary>
        /// When rows are selected, only those ids are reloaded; when none are, every row's invoice
        /// id is reloaded.
        /// </summary>
        private async void RefreshCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Locked);

            var ids = fieldAccess.GetRowIds().ToList();
            List<InvoiceClientPatientDTO> invoices;
            if (ids.Any())
            {
                await LoadChargesByIdsAsync(ids);
                // Rows are read after the load, keeping those whose invoice id was requested; for
                // ids {3, 7}, only rows with invoice id 3 or 7 remain.
                invoices = fieldAccess.GetRows().Where(item => ids.Contains(DelegateCache.Instance.GetInvoiceId(item))).ToList();
            }
            else
            {
                int[] allIds = fieldAccess.GetRows().Select(DelegateCache.Instance.GetInvoiceId).ToArray();
                await LoadChargesByIdsAsync(allIds);
                invoices = fieldAccess.GetRows().ToList();
            }

            ApplyInvoiceFilter();
            // The filter is applied first, and only invoices that pass IsJobPending are handed to
            // ApplyChargeSelection.
            ApplyChargeSelection(invoices.Where(DelegateCache.Instance.IsJobPending).ToList());
            SplashHelper.CloseSplash(true);
        }

        private async Task LoadChargesByIdsAsync(IEnumerable<int> ids)
        {
            // The service is disposed when this block exits, after the reset has been passed to
            // InvokeOnUiThread3.
            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                var loader = new InvoiceLoader { InvoiceService = invoiceService, Filter = new PatientIdSourceContext { OrderIds = ids, Owner = this } };
                // The load runs on a thread-pool thread, and the grid reset is routed through
                // InvokeOnUiThread3 so that the grid is changed from the UI thread.
                var invoices = await Task.Run(loader.LoadInvoicesByOrders);
                InvokeOnUiThread3(new InvoiceGridResetter { Invoices = invoices, Loader = loader }.ResetGrid);
            }
        }

        private async void LinkInvoiceIds()
        {
            var patientIds = new HashSet<int>(fieldAccess.GetRows().Select(DelegateCache.Instance.GetInvoicePatientId));
            // The ids are gathered before the patient-selection dialog opens, so the reload covers
            // the rows as they stood before the edit.
            var ids = fieldAccess.GetRows().Where(item => patientIds.Contains(DelegateCache.Instance.GetInvoicePatientId(item))).Select(DelegateCache.Instance.SelectInvoiceIdKey).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Locked);
            OrderSelectionHelper.EditPatientSelection(this, patientIds);
            // The splash is shown again with no description for the reload step.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await LoadChargesByIdsAsync(ids);

            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        #endregion

        #region Event Handlers

        private async void OnAddItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedIds = fieldAccess.GetRowIds().ToList();
            // Cases are linked before the splash appears, and the reload uses the ids captured
            // before linking.
            await CaseLinkHelpers.LinkOrderCasesAsync(this, selectedIds.ToArray());

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await LoadChargesByIdsAsync(selectedIds);

            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void OnRemoveItemClick(object sender, ItemClickEventArgs e)
        {
            var ids = fieldAccess.GetRowIds().ToList();
            // The document selection runs for the selected ids before the splash and the reload.
            ExpressDocumentHelper.SelectOrdersDocuments(ids, this, null);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await LoadChargesByIdsAsync(ids);

            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        #endregion
    }
}

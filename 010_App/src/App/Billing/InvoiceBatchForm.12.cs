#region imports

using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;

#endregion imports

#pragma warning disable CS8600, CS8602, CS8604

namespace App.Billing
{
    #region

    internal partial class InvoiceBatchForm : ScannerForm
    {
        /// <summary>
        /// When editing is allowed, the changes are only validated and saved. Nothing is reloaded
        /// or reselected.
        /// </summary>
        private async Task ProcessInvoicesAsync(bool includeHidden, bool isBatch)
        {
            if (isEditAllowed)
            {
                await ValidateAndSaveAsync(includeHidden, isBatch);
                return;
            }

            var selectedIds = invoiceList.GetRowIds().ToArray();
            var selectedInvoices = invoiceList.GetRows().ToArray();

            if (includeHidden)
            {
                selectedIds = selectedInvoices.Select(x => x.LisId).ToArray();
            }

            // Invoices from this list whose client matches the selection are reloaded from the
            // service. Invoices whose patient matches the selection are saved. One invoice can end
            // up in both sets.
            var allIds = selectedInvoices.Where(x => IsSelectedClient(x, selectedIds)).Select(x => x.LisId).ToArray();
            var selectedRowIds = selectedInvoices.Where(x => IsSelectedPatient(x, selectedIds)).Select(x => x.LisId).ToArray();

            if (allIds.Any())
            {
                // The affected rows are removed before the fetch, so fresh patient data replaces
                // them rather than duplicating them. If the fetch throws, those rows stay removed.
                invoiceList.FilterRows(x => allIds.Contains(x.LisId));

                using (var invoicePatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
                {
                    // The blocking .Result runs on a pool thread, so the UI thread is not held
                    // while the patient data loads.
                    var invoicePatientDTOList = await Task.Run(() => invoicePatientService.GetInvoicePatientsTf(allIds).Result);
                    invoiceList.SetInvoicesPatientData(invoicePatientDTOList);
                }
            }

            if (selectedRowIds.Any())
            {
                await SaveChangesAsync(selectedRowIds);
            }

            // int.Parse throws on a JobStatus that is not numeric. Rows with status 3 are left out
            // of the update.
            UpdateSelectedInvoices(invoiceList.GetRows().Where(x => int.Parse(x.JobStatus) != 3).ToList());
            // The selection is restored from selectedIds as they were captured. When includeHidden
            // is set, this is every loaded invoice.
            InvokeOnUiThread3(() => ResetSelection(selectedIds));
        }

        private async Task StoreInvoiceTF(IEnumerable<int> orderIds)
        {

            InvokeOnUiThread3(() =>
            {
                ShowHideProgressSplashScreen(true, LanguagesManager.GetMessage(Langs.PRINTING_INVOICES));
            });

            using var invoicePatientResponsabilityService =
                        GlobalConfiguration.Current.Services.Get<IProviderService>().
                        Create<InvoicePatientResponsabilityService>();

            var invoicePatientResponsabilityDTOList =
                await Task.Run(() => invoicePatientResponsabilityService.GetInvoicePatientsResponsability(orderIds).Result);

            // Applying the data and hiding the splash run together on the UI thread, so the splash
            // stays up until the grid holds the new data.
            InvokeOnUiThread3(() =>
            {
                invoiceList.SetInvoicesPatientData(invoicePatientResponsabilityDTOList);

                ShowHideProgressSplashScreen(false);
            });
        }

        /// <summary>
        /// Because this method is async void, an exception from the update is not observed by any
        /// caller, and the splash is never closed.
        /// </summary>
        private async void ChangeInvoicesStates(StatusEventArgs order)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Unlocked);

            var ids = invoiceList.GetRowIds().ToList();
            // The event's Code carries the billing units and its Count carries the travel-fee id.
            // Both apply to every selected order.
            int billingUnits = order.Code;
            int travelFeeId = order.Count;
            var travelFees = new List<M2MBillingTravelFeeOrderDTO>() {
                new M2MBillingTravelFeeOrderDTO {
                    TravelFeeId = travelFeeId,
                    BillingUnits = billingUnits
                }
            };

            using (var orderTravelFeesService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
            {
                await Task.Run(() => orderTravelFeesService.UpdateM2MBillingTravelFeeOrder(ids, travelFees));
            }

            SplashHelper.CloseSplash(true);
        }

        private async Task ReleaseOrdersAsync(IEnumerable<int> orderIds)
        {
            // With no order ids, no background work is started.
            if (orderIds.Any())
            {
                await Task.Run(() => ReleaseOrders(orderIds));
            }
        }
    }
    #endregion
}

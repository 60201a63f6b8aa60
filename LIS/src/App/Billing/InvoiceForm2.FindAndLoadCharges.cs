/*
 * Loads service charges for invoice rows and attaches them to their invoices, and runs two bulk
 * actions from the invoice grid: posting active charges to per diem and updating billing system
 * status. Both loaders fetch charges in one LoadChargesAsync call, then match each charge to an
 * invoice by request id and set its Parent back-reference. Each bulk action shows a locked splash
 * form, does its work on a background task, then reloads or resets the grid and closes the splash.
 */
namespace App.Billing
{
    using Castle.Core.Internal;
    using DevExpress.XtraSplashScreen;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal partial class InvoiceForm2 : ScannerForm
    {
        private async Task FindCharges(IList<int> ids)
        {
            var _serviceCharge = await LoadChargesAsync(ids, false);

            if (ids.Any())
            {
                foreach (var _items in ids)
                {
                    var _sericcesFound = _serviceCharge.Where(p => p.RequestId == _items);
                    // Only visible rows are matched. If GetVisibleRows returns null, _inv is null
                    // and that id is skipped.
                    var _inv = invoices.GetVisibleRows()?.Where(p => p.Id == _items).FirstOrDefault();
                    if (_inv != null)
                    {
                        _inv.Charges = _sericcesFound.ToList();
                        _inv.Charges.ToList().ForEach(p => p.Parent = _inv);
                        _inv.OrderJobStatus = OrderRequisitionStatus.Review;
                        _inv.LoadCharges = true;
                    }
                }
                // The list is reloaded once, after all ids are processed, through the UI-thread
                // helper.
                InvokeOnUiThread3(ReloadInvoiceList);
            }
        }

        internal async Task LoadCharges(IList<InvoiceClientPatientDTO> invoices)
        {
            // Select is deferred, so ids is evaluated again each time it is enumerated, including
            // by Any below.
            var ids = invoices.Select(DelegateCache.Instance.GetInvoiceSerial);
            var serviceCharges = await LoadChargesAsync(ids, false);
            if (!ids.Any())
                return;

            foreach (var invoice in invoices)
            {
                invoice.LoadCharges = true;
                // An invoice with no matching charge gets an empty list but is still flagged as
                // loaded.
                var charges = serviceCharges.Where(a => a.RequestId == invoice.RequestId).ToList();
                charges.ForEach(a => a.Parent = invoice);

                invoice.Charges = charges;
            }
        }

        private async void MultipleCreatedInvoice()
        {
            var state = new PerDiemPostingState();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            state.Charges = charges.GetRows().Where(DelegateCache.Instance.IsChargeStatusActive).ToList();

            #region Validate Price

            // If any active charge is free and has no rule, the method stops before anything is
            // posted.
            if (state.Charges.Any(DelegateCache.Instance.IsFreeChargeWithoutRule))
            {
                MessageDialogs.ShowMessage(Resources.InvoicePerdiemPriceCero, ReviewStage.Draft, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                return;
            }

            #endregion Validate Price

            // Each order is posted once. For example, charges from orders 5, 5 and 7 give [5, 7].
            state.OrderIds = state.Charges.Select(DelegateCache.Instance.GetChargeOrderId).Distinct().ToList();
            await Task.Run(state.PostChargesToPerDiem);
            await LoadNewInvoicesAsync(invoices.GetVisibleRows().Select(DelegateCache.Instance.GetInvoiceId).ToList(), false);
            RefreshInvoiceView();
            SplashHelper.CloseSplash(true);
        }

        private async void RefreshInvoices()
        {
            var state = new BillingStatusState();
            state.Invoices = invoices.GetRows().Where(DelegateCache.Instance.IsBillingModeActive).ToList();
            // The method returns before the splash is shown when no invoice has an active billing
            // mode.
            if (!state.Invoices.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407426), false, false, ParentFormState.Locked);
            // The order service exists only for the background status update and is disposed after
            // it.
            using (state.Orders = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                await Task.Run(state.SetBillingSystemStatus);
            }

            // Billing modes are reset on every row after the update. Selections and charge edits
            // are then cleared.
            invoices.ProcessRows(DelegateCache.Instance.ResetBillingModes);
            CollectInvoiceIds(state.Invoices);
            invoiceEditEntity.UnSelectAllRow();
            chargeEditEntity.Clear();
            SplashHelper.CloseSplash(true);
        }
    }
}

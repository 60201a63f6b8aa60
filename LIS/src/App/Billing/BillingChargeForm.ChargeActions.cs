/*
 * Three form actions that each lock the form behind a splash screen, create services through the
 * provider registry, run the service work in a Task.Run call, then update the invoice and charge
 * grids after the await. The state for each background call sits in a scope or context object
 * whose fields are set before Task.Run and read by the method it runs. The using blocks keep those
 * services open until the awaited work has finished.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        /// <summary>
        /// Changes the status of the listed charges and processes the invoice ids. It then updates
        /// billing status only for invoice rows that pass the DelegateCache predicate.
        /// </summary>
        private async void DeleteCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Locked);
            ChargeStatusScope scope = new ChargeStatusScope();
            // The services are assigned into the scope inside using, so SetChargesStatus and
            // UpdateOrderBillingStatus can use them. They are disposed only after every await in
            // the block completes.
            using (scope.ChargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (scope.BillingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // The invoice ids are captured before the background work starts, and the rows are
                // read again further down.
                List<int> pendingIds = invoiceSource.GetRowIds().ToList();
                scope.ChargeIds = chargeList.GetRowIds().ToList();
                await Task.Run(new Action(scope.SetChargesStatus));
                await ProcessOrderIdsAsync(pendingIds);
                // Evaluated only after both awaits, from the current invoice rows rather than from
                // pendingIds.
                scope.OrderIds = invoiceSource.GetRows()
                    .Where(DelegateCache.Instance.AreAllChargesCancelled)
                    .Select(DelegateCache.Instance.ReadInvoiceIdentity)
                    .ToList();
                // If no row matches, the invoice and charge grids keep their state and only the
                // missing grid is refreshed.
                if (scope.OrderIds.Any())
                {
                    await Task.Run(new Action(scope.UpdateOrderBillingStatus));
                    invoiceSource.FilterRows(scope.IsOrderSelected);
                    invoiceGrid.UnSelectAllRow();
                    chargeGrid.Clear();
                    RefreshGridDeferred();
                }
                RefreshMissingGrid();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Waives charges for every invoice row in the source, then filters the rows by that same
        /// id list.
        /// </summary>
        private async void ChargeInvoices()
        {
            WaivableOrderFilter filter = new WaivableOrderFilter();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209), false, false, ParentFormState.Locked);
            filter.OrderIds = invoiceSource.GetRows()
                .Select(DelegateCache.Instance.GetInvoiceId2)
                .ToList();
            ChargeWaiver waiver = new ChargeWaiver();
            waiver.Filter = filter;
            using (waiver.ChargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (waiver.BillingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // WaiveAndUpdate reads the filter and both services set on the waiver. The rows
                // are filtered only after the services are disposed.
                await Task.Run(new Action(waiver.WaiveAndUpdate));
            }
            invoiceSource.FilterRows(filter.IsInOrderIds);
            SplashHelper.CloseSplash(true);
        }

        private async void AssignDiagnosis()
        {
            DiagnosisOrderContext context = new DiagnosisOrderContext();
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);
            context.OrderIds = invoiceSource.GetRowIds().ToList();
            // The splash is closed before the modal picker opens, and cancelling returns before
            // any order is changed.
            using (DiagnosisPickerForm dialog = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
                context.DiagnosisIds = dialog.GetSelectedIds().ToList();
                using (context.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                {
                    // Diagnoses are added to the order ids captured before the dialog, and those
                    // same ids are then processed.
                    await Task.Run(new Action(context.AddDiagnosesToOrders));
                    await ProcessOrderIdsAsync(context.OrderIds);
                    invoiceGrid.UnSelectAllRow();
                    chargeGrid.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}

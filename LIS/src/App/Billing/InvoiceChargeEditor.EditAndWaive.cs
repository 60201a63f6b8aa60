/*
 * Lets the user edit sensitivities, organisms, procedures and order tests for the grid's rows,
 * post pending charges, and waive orders. Each edit handler shows a splash, opens a selection
 * dialog from OrderSelectionHelper, and on acceptance shows a second splash while saving
 * asynchronously before closing it. Posting asks for confirmation and then sets the charge status
 * to Completed. Waiving builds an order-id filter from the visible rows, runs the waiver on a
 * worker thread with its own charge and billing-order services, and then narrows the grid with
 * that filter.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        private async void EditSensitivities()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Locked);

            // Each visible row's charge list is flattened into one sequence, and only the charges
            // that pass HasChargeType32 reach the dialog.
            var chargeIds = invoices.GetVisibleRows().SelectMany(DelegateCache.Instance.GetChargeList)
                .Where(DelegateCache.Instance.HasChargeType32)
                .Select(DelegateCache.Instance.GetChargeId).ToList();

            if (!OrderSelectionHelper.EditSensitivitySelection(this, chargeIds))
                return;

            // The second splash passes a null message and false for one flag, and it replaces the
            // first splash while the save runs.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The save covers every id from GetRowIds, not only the charge ids that were passed to
            // the dialog.
            await ProcessIdsAsync(invoices.GetRowIds().ToArray(), false);

            SplashHelper.CloseSplash(true);
        }

        private async void EditOrganisms()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Locked);

            var ids = invoices.GetRowIds().ToArray();
            // The same ids array goes to the dialog and to SaveSelectedAsync, so the save acts on
            // the rows the dialog was opened for.
            if (!OrderSelectionHelper.EditOrganismSelection(this, ids))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await SaveSelectedAsync(ids);

            SplashHelper.CloseSplash(true);
        }

        private async void EditProcedures()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);

            var ids = invoices.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditProcedureSelection(this, ids))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await SaveSelectedAsync(ids);

            SplashHelper.CloseSplash(true);
        }

        private async void EditOrderTests()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);

            var ids = invoices.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditOrderTestSelection(this, ids))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await SaveSelectedAsync(ids);

            SplashHelper.CloseSplash(true);
        }

        private async void PostPendingChargesToBalance()
        {
            DialogResult result;

            result = MessageDialogs.ShowMessage(LIS.Properties.Resources.AlertWaivedcharges,
                "",
                ResourceStrings.GetString2(137237),
                ResourceStrings.GetString2(106295),
                ReviewStage.Approved,
                MessageBoxButtons.OKCancel,
                "",
                this,
                SwitchState.Off);

            // Any result other than OK returns here and leaves the charge status unchanged.
            if (result != DialogResult.OK) return;

            await SetChargeStatusAsync(BillingChargeStatus.Completed);
        }

        private async void WaiveSelectedOrders()
        {
            var filter = new OrderIdFilter();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209), false, false, ParentFormState.Locked);

            // Each visible row is mapped through GetInvoiceRecordId, and the resulting ids become
            // the set of orders the waiver acts on.
            filter.OrderIds = invoices.GetVisibleRows().Select(DelegateCache.Instance.GetInvoiceRecordId).ToList();

            var waiver = new OrderWaiver();
            waiver.Owner = filter;
            waiver.ChargeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>();
            // The await sits inside both using blocks, so each service is disposed only after
            // WaiveAndUpdateBilling has finished on the worker thread.
            using (waiver.ChargeService)
            {
                waiver.BillingOrderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
                using (waiver.BillingOrderService)
                {
                    // Task.Run moves the waiving off the UI thread while the locked splash is
                    // shown.
                    await Task.Run(() => waiver.WaiveAndUpdateBilling());
                }
            }

            // The grid is filtered with MatchesOrderId on the same filter object that the waiver
            // held as its Owner.
            invoices.FilterRows(filter.MatchesOrderId);
            SplashHelper.CloseSplash(true);
        }
    }
}

/*
 * Confirms, deposits and bills the invoice rows loaded in the billing form. Each action takes
 * invoice or charge ids from invoiceSource on the UI thread and shows a splash screen. It then
 * runs the service calls inside Task.Run so the form stays responsive, refreshes the grids and
 * closes the splash. The deposit paths close the splash before the diagnosis picker dialog and
 * reopen it afterwards, and they stop without any service call if the picker is not confirmed.
 * DepositServices asks for confirmation before handing off to DepositCharges.
 */
namespace App.Billing
{
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
    using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal partial class BillingChargeMenu : ScannerForm
    {
        private async void DepositServices()
        {
            // Nothing is deposited unless the user answers OK in the confirmation dialog.
            if (MessageDialogs.ShowMessage(Resources.AlertWaivedcharges, "", Resources.DepositMessage, Resources.OKYes, ReviewStage.Approved, MessageBoxButtons.OKCancel, "", this, SwitchState.Off) != DialogResult.OK)
            {
                return;
            }

            DepositCharges();
        }

        /// <summary>
        /// Method to bill Charges
        /// </summary>
        private async void BillCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, Resources.BillingCharge, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            var ids = this.invoiceSource.GetRows().Select(z => z.Id).ToList();
            // Rows whose Charges is null are skipped so SelectMany never sees a null; a row
            // holding two charges adds both ids.
            var chargeIds = this.invoiceSource.GetRows().Where(z => z.Charges != null).SelectMany(z => z.Charges).Select(c => c.Id).ToList();
            using (var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // Both service calls run off the UI thread, and the using blocks dispose the
                // services only after the awaited task finishes.
                await Task.Run(() =>
                {
                    try
                    {
                        billingOrderService.UpdateBillingStatus(ids);
                    }
                    catch (Exception exception)
                    {
                        OnFormException(this, new System.IO.ErrorEventArgs(exception));
                    }
                    finally
                    {
                        // Runs in finally, so charges are marked Billed after the order update
                        // whether it completed or threw; an exception raised here is not caught by
                        // this block.
                        chargeService.UpdateStatus(chargeIds, BillingChargeStatus.Billed);
                    }
                });
            }

            this.invoiceSource.FilterRows(x => ids.Contains(x.Id));
            SplashHelper.CloseSplash(true);
        }

        private async void DepositCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, Resources.BillingCharge, false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            // Ids are read before the dialog opens, so the deposit applies to the rows that were
            // loaded when the action started.
            var ids = this.invoiceSource.GetRowIds().ToList();

            using (DiagnosisPickerForm picker = new DiagnosisPickerForm(null, 0))
            {
                // The splash is closed so the modal picker is not hidden behind it.
                SplashHelper.CloseSplash(true);

                // Cancelling returns with the splash already closed, and the using block disposes
                // the picker.
                if (WinFormsHelpers.ShowDialogTracked(picker, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, Resources.DepositCharges, false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
                var selectedIds = picker.GetSelectedIds().ToList();
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                {
                    await Task.Run(() =>
                    {
                        service.AddDiagnosisToOrder(ids, selectedIds);
                    });

                    // The reload is awaited back on the UI context after the background call, so
                    // the grids are reset only once fresh invoice data has arrived.
                    await this.ReloadInvoicesAsync(ids);

                    this.invoiceGrid.UnSelectAllRow();
                    this.chargeGrid.Clear();

                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void DepositImportCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, Resources.BillingCharge, false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            var ids = this.invoiceSource.GetRows().Select(x => x.Id).ToList();

            using (DiagnosisPickerForm picker = new DiagnosisPickerForm(null, 0))
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(picker, this) != DialogResult.OK) return;

                SplashHelper.ShowSplashForm(this, true, true, Resources.PleaseWait, Resources.DepositCharges, false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
                var selectedIds = picker.GetSelectedIds().ToList();

                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                {
                    await Task.Run(() =>
                    {
                        service.AddDiagnosisToOrder(ids, selectedIds);
                    });
                }

                // The service is already disposed at this point, and the charge order is refreshed
                // for the rows that are currently visible rather than for the ids captured before
                // the dialog.
                this.invoiceGrid.UnSelectAllRow();
                await this.UpdateChargeOrderAsync(this.invoiceSource.GetVisibleRows().Select(x => x.Id), false);
                SplashHelper.CloseSplash(true);
            }
        }
    }
}

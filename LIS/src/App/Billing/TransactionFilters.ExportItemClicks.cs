/*
 * Handles four menu actions on the transactions selected in the grid: EDI export, closing, the
 * processed-and-claimed update, and opening an insurance invoice editor. Most actions show a
 * locked splash form and create a service inside a using block. They then await the service work
 * through Task.Run so the UI thread stays free, and close the splash afterwards. The actions that
 * change data end by refreshing the grid.
 */
namespace App.Billing;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Enums;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

internal partial class TransactionFilters : GridForm
{
    /// <summary>
    /// The license check comes first, then validation for missing EDI data, and only a selection
    /// that passes both is marked as EDI exported.
    /// </summary>
    private async void ExportEdiItemClick(object sender, EventArgs e)
    {
        EdiValidationContext validation = new EdiValidationContext();
        validation.Form = this;
        // A missing license setting counts as disabled through the ?? false fallback, so the
        // dialog shows and nothing else runs.
        if (!(SettingsStore.LoadSetting<LicenseSetting>()?.IsFeatureEnabled(LicenseModule.Billing) ?? false))
        {
            using (MessageDialog dialog = new MessageDialog(Resources.LicenseBillingFail, "", false))
            {
                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }

            return;
        }

        // The splash opens only after the license check, so that early return has no splash to
        // close.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
        validation.InsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
        using (validation.InsuranceService)
        {
            // A non-empty result lists the missing data that blocks the export.
            List<RequiredResultDTO> requiredResults = await Task.Run(() => validation.GetMissingEdiInfo());
            if (requiredResults.Any())
            {
                // The splash must close before the question dialog appears. On this path the
                // method returns without exporting, whatever the answer.
                SplashHelper.CloseSplash(true);
                if (MessageDialogs.ShowMessage(() => Resources.CaptionInvoiceExportEDIError, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this.ParentForm) == DialogResult.Yes)
                {
                    // A Yes answer opens the missing-data list as a modeless Excel report, so the
                    // user can keep working while it is open.
                    WinFormsHelpers.ShowModeless(ReportFactory.Instance.CreateReport(requiredResults, ReportTypeEnum.RequiredResultExcel, ReportFormat.Excel, null, null, null), this.ParentForm, true, true);
                }

                return;
            }
        }

        EdiExportContext export = new EdiExportContext();
        // A new service instance is created here because the validation service was disposed when
        // its using block ended.
        export.InsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
        using (export.InsuranceService)
        {
            export.InvoiceIds = this.GetSelectedTransactions().Select(x => x.Id).ToList();
            await Task.Run(() => export.MarkEdiExported());
            // The grid refreshes while the splash is still up, so the updated rows are visible
            // once the success message appears.
            this.RefreshGrid();
        }

        SplashHelper.CloseSplash(true);
        MessageDialogs.ShowMessage(Resources.InvoicesExportEDISuccess, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
    }

    private async void CloseItemClick(object sender, EventArgs e)
    {
        SentStatusUpdater updater = new SentStatusUpdater();
        updater.Transactions = this.GetSelectedTransactions().ToList();
        // Processing runs only on a non-empty selection that has no claimed and no Ready (already
        // processed) transaction. Otherwise the click does nothing.
        if ((!updater.Transactions.Any() || (updater.Transactions.Any(x => x.IsClaimed) || updater.Transactions.Any(x => x.InvoiceSendingStatus == MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus.Ready))))
        {
            return;
        }

        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333594), false, false, ParentFormState.Locked);
        updater.Service = this.providerService.Create<InvoiceService>();
        using (updater.Service)
        {
            // The service is disposed only after the awaited update finishes.
            await Task.Run(() => updater.Update());
        }

        SplashHelper.CloseSplash(true);
        this.RefreshGrid();
    }

    private async void ExportAllItemClick(object sender, EventArgs e)
    {
        TransactionListAltContext context = new TransactionListAltContext();
        context.Transactions = this.GetSelectedTransactions().ToList();
        // This is the reverse of the close rule: every selected transaction must be both claimed
        // and Ready (processed).
        if ((!context.Transactions.Any() || (context.Transactions.Any(x => !x.IsClaimed) || context.Transactions.Any(x => x.InvoiceSendingStatus != MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus.Ready))))
        {
            return;
        }

        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(166764), false, false, ParentFormState.Locked);
        context.Service = this.providerService.Create<InvoiceService>();
        using (context.Service)
        {
            await Task.Run(() => context.Update());
        }

        SplashHelper.CloseSplash(true);
        // The grid refreshes after the service is disposed and the splash is closed.
        this.RefreshGrid();
    }

    private async void ClientSearchItemClick(object sender, EventArgs e)
    {
        // Only the first selected transaction is used. With an empty selection, First throws
        // before any splash opens.
        int transactionId = this.GetSelectedTransactions().ToList().Select(x => x.Id).First();

        SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
        // The splash stays up while the form loads its data asynchronously. It closes before the
        // modal dialog opens, and the using block disposes the form once the dialog is closed.
        using (EditInsuranceInvoiceForm form = await EditInsuranceInvoiceForm.CreateAsync(transactionId))
        {
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(form, this);
        }
    }
}

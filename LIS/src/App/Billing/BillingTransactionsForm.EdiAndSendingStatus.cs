/*
 * Runs billing actions on the grid's selected transactions: insurance EDI export, marking invoices
 * sent or unsent, and opening the insurance payments dialog. Each slow step runs on a thread-pool
 * task through Task.Run while a locked splash form covers the parent form. A service is created
 * just before each step and disposed by its using block after the await. ResetSettings is called
 * after sent-status changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        private async void ExportInsuranceEdi()
        {
            EdiMissingInfoQuery query = new EdiMissingInfoQuery();
            query.Owner = this;
            // A missing license setting or a null result counts as unlicensed through the ??
            // false. The check runs before the splash is shown, so this early return has no splash
            // to close.
            if (!(SettingsStore.LoadSetting<LIS.Services.Setting.LicenseSetting>()?.IsFeatureEnabled(LIS.Enums.LicenseModule.Billing) ?? false))
            {
                using (MessageDialog dialog = new MessageDialog(LIS.Properties.Resources.LicenseBillingFail, "", false))
                {
                    WinFormsHelpers.ShowDialogTracked(dialog, this);
                }
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            query.InsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
            using (query.InsuranceService)
            {
                // The await stays inside the using block so the service is not disposed while the
                // background query still uses it.
                List<RequiredResultDTO> missing = await Task.Run(query.GetEdiMissingInfo);
                if (missing.Any())
                {
                    // The splash is closed before the missing-data message is shown.
                    SplashHelper.CloseSplash(true);
                    // Either answer ends the export without marking anything sent. Yes also opens
                    // the missing-data list as a modeless PDF report, owned by ParentForm.
                    if (MessageDialogs.ShowMessage(() => LIS.Properties.Resources.CaptionInvoiceExportEDIError, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", ParentForm) == DialogResult.Yes)
                    {
                        WinFormsHelpers.ShowModeless(ReportFactory.Instance.CreateReport(missing, ReportTypeEnum.InvoiceRequiredResults, ReportFormat.Pdf, null, null, null), ParentForm, true, true);
                    }
                    return;
                }
            }
            // A second service instance is created because the first one was disposed when the
            // check's using block ended.
            EdiRequestContext request = new EdiRequestContext();
            request.InsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
            using (request.InsuranceService)
            {
                // The invoice ids are read from the grid on the UI thread before the background
                // task starts.
                request.InvoiceIds = GetSelectedTransactions().Select(DelegateCache.Instance.GetTransactionIdForReport).ToList();
                await Task.Run(request.MarkInvoicesSent);
                ResetSettings();
            }
            // On success the splash is closed only after the service is disposed, and then the
            // success message is shown.
            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(LIS.Properties.Resources.InvoicesExportEDISuccess, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
        }

        private async void MarkSelectedInvoicesSent()
        {
            MarkSentAction action = new MarkSentAction();
            action.Transactions = GetSelectedTransactions().ToList();
            // An empty selection, or any selected transaction matching either filter, ends the
            // whole action with no message. The check runs before the splash is shown, so nothing
            // needs closing.
            if (!action.Transactions.Any() || action.Transactions.Any(DelegateCache.Instance.HasNonZeroType) || action.Transactions.Any(DelegateCache.Instance.IsSendingStatusOne))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333594), false, false, ParentFormState.Locked);
            action.InvoiceService = providerService.Create<InvoiceService>();
            using (action.InvoiceService)
            {
                await Task.Run(action.MarkSent);
            }
            SplashHelper.CloseSplash(true);
            ResetSettings();
        }

        private async void MarkSelectedInvoicesUnsent()
        {
            MarkUnsentAction action = new MarkUnsentAction();
            action.Transactions = GetSelectedTransactions().ToList();
            // Mirrors the mark-sent guard, using the sending-type filter and a status-zero check
            // in place of status one.
            if (!action.Transactions.Any() || action.Transactions.Any(DelegateCache.Instance.HasNonZeroTypeForSending) || action.Transactions.Any(DelegateCache.Instance.IsSendingStatusZero))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(166764), false, false, ParentFormState.Locked);
            action.InvoiceService = providerService.Create<InvoiceService>();
            using (action.InvoiceService)
            {
                await Task.Run(action.MarkUnsent);
            }
            SplashHelper.CloseSplash(true);
            ResetSettings();
        }

        private async void ShowInsurancePayments()
        {
            List<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            if (!transactions.Any())
            {
                return;
            }
            // The dialog is built asynchronously from the selected transaction ids and disposed
            // when its modal session closes.
            using (PaymentInsuranceForm2 form = await PaymentInsuranceForm2.CreateAsync(transactions.Select(DelegateCache.Instance.GetTransactionId).ToList()))
            {
                form.ShowDialog(this);
            }
        }
    }
}

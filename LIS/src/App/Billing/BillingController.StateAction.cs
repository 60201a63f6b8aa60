/*
 * Handles three actions on the transactions selected in the billing view: attaching documents,
 * exporting insurance invoices as EDI, and marking invoices as sent. Each handler reads the
 * selection through GetTransactions and shows a splash while slow service calls run on a
 * background thread through Task.Run. The splash is closed before any dialog appears and before
 * the handler finishes normally. Services come from a provider and are disposed by using blocks.
 */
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
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        #region State action

        /// <summary>
        /// With one selected transaction, its current documents preload the picker and the picked
        /// set is written back to it. With several, the picker starts empty and the picked
        /// documents are added to every selected transaction.
        /// </summary>
        private async void OnAddDocumentsClick(object sender, EventArgs e)
        {
            var transactions = GetTransactions().ToList();
            // An empty selection returns before any service is created or dialog shown.
            if (!transactions.Any())
            {
                return;
            }

            var hasSingleTransaction = transactions.Count == 1;
            using (var transactionService = providerService.Create<TransactionService>())
            {
                // For example, two selected transactions give an empty preload, so the picker
                // opens with nothing chosen.
                IEnumerable<int> documentIds = hasSingleTransaction
                    ? await Task.Run(() => transactionService.GetTransactionDocuments(transactions.First().Id).Select(d => d.Id))
                    : Enumerable.Empty<int>();

                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(391333), false, false, ParentFormState.Unlocked);

                using (var documentPicker = new DocumentPickerForm())
                {
                    await documentPicker.LoadDataByIds(documentIds);
                    // The splash is closed before the modal picker opens so it does not sit over
                    // the dialog.
                    SplashHelper.CloseSplash(true);
                    var dialogResult = WinFormsHelpers.ShowDialogTracked(documentPicker, ParentForm);
                    // Any result other than OK leaves every transaction's documents unchanged.
                    if (documentPicker.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    // The ids are copied into a list while the picker still exists, before the
                    // using block disposes it.
                    documentIds = documentPicker.GetAllPickerIds().ToList();
                }

                // The single-transaction case passes the full picked list for that one id, while
                // the multi case pairs the list with all selected ids.
                if (hasSingleTransaction)
                {
                    transactionService.UpdateDocumentFromTransaction(documentIds.ToList(), transactions.First().Id);
                }
                else
                {
                    transactionService.AddDocumentToTransaction(documentIds.ToList(),
                        transactions.Select(o => o.Id).ToList());
                }
            }
        }

        /// <summary>
        /// The export is blocked unless the Billing license feature is enabled. Missing EDI
        /// information stops the export and offers a report, otherwise every selected invoice is
        /// marked Sent.
        /// </summary>
        private async void OnExportInsuranceEDIClick(object sender, EventArgs e)
        {
            var licenseSetting = SettingsStore.LoadSetting<LicenseSetting>();
            // A missing license setting yields null, which the null-coalescing turns into false,
            // so it is treated as unlicensed.
            if ((licenseSetting?.IsFeatureEnabled(LicenseModule.Billing) ?? false) == false)
            {
                using (var dialog = new MessageDialog(Resources.LicenseBillingFail, "", false))
                {
                    var dialogResult = WinFormsHelpers.ShowDialogTracked(dialog, this);
                }

                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false,
                ParentFormState.Unlocked);

            using (var invoiceInsuranceService =
                   GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<InvoiceInsuranceService>())
            {
                // GetTransactions is evaluated inside the background task here and read again
                // later for the invoice ids.
                var exportEDIResult =
                    await Task.Run(() => invoiceInsuranceService.CheckEdiExportMissingInfo(GetTransactions()));

                // If any problems are found, no invoice status is changed on this path.
                if (exportEDIResult.Any())
                {
                    SplashHelper.CloseSplash(true);
                    if (MessageDialogs.ShowMessage(
                            () => Resources.CaptionInvoiceExportEDIError,
                            ReviewStage.Submitted,
                            MessageBoxButtons.YesNo, "", ParentForm) == DialogResult.Yes)
                    {
                        // The report opens modeless, so the billing view stays usable while it is
                        // shown.
                        WinFormsHelpers.ShowModeless(ReportFactory.Instance.CreateReport(exportEDIResult,
                                ReportTypeEnum.ExportExcelStatisticOrigin,
                                ReportFormat.SingleFile, null, null, null), ParentForm, true,
                            true);
                    }

                    // This path closes the splash before asking the user, then returns.
                    return;
                }
            }

            // A second service instance is created only after the checking instance has been
            // disposed.
            using (var invoicesService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<InvoiceInsuranceService>())
            {
                var invoiceIds = GetTransactions().Select(o => o.Id).ToList();
                await Task.Run(() => invoicesService.SetInvoiceEDIStatus(invoiceIds, MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceEDIStatus.Sent));
                // Validation is reset only after the Sent status has been stored.
                ResetValidation();
            }

            SplashHelper.CloseSplash(true);

            var dialogMsg = MessageDialogs.ShowMessage(Resources.InvoicesExportEDISuccess,
                ReviewStage.Draft, MessageBoxButtons.OK, "", this);
        }

        /// <summary>
        /// The splash stays up until the transactions are reloaded, so the grid shows the new
        /// status when it disappears.
        /// </summary>
        private async void OnMarkAsSentClick(object sender, EventArgs e)
        {
            var transactions = GetTransactions().ToList();
            if (!transactions.Any())
            {
                return;
            }

            var invoiceIds = transactions.Select(o => o.Id).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false,
                ParentFormState.Unlocked);
            // The ids are carried in a context object whose method runs on a background thread.
            await Task.Run(new DocumentIdsContext { InvoiceIds = invoiceIds }.SetSendingStatusSent);
            // The reload is awaited before the splash closes.
            await LoadTransactionsAsync();
            SplashHelper.CloseSplash(true);
        }

        #endregion
    }
}

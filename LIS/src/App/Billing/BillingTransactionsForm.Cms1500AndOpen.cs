/*
 * Exports the selected billing transactions as a CMS-1500 claim file, and provides entry points
 * that open this form and start single payment or reversal flows. The export handler first checks
 * the billing license, then has the invoice insurance service look for invoices missing required
 * data, and only then asks for a target file. A loader builds the CMS-1500 data off the UI thread,
 * and an exporter writes it to the chosen stream. Splash screens cover both background steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Enums;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        private async void ExportCms1500Click(object sender, EventArgs e)
        {
            // Materialized once because the list is checked, passed to the missing-info check and
            // projected to ids below.
            var transactions = GetSelectedTransactions().ToList();
            if (transactions.Any())
            {
                #region ::License::
                // A missing license setting counts as unlicensed, so the user sees the license
                // message and nothing is exported.
                if (!(SettingsStore.LoadSetting<LicenseSetting>()?.IsFeatureEnabled(LicenseModule.Billing) ?? false))
                {
                    using (var dialog = new MessageDialog(Resources.LicenseBillingFail, "", false))
                    {
                        var res = WinFormsHelpers.ShowDialogTracked(dialog, this);
                        return;
                    }
                }
                #endregion
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                var invoiceInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
                try
                {
                    // The check runs on a worker thread; any invoice it returns is one that blocks
                    // the export.
                    var invoices = await Task.Run(() => invoiceInsuranceService.CheckCMD100ExportMissingInfo(transactions));
                    SplashHelper.CloseSplash(true);
                    // A non-empty result always ends the export without writing a file; answering
                    // Yes only opens a PDF attachment report of those invoices.
                    if (invoices.Any())
                    {
                        if (MessageDialogs.ShowMessage(() => Resources.CaptionInvoiceExportEDIError
                            , ReviewStage.Submitted, MessageBoxButtons.YesNo
                            , "", ParentForm) == DialogResult.Yes)
                        {
                            WinFormsHelpers.ShowModeless(ReportFactory.Instance.CreateReport(invoices, ReportTypeEnum.MedicalClaimForm_Attachement
                            , ReportFormat.PDF, null, null, null)
                            , ParentForm, true, true);
                        }
                        return;
                    }
                }
                finally
                {
                    // Runs on success, on the early return and on an exception, so the service is
                    // disposed in every case.
                    if (invoiceInsuranceService != null)
                    {
                        ((IDisposable)invoiceInsuranceService).Dispose();
                    }
                }
                // Lazy projection over the materialized list; it is enumerated when the loader
                // reads InvoiceIds.
                var transactionIds = transactions.Select(x => x.Id);
                using (var sdg = new SaveFileDialog())
                {
                    sdg.Filter = ResourceStrings.GetString2(401365);
                    // Cancelling returns before the second splash is shown, so there is no splash
                    // to close.
                    if (sdg.ShowDialog() == DialogResult.Cancel)
                        return;

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401398), false, false, ParentFormState.Unlocked);
                    var filename = sdg.FileName;
                    try
                    {
                        // FileMode.Create replaces any existing file at the chosen path.
                        using (var FileStream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                        {
                            // Loading runs on a worker thread while the stream stays open for the
                            // write that follows.
                            var cmsList = await Task.Run(() => new Cms1500Loader { View = this, InvoiceIds = transactionIds }.LoadCms1500Data());
                            new InvoiceExporter().WriteHCFMA1500File(FileStream, cmsList);
                            FileStream.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while opening, loading or writing is logged and shown; the
                        // splash is closed after either outcome.
                        LISLogger.WriteErrorLog(ex, null);
                        var rg = MessageDialogs.ShowMessage(Resources.ExportError, ReviewStage.Submitted,
                            MessageBoxButtons.OK, "", this);
                    }
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Opens the form with a caller-supplied filter and voided option and returns it once
        /// ShowFormAsync completes.
        /// </summary>
        public static async Task<BillingTransactionsForm> OpenAsync(bool showProgress, Expression<Func<vwTransactions, bool>> filter, bool includeVoided)
        {
            var form = new BillingTransactionsForm(showProgress, filter, includeVoided, false, FormKinds.Off, false, null);
            await form.ShowFormAsync(FormEnum.Responsible);
            return form;
        }

        /// <summary>
        /// Opens the form with progress shown, no filter and voided transactions excluded.
        /// </summary>
        public static async Task<BillingTransactionsForm> OpenAsync()
        {
            var form = new BillingTransactionsForm(true, null, false, false, FormKinds.Off, false, null);
            await form.ShowFormAsync(FormEnum.Responsible);
            return form;
        }

        /// <summary>
        /// Runs the shared single-transaction flow as a payment; ReverseTransactionAsync differs
        /// only in using the reversal type.
        /// </summary>
        public async Task PostTransactionAsync(TransactionSearchDTO transaction)
        {
            await SingleBillingFlow(transaction, BillingTransactionType.Payment, false);
        }

        public async Task ReverseTransactionAsync(TransactionSearchDTO transaction)
        {
            await SingleBillingFlow(transaction, BillingTransactionType.Reversal, false);
        }
    }
}

/*
 * Runs three billing actions on the transactions selected in this controller: voiding invoices
 * with a typed comment, exporting CMS-1500 claim data to a file, and opening the editor that
 * matches a transaction's bill-to type. Each action shows a splash form while it works and closes
 * it before any modal dialog appears. Service calls run on a worker thread through Task.Run, so
 * the UI thread stays responsive. Services are created for each call and disposed by using blocks.
 * The methods are async void, so callers do not wait for them.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        /// <summary>
        /// Asks the user for a comment and voids the selected invoices with it attached. Nothing is
        /// shown when the selection is empty or when any transaction passes
        /// DelegateCache.Instance.HasTypeAssigned.
        /// </summary>
        private async void AddInvoiceComment()
        {
            CommentContext context = new CommentContext();
            // ToList reads the selection once, so the checks below and the void step use the same
            // list.
            context.Transactions = this.GetTransactions().ToList();
            if (!context.Transactions.Any() || context.Transactions.Any(DelegateCache.Instance.HasTypeAssigned))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);
            string text = string.Empty;
            using (CommentDialog dialog = new CommentDialog { Text = ResourceStrings.GetString2(401311) })
            {
                dialog.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                dialog.SetFormattedText(ResourceStrings.GetString2(401352));
                // The splash closes before the modal dialog so it does not cover it. If the user
                // cancels, the method returns without voiding anything.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    return;
                }
                text = dialog.GetFormattedText();
            }

            // The comment is stamped with the billing origin, the local time and the current user.
            context.Comment = new InternalCommentDTO
            {
                Origin = LocationType.Billing,
                Date = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                Text = text
            };
            // The await sits inside the using block, so the service is disposed only after the
            // void work finishes.
            using (InvoiceService invoiceService = this.providerService.Create<InvoiceService>())
            {
                context.InvoiceService = invoiceService;
                await Task.Run(() => context.VoidInvoicesWithComment());
            }
            this.ResetValidation();
        }

        /// <summary>
        /// Exports the selected transactions as a CMS-1500 file. The steps run in this order:
        /// selection check, billing license check, missing-data check, file choice, then building
        /// and writing the reports.
        /// </summary>
        private async void ExportCms1500()
        {
            Cms1500ReportLoader loader = new Cms1500ReportLoader();
            loader.Owner = this;
            List<TransactionSearchDTO> transactions = this.GetTransactions().ToList();
            if (!transactions.Any())
            {
                return;
            }

            // A missing license setting counts as unlicensed because of the ?? false.
            if (!(SettingsStore.LoadSetting<LIS.Services.Setting.LicenseSetting>()?.IsFeatureEnabled(LIS.Enums.LicenseModule.Billing) ?? false))
            {
                using (MessageDialog dialog = new MessageDialog(LIS.Properties.Resources.LicenseBillingFail, "", false))
                {
                    WinFormsHelpers.ShowDialogTracked(dialog, this);
                    return;
                }
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            EdiMissingInfoChecker checker = new EdiMissingInfoChecker();
            checker.Loader = loader;
            using (InvoiceInsuranceService insuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                checker.InsuranceService = insuranceService;
                // If the check finds any entries, the export stops. When the user answers Yes, the
                // entries are shown as a PDF report first.
                List<RequiredResultDTO> missingInfo = await Task.Run(() => checker.GetEdiExportMissingInfo());
                SplashHelper.CloseSplash(true);
                if (missingInfo.Any())
                {
                    if (MessageDialogs.ShowMessage(() => LIS.Properties.Resources.CaptionInvoiceExportEDIError, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this.ParentForm) == DialogResult.Yes)
                    {
                        WinFormsHelpers.ShowModeless(ReportFactory.Instance.CreateReport(missingInfo, ReportTypeEnum.InvoiceExportEdiError, ReportFormat.Pdf, null, null, null), this.ParentForm, true, true);
                    }
                    return;
                }
            }

            // Select is lazy, so the ids are read only when the loader enumerates them.
            loader.InvoiceIds = transactions.Select(DelegateCache.Instance.GetIdForSorting);
            using (SaveFileDialog saveDialog = new SaveFileDialog { Filter = ResourceStrings.GetString2(401365) })
            {
                if (saveDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401398), false, false, ParentFormState.Unlocked);
                string fileName = saveDialog.FileName;
                try
                {
                    // FileMode.Create replaces any existing file. The stream opens before the
                    // reports load, so the file is created even if loading then fails.
                    using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    {
                        List<CMS1500> reports = await Task.Run(() => loader.GetCms1500Reports());
                        new InvoiceExporter().WriteHCFMA1500File(fileStream, reports);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while opening, loading or writing is logged and shown to the
                    // user. The splash below closes in either case.
                    LISLogger.WriteErrorLog(ex, null);
                    MessageDialogs.ShowMessage(LIS.Properties.Resources.ExportError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Picks the handling from BillTo. Patient opens InvoiceInsuranceForm, Insurance opens
        /// InvoiceForm2, and Client is passed to ApplyExclusionAsync.
        /// </summary>
        private async void ApplyRemoval(TransactionSearchDTO transaction)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401433), false, false, ParentFormState.Unlocked);
            switch (transaction.BillTo)
            {
                case BillingType.Patient:
                    // The form is built asynchronously from the transaction id. The splash closes
                    // only once the form is ready, and the form is disposed when its dialog
                    // closes.
                    using (InvoiceInsuranceForm form = await InvoiceInsuranceForm.CreateAsync(transaction.Id))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, this);
                    }
                    break;
                case BillingType.Insurance:
                    using (InvoiceForm2 form = await InvoiceForm2.CreateAsync(transaction.Id))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, this);
                    }
                    break;
                case BillingType.Client:
                    // This call is not awaited, so this method returns while the exclusion may
                    // still be running.
                    this.ApplyExclusionAsync(transaction);
                    break;
            }
        }
    }
}

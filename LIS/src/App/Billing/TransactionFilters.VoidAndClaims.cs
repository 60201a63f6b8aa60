/*
 * Handles two actions on the transactions grid's current selection: voiding invoices and exporting
 * claims to a CMS-1500 file. Voiding asks for a comment, groups the selection by billing type,
 * runs the voider on a background task and then refreshes the grid. Exporting first checks the
 * billing license, then checks the claims for missing required information, and only then asks for
 * a target file and writes the loaded claim data to it. Both handlers show a locking splash while
 * background work runs and close it before any modal dialog opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using LIS.Enums;
using LIS.Express.Controls.ButtonComments;
using LIS.Properties;
using LIS.Services.Setting;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing {
    internal partial class TransactionFilters : GridForm {
        private async void VoidInvoicesItemClick(object sender, EventArgs e) {
            InvoiceVoider voider = new InvoiceVoider();
            voider.Workflow = this;
            List<TransactionSearchDTO> list = this.GetSelectedTransactions().ToList<TransactionSearchDTO>();
            // An empty selection, or a single item that fails the IsNotVoidable check, cancels the
            // whole void before any UI appears.
            if (!list.Any<TransactionSearchDTO>() || list.Any<TransactionSearchDTO>(DelegateCache.Instance.IsNotVoidable))
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);
            string notes;
            using (CommentDialog noteReason = new CommentDialog()) {
                noteReason.Text = ResourceStrings.GetString2(401311);
                noteReason.SetCommentType(TypeComment.Comment);
                noteReason.SetFormattedText(ResourceStrings.GetString2(401352));
                // The splash closes before the dialog opens so it does not sit over the comment
                // prompt. If the dialog is cancelled, the handler returns with no splash open and
                // nothing voided.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(noteReason, this) != DialogResult.OK)
                    return;
                notes = noteReason.GetFormattedText();
            }

            // One comment, stamped with the current user and local time, is shared by every group
            // in this void.
            voider.Comment = new InternalCommentDTO() {
                Origin = LocationType.ExpressBilling,
                Date = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                Text = notes
            };
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
            // For example, selecting two invoices of one billing type and one of another gives two
            // groups. Each group is converted by ToBillingGroup.
            voider.Groups = list.GroupBy<TransactionSearchDTO, BillingType>(DelegateCache.Instance.SelectBillingType)
                .Select<IGrouping<BillingType, TransactionSearchDTO>, BillingGroup<BillingType, IEnumerable<int>>>(DelegateCache.Instance.ToBillingGroup)
                .ToList();
            // The void runs off the UI thread while the splash stays up. The grid refresh after it
            // shows the new statuses.
            await Task.Run(() => voider.Void());
            SplashHelper.CloseSplash(true);
            this.RefreshGrid();
        }

        private async void ExportClaimsItemClick(object sender, EventArgs e) {
            BillingRequest billingRequest = new BillingRequest();
            billingRequest.Workflow = this;
            List<TransactionSearchDTO> transactions = this.GetSelectedTransactions().ToList<TransactionSearchDTO>();
            if (!transactions.Any<TransactionSearchDTO>())
                return;
            // A missing license setting gives null, which the ?? turns into false, so the user
            // sees the license failure message.
            if (!(SettingsStore.LoadSetting<LicenseSetting>()?.IsFeatureEnabled(LicenseModule.Billing) ?? false)) {
                using (MessageDialog messageSplashScreen = new MessageDialog(Resources.LicenseBillingFail, "", false)) {
                    WinFormsHelpers.ShowDialogTracked(messageSplashScreen, this);
                }
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            EdiMissingInfoChecker exportContext = new EdiMissingInfoChecker();
            exportContext.Loader = billingRequest;
            exportContext.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
            // The service is disposed when this block ends, including on the early return after
            // failed checks.
            using (exportContext.Service) {
                List<RequiredResultDTO> result = await Task.Run(() => exportContext.Check());
                SplashHelper.CloseSplash(true);
                // Any missing-info result stops the export. Answering Yes only opens a modeless
                // PDF report of those results.
                if (result.Any<RequiredResultDTO>()) {
                    if (MessageDialogs.ShowMessage(() => Resources.CaptionInvoiceExportEDIError, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this.ParentForm) == DialogResult.Yes)
                        WinFormsHelpers.ShowModeless(ReportFactory.Instance.CreateReport<RequiredResultDTO>(result, ReportTypeEnum.RequiredResults, ReportFormat.Pdf, null, null, null), this.ParentForm, true, true);
                    return;
                }
            }

            // Select is deferred, so the IDs are read from the captured list only when the request
            // enumerates them.
            billingRequest.InvoiceIds = transactions.Select<TransactionSearchDTO, int>(DelegateCache.Instance.GetTransactionId);
            using (SaveFileDialog saveDialog = new SaveFileDialog() {
                Filter = ResourceStrings.GetString2(401365)
            }) {
                if (saveDialog.ShowDialog() == DialogResult.Cancel)
                    return;
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401398), false, false, ParentFormState.Locked);
                string fileName = saveDialog.FileName;
                try {
                    // FileMode.Create overwrites an existing file. Because the stream is opened
                    // outside Task.Run, errors from both the load and the write reach the catch
                    // below.
                    using (FileStream exportStream = new FileStream(fileName, FileMode.Create, FileAccess.Write)) {
                        List<CMS1500> cms1500List = await Task.Run(() => billingRequest.Load());
                        new InvoiceExporter().WriteHCFMA1500File(exportStream, cms1500List);
                    }
                } catch (Exception ex) {
                    LISLogger.WriteErrorLog(ex, null);
                    MessageDialogs.ShowMessage(Resources.ExportError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }

                // The splash closes whether the export succeeded or the error was logged and
                // reported.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Awaits the form's show before returning it, so callers get a form that has already been
        /// displayed.
        /// </summary>
        internal static async Task<TransactionFilters> OpenFormAsync() {
            TransactionFilters form = new TransactionFilters(true, null, false, false, FilterMode.All);
            await form.ShowFormAsync(FormEnum.Transactions);
            return form;
        }

        /// <summary>
        /// Bills a single transaction by forwarding it as an Individual billing prompt with the
        /// flag set to false.
        /// </summary>
        private async Task HandleTransactionAsync(TransactionSearchDTO transaction) {
            await this.BillingPromptAsync(transaction, BillingTransactionType.Individual, false);
        }
    }
}

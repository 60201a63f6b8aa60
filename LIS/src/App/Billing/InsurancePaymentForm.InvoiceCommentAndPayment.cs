/*
 * Handles three actions on the insurance payment form's invoice transactions grid: opening the
 * invoice for the grid's first row id, attaching one internal comment to the orders read from the
 * grid, and applying the listed payments. Each action locks the form behind a splash screen while
 * it loads or saves. Payments are split into imported and not-imported groups, and each group has
 * its charges put on hold before being saved along its own path. The filter and grids are then
 * reset.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        private async void OpenInvoice()
        {
            // When the grid has no row ids, nothing happens: no splash is shown and no dialog is
            // created.
            if (this.invoiceTransactions.GetRowIds().Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                using (InvoiceInsuranceForm invoiceForm = await InvoiceInsuranceForm.CreateAsync(this.invoiceTransactions.GetRowIds().First()))
                {
                    // The splash is closed as soon as the invoice form has been created, so the
                    // lock does not cover the modal dialog itself.
                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
                }
            }
        }

        private async void AddComment()
        {
            CommentWorkItem workItem = new CommentWorkItem();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);

            using (CommentDialog commentDialog = new CommentDialog())
            {
                commentDialog.SetCommentType(TypeComment.Comment);

                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
                {
                    // On cancel, the entered text is cleared and nothing is saved. The splash has
                    // already been closed by this point.
                    commentDialog.ClearComments();
                    return;
                }

                string message = commentDialog.GetFormattedText();

                // An empty formatted text also ends the action without saving.
                if (string.IsNullOrEmpty(message))
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Locked);

                // The order ids are collected from every row in the named column, so the same
                // comment is added to all of those orders.
                workItem.CommentOrderIds = this.invoiceTransactions.GetColumnValues<int>(ResourceStrings.GetString2(343386));

                int? employeeId = UserAuthenticator.CurrentUserId;

                workItem.Comment = new OrderInternalCommentDTO()
                {
                    Text = message,
                    Date = DateTime.Now,
                    EmployeeId = employeeId,
                    Origin = LocationType.BackOrdersProcessing,
                    Active = true
                };

                // The save runs on a thread-pool thread, which keeps the UI thread free while the
                // second splash is shown.
                await Task.Run(() => workItem.AddOrderComment());

                SplashHelper.CloseSplash(true);
            }
        }

        public async void ApplyPayment()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(267362), false, false, ParentFormState.Locked);

            // This button is not re-enabled anywhere in this method.
            this.reversePaymentButton.Enabled = false;

            // The imported rows are materialized at once. The not-imported filter stays lazy until
            // it is turned into a list just below.
            List<PaymentInsuranceDTO> paymentsImported = this.invoiceTransactions.GetRows().Where(PredicateCache.Instance.IsImportedInsurance).ToList();

            IEnumerable<PaymentInsuranceDTO> paymentsNotImported = this.invoiceTransactions.GetRows().Where(PredicateCache.Instance.IsNotImportedInsurance);

            List<PaymentInsuranceDTO> insurancePayments = paymentsNotImported.ToList();

            // Imported payments are handled first and only have their payment method updated,
            // while not-imported payments are saved in full. Each group is skipped when it is
            // empty.
            if (paymentsImported.Any())
            {
                this.SetChargesOnHold(paymentsImported);

                await this.UpdatePaymentMethodAsync(paymentsImported);
            }

            if (insurancePayments.Any())
            {
                this.SetChargesOnHold(insurancePayments);

                await this.SavingData(insurancePayments);
            }

            // This reset runs even when neither group had any payments.
            this.ClearPaymentFilter();
            this.expressGrid.UnSelectAllRow();
            this.chargeGrid.Clear();

            SplashHelper.CloseSplash(true);
        }
    }
}

/*
 * Button handlers for a payment-insurance form: they open an invoice form for the first payment
 * row, post one internal comment to the orders of the visible rows, re-filter and refresh the
 * grids, and reload pending payments. Three of the handlers show a splash over the locked parent
 * form while they work. The splash is closed before any dialog opens and again at the end. All
 * four handlers work on the shared insurancePayments rows and the insuranceGrid and chargesGrid2
 * grids.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        private async void ButtonEditComment_Click(object sender, EventArgs e)
        {
            // The handler returns before the splash is shown, so an empty grid leaves no splash
            // open.
            if (!insurancePayments.GetRowIds().Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            // Only the first row id is used. The splash is closed before the modal dialog opens,
            // and the using block disposes the form once the dialog closes.
            using (var form = await InvoiceInsuranceForm.CreateAsync(insurancePayments.GetRowIds().First()))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private async void ButtonSaveComment_Click(object sender, EventArgs e)
        {
            var context = new CommentPostContext();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);

            using (var newComment = new CommentDialog())
            {
                newComment.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);

                SplashHelper.CloseSplash(true);

                // On cancel, the dialog's comments are cleared and nothing is posted. The first
                // splash is already closed at this point.
                if (WinFormsHelpers.ShowDialogTracked(newComment, this) != DialogResult.OK)
                {
                    newComment.ClearComments();
                    return;
                }

                string text = newComment.GetFormattedText();

                // Empty text posts nothing. The second splash only opens after this check, so this
                // return leaves no splash behind.
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(304632), false, true, ParentFormState.Locked);

                var paymentInsurers = insurancePayments.GetVisibleRows();

                // Select is deferred, so the order codes are produced when AddComment enumerates
                // them. For example, three visible rows give three order codes for the same
                // comment.
                context.orderIds = paymentInsurers.Select(DelegateCache.Instance.GetOrderCode);

                context.comment = new OrderInternalCommentDTO
                {
                    Text = text,
                    Date = DateTime.Now,
                    EmployeeId = UserAuthenticator.CurrentUserId,
                    Origin = LocationType.LIS,
                    Active = true
                };

                // AddComment runs on a thread-pool thread. The splash closes only after it
                // finishes.
                await Task.Run(context.AddComment);

                SplashHelper.CloseSplash(true);
            }
        }

        private async void ButtonDeleteReport_Click(object sender, EventArgs e)
        {
            var filter = new ChargeIdFilter();

            if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(343964), ReviewStage.Rejected, MessageBoxButtons.YesNo, string.Empty, this) != DialogResult.Yes)
            {
                return;
            }

            // The ids come from all rows, not only the selected ones.
            filter.ChargeIds = insurancePayments.GetRows()
                .Select(DelegateCache.Instance.GetRecordId).ToList();

            insurancePayments
                .FilterRows(filter.MatchesChargeId);
            insuranceGrid
                .UnSelectAllRow();

            chargesGrid2.UnSelectAllRow();
            chargesGrid2.Clear();
            insurancePayments.SetReadOnly(false);

            // This is awaited so that the emptiness check below sees the refreshed rows.
            await RunGridUpdateAsync(filter.ChargeIds);

            if (!insurancePayments.GetRowIds().Any())
            {
                DisableEditing();
            }
        }

        private async void ButtonResolvedReport_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(267362), false, false, ParentFormState.Locked);

            applyButton.Enabled = false;

            var count = LoadPendingPayments();

            // This is deferred as well, so the codes are read at SelectRows, after the update.
            var identify = count.Select(DelegateCache.Instance.GetRecordCode);

            // When nothing is pending, the update is skipped, but the selection and clearing steps
            // still run.
            if (count.Any())
            {
                await UpdatePaymentsAsync(count);
            }

            insurancePayments.SelectRows(identify);
            insuranceGrid.UnSelectAllRow();
            chargesGrid2.Clear();

            SplashHelper.CloseSplash(true);
        }
    }
}

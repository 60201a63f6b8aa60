/*
 * Adds two actions to the per diem payment form: saving one internal comment for the clients in
 * the payment list, and choosing per diem transactions to load into the form. Each action shows a
 * loading splash during slow work and closes it before a modal dialog opens. The confirm button
 * and the search-by entry point both load transactions through LoadPerDiemListAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls;

namespace App.Billing
{
    internal partial class PerDiemPaymentForm : ScannerForm
    {
        private async void OnAddInternalComment(object sender, EventArgs eventArgs)
        {
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Unlocked);

            // Distinct collapses repeated clients, so rows for clients 4, 4 and 7 give [4, 7] and
            // each client gets the comment once; the ids are taken before the dialog opens.
            var clientIds = paymentList.GetRows().Select(x => x.ClientId).Distinct().ToList();

            using (var comment = new CommentDialog())
            {
                comment.SetCommentType(ButtonComments.TypeComment.Comment);
                // The splash is closed before the modal comment dialog is shown.
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(comment, this);
                var commentToSave = comment.GetFormattedText();
                // A cancelled dialog or empty text skips the save, although the formatted text is
                // read either way.
                if (dialogResult == DialogResult.OK && !string.IsNullOrEmpty(commentToSave))
                {
                    SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Unlocked);
                    using (var clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                    {
                        // The service call runs on a thread-pool thread while the UI waits, and
                        // the service is disposed only after it finishes.
                        await Task.Run(() => clientService.AddInternalComment(commentToSave, clientIds, LocationType.ClientPayment, UserAuthenticator.CurrentUserId));
                    }
                    SplashHelper.CloseSplash(true);
                }
                comment.ClearComments();
            }
        }

        private async void OnConfirmPaymentClick(object sender, EventArgs eventArgs)
        {
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, null, false, false, ParentFormState.Unlocked);
            // The search lists every per diem transaction (no confirmed state is stored for them).
            using (var transactionSearchPerDiem = new PerDiemTransactionsForm())
            {
                await transactionSearchPerDiem.LoadSearchResultsAsync();
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(transactionSearchPerDiem, this);
                // The selection is read whatever the dialog result is, and nothing loads when it
                // is empty.
                var selectedIds = transactionSearchPerDiem.GetSelectedIds();
                if (selectedIds.Any())
                {
                    await LoadPerDiemListAsync(selectedIds);
                }
            }
        }

        /// <summary>
        /// Gives the search-by path the same loading step as the confirm button.
        /// </summary>
        private async Task OnConfirmPaymentFromSearchBy(IEnumerable<int> clientPaymentIds)
        {
            await LoadPerDiemListAsync(clientPaymentIds);
        }
    }
}
